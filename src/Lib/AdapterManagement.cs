using System.Linq;
using Bravevia.IMotion.Servo;

namespace Bravevia.IMotion.Lib
{
    /// <summary>The drives attached over USB, listed once and kept while their count stays the same.</summary>
    public static class AdapterManagement
    {
        private static DeviceInfo[] devices;

        public static DeviceInfo[] Devices
        {
            get
            {
                uint count = 0;
                if (SIUSBXP.SI_GetNumDevices(ref count) != SIUSBXP.SI_SUCCESS) count = 0;
                if (devices == null || devices.Length != count)
                    devices = Enumerable.Range(0, (int)count).Select(i => new DeviceInfo(i, StandInDrive.Attached[i].Model)).ToArray();
                return devices;
            }
        }

        /// <summary>Forgets the listed devices.</summary>
        public static void CleanCache()
        {
            devices = null;
        }
    }
}
