/*
 * Exposes localized UI text as static members of SR, most of which resolve a resource key through
 * one of two LocalizedStringLookup instances: m_oLS over the executing assembly and m_oMainLS over
 * the assembly that holds CysaRo.CysaRo. Properties whose getters call GetString, and the two
 * methods, resolve on every call. Public static fields are filled once by their initializers
 * during type initialization, so their text keeps the culture that was active then. A few members
 * delegate elsewhere: to CysaRo.LocalizedStrings.SR properties, or to
 * CysaRo.CysaRo.Localizer.EnumString for time-unit enum values. The Func<string, string>
 * properties hand back a one-argument formatter from the generic GetString overload.
 */
using System;
using System.Reflection;
using System.Resources;

namespace Obsaro.PSLib.LocalizedStrings
{
    public partial class SR
    {
        #region Fields and Constructors

        /// <summary>
        /// Shared lookup behind every string in this class. It is created by its initializer,
        /// which runs first because the fields below that call m_oLS come after it.
        /// </summary>
        private static LocalizedStringLookup m_oLS = new LocalizedStringLookup(Assembly.GetExecutingAssembly());

        /// <summary>
        /// The table of the shared CysaRo strings.
        /// </summary>
        private static LocalizedStringLookup m_oMainLS = new LocalizedStringLookup(typeof(CysaRo.CysaRo).Assembly);
        #endregion

        #region Static Properties

        #endregion

        #region Actual Localized Strings
        #region Main UI Strings

        /// <summary>
        /// Getter-based properties look the string up on every read, so they follow a culture
        /// change made after startup.
        /// </summary>
        public static string DurationOption { get { return m_oLS.GetString("DurationOption"); } }
        /// <summary>
        /// The literal key must be kept in step with the resource file by hand. The compiler does
        /// not check key strings, so a mismatched key is not caught at build time.
        /// </summary>
        public static string MainWindowLoadTitle { get { return m_oLS.GetString("MainWindowLoadTitle"); } }

        /// <summary>
        /// The three ProtectionWeb members each read their own key from m_oLS. Sharing a prefix
        /// gives them no common lookup, so each key must exist separately in this assembly's
        /// resources.
        /// </summary>
        public static string ProtectionWeb { get { return m_oLS.GetString("ProtectionWeb"); } }

        public static string ProtectionWebUploadProgress { get { return m_oLS.GetString("ProtectionWebUploadProgress"); } }

        public static string ProtectionWebUploadComplete { get { return m_oLS.GetString("ProtectionWebUploadComplete"); } }

        /// <summary>
        /// Unlike the properties, plain static fields are resolved once at type initialization.
        /// They keep the culture that was active at that moment for the life of the process.
        /// </summary>
        public static string pleaseWait = m_oLS.GetString("pleaseWait");

        /// <summary>
        /// This is a public field without readonly, so an assignment anywhere in the program
        /// replaces the text for every later reader.
        /// </summary>
        public static string UploadStillInProcess = m_oLS.GetString("UploadStillInProcess");

        /// <summary>
        /// Its lookup runs during type initialization together with every other field initializer
        /// of SR, not lazily when this field is first read. The cost of all field lookups is
        /// therefore paid up front.
        /// </summary>
        public static string ExceptionGenerated = m_oLS.GetString("ExceptionGenerated");

        #region ProductInfoBox

        /// <summary>
        /// In this region every member reads m_oLS except ProductInfo_AutoSave and
        /// ProductInfo_AutoReport, which read m_oMainLS. Moving a key between resource files means
        /// switching the lookup used here as well.
        /// </summary>
        public static string ProductInfo_Title { get { return m_oLS.GetString("ProductInfo_Title"); } }
        public static string ProductInfo_Settings { get { return m_oLS.GetString("ProductInfo_Settings"); } }
        public static string ProductInfo_DefaultFolder { get { return m_oLS.GetString("ProductInfo_DefaultFolder"); } }
        public static string ProductInfo_CreateBackups { get { return m_oLS.GetString("ProductInfo_CreateBackups"); } }
        public static string ProductInfo_UnitSystem { get { return m_oLS.GetString("ProductInfo_UnitSystem"); } }
        /// <summary>
        /// Metric and English are two independent keys. SR does not choose between them; the caller
        /// decides which one to show.
        /// </summary>
        public static string ProductInfo_Metric { get { return m_oLS.GetString("ProductInfo_Metric"); } }
        public static string ProductInfo_English { get { return m_oLS.GetString("ProductInfo_English"); } }
        public static string ProductInfo_Recording { get { return m_oLS.GetString("ProductInfo_Recording"); } }
        /// <summary>
        /// This getter reads m_oMainLS instead of m_oLS, so the key is looked up in that other
        /// table.
        /// </summary>
        public static string ProductInfo_AutoSave { get { return m_oMainLS.GetString("ProductInfo_AutoSave"); } }
        /// <summary>
        /// Also served by m_oMainLS, the table built from the assembly holding CysaRo.CysaRo rather
        /// than from the executing assembly.
        /// </summary>
        public static string ProductInfo_AutoReport { get { return m_oMainLS.GetString("ProductInfo_AutoReport"); } }
        /// <summary>
        /// From here on, the region reads m_oLS again.
        /// </summary>
        public static string ProductInfo_Workstation { get { return m_oLS.GetString("ProductInfo_Workstation"); } }
        public static string ProductInfo_Country { get { return m_oLS.GetString("ProductInfo_Country"); } }
        public static string ProductInfo_Name { get { return m_oLS.GetString("ProductInfo_Name"); } }
        public static string ProductInfo_DateFormat { get { return m_oLS.GetString("ProductInfo_DateFormat"); } }

        #endregion
        #region In ListView-based panels/dialogs

        /// <summary>
        /// The Gen_ members are plain getters on m_oLS, and their keys are identical to their
        /// names.
        /// </summary>
        public static string Gen_TestId { get { return m_oLS.GetString("Gen_TestId"); } }
        public static string Gen_Label { get { return m_oLS.GetString("Gen_Label"); } }

        public static string Gen_Stuff { get { return m_oLS.GetString("Gen_Stuff"); } }
        #endregion

        #region Device Panel

        /// <summary>
        /// The property name and the resource key differ here. Renaming one does not rename the
        /// other.
        /// </summary>
        public static string RelayTab_Main { get { return m_oLS.GetString("devTabRelay"); } }

        /// <summary>
        /// Here the key equals the property name, unlike RelayTab_Main above, so the member and its
        /// resource entry can be found by the same text.
        /// </summary>
        public static string RelayTab_Description { get { return m_oLS.GetString("RelayTab_Description"); } }

