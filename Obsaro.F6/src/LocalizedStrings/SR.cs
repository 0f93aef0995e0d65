/*
 * Gives the program one typed static method per parameterized message. Each method forwards a
 * fixed key and its arguments to Keys_SR.GetString and returns that call's result unchanged. Every
 * method packs its parameters into a new object array in declaration order, boxing int, uint,
 * double and TimeSpan values, and passes as the key a string literal spelled like the method's own
 * name. No method holds state, checks its input or calls another. They can therefore be called in
 * any order and from any caller, and choosing between related variants, such as singular and
 * plural forms, is left to the caller.
 */
using System;

namespace Obsaro.F6.LocalizedStrings
{
    /// <summary>Localized strings</summary>
    public partial class SR
    {
        /// <summary>
        /// Array position is what ties a value to its place in the key's text: CompilerError("x",
        /// 7) builds {"x", 7}, with the error text at index 0 and the line number boxed as an int
        /// at index 1. Reordering the array elements here would change which value each placeholder
        /// receives, without any compile-time sign.
        /// </summary>
        public static string CompilerError(string sError, int iLine)
            { return Keys_SR.GetString("CompilerError", new object [] { sError, iLine }); }

        /// <summary>
        /// Even one-argument wrappers like this allocate a fresh one-element array on every call.
        /// The argument goes in exactly as given; a null string becomes a null element, since
        /// nothing here tests it before the hand-off.
        /// </summary>
        public static string CompilerReferenceError(string sError)
            { return Keys_SR.GetString("CompilerReferenceError", new object [] { sError }); }

        /// <summary>
        /// icColumns goes first and ixEndColumn second, so CopyRangeXlsCells_EndCols(5, 9) passes
        /// {5, 9}. Both parameters are int, so swapping them at a call site compiles silently; the
        /// order has to be kept by hand.
        /// </summary>
        public static string CopyRangeXlsCells_EndCols(int icColumns, int ixEndColumn)
            { return Keys_SR.GetString("CopyRangeXlsCells_EndCols", new object [] { icColumns, ixEndColumn }); }

        /// <summary>
        /// Mirrors the column wrapper under its own key, with icRows at index 0 and ixEndRow at
        /// index 1; for example CopyRangeXlsCells_EndRow(10, 12) yields {10, 12}.
        /// </summary>
        public static string CopyRangeXlsCells_EndRow(int icRows, int ixEndRow)
            { return Keys_SR.GetString("CopyRangeXlsCells_EndRow", new object [] { icRows, ixEndRow }); }

        /// <summary>
        /// The file name is passed through as given, with no path handling or existence check here;
        /// only the text of the name reaches the key.
        /// </summary>
        public static string CopyRangeXlsCells_FilenameExists(string sFilename)
            { return Keys_SR.GetString("CopyRangeXlsCells_FilenameExists", new object [] { sFilename }); }

        public static string CopyRangeXlsCells_GroupNumber(int icGroups)
            { return Keys_SR.GetString("CopyRangeXlsCells_GroupNumber", new object [] { icGroups }); }

        public static string CopyRangeXlsCells_NamedWorksheet(string sName)
            { return Keys_SR.GetString("CopyRangeXlsCells_NamedWorksheet", new object [] { sName }); }

        /// <summary>
        /// icWorksheets is placed before ixWorksheet, so CopyRangeXlsCells_WorksheetCount(3, 4)
        /// yields {3, 4}; no comparison between the two ints happens in this method.
        /// </summary>
        public static string CopyRangeXlsCells_WorksheetCount(int icWorksheets, int ixWorksheet)
            { return Keys_SR.GetString("CopyRangeXlsCells_WorksheetCount", new object [] { icWorksheets, ixWorksheet }); }

        /// <summary>
        /// The FileBrowser tooltip wrappers take strings that are named only by position. Each call
        /// builds its array from those strings in the order they are declared, so a caller must
        /// supply them in the order the key's text expects.
        /// </summary>
        public static string FileBrowser_TT_Due(string s1)
            { return Keys_SR.GetString("FileBrowser_TT_Due", new object [] { s1 }); }

        public static string FileBrowserCP_TT(string s1, string s2)
            { return Keys_SR.GetString("FileBrowserCP_TT", new object [] { s1, s2 }); }

        /// <summary>
        /// Five strings, s0 through s4, fill indices 0 to 4. The neighbouring tooltip wrappers
        /// start their names at s1, but the names do not shift positions: s1 sits at index 1 here,
        /// while in FileBrowserCP_TT and FileBrowserRelay_TT s1 sits at index 0.
        /// </summary>
        public static string FileBrowserPlan_TT(string s0, string s1, string s2, string s3, string s4)
            { return Keys_SR.GetString("FileBrowserPlan_TT", new object [] { s0, s1, s2, s3, s4 }); }

        public static string FileBrowserRelay_TT(string s1, string s2, string s3)
            { return Keys_SR.GetString("FileBrowserRelay_TT", new object [] { s1, s2, s3 }); }

        /// <summary>
        /// The parameter name starts with a capital letter, unlike its neighbours, but it is used
        /// only as the single array element.
        /// </summary>
        public static string FInstrument6000SuccessfulCompletion(string FOperationName)
            { return Keys_SR.GetString("FInstrument6000SuccessfulCompletion", new object [] { FOperationName }); }

        /// <summary>
        /// applicationName comes before communicationSettingsName. The stop message that follows
        /// takes the same pair in the same order under a different key, so a caller passes
        /// identical arguments to both and chooses only the method.
        /// </summary>
        public static string FInstrumentStartMessage(string applicationName, string communicationSettingsName)
            { return Keys_SR.GetString("FInstrumentStartMessage", new object [] { applicationName, communicationSettingsName }); }

        public static string FInstrumentStopMessage(string applicationName, string communicationSettingsName)
            { return Keys_SR.GetString("FInstrumentStopMessage", new object [] { applicationName, communicationSettingsName }); }

        /// <summary>
        /// remBytes is boxed as a uint, not converted to int, so the array element is a UInt32.
        /// Values above int.MaxValue need no conversion at this point.
        /// </summary>
        public static string FirmwareUpdateDialog_RemainingBytes(uint remBytes)
            { return Keys_SR.GetString("FirmwareUpdateDialog_RemainingBytes", new object [] { remBytes }); }

        /// <summary>
        /// The newline text is a parameter rather than something produced here, so the caller
        /// decides what line break ends up in the message. The array order is sPkgVersion,
        /// sInstVersion, sNewLine.
        /// </summary>
        public static string FirmwareUpdateDialog_VersionMatch(string sPkgVersion, string sInstVersion, string sNewLine)
            { return Keys_SR.GetString("FirmwareUpdateDialog_VersionMatch", new object [] { sPkgVersion, sInstVersion, sNewLine }); }

