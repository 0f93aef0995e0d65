/*
 * Builds a test-details report in which each subreport's data sources are chosen by the relay,
 * test plan, test and history ids passed to that subreport. Build reads the report's content
 * options, fills in implied top-level summary flags and works out two depths. It then runs F6Build
 * with SubreportProcessing as the callback. For each subreport, SubreportProcessing reads the id
 * parameters and adds a named data source for each name the subreport declares. The helpers
 * substitute an empty list when a section is switched off, and filter test rows by history index.
 * The options stored by Build are read by every later callback, so Build must run first.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F6.Reporting.Services.Data;
using Obsaro.F6.Reporting.Services.LocalizedStrings;
using Obsaro.F6.Reporting.Services.ReportTypes;
using Obsaro.Reporting.Services;
using Microsoft.Reporting.WinForms;

namespace Obsaro.F6.Reporting.Services.Builders
{
   public class TestDetailsBuilder : F6ReportBuilder
   {
      /// <summary>
      /// Chooses which test rows are kept when the subreport has no TestHistoryIndex parameter,
      /// which leaves the index at -1; when an index is given, every mode keeps only rows with that
      /// exact index.
      /// </summary>
      private enum ENoHistoryHandling
      {
         /// <summary>
         /// Keeps every row unfiltered.
         /// </summary>
         All,
         /// <summary>
         /// Drops rows whose history index is 0 and keeps the rest.
         /// </summary>
         NonZero,
         /// <summary>
         /// Keeps only rows whose history index is 0.
         /// </summary>
         Zero,
         /// <summary>
         /// Compares against -1 as-is, so only rows whose history index is -1 are kept.
         /// </summary>
         Match
      }

      private bool m_bFirst;

      internal TestDetailsBuilder()
      {
      }

      private TestDetailsReportContents m_oContents;

      /// <summary>
      /// Shared empty source put in place of data for any section that is switched off, so the
      /// subreport still receives a source under the name it expects but shows no rows.
      /// </summary>
      private ArrayList m_oEmptyDataset = new ArrayList();

      /// <summary>
      /// Each top-level summary flag forces on the one below it, and the depth drops by one for
      /// each flag found off. For example, with test runs off but tests on, the depth goes from 4
      /// to 3, plans and relay are forced on, and it ends at 3. With every flag off it ends at 0.
      /// </summary>
      public override void Build(LocalReport oLocalReport, ReportDataBase oData, ReportParameters parameters)
      {
         base.Build(oLocalReport, oData, parameters);
         m_bFirst = true;
         m_oContents = (TestDetailsReportContents)parameters.Contents;
         int iHierarchicalLevels = 4;
         if (m_oContents.IncludeTopLevelTestRunsSummaryValue)
            m_oContents.IncludeTopLevelTestsSummaryValue = true;
         else
            iHierarchicalLevels = 3;
         if (m_oContents.IncludeTopLevelTestsSummaryValue)
            m_oContents.IncludeTopLevelTestPlansSummaryValue = true;
         else
            iHierarchicalLevels = 2;
         if (m_oContents.IncludeTopLevelTestPlansSummaryValue)
            m_oContents.IncludeTopLevelRelaySummaryValue = true;
         else
            iHierarchicalLevels = 1;
         if (!m_oContents.IncludeTopLevelRelaySummaryValue)
            iHierarchicalLevels = 0;
         // The notes mode is changed globally for the build and restored in finally, so an
         // exception in F6Build never leaves relays handing out PDF notes.
         try
         {
            Model.Relay.NotesSerializationMode = ENotesRepresentation.PDF;
            F6Build(parameters, SubreportProcessing, GetLevels(), iHierarchicalLevels);
         }
         finally
         {
            Model.Relay.NotesSerializationMode = ENotesRepresentation.Docx;
         }
      }

      /// <summary>
      /// Counts the nested detail levels switched on, stopping at the first one off. Relay and plan
      /// on but test off gives 2; relay off gives 0 whatever the others are.
      /// </summary>
      private int GetLevels()
      {
         if (!m_oContents.IncludeRelayValue)
            return 0;
         if (!m_oContents.IncludePlanValue)
            return 1;
         if (!m_oContents.IncludeTestValue)
            return 2;
         return 3;
      }

      /// <summary>
      /// When the section is not wanted, the real data is replaced by the empty list but the name
      /// is still registered.
      /// </summary>
      private void BasicAddDataSourceIfNeeded(ReportDataSourceCollection cDataSources, string sDataSourceName, IEnumerable oSource, bool bIsNeeded)
      {
         if (!bIsNeeded)
            oSource = m_oEmptyDataset;
         cDataSources.Add(new ReportDataSource(sDataSourceName, oSource));
      }

      /// <summary>
      /// Subreports that do not declare this data source name get nothing added.
      /// </summary>
      private void AddDataSourceIfNeeded(SubreportProcessingEventArgs e, string sDataSourceName, IEnumerable oSource, bool bIsNeeded)
      {
         if (!e.DataSourceNames.Contains(sDataSourceName))
            return;
         BasicAddDataSourceIfNeeded(e.DataSources, sDataSourceName, oSource, bIsNeeded);
      }

      /// <summary>
      /// Narrows test rows to the history index in play before registering them. For example, with
      /// rows at indexes 0, 1 and 2 and no index parameter, Zero keeps 0, NonZero keeps 1 and 2,
      /// All keeps all three, and Match keeps none. With index 2 given, every mode keeps only the
      /// row at 2.
      /// </summary>
      private void AddTestDataSourceIfNeeded(SubreportProcessingEventArgs e, string sDataSourceName, IEnumerable<TestDataBase> oSource, bool bIsNeeded, int iHistoryIndex, ENoHistoryHandling eNoHistoryHandling)
      {
         if (!e.DataSourceNames.Contains(sDataSourceName))
            return;
         if (bIsNeeded)
         {
            bool bAddFilter = true;
            if (iHistoryIndex < 0)
            {
               switch (eNoHistoryHandling)
               {
                  case ENoHistoryHandling.Zero:
                     iHistoryIndex = 0;
                     break;
                  case ENoHistoryHandling.Match:
                     break;
                  case ENoHistoryHandling.All:
                     bAddFilter = false;
                     break;
                  case ENoHistoryHandling.NonZero:
                     // Sets bAddFilter false so that the -1 equality filter below does not also
                     // apply and empty the result.
                     oSource = from t in oSource where t.TestHistoryIndex != 0 select t;
                     bAddFilter = false;
                     break;
               }
            }
            // The query is deferred and captures iHistoryIndex after the Zero case may have
            // changed it to 0.
            if (bAddFilter)
               oSource = from t in oSource where t.TestHistoryIndex == iHistoryIndex select t;
            // Image rows need their image data loaded before they can be filtered. Each element is
            // cast to ReportPlotInfo, so this source must hold only that type.
            if (sDataSourceName == "TestImage")
            {
               // Loads data for the rows that pass the history filter only. Rows left with null
               // Data after loading are dropped.
               foreach (ReportPlotInfo r in oSource)
                  r.FillImageData();
               oSource = from t in oSource where ((ReportPlotInfo)t).Data != null select t;
            }
         }
         BasicAddDataSourceIfNeeded(e.DataSources, sDataSourceName, oSource, bIsNeeded);
      }

      private void AddImageDataSourceIfNeeded(SubreportProcessingEventArgs e, string sDataSourceName, IEnumerable<TestDataBase> oSource, int iHistoryIndex, ENoHistoryHandling eNoHistoryHandling)
      {
         // Keeps only the plot kinds whose content option is on, matched by the plot's Name. The
         // query is deferred, so it runs again each time the source is enumerated.
         oSource = from t in oSource
                   where
                      (m_oContents.IncludeHistoryRecordingsValue && ((ReportPlotInfo)t).Name == "RECORDING") ||
                      (m_oContents.IncludeTestPlannedPlotValue && ((ReportPlotInfo)t).Name == "PLAN") ||
                      (m_oContents.IncludeHistoryPlannedPlotValue && ((ReportPlotInfo)t).Name == "HISTPLAN") ||
                      (m_oContents.IncludeHistoryResultsPlotValue && ((ReportPlotInfo)t).Name == "RESULT") ||
                      (m_oContents.IncludeHistorySpreadsheetValue && ((ReportPlotInfo)t).Name == "SSRESULT") ||
                      (m_oContents.IncludeTestSpreadsheetValue && ((ReportPlotInfo)t).Name == "SSPLAN")
                   select t;
         // Whether the source is needed depends on any enabled plot existing at any history index.
         // The history filter comes afterwards, so the source can be needed yet still end up
         // empty.
         AddTestDataSourceIfNeeded(e, sDataSourceName, oSource, oSource.Count() != 0, iHistoryIndex, eNoHistoryHandling);
      }

      private void AddWorkSheetDataSourceIfNeeded(SubreportProcessingEventArgs e, string sDataSourceName, bool bIsNeeded, int iId)
      {
         if (!e.DataSourceNames.Contains(sDataSourceName))
            return;
         // Worksheet items are keyed by the same id as the section; an id with no entry gets an
         // empty list.
         List<WorksheetItem> cWorksheetItems = m_oReportData.Worksheets.Keys.Contains(iId) ? m_oReportData.Worksheets[iId] : new List<WorksheetItem>();
         BasicAddDataSourceIfNeeded(e.DataSources, sDataSourceName, cWorksheetItems, bIsNeeded);
      }

      private void AddNotesDataSourceIfNeeded(SubreportProcessingEventArgs e, string sDataSourceName, bool bIsNeeded, int iId)
      {
         if (!e.DataSourceNames.Contains(sDataSourceName))
            return;
         // When there are no notes for this id, an empty list is added, as in the worksheet case.
         if (m_oReportData.NotesInfos.ContainsKey(iId))
         {
            List<NotesPage> cNotesPages = NotesInfo.GetNotesPages(m_oReportData.NotesInfos[iId]);
            BasicAddDataSourceIfNeeded(e.DataSources, sDataSourceName, cNotesPages, bIsNeeded);
         }
         else
            BasicAddDataSourceIfNeeded(e.DataSources, sDataSourceName, new List<NotesPage>(), bIsNeeded);
      }

      /// <summary>
      /// Builds notes pages from each matching result's originator and user notes. Despite the
      /// parameter's name, iId is compared with the result's history index, not with a test id.
      /// </summary>
      private void AddTestNotesDataSourceIfNeeded(SubreportProcessingEventArgs e, string sDataSourceName, IEnumerable oSource, bool bIsNeeded, int iId)
      {
         if (!e.DataSourceNames.Contains(sDataSourceName))
            return;
         // One notes source is added for each result whose history index matches, so two matching
         // results would add the same name twice; with none, an empty list is added.
         bool bAdded = false;
         // Each element is cast to TestResult, so the source must hold only results.
         foreach (TestResult r in oSource)
            if (r.TestHistoryIndex == iId)
            {
               List<NotesPage> cNotesPages = NotesInfo.GetNotesPages("Originator Notes", "User Notes", r.TestOriginatorNotes, r.TestUserNotes);
               BasicAddDataSourceIfNeeded(e.DataSources, sDataSourceName, cNotesPages, bIsNeeded);
               bAdded = true;
            }
         if (!bAdded)
            BasicAddDataSourceIfNeeded(e.DataSources, sDataSourceName, new List<NotesPage>(), bIsNeeded);
      }

      /// <summary>
      /// Each id parameter the subreport lacks stays at -1, and the matching block below is
      /// skipped. A value that is not an integer makes int.Parse throw.
      /// </summary>
      private void SubreportProcessing(object sender, SubreportProcessingEventArgs e)
      {
         // Progress is reported whenever a relay header subreport is processed.
         if (e.ReportPath.Contains("TestDetails_Relay_Header"))
            ReportProgressDialog.ReportProgress(EReportProgress.ReportProvided);
         m_bFirst = false;
         int iTestId = -1;
         int iTestHistoryIndex = -1;
         int iRelayId = -1;
         int iTestPlanId = -1;
         ReportParameterInfo pRelayId = e.Parameters["RelayId"];
         if (pRelayId != null)
            iRelayId = int.Parse(pRelayId.Values[0]);
         // On cancel the callback returns before adding any source, so the subreport gets none.
         if (ReportProgressDialog.IsCanceled)
            return;
         ReportParameterInfo pTestPlanId = e.Parameters["TestPlanId"];
         if (pTestPlanId != null)
            iTestPlanId = int.Parse(pTestPlanId.Values[0]);
         ReportParameterInfo pTestId = e.Parameters["TestId"];
         if (pTestId != null)
            iTestId = int.Parse(pTestId.Values[0]);
         ReportParameterInfo pTestHistoryIndex = e.Parameters["TestHistoryIndex"];
         if (pTestHistoryIndex != null)
            iTestHistoryIndex = int.Parse(pTestHistoryIndex.Values[0]);
         // The top-level summary is offered to every subreport and is filled only for those that
         // declare it.
         AddDataSourceIfNeeded(e, "TopLevelSummary", m_oReportData.TopLevelSummary, m_oContents.IncludeTopLevelRelaySummaryValue);
         if (iRelayId >= 0)
         {
            RelayData rd = m_oReportData.RelayDatas[iRelayId];
            AddDataSourceIfNeeded(e, "RelayHeader", rd.HeaderInfo, m_oContents.IncludeRelayValue);
            AddDataSourceIfNeeded(e, "RelayTestPlans", rd.TestPlans, m_oContents.IncludeRelayPlansSummaryValue);
            AddDataSourceIfNeeded(e, "Relay_Nameplate", rd.RelayNameplate, m_oContents.IncludeRelayNameplateValue);
            AddDataSourceIfNeeded(e, "CustomNameplateData", rd.CustomNameplateData, m_oContents.IncludeRelayNameplateValue);
            AddDataSourceIfNeeded(e, "BatteryConfiguration", rd.BatteryConfiguration, m_oContents.IncludeRelayNameplateValue);
            AddDataSourceIfNeeded(e, "Apparatus_Nameplate", rd.ApparatusNameplate, m_oContents.IncludeRelayAssocNameplateValue);
            AddDataSourceIfNeeded(e, "InstrumentInfo", rd.InstrumentInfos, m_oContents.IncludeRelayInstrumentsUsedValue);
            // Settings are shown if any of the three settings options is on; which settings appear
            // is left to the subreport.
            AddDataSourceIfNeeded(e, "RelaySetting", rd.Settings, m_oContents.IncludeRelayFoundLeftSettingsValue || m_oContents.IncludeRelaySettingsValue || m_oContents.IncludeRelayAllSettingsValue);
            AddWorkSheetDataSourceIfNeeded(e, "RelayWorksheetItem", m_oContents.IncludeRelayWorksheetValue, iRelayId);
            AddNotesDataSourceIfNeeded(e, "NotesPage_Relay", m_oContents.IncludeRelayNotesValue, iRelayId);
         }
         if (iTestPlanId >= 0)
         {
            AddDataSourceIfNeeded(e, "TestPlan_Data", m_oReportData.TestPlanData[iTestPlanId], m_oContents.IncludePlanValue);
            AddDataSourceIfNeeded(e, "TestPlanTests", m_oReportData.TestPlanTests[iTestPlanId], m_oContents.IncludePlanTestsSummaryValue);
            AddWorkSheetDataSourceIfNeeded(e, "TestPlanWorksheetItem", m_oContents.IncludePlanWorksheetValue, iTestPlanId);
            AddNotesDataSourceIfNeeded(e, "NotesPage_Plan", m_oContents.IncludePlanNotesValue, iTestPlanId);
         }
         if (iTestId >= 0)
         {
            AddWorkSheetDataSourceIfNeeded(e, "TestWorksheetItem", m_oContents.IncludeTestWorksheetValue, iTestId);
            // Test notes are pulled in when any of the test notes, history notes or detail doc
            // steps options is on.
            AddNotesDataSourceIfNeeded(e, "NotesPage", m_oContents.IncludeTestNotesValue || m_oContents.IncludeHistoryNotesValue || m_oContents.IncludeTestDetailDocStepsValue, iTestId);
            TestData oData = m_oReportData.TestDatas[iTestId];
            // Uses the history index, so notes come from the results of the selected run.
            AddTestNotesDataSourceIfNeeded(e, "TestNotesPage", oData.TestResults, m_oContents.IncludeTestNotesValue || m_oContents.IncludeHistoryNotesValue || m_oContents.IncludeTestDetailDocStepsValue, iTestHistoryIndex);
            AddDataSourceIfNeeded(e, "TestRun", oData.TestRuns, m_oContents.IncludeHistoryValue);
            bool bUseTestData = m_oContents.IncludeTestParametersValue || m_oContents.IncludeHistoryParametersValue;
            // Test rows use All, so with no history index the whole set is passed through.
            AddTestDataSourceIfNeeded(e, "Test", oData.Tests, m_oContents.IncludeTestValue, iTestHistoryIndex, ENoHistoryHandling.All);
            AddTestDataSourceIfNeeded(e, "TestSetting", oData.TestSettings, bUseTestData, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "TestCondition", oData.TestConditions, bUseTestData, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "TestSense", oData.TestSenses, m_oContents.IncludeTestSenseSettingsValue || m_oContents.IncludeHistorySenseSettingsValue, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "TestStateDetails", oData.TestStateDetails, bUseTestData, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "TestPlaybackStateDetails", oData.TestPlaybackStateDetails, bUseTestData, iTestHistoryIndex, ENoHistoryHandling.Match);
            // Results use NonZero, so with no history index every run except index 0 is listed.
            AddTestDataSourceIfNeeded(e, "TestResult", oData.TestResults, m_oContents.IncludeTestRunsSummaryValue || m_oContents.IncludeHistoryResultsValue, iTestHistoryIndex, ENoHistoryHandling.NonZero);
            AddTestDataSourceIfNeeded(e, "TestPoint", oData.TestPoints, m_oContents.IncludeTestPointsValue, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "TestAuxTimer", oData.TestAuxTimers, m_oContents.IncludeTestAuxTimersValue || m_oContents.IncludeHistoryAuxTimersValue, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "TestControlPanel", oData.ControlPanelTestDetails, m_oContents.IncludeHistoryControlPanelValue, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "TransducerTestSettings", oData.TransducerTestSettings, bUseTestData, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "TransducerMeteringSettings", oData.TransducerMeteringSettings, bUseTestData, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "PMUTestSettings", oData.PMUTestSettings, bUseTestData, iTestHistoryIndex, ENoHistoryHandling.Match);
            // Data entry and PT/CT data use Zero, so with no history index they fall back to the
            // rows at index 0.
            AddTestDataSourceIfNeeded(e, "DataEntryResult", oData.DataEntryResults, m_oContents.IncludeHistoryDataEntryValue, iTestHistoryIndex, ENoHistoryHandling.Zero);
            AddTestDataSourceIfNeeded(e, "DataEntryTestSetting", oData.DataEntryTestSettings, bUseTestData, iTestHistoryIndex, ENoHistoryHandling.Zero);
            AddTestDataSourceIfNeeded(e, "PTCTData", oData.PTCTDatas, m_oContents.IncludeHistoryRecordingsValue, iTestHistoryIndex, ENoHistoryHandling.Zero);
            // Image inclusion is governed by the per-plot options in AddImageDataSourceIfNeeded
            // rather than by a single flag.
            AddImageDataSourceIfNeeded(e, "TestImage", oData.TestImages, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "StationBatteryInfo", oData.StationBatteryInfo, m_oContents.IncludeTestValue, iTestHistoryIndex, ENoHistoryHandling.All);
            AddTestDataSourceIfNeeded(e, "StationBatteryResultInfo", oData.StationBatteryResultInfo, m_oContents.IncludeTestValue, iTestHistoryIndex, ENoHistoryHandling.All);
            AddTestDataSourceIfNeeded(e, "StationBatteryResult", oData.StationBatteryResults, m_oContents.IncludeTestValue, iTestHistoryIndex, ENoHistoryHandling.All);
            // Station battery results also need their label resources, which are added under a
            // separate name.
            AddLabelResourceIfNeeded(e, "StationBatteryResult");
            AddTestDataSourceIfNeeded(e, "HarmonicResultSet", oData.HarmonicResults, m_oContents.IncludeHistoryResultsValue, iTestHistoryIndex, ENoHistoryHandling.Match);
            AddTestDataSourceIfNeeded(e, "HarmonicContent", oData.HarmonicContent, bUseTestData, iTestHistoryIndex, ENoHistoryHandling.Match);
         }
      }

      /// <summary>
      /// Checks whether the subreport declares sDataSourceName, but registers the labels as
      /// "LabelResources". If the factory returns null, nothing is added.
      /// </summary>
      private void AddLabelResourceIfNeeded(SubreportProcessingEventArgs e, string sDataSourceName)
      {
         if (!e.DataSourceNames.Contains(sDataSourceName))
            return;
         List<object> cLabelResources = LabelFactory.GetLabels(sDataSourceName);
         if (cLabelResources != null)
            e.DataSources.Add(new ReportDataSource("LabelResources", cLabelResources));
      }
   }
}