        /// <summary>
        /// The key and the name differ. The lookup uses "btnOutputTestPreConnections", so searching
        /// the resources for RelayTab_SetOutputTestConnections finds nothing.
        /// </summary>
        public static string RelayTab_SetOutputTestConnections { get { return m_oLS.GetString("btnOutputTestPreConnections"); } }

        /// <summary>
        /// This key and the next two carry a "curve" prefix, not the RelayTab_ prefix of the
        /// property names that expose them.
        /// </summary>
        public static string RelayTab_Stndby { get { return m_oLS.GetString("curveStndby"); } }

        public static string RelayTab_Hz { get { return m_oLS.GetString("curveHz"); } }

        public static string RelayTab_Zdly { get { return m_oLS.GetString("curveZdly"); } }
        #endregion

        #region Test Plan Panel
        #region Test Plans Sub Tab
        /// <summary>
        /// Keys in this region match the property names. TestPlansTab_Selection keeps its own
        /// prefix even though it sits among the TestPlanSelectorPanel members.
        /// </summary>
        public static string TestPlanSelectorPanel_Main { get { return m_oLS.GetString("TestPlanSelectorPanel_Main"); } }

        public static string TestPlansTab_Selection { get { return m_oLS.GetString("TestPlansTab_Selection"); } }
        public static string TestPlanSelectorPanel_Clear { get { return m_oLS.GetString("TestPlanSelectorPanel_Clear"); } }

        public static string TestPlanSelectorPanel_Edit { get { return m_oLS.GetString("TestPlanSelectorPanel_Edit"); } }

        #endregion

        #region Test Plan Steps Sub Tab

        public static string TestPlanDetailsPanel_Add { get { return m_oLS.GetString("TestPlanDetailsPanel_Add"); } }

        public static string TestPlanDetailsPanel_Clear { get { return m_oLS.GetString("TestPlanDetailsPanel_Clear"); } }

        public static string TestPlanDetailsPanel_New { get { return m_oLS.GetString("TestPlanDetailsPanel_New"); } }

        /// <summary>
        /// This member sits in the steps region, yet its key and name carry the
        /// TestPlanSelectorPanel prefix. The region has no effect at runtime; only the key string
        /// matters.
        /// </summary>
        public static string TestPlanSelectorPanel_Step_Clear { get { return m_oLS.GetString("TestPlanSelectorPanel_Step_Clear"); } }
        #endregion

        #endregion
        #region Test Details Panel

        /// <summary>
        /// DetailsTab_TestEditor and TestStepDetailsTab_Clear use different prefixes within the
        /// same region. Each key is looked up exactly as written.
        /// </summary>
        public static string DetailsTab_TestEditor { get { return m_oLS.GetString("DetailsTab_TestEditor"); } }
        public static string TestStepDetailsTab_Clear { get { return m_oLS.GetString("TestStepDetailsTab_Clear"); } }

        public static string EditorTab_Start { get { return m_oLS.GetString("EditorTab_Start"); } }

        public static string EditorTab_Stop { get { return m_oLS.GetString("EditorTab_Stop"); } }

        public static string EditorTab_Reference { get { return m_oLS.GetString("EditorTab_Reference"); } }

        public static string EditorTab_Metering { get { return m_oLS.GetString("EditorTab_Metering"); } }

        #endregion
        #region Test Results Panel


        /// <summary>
        /// The Test Results members are getters, so text requested after a culture switch is read
        /// afresh from m_oLS.
        /// </summary>
        public static string ResultsTab_NoResultYet { get { return m_oLS.GetString("ResultsTab_NoResultYet"); } }

        public static string TestTab_DontForgetToSave { get { return m_oLS.GetString("TestTab_DontForgetToSave"); } }

        public static string TestTab_RunExplanation { get { return m_oLS.GetString("TestTab_RunExplanation"); } }
        #endregion
        #region Devices Setup/Preferences

        /// <summary>
        /// Every member of this region is a getter on m_oLS whose key equals its name. Adding a
        /// member here only needs a matching entry in this assembly's resources.
        /// </summary>
        public static string ConnectTab_Connect { get { return m_oLS.GetString("ConnectTab_Connect"); } }

        public static string ConnectTab_MReferences { get { return m_oLS.GetString("ConnectTab_MReferences"); } }

        public static string ConnectTab_Notes { get { return m_oLS.GetString("ConnectTab_Notes"); } }

        public static string PrefSetup_Delay { get { return m_oLS.GetString("PrefSetup_Delay"); } }

        public static string PrefSetup_Rate { get { return m_oLS.GetString("PrefSetup_Rate"); } }

        public static string PrefSetup_TLimit { get { return m_oLS.GetString("PrefSetup_TLimit"); } }

        public static string PrefSetup_Precision { get { return m_oLS.GetString("PrefSetup_Precision"); } }

        public static string PrefSetup_Time { get { return m_oLS.GetString("PrefSetup_Time"); } }

        public static string PrefSetup_Resistance { get { return m_oLS.GetString("PrefSetup_Resistance"); } }

        public static string PrefSetup_OutputNoLimit { get { return m_oLS.GetString("PrefSetup_OutputNoLimit"); } }

        public static string PrefSetup_TripVisual { get { return m_oLS.GetString("PrefSetup_TripVisual"); } }

        public static string PrefSetup_TripAudible { get { return m_oLS.GetString("PrefSetup_TripAudible"); } }

        #endregion
        #region HintPanelButtons

        /// <summary>
        /// Forwarded to the shared library's strings, so the text comes from that assembly's
        /// resources and not from this one.
        /// </summary>
        public static string BtnPreferences { get { return CysaRo.LocalizedStrings.SR.MainTab_Preferences; } }
        /// <summary>
        /// Forwards to the member of the same name in CysaRo.LocalizedStrings.SR, so both always
        /// return the same text. Whether it follows a later culture change depends on how that
        /// member is declared.
        /// </summary>
        public static string HintBtn_New { get { return CysaRo.LocalizedStrings.SR.HintBtn_New; } }

        /// <summary>
        /// These four HintBtn_ entries read m_oLS; the next one switches to m_oMainLS.
        /// </summary>
        public static string HintBtn_SelectedPlans { get { return m_oLS.GetString("HintBtn_SelectedPlans"); } }
        public static string HintBtn_SelectedTests { get { return m_oLS.GetString("HintBtn_SelectedTests"); } }
        public static string HintBtn_OpenPlan { get { return m_oLS.GetString("HintBtn_OpenPlan"); } }
        public static string HintBtn_OpenTest { get { return m_oLS.GetString("HintBtn_OpenTest"); } }
        /// <summary>
        /// Read from m_oMainLS, even though the surrounding hint button texts come from m_oLS.
        /// </summary>
        public static string HintBtn_NewBatteryResults { get { return m_oMainLS.GetString("HintBtn_NewBatteryResults"); } }

