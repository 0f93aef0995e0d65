/*
 * Exposes localized interface and message texts as read-only static string properties on SR, each
 * returning the text for one fixed resource key. Every getter passes a string literal to
 * SR.Keys_SR.GetString and returns that call's result unchanged, and the literal repeats the
 * property's own name character for character, so a property and its key must always be renamed
 * together. Nothing is cached, checked or formatted here, so each read is a fresh lookup. How a
 * key is resolved, and what comes back for an absent key or for a given culture, is decided
 * entirely by Keys_SR. The properties share no state beyond that lookup and can be read in any
 * order.
 */
namespace Obsaro.PSLib.LocalizedStrings
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class SR
    {
        /// <summary>
        /// Shows the pattern every member here follows: the getter builds nothing and branches on
        /// nothing, and the key literal equals the property name. To add a text, copy one property,
        /// give it the new name, put the same name in the literal, and add a matching entry to the
        /// resources Keys_SR reads. If the entry is missing, the property still compiles, and the
        /// result depends on what GetString does for an unknown key.
        /// </summary>
        public static string DifferentialFormulaDlg_Description
        {
            get
            {
                // The lookup runs on every read, so a caller that stores the returned string keeps
                // the text that was current then. A caller that wants the text as it stands now
                // must read the property again.
                return SR.Keys_SR.GetString("DifferentialFormulaDlg_Description");
            }
        }

        public static string DifferentialFormulaDlg_Title
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialFormulaDlg_Title");
            }
        }

        public static string DifferentialFormulaDlg_YAxisTitle
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialFormulaDlg_YAxisTitle");
            }
        }

        /// <summary>
        /// The literal here matches this property's name exactly as written, including its
        /// spelling. Changing the literal alone, or only the name, makes the key and the resource
        /// entry disagree.
        /// </summary>
        public static string DifferentialForumlaDlg_XAxisTitle
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialForumlaDlg_XAxisTitle");
            }
        }

        /// <summary>
        /// The DifferentialPlotGrid keys form one family that shares a prefix. Two of them, TA and
        /// TP, are short codes that are used exactly as they stand in the key text.
        /// </summary>
        public static string DifferentialPlotGrid_Description
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialPlotGrid_Description");
            }
        }

        public static string DifferentialPlotGrid_Select
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialPlotGrid_Select");
            }
        }

        /// <summary>
        /// As with every member, the key is the literal text shown; the getter adds no prefix and
        /// no culture suffix.
        /// </summary>
        public static string DifferentialPlotGrid_TA
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialPlotGrid_TA");
            }
        }

        public static string DifferentialPlotGrid_Title
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialPlotGrid_Title");
            }
        }

        public static string DifferentialPlotGrid_TP
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialPlotGrid_TP");
            }
        }

        public static string DifferentialPlotGrid_Xeqn
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialPlotGrid_Xeqn");
            }
        }

        public static string DifferentialPlotGrid_Yeqn
        {
            get
            {
                return SR.Keys_SR.GetString("DifferentialPlotGrid_Yeqn");
            }
        }

        /// <summary>
        /// The DiffFaultCalc keys share a prefix; the shared segment TM is part of each key's
        /// literal text.
        /// </summary>
        public static string DiffFaultCalc_Group
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_Group");
            }
        }

        /// <summary>
        /// Hd1 to Hd5 form a numbered series in which the digit is only part of the key text; no
        /// index is computed. Adding a sixth entry takes a new property, a matching literal and a
        /// new resource entry, because nothing in this getter iterates over the series.
        /// </summary>
        public static string DiffFaultCalc_TM_Hd1
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Hd1");
            }
        }

        public static string DiffFaultCalc_TM_Hd2
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Hd2");
            }
        }

        public static string DiffFaultCalc_TM_Hd3
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Hd3");
            }
        }

        public static string DiffFaultCalc_TM_Hd4
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Hd4");
            }
        }

        public static string DiffFaultCalc_TM_Hd5
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Hd5");
            }
        }

        /// <summary>
        /// Radio1 to Radio5 form a second numbered series beside the Hd series. The two are not
        /// linked in code, so Radio3 and Hd3 can be renamed or removed independently.
        /// </summary>
        public static string DiffFaultCalc_TM_Radio1
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Radio1");
            }
        }

        public static string DiffFaultCalc_TM_Radio2
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Radio2");
            }
        }

        public static string DiffFaultCalc_TM_Radio3
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Radio3");
            }
        }

        public static string DiffFaultCalc_TM_Radio4
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Radio4");
            }
        }

        public static string DiffFaultCalc_TM_Radio5
        {
            get
            {
                return SR.Keys_SR.GetString("DiffFaultCalc_TM_Radio5");
            }
        }

        /// <summary>
        /// Standalone key with no sibling sharing its prefix in this class.
        /// </summary>
        public static string Directional_Hint
        {
            get
            {
                return SR.Keys_SR.GetString("Directional_Hint");
            }
        }

        /// <summary>
        /// The Dispatcher keys share a prefix. The getter substitutes nothing into the text, so any
        /// placeholder in the resource text must be filled by whoever reads the property.
        /// </summary>
        public static string Dispatcher_AttachedDocFilter
        {
            get
            {
                return SR.Keys_SR.GetString("Dispatcher_AttachedDocFilter");
            }
        }

        public static string Dispatcher_ConfirmDlg
        {
            get
            {
                return SR.Keys_SR.GetString("Dispatcher_ConfirmDlg");
            }
        }

        /// <summary>
        /// Two separate keys, CSVandTxtFilter and CSVFilter, are looked up independently. Editing
        /// the resource text of one leaves the other as it was.
        /// </summary>
        public static string Dispatcher_CSVandTxtFilter
        {
            get
            {
                return SR.Keys_SR.GetString("Dispatcher_CSVandTxtFilter");
            }
        }

        public static string Dispatcher_CSVFilter
        {
            get
            {
                return SR.Keys_SR.GetString("Dispatcher_CSVFilter");
            }
        }

        public static string Dispatcher_ErrorOpeningFile
        {
            get
            {
                return SR.Keys_SR.GetString("Dispatcher_ErrorOpeningFile");
            }
        }

        public static string Dispatcher_NewerVersionConfirmation
        {
            get
            {
                return SR.Keys_SR.GetString("Dispatcher_NewerVersionConfirmation");
            }
        }

        public static string Dispatcher_RelayDownloadNone
        {
            get
            {
                return SR.Keys_SR.GetString("Dispatcher_RelayDownloadNone");
            }
        }

        /// <summary>
        /// The DownloadVersion keys share a prefix. Nada and None are distinct keys, each with its
        /// own resource entry, even though both are read the same way.
        /// </summary>
        public static string DownloadVersion_Filter
        {
            get
            {
                return SR.Keys_SR.GetString("DownloadVersion_Filter");
            }
        }

        public static string DownloadVersion_Nada
        {
            get
            {
                return SR.Keys_SR.GetString("DownloadVersion_Nada");
            }
        }

        public static string DownloadVersion_None
        {
            get
            {
                return SR.Keys_SR.GetString("DownloadVersion_None");
            }
        }

        public static string DownloadVersion_Title
        {
            get
            {
                return SR.Keys_SR.GetString("DownloadVersion_Title");
            }
        }

        public static string DownloadVersion_Ver
        {
            get
            {
                return SR.Keys_SR.GetString("DownloadVersion_Ver");
            }
        }

        public static string DownloadVersion_Versions
        {
            get
            {
                return SR.Keys_SR.GetString("DownloadVersion_Versions");
            }
        }

        /// <summary>
        /// Sits among the E-prefixed keys but forms a family of its own with one member; its key
        /// text is used verbatim.
        /// </summary>
        public static string EvroviaWebError_Unsupported
        {
            get
            {
                return SR.Keys_SR.GetString("EvroviaWebError_Unsupported");
            }
        }

        /// <summary>
        /// From here on, most keys take the form prefix_member, where the prefix begins with E and
        /// the member names one value in a set. The key is still just the whole literal, and no
        /// parsing of the two parts happens here.
        /// </summary>
        public static string EBetweenPulses_Offset
        {
            get
            {
                return SR.Keys_SR.GetString("EBetweenPulses_Offset");
            }
        }

        public static string EBetweenPulses_Prefault
        {
            get
            {
                return SR.Keys_SR.GetString("EBetweenPulses_Prefault");
            }
        }

        /// <summary>
        /// Four keys: Disabled, Failure, Invalid and Success. Each is an independent lookup, and
        /// the getter makes no mapping from any value to a key, so any code that picks one of these
        /// must choose the property itself.
        /// </summary>
        public static string EBindingExecutionResult_Disabled
        {
            get
            {
                return SR.Keys_SR.GetString("EBindingExecutionResult_Disabled");
            }
        }

        public static string EBindingExecutionResult_Failure
        {
            get
            {
                return SR.Keys_SR.GetString("EBindingExecutionResult_Failure");
            }
        }

        public static string EBindingExecutionResult_Invalid
        {
            get
            {
                return SR.Keys_SR.GetString("EBindingExecutionResult_Invalid");
            }
        }

        public static string EBindingExecutionResult_Success
        {
            get
            {
                return SR.Keys_SR.GetString("EBindingExecutionResult_Success");
            }
        }

        /// <summary>
        /// Three reject-reason texts, each looked up on its own key.
        /// </summary>
        public static string EChangeRejectReason_DuplicateIdentifier
        {
            get
            {
                return SR.Keys_SR.GetString("EChangeRejectReason_DuplicateIdentifier");
            }
        }

        public static string EChangeRejectReason_NoPermission
        {
            get
            {
                return SR.Keys_SR.GetString("EChangeRejectReason_NoPermission");
            }
        }

        public static string EChangeRejectReason_NotFound
        {
            get
            {
                return SR.Keys_SR.GetString("EChangeRejectReason_NotFound");
            }
        }

        /// <summary>
        /// Add, Change and Delete are separate keys. Nothing here ties them to the texts of the
        /// same words under other prefixes, such as ETreeMenuAction_Delete or
        /// EPWebDeviceAction_Delete, so translations can differ.
        /// </summary>
        public static string EChangeType_Add
        {
            get
            {
                return SR.Keys_SR.GetString("EChangeType_Add");
            }
        }

        public static string EChangeType_Change
        {
            get
            {
                return SR.Keys_SR.GetString("EChangeType_Change");
            }
        }

        public static string EChangeType_Delete
        {
            get
            {
                return SR.Keys_SR.GetString("EChangeType_Delete");
            }
        }

        /// <summary>
        /// Five strategy texts, each looked up on its own key. Their order in the source has no
        /// effect on the lookup.
        /// </summary>
        public static string EConcurrencyStrategy_Abort
        {
            get
            {
                return SR.Keys_SR.GetString("EConcurrencyStrategy_Abort");
            }
        }

        public static string EConcurrencyStrategy_KeepServerCopy
        {
            get
            {
                return SR.Keys_SR.GetString("EConcurrencyStrategy_KeepServerCopy");
            }
        }

        public static string EConcurrencyStrategy_Overwrite
        {
            get
            {
                return SR.Keys_SR.GetString("EConcurrencyStrategy_Overwrite");
            }
        }

        public static string EConcurrencyStrategy_SaveAsNewVersion
        {
            get
            {
                return SR.Keys_SR.GetString("EConcurrencyStrategy_SaveAsNewVersion");
            }
        }

        public static string EConcurrencyStrategy_Shelve
        {
            get
            {
                return SR.Keys_SR.GetString("EConcurrencyStrategy_Shelve");
            }
        }

        /// <summary>
        /// A two-member family: Decimal and Hex.
        /// </summary>
        public static string EDecimalHex_Decimal
        {
            get
            {
                return SR.Keys_SR.GetString("EDecimalHex_Decimal");
            }
        }

        public static string EDecimalHex_Hex
        {
            get
            {
                return SR.Keys_SR.GetString("EDecimalHex_Hex");
            }
        }

        /// <summary>
        /// Its key starts with Edit and not with an E prefix followed by a set name. It falls
        /// between EDecimalHex and EDrawYOrigin only by case-insensitive alphabetical position, and
        /// no grouping logic depends on that.
        /// </summary>
        public static string EditWO_Title
        {
            get
            {
                return SR.Keys_SR.GetString("EditWO_Title");
            }
        }

        /// <summary>
        /// Three keys: Always, Never and WhenSpan.
        /// </summary>
        public static string EDrawYOrigin_Always
        {
            get
            {
                return SR.Keys_SR.GetString("EDrawYOrigin_Always");
            }
        }

        public static string EDrawYOrigin_Never
        {
            get
            {
                return SR.Keys_SR.GetString("EDrawYOrigin_Never");
            }
        }

        public static string EDrawYOrigin_WhenSpan
        {
            get
            {
                return SR.Keys_SR.GetString("EDrawYOrigin_WhenSpan");
            }
        }

        /// <summary>
        /// Three fixed entries, Hertz25, Hertz50 and Hertz60, plus Custom. The numbers appear only
        /// inside the key text; no frequency value is read or parsed here.
        /// </summary>
        public static string ELineFrequency_Custom
        {
            get
            {
                return SR.Keys_SR.GetString("ELineFrequency_Custom");
            }
        }

        public static string ELineFrequency_Hertz25
        {
            get
            {
                return SR.Keys_SR.GetString("ELineFrequency_Hertz25");
            }
        }

        public static string ELineFrequency_Hertz50
        {
            get
            {
                return SR.Keys_SR.GetString("ELineFrequency_Hertz50");
            }
        }

        public static string ELineFrequency_Hertz60
        {
            get
            {
                return SR.Keys_SR.GetString("ELineFrequency_Hertz60");
            }
        }

        /// <summary>
        /// The largest plain family in this class shares the EMeatballChoice prefix. CP and MRU are
        /// short codes that are used exactly as they stand in the keys.
        /// </summary>
        public static string EMeatballChoice_Admin
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_Admin");
            }
        }

        public static string EMeatballChoice_Cal
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_Cal");
            }
        }

        public static string EMeatballChoice_CharacteristicsEditor
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_CharacteristicsEditor");
            }
        }

        public static string EMeatballChoice_CP
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_CP");
            }
        }

        public static string EMeatballChoice_File
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_File");
            }
        }

        public static string EMeatballChoice_Instr
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_Instr");
            }
        }

        public static string EMeatballChoice_MRU
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_MRU");
            }
        }

        public static string EMeatballChoice_New
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_New");
            }
        }

        public static string EMeatballChoice_ProtSuite
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_ProtSuite");
            }
        }

        public static string EMeatballChoice_Tools
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_Tools");
            }
        }

        public static string EMeatballChoice_Wizard
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_Wizard");
            }
        }

        public static string EMeatballChoice_Work
        {
            get
            {
                return SR.Keys_SR.GetString("EMeatballChoice_Work");
            }
        }

        /// <summary>
        /// A two-member family: Analog and Digital.
        /// </summary>
        public static string EMetering_Analog
        {
            get
            {
                return SR.Keys_SR.GetString("EMetering_Analog");
            }
        }

        public static string EMetering_Digital
        {
            get
            {
                return SR.Keys_SR.GetString("EMetering_Digital");
            }
        }

        /// <summary>
        /// The four status keys share the prefix exactly as spelled in the literals. A lookup with
        /// a differently spelled prefix would be a different key, so keep the text as is.
        /// </summary>
        public static string ENotificationtStatus_Completed
        {
            get
            {
                return SR.Keys_SR.GetString("ENotificationtStatus_Completed");
            }
        }

        public static string ENotificationtStatus_Initiated
        {
            get
            {
                return SR.Keys_SR.GetString("ENotificationtStatus_Initiated");
            }
        }

        public static string ENotificationtStatus_OnHold
        {
            get
            {
                return SR.Keys_SR.GetString("ENotificationtStatus_OnHold");
            }
        }

        public static string ENotificationtStatus_Rejected
        {
            get
            {
                return SR.Keys_SR.GetString("ENotificationtStatus_Rejected");
            }
        }

        /// <summary>
        /// Relay, Result, Test and TestPlan are separate keys. TestPlan is its own key and is not
        /// built from Test plus a suffix.
        /// </summary>
        public static string EObjectType_Relay
        {
            get
            {
                return SR.Keys_SR.GetString("EObjectType_Relay");
            }
        }

        public static string EObjectType_Result
        {
            get
            {
                return SR.Keys_SR.GetString("EObjectType_Result");
            }
        }

        public static string EObjectType_Test
        {
            get
            {
                return SR.Keys_SR.GetString("EObjectType_Test");
            }
        }

        public static string EObjectType_TestPlan
        {
            get
            {
                return SR.Keys_SR.GetString("EObjectType_TestPlan");
            }
        }

        /// <summary>
        /// Over and Under each come in three keys: a plain one and ones ending in _FEL and _VEL.
        /// All six are independent lookups, so a suffix is not applied at run time.
        /// </summary>
        public static string EOverUnder_Over
        {
            get
            {
                return SR.Keys_SR.GetString("EOverUnder_Over");
            }
        }

        public static string EOverUnder_Over_FEL
        {
            get
            {
                return SR.Keys_SR.GetString("EOverUnder_Over_FEL");
            }
        }

        public static string EOverUnder_Over_VEL
        {
            get
            {
                return SR.Keys_SR.GetString("EOverUnder_Over_VEL");
            }
        }

        public static string EOverUnder_Under
        {
            get
            {
                return SR.Keys_SR.GetString("EOverUnder_Under");
            }
        }

        public static string EOverUnder_Under_FEL
        {
            get
            {
                return SR.Keys_SR.GetString("EOverUnder_Under_FEL");
            }
        }

        public static string EOverUnder_Under_VEL
        {
            get
            {
                return SR.Keys_SR.GetString("EOverUnder_Under_VEL");
            }
        }

        /// <summary>
        /// Each of the phases A, B and C has ten keys: a plain name, its _Abbrev form, and four
        /// further naming sets (048, 123, RST and RYB), each with its own _Abbrev. This property,
        /// EPhase_A, is the plain name of phase A.
        /// </summary>
        public static string EPhase_A
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A");
            }
        }

        /// <summary>
        /// The set segment comes directly after the phase letter here (EPhase_A_048). In the
        /// EPhaseNaming keys the same set is written P048, so the two families cannot share key
        /// text.
        /// </summary>
        public static string EPhase_A_048
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A_048");
            }
        }

        public static string EPhase_A_048_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A_048_Abbrev");
            }
        }

        public static string EPhase_A_123
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A_123");
            }
        }

        public static string EPhase_A_123_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A_123_Abbrev");
            }
        }

        /// <summary>
        /// The abbreviation for the plain naming of phase A. It is placed after the 123 entries
        /// only because of alphabetical order; the key does not depend on its position.
        /// </summary>
        public static string EPhase_A_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A_Abbrev");
            }
        }

        public static string EPhase_A_RST
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A_RST");
            }
        }

        public static string EPhase_A_RST_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A_RST_Abbrev");
            }
        }

        public static string EPhase_A_RYB
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A_RYB");
            }
        }

        public static string EPhase_A_RYB_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_A_RYB_Abbrev");
            }
        }

        /// <summary>
        /// Phase B repeats the ten-key layout of phase A. A change to one phase's set of keys has
        /// to be repeated for the others by hand, because no code here generates them.
        /// </summary>
        public static string EPhase_B
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B");
            }
        }

        public static string EPhase_B_048
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B_048");
            }
        }

        public static string EPhase_B_048_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B_048_Abbrev");
            }
        }

        public static string EPhase_B_123
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B_123");
            }
        }

        public static string EPhase_B_123_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B_123_Abbrev");
            }
        }

        public static string EPhase_B_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B_Abbrev");
            }
        }

        public static string EPhase_B_RST
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B_RST");
            }
        }

        public static string EPhase_B_RST_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B_RST_Abbrev");
            }
        }

        public static string EPhase_B_RYB
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B_RYB");
            }
        }

        public static string EPhase_B_RYB_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_B_RYB_Abbrev");
            }
        }

        /// <summary>
        /// Phase C completes the third ten-key block. The same four sets and _Abbrev forms appear
        /// as for A and B.
        /// </summary>
        public static string EPhase_C
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C");
            }
        }

        public static string EPhase_C_048
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C_048");
            }
        }

        public static string EPhase_C_048_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C_048_Abbrev");
            }
        }

        public static string EPhase_C_123
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C_123");
            }
        }

        public static string EPhase_C_123_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C_123_Abbrev");
            }
        }

        public static string EPhase_C_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C_Abbrev");
            }
        }

        public static string EPhase_C_RST
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C_RST");
            }
        }

        public static string EPhase_C_RST_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C_RST_Abbrev");
            }
        }

        public static string EPhase_C_RYB
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C_RYB");
            }
        }

        public static string EPhase_C_RYB_Abbrev
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_C_RYB_Abbrev");
            }
        }

        /// <summary>
        /// Only plain key in the EPhase family without an _Abbrev partner, so code that asks for an
        /// abbreviated form of an undefined phase has no matching property here.
        /// </summary>
        public static string EPhase_Undefined
        {
            get
            {
                return SR.Keys_SR.GetString("EPhase_Undefined");
            }
        }

        /// <summary>
        /// Five naming sets (ABC, P048, P123, RST and RYB), each with a plain key and a _SYMB key,
        /// for ten keys in all. These are separate from the per-phase EPhase keys above, and no
        /// text is shared between the two families.
        /// </summary>
        public static string EPhaseNaming_ABC
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_ABC");
            }
        }

        public static string EPhaseNaming_ABC_SYMB
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_ABC_SYMB");
            }
        }

        public static string EPhaseNaming_P048
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_P048");
            }
        }

        public static string EPhaseNaming_P048_SYMB
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_P048_SYMB");
            }
        }

        public static string EPhaseNaming_P123
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_P123");
            }
        }

        public static string EPhaseNaming_P123_SYMB
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_P123_SYMB");
            }
        }

        public static string EPhaseNaming_RST
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_RST");
            }
        }

        public static string EPhaseNaming_RST_SYMB
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_RST_SYMB");
            }
        }

        public static string EPhaseNaming_RYB
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_RYB");
            }
        }

        public static string EPhaseNaming_RYB_SYMB
        {
            get
            {
                return SR.Keys_SR.GetString("EPhaseNaming_RYB_SYMB");
            }
        }

        /// <summary>
        /// A two-member family sharing the EProtectionWebData prefix.
        /// </summary>
        public static string EProtectionWebData_ProtectionSuite
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebData_ProtectionSuite");
            }
        }

        public static string EProtectionWebData_Protest
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebData_Protest");
            }
        }

        /// <summary>
        /// The error-text family begins here, with one key per error name. Each getter returns only
        /// the fixed text and receives no error details, so any specifics must be added by the
        /// caller.
        /// </summary>
        public static string EProtectionWebError_ActiveDirectoryFailure
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_ActiveDirectoryFailure");
            }
        }

        public static string EProtectionWebError_AttemptToChangeAssetType
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_AttemptToChangeAssetType");
            }
        }

        public static string EProtectionWebError_DatabaseDoesNotExist
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_DatabaseDoesNotExist");
            }
        }

        public static string EProtectionWebError_DatabaseError
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_DatabaseError");
            }
        }

        public static string EProtectionWebError_DatabaseVersionNotCompatible
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_DatabaseVersionNotCompatible");
            }
        }

        /// <summary>
        /// Long key names are used verbatim, like short ones, so the resource entry must match this
        /// full literal.
        /// </summary>
        public static string EProtectionWebError_DataHasBeenModifiedByAnotherUser
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_DataHasBeenModifiedByAnotherUser");
            }
        }

        public static string EProtectionWebError_FailedToSetKey
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_FailedToSetKey");
            }
        }

        public static string EProtectionWebError_FileNotFound
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_FileNotFound");
            }
        }

        public static string EProtectionWebError_IncorrectUserOrPassword
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_IncorrectUserOrPassword");
            }
        }

        public static string EProtectionWebError_InvalidData
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_InvalidData");
            }
        }

        public static string EProtectionWebError_InvalidParameter
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_InvalidParameter");
            }
        }

        /// <summary>
        /// The longest key in the error family; as everywhere, a literal that differs by one
        /// character from the resource entry is a different key.
        /// </summary>
        public static string EProtectionWebError_PermissionDoesNotExistForUserInDatabase
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_PermissionDoesNotExistForUserInDatabase");
            }
        }

        public static string EProtectionWebError_RelayNoLongerInDatabase
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_RelayNoLongerInDatabase");
            }
        }

        public static string EProtectionWebError_TechnicalError
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_TechnicalError");
            }
        }

        public static string EProtectionWebError_UnableToOpenDatabase
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_UnableToOpenDatabase");
            }
        }

        public static string EProtectionWebError_UserIsNotAuthorizedForThisAction
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_UserIsNotAuthorizedForThisAction");
            }
        }

        public static string EProtectionWebError_ValidationFailedForOneOrMoreEntities
        {
            get
            {
                return SR.Keys_SR.GetString("EProtectionWebError_ValidationFailedForOneOrMoreEntities");
            }
        }

        /// <summary>
        /// The EPWebDeviceAction prefix covers five action texts. ListView2Clipboard contains a
        /// digit, which is simply part of the key.
        /// </summary>
        public static string EPWebDeviceAction_Delete
        {
            get
            {
                return SR.Keys_SR.GetString("EPWebDeviceAction_Delete");
            }
        }

        public static string EPWebDeviceAction_EditColumns
        {
            get
            {
                return SR.Keys_SR.GetString("EPWebDeviceAction_EditColumns");
            }
        }

        public static string EPWebDeviceAction_ListView2Clipboard
        {
            get
            {
                return SR.Keys_SR.GetString("EPWebDeviceAction_ListView2Clipboard");
            }
        }

        public static string EPWebDeviceAction_MoveTo
        {
            get
            {
                return SR.Keys_SR.GetString("EPWebDeviceAction_MoveTo");
            }
        }

        public static string EPWebDeviceAction_Versions
        {
            get
            {
                return SR.Keys_SR.GetString("EPWebDeviceAction_Versions");
            }
        }

        /// <summary>
        /// The key is the bare word Error, with no prefix. It is a distinct entry from every
        /// prefixed error key, such as the EProtectionWebError texts.
        /// </summary>
        public static string Error
        {
            get
            {
                return SR.Keys_SR.GetString("Error");
            }
        }

        /// <summary>
        /// Three keys: Delta, Manual and Single.
        /// </summary>
        public static string ESenseType_Delta
        {
            get
            {
                return SR.Keys_SR.GetString("ESenseType_Delta");
            }
        }

        public static string ESenseType_Manual
        {
            get
            {
                return SR.Keys_SR.GetString("ESenseType_Manual");
            }
        }

        public static string ESenseType_Single
        {
            get
            {
                return SR.Keys_SR.GetString("ESenseType_Single");
            }
        }

        /// <summary>
        /// Each source value has two keys, a plain one and a _MENU one, which are looked up
        /// separately. Undefined follows the same pairing, so a menu can show a text for it as
        /// well.
        /// </summary>
        public static string ESource_Battery
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Battery");
            }
        }

        public static string ESource_Battery_MENU
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Battery_MENU");
            }
        }

        public static string ESource_Current
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Current");
            }
        }

        public static string ESource_Current_MENU
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Current_MENU");
            }
        }

        public static string ESource_Transient
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Transient");
            }
        }

        public static string ESource_Transient_MENU
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Transient_MENU");
            }
        }

        public static string ESource_Undefined
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Undefined");
            }
        }

        public static string ESource_Undefined_MENU
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Undefined_MENU");
            }
        }

        public static string ESource_Voltage
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Voltage");
            }
        }

        public static string ESource_Voltage_MENU
        {
            get
            {
                return SR.Keys_SR.GetString("ESource_Voltage_MENU");
            }
        }

        /// <summary>
        /// The only key with the EToolsMenu prefix in this class.
        /// </summary>
        public static string EToolsMenu_VectorCalc
        {
            get
            {
                return SR.Keys_SR.GetString("EToolsMenu_VectorCalc");
            }
        }

        /// <summary>
        /// Five tree-menu action texts, each on its own key; SendNotification is one key and is not
        /// made by joining words.
        /// </summary>
        public static string ETreeMenuAction_Add
        {
            get
            {
                return SR.Keys_SR.GetString("ETreeMenuAction_Add");
            }
        }

        public static string ETreeMenuAction_Delete
        {
            get
            {
                return SR.Keys_SR.GetString("ETreeMenuAction_Delete");
            }
        }

        public static string ETreeMenuAction_Details
        {
            get
            {
                return SR.Keys_SR.GetString("ETreeMenuAction_Details");
            }
        }

        public static string ETreeMenuAction_Rename
        {
            get
            {
                return SR.Keys_SR.GetString("ETreeMenuAction_Rename");
            }
        }

        public static string ETreeMenuAction_SendNotification
        {
            get
            {
                return SR.Keys_SR.GetString("ETreeMenuAction_SendNotification");
            }
        }

        /// <summary>
        /// Three keys with a _BINDING suffix for Relay, Test and TestPlan. They are separate from
        /// the EObjectType keys of the same names.
        /// </summary>
        public static string EUIContext_Relay_BINDING
        {
            get
            {
                return SR.Keys_SR.GetString("EUIContext_Relay_BINDING");
            }
        }

        public static string EUIContext_Test_BINDING
        {
            get
            {
                return SR.Keys_SR.GetString("EUIContext_Test_BINDING");
            }
        }

        public static string EUIContext_TestPlan_BINDING
        {
            get
            {
                return SR.Keys_SR.GetString("EUIContext_TestPlan_BINDING");
            }
        }

        /// <summary>
        /// Five resolution texts, including Undefined. OverwriteLocal and OverwriteServer are
        /// distinct keys even though they share a stem.
        /// </summary>
        public static string EUploadConflictResolution_OverwriteLocal
        {
            get
            {
                return SR.Keys_SR.GetString("EUploadConflictResolution_OverwriteLocal");
            }
        }

        public static string EUploadConflictResolution_OverwriteServer
        {
            get
            {
                return SR.Keys_SR.GetString("EUploadConflictResolution_OverwriteServer");
            }
        }

        public static string EUploadConflictResolution_Shelve
        {
            get
            {
                return SR.Keys_SR.GetString("EUploadConflictResolution_Shelve");
            }
        }

        public static string EUploadConflictResolution_Skip
        {
            get
            {
                return SR.Keys_SR.GetString("EUploadConflictResolution_Skip");
            }
        }

        public static string EUploadConflictResolution_Undefined
        {
            get
            {
                return SR.Keys_SR.GetString("EUploadConflictResolution_Undefined");
            }
        }

        /// <summary>
        /// Four level texts: None, Results, Settings and TestPlans.
        /// </summary>
        public static string EUploadLevel_None
        {
            get
            {
                return SR.Keys_SR.GetString("EUploadLevel_None");
            }
        }

        public static string EUploadLevel_Results
        {
            get
            {
                return SR.Keys_SR.GetString("EUploadLevel_Results");
            }
        }

        public static string EUploadLevel_Settings
        {
            get
            {
                return SR.Keys_SR.GetString("EUploadLevel_Settings");
            }
        }

        public static string EUploadLevel_TestPlans
        {
            get
            {
                return SR.Keys_SR.GetString("EUploadLevel_TestPlans");
            }
        }

        /// <summary>
        /// Column or label texts sharing the EventBindingsGrid prefix. Title sits last only because
        /// of alphabetical order.
        /// </summary>
        public static string EventBindingsGrid_Delay
        {
            get
            {
                return SR.Keys_SR.GetString("EventBindingsGrid_Delay");
            }
        }

        public static string EventBindingsGrid_Enable
        {
            get
            {
                return SR.Keys_SR.GetString("EventBindingsGrid_Enable");
            }
        }

        public static string EventBindingsGrid_Event
        {
            get
            {
                return SR.Keys_SR.GetString("EventBindingsGrid_Event");
            }
        }

        public static string EventBindingsGrid_Function
        {
            get
            {
                return SR.Keys_SR.GetString("EventBindingsGrid_Function");
            }
        }

        public static string EventBindingsGrid_Halt
        {
            get
            {
                return SR.Keys_SR.GetString("EventBindingsGrid_Halt");
            }
        }

        public static string EventBindingsGrid_Label
        {
            get
            {
                return SR.Keys_SR.GetString("EventBindingsGrid_Label");
            }
        }

        public static string EventBindingsGrid_Test
        {
            get
            {
                return SR.Keys_SR.GetString("EventBindingsGrid_Test");
            }
        }

        public static string EventBindingsGrid_Title
        {
            get
            {
                return SR.Keys_SR.GetString("EventBindingsGrid_Title");
            }
        }

        /// <summary>
        /// Six item-status texts. Cancelled, Created and Submitted also appear under
        /// EWorkOrderStatus, but those are separate keys, so the item and order texts can be
        /// translated differently.
        /// </summary>
        public static string EWorkOrderItemStatus_Approved
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderItemStatus_Approved");
            }
        }

        public static string EWorkOrderItemStatus_Cancelled
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderItemStatus_Cancelled");
            }
        }

        public static string EWorkOrderItemStatus_Created
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderItemStatus_Created");
            }
        }

        public static string EWorkOrderItemStatus_Downloaded
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderItemStatus_Downloaded");
            }
        }

        public static string EWorkOrderItemStatus_Submitted
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderItemStatus_Submitted");
            }
        }

        public static string EWorkOrderItemStatus_Uploaded
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderItemStatus_Uploaded");
            }
        }

        /// <summary>
        /// Three reason keys. The spelling inside the key must match the resource entry exactly.
        /// </summary>
        public static string EWorkOrderReason_None
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderReason_None");
            }
        }

        public static string EWorkOrderReason_Preventitive
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderReason_Preventitive");
            }
        }

        public static string EWorkOrderReason_Scheduled
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderReason_Scheduled");
            }
        }

        /// <summary>
        /// Five order-status texts. Their keys are separate from the EWorkOrderItemStatus keys even
        /// where the last word is the same.
        /// </summary>
        public static string EWorkOrderStatus_Active
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderStatus_Active");
            }
        }

        public static string EWorkOrderStatus_Cancelled
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderStatus_Cancelled");
            }
        }

        public static string EWorkOrderStatus_Completed
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderStatus_Completed");
            }
        }

        public static string EWorkOrderStatus_Created
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderStatus_Created");
            }
        }

        public static string EWorkOrderStatus_Submitted
        {
            get
            {
                return SR.Keys_SR.GetString("EWorkOrderStatus_Submitted");
            }
        }

        /// <summary>
        /// The closing family shares an Excel prefix and has no underscore, so here the whole name,
        /// such as ExcelDataFormatError, is the key.
        /// </summary>
        public static string ExcelDataFormatError
        {
            get
            {
                return SR.Keys_SR.GetString("ExcelDataFormatError");
            }
        }

        public static string ExcelFileError
        {
            get
            {
                return SR.Keys_SR.GetString("ExcelFileError");
            }
        }

        /// <summary>
        /// Returned as stored, like every text here. Any separator layout the caller needs must
        /// already be in the resource text, because this getter does not assemble it.
        /// </summary>
        public static string ExcelFileFilter
        {
            get
            {
                return SR.Keys_SR.GetString("ExcelFileFilter");
            }
        }

        public static string ExcelMustSelectFile
        {
            get
            {
                return SR.Keys_SR.GetString("ExcelMustSelectFile");
            }
        }

        public static string ExcelOpenError
        {
            get
            {
                return SR.Keys_SR.GetString("ExcelOpenError");
            }
        }

        /// <summary>
        /// Last member of this part of SR; new entries can be added anywhere in the class, since
        /// lookup depends only on the key literal.
        /// </summary>
        public static string ExcelReadError
        {
            get
            {
                return SR.Keys_SR.GetString("ExcelReadError");
            }
        }
    }
}
