/*
 * Holds the F6 session preferences in memory and moves each one between a field or property and a
 * named registry value, using the base class's RegistryRead and RegistryWrite.
 * LoadAllRegistrySettings and SaveAllRegistrySettings each call one private reader (RR prefix) or
 * writer (RW prefix) per setting, then call the base class last so its own checks see the values
 * handled here. Each reader passes a fallback, usually the current value seeded from a Default_
 * static or an initializer, and casts the result back to the setting's type. Composite settings
 * such as plot settings, report flags and metadata are stored as serialized strings, and their
 * readers fall back to older keys when the current key is empty. The Save... methods persist one
 * setting at a time without a full save.
 */
using System;
using System.Drawing;
using System.IO;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.Util;
using Obsaro.Plotting.Preferences;

namespace Obsaro.F6.Preferences
{
    //We need to load and save the session preferences here
    public class SessionF6Preferences : SessionPlotPreferences
    {

        /// <summary>
        /// Both tolerance initializers also act as load fallbacks. RRDefaultMeteringTolPercent and
        /// RRDefaultFuncTestTolPercent pass the current value to RegistryRead, so on a fresh
        /// instance with no stored key 0.5 and 20.0 stay in place. A stored 1.0 would replace the
        /// 0.5.
        /// </summary>
        public double DefaultMeteringTolPercent { get; set; } = 0.5;
        public double DefaultFuncTestTolPercent { get; set; } = 20.0;

        /// <summary>
        /// The Default_ statics seed the matching instance fields through field initializers, which
        /// run once per new instance. Assigning one of these public statics at runtime changes only
        /// instances built afterwards. Existing instances keep the value they were given or later
        /// loaded.
        /// </summary>
        public static Color Default_PhasorBackColor = Color.LightYellow;
        public static Color Default_PhasorGridColor = Color.LightGray;
        public static Color Default_TraceColor = Color.DarkBlue;
        public static bool Default_ShowPhasorGridLines = true;
        public static bool Default_SuppressDueOvertueInfo = false;
        public static bool Default_SuppressInstrumentPrompt = false;
        public static int Default_AutorunDelay_ms = 3000;

        public static bool Default_AutoApplyToHistory = true;
        public static bool Default_OverlayLatestResult = false;
        public static bool Default_EnableTimedAutosave = false;
        public static bool Default_AutoSaveAfterTest = true;
        public static int Default_AutosaveInterval = 15;
        /// <summary>
        /// Built from the Program Files special folder when the type is first initialized, so the
        /// default follows the machine's Program Files location. The database default and the
        /// character database default resolve to the same folder.
        /// </summary>
        public static string Default_ConverterDBPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Obsaro\\ProTesT\\Db");
        public static string Default_ConverterCharDBPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Obsaro\\ProTesT\\Db");
        /// <summary>
        /// Combines FileHelper.DefaultPersonalFolder with a relative part that ends in a backslash,
        /// so this default is a folder path with a trailing separator. The character output default
        /// on the next line names a file instead.
        /// </summary>
        public static string Default_ConverterRelayOutFolder = Path.Combine(Obsaro.Util.FileHelper.DefaultPersonalFolder, "Imported Test Plans\\");
        public static string Default_ConverterCharOutPath = Path.Combine(Obsaro.Util.FileHelper.DefaultPersonalFolder, "Characteristics\\Characteristics.xml");
        public static string Default_ConverterF6TestDBPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Obsaro\\F6Test\\Db");

        public static string Default_F6150RecentFwBuilds = "4.27,4.28.1,4.29.4,4.30.1";

        /// <summary>
        /// Has no initializer, so it holds the enum's zero value until RRVectorMode runs. That zero
        /// value is also the fallback used on a first load when no "VectorMode" value is stored.
        /// </summary>
        private Obsaro.Infrastructure.EVectorMode m_eVectorMode;

        /// <summary>
        /// Each of these fields starts at its Default_ value. That starting value is what the
        /// matching RR reader passes as its fallback, so it becomes the effective default whenever
        /// the registry holds nothing for the key.
        /// </summary>
        private Color m_oPhasorBackColor = Default_PhasorBackColor;
        private Color m_oPhasorGridColor = Default_PhasorGridColor;
        private Color m_oTraceColor = Default_TraceColor;
        private bool m_bPhasorShowGrid = Default_ShowPhasorGridLines;
        private bool m_bSuppressDueOverdueInfo = Default_SuppressDueOvertueInfo;
        private bool m_bSuppressInstrumentPrompt = Default_SuppressInstrumentPrompt;
        private int m_iAutorunDelay_ms = Default_AutorunDelay_ms;
        /// <summary>
        /// These flags have no Default_ static. Their literal true initializers are the only
        /// defaults, both for a fresh instance and as the fallback their readers pass, which is the
        /// current field value.
        /// </summary>
        private bool m_bEnableSignalGenerator = true;
        private bool m_bEnableSwing = true;
        private bool m_bIncludeNercFercResults = true;
        private bool m_bIncludeNercFercInstrument = true;
        private bool m_bIncludeNercFercDocSteps = true;
        private bool m_bAutoApplyToHistory = Default_AutoApplyToHistory;
        private bool m_bOverlayLatestResult = Default_OverlayLatestResult;
        private bool m_bEnableTimedAutosave = Default_EnableTimedAutosave;
        private bool m_bAutosaveAfterTest = Default_AutoSaveAfterTest;
        /// <summary>
        /// Initialized to true, and RRPromptForDownrevBackup separately falls back to the literal
        /// true. The two defaults must be changed together or a fresh instance and a loaded one
        /// will disagree.
        /// </summary>
        private bool m_bPromptForDownrevBackup = true;
        private int m_iAutosaveInterval = Default_AutosaveInterval;
        private string m_sConverterDBPath = Default_ConverterDBPath;
        private string m_sConverterCharDBPath = Default_ConverterCharDBPath;
        private string m_sConverterRelayOutFolder = Default_ConverterRelayOutFolder;
        private string m_sConverterCharOutPath = Default_ConverterCharOutPath;

        //------------------------------------------------------
        public void SavePicklists()
        {
            // phasing out RWF6Picklists.  Save the same file type as other settings
            RWF6MetadataV2();
        }

        //------------------------------------------------------
        public void SaveMetadata()
        {
            // Writes only the metadata value under "F6MetadataV2", without a full
            // SaveAllRegistrySettings, and writes nothing while F6Metadata is null. SavePicklists
            // calls the same helper, so both methods store the same value.
            RWF6MetadataV2();
        }

        //------------------------------------------------------
        public void SaveKeySetKeys()
        {
            // Persists only the KeySetKeysXml string under "KeySetKeys". Other changed settings
            // stay unsaved until a full save.
            RWKeySetKeysXml();
        }