        public static string TestPlanDetailsPanel_UnsavedPlan { get { return m_oLS.GetString("TestPlanDetailsPanel_UnsavedPlan"); } }

        public static string TestPlanDetailsPanel_New_Tooltip { get { return m_oLS.GetString("TestPlanDetailsPanel_New_Tooltip"); } }

        /// <summary>
        /// Multi, Plural and Single are three separate keys. No member here picks among them by
        /// count; that choice is left to the caller.
        /// </summary>
        public static string TestPlanSelectorPanel_Description_Multi { get { return m_oLS.GetString("TestPlanSelectorPanel_Description_Multi"); } }

        public static string TestPlanSelectorPanel_Description_Plural { get { return m_oLS.GetString("TestPlanSelectorPanel_Description_Plural"); } }

        public static string TestPlanSelectorPanel_Description_Single { get { return m_oLS.GetString("TestPlanSelectorPanel_Description_Single"); } }

        public static string HintBtn_EditPlans { get { return m_oLS.GetString("HintBtn_EditPlans"); } }
        /// <summary>
        /// HintBtn_EditTests reads m_oMainLS while HintBtn_EditPlans just above reads m_oLS, so
        /// these two paired texts live in different resource tables.
        /// </summary>
        public static string HintBtn_EditTests { get { return m_oMainLS.GetString("HintBtn_EditTests"); } }

        public static string HintBtn_Compile { get { return m_oLS.GetString("HintBtn_Compile"); } }

        /// <summary>
        /// The _Shortcut members return text only. Nothing in this class ties them to an actual key
        /// binding, so changing a binding elsewhere leaves these strings unchanged.
        /// </summary>
        public static string HintBtn_TestPlanOptions_Shortcut { get { return m_oLS.GetString("HintBtn_TestPlanOptions_Shortcut"); } }
        public static string HintBtn_EditTestPlan_Shortcut { get { return m_oLS.GetString("HintBtn_EditTestPlan_Shortcut"); } }
        public static string HintBtn_TestPlanSetUI_Shortcut { get { return m_oLS.GetString("HintBtn_TestPlanSetUI_Shortcut"); } }
        public static string HintBtn_TestPlanEdit_Shortcut { get { return m_oLS.GetString("HintBtn_TestPlanEdit_Shortcut"); } }

        public static string HintBtn_SingleTestRun_Shortcut { get { return m_oLS.GetString("HintBtn_SingleTestRun_Shortcut"); } }
        public static string HintBtn_RunOptions_Shortcut { get { return m_oLS.GetString("HintBtn_RunOptions_Shortcut"); } }
        public static string HintBtn_Run_Shortcut { get { return m_oLS.GetString("HintBtn_Run_Shortcut"); } }
        public static string HintBtn_RunTopMost_Shortcut { get { return m_oLS.GetString("HintBtn_RunTopMost_Shortcut"); } }

        public static string HintBtn_Insert { get { return m_oLS.GetString("HintBtn_Insert"); } }

        public static string HintBtn_Prev { get { return m_oLS.GetString("HintBtn_Prev"); } }

        public static string HintBtn_Stop { get { return m_oLS.GetString("HintBtn_Stop"); } }

        public static string HintBtn_SaveRelay { get { return m_oLS.GetString("HintBtn_SaveRelay"); } }

        public static string HintBtn_SavePlan { get { return m_oLS.GetString("HintBtn_SavePlan"); } }

        public static string HintBtn_Save { get { return m_oLS.GetString("HintBtn_Save"); } }

        public static string HintBtn_AutoRun { get { return m_oLS.GetString("HintBtn_AutoRun"); } }

        public static string HintBtn_ControlPanel { get { return m_oLS.GetString("HintBtn_ControlPanel"); } }

        public static string HintBtn_RunResume { get { return m_oLS.GetString("HintBtn_RunResume"); } }

        /// <summary>
        /// HintBtn_ElectricianResume and HintBtn_ContinueStation both read m_oMainLS; HintBtn_Tools
        /// after them goes back to m_oLS.
        /// </summary>
        public static string HintBtn_ElectricianResume { get { return m_oMainLS.GetString("HintBtn_ElectricianResume"); } }
        public static string HintBtn_ContinueStation { get { return m_oMainLS.GetString("HintBtn_ContinueStation"); } }
        public static string HintBtn_Tools { get { return m_oLS.GetString("HintBtn_Tools"); } }
        public static string HintBtn_VectorCalculator { get { return m_oLS.GetString("HintBtn_VectorCalculator"); } }

        public static string HintBtn_Close { get { return m_oLS.GetString("HintBtn_Close"); } }

        /// <summary>
        /// HintBtn_PrevWork is another hint text served by m_oMainLS instead of m_oLS.
        /// </summary>
        public static string HintBtn_PrevWork { get { return m_oMainLS.GetString("HintBtn_PrevWork"); } }

        /// <summary>
        /// The three creep hint texts are separate keys in m_oLS, each read on its own.
        /// </summary>
        public static string HintBtn_TestRunCreepContinue { get { return m_oLS.GetString("HintBtn_TestRunCreepContinue"); } }
        public static string HintBtn_TestRunCreepResetZero { get { return m_oLS.GetString("HintBtn_TestRunCreepResetZero"); } }
        public static string HintBtn_TestRunCreepPauseAtLimit { get { return m_oLS.GetString("HintBtn_TestRunCreepPauseAtLimit"); } }
        public static string HintBtn_SaveAsPWebConfiguration { get { return m_oLS.GetString("HintBtn_SaveAsPWebConfiguration"); } }

        #endregion

        #region Plotting

        /// <summary>
        /// Axis titles are getters, so a title requested after a culture switch comes back in the
        /// new culture. Text a caller has already stored keeps the culture it was read in.
        /// </summary>
        public static string Plotting_AxisTitle_Current { get { return m_oLS.GetString("Plotting_AxisTitle_Current"); } }
        public static string Plotting_AxisTitle_Frequency { get { return m_oLS.GetString("Plotting_AxisTitle_Frequency"); } }
        public static string Plotting_AxisTitle_Power { get { return m_oLS.GetString("Plotting_AxisTitle_Power"); } }
        public static string Plotting_AxisTitle_Voltage { get { return m_oLS.GetString("Plotting_AxisTitle_Voltage"); } }
        public static string Plotting_AxisTitle_WattOrVar { get { return m_oLS.GetString("Plotting_AxisTitle_WattOrVar"); } }
        public static string Plotting_AxisTitle_Energy { get { return m_oLS.GetString("Plotting_AxisTitle_Energy"); } }
        public static string Plotting_AxisTitle_Phasor { get { return m_oLS.GetString("Plotting_AxisTitle_Phasor"); } }

