/*
 * Exposes read-only static string properties on the partial class SR. Each getter returns the
 * result of SR.Keys_SR.GetString, called with a literal key spelled exactly like the property's
 * own name. Nothing is stored in this file, so every read makes a fresh GetString call and the
 * caller gets whatever that call yields at the moment of the read. Callers reach text by property
 * name instead of typing key literals, which keeps each key's spelling in one place. Adding an
 * entry means adding a property whose getter passes its own name as the key.
 */
namespace CysaRo.LocalizedStrings {
	
    public partial class SR {
		
		/// <summary>
		/// First of five numbered keys, Mapi_Error_5 through Mapi_Error_9. The digit is part of the
		/// key literal and nothing here builds a key from an integer, so a caller that holds a
		/// number must pick the matching property itself.
		/// </summary>
		public static string Mapi_Error_5 {
			get {
				// The key is written out as a literal rather than taken from nameof, so the
				// compiler does not tie it to the property name. Renaming the property leaves the
				// key unchanged, and the literal must be edited by hand to change which entry is
				// looked up.
				return SR.Keys_SR.GetString("Mapi_Error_5");
			}
		}
		
		public static string Mapi_Error_6 {
			get {
				return SR.Keys_SR.GetString("Mapi_Error_6");
			}
		}
		
		public static string Mapi_Error_7 {
			get {
				return SR.Keys_SR.GetString("Mapi_Error_7");
			}
		}
		
		public static string Mapi_Error_8 {
			get {
				return SR.Keys_SR.GetString("Mapi_Error_8");
			}
		}
		
		public static string Mapi_Error_9 {
			get {
				return SR.Keys_SR.GetString("Mapi_Error_9");
			}
		}
		
		/// <summary>
		/// Unlike the Mapi_Error_ entries above it, this key has no numeric suffix. Its literal
		/// still repeats the property name character for character.
		/// </summary>
		public static string Mapi_SendMail {
			get {
				return SR.Keys_SR.GetString("Mapi_SendMail");
			}
		}
		
		/// <summary>
		/// The key is passed in this all-upper-case spelling, not in a title-cased form such as
		/// MethodNotFound.
		/// </summary>
		public static string METHOD_NOT_FOUND {
			get {
				return SR.Keys_SR.GetString("METHOD_NOT_FOUND");
			}
		}
		
		/// <summary>
		/// MoveToDlg_New and MoveToDlg_To differ only in their suffix. When a getter is copied to
		/// make a new entry, both the property name and the literal inside it must be changed;
		/// otherwise two properties fetch the same key.
		/// </summary>
		public static string MoveToDlg_New {
			get {
				return SR.Keys_SR.GetString("MoveToDlg_New");
			}
		}
		
		public static string MoveToDlg_To {
			get {
				return SR.Keys_SR.GetString("MoveToDlg_To");
			}
		}
		
		public static string MRUClear {
			get {
				return SR.Keys_SR.GetString("MRUClear");
			}
		}
		
		public static string NewFault {
			get {
				return SR.Keys_SR.GetString("NewFault");
			}
		}
		
		public static string NoItemsSelected {
			get {
				return SR.Keys_SR.GetString("NoItemsSelected");
			}
		}
		
		/// <summary>
		/// The NoteMnu_ entries (Clear through TxtColor) and the NoteMnuTT_ entries after them form
		/// parallel sets with matching suffixes. The NoteMnuTT_ set also has Redo and Undo, which
		/// have no NoteMnu_ property in this file.
		/// </summary>
		public static string NoteMnu_Clear {
			get {
				return SR.Keys_SR.GetString("NoteMnu_Clear");
			}
		}
		
		public static string NoteMnu_Copy {
			get {
				return SR.Keys_SR.GetString("NoteMnu_Copy");
			}
		}
		
		public static string NoteMnu_Cut {
			get {
				return SR.Keys_SR.GetString("NoteMnu_Cut");
			}
		}
		
		/// <summary>
		/// NoteMnu_Page, RtfBarPageBreak and RTFEdForm_PgBrk are three separate keys. None of these
		/// getters reads another's key.
		/// </summary>
		public static string NoteMnu_Page {
			get {
				return SR.Keys_SR.GetString("NoteMnu_Page");
			}
		}
		
		public static string NoteMnu_Paste {
			get {
				return SR.Keys_SR.GetString("NoteMnu_Paste");
			}
		}
		
		public static string NoteMnu_Print {
			get {
				return SR.Keys_SR.GetString("NoteMnu_Print");
			}
		}
		
		public static string NoteMnu_Save {
			get {
				return SR.Keys_SR.GetString("NoteMnu_Save");
			}
		}
		
		public static string NoteMnu_TxtColor {
			get {
				return SR.Keys_SR.GetString("NoteMnu_TxtColor");
			}
		}
		
		public static string NoteMnuTT_Clear {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_Clear");
			}
		}
		