        /// <summary>
        /// Takes the same three values in the same order as VersionMatch under a different key.
        /// Neither wrapper compares the two version strings; choosing match or mismatch happens
        /// before the call.
        /// </summary>
        public static string FirmwareUpdateDialog_VersionMisMatch(string sPkgVersion, string sInstVersion, string sNewLine)
            { return Keys_SR.GetString("FirmwareUpdateDialog_VersionMisMatch", new object [] { sPkgVersion, sInstVersion, sNewLine }); }

        /// <summary>
        /// sErrBoards is a single string, so any list of boards must be joined into one piece of
        /// text before the call; this method takes no collection.
        /// </summary>
        public static string FPGAProg_BoardsNeedFPkgFile(string sErrBoards)
            { return Keys_SR.GetString("FPGAProg_BoardsNeedFPkgFile", new object [] { sErrBoards }); }

        public static string FPGAProg_ErrorOccurred(string sError)
            { return Keys_SR.GetString("FPGAProg_ErrorOccurred", new object [] { sError }); }

        public static string FPGAProg_ProgrammingPlusBoardName(string sProgBoard)
            { return Keys_SR.GetString("FPGAProg_ProgrammingPlusBoardName", new object [] { sProgBoard }); }

        /// <summary>
        /// Both TimeSpan values are boxed as TimeSpan and are not turned into text here; t1 sits at
        /// index 0 and t2 at index 1.
        /// </summary>
        public static string GoAtTimeMessage(TimeSpan t1, TimeSpan t2)
            { return Keys_SR.GetString("GoAtTimeMessage", new object [] { t1, t2 }); }

        public static string GooseChannelExists(string s)
            { return Keys_SR.GetString("GooseChannelExists", new object [] { s }); }

        /// <summary>
        /// Two strings in declared order; GooseChannelPrompt("a", "b") builds {"a", "b"}. The
        /// related GooseChannelExists wrapper takes only one string.
        /// </summary>
        public static string GooseChannelPrompt(string s, string s2)
            { return Keys_SR.GetString("GooseChannelPrompt", new object [] { s, s2 }); }

        public static string HistorySum_Title(int I, string s, string s2)
            { return Keys_SR.GetString("HistorySum_Title", new object [] { I, s, s2 }); }

        public static string KeySetPnl_CpuID(string s)
            { return Keys_SR.GetString("KeySetPnl_CpuID", new object [] { s }); }

        /// <summary>
        /// requestedLength is placed ahead of allowedLength. No check here that one exceeds the
        /// other; the method only packages the two ints.
        /// </summary>
        public static string LogFormatError(int requestedLength, int allowedLength)
            { return Keys_SR.GetString("LogFormatError", new object [] { requestedLength, allowedLength }); }

        public static string MenuItemAddAtPin(int iPin)
            { return Keys_SR.GetString("MenuItemAddAtPin", new object [] { iPin }); }

        /// <summary>
        /// op and s are both strings and go in that order; swapping them would compile without
        /// complaint.
        /// </summary>
        public static string MenuItemAddFromSVSet(string op, string s)
            { return Keys_SR.GetString("MenuItemAddFromSVSet", new object [] { op, s }); }

        /// <summary>
        /// Plural and singular forms are separate methods with separate keys and different argument
        /// counts. Plural takes i, i2 and s; Singular takes i and s. Nothing here inspects a count
        /// to choose between them, so the caller must call the matching variant;
        /// MenuItemCombineGrow_Plural(2, 5, "x") yields {2, 5, "x"}.
        /// </summary>
        public static string MenuItemCombineGrow_Plural(int i, int i2, string s)
            { return Keys_SR.GetString("MenuItemCombineGrow_Plural", new object [] { i, i2, s }); }

        public static string MenuItemCombineGrow_Singular(int i, string s)
            { return Keys_SR.GetString("MenuItemCombineGrow_Singular", new object [] { i, s }); }

        /// <summary>
        /// The merge pair follows the same split as the grow pair but has no string: Plural passes
        /// {i, i2} and Singular passes {i}.
        /// </summary>
        public static string MenuItemCombineMerge_Plural(int i, int i2)
            { return Keys_SR.GetString("MenuItemCombineMerge_Plural", new object [] { i, i2 }); }

        public static string MenuItemCombineMerge_Singular(int i)
            { return Keys_SR.GetString("MenuItemCombineMerge_Singular", new object [] { i }); }

        public static string MenuItemRepositionFragment(string s)
            { return Keys_SR.GetString("MenuItemRepositionFragment", new object [] { s }); }

        /// <summary>
        /// The uncombine pair has the same shapes as the merge pair, two ints for Plural and one
        /// for Singular, under its own keys.
        /// </summary>
        public static string MenuItemUncombine_Plural(int i, int i2)
            { return Keys_SR.GetString("MenuItemUncombine_Plural", new object [] { i, i2 }); }

        public static string MenuItemUncombine_Singular(int i)
            { return Keys_SR.GetString("MenuItemUncombine_Singular", new object [] { i }); }

        public static string MenuNewDeviceClone(string s)
            { return Keys_SR.GetString("MenuNewDeviceClone", new object [] { s }); }

        public static string MissingSources(string s)
            { return Keys_SR.GetString("MissingSources", new object [] { s }); }

        /// <summary>
        /// Six MultiAddDlg wrappers each forward one string under distinct keys. Letter case in the
        /// literals differs between groups, for example Ip1vsIs1 here and Ip1VsIs1 among the
        /// DiffTime keys, and each literal is passed exactly as written.
        /// </summary>
        public static string MultiAddDlg_DiffChar_IbiasVsIdiff(string s)
            { return Keys_SR.GetString("MultiAddDlg_DiffChar_IbiasVsIdiff", new object [] { s }); }

        public static string MultiAddDlg_DiffChar_Ip1vsIs1(string s)
            { return Keys_SR.GetString("MultiAddDlg_DiffChar_Ip1vsIs1", new object [] { s }); }

        public static string MultiAddDlg_DiffChar_IpVsIs(string s)
            { return Keys_SR.GetString("MultiAddDlg_DiffChar_IpVsIs", new object [] { s }); }

        public static string MultiAddDlg_DiffTime_IbiasVsIdiff(string s)
            { return Keys_SR.GetString("MultiAddDlg_DiffTime_IbiasVsIdiff", new object [] { s }); }

        public static string MultiAddDlg_DiffTime_Ip1VsIs1(string s)
            { return Keys_SR.GetString("MultiAddDlg_DiffTime_Ip1VsIs1", new object [] { s }); }