        public static string Plotting_Data { get { return m_oLS.GetString("Plotting_Data"); } }

        #endregion

        #region Vector Calculation Tools

        /// <summary>
        /// These VectorCalc_ keys are distinct from the VectorCalculatorDialog_ keys further down.
        /// For example, VectorCalc_Title_Result and VectorCalculatorDialog_Title_Result are two
        /// separate entries.
        /// </summary>
        public static string VectorCalc_Tab_Calculator { get { return m_oLS.GetString("VectorCalc_Tab_Calculator"); } }
        public static string VectorCalc_Tab_RelayFunctions { get { return m_oLS.GetString("VectorCalc_Tab_RelayFunctions"); } }
        public static string VectorCalc_Title_Result { get { return m_oLS.GetString("VectorCalc_Title_Result"); } }

        #endregion

        #region Instrument Info Panel

        /// <summary>
        /// InstrumentPanel_Main and all the InstrTab_ entries are read from m_oLS with keys equal
        /// to their names.
        /// </summary>
        public static string InstrumentPanel_Main { get { return m_oLS.GetString("InstrumentPanel_Main"); } }
        public static string InstrTab_This { get { return m_oLS.GetString("InstrTab_This"); } }

        public static string InstrTab_Controls { get { return m_oLS.GetString("InstrTab_Controls"); } }
        public static string InstrTab_Metering { get { return m_oLS.GetString("InstrTab_Metering"); } }
        public static string InstrTab_CombinedIO { get { return m_oLS.GetString("InstrTab_CombinedIO"); } }
        public static string InstrTab_Diagnostics { get { return m_oLS.GetString("InstrTab_Diagnostics"); } }
        public static string InstrTab_SymmetricalCompCalculator { get { return m_oLS.GetString("InstrTab_SymmetricalCompCalculator"); } }

        #endregion

        #region Tools Panel

        /// <summary>
        /// Tools panel titles read m_oLS. Their keys match the property names exactly, including
        /// digits and underscores.
        /// </summary>
        public static string ToolsPanel_Main { get { return m_oLS.GetString("ToolsPanel_Main"); } }
        public static string ToolsTab_Storage { get { return m_oLS.GetString("ToolsTab_Storage"); } }
        public static string ToolsTab_CharEditing { get { return m_oLS.GetString("ToolsTab_CharEditing"); } }
        public static string ToolsTab_ProtestConversion { get { return m_oLS.GetString("ToolsTab_ProtestConversion"); } }
        public static string ToolsTab_Touchup { get { return m_oLS.GetString("ToolsTab_Touchup"); } }
        public static string ToolsTab_Notify { get { return m_oLS.GetString("ToolsTab_Notify"); } }
        public static string ToolsTab_FirmwareUpgrade { get { return m_oLS.GetString("ToolsTab_FirmwareUpgrade"); } }
        public static string ToolsTab_NotifySaved { get { return m_oLS.GetString("ToolsTab_NotifySaved"); } }
        public static string ToolsTab_SyncFiles { get { return m_oLS.GetString("ToolsTab_SyncFiles"); } }
        /// <summary>
        /// This key is separate from ConvertMultipleTestsBetweenRT4_1ToF6_1 in the Multiple DAC
        /// region, which is also a field rather than a getter.
        /// </summary>
        public static string ToolsTab_ConvertMultipleRT4_1ToF6_1 { get { return m_oLS.GetString("ToolsTab_ConvertMultipleRT4_1ToF6_1"); } }
        public static string ToolsTab_HealthCheck { get { return m_oLS.GetString("ToolsTab_HealthCheck"); } }
        #endregion

        #region Admin Panel

        /// <summary>
        /// Resolved through m_oMainLS, unlike its neighbours in this region.
        /// </summary>
        public static string AdminPanel_Main { get { return m_oMainLS.GetString("AdminPanel_Main"); } }
        /// <summary>
        /// AdminTab_WorkProcs, AdminTab_Style and AdminTab_Categs go back to m_oLS after the
        /// m_oMainLS title above.
        /// </summary>
        public static string AdminTab_WorkProcs { get { return m_oLS.GetString("AdminTab_WorkProcs"); } }
        public static string AdminTab_Style { get { return m_oLS.GetString("AdminTab_Style"); } }
        public static string AdminTab_Categs { get { return m_oLS.GetString("AdminTab_Categs"); } }
        /// <summary>
        /// Listed under Admin but named DataDictionary_, and read from m_oMainLS.
        /// DataDictionary_RetestCategory in the PSLib DataDictionary region reads m_oLS instead.
        /// </summary>
        public static string DataDictionary_RetestPlanner { get { return m_oMainLS.GetString("DataDictionary_RetestPlanner"); } }
        /// <summary>
        /// The key keeps the capital D exactly as written. Whether the lookup would also accept
        /// other casings is up to LocalizedStringLookup, not this class.
        /// </summary>
        public static string ADminTab_LimitPreset { get { return m_oMainLS.GetString("ADminTab_LimitPreset"); } }
        /// <summary>
        /// AdminTab_Edit is also resolved through m_oMainLS.
        /// </summary>
        public static string AdminTab_Edit { get { return m_oMainLS.GetString("AdminTab_Edit"); } }

        /// <summary>
        /// The two AdminPanel_ texts that follow read m_oLS.
        /// </summary>
        public static string AdminPanel_Editing { get { return m_oLS.GetString("AdminPanel_Editing"); } }

        public static string AdminPanel_NotImplementedYet { get { return m_oLS.GetString("AdminPanel_NotImplementedYet"); } }

        #endregion
        #region Categories Schedule Computation

        /// <summary>
        /// This is a getter, while the three Expiration texts and OtherType below are fields fixed
        /// at type initialization. Within one region, some texts therefore follow a culture change
        /// and others do not.
        /// </summary>
        public static string CategSched_NoTestOlderThanStart { get { return m_oLS.GetString("CategSched_NoTestOlderThanStart"); } }

        /// <summary>
        /// Declared in the order Long, Short, Medium. The declaration order decides only the order
        /// of their lookups during type initialization, not any ordering of the values.
        /// </summary>
        public static string ExpirationLong = m_oLS.GetString("ExpirationLong");
        public static string ExpirationShort = m_oLS.GetString("ExpirationShort");
        public static string ExpirationMedium = m_oLS.GetString("ExpirationMedium");
        /// <summary>
        /// The resource key "OTHER" does not match the field name.
        /// </summary>
        public static string OtherType = m_oLS.GetString("OTHER");

