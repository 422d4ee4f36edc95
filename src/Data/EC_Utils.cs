using System;
using System.Globalization;

namespace Bravevia.IMotion.Data
{
    public static class EC_Utils
    {
        /// <summary>
        /// Converts a number to the CLR type of the data type (INT short, UINT ushort, DINT int,
        /// UDINT uint), keeping the low bits as a cast does: a uint above int.MaxValue becomes a
        /// negative DINT and a negative raw value a large UDINT.
        /// </summary>
        public static object GetValue(EC_DataType type, object value)
        {
            long raw = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            switch (type)
            {
                case EC_DataType.INT:
                    return unchecked((short)raw);
                case EC_DataType.UINT:
                    return unchecked((ushort)raw);
                case EC_DataType.DINT:
                    return unchecked((int)raw);
                case EC_DataType.UDINT:
                    return unchecked((uint)raw);
                default:
                    throw new ArgumentOutOfRangeException(nameof(type));
            }
        }
    }
}
