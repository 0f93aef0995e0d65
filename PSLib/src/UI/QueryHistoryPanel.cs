/*
 * Shows activity history records fetched from the Protection Web service in a read-only grid,
 * driven by a query tree the user builds in the embedded query control. The constructor hands the
 * designer controls to inherited properties and then fills in the header text, the label-to-field
 * query map and the Up/Down picklist. Clicking Go sends the queries for the selected database,
 * stores the returned records, sorts them by the current sort column and rebuilds the grid.
 * ResyncGridToModel rebuilds the rows from the stored list, skips records the column filter blocks
 * and appends a thin footer row. The click handler, the sorter and the resync share
 * m_aoHistoryItems and m_bHasResponse.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Shared;
using System.Linq;
using PickList = Obsaro.Metadata.Picklist;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Displays user-entered query parameters against all available Protection Web field metadata,
    /// associated with each selected column.
    /// The user can add rows to build a search tree of conditions and/or search groups.
    /// The user can initiate a search that causes activity history records matching that search tree to display
    /// in the grid.
    /// </summary>
    public class QueryHistoryPanel : PWebQueryLeafPanelBase, IQueryListener
    {
        
        /// <summary>
        /// Records from the last successful query, kept in display order. The list is null until a
        /// query succeeds, and SortHistory replaces it with a newly sorted list.
        /// </summary>
        private List<HistoryInfo> m_aoHistoryItems;
        /// <summary>
        /// Starts false, so any resync before the first successful query shows only the header
        /// rows.
        /// </summary>
        private bool m_bHasResponse;

        /// <summary>
        /// Row 3 is where the first record lands, after hidden row 0 and header rows 1 and 2.
        /// </summary>
        private const int s_ixRow1stEntry = 3;


        // Column 0 is ignored
        const int TABLEHD = 1;
        /// <summary>
        /// Row 1 holds the banner and row 2 holds the sortable column headers.
        /// </summary>
        const int COLHD = 2;
        /// <summary>
        /// These are column indices. They share values with the row constants TABLEHD and COLHD,
        /// but they index the other axis.
        /// </summary>
        const int LGDT = 1;
        const int UPDN = 2;
        const int DBNM = 3;
        const int USR = 4;
        const int DEVN = 5; // DeviceName Aka RelayName
        const int MFR = 6;
        const int MDL = 7;
        const int ASET = 8;
        const int SLNO = 9;
        const int SPID = 10;
        const int COMM = 11;

        /// <summary>
        /// Owns designer components such as the border layout and the Go button, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private BorderLayout borderLayout1;
        private Panel pnlCenter;
        private BoundGrid grid1;
        private Panel queryPanel;
        private Label lblSelect;
        private ColumnFilter ctlFilter;
        private Panel pnlTop;
        private LinkLabel lnkRefresh;
        private HintPanelButton btnGo;
        private QueryControl queryControl1;
        private Label lblFilterRecordCount;
        private Label lblQueryRecordCount;


        public QueryHistoryPanel(PSOuterTabPanelBase oOuter)
        {
            Init(oOuter, null);
            InitializeComponent();
            // These assignments must follow InitializeComponent, because the controls do not exist
            // before it.
            Grid = grid1;
            CtlFilter = ctlFilter;
            // The grid starts sorted by log date, oldest first, and the header row is the one used
            // for sorting.
            SortColumn = LGDT;
            SortAscending = true;
            SortRow = COLHD;
            // Every sort request goes through SortHistory, which reorders the stored list rather
            // than the grid cells.
            Sorter = SortHistory;
            CtlQuery = queryControl1;
            RecordType = typeof(HistoryInfo);
            PnlCenter = pnlCenter;
            PnlQuery = queryPanel;
            NoSort = new int[] { };
            Dock = DockStyle.Fill;
            // This runs after InitializeComponent, so it overrides the designer's
            // UseNewLayoutApproach = false.
            InitializeGrid();
            InitializeLiterals();
            InitializeQueryControl();
            InitializeColumnFilter();

            // Handlers are attached only after every control has been initialized.
            lnkRefresh.Click += lnkRefresh_Click;
            btnGo.Click += btnGo_Click;
            grid1.CellClick += grid_CellClick;
        }
        /// <summary>
        /// While disconnected, the handler returns without touching the grid, the labels or the
        /// cursor.
        /// </summary>
        void btnGo_Click(object sender, EventArgs e)
        {
            if (!WebServicesHelper.IsConnected) return;
            Cursor = Cursors.WaitCursor;
            try
            {
                List<PWebQuery> aoQueries = queryControl1.GetQueries();
                // The request uses the database, query tree and subfolder option currently chosen
                // in the query control.
                QueryHistoryResponse oResponse = WebServicesHelper.QueryHistory(queryControl1.SelectedDatabase, aoQueries, -1, -1, queryControl1.IncludeSubfolders);
                // This flag gates ResyncGridToModel. A failed query leaves the previous list in
                // place but stops it from being shown.
                m_bHasResponse = oResponse != null && oResponse.Success;
                if (m_bHasResponse)
                {
                    // The records are copied into a List so that SortHistory can sort and replace
                    // it.
                    m_aoHistoryItems = oResponse.Records.ToList();
                    // Sorting must precede the resync because rows are written in list order.
                    SortHistory(SortAscending);
                    ResyncSingleGridToModel(grid1, false);
                    // The count is of all fetched records, before any column filtering.
                    lblQueryRecordCount.Text = string.Format(SR.PWebQuery_RecordCount, m_aoHistoryItems.Count);
                }
                else
                {
                    lblQueryRecordCount.Text = SR.PWebQuery_NoRecords;
                    // Only the banner and column header rows are kept.
                    grid1.RowCount = 2;
                }
            }
            finally
            {
                // The cursor is restored even if the query call throws.
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// The base resync runs first, and the header-only trim is applied on top of it.
        /// </summary>
        protected override void BasicResyncToServer()
        {
            base.BasicResyncToServer();
            // While disconnected, the grid is cut back to its header rows.
            if (!WebServicesHelper.IsConnected)
            {
                grid1.RowCount = 2;
            }
        }

        /// <summary>
        /// BeginUpdate and EndUpdate batch the changes so the grid redraws only once.
        /// </summary>
        private void InitializeGrid()
        {
            grid1.BeginUpdate();
            // Row 0 and column 0 are hidden, and freezing keeps the banner and column headers in
            // place.
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            grid1.Rows.FrozenCount = 2;
            grid1.UseNewLayoutApproach = true; // always
            grid1.EndUpdate();
        }
        /// <summary>
        /// Replaces the designer's placeholder texts, which are marked with a leading "$", with
        /// localized strings.
        /// </summary>
        private void InitializeLiterals()
        {
            // Cell (1,1) is the banner, which the designer's covered range spans across columns 1
            // to 11.
            grid1[TABLEHD, LGDT].Text = SR.PWebHistoryPnl_UserActivity;
            grid1[COLHD, LGDT].Text = SR.PWebHistoryPnl_LogDate;
            grid1[COLHD, UPDN].Text = SR.PWebHistoryPnl_UpdDwn;
            grid1[COLHD, DBNM].Text = SR.PWebHistoryPnl_DbName;
            grid1[COLHD, USR].Text = SR.PWebHistoryPnl_UserName;
            grid1[COLHD, DEVN].Text = SR.PWebHistoryPnl_DevName;
            grid1[COLHD, MFR].Text = SR.PWebHistoryPnl_Mfr;
            grid1[COLHD, MDL].Text = SR.PWebHistoryPnl_Model;
            grid1[COLHD, ASET].Text = SR.PWebHistoryPnl_AssetCode;
            grid1[COLHD, SLNO].Text = SR.PWebHistoryPnl_SlNo;
            grid1[COLHD, SPID].Text = SR.PWebHistoryPnl_SpecialId;
            grid1[COLHD, COMM].Text = SR.PWebHistoryPnl_Comments;

            lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;
            btnGo.Text = SR.RetestPlanning_Go;
            lblFilterRecordCount.Text = SR.PWebQuery_NoFilter;
            // These labels keep their "no filter" and "no fetch" text until a query or a resync
            // updates them.
            lblQueryRecordCount.Text = SR.PWebQuery_NoFetch;
        }
        /// <summary>
        /// Sets up the fields the query control can search on and hands it the web service helper
        /// and the record type.
        /// </summary>
        private void InitializeQueryControl()
        {
            queryColumnSet = new Dictionary<string, string>();
            // Keys are localized display labels that map to record field names. Dictionary.Add
            // throws if two labels translate to the same text.
            queryColumnSet.Add(SR.PWebHistoryPnl_LogDate, "LogDateTime");
            queryColumnSet.Add(SR.PWebHistoryPnl_DbName, "DatabaseName");
            queryColumnSet.Add(SR.PWebHistoryPnl_UserName, "UserName");
            queryColumnSet.Add(SR.PWebHistoryPnl_Mfr, "DeviceMfr");
            queryColumnSet.Add(SR.PWebHistoryPnl_Model, "DeviceModel");
            queryColumnSet.Add(SR.PWebHistoryPnl_DevName, "DeviceName");
            queryColumnSet.Add(SR.PWebHistoryPnl_AssetCode, "AssetCode"); 
            queryColumnSet.Add(SR.PWebHistoryPnl_SlNo, "SerialNumber");
            queryColumnSet.Add(SR.PWebHistoryPnl_Comments, "Comments");
            // The picklist shows localized Upload/Download text but maps it to the codes "U" and
            // "D".
            var upDnList = new PickList("UpOrDown");
            upDnList.AddValue(SR.PWebHistoryPnl_Upload, "U");
            upDnList.AddValue(SR.PWebHistoryPnl_Download, "D");

            Dictionary<string, PickList> picklists = new Dictionary<string, PickList>();
            // The picklist is keyed by the Up/Down label, which is deliberately absent from
            // queryColumnSet.
            picklists.Add(SR.PWebHistoryPnl_UpdDwn, upDnList);
            queryControl1.Initialize(WebServicesHelper, typeof(HistoryInfo), queryColumnSet, false, picklists);
            // Registering the panel as listener routes the control's callbacks, such as
            // DBSelected, to this class.
            queryControl1.Listener = this;
        }

        /// <summary>
        /// Rebuilds grid1 from scratch out of m_aoHistoryItems, row by row, applying the column
        /// filter as it goes.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Keeps the grid tidy. So forces clean when the response is empty
            grid1.RowCount = 2; 

            // Returning here leaves only the two header rows, with no footer, when disconnected or
            // after a failed or null response.
            if (!WebServicesHelper.IsConnected || !m_bHasResponse) return;

            // A null list counts as zero records.
            int iNumHists = m_aoHistoryItems == null ? 0 : m_aoHistoryItems.Count;
            grid1.BackColor = StylePreferences.GridReadonlyCellBackColor;
            // An empty result stops before the footer row is added and before the filter count
            // label is updated.
            if (iNumHists < 1) return;
            // The filter column is read once, and each record is then tested against it.
            string sFltrCol = getFilterColumn();
            int iBlocked = 0;
            for (int iHist = 0; iHist < iNumHists; iHist++)
            {
                HistoryInfo oHistory = m_aoHistoryItems[iHist];
                // Blocked records get no row but are counted for the filter label.
                if (blockedByFilter(oHistory, sFltrCol))
                {
                    iBlocked += 1;
                    continue;
                }
                // Incrementing RowCount first makes the new count the new row's index. With two
                // header rows, the first record lands on row 3.
                int ixRow = ++grid1.RowCount;
                // Log times are converted to local time before formatting, so the grid shows the
                // user's clock.
                string sLogStamp = DateHelper.GetTimestampString(oHistory.LogDateTime.ToLocalTime(), ETimestampFormat.Standard);
                // Any value other than Up is shown as Download.
                string sDir = (oHistory.UpOrDown == EUpOrDown.Up) ? SR.PWebHistoryPnl_Upload : SR.PWebHistoryPnl_Download;

                // Column 0 is hidden, so its Tag only carries the source record for later lookup
                // from a row.
                grid1.Data[ixRow, 0] = new GridStyleInfo { Tag = oHistory }.Store;
                grid1.Data[ixRow, LGDT] = new GridStyleInfo { CellValue = sLogStamp }.Store;
                grid1.Data[ixRow, UPDN] = new GridStyleInfo { CellValue = sDir }.Store;
                grid1.Data[ixRow, DBNM] = new GridStyleInfo { CellValue = oHistory.DatabaseName }.Store;
                grid1.Data[ixRow, DEVN] = new GridStyleInfo { CellValue = oHistory.DeviceName }.Store;
                grid1.Data[ixRow, USR] = new GridStyleInfo { CellValue = oHistory.UserName }.Store;
                grid1.Data[ixRow, MFR] = new GridStyleInfo { CellValue = oHistory.DeviceMfr }.Store;
                grid1.Data[ixRow, MDL] = new GridStyleInfo { CellValue = oHistory.DeviceModel }.Store;
                grid1.Data[ixRow, ASET] = new GridStyleInfo { CellValue = oHistory.AssetCode }.Store;
                grid1.Data[ixRow, SLNO] = new GridStyleInfo { CellValue = oHistory.SerialNumber }.Store;
                grid1.Data[ixRow, SPID] = new GridStyleInfo { CellValue = oHistory.SpecialId }.Store;
                grid1.Data[ixRow, COMM] = new GridStyleInfo { CellValue = oHistory.Comments }.Store;
                // Trimming is set per row so that long text ends in an ellipsis instead of
                // wrapping.
                grid1.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Row(ixRow));

            }
            // Both header rows stay as headers after the data rows are added.
            grid1.Rows.HeaderCount = 2;
            // This covers columns 1 through COMM (11), matching the designer's ColCount.
            for (int i = 1; i <= COMM; i++)
            {
                // Every data column is read-only static text on a single line, so users can click
                // cells but not edit them.
                grid1.ColStyles[i].ReadOnly = true;
                grid1.ColStyles[i].CellType = "Static";
                grid1.ColStyles[i].WrapText = false;
                grid1.ColStyles[i].Trimming = StringTrimming.EllipsisCharacter;

            }
            // This counts records hidden by the column filter, not the rows shown. For example, 40
            // fetched and 15 blocked shows 15.
            lblFilterRecordCount.Text = string.Format(SR.PWebQuery_FilterCount, iBlocked);
              // update footerr for message
            grid1.RowCount++;
            // Hack the final row to 5 pixels.
            grid1.RowHeights[grid1.RowCount] = 5;
            // The footer row gets the footer style. For example, with 40 records and 15 blocked,
            // rows 3 to 27 hold data and row 28 is the 5-pixel footer.
            grid1.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.RowHeaderFooter, GridRangeInfo.Row(grid1.RowCount));
            // Layout is redone after the row count changes so the panel fits the new grid height.
            DoLayout();

        }

        /// <summary>
        /// The sort key comes from SortColumn, and the direction comes from the caller.
        /// </summary>
        private void SortHistory(bool sortAscending)
        {
            // Nothing has been fetched yet, so there is nothing to sort.
            if (m_aoHistoryItems == null)
                return;

            // Sort orders the records by the named HistoryInfo property and returns the list that
            // replaces the stored one.
            m_aoHistoryItems = Sort(sortAscending, GetSortPropName(), m_aoHistoryItems);
        }

        /// <summary>
        /// Maps a grid column index to the HistoryInfo property used as the sort key. These names
        /// match the queryColumnSet field names, apart from UpOrDown and SpecialId, which are not
        /// in that map.
        /// </summary>
        private string GetSortPropName()
        {
            switch (SortColumn)
            {
                // 0 - it's the splitter column
                case LGDT: return "LogDateTime";
                case UPDN: return "UpOrDown";
                case DBNM: return "DatabaseName";
                case USR: return "UserName";
                case DEVN: return "DeviceName";
                case MFR: return "DeviceMfr";
                case MDL: return "DeviceModel";
                case ASET: return "AssetCode";
                case SLNO: return "SerialNumber";
                case SPID: return "SpecialId";
                case COMM: return "Comments";
                // Unknown columns fall back to sorting by log date.
                default: return "LogDateTime";
            }
        }

        // Call Backs from query control
        /// <summary>
        /// Called when a database is selected. Enables the Go button if and only if a database is selected
        /// </summary>
        public void DBSelected()
        {
            btnGo.Enabled= (queryControl1.SelectedDatabase != null);
        }
        public void QueriesAreValid(bool Valid)
        {
        }

        /// <summary>
        /// Disposes the designer container only on explicit disposal, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The top link panel is docked north, the filter south, and the center
        /// holds the query panel above the grid. The grid has 11 columns and 2 rows, with header
        /// styles whose texts are replaced later. Column 4 gets no explicit width, so it uses the
        /// default width of 100.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GridRangeStyle gridRangeStyle1 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle2 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle3 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle4 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle5 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle6 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle7 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle8 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle9 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle10 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle11 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle12 = new GridRangeStyle();
            this.borderLayout1 = new BorderLayout(this.components);
            this.pnlCenter = new Panel();
            this.queryPanel = new Panel();
            this.lblQueryRecordCount = new Label();
            this.lblFilterRecordCount = new Label();
            this.btnGo = new HintPanelButton(this.components);
            this.queryControl1 = new QueryControl();
            this.grid1 = new BoundGrid();
            this.ctlFilter = new ColumnFilter();
            this.pnlTop = new Panel();
            this.lnkRefresh = new LinkLabel();
            this.lblSelect = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.pnlCenter.SuspendLayout();
            this.queryPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.queryPanel);
            this.pnlCenter.Controls.Add(this.grid1);
            this.pnlCenter.Font = new Font("Tahoma", 9.980198F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.pnlCenter.Location = new Point(0, 30);
            this.borderLayout1.SetMinimumSize(this.pnlCenter, new Size(969, 540));
            this.pnlCenter.Name = "pnlCenter";
            this.borderLayout1.SetPosition(this.pnlCenter, BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.pnlCenter, new Size(765, 172));
            this.pnlCenter.Size = new Size(940, 560);
            this.pnlCenter.TabIndex = 22;
            this.pnlCenter.Text = "pnlCenter";
            // 
            // queryPanel
            // 
            this.queryPanel.BackColor = Color.AliceBlue;
            this.queryPanel.Controls.Add(this.lblQueryRecordCount);
            this.queryPanel.Controls.Add(this.lblFilterRecordCount);
            this.queryPanel.Controls.Add(this.btnGo);
            this.queryPanel.Controls.Add(this.queryControl1);
            this.queryPanel.Location = new Point(20, 5);
            this.queryPanel.Name = "queryPanel";
            this.queryPanel.Size = new Size(900, 200);
            this.queryPanel.TabIndex = 23;
            this.queryPanel.Text = "queryPanel";
            // 
            // lblQueryRecordCount
            // 
            this.lblQueryRecordCount.AutoSize = true;
            this.lblQueryRecordCount.Location = new Point(756, 153);
            this.lblQueryRecordCount.Name = "lblQueryRecordCount";
            this.lblQueryRecordCount.Size = new Size(96, 17);
            this.lblQueryRecordCount.TabIndex = 13;
            this.lblQueryRecordCount.Text = "lblQueryCount";
            // 
            // lblFilterRecordCount
            // 
            this.lblFilterRecordCount.AutoSize = true;
            this.lblFilterRecordCount.Location = new Point(756, 175);
            this.lblFilterRecordCount.Name = "lblFilterRecordCount";
            this.lblFilterRecordCount.Size = new Size(86, 17);
            this.lblFilterRecordCount.TabIndex = 27;
            this.lblFilterRecordCount.Text = "lblFilterCount";
            // 
            // btnGo
            // 
            this.btnGo.BackColor = Color.FromArgb(212, 228, 250);
            this.btnGo.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.ForeColor = Color.DarkBlue;
            this.btnGo.Location = new Point(756, 120);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new Size(51, 28);
            this.btnGo.TabIndex = 12;
            this.btnGo.Text = "$Go";
            this.btnGo.UseVisualStyleBackColor = false;
            // 
            // queryControl1
            // 
            this.queryControl1.BackColor = Color.AliceBlue;
            this.queryControl1.BorderStyle = BorderStyle.FixedSingle;
            this.queryControl1.IncludeSubfolders = false;
            this.queryControl1.Listener = null;
            this.queryControl1.Location = new Point(0, 3);
            this.queryControl1.MaximumSize = new Size(750, 185);
            this.queryControl1.Name = "queryControl1";
            this.queryControl1.SelectedDatabase = null;
            this.queryControl1.Size = new Size(750, 185);
            this.queryControl1.TabIndex = 0;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCell | GridCellActivateAction.SelectAll;
            this.grid1.BackColor = this.BackColor;
            this.grid1.ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
            this.grid1.ColCount = 11;
            this.grid1.ColWidthEntries.AddRange(new GridColWidth[] {
                new GridColWidth(0, 15),
                new GridColWidth(1, 125),
                new GridColWidth(2, 69),
                new GridColWidth(3, 115),
                new GridColWidth(5, 113),
                new GridColWidth(6, 80),
                new GridColWidth(7, 70),
                new GridColWidth(8, 100),
                new GridColWidth(9, 82),
                new GridColWidth(10, 93),
                new GridColWidth(11, 300)});
            this.grid1.CoveredRanges.AddRange(new GridRangeInfo[] {
                GridRangeInfo.Cells(1, 1, 1, 11)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new Point(0, 215);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Activity History";
            gridRangeStyle2.Range = GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle2.StyleInfo.Text = "$Date";
            gridRangeStyle3.Range = GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle3.StyleInfo.Text = "$Up/ Down";
            gridRangeStyle4.Range = GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle4.StyleInfo.Text = "$Database";
            gridRangeStyle5.Range = GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle5.StyleInfo.Text = "$User Name";
            gridRangeStyle6.Range = GridRangeInfo.Cell(2, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle6.StyleInfo.Text = "$Relay Name";
            gridRangeStyle7.Range = GridRangeInfo.Cell(2, 6);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle7.StyleInfo.Text = "$Mfr";
            gridRangeStyle8.Range = GridRangeInfo.Cell(2, 7);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle8.StyleInfo.Text = "$Model";
            gridRangeStyle9.Range = GridRangeInfo.Cell(2, 8);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle9.StyleInfo.Text = "$Asset Tag";
            gridRangeStyle10.Range = GridRangeInfo.Cell(2, 9);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle10.StyleInfo.Text = "$Serial Number";
            gridRangeStyle11.Range = GridRangeInfo.Cell(2, 10);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle11.StyleInfo.Text = "$Special Id";
            gridRangeStyle12.Range = GridRangeInfo.Cell(2, 11);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle12.StyleInfo.Text = "$Comments";
            this.grid1.RangeStyles.AddRange(new GridRangeStyle[] {
                gridRangeStyle1,
                gridRangeStyle2,
                gridRangeStyle3,
                gridRangeStyle4,
                gridRangeStyle5,
                gridRangeStyle6,
                gridRangeStyle7,
                gridRangeStyle8,
                gridRangeStyle9,
                gridRangeStyle10,
                gridRangeStyle11,
                gridRangeStyle12});
            this.grid1.ResizeColsBehavior = GridResizeCellsBehavior.ResizeAll | GridResizeCellsBehavior.InsideGrid | GridResizeCellsBehavior.OutlineHeaders | GridResizeCellsBehavior.OutlineBounds | GridResizeCellsBehavior.IgnoreHeaders;
            this.grid1.RightToLeft = RightToLeft.No;
            this.grid1.RowCount = 2;
            this.grid1.RowHeightEntries.AddRange(new GridRowHeight[] {
                new GridRowHeight(0, 21),
                new GridRowHeight(2, 44)});
            this.grid1.SerializeCellsBehavior = GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new Size(1325, 360);
            this.grid1.SizingParent = this.pnlCenter;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 27;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // ctlFilter
            // 
            this.ctlFilter.Location = new Point(0, 590);
            this.ctlFilter.Margin = new Padding(0);
            this.ctlFilter.Name = "ctlFilter";
            this.borderLayout1.SetPosition(this.ctlFilter, BorderPosition.South);
            this.borderLayout1.SetPreferredSize(this.ctlFilter, new Size(912, 50));
            this.ctlFilter.Size = new Size(940, 50);
            this.ctlFilter.TabIndex = 26;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lnkRefresh);
            this.pnlTop.Font = new Font("Tahoma", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.pnlTop.ForeColor = Color.Blue;
            this.pnlTop.Location = new Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.pnlTop, new Size(1109, 75));
            this.pnlTop.Name = "pnlTop";
            this.borderLayout1.SetPosition(this.pnlTop, BorderPosition.North);
            this.borderLayout1.SetPreferredSize(this.pnlTop, new Size(934, 30));
            this.pnlTop.Size = new Size(940, 30);
            this.pnlTop.TabIndex = 24;
            this.pnlTop.Text = "pnlTop";
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.Font = new Font("Tahoma", 10.69307F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.lnkRefresh.Location = new Point(820, 6);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new Size(71, 19);
            this.lnkRefresh.TabIndex = 19;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "$Refresh";
            // 
            // lblSelect
            // 
            this.lblSelect.Location = new Point(0, 0);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new Size(100, 23);
            this.lblSelect.TabIndex = 0;
            // 
            // QueryHistoryPanel
            // 
            this.BackColor = Color.AliceBlue;
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.ctlFilter);
            this.Controls.Add(this.pnlCenter);
            this.Name = "QueryHistoryPanel";
            this.Size = new Size(1907, 975);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            this.queryPanel.ResumeLayout(false);
            this.queryPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
