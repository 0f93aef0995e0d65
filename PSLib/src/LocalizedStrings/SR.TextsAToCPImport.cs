/*
 * Exposes localized texts as read-only static properties; each one hands a fixed key literal to
 * Keys_SR.GetString, so calling code names a message through a compile-checked member instead of a
 * raw string. The Culture property forwards both reads and writes to Keys_SR.Culture, so Keys_SR
 * holds the culture state and SR stores nothing itself. Nothing here caches: every property read
 * starts a new GetString call. This code imposes no call order, but any Culture assignment made
 * earlier is already stored in Keys_SR when a later property read calls GetString.
 */
using System.Globalization;

namespace Obsaro.PSLib.LocalizedStrings
{
    /// <summary>
    /// Provides access to localized resource strings for this project.
    /// </summary>
    public partial class SR
    {
        /// <summary>
        /// Static, with no backing field in SR. Reading SR.Culture right after assigning it returns
        /// whatever Keys_SR.Culture then reports, not a value SR remembered.
        /// </summary>
        public static System.Globalization.CultureInfo Culture
        {
            // Reads from Keys_SR on every access. A change made by setting Keys_SR.Culture
            // directly is therefore seen here too, since both names lead to one stored value.
            get { return Keys_SR.Culture; }
            // Passes the value through unchecked, null included. What happens with a null or
            // unusual culture is decided by Keys_SR's setter, since SR adds no guard or default of
            // its own.
            set { Keys_SR.Culture = value; }
        }

        /// <summary>
        /// Every string property that follows has this shape: a get-only static accessor that calls
        /// Keys_SR.GetString with a literal key on each read. The literal, not the property name,
        /// selects the text. Renaming a member changes only what C# callers type, while editing the
        /// literal changes which entry is requested.
        /// </summary>
        public static string AbortingTest
        {
            get { return Keys_SR.GetString("AbortingTest"); }
        }

        /// <summary>
        /// Fourteen AddChar_ entries follow, Empty through Type. Their literals match their
        /// property names character for character, so a search for either the member or the key
        /// finds the same line.
        /// </summary>
        public static string AddChar_Empty
        {
            get { return Keys_SR.GetString("AddChar_Empty"); }
        }

        public static string AddChar_Family
        {
            get { return Keys_SR.GetString("AddChar_Family"); }
        }

        public static string AddChar_Formula
        {
            get { return Keys_SR.GetString("AddChar_Formula"); }
        }

        public static string AddChar_Import
        {
            get { return Keys_SR.GetString("AddChar_Import"); }
        }

        public static string AddChar_Init
        {
            get { return Keys_SR.GetString("AddChar_Init"); }
        }

        public static string AddChar_Leaflet
        {
            get { return Keys_SR.GetString("AddChar_Leaflet"); }
        }

        public static string AddChar_Lookup
        {
            get { return Keys_SR.GetString("AddChar_Lookup"); }
        }

        public static string AddChar_Name
        {
            get { return Keys_SR.GetString("AddChar_Name"); }
        }

        public static string AddChar_Req
        {
            get { return Keys_SR.GetString("AddChar_Req"); }
        }

        public static string AddChar_Tabular
        {
            get { return Keys_SR.GetString("AddChar_Tabular"); }
        }

        public static string AddChar_Tap
        {
            get { return Keys_SR.GetString("AddChar_Tap"); }
        }

        public static string AddChar_Tdial
        {
            get { return Keys_SR.GetString("AddChar_Tdial"); }
        }

        public static string AddChar_Title
        {
            get { return Keys_SR.GetString("AddChar_Title"); }
        }

        public static string AddChar_Type
        {
            get { return Keys_SR.GetString("AddChar_Type"); }
        }

        /// <summary>
        /// Two AddWOItems_ keys. As with every property here, reading one twice makes two GetString
        /// calls, so a caller that shows the same label many times in a loop can keep the returned
        /// string in a local.
        /// </summary>
        public static string AddWOItems_Include
        {
            get { return Keys_SR.GetString("AddWOItems_Include"); }
        }

        public static string AddWOItems_LastRun
        {
            get { return Keys_SR.GetString("AddWOItems_LastRun"); }
        }

        /// <summary>
        /// Five AdminCateg_ keys, three of them ending in _Interval. SR returns them as plain
        /// strings and applies no number or date formatting, so any interval value shown beside
        /// them must be formatted by the caller.
        /// </summary>
        public static string AdminCateg_Categ
        {
            get { return Keys_SR.GetString("AdminCateg_Categ"); }
        }

        public static string AdminCateg_Compliance_Interval
        {
            get { return Keys_SR.GetString("AdminCateg_Compliance_Interval"); }
        }

        public static string AdminCateg_Planning_Interval
        {
            get { return Keys_SR.GetString("AdminCateg_Planning_Interval"); }
        }

