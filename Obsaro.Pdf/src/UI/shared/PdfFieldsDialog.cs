/*
 * Shows a PDF step's non-text data entry items in a grid: one row per item with its number, label,
 * localized field type, pass/fail rating and rating image, then a thin spacer row and an overall
 * rating row. The constructor builds the grid and its header labels. Initalize must run after
 * PdfStep and TestRunning are set, because the rebuild reads the step's items and the first
 * primary result of the step's current test run. While a test is running, manually rated items get
 * an editable combo bound to the result item's Rating, and each change comes back through
 * CellChanged, which rebuilds the whole grid. Grid size changes drive AdjustLayout, which fits the
 * form around the grid and the Close button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6;
using Obsaro.F6.Model;
using CysaRo;
using Obsaro.Util;

using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Obsaro.UI;
using Obsaro.UI.Grid;

using PdfStrings = Obsaro.Pdf.LocalizedStrings.SR;
using F6Strings = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.Pdf.UI.shared
{
    /// <summary>
    /// Acts as the cell change listener for its own grid, so rating edits made in the bound combo
    /// cells lead to a full grid rebuild.
    /// </summary>
    public class PdfFieldsDialog : Form, ICellChangeListener
    {
        #region Class Data Memebers

        #region Private

        /// <summary>
        /// Step whose items are listed; ResyncRuntimeGrid and GetItemCount dereference it, so it
        /// must be set before Initalize or ForceResync.
        /// </summary>
        PdfStep m_oPdfStep;

        /// <summary>
        /// Row 1 is the banner and row 2 the column header (row 0 and column 0 are hidden), so item
        /// rows start at row 3.
        /// </summary>
        private const int s_ixRow1stRuntimeItem = 3;
        private const int BNR = 1;
        private const int HDR = 2;
        /// <summary>
        /// Column indices: item number, label, field type, rating text or combo, and the pass/fail
        /// image in column 5.
        /// </summary>
        private const int RNUM = 1;
        private const int RLBL = 2;
        private const int RTYP = 3;
        private const int RPFE = 4;
        private const int RPFI = 5;

        /// <summary>
        /// Read only while the grid is rebuilt, so changing it takes effect at the next resync.
        /// </summary>
        private bool m_bTestRunning;

        private IContainer components;
        private Button btnClose;
        private BoundGrid gridRuntime;

        #endregion Private


        #endregion Class Data Memebers

        #region Class Properties

        /// <summary>
        /// Gets/Sets this info item displayed by this editor
        /// </summary>
        public PdfStep PdfStep
        {
            get
            {
                return this.m_oPdfStep;
            }

            set
            {
                this.m_oPdfStep = value;
            }
        }

        /// <summary>
        /// Takes the first test point's primary result of the current run. Callers dereference it
        /// without a null check, so a resync needs a current test run.
        /// </summary>
        private ResultInfoDataEntryStep CurrentResult
        {
            get
            {
                if (this.PdfStep.CurrentTestRun != null)
                {
                    return
                        (ResultInfoDataEntryStep)this.PdfStep.CurrentTestRun.TestPointResults[0].PrimaryResult;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Gets/Sets this flag that indicates whether an editor is being run on behalf of an
        /// active test run.
        /// </summary>
        public bool TestRunning
        {
            get
            {
                return m_bTestRunning;
            }
            set
            {
                m_bTestRunning = value;
            }
        }

        #endregion Class Properties

        #region Construction

        /// <summary>
        /// The grid exists only after InitializeComponent, so grid setup and labels follow it. The
        /// size handler is attached last, so later grid size changes re-run the layout.
        /// </summary>
        public PdfFieldsDialog()
        {
            InitializeComponent();
            this.InitializeGrid();
            this.InitializeLiterals();
            this.gridRuntime.SizeChanged += this.grid_SizeChanged;
        }

        protected override void OnLoad( EventArgs e )
        {
            base.OnLoad( e );
            this.gridRuntime.SizingParent = this;
        }

        protected override void OnActivated( EventArgs e )
        {
            base.OnActivated(e);
            // Moves keyboard focus into the grid each time the dialog becomes active.
            this.gridRuntime.Focus();
        }

        #endregion // Construction

        #region Event Handlers

        #region Widgets

        private void btnClose_Click( object sender, EventArgs e )
        {
            this.Close();
        }

        private void grid_SizeChanged( object sender, EventArgs e )
        {
            this.AdjustLayout();
        }

        #endregion // Widgets

        #endregion Event Handlers

        #region Grid Logic

        /// <summary>
        /// Initializes the grid by setting things like images, combo boxes, etc.
        /// </summary>
        private void InitializeGrid()
        {
            this.gridRuntime.BeginUpdate();

            // Hiding row 0 and column 0 makes the visible grid start at index 1, which the row and
            // column constants assume.
            this.gridRuntime.HideCols[0] = this.gridRuntime.HideRows[0] = true;
            this.gridRuntime.DropDownRowCount = 30;

            // Set the frozen head row count. 
            this.gridRuntime.HeaderRowCount = 
            this.gridRuntime.Rows.FrozenCount = 2;

            // Don't use any grid vertical margin editing so that the grid's current height stays the constant       
            this.gridRuntime.ForceVerticalFitToParent = true;               

            // Size the PASS/FAIL column to a fixed size.
            this.gridRuntime.ColWidths[RPFI] = StylePreferences.GridButtonCellWidth;

            this.gridRuntime.VMargin = 40;

            this.gridRuntime.EndUpdate();
        }

        /// <summary>
        /// Initializes the literal strings/labels seen in the grid
        /// </summary>
        private void InitializeLiterals()
        {
            // Initialize the literal text strings. Fortunately for us, we can use a grid layout
            // technique that ensures that all of our labels end up in the exact same place within the
            // grid even in different locales where label widths may vary.
            this.gridRuntime.SetCellValue(BNR, RNUM, PdfStrings.PdfDlg_Banner);
            // These localized texts replace the designer's placeholder header texts. Column 5, the
            // image column, keeps an empty header.
            this.gridRuntime.SetCellValue(HDR, RLBL, PdfStrings.PdfDlg_Label);
            this.gridRuntime.SetCellValue(HDR, RTYP, PdfStrings.PdfDlg_FieldType);
            this.gridRuntime.SetCellValue(HDR, RPFE, PdfStrings.PdfDlg_Rating);
            this.Text = PdfStrings.PdfDlg_Title;
        }

        /// <summary>
        /// Syncs the runtime results grid to ensure all items are listed properly
        /// </summary>
        private void ResyncRuntimeGrid()
        {
            // Start out by removing all current runtime rows
            this.gridRuntime.RowCount = 2;
            int ixRow = -1;

            int ixItem;
            // Text items are skipped, so only the items counted here get rows.
            int iItemCount = GetItemCount(this.m_oPdfStep);

            // Assign the appropriate number of rows needed for items.
            ixRow = this.gridRuntime.RowCount += iItemCount;
            // After the row count grows, ixRow is the last item row. With 4 counted items,
            // RowCount goes from 2 to 6 and rows 3 to 6 get pass/fail image cells.
            this.gridRuntime.MakeImageCells(GridRangeInfo.Cells(s_ixRow1stRuntimeItem, RPFI,
                ixRow, RPFI), GeneralImagesHelper.PassFailImageList, -1);

            // Grey out all the label and type cells
            this.gridRuntime.SetBaseStyle(EGridBaseStyle.GradientDisabled, GridRangeInfo.Cells(s_ixRow1stRuntimeItem, RNUM,
                ixRow, RTYP));

            // Counts only displayed items, so rows stay contiguous, while ixItem keeps the item's
            // position in Items.
            int ixRuntimeItem = 0;
            for (ixItem = 0; ixItem < this.m_oPdfStep.Items.Count; ixItem++)
            {
                DataEntryItem oItem = this.m_oPdfStep.Items[ixItem];

                if (oItem.DataType != EDataEntryData.Text)
                {
                    // The result item is looked up by the item's position in Items, not by its
                    // grid row, so ResultItems is expected to line up with Items.
                    DataEntryResultItem oResultItem = this.CurrentResult.ResultItems[ixItem];
                    {
                        // Example: with Items [Number, Text, Date], Number goes to row 3 as #1 and
                        // Date to row 4 as #2.
                        ixRow = s_ixRow1stRuntimeItem + ixRuntimeItem;

                        // Create the readonly cells first and fill in their values.
                        this.gridRuntime.SetCellValue(ixRow, RNUM, 1 + ixRuntimeItem);
                        this.gridRuntime.SetCellValue(ixRow, RLBL, oItem.Label);
                        this.gridRuntime.SetCellValue(ixRow, RTYP,
                            F6Shared.Localizer.EnumString(typeof(EDataEntryData), oItem.DataType));

                        // Handle rating for this item
                        switch (oItem.RatingPrompt)
                        {
                            // Non-rated field
                            case EDataEntryRatingPrompt.None:
                                {
                                    // Unrated items show the "none" text in a locked cell.
                                    this.gridRuntime.SetCellReadOnly(ixRow, RPFE, true);
                                    this.gridRuntime.SetCellValue(ixRow, RPFE, F6Strings.EDataEntryRatingPrompt_None);
                                    break;
                                }

                            // Indiate a step-level rating will be used
                            case EDataEntryRatingPrompt.UseStepLevel:
                                {
                                    this.gridRuntime.SetCellReadOnly(ixRow, RPFE, true);
                                    this.gridRuntime.SetCellValue(ixRow, RPFE, F6Strings.EDataEntryRatingPrompt_Auto_STEP);
                                    break;
                                }

                            // Allow rating
                            case EDataEntryRatingPrompt.Manual:
                                {
                                    // Only during a test run does the cell become a pass/fail
                                    // combo bound to the result item's Rating. This dialog is
                                    // passed as the listener, so CellChanged hears each edit.
                                    if (m_bTestRunning)
                                    {
                                        this.gridRuntime.SetBaseStyle(ixRow, RPFE, EGridBaseStyle.ComboBox);
                                        this.gridRuntime.SetEnumBinding(
                                            ixRow, RPFE,
                                            this,
                                            oItem, oResultItem, "Rating", CysaRo.CysaRo.Localizer,
                                            typeof(EPassFail), "MANUAL",
                                            EPassFail.UNDETERMINED);
                                        this.gridRuntime.SetImageIndex(ixRow, RPFI, (int)oResultItem.Rating);
                                    }
                                    else
                                    {
                                        // Outside a test run the rating is shown only as its enum
                                        // name.
                                        this.gridRuntime.SetCellValue(ixRow, RPFE, oResultItem.Rating.ToString());
                                    }
                                    // Locks the rating cell whenever no test is running.
                                    this.gridRuntime.SetCellReadOnly(ixRow, RPFE, !m_bTestRunning);
                                    break;
                                }
                            default:
                                break;
                        }

                        // Sets the image for every rated case. The enum's integer value is used as
                        // the index into the pass/fail image list.
                        this.gridRuntime.SetImageIndex(ixRow, RPFI, (int)oResultItem.Rating);

                        ixRuntimeItem++;
                    }
                }
            }

            // Adds a spacer row and the overall row, and ixRow becomes the overall row. Example:
            // with 2 items, RowCount goes from 4 to 6, so row 5 is the 5-pixel spacer and row 6
            // holds the overall rating.
            ixRow = this.gridRuntime.RowCount += 2;
            this.gridRuntime.RowHeights[ixRow - 1] = 5;

            this.gridRuntime.SetBaseStyle(EGridBaseStyle.GradientEnabled, GridRangeInfo.Row(ixRow - 1));
            this.gridRuntime.SetBaseStyle(EGridBaseStyle.GradientEnabled, GridRangeInfo.Cells(ixRow, RNUM, ixRow, RTYP));
            // The spacer row and the overall row's left cells take the form's back color, so only
            // the rating cells stand out.
            this.gridRuntime.SetCellBackColor(this.BackColor, GridRangeInfo.Row(ixRow - 1));
            this.gridRuntime.SetCellBackColor(this.BackColor, GridRangeInfo.Cells(ixRow, RNUM, ixRow, RTYP));

            // Enable the overall rating cell
            this.gridRuntime.SetBaseStyle(ixRow, RTYP, EGridBaseStyle.StaticText);
            // The overall label sits in the type column, and its value goes in the rating column
            // next to it.
            this.gridRuntime.SetCellValue(ixRow, RTYP, PdfStrings.PdfDlg_OverallRating);

            // Make sure some visual indication shows whether the overall rating cell is r/w
            // and enable it only if necessary
            if (this.m_oPdfStep.RatingPrompt != EDataEntryRatingPrompt.Manual)
            {
                // The overall cell stays writable only when the step's own rating prompt is
                // Manual.
                this.gridRuntime.SetCellReadOnly(ixRow, RPFE, true);
            }

            // Overall rating image cell, filled by UpdateOverallRating.
            this.gridRuntime.MakeImageCell(ixRow, RPFI, GeneralImagesHelper.PassFailImageList, -1);

            // Refresh the overall rating cell
            this.UpdateOverallRating();

            // Adjust the row and column sizes
            this.gridRuntime.RowHeights.ResizeToFit(GridRangeInfo.Cols(RLBL, RTYP), GridResizeToFitOptions.NoShrinkSize);
        }

        /// <summary>
        /// Calculates the number of items in the pdf step.
        /// </summary>
        private int GetItemCount(PdfStep oStep)
        {
            // Must use the same filter as the loop in ResyncRuntimeGrid, so the rows allocated
            // match the rows filled.
            int ret = 0;

            foreach (DataEntryItem oItem in oStep.Items)
            {
                if (oItem.DataType != EDataEntryData.Text)
                    ret++;
            }
            return ret;
        }

        /// <summary>
        /// Updates the overall result field at the bottom of the grid
        /// </summary>
        private void UpdateOverallRating()
        {
            // The overall row is the last row, which holds only after ResyncRuntimeGrid has
            // appended it. The value is the result's PassFail, shown as localized text and as an
            // image index.
            int ixRow = this.gridRuntime.RowCount;
            this.gridRuntime.SetCellValue(ixRow, RPFE, CysaRo.CysaRo.Localizer.EnumString(
                typeof(EPassFail), this.CurrentResult.PassFail, "MANUAL"));
            this.gridRuntime.SetImageIndex(ixRow, RPFI, (int)this.CurrentResult.PassFail);
        }

        /// <summary>
        /// This sets up the layout of the controls to match the size of the grid content.
        /// </summary>
        private void AdjustLayout()
        {
            // Pins the grid at (10, 15) and widens the form to the grid's right edge plus the
            // 10-pixel left offset and 15 more. A grid right edge of 425 gives a Width of 450.
            SuspendLayout();
            this.gridRuntime.Top = 15;
            this.gridRuntime.Left = 10;
            this.Width = this.gridRuntime.Right + this.gridRuntime.Left + 15;

            this.btnClose.Top = this.gridRuntime.Bottom + 5;
            // Right-aligns the button with the grid, inset by the button's margin.
            this.btnClose.Left = this.gridRuntime.Right - this.btnClose.Width - this.btnClose.Margin.All;

            // Adds the border and title bar height (Height minus client height), so the client
            // area ends 10 pixels below the button.
            this.Height = this.btnClose.Bottom + 10 +
                (this.Height - this.ClientRectangle.Height);
            ResumeLayout();
        }
        #endregion // Grid Logic

        #region ICellChangeListener Members

        /// <summary>
        /// Only Rating or PassFail changes matter here. The full rebuild re-reads every result, so
        /// both the item image and the overall rating cell are refreshed.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol,
            object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {

            // If the rating has changed, update the overall rating in the grid
            switch (sDataMember)
            {
                case "Rating":
                case "PassFail":
                    this.ResyncRuntimeGrid();
                    break;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This method forces the current grid to be resynced
        /// </summary>
        public void ForceResync()
        {
            // Rebuilds without calling AdjustLayout, so the layout follows only through the grid's
            // SizeChanged handler.
            this.ResyncRuntimeGrid();
        }

        /// <summary>
        /// Entry point after PdfStep and TestRunning are set: fills the grid, then sizes the form
        /// around it.
        /// </summary>
        public void Initalize()
        {
        this.ResyncRuntimeGrid();
        this.AdjustLayout();
        }
        #endregion // Public Methods

        #region Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The row count of 11 and the placeholder header texts set here are overwritten at
        /// runtime. The covered range merges the banner across columns 1 to 5 of row 1.
        /// </summary>
        private void InitializeComponent()
        {
            GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
            this.btnClose = new Button();
            this.gridRuntime = new BoundGrid();
            ((ISupportInitialize)(this.gridRuntime)).BeginInit();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.Location = new Point(354, 316);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(81, 26);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // gridRuntime
            // 
            this.gridRuntime.ActivateCurrentCellBehavior = GridCellActivateAction.SelectAll | GridCellActivateAction.ClickOnCell;
            this.gridRuntime.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.DoNothing;
            this.gridRuntime.ColCount = 5;
            this.gridRuntime.ColWidthEntries.AddRange(new GridColWidth[] {
                new GridColWidth(0, 35),
                new GridColWidth(1, 41),
                new GridColWidth(2, 136),
                new GridColWidth(3, 159),
                new GridColWidth(5, 29)});
            this.gridRuntime.CoveredRanges.AddRange(new GridRangeInfo[] {
                GridRangeInfo.Cells(1, 1, 1, 5)});
            this.gridRuntime.DefaultColWidth = 100;
            this.gridRuntime.DefaultRowHeight = 23;
            this.gridRuntime.ForceGridToExactSize = false;
            this.gridRuntime.ForceVerticalFitToParent = false;
            this.gridRuntime.ForeColor = SystemColors.ControlText;
            this.gridRuntime.HighlightFrozenLine = false;
            this.gridRuntime.HMargin = 10;
            this.gridRuntime.HorizontalThumbTrack = true;
            this.gridRuntime.HScrollBehavior = GridScrollbarMode.Disabled;
            this.gridRuntime.HScrollPixel = true;
            this.gridRuntime.Location = new Point(29, 25);
            this.gridRuntime.MaxRows = -1;
            this.gridRuntime.Name = "gridRuntime";
            gridRangeStyle1.Range = GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Pdf Fields";
            gridRangeStyle2.Range = GridRangeInfo.Cells(1, 2, 1, 5);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.Range = GridRangeInfo.Cell(2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "#";
            gridRangeStyle4.Range = GridRangeInfo.Cell(2, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Label";
            gridRangeStyle5.Range = GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Field Type";
            gridRangeStyle6.Range = GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$P/F Rating";
            gridRangeStyle7.Range = GridRangeInfo.Cell(2, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            this.gridRuntime.RangeStyles.AddRange(new GridRangeStyle[] {
                gridRangeStyle1,
                gridRangeStyle2,
                gridRangeStyle3,
                gridRangeStyle4,
                gridRangeStyle5,
                gridRangeStyle6,
                gridRangeStyle7});
            this.gridRuntime.ResizeColsBehavior = GridResizeCellsBehavior.ResizeSingle
                | GridResizeCellsBehavior.InsideGrid
                | GridResizeCellsBehavior.OutlineBounds
                | GridResizeCellsBehavior.IgnoreHeaders
                | GridResizeCellsBehavior.AllowDragOutside;
            this.gridRuntime.RightToLeft = RightToLeft.No;
            this.gridRuntime.RowCount = 11;
            this.gridRuntime.RowHeightEntries.AddRange(new GridRowHeight[] {
                new GridRowHeight(0, 25)});
            this.gridRuntime.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridRuntime.Size = new Size(415, 80);
            this.gridRuntime.SizingParent = this;
            this.gridRuntime.SmartSizeBox = false;
            this.gridRuntime.TabIndex = 1;
            this.gridRuntime.ThemesEnabled = true;
            this.gridRuntime.UseNewLayoutApproach = false;
            this.gridRuntime.UseRightToLeftCompatibleTextBox = true;
            this.gridRuntime.VerticalThumbTrack = true;
            this.gridRuntime.VMargin = 10;
            this.gridRuntime.VScrollBehavior = GridScrollbarMode.Disabled;
            this.gridRuntime.VScrollPixel = true;
            this.gridRuntime.WatermarkString = null;
            this.gridRuntime.WrapByColumns = false;
            // 
            // PdfFieldsDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(561, 373);
            this.Controls.Add(this.gridRuntime);
            this.Controls.Add(this.btnClose);
            this.Name = "PdfFieldsDialog";
            this.Text = "PdfFieldsDialog";
            ((ISupportInitialize)(this.gridRuntime)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion // Designer
    } // End of Class PdfFieldsDialog
} // End of namespace Obsaro.Pdf.UI.shared
