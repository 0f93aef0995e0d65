/*
 * Builds one Data.TestPoint row for a configured test point, with its label, its expected value
 * and the allowed negative and positive deviations as display text. It borrows the label, unit and
 * time formatting helpers of ConvertToTestResult.
 */
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Converters
{
    static class ConvertToTestPoint
    {
        internal static Data.TestPoint Convert(int id, int historyIndex, int testId, ExpectedValue expected, HistorizedTestBase test, int pointindex)
        {
            int decimals;
            string units = ConvertToTestResult.GetTestResultUnits(test, pointindex, out decimals);
            string sTPLabel = ConvertToTestResult.GetTestPointValue(test, pointindex, null);

            // Harmonics tests always show tolerances in percent, whatever the tolerance type says.
            bool bHasPercent = (expected.ToleranceType == ETolerance.Percent || test is HarmonicsTest);
            bool bHasExpected = (expected.Operation == EResultExpected.Value);
            string tolunits = bHasPercent ? " %" : " " + units;
            bool bIsTime = units == "s" || units == "cy" || units == "ms";

            // Points whose label is empty or "*" get no expected value; time units go through the
            // session time-unit formatter and everything else goes through ReportValue.
            string expectedValue = sTPLabel == string.Empty || sTPLabel == "*" ? string.Empty
                                   : bIsTime ?
                                        ConvertToTestResult.TimeStringFromValue(expected.Value.CurrentValue)
                                        : expected.ReportValue(units);
            return new Data.TestPoint()
            {
                Id = id,
                TestHistoryIndex = historyIndex,
                TestId = testId,
                Expected = expectedValue,
                NegativeDeviationAllowed = GetDeviation(expected.Tolerance.ToleranceMinus, bHasExpected, bHasPercent, bIsTime, tolunits),
                PostiveDeviationAllowed = GetDeviation(expected.Tolerance.TolerancePlus, bHasExpected, bHasPercent, bIsTime, tolunits),
                Label = sTPLabel
            };
        }

        private static string GetDeviation(double dVal, bool bHasExpected, bool bIsPercent, bool bIsTime, string tolunits)
        {
            // double.MinValue marks an unset tolerance and yields an empty string.
            if (dVal == double.MinValue)
                return string.Empty;

            // Text is produced only when the expectation is a value and the tolerance is a percent
            // or a time; an absolute tolerance in other units ends up empty. Time tolerances use
            // the time formatter and ignore tolunits.
            if (bHasExpected)
            {
                if (bIsPercent)
                    return dVal.ToString(2) + tolunits;

                if (bIsTime)
                    return ConvertToTestResult.TimeStringFromValue(dVal);
            }

            return string.Empty;
        }
    }
}
