/*
 * Exposes read-only static string properties on the partial class SR, each passing its own name as
 * a literal key to Keys_SR.GetString and returning whatever that call yields. There are no fields
 * here, so nothing is stored between reads and no call has to be made first. Each read goes from
 * the caller to Keys_SR and back. The only link between a property and its resource entry is the
 * literal text, which has to match the property name exactly.
 */
namespace CysaRo.LocalizedStrings
{
    using System.Resources;
    
    /// <summary>
    ///  A class to provide strongly-typed access to resources
    /// </summary>
    public partial class SR
    {
        /// <summary>
        /// Every property below keeps one rule: the literal passed to GetString is spelled exactly
        /// like the property name, so EPriSec_Secondary passes "EPriSec_Secondary". A rename made
        /// with a refactoring tool changes the property but leaves the literal as it was. The two
        /// must be edited together, or the property asks Keys_SR for a key that no longer matches
        /// its name.
        /// </summary>
        public static string EPriSec_Secondary
        {
            // No setter sits beside the getter, so the property is read-only. Nothing in this
            // class caches the returned text, so a read inside a loop makes one GetString call per
            // pass rather than one in total. A caller needing the same text many times can keep it
            // in a local.
            get
            {
                // The getter adds no check or fallback of its own. Whatever GetString yields, null
                // or an exception included if it produces one, reaches the caller unchanged.
                return Keys_SR.GetString("EPriSec_Secondary");
            }
        }

        /// <summary>
        /// The EResultEvaluation keys come in pairs: Fail, Pass, Undefined and Warning each have a
        /// plain key and a key with a _LIST suffix. The two halves of a pair are separate entries.
        /// Changing the text behind EResultEvaluation_Fail leaves EResultEvaluation_Fail_LIST as it
        /// was, so both need editing when they must stay in step.
        /// </summary>
        public static string EResultEvaluation_Fail
        {
            get
            {
                return Keys_SR.GetString("EResultEvaluation_Fail");
            }
        }

        /// <summary>
        /// The _LIST suffix is part of the key text, not a parameter. No member takes a flag to
        /// choose the form, so code wanting the list form reads this property itself, for example
        /// EResultEvaluation_Fail_LIST instead of EResultEvaluation_Fail.
        /// </summary>
        public static string EResultEvaluation_Fail_LIST
        {
            get
            {
                return Keys_SR.GetString("EResultEvaluation_Fail_LIST");
            }
        }

        public static string EResultEvaluation_Pass
        {
            get
            {
                return Keys_SR.GetString("EResultEvaluation_Pass");
            }
        }

        public static string EResultEvaluation_Pass_LIST
        {
            get
            {
                return Keys_SR.GetString("EResultEvaluation_Pass_LIST");
            }
        }

        public static string EResultEvaluation_Undefined
        {
            get
            {
                return Keys_SR.GetString("EResultEvaluation_Undefined");
            }
        }

        public static string EResultEvaluation_Undefined_LIST
        {
            get
            {
                return Keys_SR.GetString("EResultEvaluation_Undefined_LIST");
            }
        }

        public static string EResultEvaluation_Warning
        {
            get
            {
                return Keys_SR.GetString("EResultEvaluation_Warning");
            }
        }

        public static string EResultEvaluation_Warning_LIST
        {
            get
            {
                return Keys_SR.GetString("EResultEvaluation_Warning_LIST");
            }
        }

        /// <summary>
        /// ERotation has two bases, Normal and Reverse. Each appears once without a suffix and five
        /// times with one of 048, 123, ABC, RST or RYB, giving twelve properties, six per base.
        /// Adding a suffix under only one base would break the one-for-one match between the two
        /// sets.
        /// </summary>
        public static string ERotation_Normal
        {
            get
            {
                return Keys_SR.GetString("ERotation_Normal");
            }
        }

        /// <summary>
        /// A suffix that starts with a digit, such as 048, is possible only because it follows an
        /// underscore inside a longer name. A C# identifier cannot begin with a digit, so the
        /// ERotation_Normal_ prefix has to stay in front of it.
        /// </summary>
        public static string ERotation_Normal_048
        {
            get
            {
                return Keys_SR.GetString("ERotation_Normal_048");
            }
        }

        public static string ERotation_Normal_123
        {
            get
            {
                return Keys_SR.GetString("ERotation_Normal_123");
            }
        }

        public static string ERotation_Normal_ABC
        {
            get
            {
                return Keys_SR.GetString("ERotation_Normal_ABC");
            }
        }

        public static string ERotation_Normal_RST
        {
            get
            {
                return Keys_SR.GetString("ERotation_Normal_RST");
            }
        }

        public static string ERotation_Normal_RYB
        {
            get
            {
                return Keys_SR.GetString("ERotation_Normal_RYB");
            }
        }

        /// <summary>
        /// The Reverse block repeats the Normal block's suffix order exactly: plain, 048, 123, ABC,
        /// RST, RYB. This follows from the members being sorted by name, and it makes an unpaired
        /// suffix easy to spot when the blocks are read side by side.
        /// </summary>
        public static string ERotation_Reverse
        {
            get
            {
                return Keys_SR.GetString("ERotation_Reverse");
            }
        }

        public static string ERotation_Reverse_048
        {
            get
            {
                return Keys_SR.GetString("ERotation_Reverse_048");
            }
        }

        public static string ERotation_Reverse_123
        {
            get
            {
                return Keys_SR.GetString("ERotation_Reverse_123");
            }
        }

        public static string ERotation_Reverse_ABC
        {
            get
            {
                return Keys_SR.GetString("ERotation_Reverse_ABC");
            }
        }

