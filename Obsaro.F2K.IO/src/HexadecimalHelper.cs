/*
 * Renders bytes as a text hex dump for traces: a header line, then one row per 16 bytes. Each row
 * shows the hex pairs, " - ", and then the printable characters. A short final row is padded with
 * ".." and "." so the columns line up.
 */
#region References

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

#endregion

namespace Obsaro.F2K.IO
{
    #region HexadecimalHelper
    internal static class HexadecimalHelper
    {
        #region Methods

        /// <summary>
        /// Each row enumerates the source again through Skip and Take. Example: 20 bytes give two
        /// rows, and the second has 4 hex pairs followed by 12 "..". An empty sequence yields only
        /// the header.
        /// </summary>
        internal static string ToHexDisplay(this IEnumerable<byte> bytes)
        {
            var position = 0;
            var count = bytes.Count();
            var output = new StringBuilder();
            output.AppendLine("Binary data:");
            while (position < count)
            {
                StringBuilder hex = new StringBuilder();
                StringBuilder text = new StringBuilder();
                var bytesToDisplay = bytes
                    .Select(b => b)
                    .Skip(position)
                    .Take(16);
                position += 16;

                int i = 0;
                foreach (var b in bytesToDisplay)
                {
                    hex.Append(b.ToHex());
                    hex.Append(" ");
                    text.Append(b.ToChar());
                    i++;
                }
                for (; i < 16; i++)
                {
                    hex.Append(".. ");
                    text.Append(".");
                }
                output.Append(hex.ToString());
                output.Append(" - ");
                output.AppendLine(text.ToString());
            }

            return output.ToString();
        }

        #region Auxillary

        internal static string ToChar(this byte value)
        {
            // Values from 0x20 to 0x80 inclusive print as characters; everything else becomes ".".
            if (value < 0x20 || value > 0x80)
            {
                return ".";
            } else
            {
                return Convert.ToChar(value).ToString();
            }
        }

        internal static string ToHex(this byte value)
        {
            // Always two uppercase digits. Example: 10 gives "0A".
            return value.ToString("X2");
        }

        #endregion

        #endregion

    }
    #endregion

}
