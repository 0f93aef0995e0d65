/*
 * Appends converted results for historically selected runs of transient playback tests to a shared
 * list, numbering each result from a running id and returning the next unused id.
 */
namespace Obsaro.F6.Reporting.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Obsaro.F6.Model;
    using Obsaro.Reporting.Services;
    using Reports = Obsaro.F6.Reporting.Services.Data;

    internal partial class QueryEngine
    {
        private int AddTransientPlaybackTestResultsHistory(System.Collections.Generic.List<Reports.TestResult> testResults, System.Collections.Generic.List<IdentifiedTest> identifiedTests, int testResultId, System.Collections.Generic.List<SelectedItem> historicSelection)
        {
            // An empty selection leaves the id counter unchanged.
            if (historicSelection.Count <= 0)
            {
                return testResultId;
            }
            // Selections whose test isn't a transient playback test, or whose run yields no test
            // conditions, are dropped.
            var historicRuns =
                from t in identifiedTests
                from hs in historicSelection
                where t.Test.Id == hs.TestId
                let test = t.Test as TransientPlaybackTest
                where test != null
                let run = test.TestRuns[hs.TestRunIndex.Value]
                let tc = test.EnsureTestConditions(run)
                where tc != null
                let histtest = tc.Test as TransientPlaybackTest
                select new
                {
                    IdentifiedTest = t,
                    TransientPlayback = histtest,
                    Run = run,
                    RunIndex = hs.TestRunIndex.Value,
                };
            // Each timer result takes the next id: starting at 10 with 3 and 2 timer results, ids
            // 10 to 14 are used and 15 is returned; run numbers are one-based.
            testResults.AddRange(from item in historicRuns.ToList()
                from tr in item.Run.TestPointResults
                from singleResult in tr.TimerResults
                select Converters.ConvertToTestResult.
                Convert(singleResult, item.TransientPlayback, testResultId++, item.Run, item.RunIndex + 1, item.IdentifiedTest.Id, -1));
            return testResultId;
        }
    }
}
