/*
 * Formats a result's actual, expected, plus, minus and error numbers for reports. A number is
 * shown only when the result's operation is Operation; otherwise the operation's own text takes
 * its place. One path copies the expected value's stored time units into a temporary holder so the
 * number goes through the time formatter. The other path multiplies by a caller-supplied factor
 * when the units text names a time unit.
 */
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    /// <summary>
    /// Extensions for displaying result values in a report.  They have special handling for formulas and time.
    /// </summary>
    internal static class ResultValueInfoExtension
    {
        internal static string ReportValue(this ResultInfoValue value, ExpectedValue expected, string units)
        {
            if (value.Operation == EResultOperation.Operation)
            {
                var time = expected.Value as FormulaHolderTime;
                if (time != null)
                {
                    // The new holder copies only the stored units and takes Actual as its value.
                    // The time formatter can then scale it to milliseconds without changing the
                    // display units of the expected value's own holder.
                    var temp = new FormulaHolderTime();
                    temp.StoredUnits = time.StoredUnits;
                    temp.CurrentValue = value.Actual;
                    return temp.ReportValue();
                }
                
                // A result that is not a time prints with three decimals and the expected value's
                // unit text.
                return string.Format("{0} {1}", value.Actual.ToString(3), expected.ReportUnits(units));
            }

            return value.Operation.ReportValue();
        }

        internal static string ReportActualValue(this ResultInfoValue value, String units, Double dDFactor)
        {
            return ReportValue(value, value.Actual, units, dDFactor);
        }

        internal static string ReportExpectedValue(this ResultInfoValue value, String units, Double dDFactor)
        {
            return ReportValue(value, value.Expected, units, dDFactor);
        }

        internal static string ReportPlusValue(this ResultInfoValue value, String units, Double dDFactor)
        {
            
            return ReportValue(value, value.Plus, units, dDFactor);
        }

        internal static string ReportMinusValue(this ResultInfoValue value, String units, Double dDFactor)
        {
            return ReportValue(value, value.Minus, units, dDFactor);
        }

        internal static string ReportErrorValue(this ResultInfoValue value, String units, Double dDFactor)
        {
            return ReportValue(value, value.Error, units, dDFactor);
        }


        /// <summary>
        /// Only the exact strings "ms", "s" and "cy" count as time units and get multiplied by
        /// dDFactor. Any other units print the raw number.
        /// </summary>
        private static string ReportValue(this ResultInfoValue value, double d, String units, Double dDFactor)
        {
            if (value.Operation == EResultOperation.Operation)
            {
                if (units == "ms" || units == "s" || units == "cy")
                {
                    // Milliseconds get one decimal, and seconds and cycles get three. For example,
                    // "ms" with a factor of 1000 and a value of 0.0123 gives "12.3 ms".
                    int iDec = units == "cy" ? 3 : units == "ms" ? 1 : 3;
                    return string.Format("{0} {1}",  (dDFactor * d).ToString(iDec), units);
                }
                else if (!String.IsNullOrEmpty(units))
                {
                    return string.Format("{0} {1}", d.ToString(3), units);
                }
                else
                {
                    // Null or empty units print the bare number with no trailing space.
                    return d.ToString(3);
                }
            }

            return value.Operation.ReportValue();
        }
    }
}
