/*
 * Holds one protection test plan as an XML-serialized model: its ordered list of test steps,
 * plan-level settings, notes, worksheet and event bindings, plus read-only rollups of status,
 * compliance and due dates that are recomputed from the tests on each read. A plan lives beside a
 * Relay. Assigning Relay links the plan's formula context under the relay's context, hooks every
 * test to the relay and repairs the test proxies. Proxies kept in the relay's TestPlanProxies
 * mirror the Tests list by position and label, and the add, insert, remove and move methods edit
 * both lists together to keep them aligned. The equality helpers compare serialized XML after
 * temporarily stripping volatile data.
 */
using Obsaro.F6.IO;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;

namespace Obsaro.F6.Model {
  public class ProtectionSuiteTestPlan : TestPlanBase {
    #region Construction

    /// <summary>
    /// Binds the worksheet and battery-voltage holder to this plan's formula context and sets the
    /// defaults a new plan starts with; when loaded from XML, the serializer runs this first and
    /// then overwrites any values present in the file.
    /// </summary>
    public ProtectionSuiteTestPlan() {
      SetContext(m_oFormulaContext);
      m_oDefaultBatteryVoltage.SetFixedSymbol("DefaultPlanBatteryVoltage");
      if (SessionF6Preferences != null)
        Metadata = SessionF6Preferences.F6Metadata;
      RegulatoryCategoryCode = EBuiltinTBMCategory.Inherit.ToString();
      IncludeOrigInReports = IncludeUserInReports = true;
    }

    public override object Clone() {
      return CloneBySerialization(true);
    }

    /// <summary>
    /// Any deserialization failure is rethrown as a plain Exception carrying the original as its
    /// inner exception.
    /// </summary>
    public static ProtectionSuiteTestPlan DeserializeFromString(string sXML) {
      try {
        return XmlSerializerHelper.DeserializeFromString<ProtectionSuiteTestPlan>(sXML);
      }
      catch (Exception x) {
        throw new Exception("Unable to deserialize test plan.", x);
      }
    }

    /// <summary>
    /// Records the path the plan was read from; FullPath and RelayFolder stay null for plans that
    /// were not loaded this way.
    /// </summary>
    public static ProtectionSuiteTestPlan LoadFile(string sFullPath) {
      ProtectionSuiteTestPlan oPlan = (ProtectionSuiteTestPlan)XmlFileIO.XmlLoad(sFullPath, typeof(ProtectionSuiteTestPlan));
      oPlan.m_sFullPath = sFullPath;
      return oPlan;
    }

    /// <summary>
    /// A null cTests clears every test in the plan; otherwise only tests that are both in Tests and
    /// in cTests are cleared, so entries of cTests that are not in the plan are ignored.
    /// </summary>
    public void ClearResultsInTests(string sOperator, List<ProtectionSuiteTestBase> cTests, EClearResultsSelector eSelector) {
      foreach (ProtectionSuiteTestBase oTest in Tests) {
        if (cTests == null || cTests.Contains(oTest)) {
          oTest.ClearResults(sOperator, eSelector);
        }
      }
    }

    /// <summary>
    /// Only historized tests that currently hold an interim run are touched: bApply true commits
    /// that run, false discards it, and all other tests are left as they are.
    /// </summary>
    public void ApplyOrClearAllInterimResults(bool bApply) {
      foreach (ProtectionSuiteTestBase oTest in Tests) {
        if (oTest is HistorizedTestBase) {
          HistorizedTestBase oHistorized = (HistorizedTestBase)oTest;
          if (oHistorized.HasInterimTestRun) {
            if (bApply)
              oHistorized.ApplyInterimTestRun();
            else
              oHistorized.ClearInterimTestRun();
          }
        }
      }
    }

    public override void XmlSave(string filename) {
      XmlFileIO.XmlSave(filename, this);
    }

    public static EPSTestStepType GetTestType(TestBase oTest) {
      ProtectionSuiteTestBase oPSTest = oTest as ProtectionSuiteTestBase;
      if (oPSTest != null)
        return oPSTest.TestType;
      return EPSTestStepType.None;
    }

    /// <summary>
    /// Returns a macro only for a generic response test that is not a rate-of-change test, was not
    /// created as a response test and has a macro other than CUSTOM; every other case yields NONE.
    /// </summary>
    public static EProtestGRT GetGRTTestType(TestBase oTest) {
      if (oTest is GenericResponseTest) {
        GenericResponseTest oGRT = oTest as GenericResponseTest;
        EProtestGRT eMacro = oGRT.ProtestMacro;
        if (!(oGRT.ResponseTest is ResponseTestRateOfChange) && !oGRT.CreatedAsResponseTest && eMacro != EProtestGRT.CUSTOM)
          return eMacro;
      }
      return EProtestGRT.NONE;
    }