        public static string MultiAddDlg_DiffTime_IpVsIs(string s)
            { return Keys_SR.GetString("MultiAddDlg_DiffTime_IpVsIs", new object [] { s }); }

        /// <summary>
        /// Most "new item" wrappers from here on take a single int as their only element; the
        /// exceptions are NewLabel and the Copy variants, which also take a string.
        /// </summary>
        public static string NamedWorksheets_NewWorksheetName(int i)
            { return Keys_SR.GetString("NamedWorksheets_NewWorksheetName", new object [] { i }); }

        public static string NewCategory(int i)
            { return Keys_SR.GetString("NewCategory", new object [] { i }); }

        public static string NewFault_wType(string s)
            { return Keys_SR.GetString("NewFault_wType", new object [] { s }); }

        /// <summary>
        /// The string leads and the int follows, so NewLabel("Pin", 4) yields {"Pin", 4}. This is
        /// the opposite of NewRelayCopy and NewStaBatteryCopy, where the int comes first.
        /// </summary>
        public static string NewLabel(string s, int i)
            { return Keys_SR.GetString("NewLabel", new object [] { s, i }); }

        public static string NewRelay(int i)
            { return Keys_SR.GetString("NewRelay", new object [] { i }); }

        /// <summary>
        /// The int comes first and the string second: NewRelayCopy(2, "A") yields {2, "A"}.
        /// NewStaBatteryCopy uses the same order.
        /// </summary>
        public static string NewRelayCopy(int i, string s)
            { return Keys_SR.GetString("NewRelayCopy", new object [] { i, s }); }

        public static string NewSignal(int i)
            { return Keys_SR.GetString("NewSignal", new object [] { i }); }

        public static string NewStaBattery(int i)
            { return Keys_SR.GetString("NewStaBattery", new object [] { i }); }

        public static string NewStaBatteryCopy(int i, string s)
            { return Keys_SR.GetString("NewStaBatteryCopy", new object [] { i, s }); }

        public static string NewSVSet(int i)
            { return Keys_SR.GetString("NewSVSet", new object [] { i }); }

        public static string NewTest(int i)
            { return Keys_SR.GetString("NewTest", new object [] { i }); }

        public static string NewTestBuilderPlan(int i)
            { return Keys_SR.GetString("NewTestBuilderPlan", new object [] { i }); }

        public static string NewTestPlan(int i)
            { return Keys_SR.GetString("NewTestPlan", new object [] { i }); }

        public static string OutputNameNotFound(string s)
            { return Keys_SR.GetString("OutputNameNotFound", new object [] { s }); }

        /// <summary>
        /// One int in, one element out. The key's spelling ends in "Zon" and is used exactly as
        /// written.
        /// </summary>
        public static string PlotPropMisc_Zon(int i)
            { return Keys_SR.GetString("PlotPropMisc_Zon", new object [] { i }); }

        public static string PMU_DeviceIDNotFound(int i)
            { return Keys_SR.GetString("PMU_DeviceIDNotFound", new object [] { i }); }

        public static string PMU_UnexpectedMessage(string s)
            { return Keys_SR.GetString("PMU_UnexpectedMessage", new object [] { s }); }

        public static string PointRange_Spec(string s)
            { return Keys_SR.GetString("PointRange_Spec", new object [] { s }); }

        public static string ProgressAutorunDelay(string s)
            { return Keys_SR.GetString("ProgressAutorunDelay", new object [] { s }); }

        /// <summary>
        /// iSample is an int, but icSamples is typed object, so any value, such as a boxed number
        /// or a string, can occupy index 1. The int is boxed here, while the object argument goes
        /// into the array as received.
        /// </summary>
        public static string ProgressRecording(int iSample, object icSamples)
            { return Keys_SR.GetString("ProgressRecording", new object [] { iSample, icSamples }); }

        public static string ProgressRunningScript(string s, string s2)
            { return Keys_SR.GetString("ProgressRunningScript", new object [] { s, s2 }); }

        /// <summary>
        /// Four ints in declared order: iWaveform, icWaveforms, icSample, icSamples.
        /// ProgressSendWaveformToInstrument(1, 3, 500, 2000) yields {1, 3, 500, 2000}. All four
        /// share one type, so the compiler cannot catch a transposed pair.
        /// </summary>
        public static string ProgressSendWaveformToInstrument(int iWaveform, int icWaveforms, int icSample, int icSamples)
            { return Keys_SR.GetString("ProgressSendWaveformToInstrument", new object [] { iWaveform, icWaveforms, icSample, icSamples }); }

        /// <summary>
        /// The error code is boxed as an int and passed as given, with no lookup or range check on
        /// its value here.
        /// </summary>
        public static string ProtocolError(int error)
            { return Keys_SR.GetString("ProtocolError", new object [] { error }); }

        public static string RecordingPnl_ChannelRange(string range)
            { return Keys_SR.GetString("RecordingPnl_ChannelRange", new object [] { range }); }

        public static string RelaySettings_Group(int i)
            { return Keys_SR.GetString("RelaySettings_Group", new object [] { i }); }

        /// <summary>
        /// sFile precedes sMsg, so the file name and the message text occupy indices 0 and 1.
        /// </summary>
        public static string RelaySettings_ImportFailed(string sFile, string sMsg)
            { return Keys_SR.GetString("RelaySettings_ImportFailed", new object [] { sFile, sMsg }); }

        public static string RemovingSources(string s, string s2)
            { return Keys_SR.GetString("RemovingSources", new object [] { s, s2 }); }

        public static string Report_DetailsRunsCount(int i)
            { return Keys_SR.GetString("Report_DetailsRunsCount", new object [] { i }); }

        /// <summary>
        /// Two ints and then a string: ResizeStateDlg_StateItem(1, 4, "x") yields {1, 4, "x"}.
        /// </summary>
        public static string ResizeStateDlg_StateItem(int i1, int i2, string s)
            { return Keys_SR.GetString("ResizeStateDlg_StateItem", new object [] { i1, i2, s }); }

        public static string RTO_Composite_TT(string s)
            { return Keys_SR.GetString("RTO_Composite_TT", new object [] { s }); }

        public static string RunImmediate_Script(string s1, string s2)
            { return Keys_SR.GetString("RunImmediate_Script", new object [] { s1, s2 }); }

        /// <summary>
        /// Here the string leads and the int follows, the reverse of the int-first wrappers nearby.
        /// </summary>
        public static string SatelliteReadyMessage(string s, int i)
            { return Keys_SR.GetString("SatelliteReadyMessage", new object [] { s, i }); }

