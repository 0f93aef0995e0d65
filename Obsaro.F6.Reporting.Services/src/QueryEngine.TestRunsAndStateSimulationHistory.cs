using System;
using System.Collections.Generic;
using System.Linq;

using Obsaro.Reporting.Services;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Converters;
using Obsaro.F6.Reporting.Services.Data;
using System.Text;

namespace Obsaro.F6.Reporting.Services
{
    /// <summary>
    /// Defines the query engine for a <see cref="ReportSource"/>. This engine identifies the
    /// tests that are in scope based on the criteria set in the source's
    /// <see cref="ReportSource.ScopeType"/> and <see cref="ReportSource.FilterCriteria"/>, then
    /// returns these tests to the caller.
    /// </summary>
    internal partial class QueryEngine
    {

        /// <summary>
        /// Only selection items with a run index, for this test and from the same source by name,
        /// become runs of the test.
        /// </summary>
        private static void AddTestRunsToEachIdentifiedTest(
            ReportSource oSource, 
            List<SelectedItem> selection, 
            List<IdentifiedTest> identifiedTests)
        {
            foreach (var test in identifiedTests)
            {
                // Without history there are no runs to attach, so only the status is set and
                // TestRuns is left as is.
                if (test.HistorizedTestBase == null)
                {
                    // Doesn't have test runs yet. It will default to "No Data"
                    if (test.Test is Model.BatteryStep)
                    {
                        // Battery steps are not expected to carry results, so no data is reported
                        // rather than unknown.
                        test.Status = Infrastructure.EPassFail.NotTested; //because this wouldn't normaly have test results.
                    }
                    else
                    {
                        test.Status = Infrastructure.EPassFail.Unknown;
                    }
                }
                else
                {
                    // Iterate through the selection items and create the Identified Test Runs from those
                    var testRuns =
                        from s in selection
                        where s.TestRunIndex.HasValue &&
                            s.TestId == test.Test.Id &&
                            s.Source.Name == oSource.Name
                        let c = new { s, index = s.TestRunIndex.Value } // Nice tuple alternative
                        select new IdentifiedTestRun
                        {
                            TestRunIndex = c.index,
                            TestRunDateTime = test.HistorizedTestBase.TestRuns[c.index].TimeStamp_utc,
                            Status = test.HistorizedTestBase.TestRuns[c.index].TestStatus,
                            Source = test.HistorizedTestBase.TestRuns[c.index] // Not serializable
                        };

                    test.TestRuns = testRuns.ToList();
                    if (test.TestRuns.Count > 0)
                    {
                        // Takes the status of the first selected run in selection order, not
                        // necessarily the most recent run.
                        test.Status = test.TestRuns.First().Status;

                        // Conditions are compared against those in force for the most recent run;
                        // a null result means none are recorded for it.
                        var currentTestConditions = 
                            test.HistorizedTestBase.EnsureTestConditions(test.MostRecentTestRun.Source);
                        if (currentTestConditions == null)
                        {
                            test.TestConditionsStatus = "NoData";
                        }
                        else if(!test.HistorizedTestBase.EqualTestConditions(currentTestConditions.Test))
                        {
                            test.TestConditionsStatus = "Changed";
                        }
                        else
                        {
                            test.TestConditionsStatus = "Unchanged";
                        }
                    }
                    else
                    {
                        // Selected runs exist in history but none matched this test and source, so
                        // the test's own no-runs rating applies.
                        test.Status = test.HistorizedTestBase.NoRunsRating;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the most severe (highest) test status from an enumeration of identified tests.
        /// </summary>
        /// <param name="identifiedTests"></param>
        /// <returns></returns>
        private static Infrastructure.EPassFail GetMostSevereStatus(IEnumerable<IdentifiedTest> identifiedTests)
        {
            // Starts below every enum member so that any test's status replaces it; with no tests
            // this value is returned unchanged.
            Infrastructure.EPassFail maxStatus = (Infrastructure.EPassFail)(-1); // Lower than any enum
            foreach (var test in identifiedTests)
            {
                maxStatus = Model.TestRun.MoreSevere(maxStatus, test.Status);
            }

            return maxStatus;
        }

        /// <summary>
        /// Returns the next free result id, or testResultId unchanged when no historic items are
        /// selected.
        /// </summary>
        private int AddStateSimulationTestResultsHistory
        (
            List<TestResult> testResults, 
            List<IdentifiedTest> identifiedTests, 
            int testResultId, 
            List<SelectedItem> historicSelection
        )
        {
            if (historicSelection.Count > 0)
            {
                int id = testResultId;
                // Only selections whose test is a state simulation produce rows; other test types
                // are dropped by the null check. TestRunIndex.Value assumes every historic item
                // carries a run index.
                var results =
                    (from t in identifiedTests
                     from s in historicSelection // this enumeration does not depend on identifedTest,
                                                 // so a table join would be most efficient. Since the
                                                 // historic selection list is relatively small though,
                                                 // we can get away with a separate selection phase.
                     where t.Test.Id == s.TestId
                     let c = new { t, hs = s }
                     let stateSim = c.t.Test as StateSimulationTest
                     where stateSim != null
                     let stateRun = stateSim.TestRuns[c.hs.TestRunIndex.Value]
                     let tc = stateSim.EnsureTestConditions(stateRun)
                     let histStateSim = tc != null ? tc.Test as StateSimulationTest : stateSim
                     select new 
                     { 
                         IdentifiedTest = c.t, 
                         StateSimulation = histStateSim, // If no test conditions, uses ssRun's
                         Run = stateRun, 
                         RunIndex = c.hs.TestRunIndex.Value
                     }).ToList();

                // Each timer result of each test point result in a selected run becomes one report
                // row, numbered consecutively from testResultId.
                var query =
                    from item in results
                    let c = new { item, result = item.Run }
                    from singleResult in c.result.TestPointResults
                    let d = new { c.item, result = c.result, singleResult }
                    from tr in singleResult.TimerResults
                    let e = new { d, tr }
                    select ConvertToTestResult.Convert
                        (
                            e.tr /* converts model type to pure result type */, 
                            e.d.item.StateSimulation,
                            id++, 
                            e.d.result, 
                            e.d.item.RunIndex + 1, // 1-based index 
                            e.d.item.IdentifiedTest.Id, // identified test id
                            -1 // state simulation results do not have a step
                        );
                // The query is lazy and id++ runs inside it, so ids are assigned only as AddRange
                // enumerates; the id returned below reflects them only because AddRange runs
                // first.
                testResults.AddRange(query);

                return id;
            }
            return testResultId;
        }        
    }
}