    /// <summary>
    /// A GRT macro other than NONE takes precedence over the step type; otherwise the step type is
    /// localized using its SHORT variant.
    /// </summary>
    public static string GetLocalizedTestType(EPSTestStepType eTestType, EProtestGRT eProtestType) {
      if (eProtestType != EProtestGRT.NONE)
        return F6Shared.Localizer.EnumString(typeof(EProtestGRT), eProtestType);
      return F6Shared.Localizer.EnumString(typeof(EPSTestStepType), eTestType, "SHORT");
    }

    public static string GetLocalizedTestType(TestBase oTest) {
      return GetLocalizedTestType(GetTestType(oTest), GetGRTTestType(oTest));
    }

    /// <summary>
    /// True for exactly four step types: state simulation, transient playback, control panel and
    /// transducer.
    /// </summary>
    public static bool IsBasicTestType(EPSTestStepType eType) {
      return eType == EPSTestStepType.StateSimulation
        || eType == EPSTestStepType.TransientPlayback
        || eType == EPSTestStepType.ControlPanel
        || eType == EPSTestStepType.Transducer;
    }

    #endregion

    #region Properties and Fields

    //
    // XML serialized
    //

    private int m_iUserTestInterval_mo = 12;
    [XmlAttribute("test-interval-months")]
    public int UserTestInterval_mo {
      get { return m_iUserTestInterval_mo; }
      set { m_iUserTestInterval_mo = value; }
    }

    /// <summary>
    /// Written from the newest test run on save. The setter discards the value, so on load the date
    /// is always recomputed from the tests and the attribute is never read back.
    /// </summary>
    [XmlAttribute("last-run-date")]
    public string XML_LastRunDateString {
      get { return DateHelper.DateToXMLString(LastRunDate_utc); }
      set { }
    }

    [XmlAttribute("regulatory-category-code")]
    [DefaultValue("")]
    public string RegulatoryCategoryCode {
      get { return m_sRegulatoryCategoryCode; }
      set { m_sRegulatoryCategoryCode = value; }
    }

    [XmlAttribute("settings-group-index")]
    public int SettingsGroupIndex {
      get;
      set;
    }

    /// <summary>
    /// One-based view of the zero-based SettingsGroupIndex: index 0 reads as number 1, and setting
    /// number 3 stores index 2.
    /// </summary>
    [XmlIgnore]
    public int SettingsGroupNumber {
      get { return 1 + SettingsGroupIndex; }
      set { SettingsGroupIndex = value - 1; }
    }

    [XmlAttribute("workorder-number")]
    [DefaultValue("")]
    public string WorkOrderNumber {
      get { return m_sWorkOrderNumber; }
      set { m_sWorkOrderNumber = value; }
    }

    [XmlAttribute("comments")]
    public string Comments {
      get;
      set;
    }

    //
    // volatile properties
    //

    public NotesHolder OriginatorNotes {
      get;
    } = new NotesHolder();

    public NotesHolder UserNotes {
      get;
    } = new NotesHolder();

    private string m_sRegulatoryCategoryCode;

    private string m_sGeneratedBy;

    /// <summary>
    /// On save this always writes LibraryVersion, while on load the file's value is kept in
    /// m_sGeneratedBy. After a load, GeneratedBy therefore reports the build that wrote the file,
    /// not the running one.
    /// </summary>
    [XmlAttribute("generated-by-build")]
    public string XML_GeneratedBy {
      get { return LibraryVersion; }
      set { m_sGeneratedBy = value; }
    }

    [XmlIgnore]
    public string GeneratedBy {
      get { return m_sGeneratedBy; }
    }

    [XmlAttribute("protection-web-version")]
    public string PSWebVersion {      
      get;
      set;
    }

    [XmlIgnore]
    public F6Metadata Metadata {
      get;
      set;
    }

    /// <summary>
    /// Picks the test with the newest TimestampLastRun_utc. The comparison is strict, so among
    /// equal timestamps the first test wins, and a test whose timestamp is DateTime.MinValue is
    /// never picked. Returns null for an empty plan or one with no runs. Every item in Tests must
    /// be a ProtectionSuiteTestBase or the loop cast throws.
    /// </summary>
    [XmlIgnore]
    public TestBase LatestTest {
      get {
        DateTime latest = DateTime.MinValue;
        TestBase oLatestTest = null;
        foreach (ProtectionSuiteTestBase oTest in Tests) {
          if (oTest.TimestampLastRun_utc > latest) {
            latest = oTest.TimestampLastRun_utc;
            oLatestTest = oTest;
          }
        }
        return oLatestTest;
      }
    }

    /// <summary>
    /// Falls back to DateTime.MinValue when LatestTest is null.
    /// </summary>
    [XmlIgnore]    
    public DateTime LastRunDate_utc {
      get {
        TestBase oLatest = LatestTest;
        if (oLatest != null) {
          return oLatest.TimestampLastRun_utc;
        } else {
          return DateTime.MinValue;
        }
      }
    }