        public static string SaveCharConfirmDialogMessage(object @string)
            { return Keys_SR.GetString("SaveCharConfirmDialogMessage", new object [] { @string }); }

        public static string Scripts_NewScriptName(int i)
            { return Keys_SR.GetString("Scripts_NewScriptName", new object [] { i }); }

        public static string SenseInput(int iNumber)
            { return Keys_SR.GetString("SenseInput", new object [] { iNumber }); }

        public static string SettingCompareDlg_CompareHeading(string s1, string s2)
            { return Keys_SR.GetString("SettingCompareDlg_CompareHeading", new object [] { s1, s2 }); }

        public static string SettingCompareDlg_GroupChanges(int i)
            { return Keys_SR.GetString("SettingCompareDlg_GroupChanges", new object [] { i }); }

        /// <summary>
        /// i1 and i2 are both ints and go in that order; the group-changes wrapper just above takes
        /// only one int.
        /// </summary>
        public static string SettingCompareDlg_NumGroupsChanged(int i1, int i2)
            { return Keys_SR.GetString("SettingCompareDlg_NumGroupsChanged", new object [] { i1, i2 }); }

        public static string Settings_NewSnapshotName(int i)
            { return Keys_SR.GetString("Settings_NewSnapshotName", new object [] { i }); }

        public static string SettingsAutoProgress_Running(int i)
            { return Keys_SR.GetString("SettingsAutoProgress_Running", new object [] { i }); }

        /// <summary>
        /// Three harmonic-summary wrappers sit together. The plain and singular forms each take one
        /// string, the plural form an int followed by a string. The caller picks one; none of them
        /// counts anything.
        /// </summary>
        public static string SigGen_HarmonicSummary(string s)
            { return Keys_SR.GetString("SigGen_HarmonicSummary", new object [] { s }); }

        /// <summary>
        /// SigGen_HarmonicSummaryPlural(3, "x") yields {3, "x"}, with the int boxed at index 0.
        /// </summary>
        public static string SigGen_HarmonicSummaryPlural(int i, string s)
            { return Keys_SR.GetString("SigGen_HarmonicSummaryPlural", new object [] { i, s }); }

        public static string SigGen_HarmonicSummarySingular(string s)
            { return Keys_SR.GetString("SigGen_HarmonicSummarySingular", new object [] { s }); }

        public static string SigGen_SignalSubtitle(int I, string s)
            { return Keys_SR.GetString("SigGen_SignalSubtitle", new object [] { I, s }); }

        public static string SignalsPlot_EditingOneSignal(string s)
            { return Keys_SR.GetString("SignalsPlot_EditingOneSignal", new object [] { s }); }

        /// <summary>
        /// Redo and undo are separate keys that take the same single string; the caller chooses the
        /// key, and this method does not alter the argument.
        /// </summary>
        public static string SignalsPlot_MenuRedo(string s)
            { return Keys_SR.GetString("SignalsPlot_MenuRedo", new object [] { s }); }

        public static string SignalsPlot_MenuUndo(string s)
            { return Keys_SR.GetString("SignalsPlot_MenuUndo", new object [] { s }); }

        public static string SourceNameNotFound(string s)
            { return Keys_SR.GetString("SourceNameNotFound", new object [] { s }); }

        /// <summary>
        /// Each SS1...Invalid wrapper takes one string named badString and forwards it as the sole
        /// element under its own key. A new field check therefore needs its own wrapper and key
        /// rather than reusing an existing one.
        /// </summary>
        public static string SS1AlternateFrequencyInvalid(string badString)
            { return Keys_SR.GetString("SS1AlternateFrequencyInvalid", new object [] { badString }); }

        public static string SS1AmplitudeInvalid(string badString)
            { return Keys_SR.GetString("SS1AmplitudeInvalid", new object [] { badString }); }

        public static string SS1BaseFrequencyInvalid(string badString)
            { return Keys_SR.GetString("SS1BaseFrequencyInvalid", new object [] { badString }); }

        public static string SS1BatteryVoltageInvalid(string badString)
            { return Keys_SR.GetString("SS1BatteryVoltageInvalid", new object [] { badString }); }

        public static string SS1HarmonicInvalid(string badString)
            { return Keys_SR.GetString("SS1HarmonicInvalid", new object [] { badString }); }

        public static string SS1LogicOutputCountInvalid(string badString)
            { return Keys_SR.GetString("SS1LogicOutputCountInvalid", new object [] { badString }); }

        public static string SS1LogicOutputValueInvalid(string badString)
            { return Keys_SR.GetString("SS1LogicOutputValueInvalid", new object [] { badString }); }

        public static string SS1LRmSecInvalid(string badString)
            { return Keys_SR.GetString("SS1LRmSecInvalid", new object [] { badString }); }

        public static string SS1PhaseInvalid(string badString)
            { return Keys_SR.GetString("SS1PhaseInvalid", new object [] { badString }); }

        public static string SS1ResultErrorInvalid(string badString)
            { return Keys_SR.GetString("SS1ResultErrorInvalid", new object [] { badString }); }

        public static string SS1SenseDelayInvalid(string badString)
            { return Keys_SR.GetString("SS1SenseDelayInvalid", new object [] { badString }); }

        public static string SS1SenseDurationInvalid(string badString)
            { return Keys_SR.GetString("SS1SenseDurationInvalid", new object [] { badString }); }

        public static string SS1SimulationCountInvalid(string badString)
            { return Keys_SR.GetString("SS1SimulationCountInvalid", new object [] { badString }); }

        public static string SS1SourceCountInvalid(string badString)
            { return Keys_SR.GetString("SS1SourceCountInvalid", new object [] { badString }); }

        public static string SS1SourceNameInvalid(string badString)
            { return Keys_SR.GetString("SS1SourceNameInvalid", new object [] { badString }); }

        public static string SS1StateCountInvalid(string badString)
            { return Keys_SR.GetString("SS1StateCountInvalid", new object [] { badString }); }

        public static string SS1StateDelayInvalid(string badString)
            { return Keys_SR.GetString("SS1StateDelayInvalid", new object [] { badString }); }

        public static string SS1StateDurationInvalid(string badString)
            { return Keys_SR.GetString("SS1StateDurationInvalid", new object [] { badString }); }

        public static string SS1StateNumberInvalid(string badString)
            { return Keys_SR.GetString("SS1StateNumberInvalid", new object [] { badString }); }

        public static string SS1SystemFrequencyInvalid(string badString)
            { return Keys_SR.GetString("SS1SystemFrequencyInvalid", new object [] { badString }); }

