/*
 * Turns control panel test runs into flat TestResult rows, one for each timer result in each test
 * point result of a run, and appends them to a shared list. AddControlPanelTestResults uses each
 * identified test's most recent selected run and passes run index 0.
 * AddControlPanelTestResultsHistory uses the runs picked by a historic selection and passes the
 * selected run index plus one. Both take sequential ids from a counter supplied by the caller and
 * return the next free id, so calls can be chained and the ids stay unique.
 */
namespace Obsaro.F6.Reporting.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obsaro.F6.Model;
    using Obsaro.F6.Reporting.Services.Data;
    using Obsaro.F6.Reporting.Services.Converters;
    using FormulaEngine;
    using Obsaro.Reporting.Services;


    /// <summary>
    /// This class queries the report data.
    /// </summary>
    internal partial class QueryEngine
    {
        /// <summary>
        /// Adds the control panel test results.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="identifiedTests">The identified tests.</param>
        /// <returns>The next free test result id.</returns>
        private int AddControlPanelTestResults(List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId, ReportData data)
        {
            // collect results for the current control panel data
            var r = from item in
                        (from item in
                             (from t in identifiedTests
                              let cpt = t.Test as ControlPanelStep
                              where cpt != null
                              select new { t, cpt }).ToList()
                         let t = item.t
                         let cpt = item.cpt
                         let run = t.HasSelectedTestRuns ? cpt.TestRuns[t.MostRecentTestRun.TestRunIndex] : null
                         where item.cpt != null && run != null
                         select new { TestRun = run, TestId = t.Id, ControlPanelTest = cpt }).ToList()
                    let mr = item.TestRun
                    from singleResult in mr.TestPointResults
                    from rTimer in singleResult.TimerResults
                    select ConvertToTestResult.Convert(rTimer, item.ControlPanelTest, testResultId++, mr, 0, item.TestId, -1);

            // add the results to the results collection
            results.AddRange(r);
            // The outer query is deferred and captures testResultId, so the id only advances while
            // AddRange enumerates it; returning before AddRange would hand back the unchanged id.
            // For example, starting at 10 with three timer results gives ids 10, 11 and 12 and
            // returns 13.
            return testResultId;
        }

        /// <summary>
        /// Adds the control panel test results history.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="identifiedTests">The identified tests.</param>
        private int AddControlPanelTestResultsHistory(List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId, List<SelectedItem> historicSelection, ReportData data)
        {
            // An empty selection adds nothing and the incoming id is returned unchanged.
            if (historicSelection.Count > 0)
            {
                // This is the counter the query below captures and increments, once per result,
                // when AddRange enumerates it.
                var tempTestResultId = testResultId;
                // Each identified test is paired with every selection entry that has the same test
                // id, so one entry that matches two identified tests yields results for both. Each
                // entry's TestRunIndex must have a value, and runs for which EnsureTestConditions
                // returns null are skipped.
                var r = from item in
                            (from t in identifiedTests
                             from hs in historicSelection
                             where t.Test.Id == hs.TestId
                             let cpTest = t.Test as ControlPanelStep
                             where cpTest != null
                             let run = cpTest.TestRuns[hs.TestRunIndex.Value]
                             let tc = cpTest.EnsureTestConditions(run)
                             where tc != null
                             let histCPanel = tc.Test as ControlPanelStep
                             select new { IdentifiedTest = t, CPanel = histCPanel, Run = run, RunIndex = hs.TestRunIndex.Value }).ToList()
                        let mr = item.Run
                        from singleResult in mr.TestPointResults
                        from rTimer in singleResult.TimerResults
                        select ConvertToTestResult.Convert(rTimer, item.CPanel, tempTestResultId++, mr, item.RunIndex + 1, item.IdentifiedTest.Id, -1);

                // Enumerating the deferred query here is what advances tempTestResultId.
                results.AddRange(r);
                return tempTestResultId;
            }
            return testResultId; // could not add any more test results
        }
    }
}