    /// <summary>
    /// Earliest last-run time among regulatory-required tests, which is when the oldest required
    /// result was produced; with no required tests it stays DateTime.MaxValue.
    /// </summary>
    [XmlIgnore]
    public DateTime LastComplianceSessionDate_utc {
      get {
        DateTime dtEarliest = DateTime.MaxValue;
        foreach (ProtectionSuiteTestBase oTest in Tests) {
          if (oTest.RegulatoryRequired) {
            DateTime dt = oTest.TimestampLastRun_utc;
            if (dt < dtEarliest)
              dtEarliest = dt;
          }
        }
        return dtEarliest;
      }
    }

    /// <summary>
    /// Folds the statuses of required tests run at or after the session date with
    /// TestRun.MoreSevere, starting from Unknown, so a plan with no required tests reports Unknown.
    /// </summary>
    [XmlIgnore]
    public EPassFail LastComplianceSessionStatus {
      get {
        DateTime dt = LastComplianceSessionDate_utc;
        EPassFail eStatus = EPassFail.Unknown;
        foreach (ProtectionSuiteTestBase oTest in Tests) {
          if (oTest.RegulatoryRequired) {
            DateTime dt2 = oTest.TimestampLastRun_utc;
            if (dt2 >= dt)
              eStatus = TestRun.MoreSevere(eStatus, oTest.TestStatus);
          }
        }
        return eStatus;
      }
    }

    [XmlIgnore]
    public int ComplianceRequiredTestCount {
      get {
        int iCount = 0;
        foreach (ProtectionSuiteTestBase oTest in Tests) {
          if (oTest.RegulatoryRequired)
            iCount++;
        }
        return iCount;
      }
    }

    /// <summary>
    /// Earliest last-passed time among tests that are both relevant to compliance and
    /// regulatory-required. One such test that has never passed pulls this down to its timestamp.
    /// With no qualifying tests the result is DateTime.MaxValue.
    /// </summary>
    [XmlIgnore]
    public DateTime ComplianceDate_utc {
      get {
        DateTime dtEarliest = DateTime.MaxValue;
        foreach (TestBase oTest in Tests) {
          if (oTest.IsRelevantToCompliance && oTest.RegulatoryRequired) {
            DateTime dt = oTest.TimestampLastPassed_utc;
            if (dt < dtEarliest) 
              dtEarliest = dt;
          }
        }
        return dtEarliest;
      }
    }

    [XmlIgnore]
    public string LastRunBy {
      get {
        TestBase oLatest = LatestTest;
        if (oLatest != null)
          return oLatest.LastRunBy;
        return string.Empty;
      }
    }

    /// <summary>
    /// Combines the relay's overall category with this plan's own category code through Metadata,
    /// then asks Metadata for the retest interval, passing the user interval as the second
    /// argument. Requires Metadata and Relay to be set.
    /// </summary>
    [XmlIgnore]
    public int ComplianceTestInterval_mo {
      get {
        string sCategoryCode = Metadata.GetEffectiveRegulatoryCategoryCode(this.Relay.OverallRegulatoryCategoryCode, this.m_sRegulatoryCategoryCode);
        return Metadata.GetComplianceRetestInterval(sCategoryCode, m_iUserTestInterval_mo);
      }
    }

    /// <summary>
    /// Next due date derived through Metadata from ComplianceDate_utc and
    /// ComplianceTestInterval_mo, so it moves whenever a qualifying test passes or the category
    /// changes.
    /// </summary>
    [XmlIgnore]
    public DateTime TestDue_utc {
      get {
        return Metadata.GetNextTestDate(ComplianceDate_utc, ComplianceTestInterval_mo);
      }
    }

    //
    // Session level test plan status serialized
    //
    [XmlAttribute("test-plan-status")]
    public EPassFail TestPlanStatus {
      get {
        EPassFail eStatus = EPassFail.Unknown;
        foreach (ProtectionSuiteTestBase oStep in Tests) {
          if (oStep.EffectivelyEnabled)
            eStatus = TestRun.MoreSevere(eStatus, oStep.TestStatus);
        }
        return eStatus;
      }
      set { }
    }

    /// <summary>
    /// Reads a legacy attribute. The getter always returns 0, which matches DefaultValue, so the
    /// attribute is not written again. The setter clamps negative values to 0 and stores the result
    /// in the formula-backed holder.
    /// </summary>
    [XmlAttribute("battery-voltage")]
    [DefaultValue(0.0)]
    [Obsolete("use DefaultPlanBatteryVoltage", true)]
    public double DefaultBatteryVoltage_OBS {
      get { return 0.0; }
      set { m_oDefaultBatteryVoltage.CurrentValue = value < 0 ? 0 : value; }
    }

    FormulaHolder<double> m_oDefaultBatteryVoltage = new FormulaHolder<double>();
    /// <summary>
    /// The setter copies into the existing holder rather than replacing it, so the fixed symbol and
    /// formula context set in the constructor stay attached.
    /// </summary>
    [XmlElement("plan-battery-voltage")]
    public FormulaHolder<double> DefaultBatteryVoltage {
      get { return m_oDefaultBatteryVoltage; }
      set { m_oDefaultBatteryVoltage.CopyFrom(value); }
    }