        public static string SS1TimerCountInvalid(string badString)
            { return Keys_SR.GetString("SS1TimerCountInvalid", new object [] { badString }); }

        public static string SS1TimerDelayInvalid(string badString)
            { return Keys_SR.GetString("SS1TimerDelayInvalid", new object [] { badString }); }

        public static string SS1TimerDurationInvalid(string badString)
            { return Keys_SR.GetString("SS1TimerDurationInvalid", new object [] { badString }); }

        public static string SS1TimerExpectedTimeInvalid(string badString)
            { return Keys_SR.GetString("SS1TimerExpectedTimeInvalid", new object [] { badString }); }

        /// <summary>
        /// Its key names no field between the timer prefix and the Invalid suffix, unlike its
        /// neighbours, and it forwards badString in the same way.
        /// </summary>
        public static string SS1TimerInvalid(string badString)
            { return Keys_SR.GetString("SS1TimerInvalid", new object [] { badString }); }

        public static string SS1TimerMinusToleranceInvalid(string badString)
            { return Keys_SR.GetString("SS1TimerMinusToleranceInvalid", new object [] { badString }); }

        public static string SS1TimerPlusToleranceInvalid(string badString)
            { return Keys_SR.GetString("SS1TimerPlusToleranceInvalid", new object [] { badString }); }

        public static string SS1VersionInvalid(string badString)
            { return Keys_SR.GetString("SS1VersionInvalid", new object [] { badString }); }

        /// <summary>
        /// The SS2 wrappers parallel the SS1 set but not one-to-one. SS2 adds ActualValue,
        /// ColorValue, Logic1DrawState, Logic2DrawState, SourceFrequency, TimerStateNumber,
        /// TimerTolerance and TimerUnitIndex. It lacks SS1's LogicOutputCount, LogicOutputValue,
        /// ResultError, SourceName, TimerDelay, TimerDuration and bare Timer keys, so swapping the
        /// prefix at a call site does not always find a matching method.
        /// </summary>
        public static string SS2ActualValueInvalid(string badString)
            { return Keys_SR.GetString("SS2ActualValueInvalid", new object [] { badString }); }

        public static string SS2AlternateFrequencyInvalid(string badString)
            { return Keys_SR.GetString("SS2AlternateFrequencyInvalid", new object [] { badString }); }

        public static string SS2AmplitudeInvalid(string badString)
            { return Keys_SR.GetString("SS2AmplitudeInvalid", new object [] { badString }); }

        public static string SS2BaseFrequencyInvalid(string badString)
            { return Keys_SR.GetString("SS2BaseFrequencyInvalid", new object [] { badString }); }

        public static string SS2BatteryVoltageInvalid(string badString)
            { return Keys_SR.GetString("SS2BatteryVoltageInvalid", new object [] { badString }); }

        public static string SS2ColorValueInvalid(string badString)
            { return Keys_SR.GetString("SS2ColorValueInvalid", new object [] { badString }); }

        public static string SS2HarmonicInvalid(string badString)
            { return Keys_SR.GetString("SS2HarmonicInvalid", new object [] { badString }); }

        /// <summary>
        /// The two DrawState wrappers differ only by the digit in their keys; each forwards
        /// badString alone.
        /// </summary>
        public static string SS2Logic1DrawStateInvalid(string badString)
            { return Keys_SR.GetString("SS2Logic1DrawStateInvalid", new object [] { badString }); }

        public static string SS2Logic2DrawStateInvalid(string badString)
            { return Keys_SR.GetString("SS2Logic2DrawStateInvalid", new object [] { badString }); }

        public static string SS2LRmSecInvalid(string badString)
            { return Keys_SR.GetString("SS2LRmSecInvalid", new object [] { badString }); }

        public static string SS2PhaseInvalid(string badString)
            { return Keys_SR.GetString("SS2PhaseInvalid", new object [] { badString }); }

        public static string SS2SenseDelayInvalid(string badString)
            { return Keys_SR.GetString("SS2SenseDelayInvalid", new object [] { badString }); }

        public static string SS2SenseDurationInvalid(string badString)
            { return Keys_SR.GetString("SS2SenseDurationInvalid", new object [] { badString }); }

        public static string SS2SimulationCountInvalid(string badString)
            { return Keys_SR.GetString("SS2SimulationCountInvalid", new object [] { badString }); }

        public static string SS2SourceCountInvalid(string badString)
            { return Keys_SR.GetString("SS2SourceCountInvalid", new object [] { badString }); }

        public static string SS2SourceFrequencyInvalid(string badString)
            { return Keys_SR.GetString("SS2SourceFrequencyInvalid", new object [] { badString }); }

        public static string SS2StateCountInvalid(string badString)
            { return Keys_SR.GetString("SS2StateCountInvalid", new object [] { badString }); }

        public static string SS2StateDelayInvalid(string badString)
            { return Keys_SR.GetString("SS2StateDelayInvalid", new object [] { badString }); }

        public static string SS2StateDurationInvalid(string badString)
            { return Keys_SR.GetString("SS2StateDurationInvalid", new object [] { badString }); }

        public static string SS2StateNumberInvalid(string badString)
            { return Keys_SR.GetString("SS2StateNumberInvalid", new object [] { badString }); }

        public static string SS2SystemFrequencyInvalid(string badString)
            { return Keys_SR.GetString("SS2SystemFrequencyInvalid", new object [] { badString }); }

        public static string SS2TimerCountInvalid(string badString)
            { return Keys_SR.GetString("SS2TimerCountInvalid", new object [] { badString }); }

        public static string SS2TimerExpectedTimeInvalid(string badString)
            { return Keys_SR.GetString("SS2TimerExpectedTimeInvalid", new object [] { badString }); }

        public static string SS2TimerMinusToleranceInvalid(string badString)
            { return Keys_SR.GetString("SS2TimerMinusToleranceInvalid", new object [] { badString }); }

        public static string SS2TimerPlusToleranceInvalid(string badString)
            { return Keys_SR.GetString("SS2TimerPlusToleranceInvalid", new object [] { badString }); }

        public static string SS2TimerStateNumberInvalid(string badString)
            { return Keys_SR.GetString("SS2TimerStateNumberInvalid", new object [] { badString }); }

        public static string SS2TimerToleranceInvalid(string badString)
            { return Keys_SR.GetString("SS2TimerToleranceInvalid", new object [] { badString }); }

        public static string SS2TimerUnitIndexInvalid(string badString)
            { return Keys_SR.GetString("SS2TimerUnitIndexInvalid", new object [] { badString }); }

        public static string SS2VersionInvalid(string badString)
            { return Keys_SR.GetString("SS2VersionInvalid", new object [] { badString }); }