        public static string AdminCateg_Title
        {
            get { return Keys_SR.GetString("AdminCateg_Title"); }
        }

        public static string AdminCateg_Warning_Interval
        {
            get { return Keys_SR.GetString("AdminCateg_Warning_Interval"); }
        }

        /// <summary>
        /// Nine AdminTab_ keys, Firmware through WorkOrders. Each key is its own member and nothing
        /// here lists keys at runtime, so adding a tab label means adding a new property with its
        /// own literal.
        /// </summary>
        public static string AdminTab_Firmware
        {
            get { return Keys_SR.GetString("AdminTab_Firmware"); }
        }

        public static string AdminTab_History
        {
            get { return Keys_SR.GetString("AdminTab_History"); }
        }

        public static string AdminTab_Picklists
        {
            get { return Keys_SR.GetString("AdminTab_Picklists"); }
        }

        public static string AdminTab_RetestCateg
        {
            get { return Keys_SR.GetString("AdminTab_RetestCateg"); }
        }

        public static string AdminTab_RetestPlanner
        {
            get { return Keys_SR.GetString("AdminTab_RetestPlanner"); }
        }

        public static string AdminTab_Testsets
        {
            get { return Keys_SR.GetString("AdminTab_Testsets"); }
        }

        public static string AdminTab_Users
        {
            get { return Keys_SR.GetString("AdminTab_Users"); }
        }

        public static string AdminTab_WizardPlans
        {
            get { return Keys_SR.GetString("AdminTab_WizardPlans"); }
        }

        public static string AdminTab_WorkOrders
        {
            get { return Keys_SR.GetString("AdminTab_WorkOrders"); }
        }

        /// <summary>
        /// The AdvPref_ keys keep their lowercase tails, batch and grp, in both the member name and
        /// the literal. A text search for the key must match that casing.
        /// </summary>
        public static string AdvPref_batch
        {
            get { return Keys_SR.GetString("AdvPref_batch"); }
        }

        public static string AdvPref_grp
        {
            get { return Keys_SR.GetString("AdvPref_grp"); }
        }

        /// <summary>
        /// Attach_ and AttachedDocPnl_ are distinct prefixes: four keys begin Attach_ and the next
        /// ten begin AttachedDocPnl_. A new or edited key must use the right prefix to reach the
        /// intended entry.
        /// </summary>
        public static string Attach_BtnEMail
        {
            get { return Keys_SR.GetString("Attach_BtnEMail"); }
        }

        public static string Attach_BtnOpen
        {
            get { return Keys_SR.GetString("Attach_BtnOpen"); }
        }

        public static string Attach_BtnSendTo
        {
            get { return Keys_SR.GetString("Attach_BtnSendTo"); }
        }

        public static string Attach_NoCat
        {
            get { return Keys_SR.GetString("Attach_NoCat"); }
        }

        public static string AttachedDocPnl_Attached
        {
            get { return Keys_SR.GetString("AttachedDocPnl_Attached"); }
        }

        public static string AttachedDocPnl_Created
        {
            get { return Keys_SR.GetString("AttachedDocPnl_Created"); }
        }

        public static string AttachedDocPnl_Filen
        {
            get { return Keys_SR.GetString("AttachedDocPnl_Filen"); }
        }

        public static string AttachedDocPnl_Label
        {
            get { return Keys_SR.GetString("AttachedDocPnl_Label"); }
        }

        public static string AttachedDocPnl_Modified
        {
            get { return Keys_SR.GetString("AttachedDocPnl_Modified"); }
        }

        public static string AttachedDocPnl_Orig
        {
            get { return Keys_SR.GetString("AttachedDocPnl_Orig"); }
        }

        public static string AttachedDocPnl_Path
        {
            get { return Keys_SR.GetString("AttachedDocPnl_Path"); }
        }

        public static string AttachedDocPnl_RegulatoryTag
        {
            get { return Keys_SR.GetString("AttachedDocPnl_RegulatoryTag"); }
        }

        public static string AttachedDocPnl_Tag
        {
            get { return Keys_SR.GetString("AttachedDocPnl_Tag"); }
        }

        public static string AttachedDocPnl_Title
        {
            get { return Keys_SR.GetString("AttachedDocPnl_Title"); }
        }

        /// <summary>
        /// AutomationTab_Suppress is the only key with the AutomationTab_ prefix; it is unrelated
        /// to CommonTab_SettingsAutomation further down.
        /// </summary>
        public static string AutomationTab_Suppress
        {
            get { return Keys_SR.GetString("AutomationTab_Suppress"); }
        }

        /// <summary>
        /// Three AutorunPausedDlg_ keys: BtnStop, SubTitle and Title, each fetched on its own.
        /// </summary>
        public static string AutorunPausedDlg_BtnStop
        {
            get { return Keys_SR.GetString("AutorunPausedDlg_BtnStop"); }
        }

