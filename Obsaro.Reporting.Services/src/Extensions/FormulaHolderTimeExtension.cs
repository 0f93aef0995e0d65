/*
 * Extension methods that turn a FormulaHolderTime into report text: its value in milliseconds, the
 * symbol of its stored units, or its raw current value. Each one reads only the value's Converter,
 * StoredUnits or CurrentValue, and none of them checks the units itself.
 */
#region Usings

using Obsaro.Infrastructure;
using Obsaro.Units;

#endregion

namespace Obsaro.Reporting.Services.Extensions
{
    internal static class FormulaHolderTimeExtension
    {
        internal static string ToMilliseconds(this FormulaHolderTime value)
        {
            // use StoredUnits from the converter to convert the current value to milliseconds.
            const EDisplayUnitsTime millisecondEnum = EDisplayUnitsTime.Milliseconds;

            // The factor multiplies the stored value, so if the factor is 1000, a current value of
            // 0.25 becomes 250.
            double convertFactor = value.Converter.Factor(value.StoredUnits, millisecondEnum);
            var msvalue = convertFactor * value.CurrentValue;

            return msvalue.ToString(0);
        }

        internal static string ReportUnits(this FormulaHolderTime value)
        {
            return value.Converter.UnitSymbol(value.StoredUnits);
        }

        internal static string ReportValue(this FormulaHolderTime value)
        {
            return value.CurrentValue.ToString();
        }

    }
}