    [XmlIgnore]
    public double DefaultBatteryVoltageValue {
      get { return m_oDefaultBatteryVoltage.CurrentValue; }
    }

    /// <summary>
    /// Each XML element name maps to one concrete step class. A step type without an entry here
    /// cannot be saved in or loaded from a plan. The property has no setter, so loaded steps are
    /// added to the base list.
    /// </summary>
    [XmlElement("extern-test", typeof(ExternStep))]
    [XmlElement("battery-control", typeof(BatteryStep))]
    [XmlElement("notebook", typeof(DocumentsStep))]
    [XmlElement("data-entry-step", typeof(DataEntryStep))]
    [XmlElement("record-only-step", typeof(RecordOnlyStep))]
    [XmlElement("generic-response-test", typeof(GenericResponseTest))]
    [XmlElement("state-simulation-test", typeof(StateSimulationTest))]
    [XmlElement("transient-playback-test", typeof(TransientPlaybackTest))]
    [XmlElement("control-panel-step", typeof(ControlPanelStep))]
    [XmlElement("transducer-test", typeof(TransducerTestBase))]
    [XmlElement("analog-transducer-test", typeof(TransducerTestAnalog))]
    [XmlElement("digital-transducer-test", typeof(TransducerTestDigital))]
    [XmlElement("pmu-calibration-test", typeof(PmuCalibrationTest))]
    [XmlElement("pmu-steadystate-basic-test", typeof(PmuRangeTestBase))]
    [XmlElement("pmu-steadystate-phase-test", typeof(PmuSmoothPhase))]
    [XmlElement("pmu-steadystate-oob-test", typeof(PmuOutOfBand))]
    [XmlElement("pmu-harmoic-distortion-test", typeof(PmuHarmonicDistortion))]
    [XmlElement("pmu-phase-amplitude-modulation-test", typeof(PmuPhaseAmpModulation))]
    [XmlElement("pmu-phase-only-modulation-test", typeof(PmuPhaseOnlyModulation))]
    [XmlElement("pmu-amplitude-only-modulation-test", typeof(PmuAmpOnlyModulation))]
    [XmlElement("pmu-system-frequency-ramp-test", typeof(PmuSystemFrequencyRamp))]
    [XmlElement("pmu-dynamic-step-test", typeof(PmuDynamicStep))]
    [XmlElement("pt-ct-phasing-test", typeof(PTCTPhasingTest))]
    [XmlElement("pt-ct-wiring-test", typeof(PTCTWiringTest))]
    [XmlElement("pt-ct-load-test", typeof(PTCTLoadTest))]    
    [XmlElement("power-model-transient-test", typeof(PowerModelPlaybackTest))]
    [XmlElement("spreadsheet-step", typeof(SpreadsheetStep))]
    [XmlElement("station-battery-test", typeof(StationBatteryTest))]
    [XmlElement("current-characteristic-test", typeof(F6tCurrentCharTest))]
    [XmlElement("differential-characteristic-test", typeof(F6tDifferentialCharTest))]
    [XmlElement("differential-time-test", typeof(F6tDifferentialTimeTest))]
    [XmlElement("impedance-characteristic-test", typeof(F6tImpedanceCharTest))]
    [XmlElement("impedance-time-test", typeof(F6tImpedanceTimeTest))]
    [XmlElement("impedance-mta-test", typeof(F6tImpedanceMTATest))]
    [XmlElement("frequency-characteristic-test", typeof(F6tFreqCharTest))]
    [XmlElement("voltage-characteristic-test", typeof(F6tVoltageCharTest))]
    [XmlElement("vperhz-characteristic-test", typeof(F6tVperHzCharTest))]
    [XmlElement("directional-test", typeof(F6tDirectionalTest))]
    [XmlElement("classical-power-swing-test", typeof(F6tClassicSwingTest))]
    [XmlElement("user-specifed-power-swing-test", typeof(F6tUserSwingTest))]
    [XmlElement("pdf-step", typeof(PdfStep))]
    [XmlElement("harmonics-test", typeof(HarmonicsTest))]    
    public List<TestBase> Tests {
      get { return base.Tests; }
    }

    private Worksheet m_oWorksheet = new Worksheet();
    [XmlArray("worksheet")]
    [XmlArrayItem("entry")]
    public Worksheet Worksheet {
      get { return m_oWorksheet; }
    }

    ChangeInfo m_oChangeInfo = new ChangeInfo();
    [XmlElement("change-info")]
    public ChangeInfo ChangeInfo {
      get { return m_oChangeInfo; }
      set { m_oChangeInfo = value; }
    }

    /// <summary>
    /// This and the next three legacy elements load into the local binding fields through
    /// EventBinding.CopyTo. The getters return null, so these elements are not written again. The
    /// bindings are then saved through the plan proxy.
    /// </summary>
    [XmlElement("on-plan-opening-action")]
    public EventBinding PlanOpenedBinding_OBS {
      get { return null; }
      set {
        m_oPlanOpenedBinding = EventBinding.CopyTo(m_oPlanOpenedBinding, value);
      }
    }

