/*
 * Builds report rows for data-entry step tests from their most recent run at index 0. Each
 * data-entry detail item becomes a TestResult with a sequential id. The results list is then
 * refilled by AddTestResults and flattened into numbered DataEntryResult rows, which are handed to
 * ReportData. The running id is passed through and returned so numbering continues for later
 * callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Converters;
using Obsaro.F6.Model;
using Obsaro.Reporting.Services;

namespace Obsaro.F6.Reporting.Services
{
    internal partial class QueryEngine
    {
		int AddDataEntryTestResults(List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId, ReportData data)
        {
            // Only step tests whose latest run has index 0 and that have selected runs are kept;
            // the others yield a null run and are dropped.
            var dataEntryTests = (from test in identifiedTests
                                                     where (test.Test is StepTestBase) && (test.MostRecentTestRun != null) && (test.MostRecentTestRun.TestRunIndex == 0)
					select new { item = test, h = (HistorizedTestBase)test.Test } into c
					select new { c, r = c.item.HasSelectedTestRuns ? c.h.TestRuns[c.item.MostRecentTestRun.TestRunIndex] : null } into c
					where c.r != null
					select new { TestRun = c.r, TestId = c.c.item.Id, Test = (StepTestBase)c.c.item.Test }).ToList();

			// AddRange enumerates the query immediately, so testResultId++ runs here once per
			// detail item; for example, two points with three items each use six ids.
			results.AddRange(from item in dataEntryTests
					let mr = item.TestRun
					from singleResult in mr.TestPointResults
					let index = mr.TestPointResults.IndexOf(singleResult)
					let primary = singleResult.PrimaryResult as ResultInfoDataEntryStep
					where (primary != null)
					from detail in primary.ResultItems
					let tr = ConvertToTestResult.Convert(primary, item.Test, testResultId++, mr, 0, item.TestId, index, detail, 0)
					select tr);

			// The out argument rebinds results to the list AddTestResults fills, and numbering
			// resumes from the id it returns.
			testResultId = AddTestResults<StepTestBase>(out results, identifiedTests, testResultId);

			List<DataEntryResult> dataEntryResult = (from r in
								 (from r in results
								  let primary = r.PrimaryResult as ResultInfoDataEntryStep
								  where (primary != null)
								  from item in primary.ResultItems
								  select new
								  {
									  r,
									  primary,
									  item
								  })
							 let index = r.primary.ResultItems.IndexOf(r.item)
							 select new DataEntryResult
							 {
								 // Number is the item's 1-based position in ResultItems, and
								 // whitespace-only values become empty strings.
								 Id = r.r.Id,
								 TestId = r.r.TestId,
								 TestHistoryIndex = 0,
								 Number = (index + 1).ToString(),
								 Label = r.item.Label,
								 Description = r.item.Detail,
								 Actual = (String.IsNullOrWhiteSpace(r.item.Value) ? String.Empty : r.item.Value),
								 Rating = r.item.RatingString
							 }).ToList();

			data.AddDataEntryResults(dataEntryResult);

			// This is the next unused id.
			return testResultId;
        }
    }
}
