/*
 * Formats single result values of a test point as report strings: either a number with units or,
 * when there is no value to show, an operation symbol. The public Report*Value methods each pick
 * one field (Actual, Expected, Plus, Minus or Error) and pass it to one of two private formatters,
 * which differ only in which enum decides whether a number is shown.
 */
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.Units;
using System;
using System.Linq;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    internal static class F6ResultValueInfoExtension
    {
        /// <summary>
        /// Only an operated result shows a number. For time-formula expectations, a new
        /// FormulaHolderTime takes the expected holder's stored units with the actual as its
        /// current value, so the actual is reported in the expectation's units.
        /// </summary>
        internal static string ReportValue(this F6tResultInfoValue value, ExpectedValue expected, string units)
        {
            if (value.Operation == EResultOperation.Operation)
            {
                if (expected.Value is FormulaHolderTime formulaH)
                {
                    var formula = new FormulaHolderTime()
                    {
                        StoredUnits = formulaH.StoredUnits,
                        CurrentValue = value.Actual
                    };

                    return formula.ReportValue(true);
                }
                else
                {
                    return $"{value.Actual.ToString(3)} {expected.ReportUnits(units)}";
                }
            }

            return value.Operation.ReportValue(null);
        }

        /// <summary>
        /// The public overloads are told apart from the private ones by parameter count, so passing
        /// the chosen double as the first argument reaches the private formatter.
        /// </summary>
        internal static string ReportActualValue(this F6tResultInfoValue value, string units, double dDFactor)
        {
            return value.ReportValue(value.Actual, units, dDFactor);
        }

        internal static string ReportExpectedValue(this F6tResultInfoValue value, string units, double dDFactor)
        {
            return value.ReportExpectedValue(value.Expected, units, dDFactor);
        }

        internal static string ReportPlusValue(this F6tResultInfoValue value, string units, double dDFactor)
        {
            return value.ReportValue(value.Plus, units, dDFactor);
        }

        internal static string ReportMinusValue(this F6tResultInfoValue value, string units, double dDFactor)
        {
            return value.ReportValue(value.Minus, units, dDFactor);
        }

        internal static string ReportErrorValue(this F6tResultInfoValue value, string units, double dDFactor)
        {
            return value.ReportValue(value.Error, units, dDFactor);
        }

        /// <summary>
        /// Gated on Operation. For the units ms, s or cy the value is first multiplied by dDFactor:
        /// d 0.02 with factor 1000 and "ms" becomes 20, formatted at precision 1 with " ms"
        /// appended. Other units are not scaled and use precision 3, and empty units add no suffix.
        /// </summary>
        private static string ReportValue(this F6tResultInfoValue value, double d, string units, double dDFactor)
        {
            if (value.Operation == EResultOperation.Operation)
            {
                if (new[] { "ms", "s", "cy" }.Contains(units))
                {
                    var precision = units == "cy" ? 3 : units == "ms" ? 1 : 3;
                    return $"{(dDFactor * d).ToString(precision)} {units}";
                }
                return !string.IsNullOrEmpty(units)
                    ? $"{d.ToString(3)} {units}"
                    : $"{d.ToString(3)}";
            }

            return value.Operation.ReportValue("SYMB");
        }

        /// <summary>
        /// Uses the same formatting as the value formatter but is gated on ExpectedOperation being
        /// Value, so an expectation can be numeric even when the actual result is not.
        /// </summary>
        private static string ReportExpectedValue(this F6tResultInfoValue value, double d, string units, double dDFactor)
        {
            if (value.ExpectedOperation == EResultExpected.Value)
            {
                if (new[] { "ms", "s", "cy" }.Contains(units))
                {
                    var precision = units == "cy" ? 3 : units == "ms" ? 1 : 3;
                    return $"{(dDFactor * d).ToString(precision)} {units}";
                }
                return !string.IsNullOrEmpty(units)
                    ? $"{d.ToString(3)} {units}"
                    : $"{d.ToString(3)}";
            }

            return value.ExpectedOperation.ReportValue("SYMB");
        }
    }
}