        /// <summary>
        /// Each call to the property builds a formatter that takes one string argument and returns
        /// the formatted text.
        /// </summary>
        public static Func<string, string> CategSched_NextDate_Category { get { return m_oLS.GetString<string, string>("CategSched_NextDate_Category"); } }

        /// <summary>
        /// Each read returns a new Func instance. A caller that keeps one reuses that instance, and
        /// reading the property again produces another. Writing CategSched_NextDate_TestPlan(name)
        /// reads the property and invokes the result in one expression.
        /// </summary>
        public static Func<string, string> CategSched_NextDate_TestPlan { get { return m_oLS.GetString<string, string>("CategSched_NextDate_TestPlan"); } }

        /// <summary>
        /// Same one-argument shape as the two formatters above, bound to its own key.
        /// </summary>
        public static Func<string, string> CategSched_NextDate_TestStep { get { return m_oLS.GetString<string, string>("CategSched_NextDate_TestStep"); } }

        #endregion
        #region BELRAVEL Admin Panel

        /// <summary>
        /// The resource key uses mixed case and has no underscore, unlike the property name.
        /// </summary>
        public static string BELRAVELAdminPanel_NotImplementedYet { get { return m_oLS.GetString("BelravelAdminPanelNotImplementedYet"); } }

        #endregion
        #region Report Template Choices

        /// <summary>
        /// The key comes from m_oMainLS, and its name does not match the property name.
        /// </summary>
        public static string MenuItem_CustomTemplates { get { return m_oMainLS.GetString("ReportChoicesTab_Directory"); } }

        /// <summary>
        /// Read from m_oMainLS with the key "ReportChoicesTab_CalibrationReport". The property name
        /// is spelled differently from the key, and only the key has to match the resource entry.
        /// </summary>
        public static string MenuItem_CalibirationReport { get { return m_oMainLS.GetString("ReportChoicesTab_CalibrationReport"); } }
        #endregion
        #region PSLib DataDictionary

        /// <summary>
        /// Both DataDictionary_RetestCategory keys are read from m_oLS. The _Colors variant is a
        /// separate entry, not derived from the first.
        /// </summary>
        public static string DataDictionary_RetestCategory { get { return m_oLS.GetString("DataDictionary_RetestCategory"); } }
        public static string DataDictionary_RetestCategory_Colors { get { return m_oLS.GetString("DataDictionary_RetestCategory_Colors"); } }

        public static string Tab_Categories { get { return m_oLS.GetString("Tab_Categories"); } }
        public static string Tab_GlobalRules { get { return m_oLS.GetString("Tab_GlobalRules"); } }

        #endregion

        #region Help Tab

        /// <summary>
        /// Help tab texts are getters on m_oLS with keys equal to their names.
        /// </summary>
        public static string HelpTab_Help { get { return m_oLS.GetString("HelpTab_Help"); } }

        public static string HelpTab_NotFound { get { return m_oLS.GetString("HelpTab_NotFound"); } }

        public static string HelpTab_Settings { get { return m_oLS.GetString("HelpTab_Settings"); } }

        public static string HelpTab_SaveClosePlan { get { return m_oLS.GetString("HelpTab_SaveClosePlan"); } }

        /// <summary>
        /// HelpTab_AutoSave is a different key from ProductInfo_AutoSave, which is read from
        /// m_oMainLS.
        /// </summary>
        public static string HelpTab_AutoSave { get { return m_oLS.GetString("HelpTab_AutoSave"); } }

        #endregion

        #region testing

        /// <summary>
        /// This MainTab_Files reads m_oLS. It is a different member from
        /// CysaRo.LocalizedStrings.SR.MainTab_Files, which belongs to the other assembly's class.
        /// </summary>
        public static string MainTab_Files { get { return m_oLS.GetString("MainTab_Files"); } }

        /// <summary>
        /// The FileTab keys have no underscore after the prefix, and the lookup uses them exactly
        /// as written.
        /// </summary>
        public static string FileTabFilesTitle { get { return m_oLS.GetString("FileTabFilesTitle"); } }
        public static string FileTabFilesActions { get { return m_oLS.GetString("FileTabFilesActions"); } }
        public static string FileTabRecentItems { get { return m_oLS.GetString("FileTabRecentItems"); } }
        public static string FileTabRecentPref { get { return m_oLS.GetString("FileTabRecentPref"); } }

        /// <summary>
        /// Fixed at type load. Unlike the neighbouring tab titles, it does not follow a later
        /// culture change.
        /// </summary>
        public static string MainTab_Settings = m_oLS.GetString("MainTab_Settings");

        /// <summary>
        /// MainTab_Help, MainTab_Preferences and MainTab_Instrument are getters, unlike the
        /// MainTab_Settings field just above.
        /// </summary>
        public static string MainTab_Help { get { return m_oLS.GetString("MainTab_Help"); } }

        /// <summary>
        /// BtnPreferences does not read this member; it forwards to MainTab_Preferences of
        /// CysaRo.LocalizedStrings.SR instead.
        /// </summary>
        public static string MainTab_Preferences { get { return m_oLS.GetString("MainTab_Preferences"); } }

        public static string MainTab_Instrument { get { return m_oLS.GetString("MainTab_Instrument"); } }



        /// <summary>
        /// Plotting_PostProp, Plotting_Options and Plotting_Formulae sit outside the Plotting
        /// region but read m_oLS the same way.
        /// </summary>
        public static string Plotting_PostProp { get { return m_oLS.GetString("Plotting_PostProp"); } }

        public static string Plotting_Options { get { return m_oLS.GetString("Plotting_Options"); } }

        public static string Plotting_Formulae { get { return m_oLS.GetString("Plotting_Formulae"); } }

        /// <summary>
        /// The first four TestStepDetailsTab_Dyn texts are fields fixed at type initialization. The
        /// Dyn entries from TestStepDetailsTab_DynZstart onward are getters.
        /// </summary>
        public static string TestStepDetailsTab_DynSearch = m_oLS.GetString("TestStepDetailsTab_DynSearch");

        public static string TestStepDetailsTab_DynStatic = m_oLS.GetString("TestStepDetailsTab_DynStatic");

        public static string TestStepDetailsTab_DynRamp = m_oLS.GetString("TestStepDetailsTab_DynRamp");

        public static string TestStepDetailsTab_DynTime = m_oLS.GetString("TestStepDetailsTab_DynTime");

