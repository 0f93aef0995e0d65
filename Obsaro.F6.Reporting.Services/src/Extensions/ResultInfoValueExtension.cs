/*
 * Gets a result's expected number for comparison. Time expectations are scaled to milliseconds,
 * and the result is -1 when the expectation is not a plain value.
 */
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using System;

namespace Obsaro.F6.Reporting.Services.Extensions
{
    public static class ResultInfoValueExtension
    {
        public static double GetExpectedValue(this ResultInfoValue source, ExpectedValue expectedValue)
        {
            if ( source.ExpectedOperation == EResultExpected.Value)
            {
                var time = expectedValue.Value as Units.FormulaHolderTime;
                // Times already stored in milliseconds, and any expectation that is not a time,
                // are returned unscaled.
                if (time != null && time.StoredUnits != EDisplayUnitsTime.Milliseconds)
                {
                    var factor = time.Converter.Factor(time.StoredUnits, EDisplayUnitsTime.Milliseconds);
                    return source.Expected * factor;
                }
               return source.Expected;
            }
            return -1;
        }
    }
}
