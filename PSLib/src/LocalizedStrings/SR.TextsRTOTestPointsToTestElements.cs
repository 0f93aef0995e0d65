/*
 * Exposes a run of localized text entries as read-only static string properties on the partial
 * class SR, each of which passes one fixed key to Keys_SR.GetString on every read and returns the
 * result unchanged. This part of SR declares no fields, so nothing is cached: every property
 * access is a fresh lookup, and callers get whatever Keys_SR resolves at that moment. Each key
 * literal is spelled exactly like its property name, letter case included. The members are laid
 * out in ordinal order of the lowercased key, from RTOTestPoints_Value to TestElementsLevel_Dir,
 * and a new entry fits into that order without disturbing any other.
 */
namespace Obsaro.PSLib.LocalizedStrings
{
	public partial class SR
	{
		/// <summary>
		/// The getter adds nothing of its own. The literal key is the only input to the lookup, and
		/// the string that Keys_SR.GetString gives back is returned as is, including whatever it
		/// yields for a key it cannot resolve, so this property never substitutes a default.
		/// </summary>
		public static string RTOTestPoints_Value
		{
			get
			{
				// The call sits inside the getter rather than in a static initializer, so it runs
				// on each read. If Keys_SR answers differently over time, for example after a
				// culture change, later reads pick that up without any reset here.
				return Keys_SR.GetString("RTOTestPoints_Value");
			}
		}
		/// <summary>
		/// Run, ScriptTestGrid_Run and TestElements_Run use three separate keys and three separate
		/// lookups. In this code, changing the entry behind one key has no effect on the other two
		/// properties.
		/// </summary>
		public static string Run
		{
			get
			{
				return Keys_SR.GetString("Run");
			}
		}
		/// <summary>
		/// This is the first of the ten SatSyncAutorun_ entries. Here, as everywhere in the file,
		/// the key literal is an independent copy of the property name. Renaming the property with
		/// a refactoring tool leaves the lookup key unchanged, while editing only the literal
		/// changes which resource entry is read.
		/// </summary>
		public static string SatSyncAutorun_Cycle
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_Cycle");
			}
		}
		public static string SatSyncAutorun_Delay
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_Delay");
			}
		}
		public static string SatSyncAutorun_FN
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_FN");
			}
		}
		public static string SatSyncAutorun_GridTitle
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_GridTitle");
			}
		}
		public static string SatSyncAutorun_Include
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_Include");
			}
		}
		/// <summary>
		/// The key keeps exactly the spelling of the property name. It must match the stored
		/// resource entry character for character, so the literal cannot be respelled here unless
		/// the entry is respelled the same way.
		/// </summary>
		public static string SatSyncAutorun_PresetUnitl
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_PresetUnitl");
			}
		}
		/// <summary>
		/// SatSyncAutorun_TestName comes before SatSyncAutorun_Tests because the lowercased keys
		/// first differ at "testn" against "tests", and n sorts before s.
		/// </summary>
		public static string SatSyncAutorun_TestName
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_TestName");
			}
		}
		public static string SatSyncAutorun_Tests
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_Tests");
			}
		}
		public static string SatSyncAutorun_Title
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_Title");
			}
		}
		public static string SatSyncAutorun_Type
		{
			get
			{
				return Keys_SR.GetString("SatSyncAutorun_Type");
			}
		}
		/// <summary>
		/// The four Save entries have no shared underscore prefix. In lowercase order they fall
		/// after SatSyncAutorun_Type and before SBConfig_Amps, because "sat" sorts before "sav",
		/// which sorts before "sbc".
		/// </summary>
		public static string SaveControlPanelConfirmDialogMessage
		{
			get
			{
				return Keys_SR.GetString("SaveControlPanelConfirmDialogMessage");
			}
		}
		public static string SavePsxUploadText
		{
			get
			{
				return Keys_SR.GetString("SavePsxUploadText");
			}
		}
		public static string SaveRelayToDiskBeforeEmailConfirmation
		{
			get
			{
				return Keys_SR.GetString("SaveRelayToDiskBeforeEmailConfirmation");
			}
		}
		public static string SaveRelayToDiskBeforeUploadConfirmation
		{
			get
			{
				return Keys_SR.GetString("SaveRelayToDiskBeforeUploadConfirmation");
			}
		}
		/// <summary>
		/// The SBConfig_ keys mix letter case after the prefix, with cellV, conduct, cpj and spgr
		/// beside Amps and CellCount. Placement still follows the lowercased key, so the file keeps
		/// its single order whatever case each key starts with.
		/// </summary>
		public static string SBConfig_Amps
		{
			get
			{
				return Keys_SR.GetString("SBConfig_Amps");
			}
		}
		public static string SBConfig_BtnImport
		{
			get
			{
				return Keys_SR.GetString("SBConfig_BtnImport");
			}
		}
		public static string SBConfig_CellCount
		{
			get
			{
				return Keys_SR.GetString("SBConfig_CellCount");
			}
		}
		/// <summary>
		/// This entry follows SBConfig_CellCount because "cellcount" sorts before "cellv". The key
		/// literal keeps its lowercase c, unlike the entry above it.
		/// </summary>
		public static string SBConfig_cellV
		{
			get
			{
				return Keys_SR.GetString("SBConfig_cellV");
			}
		}
		public static string SBConfig_CfgTitle
		{
			get
			{
				return Keys_SR.GetString("SBConfig_CfgTitle");
			}
		}
		public static string SBConfig_ChargerTitle
		{
			get
			{
				return Keys_SR.GetString("SBConfig_ChargerTitle");
			}
		}
		public static string SBConfig_ChID
		{
			get
			{
				return Keys_SR.GetString("SBConfig_ChID");
			}
		}
		public static string SBConfig_conduct
		{
			get
			{
				return Keys_SR.GetString("SBConfig_conduct");
			}
		}
		public static string SBConfig_cpj
		{
			get
			{
				return Keys_SR.GetString("SBConfig_cpj");
			}
		}
		public static string SBConfig_DblStraps
		{
			get
			{
				return Keys_SR.GetString("SBConfig_DblStraps");
			}
		}
		public static string SBConfig_ErrorCount
		{
			get
			{
				return Keys_SR.GetString("SBConfig_ErrorCount");
			}
		}
		public static string SBConfig_InSvc
		{
			get
			{
				return Keys_SR.GetString("SBConfig_InSvc");
			}
		}
		public static string SBConfig_Mfr
		{
			get
			{
				return Keys_SR.GetString("SBConfig_Mfr");
			}
		}
		public static string SBConfig_Model
		{
			get
			{
				return Keys_SR.GetString("SBConfig_Model");
			}
		}
		public static string SBConfig_spgr
		{
			get
			{
				return Keys_SR.GetString("SBConfig_spgr");
			}
		}
		/// <summary>
		/// SBConfig_StrapReq precedes SBConfig_Straps because "strapr" sorts before "straps". Keys
		/// that share a stem are ordered by the first character where they differ.
		/// </summary>
		public static string SBConfig_StrapReq
		{
			get
			{
				return Keys_SR.GetString("SBConfig_StrapReq");
			}
		}
		public static string SBConfig_Straps
		{
			get
			{
				return Keys_SR.GetString("SBConfig_Straps");
			}
		}
		public static string SBConfig_Technology
		{
			get
			{
				return Keys_SR.GetString("SBConfig_Technology");
			}
		}
		public static string SBConfig_Volts
		{
			get
			{
				return Keys_SR.GetString("SBConfig_Volts");
			}
		}
		/// <summary>
		/// This begins the ten ScriptGrid_ entries. Each key is resolved alone, so ScriptGrid_Name,
		/// ScriptGrid_Title and ScriptGrid_Type do not share text with the same-named keys of other
		/// groups, such as SSGrid_Name or SatSyncAutorun_Title.
		/// </summary>
		public static string ScriptGrid_Enbl
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_Enbl");
			}
		}
		public static string ScriptGrid_MenuCreateScript
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_MenuCreateScript");
			}
		}
		public static string ScriptGrid_MenuOpenScript
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_MenuOpenScript");
			}
		}
		public static string ScriptGrid_Name
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_Name");
			}
		}
		public static string ScriptGrid_Plug
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_Plug");
			}
		}
		public static string ScriptGrid_Refs
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_Refs");
			}
		}
		public static string ScriptGrid_SaveScript
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_SaveScript");
			}
		}
		public static string ScriptGrid_Stat
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_Stat");
			}
		}
		public static string ScriptGrid_Title
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_Title");
			}
		}
		public static string ScriptGrid_Type
		{
			get
			{
				return Keys_SR.GetString("ScriptGrid_Type");
			}
		}
		/// <summary>
		/// ScriptRunResultTitle sits between the ScriptGrid_ and ScriptTestGrid_ entries because
		/// "scriptg", "scriptr" and "scriptt" sort in that order.
		/// </summary>
		public static string ScriptRunResultTitle
		{
			get
			{
				return Keys_SR.GetString("ScriptRunResultTitle");
			}
		}
		public static string ScriptTestGrid_Call
		{
			get
			{
				return Keys_SR.GetString("ScriptTestGrid_Call");
			}
		}
		public static string ScriptTestGrid_Return
		{
			get
			{
				return Keys_SR.GetString("ScriptTestGrid_Return");
			}
		}
		public static string ScriptTestGrid_Run
		{
			get
			{
				return Keys_SR.GetString("ScriptTestGrid_Run");
			}
		}
		public static string ScriptTestGrid_Title
		{
			get
			{
				return Keys_SR.GetString("ScriptTestGrid_Title");
			}
		}
		/// <summary>
		/// The ten Sense_ entries come before SenseConnections because the underscore (0x5F) sorts
		/// before lowercase c (0x63) when the keys are compared lowercased.
		/// </summary>
		public static string Sense_ChannelID
		{
			get
			{
				return Keys_SR.GetString("Sense_ChannelID");
			}
		}
		/// <summary>
		/// Sense_ChannelID precedes Sense_ChannelS1 because "channeli" sorts before "channels".
		/// After that, S1 and S2 are ordered by their digit.
		/// </summary>
		public static string Sense_ChannelS1
		{
			get
			{
				return Keys_SR.GetString("Sense_ChannelS1");
			}
		}
		public static string Sense_ChannelS2
		{
			get
			{
				return Keys_SR.GetString("Sense_ChannelS2");
			}
		}
		public static string Sense_Condition
		{
			get
			{
				return Keys_SR.GetString("Sense_Condition");
			}
		}
		public static string Sense_Connections
		{
			get
			{
				return Keys_SR.GetString("Sense_Connections");
			}
		}
		public static string Sense_Label
		{
			get
			{
				return Keys_SR.GetString("Sense_Label");
			}
		}
		public static string Sense_SenseDelay
		{
			get
			{
				return Keys_SR.GetString("Sense_SenseDelay");
			}
		}
		public static string Sense_SenseDuration
		{
			get
			{
				return Keys_SR.GetString("Sense_SenseDuration");
			}
		}
		public static string Sense_SenseType
		{
			get
			{
				return Keys_SR.GetString("Sense_SenseType");
			}
		}
		public static string Sense_Title
		{
			get
			{
				return Keys_SR.GetString("Sense_Title");
			}
		}
		/// <summary>
		/// SenseConnections and Sense_Connections are different keys, each with its own lookup. The
		/// shown code does not tie them to the same text.
		/// </summary>
		public static string SenseConnections
		{
			get
			{
				return Keys_SR.GetString("SenseConnections");
			}
		}
		/// <summary>
		/// This begins the nineteen SeqComp_ entries. Suffixes such as _TT are part of the key
		/// string and must be kept exactly as written for the lookup to reach its entry.
		/// </summary>
		public static string SeqComp_Ampl
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Ampl");
			}
		}
		public static string SeqComp_AutoCalc
		{
			get
			{
				return Keys_SR.GetString("SeqComp_AutoCalc");
			}
		}
		public static string SeqComp_Chan
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Chan");
			}
		}
		public static string SeqComp_FromTest_TT
		{
			get
			{
				return Keys_SR.GetString("SeqComp_FromTest_TT");
			}
		}
		public static string SeqComp_Iminus
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Iminus");
			}
		}
		public static string SeqComp_Iplus
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Iplus");
			}
		}
		public static string SeqComp_Izero
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Izero");
			}
		}
		/// <summary>
		/// SeqComp_L2R_TT sorts before SeqComp_LiveSync because the digit 2 (0x32) comes before the
		/// letter i (0x69).
		/// </summary>
		public static string SeqComp_L2R_TT
		{
			get
			{
				return Keys_SR.GetString("SeqComp_L2R_TT");
			}
		}
		/// <summary>
		/// SeqComp_LiveSync and SSGrid_LiveSync are distinct keys. Each property reads only its own
		/// entry, so the two texts can differ.
		/// </summary>
		public static string SeqComp_LiveSync
		{
			get
			{
				return Keys_SR.GetString("SeqComp_LiveSync");
			}
		}
		public static string SeqComp_Name
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Name");
			}
		}
		public static string SeqComp_Phase
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Phase");
			}
		}
		public static string SeqComp_R2L_TT
		{
			get
			{
				return Keys_SR.GetString("SeqComp_R2L_TT");
			}
		}
		public static string SeqComp_Seq
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Seq");
			}
		}
		public static string SeqComp_Sources
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Sources");
			}
		}
		public static string SeqComp_Title
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Title");
			}
		}
		public static string SeqComp_ToTest_TT
		{
			get
			{
				return Keys_SR.GetString("SeqComp_ToTest_TT");
			}
		}
		public static string SeqComp_Vminus
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Vminus");
			}
		}
		public static string SeqComp_Vplus
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Vplus");
			}
		}
		public static string SeqComp_Vzero
		{
			get
			{
				return Keys_SR.GetString("SeqComp_Vzero");
			}
		}
		/// <summary>
		/// The nine SettingCompareDlg_ entries follow SeqComp_ because "seq" sorts before "set".
		/// </summary>
		public static string SettingCompareDlg_Current
		{
			get
			{
				return Keys_SR.GetString("SettingCompareDlg_Current");
			}
		}
		public static string SettingCompareDlg_DlgHeading
		{
			get
			{
				return Keys_SR.GetString("SettingCompareDlg_DlgHeading");
			}
		}
		public static string SettingCompareDlg_GlobalSettings
		{
			get
			{
				return Keys_SR.GetString("SettingCompareDlg_GlobalSettings");
			}
		}
		public static string SettingCompareDlg_Label
		{
			get
			{
				return Keys_SR.GetString("SettingCompareDlg_Label");
			}
		}
		public static string SettingCompareDlg_NewValue
		{
			get
			{
				return Keys_SR.GetString("SettingCompareDlg_NewValue");
			}
		}
		public static string SettingCompareDlg_NoDifferences
		{
			get
			{
				return Keys_SR.GetString("SettingCompareDlg_NoDifferences");
			}
		}
		public static string SettingCompareDlg_Operation
		{
			get
			{
				return Keys_SR.GetString("SettingCompareDlg_Operation");
			}
		}
		public static string SettingCompareDlg_PrevValue
		{
			get
			{
				return Keys_SR.GetString("SettingCompareDlg_PrevValue");
			}
		}
		public static string SettingCompareDlg_Row
		{
			get
			{
				return Keys_SR.GetString("SettingCompareDlg_Row");
			}
		}
		/// <summary>
		/// Singular and plural text come from two separate keys, and nothing here chooses between
		/// them by count. A caller has to read Source_Singular or Source_Plural itself.
		/// </summary>
		public static string Source_Plural
		{
			get
			{
				return Keys_SR.GetString("Source_Plural");
			}
		}
		public static string Source_Singular
		{
			get
			{
				return Keys_SR.GetString("Source_Singular");
			}
		}
		/// <summary>
		/// The SourceContextMenu_ entries follow Source_Singular because the underscore sorts
		/// before lowercase c in the lowercased keys.
		/// </summary>
		public static string SourceContextMenu_Balance
		{
			get
			{
				return Keys_SR.GetString("SourceContextMenu_Balance");
			}
		}
		public static string SourceContextMenu_CopyF
		{
			get
			{
				return Keys_SR.GetString("SourceContextMenu_CopyF");
			}
		}
		public static string SourceContextMenu_CopyI
		{
			get
			{
				return Keys_SR.GetString("SourceContextMenu_CopyI");
			}
		}
		public static string SourceContextMenu_CopyV
		{
			get
			{
				return Keys_SR.GetString("SourceContextMenu_CopyV");
			}
		}
		public static string SourceContextMenu_Fwd
		{
			get
			{
				return Keys_SR.GetString("SourceContextMenu_Fwd");
			}
		}
		public static string SourceContextMenu_Revers
		{
			get
			{
				return Keys_SR.GetString("SourceContextMenu_Revers");
			}
		}
		/// <summary>
		/// This group uses two casings of its prefix, SprdShtBar_ and SprdshtBar_, in both the
		/// property names and the keys. The entries are interleaved because ordering ignores case.
		/// Each literal keeps its own casing, and this code does not show whether Keys_SR treats
		/// keys that differ only in case as the same entry.
		/// </summary>
		public static string SprdShtBar_ColLabels
		{
			get
			{
				return Keys_SR.GetString("SprdShtBar_ColLabels");
			}
		}
		public static string SprdShtBar_Cols
		{
			get
			{
				return Keys_SR.GetString("SprdShtBar_Cols");
			}
		}
		/// <summary>
		/// SprdshtBar_CopyAll follows SprdShtBar_Cols because "cols" sorts before "copy". This
		/// places it between two differently cased prefixes.
		/// </summary>
		public static string SprdshtBar_CopyAll
		{
			get
			{
				return Keys_SR.GetString("SprdshtBar_CopyAll");
			}
		}
		public static string SprdshtBar_ExportCvs
		{
			get
			{
				return Keys_SR.GetString("SprdshtBar_ExportCvs");
			}
		}
		public static string SprdshtBar_ExportXls
		{
			get
			{
				return Keys_SR.GetString("SprdshtBar_ExportXls");
			}
		}
		public static string SprdshtBar_File
		{
			get
			{
				return Keys_SR.GetString("SprdshtBar_File");
			}
		}
		public static string SprdShtBar_Font
		{
			get
			{
				return Keys_SR.GetString("SprdShtBar_Font");
			}
		}
		public static string SprdShtBar_FrozCols
		{
			get
			{
				return Keys_SR.GetString("SprdShtBar_FrozCols");
			}
		}
		public static string SprdShtBar_FrozRows
		{
			get
			{
				return Keys_SR.GetString("SprdShtBar_FrozRows");
			}
		}
		public static string SprdshtBar_ImportCvs
		{
			get
			{
				return Keys_SR.GetString("SprdshtBar_ImportCvs");
			}
		}
		public static string SprdShtBar_ImportXls
		{
			get
			{
				return Keys_SR.GetString("SprdShtBar_ImportXls");
			}
		}
		public static string SprdShtBar_Labels
		{
			get
			{
				return Keys_SR.GetString("SprdShtBar_Labels");
			}
		}
		public static string SprdshtBar_LockCells
		{
			get
			{
				return Keys_SR.GetString("SprdshtBar_LockCells");
			}
		}
		public static string SprdShtBar_RowLabels
		{
			get
			{
				return Keys_SR.GetString("SprdShtBar_RowLabels");
			}
		}
		public static string SprdShtBar_Rows
		{
			get
			{
				return Keys_SR.GetString("SprdShtBar_Rows");
			}
		}
		/// <summary>
		/// The SprdshtCMenu_ entries come after SprdShtBar_Rows because, once lowercased,
		/// "sprdshtb" sorts before "sprdshtc".
		/// </summary>
		public static string SprdshtCMenu_Autofit
		{
			get
			{
				return Keys_SR.GetString("SprdshtCMenu_Autofit");
			}
		}
		public static string SprdshtCMenu_CellBorders
		{
			get
			{
				return Keys_SR.GetString("SprdshtCMenu_CellBorders");
			}
		}
		public static string SprdshtCMenu_FormatCells
		{
			get
			{
				return Keys_SR.GetString("SprdshtCMenu_FormatCells");
			}
		}
		/// <summary>
		/// This begins the seventeen SSGrid_ entries. SSGrid_LiveSync follows SSGrid_Label because
		/// "la" sorts before "li", and SSGrid_LRTime follows it because "li" sorts before "lr".
		/// </summary>
		public static string SSGrid_Amplitude
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Amplitude");
			}
		}
		public static string SSGrid_Color
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Color");
			}
		}
		public static string SSGrid_CpyToCP
		{
			get
			{
				return Keys_SR.GetString("SSGrid_CpyToCP");
			}
		}
		public static string SSGrid_Frequency
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Frequency");
			}
		}
		public static string SSGrid_Label
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Label");
			}
		}
		public static string SSGrid_LiveSync
		{
			get
			{
				return Keys_SR.GetString("SSGrid_LiveSync");
			}
		}
		public static string SSGrid_LRTime
		{
			get
			{
				return Keys_SR.GetString("SSGrid_LRTime");
			}
		}
		public static string SSGrid_MaxDuration
		{
			get
			{
				return Keys_SR.GetString("SSGrid_MaxDuration");
			}
		}
		public static string SSGrid_Mode
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Mode");
			}
		}
		public static string SSGrid_Name
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Name");
			}
		}
		public static string SSGrid_Number
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Number");
			}
		}
		public static string SSGrid_Phase
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Phase");
			}
		}
		public static string SSGrid_Sources
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Sources");
			}
		}
		public static string SSGrid_Title
		{
			get
			{
				return Keys_SR.GetString("SSGrid_Title");
			}
		}
		public static string SSGrid_TransitionDelay
		{
			get
			{
				return Keys_SR.GetString("SSGrid_TransitionDelay");
			}
		}
		public static string SSGrid_UseCommonFreq
		{
			get
			{
				return Keys_SR.GetString("SSGrid_UseCommonFreq");
			}
		}
		public static string SSGrid_UseDCNote
		{
			get
			{
				return Keys_SR.GetString("SSGrid_UseDCNote");
			}
		}
		/// <summary>
		/// SSim_OuterTabHint is placed before the SSimTab_ entries because the underscore sorts
		/// before lowercase t.
		/// </summary>
		public static string SSim_OuterTabHint
		{
			get
			{
				return Keys_SR.GetString("SSim_OuterTabHint");
			}
		}
		public static string SSimTab_Details
		{
			get
			{
				return Keys_SR.GetString("SSimTab_Details");
			}
		}
		public static string SSimTab_PlanSignals
		{
			get
			{
				return Keys_SR.GetString("SSimTab_PlanSignals");
			}
		}
		public static string SSimTab_PSM
		{
			get
			{
				return Keys_SR.GetString("SSimTab_PSM");
			}
		}
		public static string SSimTab_Summary
		{
			get
			{
				return Keys_SR.GetString("SSimTab_Summary");
			}
		}
		/// <summary>
		/// StartEditCustom sits ahead of the State_ entries because "star" sorts before "stat".
		/// </summary>
		public static string StartEditCustom
		{
			get
			{
				return Keys_SR.GetString("StartEditCustom");
			}
		}
		/// <summary>
		/// The State_ keys are separate from the StatesDetail_ keys with matching suffixes, such as
		/// Event, Transition, TransitionTo and Trigger, so each pair is two lookups. State_ comes
		/// first because the underscore sorts before s.
		/// </summary>
		public static string State_Event
		{
			get
			{
				return Keys_SR.GetString("State_Event");
			}
		}
		public static string State_Mode
		{
			get
			{
				return Keys_SR.GetString("State_Mode");
			}
		}
		public static string State_Transition
		{
			get
			{
				return Keys_SR.GetString("State_Transition");
			}
		}
		public static string State_TransitionTo
		{
			get
			{
				return Keys_SR.GetString("State_TransitionTo");
			}
		}
		public static string State_Trigger
		{
			get
			{
				return Keys_SR.GetString("State_Trigger");
			}
		}
		/// <summary>
		/// This begins the twenty-seven StatesDetail_ entries. StatesDetail_DCOnly precedes
		/// StatesDetail_Delay because "dc" sorts before "de".
		/// </summary>
		public static string StatesDetail_Amplitude
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Amplitude");
			}
		}
		public static string StatesDetail_DCOnly
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_DCOnly");
			}
		}
		public static string StatesDetail_Delay
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Delay");
			}
		}
		public static string StatesDetail_Description
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Description");
			}
		}
		public static string StatesDetail_Enable
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Enable");
			}
		}
		public static string StatesDetail_Event
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Event");
			}
		}
		public static string StatesDetail_FreqAll
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_FreqAll");
			}
		}
		public static string StatesDetail_FreqThis
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_FreqThis");
			}
		}
		public static string StatesDetail_Label
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Label");
			}
		}
		public static string StatesDetail_MaxDuration
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_MaxDuration");
			}
		}
		public static string StatesDetail_Name
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Name");
			}
		}
		public static string StatesDetail_Next
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Next");
			}
		}
		public static string StatesDetail_Number
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Number");
			}
		}
		public static string StatesDetail_OutputChannel
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_OutputChannel");
			}
		}
		public static string StatesDetail_Outputs
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Outputs");
			}
		}
		public static string StatesDetail_Phase
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Phase");
			}
		}
		public static string StatesDetail_PlotColor
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_PlotColor");
			}
		}
		public static string StatesDetail_Prev
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Prev");
			}
		}
		public static string StatesDetail_Source
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Source");
			}
		}
		public static string StatesDetail_Sources
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Sources");
			}
		}
		/// <summary>
		/// StatesDetail_StateDetails precedes StatesDetail_StateVal because "stated" sorts before
		/// "statev".
		/// </summary>
		public static string StatesDetail_StateDetails
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_StateDetails");
			}
		}
		public static string StatesDetail_StateVal
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_StateVal");
			}
		}
		public static string StatesDetail_Timers
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Timers");
			}
		}
		public static string StatesDetail_TimersLabel
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_TimersLabel");
			}
		}
		public static string StatesDetail_Transition
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Transition");
			}
		}
		public static string StatesDetail_TransitionTo
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_TransitionTo");
			}
		}
		public static string StatesDetail_Trigger
		{
			get
			{
				return Keys_SR.GetString("StatesDetail_Trigger");
			}
		}
		/// <summary>
		/// The StationBatteryTab_ entries follow StatesDetail_ because "state" sorts before
		/// "stati".
		/// </summary>
		public static string StationBatteryTab_Inspection
		{
			get
			{
				return Keys_SR.GetString("StationBatteryTab_Inspection");
			}
		}
		public static string StationBatteryTab_Measurements
		{
			get
			{
				return Keys_SR.GetString("StationBatteryTab_Measurements");
			}
		}
		public static string StationBatteryTab_Overview
		{
			get
			{
				return Keys_SR.GetString("StationBatteryTab_Overview");
			}
		}
		/// <summary>
		/// This begins the thirty-three SVSetup entries, which use two prefix casings, SVSetup_ and
		/// SvSetup_. As with the spreadsheet group, they are interleaved by lowercased key, and
		/// each literal keeps its own case.
		/// </summary>
		public static string SVSetup_AppID
		{
			get
			{
				return Keys_SR.GetString("SVSetup_AppID");
			}
		}
		public static string SVSetup_ApplySame
		{
			get
			{
				return Keys_SR.GetString("SVSetup_ApplySame");
			}
		}
		public static string SVSetup_CFI
		{
			get
			{
				return Keys_SR.GetString("SVSetup_CFI");
			}
		}
		public static string SVSetup_Chan
		{
			get
			{
				return Keys_SR.GetString("SVSetup_Chan");
			}
		}
		public static string SVSetup_CT
		{
			get
			{
				return Keys_SR.GetString("SVSetup_CT");
			}
		}
		public static string SVSetup_ErrorVLanID
		{
			get
			{
				return Keys_SR.GetString("SVSetup_ErrorVLanID");
			}
		}
		public static string SVSetup_GridTitle
		{
			get
			{
				return Keys_SR.GetString("SVSetup_GridTitle");
			}
		}
		/// <summary>
		/// SvSetup_GSEFailLaunch follows SVSetup_GridTitle because "gr" sorts before "gs". It
		/// precedes SvSetup_GseFailPath because "gsefaill" sorts before "gsefailp".
		/// </summary>
		public static string SvSetup_GSEFailLaunch
		{
			get
			{
				return Keys_SR.GetString("SvSetup_GSEFailLaunch");
			}
		}
		public static string SvSetup_GseFailPath
		{
			get
			{
				return Keys_SR.GetString("SvSetup_GseFailPath");
			}
		}
		public static string SVSetup_Lbl
		{
			get
			{
				return Keys_SR.GetString("SVSetup_Lbl");
			}
		}
		public static string SVSetup_LD
		{
			get
			{
				return Keys_SR.GetString("SVSetup_LD");
			}
		}
		public static string SVSetup_MAC
		{
			get
			{
				return Keys_SR.GetString("SVSetup_MAC");
			}
		}
		public static string SVSetup_Name
		{
			get
			{
				return Keys_SR.GetString("SVSetup_Name");
			}
		}
		public static string SvSetup_PathFootnote
		{
			get
			{
				return Keys_SR.GetString("SvSetup_PathFootnote");
			}
		}
		/// <summary>
		/// SVSetup_Quality comes before every SVSetup_Quality key with a suffix, because a key that
		/// is a prefix of another sorts first.
		/// </summary>
		public static string SVSetup_Quality
		{
			get
			{
				return Keys_SR.GetString("SVSetup_Quality");
			}
		}
		public static string SVSetup_QualityAccuracy
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityAccuracy");
			}
		}
		public static string SVSetup_QualityBadRef
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityBadRef");
			}
		}
		public static string SVSetup_QualityBlock
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityBlock");
			}
		}
		public static string SVSetup_QualityDerived
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityDerived");
			}
		}
		public static string SVSetup_QualityFail
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityFail");
			}
		}
		public static string SVSetup_QualityInconsistenent
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityInconsistenent");
			}
		}
		public static string SVSetup_QualityOld
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityOld");
			}
		}
		/// <summary>
		/// SVSetup_QualityOscil, SVSetup_QualityOutOfRange and SVSetup_QualityOvfl are ordered by
		/// their second letters, s before u before v.
		/// </summary>
		public static string SVSetup_QualityOscil
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityOscil");
			}
		}
		public static string SVSetup_QualityOutOfRange
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityOutOfRange");
			}
		}
		public static string SVSetup_QualityOvfl
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityOvfl");
			}
		}
		public static string SVSetup_QualitySrc
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualitySrc");
			}
		}
		public static string SVSetup_QualityTest
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityTest");
			}
		}
		public static string SVSetup_QualityValid
		{
			get
			{
				return Keys_SR.GetString("SVSetup_QualityValid");
			}
		}
		public static string SVSetup_Sim
		{
			get
			{
				return Keys_SR.GetString("SVSetup_Sim");
			}
		}
		public static string SVSetup_Sync
		{
			get
			{
				return Keys_SR.GetString("SVSetup_Sync");
			}
		}
		/// <summary>
		/// SVSetup_VLAN precedes SVSetup_VLanPriority because "vlan" is a prefix of "vlanpriority".
		/// Their placement does not depend on the differing case of "LAN" and "Lan".
		/// </summary>
		public static string SVSetup_VLAN
		{
			get
			{
				return Keys_SR.GetString("SVSetup_VLAN");
			}
		}
		public static string SVSetup_VLanPriority
		{
			get
			{
				return Keys_SR.GetString("SVSetup_VLanPriority");
			}
		}
		public static string SVSetup_VT
		{
			get
			{
				return Keys_SR.GetString("SVSetup_VT");
			}
		}
		/// <summary>
		/// The SysFreq_ entries follow the SVSetup entries because "sv" sorts before "sy".
		/// </summary>
		public static string SysFreq_Custom
		{
			get
			{
				return Keys_SR.GetString("SysFreq_Custom");
			}
		}
		public static string SysFreq_SysRef
		{
			get
			{
				return Keys_SR.GetString("SysFreq_SysRef");
			}
		}
		/// <summary>
		/// The TableChar_ key literals keep the lowercase "menu" after the prefix. They come before
		/// the Test keys because "ta" sorts before "te".
		/// </summary>
		public static string TableChar_menuAddColumn
		{
			get
			{
				return Keys_SR.GetString("TableChar_menuAddColumn");
			}
		}
		public static string TableChar_menuAddRow
		{
			get
			{
				return Keys_SR.GetString("TableChar_menuAddRow");
			}
		}
		public static string TableChar_menuDeleteColumn
		{
			get
			{
				return Keys_SR.GetString("TableChar_menuDeleteColumn");
			}
		}
		public static string TableChar_menuDeleteRow
		{
			get
			{
				return Keys_SR.GetString("TableChar_menuDeleteRow");
			}
		}
		public static string TableChar_menuEditTable
		{
			get
			{
				return Keys_SR.GetString("TableChar_menuEditTable");
			}
		}
		/// <summary>
		/// The Test61850_ entries precede TestElements_ because the digit 6 sorts before the letter
		/// e.
		/// </summary>
		public static string Test61850_Launch
		{
			get
			{
				return Keys_SR.GetString("Test61850_Launch");
			}
		}
		public static string Test61850_LaunchVerbose
		{
			get
			{
				return Keys_SR.GetString("Test61850_LaunchVerbose");
			}
		}
		public static string Test61850_Path
		{
			get
			{
				return Keys_SR.GetString("Test61850_Path");
			}
		}
		public static string Test61850_Title
		{
			get
			{
				return Keys_SR.GetString("Test61850_Title");
			}
		}
		/// <summary>
		/// TestElements_ entries come before TestElementsFault_ and TestElementsLevel_ because the
		/// underscore sorts before both f and l.
		/// </summary>
		public static string TestElements_Characteristic
		{
			get
			{
				return Keys_SR.GetString("TestElements_Characteristic");
			}
		}
		public static string TestElements_Fault
		{
			get
			{
				return Keys_SR.GetString("TestElements_Fault");
			}
		}
		public static string TestElements_FaultParameters
		{
			get
			{
				return Keys_SR.GetString("TestElements_FaultParameters");
			}
		}
		public static string TestElements_Run
		{
			get
			{
				return Keys_SR.GetString("TestElements_Run");
			}
		}
		public static string TestElements_TestElements
		{
			get
			{
				return Keys_SR.GetString("TestElements_TestElements");
			}
		}
		public static string TestElements_Trigger
		{
			get
			{
				return Keys_SR.GetString("TestElements_Trigger");
			}
		}
		/// <summary>
		/// Within TestElementsFault_, the keys that start with a digit (3I0, 3I2, 3V0, 3V2) sort
		/// ahead of the letter keys. Among the letter keys, AB comes before ABC because it is ABC's
		/// prefix.
		/// </summary>
		public static string TestElementsFault_3I0
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_3I0");
			}
		}
		public static string TestElementsFault_3I2
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_3I2");
			}
		}
		public static string TestElementsFault_3V0
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_3V0");
			}
		}
		public static string TestElementsFault_3V2
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_3V2");
			}
		}
		public static string TestElementsFault_AB
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_AB");
			}
		}
		public static string TestElementsFault_ABC
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_ABC");
			}
		}
		public static string TestElementsFault_AN
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_AN");
			}
		}
		public static string TestElementsFault_BC
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_BC");
			}
		}
		public static string TestElementsFault_BN
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_BN");
			}
		}
		public static string TestElementsFault_CA
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_CA");
			}
		}
		public static string TestElementsFault_CN
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_CN");
			}
		}
		/// <summary>
		/// TestElementsFault_PhN precedes TestElementsFault_PhPh3Ph because "phn" sorts before
		/// "php".
		/// </summary>
		public static string TestElementsFault_PhN
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_PhN");
			}
		}
		public static string TestElementsFault_PhPh3Ph
		{
			get
			{
				return Keys_SR.GetString("TestElementsFault_PhPh3Ph");
			}
		}
		/// <summary>
		/// This is the last entry, since "testelementsl" sorts after "testelementsf". A key that
		/// sorts after it goes below this property, in the same one-line-call form, with the
		/// literal spelled exactly like the new property name.
		/// </summary>
		public static string TestElementsLevel_Dir
		{
			get
			{
				return Keys_SR.GetString("TestElementsLevel_Dir");
			}
		}
	}
}
