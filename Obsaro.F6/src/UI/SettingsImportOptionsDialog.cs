/*
 * Collects the options for importing a delimited or fixed-width settings file: the file path,
 * delimiter, quoting, value culture, start line, comment tokens, space replacement, and a grid of
 * field positions for the chosen columns. The grid holds one block of rows for each setting per
 * line, with one row per selected column and a thin spacer row between blocks.
 * ImportOptionsInfo.FieldInfo keeps one entry per block and must stay in step with the grid and
 * m_icSettingsPerLine. WriteOptionsToControls loads saved options into the controls and grid, and
 * ReadOptionsFromControls rebuilds the info from them on Compare and on any close not marked
 * Cancel. Compare reads the file into a snapshot through F6Dispatcher and shows it against
 * ExistingSnapshot, so both must be set before the dialog is shown; Import only validates and
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using CysaRo;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.F6.UI
{
    ///<summary>
    ///  Used by ProTesT to display the options for working with Settings files that are not in the F6 XML format.
    ///</summary>
    public class SettingsImportOptionsDialog : Form, ICellChangeListener
    {
        /// <summary>
        /// While false (the default), CellChanged ignores edits to the truncate drop-down and
        /// leaves the bound truncate string as it is.
        /// </summary>
        public bool EnableUITranslation; 
        
        const int RHDR = 1;  // Row index for the header row at the top the grid which spans the entire width of the grid
        const int STRT = 2;
        const int CWID = 3;  // Col index for width of each column
        /// <summary>
        /// Column 4 holds the truncate text, bound to FieldRowItem.TruncateString by
        /// WriteTruncateStringToGrid.
        /// </summary>
        const int CTS = 4;
        /// <summary>
        /// Column 5 holds the drop-down bound to FieldRowItem.TruncateChar; a change there is what
        /// CellChanged reacts to.
        /// </summary>
        const int CMB = 5;

        const int FP  = 1;  // Col index for the left column where columns are specified
        /// <summary>
        /// This is the same grid column as FP + 1, so code that writes through either constant
        /// writes the start-column cell.
        /// </summary>
        const int CHDR = 2; //col index for line headers referring specific column index

        // Row index in grid where columns are specified
        const int s_ixStartRow = 3;

        /// <summary>
        /// Stays empty until a file is picked in the browse dialog, and is reset to empty when that
        /// dialog is cancelled.
        /// </summary>
        public string SettingsFileName { get; set; } = String.Empty;
        /// <summary>
        /// Passed unchanged to F6Dispatcher.ReadSettingsToSnapshot when Compare is clicked.
        /// </summary>
        public int TargetSettingGroupIndex { get; set; } = -1;
        /// <summary>
        /// Number of setting blocks currently laid out in the grid; SetSettingsPerLine compares a
        /// new count against it to decide whether blocks are added or FieldInfo entries removed,
        /// and ReadOptionsFromControls copies it into SettingsPerLine.
        /// </summary>
        private int m_icSettingsPerLine = 1; // Use this member to avoid getting/setting extracting the number from grid each time

        /// <summary>
        /// Shared model that the event handlers update directly; replacing it through the setter
        /// does not refresh the controls, which only WriteOptionsToControls does.
        /// </summary>
        private SettingsImportOptionsInfo m_oImportOptionsInfo = new SettingsImportOptionsInfo();
        public SettingsImportOptionsInfo ImportOptionsInfo {
            get { return m_oImportOptionsInfo; }
            set { m_oImportOptionsInfo = value; }
        }

        /// <summary>
        /// Its label is overwritten during Compare, so it must be non-null whenever a compare can
        /// produce a new snapshot.
        /// </summary>
        public Model.SettingsSnapshot ExistingSnapshot { get; set; }
        public F6Dispatcher F6Dispatcher { get; set; }

        /// <summary>
        /// The delimiter chosen for a delimited file (a comma until one is chosen).
        /// </summary>
        public EDelimiter Delimiter
        {
            // Falls back to Comma whenever the selected value is not an EDelimiter, such as when
            // nothing is selected.
            get { return (cmbDelimiter.SelectedValue is EDelimiter) ? (EDelimiter)cmbDelimiter.SelectedValue : EDelimiter.Comma; }
            set { cmbDelimiter.SelectedValue = value; }
        }

        public string DelimiterString
        {
            // Maps the selected delimiter to the literal separator; any value not in the switch,
            // or no selection, yields a comma.
            get
            {
                if (cmbDelimiter.SelectedValue is EDelimiter)
                {
                    switch ((EDelimiter)cmbDelimiter.SelectedValue)
                    {
                        case EDelimiter.Comma: return ",";
                        case EDelimiter.Semicolon: return ";";
                        case EDelimiter.Space: return " ";
                        case EDelimiter.Tab: return "\t";
                        case EDelimiter.EqualSign: return "=";
                    }
                }

                return ","; // Default for Ivnariant format
            }
        }

        ///<summary>
        ///  Initializes the designer components, sets the values in the controls, and initializes the
        ///  colors</summary>
        public SettingsImportOptionsDialog()
        {
            InitializeComponent();
            IntializeLiterals();
            InitializeCulture(); // Must be before Initialize delimiter
            InitializeDelimiter();
            InitializeSpaceConvertChar();
            cmbConvertChar.SelectedIndex = 0; // Default selection as underscore
            // Grid columns are shown or hidden from the default info's IsDelimitedFile before the
            // grid itself is styled.
            ShowHideGridColumns();
            InitializeGrid();
            // Handlers are attached only after every control has its starting value, so the setup
            // above does not run them.
            spinSettingsPerLine.ValueChanged += spinSettingsPerLine_ValueChanged;
            rbDelimited.CheckedChanged += rb_CheckedChanged;
            rbFixed.CheckedChanged += rb_CheckedChanged;
            btnBrowse.Click += btnBrowse_Click;
            BtnCompare.Click += btnCompare_Click;
            btnSettingsColumn.Click += btnSettingsColumn_Click;
            btnImport.Click += btnImport_Click;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);  // Don't remove this line.
            // The grid background is matched to the form again once the form is loaded, after any
            // changes made to its colors.
            grid1.Properties.BackgroundColor = this.BackColor;
            this.Refresh();
        }

        private void spinSettingsPerLine_ValueChanged(object sender, EventArgs e)
        {
            // The spinner value is copied into the model first, so SetSettingsPerLine sees the new
            // count in both places.
            ImportOptionsInfo.SettingsPerLine = GetSettingsPerLine();
            SetSettingsPerLine(ImportOptionsInfo.SettingsPerLine);
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so one toggle runs it twice; reading
            // rbDelimited.Checked makes both runs agree.
            ImportOptionsInfo.IsDelimitedFile = rbDelimited.Checked;
            ShowHideGridColumns();
            // Rewrites the start-column numbers and resets truncation for the new file type, then
            // moves the required label beside the resized grid.
            InitializeGridColumns();
            PositionRequired();
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            using (var dlg = new OpenFileDialog())
            {
                dlg.Filter = LocalizedStrings.SR.Dispatcher_CsvFilter;
                dlg.Multiselect = false;
                dlg.RestoreDirectory = false;
                dlg.CheckFileExists = true;
                var result = dlg.ShowDialog(this);

                // FileName is taken before the result is checked, then cleared unless the user
                // confirmed, so a cancelled dialog always leaves an empty path.
                SettingsFileName = dlg.FileName;
                if (result != DialogResult.OK)
                    SettingsFileName = string.Empty;

                txtSettingFilename.Text = SettingsFileName;
            }
        }

        private void btnCompare_Click(object sender, EventArgs e)
        {
            // The controls are read into the model first, because the dispatcher reads the file
            // using these options.
            ReadOptionsFromControls();
            if (!VerifyData())
                return;

            // A compare needs the unique ID column among the selected columns; without it the user
            // is told and nothing is read.
            if (!VerifyUniqueIdSelected())
            {
                MessageBox.Show(LocalizedStrings.SR.CsvOptionsDlg_CannotCompare);
                return;
            }

            var SavedCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            SettingsSnapshot Snapshot = null;

            // May return null, in which case no comparison is shown but the cursor is still
            // restored below.
            Snapshot = F6Dispatcher.ReadSettingsToSnapshot(this, TargetSettingGroupIndex, SettingsFileName);
            if (Snapshot != null)
            {
                Snapshot.Label = LocalizedStrings.SR.CsvOptionsDlg_NewSettings;
                // Labels both sides so the comparison view can tell the newly read settings from
                // the current ones.
                ExistingSnapshot.Label = LocalizedStrings.SR.CsvOptionsDlg_PreviousSettings;
                F6Dispatcher.ShowSnapshotComparison(ExistingSnapshot, Snapshot);
            }

            Cursor.Current = SavedCursor;

            Refresh();
        }

        private void btnSettingsColumn_Click(object sender, EventArgs e)
        {
            using (var oListDlg = new SettingsColumnsSelectionDlg())
            {
                oListDlg.StartPosition = FormStartPosition.Manual;
                // Opens the list directly below the button that launched it.
                oListDlg.Location = new Point(btnSettingsColumn.Left, btnSettingsColumn.Bottom);
                oListDlg.SetPreselection(ImportOptionsInfo.SelectedColumns);

                var oResult = oListDlg.ShowDialog(this);
                // Cancelling keeps the current columns, field info and grid untouched.
                if (oResult == DialogResult.Cancel)
                    return;
                
                // Reinitialize the settings info and the grid holding the settings info
                ImportOptionsInfo.SelectedColumns.Clear();
                ImportOptionsInfo.FieldInfo.Clear();
                ImportOptionsInfo.SelectedColumns.AddRange(oListDlg.ListControl.ToList);
                // The old column rows are removed so that SetSettingsPerLine finds fewer than
                // s_ixStartRow rows and builds a fresh first block.
                ClearGridDataRows();
                // The member is set to 1 before the spinner, so if the spinner change raises
                // ValueChanged, the nested SetSettingsPerLine sees old and new counts both equal
                // to 1 and adds no blocks.
                spinSettingsPerLine.Value = m_icSettingsPerLine = ImportOptionsInfo.SettingsPerLine = 1;
                SetSettingsPerLine(ImportOptionsInfo.SettingsPerLine);
            }
        }

        /// <summary>Clear rows after header</summary>
        private void ClearGridDataRows()
        {
            int icRows = grid1.RowCount;
            // With fewer rows than the first data row there is nothing below the headers to
            // remove.
            if (icRows < s_ixStartRow)
                return;

            grid1.Rows.RemoveRange(s_ixStartRow, icRows);
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            // Only the file and the grid positions are checked here; the options themselves are
            // read in OnClosing once the form closes with OK.
            if (!VerifyData())
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // Save data from control ONLY IF form closes
            if (this.DialogResult != DialogResult.Cancel)
                ReadOptionsFromControls();
        }

        public void CellChanged(BoundGrid oGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Only data rows of the drop-down column matter; header rows and other columns are
            // ignored.
            if (ixRow >= s_ixStartRow && ixColumn == CMB)  // Truncate at character
            {
                // Both values and the data source are cast directly, so this relies on the column
                // being bound to an ESettingsTruncateChar of a FieldRowItem.
                ESettingsTruncateChar eNewChar = (ESettingsTruncateChar)oNewValue;
                ESettingsTruncateChar eOldChar = (ESettingsTruncateChar)oOldValue;
                FieldRowItem oItem = (FieldRowItem)oDataSource;

                if (EnableUITranslation == true)
                {
                    // An unchanged selection does not rewrite the truncate text, so any
                    // hand-edited text is kept.
                    if (eOldChar != eNewChar)
                    {
                        SetTruncateString(ixRow, oItem, eNewChar);
                    }
                }
            }   
        }

        /// <summary>
        ///  Initializes the literals such that the user is presented in the selected language from a ProTesT
        ///  configuration file.
        /// </summary>
        private void IntializeLiterals()
        {
            Text = LocalizedStrings.SR.CsvOptionsDlg_ImportFormTitle;
            rbDelimited.Text = LocalizedStrings.SR.CsvOptionsDlg_Delimited;
            chkTextQuoted.Text = LocalizedStrings.SR.CsvOptionsDlg_TextQuoted;
            rbFixed.Text = LocalizedStrings.SR.CsvOptionsDlg_Fixed;
            lblStartLine.Text = LocalizedStrings.SR.CsvOptionsDlg_StartLine;
            lblSettingsPerLine.Text = LocalizedStrings.SR.CsvOptionsDlg_PerLine;
            lblImportValues.Text = LocalizedStrings.SR.CsvOptionsDlg_ImportAs;
            lblSettingsFile.Text = LocalizedStrings.SR.CsvOptionsDlg_FileSelectLabel;
            btnBrowse.Text = LocalizedStrings.SR.CsvOptionsDlg_FileSelectButton;
            BtnCompare.Text = LocalizedStrings.SR.CsvOptionsDlg_Compare;
            btnImport.Text = LocalizedStrings.SR.CsvOptionsDlg_Import;
            btnSettingsColumn.Text = LocalizedStrings.SR.CsvOptionsDlg_SelCol;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
            chkIgnoreComments.Text = LocalizedStrings.SR.CsvOptionsDlg_IgnoreComments;
            chkForceLegalSymbols.Text = LocalizedStrings.SR.CsvOptionsDlg_ConvertSpaces;
            chkProtestRules.Text = LocalizedStrings.SR.CsvOptionsDlg_ProtestRules;
            chkClearExisting.Text = LocalizedStrings.SR.CsvOptionsDlg_ClearExisting;

            //Grid items
            grid1[FP, FP].Text = LocalizedStrings.SR.CsvOptionsDlg_FieldPositions;
            // The three header captions go into row 2 at columns 2, 3 and 4; column 5 shares the
            // covered header cell with column 4.
            grid1[FP + 1, 2].Text = LocalizedStrings.SR.CsvOptionsDlg_StartCol;
            grid1[FP + 1, 3].Text = LocalizedStrings.SR.CsvOptionsDlg_Width;
            grid1[FP + 1, 4].Text = LocalizedStrings.SR.CsvOptionsDlg_TruncateAtCharacter;

            lblRequired.Text = LocalizedStrings.SR.CsvOptionsDlg_Required;
            lblReqSettingsFile.Text = LocalizedStrings.SR.CsvOptionsDlg_SettingsFile;
            lblReqColumns.Text = LocalizedStrings.SR.CsvOptionsDlg_SettingColumns;
        }

        private void InitializeCulture()
        {
            cmbCulture.Items.Clear();
            // Item 0 is the current culture and item 1 the invariant one; WriteOptionsToControls
            // selects by these indexes and ReadOptionsFromControls compares the text with the
            // invariant name.
            cmbCulture.Items.Add(System.Globalization.CultureInfo.CurrentCulture.EnglishName);
            cmbCulture.Items.Add(System.Globalization.CultureInfo.InvariantCulture.EnglishName);
            cmbCulture.SelectedIndex = 0;   // Default selection
        }

        private void InitializeSpaceConvertChar()
        {
            cmbConvertChar.Items.Clear();
            F6Shared.Localizer.FillFromEnum(cmbConvertChar, typeof(ESpaceConvertTo));
        }

        private void InitializeDelimiter()
        {
            // Delimiters  EDelimiter in UI.cs
            if (System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator == ",")
                CysaRo.CysaRo.Localizer.FillFromEnum(cmbDelimiter, typeof(EDelimiter), EDelimiter.Comma);
            else
                CysaRo.CysaRo.Localizer.FillFromEnum(cmbDelimiter, typeof(EDelimiter));
        }

        /// <summary>
        ///  Initializes the grid rows for the selected columns: the column names, the default start
        ///  columns for delimited files, the truncate character drop-downs and the cell borders.
        /// </summary>
        private void InitializeColumnSelectionInGrid(int ixStartRow, SettingsFieldInfo oInfo)
        {
            int icCols = ImportOptionsInfo.SelectedColumns.Count;
            grid1.BeginUpdate();
            // Two header rows plus one row per selected column; for 3 columns the count is 5 and
            // the field rows are 3 to 5.
            grid1.RowCount = 2 + icCols;
            int ixEnd = s_ixStartRow + icCols - 1;

            // Initialize the left-most TableBanner column
            grid1.SetBaseStyle(EGridBaseStyle.TableBanner, GridRangeInfo.Cells(s_ixStartRow, FP, ixEnd, FP));

            int ixParam = 0;
            foreach (string sParam in ImportOptionsInfo.SelectedColumns)
            {
                grid1[s_ixStartRow + ixParam, FP].Text = sParam;
                // For delimited files each field row starts with its own position, 1, 2, 3 and so
                // on; fixed-width rows are left blank for the user to fill.
                grid1[s_ixStartRow + ixParam, FP + 1].Text = ImportOptionsInfo.IsDelimitedFile ? (ixParam + 1).ToString() : String.Empty;  // start, not used
                ixParam++;
            }
            // Gives the last column its drop-down style before the combo cells are bound below.
            grid1.SetBaseStyle(EGridBaseStyle.ComboList, GridRangeInfo.Cells(s_ixStartRow, CMB, ixEnd, CMB));
            SetGridBorders(s_ixStartRow, ixEnd);
            // Passing false keeps any saved truncation and resolves its string and enum instead of
            // resetting them.
            InitializeGridComboBox(s_ixStartRow, oInfo, false);
            grid1.EndUpdate();
        }

        private void InitializeGrid()
        {
            grid1.BeginUpdate();
            // Row 0 and column 0 are hidden, so visible content starts at row 1 and column 1,
            // which is why every index constant starts at 1.
            grid1.HideCols[0] = grid1.HideRows[0] = true;
            // Keeps the banner row and the caption row in place above the field rows.
            grid1.Rows.FrozenCount = 2;
            grid1.MaxRows = 4;
            grid1.Properties.BackgroundColor = this.BackColor;
            // Column 5 (FP + 4) is narrowed to the width of a grid button cell less 3 pixels so it
            // fits the drop-down arrow.
            grid1.ColWidths[FP + 4] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth - 3;
            grid1.HeaderRowCount = 2;
            grid1.FooterRowCount = 0;
            grid1.EndUpdate();
        }

        private void InitializeGridColumns()
        {
            int icSettingsPerLine = GetSettingsPerLine();
            int icSelectedColumns = m_oImportOptionsInfo.SelectedColumns.Count;
            grid1.BeginUpdate();
            // Renumbering applies only to delimited files with columns selected; every other case
            // blanks the data cells instead.
            if (icSelectedColumns > 0 && ImportOptionsInfo.IsDelimitedFile)
            {
                if (ImportOptionsInfo.FieldInfo == null)
                    VerifyColumnsAreDefined();

                int icExisitng = ImportOptionsInfo.FieldInfo.Count;
                int ixColumn = 1;
                int ixStart = CHDR + 1;

                // Each pass handles one block and adds a default FieldInfo entry for blocks the
                // model does not yet have, so FieldInfo ends with at least one entry per block.
                for (int ixRow = 0; ixRow < icSettingsPerLine; ixRow++)
                {
                    if (ixRow >= icExisitng)
                    {
                        SettingsFieldInfo oNewInfo = ImportOptionsInfo.GetDefaultSettingsFieldInfoForColumns(ixRow + 1); // Default starting column index is 1
                        m_oImportOptionsInfo.FieldInfo.Add(oNewInfo);
                    }

                    int ixBlockStart = ixStart;
                    for (int ixCol = 0; ixCol < icSelectedColumns; ixCol++)
                    {
                        // Stops writing once the row index passes the grid's row count, so a block
                        // beyond the allocated rows is not written.
                        if (ixStart > grid1.RowCount)
                            break; // Due to spinner set at very high value, don't let it exceed the maximum number of columns allowed

                        // Numbers run on across blocks; with 2 columns and 2 blocks, rows 3 and 4
                        // get 1 and 2, spacer row 5 is skipped, and rows 6 and 7 get 3 and 4.
                        grid1[ixStart, CHDR].Text = string.Format("{0}", ixColumn++);
                        grid1[ixStart, CWID].Text = string.Empty;
                        grid1[ixStart, CTS].Text = string.Empty;
                        grid1[ixStart, CMB].Text = string.Empty;

                        ixStart++;
                    }
                    // Passing true clears each field's truncate string and sets its character to
                    // None, since the renumbered positions no longer match old truncation.
                    InitializeGridComboBox(ixBlockStart, m_oImportOptionsInfo.FieldInfo[ixRow], true);
                    // Steps over the spacer row that separates one block from the next.
                    ixStart++;
                }
            }
            else // Clear grid area
            {
                // Blanks the start, width, truncate and drop-down cells from the first data row to
                // the last, leaving the column names in place.
                for (int ix = s_ixStartRow; ix <= grid1.RowCount; ix++)
                {
                    grid1[ix, CHDR].Text = string.Empty;
                    grid1[ix, CWID].Text = string.Empty;
                    grid1[ix, CTS].Text = string.Empty;
                    grid1[ix, CMB].Text = string.Empty;
                }
            }
            grid1.EndUpdate();
        }

        /// <summary>
        /// This method sets up drop-down lists in the grid cell only if the grid holds enough rows for the
        /// selected columns. The method is initialized from an existing import configuration and adjust the
        /// drop-down to be updated with values.
        /// </summary>
        private void InitializeGridComboBox(int ixStartRow, SettingsFieldInfo oInfo, bool bInitTruncate = false) // NOTE: bInitTruncate ==> Reset truncation if true
        {
            // Returns when the grid has no data rows yet or when the info has no field rows, so no
            // cell is bound beyond the header.
            if (grid1.RowCount < s_ixStartRow || (oInfo != null && oInfo.FieldRowList.Count == 0))
                return;
            int icRows = oInfo.FieldRowList.Count;
            grid1.BeginUpdate();
            for (int ixCol = 0; ixCol < icRows; ixCol++)
            {
                FieldRowItem oCurrItem = oInfo.FieldRowList[ixCol];
                if (bInitTruncate)
                {
                    oCurrItem.TruncateString = string.Empty;
                    oCurrItem.TruncateChar = ESettingsTruncateChar.None;
                }
                else
                {
                    // Without a reset, the item's truncate string and enum are brought into
                    // agreement before they are bound to the grid.
                    oCurrItem.ResolveStringAndEnum();
                }
                // Field row i is bound to grid row ixStartRow + i, so the caller must pass the
                // first data row of that field's block.
                WriteTruncateStringToGrid(ixStartRow + ixCol, oCurrItem);
            }

            grid1.EndUpdate();

        }

        ///<summary>
        ///  Positions the required columns label beside the grid.
        ///</summary>
        private void PositionRequired()
        {
            // Places the label 7 pixels to the right of the grid, level with its top, since the
            // grid width changes when columns are hidden.
            lblReqColumns.Left = grid1.Right + 7;
            lblReqColumns.Top = grid1.Top;
            this.Refresh();
        }

        /// <summary>
        /// This method shows the start column and truncate columns only for delimited files, and the
        /// width column only for fixed width files.
        /// </summary>
        private void ShowHideGridColumns()
        {
            grid1.BeginUpdate();

            // Width column only applies to fixed width files.
            grid1.HideCols[CWID] = m_oImportOptionsInfo.IsDelimitedFile;

            // Show/Hide the heading columns
            grid1.HideCols[CTS] = grid1.HideCols[CHDR] = !m_oImportOptionsInfo.IsDelimitedFile;
            grid1.HideCols[CMB] = !m_oImportOptionsInfo.IsDelimitedFile;

            grid1.EndUpdate();
            grid1.Refresh();
        }

        private void SetGridBorders(int ixRow, int ixCol)
        {
            // The parameters are the first and last data rows; removing the right edge of column 4
            // and the left edge of column 5 makes the truncate text and its drop-down read as one
            // cell, matching the covered header above them.
            grid1.SetBorders(GridRangeInfo.Cells(ixRow, CTS, ixCol, CTS), EBorderPosition.Right, StyledGrid.s_oBorderNone);
            grid1.SetBorders(GridRangeInfo.Cells(ixRow, CMB, ixCol, CMB), EBorderPosition.Left, StyledGrid.s_oBorderNone);
        }

        /// <summary>
        ///  Browse button forces file existence, so we don't have to check, but we want to be consistent
        ///  with other routines/forms.
        /// </summary>
        private bool IsSettingFileNameValid()
        {
            // Fails on an empty name or a path that no longer exists on disk.
            if (!string.IsNullOrEmpty(SettingsFileName) && File.Exists(SettingsFileName))
                return true;

            return false;
        }

        private bool VerifyData()
        {
            // Each failed check shows its own localized message and stops at the first failure.
            if (!IsSettingFileNameValid())
            {
                MessageBox.Show(LocalizedStrings.SR.CsvOptionsDlg_SelectFile);
                return false;
            }

            if (!VerifyColumnsAreDefined())
            {
                // The message depends on the file type, because delimited files need start columns
                // and fixed-width files need widths.
                MessageBox.Show(ImportOptionsInfo.IsDelimitedFile ? LocalizedStrings.SR.CsvOptionsDlg_DefineCols_Delimiter : LocalizedStrings.SR.CsvOptionsDlg_DefineCols_Fixed);
                return false;
            }

            return true;
        }

        private bool VerifyUniqueIdSelected()
        {
            foreach (string sCol in ImportOptionsInfo.SelectedColumns)
            {
                // Compares against the localized unique ID column name, so the selected names must
                // be in the current UI language.
                if (sCol == LocalizedStrings.SR.RelaySettingsColumn_UniqueID)
                    return true;
            }

            return false;
        }

        /// <summary>
        ///  Used to verify that the columns are defined in the grid.  Scans the start column (delimited) or the
        ///  width column (fixed width) of each row and fails on an empty or zero value, or if no column is selected.
        /// </summary>
        private bool VerifyColumnsAreDefined()
        {
            int icColumns = ImportOptionsInfo.SelectedColumns.Count;
            // No selected column counts as undefined, so an empty selection always fails.
            if (icColumns == 0)
                return false;

            int icSettingsPerLine = GetSettingsPerLine();
            bool bDelimited = ImportOptionsInfo.IsDelimitedFile;
            bool bAllValid = true;

            // Walks the same layout as SetSettingsPerLine: one row per column in each block, plus
            // one spacer row skipped between blocks.
            int ixStartRow = s_ixStartRow;
            for (int ixRow = 0; ixRow < icSettingsPerLine; ixRow++)
            {
                for (int ixCol = 0; ixCol < icColumns; ixCol++)
                {
                    if (ixStartRow > grid1.RowCount)
                        break; // Protect against having too many columns specified

                    string sHdrTxt = grid1[ixStartRow, CHDR].Text;
                    string sWidTxt = grid1[ixStartRow, CWID].Text;
                    // A delimited file needs a start column on every row and a fixed-width file
                    // needs a width; a blank value fails at once.
                    if (bDelimited && string.IsNullOrWhiteSpace(sHdrTxt)) { bAllValid = false; break; }
                    if (!bDelimited && string.IsNullOrWhiteSpace(sWidTxt)) { bAllValid = false; break; }

                    // A start of "0" fails for either file type, and a width of "0" fails for
                    // fixed-width files; for example start 3 and width 0 fails a fixed-width row.
                    if (sHdrTxt.Trim() == "0" || (!bDelimited && sWidTxt.Trim() == "0")) // Doesn't make sense
                    {
                        bAllValid = false;
                        break;
                    }

                    ixStartRow++;
                }
                if (!bAllValid)
                    break;
                ixStartRow++;
            }

            return bAllValid;
        }

        ///<summary>
        ///  Sets the settings per line to new value.
        ///  @param iNewValue The new value you want to change it to.
        ///</summary>
        private void SetSettingsPerLine(int iNewValue)
        {
            // Counts below one and an empty column selection leave the grid and model unchanged.
            if (iNewValue < 1)
                return;

            int icColumns = ImportOptionsInfo.SelectedColumns.Count;
            if (icColumns <= 0)
                return;

            // If grid doesn't have the correct rows allocated for the "headers" go ahead and allocate one "block"
            if (icColumns > 0 && grid1.RowCount < s_ixStartRow)
            {
                VerifyOrInitializeFieldInfo(ImportOptionsInfo);
                InitializeColumnSelectionInGrid(s_ixStartRow, ImportOptionsInfo.FieldInfo[0]);
            }

            int iOldValue = m_icSettingsPerLine;
            // The member is updated before the spinner, so a ValueChanged raised here re-enters
            // with equal old and new counts and changes nothing.
            spinSettingsPerLine.Value = m_icSettingsPerLine = iNewValue;
            // Each block takes one row per column plus one spacer row.
            int icRows = icColumns + 1;

            grid1.BeginUpdate();
            // Only need to add to the bottom of the grid if the new added count exceeds what's currently there
            grid1.RowCount = 1 + iNewValue * icRows;
            if (iNewValue > iOldValue)
            {
                // Start columns continue after the existing blocks; growing from 1 to 2 blocks
                // with 3 columns numbers the new rows 4, 5 and 6.
                int IterateColumns = (iOldValue * icColumns) + 1;
                for (int ixEachSetting = iOldValue; ixEachSetting < iNewValue; ixEachSetting++)
                {
                    int icFieldInfoCount = ImportOptionsInfo.FieldInfo.Count;
                    SettingsFieldInfo oSettingsInfo = null;
                    // A missing FieldInfo entry is created with defaults whose first start column
                    // follows the earlier blocks; an existing one is reused so its saved values
                    // are kept.
                    if (icFieldInfoCount == ixEachSetting)
                    {
                        int ixStartColumn = (ixEachSetting * icColumns) + 1;
                        oSettingsInfo = ImportOptionsInfo.GetDefaultSettingsFieldInfoForColumns(ixStartColumn);
                        ImportOptionsInfo.FieldInfo.Add(oSettingsInfo);
                    }
                    else
                    {
                        oSettingsInfo = ImportOptionsInfo.FieldInfo[ixEachSetting];
                    }

                    // For block 1 with 3 columns this is row 6, the spacer row, and the block's
                    // field rows are 7 to 9.
                    int ixStart = s_ixStartRow - 1 + (ixEachSetting * icRows);  // Subtracting 1 here becuase on first time through the loop, we need to skip the empty row at top
                    grid1.RowHeights[ixStart] = 5;  // Must be set before assigning BaseStyle

                    grid1.SetBaseStyle(EGridBaseStyle.EmptyBanner, GridRangeInfo.Row(ixStart));
                    grid1.SetBaseStyle(EGridBaseStyle.TableBanner, GridRangeInfo.Cells(ixStart + 1, FP, ixStart + icColumns, FP));
                    int ixP = 1;
                    foreach (string sParam in ImportOptionsInfo.SelectedColumns)
                    {
                        // Field labels carry the zero-based block index, so the second block shows
                        // a name such as "Name#1".
                        grid1[ixStart + ixP, FP].Text = string.Format("{0}#{1}", sParam, ixEachSetting);
                        grid1[ixStart + ixP, FP + 1].Text = IterateColumns.ToString();
                        ixP++;
                        IterateColumns++;
                    }
                    grid1.SetBaseStyle(EGridBaseStyle.ComboList, GridRangeInfo.Cells(ixStart + 1, CMB, ixStart + icColumns, CMB));
                    SetGridBorders(ixStart + 1, ixStart + icColumns);
                    InitializeGridComboBox(ixStart + 1, oSettingsInfo);
                }
            }
            else if(iNewValue < iOldValue)
            {
                // Shrinking only removes the last FieldInfo entries, one per removed block; the
                // extra rows were already dropped by the row count above.
                for (int ix = iNewValue; ix < iOldValue; ix++)
                {
                    int IconutFieldInfo = ImportOptionsInfo.FieldInfo.Count;
                    ImportOptionsInfo.FieldInfo.RemoveAt(IconutFieldInfo - 1); // In case settings were changed, because users can change them later, so we need to remove the last added item that got resized (down)
                }
            }
            grid1.EndUpdate();

            // Grid dictates the form height, maintain 15px bottom spacing, then add title bar height to the total
            Height = btnCancel.Bottom + 15 + (Height - ClientRectangle.Height);
            this.Refresh();
        }

        private void SetTruncateString(int ixRow, FieldRowItem oItem, ESettingsTruncateChar eTruncateChar)
        {
            // Derives the text from the chosen character and writes it to the item, then rebinds
            // the row so the grid shows it.
            oItem.TruncateString = oItem.GetTruncateStringFromTruncateChar(eTruncateChar);

            grid1.BeginUpdate();
            WriteTruncateStringToGrid(ixRow, oItem);
            grid1.EndUpdate();
        }

        ///<summary>
        /// Returns the number of settings per line.  Gets the integer value from the content of the
        /// number of setting controls.
        ///</summary>
        private int GetSettingsPerLine()
        {
            // The spinner's designer range of 1 to 5 keeps this value in that range.
            return (int)spinSettingsPerLine.Value;
        }

        public void ReadOptionsFromControls()
        {
            if (m_oImportOptionsInfo == null)
                return;

            m_oImportOptionsInfo.IsDelimitedFile = rbDelimited.Checked;
            m_oImportOptionsInfo.Delimiter = (EDelimiter)cmbDelimiter.SelectedValue;
            m_oImportOptionsInfo.IsTextQuoted = chkTextQuoted.Checked;
            m_oImportOptionsInfo.SettingsPerLine = m_icSettingsPerLine; // Use this member to avoid getting/setting extracting the number from grid each time
            m_oImportOptionsInfo.StartLine = (int)spinStartLine.Value;
            m_oImportOptionsInfo.IgnoreComments = chkIgnoreComments.Checked;
            // Each line of the comment box is one token; the designer default gives three
            // single-character tokens.
            m_oImportOptionsInfo.CommentTokens = txtComment.Lines;
            m_oImportOptionsInfo.ForceLegalSymbols = chkForceLegalSymbols.Checked;
            // Spaces are stripped from the shown text, and the text for "nothing" then becomes an
            // empty string in the next step.
            m_oImportOptionsInfo.SpaceConvertTo = cmbConvertChar.Text.Trim().Replace(" ", "");
            ReplaceSpaceConvertToNothing();
            m_oImportOptionsInfo.ForceProtestRules = chkProtestRules.Checked;
            m_oImportOptionsInfo.ClearExisting = chkClearExisting.Checked;
            m_oImportOptionsInfo.FieldInfo?.Clear();
            // True only when the invariant culture is selected; the current-culture entry leaves
            // values read in the user's culture.
            m_oImportOptionsInfo.IsValueInvariant = cmbCulture.Text == System.Globalization.CultureInfo.InvariantCulture.EnglishName;

            int icCols = m_oImportOptionsInfo.SelectedColumns.Count;
            int ixStartRow = s_ixStartRow;
            // FieldInfo is rebuilt from the grid, one entry per block, starting at row 3 and
            // moving on by the column count plus the spacer row.
            for (int ix = 0; ix < m_oImportOptionsInfo.SettingsPerLine; ix++)
            {
                m_oImportOptionsInfo.FieldInfo.Add(new SettingsFieldInfo(ix, grid1, ixStartRow, ImportOptionsInfo));
                ixStartRow += icCols;

                // Increment one extra row because of the merged/spanned row gap it in between each set of fields
                ixStartRow++;
            }
        }

        private void ReplaceSpaceConvertToNothing()
        {
            if (m_oImportOptionsInfo.SpaceConvertTo == LocalizedStrings.SR.ESpaceConvertTo_Nothing)
                m_oImportOptionsInfo.SpaceConvertTo = "";
        }

        public void WriteOptionsToControls(SettingsImportOptionsInfo oInfo)
        {
            if (oInfo == null)
                return;

            // Clear existing settings if columns are not localized
            if (!IsColumnsInPreferenceLocalized(oInfo))
            {
                oInfo.SelectedColumns.Clear();
                oInfo.FieldInfo.Clear();
            }

            // Setting a radio button raises rb_CheckedChanged, which updates the model's file type
            // and redraws the grid columns before the rest is loaded.
            if (oInfo.IsDelimitedFile)
                rbDelimited.Checked = true;
            else
                rbFixed.Checked = true;

            cmbDelimiter.SelectedValue = oInfo.Delimiter;

            chkTextQuoted.Checked = oInfo.IsTextQuoted;
            spinStartLine.Value = oInfo.StartLine;

            chkIgnoreComments.Checked = oInfo.IgnoreComments;
            txtComment.Lines = oInfo.CommentTokens;
            chkForceLegalSymbols.Checked = oInfo.ForceLegalSymbols;
            
            InitializeSpaceCharConverterComboBox(oInfo.SpaceConvertTo);

            chkProtestRules.Checked = oInfo.ForceProtestRules;
            chkClearExisting.Checked = oInfo.ClearExisting;
            // Relies on InitializeCulture having put the current culture at index 0 and the
            // invariant culture at index 1.
            cmbCulture.SelectedIndex = oInfo.IsValueInvariant ? 1 : 0;

            int icSettingsPerLine = oInfo.SettingsPerLine;
            // Guarantees at least one FieldInfo entry when columns are selected, so
            // SetSettingsPerLine can build the first block.
            VerifyOrInitializeFieldInfo(oInfo);

            int icSelectedCols = oInfo.SelectedColumns.Count;

            if (icSelectedCols > 0)
                SetSettingsPerLine(icSettingsPerLine);

            int ixStartRow = s_ixStartRow;
            int icFieldRows = oInfo.FieldInfo.Count;

            // If any block's field rows do not match the selected column count, the saved
            // positions are discarded and a single default block is seeded, leaving the grid as
            // SetSettingsPerLine built it.
            if (!DoesColumnsAndFieldRowItemsMatch(icSelectedCols, oInfo))
            {
                oInfo.FieldInfo.Clear();
                VerifyOrInitializeFieldInfo(oInfo);
                return;
            }

            // Each block is written at row 3, then at the previous start plus the column count
            // plus one spacer row.
            for (int ixSetting = 0; ixSetting < icFieldRows; ixSetting++)
            {
                WriteFieldInfo(ixStartRow, oInfo.FieldInfo[ixSetting]);
                ixStartRow += icSelectedCols;

                // Increment one extra row because of the merged/spanned row gap it in between each set of fields
                ixStartRow++;
            }
        }

        private bool IsColumnsInPreferenceLocalized(SettingsImportOptionsInfo oInfo)
        {
            foreach (string sCol in oInfo.SelectedColumns)
            {
                if (!Util.SettingsHelper.IsLocalizedColumnPresent(sCol))
                    return false;
            }

            return true;
        }

        private void InitializeSpaceCharConverterComboBox(string sCmbText)
        {
            int ix = 0;
            if (String.IsNullOrEmpty(sCmbText))
            {
                // An empty value, which ReadOptionsFromControls stores when the "nothing" entry is
                // chosen, selects index 2; unrecognized text falls back to index 0.
                ix = 2;
            }
            else
            {
                if (sCmbText == LocalizedStrings.SR.ESpaceConvertTo_Underscore)
                    ix = 0;
                else if (sCmbText == LocalizedStrings.SR.ESpaceConvertTo_Dollar)
                    ix = 1;
            }

            cmbConvertChar.SelectedIndex = ix;
        }

        private bool DoesColumnsAndFieldRowItemsMatch(int iColCount, SettingsImportOptionsInfo oInfo)
        {
            int icFieldRows = oInfo.FieldInfo.Count;
            // An empty FieldInfo list has nothing to mismatch and counts as a match.
            for (int ix = 0; ix < icFieldRows; ix++)
            {
                if (oInfo.FieldInfo[ix].FieldRowList.Count != iColCount)
                    return false;
            }
            return true;
        }

        private void VerifyOrInitializeFieldInfo(SettingsImportOptionsInfo oImportOptionsInfo)
        {
            int icSelCols = oImportOptionsInfo.SelectedColumns.Count;
            int icFCnt = oImportOptionsInfo.FieldInfo == null ? 0 : oImportOptionsInfo.FieldInfo.Count;

            // Seeds only when columns exist and there is no entry yet; existing entries are never
            // replaced.
            if (icSelCols > 0 && icFCnt == 0)
            {
                if (oImportOptionsInfo.FieldInfo == null)
                    oImportOptionsInfo.FieldInfo = new List<SettingsFieldInfo>();

                oImportOptionsInfo.FieldInfo.Add(oImportOptionsInfo.GetDefaultSettingsFieldInfoForColumns(1));  // Default starting column index is 1
            }
        }

        private void WriteFieldInfo(int ixStartRow, SettingsFieldInfo oInfo)
        {
            grid1.BeginUpdate();
            foreach (FieldRowItem oItem in oInfo.FieldRowList)
            {
                grid1[ixStartRow, FP].Text = oItem.ColumnName;
                int iCount = oItem.CombinedColsList.Count;
                // A delimited field may combine several file columns, written as a list such as
                // "2,5"; a fixed-width field shows only its first start column, or nothing when it
                // has none.
                string sColumnsText = ImportOptionsInfo.IsDelimitedFile ? string.Join(",", oItem.CombinedColsList) : iCount > 0 ? oItem.CombinedColsList[0].ToString() : string.Empty;
                grid1[ixStartRow, CHDR].Text = sColumnsText;
                grid1[ixStartRow, CWID].Text = oItem.ColumnWidth.ToString();

                // Write the truncate string and index to the grid
                if (ImportOptionsInfo.IsDelimitedFile)
                {
                    // Only delimited files use truncation, so fixed-width rows get an empty
                    // truncate cell instead of a binding.
                    oItem.ResolveStringAndEnum();
                    WriteTruncateStringToGrid(ixStartRow, oItem);
                }
                else
                {
                    grid1[ixStartRow, CTS].Text = String.Empty;
                }

                ixStartRow++;
            }
            grid1.EndUpdate();
        }

        private void WriteTruncateStringToGrid(int ixRow, FieldRowItem oItem)
        {
            // Binds the truncate text cell directly to the item, so edits in the grid land in the
            // model without a separate read.
            grid1.SetTextBinding(ixRow, CTS, null, null, oItem, nameof(oItem.TruncateString), false);
            // The dialog is passed as the listener here, which is how edits to the drop-down reach
            // CellChanged.
            grid1.SetEnumBinding(ixRow, CMB, this, null, oItem, nameof(oItem.TruncateChar), F6Shared.Localizer, typeof(ESettingsTruncateChar));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the grid starts with 5 columns and 2 header rows, settings per line
        /// is limited to 1 to 5 and the start line to 1 to 10000, and the culture list set here is
        /// cleared again by InitializeCulture.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lblReqColumns = new System.Windows.Forms.Label();
            this.lblReqSettingsFile = new System.Windows.Forms.Label();
            this.lblRequired = new System.Windows.Forms.Label();
            this.cmbCulture = new System.Windows.Forms.ComboBox();
            this.lblImportValues = new System.Windows.Forms.Label();
            this.btnSettingsColumn = new System.Windows.Forms.Button();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.txtSettingFilename = new System.Windows.Forms.TextBox();
            this.lblSettingsFile = new System.Windows.Forms.Label();
            this.BtnCompare = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.chkClearExisting = new System.Windows.Forms.CheckBox();
            this.chkProtestRules = new System.Windows.Forms.CheckBox();
            this.cmbConvertChar = new System.Windows.Forms.ComboBox();
            this.chkForceLegalSymbols = new System.Windows.Forms.CheckBox();
            this.txtComment = new System.Windows.Forms.TextBox();
            this.chkIgnoreComments = new System.Windows.Forms.CheckBox();
            this.chkTextQuoted = new System.Windows.Forms.CheckBox();
            this.spinStartLine = new System.Windows.Forms.NumericUpDown();
            this.lblStartLine = new System.Windows.Forms.Label();
            this.spinSettingsPerLine = new System.Windows.Forms.NumericUpDown();
            this.lblSettingsPerLine = new System.Windows.Forms.Label();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.cmbDelimiter = new System.Windows.Forms.ComboBox();
            this.rbDelimited = new System.Windows.Forms.RadioButton();
            this.rbFixed = new System.Windows.Forms.RadioButton();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnImport = new Obsaro.UI.Shared.HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).BeginInit();
            this.pnlGradient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinStartLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSettingsPerLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGradient
            // 
            this.pnlGradient.AutoScroll = true;
            this.pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(224, 232, 239), System.Drawing.Color.AliceBlue);
            this.pnlGradient.Controls.Add(this.lblReqColumns);
            this.pnlGradient.Controls.Add(this.lblReqSettingsFile);
            this.pnlGradient.Controls.Add(this.lblRequired);
            this.pnlGradient.Controls.Add(this.cmbCulture);
            this.pnlGradient.Controls.Add(this.lblImportValues);
            this.pnlGradient.Controls.Add(this.btnSettingsColumn);
            this.pnlGradient.Controls.Add(this.btnBrowse);
            this.pnlGradient.Controls.Add(this.txtSettingFilename);
            this.pnlGradient.Controls.Add(this.lblSettingsFile);
            this.pnlGradient.Controls.Add(this.BtnCompare);
            this.pnlGradient.Controls.Add(this.chkClearExisting);
            this.pnlGradient.Controls.Add(this.chkProtestRules);
            this.pnlGradient.Controls.Add(this.cmbConvertChar);
            this.pnlGradient.Controls.Add(this.chkForceLegalSymbols);
            this.pnlGradient.Controls.Add(this.txtComment);
            this.pnlGradient.Controls.Add(this.chkIgnoreComments);
            this.pnlGradient.Controls.Add(this.chkTextQuoted);
            this.pnlGradient.Controls.Add(this.spinStartLine);
            this.pnlGradient.Controls.Add(this.lblStartLine);
            this.pnlGradient.Controls.Add(this.spinSettingsPerLine);
            this.pnlGradient.Controls.Add(this.lblSettingsPerLine);
            this.pnlGradient.Controls.Add(this.grid1);
            this.pnlGradient.Controls.Add(this.cmbDelimiter);
            this.pnlGradient.Controls.Add(this.rbDelimited);
            this.pnlGradient.Controls.Add(this.rbFixed);
            this.pnlGradient.Controls.Add(this.btnCancel);
            this.pnlGradient.Controls.Add(this.btnImport);
            this.pnlGradient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGradient.ForeColor = System.Drawing.Color.Navy;
            this.pnlGradient.Location = new System.Drawing.Point(0, 0);
            this.pnlGradient.Name = "pnlGradient";
            this.pnlGradient.Size = new System.Drawing.Size(629, 691);
            this.pnlGradient.TabIndex = 0;
            // 
            // lblReqColumns
            // 
            this.lblReqColumns.AutoSize = true;
            this.lblReqColumns.BackColor = System.Drawing.Color.Transparent;
            this.lblReqColumns.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
            this.lblReqColumns.ForeColor = System.Drawing.Color.Maroon;
            this.lblReqColumns.Location = new System.Drawing.Point(522, 241);
            this.lblReqColumns.Name = "lblReqColumns";
            this.lblReqColumns.Size = new System.Drawing.Size(91, 13);
            this.lblReqColumns.TabIndex = 27;
            this.lblReqColumns.Text = "* Setting columns";
            // 
            // lblReqSettingsFile
            // 
            this.lblReqSettingsFile.AutoSize = true;
            this.lblReqSettingsFile.BackColor = System.Drawing.Color.Transparent;
            this.lblReqSettingsFile.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Italic);
            this.lblReqSettingsFile.ForeColor = System.Drawing.Color.Maroon;
            this.lblReqSettingsFile.Location = new System.Drawing.Point(506, 33);
            this.lblReqSettingsFile.Name = "lblReqSettingsFile";
            this.lblReqSettingsFile.Size = new System.Drawing.Size(72, 13);
            this.lblReqSettingsFile.TabIndex = 26;
            this.lblReqSettingsFile.Text = "* Settings file";
            // 
            // lblRequired
            // 
            this.lblRequired.AutoSize = true;
            this.lblRequired.BackColor = System.Drawing.Color.AliceBlue;
            this.lblRequired.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequired.ForeColor = System.Drawing.Color.Maroon;
            this.lblRequired.Location = new System.Drawing.Point(10, 671);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Size = new System.Drawing.Size(56, 13);
            this.lblRequired.TabIndex = 25;
            this.lblRequired.Text = "*Required";
            // 
            // cmbCulture
            // 
            this.cmbCulture.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCulture.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCulture.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbCulture.FormattingEnabled = true;
            this.cmbCulture.Items.AddRange(new object[] {
            ",",
            "{space}",
            "{tab}",
            ":"});
            this.cmbCulture.Location = new System.Drawing.Point(401, 85);
            this.cmbCulture.Name = "cmbCulture";
            this.cmbCulture.Size = new System.Drawing.Size(187, 22);
            this.cmbCulture.TabIndex = 24;
            // 
            // lblImportValues
            // 
            this.lblImportValues.AutoSize = true;
            this.lblImportValues.BackColor = System.Drawing.Color.Transparent;
            this.lblImportValues.Location = new System.Drawing.Point(34, 88);
            this.lblImportValues.Name = "lblImportValues";
            this.lblImportValues.Size = new System.Drawing.Size(105, 14);
            this.lblImportValues.TabIndex = 23;
            this.lblImportValues.Text = "$Import values in:";
            // 
            // btnSettingsColumn
            // 
            this.btnSettingsColumn.Location = new System.Drawing.Point(48, 202);
            this.btnSettingsColumn.Name = "btnSettingsColumn";
            this.btnSettingsColumn.Size = new System.Drawing.Size(245, 23);
            this.btnSettingsColumn.TabIndex = 22;
            this.btnSettingsColumn.Text = "$Select Settings Column";
            this.btnSettingsColumn.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(37, 24);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(156, 23);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "$Select Settings File";
            this.btnBrowse.UseVisualStyleBackColor = true;
            // 
            // txtSettingFilename
            // 
            this.txtSettingFilename.Location = new System.Drawing.Point(37, 53);
            this.txtSettingFilename.Name = "txtSettingFilename";
            this.txtSettingFilename.ReadOnly = true;
            this.txtSettingFilename.Size = new System.Drawing.Size(551, 22);
            this.txtSettingFilename.TabIndex = 21;
            this.txtSettingFilename.TabStop = false;
            // 
            // lblSettingsFile
            // 
            this.lblSettingsFile.AutoSize = true;
            this.lblSettingsFile.BackColor = System.Drawing.Color.Transparent;
            this.lblSettingsFile.Location = new System.Drawing.Point(34, 7);
            this.lblSettingsFile.Name = "lblSettingsFile";
            this.lblSettingsFile.Size = new System.Drawing.Size(207, 14);
            this.lblSettingsFile.TabIndex = 1;
            this.lblSettingsFile.Text = "$Please select Settings file to import";
            // 
            // BtnCompare
            // 
            this.BtnCompare.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.BtnCompare.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnCompare.ForeColor = System.Drawing.Color.DarkBlue;
            this.BtnCompare.Location = new System.Drawing.Point(223, 652);
            this.BtnCompare.Name = "BtnCompare";
            this.BtnCompare.Size = new System.Drawing.Size(108, 32);
            this.BtnCompare.TabIndex = 19;
            this.BtnCompare.Text = "$Compare";
            this.BtnCompare.UseVisualStyleBackColor = true;
            // 
            // chkClearExisting
            // 
            this.chkClearExisting.AutoSize = true;
            this.chkClearExisting.Location = new System.Drawing.Point(43, 620);
            this.chkClearExisting.Name = "chkClearExisting";
            this.chkClearExisting.Size = new System.Drawing.Size(239, 18);
            this.chkClearExisting.TabIndex = 18;
            this.chkClearExisting.Text = "$Clear all exiting settings before import";
            this.chkClearExisting.UseVisualStyleBackColor = true;
            // 
            // chkProtestRules
            // 
            this.chkProtestRules.BackColor = System.Drawing.Color.Transparent;
            this.chkProtestRules.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkProtestRules.Checked = true;
            this.chkProtestRules.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkProtestRules.Location = new System.Drawing.Point(43, 562);
            this.chkProtestRules.Name = "chkProtestRules";
            this.chkProtestRules.Size = new System.Drawing.Size(441, 50);
            this.chkProtestRules.TabIndex = 17;
            this.chkProtestRules.Text = "$Apply ProTesT settings import rules\r\nPrepend \"_\" to setting names that\r\nbegin with a number or match ProTesT reserved names\r\n";
            this.chkProtestRules.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkProtestRules.UseVisualStyleBackColor = false;
            // 
            // cmbConvertChar
            // 
            this.cmbConvertChar.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbConvertChar.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbConvertChar.FormattingEnabled = true;
            this.cmbConvertChar.Location = new System.Drawing.Point(504, 511);
            this.cmbConvertChar.Name = "cmbConvertChar";
            this.cmbConvertChar.Size = new System.Drawing.Size(83, 22);
            this.cmbConvertChar.TabIndex = 16;
            // 
            // chkForceLegalSymbols
            // 
            this.chkForceLegalSymbols.BackColor = System.Drawing.Color.Transparent;
            this.chkForceLegalSymbols.Checked = true;
            this.chkForceLegalSymbols.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkForceLegalSymbols.Location = new System.Drawing.Point(43, 502);
            this.chkForceLegalSymbols.Name = "chkForceLegalSymbols";
            this.chkForceLegalSymbols.Size = new System.Drawing.Size(441, 45);
            this.chkForceLegalSymbols.TabIndex = 15;
            this.chkForceLegalSymbols.Text = "$ To ensure setting names are valid, replace all spaces with";
            this.chkForceLegalSymbols.UseVisualStyleBackColor = false;
            // 
            // txtComment
            // 
            this.txtComment.Location = new System.Drawing.Point(504, 439);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Size = new System.Drawing.Size(83, 62);
            this.txtComment.TabIndex = 14;
            this.txtComment.Text = "%\r\n#\r\n'";
            // 
            // chkIgnoreComments
            // 
            this.chkIgnoreComments.AutoSize = true;
            this.chkIgnoreComments.BackColor = System.Drawing.Color.Transparent;
            this.chkIgnoreComments.Checked = true;
            this.chkIgnoreComments.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkIgnoreComments.Location = new System.Drawing.Point(43, 439);
            this.chkIgnoreComments.Name = "chkIgnoreComments";
            this.chkIgnoreComments.Size = new System.Drawing.Size(255, 18);
            this.chkIgnoreComments.TabIndex = 13;
            this.chkIgnoreComments.Text = "$Ignore (comments) lines that start with ";
            this.chkIgnoreComments.UseVisualStyleBackColor = false;
            // 
            // chkTextQuoted
            // 
            this.chkTextQuoted.AutoSize = true;
            this.chkTextQuoted.BackColor = System.Drawing.Color.Transparent;
            this.chkTextQuoted.Location = new System.Drawing.Point(69, 143);
            this.chkTextQuoted.Name = "chkTextQuoted";
            this.chkTextQuoted.Size = new System.Drawing.Size(224, 18);
            this.chkTextQuoted.TabIndex = 5;
            this.chkTextQuoted.Text = "Text fields are set off by quotes {\"}";
            this.chkTextQuoted.UseVisualStyleBackColor = false;
            // 
            // spinStartLine
            // 
            this.spinStartLine.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spinStartLine.Location = new System.Drawing.Point(501, 404);
            this.spinStartLine.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.spinStartLine.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinStartLine.Name = "spinStartLine";
            this.spinStartLine.Size = new System.Drawing.Size(86, 22);
            this.spinStartLine.TabIndex = 12;
            this.spinStartLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinStartLine.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblStartLine
            // 
            this.lblStartLine.AutoSize = true;
            this.lblStartLine.BackColor = System.Drawing.Color.Transparent;
            this.lblStartLine.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartLine.Location = new System.Drawing.Point(40, 404);
            this.lblStartLine.Name = "lblStartLine";
            this.lblStartLine.Size = new System.Drawing.Size(116, 14);
            this.lblStartLine.TabIndex = 11;
            this.lblStartLine.Text = "$Start in File at Line";
            // 
            // spinSettingsPerLine
            // 
            this.spinSettingsPerLine.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.spinSettingsPerLine.Location = new System.Drawing.Point(523, 203);
            this.spinSettingsPerLine.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spinSettingsPerLine.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinSettingsPerLine.Name = "spinSettingsPerLine";
            this.spinSettingsPerLine.Size = new System.Drawing.Size(65, 22);
            this.spinSettingsPerLine.TabIndex = 9;
            this.spinSettingsPerLine.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.spinSettingsPerLine.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblSettingsPerLine
            // 
            this.lblSettingsPerLine.AutoSize = true;
            this.lblSettingsPerLine.BackColor = System.Drawing.Color.Transparent;
            this.lblSettingsPerLine.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSettingsPerLine.Location = new System.Drawing.Point(410, 211);
            this.lblSettingsPerLine.Name = "lblSettingsPerLine";
            this.lblSettingsPerLine.Size = new System.Drawing.Size(107, 14);
            this.lblSettingsPerLine.TabIndex = 8;
            this.lblSettingsPerLine.Text = "$Settings per Line";
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.BanneredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5)});
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
            this.grid1.ColCount = 5;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 99),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 16)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(48, 241);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Field Positions";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle2.StyleInfo.Text = "";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle3.StyleInfo.Text = "$Start (Column)";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle4.StyleInfo.Text = "$Width";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle5.StyleInfo.Text = "$Truncate at character";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 2;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 41)});
            this.grid1.Size = new System.Drawing.Size(468, 149);
            this.grid1.SizingParent = this.pnlGradient;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 10;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // cmbDelimiter
            // 
            this.cmbDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDelimiter.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbDelimiter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbDelimiter.FormattingEnabled = true;
            this.cmbDelimiter.Items.AddRange(new object[] {
            ",",
            "{space}",
            "{tab}",
            ":"});
            this.cmbDelimiter.Location = new System.Drawing.Point(471, 114);
            this.cmbDelimiter.Name = "cmbDelimiter";
            this.cmbDelimiter.Size = new System.Drawing.Size(117, 22);
            this.cmbDelimiter.TabIndex = 4;
            // 
            // rbDelimited
            // 
            this.rbDelimited.AutoSize = true;
            this.rbDelimited.BackColor = System.Drawing.Color.Transparent;
            this.rbDelimited.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbDelimited.Location = new System.Drawing.Point(37, 114);
            this.rbDelimited.Name = "rbDelimited";
            this.rbDelimited.Size = new System.Drawing.Size(82, 18);
            this.rbDelimited.TabIndex = 3;
            this.rbDelimited.TabStop = true;
            this.rbDelimited.Text = "$Delimited";
            this.rbDelimited.UseVisualStyleBackColor = false;
            // 
            // rbFixed
            // 
            this.rbFixed.AutoSize = true;
            this.rbFixed.BackColor = System.Drawing.Color.Transparent;
            this.rbFixed.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbFixed.Location = new System.Drawing.Point(37, 169);
            this.rbFixed.Name = "rbFixed";
            this.rbFixed.Size = new System.Drawing.Size(97, 18);
            this.rbFixed.TabIndex = 7;
            this.rbFixed.TabStop = true;
            this.rbFixed.Text = "$Fixed Width";
            this.rbFixed.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(463, 652);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 32);
            this.btnCancel.TabIndex = 21;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            this.btnImport.BackColor = System.Drawing.Color.FromArgb(212, 228, 250);
            this.btnImport.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnImport.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnImport.Location = new System.Drawing.Point(343, 652);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(108, 32);
            this.btnImport.TabIndex = 20;
            this.btnImport.Text = "$Import";
            this.btnImport.UseVisualStyleBackColor = true;
            // 
            // SettingsImportOptionsDialog
            // 
            this.AcceptButton = this.btnImport;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(629, 691);
            this.Controls.Add(this.pnlGradient);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsImportOptionsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "0.0";
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).EndInit();
            this.pnlGradient.ResumeLayout(false);
            this.pnlGradient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinStartLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinSettingsPerLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Holds the buttons created with this container so that Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGradient;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Obsaro.UI.Shared.HintPanelButton btnImport;
        private System.Windows.Forms.CheckBox chkTextQuoted;
        private System.Windows.Forms.NumericUpDown spinStartLine;
        private System.Windows.Forms.Label lblStartLine;
        private System.Windows.Forms.NumericUpDown spinSettingsPerLine;
        private System.Windows.Forms.Label lblSettingsPerLine;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.ComboBox cmbDelimiter;
        private System.Windows.Forms.RadioButton rbDelimited;
        private System.Windows.Forms.RadioButton rbFixed;
        private System.Windows.Forms.CheckBox chkForceLegalSymbols;
        private System.Windows.Forms.TextBox txtComment;
        private System.Windows.Forms.CheckBox chkIgnoreComments;
        private System.Windows.Forms.ComboBox cmbConvertChar;
        private System.Windows.Forms.CheckBox chkProtestRules;
        private System.Windows.Forms.CheckBox chkClearExisting;
        private Obsaro.UI.Shared.HintPanelButton BtnCompare;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.TextBox txtSettingFilename;
        private System.Windows.Forms.Label lblSettingsFile;
        private System.Windows.Forms.ComboBox cmbCulture;
        private System.Windows.Forms.Label lblImportValues;
        private System.Windows.Forms.Button btnSettingsColumn;
        private System.Windows.Forms.Label lblRequired;
        private System.Windows.Forms.Label lblReqColumns;
        private System.Windows.Forms.Label lblReqSettingsFile;
    }
}
