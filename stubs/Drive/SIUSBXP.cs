// Stand-in for the USB link library of the servo drive (native, Windows-only): counts the
// stand-in drives.
namespace Bravevia.IMotion.Lib
{
    public static class SIUSBXP
    {
        public const int SI_SUCCESS = 0;

        public static int SI_GetNumDevices(ref uint numDevices)
        {
            numDevices = (uint)StandInDrive.Attached.Count;
            return SI_SUCCESS;
        }
    }
}