        public static string ERotation_Reverse_RST
        {
            get
            {
                return Keys_SR.GetString("ERotation_Reverse_RST");
            }
        }

        public static string ERotation_Reverse_RYB
        {
            get
            {
                return Keys_SR.GetString("ERotation_Reverse_RYB");
            }
        }

        /// <summary>
        /// Members are sorted by name with letter case ignored. Error sits after
        /// ERotation_Reverse_RYB and before ETolerance_Absolute because e-r-r falls between e-r-o
        /// and e-t-o. An ordinal sort would instead put it after EXCEPTION_IN_FIRE, since lowercase
        /// r ranks above uppercase T, V and X. New properties should be placed by the
        /// case-insensitive order.
        /// </summary>
        public static string Error
        {
            get
            {
                return Keys_SR.GetString("Error");
            }
        }

        /// <summary>
        /// ETolerance has five keys: Absolute, MinMax, Percent, PercentOfValue and Undefined, with
        /// no suffixed forms. Percent is a prefix of PercentOfValue, so code that matched keys with
        /// StartsWith rather than full equality would hit both.
        /// </summary>
        public static string ETolerance_Absolute
        {
            get
            {
                return Keys_SR.GetString("ETolerance_Absolute");
            }
        }

        public static string ETolerance_MinMax
        {
            get
            {
                return Keys_SR.GetString("ETolerance_MinMax");
            }
        }

        public static string ETolerance_Percent
        {
            get
            {
                return Keys_SR.GetString("ETolerance_Percent");
            }
        }

        public static string ETolerance_PercentOfValue
        {
            get
            {
                return Keys_SR.GetString("ETolerance_PercentOfValue");
            }
        }

        /// <summary>
        /// Undefined also ends keys under EResultEvaluation and EUnits. ETolerance_Undefined and
        /// EUnits_Undefined are different literals and so different entries, and their texts can
        /// differ even though the last word is shared.
        /// </summary>
        public static string ETolerance_Undefined
        {
            get
            {
                return Keys_SR.GetString("ETolerance_Undefined");
            }
        }

        /// <summary>
        /// ETransducer has Linear and Rotary, each with a plain key and a _FULL key, four
        /// properties in all. As with _LIST, the suffix is baked into the key, so the two members
        /// of a pair are looked up and edited independently.
        /// </summary>
        public static string ETransducer_Linear
        {
            get
            {
                return Keys_SR.GetString("ETransducer_Linear");
            }
        }

        public static string ETransducer_Linear_FULL
        {
            get
            {
                return Keys_SR.GetString("ETransducer_Linear_FULL");
            }
        }

        public static string ETransducer_Rotary
        {
            get
            {
                return Keys_SR.GetString("ETransducer_Rotary");
            }
        }

        public static string ETransducer_Rotary_FULL
        {
            get
            {
                return Keys_SR.GetString("ETransducer_Rotary_FULL");
            }
        }

        /// <summary>
        /// ETravel_Linear and ETransducer_Linear share the word Linear but are different keys. The
        /// prefix, not the last word, tells them apart in the lookup.
        /// </summary>
        public static string ETravel_Angular
        {
            get
            {
                return Keys_SR.GetString("ETravel_Angular");
            }
        }

        public static string ETravel_Linear
        {
            get
            {
                return Keys_SR.GetString("ETravel_Linear");
            }
        }

        /// <summary>
        /// Nine EUnits keys sit here. EUnits_MA and EUnits_MV use a capital M, while EUnits_milliA
        /// and EUnits_milliv spell a lowercase word before the last letter. Each literal has to
        /// keep its exact casing, because the property and its key are tied only by matching text.
        /// </summary>
        public static string EUnits_A
        {
            get
            {
                return Keys_SR.GetString("EUnits_A");
            }
        }

        public static string EUnits_kA
        {
            get
            {
                return Keys_SR.GetString("EUnits_kA");
            }
        }

        public static string EUnits_kV
        {
            get
            {
                return Keys_SR.GetString("EUnits_kV");
            }
        }

        /// <summary>
        /// Under the case-insensitive order, EUnits_MA comes before EUnits_milliA (m-a before m-i).
        /// EUnits_MV comes after EUnits_milliv (m-v after m-i).
        /// </summary>
        public static string EUnits_MA
        {
            get
            {
                return Keys_SR.GetString("EUnits_MA");
            }
        }

        public static string EUnits_milliA
        {
            get
            {
                return Keys_SR.GetString("EUnits_milliA");
            }
        }

        /// <summary>
        /// EUnits_milliv ends in a lowercase v, while EUnits_MV and EUnits_V end in an uppercase V.
        /// Both the property and the key keep the lowercase letter, so typing SR.EUnits_milliV is a
        /// compile error rather than a different string.
        /// </summary>
        public static string EUnits_milliv
        {
            get
            {
                return Keys_SR.GetString("EUnits_milliv");
            }
        }

        public static string EUnits_MV
        {
            get
            {
                return Keys_SR.GetString("EUnits_MV");
            }
        }

        /// <summary>
        /// EUnits_Undefined sits between EUnits_MV and EUnits_V because u falls between m and v.
        /// That is why it is not the last EUnits member.
        /// </summary>
        public static string EUnits_Undefined
        {
            get
            {
                return Keys_SR.GetString("EUnits_Undefined");
            }
        }

        public static string EUnits_V
        {
            get
            {
                return Keys_SR.GetString("EUnits_V");
            }
        }

