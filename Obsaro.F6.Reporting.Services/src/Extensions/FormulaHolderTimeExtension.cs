/*
 * Formats time formula holders for reports in milliseconds. ToMilliseconds, ReportUnits and
 * ReportValue each set the shared ReportHelper.CurrentReportTimeUnits to milliseconds.
 * NumberOfDecimals then reads that shared setting back, so ReportValue gets one decimal because it
 * sets the unit before it asks. Values are kept in StoredUnits and multiplied by the converter's
 * factor into milliseconds. double.MinValue prints as an asterisk.
 */
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Reporting.Services;
using Obsaro.Units;
using System;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class FormulaHolderTimeExtension
    {
        internal static string ToMilliseconds(this FormulaHolderTime value, int decimals = 0)
        {
            // The shared report unit is changed even when the value turns out to be unset and only
            // an asterisk comes back.
            ReportHelper.CurrentReportTimeUnits = EDisplayUnitsTime.Milliseconds;
            var retVar = string.Empty;
            var current =  value.CurrentValue;
            if (current == double.MinValue)
                return "*";
            {
                // For example, with a factor of 1000 a stored 0.25 becomes 250 and prints as "250"
                // at the default of zero decimals.
                var fFactor = value.Converter.Factor(value.StoredUnits, EDisplayUnitsTime.Milliseconds);
                current = current * fFactor;
                retVar = current.ToString(decimals);
            }

            return retVar;
        }

        internal static string ReportUnits(this FormulaHolderTime value)
        {
            // setting report time units.
            ReportHelper.CurrentReportTimeUnits = EDisplayUnitsTime.Milliseconds;
            // DisplayUnits is changed on the holder itself, and callers still see that change
            // after this returns.
            value.DisplayUnits = ReportHelper.CurrentReportTimeUnits;
            return value.TypedConverter.UnitSymbol(value.DisplayUnits);
        }

        internal static int NumberOfDecimals(this FormulaHolderTime value)
        {
            // The count depends on whichever unit the last caller left in the shared setting.
            // Milliseconds and seconds give one decimal, and cycles and any other unit give four.
            value.DisplayUnits = ReportHelper.CurrentReportTimeUnits;
            var retVar = 4; // Default
            switch (value.DisplayUnits)
            {
                case EDisplayUnitsTime.Milliseconds :
                    retVar = 1;
                    break;
                case EDisplayUnitsTime.Cycles :
                    retVar = 4;
                    break;
                case EDisplayUnitsTime.Seconds :
                    retVar = 1;
                    break;
                default :
                    retVar = 4;
                    break;
            }
            return retVar;
        }

        internal static string ReportValue(this FormulaHolderTime value, bool includeUnits = true)
        {
            string retVar;
            if (value.CurrentValue == Double.MinValue)
            {
                retVar = "*";
            }
            else
            {
                ReportHelper.CurrentReportTimeUnits = EDisplayUnitsTime.Milliseconds;
                value.DisplayUnits = ReportHelper.CurrentReportTimeUnits;

                var reportValue = value.CurrentValue;

                var fFactor = value.Converter.Factor(value.StoredUnits, ReportHelper.CurrentReportTimeUnits);
                reportValue = reportValue * fFactor;
                // Because milliseconds were set just above, NumberOfDecimals returns 1, so 12.345
                // ms prints as "12.3".
                var reportText = reportValue.ToString(value.NumberOfDecimals());
                if (includeUnits)
                {
                    retVar = string.Format("{0} {1}", reportText, value.Units);
                }
                else
                {
                    retVar = string.Format("{0}", reportText);
                }
            }
            return retVar;
        }
    }
}