        //------------------------------------------------------
        public void SaveCharacteristicsPath()
        {
            // Persists only CharacteristicsPath, through the same writer the full save uses.
            RWCharacteristicsPath();
        }

        //------------------------------------------------------
        public Color PhasorBackColor
        {
            get { return m_oPhasorBackColor; }
            set { m_oPhasorBackColor = value; }
        }

        //------------------------------------------------------
        public Color PhasorGridColor
        {
            get { return m_oPhasorGridColor; }
            set { m_oPhasorGridColor = value; }
        }

        //------------------------------------------------------
        public Color TraceColor
        {
            get { return m_oTraceColor; }
            set { m_oTraceColor = value; }
        }

        //------------------------------------------------------
        public bool ShowPhasorGrid
        {
            get { return m_bPhasorShowGrid; }
            set { m_bPhasorShowGrid = value; }
        }

        //------------------------------------------------------
        public bool SuppressTestDueInfo
        {
            // The public name differs from both the backing field m_bSuppressDueOverdueInfo and
            // the registry key "SuppressDueOverdueInfo". Search by the field or key when tracing
            // where this flag is stored.
            get { return m_bSuppressDueOverdueInfo; }
            set { m_bSuppressDueOverdueInfo = value; }
        }

        //------------------------------------------------------
        public bool SuppressInstrumentPrompt
        {
            get { return m_bSuppressInstrumentPrompt; }
            set { m_bSuppressInstrumentPrompt = value; }
        }

        //------------------------------------------------------
        public bool IncludeNercFercResults
        {
            get { return m_bIncludeNercFercResults; }
            set { m_bIncludeNercFercResults = value; }
        }

        //------------------------------------------------------
        public bool IncludeNercFercInstrument
        {
            get { return m_bIncludeNercFercInstrument; }
            set { m_bIncludeNercFercInstrument = value; }
        }
        public bool IncludeNercFercDocSteps
        {
            get { return m_bIncludeNercFercDocSteps; }
            set { m_bIncludeNercFercDocSteps = value; }
        }
        public int AutorunDelay_ms
        {
            // Loaded with (int) from "AutorunDelay_ms", falling back to the current field value,
            // which is 3000 from Default_AutorunDelay_ms unless changed before the load.
            get { return m_iAutorunDelay_ms; }
            set { m_iAutorunDelay_ms = value; }
        }
        /// <summary>
        /// Auto-property with no backing field. RRPauseAutorunOnError overwrites it on load with a
        /// literal false fallback rather than its current value, so a value set before the load
        /// does not survive when the key is absent.
        /// </summary>
        public bool PauseAutorunOnError { get; set; } = false;

            #region Vector Mode
            //------------------------------------------------------
            public bool EnableSignalGenerator
        {
            get { return m_bEnableSignalGenerator; }
            set { m_bEnableSignalGenerator = value; }
        }

        //------------------------------------------------------
        public bool EnableSwing
        {
            get { return m_bEnableSwing; }
            set { m_bEnableSwing = value; }
        }

        //------------------------------------------------------
        public bool AutoApplyToHistory
        {
            get { return m_bAutoApplyToHistory; }
            set { m_bAutoApplyToHistory = value; }
        }

        //------------------------------------------------------
        public bool OverlayLatestResult
        {
            get { return m_bOverlayLatestResult; }
            set { m_bOverlayLatestResult = value; }
        }

        //------------------------------------------------------
        public bool EnableTimedAutosave
        {
            get { return m_bEnableTimedAutosave; }
            set { m_bEnableTimedAutosave = value; }
        }

        //------------------------------------------------------
        public bool AutosaveAfterTest
        {
            get { return m_bAutosaveAfterTest; }
            set { m_bAutosaveAfterTest = value; }
        }

        //------------------------------------------------------
        public int AutosaveInterval
        {
            // Stored under the key "AutosaveInterva_minutes", spelled exactly so in both helpers.
            // Renaming it in only one helper would make every later load fall back to the current
            // value.
            get { return m_iAutosaveInterval; }
            set { m_iAutosaveInterval = value; }
        }

        //------------------------------------------------------
        public Obsaro.Infrastructure.EVectorMode VectorMode
        {
            get { return m_eVectorMode; }
            set { m_eVectorMode = value; }
        }

        //------------------------------------------------------
        public string ConverterDBPath
        {
            // Loaded with a fallback of the current field value, which is the Program Files based
            // default unless it was assigned before the load.
            get { return m_sConverterDBPath; }
            set { m_sConverterDBPath = value; }
        }

        //------------------------------------------------------
        public string ConverterCharDBPath
        {
            get { return m_sConverterCharDBPath; }
            set { m_sConverterCharDBPath = value; }
        }

        //------------------------------------------------------
        public string ConverterRelayOutFolder
        {
            get { return m_sConverterRelayOutFolder; }
            set { m_sConverterRelayOutFolder = value; }
        }

        //------------------------------------------------------
        public string ConverterCharOutPath
        {
            get { return m_sConverterCharOutPath; }
            set { m_sConverterCharOutPath = value; }
        }

        /// <summary>
        /// Gets or sets the converter F6 test database path.
        /// Has no default value, so that after a firmware downgrade the old database values
        /// do not get carried over.
        /// </summary>
        /// <value>The converter F6 test database path.</value>
        public string ConverterF6TestDBPath { get; set; }

        public string ConverterF6tRelayOutFolder { get; set; }

        /// <summary>
        /// Read back with an empty-string fallback, so after a load with no stored key this holds
        /// "" rather than keeping an earlier assignment.
        /// </summary>
        public string F6xImportPath { get; set; }

        /// <summary>
        /// AttachedDocPath and SendToFolder both fall back to FileHelper.DefaultPersonalDataFolder
        /// on load, so a first run gets a folder path rather than the empty string used for
        /// F6xImportPath.
        /// </summary>
        public string AttachedDocPath { get; set; }

        public string SendToFolder { get; set; }

        public string DefaultCPTest { get; set; }

        /// <summary>
        /// RRPWebInfo copies this value into base.WebServiceURL during load. Assigning the property
        /// afterwards does not update the base value until the next load.
        /// </summary>
        public string PWebURL { get; set; }

        public string PWebProxy { get; set; }

        public string PWebProxyUserID { get; set; }

        /// <summary>
        /// Read and written together with the other four PWeb values in RRPWebInfo and RWPWebInfo.
        /// Each goes under its own key of the same name.
        /// </summary>
        public string PWebProxyPassword { get; set; }

        public bool PWebUseProxy { get; set; }

        public string CharacteristicsPath { get; set; }