    [XmlElement("on-plan-closing-action")]
    public EventBinding PlanClosedBinding_OBS {
      get { return null; }
      set {
        m_oPlanClosedBinding = EventBinding.CopyTo(m_oPlanClosedBinding, value);
      }
    }

    [XmlElement("on-autorun-start-action")]
    public EventBinding AutorunStartBinding_OBS {
      get { return null; }
      set {
        m_oAutorunStartBinding = EventBinding.CopyTo(m_oAutorunStartBinding, value);
      }
    }

    [XmlElement("on-autorun-done-action")]
    public EventBinding AutorunDoneBinding_OBS {
      get { return null; }
      set {
        m_oAutorunDoneBinding = EventBinding.CopyTo(m_oAutorunDoneBinding, value);
      }
    }

    /// <summary>
    /// Hold bindings only until MakePlanProxy hands them to the plan proxy and sets these fields to
    /// null. After that the proxy owns them and the public binding properties read through
    /// GetProxy.
    /// </summary>
    EventBinding m_oPlanOpenedBinding = new EventBinding(EEventBinding.OpenedPlan);
    EventBinding m_oPlanClosedBinding = new EventBinding(EEventBinding.ClosedPlan);
    EventBinding m_oAutorunStartBinding = new EventBinding(EEventBinding.AutorunStart);
    EventBinding m_oAutorunDoneBinding = new EventBinding(EEventBinding.AutorunDone);

    /// <summary>
    /// Returns the binding held by the plan proxy. GetProxy returns null when there is no relay or
    /// the plan is unknown to it, and this getter then throws.
    /// </summary>
    [XmlIgnore]
    public EventBinding PlanOpenedBinding {
      get { return GetProxy().PlanOpenedBinding; }
    }

    [XmlIgnore]
    public EventBinding PlanClosedBinding {
      get { return GetProxy().PlanClosedBinding; }
    }

    [XmlIgnore]
    public EventBinding AutorunStartBinding {
      get { return GetProxy().AutorunStartBinding; }
    }

    [XmlIgnore]
    public EventBinding AutorunDoneBinding {
      get { return GetProxy().AutorunDoneBinding; }
    }

    /// <summary>
    /// Whether the plan is enabled, kept on its proxy in the relay.
    /// </summary>
    [XmlIgnore]
    public FormulaHolder<bool> Enabled {
      get { return GetProxy().Enabled; }
    }

    /// <summary>
    /// Besides renaming the plan, copies the new label to this plan's existing proxy in the relay,
    /// when there is one, so the plan and its proxy keep the same label.
    /// </summary>
    [XmlAttribute("label")]
    public override string Label {
      get {
        return base.Label;
      }
      set {
        base.Label = value;
        if (m_oRelay != null && m_oRelay.TestPlanProxies != null) {
          int ndx = m_oRelay.IOHelper.TestPlanIndexOf(this);
          if (ndx >= 0 && m_oRelay.TestPlanProxies[ndx] != null) {
            m_oRelay.TestPlanProxies[ndx].Label = value;
          }
        }
      }
    }

    string m_sWorkOrderNumber = string.Empty;

    /// <summary>
    /// The XML_ notes properties below expose the RTF, PDF and DOCX content of the two NotesHolder
    /// instances to the serializer. The holders themselves are get-only and created once with the
    /// plan.
    /// </summary>
    [XmlElement("originator-notes")]
    public string XML_OriginatorNotesRTF {
      get { return OriginatorNotes.RTFNotes; }
      set { OriginatorNotes.RTFNotes = value; }
    }

    [XmlElement("user-notes")]
    public string XML_UserNotesRTF {
      get { return UserNotes.RTFNotes; }
      set { UserNotes.RTFNotes = value; }
    }

    [XmlElement("originator-notes-pdf")]
    public byte[] XML_OriginatorNotesPDF {
      get { return OriginatorNotes.PDFNotes; }
      set { OriginatorNotes.PDFNotes = value; }
    }

    [XmlElement("user-notes-pdf")]
    public byte[] XML_UserNotesPDF {
      get { return UserNotes.PDFNotes; }
      set { UserNotes.PDFNotes = value; }
    }

    [XmlElement("originator-notes-docx")]
    public byte[] XML_OriginatorNotesDocx {
      get { return OriginatorNotes.DocxNotes; }
      set { OriginatorNotes.DocxNotes = value; }
    }

    [XmlElement("user-notes-docx")]
    public byte[] XML_UserNotesDocx {
      get { return UserNotes.DocxNotes; }
      set { UserNotes.DocxNotes = value; }
    }
    
    [XmlAttribute("include-orig-notes-in-report")]
    public bool IncludeOrigInReports {
      get;
      set;
    }

    [XmlAttribute("include-user-notes-in-report")]
    public bool IncludeUserInReports {
      get;
      set;
    }

    //
    // volatile properties
    //

