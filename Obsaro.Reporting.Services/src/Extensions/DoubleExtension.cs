/*
 * Formats double and long values with a fixed number of decimals by building a custom format
 * string of zeros.
 */
using System.Linq;
using System.Text;

namespace Obsaro.Reporting.Services.Extensions
{
    public static class DoubleExtension
    {
        public static string ToString(this double value, int decimals)
        {
            // For example, decimals 2 builds "0.00", so 3.14159 gives "3.14" and a long 5 gives
            // "5.00". Decimals of 0 or below build "0", which rounds to a whole number. The
            // separator follows the current culture.
            StringBuilder builder = new StringBuilder("0");
            if (decimals > 0) { builder.Append("."); }
            for (int d = 0; d < decimals; d++)
            {
                builder.Append("0");
            }
            return value.ToString(builder.ToString());
        }

        public static string ToString(this long value, int decimals)
        {
            StringBuilder builder = new StringBuilder("0");
            if (decimals > 0) { builder.Append("."); }
            for (int d = 0; d < decimals; d++)
            {
                builder.Append("0");
            }
            return value.ToString(builder.ToString());
        }
    }
}
