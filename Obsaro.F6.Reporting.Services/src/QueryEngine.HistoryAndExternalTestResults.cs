/*
 * Turns selected historic test runs and external steps into report test results, and records the
 * external steps in the report data. AddTestResultsHistory flattens the point results of each
 * selected run into TestResult objects. The two external-step methods get results from it or from
 * AddTestResults, append them to the caller's list, and build ExternalTestStep records from them.
 * Each method returns the next unused result id, so callers should pass that value on to the next
 * call.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Converters;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.Reporting.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.F6.Reporting.Services
{
	internal partial class QueryEngine
	{
		private int AddTestResultsHistory<T>(out List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId, List<SelectedItem> historicSelection) where T : HistorizedTestBase
		{
			// An empty selection skips the query and returns an empty list with the id unchanged.
			if (historicSelection.Count > 0)
			{
				// Pairs each identified test of type T with every selection of the same TestId.
				// TestRunIndex must be non-null and within TestRuns, or .Value or the indexer
				// throws. Null runs are dropped.
				var testRunResults = identifiedTests
					.SelectMany(t => historicSelection, (t, s) => new { t, s })
					.Where(c => c.s.TestId == c.t.Test.Id && c.t.Test is T)
					.Select(c => new { c.t, c.s })
					.Select(item => new { item, h = (HistorizedTestBase) item.t.Test })
					.Select(c => new { item = c, r = c.h.TestRuns[c.item.s.TestRunIndex.Value] })
					.Where(c => c.r != null)
					.Select(c => new { TestRun = c.r, TestId = c.item.item.t.Id, HistoricTestRunIndex = c.item.item.s.TestRunIndex.Value, Test = (T) c.item.h })
					.ToList();

				// IndexOf returns the point's position in its run, including skipped points, and
				// gives the first match if an entry repeats. The id increments only for kept
				// points, and ToList runs it before the return. For example, starting at 10 with
				// three kept points gives ids 10, 11 and 12 and returns 13.
				results = testRunResults
					.Select(item => new { item, mr = item.TestRun })
					.Select(run => new { run, pointCount = run.mr.TestPointResults.Count() })
					.SelectMany(c => c.run.mr.TestPointResults, (point, singleResult) => new { point, singleResult })
					.Select(entry => new { entry, index = entry.point.run.mr.TestPointResults.IndexOf(entry.singleResult) })
					.Where(c => c.entry.singleResult.PrimaryResult != null)
					.Select(c => ConvertToTestResult.Convert(c.entry.singleResult.PrimaryResult, (HistorizedTestBase)c.entry.point.run.item.Test, testResultId++, c.entry.point.run.mr, c.entry.point.run.item.HistoricTestRunIndex + 1, c.entry.point.run.item.TestId, c.index, null, 0))
					.ToList();
			}
			else
			{
				results = new List<TestResult>();
			}

			return testResultId;
		}

		private int AddExternalTestResults(List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId, ReportData data)
		{
			List<TestResult> moreResults;
			testResultId = AddTestResults<ExternStep>(out moreResults, identifiedTests, testResultId);
			results.AddRange(moreResults);

			// Results whose primary result is not a ResultInfoExternStep still go into results but
			// get no external-step record.
			var externalTestSteps = moreResults
				.Select(r => new { r, item = r.Test as ExternStep })
				.Select(c => new { c, primary = c.r.PrimaryResult as ResultInfoExternStep })
                .Where(c => c.primary != null)
				.Select(c => new ExternalTestStep
				{
					Id = c.c.r.Id,
					TestId = c.c.r.TestId,
					TestHistoryIndex = 0,
					Program = c.primary.ExePath,
					Arguments = c.c.item.Arguments,
					Result = c.primary.PassFail.ReportValue(),
					WorkingDirectory = c.c.item.WorkingDirectory
				})
				.ToList();

			data.AddExternalTestSteps(externalTestSteps);

			return testResultId;
		}

		private int AddExternalTestResultsHistory(List<TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId, List<SelectedItem> historicSelection, ReportData data)
		{
			List<TestResult> moreResults;
			testResultId = AddTestResultsHistory<ExternStep>(out moreResults, identifiedTests, testResultId, historicSelection);
			results.AddRange(moreResults);

			var externalTestSteps = moreResults
				.Select(r => new { r, item = r.Test as ExternStep })
				.Select(c => new { c, primary = c.r.PrimaryResult as ResultInfoExternStep })
				.Where(c => c.primary != null)
				.Select(c => new ExternalTestStep
				{
					Id = c.c.r.Id,
					TestId = c.c.r.TestId,
					TestHistoryIndex = c.c.r.TestHistoryIndex,
					Program = c.primary.ExePath,
					Arguments = c.c.item.Arguments,
					Result = c.primary.PassFail.ReportValue(),
					WorkingDirectory = c.c.item.WorkingDirectory
				})
				.ToList();

			data.AddExternalTestSteps(externalTestSteps);

			return testResultId;
		}
	}
}