    Relay m_oRelay;
    /// <summary>
    /// The order matters. Linking the formula context first lets test formulas resolve relay
    /// symbols during OnRelayHookup, and proxies are fixed up only once tests are hooked. Assigning
    /// null detaches nothing; it only clears the field.
    /// </summary>
    [XmlIgnore]
    public Relay Relay {
      get { return m_oRelay; }
      set {
        m_oRelay = value;
        if (value != null) {
          m_oFormulaContext.SetParentContext(value.FormulaContext);
          foreach (ProtectionSuiteTestBase oTest in Tests) {
            oTest.OnRelayHookup(m_oRelay);
          }
          FixupTestProxies();
        }
      }
    }

    FormulaContext m_oFormulaContext = new FormulaContext(SR.FormulaContextName_TestPlan);
    [XmlIgnore]
    public FormulaContext FormulaContext {
      get { return m_oFormulaContext; }
    }

    string m_sFullPath;
    [XmlIgnore]
    public string FullPath {
      get { return m_sFullPath; }
    }

    /// <summary>
    /// Folder of the file the plan was loaded from; null when FullPath was never set.
    /// </summary>
    [XmlIgnore]
    public string RelayFolder {
      get {
        if (m_sFullPath != null)
          return Path.GetDirectoryName(m_sFullPath);
        return null;
      }
    }

    /// <summary>
    /// Stops at the first test holding an interim run, whereas InterimTestRunsCount below walks
    /// every test.
    /// </summary>
    [XmlIgnore]
    public bool HasInterimTestRuns {
      get {
        foreach (ProtectionSuiteTestBase oTest in Tests)
          if (oTest.HasInterimTestRun)
            return true;
        return false;
      }
    }

    [XmlIgnore]
    public int InterimTestRunsCount {
      get {
        int iCount = 0;
        foreach (ProtectionSuiteTestBase oTest in Tests)
          if (oTest.HasInterimTestRun)
            iCount++;
        return iCount;
      }
    }
    public bool HasAnySatSyncTests { get {
        foreach (ProtectionSuiteTestBase oStep in Tests)
          if (oStep is SatelliteSyncTestBase)
            return true;
        return false;
      } }

    public int SatSyncTestsCount { get {
        int iCount = 0;
        foreach (ProtectionSuiteTestBase oStep in Tests)
          if (oStep is SatelliteSyncTestBase)
            iCount++;
        return iCount;
      } }

    #endregion

    #region More User Action Related

    DateTime m_dtUserNextTestDate_utc = DateTime.MinValue;

    public void ResetNextTestDueDate() {
      m_dtUserNextTestDate_utc = DateTime.MinValue;
    }

    /// <summary>
    /// Counts errors through the plan's formula context, whereas FormulaErrorCountOnlyTests sums
    /// the per-test counts.
    /// </summary>
    public Int32 FormulaErrorCount {
      get {
        return m_oFormulaContext.CountFormulaErrors();
      }
    }

    public Int32 FormulaErrorCountOnlyTests {
      get {
        int iCount = 0;
        foreach (ProtectionSuiteTestBase oTest in Tests) {
          iCount += oTest.FormulaErrorCount;
        }
        return iCount;
      }
    }

    /// <summary>
    /// Creates a fresh proxy that starts with the test's current label; InsertNewTest overwrites
    /// that label with the final unique one.
    /// </summary>
    public void AddNewTest(ProtectionSuiteTestBase oTest) {
      AddNewTest(oTest, new TestProxy() { Label = oTest.Label });
    }

    public void AddNewTest(ProtectionSuiteTestBase oTest, TestProxy oTestProxy) {
      InsertNewTest(oTest, oTestProxy, Tests.Count);
    }

    public void InsertNewTest(ProtectionSuiteTestBase oTest, Int32 ixPosition) {
      InsertNewTest(oTest, new TestProxy(), ixPosition);
    }

    /// <summary>
    /// Negative positions count from the end. With 3 tests, -1 becomes 3 (append) and -2 becomes 2
    /// (before the last). The test label is replaced by UniqueNewTestName when empty, otherwise by
    /// UniqueNameTestCopy. The proxy receives that final label so position-and-label checks match.
    /// GetProxy is called before the insert, because building a plan proxy creates proxies from the
    /// current Tests. Called after the insert, it would already include the new test, and the
    /// explicit proxy insert would duplicate it. Without a relay, no proxy is inserted.
    /// </summary>
    public void InsertNewTest(ProtectionSuiteTestBase oTest, TestProxy oTestProxy, Int32 ixPosition) {
      oTest.ParentPlan = this;
      if (string.IsNullOrEmpty(oTest.Label)) {
        oTest.Label = UniqueNewTestName(oTest, this);
      } else {
        oTest.Label = UniqueNameTestCopy(oTest.Label);
      }
      oTestProxy.Label = oTest.Label;
      if (ixPosition < 0)
        ixPosition += Tests.Count + 1;
      TestPlanProxy oPlanProxy = GetProxy();
      Tests.Insert(ixPosition, oTest);
      oTest.OnRelayHookup(this.Relay);

      if (oPlanProxy != null) {
        oPlanProxy.TestProxies.Insert(ixPosition, oTestProxy);
        oTestProxy.ParentProxy = oPlanProxy;
      }
    }

