using Bravevia.IMotion.Lib;

namespace Bravevia.IMotion.Servo
{
    public static class AxisExtensions
    {
        /// <summary>Display name of a 0-based axis id: "Axis 1" for 0.</summary>
        public static string GetAxisName(this byte axis) => Lang.GetFormatText("Axis {0}", axis + 1);
    }
}
