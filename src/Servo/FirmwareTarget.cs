using Bravevia.IMotion.Config;

namespace Bravevia.IMotion.Servo
{
    /// <summary>Firmware images available for the drive.</summary>
    public class FirmwareTarget : BaseTarget
    {
        public FirmwareTarget(Driver driver) : base(driver)
        {
        }

        public new FirmwareConfig Config { get; } = new FirmwareConfig();
    }
}