    /// <summary>
    /// The proxy is removed first, looked up through the test itself. The test's conditions and
    /// formula parent link are then cut so it no longer resolves plan symbols, and only then is it
    /// taken out of Tests. Requires a relay-backed plan proxy.
    /// </summary>
    public void RemoveTest(TestBase oTest) {
      GetProxy().TestProxies.Remove(((ProtectionSuiteTestBase)oTest).GetProxy());
      oTest.RemoveAllTestConditions();
      oTest.FormulaContext.SetParentContext((FormulaContext)null);
      Tests.Remove(oTest);
    }

    /// <summary>
    /// ixTarget indexes the list after the removal. The selected test is tracked by object, not by
    /// index. For example, with [A,B,C] and B selected, moving 0 to 2 gives [B,C,A] and the
    /// selection index becomes 0. The proxy list is moved in the same way to stay aligned.
    /// </summary>
    public void MoveTestAtTo(int ixSource, int ixTarget) {
      if (ixSource != ixTarget) {
        TestBase oActiveTest = Test;
        TestBase oTest = Tests[ixSource];
        TestPlanProxy oPlanProxy = GetProxy();
        TestProxy oProxy = ((ProtectionSuiteTestBase)oTest).GetProxy();
        oPlanProxy.TestProxies.Remove(oProxy);
        Tests.RemoveAt(ixSource);
        Tests.Insert(ixTarget, oTest);
        SelectedTestIndex = Tests.IndexOf(oActiveTest);
        oPlanProxy.TestProxies.Insert(ixTarget, oProxy);
      }
    }

    /// <summary>
    /// Compares plan-level settings only. The web version, tests and change info are cleared on
    /// both plans, each plan is serialized to XML, the strings are compared, and the stripped
    /// values are put back. The tests are restored to their original order from the saved copies.
    /// </summary>
    public bool EqualParameters(ProtectionSuiteTestPlan other) {
      string thisWebVer = this.PSWebVersion;
      string otherWebVer = other.PSWebVersion;
      List<TestBase> myTests = new List<TestBase>(this.Tests);
      List<TestBase> otherTests = new List<TestBase>(other.Tests);

      ChangeInfo myChgInfo = this.ChangeInfo.Copy();
      ChangeInfo otherChgInfo = other.ChangeInfo.Copy();

      PSWebVersion = null;
      other.PSWebVersion = null;
      this.Tests.Clear();
      other.Tests.Clear();

      this.ChangeInfo.EmptyData();
      other.ChangeInfo.EmptyData();

      bool bCool;
      bCool = (XmlSerializerHelper.SerializeToString(this) == XmlSerializerHelper.SerializeToString(other));
      PSWebVersion = thisWebVer;
      other.PSWebVersion = otherWebVer;
      this.Tests.AddRange(myTests);
      other.Tests.AddRange(otherTests);

      this.ChangeInfo = myChgInfo;
      other.ChangeInfo = otherChgInfo;
      return bCool;
    }

