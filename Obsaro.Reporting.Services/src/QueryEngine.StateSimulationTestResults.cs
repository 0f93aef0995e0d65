using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services
{
    partial class QueryEngine
    {
        /// <summary>
        /// Gets the formatted current value of the given test point, or an empty string when it is not available.
        /// </summary>
        private static string GetTestPointValue(ResponseTestBase test, int testPointIndex)
        {
            // A missing test or test point list yields an empty string rather than an exception.
            if (test == null || test.MultipleTestPoints == null)
            {
                return string.Empty;
            }
            // Negative or too-large indexes also yield an empty string.
            if (testPointIndex < 0 || test.MultipleTestPoints.Count <= testPointIndex)
            {
                return string.Empty;
            }
            TestPoint testPoint = test.MultipleTestPoints[testPointIndex];
            return testPoint.Value.CurrentValue.ToString(3);
        }

        /// <summary>
        /// This method was refactored out of AddTestResults.  It processes the results for state simulation tests.
        /// Note: F6 for pulsing and risingramp tests has results stored in multiple test points and F6 users will
        /// complain if we don't generate 1 result per test point in F6.
        /// </summary>
        /// <param name="testResults">the test results list</param>
        /// <param name="identifiedTests">the tests of interest</param>
        /// <param name="testResultId">the current test result row id</param>
        /// <returns>new test result row id</returns>
        private static int AddStateSimulationTestResults(List<TestResult> testResults, List<IdentifiedTest> identifiedTests, int testResultId)
        {
            // get the state simulation tests
            var query =
                from t in identifiedTests
                let sst = t.Test as StateSimulationTest
                where sst != null
                select new { t, sst };

            // for each state simulation test, get its current test run
            var query2 =
                from item in query.ToList()
                let t = item.t
                let sst = item.sst
                let r = sst.CurrentTestRun
                where item.sst != null && r != null
                select new { TestRun = r, TestId = t.Id, TimeStamp = r.TimeStamp_utc, sst };

            // One row per timer result of every test point in the run, numbered in order from
            // testResultId. Negative and positive allowed deviations are percentages of the
            // expected value, e.g. expected 2.0, Min 1.9 and Max 2.2 give 5 and 10. An expected
            // value of zero gives 0 for both so the division never runs.
            var query3 =
                from item in query2.ToList()
                let testRun = item.TestRun
                from singleResult in testRun.TestPointResults
                let resultIndex = testRun.TestPointResults.IndexOf(singleResult)
                from timerResult in singleResult.TimerResults
                let expected = timerResult.Expected
                let min = (expected == 0d) ? 0d : 100d * (expected - timerResult.Min) / expected
                let max = (expected == 0d) ? 0d : 100d * (timerResult.Max - expected) / expected
                select new
                {
                    // testResultId++ runs only when the query is enumerated, so ids are handed out
                    // during the ToList calls below. Enumerating it again would hand out further
                    // ids.
                    SingleResult = timerResult,
                    TestResultId = testResultId++,
                    item.TestId,
                    item.TimeStamp,
                    SN = testRun.InstrumentInfo.SerialNumber,
                    Calibrated = testRun.InstrumentInfo.CalibrationDate,
                    Firmware = testRun.RelayFirmwareVersion,
                    Expected = expected,
                    NegativeDeviationAllowed = min,
                    PostiveDeviationAllowed = max,
                    ResultIndex = resultIndex,
                    TimerLabel = timerResult.Label
                };

            // query3 is materialized first so each row keeps the single id it was given.
            var timerResults =
                from r in query3.ToList()
                select new TestResult()
                {
                    Id = r.TestResultId,
                    TestId = r.TestId,
                    Actual = r.SingleResult.Actual.ToString(3),
                    ErrorPercentage = r.SingleResult.ErrorPercent.ToString(3),
                    Expected = r.Expected.ToString(3),
                    Passed = r.SingleResult.PassFail.ToBoolean(),
                    NegativeDeviationAllowed = r.NegativeDeviationAllowed.ToString(3),
                    PostiveDeviationAllowed = r.PostiveDeviationAllowed.ToString(3),
                    TimeStamp = r.TimeStamp,
                    ResultInstrumentSerialNumber = r.SN,
                    ResultInstrumentCalibrationDate = r.Calibrated,
                    ResultRelayFirmwareVersion = r.Firmware,
                    Label = r.TimerLabel
                }
                ;

            // ToList forces enumeration here, before the return, so testResultId already holds the
            // next free id when it is returned.
            testResults.AddRange(timerResults.ToList());

            // When no state simulation test has a current run, no rows are added and the id comes
            // back unchanged.
            return testResultId;
        }
    }
}
