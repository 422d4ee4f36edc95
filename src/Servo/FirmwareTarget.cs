/*
 * Fills a FirmwareConfig from the model's firmware element: its Format attribute and one
 * FirmwareInfo per Image child.
 */
using System.Linq;
using Bravevia.IMotion.Config;

namespace Bravevia.IMotion.Servo
{
    /// <summary>Firmware images available for the drive: those its model lists in DriveModels.xml.</summary>
    public class FirmwareTarget : BaseTarget
    {
        public FirmwareTarget(Driver driver) : base(driver)
        {
            var firmware = DriveConfig.Instance[driver.OriginalModel]?.Firmware;
            if (firmware != null)
            {
                Config.FileFormat = (string)firmware.Attribute("Format");
                Config.FirmwareInfos = firmware.Elements("Image").Select(e => new FirmwareInfo { Version = (string)e.Attribute("Version"), File = (string)e.Attribute("File") }).ToArray();
            }
        }

        /// <summary>
        /// Hides BaseTarget.Config, which stays null through a BaseTarget reference; the
        /// initializer runs before the constructor body, so the body can fill it.
        /// </summary>
        public new FirmwareConfig Config { get; } = new FirmwareConfig();
    }
}
