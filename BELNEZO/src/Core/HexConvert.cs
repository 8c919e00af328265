using System;
using System.Globalization;

namespace BELNEZO
{
    /// <summary>
    /// Writes numbers as upper-case hexadecimal digits, padded to the width of their type and
    /// without a prefix, and reads them back with or without a "0x" prefix.
    /// </summary>
    public static class HexConvert
    {
        public static string ToString(int value)
        {
            return value.ToString("X8", CultureInfo.InvariantCulture);
        }

        public static string ToString(uint value)
        {
            return value.ToString("X8", CultureInfo.InvariantCulture);
        }

        public static string ToString(ushort value)
        {
            return value.ToString("X4", CultureInfo.InvariantCulture);
        }

        public static string ToString(byte value)
        {
            return value.ToString("X2", CultureInfo.InvariantCulture);
        }

        public static ushort ToUInt16(string value)
        {
            return ushort.Parse(WithoutPrefix(value), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Leaves result unchanged and returns false when value is not hexadecimal.
        /// </summary>
        public static bool TryParse(string value, ref int result)
        {
            int parsed;
            if (value == null || !int.TryParse(WithoutPrefix(value), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out parsed))
                return false;
            result = parsed;
            return true;
        }

        private static string WithoutPrefix(string value)
        {
            return value.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? value.Substring(2) : value;
        }
    }
}
