using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Bravevia.IMotion.Lib;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.Data
{
    public enum ParameterType { Standard }

    /// <summary>Which parts of a parameter have been read from the drive.</summary>
    [Flags]
    public enum ParameterReadedStatus { None = 0, Scan = 1, Range = 2, Default = 4 }

    /// <summary>Option: the value may be picked from <see cref="Parameter.Inputs"/>.</summary>
    public enum ParameterEditType { None, Option }

    public enum ParameterSource { None, Device, Default, Log, File }

    /// <summary>Result of the last transfer of a parameter to the drive.</summary>
    public enum CommunicationStatus
    {
        [Description("not transferred")] None,
        [Description("transferred")] Success,
        [Description("refused by the drive")] Refused
    }

    public enum DataType { Int16, UInt16, Int32, UInt32 }

    public static class DataTypeExtensions
    {
        public static bool IsInteger(this DataType type) => type <= DataType.UInt32;
    }

    /// <summary>Attribute flags of a parameter as the drive model data file names them.</summary>
    [Flags]
    public enum ParameterAttributes { None = 0, ReadOnly = 1, Reboot = 2, Unsaveable = 4, Invisible = 8, Research = 16, External = 32 }

    public abstract class BaseParameter
    {
        public byte Axis { get; internal set; }

        /// <summary>A copy, detached from the drive, holding the default value.</summary>
        public abstract object GetDefaultCopy();
    }

    /// <summary>
    /// One drive parameter of one axis. Grids bind its public properties by name. A parameter with a
    /// <see cref="Driver"/> belongs to the drive: setting its value writes the drive's RAM at once.
    /// A detached one (default copy, file, import) keeps its value until it is sent.
    /// </summary>
    public class Parameter : BaseParameter
    {
        /// <summary>Serialises every access of the parameter code to the drive.</summary>
        internal static readonly object DriveSync = new object();
        private const ParameterReadedStatus AllRead = ParameterReadedStatus.Scan | ParameterReadedStatus.Range | ParameterReadedStatus.Default;

        public string Address { get; private set; }
        /// <summary>Address of the parameter in the drive.</summary>
        public int Register { get; private set; }
        public string Name { get; private set; }
        public int Assortment { get; private set; }
        public string Unit { get; private set; }
        public string Description { get; private set; }
        public DataType DataType { get; private set; }
        public ParameterAttributes Attributes { get; private set; }
        public string[] Inputs { get; private set; }
        public int Minimum { get; private set; }
        public int Maximum { get; private set; }
        public int DEFValue { get; private set; }
        public object MinValue => Minimum;
        public object MaxValue => Maximum;
        public string Range => $"{Minimum}~{Maximum}";
        public string Message => Inputs == null ? null : string.Join("  ", Inputs);
        public ParameterEditType EditType => Inputs == null ? ParameterEditType.None : ParameterEditType.Option;
        public ParameterType Type => ParameterType.Standard;
        public bool IsExternal => Attributes.HasFlag(ParameterAttributes.External);
        public string Attribute
        {
            get
            {
                var texts = new[] { (ParameterAttributes.ReadOnly, "read only"), (ParameterAttributes.Reboot, "effective after restart"), (ParameterAttributes.Unsaveable, "not saved to EEPROM") }
                    .Where(a => Attributes.HasFlag(a.Item1)).Select(a => Lang.GetText(a.Item2)).ToArray();
                return texts.Length > 0 ? string.Join(",", texts) : Lang.GetText("effective immediately");
            }
        }

        /// <summary>False once the drive did not answer for this parameter.</summary>
        public bool Enabled { get; internal set; } = true;
        /// <summary>The value is not stored in the drive's EEPROM (or, detached, changed since loaded).</summary>
        public bool Dirty { get; internal set; }
        public ParameterReadedStatus ReadedState { get; internal set; }
        public CommunicationStatus Status { get; internal set; }
        public Driver Driver { get; internal set; }
        internal int Value { get; set; }

        public string EEPValue
        {
            get => Value.ToString();
            set
            {
                if (!ParameterUtil.TryParse(value, out var v) || v < Minimum || v > Maximum || v == Value)
                    return;
                if (Driver != null)
                {
                    lock (DriveSync)
                        Status = Driver.WriteValue(Axis, Register, (int)v) ? CommunicationStatus.Success : CommunicationStatus.Refused;
                    if (Status != CommunicationStatus.Success)
                        return;
                }
                Value = (int)v;
                Dirty = !ParameterUtil.IsUnsaveable(this);
            }
        }

        public override object GetDefaultCopy()
        {
            var p = Copy();
            p.Value = DEFValue;
            p.Dirty = false;
            return p;
        }

        internal Parameter Copy()
        {
            var p = (Parameter)MemberwiseClone();
            p.Driver = null;
            p.ReadedState = AllRead;
            p.Status = CommunicationStatus.None;
            return p;
        }

        /// <summary>Reads a <c>P</c> element of the drive model file or of a parameter file (which adds Axis and Value).</summary>
        internal static Parameter FromXml(XElement e)
        {
            string A(string name) => (string)e.Attribute(name);
            int N(string name) => ParameterUtil.TryParse(A(name), out var v) ? (int)v : 0;
            var p = new Parameter
            {
                Axis = (byte)N("Axis"),
                Address = A("Address"),
                Register = N("Reg"),
                Name = A("Name"),
                Assortment = N("Category"),
                DataType = (DataType)Enum.Parse(typeof(DataType), A("Type")),
                Minimum = N("Min"),
                Maximum = N("Max"),
                DEFValue = N("Default"),
                Unit = A("Unit"),
                Attributes = A("Attr") == null ? ParameterAttributes.None : (ParameterAttributes)Enum.Parse(typeof(ParameterAttributes), A("Attr")),
                Inputs = A("Options")?.Split('|'),
                Description = A("Desc"),
                ReadedState = A("Value") == null ? ParameterReadedStatus.None : AllRead
            };
            p.Value = A("Value") == null ? p.DEFValue : N("Value");
            return p;
        }

        internal XElement ToXml()
        {
            XAttribute X(string name, object value) => value == null ? null : new XAttribute(name, value);
            return new XElement("P", X("Axis", Axis), X("Value", Value), X("Address", Address), X("Reg", Register), X("Name", Name),
                X("Category", Assortment), X("Type", DataType), X("Min", Minimum), X("Max", Maximum), X("Default", DEFValue), X("Unit", Unit),
                X("Attr", Attributes == ParameterAttributes.None ? null : Attributes.ToString()),
                X("Options", Inputs == null ? null : string.Join("|", Inputs)), X("Desc", Description));
        }
    }
}
