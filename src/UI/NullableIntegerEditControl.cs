using DevComponents.DotNetBar.SuperGrid;

namespace Bravevia.IMotion.UI
{
    /// <summary>
    /// Grid editor for an integer that may be left empty (null).
    /// </summary>
    public class NullableIntegerEditControl : GridTextBoxXEditControl
    {
        /// <summary>
        /// Empty text gives null; a number gives an int, or a uint above int.MaxValue so that
        /// every 32-bit value can be typed.
        /// </summary>
        public override bool TryParseValue(string text, out object value)
        {
            value = null;
            if (string.IsNullOrWhiteSpace(text))
            {
                return true;
            }
            if (!long.TryParse(text.Trim(), out long number) || number < int.MinValue || number > uint.MaxValue)
            {
                return false;
            }
            value = number <= int.MaxValue ? (object)(int)number : (uint)number;
            return true;
        }
    }
}
