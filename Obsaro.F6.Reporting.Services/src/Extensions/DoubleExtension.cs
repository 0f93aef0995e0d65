/*
 * Formats numbers for reports with a fixed count of decimals by building a custom format string
 * such as "0.000". Report blanks out the double.MinValue sentinel.
 */
using System;
using System.Text;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    public static class DoubleExtension
    {
        public static string ToString(this Double value, int decimals)
        {
            // With decimals 3 the format is "0.000", so 2.5 prints as "2.500". Zero or negative
            // decimals leave just "0", which rounds to a whole number.
            var format = new StringBuilder("0");
            if (decimals > 0)
            {
                format.Append(".");
            }
            for (int pos = 0; pos < decimals; pos++)
            {
                format.Append("0");
            }
            return value.ToString(format.ToString());
        }

        public static string ToString(this Int64 value, int decimals)
        {
            var format = new StringBuilder("0");
            if (decimals > 0)
            {
                format.Append(".");
            }
            for (int pos = 0; pos < decimals; pos++)
            {
                format.Append("0");
            }
            return value.ToString(format.ToString());
        }

        public static string Report(this double value, string format)
        {
            // double.MinValue stands for an unset value and prints as empty text instead of a huge
            // negative number.
            if (value == double.MinValue)
            {
                return string.Empty;
            }
            return value.ToString(format);
        }
    }
}