        public string DefaultCharacteristicsName { get; set; }

        public string KeySetKeysXml { get; set; }

        /// <summary>
        /// No initializer, so it is 0 on a fresh instance. RRSatSyncCycleTime_s replaces it with
        /// the stored value, or with its literal 120 when none is stored.
        /// </summary>
        public int SatSyncCycleTime_s { get; set; }
        /// <summary>
        /// Also 0 until loaded. RRReportDetailBatchSize falls back to the literal 50.
        /// </summary>
        public int ReportDetailBatchSize { get; set; }
        public bool ForceWaveformDownload { get; set; }

        /// <summary>
        /// Stored as text. Its load fallback is the name of EBuiltinTBMCategory.Calibration
        /// produced by ToString, so with no stored key this holds "Calibration".
        /// </summary>
        public string DefaultTBMCategoryCode { get; set; }

        public string GsePath { get; set; }

        /// <summary>
        /// Loaded with a literal false fallback, like ForceWaveformDownload and ShowCtVtsOnSources,
        /// so absent keys reset these flags on each load.
        /// </summary>
        public bool SuppressEventBindings { get; set; }

        public bool PromptForDownrevBackup
        {
            get { return m_bPromptForDownrevBackup; }
            set { m_bPromptForDownrevBackup = value; }
        }

        public bool HideDisabledTests { get; set; }

        public bool HideDisabledTestPlans { get; set; }

        /// <summary>
        /// Persisted under the key "PtAdvancedMappingOption", not under its own name, with an
        /// empty-string fallback.
        /// </summary>
        public string AdvancedMappingOptionStr { get; set; }
        public bool ShowCtVtsOnSources { get; set; }

        /// <summary>
        /// Null until RRPlotSettings runs. That reader assigns it on every path, either from stored
        /// XML or from a new default, and RWPlotSettings serializes whatever object is here.
        /// </summary>
        public PlotSettings PlotSettings { get; set; }

        /// <summary>
        /// Dereferences PlotSettings without a check, so a load or an explicit assignment of
        /// PlotSettings must come first. It returns the currently selected properties object held
        /// by PlotSettings, not a separate stored copy.
        /// </summary>
        public PlotProperties TestPointPlotSettings { get { return PlotSettings.SelectedPlotProperties; } }

        /// <summary>
        /// Starts as a new instance. RRTestDetailsReportContentFlags replaces it only when a
        /// nonempty string is stored, so with no stored value this fresh instance survives the
        /// load.
        /// </summary>
        private TestDetailsReportContentFlags m_oTestDetailsReportContentFlags = new TestDetailsReportContentFlags();
        public TestDetailsReportContentFlags TestDetailsReportContentFlags
        {
            get { return m_oTestDetailsReportContentFlags; }
            set { m_oTestDetailsReportContentFlags = value; }
        }

        /// <summary>
        /// Same pattern as the report content flags. The initializer stays in use unless a nonempty
        /// "ReportSelectorPreferences" string is stored.
        /// </summary>
        private ReportSelectorPreferences m_oReportSelectorPreferences = new ReportSelectorPreferences();
        public ReportSelectorPreferences ReportSelectorPreferences
        {
            get { return m_oReportSelectorPreferences; }
            set { m_oReportSelectorPreferences = value; }
        }
        /// <summary>
        /// Replaced on load only by a nonempty "SettingsImportOptionsInfo" string. Otherwise the
        /// constructor-built instance remains.
        /// </summary>
        private SettingsImportOptionsInfo m_oSettingsImportOptionsInfo = new SettingsImportOptionsInfo();
        public SettingsImportOptionsInfo SettingsImportOptionsInfo
        {
            get { return m_oSettingsImportOptionsInfo; }
            set { m_oSettingsImportOptionsInfo = value; }
        }

        /// <summary>
        /// Assigned on every load by RRF6MetadataV2, even when no metadata is stored.
        /// RWF6MetadataV2 skips the write while this is null.
        /// </summary>
        public F6Metadata F6Metadata { get; set; }

        /// <summary>
        /// Loaded with an empty-string fallback from "WizardTemplatePath".
        /// </summary>
        public string WizardTemplatePath { get; set; }

        private bool m_bCheckResumeTimeout = true;
        public bool CheckResumeTestTimeout
        {
            get { return m_bCheckResumeTimeout; }
            set { m_bCheckResumeTimeout = value; }
        }

        private int m_iHoursToResumeTestTimeout = 48;
        public int HoursToResumeTestTimeout
        {
            get { return m_iHoursToResumeTestTimeout; }
            set { m_iHoursToResumeTestTimeout = value; }
        }

        /// <summary>
        /// No initializer, so 0.0 until loaded, and 0.0 is the load fallback. The read result is
        /// cast with (double), which unboxes only a boxed double; a boxed int would throw.
        /// </summary>
        public double VIPhaseComp { get; set; }

        public bool OverviewReportIncludeFilters { get; set; }

        /// <summary>
        /// Loading this setting also pushes it into the static GridCellBinding.PriSecMode.
        /// Assigning this property later changes only the property.
        /// </summary>
        public Obsaro.Infrastructure.EDisplayUnitsPriSec PriSecMode { get; set; }
        #endregion

