/*
 * Flattens state simulation and transient playback tests into TestResult rows. Each method takes
 * every identified test of its own type that has selected runs, picks the run at the most recent
 * run index, and converts each timer result of each test point result in that run. Result IDs come
 * from a running counter that the caller passes in and gets back. Passing the returned value into
 * the next call keeps IDs consecutive across both kinds of test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Model;
using Obsaro.Reporting.Services;

namespace Obsaro.F6.Reporting.Services
{
    partial class QueryEngine
    {
        private int AddStateSimulationTestResults(List<TestResult> testResults, List<IdentifiedTest> identifiedTests, int testResultId)
        {
            // A test contributes at most one run: the one at MostRecentTestRun.TestRunIndex, and
            // only when HasSelectedTestRuns is true. Tests without selected runs get null here and
            // are dropped by the filter below.
            var combinedStateSimulationTestrunResults = (from t in identifiedTests
                                                         let sst = t.Test as StateSimulationTest 
                                                         where sst != null
                                                         let testRun = t.HasSelectedTestRuns ? sst.TestRuns[t.MostRecentTestRun.TestRunIndex] : null
                                                         where testRun != null && sst != null
                                                         select new { TestRun = testRun, TestId = t.Id, StateSimulationTest = sst }).ToList();

            // testResultId++ runs while the query is enumerated, so ToList must happen before the
            // return. For example, with 5 passed in and 3 timer results, the rows get IDs 5, 6 and
            // 7, and 8 is returned.
            var stateSimulationTestRunResults = (from item in combinedStateSimulationTestrunResults
                                                 from singleResult in item.TestRun.TestPointResults
                                                 from tr in singleResult.TimerResults
                                                 select Converters.ConvertToTestResult.Convert(tr, item.StateSimulationTest, testResultId++, item.TestRun, 0, item.TestId, -1)
                                                        ).ToList();
            testResults.AddRange(stateSimulationTestRunResults);
            return testResultId;
        }

        private int AddTransientPlaybackTestResults(List<TestResult> testResults, List<IdentifiedTest> identifiedTests, int testResultId)
        {
            var combinedPlaybackTestrunResults = (from t in identifiedTests
                                                  let pbt = t.Test as TransientPlaybackTest
                                                  where pbt != null
                                                  let testRun = t.HasSelectedTestRuns ? pbt.TestRuns[t.MostRecentTestRun.TestRunIndex] : null
                                                  where testRun != null && pbt != null
                                                  select new { TestRun = testRun, TestId = t.Id, PlaybackTest = pbt }).ToList();

            // This follows the same pattern as the state simulation method, so the returned
            // counter continues from the last ID assigned here.
            var playbackTestRunResults = (from item in combinedPlaybackTestrunResults
                                                 from singleResult in item.TestRun.TestPointResults
                                                 from tr in singleResult.TimerResults
                                                 select Converters.ConvertToTestResult.Convert(tr, item.PlaybackTest, testResultId++, item.TestRun, 0, item.TestId, -1)
                                                        ).ToList();
            testResults.AddRange(playbackTestRunResults);
            return testResultId;
        }

    }
}
