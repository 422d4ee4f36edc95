using System.Globalization;
using DevComponents.DotNetBar.SuperGrid;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// Grid editor for a 32-bit address typed in hex; the cell value is the address as eight
    /// upper-case hex digits.
    /// </summary>
    public class HexEditControl : GridTextBoxXEditControl
    {
        /// <summary>
        /// Accepts one to eight hex digits.
        /// </summary>
        public override bool TryParseValue(string text, out object value)
        {
            bool valid = uint.TryParse(text?.Trim(), NumberStyles.AllowHexSpecifier, null, out uint address);
            value = valid ? address.ToString("X8") : null;
            return valid;
        }
    }
}