        //==========================================================
        protected override void LoadAllRegistrySettings()
        {
            // Each RR reader fetches one key and stores it into its field or property. Most pass
            // the current value as fallback, so calling this on an instance whose values were
            // already changed keeps those values for any key that is absent.
            RRPhasorBackColor();
            RRPhasorGridColor();
            RRTraceColor();
            RRShowPhasorGrid();
            RRVectorMode();
            RRSuppressDueOverdueInfo();
            RRSuppressInstrumentPrompt();
            RRIncludeNercFercResults();
            RRIncludeNercFercInstrument();
            RRIncludeNercFercDocSteps();
            RRAutorunDelay_ms();
            // RRPlotSettings may read the older "plot-settings-v3" key when "PlotProperties" is
            // empty, so a first load after that change migrates plot settings in memory only. They
            // reach the new key on the next save.
            RRPlotSettings();
            RRTestDetailsReportContentFlags();
            RRReportSelectorPreferences();
            // The three serialized objects read just above and here keep their constructor-built
            // instances when nothing is stored, unlike PlotSettings, which is always rebuilt.
            RRSettingsImportOptionsInfo();
            RREnableSignalGenerator();
            RREnableSwing();
            RRPauseAutorunOnError();
            RRAutoApplyToHistory();
            RROverlayLatestResult();
            RREnableTimedAutosave();
            RRAutosaveAfterTest();
            RRAutosaveInterval();
            RRConverterDBPath();
            RRConverterCharDBPath();
            RRConverterRelayOutFolder();
            RRConverterCharOutPath();
            RRF6xImportPath();
            RRAttachedDocPath();
            RRSendToFolder();
            RRSatSyncCycleTime_s();
            RRReportDetailBatchSize();
            RRDefaultCPTest();
            // RRPWebInfo also sets base.WebServiceURL. This base-class side effect happens well
            // before base.LoadAllRegistrySettings runs at the end.
            RRPWebInfo();
            RRForceWaveformDownload();
            RRDefaultTBMCategoryCode();
            RRCharacteristicsPath();
            RRDefCharacteristicsName();
            RRKeySetKeysXml();
            // RRF6MetadataV2 can write to the registry in the middle of this load when healing
            // changes the metadata.
            RRF6MetadataV2();
            RRGsePath();
            RRSuppressEventBindings();
            RRPromptForDownrevBackup();
            RRAdvancedMappingOption();
            RRVIPhaseComp();
            RRDefaultMeteringTolPercent();
            RRDefaultFuncTestTolPercent();
            RRShowCtVtsOnSources();
            RRHideDisabledTests();
            RRHideDisabledTestPlans();
            RRWizardTemplatePath();
            RROverviewReportIncludeFilters();
            // Also sets the static GridCellBinding.PriSecMode, which is shared process-wide rather
            // than held by this instance.
            RRPriSecMode();

            // This needs to be last, as the exception checking in the target dictionary may be dependent on other loaded values:
            base.LoadAllRegistrySettings();
        }

        //==========================================================
        public override void SaveAllRegistrySettings( bool bCloseKey ) 
        {
            // Each RW writer stores one value under the same key its RR partner reads. The order
            // here differs slightly from the load list, for example the hide-disabled entries come
            // before VIPhaseComp; only the base call is required to stay last.
            RWPhasorBackColor();
            RWPhasorGridColor();
            RWTraceColor();
            RWShowPhasorGrid();
            RWVectorMode();
            RWSuppressDueOverdueInfo();
            RWSuppressInstrumentPrompt();
            RWIncludeNercFercResults();
            RWIncludeNercFercInstrument();
            RWIncludeNercFercDocSteps();
            RWAutorunDelay_ms();
            // Serializes the whole PlotSettings object, so PlotSettings must already be assigned,
            // normally by a prior load.
            RWPlotSettings();
            RWTestDetailsReportContentFlags();
            RWReportSelectorPreferences();
            RWSettingsImportOptionsInfo();
            RWEnableSignalGenerator();
            RWEnableSwing();
            RWPauseAutorunOnError();
            RWAutoApplyToHistory();
            RWOverlayLatestResult();
            RWEnableTimedAutosave();
            RWAutosaveAfterTest();
            RWAutosaveInterval();
            RWConverterDBPath();
            RWConverterCharDBPath();
            RWConverterRelayOutFolder();
            RWConverterCharOutPath();
            RWF6xImportPath();
            RWAttachedDocPath();
            RWSendToFolder();
            RWSatSyncCycleTime_s();
            RWReportDetailBatchSize();
            RWDefaultCPTest();
            RWPWebInfo();
            RWForceWaveformDownload();
            RWDefaultTBMCategoryCode();
            RWCharacteristicsPath();
            RWDefCharacteristicsName();
            RWKeySetKeysXml();
            // Writes nothing when F6Metadata is null, leaving any previously stored metadata value
            // untouched.
            RWF6MetadataV2();
            RWGsePath();
            RWSuppressEventBindings();
            RWPromptForDownrevBackup();
            RWAdvancedMappingOption();
            RWHideDisabledTests();
            RWHideDisabledTestPlans();
            RWVIPhaseComp();
            RWDefaultMeteringTolPercent();
            RWDefaultFuncTestTolPercent();
            RWShowCtVtsOnSources();
            RWWizardTemplatePath();
            RWOverviewReportIncludeFilters();
            RWPriSecMode();

            // This needs to be last, as the exception checking in the target dictionary may be dependent on other recorded values:
            base.SaveAllRegistrySettings( bCloseKey );
            
        }

        //------------------------------------------------------
        private void RWPhasorBackColor()
        {
            // The key literal "PhaserBackColor" must match the one in RRPhasorBackColor exactly,
            // or saved colors stop being found and the reader falls back to the current value. The
            // reader casts the result to Color, so RegistryRead must return a Color for this key.
            RegistryWrite( "PhaserBackColor", m_oPhasorBackColor );
        }

        //------------------------------------------------------
        private void RRPhasorBackColor()
        {
            m_oPhasorBackColor = (Color)RegistryRead( "PhaserBackColor", m_oPhasorBackColor );
        }

        //------------------------------------------------------
        private void RWPhasorGridColor()
        {
            // Same key-matching rule as the back color, using "PhaserGridColor" in both helpers.
            RegistryWrite( "PhaserGridColor", m_oPhasorGridColor );
        }
        //------------------------------------------------------
        private void RRPhasorGridColor()
        {
            m_oPhasorGridColor = (Color)RegistryRead( "PhaserGridColor", m_oPhasorGridColor );
        }

        //------------------------------------------------------
        private void RWTraceColor()
        {
            RegistryWrite( "TraceColor", m_oTraceColor );
        }
     
        //------------------------------------------------------
        private void RRTraceColor()
        {
            m_oTraceColor = (Color)RegistryRead( "TraceColor", m_oTraceColor );
        }
  
        //------------------------------------------------------
        private void RWShowPhasorGrid()
        {
            // The key is "ShowPhaserGrid", shared with RRShowPhasorGrid.
            RegistryWrite( "ShowPhaserGrid", m_bPhasorShowGrid );
        }
 
        //------------------------------------------------------
        private void RRShowPhasorGrid()
        {
            // Unboxed with (bool). The fallback is the current field, which is
            // Default_ShowPhasorGridLines (true) on a fresh instance.
            m_bPhasorShowGrid = (bool)RegistryRead( "ShowPhaserGrid", m_bPhasorShowGrid );
        }

        //------------------------------------------------------
        private void RWSuppressDueOverdueInfo()
        {
            RegistryWrite( "SuppressDueOverdueInfo", m_bSuppressDueOverdueInfo );
        }

        //------------------------------------------------------
        private void RRSuppressDueOverdueInfo()
        {
            m_bSuppressDueOverdueInfo = (bool)RegistryRead( "SuppressDueOverdueInfo", m_bSuppressDueOverdueInfo );
        }

        //------------------------------------------------------
        private void RWSuppressInstrumentPrompt()
        {
            RegistryWrite( "SuppressInstrumentPrompt", m_bSuppressInstrumentPrompt );
        }

