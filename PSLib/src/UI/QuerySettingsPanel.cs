/*
 * Lets the user build queries in a query control, runs them through the web service helper against
 * the selected database, and lists the returned device-setting records in a grid that has 15
 * columns and three frozen header rows. DBSelected enables the Go button. btnGo_Click fetches the
 * records into m_cDeviceSettingInfo, sorts them and asks for a resync. ResyncGridToModel then
 * rebuilds the rows with BuildGridRow and skips any record the column filter blocks. The two
 * fields m_cDeviceSettingInfo and m_bHasResponse carry the state between these steps. The column
 * constants tie the captions, the row contents and the sort property names to the same grid
 * positions.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.PSLib.ProtectionWeb.Navigation;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    ///Front end for building a Query using PTSettings fields
    /// </summary>
    public class QuerySettingsPanel: PWebQueryLeafPanelBase, IQueryListener, ICellChangeListener
    {
        private static readonly System.Drawing.Font m_oWingdingFont = new System.Drawing.Font("Wingdings", 12f, System.Drawing.FontStyle.Bold);
        private const string DRILL_RELAY = "DRIL";

        #region Member Variables

        /// <summary>
        /// Row 0 and column 0 are hidden, and rows 1 to HDR are headers, so data starts on row 4.
        /// </summary>
        private const int s_ixRow1stItem = 4;
        /// <summary>
        /// Header rows: 1 is the banner, HDR - 1 holds the group captions and HDR holds the
        /// sortable column captions.
        /// </summary>
        private const int HDR = 3;
        /// <summary>
        /// COMP to SCOM are data columns 1 to 14, and DRIL (15) is the narrow button column.
        /// GetSortPropName, BuildGridRow and InitializeLiterals must all use the same indices.
        /// </summary>
        private const int COMP = 1;
        private const int DIV = 2;
        private const int LOC = 3;
        private const int STAN = 4;
        private const int CIRC = 5;
        private const int RNAM = 6;
        private const int MFR = 7;
        private const int MOD = 8;
        private const int FWV = 9;
        private const int FUNC = 10;
        private const int SGRP = 11;
        private const int SNAM = 12;
        private const int SVAL = 13;
        private const int SCOM = 14;
        private const int DRIL = 15;


        /// <summary>
        /// Null until the first successful query. Each later successful query replaces it with a
        /// new list rather than merging, and SortRecords reassigns it in its sorted order.
        /// </summary>
        List<DeviceSettingsInfo> m_cDeviceSettingInfo;
        /// <summary>
        /// Set only in btnGo_Click, to whether the latest query succeeded. ResyncGridToModel builds
        /// data rows only while this is true.
        /// </summary>
        private bool m_bHasResponse;

        #endregion

        #region Designer Variables

        /// <summary>
        /// Owns the components that receive it in InitializeComponent, such as borderLayout1 and
        /// btnGo, so Dispose releases them through this one container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
        private System.Windows.Forms.Panel pnlCenter;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.Panel queryPanel;
        private System.Windows.Forms.Label lblSelect;
        private Obsaro.UI.Shared.ColumnFilter ctlFilter;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.LinkLabel lnkRefresh;
        private QueryControl queryControl1;
        private System.Windows.Forms.Label lblWorking;
        private Obsaro.UI.Shared.HintPanelButton btnGo;
        private System.Windows.Forms.Label lblQueryRecordCount;
        private System.Windows.Forms.Label lblFilterRecordCount;

        #endregion

        #region Constructor

        /// <summary>
        /// Runs InitializeComponent first and then the panel's own setup, so values set later, such
        /// as UseNewLayoutApproach, override the designer values.
        /// </summary>
        public QuerySettingsPanel(PSOuterTabPanelBase oOuter)
            : base(oOuter, true)
        {
            InitializeComponent();
            // These base properties point at designer controls, so they must be assigned after
            // InitializeComponent creates those controls; before that, grid1 and the others are
            // null.
            Grid = grid1;
            CtlFilter = ctlFilter;
            // Column 1 is COMP, which GetSortPropName maps to "Company", so results are ordered by
            // company ascending until another column is chosen.
            SortColumn = 1;
            SortAscending = true;
            // Clicks on the column-caption row (HDR) drive sorting.
            SortRow = s_ixRow1stItem - 1;
            Sorter = new SortRows(SortRecords);
            CtlQuery = this.queryControl1;
            RecordType = typeof(DeviceSettingsInfo);
            PnlCenter = this.pnlCenter;
            PnlQuery = this.queryPanel;
            NoSort = new int[] {  };
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            InitializeGrid();
            //Literal text
            InitializeLiterals();
            // From here on, the query control has this panel as its listener through the
            // assignment at the end of InitializeQueryControl.
            InitializeQueryControl();
            InitializeColumnFilter();
            // Stays disabled until DBSelected reports a chosen database.
            this.btnGo.Enabled = false;
            //Event Handlers
            lnkRefresh.Click += lnkRefresh_Click;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            this.grid1.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.grid_CellClick);

        }
        #endregion
        
        #region Event Handlers

        private void btnGo_Click(object sender, EventArgs e)
        {
            // The check comes before the cursor and lblWorking change, so a click without a
            // connection has no visible effect.
            if (!WebServicesHelper.IsConnected)
            {
                return; //Not logged into Web Services
            }
            this.Cursor = Cursors.WaitCursor;
            lblWorking.Visible = true;
            try
            {
                // The queries are sent together with the selected database and the subfolder
                // option taken from the same control.
                List<PWebQuery> cQueries = queryControl1.GetQueries();
                QueryDeviceSettingsResponse oResponse = WebServicesHelper.QueryDeviceSettings(queryControl1.SelectedDatabase,cQueries,-1, -1, queryControl1.IncludeSubfolders);
                // On failure the earlier record list is kept, but this flag stays false, so
                // ResyncGridToModel shows no rows.
                m_bHasResponse = (oResponse != null && oResponse.Success);
                if (m_bHasResponse)
                {
                    // ToList builds a new list from Records, and from here on this panel owns that
                    // list and may reorder it.
                    m_cDeviceSettingInfo = oResponse.Records.ToList();
                    // Grid rows are built in list order, so the list must be sorted before the
                    // grid is resynced.
                    SortRecords(SortAscending);
                    ResyncSingleGridToModel(grid1, false);
                    // The count is the full result size, taken before the column filter hides any
                    // rows, so it can differ from the number of rows shown.
                    lblQueryRecordCount.Text = string.Format(SR.PWebQuery_RecordCount, m_cDeviceSettingInfo.Count);
                }
                else
                {
                    // A null response, or a failure without an exception message, shows no dialog
                    // and goes straight to the no-records text.
                    if (oResponse != null && oResponse.ExceptionMessage != null)
                    {
                        MessageBox.Show(oResponse.Extra1, "QuerySettingsError", MessageBoxButtons.OK);
                    }
                    lblQueryRecordCount.Text = SR.PWebQuery_NoRecords;
                    // Shrinking to HDR drops every data row and keeps the three header rows.
                    grid1.RowCount = HDR;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Resyncs with the server and clears the grid when not connected
        /// </summary>
        protected override void BasicResyncToServer()
        {
            base.BasicResyncToServer();
            if (!WebServicesHelper.IsConnected)
            {
                // Without a connection the earlier results would be stale, so only the headers are
                // left.
                ResetGrid();
            }
            
        }

        /// <summary>
        /// Returns without a change while no query has succeeded, because the list is still null.
        /// The sorted result replaces the field, so the grid has to be rebuilt to show the new
        /// order.
        /// </summary>
        private void SortRecords(bool sortAscending)
        {
            if (m_cDeviceSettingInfo == null) return;
            // Sort is given the property name of the clicked column, so the names in
            // GetSortPropName must match DeviceSettingsInfo members.
            m_cDeviceSettingInfo = Sort(sortAscending, GetSortPropName(), m_cDeviceSettingInfo);
        }

        /// <summary>
        /// Translates SortColumn into a DeviceSettingsInfo property name. For example, SortColumn
        /// 13 is SVAL and gives "StringValue", and SortColumn 11 is SGRP and gives "GroupNumber".
        /// Each data column constant appears exactly once.
        /// </summary>
        private string GetSortPropName()
        {
            switch (SortColumn)
            {
                case COMP:
                    return "Company";
                case DIV:
                    return "Division";
                case LOC:
                    return "Location";
                case RNAM:
                    return "DeviceName";
                case STAN:
                    return "Station";
                case MFR:
                    return "DeviceMfr";
                case MOD:
                    return "DeviceModel";
                case CIRC:
                    return "Circuit";
                case FUNC:
                    return "DeviceFunction";
                case FWV:
                    return "FirmwareVersion";
                case SGRP:
                    return "GroupNumber";
                case SNAM:
                    return "Name";
                case SVAL:
                    return "StringValue";
                case SCOM:
                    return "Comment";
            }
            // Any other column, such as DRIL, sorts by company.
            return "Company";
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// BeginUpdate and EndUpdate bracket the changes, so the grid applies them together.
        /// UseNewLayoutApproach is set to true here, which overrides the false value assigned in
        /// InitializeComponent.
        /// </summary>
        private void InitializeGrid()
        {

            //Initialize grid
            grid1.BeginUpdate();

            //Hide top row and left column
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            // The button column uses the shared button width rather than the designer width.
            grid1.ColWidths[DRIL] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            // Freezing the header rows keeps them visible while the data scrolls.
            grid1.Rows.FrozenCount = grid1.RowCount = HDR;

            //Always Use the new Layout Logic
            grid1.UseNewLayoutApproach = true;
            grid1.Properties.BackgroundColor = Color.AliceBlue;
            grid1.HeaderRowCount = HDR;
            // Rows cannot be selected. ResyncGridToModel separately makes every column read-only
            // and static.
            grid1.RowSelectionMode = EGridRowSelectionMode.DisableSelection;

            grid1.EndUpdate();
        }

        /// <summary>
        /// Replaces designer placeholder captions with localized text. Row HDR gets localized
        /// captions only for COMP to FUNC, so SGRP to SCOM keep the designer text. Row HDR - 1 is
        /// set only at COMP and RNAM. The banner cell at row 1, column COMP, spans columns 1 to 15
        /// through its designer covered range.
        /// </summary>
        private void InitializeLiterals()
        {
            //Refresh button
            lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;
            
            //Dropdown label
            btnGo.Text = SR.RetestPlanning_Go;
            lblSelect.Text = SR.RetestPlanning_SelectDatabase;

            btnGo.Text = SR.RetestPlanning_Go;
            lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;
            
            //Grid header labels
            this.grid1[1, COMP].Text = SR.RetestPlanning_Title;
            // Row HDR - 1 holds group captions that span several columns through the designer
            // covered ranges.
            this.grid1[HDR - 1, COMP].Text = SR.RetestPlanning_Administrative;
            this.grid1[HDR - 1, RNAM].Text = SR.RetestPlanning_Relay;
            this.grid1[HDR, COMP].Text = SR.NameplatePanel_Company;
            this.grid1[HDR, DIV].Text = SR.NameplatePanel_Division;
            this.grid1[HDR, LOC].Text = SR.NameplatePanel_Location;
            this.grid1[HDR, STAN].Text = SR.NameplatePanel_Station;
            this.grid1[HDR, CIRC].Text = SR.NameplatePanel_Circuit;
            this.grid1[HDR, RNAM].Text = SR.NameplatePanel_Name;
            this.grid1[HDR, MFR].Text = SR.NameplatePanel_Mfg;
            this.grid1[HDR, MOD].Text = SR.NameplatePanel_Model;
            this.grid1[HDR, FWV].Text = SR.NameplatePanel_FWVer;
            this.grid1[HDR, FUNC].Text = SR.NameplatePanel_Function;
            lblFilterRecordCount.Text = SR.PWebQuery_NoFilter;
            // These are the texts shown before any query runs. btnGo_Click later overwrites the
            // query count and ResyncGridToModel overwrites the filter count.
            lblQueryRecordCount.Text = SR.PWebQuery_NoFetch;
        }

        /// <summary>
        /// Offers eight fields to the query builder. The administrative fields, such as Company,
        /// are not among them, and NumericValue can be queried even though no grid column shows it.
        /// </summary>
        private void InitializeQueryControl()
        {
            // Query Column set to field name mapping
            queryColumnSet = new Dictionary<string, string>();
            // Keys are the labels offered in the query builder and values are DeviceSettingsInfo
            // property names. Dictionary.Add throws on a duplicate key, so the localized labels
            // must all differ.
            queryColumnSet.Add(SR.NameplatePanel_Mfg, "DeviceMfr");
            queryColumnSet.Add(SR.NameplatePanel_Name, "DeviceName");
            queryColumnSet.Add(SR.NameplatePanel_Model, "DeviceModel");
            queryColumnSet.Add(SR.NameplatePanel_FWVer, "FirmwareVersion");
            queryColumnSet.Add("$Setting Group", "GroupNumber");
            queryColumnSet.Add("$Setting Name", "Name");
            queryColumnSet.Add("$String Value", "StringValue");
            queryColumnSet.Add("$Numeric value", "NumericValue");
            // queryColumnSet is not declared in this class, so the base class can also see the
            // mapping stored here.
            this.queryControl1.Initialize(WebServicesHelper, typeof(DeviceSettingsInfo), queryColumnSet, false, null);
            queryControl1.Listener = this;
        }

        /// <summary>
        /// Fills one row from one record. Each value goes into the column whose constant
        /// GetSortPropName maps to the same property, so sorting by a column orders the rows by the
        /// values shown in it. Column DRIL gets no value. The caller must already have raised
        /// RowCount to include ixRow.
        /// </summary>
        private void BuildGridRow(int ixRow, DeviceSettingsInfo oInfo)
        {
            // The record is kept on the hidden column 0, so a row can be traced back to its record
            // after sorting and filtering.
            grid1[ixRow, 0].Tag = oInfo;
            this.grid1.SetCellValue(ixRow, COMP, oInfo.Company);
            this.grid1.SetCellValue(ixRow, DIV, oInfo.Division);
            this.grid1.SetCellValue(ixRow, LOC, oInfo.Location);
            this.grid1.SetCellValue(ixRow, STAN, oInfo.Station);
            this.grid1.SetCellValue(ixRow, CIRC, oInfo.Circuit);
            this.grid1.SetCellValue(ixRow, RNAM, oInfo.DeviceName);
            this.grid1.SetCellValue(ixRow, MFR, oInfo.DeviceMfr);
            this.grid1.SetCellValue(ixRow, MOD, oInfo.DeviceModel);
            this.grid1.SetCellValue(ixRow, FWV, oInfo.FirmwareVersion);
            this.grid1.SetCellValue(ixRow, FUNC, oInfo.DeviceFunction);
            this.grid1.SetCellValue(ixRow, SGRP, oInfo.GroupNumber);
            this.grid1.SetCellValue(ixRow, SNAM, oInfo.Name);
            this.grid1.SetCellValue(ixRow, SVAL, oInfo.StringValue);
            this.grid1.SetCellValue(ixRow, SCOM, oInfo.Comment);

        }

        /// <summary>
        /// Resets grid to size and default value 
        /// </summary>
        private void ResetGrid()
        {
            // Keeps the header rows and drops all data rows. Callers rebuild from row
            // s_ixRow1stItem.
            grid1.RowCount = HDR;
            // HeaderCount is reset to HDR together with RowCount, matching HeaderRowCount from
            // InitializeGrid.
            grid1.Rows.HeaderCount = HDR;
            grid1.BackColor = Obsaro.Preferences.StylePreferences.GridReadonlyCellBackColor;
        }

        /// <summary>
        /// Resync grid with model and display query records
        /// </summary>
        /// <param name="oGrid">Grid to refresh</param>
        /// <param name="bPreserveColumnWidths">True to preserve column widths</param>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            //start with an empty table with headings
            ResetGrid();
            // Without a connection or a successful response the grid keeps only its headers.
            if (WebServicesHelper.IsConnected && m_bHasResponse)
            {
                // A null list counts as zero records, so the whole row-building block is skipped
                // and only the headers remain.
                int nRecs = (m_cDeviceSettingInfo != null) ? m_cDeviceSettingInfo.Count : 0;
                if (nRecs >= 1)
                {
                    // The filter is read once and then applied to every record in the loop.
                    string oFilter = getFilterColumn();
                    int blocked = 0;
                    // Records are visited in list order, which is the sorted order. For example,
                    // with 5 records of which 2 are filtered out, 3 rows are built on rows 4 to 6
                    // and blocked ends at 2.
                    for (int i = 0; i < nRecs; i++)
                    {
                        DeviceSettingsInfo oInfo = m_cDeviceSettingInfo[i];
                        // Filtered records are skipped but counted, so the label can report how
                        // many are hidden.
                        if (blockedByFilter(oInfo, oFilter) )
                        { 
                            ++blocked; // count the number not shown, because of filter
                            continue; 
                        }
                        // The first shown record lands on row 4 (s_ixRow1stItem), because RowCount
                        // starts at HDR after ResetGrid and is raised before use.
                        int ixRow = ++grid1.RowCount;
                        BuildGridRow(ixRow, oInfo);
                    }
                    // Includes DRIL, so every column from 1 to 15 is static and read-only.
                    for (int c = COMP; c <= DRIL; c++)
                    {
                        //main text input column
                        grid1.ColStyles[c].ReadOnly = true;
                        grid1.ColStyles[c].CellType = "Static";
                    }

                    // show the number not shown because of filtering
                    lblFilterRecordCount.Text = string.Format(SR.PWebQuery_FilterCount, blocked);
                    // add a bottom 5 pixel spacer
                    grid1.RowCount++;
                    // The extra row is a 5-pixel spacer below the data and holds no record.
                    grid1.RowHeights[grid1.RowCount] = 5;
                    // The spacer row gets the Standard base style, which keeps it apart from the
                    // data rows above it.
                    grid1.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.Standard, GridRangeInfo.Row(grid1.RowCount));

                    // Trim the long texts with ellipses
                    if (grid1.RowCount > 4)
                    {
                        // After the spacer row, RowCount is HDR plus the shown rows plus 1, so
                        // above 4 means at least one record is shown. For example, 2 shown records
                        // fill rows 4 and 5, the spacer is row 6 and RowCount is 6. If every
                        // record is filtered out, only the spacer exists and trimming is skipped.
                        grid1.SetTextTrimming(StringTrimming.EllipsisCharacter, GridRangeInfo.Cells(s_ixRow1stItem, COMP, grid1.RowCount, SCOM));
                    }


                }
            }
            // Runs on every path, so the panel is laid out again even when the grid is reduced to
            // its headers.
            DoLayout();
        }
        #endregion

        #region ICellChangeListener Members

        /// <summary>
        /// Listen for a cell change 
        /// </summary>
        /// <param name="oSrcGrid">Grid where the event occurs</param>
        /// <param name="ixRow">Row index</param>
        /// <param name="ixCol">Column index</param>
        /// <param name="oDataSource">The object or list bound to the grid</param>
        /// <param name="sDataMember">The bound data member/column name where the change is occurring</param>
        /// <param name="oTag">The tag of the row object. If null, use the row index.</param>
        /// <param name="oNewValue">New cell value</param>
        /// <param name="oOldValue">Old cell value</param>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
        }
        #endregion

        #region IQueryListener Members

        public void DBSelected()
        {
            // A query is only possible with a database selected.
            btnGo.Enabled = queryControl1.SelectedDatabase != null;
        }

        /// <summary>
        /// Query validity has no effect on the Go button; only the constructor and DBSelected set
        /// btnGo.Enabled.
        /// </summary>
        public void QueriesAreValid(bool Valid)
        {
        }


        #endregion

        #region Events

        // event to handle the clicking of a grid cell
        private void grid1_CellClick(object sender, GridCellClickEventArgs e)
        {
            
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is null if InitializeComponent did not run.
            if (disposing && (components != null))
            {
                // Disposing the container also disposes each component that was created with it.
                components.Dispose();
            }
            // The base class is disposed whether or not disposing is true, and only after the
            // components are released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places the child controls. borderLayout1 puts pnlTop north, pnlCenter in the
        /// center and ctlFilter south, and inside pnlCenter the queryPanel sits above the grid. The
        /// grid's three header rows, covered ranges, column widths and placeholder captions are set
        /// here, and the column constants and InitializeLiterals rely on them, so a change on one
        /// side needs the same change on the other.
        /// </summary>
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.queryPanel = new System.Windows.Forms.Panel();
            this.btnGo = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.lblQueryRecordCount = new System.Windows.Forms.Label();
            this.lblFilterRecordCount = new System.Windows.Forms.Label();
            this.queryControl1 = new QueryControl();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.ctlFilter = new Obsaro.UI.Shared.ColumnFilter();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            this.lblSelect = new System.Windows.Forms.Label();
            this.lblWorking = new System.Windows.Forms.Label();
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
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 9.980198f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCenter.Location = new System.Drawing.Point(0, 30);
            this.borderLayout1.SetMinimumSize(this.pnlCenter, new System.Drawing.Size(969, 540));
            this.pnlCenter.Name = "pnlCenter";
            this.borderLayout1.SetPosition(this.pnlCenter, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.pnlCenter, new System.Drawing.Size(765, 172));
            this.pnlCenter.Size = new System.Drawing.Size(1339, 560);
            this.pnlCenter.TabIndex = 22;
            this.pnlCenter.Text = "pnlCenter";
            // 
            // queryPanel
            // 
            this.queryPanel.BackColor = System.Drawing.Color.AliceBlue;
            this.queryPanel.Controls.Add(this.btnGo);
            this.queryPanel.Controls.Add(this.lblQueryRecordCount);
            this.queryPanel.Controls.Add(this.lblFilterRecordCount);
            this.queryPanel.Controls.Add(this.queryControl1);
            this.queryPanel.Location = new System.Drawing.Point(20, 5);
            this.queryPanel.Name = "queryPanel";
            this.queryPanel.Size = new System.Drawing.Size(900, 200);
            this.queryPanel.TabIndex = 23;
            this.queryPanel.Text = "queryPanel";
            // 
            // btnGo
            // 
            this.btnGo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnGo.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnGo.Location = new System.Drawing.Point(793, 97);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(51, 28);
            this.btnGo.TabIndex = 28;
            this.btnGo.Text = "_Go";
            this.btnGo.UseVisualStyleBackColor = false;
            // 
            // lblQueryRecordCount
            // 
            this.lblQueryRecordCount.AutoSize = true;
            this.lblQueryRecordCount.Location = new System.Drawing.Point(758, 143);
            this.lblQueryRecordCount.Name = "lblQueryRecordCount";
            this.lblQueryRecordCount.Size = new System.Drawing.Size(96, 17);
            this.lblQueryRecordCount.TabIndex = 29;
            this.lblQueryRecordCount.Text = "lblQueryCount";
            // 
            // lblFilterRecordCount
            // 
            this.lblFilterRecordCount.AutoSize = true;
            this.lblFilterRecordCount.Location = new System.Drawing.Point(758, 169);
            this.lblFilterRecordCount.Name = "lblFilterRecordCount";
            this.lblFilterRecordCount.Size = new System.Drawing.Size(86, 17);
            this.lblFilterRecordCount.TabIndex = 30;
            this.lblFilterRecordCount.Text = "lblFilterCount";
            // 
            // queryControl1
            // 
            this.queryControl1.BackColor = System.Drawing.Color.AliceBlue;
            this.queryControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.queryControl1.IncludeSubfolders = false;
            this.queryControl1.Listener = null;
            this.queryControl1.Location = new System.Drawing.Point(0, 3);
            this.queryControl1.MaximumSize = new System.Drawing.Size(750, 185);
            this.queryControl1.Name = "queryControl1";
            this.queryControl1.SelectedDatabase = null;
            this.queryControl1.Size = new System.Drawing.Size(750, 185);
            this.queryControl1.TabIndex = 0;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret)));
            this.grid1.AllowRowResizeUsingCellBoundaries = true;
            this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
            this.grid1.ColCount = 15;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 78),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 74),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 83),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 103),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 73),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 66),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 102),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 22)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 11, 2, 14)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HeaderRowCount = 3;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(2, 215);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(15);
            gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "$Device -Settings";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 2, 3);
            gridRangeStyle3.StyleInfo.BaseStyle = "";
            gridRangeStyle3.StyleInfo.Text = "";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Administrative";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "";
            gridRangeStyle5.StyleInfo.Text = "";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Relay";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle7.StyleInfo.BaseStyle = "";
            gridRangeStyle7.StyleInfo.Text = "";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle8.StyleInfo.BaseStyle = "";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle9.StyleInfo.BaseStyle = "";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Setting";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 12);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 13);
            gridRangeStyle12.StyleInfo.BaseStyle = "";
            gridRangeStyle12.StyleInfo.Text = "";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle14.StyleInfo.Text = "$Company";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle15.StyleInfo.Text = "$Division";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle16.StyleInfo.Text = "$Location";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle17.StyleInfo.Text = "$Station";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle18.StyleInfo.Text = "$Circuit";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle19.StyleInfo.Text = "$Name";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle20.StyleInfo.Text = "$Mfr";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle21.StyleInfo.Text = "$Model";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle22.StyleInfo.CellAppearance = Syncfusion.Windows.Forms.Grid.GridCellAppearance.Raised;
            gridRangeStyle22.StyleInfo.Font.Bold = false;
            gridRangeStyle22.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(((Syncfusion.Drawing.GradientStyle)(4)), System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(199)))), ((int)(((byte)(184))))), System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridRangeStyle22.StyleInfo.Text = "$Version";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle23.StyleInfo.Text = "$Function";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle24.StyleInfo.Text = "$Group";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle25.StyleInfo.Text = "$Name";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 13);
            gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle26.StyleInfo.Text = "$Value";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 14);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle27.StyleInfo.Text = "$Comment";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle12,
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 3;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 44),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 30)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(1253, 149);
            this.grid1.SizingParent = this.pnlCenter;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 22;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            this.grid1.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.grid1_CellClick);
            // 
            // ctlFilter
            // 
            this.ctlFilter.Location = new System.Drawing.Point(0, 590);
            this.ctlFilter.Margin = new System.Windows.Forms.Padding(0);
            this.ctlFilter.Name = "ctlFilter";
            this.borderLayout1.SetPosition(this.ctlFilter, Syncfusion.Windows.Forms.Tools.BorderPosition.South);
            this.borderLayout1.SetPreferredSize(this.ctlFilter, new System.Drawing.Size(912, 50));
            this.ctlFilter.Size = new System.Drawing.Size(940, 50);
            this.ctlFilter.TabIndex = 26;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lnkRefresh);
            this.pnlTop.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTop.ForeColor = System.Drawing.Color.Blue;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.pnlTop, new System.Drawing.Size(1109, 75));
            this.pnlTop.Name = "pnlTop";
            this.borderLayout1.SetPosition(this.pnlTop, Syncfusion.Windows.Forms.Tools.BorderPosition.North);
            this.pnlTop.Size = new System.Drawing.Size(940, 30);
            this.pnlTop.TabIndex = 24;
            this.pnlTop.Text = "pnlTop";
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307f, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRefresh.Location = new System.Drawing.Point(820, 6);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size(66, 18);
            this.lnkRefresh.TabIndex = 19;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "_Refresh";
            // 
            // lblSelect
            // 
            this.lblSelect.Location = new System.Drawing.Point(0, 0);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(100, 23);
            this.lblSelect.TabIndex = 0;
            // 
            // lblWorking
            // 
            this.lblWorking.BackColor = System.Drawing.Color.Linen;
            this.lblWorking.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblWorking.Font = new System.Drawing.Font("Tahoma", 14.25743f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWorking.ForeColor = System.Drawing.Color.DarkRed;
            this.lblWorking.Location = new System.Drawing.Point(6, 104);
            this.lblWorking.Name = "lblWorking";
            this.lblWorking.Size = new System.Drawing.Size(392, 79);
            this.lblWorking.TabIndex = 16;
            this.lblWorking.Text = "$Evaluating all test plans...";
            this.lblWorking.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblWorking.Visible = false;
            // 
            // QuerySettingsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.ctlFilter);
            this.Controls.Add(this.pnlCenter);
            this.Name = "QuerySettingsPanel";
            this.Size = new System.Drawing.Size(1335, 709);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.pnlCenter.ResumeLayout(false);
            this.queryPanel.ResumeLayout(false);
            this.queryPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
