/*
 * Turns the historic test-run selections for generic response tests into flat report rows and
 * appends them to a shared result list. Each selection is matched to an identified test by test
 * id, and the selected past run is picked by its index. Every test point result in that run
 * becomes one TestResult with the next sequential id. The caller passes in the next free id and
 * gets back the next free id after the additions, so calls can be chained.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Converters;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.Reporting.Services;
using Obsaro.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Obsaro.F6.Reporting.Services
{
    internal partial class QueryEngine
    {
        /// <summary>
        /// Ids follow query order, run by run and then point by point: starting at 10 with two
        /// selected runs of 3 and 2 points gives ids 10 to 14 and returns 15.
        /// </summary>
        private int AddGenericTestResultsHistory(List<TestResult> result,
                                                 List<IdentifiedTest> identifiedTests,
                                                 int testResultId,
                                                 List<SelectedItem> historicSelection)
        {
            // An empty selection adds nothing and returns testResultId unchanged.
            if (historicSelection.Count > 0)
            {
                // The query cannot change a parameter that it captures, so it advances a local
                // copy instead, which is read back once AddRange has run the query.
                var localTestId = testResultId;
                // Only selections whose test is a GenericResponseTest survive the join, and a run
                // slot holding null is dropped; the inner ToList fixes that list before the points
                // are expanded.
                var historicResults = from item in
                               (from t in identifiedTests
                                from s in historicSelection
                                let genTest = t.Test as GenericResponseTest
                                where t.Test.Id == s.TestId
                                && genTest != null
                                select new
                                {
                                    t,
                                    genTest,
                                    s
                                }
                                into item
                                let t = item.t
                                let genTest = item.genTest
                                let historicTestRun = genTest.TestRuns[item.s.TestRunIndex.Value]
                                where genTest != null
                                && historicTestRun != null
                                select new
                                {
                                    // TestHistoricIndex stays zero-based and reaches Convert as
                                    // index plus one, so the first stored run is reported as 1.
                                    TestRun = historicTestRun,
                                    TestId = t.Id,
                                    TestHistoricIndex = item.s.TestRunIndex.Value,
                                    Test = genTest
                                }).ToList()
                           let testRun = item.TestRun
                           let results = testRun.TestPointResults.Count
                           from singleResult in testRun.TestPointResults
                           let i = testRun.TestPointResults.IndexOf(singleResult)
                           let primary = singleResult.PrimaryResult as ResultInfoValue
                           select ConvertToTestResult.Convert(primary, item.Test, localTestId++,
                           testRun,
                           item.TestHistoricIndex + 1,
                           item.TestId,
                           i);

                // The query is lazy, so Convert runs and localTestId advances only while AddRange
                // enumerates it.
                result.AddRange(historicResults);
                testResultId = localTestId;
            }

            return testResultId;
        }
    }
}
