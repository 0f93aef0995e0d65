/*
 * Shows aspen study status records from a web service in a read-only grid that can be sorted by
 * column. BasicResyncToServer fetches the list while connected, sorts it by the current sort
 * column and direction, and hands the grid to ResyncSingleGridToModel; ResyncGridToModel writes
 * one row per record below the banner and header rows. Clicking a header cell switches or flips
 * the sort, marks that header's Tag with the direction, and re-sorts the cached list without
 * fetching it again. OnLayout fits the grid inside the panel and centres it horizontally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Preferences;
using Obsaro.PSLib.ProtectionWeb.BELRAVEL;
using Obsaro.PSLib.IO;
using Obsaro.UI.Grid;


namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Displays the state of all aspen studies on the web site for a submittal
    /// </summary>
    public class BelravelAspenPanel : PWebLeafPanelBase
    {
        #region Variables
        /// <summary>
        /// Row 1 is the banner (BNR) and row 2 the sortable headers (HDR), so data starts at row 3
        /// and s_ixRow1stItem - 1 is the header row.
        /// </summary>
        const int s_ixRow1stItem    = 3;
        const int BNR				= 1;
        const int HDR				= 2;

        /// <summary>
        /// These indices match the header cells in row 2 and are also the keys the comparer
        /// switches on.
        /// </summary>
        const int AID = 2; //Aspen ID
        const int REV = 3; //Revision
        const int STA = 4; //File Status
        const int CHB = 5; //Checked out by
        const int CHD = 6; //Checked out date

        List<AspenStateInfo> m_cAspenInfos;
        /// <summary>
        /// The sort state lives across refreshes, so a server resync keeps the order the user last
        /// picked.
        /// </summary>
        int m_ixSortColumn = AID; //use Aspen ID as default
        bool m_bSortAscending = true;

        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Grid.BoundGrid gridAspen;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.LinkLabel lnkRefresh;
        #endregion
        public bool ShowActiveOrdersOnly { get; set; }
        public BelravelAspenPanel(PSOuterTabPanelBase oOuterPanel)
            : base(oOuterPanel, false)
        {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            Dock = DockStyle.Fill;            
            gridAspen.CellClick += gridAspen_CellClick;
            lnkRefresh.Click += new EventHandler(lnkRefresh_Click);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
       
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gridAspen = new Obsaro.UI.Grid.BoundGrid();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.gridAspen)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            // 
            // gridAspen
            // 
            this.gridAspen.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickAgainOnCellToEdit)));
            this.gridAspen.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectCellLine;
            this.gridAspen.ColCount = 6;
            this.gridAspen.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 36),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 97),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 130),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 90)});
            this.gridAspen.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 6)});
            this.gridAspen.DefaultColWidth = 100;
            this.gridAspen.DefaultRowHeight = 23;
            this.gridAspen.ForceGridToExactSize = false;
            this.gridAspen.ForceVerticalFitToParent = false;
            this.gridAspen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridAspen.HighlightFrozenLine = false;
            this.gridAspen.HMargin = 10;
            this.gridAspen.HorizontalThumbTrack = true;
            this.gridAspen.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridAspen.HScrollPixel = true;
            this.gridAspen.Location = new System.Drawing.Point(31, 36);
            this.gridAspen.MaxRows = -1;
            this.gridAspen.Name = "gridAspen";
            this.gridAspen.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridAspen.Properties.MarkColHeader = false;
            this.gridAspen.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "Utility Aspen Status";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle3.StyleInfo.Text = "Aspen ID  (OD43 Number)";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle4.StyleInfo.Text = "Revision";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle5.StyleInfo.Text = "File Status";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle6.StyleInfo.Text = "Checked Out by";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle7.StyleInfo.Text = "Checked Out Date";
            this.gridAspen.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7});
            this.gridAspen.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSheetInterior | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.MouseDoubleClickToFit) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.XorResizing) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExactResizing)));
            this.gridAspen.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridAspen.RowCount = 3;
            this.gridAspen.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 37)});
            this.gridAspen.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
            this.gridAspen.Size = new System.Drawing.Size(611, 120);
            this.gridAspen.SizingParent = this;
            this.gridAspen.SmartSizeBox = false;
            this.gridAspen.TabIndex = 39;
            this.gridAspen.ThemesEnabled = true;
            this.gridAspen.UseNewLayoutApproach = false;
            this.gridAspen.UseRightToLeftCompatibleTextBox = true;
            this.gridAspen.VerticalThumbTrack = true;
            this.gridAspen.VMargin = 10;
            this.gridAspen.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridAspen.VScrollPixel = true;
            this.gridAspen.WatermarkString = null;
            this.gridAspen.WrapByColumns = false;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lnkRefresh);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTop.ForeColor = System.Drawing.Color.Blue;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(787, 30);
            this.pnlTop.TabIndex = 40;
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRefresh.Location = new System.Drawing.Point(637, 7);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size(62, 19);
            this.lnkRefresh.TabIndex = 19;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "Refresh";
            // 
            // BelravelAspenPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.gridAspen);
            this.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "BelravelAspenPanel";
            this.Size = new System.Drawing.Size(787, 422);
            ((System.ComponentModel.ISupportInitialize)(this.gridAspen)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion		

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            gridAspen.Properties.BackgroundColor = this.BackColor;
            UpdateConnectionStatusCues();
            gridAspen.ReadOnly = true;
            ExpandTableBanners(new StyledGrid[] { gridAspen });
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            DoLayout();
        }

        private void gridAspen_CellClick(object oSender, GridCellClickEventArgs e)
        {
            // Only clicks on the header row change the sort; clicks on data rows are ignored.
            if (e.RowIndex != s_ixRow1stItem - 1)
                return;

            // With fewer than two records there is nothing to reorder, so the click only beeps.
            if (m_cAspenInfos == null || m_cAspenInfos.Count < 2)
            {
                System.Media.SystemSounds.Beep.Play();
                return;
            }

            // The Tag on the previous sort column is cleared so that only one header carries a
            // sort direction.
            gridAspen[e.RowIndex, m_ixSortColumn].Tag = null;

            // For example, when sorted by AID ascending, a click on REV sorts by REV ascending,
            // and a second click on REV switches to descending.
            if (e.ColIndex == m_ixSortColumn)
                m_bSortAscending = !m_bSortAscending;
            else
            {
                m_bSortAscending = true;
                m_ixSortColumn = e.ColIndex;
            }

            gridAspen[e.RowIndex, m_ixSortColumn].Tag = m_bSortAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            SortAspenInfos();

            //no need re-fetch contents
            ResyncSingleGridToModel(this.gridAspen, true);
        }

        private void InitializeGrid()
        {
            gridAspen.BeginUpdate();
            //set out hidden rows/cols

            gridAspen.HideCols[BNR - 1] = gridAspen.HideRows[BNR - 1] = true;

            gridAspen.ColWidths[HDR - 1] = StylePreferences.GridRowSelectTickColWidth;
            gridAspen.RowSelectionMode = EGridRowSelectionMode.MarkAfterFirstCol;
            // The grid keeps only the banner and header rows, and both are frozen so they stay in
            // place above the data.
            gridAspen.Rows.FrozenCount = gridAspen.RowCount = s_ixRow1stItem - 1; 

            //
            //this new layout approach requires the defaultcol and rowheaders
            //
            gridAspen.UseNewLayoutApproach = true;
            gridAspen.HeaderRowCount = 2;

            gridAspen.EndUpdate();
            // The banner image goes into cell (1,1) after EndUpdate has closed the batched grid
            // setup.
            gridAspen[1, 1].BackgroundImage = new Bitmap(typeof(BelravelAssetsPanel).Assembly.GetManifestResourceStream("Obsaro.PSLib.image.Belravel_sm.bmp"));
        }

        private void InitializeLiterals()
        {         
                       
        }
         
        protected override void BasicResyncToServer()
        {
            if (WebServicesHelper.IsConnected)
            {
                 // When not connected, the list from the last fetch is kept, but ResyncGridToModel
                 // shows no data rows while disconnected.
                 m_cAspenInfos = BELRAVELServicesHelper.SingletonInstance.GetAllAspenStatus();
            }

            SortAspenInfos();

            ResyncSingleGridToModel(this.gridAspen, true);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // The grid is cut back to its two header rows before refilling, so a disconnect or an
            // empty list leaves only the headers.
            oGrid.RowCount = s_ixRow1stItem - 1;

            if (!WebServicesHelper.IsConnected || m_cAspenInfos == null || m_cAspenInfos.Count < 1)
                return;

            int iNumOrders = m_cAspenInfos.Count;
            // For example, 5 records give RowCount 7, filling rows 3 to 7.
            oGrid.RowCount += iNumOrders;

            for (int i = 0; i < iNumOrders; i++)
            {
                int iRow = s_ixRow1stItem + i;
                AspenStateInfo oOrder = m_cAspenInfos[i];
                oGrid.SetCellValue(iRow, AID, oOrder.AspenID);
                oGrid.SetCellValue(iRow, REV, oOrder.Revision);
                oGrid.SetCellValue(iRow, STA, oOrder.FileStatus);
                oGrid.SetCellValue(iRow, CHB, oOrder.CheckedOutBy);
                // The date is stored as yyyy-MM-dd text, so the grid cell holds a string rather
                // than a DateTime.
                oGrid.SetCellValue(iRow, CHD, oOrder.CheckedOutDate.ToString("yyyy-MM-dd")); ;
                
            }
            // Applies the Numeric base style to every data cell from column AID to the last column
            // (6).
            gridAspen.SetBaseStyle(EGridBaseStyle.Numeric, GridRangeInfo.Cells(s_ixRow1stItem, AID, gridAspen.RowCount, gridAspen.ColCount));

        }

        private void DownloadWorkOrderItems(Guid oWorkOrderId)
        {
            PSDispatcher.DownloadWorkOrderItems(oWorkOrderId);
        }

        private void SortAspenInfos()
        {
            // Null or single-item lists are left as they are.
            if (m_cAspenInfos != null && m_cAspenInfos.Count > 1)
                m_cAspenInfos.Sort(new BELRAVELAspenInfoComparer(m_ixSortColumn, m_bSortAscending));
        }

        private void DoLayout()
        {
            if (gridAspen.UseNewLayoutApproach)
            {
                gridAspen.FitExactWithinSize(this.ClientRectangle.Width,
                    this.ClientRectangle.Height - gridAspen.Top - 10);
                gridAspen.Left = Math.Max(1, (this.ClientRectangle.Width - gridAspen.Width) / 2);

            }
        }

        #region inner class
        class BELRAVELAspenInfoComparer : IComparer<AspenStateInfo>
        {
            private int m_ixCol;
            private int m_iFlip;

            public BELRAVELAspenInfoComparer(int ixCol, bool bAscending)
            {
                m_ixCol = ixCol;
                // The comparison result is multiplied by -1 for descending order.
                m_iFlip = bAscending ? 1 : -1;
            }

            public int Compare(AspenStateInfo o1, AspenStateInfo o2)
            {
                int iComp = 0;
                switch (m_ixCol)
                {
                    // Any unknown column index falls back to ordering by Aspen ID.
                    case AID:
                    default:
                        // String columns compare ignoring case.
                        iComp = String.Compare(o1.AspenID, o2.AspenID, true);
                        break;
                     case REV:
                        iComp = String.Compare(o1.Revision, o2.Revision, true);
                        break;
                     case STA:
                         iComp = String.Compare(o1.FileStatus, o2.FileStatus, true);
                        break;
                     case CHB:
                         iComp = String.Compare(o1.CheckedOutBy, o2.CheckedOutBy, true);
                        break;
                     case CHD:
                         iComp = DateTime.Compare(o1.CheckedOutDate, o2.CheckedOutDate);
                        break;

                }
                // For example, a raw result of 1 becomes -1 when descending, which swaps the two
                // items.
                return iComp * m_iFlip;
            }
        }
        #endregion
    }

   
}
