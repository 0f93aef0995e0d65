/*
 * Exposes read-only static string properties on the partial class SR. Each one passes its own
 * name, written out as a string literal, to SR.Keys_SR.GetString and returns whatever that call
 * gives back. Nothing is stored or cached here, so every read of a property repeats the lookup and
 * reflects what Keys_SR returns at that moment. The getters share no state besides Keys_SR and
 * need no particular call order; the only precondition is that Keys_SR is usable when a getter
 * runs.
 */
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Obsaro.PSLib.LocalizedStrings
{
	public partial class SR
	{
		/// <summary>
		/// Each getter hard-codes its key as a literal instead of deriving it from the property
		/// name, so renaming the property leaves the requested key unchanged, and editing only the
		/// literal changes which entry is requested while callers still use the old name. For
		/// example, ExternHistory_Exit asks for "ExternHistory_Exit"; if the literal became
		/// "ExternHistory_Quit", every caller of ExternHistory_Exit would receive whatever Keys_SR
		/// holds under that other key.
		/// </summary>
		public static string ExternHistory_Exit{ get {return SR.Keys_SR.GetString("ExternHistory_Exit");} }
		public static string ExternHistory_Program{ get {return SR.Keys_SR.GetString("ExternHistory_Program");} }
		public static string ExternHistory_Results{ get {return SR.Keys_SR.GetString("ExternHistory_Results");} }
		public static string ExternIOGrid_ErrorTitle{ get {return SR.Keys_SR.GetString("ExternIOGrid_ErrorTitle");} }
		public static string ExternIOGrid_InputTitle{ get {return SR.Keys_SR.GetString("ExternIOGrid_InputTitle");} }
		public static string ExternIOGrid_OutputTitle{ get {return SR.Keys_SR.GetString("ExternIOGrid_OutputTitle");} }
		public static string ExternIOPanel_ErrorTitle{ get {return SR.Keys_SR.GetString("ExternIOPanel_ErrorTitle");} }
		public static string ExternIOPanel_InputTitle{ get {return SR.Keys_SR.GetString("ExternIOPanel_InputTitle");} }
		public static string ExternIOPanel_OutputTitle{ get {return SR.Keys_SR.GetString("ExternIOPanel_OutputTitle");} }
		public static string ExternOverveiw_TitleAdvanced{ get {return SR.Keys_SR.GetString("ExternOverveiw_TitleAdvanced");} }
		public static string ExternOverview_AllowAutorun{ get {return SR.Keys_SR.GetString("ExternOverview_AllowAutorun");} }
		public static string ExternOverview_Append{ get {return SR.Keys_SR.GetString("ExternOverview_Append");} }
		public static string ExternOverview_Args{ get {return SR.Keys_SR.GetString("ExternOverview_Args");} }
		public static string ExternOverview_Completion{ get {return SR.Keys_SR.GetString("ExternOverview_Completion");} }
		public static string ExternOverview_Enabled{ get {return SR.Keys_SR.GetString("ExternOverview_Enabled");} }
		public static string ExternOverview_Encoding{ get {return SR.Keys_SR.GetString("ExternOverview_Encoding");} }
		public static string ExternOverview_Environ{ get {return SR.Keys_SR.GetString("ExternOverview_Environ");} }
		public static string ExternOverview_Error{ get {return SR.Keys_SR.GetString("ExternOverview_Error");} }
		public static string ExternOverview_Exe{ get {return SR.Keys_SR.GetString("ExternOverview_Exe");} }
		public static string ExternOverview_ExeFilter{ get {return SR.Keys_SR.GetString("ExternOverview_ExeFilter");} }
		public static string ExternOverview_Filename{ get {return SR.Keys_SR.GetString("ExternOverview_Filename");} }
		public static string ExternOverview_Input{ get {return SR.Keys_SR.GetString("ExternOverview_Input");} }
		public static string ExternOverview_Name{ get {return SR.Keys_SR.GetString("ExternOverview_Name");} }
		public static string ExternOverview_Output{ get {return SR.Keys_SR.GetString("ExternOverview_Output");} }
		public static string ExternOverview_Password{ get {return SR.Keys_SR.GetString("ExternOverview_Password");} }
		public static string ExternOverview_RusAs{ get {return SR.Keys_SR.GetString("ExternOverview_RusAs");} }
		public static string ExternOverview_Shell{ get {return SR.Keys_SR.GetString("ExternOverview_Shell");} }
		/// <summary>
		/// The stderr, stdin and stdout keys are lower case after the underscore, and each literal
		/// hands that casing to GetString exactly as written; whether a differently cased stored
		/// entry would still match depends on Keys_SR, not on anything in this getter.
		/// </summary>
		public static string ExternOverview_stderr{ get {return SR.Keys_SR.GetString("ExternOverview_stderr");} }
		public static string ExternOverview_stdin{ get {return SR.Keys_SR.GetString("ExternOverview_stdin");} }
		public static string ExternOverview_stdout{ get {return SR.Keys_SR.GetString("ExternOverview_stdout");} }
		public static string ExternOverview_TitleDetails{ get {return SR.Keys_SR.GetString("ExternOverview_TitleDetails");} }
		public static string ExternOverview_TitleHandling{ get {return SR.Keys_SR.GetString("ExternOverview_TitleHandling");} }
		public static string ExternOverview_Type{ get {return SR.Keys_SR.GetString("ExternOverview_Type");} }
		public static string ExternOverview_Username{ get {return SR.Keys_SR.GetString("ExternOverview_Username");} }
		public static string ExternOverview_Value{ get {return SR.Keys_SR.GetString("ExternOverview_Value");} }
		public static string ExternOverview_Verb{ get {return SR.Keys_SR.GetString("ExternOverview_Verb");} }
		public static string ExternOverview_WinStyle{ get {return SR.Keys_SR.GetString("ExternOverview_WinStyle");} }
		public static string ExternOverview_Working{ get {return SR.Keys_SR.GetString("ExternOverview_Working");} }
		public static string ExternTestTab_Details{ get {return SR.Keys_SR.GetString("ExternTestTab_Details");} }
		public static string ExternTestTab_Error{ get {return SR.Keys_SR.GetString("ExternTestTab_Error");} }
		public static string ExternTestTab_Hint{ get {return SR.Keys_SR.GetString("ExternTestTab_Hint");} }
		public static string ExternTestTab_Input{ get {return SR.Keys_SR.GetString("ExternTestTab_Input");} }
		public static string ExternTestTab_Output{ get {return SR.Keys_SR.GetString("ExternTestTab_Output");} }
		/// <summary>
		/// Entries sharing the text before the first underscore, such as ExternTestUpdate_,
		/// F6CharTab_ or FWAdmin_, sit together here. Where a new entry is placed has no effect on
		/// behaviour, because each getter is independent of the others.
		/// </summary>
		public static string ExternTestUpdate_AllFilesBrowseFilter{ get {return SR.Keys_SR.GetString("ExternTestUpdate_AllFilesBrowseFilter");} }
		public static string ExternTestUpdate_CommandExeFile{ get {return SR.Keys_SR.GetString("ExternTestUpdate_CommandExeFile");} }
		public static string ExternTestUpdate_DirPathAfterLogHeading{ get {return SR.Keys_SR.GetString("ExternTestUpdate_DirPathAfterLogHeading");} }
		public static string ExternTestUpdate_DirPathBeforeLogHeading{ get {return SR.Keys_SR.GetString("ExternTestUpdate_DirPathBeforeLogHeading");} }
		public static string ExternTestUpdate_ExePathAfterLogHeading{ get {return SR.Keys_SR.GetString("ExternTestUpdate_ExePathAfterLogHeading");} }
		public static string ExternTestUpdate_ExePathBeforeLogHeading{ get {return SR.Keys_SR.GetString("ExternTestUpdate_ExePathBeforeLogHeading");} }
		/// <summary>
		/// Keys under this prefix mix "EXE" and "Exe" casing. Each literal is sent with the casing
		/// shown, so to this code two keys that differ only in case are distinct strings.
		/// </summary>
		public static string ExternTestUpdate_EXEPathUpdate{ get {return SR.Keys_SR.GetString("ExternTestUpdate_EXEPathUpdate");} }
		public static string ExternTestUpdate_FileBrowseBanner{ get {return SR.Keys_SR.GetString("ExternTestUpdate_FileBrowseBanner");} }
		public static string ExternTestUpdate_FileBrowseFilter{ get {return SR.Keys_SR.GetString("ExternTestUpdate_FileBrowseFilter");} }
		public static string ExternTestUpdate_FileRelayHeading{ get {return SR.Keys_SR.GetString("ExternTestUpdate_FileRelayHeading");} }
		public static string ExternTestUpdate_FileSelection{ get {return SR.Keys_SR.GetString("ExternTestUpdate_FileSelection");} }
		public static string ExternTestUpdate_FilesFound{ get {return SR.Keys_SR.GetString("ExternTestUpdate_FilesFound");} }
		public static string ExternTestUpdate_FindExternPaths{ get {return SR.Keys_SR.GetString("ExternTestUpdate_FindExternPaths");} }
		public static string ExternTestUpdate_FindResults{ get {return SR.Keys_SR.GetString("ExternTestUpdate_FindResults");} }
		public static string ExternTestUpdate_FolderSelection{ get {return SR.Keys_SR.GetString("ExternTestUpdate_FolderSelection");} }
		public static string ExternTestUpdate_IncludeSubfolders{ get {return SR.Keys_SR.GetString("ExternTestUpdate_IncludeSubfolders");} }
		public static string ExternTestUpdate_LogHeader{ get {return SR.Keys_SR.GetString("ExternTestUpdate_LogHeader");} }
		public static string ExternTestUpdate_OriginalEXEPathColHeader{ get {return SR.Keys_SR.GetString("ExternTestUpdate_OriginalEXEPathColHeader");} }
		public static string ExternTestUpdate_OriginalWorkingDirColHeader{ get {return SR.Keys_SR.GetString("ExternTestUpdate_OriginalWorkingDirColHeader");} }
		public static string ExternTestUpdate_SelectFiles{ get {return SR.Keys_SR.GetString("ExternTestUpdate_SelectFiles");} }
		public static string ExternTestUpdate_SelectFilesOrFolder{ get {return SR.Keys_SR.GetString("ExternTestUpdate_SelectFilesOrFolder");} }
		public static string ExternTestUpdate_SelectFolder{ get {return SR.Keys_SR.GetString("ExternTestUpdate_SelectFolder");} }
		public static string ExternTestUpdate_SelectFolderAndSubfolder{ get {return SR.Keys_SR.GetString("ExternTestUpdate_SelectFolderAndSubfolder");} }
		public static string ExternTestUpdate_SelectSource{ get {return SR.Keys_SR.GetString("ExternTestUpdate_SelectSource");} }
		public static string ExternTestUpdate_TestHeading{ get {return SR.Keys_SR.GetString("ExternTestUpdate_TestHeading");} }
		public static string ExternTestUpdate_TestPlanHeading{ get {return SR.Keys_SR.GetString("ExternTestUpdate_TestPlanHeading");} }
		public static string ExternTestUpdate_Title{ get {return SR.Keys_SR.GetString("ExternTestUpdate_Title");} }
		public static string ExternTestUpdate_Update{ get {return SR.Keys_SR.GetString("ExternTestUpdate_Update");} }
		public static string ExternTestUpdate_UpdatePathColHeader{ get {return SR.Keys_SR.GetString("ExternTestUpdate_UpdatePathColHeader");} }
		public static string ExternTestUpdate_UpdateResults{ get {return SR.Keys_SR.GetString("ExternTestUpdate_UpdateResults");} }
		public static string ExternTestUpdate_ViewLog{ get {return SR.Keys_SR.GetString("ExternTestUpdate_ViewLog");} }
		public static string ExternTestUpdate_WorkingDirUpdate{ get {return SR.Keys_SR.GetString("ExternTestUpdate_WorkingDirUpdate");} }
		/// <summary>
		/// Like every getter in the file, this returns the text as produced by Keys_SR with no
		/// formatting applied here. Any substitution of values into the text has to be done by the
		/// caller after reading the property.
		/// </summary>
		public static string ExternTestUpdate_XinNofM{ get {return SR.Keys_SR.GetString("ExternTestUpdate_XinNofM");} }
		/// <summary>
		/// A property whose key has no stored entry yields whatever GetString returns for an
		/// unknown key. This code neither checks that result nor replaces it with a default, so a
		/// missing entry surfaces at the caller.
		/// </summary>
		public static string F6CharTab_Elements{ get {return SR.Keys_SR.GetString("F6CharTab_Elements");} }
		public static string F6CharTab_FaultCalcs{ get {return SR.Keys_SR.GetString("F6CharTab_FaultCalcs");} }
		public static string F6CharTab_Overview{ get {return SR.Keys_SR.GetString("F6CharTab_Overview");} }
		public static string F6CharTab_Points{ get {return SR.Keys_SR.GetString("F6CharTab_Points");} }
		public static string F6CharTab_Results{ get {return SR.Keys_SR.GetString("F6CharTab_Results");} }
		public static string F6CharTab_TimingTriggers{ get {return SR.Keys_SR.GetString("F6CharTab_TimingTriggers");} }
		public static string F6Configuration_Hint{ get {return SR.Keys_SR.GetString("F6Configuration_Hint");} }
		public static string F6ConfigurationTab_GSEInputs{ get {return SR.Keys_SR.GetString("F6ConfigurationTab_GSEInputs");} }
		public static string F6ConfigurationTab_GSEMessages{ get {return SR.Keys_SR.GetString("F6ConfigurationTab_GSEMessages");} }
		public static string F6ConfigurationTab_GSEOutputs{ get {return SR.Keys_SR.GetString("F6ConfigurationTab_GSEOutputs");} }
		public static string F6ConfigurationTab_Inputs{ get {return SR.Keys_SR.GetString("F6ConfigurationTab_Inputs");} }
		public static string F6ConfigurationTab_Outputs{ get {return SR.Keys_SR.GetString("F6ConfigurationTab_Outputs");} }
		public static string F6ConfigurationTab_Sources{ get {return SR.Keys_SR.GetString("F6ConfigurationTab_Sources");} }
		public static string FamilyPanel_GridTitle{ get {return SR.Keys_SR.GetString("FamilyPanel_GridTitle");} }
		public static string FamilyPanel_Title{ get {return SR.Keys_SR.GetString("FamilyPanel_Title");} }
		public static string FaultInfo_ActionAngleOffset{ get {return SR.Keys_SR.GetString("FaultInfo_ActionAngleOffset");} }
		public static string FaultInfo_FaultDetails{ get {return SR.Keys_SR.GetString("FaultInfo_FaultDetails");} }
		public static string FaultInfo_FaultEquation{ get {return SR.Keys_SR.GetString("FaultInfo_FaultEquation");} }
		public static string FaultInfo_FaultType{ get {return SR.Keys_SR.GetString("FaultInfo_FaultType");} }
		public static string FaultInfo_FaultValue_Current{ get {return SR.Keys_SR.GetString("FaultInfo_FaultValue_Current");} }
		public static string FaultInfo_FaultValue_Voltage{ get {return SR.Keys_SR.GetString("FaultInfo_FaultValue_Voltage");} }
		public static string FaultInfo_GenSources{ get {return SR.Keys_SR.GetString("FaultInfo_GenSources");} }
		public static string FaultInfo_K_Angle{ get {return SR.Keys_SR.GetString("FaultInfo_K_Angle");} }
		public static string FaultInfo_Kfactor{ get {return SR.Keys_SR.GetString("FaultInfo_Kfactor");} }
		public static string FaultInfo_PhaseComp{ get {return SR.Keys_SR.GetString("FaultInfo_PhaseComp");} }
		public static string FaultInfo_Title{ get {return SR.Keys_SR.GetString("FaultInfo_Title");} }
		public static string FChar_Hint{ get {return SR.Keys_SR.GetString("FChar_Hint");} }
		public static string Filter_CSV{ get {return SR.Keys_SR.GetString("Filter_CSV");} }
		public static string Filter_Excel{ get {return SR.Keys_SR.GetString("Filter_Excel");} }
		public static string Filter_Text_RichText{ get {return SR.Keys_SR.GetString("Filter_Text_RichText");} }
		public static string FWAdmin_BtnDownload{ get {return SR.Keys_SR.GetString("FWAdmin_BtnDownload");} }
		public static string FWAdmin_BtnVersions{ get {return SR.Keys_SR.GetString("FWAdmin_BtnVersions");} }
		public static string FWAdmin_DownloadFail{ get {return SR.Keys_SR.GetString("FWAdmin_DownloadFail");} }
		public static string FWAdmin_ErrorPrompt{ get {return SR.Keys_SR.GetString("FWAdmin_ErrorPrompt");} }
		public static string FWAdmin_MnuManage{ get {return SR.Keys_SR.GetString("FWAdmin_MnuManage");} }
		public static string FWAdmin_MnuUpload{ get {return SR.Keys_SR.GetString("FWAdmin_MnuUpload");} }
		public static string FWAdmin_PkgFilter{ get {return SR.Keys_SR.GetString("FWAdmin_PkgFilter");} }
		public static string FWAdmin_PkgOnlyFilter{ get {return SR.Keys_SR.GetString("FWAdmin_PkgOnlyFilter");} }
		public static string FWAdmin_Title{ get {return SR.Keys_SR.GetString("FWAdmin_Title");} }
		public static string FWAdmin_UnknownError{ get {return SR.Keys_SR.GetString("FWAdmin_UnknownError");} }
		public static string FWPrefs_Update{ get {return SR.Keys_SR.GetString("FWPrefs_Update");} }
		public static string FWSelectDlg_Label{ get {return SR.Keys_SR.GetString("FWSelectDlg_Label");} }
		public static string FWSelectDlg_TitleDownload{ get {return SR.Keys_SR.GetString("FWSelectDlg_TitleDownload");} }
		public static string FWSelectDlg_TitleManage{ get {return SR.Keys_SR.GetString("FWSelectDlg_TitleManage");} }
		public static string FWVerDlg_Path{ get {return SR.Keys_SR.GetString("FWVerDlg_Path");} }
		public static string FWVerDlg_Type{ get {return SR.Keys_SR.GetString("FWVerDlg_Type");} }
		public static string FWVerDlg_VerRequired{ get {return SR.Keys_SR.GetString("FWVerDlg_VerRequired");} }
		public static string FWVerDlg_Version{ get {return SR.Keys_SR.GetString("FWVerDlg_Version");} }
		/// <summary>
		/// A getter takes no parameters and does nothing beyond the call to Keys_SR, so it can be
		/// read as often as needed; code that reads one inside a loop pays for one lookup on each
		/// pass.
		/// </summary>
		public static string GRTStates_ActionDuration{ get {return SR.Keys_SR.GetString("GRTStates_ActionDuration");} }
		public static string GRTStates_Footnote{ get {return SR.Keys_SR.GetString("GRTStates_Footnote");} }
		public static string GRTStates_HoldDuration{ get {return SR.Keys_SR.GetString("GRTStates_HoldDuration");} }
		public static string GRTStates_PrefaultDuration{ get {return SR.Keys_SR.GetString("GRTStates_PrefaultDuration");} }
		public static string GRTStates_ResetDuration{ get {return SR.Keys_SR.GetString("GRTStates_ResetDuration");} }
		public static string GRTStates_StateHdr{ get {return SR.Keys_SR.GetString("GRTStates_StateHdr");} }
		public static string GRTStates_TimeHdr{ get {return SR.Keys_SR.GetString("GRTStates_TimeHdr");} }
		public static string GRTStates_Title{ get {return SR.Keys_SR.GetString("GRTStates_Title");} }
		public static string HarmContent_Delta{ get {return SR.Keys_SR.GetString("HarmContent_Delta");} }
		public static string HarmContent_Enable{ get {return SR.Keys_SR.GetString("HarmContent_Enable");} }
		public static string HarmContent_Footnote{ get {return SR.Keys_SR.GetString("HarmContent_Footnote");} }
		public static string HarmContent_Initial{ get {return SR.Keys_SR.GetString("HarmContent_Initial");} }
		public static string HarmContent_Order{ get {return SR.Keys_SR.GetString("HarmContent_Order");} }
		public static string HarmContent_Phase{ get {return SR.Keys_SR.GetString("HarmContent_Phase");} }
		public static string HarmContent_Title{ get {return SR.Keys_SR.GetString("HarmContent_Title");} }
		public static string HarmonicResult_chkbox{ get {return SR.Keys_SR.GetString("HarmonicResult_chkbox");} }
		public static string HarmonicResult_PlotTitle{ get {return SR.Keys_SR.GetString("HarmonicResult_PlotTitle");} }
		public static string HarmonicsHistoryOuterTab_Hint{ get {return SR.Keys_SR.GetString("HarmonicsHistoryOuterTab_Hint");} }
		public static string HarmParm_Between{ get {return SR.Keys_SR.GetString("HarmParm_Between");} }
		public static string HarmParm_Delta{ get {return SR.Keys_SR.GetString("HarmParm_Delta");} }
		public static string HarmParm_Limit{ get {return SR.Keys_SR.GetString("HarmParm_Limit");} }
		public static string HarmParm_NameTitle{ get {return SR.Keys_SR.GetString("HarmParm_NameTitle");} }
		public static string HarmParm_NumSteps{ get {return SR.Keys_SR.GetString("HarmParm_NumSteps");} }
		public static string HarmParm_Posttest{ get {return SR.Keys_SR.GetString("HarmParm_Posttest");} }
		public static string HarmParm_Pretest{ get {return SR.Keys_SR.GetString("HarmParm_Pretest");} }
		public static string HarmParm_Title{ get {return SR.Keys_SR.GetString("HarmParm_Title");} }
		public static string HarmParm_ValueTitle{ get {return SR.Keys_SR.GetString("HarmParm_ValueTitle");} }
		public static string HarmParm_ZeroBetween{ get {return SR.Keys_SR.GetString("HarmParm_ZeroBetween");} }
		public static string HarmStateSummary_Amplitude{ get {return SR.Keys_SR.GetString("HarmStateSummary_Amplitude");} }
		public static string HarmStateSummary_Enable{ get {return SR.Keys_SR.GetString("HarmStateSummary_Enable");} }
		public static string HarmStateSummary_Frequency{ get {return SR.Keys_SR.GetString("HarmStateSummary_Frequency");} }
		public static string HarmStateSummary_Header{ get {return SR.Keys_SR.GetString("HarmStateSummary_Header");} }
		public static string HarmStateSummary_Name{ get {return SR.Keys_SR.GetString("HarmStateSummary_Name");} }
		public static string HarmStateSummary_Phase{ get {return SR.Keys_SR.GetString("HarmStateSummary_Phase");} }
		public static string HarmStateSummary_Sources{ get {return SR.Keys_SR.GetString("HarmStateSummary_Sources");} }
		public static string HarmStateSummary_Title{ get {return SR.Keys_SR.GetString("HarmStateSummary_Title");} }
		/// <summary>
		/// HelpError, like ImportError and Jumpers further down, has no prefix-and-underscore form.
		/// The same pattern applies, with the whole name used as the key.
		/// </summary>
		public static string HelpError{ get {return SR.Keys_SR.GetString("HelpError");} }
		public static string Hint_GeneralCharacteristics{ get {return SR.Keys_SR.GetString("Hint_GeneralCharacteristics");} }
		public static string Hint_GRTHistory{ get {return SR.Keys_SR.GetString("Hint_GRTHistory");} }
		public static string Hint_SSimHistory{ get {return SR.Keys_SR.GetString("Hint_SSimHistory");} }
		public static string Hint_TimeCharacteristics{ get {return SR.Keys_SR.GetString("Hint_TimeCharacteristics");} }
		public static string Hint_TransHistory{ get {return SR.Keys_SR.GetString("Hint_TransHistory");} }
		public static string HintBtn_Clear{ get {return SR.Keys_SR.GetString("HintBtn_Clear");} }
		public static string HintBtn_ConnectProtectionWeb{ get {return SR.Keys_SR.GetString("HintBtn_ConnectProtectionWeb");} }
		public static string HintBtn_DisconnectProtectionWeb{ get {return SR.Keys_SR.GetString("HintBtn_DisconnectProtectionWeb");} }
		public static string HintBtn_Edit{ get {return SR.Keys_SR.GetString("HintBtn_Edit");} }
		public static string HintBtn_MenuSaveCharacteristic{ get {return SR.Keys_SR.GetString("HintBtn_MenuSaveCharacteristic");} }
		public static string HintBtn_MenuSaveCharacteristicAs{ get {return SR.Keys_SR.GetString("HintBtn_MenuSaveCharacteristicAs");} }
		public static string HintBtn_OpenCharacteristic{ get {return SR.Keys_SR.GetString("HintBtn_OpenCharacteristic");} }
		public static string HintBtn_SaveCharacteristic{ get {return SR.Keys_SR.GetString("HintBtn_SaveCharacteristic");} }
		public static string HintBtn_SaveToProtectionWeb{ get {return SR.Keys_SR.GetString("HintBtn_SaveToProtectionWeb");} }
		public static string HintButton_StationBatteryRunNew{ get {return SR.Keys_SR.GetString("HintButton_StationBatteryRunNew");} }
		public static string HintButton_StationBatteryRunResume{ get {return SR.Keys_SR.GetString("HintButton_StationBatteryRunResume");} }
		public static string IChar_Hint{ get {return SR.Keys_SR.GetString("IChar_Hint");} }
		public static string ImportCharacteristicDlg_Browse_TT{ get {return SR.Keys_SR.GetString("ImportCharacteristicDlg_Browse_TT");} }
		public static string ImportCharacteristicDlg_ExcelPath{ get {return SR.Keys_SR.GetString("ImportCharacteristicDlg_ExcelPath");} }
		public static string ImportCharacteristicDlg_Title{ get {return SR.Keys_SR.GetString("ImportCharacteristicDlg_Title");} }
		public static string ImportError{ get {return SR.Keys_SR.GetString("ImportError");} }
		public static string InvalidConfigurationForFaultCalculation{ get {return SR.Keys_SR.GetString("InvalidConfigurationForFaultCalculation");} }
		public static string ItemUploadStatus_Edited{ get {return SR.Keys_SR.GetString("ItemUploadStatus_Edited");} }
		public static string ItemUploadStatus_Failed{ get {return SR.Keys_SR.GetString("ItemUploadStatus_Failed");} }
		public static string ItemUploadStatus_New{ get {return SR.Keys_SR.GetString("ItemUploadStatus_New");} }
		public static string ItemUploadStatus_NewDb{ get {return SR.Keys_SR.GetString("ItemUploadStatus_NewDb");} }
		public static string ItemUploadStatus_Restricted{ get {return SR.Keys_SR.GetString("ItemUploadStatus_Restricted");} }
		public static string ItemUploadStatus_TestPlansNotAllowed{ get {return SR.Keys_SR.GetString("ItemUploadStatus_TestPlansNotAllowed");} }
		public static string ItemUploadStatus_Unchanged{ get {return SR.Keys_SR.GetString("ItemUploadStatus_Unchanged");} }
		public static string ItemUploadStatus_Updated{ get {return SR.Keys_SR.GetString("ItemUploadStatus_Updated");} }
		public static string Jumpers{ get {return SR.Keys_SR.GetString("Jumpers");} }
		public static string MainForm_Autosaving{ get {return SR.Keys_SR.GetString("MainForm_Autosaving");} }
		public static string MainForm_ChkRepeat{ get {return SR.Keys_SR.GetString("MainForm_ChkRepeat");} }
		public static string MainForm_ControlPanelTab{ get {return SR.Keys_SR.GetString("MainForm_ControlPanelTab");} }
		public static string MainForm_ControlPanelText{ get {return SR.Keys_SR.GetString("MainForm_ControlPanelText");} }
		public static string MainForm_DeviceSelectorText{ get {return SR.Keys_SR.GetString("MainForm_DeviceSelectorText");} }
		public static string MainForm_F6xRelayText{ get {return SR.Keys_SR.GetString("MainForm_F6xRelayText");} }
		public static string MainForm_NewTest{ get {return SR.Keys_SR.GetString("MainForm_NewTest");} }
		public static string MainForm_PlanSelectorText{ get {return SR.Keys_SR.GetString("MainForm_PlanSelectorText");} }
		public static string MainForm_TimeUnits{ get {return SR.Keys_SR.GetString("MainForm_TimeUnits");} }
		public static string MainTab_Admin{ get {return SR.Keys_SR.GetString("MainTab_Admin");} }
		public static string MainTab_Battery{ get {return SR.Keys_SR.GetString("MainTab_Battery");} }
		public static string MainTab_Configuration{ get {return SR.Keys_SR.GetString("MainTab_Configuration");} }
		public static string MainTab_Details{ get {return SR.Keys_SR.GetString("MainTab_Details");} }
		public static string MainTab_EquationCharacteristics{ get {return SR.Keys_SR.GetString("MainTab_EquationCharacteristics");} }
		public static string MainTab_Functions{ get {return SR.Keys_SR.GetString("MainTab_Functions");} }
		public static string MainTab_General{ get {return SR.Keys_SR.GetString("MainTab_General");} }
		public static string MainTab_History{ get {return SR.Keys_SR.GetString("MainTab_History");} }
		public static string MainTab_LookupTableCharacteristics{ get {return SR.Keys_SR.GetString("MainTab_LookupTableCharacteristics");} }
		public static string MainTab_Plot{ get {return SR.Keys_SR.GetString("MainTab_Plot");} }
		public static string MainTab_Relay{ get {return SR.Keys_SR.GetString("MainTab_Relay");} }
		public static string MainTab_Reports{ get {return SR.Keys_SR.GetString("MainTab_Reports");} }
		public static string MainTab_Results{ get {return SR.Keys_SR.GetString("MainTab_Results");} }
		public static string MainTab_ResultsHistory{ get {return SR.Keys_SR.GetString("MainTab_ResultsHistory");} }
		public static string MainTab_TestPlan{ get {return SR.Keys_SR.GetString("MainTab_TestPlan");} }
		public static string MainTab_TimeCharacteristics{ get {return SR.Keys_SR.GetString("MainTab_TimeCharacteristics");} }
		public static string MainTab_Tools{ get {return SR.Keys_SR.GetString("MainTab_Tools");} }
		public static string MainTab_WhereAmI{ get {return SR.Keys_SR.GetString("MainTab_WhereAmI");} }
		/// <summary>
		/// The properties are public and static, so any code that can see SR can read them without
		/// an instance. Because they have only getters, callers cannot replace the text through
		/// these members.
		/// </summary>
		public static string NameplatePanel_AppType{ get {return SR.Keys_SR.GetString("NameplatePanel_AppType");} }
		public static string NameplatePanel_AssetTag{ get {return SR.Keys_SR.GetString("NameplatePanel_AssetTag");} }
		public static string NameplatePanel_Battery{ get {return SR.Keys_SR.GetString("NameplatePanel_Battery");} }
		public static string NameplatePanel_Categ{ get {return SR.Keys_SR.GetString("NameplatePanel_Categ");} }
		/// <summary>
		/// Because SR is partial, a property added here shares one set of member names with every
		/// other declaration of SR, so its name must be unique across all of them or the class will
		/// not compile.
		/// </summary>
		public static string NameplatePanel_Circuit{ get {return SR.Keys_SR.GetString("NameplatePanel_Circuit");} }
	}
}
