/*
 * Holds a user's report selection choices as plain settable properties, with defaults set in the
 * constructor. DeserializeFromString rebuilds an instance from XML through XmlSerializerHelper and
 * falls back to a default instance if that fails. TestDetailsReportContentFlags is a separate set
 * of section toggles for a test details report, and its constructor switches nine of them on.
 */
using System;
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.F6.Preferences
{
    public class ReportSelectorPreferences
    {
        public bool PassFailSummaryOption { get; set; }

        /// <summary>
        /// Report titles start as empty strings, not null.
        /// </summary>
        public string PFReportTitle { get; set; }
        public string DetailReportTitle { get; set; }
        public string SummaryReportTitle { get; set; }

        /// <summary>
        /// Explicit numbers keep each member's integer value fixed if members are reordered or
        /// added.
        /// </summary>
        public enum EDateOption
        {
            AllAvailable = 0,
            RecentTests = 1,
            FromTo = 2
        }

        public EDateOption ReportingReportOption { get; set; }
        /// <summary>
        /// Defaults to 12 and is stored whatever ReportingReportOption is set to.
        /// </summary>
        public int ReportingTestMonths { get; set; }
        /// <summary>
        /// FromDate and ToDate both start at DateTime.MinValue, so a range is unset until both are
        /// assigned.
        /// </summary>
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public enum ETestRunFiltering
        {
            ShowAll = 0,        // No filter; shows all test runs
            ShowOnlyTestRuns = 1
        }
        public ETestRunFiltering FilterOption { get; set; }
        public bool FilterPassed { get; set; }
        public bool FilterFailed { get; set; }
        public bool FilterWarning { get; set; }
        public bool ShowOnlyLatest { get; set; }

        public bool IncludeTestResults { get; set; }
        public bool IncludeInstrument { get; set; }
        public bool IncludeDocSteps { get; set; }
        public bool IncludeSortBy { get; set; }
        public bool SuppressStatusRollup { get; set; }

        /// <summary>
        /// These defaults are what DeserializeFromString returns on failure. XmlSerializer also
        /// builds the object through its parameterless constructor and then assigns only the
        /// elements found in the XML, so any property missing from stored XML keeps the value set
        /// here. Passed and failed runs are shown and warnings are hidden; only the latest run is
        /// kept; every Include flag is on; status rollup is not suppressed.
        /// </summary>
        internal ReportSelectorPreferences()
        {
            PassFailSummaryOption = true;
            PFReportTitle = "";
            DetailReportTitle = "";
            SummaryReportTitle = "";
            ReportingReportOption = EDateOption.AllAvailable;
            ReportingTestMonths = 12;
            FromDate = DateTime.MinValue;
            ToDate = DateTime.MinValue;
            FilterOption = ETestRunFiltering.ShowAll;
            FilterPassed = true;
            FilterFailed = true;
            FilterWarning = false;
            ShowOnlyLatest = true;
            IncludeTestResults = true;
            IncludeInstrument = true;
            IncludeDocSteps = true;
            IncludeSortBy = true;

            SuppressStatusRollup = false;

		}

        /// <summary>
        /// Any exception from the helper, whether from malformed XML or a type mismatch, is
        /// swallowed. The caller then gets a default instance and cannot tell a failed read from
        /// stored defaults.
        /// </summary>
        public static ReportSelectorPreferences DeserializeFromString(string sXML)
        {
            try
            {
                return XmlSerializerHelper.DeserializeFromString<ReportSelectorPreferences>(sXML);
            }
            catch
            {
                return new ReportSelectorPreferences();
            }
        }
    }

    /// <summary>
    /// All flags left unassigned by the constructor keep the bool default of false.
    /// </summary>
    public class TestDetailsReportContentFlags
    {
        public bool IncludeTopSummaryRelay { get; set; }
        public bool IncludeTopSummaryPlan { get; set; }
        public bool IncludeTopSummaryRun { get; set; }
        public bool IncludeTopSummaryTest { get; set; }
        public bool IncludeRelay { get; set; }
        public bool IncludeRelayPlanSummary { get; set; }
        public bool IncludeRelayNameplate { get; set; }
        public bool IncludeRelayAssocNameplate { get; set; }
        public bool IncludeRelaySettings { get; set; }
        public bool IncludeRelayAsFoundLeft { get; set; }
        public bool IncludeRelaySettingsHistory { get; set; }
        public bool IncludeRelayWorksheet { get; set; }
        public bool IncludeRelayNotes { get; set; }
        public bool IncludeRelayInstruments { get; set; }
        public bool IncludePlan { get; set; }
        public bool IncludePlanTestSummary { get; set; }
        public bool IncludePlanWorksheet { get; set; }
        public bool IncludePlanNotes { get; set; }
        public bool IncludePlanDocSteps { get; set; }
        public bool IncludeCurrTest { get; set; }
        public bool IncludeCurrTest_RunSummary { get; set; }
        public bool IncludeCurrTest_CurrParms { get; set; }
        public bool IncludeCurrTestWorksheet { get; set; }
        public bool IncludeCurrTestSense { get; set; }
        public bool IncludeCurrTestPoints { get; set; }
        public bool IncludeTestDetailsPlot { get; set; }
        public bool IncludeCurrTestAuxTimers { get; set; }
        public bool IncludeCurrTestNotes { get; set; }
        public bool IncludeCurrTestInstrument { get; set; }
        public bool IncludeCurrTestSpreadsheet { get; set; }
        public bool IncludeCurrTestControlPanel { get; set; }
        public bool IncludeHistory { get; set; }
        public bool IncludeRunTestParms { get; set; }
        public bool IncludeRunSenseSettings { get; set; }
        public bool IncludeRunPlanPlot { get; set; }
        public bool IncludeRunNotes { get; set; }
        public bool IncludeRunResults { get; set; }
        public bool IncludeRunResultsPlot { get; set; }
        public bool IncludeRunRecordings { get; set; }
        public bool IncludeRunExtraTimers { get; set; }
        public bool IncludeRunSpreadsheet { get; set; }
        public bool IncludeRunControlPanel { get; set; }
        public bool IncludeRunDataEntry { get; set; }
        public bool IncludeRunDocSteps { get; set; }

        /// <summary>
        /// The chained assignments set all four relay flags and all five test and run flags to
        /// true. Adding a flag to either chain turns it on by default.
        /// </summary>
        internal TestDetailsReportContentFlags()
        {
            IncludeTopSummaryRelay = IncludeRelayNameplate = IncludeRelaySettings 
                = IncludeRelayInstruments = true;
            IncludeCurrTestInstrument = IncludeCurrTestSense = IncludeCurrTest_CurrParms
                = IncludeRunResults = IncludeRunResultsPlot = true;
        }
    }
}
