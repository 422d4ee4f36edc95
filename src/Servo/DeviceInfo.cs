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

    /// <summary>Firmware versions of the drive's processors, as the version event reports them.</summary>
    public class DriverVersion
    {
    }

    /// <summary>Version of the drive's boot loader, as the version event reports it.</summary>
    public class BootVersion
    {
    }
}
