// Stand-in for the servo drive (a device this host lacks): the drives "attached" over USB are
// in-memory drives described by StandInDrive.xml beside the exe.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.Lib
{
    public class StandInDrive
    {
        private static List<StandInDrive> attached;

        /// <summary>The attached drives, one per &lt;Drive&gt; element of the settings file.</summary>
        public static List<StandInDrive> Attached => attached ?? (attached = Load());

        public string Model { get; set; }
        public byte[] Axes { get; set; }
        /// <summary>Current mode; set it to simulate the drive changing state.</summary>
        public DriverMode Mode { get; set; }
        /// <summary>False simulates a broken link.</summary>
        public bool Connected { get; set; } = true;
        public string DspVersion { get; set; }
        public string FpgaVersion { get; set; }
        public DriveMemory Memory { get; set; }

        private static List<StandInDrive> Load()
        {
            var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StandInDrive.xml");
            if (!File.Exists(file)) return new List<StandInDrive>();
            return XDocument.Load(file).Root.Elements("Drive").Select(d =>
            {
                var axes = d.Elements("Axis").ToList();
                var drive = new StandInDrive
                {
                    Model = (string)d.Attribute("model") ?? "SD200",
                    Axes = axes.Select(a => (byte)(int)a.Attribute("id")).ToArray(),
                    Mode = (DriverMode)Enum.Parse(typeof(DriverMode), (string)d.Attribute("mode") ?? "Motion"),
                    DspVersion = (string)d.Attribute("dsp"),
                    FpgaVersion = (string)d.Attribute("fpga"),
                    Memory = new DriveMemory(Hex(d, "addressStart"), Hex(d, "addressEnd"))
                };
                foreach (var a in axes)
                {
                    var axis = (byte)(int)a.Attribute("id");
                    drive.Memory.Alarms[axis] = Codes(a, "alarms");
                    drive.Memory.Masks[axis] = Codes(a, "masked");
                }
                return drive;
            }).ToList();
        }

        private static uint Hex(XElement e, string name) =>
            uint.Parse(((string)e.Attribute(name)).Replace("0x", ""), NumberStyles.HexNumber);

        private static List<int> Codes(XElement e, string name) =>
            ((string)e.Attribute(name) ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
    }
}
