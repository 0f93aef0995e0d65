namespace Obsaro.PSLib.LocalizedStrings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class SR {
        
        
        public static string NameplatePanel_Company {
            get {
                return Keys_SR.GetString("NameplatePanel_Company");
            }
        }
        
        public static string NameplatePanel_CustomData {
            get {
                return Keys_SR.GetString("NameplatePanel_CustomData");
            }
        }
        
        public static string NameplatePanel_Description {
            get {
                return Keys_SR.GetString("NameplatePanel_Description");
            }
        }
        
        public static string NameplatePanel_Division {
            get {
                return Keys_SR.GetString("NameplatePanel_Division");
            }
        }
        
        public static string NameplatePanel_DUT_Device {
            get {
                return Keys_SR.GetString("NameplatePanel_DUT_Device");
            }
        }
        
        public static string NameplatePanel_DUT_Plus {
            get {
                return Keys_SR.GetString("NameplatePanel_DUT_Plus");
            }
        }
        
        public static string NameplatePanel_DUT_PMU {
            get {
                return Keys_SR.GetString("NameplatePanel_DUT_PMU");
            }
        }
        
        public static string NameplatePanel_DUT_Relay {
            get {
                return Keys_SR.GetString("NameplatePanel_DUT_Relay");
            }
        }
        
        public static string NameplatePanel_DUT_Transducer {
            get {
                return Keys_SR.GetString("NameplatePanel_DUT_Transducer");
            }
        }
        
        public static string NameplatePanel_DUT_With {
            get {
                return Keys_SR.GetString("NameplatePanel_DUT_With");
            }
        }
        
        public static string NameplatePanel_Function {
            get {
                return Keys_SR.GetString("NameplatePanel_Function");
            }
        }
        
        public static string NameplatePanel_FWDate {
            get {
                return Keys_SR.GetString("NameplatePanel_FWDate");
            }
        }
        
        public static string NameplatePanel_FWVer {
            get {
                return Keys_SR.GetString("NameplatePanel_FWVer");
            }
        }
        
        public static string NameplatePanel_InService {
            get {
                return Keys_SR.GetString("NameplatePanel_InService");
            }
        }
        
        public static string NameplatePanel_Location {
            get {
                return Keys_SR.GetString("NameplatePanel_Location");
            }
        }
        
        public static string NameplatePanel_Mfg {
            get {
                return Keys_SR.GetString("NameplatePanel_Mfg");
            }
        }
        
        public static string NameplatePanel_Model {
            get {
                return Keys_SR.GetString("NameplatePanel_Model");
            }
        }
        
        public static string NameplatePanel_Name {
            get {
                return Keys_SR.GetString("NameplatePanel_Name");
            }
        }
        
        public static string NameplatePanel_Protected {
            get {
                return Keys_SR.GetString("NameplatePanel_Protected");
            }
        }
        
        public static string NameplatePanel_Relay {
            get {
                return Keys_SR.GetString("NameplatePanel_Relay");
            }
        }
        
        public static string NameplatePanel_SN {
            get {
                return Keys_SR.GetString("NameplatePanel_SN");
            }
        }
        
        public static string NameplatePanel_SpecID {
            get {
                return Keys_SR.GetString("NameplatePanel_SpecID");
            }
        }
        
        public static string NameplatePanel_Station {
            get {
                return Keys_SR.GetString("NameplatePanel_Station");
            }
        }
        
        public static string NameplatePanel_TransBurdenCurrent {
            get {
                return Keys_SR.GetString("NameplatePanel_TransBurdenCurrent");
            }
        }
        
        public static string NameplatePanel_TransBurdenVoltage {
            get {
                return Keys_SR.GetString("NameplatePanel_TransBurdenVoltage");
            }
        }
        
        public static string NameplatePanel_TransTitle {
            get {
                return Keys_SR.GetString("NameplatePanel_TransTitle");
            }
        }
        
        public static string NextState {
            get {
                return Keys_SR.GetString("NextState");
            }
        }
        
        public static string Notes_IncludeInReports {
            get {
                return Keys_SR.GetString("Notes_IncludeInReports");
            }
        }
        
        public static string Notes_OriginatorNotes {
            get {
                return Keys_SR.GetString("Notes_OriginatorNotes");
            }
        }
        
        public static string Notes_UserNotes {
            get {
                return Keys_SR.GetString("Notes_UserNotes");
            }
        }
        
        public static string NotifyConflictDlg_lbl {
            get {
                return Keys_SR.GetString("NotifyConflictDlg_lbl");
            }
        }
        
        public static string NotifyConflictDlg_Title {
            get {
                return Keys_SR.GetString("NotifyConflictDlg_Title");
            }
        }
        
        public static string OutputPhasorsDlg_Fetch_TT {
            get {
                return Keys_SR.GetString("OutputPhasorsDlg_Fetch_TT");
            }
        }
        
        public static string OverviewReport_AssetTag {
            get {
                return Keys_SR.GetString("OverviewReport_AssetTag");
            }
        }
        
        public static string OverviewReport_Circuit {
            get {
                return Keys_SR.GetString("OverviewReport_Circuit");
            }
        }
        
        public static string OverviewReport_Company {
            get {
                return Keys_SR.GetString("OverviewReport_Company");
            }
        }
        
        public static string OverviewReport_Date {
            get {
                return Keys_SR.GetString("OverviewReport_Date");
            }
        }
        
        public static string OverviewReport_Description {
            get {
                return Keys_SR.GetString("OverviewReport_Description");
            }
        }
        
        public static string OverviewReport_Div {
            get {
                return Keys_SR.GetString("OverviewReport_Div");
            }
        }
        
        public static string OverviewReport_Function {
            get {
                return Keys_SR.GetString("OverviewReport_Function");
            }
        }
        
        public static string OverviewReport_LastPass {
            get {
                return Keys_SR.GetString("OverviewReport_LastPass");
            }
        }
        
        public static string OverviewReport_LastRun {
            get {
                return Keys_SR.GetString("OverviewReport_LastRun");
            }
        }
        
        public static string OverviewReport_Location {
            get {
                return Keys_SR.GetString("OverviewReport_Location");
            }
        }
        
        public static string OverviewReport_Mfr {
            get {
                return Keys_SR.GetString("OverviewReport_Mfr");
            }
        }
        
        public static string OverviewReport_Model {
            get {
                return Keys_SR.GetString("OverviewReport_Model");
            }
        }
        
        public static string OverviewReport_PriorPass {
            get {
                return Keys_SR.GetString("OverviewReport_PriorPass");
            }
        }
        
        public static string OverviewReport_RelayName {
            get {
                return Keys_SR.GetString("OverviewReport_RelayName");
            }
        }
        
        public static string OverviewReport_RetestInterval {
            get {
                return Keys_SR.GetString("OverviewReport_RetestInterval");
            }
        }
        
        public static string OverviewReport_SN {
            get {
                return Keys_SR.GetString("OverviewReport_SN");
            }
        }
        
        public static string OverviewReport_SpecialID {
            get {
                return Keys_SR.GetString("OverviewReport_SpecialID");
            }
        }
        
        public static string OverviewReport_Station {
            get {
                return Keys_SR.GetString("OverviewReport_Station");
            }
        }
        
        public static string OverviewReport_tabtitle {
            get {
                return Keys_SR.GetString("OverviewReport_tabtitle");
            }
        }
        
        public static string OverviewReport_TestedBy {
            get {
                return Keys_SR.GetString("OverviewReport_TestedBy");
            }
        }
        
        public static string OverviewReport_TestName {
            get {
                return Keys_SR.GetString("OverviewReport_TestName");
            }
        }
        
        public static string OverviewReport_TestPlanName {
            get {
                return Keys_SR.GetString("OverviewReport_TestPlanName");
            }
        }
        
        public static string PBStates_EditStatesGraphically {
            get {
                return Keys_SR.GetString("PBStates_EditStatesGraphically");
            }
        }
        
        public static string PBStates_Event {
            get {
                return Keys_SR.GetString("PBStates_Event");
            }
        }
        
        public static string PBStates_FirstSample {
            get {
                return Keys_SR.GetString("PBStates_FirstSample");
            }
        }
        
        public static string PBStates_LastSample {
            get {
                return Keys_SR.GetString("PBStates_LastSample");
            }
        }
        
        public static string PBStates_LoopCount {
            get {
                return Keys_SR.GetString("PBStates_LoopCount");
            }
        }
        
        public static string PBStates_Mode {
            get {
                return Keys_SR.GetString("PBStates_Mode");
            }
        }
        
        public static string PBStates_Playback {
            get {
                return Keys_SR.GetString("PBStates_Playback");
            }
        }
        
        public static string PBStates_SampleCount {
            get {
                return Keys_SR.GetString("PBStates_SampleCount");
            }
        }
        
        public static string PBStates_StateDetails {
            get {
                return Keys_SR.GetString("PBStates_StateDetails");
            }
        }
        
        public static string PBStates_StateDuration {
            get {
                return Keys_SR.GetString("PBStates_StateDuration");
            }
        }
        
        public static string PBStates_Summary {
            get {
                return Keys_SR.GetString("PBStates_Summary");
            }
        }
        
        public static string PBStates_TimeStamp1 {
            get {
                return Keys_SR.GetString("PBStates_TimeStamp1");
            }
        }
        
        public static string PBStates_TimeStamp2 {
            get {
                return Keys_SR.GetString("PBStates_TimeStamp2");
            }
        }
        
        public static string PBStates_TotalDuration {
            get {
                return Keys_SR.GetString("PBStates_TotalDuration");
            }
        }
        
        public static string PBStates_Transition {
            get {
                return Keys_SR.GetString("PBStates_Transition");
            }
        }
        
        public static string PBStates_TransitionTo {
            get {
                return Keys_SR.GetString("PBStates_TransitionTo");
            }
        }
        
        public static string PBStates_Trigger {
            get {
                return Keys_SR.GetString("PBStates_Trigger");
            }
        }
        
        public static string PdfForm_Field {
            get {
                return Keys_SR.GetString("PdfForm_Field");
            }
        }
        
        public static string PdfForm_Tooltip {
            get {
                return Keys_SR.GetString("PdfForm_Tooltip");
            }
        }
        
        public static string PicklistImportDlg_Filename {
            get {
                return Keys_SR.GetString("PicklistImportDlg_Filename");
            }
        }
        
        public static string PicklistImportDlg_FileRequired {
            get {
                return Keys_SR.GetString("PicklistImportDlg_FileRequired");
            }
        }
        
        public static string PicklistImportDlg_Header {
            get {
                return Keys_SR.GetString("PicklistImportDlg_Header");
            }
        }
        
        public static string PicklistImportDlg_Overwrite {
            get {
                return Keys_SR.GetString("PicklistImportDlg_Overwrite");
            }
        }
        
        public static string PicklistPanel_AvailablePicklists {
            get {
                return Keys_SR.GetString("PicklistPanel_AvailablePicklists");
            }
        }
        
        public static string PicklistPanel_Export {
            get {
                return Keys_SR.GetString("PicklistPanel_Export");
            }
        }
        
        public static string PicklistPanel_Import {
            get {
                return Keys_SR.GetString("PicklistPanel_Import");
            }
        }
        
        public static string PicklistPanel_ListIsDirty {
            get {
                return Keys_SR.GetString("PicklistPanel_ListIsDirty");
            }
        }
        
        public static string PicklistPanel_Name {
            get {
                return Keys_SR.GetString("PicklistPanel_Name");
            }
        }
        
        public static string PicklistPanel_NoPicklistImport {
            get {
                return Keys_SR.GetString("PicklistPanel_NoPicklistImport");
            }
        }
        
        public static string PicklistPanel_SaveCSV {
            get {
                return Keys_SR.GetString("PicklistPanel_SaveCSV");
            }
        }
        
        public static string PicklistPanel_Type {
            get {
                return Keys_SR.GetString("PicklistPanel_Type");
            }
        }
        
        public static string PicklistPanel_Warning {
            get {
                return Keys_SR.GetString("PicklistPanel_Warning");
            }
        }
        
        public static string PlotPrefs_BackgroundColor {
            get {
                return Keys_SR.GetString("PlotPrefs_BackgroundColor");
            }
        }
        
        public static string PlotPrefs_Color {
            get {
                return Keys_SR.GetString("PlotPrefs_Color");
            }
        }
        
        public static string PlotPrefs_DefaultCursors {
            get {
                return Keys_SR.GetString("PlotPrefs_DefaultCursors");
            }
        }
        
        public static string PlotPrefs_IncludeY0 {
            get {
                return Keys_SR.GetString("PlotPrefs_IncludeY0");
            }
        }
        
        public static string PlotPrefs_LineThickness {
            get {
                return Keys_SR.GetString("PlotPrefs_LineThickness");
            }
        }
        
        public static string PlotPrefs_PhasorBG {
            get {
                return Keys_SR.GetString("PlotPrefs_PhasorBG");
            }
        }
        
        public static string PlotPrefs_RestoreDefaults {
            get {
                return Keys_SR.GetString("PlotPrefs_RestoreDefaults");
            }
        }
        
        public static string PlotPrefs_ShowPhasorGrid {
            get {
                return Keys_SR.GetString("PlotPrefs_ShowPhasorGrid");
            }
        }
        
        public static string PlotPrefs_TraceColor {
            get {
                return Keys_SR.GetString("PlotPrefs_TraceColor");
            }
        }
        
        public static string PlotPrefs_UseCommonScale {
            get {
                return Keys_SR.GetString("PlotPrefs_UseCommonScale");
            }
        }
        
        public static string PlotPrefs_YAxisOrigins {
            get {
                return Keys_SR.GetString("PlotPrefs_YAxisOrigins");
            }
        }
        
        public static string PlotType {
            get {
                return Keys_SR.GetString("PlotType");
            }
        }
        
        public static string PmuParamGrid_LabelRange {
            get {
                return Keys_SR.GetString("PmuParamGrid_LabelRange");
            }
        }
        
        public static string PmuParamGrid_LabelTolerance {
            get {
                return Keys_SR.GetString("PmuParamGrid_LabelTolerance");
            }
        }
        
        public static string PmuParamGrid_Name {
            get {
                return Keys_SR.GetString("PmuParamGrid_Name");
            }
        }
        
        public static string PmuParamGrid_Value {
            get {
                return Keys_SR.GetString("PmuParamGrid_Value");
            }
        }
        
        public static string PmuPhsrSeq_Func {
            get {
                return Keys_SR.GetString("PmuPhsrSeq_Func");
            }
        }
        
        public static string PmuPhsrSeq_Label {
            get {
                return Keys_SR.GetString("PmuPhsrSeq_Label");
            }
        }
        
        public static string PmuPhsrSeq_Title {
            get {
                return Keys_SR.GetString("PmuPhsrSeq_Title");
            }
        }
        
        public static string PmuTab_Overview {
            get {
                return Keys_SR.GetString("PmuTab_Overview");
            }
        }
        
        public static string PrefGen_AlwaysConfirm {
            get {
                return Keys_SR.GetString("PrefGen_AlwaysConfirm");
            }
        }
        
        public static string PrefGen_AlwaysConfirmExit {
            get {
                return Keys_SR.GetString("PrefGen_AlwaysConfirmExit");
            }
        }
        
        public static string PrefGen_AutoApply {
            get {
                return Keys_SR.GetString("PrefGen_AutoApply");
            }
        }
        
        public static string PrefGen_AutorunDelay {
            get {
                return Keys_SR.GetString("PrefGen_AutorunDelay");
            }
        }
        
        public static string PrefGen_Autosave {
            get {
                return Keys_SR.GetString("PrefGen_Autosave");
            }
        }
        
        public static string PrefGen_AutosaveAfterTest {
            get {
                return Keys_SR.GetString("PrefGen_AutosaveAfterTest");
            }
        }
        
        public static string PrefGen_AutosaveFolder {
            get {
                return Keys_SR.GetString("PrefGen_AutosaveFolder");
            }
        }
        
        public static string PrefGen_AutosaveTitle {
            get {
                return Keys_SR.GetString("PrefGen_AutosaveTitle");
            }
        }
        
        public static string PrefGen_BackupTitle {
            get {
                return Keys_SR.GetString("PrefGen_BackupTitle");
            }
        }
        
        public static string PrefGen_BrowseFolder_TT {
            get {
                return Keys_SR.GetString("PrefGen_BrowseFolder_TT");
            }
        }
        
        public static string PrefGen_ConfirmRowDelete {
            get {
                return Keys_SR.GetString("PrefGen_ConfirmRowDelete");
            }
        }
        
        public static string PrefGen_ForceDL {
            get {
                return Keys_SR.GetString("PrefGen_ForceDL");
            }
        }
        
        public static string PrefGen_FwLocked {
            get {
                return Keys_SR.GetString("PrefGen_FwLocked");
            }
        }
        
        public static string PrefGen_InstrFW {
            get {
                return Keys_SR.GetString("PrefGen_InstrFW");
            }
        }
        
        public static string PrefGen_Language {
            get {
                return Keys_SR.GetString("PrefGen_Language");
            }
        }
        
        public static string PrefGen_LanguageFootnote {
            get {
                return Keys_SR.GetString("PrefGen_LanguageFootnote");
            }
        }
        
        public static string PrefGen_LastWindow {
            get {
                return Keys_SR.GetString("PrefGen_LastWindow");
            }
        }
        
        public static string PrefGen_LockThis {
            get {
                return Keys_SR.GetString("PrefGen_LockThis");
            }
        }
        
        public static string PrefGen_Overwrite {
            get {
                return Keys_SR.GetString("PrefGen_Overwrite");
            }
        }
        
        public static string PrefGen_PauseAutorunOnError {
            get {
                return Keys_SR.GetString("PrefGen_PauseAutorunOnError");
            }
        }
        
        public static string PrefGen_PlansAndTests {
            get {
                return Keys_SR.GetString("PrefGen_PlansAndTests");
            }
        }
        
        public static string PrefGen_PromptBackup {
            get {
                return Keys_SR.GetString("PrefGen_PromptBackup");
            }
        }
        
        public static string PrefGen_ResetBrowserCols {
            get {
                return Keys_SR.GetString("PrefGen_ResetBrowserCols");
            }
        }
        
        public static string PrefGen_ResultsHandling {
            get {
                return Keys_SR.GetString("PrefGen_ResultsHandling");
            }
        }
        
        public static string PrefGen_SelectLanguage {
            get {
                return Keys_SR.GetString("PrefGen_SelectLanguage");
            }
        }
        
        public static string PrefGen_ShowLatest {
            get {
                return Keys_SR.GetString("PrefGen_ShowLatest");
            }
        }
        
        public static string PrefGen_ShowMeatball {
            get {
                return Keys_SR.GetString("PrefGen_ShowMeatball");
            }
        }
        
        public static string PrefGen_SuppressTestSet {
            get {
                return Keys_SR.GetString("PrefGen_SuppressTestSet");
            }
        }
        
        public static string PrefGen_TestExec {
            get {
                return Keys_SR.GetString("PrefGen_TestExec");
            }
        }
        
        public static string PrefGen_Trans {
            get {
                return Keys_SR.GetString("PrefGen_Trans");
            }
        }
        
        public static string PrefGen_URL {
            get {
                return Keys_SR.GetString("PrefGen_URL");
            }
        }
        
        public static string PrefGen_VIPhaseComp {
            get {
                return Keys_SR.GetString("PrefGen_VIPhaseComp");
            }
        }
        
        public static string PrefPanel_Hint {
            get {
                return Keys_SR.GetString("PrefPanel_Hint");
            }
        }
        
        public static string PrefPanelTabs_Compliance {
            get {
                return Keys_SR.GetString("PrefPanelTabs_Compliance");
            }
        }
        
        public static string PrefPanelTabs_Firmware {
            get {
                return Keys_SR.GetString("PrefPanelTabs_Firmware");
            }
        }
        
        public static string PrefPanelTabs_General {
            get {
                return Keys_SR.GetString("PrefPanelTabs_General");
            }
        }
        
        public static string PrefPanelTabs_PWeb {
            get {
                return Keys_SR.GetString("PrefPanelTabs_PWeb");
            }
        }
        
        public static string PrefPanelTabs_SignalPlots {
            get {
                return Keys_SR.GetString("PrefPanelTabs_SignalPlots");
            }
        }
        
        public static string PrefPanelTabs_Units {
            get {
                return Keys_SR.GetString("PrefPanelTabs_Units");
            }
        }
        
        public static string PrefRetest_Category {
            get {
                return Keys_SR.GetString("PrefRetest_Category");
            }
        }
        
        public static string PrefRetest_DefaultCategory {
            get {
                return Keys_SR.GetString("PrefRetest_DefaultCategory");
            }
        }
        
        public static string PrefRetest_GridTitle {
            get {
                return Keys_SR.GetString("PrefRetest_GridTitle");
            }
        }
        
        public static string PrefRetest_Interval {
            get {
                return Keys_SR.GetString("PrefRetest_Interval");
            }
        }
        
        public static string PrefRetest_Mo {
            get {
                return Keys_SR.GetString("PrefRetest_Mo");
            }
        }
        
        public static string PrefRetest_NoDueOverdue {
            get {
                return Keys_SR.GetString("PrefRetest_NoDueOverdue");
            }
        }
        
        public static string ProductEdition_Administrator {
            get {
                return Keys_SR.GetString("ProductEdition_Administrator");
            }
        }
        
        public static string ProductEdition_Basic {
            get {
                return Keys_SR.GetString("ProductEdition_Basic");
            }
        }
        
        public static string ProductEdition_Calibration {
            get {
                return Keys_SR.GetString("ProductEdition_Calibration");
            }
        }
        
        public static string ProductEdition_CP {
            get {
                return Keys_SR.GetString("ProductEdition_CP");
            }
        }
        
        public static string ProductEdition_Developer {
            get {
                return Keys_SR.GetString("ProductEdition_Developer");
            }
        }
        
        public static string ProductEdition_Edition {
            get {
                return Keys_SR.GetString("ProductEdition_Edition");
            }
        }
        
        public static string ProductEdition_Electrician {
            get {
                return Keys_SR.GetString("ProductEdition_Electrician");
            }
        }
        
        public static string ProductEdition_FieldTest {
            get {
                return Keys_SR.GetString("ProductEdition_FieldTest");
            }
        }
        
        public static string ProductEdition_Inspector {
            get {
                return Keys_SR.GetString("ProductEdition_Inspector");
            }
        }
        
        public static string ProductEdition_LongTextHelper {
            get {
                return Keys_SR.GetString("ProductEdition_LongTextHelper");
            }
        }
        
        public static string ProductEdition_Office {
            get {
                return Keys_SR.GetString("ProductEdition_Office");
            }
        }
        
        public static string ProductEdition_Professional {
            get {
                return Keys_SR.GetString("ProductEdition_Professional");
            }
        }
        
        public static string ProductEdition_BELRAVEL {
            get {
                return Keys_SR.GetString("ProductEdition_BELRAVEL");
            }
        }
        
        public static string ProductEdition_Supervisor {
            get {
                return Keys_SR.GetString("ProductEdition_Supervisor");
            }
        }
        
        public static string ProtectionFunctionsPanel_AutoReclose {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_AutoReclose");
            }
        }
        
        public static string ProtectionFunctionsPanel_Differential {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_Differential");
            }
        }
        
        public static string ProtectionFunctionsPanel_Distance {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_Distance");
            }
        }
        
        public static string ProtectionFunctionsPanel_OC {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_OC");
            }
        }
        
        public static string ProtectionFunctionsPanel_OC_Directional {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_OC_Directional");
            }
        }
        
        public static string ProtectionFunctionsPanel_OC_FuncOp {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_OC_FuncOp");
            }
        }
        
        public static string ProtectionFunctionsPanel_OC_NegSeq {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_OC_NegSeq");
            }
        }
        
        public static string ProtectionFunctionsPanel_OF {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_OF");
            }
        }
        
        public static string ProtectionFunctionsPanel_OV {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_OV");
            }
        }
        
        public static string ProtectionFunctionsPanel_OV_NegSeq {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_OV_NegSeq");
            }
        }
        
        public static string ProtectionFunctionsPanel_Progress {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_Progress");
            }
        }
        
        public static string ProtectionFunctionsPanel_ProtFuncToTest {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_ProtFuncToTest");
            }
        }
        
        public static string ProtectionFunctionsPanel_UF {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_UF");
            }
        }
        
        public static string ProtectionFunctionsPanel_UV {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_UV");
            }
        }
        
        public static string ProtectionFunctionsPanel_UV_NegSeq {
            get {
                return Keys_SR.GetString("ProtectionFunctionsPanel_UV_NegSeq");
            }
        }
        
        public static string ProtectionWeb_1Device {
            get {
                return Keys_SR.GetString("ProtectionWeb_1Device");
            }
        }
        
        public static string ProtectionWeb_General {
            get {
                return Keys_SR.GetString("ProtectionWeb_General");
            }
        }
        
        public static string ProtectionWeb_HintBtnWorkOrders {
            get {
                return Keys_SR.GetString("ProtectionWeb_HintBtnWorkOrders");
            }
        }
        
        public static string ProtectionWeb_InvalidServer {
            get {
                return Keys_SR.GetString("ProtectionWeb_InvalidServer");
            }
        }
        
        public static string ProtectionWeb_InvalidURL {
            get {
                return Keys_SR.GetString("ProtectionWeb_InvalidURL");
            }
        }
        
        public static string ProtectionWeb_NotConnected {
            get {
                return Keys_SR.GetString("ProtectionWeb_NotConnected");
            }
        }
        
        public static string ProtectionWeb_NoURL {
            get {
                return Keys_SR.GetString("ProtectionWeb_NoURL");
            }
        }
        
        public static string ProtectionWeb_PWebDownloadBtnText {
            get {
                return Keys_SR.GetString("ProtectionWeb_PWebDownloadBtnText");
            }
        }
        
        public static string ProtectionWeb_PWebDownloadFilesBtnText {
            get {
                return Keys_SR.GetString("ProtectionWeb_PWebDownloadFilesBtnText");
            }
        }
        
        public static string ProtectionWeb_PWebDownloadFilesBtnText_TT {
            get {
                return Keys_SR.GetString("ProtectionWeb_PWebDownloadFilesBtnText_TT");
            }
        }
        
        public static string ProtectionWeb_PWebUploadBtnText {
            get {
                return Keys_SR.GetString("ProtectionWeb_PWebUploadBtnText");
            }
        }
        
        public static string ProtectionWeb_PWebUploadFilesBtnText_TT {
            get {
                return Keys_SR.GetString("ProtectionWeb_PWebUploadFilesBtnText_TT");
            }
        }
        
        public static string ProtectionWeb_SecurityFailure {
            get {
                return Keys_SR.GetString("ProtectionWeb_SecurityFailure");
            }
        }
        
        public static string ProtectionWeb_TabTitle {
            get {
                return Keys_SR.GetString("ProtectionWeb_TabTitle");
            }
        }
        
        public static string ProtectionWeb_Timeout {
            get {
                return Keys_SR.GetString("ProtectionWeb_Timeout");
            }
        }
        
        public static string ProtectionWeb_WasConnected {
            get {
                return Keys_SR.GetString("ProtectionWeb_WasConnected");
            }
        }
        
        public static string ProtectionWebError_Unsupported {
            get {
                return Keys_SR.GetString("ProtectionWebError_Unsupported");
            }
        }
        
        public static string ProtSuite_HasNewLib {
            get {
                return Keys_SR.GetString("ProtSuite_HasNewLib");
            }
        }
        
        public static string ProtSuite_TitleLibMsg {
            get {
                return Keys_SR.GetString("ProtSuite_TitleLibMsg");
            }
        }
        
        public static string PSDispatcher_BindingEventTitle {
            get {
                return Keys_SR.GetString("PSDispatcher_BindingEventTitle");
            }
        }
        
        public static string PSDispatcher_ChangedOpenFile {
            get {
                return Keys_SR.GetString("PSDispatcher_ChangedOpenFile");
            }
        }
        
        public static string PSDispatcher_IncompatibleCP {
            get {
                return Keys_SR.GetString("PSDispatcher_IncompatibleCP");
            }
        }
        
        public static string PSDispatcher_PWebDownloadFolder {
            get {
                return Keys_SR.GetString("PSDispatcher_PWebDownloadFolder");
            }
        }
        
        public static string PSDispatcher_PWebNoUploadDB {
            get {
                return Keys_SR.GetString("PSDispatcher_PWebNoUploadDB");
            }
        }
        
        public static string PSDispatcher_PWebNoWorkOrderItem {
            get {
                return Keys_SR.GetString("PSDispatcher_PWebNoWorkOrderItem");
            }
        }
        
        public static string PSDispatcher_PWebUploadDlgTitle {
            get {
                return Keys_SR.GetString("PSDispatcher_PWebUploadDlgTitle");
            }
        }
        
        public static string PsxFileTools_LaunchBulkRenameFilesTool {
            get {
                return Keys_SR.GetString("PsxFileTools_LaunchBulkRenameFilesTool");
            }
        }
        
        public static string PsxFileTools_LaunchExternRefTool {
            get {
                return Keys_SR.GetString("PsxFileTools_LaunchExternRefTool");
            }
        }
        
        public static string PsxFileTools_LaunchRelayFileUpdateTool {
            get {
                return Keys_SR.GetString("PsxFileTools_LaunchRelayFileUpdateTool");
            }
        }
        
        public static string PsxFileTools_LaunchSourceConfigTool {
            get {
                return Keys_SR.GetString("PsxFileTools_LaunchSourceConfigTool");
            }
        }
        
        public static string PWebBrowse_DelRelayFail {
            get {
                return Keys_SR.GetString("PWebBrowse_DelRelayFail");
            }
        }
        
        public static string PWebBrowse_Invalid {
            get {
                return Keys_SR.GetString("PWebBrowse_Invalid");
            }
        }
        
        public static string PWebBulk_DBRequired {
            get {
                return Keys_SR.GetString("PWebBulk_DBRequired");
            }
        }
        
        public static string PWebBulkUpload_BtnResolve {
            get {
                return Keys_SR.GetString("PWebBulkUpload_BtnResolve");
            }
        }
        
        public static string PWebBulkUpload_Device {
            get {
                return Keys_SR.GetString("PWebBulkUpload_Device");
            }
        }
        
        public static string PWebBulkUpload_Failed {
            get {
                return Keys_SR.GetString("PWebBulkUpload_Failed");
            }
        }
        
        public static string PWebBulkUpload_File {
            get {
                return Keys_SR.GetString("PWebBulkUpload_File");
            }
        }
        
        public static string PWebBulkUpload_Folder {
            get {
                return Keys_SR.GetString("PWebBulkUpload_Folder");
            }
        }
        
        public static string PWebBulkUpload_GridTitle {
            get {
                return Keys_SR.GetString("PWebBulkUpload_GridTitle");
            }
        }
    }
}
