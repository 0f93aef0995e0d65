/*
 * Defines the detailed test report: a report type that supplies the builder, the main and
 * sub-report RDLC paths and a contents object of section include flags, and that splits a long
 * source list into pages. The contents object creates one DisplayTestData per report section; each
 * one registers a ReportContent with the contents and keeps its include flag there, while a
 * Boolean ...Value property on the contents reads and writes that flag. PrepareNextBatch is called
 * once per batch with the same ReportParameters. On the first call (BatchIndex below 1) it copies
 * the sources and may return a summary-only page; on each relay call it refills Sources with the
 * next BatchSize entries and sets IsMore. Because it rewrites include flags on the shared contents
 * as it goes, the results of EnsureBatchCount and IsSingleBatch depend on when they are called
 * during a run.
 */
using Obsaro.F6.Reporting.Services.Builders;
using Obsaro.Reporting.Services;
using Obsaro.Reporting.Services.Builders;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obsaro.F6.Reporting.Services.ReportTypes
{
    /// <summary>
    /// Report type for the test details report. Its batching state (m_cSources, m_ixRelay,
    /// m_bSaveIncludeRelay and IsMore) lives on the instance and is reset on the first call of each
    /// run, so two runs interleaved on one instance would overwrite each other's position and saved
    /// relay flag.
    /// </summary>
    public class TestDetailsReportType : F6ReportType
    {
        /// <summary>
        /// Main layout path, relative and backslash-separated; the sub-report paths returned by
        /// GetSubReportFilenames sit in the same Reports folder and share the TestDetails_ prefix.
        /// </summary>
        private string m_sRdlcPath = @"Reports\TestDetails.rdlc";

        /// <summary>
        /// Gets the builder for the type of report
        /// </summary>
        /// <returns></returns>
        public override ReportBuilder GetBuilder()
        {
            // A new builder is created on each call, so no builder instance is shared between
            // reports.
            return new TestDetailsBuilder();
        }

        /// <summary>
        /// Gets the sub report filenames
        /// </summary>
        /// <returns></returns>
        public override List<string> GetSubReportFilenames()
        {
            // A fresh list is built on each call, so a caller that adds to or removes from the
            // returned list does not change what later calls return. Names follow
            // TestDetails_<level>_<section>, with the levels Relay, TestDetails and TestPlan, plus
            // the single TopLevelSummary entry.
            return new List<string>() {                                
                @"Reports\TestDetails_Relay_ApparatusNameplate.rdlc",
                @"Reports\TestDetails_Relay_CurrentAndFoundLeftSettings.rdlc",
                @"Reports\TestDetails_Relay_Header.rdlc",
                @"Reports\TestDetails_Relay_InfoSettings.rdlc",
                @"Reports\TestDetails_Relay_InstrumentsUsed.rdlc",
                @"Reports\TestDetails_Relay_Notes.rdlc",
                @"Reports\TestDetails_Relay_RelayNameplate.rdlc",
                @"Reports\TestDetails_Relay_Settings.rdlc",
                @"Reports\TestDetails_Relay_TestPlanSummary.rdlc",
                @"Reports\TestDetails_Relay_Worksheet.rdlc",
                @"Reports\TestDetails_TestDetails_AuxTimers.rdlc",
                @"Reports\TestDetails_TestDetails_DataEntrySteps.rdlc",
                @"Reports\TestDetails_TestDetails_ExternalTest.rdlc",
                @"Reports\TestDetails_TestDetails_Header.rdlc",
                @"Reports\TestDetails_TestDetails_Historic.rdlc",
                @"Reports\TestDetails_TestDetails_Notes.rdlc",
                @"Reports\TestDetails_TestDetails_ResultsPlot.rdlc",
                @"Reports\TestDetails_TestDetails_ResultsTable.rdlc",
                @"Reports\TestDetails_TestDetails_PMUResultsTable.rdlc",
                @"Reports\TestDetails_TestDetails_SenseSettings.rdlc",
                @"Reports\TestDetails_TestDetails_SourceSettings.rdlc",
                @"Reports\TestDetails_TestDetails_SourceSettings_StateSimulation.rdlc",
                @"Reports\TestDetails_TestDetails_SourceSettings_TransientPlayback.rdlc",
                @"Reports\TestDetails_TestDetails_TestPlot.rdlc",
                @"Reports\TestDetails_TestDetails_TestPointsTable.rdlc",
                @"Reports\TestDetails_TestDetails_TestRunSummary.rdlc",
                @"Reports\TestDetails_TestDetails_Worksheet.rdlc",
                @"Reports\TestDetails_TestPlan_Header.rdlc",
                @"Reports\TestDetails_TestPlan_Notes.rdlc",
                @"Reports\TestDetails_TestPlan_TestSummary.rdlc",
                @"Reports\TestDetails_TestPlan_Worksheet.rdlc",
                @"Reports\TestDetails_TopLevelSummary.rdlc",
                @"Reports\TestDetails_TestDetails_TransducerHeader.rdlc",
                @"Reports\TestDetails_TestDetails_TransducerTestPointsTable.rdlc"
            };
        }

        /// <summary>
        /// Gets report filename
        /// </summary>
        /// <returns></returns>
        public override string GetReportFilename()
        {
            return m_sRdlcPath;
        }

        /// <summary>
        /// Assigns the contents for the type of report
        /// </summary>
        /// <returns></returns>
        public override ReportContents GetContents()
        {
            // Each call yields a new contents object in which every section starts included,
            // because each DisplayTestData constructor sets Include to true.
            return new TestDetailsReportContents();
        }

        /// <summary>
        /// Default relay batch size for drawing reports when viewing/printing/etc.
        /// </summary>
        /// <remarks>
        /// Use a higher number than our current 1 item per batch (when relays are displayed 
        /// and more than 1 relay is in the list)
        /// </remarks>
        public override int BatchSize
        {
            // Read from the session preferences on every access and not cached, so IsSingleBatch,
            // EnsureBatchCount and PrepareNextBatch each use the value current at their own call.
            // Example: a value of 10 with 25 sources gives relay pages of 10, 10 and 5 sources.
            get { return IO.F6DescriptorBase.SessionF6Preferences.ReportDetailBatchSize; }
        }

        /// <summary>
        /// Different layouts require a different number of batches.  This method adjusts the 
        /// expected number of batches using a predetermined algorithm.  Some algorithms may look
        /// at values that are known after PrepareNextBatch() has been called.
        /// </summary>
        /// <param name="oParms"></param>
        public override void EnsureBatchCount(ReportParameters oParms)
        {
            // Paging is skipped when all sources fit in one batch or relays are excluded.
            // IsSingleBatch reads the live relay flag, which PrepareNextBatch switches off while
            // it prepares a summary page, so a call made during that page returns 1 here.
            if (IsSingleBatch(oParms))
            {
                oParms.BatchCount = 1;
                // Returning here skips the summary increment below, so a single-batch report never
                // counts a separate summary page, even with a top-level summary switched on.
                return;
            }

            //BatchCount includes relays
            base.EnsureBatchCount(oParms);

            //If the top level summary is also included, then add an extra row for it
            if (IncludesAnyTopLevelSummary((TestDetailsReportContents)oParms.Contents))
            {
                // The extra batch is the summary-only page that PrepareNextBatch returns first.
                // IncludesAnyTopLevelSummary reads the live flags, and PrepareNextBatch clears all
                // four of them once it prepares a relay page, so the increment is only added if
                // this runs before that point. Example: a base count of 3 with any summary on
                // becomes 4.
                oParms.BatchCount++;
            }
        }

        /// <summary>
        /// See if we have a single batch to make
        /// </summary>
        /// <param name="oParameters"></param>
        /// <returns></returns>
        private bool IsSingleBatch(ReportParameters oParameters)
        {
            // The cast expects the contents created by GetContents; any other ReportContents type
            // throws InvalidCastException here.
            var oContents = (TestDetailsReportContents)oParameters.Contents;
            // A count equal to BatchSize still counts as a single batch: with BatchSize 10, ten
            // sources give one batch and eleven give several. An empty source list is always a
            // single batch as long as BatchSize is not negative.
            return (oParameters.Sources.Count <= this.BatchSize || !oContents.IncludeRelayValue);
        }

        /// <summary>
        /// Creates the next batch of a complex report.  
        /// </summary>
        /// <remarks>
        /// Each batch is a page.  Each page can have relay items, which draw in the space that remains after 
        /// the top level items are drawn.
        /// </remarks>
        /// <param name="oParameters">The current report parameters</param>
        /// <returns></returns>
        public override ReportParameters PrepareNextBatch(ReportParameters oParameters)
        {
            // Progress is reported on every call, including the single-batch early return below.
            ReportProgressDialog.ReportProgress(EReportProgress.PreparingData);
            var oContents = (TestDetailsReportContents)oParameters.Contents;

            //Initialization occurs with our first batch
            if (oParameters.BatchIndex < 1)
            {
                if (IsSingleBatch(oParameters))
                {
                    // In the single-batch case the parameters go back unchanged, with the full
                    // source list and the user's own flags, and IsMore false ends the run after
                    // this one batch.
                    IsMore = false;
                    return oParameters;
                }

                //Start with the beginning sources
                m_cSources = new List<ReportSource>(oParameters.Sources);
                // Index of the next source to place on a page; it only moves forward during a run.
                m_ixRelay = 0;
                // The user's relay choice is saved before the summary page switches it off, so
                // every relay page can put it back.
                m_bSaveIncludeRelay = oContents.IncludeRelayValue;

                //If we are including a top page, then draw it and do not include relays 
                if (IncludesAnyTopLevelSummary(oContents))
                {
                    // The summary page goes out with Sources still holding the full list and relay
                    // sections off, so only top-level items are drawn. IsMore true makes the
                    // caller return for the relay pages, and m_ixRelay stays 0, so the first relay
                    // page starts with the first source.
                    IsMore = true;
                    oContents.IncludeRelayValue = false;

                    return oParameters;
                }
            }
            else
            {
                //Only display the top matter once
                oContents.IncludeTopMatterValue = false;
            }

            //Must be a page with relay items
            oContents.IncludeRelayValue = m_bSaveIncludeRelay;
            // By this point the relay flag has been restored from m_bSaveIncludeRelay. The four
            // summary flags are cleared on the shared contents so no relay page repeats them, and
            // they stay cleared for the rest of the run. Top matter is left as set on the first
            // call and cleared on every later one, so it draws once: on the summary page if there
            // is one, otherwise on the first relay page.
            oContents.IncludeTopLevelRelaySummaryValue = false;
            oContents.IncludeTopLevelTestPlansSummaryValue = false;
            oContents.IncludeTopLevelTestsSummaryValue = false;
            oContents.IncludeTopLevelTestRunsSummaryValue = false;

            //Assign the relay list to just items from this page
            int ixMax = Math.Min(this.BatchSize + m_ixRelay, m_cSources.Count);
            // ixMax caps the slice at the end of the list: with BatchSize 10, 25 sources and
            // m_ixRelay at 20, ixMax is min(30, 25) = 25, so the last page gets five sources.
            // Sources is the caller's own list, cleared in place, so after this call it holds only
            // this page's slice.
            oParameters.Sources.Clear();
            while (m_ixRelay < ixMax)
            {
                oParameters.Sources.Add(m_cSources[m_ixRelay]);
                // Advancing the instance field, not a local, is what carries the position into the
                // next call.
                m_ixRelay++;
            }

            //More to do?
            IsMore = (m_ixRelay <= m_cSources.Count - 1);
            // IsMore is true while m_ixRelay is still below the source count: for 25 sources in
            // pages of 10 it stays true after indexes 0–9 and 10–19 and becomes false after 20–24.
            return oParameters;
        }

        /// <summary>
        /// Tells whether we have at least one top level summary
        /// </summary>
        /// <param name="oContents">An instance of the report contents</param>
        /// <returns></returns>
        public bool IncludesAnyTopLevelSummary(TestDetailsReportContents oContents)
        {
            // True when any one of the four top-level summary flags is set. It reads the live
            // values, so after PrepareNextBatch has prepared a relay page it returns false for the
            // same contents object.
            return (oContents.IncludeTopLevelRelaySummaryValue ||
                    oContents.IncludeTopLevelTestPlansSummaryValue ||
                    oContents.IncludeTopLevelTestsSummaryValue ||
                    oContents.IncludeTopLevelTestRunsSummaryValue);
        }

        /// <summary>
        /// The user's IncludeRelayValue as it was at the start of a batched run, written back on
        /// every relay page after the summary page has turned it off.
        /// </summary>
        private bool m_bSaveIncludeRelay;
    }

    /// <summary>
    /// Holds the include choice for each report section. Each choice is a DisplayTestData whose
    /// flag lives in a ReportContent registered with this collection, and the Boolean ...Value
    /// properties expose those flags as plain read/write values.
    /// </summary>
    public class TestDetailsReportContents : ReportContents
    {
        /// <summary>
        /// Internal, so contents objects are created only within this assembly, as GetContents
        /// does. Sections are registered in the order written here, each starting with Include set
        /// to true.
        /// </summary>
        internal TestDetailsReportContents()
        {
            // The second argument is the section's category: TopLevel for items above relays, then
            // Relay, TestPlan, TestDetails and History. Each nesting entry (IncludeRelay,
            // IncludePlan, IncludeTest, IncludeHistory) is placed in its parent's category. The
            // last argument becomes both the ReportContent ParameterName and the DisplayTestData
            // Name.
            IncludeTopLevelRelaySummary      = new DisplayTestData(this, "TopLevel",     "Relay Summary",                    "IncludeTopLevelRelaySummary");

            IncludeTopLevelTestPlansSummary  = new DisplayTestData(this, "TopLevel",     "Test Plans Summary",               "IncludeTopLevelTestPlansSummary");
            IncludeTopLevelTestsSummary      = new DisplayTestData(this, "TopLevel",     "Tests Summary",                    "IncludeTopLevelTestsSummary");
            IncludeTopLevelTestRunsSummary   = new DisplayTestData(this, "TopLevel",     "Test Runs Summary",                "IncludeTopLevelTestRunsSummary");

            // This is the relay flag that IsSingleBatch reads and PrepareNextBatch switches off
            // and restores during paging.
            IncludeRelay                     = new DisplayTestData(this, "TopLevel",     "Relay",                            "IncludeRelay");

            IncludeRelayPlansSummary         = new DisplayTestData(this, "Relay",        "Test Plans Summary",               "IncludeRelayTestPlansSummary");
            IncludeRelayNameplate            = new DisplayTestData(this, "Relay",        "Relay Nameplate",                  "IncludeRelayNameplate");
            IncludeRelayAssocNameplate       = new DisplayTestData(this, "Relay",        "Apparatus Nameplate",              "IncludeRelayApparatusNameplate");
            IncludeRelaySettings             = new DisplayTestData(this, "Relay",        "Current Settings",                 "IncludeRelayCurrentSettings");
            IncludeRelayFoundLeftSettings    = new DisplayTestData(this, "Relay",        "Latest As Found, As Left RelaySettings",     "IncludeRelayFoundLeftSettings");
            IncludeRelayAllSettings          = new DisplayTestData(this, "Relay",        "All Setting History",              "IncludeRelayAllSettingsHistory");
            IncludeRelayWorksheet            = new DisplayTestData(this, "Relay",        "Relay Worksheet",                  "IncludeRelayWorksheet");
            IncludeRelayNotes                = new DisplayTestData(this, "Relay",        "Relay Notes",                      "IncludeRelayNotes");
            IncludeRelayInstrumentsUsed      = new DisplayTestData(this, "Relay",        "Instruments Used",					"IncludeRelayInstrumentsUsed");

            IncludePlan                      = new DisplayTestData(this, "Relay",        "Plan",                             "IncludeTestPlan");

            IncludePlanTestsSummary          = new DisplayTestData(this, "TestPlan",     "Tests Summary",                    "IncludeTestPlanTestsSummary");
            IncludePlanWorksheet             = new DisplayTestData(this, "TestPlan",     "Test Plan Worksheet",              "IncludeTestPlanWorksheet");
            IncludePlanNotes                 = new DisplayTestData(this, "TestPlan",     "Notes",                            "IncludeTestPlanNotes");

            IncludeTest                      = new DisplayTestData(this, "TestPlan",     "Test",                             "IncludeTestDetails");

            IncludeTestDetailDocSteps        = new DisplayTestData(this, "TestDetails",  "IncludeDocSteps",                  "IncludeTestDetailDocSteps");
            IncludeTestSpreadsheet           = new DisplayTestData(this, "TestDetails",  "IncludeSpreadsheet",               "IncludeTestDetailSpreadsheet");
            IncludeTestRunsSummary           = new DisplayTestData(this, "TestDetails",  "Test Runs Summary",                "IncludeTestDetailsTestRunsSummary");
            IncludeTestParameters            = new DisplayTestData(this, "TestDetails",  "Current Test Parameters",          "IncludeTestDetailsCurrentTestParameters");
            IncludeTestWorksheet             = new DisplayTestData(this, "TestDetails",  "Test Worksheet",                   "IncludeTestDetailsWorksheet");
            IncludeTestSenseSettings         = new DisplayTestData(this, "TestDetails",  "Current Sense Settings",           "IncludeTestDetailsCurrentSenseSettings");
            IncludeTestPoints                = new DisplayTestData(this, "TestDetails",  "Test Points",                      "IncludeTestDetailsTestPoints");
            IncludeTestPlannedPlot           = new DisplayTestData(this, "TestDetails",  "Test Plot",                        "IncludeTestPlot");
            IncludeTestAuxTimers             = new DisplayTestData(this, "TestDetails",  "Aux Timers",                       "IncludeTestDetailsAuxTimers");
            IncludeTestNotes                 = new DisplayTestData(this, "TestDetails",  "Notes",                            "IncludeTestDetailsNotes");
            IncludeTestInstrumentInfo        = new DisplayTestData(this, "TestDetails",  "Test Instrument Info",             "IncludeTestDetailsInstrumentInfo");
            IncludeTestControlPanel          = new DisplayTestData(this, "TestDetails",  "Control Panel",                    "IncludeTestControlPanel");

            IncludeHistory                   = new DisplayTestData(this, "TestDetails",  "History",                          "IncludeHistory");
            IncludeHistoryParameters         = new DisplayTestData(this, "History",      "Historical Test Parameters",       "IncludeHistoryTestParameters");
            IncludeHistorySenseSettings      = new DisplayTestData(this, "History",      "Historical Sense Settings",        "IncludeHistorySenseSettings");
            IncludeHistoryPlannedPlot        = new DisplayTestData(this, "History",      "Historical Plan Plot",             "IncludeHistoryPlanPlot");
            IncludeHistoryNotes              = new DisplayTestData(this, "History",      "Notes",                            "IncludeHistoryNotes");
            IncludeHistoryResults            = new DisplayTestData(this, "History",      "Historical Test Point Results",    "IncludeHistoryTestPointResults");
            IncludeHistoryResultsPlot        = new DisplayTestData(this, "History",      "Historical Results Plot",          "IncludeHistoryResultsPlot");
            IncludeHistoryRecordings         = new DisplayTestData(this, "History",      "Recordings",                       "IncludeHistoryRecordings");
            IncludeHistoryAuxTimers          = new DisplayTestData(this, "History",      "Aux Timers",                       "IncludeHistoryAuxTimers");
            IncludeHistorySpreadsheet        = new DisplayTestData(this, "History",      "Spreadsheet",                      "IncludeHistorySpreadsheet");
            IncludeHistoryControlPanel       = new DisplayTestData(this, "History",      "Control Panel",                    "IncludeHistoryControlPanel");
            IncludeHistoryDataEntry          = new DisplayTestData(this, "History",      "Data Entry",                      "IncludeHistoryDataEntry");
            // Registered last. PrepareNextBatch sets it false on every call after the first of a
            // batched run, so top matter draws only once.
            IncludeTopMatter                 = new DisplayTestData(this, "TopLevel",     "IncludeTopMatter",                 "IncludeTopMatter");
        }

        /// <summary>
        /// Top level section
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTopLevelRelaySummary { get; set; }
        /// <summary>
        /// Each ...Value property keeps no value of its own and forwards to its DisplayTestData, so
        /// reading or writing it reads or writes IsIncluded on the registered ReportContent. The
        /// DisplayTestData property is skipped by XmlSerializer, leaving the Boolean as the
        /// serialized form. PrepareNextBatch clears this flag and the other three top-level summary
        /// flags on its first relay page and never sets them back.
        /// </summary>
        public Boolean IncludeTopLevelRelaySummaryValue { get { return IncludeTopLevelRelaySummary.Include; } set { IncludeTopLevelRelaySummary.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTopLevelTestPlansSummary { get; set; }
        public Boolean IncludeTopLevelTestPlansSummaryValue { get { return IncludeTopLevelTestPlansSummary.Include; } set { IncludeTopLevelTestPlansSummary.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTopLevelTestsSummary { get; set; }
        public Boolean IncludeTopLevelTestsSummaryValue { get { return IncludeTopLevelTestsSummary.Include; } set { IncludeTopLevelTestsSummary.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTopLevelTestRunsSummary { get; set; }
        public Boolean IncludeTopLevelTestRunsSummaryValue { get { return IncludeTopLevelTestRunsSummary.Include; } set { IncludeTopLevelTestRunsSummary.Include = value; } }

        /// <summary>
        /// Relay
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeRelay { get; set; }
        /// <summary>
        /// During a batched run PrepareNextBatch sets this false for the summary page and restores
        /// the saved value afterwards, so a value read mid-run may differ from the user's choice.
        /// </summary>
        public Boolean IncludeRelayValue { get { return IncludeRelay.Include; } set { IncludeRelay.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeRelayPlansSummary { get; set; }
        public Boolean IncludeRelayPlansSummaryValue { get { return IncludeRelayPlansSummary.Include; } set { IncludeRelayPlansSummary.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeRelayNameplate { get; set; }
        public Boolean IncludeRelayNameplateValue { get { return IncludeRelayNameplate.Include; } set { IncludeRelayNameplate.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeRelayAssocNameplate { get; set; }
        public Boolean IncludeRelayAssocNameplateValue { get { return IncludeRelayAssocNameplate.Include; } set { IncludeRelayAssocNameplate.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeRelaySettings { get; set; }
        public Boolean IncludeRelaySettingsValue { get { return IncludeRelaySettings.Include; } set { IncludeRelaySettings.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeRelayFoundLeftSettings { get; set; }
        public Boolean IncludeRelayFoundLeftSettingsValue { get { return IncludeRelayFoundLeftSettings.Include; } set { IncludeRelayFoundLeftSettings.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeRelayAllSettings { get; set; }
        public Boolean IncludeRelayAllSettingsValue { get { return IncludeRelayAllSettings.Include; } set { IncludeRelayAllSettings.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeRelayWorksheet { get; set; }
        public Boolean IncludeRelayWorksheetValue { get { return IncludeRelayWorksheet.Include; } set { IncludeRelayWorksheet.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeRelayNotes { get; set; }
        public Boolean IncludeRelayNotesValue { get { return IncludeRelayNotes.Include; } set { IncludeRelayNotes.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeRelayInstrumentsUsed { get; set; }
        public Boolean IncludeRelayInstrumentsUsedValue { get { return IncludeRelayInstrumentsUsed.Include; } set { IncludeRelayInstrumentsUsed.Include = value; } }

        /// <summary>
        /// Plan
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludePlan { get; set; }
        public Boolean IncludePlanValue { get { return IncludePlan.Include; } set { IncludePlan.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludePlanTestsSummary { get; set; }
        public Boolean IncludePlanTestsSummaryValue { get { return IncludePlanTestsSummary.Include; } set { IncludePlanTestsSummary.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludePlanNotes { get; set; }
        public Boolean IncludePlanNotesValue { get { return IncludePlanNotes.Include; } set { IncludePlanNotes.Include = value; } }
        
        [XmlIgnore]
        public DisplayTestData IncludePlanWorksheet { get; set; }
        public Boolean IncludePlanWorksheetValue { get { return IncludePlanWorksheet.Include; } set { IncludePlanWorksheet.Include = value; } }
        
        [XmlIgnore]
        public DisplayTestData IncludeTestDetailDocSteps { get; set; }
        public Boolean IncludeTestDetailDocStepsValue { get { return IncludeTestDetailDocSteps.Include; } set { IncludeTestDetailDocSteps.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestSpreadsheet { get; set; }
        public Boolean IncludeTestSpreadsheetValue { get { return IncludeTestSpreadsheet.Include; } set { IncludeTestSpreadsheet.Include = value; } }

        /// <summary>
        /// Plan: Test
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTest { get; set; }
        public Boolean IncludeTestValue { get { return IncludeTest.Include; } set { IncludeTest.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestRunsSummary { get; set; }
        public Boolean IncludeTestRunsSummaryValue { get { return IncludeTestRunsSummary.Include; } set { IncludeTestRunsSummary.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestParameters { get; set; }
        public Boolean IncludeTestParametersValue { get { return IncludeTestParameters.Include; } set { IncludeTestParameters.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestWorksheet { get; set; }
        public Boolean IncludeTestWorksheetValue { get { return IncludeTestWorksheet.Include; } set { IncludeTestWorksheet.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestSenseSettings { get; set; }
        public Boolean IncludeTestSenseSettingsValue { get { return IncludeTestSenseSettings.Include; } set { IncludeTestSenseSettings.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestPoints { get; set; }
        public Boolean IncludeTestPointsValue { get { return IncludeTestPoints.Include; } set { IncludeTestPoints.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestPlannedPlot { get; set; }
        public Boolean IncludeTestPlannedPlotValue { get { return IncludeTestPlannedPlot.Include; } set { IncludeTestPlannedPlot.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestAuxTimers { get; set; }
        public Boolean IncludeTestAuxTimersValue { get { return IncludeTestAuxTimers.Include; } set { IncludeTestAuxTimers.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestNotes { get; set; }
        public Boolean IncludeTestNotesValue { get { return IncludeTestNotes.Include; } set { IncludeTestNotes.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestInstrumentInfo { get; set; }
        public Boolean IncludeTestInstrumentInfoValue { get { return IncludeTestInstrumentInfo.Include; } set { IncludeTestInstrumentInfo.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeTestControlPanel { get; set; }
        public Boolean IncludeTestControlPanelValue { get { return IncludeTestControlPanel.Include; } set { IncludeTestControlPanel.Include = value; } }

        /// <summary>
        /// Plan: History
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeHistory { get; set; }
        public Boolean IncludeHistoryValue { get { return IncludeHistory.Include; } set { IncludeHistory.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistoryParameters { get; set; }
        public Boolean IncludeHistoryParametersValue { get { return IncludeHistoryParameters.Include; } set { IncludeHistoryParameters.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistorySenseSettings { get; set; }
        public Boolean IncludeHistorySenseSettingsValue { get { return IncludeHistorySenseSettings.Include; } set { IncludeHistorySenseSettings.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistoryNotes { get; set; }
        public Boolean IncludeHistoryNotesValue { get { return IncludeHistoryNotes.Include; } set { IncludeHistoryNotes.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistoryResults { get; set; }
        public Boolean IncludeHistoryResultsValue { get { return IncludeHistoryResults.Include; } set { IncludeHistoryResults.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistoryResultsPlot { get; set; }
        public Boolean IncludeHistoryResultsPlotValue { get { return IncludeHistoryResultsPlot.Include; } set { IncludeHistoryResultsPlot.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistoryPlannedPlot { get; set; }
        public Boolean IncludeHistoryPlannedPlotValue { get { return IncludeHistoryPlannedPlot.Include; } set { IncludeHistoryPlannedPlot.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistoryRecordings { get; set; }
        public Boolean IncludeHistoryRecordingsValue { get { return IncludeHistoryRecordings.Include; } set { IncludeHistoryRecordings.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistoryAuxTimers { get; set; }
        public Boolean IncludeHistoryAuxTimersValue { get { return IncludeHistoryAuxTimers.Include; } set { IncludeHistoryAuxTimers.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistorySpreadsheet { get; set; }
        public Boolean IncludeHistorySpreadsheetValue { get { return IncludeHistorySpreadsheet.Include; } set { IncludeHistorySpreadsheet.Include = value; } }

        [XmlIgnore]
        public DisplayTestData IncludeHistoryControlPanel { get; set; }
        public Boolean IncludeHistoryControlPanelValue { get { return IncludeHistoryControlPanel.Include; } set { IncludeHistoryControlPanel.Include = value; } }
        
        [XmlIgnore]
        public DisplayTestData IncludeHistoryDataEntry { get; set; }
        public Boolean IncludeHistoryDataEntryValue { get { return IncludeHistoryDataEntry.Include; } set { IncludeHistoryDataEntry.Include = value; } }

        /// <summary>
        /// More things
        /// </summary>
        [XmlIgnore]
        public DisplayTestData IncludeTopMatter { get; set; }
        /// <summary>
        /// PrepareNextBatch sets this false from the second call of a batched run onward and never
        /// sets it back on the same contents object.
        /// </summary>
        public Boolean IncludeTopMatterValue { get { return IncludeTopMatter.Include; } set { IncludeTopMatter.Include = value; } }

        /// <summary>
        /// Binds one report section to the ReportContent that holds its include flag; the class
        /// keeps no separate copy of that flag.
        /// </summary>
        public class DisplayTestData
        {
            protected string Name;
            protected TestDetailsReportContents Parent;
            protected ReportContent IncludeTestDataContent;

            internal DisplayTestData(TestDetailsReportContents parent, string category, string displayName, string parameterName)
            {
                // Name takes the parameter name, not the display name.
                this.Name = parameterName;
                this.Parent = parent;

                // Construction creates the ReportContent and adds it to the parent, so each new
                // DisplayTestData adds one more entry to the parent's collection.
                IncludeTestDataContent = new ReportContent() { Category = category, DisplayName = displayName, ParameterName = parameterName };
                this.Parent.Add(IncludeTestDataContent);
                // Include has to be set after IncludeTestDataContent is assigned, because its
                // setter writes through that object and would throw NullReferenceException
                // earlier.
                Include = true;
            }

            /// <summary>
            /// Both accessors go straight to IsIncluded on the registered ReportContent, so a
            /// change made through the parent's collection shows up here as well.
            /// </summary>
            public bool Include
            {
                get { return this.IncludeTestDataContent.IsIncluded; }
                set { this.IncludeTestDataContent.IsIncluded = value; }
            }
        }
    }
}
