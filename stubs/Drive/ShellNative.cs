// Stand-in for the Windows-only device notifications: this host sends none, so registering
// does nothing; the constants and the header layout are Windows'.
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Bravevia.IMotion.UI
{
    public static class ShellNative
    {
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        public const int DbtDevicearrival = 0x8000;
        public const int DbtDeviceremovecomplete = 0x8004;

        public static void RegisterDeviceNotification(Form form)
        {
        }

        public static void UnRegisterDeviceNotification(Form form)
        {
        }

        [StructLayout(LayoutKind.Sequential)]
        public class DevBroadcastHdr
        {
            public int Size;
            public int DeviceType;
            public int Reserved;
        }
    }
}