		public static string NoteMnuTT_Copy {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_Copy");
			}
		}
		
		public static string NoteMnuTT_Cut {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_Cut");
			}
		}
		
		public static string NoteMnuTT_Page {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_Page");
			}
		}
		
		public static string NoteMnuTT_Paste {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_Paste");
			}
		}
		
		public static string NoteMnuTT_Print {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_Print");
			}
		}
		
		/// <summary>
		/// Redo and Undo appear here only in the NoteMnuTT_ set. Nothing composes a key from a
		/// prefix and a suffix, so a NoteMnu_Redo lookup would need its own property.
		/// </summary>
		public static string NoteMnuTT_Redo {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_Redo");
			}
		}
		
		public static string NoteMnuTT_Save {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_Save");
			}
		}
		
		public static string NoteMnuTT_TxtColor {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_TxtColor");
			}
		}
		
		public static string NoteMnuTT_Undo {
			get {
				return SR.Keys_SR.GetString("NoteMnuTT_Undo");
			}
		}
		
		/// <summary>
		/// Single-word key. The getter returns GetString's result unchanged; no formatting is
		/// applied and no symbol is appended here.
		/// </summary>
		public static string Percent {
			get {
				return SR.Keys_SR.GetString("Percent");
			}
		}
		
		/// <summary>
		/// PhaseError_ and PhaseNamingError_ each have a Blank and a Duplicate variant, giving four
		/// distinct keys in all. Text stored under one of them does not serve as the text for
		/// another.
		/// </summary>
		public static string PhaseError_Blank {
			get {
				return SR.Keys_SR.GetString("PhaseError_Blank");
			}
		}
		
		public static string PhaseError_Duplicate {
			get {
				return SR.Keys_SR.GetString("PhaseError_Duplicate");
			}
		}
		
		public static string PhaseNamingError_Blank {
			get {
				return SR.Keys_SR.GetString("PhaseNamingError_Blank");
			}
		}
		
		public static string PhaseNamingError_Duplicate {
			get {
				return SR.Keys_SR.GetString("PhaseNamingError_Duplicate");
			}
		}
		
		public static string PhaseSymbol_Ganged {
			get {
				return SR.Keys_SR.GetString("PhaseSymbol_Ganged");
			}
		}
		
		public static string PhaseSymbol_Unassigned {
			get {
				return SR.Keys_SR.GetString("PhaseSymbol_Unassigned");
			}
		}
		
		/// <summary>
		/// Most entries in this group spell the prefix Picklist_, but PickList_EditList below uses
		/// a capital L. Because each literal repeats its property name exactly, that casing is the
		/// spelling passed to GetString.
		/// </summary>
		public static string Picklist_Builtin {
			get {
				return SR.Keys_SR.GetString("Picklist_Builtin");
			}
		}
		
		public static string PickList_EditList {
			get {
				return SR.Keys_SR.GetString("PickList_EditList");
			}
		}
		
		public static string Picklist_ItemAdd {
			get {
				return SR.Keys_SR.GetString("Picklist_ItemAdd");
			}
		}
		
		public static string Picklist_ItemDn {
			get {
				return SR.Keys_SR.GetString("Picklist_ItemDn");
			}
		}
		
		public static string Picklist_ItemDrop {
			get {
				return SR.Keys_SR.GetString("Picklist_ItemDrop");
			}
		}
		
		public static string Picklist_ItemErrBlank {
			get {
				return SR.Keys_SR.GetString("Picklist_ItemErrBlank");
			}
		}
		
		public static string Picklist_ItemErrDupe {
			get {
				return SR.Keys_SR.GetString("Picklist_ItemErrDupe");
			}
		}
		
		public static string Picklist_ItemPaste {
			get {
				return SR.Keys_SR.GetString("Picklist_ItemPaste");
			}
		}
		
		public static string Picklist_ItemPicklist {
			get {
				return SR.Keys_SR.GetString("Picklist_ItemPicklist");
			}
		}
		
		/// <summary>
		/// This key keeps the lower-case i in itemSortDn, unlike Picklist_ItemSortUp below.
		/// Renaming only the property would leave the key unchanged; changing both the property and
		/// the literal changes which entry is looked up.
		/// </summary>
		public static string Picklist_itemSortDn {
			get {
				return SR.Keys_SR.GetString("Picklist_itemSortDn");
			}
		}
		
		public static string Picklist_ItemSortUp {
			get {
				return SR.Keys_SR.GetString("Picklist_ItemSortUp");
			}
		}
		
		public static string Picklist_ItemUp {
			get {
				return SR.Keys_SR.GetString("Picklist_ItemUp");
			}
		}
		
		public static string Picklist_NewPicklist {
			get {
				return SR.Keys_SR.GetString("Picklist_NewPicklist");
			}
		}
		
		public static string PortNotCreated {
			get {
				return SR.Keys_SR.GetString("PortNotCreated");
			}
		}
		
		public static string PortNotEnabled {
			get {
				return SR.Keys_SR.GetString("PortNotEnabled");
			}
		}
		
		public static string PrefLanguage_Footnote {
			get {
				return SR.Keys_SR.GetString("PrefLanguage_Footnote");
			}
		}
		
		public static string PrefLanguage_Language {
			get {
				return SR.Keys_SR.GetString("PrefLanguage_Language");
			}
		}
		
		public static string PrefLanguage_SelectLanguage {
			get {
				return SR.Keys_SR.GetString("PrefLanguage_SelectLanguage");
			}
		}
		
		public static string PrefLanguage_ShowDialogStartup {
			get {
				return SR.Keys_SR.GetString("PrefLanguage_ShowDialogStartup");
			}
		}
		
		public static string Prefs_General {
			get {
				return SR.Keys_SR.GetString("Prefs_General");
			}
		}
		
		public static string Prefs_Plotting {
			get {
				return SR.Keys_SR.GetString("Prefs_Plotting");
			}
		}
		
		public static string Prefs_Units {
			get {
				return SR.Keys_SR.GetString("Prefs_Units");
			}
		}
		
		public static string PrefsLicense_Restart {
			get {
				return SR.Keys_SR.GetString("PrefsLicense_Restart");
			}
		}
		
		public static string PrematureEOF {
			get {
				return SR.Keys_SR.GetString("PrematureEOF");
			}
		}
		
		/// <summary>
		/// Preparing, PreparingPreview and PreparingPrint are three separate keys. None of them is
		/// built from another at run time.
		/// </summary>
		public static string Preparing {
			get {
				return SR.Keys_SR.GetString("Preparing");
			}
		}
		
		public static string PreparingPreview {
			get {
				return SR.Keys_SR.GetString("PreparingPreview");
			}
		}
		
		public static string PreparingPrint {
			get {
				return SR.Keys_SR.GetString("PreparingPrint");
			}
		}
		
		public static string Progress_File {
			get {
				return SR.Keys_SR.GetString("Progress_File");
			}
		}
		
		public static string Progress_Reading {
			get {
				return SR.Keys_SR.GetString("Progress_Reading");
			}
		}
		
		public static string Progress_Scanning {
			get {
				return SR.Keys_SR.GetString("Progress_Scanning");
			}
		}
		
		public static string Progress_Stop {
			get {
				return SR.Keys_SR.GetString("Progress_Stop");
			}
		}
		
		public static string ProgressBar_AnyKey {
			get {
				return SR.Keys_SR.GetString("ProgressBar_AnyKey");
			}
		}
		
		public static string PropertyGrid_Title {
			get {
				return SR.Keys_SR.GetString("PropertyGrid_Title");
			}
		}
		
		/// <summary>
		/// The PSM_ group consists of Angle, Imaginary, Magnitude, Reactance, Real, Resistance and
		/// VectorEditor_Coordinates, each an independent key. Each getter returns one string, and
		/// none combines or computes values.
		/// </summary>
		public static string PSM_Angle {
			get {
				return SR.Keys_SR.GetString("PSM_Angle");
			}
		}
		
		public static string PSM_Imaginary {
			get {
				return SR.Keys_SR.GetString("PSM_Imaginary");
			}
		}
		
		public static string PSM_Magnitude {
			get {
				return SR.Keys_SR.GetString("PSM_Magnitude");
			}
		}
		
		public static string PSM_Reactance {
			get {
				return SR.Keys_SR.GetString("PSM_Reactance");
			}
		}
		
		public static string PSM_Real {
			get {
				return SR.Keys_SR.GetString("PSM_Real");
			}
		}
		
		public static string PSM_Resistance {
			get {
				return SR.Keys_SR.GetString("PSM_Resistance");
			}
		}
		
		public static string PSM_VectorEditor_Coordinates {
			get {
				return SR.Keys_SR.GetString("PSM_VectorEditor_Coordinates");
			}
		}
		
		public static string Relay_NercFercFootnote {
			get {
				return SR.Keys_SR.GetString("Relay_NercFercFootnote");
			}
		}
		
		public static string ReplaceFileConfirmSaveDialogTitle {
			get {
				return SR.Keys_SR.GetString("ReplaceFileConfirmSaveDialogTitle");
			}
		}
		
		/// <summary>
		/// The Report_ entries run from BadLogo through XlsFileDlgTitle, and each is its own
		/// lookup. A routine that reads several of them makes one GetString call per read, because
		/// nothing here holds the results.
		/// </summary>
		public static string Report_BadLogo {
			get {
				return SR.Keys_SR.GetString("Report_BadLogo");
			}
		}
		
		public static string Report_BatchFileNamePart {
			get {
				return SR.Keys_SR.GetString("Report_BatchFileNamePart");
			}
		}
		
		public static string Report_DateRange {
			get {
				return SR.Keys_SR.GetString("Report_DateRange");
			}
		}
		
		public static string Report_DefaultToLogo {
			get {
				return SR.Keys_SR.GetString("Report_DefaultToLogo");
			}
		}
		
		public static string Report_DrillDown {
			get {
				return SR.Keys_SR.GetString("Report_DrillDown");
			}
		}
		
		public static string Report_Fields {
			get {
				return SR.Keys_SR.GetString("Report_Fields");
			}
		}
		
		public static string Report_Folder {
			get {
				return SR.Keys_SR.GetString("Report_Folder");
			}
		}
		
		public static string Report_Footer {
			get {
				return SR.Keys_SR.GetString("Report_Footer");
			}
		}
		
		public static string Report_Footnote {
			get {
				return SR.Keys_SR.GetString("Report_Footnote");
			}
		}
		
		public static string Report_ObsaroIconName {
			get {
				return SR.Keys_SR.GetString("Report_ObsaroIconName");
			}
		}
		
		public static string Report_From {
			get {
				return SR.Keys_SR.GetString("Report_From");
			}
		}
		
		/// <summary>
		/// Report_From, Report_To and Report_FromTo are three separate keys. The combined text is
		/// fetched as its own entry and is not joined here from the two single ones.
		/// </summary>
		public static string Report_FromTo {
			get {
				return SR.Keys_SR.GetString("Report_FromTo");
			}
		}
		
		public static string Report_Header {
			get {
				return SR.Keys_SR.GetString("Report_Header");
			}
		}
		
		public static string Report_HtmlFileDlgTitle {
			get {
				return SR.Keys_SR.GetString("Report_HtmlFileDlgTitle");
			}
		}
		
		public static string Report_IconFile {
			get {
				return SR.Keys_SR.GetString("Report_IconFile");
			}
		}
		
		public static string Report_IncludeSubfolders {
			get {
				return SR.Keys_SR.GetString("Report_IncludeSubfolders");
			}
		}
		
		public static string Report_Match {
			get {
				return SR.Keys_SR.GetString("Report_Match");
			}
		}
		
		public static string Report_PdfFileDlgTitle {
			get {
				return SR.Keys_SR.GetString("Report_PdfFileDlgTitle");
			}
		}
		
		public static string Report_PrintDlgTitle {
			get {
				return SR.Keys_SR.GetString("Report_PrintDlgTitle");
			}
		}
		
		public static string Report_RecentMonths {
			get {
				return SR.Keys_SR.GetString("Report_RecentMonths");
			}
		}
		
		public static string Report_RenderingPaused {
			get {
				return SR.Keys_SR.GetString("Report_RenderingPaused");
			}
		}
		
		public static string Report_SelectFiles {
			get {
				return SR.Keys_SR.GetString("Report_SelectFiles");
			}
		}
		
		public static string Report_SelectNameplate {
			get {
				return SR.Keys_SR.GetString("Report_SelectNameplate");
			}
		}
		
		public static string Report_SkipPg1Footer {
			get {
				return SR.Keys_SR.GetString("Report_SkipPg1Footer");
			}
		}
		
		public static string Report_SkipPg1Header {
			get {
				return SR.Keys_SR.GetString("Report_SkipPg1Header");
			}
		}
		
		public static string Report_StylingGrpTitle {
			get {
				return SR.Keys_SR.GetString("Report_StylingGrpTitle");
			}
		}
		
		public static string Report_StylingTabTitle {
			get {
				return SR.Keys_SR.GetString("Report_StylingTabTitle");
			}
		}
		
		public static string Report_TabNameContent {
			get {
				return SR.Keys_SR.GetString("Report_TabNameContent");
			}
		}
		
		public static string Report_TabNameStyling {
			get {
				return SR.Keys_SR.GetString("Report_TabNameStyling");
			}
		}
		
		public static string Report_Template {
			get {
				return SR.Keys_SR.GetString("Report_Template");
			}
		}
		
		public static string Report_TimeWindow {
			get {
				return SR.Keys_SR.GetString("Report_TimeWindow");
			}
		}
		
		public static string Report_Title {
			get {
				return SR.Keys_SR.GetString("Report_Title");
			}
		}
		
		public static string Report_To {
			get {
				return SR.Keys_SR.GetString("Report_To");
			}
		}
		
		public static string Report_WordFileDlgTitle {
			get {
				return SR.Keys_SR.GetString("Report_WordFileDlgTitle");
			}
		}
		
		public static string Report_XlsFileDlgTitle {
			get {
				return SR.Keys_SR.GetString("Report_XlsFileDlgTitle");
			}
		}
		
		public static string ReportDetails_All {
			get {
				return SR.Keys_SR.GetString("ReportDetails_All");
			}
		}
		
		public static string ReportDetails_ColumnRun {
			get {
				return SR.Keys_SR.GetString("ReportDetails_ColumnRun");
			}
		}
		
		public static string ReportDetails_ColumnType {
			get {
				return SR.Keys_SR.GetString("ReportDetails_ColumnType");
			}
		}
		
		public static string ReportDetails_From {
			get {
				return SR.Keys_SR.GetString("ReportDetails_From");
			}
		}
		
		public static string ReportDetails_PF {
			get {
				return SR.Keys_SR.GetString("ReportDetails_PF");
			}
		}
		
		public static string ReportDetails_Range {
			get {
				return SR.Keys_SR.GetString("ReportDetails_Range");
			}
		}
		
		public static string ReportDetails_Recent {
			get {
				return SR.Keys_SR.GetString("ReportDetails_Recent");
			}
		}
		
		public static string ReportDetails_ReportingWindow {
			get {
				return SR.Keys_SR.GetString("ReportDetails_ReportingWindow");
			}
		}
		
		public static string ReportDetails_SelectAll {
			get {
				return SR.Keys_SR.GetString("ReportDetails_SelectAll");
			}
		}
		
		public static string ReportDetails_Selected {
			get {
				return SR.Keys_SR.GetString("ReportDetails_Selected");
			}
		}
		
		public static string ReportDetails_SelectNone {
			get {
				return SR.Keys_SR.GetString("ReportDetails_SelectNone");
			}
		}
		
		public static string ReportDetails_SelectTests {
			get {
				return SR.Keys_SR.GetString("ReportDetails_SelectTests");
			}
		}
		
		public static string ReportDetails_To {
			get {
				return SR.Keys_SR.GetString("ReportDetails_To");
			}
		}
		
		/// <summary>
		/// ReportProgress_ has Measure, Render and Scan keys. The caller chooses which one to read,
		/// as no state in this class tracks a current stage.
		/// </summary>
		public static string ReportProgress_Measure {
			get {
				return SR.Keys_SR.GetString("ReportProgress_Measure");
			}
		}
		
		public static string ReportProgress_Render {
			get {
				return SR.Keys_SR.GetString("ReportProgress_Render");
			}
		}
		
		public static string ReportProgress_Scan {
			get {
				return SR.Keys_SR.GetString("ReportProgress_Scan");
			}
		}
		
		public static string Reports_Design {
			get {
				return SR.Keys_SR.GetString("Reports_Design");
			}
		}
		
		public static string Reports_Html {
			get {
				return SR.Keys_SR.GetString("Reports_Html");
			}
		}
		
		public static string Reports_Page {
			get {
				return SR.Keys_SR.GetString("Reports_Page");
			}
		}
		
		public static string Reports_Pdf {
			get {
				return SR.Keys_SR.GetString("Reports_Pdf");
			}
		}
		
		public static string Reports_PFSummary {
			get {
				return SR.Keys_SR.GetString("Reports_PFSummary");
			}
		}
		
		public static string Reports_Preview {
			get {
				return SR.Keys_SR.GetString("Reports_Preview");
			}
		}
		
		public static string Reports_Print {
			get {
				return SR.Keys_SR.GetString("Reports_Print");
			}
		}
		
		public static string Reports_ScreenShots {
			get {
				return SR.Keys_SR.GetString("Reports_ScreenShots");
			}
		}
		
		public static string Reports_ToExcel {
			get {
				return SR.Keys_SR.GetString("Reports_ToExcel");
			}
		}
		
		public static string Reports_Word {
			get {
				return SR.Keys_SR.GetString("Reports_Word");
			}
		}
		
		public static string Reports_WritingPreview {
			get {
				return SR.Keys_SR.GetString("Reports_WritingPreview");
			}
		}
		
		public static string Reports_WritingToPrinter {
			get {
				return SR.Keys_SR.GetString("Reports_WritingToPrinter");
			}
		}
		
		/// <summary>
		/// The getter returns only what GetString gives for this key. No path is combined, checked
		/// or created here.
		/// </summary>
		public static string ReportTemplatesFolder {
			get {
				return SR.Keys_SR.GetString("ReportTemplatesFolder");
			}
		}
		
		/// <summary>
		/// Reset_, SelectLang_ and Suppress_ each carry the same nine culture suffixes: cs_CZ,
		/// en_US, es_ES, fr_FR, pl_PL, pt_BR, tr_TR, zh_CN and zh_TW. The suffix is written into
		/// the key with an underscore, and nothing here maps a culture to a key. Code holding a
		/// culture name such as fr-FR must therefore pick Reset_fr_FR itself.
		/// </summary>
		public static string Reset_cs_CZ {
			get {
				return SR.Keys_SR.GetString("Reset_cs_CZ");
			}
		}
		
		public static string Reset_en_US {
			get {
				return SR.Keys_SR.GetString("Reset_en_US");
			}
		}
		
		public static string Reset_es_ES {
			get {
				return SR.Keys_SR.GetString("Reset_es_ES");
			}
		}
		
		public static string Reset_fr_FR {
			get {
				return SR.Keys_SR.GetString("Reset_fr_FR");
			}
		}
		
		public static string Reset_pl_PL {
			get {
				return SR.Keys_SR.GetString("Reset_pl_PL");
			}
		}
		
		public static string Reset_pt_BR {
			get {
				return SR.Keys_SR.GetString("Reset_pt_BR");
			}
		}
		
		public static string Reset_tr_TR {
			get {
				return SR.Keys_SR.GetString("Reset_tr_TR");
			}
		}
		
		public static string Reset_zh_CN {
			get {
				return SR.Keys_SR.GetString("Reset_zh_CN");
			}
		}
		
		/// <summary>
		/// zh_CN and zh_TW are separate keys, and all three culture groups have both. Adding a
		/// culture means adding one property to each group so that the groups keep covering the
		/// same suffixes.
		/// </summary>
		public static string Reset_zh_TW {
			get {
				return SR.Keys_SR.GetString("Reset_zh_TW");
			}
		}
		
		public static string RetryDialog_BrowseFile_TT {
			get {
				return SR.Keys_SR.GetString("RetryDialog_BrowseFile_TT");
			}
		}
		
		/// <summary>
		/// The RtfBar entries mostly come in pairs: a base key and the same key with TT appended,
		/// as with RtfBarCopy and RtfBarCopyTT. In this file RtfBar2HLayoutTT, RtfBar2VLayoutTT and
		/// RtfBarTextColorTT have no base partner, and RtfBarLayout has no TT partner.
		/// </summary>
		public static string RtfBar2HLayoutTT {
			get {
				return SR.Keys_SR.GetString("RtfBar2HLayoutTT");
			}
		}
		
		public static string RtfBar2VLayoutTT {
			get {
				return SR.Keys_SR.GetString("RtfBar2VLayoutTT");
			}
		}
		
		public static string RtfBarClear {
			get {
				return SR.Keys_SR.GetString("RtfBarClear");
			}
		}
		
		public static string RtfBarClearTT {
			get {
				return SR.Keys_SR.GetString("RtfBarClearTT");
			}
		}
		
		public static string RtfBarCopy {
			get {
				return SR.Keys_SR.GetString("RtfBarCopy");
			}
		}
		
		public static string RtfBarCopyTT {
			get {
				return SR.Keys_SR.GetString("RtfBarCopyTT");
			}
		}
		
		public static string RtfBarCut {
			get {
				return SR.Keys_SR.GetString("RtfBarCut");
			}
		}
		
		public static string RtfBarCutTT {
			get {
				return SR.Keys_SR.GetString("RtfBarCutTT");
			}
		}
		
		public static string RtfBarLayout {
			get {
				return SR.Keys_SR.GetString("RtfBarLayout");
			}
		}
		
		public static string RtfBarPageBreak {
			get {
				return SR.Keys_SR.GetString("RtfBarPageBreak");
			}
		}
		
		public static string RtfBarPageBreakTT {
			get {
				return SR.Keys_SR.GetString("RtfBarPageBreakTT");
			}
		}
		
		public static string RtfBarPaste {
			get {
				return SR.Keys_SR.GetString("RtfBarPaste");
			}
		}
		
		public static string RtfBarPasteTT {
			get {
				return SR.Keys_SR.GetString("RtfBarPasteTT");
			}
		}
		
		public static string RtfBarPrint {
			get {
				return SR.Keys_SR.GetString("RtfBarPrint");
			}
		}
		
		public static string RtfBarPrintTT {
			get {
				return SR.Keys_SR.GetString("RtfBarPrintTT");
			}
		}
		
		public static string RtfBarRedo {
			get {
				return SR.Keys_SR.GetString("RtfBarRedo");
			}
		}
		
		public static string RtfBarRedoTT {
			get {
				return SR.Keys_SR.GetString("RtfBarRedoTT");
			}
		}
		
		public static string RtfBarSave {
			get {
				return SR.Keys_SR.GetString("RtfBarSave");
			}
		}
		
		public static string RtfBarSaveTT {
			get {
				return SR.Keys_SR.GetString("RtfBarSaveTT");
			}
		}
		
		public static string RtfBarTextColorTT {
			get {
				return SR.Keys_SR.GetString("RtfBarTextColorTT");
			}
		}
		
		public static string RtfBarUndo {
			get {
				return SR.Keys_SR.GetString("RtfBarUndo");
			}
		}
		
		public static string RtfBarUndoTT {
			get {
				return SR.Keys_SR.GetString("RtfBarUndoTT");
			}
		}
		
		/// <summary>
		/// RTFEdForm_ keys begin with an upper-case RTF, while the RtfBar keys begin with Rtf, so
		/// the two groups use distinct literals. RTFEdForm_ pairs also append TT, except Prt,
		/// StdTab, SvFileFilter and UserTab, which have no TT partner here.
		/// </summary>
		public static string RTFEdForm_Clr {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_Clr");
			}
		}
		
		public static string RTFEdForm_ClrTT {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_ClrTT");
			}
		}
		
		public static string RTFEdForm_Copy {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_Copy");
			}
		}
		
		public static string RTFEdForm_CopyTT {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_CopyTT");
			}
		}
		
		public static string RTFEdForm_Cut {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_Cut");
			}
		}
		
		public static string RTFEdForm_CutTT {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_CutTT");
			}
		}
		
		public static string RTFEdForm_Paste {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_Paste");
			}
		}
		
		public static string RTFEdForm_PasteTT {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_PasteTT");
			}
		}
		
		public static string RTFEdForm_PgBrk {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_PgBrk");
			}
		}
		
		public static string RTFEdForm_PgBrkTT {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_PgBrkTT");
			}
		}
		
		public static string RTFEdForm_Prt {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_Prt");
			}
		}
		
		public static string RTFEdForm_Redo {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_Redo");
			}
		}
		
		public static string RTFEdForm_RedoTT {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_RedoTT");
			}
		}
		
		public static string RTFEdForm_Sav {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_Sav");
			}
		}
		
		public static string RTFEdForm_SavTT {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_SavTT");
			}
		}
		
		public static string RTFEdForm_StdTab {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_StdTab");
			}
		}
		
		/// <summary>
		/// Nothing here builds or checks the filter text. The getter passes GetString's result
		/// through as it is returned.
		/// </summary>
		public static string RTFEdForm_SvFileFilter {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_SvFileFilter");
			}
		}
		
		public static string RTFEdForm_Undo {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_Undo");
			}
		}
		
		public static string RTFEdForm_UndoTT {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_UndoTT");
			}
		}
		
		public static string RTFEdForm_UserTab {
			get {
				return SR.Keys_SR.GetString("RTFEdForm_UserTab");
			}
		}
		
		public static string RtfPromptForPF {
			get {
				return SR.Keys_SR.GetString("RtfPromptForPF");
			}
		}
		
		public static string Samples_Units {
			get {
				return SR.Keys_SR.GetString("Samples_Units");
			}
		}
		
		public static string Save {
			get {
				return SR.Keys_SR.GetString("Save");
			}
		}
		
		public static string SaveAs {
			get {
				return SR.Keys_SR.GetString("SaveAs");
			}
		}
		
		/// <summary>
		/// The message and the title come from two keys read separately:
		/// SaveFileConfirmDialogMessage and SaveFileConfirmDialogTitle.
		/// SaveRelayFileConfirmDialogMessage below is a third key and has no Title partner in this
		/// file.
		/// </summary>
		public static string SaveFileConfirmDialogMessage {
			get {
				return SR.Keys_SR.GetString("SaveFileConfirmDialogMessage");
			}
		}
		
		public static string SaveFileConfirmDialogTitle {
			get {
				return SR.Keys_SR.GetString("SaveFileConfirmDialogTitle");
			}
		}
		
		public static string SaveProtectionWeb {
			get {
				return SR.Keys_SR.GetString("SaveProtectionWeb");
			}
		}
		
		public static string SaveRelayFileConfirmDialogMessage {
			get {
				return SR.Keys_SR.GetString("SaveRelayFileConfirmDialogMessage");
			}
		}
		
		public static string SaveRTF_Caption {
			get {
				return SR.Keys_SR.GetString("SaveRTF_Caption");
			}
		}
		
		public static string SaveRTF_Msg {
			get {
				return SR.Keys_SR.GetString("SaveRTF_Msg");
			}
		}
		
		public static string SaveWeb {
			get {
				return SR.Keys_SR.GetString("SaveWeb");
			}
		}
		
		/// <summary>
		/// Like the other folder-named keys, this returns only the fetched text. No directory is
		/// resolved or tested here.
		/// </summary>
		public static string ScriptsFolder {
			get {
				return SR.Keys_SR.GetString("ScriptsFolder");
			}
		}
		
		/// <summary>
		/// Second of the three culture groups. Its nine suffixes match the Reset_ group one for
		/// one, so for any suffix that has a Reset_ property, the SelectLang_ property with the
		/// same suffix also exists here.
		/// </summary>
		public static string SelectLang_cs_CZ {
			get {
				return SR.Keys_SR.GetString("SelectLang_cs_CZ");
			}
		}
		
		public static string SelectLang_en_US {
			get {
				return SR.Keys_SR.GetString("SelectLang_en_US");
			}
		}
		
		public static string SelectLang_es_ES {
			get {
				return SR.Keys_SR.GetString("SelectLang_es_ES");
			}
		}
		
		public static string SelectLang_fr_FR {
			get {
				return SR.Keys_SR.GetString("SelectLang_fr_FR");
			}
		}
		
		public static string SelectLang_pl_PL {
			get {
				return SR.Keys_SR.GetString("SelectLang_pl_PL");
			}
		}
		
		public static string SelectLang_pt_BR {
			get {
				return SR.Keys_SR.GetString("SelectLang_pt_BR");
			}
		}
		
		public static string SelectLang_tr_TR {
			get {
				return SR.Keys_SR.GetString("SelectLang_tr_TR");
			}
		}
		
		public static string SelectLang_zh_CN {
			get {
				return SR.Keys_SR.GetString("SelectLang_zh_CN");
			}
		}
		
		public static string SelectLang_zh_TW {
			get {
				return SR.Keys_SR.GetString("SelectLang_zh_TW");
			}
		}
		
		public static string SerialTimeOut {
			get {
				return SR.Keys_SR.GetString("SerialTimeOut");
			}
		}
		
		public static string SSRSIconfileFilter {
			get {
				return SR.Keys_SR.GetString("SSRSIconfileFilter");
			}
		}
		
		public static string StoppingTestStatus {
			get {
				return SR.Keys_SR.GetString("StoppingTestStatus");
			}
		}
		
		/// <summary>
		/// Third culture group, again nine properties with the same suffixes. For pt_BR, for
		/// example, Reset_pt_BR, SelectLang_pt_BR and Suppress_pt_BR are three separate lookups
		/// with three separate keys.
		/// </summary>
		public static string Suppress_cs_CZ {
			get {
				return SR.Keys_SR.GetString("Suppress_cs_CZ");
			}
		}
		
		public static string Suppress_en_US {
			get {
				return SR.Keys_SR.GetString("Suppress_en_US");
			}
		}
		
		public static string Suppress_es_ES {
			get {
				return SR.Keys_SR.GetString("Suppress_es_ES");
			}
		}
		
		public static string Suppress_fr_FR {
			get {
				return SR.Keys_SR.GetString("Suppress_fr_FR");
			}
		}
		
		public static string Suppress_pl_PL {
			get {
				return SR.Keys_SR.GetString("Suppress_pl_PL");
			}
		}
		
		public static string Suppress_pt_BR {
			get {
				return SR.Keys_SR.GetString("Suppress_pt_BR");
			}
		}
		
		public static string Suppress_tr_TR {
			get {
				return SR.Keys_SR.GetString("Suppress_tr_TR");
			}
		}
		
		public static string Suppress_zh_CN {
			get {
				return SR.Keys_SR.GetString("Suppress_zh_CN");
			}
		}
		
		public static string Suppress_zh_TW {
			get {
				return SR.Keys_SR.GetString("Suppress_zh_TW");
			}
		}
		
		public static string SysFreq_Custom {
			get {
				return SR.Keys_SR.GetString("SysFreq_Custom");
			}
		}
		
		public static string SysFreq_SysRef {
			get {
				return SR.Keys_SR.GetString("SysFreq_SysRef");
			}
		}
		
		/// <summary>
		/// The TernaryDlg_ button keys cross Keep and Replace with Copy and Move, which gives four
		/// entries, plus Skip. ReplaceText and SkipText are keys separate from ReplaceCopy,
		/// ReplaceMove and Skip.
		/// </summary>
		public static string TernaryDlg_BtnKeepCopy {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_BtnKeepCopy");
			}
		}
		
		public static string TernaryDlg_BtnKeepMove {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_BtnKeepMove");
			}
		}
		
		public static string TernaryDlg_BtnReplaceCopy {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_BtnReplaceCopy");
			}
		}
		
		public static string TernaryDlg_BtnReplaceMove {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_BtnReplaceMove");
			}
		}
		
		public static string TernaryDlg_BtnReplaceText {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_BtnReplaceText");
			}
		}
		
		public static string TernaryDlg_BtnSkip {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_BtnSkip");
			}
		}
		
		public static string TernaryDlg_BtnSkipText {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_BtnSkipText");
			}
		}
		
		public static string TernaryDlg_ChkRename {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_ChkRename");
			}
		}
		
		public static string TernaryDlg_Destination {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_Destination");
			}
		}
		
		public static string TernaryDlg_Header {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_Header");
			}
		}
		
		public static string TernaryDlg_Source {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_Source");
			}
		}
		
		/// <summary>
		/// The Copy and Move titles are separate keys. Choosing between them is left to the caller,
		/// since nothing here records which operation is in progress.
		/// </summary>
		public static string TernaryDlg_TitleCopy {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_TitleCopy");
			}
		}
		
		public static string TernaryDlg_TitleMove {
			get {
				return SR.Keys_SR.GetString("TernaryDlg_TitleMove");
			}
		}
		
		public static string TestProgress_SelectTestStatus {
			get {
				return SR.Keys_SR.GetString("TestProgress_SelectTestStatus");
			}
		}
		
		public static string Theta {
			get {
				return SR.Keys_SR.GetString("Theta");
			}
		}
		
		/// <summary>
		/// Last entry, built like the rest: it returns GetString's result for the literal Warning
		/// unchanged.
		/// </summary>
		public static string Warning {
			get {
				return SR.Keys_SR.GetString("Warning");
			}
		}
	}
}