        //------------------------------------------------------
        private void RRSuppressInstrumentPrompt()
        {
            m_bSuppressInstrumentPrompt = (bool)RegistryRead( "SuppressInstrumentPrompt", m_bSuppressInstrumentPrompt );
        }
        #region NercFerc
        //------------------------------------------------------
        private void RWIncludeNercFercResults()
        {
            RegistryWrite( "IncludeNercFercResults", m_bIncludeNercFercResults );
        }

        //------------------------------------------------------
        private void RRIncludeNercFercResults()
        {
            m_bIncludeNercFercResults = (bool)RegistryRead( "IncludeNercFercResults", m_bIncludeNercFercResults );
        }

        //------------------------------------------------------
        private void RWIncludeNercFercInstrument()
        {
            RegistryWrite( "IncludeNercFercInstrument", m_bIncludeNercFercInstrument );
        }

        //------------------------------------------------------
        private void RRIncludeNercFercInstrument()
        {
            m_bIncludeNercFercInstrument = (bool)RegistryRead( "IncludeNercFercInstrument", m_bIncludeNercFercInstrument );
        }

        //------------------------------------------------------
        private void RWIncludeNercFercDocSteps()
        {
            RegistryWrite( "IncludeNercFercDocSteps", m_bIncludeNercFercDocSteps );
        }

        //------------------------------------------------------
        private void RRIncludeNercFercDocSteps()
        {
            m_bIncludeNercFercDocSteps = (bool)RegistryRead( "IncludeNercFercDocSteps", m_bIncludeNercFercDocSteps );
        }
        #endregion

        //------------------------------------------------------
        private void RWAutorunDelay_ms()
        {
            RegistryWrite( "AutorunDelay_ms", m_iAutorunDelay_ms );
        }

        //------------------------------------------------------
        private void RRAutorunDelay_ms()
        {
            // The (int) cast unboxes the read result. With no stored key the current value, 3000
            // by default, is returned and kept.
            m_iAutorunDelay_ms = (int)RegistryRead( "AutorunDelay_ms", m_iAutorunDelay_ms );
        }

        //------------------------------------------------------
        private void RWVectorMode()
        {

            // The enum is passed as is, and RRVectorMode casts the read result back to
            // EVectorMode, so both helpers treat the stored value as that enum.
            RegistryWrite( "VectorMode", m_eVectorMode );

        }

        //------------------------------------------------------
        private void RRVectorMode()
        {
            // The fallback is the current field, which is the enum's zero value on a first load
            // because m_eVectorMode has no initializer.
            m_eVectorMode = (Obsaro.Infrastructure.EVectorMode)RegistryRead( "VectorMode", m_eVectorMode );
        }

        //------------------------------------------------------
        private void RWEnableSignalGenerator()
        {

            // Written under "EnableSignalGenerator". The true initializer is what a first load
            // falls back to.
            RegistryWrite( "EnableSignalGenerator", m_bEnableSignalGenerator );

        }

        //------------------------------------------------------
        private void RREnableSignalGenerator()
        {
            m_bEnableSignalGenerator = (bool)RegistryRead( "EnableSignalGenerator", m_bEnableSignalGenerator );
        }
        //------------------------------------------------------
        private void RWEnableSwing()
        {

            RegistryWrite( "EnableSwing", m_bEnableSwing );

        }

        //------------------------------------------------------
        private void RREnableSwing()
        {
            m_bEnableSwing = (bool)RegistryRead( "EnableSwing", m_bEnableSwing );
        }

        //------------------------------------------------------
        private void RWPauseAutorunOnError()
        {
            RegistryWrite( "PauseAutorunOnError", PauseAutorunOnError );
        }

        //------------------------------------------------------
        private void RRPauseAutorunOnError()
        {
            // Unlike most readers, the fallback is the literal false, not the current value, so an
            // absent key resets any value assigned before the load.
            PauseAutorunOnError = (bool)RegistryRead( "PauseAutorunOnError", false);
        }

        //------------------------------------------------------
        private void RWAutoApplyToHistory()
        {

            RegistryWrite( "EnableTimedAutosave", m_bEnableTimedAutosave );

        }

        //------------------------------------------------------
        private void RRAutoApplyToHistory()
        {
            m_bEnableTimedAutosave = (bool)RegistryRead( "EnableTimedAutosave", m_bEnableTimedAutosave );
        }

        //------------------------------------------------------
        private void RWOverlayLatestResult()
        {
            RegistryWrite( "OverlayLatestResult", m_bOverlayLatestResult );
        }

        //------------------------------------------------------
        private void RROverlayLatestResult()
        {
            m_bOverlayLatestResult = (bool)RegistryRead( "OverlayLatestResult", m_bOverlayLatestResult );
        }

        //------------------------------------------------------
        private void RWEnableTimedAutosave()
        {

            RegistryWrite( "AutoApplyResultsToHistory", m_bAutoApplyToHistory );

        }

        //------------------------------------------------------
        private void RREnableTimedAutosave()
        {
            m_bAutoApplyToHistory = (bool)RegistryRead( "AutoApplyResultsToHistory", m_bAutoApplyToHistory );
        }

        //------------------------------------------------------
        private void RWAutosaveAfterTest()
        {
            // Written under "AutosaveAfterTest". RRAutosaveAfterTest reads that key back with the
            // current value as fallback.
            RegistryWrite( "AutosaveAfterTest", m_bAutosaveAfterTest );
        }

        //------------------------------------------------------
        private void RRAutosaveAfterTest()
        {
            m_bAutosaveAfterTest = (bool)RegistryRead( "AutosaveAfterTest", m_bAutosaveAfterTest );
        }

        //------------------------------------------------------
        private void RWAutosaveInterval()
        {
            // Uses the same "AutosaveInterva_minutes" literal as RRAutosaveInterval.
            RegistryWrite( "AutosaveInterva_minutes", m_iAutosaveInterval );
        }

        //------------------------------------------------------
        private void RRAutosaveInterval()
        {
            // Falls back to the current field, 15 from Default_AutosaveInterval on a fresh
            // instance.
            m_iAutosaveInterval = (int)RegistryRead( "AutosaveInterva_minutes", m_iAutosaveInterval );
        }
        //------------------------------------------------------
        private void RWConverterDBPath()
        {
            RegistryWrite( "ConverterDBPath", m_sConverterDBPath );
        }

