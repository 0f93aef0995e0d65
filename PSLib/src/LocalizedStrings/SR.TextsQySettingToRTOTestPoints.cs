namespace Obsaro.PSLib.LocalizedStrings
{
	/// <summary>
	/// This class provides access to the strings that are used in the PSLib application
	/// </summary>
	public partial class SR
	{
		/// <summary>
		/// Query settings dialog control label
		/// </summary>
		public static string QySetting_Label
        {
            // Every getter in this class calls Keys_SR.GetString on each access. Callers holding
            // the returned string keep the old language text until they read the property again.
            get { return Keys_SR.GetString("QySetting_Label"); }
        }

		/// <summary>
		/// Query settings dialog title
		/// </summary>
		public static string QySetting_Title
        {
            get { return Keys_SR.GetString("QySetting_Title"); }
        }

		/// <summary>
		/// PreTrigger time: 
		/// </summary>
		public static string Recording_PreTrigger
        {
            get { return Keys_SR.GetString("Recording_PreTrigger"); }
        }

		/// <summary>
		/// {1} Total Rec. Time: {0:N3}
		/// </summary>
		public static string Recording_RecdTime
        {
            // The returned text is a format pattern: {0} takes a number shown with three decimals
            // and group separators, and {1} takes a leading value. Callers must pass both
            // arguments to string.Format. If a translation drops either placeholder, that value
            // silently disappears. If a translation adds a {2}, string.Format throws
            // FormatException.
            get { return Keys_SR.GetString("Recording_RecdTime"); }
        }

		/// <summary>
		/// Recording Enabled
		/// </summary>
		public static string Recording_Record_Enabled
        {
            get { return Keys_SR.GetString("Recording_Record_Enabled"); }
        }

		/// <summary>
		/// Sample Rate: 
		/// </summary>
		public static string Recording_Sample_Rate
        {
            get { return Keys_SR.GetString("Recording_Sample_Rate"); }
        }

		/// <summary>
		/// Sampling
		/// </summary>
		public static string Recording_Sampling
        {
            get { return Keys_SR.GetString("Recording_Sampling"); }
        }

		/// <summary>
		/// Recording Setup
		/// </summary>
		public static string Recording_Setup
        {
            get { return Keys_SR.GetString("Recording_Setup"); }
        }

		/// <summary>
		/// Trigger Source:
		/// </summary>
		public static string Recording_Trigger_Source
        {
            get { return Keys_SR.GetString("Recording_Trigger_Source"); }
        }

		/// <summary>
		/// Triggering
		/// </summary>
		public static string Recording_Triggering
        {
            get { return Keys_SR.GetString("Recording_Triggering"); }
        }

		/// <summary>
		/// Abs
		/// </summary>
		public static string RecordingPnl_AbsThreshold
        {
            get { return Keys_SR.GetString("RecordingPnl_AbsThreshold"); }
        }

		/// <summary>
		/// Thresholds
		/// </summary>
		public static string RecordingPnl_Threshold
        {
            get { return Keys_SR.GetString("RecordingPnl_Threshold"); }
        }

		/// <summary>
		/// Transition
		/// </summary>
		public static string RecordingPnl_Transition
        {
            get { return Keys_SR.GetString("RecordingPnl_Transition"); }
        }

		/// <summary>
		/// Errors
		/// </summary>
		public static string RefDlg_Errors
        {
            get { return Keys_SR.GetString("RefDlg_Errors"); }
        }

		/// <summary>
		/// Type the full path to the file
		/// </summary>
		public static string RefDlg_File_TT
        {
            get { return Keys_SR.GetString("RefDlg_File_TT"); }
        }

		/// <summary>
		/// Select a DLL to reference
		/// </summary>
		public static string RefDlg_fn
        {
            get { return Keys_SR.GetString("RefDlg_fn"); }
        }

		/// <summary>
		/// Move the selected item file to the global Application Cache
		/// </summary>
		public static string RefDlg_Gac_TT
        {
            get { return Keys_SR.GetString("RefDlg_Gac_TT"); }
        }

		/// <summary>
		/// Paste the contents of the Clipboard as text into the File text box
		/// </summary>
		public static string RefDlg_Paste_TT
        {
            get { return Keys_SR.GetString("RefDlg_Paste_TT"); }
        }

		/// <summary>
		/// Select .NET Reference
		/// </summary>
		public static string RefDlg_Title
        {
            get { return Keys_SR.GetString("RefDlg_Title"); }
        }

		/// <summary>
		/// Select .NET 4.0 Reference using Package Manager Console
		/// </summary>
		public static string RefGacDlg_Title
        {
            get { return Keys_SR.GetString("RefGacDlg_Title"); }
        }

		/// <summary>
		/// Add a copy of the this protection schemem to the same Test Run
		/// </summary>
		public static string RelaySettings_AddCopy_TT
        {
            get { return Keys_SR.GetString("RelaySettings_AddCopy_TT"); }
        }

		/// <summary>
		/// Save &amp; Compare
		/// </summary>
		public static string RelaySettings_BtnCompare
        {
            // The ampersand appears escaped in the summary. In the resource value it is a plain
            // ampersand, and Windows Forms treats it as a mnemonic marker when this text is set on
            // a button or label.
            get { return Keys_SR.GetString("RelaySettings_BtnCompare"); }
        }

		/// <summary>
		/// Compare Current Settings
		/// </summary>
		public static string RelaySettings_BtnCompareCurrent
        {
            get { return Keys_SR.GetString("RelaySettings_BtnCompareCurrent"); }
        }

		/// <summary>
		/// Compare Snapshots
		/// </summary>
		public static string RelaySettings_BtnCompareSnaps
        {
            get { return Keys_SR.GetString("RelaySettings_BtnCompareSnaps"); }
        }

		/// <summary>
		/// Clear Include for All
		/// </summary>
		public static string RelaySettings_ClearAll
        {
            get { return Keys_SR.GetString("RelaySettings_ClearAll"); }
        }

		/// <summary>
		/// Comments
		/// </summary>
		public static string RelaySettings_Comments
        {
            get { return Keys_SR.GetString("RelaySettings_Comments"); }
        }

		/// <summary>
		/// Confirm Transducer Mode
		/// </summary>
		public static string RelaySettings_Confirm
        {
            get { return Keys_SR.GetString("RelaySettings_Confirm"); }
        }

		/// <summary>
		/// Created
		/// </summary>
		public static string RelaySettings_Created
        {
            get { return Keys_SR.GetString("RelaySettings_Created"); }
        }

		/// <summary>
		/// DB Defaults
		/// </summary>
		public static string RelaySettings_Defaults
        {
            get { return Keys_SR.GetString("RelaySettings_Defaults"); }
        }

		/// <summary>
		/// Device
		/// </summary>
		public static string RelaySettings_Device
        {
            get { return Keys_SR.GetString("RelaySettings_Device"); }
        }

		/// <summary>
		/// Find
		/// </summary>
		public static string RelaySettings_Find
        {
            get { return Keys_SR.GetString("RelaySettings_Find"); }
        }

		/// <summary>
		/// Global Settings
		/// </summary>
		public static string RelaySettings_GlobalSettings
        {
            get { return Keys_SR.GetString("RelaySettings_GlobalSettings"); }
        }

		/// <summary>
		/// Insert After
		/// </summary>
		public static string RelaySettings_InsertAfter
        {
            get { return Keys_SR.GetString("RelaySettings_InsertAfter"); }
        }

		/// <summary>
		/// Insert Before
		/// </summary>
		public static string RelaySettings_InsertBefore
        {
            get { return Keys_SR.GetString("RelaySettings_InsertBefore"); }
        }

		/// <summary>
		/// Insert Item
		/// </summary>
		public static string RelaySettings_InsertItem
        {
            get { return Keys_SR.GetString("RelaySettings_InsertItem"); }
        }

		/// <summary>
		/// Name
		/// </summary>
		public static string RelaySettings_Name
        {
            get { return Keys_SR.GetString("RelaySettings_Name"); }
        }

		/// <summary>
		/// Operator
		/// </summary>
		public static string RelaySettings_Operator
        {
            get { return Keys_SR.GetString("RelaySettings_Operator"); }
        }

		/// <summary>
		/// Paste
		/// </summary>
		public static string RelaySettings_Paste
        {
            get { return Keys_SR.GetString("RelaySettings_Paste"); }
        }

		/// <summary>
		/// Prot. History
		/// </summary>
		public static string RelaySettings_ProtHistory
        {
            get { return Keys_SR.GetString("RelaySettings_ProtHistory"); }
        }

		/// <summary>
		/// Protection Settings
		/// </summary>
		public static string RelaySettings_ProtSettings
        {
            get { return Keys_SR.GetString("RelaySettings_ProtSettings"); }
        }

		/// <summary>
		/// Read
		/// </summary>
		public static string RelaySettings_Read
        {
            get { return Keys_SR.GetString("RelaySettings_Read"); }
        }

		/// <summary>
		/// Text
		/// </summary>
		public static string RelaySettings_Text
        {
            get { return Keys_SR.GetString("RelaySettings_Text"); }
        }

		/// <summary>
		/// Edit Contents
		/// </summary>
		public static string RelaySettings_TextGlobal
        {
            get { return Keys_SR.GetString("RelaySettings_TextGlobal"); }
        }

		/// <summary>
		/// Type
		/// </summary>
		public static string RelaySettings_Type
        {
            get { return Keys_SR.GetString("RelaySettings_Type"); }
        }

		/// <summary>
		/// Value
		/// </summary>
		public static string RelaySettings_Value
        {
            get { return Keys_SR.GetString("RelaySettings_Value"); }
        }

		/// <summary>
		/// Vendor
		/// </summary>
		public static string RelaySettings_Vendor
        {
            get { return Keys_SR.GetString("RelaySettings_Vendor"); }
        }

		/// <summary>
		/// Write
		/// </summary>
		public static string RelaySettings_Write
        {
            get { return Keys_SR.GetString("RelaySettings_Write"); }
        }

		/// <summary>
		/// XRIO
		/// </summary>
		public static string RelaySettings_XRIO
        {
            get { return Keys_SR.GetString("RelaySettings_XRIO"); }
        }

		/// <summary>
		/// Removing Selected Sources
		/// </summary>
		public static string RemovingSourcesTitle
        {
            get { return Keys_SR.GetString("RemovingSourcesTitle"); }
        }

		/// <summary>
		/// Overall Pass/Fail
		/// </summary>
		public static string Report_DefaultPSPassFailTitle
        {
            get { return Keys_SR.GetString("Report_DefaultPSPassFailTitle"); }
        }

		/// <summary>
		/// Commissioning Test Details
		/// </summary>
		public static string Report_DefaultPSTestDetailsTitle
        {
            get { return Keys_SR.GetString("Report_DefaultPSTestDetailsTitle"); }
        }

		/// <summary>
		/// Test Run &apos;{0}&apos;
		/// </summary>
		public static string Report_TreeNodeTestRunNo
        {
            // The returned text is a format pattern whose {0} takes the test run identifier. The
            // surrounding apostrophes are part of the text itself, so callers should not add their
            // own quotes.
            get { return Keys_SR.GetString("Report_TreeNodeTestRunNo"); }
        }

		/// <summary>
		/// Applied Nameplate
		/// </summary>
		public static string ReportContent_AppNP
        {
            get { return Keys_SR.GetString("ReportContent_AppNP"); }
        }

		/// <summary>
		/// As Found
		/// </summary>
		public static string ReportContent_AsFound
        {
            get { return Keys_SR.GetString("ReportContent_AsFound"); }
        }

		/// <summary>
		/// Auxiliary Timers
		/// </summary>
		public static string ReportContent_AuxTimers
        {
            get { return Keys_SR.GetString("ReportContent_AuxTimers"); }
        }

		/// <summary>
		/// Data Entry
		/// </summary>
		public static string ReportContent_DataEntry
        {
            get { return Keys_SR.GetString("ReportContent_DataEntry"); }
        }

		/// <summary>
		/// Documentation Steps
		/// </summary>
		public static string ReportContent_DocumentationSteps
        {
            get { return Keys_SR.GetString("ReportContent_DocumentationSteps"); }
        }

		/// <summary>
		/// History Summary
		/// </summary>
		public static string ReportContent_GrpHistory
        {
            get { return Keys_SR.GetString("ReportContent_GrpHistory"); }
        }

		/// <summary>
		/// Groups
		/// </summary>
		public static string ReportContent_GrpPlan
        {
            get { return Keys_SR.GetString("ReportContent_GrpPlan"); }
        }

		/// <summary>
		/// Relay Template
		/// </summary>
		public static string ReportContent_GrpRelay
        {
            get { return Keys_SR.GetString("ReportContent_GrpRelay"); }
        }

		/// <summary>
		/// Details
		/// </summary>
		public static string ReportContent_GrpTest
        {
            get { return Keys_SR.GetString("ReportContent_GrpTest"); }
        }

		/// <summary>
		/// Content
		/// </summary>
		public static string ReportContent_GrpTop
        {
            get { return Keys_SR.GetString("ReportContent_GrpTop"); }
        }

		/// <summary>
		/// Test Plot Results
		/// </summary>
		public static string ReportContent_HistPlotResults
        {
            get { return Keys_SR.GetString("ReportContent_HistPlotResults"); }
        }

		/// <summary>
		/// Test Point Results
		/// </summary>
		public static string ReportContent_HistPointResults
        {
            get { return Keys_SR.GetString("ReportContent_HistPointResults"); }
        }

		/// <summary>
		/// History Summary
		/// </summary>
		public static string ReportContent_IncludeHistory
        {
            // This text is the same as the ReportContent_GrpHistory text, but it comes from its
            // own key. A translation may render the two differently.
            get { return Keys_SR.GetString("ReportContent_IncludeHistory"); }
        }

		/// <summary>
		/// Include Relays
		/// </summary>
		public static string ReportContent_IncludeRelays
        {
            get { return Keys_SR.GetString("ReportContent_IncludeRelays"); }
        }

		/// <summary>
		/// Include Test Plans
		/// </summary>
		public static string ReportContent_IncludeTestPlans
        {
            get { return Keys_SR.GetString("ReportContent_IncludeTestPlans"); }
        }

		/// <summary>
		/// Include Tests
		/// </summary>
		public static string ReportContent_IncludeTests
        {
            get { return Keys_SR.GetString("ReportContent_IncludeTests"); }
        }

		/// <summary>
		/// Instrument &amp; Accuracy
		/// </summary>
		public static string ReportContent_Instrument
        {
            // This text also contains an ampersand. On a Windows Forms control with UseMnemonic
            // set, a single ampersand is hidden and underlines the next character.
            get { return Keys_SR.GetString("ReportContent_Instrument"); }
        }

		/// <summary>
		/// Instruments
		/// </summary>
		public static string ReportContent_Instruments
        {
            get { return Keys_SR.GetString("ReportContent_Instruments"); }
        }

		/// <summary>
		/// Instructions
		/// </summary>
		public static string ReportContent_NercFercDocSteps
        {
            get { return Keys_SR.GetString("ReportContent_NercFercDocSteps"); }
        }

		/// <summary>
		/// Instruments &amp; Reference Settings
		/// </summary>
		public static string ReportContent_NercFercInstrument
        {
            // The ampersand here also acts as a Windows Forms mnemonic marker when this text is
            // assigned to a control's Text.
            get { return Keys_SR.GetString("ReportContent_NercFercInstrument"); }
        }

		/// <summary>
		/// Results
		/// </summary>
		public static string ReportContent_NercFercResults
        {
            get { return Keys_SR.GetString("ReportContent_NercFercResults"); }
        }

		/// <summary>
		/// Sort By
		/// </summary>
		public static string ReportContent_NercFercSortBy
        {
            get { return Keys_SR.GetString("ReportContent_NercFercSortBy"); }
        }

		/// <summary>
		/// Suppress Status Rollup
		/// </summary>
		public static string ReportContent_NercFercSuppressStatusRollup
        {
            get { return Keys_SR.GetString("ReportContent_NercFercSuppressStatusRollup"); }
        }

		/// <summary>
		/// Omit summary pages
		/// </summary>
		public static string ReportContent_NoSummary
        {
            get { return Keys_SR.GetString("ReportContent_NoSummary"); }
        }

		/// <summary>
		/// Notes
		/// </summary>
		public static string ReportContent_Notes
        {
            get { return Keys_SR.GetString("ReportContent_Notes"); }
        }

		/// <summary>
		/// Test Plan Pass/Fail
		/// </summary>
		public static string ReportContent_PlanPF
        {
            get { return Keys_SR.GetString("ReportContent_PlanPF"); }
        }

		/// <summary>
		/// Plan Summary
		/// </summary>
		public static string ReportContent_PlanSum
        {
            get { return Keys_SR.GetString("ReportContent_PlanSum"); }
        }

		/// <summary>
		/// Recordings
		/// </summary>
		public static string ReportContent_Recordings
        {
            get { return Keys_SR.GetString("ReportContent_Recordings"); }
        }

		/// <summary>
		/// Relay Nameplate
		/// </summary>
		public static string ReportContent_RelayNP
        {
            get { return Keys_SR.GetString("ReportContent_RelayNP"); }
        }

		/// <summary>
		/// Relay Summary
		/// </summary>
		public static string ReportContent_RelaySum
        {
            get { return Keys_SR.GetString("ReportContent_RelaySum"); }
        }

		/// <summary>
		/// Restore Settings
		/// </summary>
		public static string ReportContent_RestoreSettings
        {
            get { return Keys_SR.GetString("ReportContent_RestoreSettings"); }
        }

		/// <summary>
		/// Test Pass/Fail
		/// </summary>
		public static string ReportContent_RunPF
        {
            get { return Keys_SR.GetString("ReportContent_RunPF"); }
        }

		/// <summary>
		/// Summary
		/// </summary>
		public static string ReportContent_RunSum
        {
            get { return Keys_SR.GetString("ReportContent_RunSum"); }
        }

		/// <summary>
		/// Save Settings
		/// </summary>
		public static string ReportContent_SaveSettings
        {
            get { return Keys_SR.GetString("ReportContent_SaveSettings"); }
        }

		/// <summary>
		/// Sensed Settings
		/// </summary>
		public static string ReportContent_SenseSettings
        {
            get { return Keys_SR.GetString("ReportContent_SenseSettings"); }
        }

		/// <summary>
		/// Settings
		/// </summary>
		public static string ReportContent_Settings
        {
            get { return Keys_SR.GetString("ReportContent_Settings"); }
        }

		/// <summary>
		/// Settings History
		/// </summary>
		public static string ReportContent_SettingsHistory
        {
            get { return Keys_SR.GetString("ReportContent_SettingsHistory"); }
        }

		/// <summary>
		/// Control Panel
		/// </summary>
		public static string ReportContent_TestControlPanel
        {
            get { return Keys_SR.GetString("ReportContent_TestControlPanel"); }
        }

		/// <summary>
		/// Test Set-Up
		/// </summary>
		public static string ReportContent_TestParams
        {
            get { return Keys_SR.GetString("ReportContent_TestParams"); }
        }

		/// <summary>
		/// Test Pass/Fail
		/// </summary>
		public static string ReportContent_TestPF
        {
            get { return Keys_SR.GetString("ReportContent_TestPF"); }
        }

		/// <summary>
		/// Plots
		/// </summary>
		public static string ReportContent_TestPlot
        {
            get { return Keys_SR.GetString("ReportContent_TestPlot"); }
        }

		/// <summary>
		/// Test Points
		/// </summary>
		public static string ReportContent_TestPoints
        {
            get { return Keys_SR.GetString("ReportContent_TestPoints"); }
        }

		/// <summary>
		/// Spreadsheet Steps
		/// </summary>
		public static string ReportContent_TestSpreadsheetSteps
        {
            get { return Keys_SR.GetString("ReportContent_TestSpreadsheetSteps"); }
        }

		/// <summary>
		/// Test Summary
		/// </summary>
		public static string ReportContent_TestSum
        {
            get { return Keys_SR.GetString("ReportContent_TestSum"); }
        }

		/// <summary>
		/// Test Run Details
		/// </summary>
		public static string ReportContent_Title
        {
            get { return Keys_SR.GetString("ReportContent_Title"); }
        }

		/// <summary>
		/// Worksheet
		/// </summary>
		public static string ReportContent_Worksheet
        {
            get { return Keys_SR.GetString("ReportContent_Worksheet"); }
        }

		/// <summary>
		/// Failed
		/// </summary>
		public static string ReportDetails_Failed
        {
            get { return Keys_SR.GetString("ReportDetails_Failed"); }
        }

		/// <summary>
		/// Filter By
		/// </summary>
		public static string ReportDetails_Filtering
        {
            get { return Keys_SR.GetString("ReportDetails_Filtering"); }
        }

		/// <summary>
		/// Latest Test Run Results
		/// </summary>
		public static string ReportDetails_Latest
        {
            get { return Keys_SR.GetString("ReportDetails_Latest"); }
        }

		/// <summary>
		/// Passed
		/// </summary>
		public static string ReportDetails_Passed
        {
            get { return Keys_SR.GetString("ReportDetails_Passed"); }
        }

		/// <summary>
		/// Select content to include in the report:
		/// </summary>
		public static string ReportDetails_SelectContent
        {
            get { return Keys_SR.GetString("ReportDetails_SelectContent"); }
        }

		/// <summary>
		/// Show All Test Points or Relays
		/// </summary>
		public static string ReportDetails_ShowAll
        {
            get { return Keys_SR.GetString("ReportDetails_ShowAll"); }
        }

		/// <summary>
		/// Show Only:
		/// </summary>
		public static string ReportDetails_ShowOnly
        {
            get { return Keys_SR.GetString("ReportDetails_ShowOnly"); }
        }

		/// <summary>
		/// Test Run Report Details
		/// </summary>
		public static string ReportDetails_Title
        {
            get { return Keys_SR.GetString("ReportDetails_Title"); }
        }

		/// <summary>
		/// Reports cannot be printed until the details are selected
		/// </summary>
		public static string ReportDetails_Warning
        {
            get { return Keys_SR.GetString("ReportDetails_Warning"); }
        }

		/// <summary>
		/// Active Project has unsaved modifications.  These
		///changes must be saved before report can run.
		/// </summary>
		public static string ReportSelector_ActiveFileHasUnsavedChanges
        {
            // The key is the literal string passed to the lookup. Renaming this property does not
            // rename the resource entry. Every language file must keep the exact spelling
            // "ReportSelector_ActiveFileHasUnsavedChanges", or the lookup returns whatever
            // Keys_SR.GetString yields for an unknown key.
            get { return Keys_SR.GetString("ReportSelector_ActiveFileHasUnsavedChanges"); }
        }

		/// <summary>
		/// This property carries no summary, so the displayed text is known only from the resource
		/// entry. Its key must stay paired with ReportSelector_SelectedSortColumns, since both
		/// label the two sides of the same sort-column choice.
		/// </summary>
		public static string ReportSelector_AvailableSortColumns
        {
            get { return Keys_SR.GetString("ReportSelector_AvailableSortColumns"); }
        }

		/// <summary>
		/// Details
		/// </summary>
		public static string ReportSelector_Details
        {
            get { return Keys_SR.GetString("ReportSelector_Details"); }
        }

		/// <summary>
		/// Pass/Fail
		/// </summary>
		public static string ReportSelector_PF
        {
            get { return Keys_SR.GetString("ReportSelector_PF"); }
        }

		/// <summary>
		/// This is the counterpart of ReportSelector_AvailableSortColumns. The key string must
		/// match the resource entry exactly. A change here does not carry over to the other label.
		/// </summary>
		public static string ReportSelector_SelectedSortColumns
        {
            get { return Keys_SR.GetString("ReportSelector_SelectedSortColumns"); }
        }

		/// <summary>
		/// {0}
		///Previously Selected:
		///{1}
		///Selectable:
		///{2}
		/// </summary>
		public static string ReportSelector_SelectSortColumns
        {
            // The returned text is a format pattern with three placeholders spread over several
            // lines. Callers must supply all three arguments in the order {0}, {1}, {2}. A
            // translation may reorder the lines, but it must keep every index below three, or
            // string.Format throws FormatException.
            get { return Keys_SR.GetString("ReportSelector_SelectSortColumns"); }
        }

		/// <summary>
		/// Sort Columns
		/// </summary>
		public static string ReportSelector_SortColumns
        {
            get { return Keys_SR.GetString("ReportSelector_SortColumns"); }
        }

		/// <summary>
		/// Type List
		/// </summary>
		public static string ReportSelector_Type
        {
            get { return Keys_SR.GetString("ReportSelector_Type"); }
        }

		/// <summary>
		/// Cancel
		/// </summary>
		public static string ReportSettingsDialog_Cancel
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_Cancel"); }
        }

		/// <summary>
		/// Selected settings will be deleted.  Are you sure?
		/// </summary>
		public static string ReportSettingsDialog_ConfirmDelete
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_ConfirmDelete"); }
        }

		/// <summary>
		/// Delete
		/// </summary>
		public static string ReportSettingsDialog_Delete
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_Delete"); }
        }

		/// <summary>
		/// Description:
		/// </summary>
		public static string ReportSettingsDialog_Description
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_Description"); }
        }

		/// <summary>
		/// Enter name for these report settings:
		/// </summary>
		public static string ReportSettingsDialog_EnterName
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_EnterName"); }
        }

		/// <summary>
		/// OK
		/// </summary>
		public static string ReportSettingsDialog_OK
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_OK"); }
        }

		/// <summary>
		/// Overwrite
		/// </summary>
		public static string ReportSettingsDialog_Overwrite
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_Overwrite"); }
        }

		/// <summary>
		/// Name already used.  Overwrite Settings?
		/// </summary>
		public static string ReportSettingsDialog_SettingsExist
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_SettingsExist"); }
        }

		/// <summary>
		/// Stored Settings
		/// </summary>
		public static string ReportSettingsDialog_StoredName
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_StoredName"); }
        }

		/// <summary>
		/// Stored Report Settings
		/// </summary>
		public static string ReportSettingsDialog_TitleRestore
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_TitleRestore"); }
        }

		/// <summary>
		/// Save Report Settings
		/// </summary>
		public static string ReportSettingsDialog_TitleSave
        {
            get { return Keys_SR.GetString("ReportSettingsDialog_TitleSave"); }
        }

		/// <summary>
		/// Differential Protection:
		/// </summary>
		public static string ResponseCfg_Differential
        {
            get { return Keys_SR.GetString("ResponseCfg_Differential"); }
        }

		/// <summary>
		/// Action
		/// </summary>
		public static string ResponseCfg_grpActionTitle
        {
            get { return Keys_SR.GetString("ResponseCfg_grpActionTitle"); }
        }

		/// <summary>
		/// Encoded Method
		/// </summary>
		public static string ResponseCfg_grpMethodTitle
        {
            get { return Keys_SR.GetString("ResponseCfg_grpMethodTitle"); }
        }

		/// <summary>
		/// Protest Settings
		/// </summary>
		public static string ResponseCfg_grpProtestTitle
        {
            get { return Keys_SR.GetString("ResponseCfg_grpProtestTitle"); }
        }

		/// <summary>
		/// Relay Has History
		/// </summary>
		public static string ResponseCfg_HasHistory
        {
            get { return Keys_SR.GetString("ResponseCfg_HasHistory"); }
        }

		/// <summary>
		/// Impedance:
		/// </summary>
		public static string ResponseCfg_Impedance
        {
            get { return Keys_SR.GetString("ResponseCfg_Impedance"); }
        }

		/// <summary>
		/// Uses Macro :
		/// </summary>
		public static string ResponseCfg_Macro
        {
            get { return Keys_SR.GetString("ResponseCfg_Macro"); }
        }

		/// <summary>
		/// Source 2 Not in Test Set
		/// </summary>
		public static string ResponseCfg_No2253
        {
            // The key names a number that the text itself does not contain. The key must still
            // match the resource entry character for character.
            get { return Keys_SR.GetString("ResponseCfg_No2253"); }
        }

		/// <summary>
		/// Device 60 detected but no 61 found
		/// </summary>
		public static string ResponseCfg_No6150
        {
            // As with ResponseCfg_No2253, the key and the shown text differ. Only the key string
            // binds this property to its entry.
            get { return Keys_SR.GetString("ResponseCfg_No6150"); }
        }

		/// <summary>
		/// Ramp Details:
		/// </summary>
		public static string ResponseCfg_RampDetail
        {
            get { return Keys_SR.GetString("ResponseCfg_RampDetail"); }
        }

		/// <summary>
		/// Test Name:
		/// </summary>
		public static string ResponseCfg_TestName
        {
            get { return Keys_SR.GetString("ResponseCfg_TestName"); }
        }

		/// <summary>
		/// Timer:
		/// </summary>
		public static string ResponseCfg_Timer
        {
            get { return Keys_SR.GetString("ResponseCfg_Timer"); }
        }

		/// <summary>
		/// Varies
		/// </summary>
		public static string ResponseCfg_Varies
        {
            get { return Keys_SR.GetString("ResponseCfg_Varies"); }
        }

		/// <summary>
		/// Jumpers
		/// </summary>
		public static string ResponseOverview_Jumpers
        {
            get { return Keys_SR.GetString("ResponseOverview_Jumpers"); }
        }

		/// <summary>
		/// Raw RTO Details
		/// </summary>
		public static string ResponseTab_Details
        {
            get { return Keys_SR.GetString("ResponseTab_Details"); }
        }

		/// <summary>
		/// Fault Model
		/// </summary>
		public static string ResponseTab_FaultModel
        {
            get { return Keys_SR.GetString("ResponseTab_FaultModel"); }
        }

		/// <summary>
		/// Hint
		/// </summary>
		public static string ResponseTab_Hint
        {
            get { return Keys_SR.GetString("ResponseTab_Hint"); }
        }

		/// <summary>
		/// Inputs
		/// </summary>
		public static string ResponseTab_Inputs
        {
            get { return Keys_SR.GetString("ResponseTab_Inputs"); }
        }

		/// <summary>
		/// Outputs
		/// </summary>
		public static string ResponseTab_Outputs
        {
            get { return Keys_SR.GetString("ResponseTab_Outputs"); }
        }

		/// <summary>
		/// Overview
		/// </summary>
		public static string ResponseTab_Overview
        {
            get { return Keys_SR.GetString("ResponseTab_Overview"); }
        }

		/// <summary>
		/// Plots
		/// </summary>
		public static string ResponseTab_Plots
        {
            get { return Keys_SR.GetString("ResponseTab_Plots"); }
        }

		/// <summary>
		/// Point Details
		/// </summary>
		public static string ResponseTab_Points
        {
            get { return Keys_SR.GetString("ResponseTab_Points"); }
        }

		/// <summary>
		/// Recording Options
		/// </summary>
		public static string ResponseTab_Recording
        {
            get { return Keys_SR.GetString("ResponseTab_Recording"); }
        }

		/// <summary>
		/// Results
		/// </summary>
		public static string ResponseTab_Results
        {
            get { return Keys_SR.GetString("ResponseTab_Results"); }
        }

		/// <summary>
		/// Sources
		/// </summary>
		public static string ResponseTab_Sources
        {
            get { return Keys_SR.GetString("ResponseTab_Sources"); }
        }

		/// <summary>
		/// States
		/// </summary>
		public static string ResponseTab_States
        {
            get { return Keys_SR.GetString("ResponseTab_States"); }
        }

        /// <summary>
        /// The key contains a double underscore and must be spelled the same way in every language
        /// file. Tidying it to a single underscore in only one place breaks the lookup.
        /// </summary>
        public static string ResultPts__Min
        {
            get { return Keys_SR.GetString("ResultPts__Min"); }
        }

        /// <summary>
        /// This is one of the result point labels, which have no summaries. Each getter fetches its
        /// text again on every read and caches nothing, so a change of the current language shows
        /// up the next time a screen reads the property.
        /// </summary>
        public static string ResultPts_Absolute
        {
            get { return Keys_SR.GetString("ResultPts_Absolute"); }
        }

        public static string ResultPts_Actual
        {
            get { return Keys_SR.GetString("ResultPts_Actual"); }
        }

        public static string ResultPts_Expect
        {
            get { return Keys_SR.GetString("ResultPts_Expect"); }
        }

        /// <summary>
        /// ResultPts_Plus pairs with ResultPts__Min, and both are read from separate keys. A
        /// translation must provide both entries, or one side of the tolerance label goes missing.
        /// </summary>
        public static string ResultPts_Plus
        {
            get { return Keys_SR.GetString("ResultPts_Plus"); }
        }

        /// <summary>
        /// ResultPts_Relative pairs with ResultPts_Absolute, and each text comes from its own key.
        /// Keep the two entries together when adding a language.
        /// </summary>
        public static string ResultPts_Relative
        {
            get { return Keys_SR.GetString("ResultPts_Relative"); }
        }

        public static string ResultPts_Title
        {
            get { return Keys_SR.GetString("ResultPts_Title"); }
        }

        public static string ResultPts_Tol
        {
            get { return Keys_SR.GetString("ResultPts_Tol"); }
        }

        public static string ResultPts_TolType
        {
            get { return Keys_SR.GetString("ResultPts_TolType"); }
        }

        public static string ResultPts_Units
        {
            get { return Keys_SR.GetString("ResultPts_Units"); }
        }

        public static string ResultPts_Value
        {
            get { return Keys_SR.GetString("ResultPts_Value"); }
        }

        /// <summary>
        /// The result timer labels follow the same pattern as the result point labels. Each key is
        /// the property name written out literally, so the resource entry name and the property
        /// must be renamed together.
        /// </summary>
        public static string ResultTimers_Diff
        {
            get { return Keys_SR.GetString("ResultTimers_Diff"); }
        }

        public static string ResultTimers_Expect
        {
            get { return Keys_SR.GetString("ResultTimers_Expect"); }
        }

        public static string ResultTimers_Label
        {
            get { return Keys_SR.GetString("ResultTimers_Label"); }
        }

        public static string ResultTimers_Meas
        {
            get { return Keys_SR.GetString("ResultTimers_Meas"); }
        }

        public static string ResultTimers_Min
        {
            get { return Keys_SR.GetString("ResultTimers_Min"); }
        }

        public static string ResultTimers_Op
        {
            get { return Keys_SR.GetString("ResultTimers_Op"); }
        }

        /// <summary>
        /// ResultTimers_Plus pairs with ResultTimers_Min. Both are separate lookups, and each needs
        /// its own entry in every language.
        /// </summary>
        public static string ResultTimers_Plus
        {
            get { return Keys_SR.GetString("ResultTimers_Plus"); }
        }

        public static string ResultTimers_Start
        {
            get { return Keys_SR.GetString("ResultTimers_Start"); }
        }

        public static string ResultTimers_Stop
        {
            get { return Keys_SR.GetString("ResultTimers_Stop"); }
        }

        public static string ResultTimers_Time
        {
            get { return Keys_SR.GetString("ResultTimers_Time"); }
        }

        public static string ResultTimers_Timer
        {
            get { return Keys_SR.GetString("ResultTimers_Timer"); }
        }

		/// <summary>
		/// TEST POINTS
		/// </summary>
        public static string ResultTimers_Title
        {
            // The summary shows text that differs from the property name. Callers receive whatever
            // the resource holds for "ResultTimers_Title", not the property name.
            get { return Keys_SR.GetString("ResultTimers_Title"); }
        }

        public static string ResultTimers_Tol
        {
            get { return Keys_SR.GetString("ResultTimers_Tol"); }
        }

        public static string ResultTimers_Units
        {
            get { return Keys_SR.GetString("ResultTimers_Units"); }
        }

		/// <summary>
		/// Administrative Only
		/// </summary>
        public static string RetestPlanning_Administrative
        {
            get { return Keys_SR.GetString("RetestPlanning_Administrative"); }
        }

		/// <summary>
		/// Alert
		/// </summary>
        public static string RetestPlanning_Alert
        {
            get { return Keys_SR.GetString("RetestPlanning_Alert"); }
        }

		/// <summary>
		/// Date in the beginning of window caused error
		/// </summary>
        public static string RetestPlanning_Beginning
        {
            // The returned text is a full sentence used as an error message. Translations should
            // keep it a complete sentence, because it is shown on its own.
            get { return Keys_SR.GetString("RetestPlanning_Beginning"); }
        }

		/// <summary>
		/// Evaluating all
		/// </summary>
        public static string RetestPlanning_EvaluatingAllTestPlans
        {
            get { return Keys_SR.GetString("RetestPlanning_EvaluatingAllTestPlans"); }
        }

		/// <summary>
		/// Fail After
		/// </summary>
        public static string RetestPlanning_FailAfter
        {
            get { return Keys_SR.GetString("RetestPlanning_FailAfter"); }
        }

		/// <summary>
		/// Determining relays that need retest.
		/// </summary>
        public static string RetestPlanning_FindRelaysNeedingRetest
        {
            get { return Keys_SR.GetString("RetestPlanning_FindRelaysNeedingRetest"); }
        }

		/// <summary>
		/// Go
		/// </summary>
        public static string RetestPlanning_Go
        {
            get { return Keys_SR.GetString("RetestPlanning_Go"); }
        }

		/// <summary>
		/// Months
		/// </summary>
        public static string RetestPlanning_Months
        {
            get { return Keys_SR.GetString("RetestPlanning_Months"); }
        }

		/// <summary>
		/// Name
		/// </summary>
        public static string RetestPlanning_Name
        {
            get { return Keys_SR.GetString("RetestPlanning_Name"); }
        }

		/// <summary>
		/// Never
		/// </summary>
        public static string RetestPlanning_Never
        {
            get { return Keys_SR.GetString("RetestPlanning_Never"); }
        }

		/// <summary>
		/// Non Compliant
		/// </summary>
        public static string RetestPlanning_NonCompliantFN
        {
            get { return Keys_SR.GetString("RetestPlanning_NonCompliantFN"); }
        }

		/// <summary>
		/// Plan
		/// </summary>
        public static string RetestPlanning_Plan
        {
            get { return Keys_SR.GetString("RetestPlanning_Plan"); }
        }

		/// <summary>
		/// Planning Window
		/// </summary>
        public static string RetestPlanning_PlanningWindow
        {
            get { return Keys_SR.GetString("RetestPlanning_PlanningWindow"); }
        }

		/// <summary>
		/// Relay
		/// </summary>
        public static string RetestPlanning_Relay
        {
            get { return Keys_SR.GetString("RetestPlanning_Relay"); }
        }

		/// <summary>
		/// Relay Name
		/// </summary>
        public static string RetestPlanning_RelayName
        {
            get { return Keys_SR.GetString("RetestPlanning_RelayName"); }
        }

		/// <summary>
		/// Retest Interval
		/// </summary>
        public static string RetestPlanning_RetestInterval
        {
            get { return Keys_SR.GetString("RetestPlanning_RetestInterval"); }
        }

		/// <summary>
		/// Select Database
		/// </summary>
        public static string RetestPlanning_SelectDatabase
        {
            get { return Keys_SR.GetString("RetestPlanning_SelectDatabase"); }
        }

		/// <summary>
		/// Status
		/// </summary>
        public static string RetestPlanning_Status
        {
            get { return Keys_SR.GetString("RetestPlanning_Status"); }
        }

		/// <summary>
		/// Test Dates
		/// </summary>
        public static string RetestPlanning_TestDates
        {
            get { return Keys_SR.GetString("RetestPlanning_TestDates"); }
        }

		/// <summary>
		/// Test Plan
		/// </summary>
        public static string RetestPlanning_TestPlan
        {
            get { return Keys_SR.GetString("RetestPlanning_TestPlan"); }
        }

		/// <summary>
		/// Test Plan Name
		/// </summary>
        public static string RetestPlanning_TestplanName
        {
            get { return Keys_SR.GetString("RetestPlanning_TestplanName"); }
        }

		/// <summary>
		/// Retest Planning
		/// </summary>
        public static string RetestPlanning_Title
        {
            get { return Keys_SR.GetString("RetestPlanning_Title"); }
        }

		/// <summary>
		/// Today
		/// </summary>
        public static string RetestPlanning_Today
        {
            get { return Keys_SR.GetString("RetestPlanning_Today"); }
        }

		/// <summary>
		/// Relay Retest
		/// </summary>
        public static string RetestPlanning_Warn
        {
            get { return Keys_SR.GetString("RetestPlanning_Warn"); }
        }

		/// <summary>
		/// Test&apos;s RTO Settings
		/// </summary>
        public static string RTOEdit_TT
        {
            get { return Keys_SR.GetString("RTOEdit_TT"); }
        }

		/// <summary>
		/// RTO Settings
		/// </summary>
        public static string RTOPanel_Characteristic
        {
            get { return Keys_SR.GetString("RTOPanel_Characteristic"); }
        }

		/// <summary>
		/// Render RTO as a Close/Fail Angle Diagram
		/// </summary>
        public static string RTOPanel_CloseAngle
        {
            get { return Keys_SR.GetString("RTOPanel_CloseAngle"); }
        }

		/// <summary>
		/// Description
		/// </summary>
        public static string RTOPanel_Description
        {
            get { return Keys_SR.GetString("RTOPanel_Description"); }
        }

		/// <summary>
		/// No Characteristic
		/// </summary>
        public static string RTOPanel_NoCharacteristic
        {
            get { return Keys_SR.GetString("RTOPanel_NoCharacteristic"); }
        }

		/// <summary>
		/// Pu
		/// </summary>
        public static string RTOPanel_Protest
        {
            // The summary differs from the property name. The property returns the resource value
            // for "RTOPanel_Protest", whatever that value is.
            get { return Keys_SR.GetString("RTOPanel_Protest"); }
        }

		/// <summary>
		/// Render RTO as a Phasor Diagram
		/// </summary>
        public static string RTOPanel_ShowPhasor
        {
            get { return Keys_SR.GetString("RTOPanel_ShowPhasor"); }
        }

		/// <summary>
		/// Render RTO as a Characteristic Plot
		/// </summary>
        public static string RTOPanel_ShowPlot
        {
            get { return Keys_SR.GetString("RTOPanel_ShowPlot"); }
        }

		/// <summary>
		/// xtap
		/// </summary>
        public static string RTOPanel_Xtap
        {
            get { return Keys_SR.GetString("RTOPanel_Xtap"); }
        }

		/// <summary>
		/// RTO Diagram
		/// </summary>
        public static string RTOPlot_Title
        {
            get { return Keys_SR.GetString("RTOPlot_Title"); }
        }

		/// <summary>
		/// Insert I@Ang
		/// </summary>
        public static string RTOPlot_XAxis
        {
            // The X and Y axis labels are separate keys. Changing the text of one does not update
            // the other.
            get { return Keys_SR.GetString("RTOPlot_XAxis"); }
        }

		/// <summary>
		/// Insert V@Ang
		/// </summary>
        public static string RTOPlot_YAxis
        {
            get { return Keys_SR.GetString("RTOPlot_YAxis"); }
        }

		/// <summary>
		/// Action
		/// </summary>
        public static string RTOStateSummary_Action
        {
            get { return Keys_SR.GetString("RTOStateSummary_Action"); }
        }

		/// <summary>
		/// Amplitude
		/// </summary>
        public static string RTOStateSummary_Amplitude
        {
            get { return Keys_SR.GetString("RTOStateSummary_Amplitude"); }
        }

		/// <summary>
		/// Between Pulses
		/// </summary>
        public static string RTOStateSummary_BetweenPulses
        {
            get { return Keys_SR.GetString("RTOStateSummary_BetweenPulses"); }
        }

		/// <summary>
		/// CT/VT Ratio
		/// </summary>
        public static string RTOStateSummary_CtVtRatio
        {
            get { return Keys_SR.GetString("RTOStateSummary_CtVtRatio"); }
        }

		/// <summary>
		/// Duration
		/// </summary>
        public static string RTOStateSummary_Duration
        {
            get { return Keys_SR.GetString("RTOStateSummary_Duration"); }
        }

		/// <summary>
		/// Frequency
		/// </summary>
        public static string RTOStateSummary_Frequency
        {
            get { return Keys_SR.GetString("RTOStateSummary_Frequency"); }
        }

		/// <summary>
		/// Label
		/// </summary>
        public static string RTOStateSummary_Label
        {
            get { return Keys_SR.GetString("RTOStateSummary_Label"); }
        }

		/// <summary>
		/// Loaded/Reversed
		/// </summary>
        public static string RTOStateSummary_LR
        {
            get { return Keys_SR.GetString("RTOStateSummary_LR"); }
        }

		/// <summary>
		/// Name
		/// </summary>
        public static string RTOStateSummary_Name
        {
            get { return Keys_SR.GetString("RTOStateSummary_Name"); }
        }

		/// <summary>
		/// Phase
		/// </summary>
        public static string RTOStateSummary_Phase
        {
            get { return Keys_SR.GetString("RTOStateSummary_Phase"); }
        }

		/// <summary>
		/// Prefault
		/// </summary>
        public static string RTOStateSummary_Prefault
        {
            get { return Keys_SR.GetString("RTOStateSummary_Prefault"); }
        }

		/// <summary>
		/// Sources
		/// </summary>
        public static string RTOStateSummary_Sources
        {
            get { return Keys_SR.GetString("RTOStateSummary_Sources"); }
        }

		/// <summary>
		/// RTO State Summary
		/// </summary>
        public static string RTOStateSummary_Title
        {
            get { return Keys_SR.GetString("RTOStateSummary_Title"); }
        }

		/// <summary>
		/// Coordinates 
		/// </summary>
        public static string RTOTestParms_Name
        {
            get { return Keys_SR.GetString("RTOTestParms_Name"); }
        }

		/// <summary>
		/// Test Parameters
		/// </summary>
        public static string RTOTestParms_Title
        {
            get { return Keys_SR.GetString("RTOTestParms_Title"); }
        }

		/// <summary>
		/// Value
		/// </summary>
        public static string RTOTestParms_Value
        {
            get { return Keys_SR.GetString("RTOTestParms_Value"); }
        }

		/// <summary>
		/// Actual
		/// </summary>
        public static string RTOTestPoints_Actual
        {
            get { return Keys_SR.GetString("RTOTestPoints_Actual"); }
        }

		/// <summary>
		/// Expected
		/// </summary>
        public static string RTOTestPoints_Expected
        {
            get { return Keys_SR.GetString("RTOTestPoints_Expected"); }
        }

		/// <summary>
		/// Test Points
		/// </summary>
        public static string RTOTestPoints_Title
        {
            get { return Keys_SR.GetString("RTOTestPoints_Title"); }
        }
    }
}