        /// <summary>
        /// Two ints in declared order, i then i2: StateBoundary(2, 3) yields {2, 3}.
        /// </summary>
        public static string StateBoundary(int i, int i2)
            { return Keys_SR.GetString("StateBoundary", new object [] { i, i2 }); }

        public static string StateN(int i)
            { return Keys_SR.GetString("StateN", new object [] { i }); }

        /// <summary>
        /// Same shape as StateBoundary under a different key: StateNofM(2, 5) builds {2, 5}, and
        /// the method does not relate the two values to each other.
        /// </summary>
        public static string StateNofM(int i, int i2)
            { return Keys_SR.GetString("StateNofM", new object [] { i, i2 }); }

        public static string StateTransitionDelay(int i)
            { return Keys_SR.GetString("StateTransitionDelay", new object [] { i }); }

        public static string StateUsage_StartAperiodic(string signal)
            { return Keys_SR.GetString("StateUsage_StartAperiodic", new object [] { signal }); }

        public static string SwingPnl_PSMTitleState(int I, string s)
            { return Keys_SR.GetString("SwingPnl_PSMTitleState", new object [] { I, s }); }

        public static string TestPointGrid_ResultOf(string s)
            { return Keys_SR.GetString("TestPointGrid_ResultOf", new object [] { s }); }

        public static string TestPointProgress_Point(int i)
            { return Keys_SR.GetString("TestPointProgress_Point", new object [] { i }); }

        /// <summary>
        /// Combines the shapes of its neighbours: the Point variant takes only the int, the State
        /// variant only the string, and this one both, int first.
        /// </summary>
        public static string TestPointProgress_PointAndState(int i, string s)
            { return Keys_SR.GetString("TestPointProgress_PointAndState", new object [] { i, s }); }

        public static string TestPointProgress_State(string s)
            { return Keys_SR.GetString("TestPointProgress_State", new object [] { s }); }

        public static string TestPointsGrid_Footnote_TT(string s, string s2)
            { return Keys_SR.GetString("TestPointsGrid_Footnote_TT", new object [] { s, s2 }); }

        /// <summary>
        /// Both values are boxed as double and not rounded or formatted here:
        /// TestPointsGrid_MinMax(0.5, 1.25) builds {0.5, 1.25}.
        /// </summary>
        public static string TestPointsGrid_MinMax(double d, double d2)
            { return Keys_SR.GetString("TestPointsGrid_MinMax", new object [] { d, d2 }); }

        public static string TestPointsGrid_ResultsOf(string s)
            { return Keys_SR.GetString("TestPointsGrid_ResultsOf", new object [] { s }); }

        /// <summary>
        /// Each _NL variant takes the same single string as its plain counterpart and differs only
        /// in the key passed.
        /// </summary>
        public static string TestPointsGrid_ResultsOf_NL(string s)
            { return Keys_SR.GetString("TestPointsGrid_ResultsOf_NL", new object [] { s }); }

        public static string TestPointsGrid_ShortResultsOf(string s)
            { return Keys_SR.GetString("TestPointsGrid_ShortResultsOf", new object [] { s }); }

        public static string TestPointsGrid_ShortResultsOf_NL(string s)
            { return Keys_SR.GetString("TestPointsGrid_ShortResultsOf_NL", new object [] { s }); }

        public static string TestProgress_Exception(string s1)
            { return Keys_SR.GetString("TestProgress_Exception", new object [] { s1 }); }

        public static string TestProgress_SourceError(string s)
            { return Keys_SR.GetString("TestProgress_SourceError", new object [] { s }); }

        public static string TestProgress_SystemError(string s1)
            { return Keys_SR.GetString("TestProgress_SystemError", new object [] { s1 }); }

        public static string TestProgress_ValidationReport(string s1)
            { return Keys_SR.GetString("TestProgress_ValidationReport", new object [] { s1 }); }

        public static string Timers_ResultsOfTitle(string s)
            { return Keys_SR.GetString("Timers_ResultsOfTitle", new object [] { s }); }

        /// <summary>
        /// Start and stop wrappers each take one int under separate keys; the caller picks the key
        /// and passes the same kind of value to either.
        /// </summary>
        public static string Timers_StartEventFor(int i)
            { return Keys_SR.GetString("Timers_StartEventFor", new object [] { i }); }

        public static string Timers_StopEventFor(int i)
            { return Keys_SR.GetString("Timers_StopEventFor", new object [] { i }); }

        public static string TransducerPlot_InputTitle(string s)
            { return Keys_SR.GetString("TransducerPlot_InputTitle", new object [] { s }); }

        public static string TransducerPlot_OutputTitle(string s)
            { return Keys_SR.GetString("TransducerPlot_OutputTitle", new object [] { s }); }

        public static string TransientResponseError(string error)
            { return Keys_SR.GetString("TransientResponseError", new object [] { error }); }

        public static string UnableToLaunchExternalProgram(string s)
            { return Keys_SR.GetString("UnableToLaunchExternalProgram", new object [] { s }); }

        public static string Units_PerSec(string sUnits)
            { return Keys_SR.GetString("Units_PerSec", new object [] { sUnits }); }

        /// <summary>
        /// s1 and s2 keep their declared order in the array; the title wrapper does not join or
        /// trim them.
        /// </summary>
        public static string UsageDialogTitle(string s1, string s2)
            { return Keys_SR.GetString("UsageDialogTitle", new object [] { s1, s2 }); }

        public static string Validation_MissingTimerStart(string timer)
            { return Keys_SR.GetString("Validation_MissingTimerStart", new object [] { timer }); }

        public static string Validation_MissingTimerStop(string timer)
            { return Keys_SR.GetString("Validation_MissingTimerStop", new object [] { timer }); }

        public static string Validation_ZeroDurationState(string state)
            { return Keys_SR.GetString("Validation_ZeroDurationState", new object [] { state }); }

        /// <summary>
        /// sChannelID is placed ahead of sDefaultTrigger; both are strings, so their order is not
        /// checked by the compiler.
        /// </summary>
        public static string Warn_SourceTrigger(string sChannelID, string sDefaultTrigger)
            { return Keys_SR.GetString("Warn_SourceTrigger", new object [] { sChannelID, sDefaultTrigger }); }

        /// <summary>
        /// Has the same three-string shape as FileBrowserRelay_TT but its own key, so the two
        /// tooltips can be built from identical arguments.
        /// </summary>
        public static string WebBrowserRelay_TT(string s1, string s2, string s3)
            { return Keys_SR.GetString("WebBrowserRelay_TT", new object [] { s1, s2, s3 }); }