        //------------------------------------------------------
        private void RRConverterDBPath()
        {
            // The (string) cast keeps a null result as null. With no stored key the Program Files
            // based default remains.
            m_sConverterDBPath = (string)RegistryRead( "ConverterDBPath", m_sConverterDBPath );
        }
        private void RWConverterCharDBPath()
        {
            RegistryWrite( "ConverterCharDBPath", m_sConverterCharDBPath );
        }
        private void RRConverterCharDBPath()
        {
            // Reads "ConverterCharDBPath" with the current path as fallback. Its default folder is
            // the same as the converter database default.
            m_sConverterCharDBPath = (string)RegistryRead( "ConverterCharDBPath", m_sConverterCharDBPath );
        }

        //------------------------------------------------------
        private void RWConverterRelayOutFolder()
        {
            RegistryWrite( "ConverterRelayOutFolder", m_sConverterRelayOutFolder );
        }

        //------------------------------------------------------
        private void RRConverterRelayOutFolder()
        {
            // Falls back to the current folder value, which by default ends in a trailing
            // separator.
            m_sConverterRelayOutFolder = (string)RegistryRead( "ConverterRelayOutFolder", m_sConverterRelayOutFolder );
        }

        //------------------------------------------------------
        private void RWConverterCharOutPath()
        {
            RegistryWrite( "ConverterCharOutPath", m_sConverterCharOutPath );
        }

        //------------------------------------------------------
        private void RRConverterCharOutPath()
        {
            // Falls back to the current file path, by default Characteristics.xml under the
            // personal folder's Characteristics subfolder.
            m_sConverterCharOutPath = (string)RegistryRead( "ConverterCharOutPath", m_sConverterCharOutPath );
        }

        //------------------------------------------------------
        private void RWF6xImportPath()
        {
             RegistryWrite( "F6xImportPath", F6xImportPath );
        }

        //------------------------------------------------------
        private void RRF6xImportPath()
        {
            // The fallback is string.Empty, not the current value, so a missing key overwrites any
            // earlier assignment with an empty string.
            F6xImportPath = (string)RegistryRead("F6xImportPath", string.Empty );
        }


         //------------------------------------------------------
        private void RWAttachedDocPath()
        {
             RegistryWrite( "AttachedDocPath", AttachedDocPath );
        }

        //------------------------------------------------------
        private void RRAttachedDocPath()
        {
            // Falls back to FileHelper.DefaultPersonalDataFolder, read at each load, rather than
            // to the current property value.
            AttachedDocPath = (string)RegistryRead("AttachedDocPath", Obsaro.Util.FileHelper.DefaultPersonalDataFolder);
        }


        private void RWSendToFolder()
        {
            RegistryWrite("SendToFolder", SendToFolder);
        }

        //------------------------------------------------------
        private void RRSendToFolder()
        {
            // Uses the same personal data folder fallback as AttachedDocPath, so both start out
            // pointing at one folder.
            SendToFolder = (string)RegistryRead("SendToFolder", Obsaro.Util.FileHelper.DefaultPersonalDataFolder);
        }
        

        private void RWSatSyncCycleTime_s()
        {
            RegistryWrite("SatSyncCycleTime_s", SatSyncCycleTime_s);
        }

        //------------------------------------------------------
        private void RRSatSyncCycleTime_s()
        {
            // Uses a literal fallback rather than the current value, so the property's own 0 never
            // survives a load when no value is stored.
            SatSyncCycleTime_s = (int) RegistryRead("SatSyncCycleTime_s", 120 /*2 min*/);
        }

        //------------------------------------------------------
        public void RWReportDetailBatchSize()
        {
            // Public, so callers can persist the batch size alone. The full save also calls it.
            RegistryWrite("ReportDetailBatchSize", ReportDetailBatchSize);
        }

        //------------------------------------------------------
        private void RRReportDetailBatchSize()
        {
            // As with the sync cycle time, the literal 50 replaces the property's initial 0
            // whenever the key is absent.
            ReportDetailBatchSize = (int)RegistryRead("ReportDetailBatchSize", 50 /*default*/);
        }


        //------------------------------------------------------
        private void RWDefaultCPTest()
        {
             RegistryWrite( "DefaultCPTest", DefaultCPTest );
        }

        //------------------------------------------------------
        private void RRDefaultCPTest()
        {
            // Missing key yields an empty string, overwriting any value set before the load.
            DefaultCPTest = (string)RegistryRead("DefaultCPTest", string.Empty );
        }

        private void RWCharacteristicsPath()
        {
            // The key is spelled "CharateristicsLibrary" here and in RRCharacteristicsPath, and
            // the two must stay identical. SaveCharacteristicsPath writes through this method.
            RegistryWrite("CharateristicsLibrary", CharacteristicsPath);
        }

        private void RRCharacteristicsPath()
        {
            // Empty-string fallback, so an unset library path reads back as "" rather than null.
            CharacteristicsPath = (string)RegistryRead("CharateristicsLibrary", string.Empty);
        }

        private void RWDefCharacteristicsName()
        {
            // Uses the key "DefaultCharateristicsName", spelled the same way in the reader.
            RegistryWrite("DefaultCharateristicsName", DefaultCharacteristicsName);
        }

        private void RRDefCharacteristicsName()
        {
            DefaultCharacteristicsName = (string)RegistryRead("DefaultCharateristicsName", string.Empty);
        }


        private void RWKeySetKeysXml()
        {
            // The XML is stored as a plain string, and nothing here parses or validates it on
            // either write or read.
            RegistryWrite("KeySetKeys", KeySetKeysXml);
        }

        //------------------------------------------------------
        private void RRKeySetKeysXml()
        {
            // Falls back to an empty string when nothing is stored under "KeySetKeys".
            KeySetKeysXml = (string)RegistryRead("KeySetKeys", string.Empty );
        }

        //------------------------------------------------------
        private void RWPWebInfo()
        {
            // The five proxy and service values go under five separate keys. RRPWebInfo reads all
            // five back in the same method.
            RegistryWrite( "PWebURL", PWebURL );
            RegistryWrite( "PWebProxy", PWebProxy );
            RegistryWrite( "PWebProxyUserID", PWebProxyUserID );
            RegistryWrite( "PWebProxyPassword", PWebProxyPassword );
            RegistryWrite( "PWebUseProxy", PWebUseProxy );
           
        }

        //------------------------------------------------------
        private void RRPWebInfo()
        {
            // Each read overwrites its property, falling back to an empty string or false, so
            // values assigned before the load are not kept when keys are missing.
            PWebURL = (string)RegistryRead( "PWebURL", string.Empty );
            PWebProxy = (string)RegistryRead( "PWebProxy", string.Empty );
            PWebProxyUserID = (string)RegistryRead( "PWebProxyUserID", string.Empty );
            PWebProxyPassword = (string)RegistryRead( "PWebProxyPassword", string.Empty );
            // The base URL copy that follows uses PWebURL as just read, which is an empty string
            // when nothing is stored.
            PWebUseProxy = (bool)RegistryRead( "PWebUseProxy", false );


            // set the value here, otherwise it does not get set on startup.
            base.WebServiceURL = PWebURL;
            
        }

