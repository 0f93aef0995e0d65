/*
 * Shows the data-entry items of the selected test run in a grid below a title label. The
 * constructor builds the controls, then adjusts the grid and writes localized banner and header
 * texts, which stay in rows 1 and 2 for the panel's life. Each time a run is selected, the base
 * class handles the selection first. The grid is then truncated back to its fixed rows and
 * refilled from the run's first test point. Layout centers the grid horizontally and lines the
 * title up with it.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;
using Obsaro.Util;
using Obsaro.Preferences;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using Obsaro.Pdf;
using Obsaro.F6.Reporting;
using Obsaro.F6.Reporting.Services;
using Obsaro.Reporting.Services;
using CysaRo;
using Obsaro.F6.Preferences;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.UI.OuterTabPanels;
using Syncfusion.XlsIO;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Panel that lists the manually entered items of the selected run: row 1 is the banner, row 2
    /// the column headers, and each item from row 3 on shows number, label, detail, value, rating
    /// text and pass/fail image.
    /// </summary>
    public class DataEntryHistoryBrowser : HistoryBrowserBase
    {
        #region Constants

        /// <summary>
        /// First item row; rows 1 and 2 hold the fixed banner and headers set in InitializeLiterals
        /// and the designer, so they survive every resync.
        /// </summary>
        const int s_ixRow1stEntry = 3;

        const int BNR = 1;
        const int HDR = 2;
        const int NUM = 1;
        const int LBL = 2;
        const int TXT = 3;
        const int VAL = 4;
        const int PFE = 5;
        const int PFI = 6;
        #endregion

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label lblTitle;
        private Obsaro.UI.Grid.BoundGrid gridEntries;

        /// <summary>
        /// Passing false keeps the title visible and leaves the run list's delete and comment
        /// settings as the base class sets them.
        /// </summary>
        public DataEntryHistoryBrowser() : this(false) { }
        /// <summary>
        /// For battery usage the title is hidden and the run list's delete and comment settings are
        /// changed.
        /// </summary>
        public DataEntryHistoryBrowser(bool bIsBatteryUsage)
        {
            // InitializeComponent creates gridEntries and lblTitle, so it must run before the two
            // calls below, which use both controls.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            this.Dock = DockStyle.Fill;
            lblTitle.Visible = !bIsBatteryUsage;
            if (bIsBatteryUsage)
            {
                // Battery usage allows deleting runs unless the electrician product is active.
                ctrlTestRunHistory.CanDeleteRuns = !ProtSuite.IsElectricianProduct;
                //Results page  customer request for clean exceed- editable field
                ctrlTestRunHistory.IsCommentReadonly = false;
            }
            // This replaces the designer's vertical gradient on Panel1 with flat AliceBlue on both
            // panels, matching the grid's background colour.
            splitContainer1.Panel1.BackgroundColor = splitContainer1.Panel2.BackgroundColor =
                new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);
        }

        #region Grid Handling
        /// <summary>
        /// Rebuilds the item rows from the selected run's first primary result. If the result is
        /// null, the title keeps its previous text. If the result is null or has no items, only the
        /// banner and header rows remain.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Reads the first test point's primary result and casts it directly, so the run must
            // have at least one test point whose primary result is a data entry step.
            var oResultStep = (ResultInfoDataEntryStep)((PSDispatcher)Dispatcher).SelectedTestRun.TestPointResults[0].PrimaryResult;
            int ixRow = -1;
            // clear any values and styles from previous entries
            var ixLast = this.gridEntries.RowCount;
            // Truncating to row 2 drops every item row from the previous run, and their covered
            // ranges are removed too so none linger over the new rows.
            if (ixLast >= s_ixRow1stEntry)
            {
                this.gridEntries.RowCount = s_ixRow1stEntry - 1;
                this.gridEntries.CoveredRanges.RemoveRows(s_ixRow1stEntry, ixLast);
            }

            // Show title
            if (oResultStep != null)
                this.lblTitle.Text = oResultStep.Text;

            // With zero items nothing below runs, so the hint-control check is skipped as well.
            if (oResultStep != null && oResultStep.ResultItems.Count >= 1)
            {
                var cntRows = oResultStep.ResultItems.Count;
                // RowCount was just cut back to 2, so with 4 items this sets RowCount and
                // ixLastLine to 6, matching items in rows 3 to 6.
                var ixLastLine = this.gridEntries.RowCount += cntRows;

                // Only columns 1 to 5 get the blank style; column 6 is turned into image cells
                // next.
                gridEntries.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.Blank, GridRangeInfo.Cells(3, 1, ixLastLine, 5));
                // Column 6 shows the rating as an image from the pass/fail list, indexed by the
                // numeric value of the rating.
                gridEntries.MakeImageCells(GridRangeInfo.Cells(3, 6, ixLastLine, 6), Obsaro.Util.GeneralImagesHelper.PassFailImageList, -1);

                // Fill-in the flags
                for (int ixItem = 0; ixItem < cntRows; ++ixItem)
                {
                    // Show in grid
                    var oItem = oResultStep.ResultItems[ixItem];

                    ixRow = s_ixRow1stEntry + ixItem;

                    // The number column is 1-based, so item 0 shows 1 and item 3 shows 4.
                    this.gridEntries.SetCellValue(ixRow, 1, 1 + ixItem);
                    this.gridEntries.SetCellValue(ixRow, 2, oItem.Label);
                    this.gridEntries.SetCellValue(ixRow, 3, oItem.Detail);
                    // The rating text is the localized name of the EPassFail value, while column 6
                    // shows the same rating as an image.
                    this.gridEntries.SetCellValue(ixRow, 5, CysaRo.CysaRo.Localizer.EnumString(typeof(EPassFail), oItem.Rating));
                    this.gridEntries.SetImageIndex(ixRow, 6, (int)oItem.Rating);
                    this.gridEntries.SetCellValue(ixRow, 4, oItem.Value);
                    // Padding above and below the detail text gives the row height fitted below
                    // some breathing room.
                    this.gridEntries[ixRow, 3].TextMargins.Top = this.gridEntries[ixRow, 3].TextMargins.Bottom = 5;
                    // The value column is bold and one point larger than the cell's font, so it
                    // stands out from the label and detail.
                    this.gridEntries[ixRow, 4].Font.Bold = true;
                    this.gridEntries[ixRow, 4].Font.Size += 1f;
                }
                // Rows are sized after all cells are filled so that wrapped label and detail text
                // fits.
                gridEntries.RowHeights.ResizeToFit(GridRangeInfo.Cols(2, 3), GridResizeToFitOptions.IncludeHeaders);

                // This only applies to a station battery test under the BELRAVEL product. The
                // Results panel must be an OuterTabPanelBase with at least one hint control, or
                // the cast or Last() throws.
                if (m_oTest is StationBatteryTest && ProtSuite.IsBELRAVELProduct)
                {
                    var oTest = (StationBatteryTest)m_oTest;
                    var aHintControls = ((OuterTabPanelBase)Dispatcher.MainForm.FindOuterTabPanelBySelector(EPSMainTabs.Results)).HintControls;
                    // The last hint control on the Results tab stays enabled only while the
                    // current run is less than 48 hours old in local time; a run stamped 47 hours
                    // ago enables it, one stamped 49 hours ago disables it.
                    aHintControls.Last().Enabled = DateTime.Now.Subtract(TimeSpan.FromHours(48)) < oTest.CurrentTestRun.TimeStamp_utc.ToLocalTime();
                }
            }
        }

        protected override void SelectNewTestRun(F6.Model.TestRun oTestRun)
        {
            base.SelectNewTestRun(oTestRun);
            // The base selection runs before the grid is rebuilt from the dispatcher's selected
            // run.
            ResyncSingleGridToModel(this.gridEntries, false);
        }
        private void InitializeGrid()
        {
            gridEntries.BeginUpdate();
            // Hiding row 0 and column 0 leaves the grid's built-in headers out of view, so the
            // banner in row 1 is the top visible row.
            gridEntries.HideCols[0] = gridEntries.HideRows[0] = true;
            // This turns on the vertical fit that the designer left off.
            gridEntries.ForceVerticalFitToParent = true;
            // Replaces the designer's margin of 10.
            gridEntries.VMargin = 40;  // Makes it easier to look at when there are many lines
            gridEntries.EndUpdate();
        }

        /// <summary>
        /// Overwrites the designer's placeholder texts with localized strings. The "#" header in
        /// cell (2,1) is not touched and keeps the designer text.
        /// </summary>
        private void InitializeLiterals()
        {
            // Fixed Grid Literals
            this.gridEntries.SetCellValue(1, 1, Obsaro.PSLib.LocalizedStrings.SR.DEDlg_GridTitle);
            this.gridEntries.SetCellValue(2, 2, Obsaro.PSLib.LocalizedStrings.SR.DEDlg_Label);
            this.gridEntries.SetCellValue(2, 3, Obsaro.PSLib.LocalizedStrings.SR.DEDlg_Detail);
            this.gridEntries.SetCellValue(2, 4, Obsaro.PSLib.LocalizedStrings.SR.DEDlg_Value);
            // Cell (2,5) is covered across columns 5 and 6, so the rating header spans both the
            // text and image columns.
            this.gridEntries.SetCellValue(2, 5, Obsaro.PSLib.LocalizedStrings.SR.DEDlg_ItemRating);
        }

        protected override void LayoutThisPanel()
        {
            base.LayoutThisPanel();
            // Center the widths
            this.gridEntries.Left = Math.Max(1, (this.ClientRectangle.Width - this.gridEntries.ExactWidth) / 2);
            this.lblTitle.Left = this.gridEntries.Left;
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Releases the component container when disposing, then lets the base class release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid and title label and places both in Panel2. The grid has six columns,
        /// with scrollbars disabled. The banner in row 1 is covered across columns 1 to 6, and
        /// column 6 gets the Invisible base style. The "$" texts are placeholders that
        /// InitializeLiterals replaces. The title text is replaced on each resync that finds a
        /// result.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.gridEntries = new Obsaro.UI.Grid.BoundGrid();
            this.lblTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEntries)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            this.splitContainer1.Panel2.Controls.Add(this.lblTitle);
            this.splitContainer1.Panel2.Controls.Add(this.gridEntries);
            this.splitContainer1.Size = new System.Drawing.Size(1631, 883);
            this.splitContainer1.SplitterDistance = 306;
            // 
            // gridEntries
            // 
            this.gridEntries.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridEntries.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PreventFocusCell;
            this.gridEntries.ColCount = 6;
            this.gridEntries.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 24),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 112),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 404),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 241),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 24)});
            this.gridEntries.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6)});
            this.gridEntries.DefaultColWidth = 100;
            this.gridEntries.DefaultRowHeight = 23;
            this.gridEntries.DropDownRowCount = -1;
            this.gridEntries.ForceGridToExactSize = false;
            this.gridEntries.ForceVerticalFitToParent = false;
            this.gridEntries.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridEntries.HighlightFrozenLine = false;
            this.gridEntries.HMargin = 10;
            this.gridEntries.HorizontalThumbTrack = true;
            this.gridEntries.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridEntries.HScrollPixel = true;
            this.gridEntries.Location = new System.Drawing.Point(0, 44);
            this.gridEntries.MaxRows = -1;
            this.gridEntries.Name = "gridEntries";
            this.gridEntries.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridEntries.Properties.MarkColHeader = false;
            this.gridEntries.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "$DataEntry Items";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "#";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Label";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Detail";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Value";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Rating";
            this.gridEntries.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
                gridRangeStyle1,
                gridRangeStyle2,
                gridRangeStyle3,
                gridRangeStyle4,
                gridRangeStyle5,
                gridRangeStyle6,
                gridRangeStyle7});
            this.gridEntries.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle
                | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid
                | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders
                | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds
                | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeaders;
            this.gridEntries.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridEntries.RowCount = 5;
            this.gridEntries.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
                new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridEntries.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridEntries.Size = new System.Drawing.Size(1224, 221);
            this.gridEntries.SizingParent = this.splitContainer1.Panel2;
            this.gridEntries.SmartSizeBox = false;
            this.gridEntries.TabIndex = 0;
            this.gridEntries.ThemesEnabled = true;
            this.gridEntries.UseNewLayoutApproach = false;
            this.gridEntries.UseRightToLeftCompatibleTextBox = true;
            this.gridEntries.VerticalThumbTrack = true;
            this.gridEntries.VMargin = 10;
            this.gridEntries.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridEntries.VScrollPixel = true;
            this.gridEntries.WatermarkString = null;
            this.gridEntries.WrapByColumns = false;
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.DarkRed;
            this.lblTitle.Location = new System.Drawing.Point(0, 11);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(855, 30);
            this.lblTitle.TabIndex = 29;
            this.lblTitle.Text = "<$Title>";
            // 
            // DataEntryHistoryBrowser
            // 
            this.Name = "DataEntryHistoryBrowser";
            this.Size = new System.Drawing.Size(1631, 883);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEntries)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
