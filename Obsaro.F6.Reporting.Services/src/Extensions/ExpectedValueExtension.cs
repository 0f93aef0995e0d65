/*
 * Formats an expected value and its units for reports. Depending on the value, the result is blank
 * when unset, the operation's text, time formatting, or a three-decimal number followed by the
 * caller's units.
 */
using Obsaro.F6.Model;
using Obsaro.Units;
using System;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class ExpectedValueExtension
    {
        internal static string ReportValue(this ExpectedValue input, string units)
        {
            // double.MinValue means no expected value was set, so nothing is printed.
            if (input.Value.CurrentValue == Double.MinValue)
            {
                return string.Empty;
            }

            if (input.Operation != EResultExpected.Value)
            {
                return input.Operation.ReportValue();
            }

            var time = input.Value as FormulaHolderTime;
            if (time != null)
            {
                return time.ReportValue();
            }

            return string.Format("{0} {1}", input.Value.ReportValue(3), ReportUnits(input, units));
        }

        internal static string ReportUnits(this ExpectedValue input, string units)
        {
            // A time value supplies its own unit symbol, and that call also sets the shared report
            // time units to milliseconds. Any other value passes the caller's units through.
            var time = input.Value as FormulaHolderTime;
            if (time != null)
            {
                return time.ReportUnits();
            }
            return units;
        }
    }
}
