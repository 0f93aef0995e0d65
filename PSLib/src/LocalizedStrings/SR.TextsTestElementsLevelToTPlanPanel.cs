/*
 * Exposes a block of localized user-interface texts as read-only static properties of the partial
 * class SR, each of which forwards one fixed key to Keys_SR.GetString and returns whatever string
 * that call yields. The key literal in every getter is spelled exactly like the property's own
 * name, so callers use a compile-checked property name while the lookup itself goes by string.
 * Nothing is cached or stored here: every read of a property performs a fresh lookup, and no
 * property depends on another or on any call order. The properties are grouped by key prefix, from
 * test element levels through the test plan builder, panels, response details, testset assets,
 * source updating and test steps to the tools tabs.
 */
namespace Obsaro.PSLib.LocalizedStrings
{
	public partial class SR
	{


		/// <summary>
		/// The three level texts use keys ending I1, I2 and I3, and each getter passes only its own
		/// key, so adding another level means a new property plus a key that Keys_SR can resolve
		/// under exactly the same spelling.
		/// </summary>
		public static string TestElementsLevel_I1
		{
			// The compiler does not tie this literal to the property name: renaming the property
			// leaves the key unchanged, and a typo in the literal still compiles and only shows at
			// run time through whatever Keys_SR.GetString returns for a key it does not know.
			get { return Keys_SR.GetString("TestElementsLevel_I1"); }
		}
		public static string TestElementsLevel_I2
		{
			get { return Keys_SR.GetString("TestElementsLevel_I2"); }
		}
		public static string TestElementsLevel_I3
		{
			get { return Keys_SR.GetString("TestElementsLevel_I3"); }
		}
		/// <summary>
		/// The TestLists entries cover the columns and options of a test list, such as device name,
		/// enabled state, path, last date, plan fields and retest; the order of properties in this
		/// file has no effect on lookup.
		/// </summary>
		public static string TestLists_DeviceName
		{
			get { return Keys_SR.GetString("TestLists_DeviceName"); }
		}
		public static string TestLists_Enabled
		{
			get { return Keys_SR.GetString("TestLists_Enabled"); }
		}
		public static string TestLists_FullPath
		{
			get { return Keys_SR.GetString("TestLists_FullPath"); }
		}
		/// <summary>
		/// TestLists_HideDisabled is a separate key from TestPlansList_HideDisabled further down,
		/// so the two can carry different texts and changing the entry behind one never changes the
		/// other.
		/// </summary>
		public static string TestLists_HideDisabled
		{
			get { return Keys_SR.GetString("TestLists_HideDisabled"); }
		}
		public static string TestLists_LastDate
		{
			get { return Keys_SR.GetString("TestLists_LastDate"); }
		}
		/// <summary>
		/// Only a single key is fetched for the month abbreviation; this getter does no date or
		/// number formatting, so any combination with a value happens in the caller.
		/// </summary>
		public static string TestLists_MonthAbbrev
		{
			get { return Keys_SR.GetString("TestLists_MonthAbbrev"); }
		}
		public static string TestLists_PlanBattery
		{
			get { return Keys_SR.GetString("TestLists_PlanBattery"); }
		}
		public static string TestLists_PlanCateg
		{
			get { return Keys_SR.GetString("TestLists_PlanCateg"); }
		}
		public static string TestLists_PlanName
		{
			get { return Keys_SR.GetString("TestLists_PlanName"); }
		}
		public static string TestLists_Retest
		{
			get { return Keys_SR.GetString("TestLists_Retest"); }
		}
		public static string TestLists_RetestIntv
		{
			get { return Keys_SR.GetString("TestLists_RetestIntv"); }
		}
		public static string TestLists_SettingsGroup
		{
			get { return Keys_SR.GetString("TestLists_SettingsGroup"); }
		}
		public static string TestNavigator_Text
		{
			get { return Keys_SR.GetString("TestNavigator_Text"); }
		}
		/// <summary>
		/// The TestOverview keys keep short suffixes such as 3I0, 3V2, AB, AN, PhN and PhPh
		/// verbatim in both the property name and the key literal, so both spellings have to be
		/// changed together.
		/// </summary>
		public static string TestOverview_3I0
		{
			get { return Keys_SR.GetString("TestOverview_3I0"); }
		}
		public static string TestOverview_3I2
		{
			get { return Keys_SR.GetString("TestOverview_3I2"); }
		}
		public static string TestOverview_3V0
		{
			get { return Keys_SR.GetString("TestOverview_3V0"); }
		}
		public static string TestOverview_3V2
		{
			get { return Keys_SR.GetString("TestOverview_3V2"); }
		}
		public static string TestOverview_AB
		{
			get { return Keys_SR.GetString("TestOverview_AB"); }
		}
		public static string TestOverview_AN
		{
			get { return Keys_SR.GetString("TestOverview_AN"); }
		}
		public static string TestOverview_Elements
		{
			get { return Keys_SR.GetString("TestOverview_Elements"); }
		}
		public static string TestOverview_PhN
		{
			get { return Keys_SR.GetString("TestOverview_PhN"); }
		}
		public static string TestOverview_PhPh
		{
			get { return Keys_SR.GetString("TestOverview_PhPh"); }
		}
		public static string TestOverviewPlot_Title
		{
			get { return Keys_SR.GetString("TestOverviewPlot_Title"); }
		}
		/// <summary>
		/// The results texts split into plain labels, buttons (Btn) and tabs (Tab);
		/// TestOverviewResultsTab_3I0 and TestOverviewResultsTab_AN are distinct keys from
		/// TestOverview_3I0 and TestOverview_AN, so the same suffix can be worded differently on a
		/// tab.
		/// </summary>
		public static string TestOverviewResults_Actual
		{
			get { return Keys_SR.GetString("TestOverviewResults_Actual"); }
		}
		public static string TestOverviewResults_Expected
		{
			get { return Keys_SR.GetString("TestOverviewResults_Expected"); }
		}
		public static string TestOverviewResults_IA
		{
			get { return Keys_SR.GetString("TestOverviewResults_IA"); }
		}
		public static string TestOverviewResults_Iset
		{
			get { return Keys_SR.GetString("TestOverviewResults_Iset"); }
		}
		public static string TestOverviewResults_Title
		{
			get { return Keys_SR.GetString("TestOverviewResults_Title"); }
		}
		/// <summary>
		/// Button captions are looked up on each access like every other property here, so a caller
		/// that assigns a caption once keeps that string until it reads the property again.
		/// </summary>
		public static string TestOverviewResultsBtn_ChkLimits
		{
			get { return Keys_SR.GetString("TestOverviewResultsBtn_ChkLimits"); }
		}
		public static string TestOverviewResultsBtn_Clear
		{
			get { return Keys_SR.GetString("TestOverviewResultsBtn_Clear"); }
		}
		public static string TestOverviewResultsTab_3I0
		{
			get { return Keys_SR.GetString("TestOverviewResultsTab_3I0"); }
		}
		public static string TestOverviewResultsTab_AN
		{
			get { return Keys_SR.GetString("TestOverviewResultsTab_AN"); }
		}
		public static string TestOverviewResultsTab_BN
		{
			get { return Keys_SR.GetString("TestOverviewResultsTab_BN"); }
		}
		public static string TestOverviewResultsTab_CN
		{
			get { return Keys_SR.GetString("TestOverviewResultsTab_CN"); }
		}
		/// <summary>
		/// The rename dialog has paired keys for a test and for a test plan (RenameTest and
		/// RenameTestPlan, Test and TestPlan, TestName and TestPlanName), plus a single Required
		/// text that this file offers for both cases.
		/// </summary>
		public static string TestPlanAndTestRenameDlg_RenameTest
		{
			get { return Keys_SR.GetString("TestPlanAndTestRenameDlg_RenameTest"); }
		}
		public static string TestPlanAndTestRenameDlg_RenameTestPlan
		{
			get { return Keys_SR.GetString("TestPlanAndTestRenameDlg_RenameTestPlan"); }
		}
		public static string TestPlanAndTestRenameDlg_Required
		{
			get { return Keys_SR.GetString("TestPlanAndTestRenameDlg_Required"); }
		}
		public static string TestPlanAndTestRenameDlg_Test
		{
			get { return Keys_SR.GetString("TestPlanAndTestRenameDlg_Test"); }
		}
		public static string TestPlanAndTestRenameDlg_TestName
		{
			get { return Keys_SR.GetString("TestPlanAndTestRenameDlg_TestName"); }
		}
		public static string TestPlanAndTestRenameDlg_TestPlan
		{
			get { return Keys_SR.GetString("TestPlanAndTestRenameDlg_TestPlan"); }
		}
		public static string TestPlanAndTestRenameDlg_TestPlanName
		{
			get { return Keys_SR.GetString("TestPlanAndTestRenameDlg_TestPlanName"); }
		}
		/// <summary>
		/// TestPlanBuilder keys mix numeric suffixes with Det and Title variants, and each variant
		/// is its own key: for example 50 has TestPlanBuilder_50, TestPlanBuilder_50Det and
		/// TestPlanBuilder_50Title, while 25 and 87 have only the bare key, so a new variant needs
		/// both a property and a resolvable key.
		/// </summary>
		public static string TestPlanBuilder_1Pha
		{
			get { return Keys_SR.GetString("TestPlanBuilder_1Pha"); }
		}
		/// <summary>
		/// The G suffix is separated by an underscore in both name and key, which makes
		/// TestPlanBuilder_21_G a different key from the 21Det and 21Title entries that follow.
		/// </summary>
		public static string TestPlanBuilder_21_G
		{
			get { return Keys_SR.GetString("TestPlanBuilder_21_G"); }
		}
		public static string TestPlanBuilder_21Det
		{
			get { return Keys_SR.GetString("TestPlanBuilder_21Det"); }
		}
		public static string TestPlanBuilder_21Title
		{
			get { return Keys_SR.GetString("TestPlanBuilder_21Title"); }
		}
		public static string TestPlanBuilder_25
		{
			get { return Keys_SR.GetString("TestPlanBuilder_25"); }
		}
		public static string TestPlanBuilder_3Pha
		{
			get { return Keys_SR.GetString("TestPlanBuilder_3Pha"); }
		}
		public static string TestPlanBuilder_50
		{
			get { return Keys_SR.GetString("TestPlanBuilder_50"); }
		}
		public static string TestPlanBuilder_50Det
		{
			get { return Keys_SR.GetString("TestPlanBuilder_50Det"); }
		}
		public static string TestPlanBuilder_50Title
		{
			get { return Keys_SR.GetString("TestPlanBuilder_50Title"); }
		}
		public static string TestPlanBuilder_51
		{
			get { return Keys_SR.GetString("TestPlanBuilder_51"); }
		}
		public static string TestPlanBuilder_51Det
		{
			get { return Keys_SR.GetString("TestPlanBuilder_51Det"); }
		}
		public static string TestPlanBuilder_51Title
		{
			get { return Keys_SR.GetString("TestPlanBuilder_51Title"); }
		}
		/// <summary>
		/// The underscore in 59_27 is part of one key, not two lookups; this entry stands beside
		/// 59Det and 59Title as the third key with the 59 prefix.
		/// </summary>
		public static string TestPlanBuilder_59_27
		{
			get { return Keys_SR.GetString("TestPlanBuilder_59_27"); }
		}
		public static string TestPlanBuilder_59Det
		{
			get { return Keys_SR.GetString("TestPlanBuilder_59Det"); }
		}
		public static string TestPlanBuilder_59Title
		{
			get { return Keys_SR.GetString("TestPlanBuilder_59Title"); }
		}
		public static string TestPlanBuilder_81
		{
			get { return Keys_SR.GetString("TestPlanBuilder_81"); }
		}
		public static string TestPlanBuilder_81Det
		{
			get { return Keys_SR.GetString("TestPlanBuilder_81Det"); }
		}
		public static string TestPlanBuilder_81Title
		{
			get { return Keys_SR.GetString("TestPlanBuilder_81Title"); }
		}
		public static string TestPlanBuilder_87
		{
			get { return Keys_SR.GetString("TestPlanBuilder_87"); }
		}
		/// <summary>
		/// Blurb, Intro and the other descriptive texts are returned as whole strings; nothing here
		/// joins them, so any layout or line breaks come from the stored text or the caller.
		/// </summary>
		public static string TestPlanBuilder_Blurb
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Blurb"); }
		}
		public static string TestPlanBuilder_Char
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Char"); }
		}
		public static string TestPlanBuilder_Current
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Current"); }
		}
		public static string TestPlanBuilder_DefDelay
		{
			get { return Keys_SR.GetString("TestPlanBuilder_DefDelay"); }
		}
		public static string TestPlanBuilder_DefSens
		{
			get { return Keys_SR.GetString("TestPlanBuilder_DefSens"); }
		}
		public static string TestPlanBuilder_Details
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Details"); }
		}
		/// <summary>
		/// The key keeps its lowercase suffix as written; whether a differently cased key would
		/// still resolve depends on Keys_SR.GetString, so the literal should stay exactly as shown.
		/// </summary>
		public static string TestPlanBuilder_emu
		{
			get { return Keys_SR.GetString("TestPlanBuilder_emu"); }
		}
		public static string TestPlanBuilder_GenerateTitle
		{
			get { return Keys_SR.GetString("TestPlanBuilder_GenerateTitle"); }
		}
		public static string TestPlanBuilder_Intro
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Intro"); }
		}
		public static string TestPlanBuilder_KF
		{
			get { return Keys_SR.GetString("TestPlanBuilder_KF"); }
		}
		/// <summary>
		/// LibraryFolder and the TemplateFolder entry further down are independent keys, so each
		/// folder label can be changed without touching the other.
		/// </summary>
		public static string TestPlanBuilder_LibraryFolder
		{
			get { return Keys_SR.GetString("TestPlanBuilder_LibraryFolder"); }
		}
		public static string TestPlanBuilder_MxTA
		{
			get { return Keys_SR.GetString("TestPlanBuilder_MxTA"); }
		}
		public static string TestPlanBuilder_NomI
		{
			get { return Keys_SR.GetString("TestPlanBuilder_NomI"); }
		}
		public static string TestPlanBuilder_NomV
		{
			get { return Keys_SR.GetString("TestPlanBuilder_NomV"); }
		}
		/// <summary>
		/// The OFSet, OVSet, UFSet and UVSet texts each have a counterpart among TestOF, TestOV,
		/// TestUF and TestUV below; the members of each pair are separate lookups, so both need a
		/// key that resolves.
		/// </summary>
		public static string TestPlanBuilder_OFSet
		{
			get { return Keys_SR.GetString("TestPlanBuilder_OFSet"); }
		}
		public static string TestPlanBuilder_OVSet
		{
			get { return Keys_SR.GetString("TestPlanBuilder_OVSet"); }
		}
		public static string TestPlanBuilder_PG
		{
			get { return Keys_SR.GetString("TestPlanBuilder_PG"); }
		}
		public static string TestPlanBuilder_Phas
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Phas"); }
		}
		public static string TestPlanBuilder_Pkup
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Pkup"); }
		}
		public static string TestPlanBuilder_PP
		{
			get { return Keys_SR.GetString("TestPlanBuilder_PP"); }
		}
		public static string TestPlanBuilder_ProtEl
		{
			get { return Keys_SR.GetString("TestPlanBuilder_ProtEl"); }
		}
		public static string TestPlanBuilder_ProtElements
		{
			get { return Keys_SR.GetString("TestPlanBuilder_ProtElements"); }
		}
		public static string TestPlanBuilder_PSDef
		{
			get { return Keys_SR.GetString("TestPlanBuilder_PSDef"); }
		}
		public static string TestPlanBuilder_PUSens
		{
			get { return Keys_SR.GetString("TestPlanBuilder_PUSens"); }
		}
		public static string TestPlanBuilder_Rea
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Rea"); }
		}
		public static string TestPlanBuilder_RelayTitle
		{
			get { return Keys_SR.GetString("TestPlanBuilder_RelayTitle"); }
		}
		public static string TestPlanBuilder_Sens
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Sens"); }
		}
		public static string TestPlanBuilder_Step
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Step"); }
		}
		public static string TestPlanBuilder_TDial
		{
			get { return Keys_SR.GetString("TestPlanBuilder_TDial"); }
		}
		public static string TestPlanBuilder_TemplateFolder
		{
			get { return Keys_SR.GetString("TestPlanBuilder_TemplateFolder"); }
		}
		public static string TestPlanBuilder_TestOF
		{
			get { return Keys_SR.GetString("TestPlanBuilder_TestOF"); }
		}
		public static string TestPlanBuilder_TestOV
		{
			get { return Keys_SR.GetString("TestPlanBuilder_TestOV"); }
		}
		public static string TestPlanBuilder_TestPha
		{
			get { return Keys_SR.GetString("TestPlanBuilder_TestPha"); }
		}
		/// <summary>
		/// Count labels such as TestPointCount and, further down, ZoneCount come back as plain
		/// strings; the getter takes no arguments and inserts no number, so any count shown with
		/// them is added by the caller.
		/// </summary>
		public static string TestPlanBuilder_TestPointCount
		{
			get { return Keys_SR.GetString("TestPlanBuilder_TestPointCount"); }
		}
		public static string TestPlanBuilder_TestUF
		{
			get { return Keys_SR.GetString("TestPlanBuilder_TestUF"); }
		}
		public static string TestPlanBuilder_TestUV
		{
			get { return Keys_SR.GetString("TestPlanBuilder_TestUV"); }
		}
		public static string TestPlanBuilder_Title
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Title"); }
		}
		public static string TestPlanBuilder_TmDelay
		{
			get { return Keys_SR.GetString("TestPlanBuilder_TmDelay"); }
		}
		public static string TestPlanBuilder_Tol
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Tol"); }
		}
		public static string TestPlanBuilder_Tsens
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Tsens"); }
		}
		public static string TestPlanBuilder_Tval
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Tval"); }
		}
		public static string TestPlanBuilder_UFSet
		{
			get { return Keys_SR.GetString("TestPlanBuilder_UFSet"); }
		}
		public static string TestPlanBuilder_UVSet
		{
			get { return Keys_SR.GetString("TestPlanBuilder_UVSet"); }
		}
		public static string TestPlanBuilder_Vary
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Vary"); }
		}
		public static string TestPlanBuilder_Voltage
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Voltage"); }
		}
		public static string TestPlanBuilder_Which
		{
			get { return Keys_SR.GetString("TestPlanBuilder_Which"); }
		}
		public static string TestPlanBuilder_xTap
		{
			get { return Keys_SR.GetString("TestPlanBuilder_xTap"); }
		}
		public static string TestPlanBuilder_ZFDet
		{
			get { return Keys_SR.GetString("TestPlanBuilder_ZFDet"); }
		}
		public static string TestPlanBuilder_ZoneCount
		{
			get { return Keys_SR.GetString("TestPlanBuilder_ZoneCount"); }
		}
		/// <summary>
		/// The three tab captions Autorun, TestSteps and Worksheet carry a nested Tabs segment in
		/// both the property name and the key.
		/// </summary>
		public static string TestPlanPanel_Hint
		{
			get { return Keys_SR.GetString("TestPlanPanel_Hint"); }
		}
		public static string TestPlanPanel_Tabs_Autorun
		{
			get { return Keys_SR.GetString("TestPlanPanel_Tabs_Autorun"); }
		}
		public static string TestPlanPanel_Tabs_TestSteps
		{
			get { return Keys_SR.GetString("TestPlanPanel_Tabs_TestSteps"); }
		}
		public static string TestPlanPanel_Tabs_Worksheet
		{
			get { return Keys_SR.GetString("TestPlanPanel_Tabs_Worksheet"); }
		}
		public static string TestPlansList_HideDisabled
		{
			get { return Keys_SR.GetString("TestPlansList_HideDisabled"); }
		}
		/// <summary>
		/// The TestResponseDet entries label the fields of a response detail view, such as action,
		/// amplitude, frequency, phase and sources; each getter is independent and none is derived
		/// from another.
		/// </summary>
		public static string TestResponseDet_Action
		{
			get { return Keys_SR.GetString("TestResponseDet_Action"); }
		}
		public static string TestResponseDet_Amplitude
		{
			get { return Keys_SR.GetString("TestResponseDet_Amplitude"); }
		}
		public static string TestResponseDet_Color
		{
			get { return Keys_SR.GetString("TestResponseDet_Color"); }
		}
		public static string TestResponseDet_DC
		{
			get { return Keys_SR.GetString("TestResponseDet_DC"); }
		}
		public static string TestResponseDet_Extend
		{
			get { return Keys_SR.GetString("TestResponseDet_Extend"); }
		}
		public static string TestResponseDet_Freq
		{
			get { return Keys_SR.GetString("TestResponseDet_Freq"); }
		}
		public static string TestResponseDet_Label
		{
			get { return Keys_SR.GetString("TestResponseDet_Label"); }
		}
		public static string TestResponseDet_MaxDur
		{
			get { return Keys_SR.GetString("TestResponseDet_MaxDur"); }
		}
		public static string TestResponseDet_Name
		{
			get { return Keys_SR.GetString("TestResponseDet_Name"); }
		}
		public static string TestResponseDet_Number
		{
			get { return Keys_SR.GetString("TestResponseDet_Number"); }
		}
		public static string TestResponseDet_Offset
		{
			get { return Keys_SR.GetString("TestResponseDet_Offset"); }
		}
		public static string TestResponseDet_Phase
		{
			get { return Keys_SR.GetString("TestResponseDet_Phase"); }
		}
		public static string TestResponseDet_PreFlt
		{
			get { return Keys_SR.GetString("TestResponseDet_PreFlt"); }
		}
		public static string TestResponseDet_PwrSumry
		{
			get { return Keys_SR.GetString("TestResponseDet_PwrSumry"); }
		}
		public static string TestResponseDet_Reset
		{
			get { return Keys_SR.GetString("TestResponseDet_Reset"); }
		}
		public static string TestResponseDet_Rotate
		{
			get { return Keys_SR.GetString("TestResponseDet_Rotate"); }
		}
		public static string TestResponseDet_Sources
		{
			get { return Keys_SR.GetString("TestResponseDet_Sources"); }
		}
		public static string TestResults_Hint
		{
			get { return Keys_SR.GetString("TestResults_Hint"); }
		}
		/// <summary>
		/// The TestsetAssets entries label fields describing a test set, such as calibration date,
		/// firmware and serial number; they return only the label text, never the field values.
		/// </summary>
		public static string TestsetAssets_CalibrationDate
		{
			get { return Keys_SR.GetString("TestsetAssets_CalibrationDate"); }
		}
		public static string TestsetAssets_CPUID
		{
			get { return Keys_SR.GetString("TestsetAssets_CPUID"); }
		}
		public static string TestsetAssets_FirmwareDesc
		{
			get { return Keys_SR.GetString("TestsetAssets_FirmwareDesc"); }
		}
		public static string TestsetAssets_FirmwareVersion
		{
			get { return Keys_SR.GetString("TestsetAssets_FirmwareVersion"); }
		}
		public static string TestsetAssets_LastUsed
		{
			get { return Keys_SR.GetString("TestsetAssets_LastUsed"); }
		}
		public static string TestsetAssets_LastUser
		{
			get { return Keys_SR.GetString("TestsetAssets_LastUser"); }
		}
		public static string TestsetAssets_Model
		{
			get { return Keys_SR.GetString("TestsetAssets_Model"); }
		}
		public static string TestsetAssets_Options
		{
			get { return Keys_SR.GetString("TestsetAssets_Options"); }
		}
		public static string TestsetAssets_SN
		{
			get { return Keys_SR.GetString("TestsetAssets_SN"); }
		}
		public static string TestsetAssets_Title
		{
			get { return Keys_SR.GetString("TestsetAssets_Title"); }
		}
		/// <summary>
		/// Two browse filter texts are kept, AllFilesBrowseFilter and FileBrowseFilter; if a caller
		/// hands one to a file dialog, that dialog's own filter syntax applies to the returned
		/// string and nothing here checks it.
		/// </summary>
		public static string TestSourcesUpdate_AllFilesBrowseFilter
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_AllFilesBrowseFilter"); }
		}
		public static string TestSourcesUpdate_CreateParallelFile
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_CreateParallelFile"); }
		}
		public static string TestSourcesUpdate_DisableUnusedSources
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_DisableUnusedSources"); }
		}
		public static string TestSourcesUpdate_ExistingSources
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_ExistingSources"); }
		}
		public static string TestSourcesUpdate_FileBrowseBanner
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_FileBrowseBanner"); }
		}
		public static string TestSourcesUpdate_FileBrowseFilter
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_FileBrowseFilter"); }
		}
		public static string TestSourcesUpdate_FileSelection
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_FileSelection"); }
		}
		public static string TestSourcesUpdate_FilesFound
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_FilesFound"); }
		}
		public static string TestSourcesUpdate_FindSources
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_FindSources"); }
		}
		public static string TestSourcesUpdate_FolderSelection
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_FolderSelection"); }
		}
		public static string TestSourcesUpdate_IncludeSubfolders
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_IncludeSubfolders"); }
		}
		/// <summary>
		/// The Log_ keys supply headings and lines for an update log, covering errors, per-file
		/// headings, sources before and after, updated sources and per-test and per-plan headings;
		/// each is fetched on its own, so a log built from them reflects the strings returned at
		/// the moment each property is read.
		/// </summary>
		public static string TestSourcesUpdate_Log_Errors
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Log_Errors"); }
		}
		public static string TestSourcesUpdate_Log_FileRelayHeading
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Log_FileRelayHeading"); }
		}
		public static string TestSourcesUpdate_Log_Header
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Log_Header"); }
		}
		public static string TestSourcesUpdate_Log_SourcesAfterHeading
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Log_SourcesAfterHeading"); }
		}
		public static string TestSourcesUpdate_Log_SourcesBeforeHeading
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Log_SourcesBeforeHeading"); }
		}
		public static string TestSourcesUpdate_Log_SourcesUpdated
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Log_SourcesUpdated"); }
		}
		public static string TestSourcesUpdate_Log_TestHeading
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Log_TestHeading"); }
		}
		public static string TestSourcesUpdate_Log_TestPlanHeading
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Log_TestPlanHeading"); }
		}
		public static string TestSourcesUpdate_PadSourcesHighSide
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_PadSourcesHighSide"); }
		}
		/// <summary>
		/// TestSourcesUpdate_SelectAll and TestSourcesUpdate_SelectNone are different keys from
		/// TestStepsPnl_SelectAll and TestStepsPnl_SelectNone below, so the same action can be
		/// worded differently in each place.
		/// </summary>
		public static string TestSourcesUpdate_SelectAll
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_SelectAll"); }
		}
		public static string TestSourcesUpdate_SelectFiles
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_SelectFiles"); }
		}
		public static string TestSourcesUpdate_SelectFolder
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_SelectFolder"); }
		}
		public static string TestSourcesUpdate_SelectFolderAndSubfolder
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_SelectFolderAndSubfolder"); }
		}
		public static string TestSourcesUpdate_SelectNone
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_SelectNone"); }
		}
		public static string TestSourcesUpdate_SelectUpdateFiles
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_SelectUpdateFiles"); }
		}
		public static string TestSourcesUpdate_SourceFile
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_SourceFile"); }
		}
		public static string TestSourcesUpdate_SourcesFile
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_SourcesFile"); }
		}
		public static string TestSourcesUpdate_TestName
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_TestName"); }
		}
		public static string TestSourcesUpdate_TestPlan
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_TestPlan"); }
		}
		public static string TestSourcesUpdate_TestsFound
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_TestsFound"); }
		}
		public static string TestSourcesUpdate_TestsUpdated
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_TestsUpdated"); }
		}
		public static string TestSourcesUpdate_Title
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Title"); }
		}
		public static string TestSourcesUpdate_Update
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_Update"); }
		}
		public static string TestSourcesUpdate_UpdateQ
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_UpdateQ"); }
		}
		public static string TestSourcesUpdate_UpdateSources
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_UpdateSources"); }
		}
		public static string TestSourcesUpdate_UpdateTestSources
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_UpdateTestSources"); }
		}
		public static string TestSourcesUpdate_ViewLog
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_ViewLog"); }
		}
		/// <summary>
		/// The XinNofM text is returned as stored; the getter takes no arguments, so any values
		/// that belong in it must be supplied by the caller.
		/// </summary>
		public static string TestSourcesUpdate_XinNofM
		{
			get { return Keys_SR.GetString("TestSourcesUpdate_XinNofM"); }
		}
		/// <summary>
		/// TestSteps_ComplReqd here and TestStepsPnl_ComplReqd below are different keys, so the
		/// column text and the panel text for the same setting can differ.
		/// </summary>
		public static string TestSteps_Comments
		{
			get { return Keys_SR.GetString("TestSteps_Comments"); }
		}
		public static string TestSteps_ComplReqd
		{
			get { return Keys_SR.GetString("TestSteps_ComplReqd"); }
		}
		public static string TestSteps_Created
		{
			get { return Keys_SR.GetString("TestSteps_Created"); }
		}
		public static string TestSteps_Eval
		{
			get { return Keys_SR.GetString("TestSteps_Eval"); }
		}
		public static string TestSteps_Hint
		{
			get { return Keys_SR.GetString("TestSteps_Hint"); }
		}
		public static string TestSteps_Ignore
		{
			get { return Keys_SR.GetString("TestSteps_Ignore"); }
		}
		public static string TestSteps_InAutorun
		{
			get { return Keys_SR.GetString("TestSteps_InAutorun"); }
		}
		public static string TestSteps_LastRun
		{
			get { return Keys_SR.GetString("TestSteps_LastRun"); }
		}
		public static string TestSteps_Modified
		{
			get { return Keys_SR.GetString("TestSteps_Modified"); }
		}
		public static string TestSteps_Name
		{
			get { return Keys_SR.GetString("TestSteps_Name"); }
		}
		public static string TestSteps_Title
		{
			get { return Keys_SR.GetString("TestSteps_Title"); }
		}
		public static string TestSteps_Type
		{
			get { return Keys_SR.GetString("TestSteps_Type"); }
		}
		public static string TestStepsPnl_Autorun
		{
			get { return Keys_SR.GetString("TestStepsPnl_Autorun"); }
		}
		public static string TestStepsPnl_ComplReqd
		{
			get { return Keys_SR.GetString("TestStepsPnl_ComplReqd"); }
		}
		public static string TestStepsPnl_SelectAll
		{
			get { return Keys_SR.GetString("TestStepsPnl_SelectAll"); }
		}
		public static string TestStepsPnl_SelectNone
		{
			get { return Keys_SR.GetString("TestStepsPnl_SelectNone"); }
		}
		public static string TestStepsPnl_ShowErrors
		{
			get { return Keys_SR.GetString("TestStepsPnl_ShowErrors"); }
		}
		/// <summary>
		/// Tools tab captions; ToolsTab_TestSourcesUpdate is a separate key from
		/// TestSourcesUpdate_Title, so the tab caption and the window title can carry different
		/// texts.
		/// </summary>
		public static string ToolsTab_61850Test
		{
			get { return Keys_SR.GetString("ToolsTab_61850Test"); }
		}
		public static string ToolsTab_Automation
		{
			get { return Keys_SR.GetString("ToolsTab_Automation"); }
		}
		public static string ToolsTab_EditCharacteristics
		{
			get { return Keys_SR.GetString("ToolsTab_EditCharacteristics"); }
		}
		public static string ToolsTab_ExternTestUpdate
		{
			get { return Keys_SR.GetString("ToolsTab_ExternTestUpdate"); }
		}
		public static string ToolsTab_F6testConverter
		{
			get { return Keys_SR.GetString("ToolsTab_F6testConverter"); }
		}
		public static string ToolsTab_LaunchVector
		{
			get { return Keys_SR.GetString("ToolsTab_LaunchVector"); }
		}
		public static string ToolsTab_Notifications
		{
			get { return Keys_SR.GetString("ToolsTab_Notifications"); }
		}
		public static string ToolsTab_Overlay
		{
			get { return Keys_SR.GetString("ToolsTab_Overlay"); }
		}
		public static string ToolsTab_ProtestConverter
		{
			get { return Keys_SR.GetString("ToolsTab_ProtestConverter"); }
		}
		public static string ToolsTab_PsxFileTools
		{
			get { return Keys_SR.GetString("ToolsTab_PsxFileTools"); }
		}
		public static string ToolsTab_PWUpload
		{
			get { return Keys_SR.GetString("ToolsTab_PWUpload"); }
		}
		public static string ToolsTab_Scripting
		{
			get { return Keys_SR.GetString("ToolsTab_Scripting"); }
		}
		public static string ToolsTab_TestSourcesUpdate
		{
			get { return Keys_SR.GetString("ToolsTab_TestSourcesUpdate"); }
		}
		public static string ToolsTab_Vector
		{
			get { return Keys_SR.GetString("ToolsTab_Vector"); }
		}
		/// <summary>
		/// Uses the shorter TPlanPanel prefix rather than TestPlanPanel, so it is a key distinct
		/// from every TestPlanPanel entry and has to be resolvable under this exact spelling.
		/// </summary>
		public static string TPlanPanel_CannotOpen
		{
			get { return Keys_SR.GetString("TPlanPanel_CannotOpen"); }
		}

	}
}
