/*
 * Formats 16-bit values as uppercase hexadecimal padded to four digits: 255 gives 00FF and Int16
 * -1 gives FFFF.
 */
using System;

namespace Obsaro.F2K.Driver.Helpers
{
    internal static class HexadecimalHelper
    {
        internal static string ToHex(this UInt16 value)
        {
            return value.ToString("X").PadLeft(4, '0');
        }
        internal static string ToHex(this Int16 value)
        {
            return value.ToString("X").PadLeft(4, '0');
        }
    }
}