        public static string PrefGen_PreviewFont { get { return m_oLS.GetString("PrefGen_PreviewFont"); } }

        /// <summary>
        /// A getter, unlike DynSearch through DynTime above, so it follows a later culture change.
        /// </summary>
        public static string TestStepDetailsTab_DynZstart { get { return m_oLS.GetString("TestStepDetailsTab_DynZstart"); } }

        public static string TestStepDetailsTab_DynTripOnTime { get { return m_oLS.GetString("TestStepDetailsTab_DynTripOnTime"); } }

        public static string TestStepDetailsTab_DynDistance { get { return m_oLS.GetString("TestStepDetailsTab_DynDistance"); } }

        public static string TestStepDetailsTab_DynPowerSwing { get { return m_oLS.GetString("TestStepDetailsTab_DynPowerSwing"); } }

        /// <summary>
        /// The TitleCase keys are separate entries from ConnectTab_Connect and the plan tab texts.
        /// Nothing here derives one casing from another.
        /// </summary>
        public static string ConnectTab_TitleCaseConnect { get { return m_oLS.GetString("ConnectTab_TitleCaseConnect"); } }

        public static string TestPlanTab_TitleCaseClosePlan { get { return m_oLS.GetString("TestPlanTab_TitleCaseClosePlan"); } }
        public static string TestPlanTab_TitleCaseSavePlan { get { return m_oLS.GetString("TestPlanTab_TitleCaseSavePlan"); } }

        public static string MainTab_Control { get { return m_oLS.GetString("MainTab_Control"); } }

        /// <summary>
        /// InWork_MainForm and InWork_GoFurther are fields, so their text is taken once during type
        /// initialization.
        /// </summary>
        public static string InWork_MainForm = m_oLS.GetString("InWork_MainForm");

        public static string InWork_GoFurther = m_oLS.GetString("InWork_GoFurther");


        /// <summary>
        /// The text comes from the enum localizer for EDisplayUnitsTime value 0, not from a
        /// resource key in this class.
        /// </summary>
        public static string MainForm_Second { get { return CysaRo.CysaRo.Localizer.EnumString(typeof(Obsaro.Infrastructure.EDisplayUnitsTime), 0); } }

        /// <summary>
        /// Comes from a resource key in m_oLS, while its neighbours MainForm_Second and
        /// MainForm_Msec come from the enum localizer.
        /// </summary>
        public static string MainForm_Cycle { get { return m_oLS.GetString("MainForm_Cycle"); } }

        /// <summary>
        /// Same enum localizer as MainForm_Second, using value 1.
        /// </summary>
        public static string MainForm_Msec { get { return CysaRo.CysaRo.Localizer.EnumString(typeof(Obsaro.Infrastructure.EDisplayUnitsTime), 1); } }

        /// <summary>
        /// A field, so it keeps the text looked up during type initialization.
        /// </summary>
        public static string MainForm_FixHDMI = m_oLS.GetString("MainForm_FixHDMI");

        public static string TabControl_ListofCommands { get { return m_oLS.GetString("TabControl_ListofCommands"); } }

        /// <summary>
        /// All VectorCalculatorDialog_ members are getters on m_oLS. The MenuItems keys repeat the
        /// full prefix chain inside the key string.
        /// </summary>
        public static string VectorCalculatorDialog_Tab_Calculator { get { return m_oLS.GetString("VectorCalculatorDialog_Tab_Calculator"); } }

        public static string VectorCalculatorDialog_Calculator_Ok { get { return m_oLS.GetString("VectorCalculatorDialog_Calculator_Ok"); } }

        public static string VectorCalculatorDialog_Calculator_MenuItems_AppendOk { get { return m_oLS.GetString("VectorCalculatorDialog_Calculator_MenuItems_AppendOk"); } }

        public static string VectorCalculatorDialog_Calculator_MenuItems_SelectAll { get { return m_oLS.GetString("VectorCalculatorDialog_Calculator_MenuItems_SelectAll"); } }

        public static string VectorCalculatorDialog_Calculator_MenuItems_RemoveAll { get { return m_oLS.GetString("VectorCalculatorDialog_Calculator_MenuItems_RemoveAll"); } }

        public static string VectorCalculatorDialog_Title_Result { get { return m_oLS.GetString("VectorCalculatorDialog_Title_Result"); } }

        /// <summary>
        /// TI_Lead and TI_Lag are two separate keys.
        /// </summary>
        public static string VectorCalculatorDialog_TI_Lead { get { return m_oLS.GetString("VectorCalculatorDialog_TI_Lead"); } }

        public static string VectorCalculatorDialog_TI_Lag { get { return m_oLS.GetString("VectorCalculatorDialog_TI_Lag"); } }

        /// <summary>
        /// Validation_Error and Validation_Warning are getters on m_oLS with keys equal to their
        /// names.
        /// </summary>
        public static string Validation_Error { get { return m_oLS.GetString("Validation_Error"); } }
        
        public static string Validation_Warning { get { return m_oLS.GetString("Validation_Warning"); } }

        /// <summary>
        /// Formats the key with the given name, so it is looked up again on every call.
        /// </summary>
        public static string RelayCmd_NotAvailable(string name) { return m_oLS.GetString("RelayCmd_NotAvailable", name); }

        /// <summary>
        /// The object argument is handed to the lookup as a format argument.
        /// </summary>
        public static string EStations_Load_Error(object sDetails) { return m_oLS.GetString("EStations_Load_Error", sDetails); }
        /// <summary>
        /// Follows the same pattern as EStations_Load_Error, with its own key. The single object
        /// argument is passed unchanged to GetString, so the lookup's formatting decides its text
        /// form.
        /// </summary>
        public static string MDI_Error(object sDetails) { return m_oLS.GetString("MDI_Error", sDetails); }
        

        /// <summary>
        /// A field, so this command text is fixed when SR is initialized.
        /// </summary>
        public static string GrtEditor_Cmd = m_oLS.GetString("GrtEditor_Cmd");
        
        public static string TestPlan_DataEntry_Description { get { return m_oLS.GetString("TestPlan_DataEntry_Description"); } }

        public static string TestPlan_Transducer_Description { get { return m_oLS.GetString("TestPlan_Transducer_Description"); } }
        /// <summary>
        /// TimedOut and CanceledRun have no prefix, and both are looked up on each read.
        /// </summary>
        public static string TimedOut { get { return m_oLS.GetString("TimedOut"); } }
        public static string CanceledRun { get { return m_oLS.GetString("CanceledRun"); } }