        public static string AutorunPausedDlg_SubTitle
        {
            get { return Keys_SR.GetString("AutorunPausedDlg_SubTitle"); }
        }

        public static string AutorunPausedDlg_Title
        {
            get { return Keys_SR.GetString("AutorunPausedDlg_Title"); }
        }

        /// <summary>
        /// Thirteen BackupRelayFileDialog_ keys follow. One suffix, chkBackup, starts lowercase in
        /// both the member and the literal, and that casing must be kept when the literal is
        /// edited.
        /// </summary>
        public static string BackupRelayFileDialog_BackupMsg
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_BackupMsg"); }
        }

        public static string BackupRelayFileDialog_BackupProgress
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_BackupProgress"); }
        }

        public static string BackupRelayFileDialog_BtnBackup
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_BtnBackup"); }
        }

        /// <summary>
        /// BackupRelayFileDialog_BtnCancel and the general BtnCancel further down are separate
        /// keys, so each can carry its own text and changing one does not affect the other.
        /// </summary>
        public static string BackupRelayFileDialog_BtnCancel
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_BtnCancel"); }
        }

        public static string BackupRelayFileDialog_BtnClose
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_BtnClose"); }
        }

        public static string BackupRelayFileDialog_chkBackup
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_chkBackup"); }
        }

        public static string BackupRelayFileDialog_Col1
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_Col1"); }
        }

        public static string BackupRelayFileDialog_Col2
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_Col2"); }
        }

        public static string BackupRelayFileDialog_GridHeading
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_GridHeading"); }
        }

        public static string BackupRelayFileDialog_NoFiles
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_NoFiles"); }
        }

        /// <summary>
        /// Summary and SummaryCancelled are two independent keys, not one text with a variant. A
        /// caller picks between them by choosing the property.
        /// </summary>
        public static string BackupRelayFileDialog_Summary
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_Summary"); }
        }

        public static string BackupRelayFileDialog_SummaryCancelled
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_SummaryCancelled"); }
        }

        public static string BackupRelayFileDialog_Title
        {
            get { return Keys_SR.GetString("BackupRelayFileDialog_Title"); }
        }

        /// <summary>
        /// Six Battery_ keys. Battery_Hi and Battery_Lo here, and Connections_Hi and Connections_Lo
        /// later, share their suffixes but are four unrelated lookups.
        /// </summary>
        public static string Battery_Confirm
        {
            get { return Keys_SR.GetString("Battery_Confirm"); }
        }

        public static string Battery_Conn
        {
            get { return Keys_SR.GetString("Battery_Conn"); }
        }

        public static string Battery_Hi
        {
            get { return Keys_SR.GetString("Battery_Hi"); }
        }

        public static string Battery_Lo
        {
            get { return Keys_SR.GetString("Battery_Lo"); }
        }

        public static string Battery_Title
        {
            get { return Keys_SR.GetString("Battery_Title"); }
        }

        public static string Battery_Volts
        {
            get { return Keys_SR.GetString("Battery_Volts"); }
        }

        /// <summary>
        /// BindingTestTitle has no underscore prefix, so it sorts and searches apart from the
        /// grouped keys around it.
        /// </summary>
        public static string BindingTestTitle
        {
            get { return Keys_SR.GetString("BindingTestTitle"); }
        }

        /// <summary>
        /// Nineteen unprefixed Btn keys run from BtnAdd to BtnTools. These are shared button
        /// captions, separate from the dialog-specific Btn keys that carry a dialog prefix.
        /// </summary>
        public static string BtnAdd
        {
            get { return Keys_SR.GetString("BtnAdd"); }
        }

        public static string BtnCancel
        {
            get { return Keys_SR.GetString("BtnCancel"); }
        }

        public static string BtnClose
        {
            get { return Keys_SR.GetString("BtnClose"); }
        }

        public static string BtnContinue
        {
            get { return Keys_SR.GetString("BtnContinue"); }
        }

        public static string BtnControlPanel
        {
            get { return Keys_SR.GetString("BtnControlPanel"); }
        }

        /// <summary>
        /// A _TT key is its own entry beside its base key. BtnControlPanel and BtnControlPanel_TT
        /// are looked up independently, so editing one text leaves the other as it was.
        /// </summary>
        public static string BtnControlPanel_TT
        {
            get { return Keys_SR.GetString("BtnControlPanel_TT"); }
        }

        public static string BtnDelete
        {
            get { return Keys_SR.GetString("BtnDelete"); }
        }

        public static string BtnDownload
        {
            get { return Keys_SR.GetString("BtnDownload"); }
        }

        public static string BtnExit
        {
            get { return Keys_SR.GetString("BtnExit"); }
        }

        /// <summary>
        /// Same pairing as above: BtnExit and BtnExit_TT are two literals and two GetString calls,
        /// with no derivation of one text from the other.
        /// </summary>
        public static string BtnExit_TT
        {
            get { return Keys_SR.GetString("BtnExit_TT"); }
        }

        public static string BtnGoToSummary
        {
            get { return Keys_SR.GetString("BtnGoToSummary"); }
        }

        public static string BtnGoToTest
        {
            get { return Keys_SR.GetString("BtnGoToTest"); }
        }

        public static string BtnNext
        {
            get { return Keys_SR.GetString("BtnNext"); }
        }

        public static string BtnOK
        {
            get { return Keys_SR.GetString("BtnOK"); }
        }

        public static string BtnPhaseRotate
        {
            get { return Keys_SR.GetString("BtnPhaseRotate"); }
        }

        public static string BtnPrevious
        {
            get { return Keys_SR.GetString("BtnPrevious"); }
        }

        public static string BtnPrevWork
        {
            get { return Keys_SR.GetString("BtnPrevWork"); }
        }

        public static string BtnRename
        {
            get { return Keys_SR.GetString("BtnRename"); }
        }

        public static string BtnTools
        {
            get { return Keys_SR.GetString("BtnTools"); }
        }

        /// <summary>
        /// The literal starts with a lowercase b while the property starts with an uppercase B.
        /// Renaming the member leaves the lookup unchanged, but changing the literal's case asks
        /// Keys_SR for a different spelling, and how that spelling is matched is up to Keys_SR.
        /// </summary>
        public static string BulkColChange_Field
        {
            get { return Keys_SR.GetString("bulkColChange_Field"); }
        }

        /// <summary>
        /// Same lowercase-b literal as the member above; the two BulkColChange_ members differ from
        /// their keys only in that first letter.
        /// </summary>
        public static string BulkColChange_New
        {
            get { return Keys_SR.GetString("bulkColChange_New"); }
        }

        /// <summary>
        /// BulkPwColChange_ is a separate prefix from BulkColChange_, and its literal keeps the
        /// uppercase B, unlike the two keys just above.
        /// </summary>
        public static string BulkPwColChange_ShowErr
        {
            get { return Keys_SR.GetString("BulkPwColChange_ShowErr"); }
        }

        /// <summary>
        /// Eighteen BulkRenameFilesToolDialog_ keys follow. Its Cancel, Close and Rename keys are
        /// dialog-specific and do not share text with BtnCancel, BtnClose or BtnRename.
        /// </summary>
        public static string BulkRenameFilesToolDialog_Cancel
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_Cancel"); }
        }

        public static string BulkRenameFilesToolDialog_Close
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_Close"); }
        }

        public static string BulkRenameFilesToolDialog_CompletedMsg
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_CompletedMsg"); }
        }

        public static string BulkRenameFilesToolDialog_DefaultFile
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_DefaultFile"); }
        }

        /// <summary>
        /// ErrorMsg and LabelErrorFile, further on, are two different keys for the same dialog;
        /// each property asks only for its own literal.
        /// </summary>
        public static string BulkRenameFilesToolDialog_ErrorMsg
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_ErrorMsg"); }
        }

        public static string BulkRenameFilesToolDialog_FromTitle
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_FromTitle"); }
        }

        public static string BulkRenameFilesToolDialog_GridCol1
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_GridCol1"); }
        }

        public static string BulkRenameFilesToolDialog_GridCol2
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_GridCol2"); }
        }

        public static string BulkRenameFilesToolDialog_GridHeader
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_GridHeader"); }
        }

        public static string BulkRenameFilesToolDialog_LabelErrorFile
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_LabelErrorFile"); }
        }

        public static string BulkRenameFilesToolDialog_NoNpFieldsSelected
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_NoNpFieldsSelected"); }
        }

        public static string BulkRenameFilesToolDialog_NoPsxFiles
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_NoPsxFiles"); }
        }

        public static string BulkRenameFilesToolDialog_ProgressMsg
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_ProgressMsg"); }
        }

        public static string BulkRenameFilesToolDialog_Rename
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_Rename"); }
        }

        public static string BulkRenameFilesToolDialog_SortedListHeader
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_SortedListHeader"); }
        }

        public static string BulkRenameFilesToolDialog_TextFilter
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_TextFilter"); }
        }

        public static string BulkRenameFilesToolDialog_Title
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_Title"); }
        }

        public static string BulkRenameFilesToolDialog_ToTitle
        {
            get { return Keys_SR.GetString("BulkRenameFilesToolDialog_ToTitle"); }
        }

        /// <summary>
        /// Forty-five CharEdit_ keys follow, the largest group here. Inside it sit the Formula_,
        /// Limits_ and Tabular_ sub-prefixes and nine menu keys.
        /// </summary>
        public static string CharEdit_Characteristic
        {
            get { return Keys_SR.GetString("CharEdit_Characteristic"); }
        }

        /// <summary>
        /// The key repeats CharEdit_ twice, and the property repeats it the same way. The literal
        /// is what gets looked up, so it has to stay exactly as written even if the member name is
        /// shortened.
        /// </summary>
        public static string CharEdit_CharEdit_Limits_DefMinTime
        {
            get { return Keys_SR.GetString("CharEdit_CharEdit_Limits_DefMinTime"); }
        }

        public static string CharEdit_EditFamilies
        {
            get { return Keys_SR.GetString("CharEdit_EditFamilies"); }
        }

        public static string CharEdit_EditFormula
        {
            get { return Keys_SR.GetString("CharEdit_EditFormula"); }
        }

        public static string CharEdit_Family
        {
            get { return Keys_SR.GetString("CharEdit_Family"); }
        }

        /// <summary>
        /// Five CharEdit_Formula_ keys: Constants, Details, Formula, Values and Where.
        /// CharEdit_EditFormula and CharEdit_menuEditFormula are separate entries outside this set.
        /// </summary>
        public static string CharEdit_Formula_Constants
        {
            get { return Keys_SR.GetString("CharEdit_Formula_Constants"); }
        }

        public static string CharEdit_Formula_Details
        {
            get { return Keys_SR.GetString("CharEdit_Formula_Details"); }
        }

        public static string CharEdit_Formula_Formula
        {
            get { return Keys_SR.GetString("CharEdit_Formula_Formula"); }
        }

        public static string CharEdit_Formula_Values
        {
            get { return Keys_SR.GetString("CharEdit_Formula_Values"); }
        }

        public static string CharEdit_Formula_Where
        {
            get { return Keys_SR.GetString("CharEdit_Formula_Where"); }
        }

        public static string CharEdit_Function
        {
            get { return Keys_SR.GetString("CharEdit_Function"); }
        }

        public static string CharEdit_InstructionLeaflet
        {
            get { return Keys_SR.GetString("CharEdit_InstructionLeaflet"); }
        }

        /// <summary>
        /// Eight CharEdit_Limits_ keys. Limits_TimeDial, Limits_TapVal and Limits_PlotTimeDial have
        /// look-alikes under Tabular_ or without a sub-prefix, and each is a distinct lookup.
        /// </summary>
        public static string CharEdit_Limits_DefTimeDial
        {
            get { return Keys_SR.GetString("CharEdit_Limits_DefTimeDial"); }
        }

        public static string CharEdit_Limits_Max
        {
            get { return Keys_SR.GetString("CharEdit_Limits_Max"); }
        }

        public static string CharEdit_Limits_Min
        {
            get { return Keys_SR.GetString("CharEdit_Limits_Min"); }
        }

        public static string CharEdit_Limits_PlotTimeDial
        {
            get { return Keys_SR.GetString("CharEdit_Limits_PlotTimeDial"); }
        }

        public static string CharEdit_Limits_Plotting
        {
            get { return Keys_SR.GetString("CharEdit_Limits_Plotting"); }
        }

        public static string CharEdit_Limits_TapVal
        {
            get { return Keys_SR.GetString("CharEdit_Limits_TapVal"); }
        }

        public static string CharEdit_Limits_TimeDial
        {
            get { return Keys_SR.GetString("CharEdit_Limits_TimeDial"); }
        }

        public static string CharEdit_Limits_Title
        {
            get { return Keys_SR.GetString("CharEdit_Limits_Title"); }
        }

        public static string CharEdit_Locked
        {
            get { return Keys_SR.GetString("CharEdit_Locked"); }
        }

        public static string CharEdit_Lookup
        {
            get { return Keys_SR.GetString("CharEdit_Lookup"); }
        }

        /// <summary>
        /// Nine CharEdit_menu keys, Add through Rename. CharEdit_menuEditFamilies and
        /// CharEdit_EditFamilies are two literals, so a menu caption and another label can differ.
        /// </summary>
        public static string CharEdit_menuAdd
        {
            get { return Keys_SR.GetString("CharEdit_menuAdd"); }
        }

        public static string CharEdit_menuCopy
        {
            get { return Keys_SR.GetString("CharEdit_menuCopy"); }
        }

        public static string CharEdit_menuDelete
        {
            get { return Keys_SR.GetString("CharEdit_menuDelete"); }
        }

        public static string CharEdit_menuEditFamilies
        {
            get { return Keys_SR.GetString("CharEdit_menuEditFamilies"); }
        }

        public static string CharEdit_menuEditFormula
        {
            get { return Keys_SR.GetString("CharEdit_menuEditFormula"); }
        }

        public static string CharEdit_menuImportChar
        {
            get { return Keys_SR.GetString("CharEdit_menuImportChar"); }
        }

        public static string CharEdit_menuImportTable
        {
            get { return Keys_SR.GetString("CharEdit_menuImportTable"); }
        }

        public static string CharEdit_menuMove
        {
            get { return Keys_SR.GetString("CharEdit_menuMove"); }
        }

        public static string CharEdit_menuRename
        {
            get { return Keys_SR.GetString("CharEdit_menuRename"); }
        }

        public static string CharEdit_MoveCopySameFamily
        {
            get { return Keys_SR.GetString("CharEdit_MoveCopySameFamily"); }
        }

        public static string CharEdit_NoCharFound
        {
            get { return Keys_SR.GetString("CharEdit_NoCharFound"); }
        }

        public static string CharEdit_NoLimits
        {
            get { return Keys_SR.GetString("CharEdit_NoLimits"); }
        }

        public static string CharEdit_NoZero
        {
            get { return Keys_SR.GetString("CharEdit_NoZero"); }
        }

        /// <summary>
        /// CharEdit_PickFormula_TT follows the _TT naming used for the Btn keys, yet it has no
        /// matching base key in this class.
        /// </summary>
        public static string CharEdit_PickFormula_TT
        {
            get { return Keys_SR.GetString("CharEdit_PickFormula_TT"); }
        }

        /// <summary>
        /// The X and Y axis labels are separate keys; SR passes each back unchanged, with no unit
        /// or value inserted.
        /// </summary>
        public static string CharEdit_Plot_Xaxis_Label
        {
            get { return Keys_SR.GetString("CharEdit_Plot_Xaxis_Label"); }
        }

        public static string CharEdit_Plot_Yaxis_Label
        {
            get { return Keys_SR.GetString("CharEdit_Plot_Yaxis_Label"); }
        }

        /// <summary>
        /// CharEdit_PlotTimeDial is not the same key as CharEdit_Limits_PlotTimeDial; choosing the
        /// wrong member returns the other entry's text.
        /// </summary>
        public static string CharEdit_PlotTimeDial
        {
            get { return Keys_SR.GetString("CharEdit_PlotTimeDial"); }
        }

        public static string CharEdit_TableBasedColumnDelete
        {
            get { return Keys_SR.GetString("CharEdit_TableBasedColumnDelete"); }
        }

        public static string CharEdit_TableBasedRowDelete
        {
            get { return Keys_SR.GetString("CharEdit_TableBasedRowDelete"); }
        }

        /// <summary>
        /// Three CharEdit_Tabular_ keys: TapVal, TimeDefs and TimeDial. Tabular_TimeDial and
        /// Limits_TimeDial are fetched independently.
        /// </summary>
        public static string CharEdit_Tabular_TapVal
        {
            get { return Keys_SR.GetString("CharEdit_Tabular_TapVal"); }
        }

        public static string CharEdit_Tabular_TimeDefs
        {
            get { return Keys_SR.GetString("CharEdit_Tabular_TimeDefs"); }
        }

        public static string CharEdit_Tabular_TimeDial
        {
            get { return Keys_SR.GetString("CharEdit_Tabular_TimeDial"); }
        }

        public static string CharEdit_Title
        {
            get { return Keys_SR.GetString("CharEdit_Title"); }
        }

        /// <summary>
        /// Three CharEqn prefixes follow: CharEqnDlg_, CharEqnGrid_ and CharEqnParamGrid_. Their
        /// members match their literals exactly.
        /// </summary>
        public static string CharEqnDlg_EqnGrid
        {
            get { return Keys_SR.GetString("CharEqnDlg_EqnGrid"); }
        }

        public static string CharEqnDlg_Title
        {
            get { return Keys_SR.GetString("CharEqnDlg_Title"); }
        }

        public static string CharEqnGrid_Equation
        {
            get { return Keys_SR.GetString("CharEqnGrid_Equation"); }
        }

        public static string CharEqnGrid_Name
        {
            get { return Keys_SR.GetString("CharEqnGrid_Name"); }
        }

        public static string CharEqnGrid_Title
        {
            get { return Keys_SR.GetString("CharEqnGrid_Title"); }
        }

        public static string CharEqnParamGrid_Title
        {
            get { return Keys_SR.GetString("CharEqnParamGrid_Title"); }
        }

        /// <summary>
        /// These two literals use CharEqyDlg_, and the property names use the same spelling. A
        /// search for CharEqnDlg_ does not find them, and changing the literal to that spelling
        /// would request a different key.
        /// </summary>
        public static string CharEqyDlg_ParmGrid
        {
            get { return Keys_SR.GetString("CharEqyDlg_ParmGrid"); }
        }

        public static string CharEqyDlg_TFuncType
        {
            get { return Keys_SR.GetString("CharEqyDlg_TFuncType"); }
        }

        public static string ChooseEqn_Eqn
        {
            get { return Keys_SR.GetString("ChooseEqn_Eqn"); }
        }

        public static string ClearResults_Confirmation
        {
            get { return Keys_SR.GetString("ClearResults_Confirmation"); }
        }

        /// <summary>
        /// Three ColorPopup_ keys: Custom, Standard and User.
        /// </summary>
        public static string ColorPopup_Custom
        {
            get { return Keys_SR.GetString("ColorPopup_Custom"); }
        }

        public static string ColorPopup_Standard
        {
            get { return Keys_SR.GetString("ColorPopup_Standard"); }
        }

        public static string ColorPopup_User
        {
            get { return Keys_SR.GetString("ColorPopup_User"); }
        }

        /// <summary>
        /// Nineteen CommonTab_ keys, Battery through Worksheet. CommonTab_Battery and the Battery_
        /// keys are unrelated entries.
        /// </summary>
        public static string CommonTab_Battery
        {
            get { return Keys_SR.GetString("CommonTab_Battery"); }
        }

        public static string CommonTab_Browser
        {
            get { return Keys_SR.GetString("CommonTab_Browser"); }
        }

        public static string CommonTab_Inputs
        {
            get { return Keys_SR.GetString("CommonTab_Inputs"); }
        }

        public static string CommonTab_Notes
        {
            get { return Keys_SR.GetString("CommonTab_Notes"); }
        }

        public static string CommonTab_Outputs
        {
            get { return Keys_SR.GetString("CommonTab_Outputs"); }
        }

        public static string CommonTab_Overview
        {
            get { return Keys_SR.GetString("CommonTab_Overview"); }
        }

        public static string CommonTab_Pdf
        {
            get { return Keys_SR.GetString("CommonTab_Pdf"); }
        }

        public static string CommonTab_Plots
        {
            get { return Keys_SR.GetString("CommonTab_Plots"); }
        }

        public static string CommonTab_Recording
        {
            get { return Keys_SR.GetString("CommonTab_Recording"); }
        }

        public static string CommonTab_Scripting
        {
            get { return Keys_SR.GetString("CommonTab_Scripting"); }
        }

        public static string CommonTab_SettingsAutomation
        {
            get { return Keys_SR.GetString("CommonTab_SettingsAutomation"); }
        }

        public static string CommonTab_Signals
        {
            get { return Keys_SR.GetString("CommonTab_Signals"); }
        }

        public static string CommonTab_Sources
        {
            get { return Keys_SR.GetString("CommonTab_Sources"); }
        }

        public static string CommonTab_Spreadsheet
        {
            get { return Keys_SR.GetString("CommonTab_Spreadsheet"); }
        }

        public static string CommonTab_StaBattInspBrowser
        {
            get { return Keys_SR.GetString("CommonTab_StaBattInspBrowser"); }
        }

        public static string CommonTab_StaBattMeasBrowser
        {
            get { return Keys_SR.GetString("CommonTab_StaBattMeasBrowser"); }
        }

        public static string CommonTab_Tabulation
        {
            get { return Keys_SR.GetString("CommonTab_Tabulation"); }
        }

        public static string CommonTab_Timers
        {
            get { return Keys_SR.GetString("CommonTab_Timers"); }
        }

        public static string CommonTab_Worksheet
        {
            get { return Keys_SR.GetString("CommonTab_Worksheet"); }
        }

        public static string CompileError
        {
            get { return Keys_SR.GetString("CompileError"); }
        }

        public static string ConfigList_CustomConfig
        {
            get { return Keys_SR.GetString("ConfigList_CustomConfig"); }
        }

        /// <summary>
        /// Three Connections_ keys. They parallel the Battery_ Hi, Lo and Title suffixes but are
        /// independent lookups.
        /// </summary>
        public static string Connections_Hi
        {
            get { return Keys_SR.GetString("Connections_Hi"); }
        }

        public static string Connections_Lo
        {
            get { return Keys_SR.GetString("Connections_Lo"); }
        }

        public static string Connections_Title
        {
            get { return Keys_SR.GetString("Connections_Title"); }
        }

        /// <summary>
        /// Twenty CP_ keys follow, most with a Btn infix. CP_BtnAbort here and AbortingTest at the
        /// top are separate entries.
        /// </summary>
        public static string CP_BatteryOffDisconnect
        {
            get { return Keys_SR.GetString("CP_BatteryOffDisconnect"); }
        }

        public static string CP_BtnAbort
        {
            get { return Keys_SR.GetString("CP_BtnAbort"); }
        }

        public static string CP_BtnConnect
        {
            get { return Keys_SR.GetString("CP_BtnConnect"); }
        }

        /// <summary>
        /// The tooltip key carries Disabled before _TT and has no matching CP_BtnConnect_TT in this
        /// class, so callers showing it must pick this member by name.
        /// </summary>
        public static string CP_BtnConnectDisabled_TT
        {
            get { return Keys_SR.GetString("CP_BtnConnectDisabled_TT"); }
        }

        public static string CP_BtnDisconnect
        {
            get { return Keys_SR.GetString("CP_BtnDisconnect"); }
        }

        /// <summary>
        /// CP_BtnImport, CP_BtnImportCP and CP_BtnImportF6x are three literals. Picking the right
        /// import caption means choosing the right member, since SR maps nothing between them.
        /// </summary>
        public static string CP_BtnImport
        {
            get { return Keys_SR.GetString("CP_BtnImport"); }
        }

        public static string CP_BtnImportCP
        {
            get { return Keys_SR.GetString("CP_BtnImportCP"); }
        }

        public static string CP_BtnImportF6x
        {
            get { return Keys_SR.GetString("CP_BtnImportF6x"); }
        }

        public static string CP_BtnPulse
        {
            get { return Keys_SR.GetString("CP_BtnPulse"); }
        }

        public static string CP_BtnReset
        {
            get { return Keys_SR.GetString("CP_BtnReset"); }
        }

        public static string CP_BtnRestore
        {
            get { return Keys_SR.GetString("CP_BtnRestore"); }
        }

        public static string CP_BtnRestoreDefault
        {
            get { return Keys_SR.GetString("CP_BtnRestoreDefault"); }
        }

        public static string CP_BtnSave
        {
            get { return Keys_SR.GetString("CP_BtnSave"); }
        }

        public static string CP_BtnSaveAsCP
        {
            get { return Keys_SR.GetString("CP_BtnSaveAsCP"); }
        }

        public static string CP_BtnSaveDefault
        {
            get { return Keys_SR.GetString("CP_BtnSaveDefault"); }
        }

        public static string CP_BtnShowOverlay
        {
            get { return Keys_SR.GetString("CP_BtnShowOverlay"); }
        }

        public static string CP_BtnStopTimers
        {
            get { return Keys_SR.GetString("CP_BtnStopTimers"); }
        }

        /// <summary>
        /// The Off and On captions are two keys rather than one toggled text. A caller reflecting
        /// output state selects the member that matches that state.
        /// </summary>
        public static string CP_BtnSystemOutOff
        {
            get { return Keys_SR.GetString("CP_BtnSystemOutOff"); }
        }

        public static string CP_BtnSystemOutOn
        {
            get { return Keys_SR.GetString("CP_BtnSystemOutOn"); }
        }

        public static string CP_OuterTabHint
        {
            get { return Keys_SR.GetString("CP_OuterTabHint"); }
        }

        /// <summary>
        /// Fifteen CPgrid_ keys. The lowercase grid in the literal matches the member name, and the
        /// prefix is distinct from CP_ despite the shared start.
        /// </summary>
        public static string CPgrid_Amplitude
        {
            get { return Keys_SR.GetString("CPgrid_Amplitude"); }
        }

        public static string CPgrid_BaseF
        {
            get { return Keys_SR.GetString("CPgrid_BaseF"); }
        }

        public static string CPgrid_Color
        {
            get { return Keys_SR.GetString("CPgrid_Color"); }
        }

        public static string CPgrid_DC
        {
            get { return Keys_SR.GetString("CPgrid_DC"); }
        }

        public static string CPgrid_EnableOut
        {
            get { return Keys_SR.GetString("CPgrid_EnableOut"); }
        }

        /// <summary>
        /// CPgrid_EnableOutAll is its own key, not CPgrid_EnableOut with a suffix added at runtime.
        /// </summary>
        public static string CPgrid_EnableOutAll
        {
            get { return Keys_SR.GetString("CPgrid_EnableOutAll"); }
        }

        public static string CPgrid_EnableStepRamp
        {
            get { return Keys_SR.GetString("CPgrid_EnableStepRamp"); }
        }

        public static string CPgrid_Frequency
        {
            get { return Keys_SR.GetString("CPgrid_Frequency"); }
        }

        public static string CPgrid_Immediate
        {
            get { return Keys_SR.GetString("CPgrid_Immediate"); }
        }

        public static string CPgrid_Jumpers
        {
            get { return Keys_SR.GetString("CPgrid_Jumpers"); }
        }

        public static string CPgrid_Label
        {
            get { return Keys_SR.GetString("CPgrid_Label"); }
        }

        public static string CPgrid_Name
        {
            get { return Keys_SR.GetString("CPgrid_Name"); }
        }

        public static string CPgrid_Phase
        {
            get { return Keys_SR.GetString("CPgrid_Phase"); }
        }

        public static string CPgrid_Range
        {
            get { return Keys_SR.GetString("CPgrid_Range"); }
        }

        public static string CPgrid_Title
        {
            get { return Keys_SR.GetString("CPgrid_Title"); }
        }

        /// <summary>
        /// CPImportFailed has no underscore after CP, so it belongs to neither the CP_ nor the
        /// CPgrid_ group. Like the rest, it is fetched fresh through Keys_SR.GetString on every
        /// read.
        /// </summary>
        public static string CPImportFailed
        {
            get { return Keys_SR.GetString("CPImportFailed"); }
        }
    }
}