    /// <summary>
    /// Tests must match in count and Id position by position. Each pair is then compared as XML
    /// with run history and change info removed, and both are restored before any early false
    /// return.
    /// </summary>
    public bool EqualTestParameters(ProtectionSuiteTestPlan other) {
      int iCount = Tests.Count;
      if (iCount != other.Tests.Count)
        return false;
      for (int i = 0; i < iCount; i++) {
        TestBase myTest = Tests[i];
        TestBase otherTest = other.Tests[i];
        if (myTest.Id != otherTest.Id)
          return false;


        List<TestRun> myActiveHistory = null;
        if (myTest.TestRunHistory != null) {
          myActiveHistory = new List<TestRun>(myTest.TestRunHistory);
          myTest.TestRunHistory.Clear();
        }

        List<TestRun> otherActiveHistory = null;
        if (otherTest.TestRunHistory != null) {
          otherActiveHistory = new List<TestRun>(otherTest.TestRunHistory);
          otherTest.TestRunHistory.Clear();
        }



        // The copies taken here are assigned back after the comparison, replacing the emptied
        // change-info objects.
        ChangeInfo myChg = myTest.ChangeInfo.Copy();
        ChangeInfo otherChg = otherTest.ChangeInfo.Copy();
        myTest.ChangeInfo.EmptyData();
        otherTest.ChangeInfo.EmptyData();

        bool bCool = XmlSerializerHelper.SerializeToString(myTest) == XmlSerializerHelper.SerializeToString(otherTest);

        if (myActiveHistory != null)
          myTest.TestRunHistory.AddRange(myActiveHistory);
        if (otherActiveHistory != null)
          otherTest.TestRunHistory.AddRange(otherActiveHistory);
        
        myTest.ChangeInfo = myChg;
        otherTest.ChangeInfo = otherChg;
        if (!bCool)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Attaches the worksheet and default battery-voltage holder to the given context, so their
    /// formulas evaluate within this plan.
    /// </summary>
    private void SetContext(FormulaContext oContext) {
      FormulaContextSupport.SetContexts(oContext, m_oWorksheet, m_oDefaultBatteryVoltage);
    }

    /// <summary>
    /// Builds the relay's proxy collection lazily, with one null slot per test plan descriptor,
    /// then fills this plan's slot with MakePlanProxy on first use. Returns null without a relay or
    /// when IOHelper does not list this plan. An empty collection is rebuilt the same way as a
    /// missing one.
    /// </summary>
    public TestPlanProxy GetProxy() {
      if (m_oRelay == null)
        return null;
      if (m_oRelay.TestPlanProxies == null || m_oRelay.TestPlanProxies.Count == 0) {
        m_oRelay.TestPlanProxies = new FormulaOwnerCollection<TestPlanProxy>();
        m_oRelay.TestPlanProxies.SetContext(m_oRelay.FormulaContext);
        foreach (TestPlanDescriptor oDesc in m_oRelay.IOHelper.GetTestPlanDescriptors()) {
          m_oRelay.TestPlanProxies.Add(null);
        }
      }
      int ndx = m_oRelay.IOHelper.TestPlanIndexOf(this);
      if (ndx < 0)
        return null;
      TestPlanProxy oPlanProxy = m_oRelay.TestPlanProxies[ndx];
      if (oPlanProxy != null)
        return oPlanProxy;
      oPlanProxy = MakePlanProxy();
      m_oRelay.TestPlanProxies[ndx] = oPlanProxy;
      return oPlanProxy;
    }

    /// <summary>
    /// Creates one test proxy per test in Tests order and moves ownership of the four event
    /// bindings to the new proxy. The plan's fields are set to null, so a second call would pass
    /// null bindings. A new plan proxy starts enabled.
    /// </summary>
    internal TestPlanProxy MakePlanProxy() {
      TestPlanProxy oPlanProxy = new TestPlanProxy() { Label = Label };
      foreach (ProtectionSuiteTestBase oTest in Tests) {
        TestProxy oTestProxy = oTest.MakeTestProxy();
        oTestProxy.ParentProxy = oPlanProxy;
        oPlanProxy.TestProxies.Add(oTestProxy);
      }
      oPlanProxy.PlanOpenedBinding = m_oPlanOpenedBinding;
      oPlanProxy.PlanClosedBinding = m_oPlanClosedBinding;
      oPlanProxy.AutorunStartBinding = m_oAutorunStartBinding;
      oPlanProxy.AutorunDoneBinding = m_oAutorunDoneBinding;
      m_oPlanOpenedBinding = null;
      m_oPlanClosedBinding = null;
      m_oAutorunStartBinding = null;
      m_oAutorunDoneBinding = null;

      oPlanProxy.Enabled.CurrentValue = true;
      return oPlanProxy;
    }

    /// <summary>
    /// Requires Relay to be set. When this plan's proxy exists but is out of step with Tests, the
    /// proxy list is rebuilt in test order. The rebuild reuses existing proxies matched by label
    /// and creates proxies for tests that have no match. Proxies whose labels match no test are
    /// dropped. When two proxies share a label, the later one is the one kept.
    /// </summary>
    public void FixupTestProxies() {
      int ndxInIOHelper = m_oRelay.IOHelper.TestPlanIndexOf(this);
      if (ndxInIOHelper < 0 || m_oRelay.TestPlanProxies == null || ndxInIOHelper >= m_oRelay.TestPlanProxies.Count)
        return;
      TestPlanProxy oPlanProxy = m_oRelay.TestPlanProxies[ndxInIOHelper];
      if (oPlanProxy != null && !IsTestProxiesOK(oPlanProxy)) {
        Dictionary<string, TestProxy> oLookup = new Dictionary<string, TestProxy>();
        foreach (TestProxy oProxy in oPlanProxy.TestProxies) {
          oLookup[oProxy.Label] = oProxy;
        }
        oPlanProxy.TestProxies.Clear();
        for (int i = 0; i < Tests.Count; i++) {
          ProtectionSuiteTestBase oTest = (ProtectionSuiteTestBase)Tests[i];
          string sLabel = oTest.Label;
          TestProxy oProxy = oLookup.ContainsKey(sLabel) ? oLookup[sLabel] : oTest.MakeTestProxy();
          oPlanProxy.TestProxies.Add(oProxy);
        }
      }
    }

    /// <summary>
    /// In step means same count and the same label at every index; order matters, so the same
    /// labels in a different order fail.
    /// </summary>
    private bool IsTestProxiesOK(TestPlanProxy oPlanProxy) {
      if (oPlanProxy.TestProxies.Count == Tests.Count) {
        for (int i = 0; i < Tests.Count; i++) {
          if (oPlanProxy.TestProxies[i].Label != Tests[i].Label)
            return false;
        }
        return true;
      } else {
        return false;
      }
    }
    #endregion
  }
}
