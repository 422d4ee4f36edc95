namespace Bravevia.IMotion.Servo
{
    /// <summary>A drive attached over USB, as the device list reports it.</summary>
    public class DeviceInfo
    {
        public DeviceInfo(int index, string model)
        {
            Index = index;
            Model = model;
        }

        /// <summary>Position in the list of attached devices.</summary>
        public int Index { get; }
        public string Model { get; }

        public override string ToString() => $"{Model} (USB {Index + 1})";
    }

    /// <summary>Firmware versions of the drive's processors.</summary>
    public class DriverVersion
    {
        public DriverVersion(string dsp, string fpga)
        {
            Dsp = dsp;
            Fpga = fpga;
        }

        public string Dsp { get; }
        public string Fpga { get; }
    }

    /// <summary>Version of the drive's boot loader.</summary>
    public class BootVersion
    {
        public BootVersion(string version)
        {
            Version = version;
        }

        public string Version { get; }
    }
}