        /// <summary>
        /// InColor and InColorClick are fields fixed at type initialization.
        /// </summary>
        public static string InColor = m_oLS.GetString("InColor");

        public static string InColorClick = m_oLS.GetString("InColorClick");

        /// <summary>
        /// A getter, while OpenControlPanelMaterialVersion below is a field. The two are separate
        /// keys.
        /// </summary>
        public static string ControlPanelMaterialLastRelease { get { return m_oLS.GetString("ControlPanelMaterialLastRelease"); } }

        /// <summary>
        /// A field, so a culture change after type initialization does not change this caption.
        /// </summary>
        public static string Cancel = m_oLS.GetString("Cancel");

        public static string DownloadLatestRelease = m_oLS.GetString("DownloadLatestRelease");

        public static string OpenControlPanelMaterialVersion = m_oLS.GetString("OpenControlPanelMaterialVersion");

        /// <summary>
        /// DacTestNamesCsvFile is a field. The two TestNamesCsvFile entries below are separate keys
        /// without the Dac prefix.
        /// </summary>
        public static string DacTestNamesCsvFile = m_oLS.GetString("DacTestNamesCsvFile");

        #region Multiple DAC
        public static string TestNamesCsvFileMultipleTests = m_oLS.GetString("TestNamesCsvFileMultipleTests");

        public static string TestNamesCsvFileSingleTest = m_oLS.GetString("TestNamesCsvFileSingleTest");

        public static string ConvertMultipleTestsBetweenRT4_1ToF6_1 = m_oLS.GetString("ConvertMultipleTestsBetweenRT4_1ToF6_1");

        /// <summary>
        /// The two MultipleDacConversion texts are getters, unlike the three fields above them in
        /// this region.
        /// </summary>
        public static string MultipleDacConversionListStart { get { return m_oLS.GetString("MultipleDacConversionListStart"); } }

        public static string MultipleDacConversionErrorExists { get { return m_oLS.GetString("MultipleDacConversionErrorExists"); } }

        #endregion

        /// <summary>
        /// PrefGen_RetestPlanner reads m_oLS and is separate from DataDictionary_RetestPlanner,
        /// which reads m_oMainLS.
        /// </summary>
        public static string PrefGen_RetestPlanner { get { return m_oLS.GetString("PrefGen_RetestPlanner"); } }

        #region Template report
        /// <summary>
        /// All BarrelDeclutter texts are fields. The _1Txt and _2Txt entries are separate keys from
        /// BarrelDeclutter_PreventsUpload.
        /// </summary>
        public static string BarrelDeclutter_PreventsUpload = m_oLS.GetString("BarrelDeclutter_PreventsUpload");

        public static string BarrelDeclutter_Intro = m_oLS.GetString("BarrelDeclutter_Intro");
        public static string BarrelDeclutter_PreventsUpload_1Txt = m_oLS.GetString("BarrelDeclutter_PreventsUpload_1Txt");
        public static string BarrelDeclutter_PreventsUpload_2Txt = m_oLS.GetString("BarrelDeclutter_PreventsUpload_2Txt");
        public static string BarrelDeclutter_FixInstructions = m_oLS.GetString("BarrelDeclutter_FixInstructions");
        #endregion

        /// <summary>
        /// Each read returns a new one-argument formatter.
        /// </summary>
        public static Func<string, string> NotAvailable { get { return m_oLS.GetString<string, string>("NotAvailable"); } }

        /// <summary>
        /// Like NotAvailable, each of these returns a fresh one-argument formatter on every read,
        /// keyed by its own name.
        /// </summary>
        public static Func<string, string> ValidatingItem { get { return m_oLS.GetString<string, string>("ValidatingItem"); } }
        public static Func<string, string> ConnectionTestCaption2 { get { return m_oLS.GetString<string, string>("ConnectionTestCaption2"); } }
        public static Func<string, string> ConnectionTestCaption3 { get { return m_oLS.GetString<string, string>("ConnectionTestCaption3"); } }

        #region leftover

        /// <summary>
        /// Every member of this region is a field, so all of them are looked up once during type
        /// initialization, in declaration order.
        /// </summary>
        public static string Confirm_Discard_Changes = m_oLS.GetString("Confirm_Discard_Changes");
        public static string Warning_Discard_Changes = m_oLS.GetString("Warning_Discard_Changes");
        public static string Confirm_Required = m_oLS.GetString("Confirm_Required");

        /// <summary>
        /// Warning_No_File_Open and Error_No_File_Open further down are distinct keys.
        /// </summary>
        public static string Warning_No_File_Open = m_oLS.GetString("Warning_No_File_Open");
        public static string Warning_Remove_Grid = m_oLS.GetString("Warning_Remove_Grid");
        public static string Warning_No_Parent_Child = m_oLS.GetString("Warning_No_Parent_Child");
        public static string Warning_XML_No_Parent_Child = m_oLS.GetString("Warning_XML_No_Parent_Child");
        public static string Warning_Save_File = m_oLS.GetString("Warning_Save_File");
        public static string Warning_Overwrite_File = m_oLS.GetString("Warning_Overwrite_File");

        /// <summary>
        /// These Error_ fields are looked up once, and their key strings equal the field names.
        /// </summary>
        public static string Error_Open = m_oLS.GetString("Error_Open");
        public static string Error_Save = m_oLS.GetString("Error_Save");
        public static string Error_Save_As = m_oLS.GetString("Error_Save_As");
        public static string Error_Import_Folder = m_oLS.GetString("Error_Import_Folder");
        public static string Error_File = m_oLS.GetString("Error_File");
        public static string Error_Project = m_oLS.GetString("Error_Project");
        public static string Error_Source = m_oLS.GetString("Error_Source");
        public static string Error_Grid = m_oLS.GetString("Error_Grid");
        public static string Error_Path = m_oLS.GetString("Error_Path");
        public static string Error_External = m_oLS.GetString("Error_External");

