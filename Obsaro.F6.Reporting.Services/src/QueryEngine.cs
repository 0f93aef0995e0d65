/*
 * Builds one ReportData from the report's sources by opening each file source's relay package,
 * converting the relay and its test plans, and filing the results under numeric ids in the
 * ReportData's keyed collections. BuildReportData runs the per-file pass first and then a second
 * pass that needs everything filed. AddTestPlanData keeps only tests the user selected and that
 * are enabled. It then passes a running result id through a fixed chain of per-type helpers and
 * builds one test run per test and history index. Cancellation is checked between steps, and a
 * cancelled build returns null instead of partial data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Converters;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.FormulaEngine;
using Obsaro.Reporting.Services;
using Obsaro.Units;

namespace Obsaro.F6.Reporting.Services
{
	internal partial class QueryEngine
	{
		private const string BOOLVALUE_TRUE = "X";
		private const string BOOLVALUE_FALSE = "";

		/// <summary>
		/// Throws when no sources are given and returns null at any cancellation check. Only
		/// ReportFileSource entries add data, but every source uses up its list position as
		/// ixRelay, so relay ids follow the order of oParms.Sources.
		/// </summary>
		internal ReportData BuildReportData(ReportParameters oParms)
		{
			Trace.Indent();
			if (oParms.Sources == null || oParms.Sources.Count == 0)
			{
				throw new ArgumentNullException("parameters.Files", "No report sources specified.");
			}
			ReportData oData = new ReportData(oParms);
			for (int ixRelay = 0; ixRelay < oParms.Sources.Count; ixRelay++)
			{
				if (ReportProgressDialog.IsCanceled)
				{
					return (null);
				}
				ReportSource source = oParms.Sources[ixRelay];

				if (source is ReportFileSource f) AppendDataFromProtectionSuitePSX(oData, ixRelay, f);
				
			}
			// With fewer than two sources the IncludeSortByDetails content is forced off, which
			// changes the caller's own parameters object.
			if (oParms.Contents["IncludeSortByDetails"] != null && oParms.Contents["IncludeSortByDetails"].IsIncluded
				&& oParms.Sources.Count < 2)
			{
				oParms.Contents["IncludeSortByDetails"].IsIncluded = false;
			}
			Trace.Unindent();
			if (ReportProgressDialog.IsCanceled)
			{
				return (null);
			}
			if (ReportProgressDialog.IsCanceled)
			{
				return (null);
			}
			// This pass runs after every source is loaded because it reads TestDatas and
			// TestPlanData, which AddTestPlanData fills. The indexers expect every test and plan
			// to have an entry there. One InstrumentInfo is added per test, history copies
			// included.
			foreach (Data.Relay oRelay in oData.Relays)
			{
				foreach (Data.TestPlan oPlan in oRelay.TestPlans)
				{
					foreach (Data.Test oTest in oPlan.Tests)
					{
						List<Data.TestResult> oResults = oData.TestDatas[oTest.Id].TestResults;
						InstrumentInfo oInstrInfo = GetInstrumentInfo(oResults);
						oTest.CalibrationDate = oInstrInfo.CalibrationDate;
						oTest.InstrumentSN = oInstrInfo.SerialNumber;
						oTest.FirmwareVersion = oInstrInfo.FirmwareVersion;
						// The relay id is taken from the first plan stored for this test's plan
						// id.
						int iRelayId = oData.TestPlanData[oTest.TestPlanId][0].RelayId;
						oData.RelayDatas[iRelayId].InstrumentInfos.Add(oInstrInfo);
						// Only add "first" test runs to the test plan's tests
						if (oTest.TestHistoryIndex == 0)
						{
							// History copies made in AddTestPlanData carry a TestHistoryIndex
							// above zero, so they stay in the plan's Tests but are left out of
							// TestPlanTests.
							oData.TestPlanTests[oTest.TestPlanId].Add(oTest);
						}

					}
				}
			}
			if (ReportProgressDialog.IsCanceled)
			{
				return (null);
			}

			return (oData);
		}

		/// <summary>
		/// Uses the result with the latest TimeStamp. OrderByDescending is stable, so on equal
		/// stamps the earlier list entry wins. An empty list yields an info whose fields are all
		/// String.Empty rather than null.
		/// </summary>
		private InstrumentInfo GetInstrumentInfo(List<Data.TestResult> cResults)
		{
			List<Data.TestResult> orderedResults = cResults.OrderByDescending(tr => tr.TimeStamp).ToList();
			if (orderedResults.Count > 0)
			{
				return new InstrumentInfo
				{
					CalibrationDate = orderedResults[0].ResultInstrumentCalibrationDate,
					SerialNumber = orderedResults[0].ResultInstrumentSerialNumber,
					FirmwareVersion = orderedResults[0].ResultRelayFirmwareVersion
				};
			}
			return new InstrumentInfo { CalibrationDate = String.Empty, SerialNumber = String.Empty, FirmwareVersion = String.Empty };
		}

		/// <summary>
		/// The package is closed and the trace unindented in the finally block on every path out of
		/// the try, the early return included. Plan 0 is loaded separately from the others, and the
		/// relay's status is the most severe of its remaining plans.
		/// </summary>
		private void AppendDataFromProtectionSuitePSX(ReportData oReportData, int ixRelay, ReportFileSource source)
		{
			ReportParameters oParms = oReportData.Parameters;
			Trace.Indent();
			Obsaro.F6.Model.Relay oModelRelay = RelayIOHelper.OpenRelayFile(source.Filename, false, true);
			try
			{
			RelayDescriptor oDescriptor = oModelRelay.IOHelper.RelayDescriptor;
			
			Obsaro.F6.Model.ProtectionSuiteTestPlan oPsTestPlan = IOHelper.LoadFirstTestPlanFromFile(oModelRelay);
			
			int iRelayId = GetRelayId(ixRelay);
			Obsaro.F6.Reporting.Services.Data.Relay oRelay = AddRelayData(iRelayId, oDescriptor, oModelRelay, oReportData);
			// A file without a test plan still adds its relay, notes, worksheet and settings, but
			// returns before status is set or progress is reported.
			if (oPsTestPlan == null)
			{
				return;
			}
			AddTestPlanData(source, oRelay, oParms, iRelayId, 0, oReportData, oPsTestPlan, oDescriptor);
			// The catalog's plan count decides how many more plans are loaded by index, starting
			// at 1 because plan 0 was already handled above.
			if (oDescriptor.Catalog.PlanDescriptors.Count > 1)
			{
				for (int ixTestPlan = 1; ixTestPlan < oDescriptor.Catalog.PlanDescriptors.Count; ixTestPlan++)
				{
					oPsTestPlan = IOHelper.LoadTestPlan(ixTestPlan, oModelRelay);
					AddTestPlanData(source, oRelay, oParms, iRelayId, ixTestPlan, oReportData, oPsTestPlan, oDescriptor);
				}
			}
			oRelay.Status = GetMostSevereStatus(oRelay.TestPlans);
			// The relay status is written into the first header row of the relay's RelayData.
			oReportData.RelayDatas[iRelayId].HeaderInfo[0].RelayStatus = oRelay.Status.ReportValue();
			}
			finally
			{
				Trace.Unindent();
				oModelRelay.IOHelper.ClosePackage();
			}
			ReportProgressDialog.ReportProgress(EReportProgress.Completed);
			
		}

		/// <summary>
		/// The relay is added to Relays and RelayDatas under relayId. A NotesInfo entry is made
		/// only if at least one notes flag is set: both flags give a dual entry, one flag gives a
		/// single entry, and neither flag gives no entry.
		/// </summary>
		private Data.Relay AddRelayData(int relayId, RelayDescriptor oDescriptor, Obsaro.F6.Model.Relay oModelRelay, ReportData oData)
		{
			Data.Relay oRelay = oModelRelay.Convert(oDescriptor);
			oRelay.Id = relayId;
			oData.Relays.Add(oRelay);
			oData.RelayDatas.Add(relayId, RelayData.MakeDictionaryItem(oModelRelay, oDescriptor));
			if (oModelRelay.IncludeOrigInReports && oModelRelay.IncludeUserInReports)
			{
				oData.NotesInfos.Add(relayId, NotesInfo.MakeDualNotesInfo("Relay Originator Notes", "Relay User Notes",
					oRelay.OriginatorNotes, oRelay.UserNotes));
			}
			else if (oModelRelay.IncludeOrigInReports)
			{
				oData.NotesInfos.Add(relayId, NotesInfo.MakeNotesInfo("Relay Originator Notes", oRelay.OriginatorNotes));
			}
			else if (oModelRelay.IncludeUserInReports)
			{
				oData.NotesInfos.Add(relayId, NotesInfo.MakeNotesInfo("Relay User Notes", oRelay.UserNotes));
			}
			oData.AddWorksheet(relayId, oModelRelay.DefaultWorksheet);
			AddRelaySettings(oData, relayId, oModelRelay);
			return (oRelay);
		}

		/// <summary>
		/// The plan is added to the relay first and removed again if none of its tests survive the
		/// filter. Test ids run on from GetTestId(iRelayId, ixTestPlan, 0) in the order of
		/// oPsPlan.Tests. For example, with a start id of 500 and tests A, B and C where B is
		/// unselected, A gets 500, C gets 501 and nextTestIndex ends at 502.
		/// </summary>
		private void AddTestPlanData(ReportFileSource oSource, Data.Relay relay, ReportParameters parameters, int iRelayId, int ixTestPlan, ReportData oData, ProtectionSuiteTestPlan oPsPlan, RelayDescriptor relayDescriptor)
		{
			int iPlanId = GetTestPlanId(iRelayId, ixTestPlan);
			Data.TestPlan oPlan = oPsPlan.Convert();
			oPlan.Id = iPlanId;
			oPlan.RelayId = iRelayId;
			relay.TestPlans.Add(oPlan);

			int testId = GetTestId(iRelayId, ixTestPlan, 0);
			int nextTestIndex = testId;

			ReportSelection cSelected = parameters.Selection;
			string reportPath = relayDescriptor.FullPath;
			// Selection items are matched to this source by Name only, then reduced to the test
			// Guids to keep.
			List<Guid> selectedTests = cSelected.Where(item => item.Source.Name == oSource.Name).Select(item => item.TestId).ToList();
			List<IdentifiedTest> completedTestList = oPsPlan.Tests
				.Where(t => selectedTests.Contains(t.Id))
				.Where(t => t.Enabled.CurrentValue)
				.Select(t =>
				   {
					   // The counter only advances when ToList runs, so nextTestIndex is final
					   // once completedTestList exists.
					   return new IdentifiedTest { Id = nextTestIndex++, TestPlanId = iPlanId, Test = t };
				   })
				.ToList();

			if (completedTestList.Count() > 0)
			{
				AddTestRunsToEachIdentifiedTest(oSource,cSelected, completedTestList);
			}

			oPlan.Status = GetMostSevereStatus(completedTestList);
			oPlan.ReportStatus = oPlan.Status.ReportValue();

			// The counter did not move, so no test was kept. The status is already set, but
			// nothing else about this plan is recorded.
			if (nextTestIndex == testId)
			{
				relay.TestPlans.Remove(oPlan);
				return;
			}

			oData.RelayDatas[iRelayId].TestPlans.Add(oPlan);
			oData.TestPlanData.Add(iPlanId, new List<Data.TestPlan> { oPlan });

			if (oPsPlan.IncludeOrigInReports && oPsPlan.IncludeUserInReports)
			{
				oData.NotesInfos.Add(iPlanId, NotesInfo.MakeDualNotesInfo("TestPlan Originator Notes", "TestPlan User Notes",
					oPlan.OriginatorNotes, oPlan.UserNotes));
			}
			else if (oPsPlan.IncludeOrigInReports)
			{
				oData.NotesInfos.Add(iPlanId, NotesInfo.MakeNotesInfo("TestPlan Originator Notes", oPlan.OriginatorNotes));
			}
			else if (oPsPlan.IncludeUserInReports)
			{
				oData.NotesInfos.Add(iPlanId, NotesInfo.MakeNotesInfo("TestPlan User Notes", oPlan.UserNotes));
			}
			oData.AddWorksheet(iPlanId, oPsPlan.Worksheet);
			// This entry starts empty here and is filled in BuildReportData's second pass with
			// first runs only.
			oData.TestPlanTests[iPlanId] = new List<Data.Test>();
			// Each kept test becomes a Data.Test with history index 0, carrying its Status and
			// TestConditionsStatus.
			List<Data.Test> newTests = completedTestList
				.Where(item => item.Test != null)
				.Select(item => new { Item = item, Test = item.Test })
				.Select(c => c.Test.Convert(c.Item.Id, c.Item.TestPlanId, 0, c.Item.Status, c.Item.TestConditionsStatus)).ToList();
			oPlan.Tests.AddRange(newTests);
			oData.AddTests(newTests);

			foreach (IdentifiedTest completedTest in completedTestList)
			{
				// Relay, plan and test ids all serve as keys to the same AddWorksheet here, so the
				// id helpers have to keep them from overlapping.
				if (completedTest.Test is WorksheetTestBase wtb)
				{
					oData.AddWorksheet(completedTest.Id, wtb.Worksheet);
				}
			}

			// Add TestResult data and RunHistory data
			int ixTestResultId = GetTestResultId(iRelayId, ixTestPlan, 0);
			// Each Add* helper below starts at the id it is given and returns the next free id.
			// The call order therefore fixes the result ids, for example start 100, three generic
			// results, then the history helper starts at 103.
			List<Data.TestResult> completedTestResults = new List<Data.TestResult>();

			// These are the selection items for this source that name a specific run. Only the
			// *History helpers use them.
			List<SelectedItem> previouslySelected = 
				cSelected.Where(item => item.TestRunIndex != null && item.Source.Name == oSource.Name)
				.ToList();

			ixTestResultId = AddGenericTestResults(completedTestResults, completedTestList, ixTestResultId);
			ixTestResultId = AddGenericTestResultsHistory(completedTestResults, completedTestList, ixTestResultId, previouslySelected);
			ixTestResultId = AddStateSimulationTestResults(completedTestResults, completedTestList, ixTestResultId);
			ixTestResultId = AddStateSimulationTestResultsHistory(completedTestResults, completedTestList, ixTestResultId, previouslySelected);
			ixTestResultId = AddTransientPlaybackTestResults(completedTestResults, completedTestList, ixTestResultId);
			ixTestResultId = AddTransientPlaybackTestResultsHistory(completedTestResults, completedTestList, ixTestResultId, previouslySelected);
			ixTestResultId = AddDataEntryTestResults(completedTestResults, completedTestList, ixTestResultId, oData);
			ixTestResultId = AddDataEntryTestResultsHistory(completedTestResults, completedTestList, ixTestResultId, previouslySelected, oData);
			ixTestResultId = AddExternalTestResults(completedTestResults, completedTestList, ixTestResultId, oData);
			ixTestResultId = AddExternalTestResultsHistory(completedTestResults, completedTestList, ixTestResultId, previouslySelected, oData);
			ixTestResultId = AddPTCTTestResults(completedTestResults, completedTestList, ixTestResultId);
			ixTestResultId = AddPTCTTestResultsHistory(completedTestResults, completedTestList, ixTestResultId, previouslySelected, oData);
			ixTestResultId = AddOtherTestResults(completedTestResults, completedTestList, ixTestResultId);
			ixTestResultId = AddOtherTestResultsHistory(completedTestResults, completedTestList, ixTestResultId, previouslySelected);
			ixTestResultId = AddControlPanelTestResults(completedTestResults, completedTestList, ixTestResultId, oData);
			ixTestResultId = AddControlPanelTestResultsHistory(completedTestResults, completedTestList, ixTestResultId, previouslySelected, oData);


			oData.AddTestResults(completedTestResults);

			
			// One TestRun is made per (TestId, TestHistoryIndex) pair. The first result for a
			// pair, in the order of completedTestResults, supplies its id, status and tester. A
			// missing timestamp becomes DateTime.MinValue.
			foreach (Data.TestResult testResult in completedTestResults)
			{
				string testType = oData.TestDatas[testResult.TestId].Tests[0].TestType;
				if (oPlan.TestRuns.Where(tr => tr.TestId == testResult.TestId && tr.TestHistoryIndex == testResult.TestHistoryIndex).FirstOrDefault() == null)
				{
					// Add the _first_ test runs for each completed test to the full list
					Data.TestRun oPlanRun = new Data.TestRun
					{
						Id = testResult.Id,
						TestId = testResult.TestId,
						TestHistoryIndex = testResult.TestHistoryIndex,
						TimeStamp = testResult.TimeStamp.HasValue ? testResult.TimeStamp.ReportDateTime().Value : DateTime.MinValue,
						Status = testResult.Status,
						TestType = testType,
						Tester = testResult.Tester
					};

					oPlan.TestRuns.Add(oPlanRun);
					oData.AddTestRun(oPlanRun);

					// Test ids are unique, so at most one entry matches. Single throws if the
					// result's test has no HistorizedTestBase.
					IdentifiedTest identifiedTest = completedTestList.Where(t => (t.Id == testResult.TestId) && (t.HistorizedTestBase != null)).Single();

					HistorizedTestBase historizedTestBase = null;
					// History index n reads TestRuns[n - 1]. For example, index 2 uses
					// TestRuns[1], and the conditions' test becomes an extra plan test with the
					// same TestId. Index 0 gets no copy because its test was added above.
					if (testResult.TestHistoryIndex > 0)
					{
						F6.Model.TestRun identifiedRun = identifiedTest.HistorizedTestBase.TestRuns[testResult.TestHistoryIndex - 1];
						F6.Model.TestConditions identifiedRunCondition = identifiedTest.HistorizedTestBase.EnsureTestConditions(identifiedRun);
						if (identifiedRunCondition != null) historizedTestBase = identifiedRunCondition.Test;
					}
					
					if (historizedTestBase != null)
					{
						Data.Test oCopy = historizedTestBase.Convert(testResult.TestId, identifiedTest.TestPlanId, testResult.TestHistoryIndex, testResult.Status, string.Empty);
						oPlan.Tests.Add(oCopy);
					}
				}
			}

			// This is a shared singleton, so the relay's reference frequency stays set after this
			// method and holds for every later caller until the next plan changes it.
			Units.TimeUnitsConverter.Instance.ReferenceFrequency = relay.ReferenceFrequency;
			AddGenericTestSettings(oData, completedTestList);
			AddGenericTestSettingsHistory(oData, completedTestList, previouslySelected);
			AddGenericTestDetails(oData, completedTestList);
			AddGenericTestDetailsHistory(oData, completedTestList, previouslySelected);
			AddTransducerTestDetails(oData, completedTestList);
			AddPMUTestDetails(oData, completedTestList);
			AddStateSimulationTestDetails(oData, completedTestList);
			AddStateSimulationTestDetailsHistory(oData, completedTestList, previouslySelected);
			AddTransientPlaybackTestDetails(oData, completedTestList);
			AddTransientPlaybackTestDetailsHistory(oData, completedTestList, previouslySelected);
			AddTransducerHistoryImages(oData, completedTestList, previouslySelected);
			AddPTCTHistoryImages(oData, completedTestList, previouslySelected);
			AddSpreadsheetTestImage(oData, completedTestList);
			AddSpreadsheetTestImageHistory(oData, completedTestList, previouslySelected);
			AddDocStepsHistory(oData, completedTestList, newTests, parameters, oPsPlan);
			AddControlPanelTestDetails(oData, completedTestList);
			AddControlPanelTestDetailsHistory(oData, completedTestList, previouslySelected);
			AddDataEntryTestDetails(oData, completedTestList);
			AddStationBatteryTestHistory(oData, completedTestList, previouslySelected, oPsPlan.Relay);
			AddHarmonicTestSettings(oData, completedTestList);
			AddHarmonicTestHistory(oData, completedTestList, previouslySelected);

			// Take the plan's last run by when its run date matches the relay's
			if (oPsPlan.LastRunDate_utc.ReportDateTime() == relay.LastRunDate)
			{
				relay.LastRunBy = oPsPlan.LastRunBy;
			}
		}

		// This version of the method selects the primary result from each RunHistory
		// and packs it into a TestResult
		private int AddTestResults<T>(out List<F6.Reporting.Services.Data.TestResult> results, List<IdentifiedTest> identifiedTests, int testResultId) where T : HistorizedTestBase
		{
			// Keeps tests of type T whose most recent run has TestRunIndex 0 and that have
			// selected runs, then reads TestRuns[0]. It yields one result per test point that has
			// a PrimaryResult, with consecutive ids. For example, starting at 10 with three points
			// where the middle one lacks a primary result, the ids are 10 and 11 at indices 0 and
			// 2, and the method returns 12.
			results = identifiedTests
					.Where(t => t.Test is T && t.MostRecentTestRun != null && t.MostRecentTestRun.TestRunIndex == 0)
					.Select(item => new { Item = item, HistorizedTestBase = (HistorizedTestBase)item.Test })
					.Select(c => new { c, TestRun = c.Item.HasSelectedTestRuns ? c.HistorizedTestBase.TestRuns[c.Item.MostRecentTestRun.TestRunIndex ] : null })
					.Where(c => c.TestRun != null)
					.Select(c => new { Item = c.c.Item, TestRun = c.TestRun, Test = ((T)c.c.Item.Test) })
					.SelectMany(c =>
					{
						return c.TestRun.TestPointResults.Select(singleResult =>
						new { c, singleResult }
						);
					})
					.Select(c => new { c, index = c.c.TestRun.TestPointResults.IndexOf(c.singleResult) })
					.Where(c => c.c.singleResult.PrimaryResult != null)
					.Select(c =>
					{
						ResultInfoBase oResultInfo = c.c.singleResult.PrimaryResult;
						HistorizedTestBase oRunHistory = (HistorizedTestBase)c.c.c.Item.Test;
						return oResultInfo.Convert(oRunHistory, testResultId++, c.c.c.TestRun, 0, c.c.c.Item.Id, c.index);
					}).ToList();
			// ToList has already run every increment, so this is the id after the last result
			// produced.
			return testResultId;
		}
	}
}
