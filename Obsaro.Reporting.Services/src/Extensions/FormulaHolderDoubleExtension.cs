using Obsaro.FormulaEngine;

namespace Obsaro.Reporting.Services.Extensions
{
    internal static class FormulaHolderDoubleExtension
    {
        internal static string ReportValue(this FormulaHolder<double> value)
        {
            // Uses the current culture's default format, without rounding.
            return value.CurrentValue.ToString();
        }

        /// <summary>
        /// Rounds CurrentValue to the given number of decimals, for example 2 gives "1.23" for
        /// 1.2345.
        /// </summary>
        internal static string ReportValue(this FormulaHolder<double> value, int decimals)
        {
            return DoubleExtension.ToString(value.CurrentValue, decimals);
        }

        /// <summary>
        /// An action parameter of any kind: a number is rounded as above, anything else gives its current text.
        /// </summary>
        internal static string ReportValue(this FormulaHolderBase value, int decimals)
        {
            FormulaHolder<double> oDouble = value as FormulaHolder<double>;
            return oDouble != null ? oDouble.ReportValue(decimals) : value.CurrentValueString;
        }
    }
}