        public static string Error_Open_File = m_oLS.GetString("Error_Open_File");
        public static string Error_Save_XML = m_oLS.GetString("Error_Save_XML");
        public static string Error_Save_Project = m_oLS.GetString("Error_Save_Project");
        public static string Error_Formulae_Import_File = m_oLS.GetString("Error_Formulae_Import_File");
        public static string Error_Default_Export_Folder = m_oLS.GetString("Error_Default_Export_Folder");
        /// <summary>
        /// Error_Invalid_XML_File is one key; Invalid_XML_No_Parent_Child and
        /// Warning_XML_No_Parent_Child are two others.
        /// </summary>
        public static string Error_Invalid_XML_File = m_oLS.GetString("Error_Invalid_XML_File");
        public static string Error_No_File_Open = m_oLS.GetString("Error_No_File_Open");
        public static string Error_No_Information_Source = m_oLS.GetString("Error_No_Information_Source");
        public static string Error_Empty_Column = m_oLS.GetString("Error_Empty_Column");
        public static string Error_No_Column_Mapping = m_oLS.GetString("Error_No_Column_Mapping");
        public static string Error_Select_Column_Changes = m_oLS.GetString("Error_Select_Column_Changes");
        public static string Error_Select_Test_Plan_Mapping = m_oLS.GetString("Error_Select_Test_Plan_Mapping");
        public static string Error_No_Changes = m_oLS.GetString("Error_No_Changes");
        public static string Error_No_Mapping = m_oLS.GetString("Error_No_Mapping");
        public static string Error_Work_Procedure_Node_Selected = m_oLS.GetString("Error_Work_Procedure_Node_Selected");

        /// <summary>
        /// The Information_ texts are fields, read once from m_oLS.
        /// </summary>
        public static string Information_Active_Process_Running = m_oLS.GetString("Information_Active_Process_Running");
        public static string Information_Inactive_Parent_Child = m_oLS.GetString("Information_Inactive_Parent_Child");
        public static string Information_Success_Save_File_To = m_oLS.GetString("Information_Success_Save_File_To");
        public static string Information_Success_Save_File = m_oLS.GetString("Information_Success_Save_File");
        public static string Information_New_Names_Assigned = m_oLS.GetString("Information_New_Names_Assigned");
        public static string Information_New_Folders_Created_From_Mappings = m_oLS.GetString("Information_New_Folders_Created_From_Mappings");

        /// <summary>
        /// These Confirm_ fields join Confirm_Discard_Changes and Confirm_Required at the top of
        /// the region, and all are fixed at type initialization.
        /// </summary>
        public static string Confirm_Remove_Column = m_oLS.GetString("Confirm_Remove_Column");
        public static string Confirm_Destination_Column = m_oLS.GetString("Confirm_Destination_Column");
        public static string Confirm_Delete_Folder = m_oLS.GetString("Confirm_Delete_Folder");


        /// <summary>
        /// The misspelled resource key must match the resource file exactly as written.
        /// </summary>
        public static string Settings_Options_Dublicate_Field = m_oLS.GetString("Settings_Options_Dublicate_Field");

        /// <summary>
        /// Invalid_XML_No_Parent_Child is a different key from Warning_XML_No_Parent_Child above.
        /// </summary>
        public static string Invalid_Table_Subtable_Combination = m_oLS.GetString("Invalid_Table_Subtable_Combination");
        public static string Invalid_Project = m_oLS.GetString("Invalid_Project");
        public static string Invalid_XML_No_Parent_Child = m_oLS.GetString("Invalid_XML_No_Parent_Child");

        /// <summary>
        /// The loading error texts are fields, and their keys carry the _Error suffix exactly as
        /// the field names do.
        /// </summary>
        public static string File_Not_Opened_Error = m_oLS.GetString("File_Not_Opened_Error");
        public static string Loading_No_Columns_Error = m_oLS.GetString("Loading_No_Columns_Error");
        public static string Line_IsEmpty_Error = m_oLS.GetString("Line_IsEmpty_Error");
        public static string Delimiter_NotMatched_Error = m_oLS.GetString("Delimiter_NotMatched_Error");
        public static string Line_Not_Completed_Error = m_oLS.GetString("Line_Not_Completed_Error");

        /// <summary>
        /// Prefix_Line, Suffix_ColumnName and Default_TableName are fields holding plain text.
        /// Nothing in this class joins them to other strings.
        /// </summary>
        public static string Prefix_Line = m_oLS.GetString("Prefix_Line");
        public static string Suffix_ColumnName = m_oLS.GetString("Suffix_ColumnName");
        public static string Default_TableName = m_oLS.GetString("Default_TableName");

        public static string Center_Column_Name = m_oLS.GetString("Center_Column_Name");
        public static string No_Data_Imported_Info = m_oLS.GetString("No_Data_Imported_Info");
        #endregion

        #region control panel

        /// <summary>
        /// The control panel texts in this region are all fields, so their culture is fixed at type
        /// initialization.
        /// </summary>
        public static string Select_Page_For_HID_Table_Name = m_oLS.GetString("Select_Page_For_HID_Table_Name");
        public static string Select_All_Field_Name = m_oLS.GetString("Select_All_Field_Name");
        public static string Select_None_Field_Name = m_oLS.GetString("Select_None_Field_Name");
        public static string Show_Non_Owned_Networks_Field_Name = m_oLS.GetString("Show_Non_Owned_Networks_Field_Name");
        /// <summary>
        /// The HID_Table_Browser_Compare keys are five separate entries. The _Result variants are
        /// not derived from the base ones.
        /// </summary>
        public static string HID_Table_Browser_Compare_Match_Selected_Result = m_oLS.GetString("HID_Table_Browser_Compare_Match_Selected_Result");
        public static string HID_Table_Browser_Compare_No_Match_Selected = m_oLS.GetString("HID_Table_Browser_Compare_No_Match_Selected");
        public static string HID_Table_Browser_Compare_Insert_Selected_Result = m_oLS.GetString("HID_Table_Browser_Compare_Insert_Selected_Result");
        public static string HID_Table_Browser_Compare_Insert_Selected = m_oLS.GetString("HID_Table_Browser_Compare_Insert_Selected");
        public static string HID_Table_Browser_Compare_Match_Selected = m_oLS.GetString("HID_Table_Browser_Compare_Match_Selected");

        public static string Comparing_HID_Table_With_Table = m_oLS.GetString("Comparing_HID_Table_With_Table");

        /// <summary>
        /// Error_No_Column_Selected is separate from Error_No_Column_Mapping in the leftover
        /// region.
        /// </summary>
        public static string Error_No_Column_Selected = m_oLS.GetString("Error_No_Column_Selected");

        /// <summary>
        /// Title and Body are two keys, each read once.
        /// </summary>
        public static string F6_Control_Panel_Material_Title = m_oLS.GetString("F6_Control_Panel_Material_Title");
        public static string F6_Control_Panel_Material_Body = m_oLS.GetString("F6_Control_Panel_Material_Body");
        /// <summary>
        /// The Yes and No captions are cached at type load, like the other fields.
        /// </summary>
        public static string Yes = m_oLS.GetString("Yes");
        /// <summary>
        /// Paired with Yes above; both are read from m_oLS.
        /// </summary>
        public static string No = m_oLS.GetString("No");

        #endregion
        #endregion
        #endregion
        #endregion
    }
}