        /// <summary>
        /// Three strings in declared order, s1, s2, s3, filling indices 0 to 2.
        /// </summary>
        public static string WiredInputs_RenameWarning(string s1, string s2, string s3)
            { return Keys_SR.GetString("WiredInputs_RenameWarning", new object [] { s1, s2, s3 }); }

        public static string WiredInputs_WarningNoRecording(string s)
            { return Keys_SR.GetString("WiredInputs_WarningNoRecording", new object [] { s }); }

        public static string WiredInputs_WarningNoTrigger(string s)
            { return Keys_SR.GetString("WiredInputs_WarningNoTrigger", new object [] { s }); }

        public static string WiredInputs_WarningType(string s)
            { return Keys_SR.GetString("WiredInputs_WarningType", new object [] { s }); }

        /// <summary>
        /// The three WiredInputUsage wrappers each take one string, named timer, state and
        /// recording, and pass it as the only element.
        /// </summary>
        public static string WiredInputUsage_StopEventFor(string timer)
            { return Keys_SR.GetString("WiredInputUsage_StopEventFor", new object [] { timer }); }

        public static string WiredInputUsage_TransitionFrom(string state)
            { return Keys_SR.GetString("WiredInputUsage_TransitionFrom", new object [] { state }); }

        public static string WiredInputUsage_TriggerFor(string recording)
            { return Keys_SR.GetString("WiredInputUsage_TriggerFor", new object [] { recording }); }

        public static string Wiz_TimeFunctionName(int i)
            { return Keys_SR.GetString("Wiz_TimeFunctionName", new object [] { i }); }

        /// <summary>
        /// The radius, centre and both angles arrive as strings, so number formatting happens
        /// before the call. The array order is sRadius, sCenter, sAngle1, sAngle2.
        /// </summary>
        public static string ZoneArc_Description(string sRadius, string sCenter, string sAngle1, string sAngle2)
            { return Keys_SR.GetString("ZoneArc_Description", new object [] { sRadius, sCenter, sAngle1, sAngle2 }); }

        /// <summary>
        /// sLine precedes sAngle, and both arrive as preformatted strings, as with
        /// ZoneArc_Description.
        /// </summary>
        public static string ZoneLine_Description(string sLine, string sAngle)
            { return Keys_SR.GetString("ZoneLine_Description", new object [] { sLine, sAngle }); }

        /// <summary>
        /// Zone and ZoneEnabled take the same single int under different keys.
        /// </summary>
        public static string ZoneParam_Zone(int i)
            { return Keys_SR.GetString("ZoneParam_Zone", new object [] { i }); }

        public static string ZoneParam_ZoneEnabled(int i)
            { return Keys_SR.GetString("ZoneParam_ZoneEnabled", new object [] { i }); }

        /// <summary>
        /// From here to the Comtrade wrappers, parameters are typed object and named o followed by
        /// a digit equal to their array index, o0 at 0 and o1 at 1. Any value is accepted; a
        /// value-type argument is boxed at the call site and goes into the array as received.
        /// </summary>
        public static string Action_DeltaValue(object o0, object o1)
            { return Keys_SR.GetString("Action_DeltaValue", new object [] { o0, o1 }); }

        public static string Action_DeltaValuePlusMinus(object o0)
            { return Keys_SR.GetString("Action_DeltaValuePlusMinus", new object [] { o0 }); }

        public static string Action_InitialValue(object o0)
            { return Keys_SR.GetString("Action_InitialValue", new object [] { o0 }); }

        public static string Action_LimitValue(object o0)
            { return Keys_SR.GetString("Action_LimitValue", new object [] { o0 }); }

        public static string Action_MaxInitialTime(object o0)
            { return Keys_SR.GetString("Action_MaxInitialTime", new object [] { o0 }); }

        public static string Action_OffsetValue(object o0)
            { return Keys_SR.GetString("Action_OffsetValue", new object [] { o0 }); }

        public static string Action_RampRate(object o0)
            { return Keys_SR.GetString("Action_RampRate", new object [] { o0 }); }

        public static string Action_RampStart(object o0)
            { return Keys_SR.GetString("Action_RampStart", new object [] { o0 }); }

        public static string Action_TestValue(object o0)
            { return Keys_SR.GetString("Action_TestValue", new object [] { o0 }); }

        public static string Action_TimerStartValue(object o0)
            { return Keys_SR.GetString("Action_TimerStartValue", new object [] { o0 }); }

        /// <summary>
        /// Three object values fill indices 0 to 2 in declared order. AdvEdit_InsertAt, just below,
        /// has the same shape under a different key.
        /// </summary>
        public static string AdvEdit_Description(object o0, object o1, object o2)
            { return Keys_SR.GetString("AdvEdit_Description", new object [] { o0, o1, o2 }); }

        public static string AdvEdit_InsertAt(object o0, object o1, object o2)
            { return Keys_SR.GetString("AdvEdit_InsertAt", new object [] { o0, o1, o2 }); }

        public static string Battery_Validation(object o0, object o1)
            { return Keys_SR.GetString("Battery_Validation", new object [] { o0, o1 }); }

        public static string CPTest_TimerN(object o0)
            { return Keys_SR.GetString("CPTest_TimerN", new object [] { o0 }); }

        public static string CPTest_TriggerN(object o0)
            { return Keys_SR.GetString("CPTest_TriggerN", new object [] { o0 }); }

        /// <summary>
        /// CPTest_TriggerNPlusLabel(1, "x") yields {1, "x"}, extending the single-value TriggerN
        /// wrapper above with a second element.
        /// </summary>
        public static string CPTest_TriggerNPlusLabel(object o0, object o1)
            { return Keys_SR.GetString("CPTest_TriggerNPlusLabel", new object [] { o0, o1 }); }

        public static string Cal_NotValidCalibrationResultsFile(object o0)
            { return Keys_SR.GetString("Cal_NotValidCalibrationResultsFile", new object [] { o0 }); }

        /// <summary>
        /// Two objects, o0 then o1. Nothing here compares them or checks that either is non-null.
        /// </summary>
        public static string Cal_PageNo(object o0, object o1)
            { return Keys_SR.GetString("Cal_PageNo", new object [] { o0, o1 }); }

        public static string Cal_Procedure(object o0)
            { return Keys_SR.GetString("Cal_Procedure", new object [] { o0 }); }

        public static string Cal_Warning_Lines(object o0)
            { return Keys_SR.GetString("Cal_Warning_Lines", new object [] { o0 }); }

        public static string Cal_WizardDialog_FileInvalid(object o0)
            { return Keys_SR.GetString("Cal_WizardDialog_FileInvalid", new object [] { o0 }); }

