/*
 * Holds a test's report data in two shapes: TestData, a set of separate lists for each kind of
 * row, and SingleTableReportData, which copies fields from a relay, a test plan, a test and a
 * result into one flat row for table-bound reports. SingleTableReportData does all its work in its
 * constructor and has no other logic. Each of the four sections is filled on its own, and an
 * absent part leaves a -1 id. TestResultId is written by both the test section and the result
 * section, so the result section must run last for the final value to hold.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.Reporting.Services.Extensions;
using Obsaro.Infrastructure;
using Obsaro.Util;
using Obsaro.F6.Model;

namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Collects every kind of per-test report data in parallel lists; rows are tied back to their
    /// test by TestId rather than by nesting.
    /// </summary>
    public class TestData
    {
        public List<Test> Tests { get; set; }
        public List<TestResult> TestResults { get; set; }
        public List<TestPoint> TestPoints { get; set; }
        public List<TestSetting> TestSettings { get; set; }
        public List<TestCondition> TestConditions { get; set; }
        /// <summary>
        /// Each ReportPlotInfo entry carries no image bytes until FillImageData runs on it, and its
        /// Data stays null if rendering fails, so report code reading this list should expect null
        /// Data.
        /// </summary>
        public List<ReportPlotInfo> TestImages { get; set; }
        public List<TestSense> TestSenses { get; set; }
        public List<TestStateDetails> TestStateDetails { get; set; }
        public List<TestPlaybackStateDetails> TestPlaybackStateDetails { get; set; }
        public List<TestAuxTimer> TestAuxTimers { get; set; }
        public List<TestRun> TestRuns { get; set; }
        public List<BatteryStep> BatterySteps { get; set; }
        public List<DataEntryResult> DataEntryResults { get; set; }
        public List<DataEntryTestSetting> DataEntryTestSettings { get; set; }
        public List<ExternalTestStep> ExternalTestSteps { get; set; }
        public List<TransducerMeteringSettings> TransducerMeteringSettings { get; set; }
        public List<TransducerTestSettings> TransducerTestSettings { get; set; }
        public List<PMUTestSettings> PMUTestSettings { get; set; }
        public List<PTCTData> PTCTDatas { get; set; }
        public List<ControlPanelTestDetail> ControlPanelTestDetails { get; set; }
        public List<StationBatteryResult> StationBatteryResults { get; set; }
        public List<StationBatteryResultInfo> StationBatteryResultInfo { get; set; }
        public List<StationBatteryInfoItem> StationBatteryInfo { get; set; }
        /// <summary>
        /// HarmonicResults and HarmonicContent share the HarmonicPoint type, so the list a point
        /// sits in, not its type, tells which table it feeds.
        /// </summary>
        public List<HarmonicPoint> HarmonicResults { get; set; }
        public List<HarmonicPoint> HarmonicContent { get; set; }       

        /// <summary>
        /// Every list starts empty rather than null, so report code can enumerate any collection
        /// without a null check even when a test type adds nothing to it.
        /// </summary>
        public TestData()
        {
            // The setters stay public, so a caller can still replace a list with null later; the
            // empty-list guarantee holds only for a freshly built object.
            this.Tests = new List<Test>();
            this.TestResults = new List<TestResult>();
            this.TestPoints = new List<TestPoint>();
            this.TestSettings = new List<TestSetting>();
            this.TestConditions = new List<TestCondition>();
            this.TestImages = new List<ReportPlotInfo>();
            this.TestSenses= new List<TestSense>();
            this.TestStateDetails = new List<TestStateDetails>();
            this.TestPlaybackStateDetails = new List<TestPlaybackStateDetails>();
            this.TestAuxTimers = new List<TestAuxTimer>();
            this.TestRuns = new List<TestRun>();
            this.BatterySteps = new List<BatteryStep>();
            this.DataEntryResults = new List<DataEntryResult>();
            this.DataEntryTestSettings = new List<DataEntryTestSetting>();
            this.ExternalTestSteps = new List<ExternalTestStep>();
            this.TransducerMeteringSettings = new List<TransducerMeteringSettings>();
            this.TransducerTestSettings = new List<TransducerTestSettings>();
            this.PMUTestSettings = new List<PMUTestSettings>();
            this.PTCTDatas = new List<PTCTData>();
            this.ControlPanelTestDetails = new List<ControlPanelTestDetail>();
            this.StationBatteryResults = new List<StationBatteryResult>();
            this.StationBatteryResultInfo = new List<StationBatteryResultInfo>();
            this.StationBatteryInfo = new List<StationBatteryInfoItem>();
            this.HarmonicResults = new List<HarmonicPoint>();
            this.HarmonicContent = new List<HarmonicPoint>();
        }
    }

    /// <summary>
    /// One flattened row joining relay, test plan, test and result, for reports that bind to a
    /// single table. Any of the four parts may be null.
    /// </summary>
    public class SingleTableReportData
    {       
        /// <summary>
        /// Example: a relay r, no plan, a test with Id 12 and a result with Id 40 give RelayId
        /// r.Id, TestPlanId -1, TestId 12 and TestResultId 40. With the same relay and test but no
        /// result, the test section sets TestResultId to 0 and the result section then sets it to
        /// -1.
        /// </summary>
        public SingleTableReportData(Relay r, TestPlan tp, Test t, TestResult tr)
        {
            // A missing relay leaves RelayId at -1 so the report can tell "no relay" apart from a
            // real record; the converter assigns relays Id 0.
            if (r != null)
            {
                RelayId = r.Id;
                RelayDateLastRun = r.LastRunDate;
                RelayLastRunBy = r.LastRunBy;
                RelayDateModified = r.DateModified;
                RelayDateNextTest = r.DateNextTest;
                RelayName = r.RelayName;
                RelayDescription = r.RelayDescription;
                RelayFunction = r.RelayFunction;
                RelayCircuit = r.RelayCircuit;
                RelayStationName = r.RelayStationName;
                RelayLocation = r.Location;
                RelaySerialNumber = r.RelaySerialNumber;
                RelayFirmwareVersion = r.RelayFirmwareVersion;
                RelayFirmwareDate = r.RelayFirmwareDate;
                ApparatusDescription = r.ApparatusDescription;
                // The relay status is stored as the string from the ReportValue extension, which
                // TestResult also uses for its statuses, so this column holds display text rather
                // than the enum.
                RelayStatus = r.Status.ReportValue();
                Manufacturer = r.Manufacturer;
                ModelNumber = r.ModelNumber;
                SpecialID = r.SpecialID;
                Company = r.Company;
                Division = r.Division;
                AssetTag = r.AssetTag;
                RegCategoryCode = r.RegCategoryCode;
            }
            else
            {
                // Only the Id is set here; every other relay column keeps its default (null
                // strings, null dates).
                RelayId = -1;
            }

            if (tp != null)
            {
                TestPlanId = tp.Id;
                TestPlanDescription = tp.Description;
                TestPlanName = tp.Name;
                // TestPlanLastModified is filled from LastRunDate, the same source as
                // TestPlanDateLastRun, so both columns always show the same value.
                TestPlanLastModified = tp.LastRunDate;
                TestPlanNextTestDate = tp.NextTestDate;
                // The status comes from the plan's ReportStatus string, not its Status enum. The
                // TestPlan constructor sets only Status, so a plan whose ReportStatus was never
                // assigned gives a null column even though its Status is NotRun.
                TestPlanStatus = tp.ReportStatus;
                TestPlanDateLastRun = tp.LastRunDate;
                TestPlanLastRunBy = tp.LastRunBy;
            }
            else
            {
                // -1 marks an absent test plan, matching the relay convention.
                TestPlanId = -1;
            }

            if (t != null)
            {
                TestId = t.Id;
                // Reset to 0 here so that a test with no result reads 0; a present result
                // overwrites it below, and a null result then sets -1.
                TestResultId = 0;
                TestInternalId = t.InternalId;
                TestName = t.Name;
                TestComments = t.Comments;
                TestDescription = t.Description;
                TestDateLastRun = t.DateLastRun;
                TestMacroType = t.MacroType;
                TestReportType = t.ReportType;
                TestTestMode = t.TestMode;
                // TestTestStatus gets the report wording and TestTestStatusEnumString gets the
                // enum member name from ToString, so the row carries two forms of the same status.
                TestTestStatus = t.StatusReportValue;
                TestTestStatusEnumString = t.Status.ToString();
                TestTestType = t.TestType;
                // The instrument and firmware columns are read from the test. TestResult's own
                // ResultInstrumentCalibrationDate, ResultInstrumentSerialNumber and
                // ResultRelayFirmwareVersion are not copied into this row.
                TestTestInstrumentCalibrationDate = t.CalibrationDate;
                TestTestInstrumentSerialNumber = t.InstrumentSN;
                TestTestRelayFirmwareVersion = t.FirmwareVersion;
                TestTestCurrentConditionsStatus = t.TestConditionsStatus;
            }
            else
            {
                // -1 marks an absent test.
                TestId = -1;
            }

            // The constructor does not check that tr.TestId matches t.Id, that tr.TestRunId
            // belongs to the plan, or that tp.RelayId matches r.Id. A row joins whatever four
            // objects it is given, so the caller must pass a matching set.
            if (tr != null)
            {
                TestRunId = tr.TestRunId;
                TestResultId = tr.Id;
                TestTesterLastRun = tr.Tester;
                // TestHistoryIndex sits among the test columns but is filled from the result. When
                // tr is null it stays 0 even if a test was given, and it always equals
                // TestResultHistoryIndex set a few lines below.
                TestHistoryIndex = tr.TestHistoryIndex;
                TestResultActual = tr.Actual;
                TestResultErrorPercentage = tr.ErrorPercentage;
                TestResultExpected = tr.Expected;
                TestResultNegativeDeviationAllowed = tr.NegativeDeviationAllowed;
                // Only Fail and DidNotComplete count as not passed; every other status, including
                // the default NotRun, reads as passed in this column.
                TestResultPassed = ((tr.Status != EPassFail.Fail) && (tr.Status != EPassFail.DidNotComplete));
                TestResultStatus = tr.StatusReportValue;
                TestResultPostiveDeviationAllowed = tr.PostiveDeviationAllowed;
                TestResultLabel = tr.Label;
                TestResultTimeStamp = tr.TimeStamp;
                TestResultHistoryIndex = tr.TestHistoryIndex;
                TestResultTestValue = tr.TestValue;
                TestResultTotalVectorError = tr.TotalVectorError;
                // The three PF columns use TestResult's getter properties. Those rebuild the
                // report string from the enum on each read, so this row keeps the text as it was
                // when the row was built.
                TestResultTotalVectorErrorPF = tr.TotalVectorErrorPFReportValue;
                TestResultFrequencyError = tr.FrequencyError;
                TestResultFrequencyErrorPF = tr.FrequencyErrorPFReportValue;
                TestResultRateOfChange = tr.RateOfChangeOfFrequency;
                TestResultRateOfChangePF = tr.RateOfChangeOfFrequencyPFReportValue;
            }
            else
            {
                // A null result always sets -1, even when a test was given and had set this to 0
                // above.
                TestResultId = -1;
            }
        }

        // Relay
        public int RelayId { get; set; }
        public DateTime? RelayDateLastRun { get; set; }
        public string RelayLastRunBy { get; set; }
        public DateTime? RelayDateModified { get; set; }
        public DateTime? RelayDateNextTest { get; set; }
        public string RelayStatus { get; set; }
        public string RelayName { get; set; }
        public string RelayDescription { get; set; }
        public string RelayFunction { get; set; }
        public string RelayCircuit { get; set; }
        public string RelayStationName { get; set; }
        public string RelayLocation { get; set; }
        public string RelaySerialNumber { get; set; }
        public string RelayFirmwareVersion { get; set; }
        public string RelayFirmwareDate { get; set; }
        public string ApparatusDescription { get; set; }

        public string Manufacturer { get; set; }
        public string ModelNumber { get; set; }
        public string SpecialID { get; set; }
        public string Company { get; set; }
        public string Division { get; set; }
        public string AssetTag { get; set; }
        public string RegCategoryCode { get; set; }

        // TestPlan
        public int TestPlanId { get; set; }
        public string TestPlanName { get; set; }
        public string TestPlanDescription { get; set; }
        public DateTime? TestPlanLastModified { get; set; }
        public DateTime? TestPlanNextTestDate { get; set; }
        /// <summary>
        /// TestPlanPassed and TestTestPassed are never set by this constructor and stay false.
        /// </summary>
        public bool TestPlanPassed { get; set; }
        public string TestPlanStatus { get; set; }
        public DateTime? TestPlanDateLastRun { get; set; }
        public string TestPlanLastRunBy { get; set; }
        
        // Test
        public int TestId { get; set; }
        public int TestHistoryIndex { get; set; }
        public Guid TestInternalId { get; set; }
        public string TestName { get; set; }
        public DateTime? TestDateLastRun { get; set; }
        public string TestTesterLastRun { get; set; }
        public string TestDescription { get; set; }
        public string TestComments { get; set; }
        public string TestMacroType { get; set; }
        public string TestReportType { get; set; }
        public string TestTestType { get; set; }
        public string TestTestMode { get; set; }
        public bool TestTestPassed { get; set; }
        public string TestTestStatus { get; set; }
        public string TestTestStatusEnumString { get; set; }
        public string TestTestInstrumentCalibrationDate { get; set; }
        public string TestTestInstrumentSerialNumber { get; set; }
        public string TestTestRelayFirmwareVersion { get; set; }
        public string TestTestCurrentConditionsStatus { get; set; }
        
        // TestResult
        public Guid TestRunId { get; set; }
        /// <summary>
        /// After the constructor this is tr.Id when a result is given and -1 when it is not. The 0
        /// written in the test section is always overwritten.
        /// </summary>
        public int TestResultId { get; set; }
        public DateTime? TestResultTimeStamp { get; set; }
        public string TestResultExpected { get; set; }
        public string TestResultPostiveDeviationAllowed { get; set; }
        public string TestResultNegativeDeviationAllowed { get; set; }
        public string TestResultActual { get; set; }
        public string TestResultErrorPercentage { get; set; }
        public string TestResultLabel { get; set; }
        /// <summary>
        /// With no result this stays false, so in this column a missing result looks the same as a
        /// failed one. TestResultId being -1 is what tells them apart.
        /// </summary>
        public bool TestResultPassed { get; set; }
        public string TestResultStatus { get; set; }
        public int TestResultHistoryIndex { get; set; }
        public string TestResultTestValue { get; set; }
        public string TestResultTotalVectorError { get; set; }
        /// <summary>
        /// These PF columns hold report text and not enum values, so filtering on them means
        /// matching the strings that ReportValue produces.
        /// </summary>
        public string TestResultTotalVectorErrorPF {get; set;}
        public string TestResultFrequencyError { get; set; }
        public string TestResultFrequencyErrorPF {get;set;}
        public string TestResultRateOfChange {get;set;}
        public string TestResultRateOfChangePF{ get;set;}
    }
}