        //------------------------------------------------------
        private void RWForceWaveformDownload()
        {
            RegistryWrite("ForceWaveformDownload", ForceWaveformDownload);
        }

        //------------------------------------------------------
        private void RRForceWaveformDownload()
        {
            // Literal false fallback, so waveform download is off unless a stored value turns it
            // on.
            ForceWaveformDownload = (bool) RegistryRead("ForceWaveformDownload", false);

        }


        //------------------------------------------------------
        private void RWDefaultTBMCategoryCode()
        {
            RegistryWrite("DefaultTBMCategoryCode", DefaultTBMCategoryCode);
        }


        //------------------------------------------------------
        private void RRDefaultTBMCategoryCode()
        {
            // The fallback text is computed on each load from the enum member's name, so renaming
            // that member changes the default category code.
            DefaultTBMCategoryCode = (string)RegistryRead("DefaultTBMCategoryCode", Model.EBuiltinTBMCategory.Calibration.ToString());
        }


        //------------------------------------------------------
        private void RWGsePath()
        {
            RegistryWrite("GsePath", GsePath);
        }

        //------------------------------------------------------
        private void RRGsePath()
        {
            // Empty fallback when "GsePath" is absent.
            GsePath = (string)RegistryRead("GsePath", String.Empty);
        }

        //------------------------------------------------------
        private void RWSuppressEventBindings()
        {
            RegistryWrite("SuppressEventBindings", SuppressEventBindings);
        }

        //------------------------------------------------------
        private void RRSuppressEventBindings()
        {
            SuppressEventBindings = (bool)RegistryRead("SuppressEventBindings", false);
        }

        //------------------------------------------------------
        private void RWPromptForDownrevBackup()
        {
            RegistryWrite("PromptForDownrevBackup", PromptForDownrevBackup);
        }

        //------------------------------------------------------
        private void RRPromptForDownrevBackup()
        {
            // Literal true fallback, matching the field initializer m_bPromptForDownrevBackup.
            PromptForDownrevBackup = (bool)RegistryRead("PromptForDownrevBackup", true);
        }


        //------------------------------------------------------
        private void RWAdvancedMappingOption()
        {
            // Stored under "PtAdvancedMappingOption", which differs from the property name. The
            // reader uses the same key.
            RegistryWrite("PtAdvancedMappingOption", AdvancedMappingOptionStr);
        }
        

        //------------------------------------------------------
        private void RRAdvancedMappingOption()
        {
            AdvancedMappingOptionStr = (string)RegistryRead("PtAdvancedMappingOption", string.Empty);
        }
                     

        //------------------------------------------------------
        private void RWShowCtVtsOnSources()
        {
            RegistryWrite("ShowCtVtsOnSources", ShowCtVtsOnSources);
        }

        //------------------------------------------------------
        private void RRShowCtVtsOnSources()
        {
            // Literal false fallback, so the CT/VT display on sources starts off.
            ShowCtVtsOnSources = (bool)RegistryRead("ShowCtVtsOnSources", false);
        }


        //------------------------------------------------------
        private void RWHideDisabledTests()
        {
            RegistryWrite("HideDisabledTests", HideDisabledTests);
        }

        //------------------------------------------------------
        private void RRHideDisabledTests()
        {
            HideDisabledTests = (bool)RegistryRead("HideDisabledTests", false);    // default to not hiding
        }


        //------------------------------------------------------
        private void RWHideDisabledTestPlans()
        {
            RegistryWrite("HideDisabledTestPlans", HideDisabledTestPlans);
        }

        //------------------------------------------------------
        private void RRHideDisabledTestPlans()
        {
            HideDisabledTestPlans = (bool)RegistryRead("HideDisabledTestPlans", false);    // default to not hiding
        }

        //------------------------------------------------------
        private void RWVIPhaseComp()
        {
            // Written as a double, which RRVIPhaseComp unboxes with a (double) cast.
            RegistryWrite("VIPhaseComp",VIPhaseComp);
        }

        //------------------------------------------------------
        private void RRVIPhaseComp()
        {
            // Passes the current value as fallback, so an absent key keeps 0.0 on a fresh
            // instance.
            VIPhaseComp = (double)RegistryRead("VIPhaseComp", VIPhaseComp);
        }

        //------------------------------------------------------
        private void RWDefaultMeteringTolPercent()
        {
            RegistryWrite("DefaultMeteringTolPercent", DefaultMeteringTolPercent);
        }

        //------------------------------------------------------
        private void RRDefaultMeteringTolPercent()
        {
            // With no stored key, a fresh instance keeps its 0.5 initializer; a stored 2.5 would
            // replace it. The (double) cast needs a boxed double back from RegistryRead.
            DefaultMeteringTolPercent = (double)RegistryRead("DefaultMeteringTolPercent", DefaultMeteringTolPercent);
        }

        //------------------------------------------------------
        private void RWDefaultFuncTestTolPercent()
        {
            RegistryWrite("DefaultFuncTestTolPercent", DefaultFuncTestTolPercent);
        }

        //------------------------------------------------------
        private void RRDefaultFuncTestTolPercent()
        {
            // Same pattern, with 20.0 kept when the key is absent.
            DefaultFuncTestTolPercent = (double)RegistryRead("DefaultFuncTestTolPercent", DefaultFuncTestTolPercent);
        }



        //------------------------------------------------------
        private void RWWizardTemplatePath()
        {
            // Written under "WizardTemplatePath" and read back with an empty-string fallback.
            RegistryWrite("WizardTemplatePath", WizardTemplatePath);
        }

        //------------------------------------------------------
        private void RRWizardTemplatePath()
        {
            WizardTemplatePath = (string)RegistryRead("WizardTemplatePath", string.Empty);
        }

 
        //------------------------------------------------------
        private void RWOverviewReportIncludeFilters()
        {
            // Written as a bool. The reader defaults it to false.
            RegistryWrite("OverviewReportIncludeFilters", OverviewReportIncludeFilters);
        }

        //------------------------------------------------------
        private void RROverviewReportIncludeFilters()
        {
            OverviewReportIncludeFilters = (bool)RegistryRead("OverviewReportIncludeFilters", false);    // default to exclude
        }

        //------------------------------------------------------
        public void RWPriSecMode()
        {
            // Public writer, so the display mode can be saved alone. The enum value is stored as
            // passed and cast back in RRPriSecMode.
            RegistryWrite("PriSecMode", PriSecMode);
        }