        /// <summary>
        /// EVectorMode has two keys, Cartesian and Polar, with no suffixed variants, so each choice
        /// maps to exactly one property and one key.
        /// </summary>
        public static string EVectorMode_Cartesian
        {
            get
            {
                return Keys_SR.GetString("EVectorMode_Cartesian");
            }
        }

        public static string EVectorMode_Polar
        {
            get
            {
                return Keys_SR.GetString("EVectorMode_Polar");
            }
        }

        /// <summary>
        /// EVoltOrientation pairs each of LineLine and LineNeutral with a _SYMB variant, giving
        /// four properties. The plain and _SYMB members are separate entries, so a caller showing
        /// both forms reads two properties.
        /// </summary>
        public static string EVoltOrientation_LineLine
        {
            get
            {
                return Keys_SR.GetString("EVoltOrientation_LineLine");
            }
        }

        public static string EVoltOrientation_LineLine_SYMB
        {
            get
            {
                return Keys_SR.GetString("EVoltOrientation_LineLine_SYMB");
            }
        }

        public static string EVoltOrientation_LineNeutral
        {
            get
            {
                return Keys_SR.GetString("EVoltOrientation_LineNeutral");
            }
        }

        public static string EVoltOrientation_LineNeutral_SYMB
        {
            get
            {
                return Keys_SR.GetString("EVoltOrientation_LineNeutral_SYMB");
            }
        }

        /// <summary>
        /// EVTConnect, with keys Delta and Wye, follows EVoltOrientation because the sort ignores
        /// case: e-v-o comes before e-v-t. An ordinal sort would put EVTConnect first, since
        /// uppercase T ranks below lowercase o.
        /// </summary>
        public static string EVTConnect_Delta
        {
            get
            {
                return Keys_SR.GetString("EVTConnect_Delta");
            }
        }

        public static string EVTConnect_Wye
        {
            get
            {
                return Keys_SR.GetString("EVTConnect_Wye");
            }
        }

        /// <summary>
        /// EXCEPTION_IN_FIRE, like the INVALID_ keys further down, is written in upper case with
        /// underscores, unlike the mixed-case names around it. Its literal must repeat that casing,
        /// since it is passed exactly as written.
        /// </summary>
        public static string EXCEPTION_IN_FIRE
        {
            get
            {
                return Keys_SR.GetString("EXCEPTION_IN_FIRE");
            }
        }

        public static string ExportNotesToExcelNotSupported
        {
            get
            {
                return Keys_SR.GetString("ExportNotesToExcelNotSupported");
            }
        }

        /// <summary>
        /// Of the File-prefixed names up to FileFilterExcel, only the FileBrowserMenu_ set uses an
        /// underscore after a shared prefix. FileBrowserAndSubfolders,
        /// FileBrowserScannerInterrupted and FileFilterExcel are standalone keys with no separator.
        /// </summary>
        public static string FileBrowserAndSubfolders
        {
            get
            {
                return Keys_SR.GetString("FileBrowserAndSubfolders");
            }
        }

