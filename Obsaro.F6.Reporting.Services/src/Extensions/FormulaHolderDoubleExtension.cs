/*
 * Renders formula holder values as report text. String holders give their raw current string.
 * Double holders print with a fixed decimal count or a format string, and an unset value prints as
 * an asterisk.
 */
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class FormulaHolderDoubleExtension
    {
        /// <summary>
        /// Use this method only with string holders.
        /// </summary>
        internal static string ReportValue(this FormulaHolderBase value)
        {
            return value.CurrentValueString;
        }

        internal static string ReportValue(this FormulaHolder<double> value, int decimals)
        {
            string retVar;

            if (value.CurrentValue == double.MinValue)
            {
                // The asterisk marks the double.MinValue sentinel in both numeric overloads.
                retVar = "*";
            }
            else
            {
                // This goes through the decimals overload in DoubleExtension, so a value of
                // 1.23456 with 3 decimals prints as "1.235".
                retVar = value.CurrentValue.ToString(decimals);
            }
            return retVar;
        }

        internal static string ReportValue(this FormulaHolder<double> value, string format)
        {
            string retVar;

            if (value.CurrentValue == double.MinValue)
            {
                retVar = "*";
            }
            else
            {
                retVar = value.CurrentValue.ToString(format);
            }
            return retVar;
        }
    }
}
