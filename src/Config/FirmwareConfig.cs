namespace Bravevia.IMotion.Config
{
    /// <summary>Firmware images offered for automatic update; none means manual update.</summary>
    public class FirmwareConfig
    {
        public FirmwareInfo[] FirmwareInfos { get; set; } = new FirmwareInfo[0];
        /// <summary>File format of the images; empty means manual update.</summary>
        public string FileFormat { get; set; } = "";
    }

    public class FirmwareInfo
    {
        public string Version { get; set; }
        public string File { get; set; }
    }
}