        public static string Cal_WizardDialog_Instrument(object o0)
            { return Keys_SR.GetString("Cal_WizardDialog_Instrument", new object [] { o0 }); }

        public static string CharacteristicBinNoFound(object o0)
            { return Keys_SR.GetString("CharacteristicBinNoFound", new object [] { o0 }); }

        public static string CharacteristicPrevNoFound(object o0)
            { return Keys_SR.GetString("CharacteristicPrevNoFound", new object [] { o0 }); }

        public static string ConflictingUsage(object o0)
            { return Keys_SR.GetString("ConflictingUsage", new object [] { o0 }); }

        public static string DEReport_Tol(object o0)
            { return Keys_SR.GetString("DEReport_Tol", new object [] { o0 }); }

        public static string DigitalTransducer_Progress(object o0, object o1, object o2)
            { return Keys_SR.GetString("DigitalTransducer_Progress", new object [] { o0, o1, o2 }); }

        public static string DirPtsPlot_FltLabel(object o0)
            { return Keys_SR.GetString("DirPtsPlot_FltLabel", new object [] { o0 }); }

        public static string Disp_ComtradeFileExistsReplace(object o0)
            { return Keys_SR.GetString("Disp_ComtradeFileExistsReplace", new object [] { o0 }); }

        public static string ESampling(object o0)
            { return Keys_SR.GetString("ESampling", new object [] { o0 }); }

        public static string EditHarmonics_THD(object o0)
            { return Keys_SR.GetString("EditHarmonics_THD", new object [] { o0 }); }

        public static string ErrorNumber(object o0)
            { return Keys_SR.GetString("ErrorNumber", new object [] { o0 }); }

        /// <summary>
        /// Three objects in order o0, o1, o2; the method builds no error detail of its own beyond
        /// the array.
        /// </summary>
        public static string ExcelImportErrorDetail(object o0, object o1, object o2)
            { return Keys_SR.GetString("ExcelImportErrorDetail", new object [] { o0, o1, o2 }); }

        public static string F6InstrPanel_QuestionFirmware(object o0)
            { return Keys_SR.GetString("F6InstrPanel_QuestionFirmware", new object [] { o0 }); }

        /// <summary>
        /// Two objects, o0 then o1, under a key distinct from the single-value QuestionFirmware
        /// wrapper just above.
        /// </summary>
        public static string F6InstrPanel_WrongFirmware(object o0, object o1)
            { return Keys_SR.GetString("F6InstrPanel_WrongFirmware", new object [] { o0, o1 }); }

        public static string F6ToolsPanel_EmbeddedUploadProgress(object o0, object o1)
            { return Keys_SR.GetString("F6ToolsPanel_EmbeddedUploadProgress", new object [] { o0, o1 }); }

        public static string FInstrument6000SourceError(object o0)
            { return Keys_SR.GetString("FInstrument6000SourceError", new object [] { o0 }); }

        public static string FileBrowser_Restricted_TT(object o0)
            { return Keys_SR.GetString("FileBrowser_Restricted_TT", new object [] { o0 }); }

        public static string InstrumentWarning_Mismatch(object o0, object o1)
            { return Keys_SR.GetString("InstrumentWarning_Mismatch", new object [] { o0, o1 }); }

        public static string InstrumentWarning_UnknownInstrumentType(object o0)
            { return Keys_SR.GetString("InstrumentWarning_UnknownInstrumentType", new object [] { o0 }); }

        /// <summary>
        /// The Comtrade wrappers return to named, typed parameters. This one forwards the one
        /// string it receives.
        /// </summary>
        public static string Comtrade_DigitalChannelInfo(string sCircuitComponent)
            { return Keys_SR.GetString("Comtrade_DigitalChannelInfo", new object [] { sCircuitComponent }); }

        /// <summary>
        /// One string followed by three doubles: Comtrade_AnalogChannelInfo("IA", 0.5, 0.0, 0.1)
        /// yields {"IA", 0.5, 0.0, 0.1}, each double boxed without rounding.
        /// </summary>
        public static string Comtrade_AnalogChannelInfo(string sCircuitComponent, double dScale, double dOffset, double dSkew)
            { return Keys_SR.GetString("Comtrade_AnalogChannelInfo", new object [] { sCircuitComponent, dScale, dOffset, dSkew }); }

        /// <summary>
        /// Three doubles and then the int iSample. Comtrade_AnalogChannelMin below uses the
        /// identical order, so the same arguments fit either key.
        /// </summary>
        public static string Comtrade_AnalogChannelMax(double dPrimary, double dSecondary, double dTest, int iSample)
            { return Keys_SR.GetString("Comtrade_AnalogChannelMax", new object [] { dPrimary, dSecondary, dTest, iSample }); }

        public static string Comtrade_AnalogChannelMin(double dPrimary, double dSecondary, double dTest, int iSample)
            { return Keys_SR.GetString("Comtrade_AnalogChannelMin", new object [] { dPrimary, dSecondary, dTest, iSample }); }

        public static string ComtradeFileDetails_Station(string sStation, string sDevice)
            { return Keys_SR.GetString("ComtradeFileDetails_Station", new object [] { sStation, sDevice }); }

        /// <summary>
        /// The int iVersion is boxed at index 0 and the double dFrequency at index 1.
        /// </summary>
        public static string ComtradeFileDetails_Version(int iVersion, double dFrequency)
            { return Keys_SR.GetString("ComtradeFileDetails_Version", new object [] { iVersion, dFrequency }); }

        public static string ComtradeFileDetails_FirstSample(string sTime)
            { return Keys_SR.GetString("ComtradeFileDetails_FirstSample", new object [] { sTime }); }

        public static string ComtradeFileDetails_Trigger(string sTime)
            { return Keys_SR.GetString("ComtradeFileDetails_Trigger", new object [] { sTime }); }

        /// <summary>
        /// The count is an int and the duration a double; ComtradeFileDetails_Samples(2000, 0.5)
        /// builds {2000, 0.5}.
        /// </summary>
        public static string ComtradeFileDetails_Samples(int icSamples, double dDuration)
            { return Keys_SR.GetString("ComtradeFileDetails_Samples", new object [] { icSamples, dDuration }); }

        /// <summary>
        /// Reverses the previous wrapper's type order, with the double dRate first and the int
        /// ixEndSample second, so ComtradeFileDetails_Rate(4000.0, 1999) yields {4000.0, 1999}.
        /// </summary>
        public static string ComtradeFileDetails_Rate(double dRate, int ixEndSample)
            { return Keys_SR.GetString("ComtradeFileDetails_Rate", new object [] { dRate, ixEndSample }); }
    }
}