        /// <summary>
        /// The FileBrowserMenu_ set runs from Clone to SelectAll, thirteen properties with one key
        /// each. Delete has a companion key, FileBrowserMenu_DeleteQueryTitle, which is looked up
        /// separately and edited separately.
        /// </summary>
        public static string FileBrowserMenu_Clone
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_Clone");
            }
        }

        public static string FileBrowserMenu_CopyClip
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_CopyClip");
            }
        }

        public static string FileBrowserMenu_CopyFile
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_CopyFile");
            }
        }

        public static string FileBrowserMenu_CopyTo
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_CopyTo");
            }
        }

        public static string FileBrowserMenu_Delete
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_Delete");
            }
        }

        public static string FileBrowserMenu_DeleteQueryTitle
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_DeleteQueryTitle");
            }
        }

        public static string FileBrowserMenu_EditColumn
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_EditColumn");
            }
        }

        /// <summary>
        /// The digit 2 in FileBrowserMenu_ListView2Clipboard is part of the key text. The property
        /// sits after EditColumn and before MoveTo because l falls between e and m.
        /// </summary>
        public static string FileBrowserMenu_ListView2Clipboard
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_ListView2Clipboard");
            }
        }

        public static string FileBrowserMenu_MoveTo
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_MoveTo");
            }
        }

        /// <summary>
        /// FileBrowserMenu_MRURemove follows MoveTo because case is ignored and m-r comes after
        /// m-o. MRU here is in capitals, while FileTabMruTab writes Mru in mixed case. Each
        /// spelling has to stay exactly as it is.
        /// </summary>
        public static string FileBrowserMenu_MRURemove
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_MRURemove");
            }
        }

        public static string FileBrowserMenu_Paste
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_Paste");
            }
        }

        public static string FileBrowserMenu_Rename
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_Rename");
            }
        }

        public static string FileBrowserMenu_SelectAll
        {
            get
            {
                return Keys_SR.GetString("FileBrowserMenu_SelectAll");
            }
        }

        public static string FileBrowserScannerInterrupted
        {
            get
            {
                return Keys_SR.GetString("FileBrowserScannerInterrupted");
            }
        }

        public static string FileFilterExcel
        {
            get
            {
                return Keys_SR.GetString("FileFilterExcel");
            }
        }

        /// <summary>
        /// FileList_ has five keys: File, Mod, Path, Results and Test. The set is separate from
        /// Main_FileList_ further down, so FileList_File and Main_FileList_File are different
        /// literals and different entries, as are FileList_Results and Main_FileList_Results.
        /// </summary>
        public static string FileList_File
        {
            get
            {
                return Keys_SR.GetString("FileList_File");
            }
        }

        public static string FileList_Mod
        {
            get
            {
                return Keys_SR.GetString("FileList_Mod");
            }
        }

        public static string FileList_Path
        {
            get
            {
                return Keys_SR.GetString("FileList_Path");
            }
        }

        public static string FileList_Results
        {
            get
            {
                return Keys_SR.GetString("FileList_Results");
            }
        }

        public static string FileList_Test
        {
            get
            {
                return Keys_SR.GetString("FileList_Test");
            }
        }

        /// <summary>
        /// FileMenu_OldWindowClose and FileMenu_OldWindowKeep form a two-key set; they are the only
        /// FileMenu_ members in this part of the class.
        /// </summary>
        public static string FileMenu_OldWindowClose
        {
            get
            {
                return Keys_SR.GetString("FileMenu_OldWindowClose");
            }
        }

        public static string FileMenu_OldWindowKeep
        {
            get
            {
                return Keys_SR.GetString("FileMenu_OldWindowKeep");
            }
        }

        /// <summary>
        /// FilePanelHintText, FileTabHintText and HelpTabHintText all end in HintText but carry
        /// different prefixes, so each is its own entry. None of them belongs to the HintBtn_ or
        /// HintButton keys.
        /// </summary>
        public static string FilePanelHintText
        {
            get
            {
                return Keys_SR.GetString("FilePanelHintText");
            }
        }

        /// <summary>
        /// The FileTab keys put no underscore after FileTab, giving FileTabBrowseTab,
        /// FileTabHintText, FileTabMruTab and FileTabWebDbTab. A literal written with an underscore
        /// would be a different key.
        /// </summary>
        public static string FileTabBrowseTab
        {
            get
            {
                return Keys_SR.GetString("FileTabBrowseTab");
            }
        }

        public static string FileTabHintText
        {
            get
            {
                return Keys_SR.GetString("FileTabHintText");
            }
        }

        public static string FileTabMruTab
        {
            get
            {
                return Keys_SR.GetString("FileTabMruTab");
            }
        }

        public static string FileTabWebDbTab
        {
            get
            {
                return Keys_SR.GetString("FileTabWebDbTab");
            }
        }

        public static string FileWidget_Path
        {
            get
            {
                return Keys_SR.GetString("FileWidget_Path");
            }
        }

        /// <summary>
        /// FolderTreeView_ has seven keys. Like FileBrowserMenu_, its Delete key has a
        /// DeleteQueryTitle companion, but the different prefix makes these separate entries, so
        /// editing the FileBrowserMenu_ text does not carry over.
        /// </summary>
        public static string FolderTreeView_Copy
        {
            get
            {
                return Keys_SR.GetString("FolderTreeView_Copy");
            }
        }

        public static string FolderTreeView_Delete
        {
            get
            {
                return Keys_SR.GetString("FolderTreeView_Delete");
            }
        }

        public static string FolderTreeView_DeleteQueryTitle
        {
            get
            {
                return Keys_SR.GetString("FolderTreeView_DeleteQueryTitle");
            }
        }

        public static string FolderTreeView_FolderContainsOpenFile
        {
            get
            {
                return Keys_SR.GetString("FolderTreeView_FolderContainsOpenFile");
            }
        }

        public static string FolderTreeView_NewFolder
        {
            get
            {
                return Keys_SR.GetString("FolderTreeView_NewFolder");
            }
        }

        public static string FolderTreeView_Paste
        {
            get
            {
                return Keys_SR.GetString("FolderTreeView_Paste");
            }
        }

        public static string FolderTreeView_Rename
        {
            get
            {
                return Keys_SR.GetString("FolderTreeView_Rename");
            }
        }

        /// <summary>
        /// FormulaError_NoStartDigit is the only key with the FormulaError_ prefix here. It comes
        /// before the FormulaErrorPopup_ keys because, in this order, the underscore after
        /// FormulaError ranks ahead of the letter p.
        /// </summary>
        public static string FormulaError_NoStartDigit
        {
            get
            {
                return Keys_SR.GetString("FormulaError_NoStartDigit");
            }
        }

        /// <summary>
        /// FormulaErrorPopup_ has four keys: DescriptionCol, Ignore, IgnoreUntilTest and Retry.
        /// Ignore is a prefix of IgnoreUntilTest, so only full-name equality keeps them apart, as
        /// with the Percent keys.
        /// </summary>
        public static string FormulaErrorPopup_DescriptionCol
        {
            get
            {
                return Keys_SR.GetString("FormulaErrorPopup_DescriptionCol");
            }
        }

        public static string FormulaErrorPopup_Ignore
        {
            get
            {
                return Keys_SR.GetString("FormulaErrorPopup_Ignore");
            }
        }

        public static string FormulaErrorPopup_IgnoreUntilTest
        {
            get
            {
                return Keys_SR.GetString("FormulaErrorPopup_IgnoreUntilTest");
            }
        }

        public static string FormulaErrorPopup_Retry
        {
            get
            {
                return Keys_SR.GetString("FormulaErrorPopup_Retry");
            }
        }

        /// <summary>
        /// FormulaMenu_ has eight keys: DateTime, Financial, Info, Logic, Math, Stats, String and
        /// Trig. Adding a ninth takes a new property here plus a key whose text is identical to the
        /// new property name.
        /// </summary>
        public static string FormulaMenu_DateTime
        {
            get
            {
                return Keys_SR.GetString("FormulaMenu_DateTime");
            }
        }

        public static string FormulaMenu_Financial
        {
            get
            {
                return Keys_SR.GetString("FormulaMenu_Financial");
            }
        }

        public static string FormulaMenu_Info
        {
            get
            {
                return Keys_SR.GetString("FormulaMenu_Info");
            }
        }

        public static string FormulaMenu_Logic
        {
            get
            {
                return Keys_SR.GetString("FormulaMenu_Logic");
            }
        }

        public static string FormulaMenu_Math
        {
            get
            {
                return Keys_SR.GetString("FormulaMenu_Math");
            }
        }

        public static string FormulaMenu_Stats
        {
            get
            {
                return Keys_SR.GetString("FormulaMenu_Stats");
            }
        }

        public static string FormulaMenu_String
        {
            get
            {
                return Keys_SR.GetString("FormulaMenu_String");
            }
        }

        public static string FormulaMenu_Trig
        {
            get
            {
                return Keys_SR.GetString("FormulaMenu_Trig");
            }
        }

        /// <summary>
        /// FormulaUI_ holds twenty properties, from AvailableSymbols to WizardTitle. Three end in
        /// _TT: Dependencies_TT, Drag_TT and Wizard_TT. Two of these sit beside a Title key for the
        /// same word, such as FormulaUI_Wizard_TT and FormulaUI_WizardTitle, and those pairs are
        /// separate entries.
        /// </summary>
        public static string FormulaUI_AvailableSymbols
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_AvailableSymbols");
            }
        }

        public static string FormulaUI_BuiltIn
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_BuiltIn");
            }
        }

        public static string FormulaUI_Context
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_Context");
            }
        }

        public static string FormulaUI_CpyFunc
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_CpyFunc");
            }
        }

        public static string FormulaUI_CpySymb
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_CpySymb");
            }
        }

        public static string FormulaUI_Dependencies_TT
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_Dependencies_TT");
            }
        }

        /// <summary>
        /// FormulaUI_DependenciesTitle and FormulaUI_DependTitle differ only in the shortened word.
        /// Both exist as keys, so a caller has to pick the intended one by its full name.
        /// </summary>
        public static string FormulaUI_DependenciesTitle
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_DependenciesTitle");
            }
        }

        public static string FormulaUI_DependTitle
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_DependTitle");
            }
        }

        public static string FormulaUI_Description
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_Description");
            }
        }

        public static string FormulaUI_Drag_TT
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_Drag_TT");
            }
        }

        public static string FormulaUI_Formula
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_Formula");
            }
        }

        public static string FormulaUI_FormulaErrors
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_FormulaErrors");
            }
        }

        public static string FormulaUI_Functions
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_Functions");
            }
        }

        public static string FormulaUI_Symbol
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_Symbol");
            }
        }

        public static string FormulaUI_SymbolIf
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_SymbolIf");
            }
        }

        public static string FormulaUI_UnknownFunction
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_UnknownFunction");
            }
        }

        public static string FormulaUI_Value
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_Value");
            }
        }

        public static string FormulaUI_VectorWizard
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_VectorWizard");
            }
        }

        public static string FormulaUI_Wizard_TT
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_Wizard_TT");
            }
        }

        public static string FormulaUI_WizardTitle
        {
            get
            {
                return Keys_SR.GetString("FormulaUI_WizardTitle");
            }
        }

        /// <summary>
        /// The HelpTab keys put no underscore after the prefix: HelpTabAboutTab, HelpTabContentsTab
        /// and so on, six in all. FileTab and HintButton follow the same style, while HintBtn_ and
        /// MainTab_ put an underscore after the prefix.
        /// </summary>
        public static string HelpTabAboutTab
        {
            get
            {
                return Keys_SR.GetString("HelpTabAboutTab");
            }
        }

        public static string HelpTabContentsTab
        {
            get
            {
                return Keys_SR.GetString("HelpTabContentsTab");
            }
        }

        public static string HelpTabHintText
        {
            get
            {
                return Keys_SR.GetString("HelpTabHintText");
            }
        }

        public static string HelpTabIndexTab
        {
            get
            {
                return Keys_SR.GetString("HelpTabIndexTab");
            }
        }

        public static string HelpTabLicenseTab
        {
            get
            {
                return Keys_SR.GetString("HelpTabLicenseTab");
            }
        }

        public static string HelpTabSearchTab
        {
            get
            {
                return Keys_SR.GetString("HelpTabSearchTab");
            }
        }

        /// <summary>
        /// HintBtn_ has nine keys, from Close to Save, and is a different prefix from HintButton.
        /// The two sets never share an entry, even where the final word is the same.
        /// </summary>
        public static string HintBtn_Close
        {
            get
            {
                return Keys_SR.GetString("HintBtn_Close");
            }
        }

        public static string HintBtn_CloseFile
        {
            get
            {
                return Keys_SR.GetString("HintBtn_CloseFile");
            }
        }

        public static string HintBtn_Compile
        {
            get
            {
                return Keys_SR.GetString("HintBtn_Compile");
            }
        }

        public static string HintBtn_Edit
        {
            get
            {
                return Keys_SR.GetString("HintBtn_Edit");
            }
        }

        public static string HintBtn_New
        {
            get
            {
                return Keys_SR.GetString("HintBtn_New");
            }
        }

        public static string HintBtn_OnlineHelp
        {
            get
            {
                return Keys_SR.GetString("HintBtn_OnlineHelp");
            }
        }

        public static string HintBtn_Open
        {
            get
            {
                return Keys_SR.GetString("HintBtn_Open");
            }
        }

        public static string HintBtn_Run
        {
            get
            {
                return Keys_SR.GetString("HintBtn_Run");
            }
        }

        public static string HintBtn_Save
        {
            get
            {
                return Keys_SR.GetString("HintBtn_Save");
            }
        }

        /// <summary>
        /// The HintButton keys, eight in all, sort after every HintBtn_ key because b-u follows b-t
        /// when case is ignored.
        /// </summary>
        public static string HintButtonEMail
        {
            get
            {
                return Keys_SR.GetString("HintButtonEMail");
            }
        }

        public static string HintButtonEnqueue
        {
            get
            {
                return Keys_SR.GetString("HintButtonEnqueue");
            }
        }

        public static string HintButtonMerge
        {
            get
            {
                return Keys_SR.GetString("HintButtonMerge");
            }
        }

        public static string HintButtonNewPlan
        {
            get
            {
                return Keys_SR.GetString("HintButtonNewPlan");
            }
        }

        /// <summary>
        /// HintButtonOpen and HintBtn_Open both exist and are different literals, so changing the
        /// text behind one leaves the other unchanged.
        /// </summary>
        public static string HintButtonOpen
        {
            get
            {
                return Keys_SR.GetString("HintButtonOpen");
            }
        }

        public static string HintButtonOverlay
        {
            get
            {
                return Keys_SR.GetString("HintButtonOverlay");
            }
        }

        public static string HintButtonReports
        {
            get
            {
                return Keys_SR.GetString("HintButtonReports");
            }
        }

        public static string HintButtonSaveEvroviaWeb
        {
            get
            {
                return Keys_SR.GetString("HintButtonSaveEvroviaWeb");
            }
        }

        /// <summary>
        /// HintInstruments through HintTestDetailReport are standalone Hint keys with no separator.
        /// HintReports and HintButtonReports are distinct entries even though both end in Reports,
        /// and HintReportSelector follows HintReports because it extends the same letters.
        /// </summary>
        public static string HintInstruments
        {
            get
            {
                return Keys_SR.GetString("HintInstruments");
            }
        }

        public static string HintPFReport
        {
            get
            {
                return Keys_SR.GetString("HintPFReport");
            }
        }

        public static string HintPreferences
        {
            get
            {
                return Keys_SR.GetString("HintPreferences");
            }
        }

        public static string HintReports
        {
            get
            {
                return Keys_SR.GetString("HintReports");
            }
        }

        public static string HintReportSelector
        {
            get
            {
                return Keys_SR.GetString("HintReportSelector");
            }
        }

        public static string HintScreenshots
        {
            get
            {
                return Keys_SR.GetString("HintScreenshots");
            }
        }

        public static string HintTestDetailReport
        {
            get
            {
                return Keys_SR.GetString("HintTestDetailReport");
            }
        }

        /// <summary>
        /// IconfileFilter writes "file" in lowercase inside the name, unlike FileFilterExcel and
        /// License_DialogFilter. Its literal must match the property name exactly.
        /// </summary>
        public static string IconfileFilter
        {
            get
            {
                return Keys_SR.GetString("IconfileFilter");
            }
        }

        /// <summary>
        /// ImportLogsFolder and LogsFolder share the ending LogsFolder but are two keys read
        /// through different properties, so they can hold different text.
        /// </summary>
        public static string ImportLogsFolder
        {
            get
            {
                return Keys_SR.GetString("ImportLogsFolder");
            }
        }

        /// <summary>
        /// Information and Error are the only properties in this part whose names are a single word
        /// with no prefix.
        /// </summary>
        public static string Information
        {
            get
            {
                return Keys_SR.GetString("Information");
            }
        }

        /// <summary>
        /// InnerTab_Maximize_TT and InnerTab_Normal_TT carry the same _TT suffix seen in FormulaUI.
        /// The suffix is part of each key, so it has to stay in the literal.
        /// </summary>
        public static string InnerTab_Maximize_TT
        {
            get
            {
                return Keys_SR.GetString("InnerTab_Maximize_TT");
            }
        }

        public static string InnerTab_Normal_TT
        {
            get
            {
                return Keys_SR.GetString("InnerTab_Normal_TT");
            }
        }

        /// <summary>
        /// The three INVALID_ keys, CONSTRUCTOR, FIELD and TYPE, are upper case. They sit just
        /// before InvalidLicense because, ignoring case, the underscore after INVALID ranks ahead
        /// of the letter l.
        /// </summary>
        public static string INVALID_CONSTRUCTOR
        {
            get
            {
                return Keys_SR.GetString("INVALID_CONSTRUCTOR");
            }
        }

        public static string INVALID_FIELD
        {
            get
            {
                return Keys_SR.GetString("INVALID_FIELD");
            }
        }

        public static string INVALID_TYPE
        {
            get
            {
                return Keys_SR.GetString("INVALID_TYPE");
            }
        }

        /// <summary>
        /// InvalidLicense has no prefix, while License_InvalidLicense belongs to the License_ set.
        /// Each getter passes its own literal, so they resolve to separate entries.
        /// </summary>
        public static string InvalidLicense
        {
            get
            {
                return Keys_SR.GetString("InvalidLicense");
            }
        }

        /// <summary>
        /// The nine Lang_ keys end in a two-part tail such as en_US. A property name cannot contain
        /// a hyphen, so the tail uses an underscore. The key is therefore not "Lang_" plus a .NET
        /// culture name: "Lang_" + "en-US" gives Lang_en-US, not Lang_en_US.
        /// </summary>
        public static string Lang_cs_CZ
        {
            get
            {
                return Keys_SR.GetString("Lang_cs_CZ");
            }
        }

        public static string Lang_en_US
        {
            get
            {
                return Keys_SR.GetString("Lang_en_US");
            }
        }

        public static string Lang_es_ES
        {
            get
            {
                return Keys_SR.GetString("Lang_es_ES");
            }
        }

        public static string Lang_fr_FR
        {
            get
            {
                return Keys_SR.GetString("Lang_fr_FR");
            }
        }

        public static string Lang_pl_PL
        {
            get
            {
                return Keys_SR.GetString("Lang_pl_PL");
            }
        }

        public static string Lang_pt_BR
        {
            get
            {
                return Keys_SR.GetString("Lang_pt_BR");
            }
        }

        public static string Lang_tr_TR
        {
            get
            {
                return Keys_SR.GetString("Lang_tr_TR");
            }
        }

        /// <summary>
        /// Lang_zh_CN and Lang_zh_TW share the zh part and differ only in the last two letters.
        /// Both must stay as separate literal keys.
        /// </summary>
        public static string Lang_zh_CN
        {
            get
            {
                return Keys_SR.GetString("Lang_zh_CN");
            }
        }

        public static string Lang_zh_TW
        {
            get
            {
                return Keys_SR.GetString("Lang_zh_TW");
            }
        }

        /// <summary>
        /// License_ holds fourteen keys, from Apply to SameLicense. LicenseUpdated is a prefix of
        /// LicenseUpdatedRestart, and the two are separate entries.
        /// </summary>
        public static string License_Apply
        {
            get
            {
                return Keys_SR.GetString("License_Apply");
            }
        }

        public static string License_CurrentLicense
        {
            get
            {
                return Keys_SR.GetString("License_CurrentLicense");
            }
        }

        public static string License_Deactivate
        {
            get
            {
                return Keys_SR.GetString("License_Deactivate");
            }
        }

        public static string License_DialogBanner
        {
            get
            {
                return Keys_SR.GetString("License_DialogBanner");
            }
        }

        public static string License_DialogFilter
        {
            get
            {
                return Keys_SR.GetString("License_DialogFilter");
            }
        }

        public static string License_InvalidLicense
        {
            get
            {
                return Keys_SR.GetString("License_InvalidLicense");
            }
        }

        public static string License_LicenseInfo
        {
            get
            {
                return Keys_SR.GetString("License_LicenseInfo");
            }
        }

        public static string License_LicenseUpdated
        {
            get
            {
                return Keys_SR.GetString("License_LicenseUpdated");
            }
        }

        public static string License_LicenseUpdatedRestart
        {
            get
            {
                return Keys_SR.GetString("License_LicenseUpdatedRestart");
            }
        }

        public static string License_LoadFromFile
        {
            get
            {
                return Keys_SR.GetString("License_LoadFromFile");
            }
        }

        public static string License_MessageBanner
        {
            get
            {
                return Keys_SR.GetString("License_MessageBanner");
            }
        }

        public static string License_NewLicense
        {
            get
            {
                return Keys_SR.GetString("License_NewLicense");
            }
        }

        public static string License_Paste
        {
            get
            {
                return Keys_SR.GetString("License_Paste");
            }
        }

        public static string License_SameLicense
        {
            get
            {
                return Keys_SR.GetString("License_SameLicense");
            }
        }

        /// <summary>
        /// Licensing_ is a different prefix from License_ and has two keys.
        /// Licensing_LicenseDeactivationDialog and License_Deactivate are separate entries, so
        /// editing one does not change the other.
        /// </summary>
        public static string Licensing_LicenseDeactivationDialog
        {
            get
            {
                return Keys_SR.GetString("Licensing_LicenseDeactivationDialog");
            }
        }

        public static string Licensing_StopRunningOnceLicenseDeactivatedPrompt
        {
            get
            {
                return Keys_SR.GetString("Licensing_StopRunningOnceLicenseDeactivatedPrompt");
            }
        }

        public static string LogsFolder
        {
            get
            {
                return Keys_SR.GetString("LogsFolder");
            }
        }

        /// <summary>
        /// The seven Main_File_ keys, Browse, BtnEMail, BtnNew, BtnOpen, BtnOverlay, Hint and MRU,
        /// come before the Main_FileList_ keys. In this order the underscore after Main_File ranks
        /// ahead of the letter l.
        /// </summary>
        public static string Main_File_Browse
        {
            get
            {
                return Keys_SR.GetString("Main_File_Browse");
            }
        }

        public static string Main_File_BtnEMail
        {
            get
            {
                return Keys_SR.GetString("Main_File_BtnEMail");
            }
        }

        public static string Main_File_BtnNew
        {
            get
            {
                return Keys_SR.GetString("Main_File_BtnNew");
            }
        }

        public static string Main_File_BtnOpen
        {
            get
            {
                return Keys_SR.GetString("Main_File_BtnOpen");
            }
        }

        public static string Main_File_BtnOverlay
        {
            get
            {
                return Keys_SR.GetString("Main_File_BtnOverlay");
            }
        }

        public static string Main_File_Hint
        {
            get
            {
                return Keys_SR.GetString("Main_File_Hint");
            }
        }

        /// <summary>
        /// Main_File_MRU writes MRU in capitals, as FileBrowserMenu_MRURemove does, while
        /// FileTabMruTab uses mixed case. Each literal keeps its own spelling.
        /// </summary>
        public static string Main_File_MRU
        {
            get
            {
                return Keys_SR.GetString("Main_File_MRU");
            }
        }

        /// <summary>
        /// Main_FileList_ has twenty keys, from BadFolder to Special. Bplan and Lplan differ only
        /// in their first letter and are separate entries.
        /// </summary>
        public static string Main_FileList_BadFolder
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_BadFolder");
            }
        }

        public static string Main_FileList_Bplan
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Bplan");
            }
        }

        public static string Main_FileList_BreakerType
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_BreakerType");
            }
        }

        public static string Main_FileList_Date
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Date");
            }
        }

        public static string Main_FileList_Description
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Description");
            }
        }

        /// <summary>
        /// Main_FileList_File is a prefix of Main_FileList_FileType, and both exist. Only the full
        /// literal decides which entry a getter asks for.
        /// </summary>
        public static string Main_FileList_File
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_File");
            }
        }

        public static string Main_FileList_FileType
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_FileType");
            }
        }

        public static string Main_FileList_Folder
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Folder");
            }
        }

        public static string Main_FileList_Include
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Include");
            }
        }

        public static string Main_FileList_Location
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Location");
            }
        }

        public static string Main_FileList_LookIn
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_LookIn");
            }
        }

        public static string Main_FileList_Lplan
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Lplan");
            }
        }

        public static string Main_FileList_Mfg
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Mfg");
            }
        }

        public static string Main_FileList_Model
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Model");
            }
        }

        public static string Main_FileList_Refresh
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Refresh");
            }
        }

        public static string Main_FileList_RelPath
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_RelPath");
            }
        }

        public static string Main_FileList_Results
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Results");
            }
        }

        public static string Main_FileList_Show
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Show");
            }
        }

        /// <summary>
        /// Main_FileList_SN sits after Show and before Special because the order ignores case: s-n
        /// falls between s-h and s-p.
        /// </summary>
        public static string Main_FileList_SN
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_SN");
            }
        }

        public static string Main_FileList_Special
        {
            get
            {
                return Keys_SR.GetString("Main_FileList_Special");
            }
        }

        /// <summary>
        /// MainTab_ has six keys: Files, Help, Instrument, Preferences, Reports and Results, with
        /// an underscore after the prefix. MainTab_Help and the HelpTab keys are different entries.
        /// </summary>
        public static string MainTab_Files
        {
            get
            {
                return Keys_SR.GetString("MainTab_Files");
            }
        }

        public static string MainTab_Help
        {
            get
            {
                return Keys_SR.GetString("MainTab_Help");
            }
        }

        public static string MainTab_Instrument
        {
            get
            {
                return Keys_SR.GetString("MainTab_Instrument");
            }
        }

        public static string MainTab_Preferences
        {
            get
            {
                return Keys_SR.GetString("MainTab_Preferences");
            }
        }

        public static string MainTab_Reports
        {
            get
            {
                return Keys_SR.GetString("MainTab_Reports");
            }
        }

        public static string MainTab_Results
        {
            get
            {
                return Keys_SR.GetString("MainTab_Results");
            }
        }

        /// <summary>
        /// Each Mapi_Error_ key carries a number in its text. Properties are ordered by that text,
        /// not by numeric value, so Mapi_Error_1 is followed by Mapi_Error_10 through Mapi_Error_19
        /// and only then by Mapi_Error_2. There is no indexer taking an integer code; a caller
        /// names the property for the code it wants.
        /// </summary>
        public static string Mapi_Error_0
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_0");
            }
        }

        public static string Mapi_Error_1
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_1");
            }
        }

        /// <summary>
        /// Mapi_Error_10 differs from Mapi_Error_1 by one trailing digit. The getter passes the
        /// whole literal, so the two never share an entry.
        /// </summary>
        public static string Mapi_Error_10
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_10");
            }
        }

        public static string Mapi_Error_11
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_11");
            }
        }

        public static string Mapi_Error_12
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_12");
            }
        }

        public static string Mapi_Error_13
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_13");
            }
        }

        public static string Mapi_Error_14
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_14");
            }
        }

        public static string Mapi_Error_15
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_15");
            }
        }

        public static string Mapi_Error_16
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_16");
            }
        }

        public static string Mapi_Error_17
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_17");
            }
        }

        public static string Mapi_Error_18
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_18");
            }
        }

        public static string Mapi_Error_19
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_19");
            }
        }

        /// <summary>
        /// Mapi_Error_2 comes after Mapi_Error_19 and before Mapi_Error_20. The first differing
        /// character is compared first, and 2 follows 1; then the shorter name precedes the longer
        /// ones that start the same way.
        /// </summary>
        public static string Mapi_Error_2
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_2");
            }
        }

        public static string Mapi_Error_20
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_20");
            }
        }

        public static string Mapi_Error_21
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_21");
            }
        }

        public static string Mapi_Error_22
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_22");
            }
        }

        public static string Mapi_Error_23
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_23");
            }
        }

        public static string Mapi_Error_24
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_24");
            }
        }

        public static string Mapi_Error_25
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_25");
            }
        }

        public static string Mapi_Error_26
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_26");
            }
        }

        /// <summary>
        /// Mapi_Error_3 follows Mapi_Error_26 because 3 ranks after 2 at the first differing
        /// character, even though 3 is smaller as a number.
        /// </summary>
        public static string Mapi_Error_3
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_3");
            }
        }

        /// <summary>
        /// Mapi_Error_4 is the last member in this part of the class. A new numbered key is placed
        /// by its text, so Mapi_Error_30 would go between Mapi_Error_3 and Mapi_Error_4.
        /// </summary>
        public static string Mapi_Error_4
        {
            get
            {
                return Keys_SR.GetString("Mapi_Error_4");
            }
        }
    }
}
