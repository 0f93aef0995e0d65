/*
 * Builds the report rows for one protection suite test plan: the plan itself, its selected
 * worksheet and document tests, their results and their detail records, all appended to a shared
 * ReportData. AddTestPlanData numbers the plan and its tests from relayId plus 1000 times the plan
 * offset. It passes the running test counter to AddDocumentTests by ref and drops the plan when no
 * test was selected. Worksheet tests then go through the optional date and failed-only filters.
 * Their results are numbered by a separate counter that is threaded through the generic, state
 * simulation and transient playback steps in that order. GetTextFromRTF turns stored RTF notes
 * into plain text through the shared _box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.Converters;

namespace Obsaro.Reporting.Services
{
	using System.Windows.Forms;

	using Obsaro.Reporting.Services.Extensions;

	internal partial class QueryEngine
	{

		private static void AddTestPlanData(Data.ReportParameters parameters, int relayId, int testplanOffset, ReportData result, ProtectionSuiteTestPlan plan, RelayDescriptor relayDescriptor)
		{
			var testPlan = ConvertToTestPlan.Convert(plan);
			// For example, relayId 5 and offset 2 give 2005, and the first test Id below also
			// starts at 2005.
			var testPlanId = relayId + (1000 * testplanOffset);
			testPlan.Id = testPlanId;
			testPlan.RelayId = relayId;
			result.TestPlans.Add(testPlan);
			TraceHelper.Trace("QueryEngine.AddTestPlanData", "Number of testplans extracted: 1.");
			var testId = relayId + (1000 * testplanOffset);
			var originalTestId = testId;
			// Only tests picked in the filter for this relay are kept, matched by their Guid.
			var selectedTests = parameters.Filter.TestsToIncludeInReport.Tests.Where(test => relayDescriptor.RelayID == test.RelayId).Select(test => test.TestId).ToList();

			var tests =
				from t in plan.Tests
				let workSheetTests = t as WorksheetTestBase
				where workSheetTests != null && selectedTests.Contains(workSheetTests.Id)
				select new IdentifiedTest { Item = t, Id = testId++, TestPlanId = testPlanId, Test = workSheetTests };
			// ToList runs the query here, and that is when testId++ advances once per worksheet
			// test; two tests take 2005 and 2006 and leave testId at 2007 for the document tests.
			var testList = tests.ToList();

			TraceHelper.Trace("QueryEngine.AddTestPlanData", "Number of WorksheetTestBase instances found: {0}.", testList.Count);

			// Include document test within count of test and worksheet test.
			AddDocumentTests(result, plan, selectedTests, ref testId, testPlanId);
			// If testId is still at its start, neither worksheet nor document tests were selected,
			// so the plan added above is removed and nothing else is emitted for it.
			if (testId == originalTestId)
			{
				result.TestPlans.Remove(testPlan);
				return;
			}

			var convertTests =
				from item in testList
				select ConvertToTest.Convert(item.Test, item.Id, item.TestPlanId);
			var testsListForReport = convertTests.ToList();

			TraceHelper.Trace("QueryEngine.AddTestPlanData", "Number of tests extracted: {0}.", testsListForReport.Count());

			List<Test> testsFilteredForReport = testsListForReport;
			
			// Apply filter on dates.
			if (!parameters.Filter.ReportWindow.IsEmpty)
			{
				// Both bounds are exclusive, so a test last run exactly at From or Until is
				// dropped. Document tests were already added to result.Tests and bypass this
				// filter and the failed-only filter.
				testsFilteredForReport = testsFilteredForReport.Where(
					test => test.DateLastRun > parameters.Filter.ReportWindow.From && test.DateLastRun < parameters.Filter.ReportWindow.Until).ToList();

				TraceHelper.Trace("QueryEngine.AddTestPlanData", "Number of tests extracted after filtering on ReportWindow: {0}.", testsFilteredForReport.Count());
			}

			// Filter failed test only option.
			EPassFail failed = EPassFail.Fail;
			if (parameters.Filter.SelectFailedTestsOnly)
			{
				testsFilteredForReport = testsFilteredForReport.Where(test => test.TestStatus == failed.ToResult()).ToList();

				TraceHelper.Trace("QueryEngine.AddTestPlanData", "Number of tests extracted after filtering on FailedTestsOnly: {0}.", testsFilteredForReport.Count());
			}

			result.Tests.AddRange(testsFilteredForReport);

			// Results use their own counter from the same base, unrelated to the test Ids; each
			// step returns the next free value for the step after it.
			int id = relayId + (1000 * testplanOffset);
			var results = AddGenericTestResults(testList, ref id);
			id = AddStateSimulationTestResults(results, testList, id);
			id = AddTransientPlaybackTestResults(results, testList, id);

			TraceHelper.Trace("QueryEngine.AddTestPlanData", "Number of testResults extracted based on multipleResults: {0}.", results.Count);

			// Without the failed-points filter this is the very same list as results.
			var resultsFilteredForReport = results;

			// Filter based on whether the failed points only.
			if (parameters.Filter.SelectFailedTestPointsOnly)
			{
				resultsFilteredForReport = resultsFilteredForReport.Where(item => !item.Passed).ToList();

				TraceHelper.Trace("QueryEngine.AddTestPlanData", "Number of testResults extracted based on multipleResults after filtering on FailedTestPointsOnly: {0}.", resultsFilteredForReport.Count());
			}

			result.TestResults.AddRange(resultsFilteredForReport);

			AddGenericTestSettings(result, testList);
			AddGenericTestDetails(result, testList);
			AddRelaySettings(relayId, result, plan);

			AddStateSimulationTestDetails(result, testList);
			AddTransientPlaybackTestDetails(result, testList);

		}

		private static void AddDocumentTests(ReportData result, ProtectionSuiteTestPlan plan, List<Guid> selectedTests, ref int testId, int testPlanId)
		{
			// A ref parameter cannot be captured by the query's lambda, so a local counter is used
			// and written back once ToList has run the query.
			var id = testId;
			var docTestsSteps =
				from test in plan.Tests
				let documentTest = test as DocumentsStep
				where documentTest != null && selectedTests.Contains(documentTest.Id)
				select new { Id = id++, Test = documentTest };

			var testList = docTestsSteps.ToList();

			foreach (var item in testList)
			{
				// Document tests are always reported as passed, and their notes are kept both as
				// RTF and as plain text.
				var test = new Test
					           {
						           Id = item.Id, 
											 InternalId = item.Test.Id,
						           TestPlanId = testPlanId,
						           Comments = item.Test.Comments,
						           DateLastRun = item.Test.TimestampLastRun.ToNullableDateTime(),
						           Description = item.Test.DefaultName,
						           MacroType = "Notebook",
						           Name = item.Test.Label,
						           ReportType = string.Empty,
						           TestType = "notebook",
						           TestStatus = EPassFail.Pass.ToResult(),
						           OriginatorNotesRTF = item.Test.XML_OriginatorNotesRTF,
							       OriginatorNotes = GetTextFromRTF(item.Test.XML_OriginatorNotesRTF),
						           UserNotesRTF = item.Test.XML_UserNotesRTF,
						           UserNotes = GetTextFromRTF(item.Test.XML_UserNotesRTF)
					           };
				result.Tests.Add(test);
			}

			testId = id;
		}

		public static string GetTextFromRTF(string input)
		{
			// Setting Rtf and reading Text back converts the markup to plain text; each call
			// overwrites whatever _box held before.
			_box.Rtf = input;
			return _box.Text;
		}
	}
}