        //------------------------------------------------------
        private void RRPriSecMode()
        {
            // The fallback is the current property, which is the enum's zero value on a first
            // load.
            PriSecMode = (Obsaro.Infrastructure.EDisplayUnitsPriSec)RegistryRead("PriSecMode", PriSecMode);
            // Set the GridCellBinding.PriSecMode here.  Since the prefs are loaded before the grid cells are initialized, this will ensure the correct value.
            Obsaro.UI.Grid.GridCellBinding.PriSecMode = PriSecMode;
        }

        //------------------------------------------------------
        private void RWPlotSettings()
        {
            // Serializes the whole PlotSettings object, including every plot-properties entry it
            // holds, into one string under "PlotProperties".
            string sSer = XmlSerializerHelper.SerializeToRawString(PlotSettings);
            RegistryWrite("PlotProperties", sSer);
        }
        //------------------------------------------------------
        private void RRPlotSettings()
        {
            // Three outcomes. A stored "PlotProperties" string is deserialized as PlotSettings;
            // otherwise a PlotProperties is taken from the older "plot-settings-v3" key; otherwise
            // a new PlotProperties is used. In the last two cases it is named "Default" and
            // wrapped in a new PlotSettings.
            string sSer = (string)RegistryRead("PlotProperties", string.Empty);

            // if empty string, then create a default Test Point settings
            if (string.IsNullOrWhiteSpace(sSer))
            {
                // try to migrate test point metadata first
                // -------------------
                sSer = (string)RegistryRead("plot-settings-v3", string.Empty);
                PlotProperties oTpPlotProp;
                // The legacy check uses IsNullOrEmpty, while the outer check uses
                // IsNullOrWhiteSpace. A whitespace-only "PlotProperties" value therefore also
                // leads to migration or a fresh default.
                if (string.IsNullOrEmpty(sSer))
                {
                    oTpPlotProp = new PlotProperties();
                }
                else
                {
                    // The serializer is built with the root name "TestPointPlotSettings", so the
                    // legacy string must use that root element for deserialization to succeed.
                    var oSerializer = XmlSerializerHelper.GetXmlSerializer(typeof(PlotProperties), "TestPointPlotSettings");
                    var oStr = new StringReader(sSer);
                    oTpPlotProp = (PlotProperties)XmlSerializerHelper.BasicDeserialize(oStr, oSerializer);
                }
                //-------------------
                oTpPlotProp.Name = "Default";
                // The legacy key is neither deleted nor rewritten. Once the next save writes
                // "PlotProperties", this branch is no longer taken.
                PlotSettings = new PlotSettings(oTpPlotProp);
            }
            else
            {
                // A stored string fully replaces PlotSettings, including which properties set is
                // selected.
                PlotSettings = XmlSerializerHelper.DeserializeFromString<PlotSettings>(sSer);
            }
        }

        //------------------------------------------------------
        private void RWSettingsImportOptionsInfo()
        {
            // Serializes the current import options object, which is never null unless a caller
            // assigned null through the property.
            string sSer = XmlSerializerHelper.SerializeToRawString(m_oSettingsImportOptionsInfo);
            RegistryWrite("SettingsImportOptionsInfo", sSer );
        }

        //------------------------------------------------------
        private void RRSettingsImportOptionsInfo()
        {
            string sSer = (string)RegistryRead("SettingsImportOptionsInfo", string.Empty );
            // An empty or missing string leaves the constructor-built instance in place instead of
            // deserializing.
            if ( !string.IsNullOrEmpty(sSer) )
            {
                m_oSettingsImportOptionsInfo = XmlSerializerHelper.DeserializeFromString<SettingsImportOptionsInfo>(sSer);
            }
        }

        //------------------------------------------------------
        private void RWTestDetailsReportContentFlags()
        {
            // Stored under "TestDetailsContentFlags", a key that differs from the type name.
            string sSer = XmlSerializerHelper.SerializeToRawString(m_oTestDetailsReportContentFlags);
            RegistryWrite("TestDetailsContentFlags", sSer);
        }

        //------------------------------------------------------
        private void RRTestDetailsReportContentFlags()
        {
            string sSer = (string)RegistryRead("TestDetailsContentFlags", string.Empty);
            // Only a nonempty string replaces the default flags object.
            if (!string.IsNullOrEmpty(sSer))
            {
                m_oTestDetailsReportContentFlags = XmlSerializerHelper.DeserializeFromString<TestDetailsReportContentFlags>(sSer);
            }
        }

        //------------------------------------------------------
        private void RWReportSelectorPreferences()
        {
            // Serialized with the shared helper, but RRReportSelectorPreferences reads it back
            // through ReportSelectorPreferences.DeserializeFromString.
            string sSer = XmlSerializerHelper.SerializeToRawString(m_oReportSelectorPreferences);
            RegistryWrite("ReportSelectorPreferences", sSer);
        }

        //------------------------------------------------------
        private void RRReportSelectorPreferences()
        {
            string sSer = (string)RegistryRead("ReportSelectorPreferences", string.Empty);
            if (!string.IsNullOrEmpty(sSer))
            {
                // Uses ReportSelectorPreferences' own DeserializeFromString rather than the
                // generic helper used for the other serialized objects.
                m_oReportSelectorPreferences = ReportSelectorPreferences.DeserializeFromString(sSer);
            }
        }

        #region Metadata
        private void RWF6MetadataV2()
        {
            // Skips the write when F6Metadata is null, so the stored value stays as it was.
            if (F6Metadata != null)
            {
                string strMetadata = F6Metadata.SerializeToString();
                // Always writes under the V2 key, never under the older "F6Metadata" key that the
                // reader also checks.
                RegistryWrite("F6MetadataV2", strMetadata);
            }
        }
        private void RRF6MetadataV2()
        {
            //Test for migrating old metadata
            string strMetadata = (string)RegistryRead("F6MetadataV2", string.Empty);
            // When the V2 key is empty, the older "F6Metadata" key is read instead. What comes
            // from it stays in memory and is stored under the V2 key only on a save or after
            // healing.
            if (string.IsNullOrEmpty(strMetadata))
            {
                // try to migrate existing data
                strMetadata = (string)RegistryRead("F6Metadata", string.Empty);
            }

            // Create is called on every load, even with an empty string when neither key holds
            // anything, so F6Metadata is assigned whatever Create returns.
            F6Metadata = F6Metadata.Create(strMetadata, true);
            // When Heal returns true, the metadata is written straight back under "F6MetadataV2"
            // during the load, so the change is kept even if no full save follows. When it returns
            // false nothing is written here.
            if (F6Metadata.Heal())
            {
                RWF6MetadataV2();    // explicitly save new (healed) metadata
            }
        }
        #endregion

    }
}
