/*
 * Runs instrument queries against a web service and shows the returned records in a two-header
 * grid. Each cell can open an options view or an edit dialog. The Go click stores the records and
 * the response flag, sorts the list, then asks the base class to resync the grid.
 * ResyncGridToModel rebuilds one row per record that passes the filter, through BuildGridRow.
 * Alongside that, it tracks runs of adjacent rows that share serial number, CPU ID and model, so
 * ApplyCoveredRanges can merge those three columns. Button clicks come back through CellChanged,
 * which finds the row's record in the Tag on column 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.F6.Protocol;
using Obsaro.F6.Util;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.Util;
using Obsaro.Preferences;
using Obsaro.Util;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Lists instruments from a query, merges repeated S/N, CPU ID and model cells, and handles the
    /// Modify and Options buttons. Column and header-row numbers are 1-based grid indices.
    /// </summary>
    public class QueryInstrumentPanel : PWebQueryLeafPanelBase, IQueryListener, ICellChangeListener
    {
        #region Members

        /// <summary>
        /// Records from the last successful query, in the order SortInstruments left them. This is
        /// also the order of the grid rows. The list stays null until a query succeeds.
        /// </summary>
        private List<InstrumentInfo> m_aoInstrumentInfo;
        /// <summary>
        /// Data-member keys handed to SetButtonBinding. CellChanged compares them to tell the
        /// Options button from the Modify button.
        /// </summary>
        private const string s_sOPTIONS = @"InspectOptions";
        private const string s_sMODIFY = @"Modify";
        /// <summary>
        /// Set by each Go click. While false, ResyncGridToModel leaves only the header rows.
        /// </summary>
        private bool m_bHasResponse;

        /// <summary>
        /// TABLEHD and COLHD are row indices: the banner row and the column-header row. The
        /// constants below are column indices that match the designer's 11 columns.
        /// </summary>
        private const int TABLEHD = 1;
        private const int COLHD = 2;
        private const int EDIT = 1;
        private const int SNUM = 2;
        private const int CPU = 3;
        private const int MDL = 4;
        private const int CDT = 5;
        private const int FVER = 6;
        private const int FID = 7;
        private const int USR = 8;
        private const int LDT = 9;
        private const int OPT = 10;
        private const int FLG = 11;

        /// <summary>
        /// Closed spans as (first grid row, last grid row). Each covers two or more adjacent rows
        /// with equal serial number, CPU ID and model.
        /// </summary>
        private List<Tuple<int, int>> m_rowSpans;
        /// <summary>
        /// Serial number, CPU ID and model of the span being built, with null stored as "".
        /// </summary>
        private Tuple<string, string, string> m_currSpanVals;
        /// <summary>
        /// First and last grid row of the span still open. Both are equal while it holds a single
        /// row.
        /// </summary>
        private int m_CurrSpanRangeBeg, m_CurrSpanRangeEnd;

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
        private System.Windows.Forms.Panel pnlCenter;
        private Obsaro.UI.Grid.BoundGrid grid1;
        private System.Windows.Forms.Panel queryPanel;
        private System.Windows.Forms.Label lblSelect;
        private Obsaro.UI.Shared.ColumnFilter ctlFilter;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.LinkLabel lnkRefresh;
        private Obsaro.UI.Shared.HintPanelButton btnGo;
        private QueryControl queryControl1;
        private System.Windows.Forms.Label lblFilterRecordCount;
        private System.Windows.Forms.Label lblQueryRecordCount;
        #endregion

        #region Construction
        public QueryInstrumentPanel(PSOuterTabPanelBase oOuter)
        {
            // Init runs before InitializeComponent. Every assignment and Initialize call after it
            // needs the controls that InitializeComponent creates.
            this.Init(oOuter, null);
            InitializeComponent();

            Grid = grid1;
            CtlFilter = ctlFilter;
            // COLHD is 2, the same as SNUM, so the first sort is by serial number, ascending.
            SortColumn = COLHD;
            SortAscending = true;
            SortRow = COLHD;
            // Sorter points at SortInstruments, so base-class sorting reorders m_aoInstrumentInfo
            // in place.
            Sorter = SortInstruments;
            CtlQuery = queryControl1;
            RecordType = typeof(InstrumentInfo);
            PnlCenter = pnlCenter;
            PnlQuery = queryPanel;
            // These columns hold buttons or option text and have no case in InstrumentInfoSorter.
            NoSort = new int[] { EDIT, OPT, FLG };
            Dock = DockStyle.Fill;

            // The grid setup and literals come after the base properties are set. The query
            // control must be initialized before its Listener is set.
            InitializeGrid();
            InitializeLiterals();
            InitializeQueryControl();
            InitializeColumnFilter();

            lnkRefresh.Click += lnkRefresh_Click;
            btnGo.Click += btnGo_Click;
            grid1.CellClick += grid_CellClick;
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Runs the query and rebuilds the grid, or shows that there are no records. Nothing
        /// happens without a connection. The finally block restores the cursor even if the service
        /// call throws.
        /// </summary>
        private void btnGo_Click(object sender, EventArgs e)
        {
            if (!WebServicesHelper.IsConnected)
                return;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                // Each call gets the current queries from the control, so edits made since the
                // last click are used.
                List<PWebQuery> saQueries = queryControl1.GetQueries();
                QueryInstrumentResponse oResp = WebServicesHelper.QueryInstruments(queryControl1.SelectedDatabase,
                    saQueries, -1, -1, queryControl1.IncludeSubfolders);
                // A failed or null response also makes every later ResyncGridToModel return after
                // clearing the data rows.
                m_bHasResponse = oResp != null && oResp.Success;

                if (m_bHasResponse)
                {
                    m_aoInstrumentInfo = oResp.Records.ToList<InstrumentInfo>();
                    // Sorting happens before the grid is rebuilt. Span merging only joins adjacent
                    // rows, so the sort order decides which rows can merge.
                    SortInstruments(SortAscending);

                    ResyncSingleGridToModel(grid1);
                    lblQueryRecordCount.Text = String.Format(LocalizedStrings.SR.PWebQuery_RecordCount,
                        m_aoInstrumentInfo.Count);
                }
                else
                {
                    lblQueryRecordCount.Text = LocalizedStrings.SR.PWebQuery_NoRecords;
                    // Two rows are the table banner and the column headers, so this leaves the
                    // headers with no data.
                    grid1.RowCount = 2;
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The base resync runs first. The header-only trim then overrides whatever rows it left
        /// when the connection is down.
        /// </summary>
        protected override void BasicResyncToServer()
        {
            base.BasicResyncToServer();

            // With no connection, only the header rows are left.
            if (!WebServicesHelper.IsConnected)
                grid1.RowCount = 2;
        }
        #endregion

        #region Functions
        /// <summary>
        /// Initialize grid
        /// </summary>
        private void InitializeGrid()
        {
            // BeginUpdate and EndUpdate batch the layout changes into one repaint.
            grid1.BeginUpdate();

            grid1.HideRows[ToNumber.ZeroBased(TABLEHD)] = grid1.HideCols[ToNumber.ZeroBased(TABLEHD)] = true;
            // Keeps both header rows visible while the data rows scroll.
            grid1.Rows.FrozenCount = COLHD;
            grid1.UseNewLayoutApproach = true;

            // These button-width settings replace the designer's width of 25 for the Modify and
            // Options button columns.
            grid1.ColWidths[EDIT] = StylePreferences.GridButtonCellWidth;
            grid1.ColWidths[FLG] = StylePreferences.GridButtonCellWidth;
            grid1.EndUpdate();
        }

        private void InitializeLiterals()
        {
            // Replaces the designer's placeholder texts with localized ones. The grid indexer
            // takes row first, so [TABLEHD, EDIT] is cell (1,1), the banner the designer covers
            // across columns 1 to 11.
            lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;
            btnGo.Text = Obsaro.PSLib.LocalizedStrings.SR.RetestPlanning_Go;
            grid1[TABLEHD,EDIT].Text = LocalizedStrings.SR.TestsetAssets_Title;
            grid1[COLHD,MDL].Text = LocalizedStrings.SR.TestsetAssets_Model;
            grid1[COLHD,CPU].Text = LocalizedStrings.SR.TestsetAssets_CPUID;
            grid1[COLHD,SNUM].Text = LocalizedStrings.SR.TestsetAssets_SN;
            grid1[COLHD,CDT].Text = LocalizedStrings.SR.TestsetAssets_CalibrationDate;
            grid1[COLHD,FVER].Text = LocalizedStrings.SR.TestsetAssets_FirmwareVersion;
            grid1[COLHD,FID].Text = LocalizedStrings.SR.TestsetAssets_FirmwareDesc;
            grid1[COLHD,USR].Text = LocalizedStrings.SR.TestsetAssets_LastUser;
            grid1[COLHD,LDT].Text = LocalizedStrings.SR.TestsetAssets_LastUsed;
            grid1[COLHD,OPT].Text = LocalizedStrings.SR.TestsetAssets_Options;
            lblFilterRecordCount.Text = LocalizedStrings.SR.PWebQuery_NoFilter;
            lblQueryRecordCount.Text = LocalizedStrings.SR.PWebQuery_NoFetch;
        }

        private void InitializeQueryControl()
        {
            // Maps localized column captions to server field names. Dictionary.Add throws if two
            // captions localize to the same text.
            queryColumnSet = new Dictionary<string, string>();
            queryColumnSet.Add(LocalizedStrings.SR.TestsetAssets_Model, "ModelType");
            queryColumnSet.Add(LocalizedStrings.SR.TestsetAssets_CPUID, "CpuId");
            queryColumnSet.Add(LocalizedStrings.SR.TestsetAssets_SN, "SerialNumber");
            queryColumnSet.Add(LocalizedStrings.SR.TestsetAssets_CalibrationDate, "CalibrationDate");
            queryColumnSet.Add(LocalizedStrings.SR.TestsetAssets_FirmwareVersion, "FirmwareBuild");
            queryColumnSet.Add(LocalizedStrings.SR.TestsetAssets_FirmwareDesc, "MarketingId");
            queryColumnSet.Add(LocalizedStrings.SR.TestsetAssets_LastUser, "LastOperator");
            queryColumnSet.Add(LocalizedStrings.SR.TestsetAssets_LastUsed, "LastUsedDate");

            // Only columns in queryColumnSet can be queried, so Options and the button columns are
            // left out.
            queryControl1.Initialize(WebServicesHelper, typeof(InstrumentInfo), queryColumnSet, true, null);

            // Setting Listener makes the query control call DBSelected and QueriesAreValid on this
            // panel.
            queryControl1.Listener = this;
        }

        private string displayLastUsedDate(DateTime? lastUsedDate)
        {
            // Both a missing date and DateTime.MinValue show as blank. The time of day is dropped
            // and the date is formatted as a culture short date.
            if (!lastUsedDate.HasValue)
                return "";

            if (lastUsedDate.Value == DateTime.MinValue)
                return "";

            return lastUsedDate.Value.Date.ToShortDateString();
        }

        /// <summary>
        /// Fills every cell of one grid row from one record. It serves both new rows during a
        /// rebuild and overwriting a row after a successful Modify. The option description is built
        /// first because it decides both the Options text and whether the options button appears.
        /// </summary>
        private void BuildGridRow(int ixRow, InstrumentInfo oInfo)
        {
            string lastUsedDate = displayLastUsedDate(oInfo.LastUsedDate);
            string strOptions = FInstrumentOptionsHelper.BuildOptionDescription(oInfo.CpuId,
                    (EHardwareOptions)oInfo.Options, false, oInfo.SVCapability, oInfo.Boards);

            // Every data row gets a Modify button in the EDIT column.
            this.grid1.SetButtonBinding(ixRow, EDIT, this, null,
                                    ECustomCellModel.Button, s_sMODIFY);
            // The options button appears only when there is an option description to show.
            if (strOptions.Length > 0)
                this.grid1.SetButtonBinding(ixRow, FLG, this, null,
                    ECustomCellModel.Button, s_sOPTIONS);

            // The record is kept on column 0 so button clicks in CellChanged can find it again.
            grid1.Data[ixRow, 0] = (new GridStyleInfo
            {
                Tag = oInfo
            }).Store;

            // Each cell gets its own new GridStyleInfo. Its Store is written straight into
            // grid1.Data.
            grid1.Data[ixRow, SNUM] = (new GridStyleInfo
            {
                CellValue = oInfo.SerialNumber
            }).Store;

            grid1.Data[ixRow, CPU] = (new GridStyleInfo
            {
                CellValue = oInfo.CpuId
            }).Store;

            grid1.Data[ixRow, MDL] = (new GridStyleInfo
            {
                CellValue = oInfo.ModelType
            }).Store;

            // The calibration date is stored as the record gives it, with no formatting.
            grid1.Data[ixRow, CDT] = (new GridStyleInfo
            {
                CellValue = oInfo.CalibrationDate
            }).Store;

            grid1.Data[ixRow, FVER] = (new GridStyleInfo
            {
                CellValue = oInfo.FirmwareBuild
            }).Store;

            grid1.Data[ixRow, FID] = (new GridStyleInfo
            {
                CellValue = oInfo.MarketingId
            }).Store;

            grid1.Data[ixRow, USR] = (new GridStyleInfo
            {
                CellValue = oInfo.LastOperator,
            }).Store;

            // This column shows the formatted string, while InstrumentInfoSorter sorts on the raw
            // nullable date.
            grid1.Data[ixRow, LDT] = (new GridStyleInfo
            {
                CellValue = lastUsedDate,
            }).Store;

            // Ellipsis without wrapping keeps long option lists on one line at the fixed row
            // height.
            grid1.Data[ixRow, OPT] = (new GridStyleInfo
            {
                CellValue = strOptions,
                Trimming = System.Drawing.StringTrimming.EllipsisCharacter,
                WrapText = false
            }).Store;
        }

        /// <summary>
        /// Rebuilds all data rows from m_aoInstrumentInfo. A rebuild adds filtered rows, merges
        /// spans, marks the data columns read-only, appends a spacer row and lays out again. It
        /// runs after each query and after a Modify that drops a record.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Cuts the grid back to its two header rows before rebuilding. Data rows are then
            // appended from row 3 onward.
            grid1.RowCount = COLHD;

            if (!WebServicesHelper.IsConnected || !m_bHasResponse)
                return;

            // A null list counts as zero records.
            int iRecordCount = m_aoInstrumentInfo != null ? m_aoInstrumentInfo.Count : 0;

            // The read-only back color is set before the empty check, so an empty result gets it
            // too.
            this.grid1.BackColor = StylePreferences.GridReadonlyCellBackColor;

            if (iRecordCount < 1)
                return;

            // The filter column is read once per rebuild, and each record is tested against it.
            string sFilterColname = getFilterColumn();
            int ixGridRow;
            int iRecordsExcludedByFilter = 0;
            // The span state is reset here and again on the first data row in
            // IncrementCoveredRange. This clears the spans from an earlier rebuild.
            m_rowSpans = new List<Tuple<int, int>>();
            m_CurrSpanRangeBeg = m_CurrSpanRangeEnd = 0;
            // Spans merge only rows that sit next to each other in the grid. Records skipped by
            // the filter never get a grid row, so two matching records on either side of a
            // filtered one still end up merged.
            for (int ixRecordLoop = 0; ixRecordLoop < iRecordCount; ixRecordLoop++)
            {
                InstrumentInfo oInfo = m_aoInstrumentInfo[ixRecordLoop];
                if (blockedByFilter(oInfo, sFilterColname))
                {
                    iRecordsExcludedByFilter++;
                    continue;
                }

                // Grows the grid by one row and uses the new last index, so the first record lands
                // in row 3.
                ixGridRow = ++this.grid1.RowCount;

                BuildGridRow(ixGridRow, oInfo);
                IncrementCoveredRange(oInfo, ixGridRow);
            }

            // Marks rows 1 and 2 as header rows for the grid.
            grid1.Rows.HeaderCount = COLHD;

            // COLHD equals SNUM (2), so this covers columns S/N through Options. EDIT and FLG stay
            // outside it and keep their buttons.
            for (var ixLoop1 = COLHD; ixLoop1 <= OPT; ixLoop1++)
            {
                grid1.ColStyles[ixLoop1].ReadOnly = true;
                grid1.ColStyles[ixLoop1].CellType = "Static";
            }

            lblFilterRecordCount.Text = String.Format(LocalizedStrings.SR.PWebQuery_FilterCount,
                iRecordsExcludedByFilter);
            // This has to follow the loop, because it closes the last span that the loop left
            // open.
            ApplyCoveredRanges();

            // Adds an empty 5-pixel row after the last data row.
            this.grid1.RowCount += 1;
            this.grid1.RowHeights[this.grid1.RowCount] = 5;
            this.grid1.SetBaseStyle(EGridBaseStyle.Empty, GridRangeInfo.Row(this.grid1.RowCount));

            // Lays out again for the new row count.
            DoLayout();
        }

        /// <summary>
        /// Opens a one-row span at gridRow with this record's three key values.
        /// </summary>
        private void makeNewSpan(InstrumentInfo oInfo, int gridRow)
        {
            // Nulls are stored as empty strings so later Equals calls never run on null and a null
            // value matches an empty one.
            m_currSpanVals = new Tuple<string, string, string>(oInfo.SerialNumber ?? "",
                oInfo.CpuId ?? "", oInfo.ModelType ?? "");
            m_CurrSpanRangeBeg = m_CurrSpanRangeEnd = gridRow;
        }

        private void saveCurrSpan()
        {
            // Only spans of two or more rows are kept. A lone row has Beg == End (for example 4
            // and 4) and needs no covered range.
            if (m_CurrSpanRangeEnd - m_CurrSpanRangeBeg > 0)
                m_rowSpans.Add(new Tuple<int, int>(m_CurrSpanRangeBeg, m_CurrSpanRangeEnd));
        }

        /// <summary>
        /// Extends the current span while this record's serial number, CPU ID and model all match
        /// the previous row's. The match ignores case and treats null the same as empty. Otherwise
        /// it closes the current span and starts a new one at this row. For example, rows 3, 4 and
        /// 5 that share all three values give the span (3, 5).
        /// </summary>
        private void IncrementCoveredRange(InstrumentInfo oInfo, int gridRow)
        {
            // Row COLHD + 1 (3) is always the first data row, so reaching it means a fresh
            // rebuild. Earlier spans are discarded here.
            if (gridRow == COLHD + 1)
            {
                // first row after header:  initialize for a new combination.
                m_rowSpans = new List<Tuple<int, int>>();
                makeNewSpan(oInfo, gridRow);
            }
            else if ((oInfo.SerialNumber ?? "").Equals(m_currSpanVals.Item1, StringComparison.InvariantCultureIgnoreCase))    // does this record 
                if ((oInfo.CpuId ?? "").Equals(m_currSpanVals.Item2, StringComparison.InvariantCultureIgnoreCase))         // match the one before?
                    if ((oInfo.ModelType ?? "").Equals(m_currSpanVals.Item3, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The row joins the open span. Only the end moves, so rows 3 and 4
                        // matching row 3 give Beg 3 and End 4.
                        m_CurrSpanRangeEnd = gridRow;           // yes, so
                                                                // stay in this SN/CPUID/model
                    }
                    else
                    {
                        // saveCurrSpan reads the fields that makeNewSpan overwrites, so closing
                        // must come before opening.
                        saveCurrSpan();
                        makeNewSpan(oInfo, gridRow);            // no, so make a new span
                    }
                else
                {
                    saveCurrSpan();
                    makeNewSpan(oInfo, gridRow);                    // no, so make a new span
                }
            else
            {
                saveCurrSpan();
                makeNewSpan(oInfo, gridRow);                    // no, so make a new span
            }
        }

        /// <summary>
        /// Turns each saved span into three vertical covered ranges. For the span (3, 5), that is
        /// cells (3,2)-(5,2), (3,3)-(5,3) and (3,4)-(5,4).
        /// </summary>
        private void ApplyCoveredRanges()
        {
            // The last open span is never closed inside the loop, so it has to be flushed before
            // the ranges are applied.
            saveCurrSpan();
            // Only the S/N, CPU and model columns are merged. The other columns keep one cell per
            // record.
            foreach (Tuple<int, int> rangePair in m_rowSpans)
            {
                grid1.Model.CoveredRanges.Add(GridRangeInfo.Cells(rangePair.Item1, SNUM, rangePair.Item2, SNUM)); // SN
                grid1.Model.CoveredRanges.Add(GridRangeInfo.Cells(rangePair.Item1, CPU, rangePair.Item2, CPU)); // CPU
                grid1.Model.CoveredRanges.Add(GridRangeInfo.Cells(rangePair.Item1, MDL, rangePair.Item2, MDL)); // Model
            }
        }

        /// <summary>
        /// Called back for the Modify and Options buttons that BuildGridRow bound with this panel
        /// as the target. sDataMember tells them apart. Only the key columns are merged, so each
        /// row keeps its own buttons, and ixRow reaches that row's own record.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource,
            string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Column 0's Tag holds the record that BuildGridRow stored for this row.
            InstrumentInfo oInfo = (InstrumentInfo)this.grid1[ixRow, 0].Tag;

            // Check for options 
            if (sDataMember == s_sOPTIONS)
            {
                // Options only shows details owned by the main form. Nothing in the grid or the
                // list changes.
                FInstrumentOptionsHelper.ShowInstrumentDetails(
                        (IWin32Window)this.Dispatcher.MainForm, oInfo.CpuId,
                        oInfo.Options, oInfo.SVCapability, oInfo.Boards);

                return;
            }

            if (sDataMember != s_sMODIFY)
                return;

            // The using block disposes the dialog on every path, including Cancel and the early
            // return.
            using (ModifyInstrumentDialog dlg = new ModifyInstrumentDialog(oInfo))
            {
                if (dlg.ShowDialog((IWin32Window)this.TopLevelControl) != DialogResult.OK)
                    return;

                // The edited record from the dialog is what goes to the service and what fills the
                // row.
                InstrumentInfo oInfoNew = dlg.InstrumentData;
                ModifyInstrumentResponse oResponse = WebServicesHelper.ModifyInstrument(oInfoNew);

                // A null response leaves the grid unchanged and shows no message.
                if (oResponse != null)
                {
                    if (oResponse.Success)
                    {
                        // A changed first instrument ID means the record no longer belongs in
                        // these results. It is dropped and the whole grid is rebuilt, which also
                        // recomputes the merged spans.
                        if (oResponse.InstrumentInfo.InstrumentIdList[0] != oInfoNew.InstrumentIdList[0])
                        {
                            // Database instructed us to remove this asset from the query results because its category has changed.
                            m_aoInstrumentInfo.Remove(oInfo);
                            // A full rebuild is needed because removing a row shifts every row
                            // below it and may join or split spans.
                            ResyncGridToModel(grid1, true);
                        }
                        else
                            BuildGridRow(ixRow, oInfoNew);
                    }
                    else
                    {
                        // The error number is turned into the localized name of an
                        // EProtectionWebError value for the message.
                        string strMessage = LocalizedStrings.SR.PWSendNotification_Failed(PS.Localizer.EnumString(typeof(EProtectionWebError),
                            (EProtectionWebError)oResponse.ErrorNumber.Value));
                        MessageBox.Show(this, strMessage, CysaRo.LocalizedStrings.SR.Error,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Reorders the list in place by SortColumn. List.Sort is not stable, so records that tie
        /// on the sort key can change order. That can change which rows sit next to each other and
        /// merge.
        /// </summary>
        private void SortInstruments(bool sortAscending)
        {
            // There is no data before the first successful query.
            if (m_aoInstrumentInfo == null)
                // We are trying to sort the data before we acctually have any, just return.
                return;

            // A new comparer is built on each call, so the current SortColumn and direction are
            // taken up.
            m_aoInstrumentInfo.Sort(new InstrumentInfoSorter(SortColumn, sortAscending));
        }

        /// <summary>
        /// Called through IQueryListener when the query control's database selection changes.
        /// </summary>
        public void DBSelected()
        {
            // Go stays disabled until a database is chosen.
            btnGo.Enabled = queryControl1.SelectedDatabase != null;
        }

        public void QueriesAreValid(bool Valid)
        {
        }

        /// <summary>
        /// Disposes the designer container and its components, then lets the base class dispose the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Builds the designer layout. pnlTop sits north, pnlCenter in the center and ctlFilter
        /// south in the border layout. The grid starts with 11 columns and 2 rows, the banner
        /// covering row 1, column 11 styled invisible, and placeholder header texts that
        /// InitializeLiterals replaces.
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
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.queryPanel = new System.Windows.Forms.Panel();
            this.lblQueryRecordCount = new System.Windows.Forms.Label();
            this.lblFilterRecordCount = new System.Windows.Forms.Label();
            this.btnGo = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.queryControl1 = new QueryControl();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            this.ctlFilter = new Obsaro.UI.Shared.ColumnFilter();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            this.lblSelect = new System.Windows.Forms.Label();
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
            this.pnlCenter.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlCenter.Location = new System.Drawing.Point(0, 30);
            this.borderLayout1.SetMinimumSize(this.pnlCenter, new System.Drawing.Size(969, 540));
            this.pnlCenter.Name = "pnlCenter";
            this.borderLayout1.SetPosition(this.pnlCenter, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.pnlCenter, new System.Drawing.Size(765, 172));
            this.pnlCenter.Size = new System.Drawing.Size(940, 560);
            this.pnlCenter.TabIndex = 22;
            this.pnlCenter.Text = "pnlCenter";
            // 
            // queryPanel
            // 
            this.queryPanel.BackColor = System.Drawing.Color.AliceBlue;
            this.queryPanel.Controls.Add(this.lblQueryRecordCount);
            this.queryPanel.Controls.Add(this.lblFilterRecordCount);
            this.queryPanel.Controls.Add(this.btnGo);
            this.queryPanel.Controls.Add(this.queryControl1);
            this.queryPanel.Location = new System.Drawing.Point(20, 5);
            this.queryPanel.Name = "queryPanel";
            this.queryPanel.Size = new System.Drawing.Size(900, 200);
            this.queryPanel.TabIndex = 23;
            this.queryPanel.Text = "queryPanel";
            // 
            // lblQueryRecordCount
            // 
            this.lblQueryRecordCount.AutoSize = true;
            this.lblQueryRecordCount.Location = new System.Drawing.Point(756, 153);
            this.lblQueryRecordCount.Name = "lblQueryRecordCount";
            this.lblQueryRecordCount.Size = new System.Drawing.Size(96, 17);
            this.lblQueryRecordCount.TabIndex = 13;
            this.lblQueryRecordCount.Text = "lblQueryCount";
            // 
            // lblFilterRecordCount
            // 
            this.lblFilterRecordCount.AutoSize = true;
            this.lblFilterRecordCount.Location = new System.Drawing.Point(756, 175);
            this.lblFilterRecordCount.Name = "lblFilterRecordCount";
            this.lblFilterRecordCount.Size = new System.Drawing.Size(86, 17);
            this.lblFilterRecordCount.TabIndex = 27;
            this.lblFilterRecordCount.Text = "lblFilterCount";
            // 
            // btnGo
            // 
            this.btnGo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnGo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnGo.Location = new System.Drawing.Point(756, 120);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(51, 28);
            this.btnGo.TabIndex = 12;
            this.btnGo.Text = "_Go";
            this.btnGo.UseVisualStyleBackColor = false;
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
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(10));
            this.grid1.BackColor = this.BackColor;
            this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
            this.grid1.ColCount = 11;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 3),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 106),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 88),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 86),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 110),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 120),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 130),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 25)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 11)});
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
            this.grid1.Location = new System.Drawing.Point(0, 215);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(11);
            gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "_Test Set Assets";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle3.StyleInfo.BaseStyle = "";
            gridRangeStyle3.StyleInfo.Text = "";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 11, 2, 11);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle5.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(234)))), ((int)(((byte)(216))))));
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle6.StyleInfo.Text = "_S/N";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle7.StyleInfo.Text = "_CPU ID";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle8.StyleInfo.Text = "_Model";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle9.StyleInfo.Text = "_Calibration Date";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle10.StyleInfo.Text = "_Firmware Version";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle11.StyleInfo.Text = "_Firmware Desc";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle12.StyleInfo.Text = "_Last User";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle13.StyleInfo.Text = "_Last Used Date";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "_Options";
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
            gridRangeStyle14});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 2;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 44)});
            this.grid1.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(2));
            this.grid1.Size = new System.Drawing.Size(937, 197);
            this.grid1.SizingParent = this.pnlCenter;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 27;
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
            this.pnlTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTop.ForeColor = System.Drawing.Color.Blue;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.pnlTop, new System.Drawing.Size(1109, 75));
            this.pnlTop.Name = "pnlTop";
            this.borderLayout1.SetPosition(this.pnlTop, Syncfusion.Windows.Forms.Tools.BorderPosition.North);
            this.borderLayout1.SetPreferredSize(this.pnlTop, new System.Drawing.Size(934, 30));
            this.pnlTop.Size = new System.Drawing.Size(940, 30);
            this.pnlTop.TabIndex = 24;
            this.pnlTop.Text = "pnlTop";
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRefresh.Location = new System.Drawing.Point(820, 6);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size(71, 19);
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
            // QueryInstrumentPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlCenter);
            this.Controls.Add(this.ctlFilter);
            this.Name = "QueryInstrumentPanel";
            this.Size = new System.Drawing.Size(1048, 704);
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

        #region InstrumentInfoSorterr
        /// <summary>
        /// Orders records by the value in one grid column, ascending or descending. It is built by
        /// SortInstruments from SortColumn.
        /// </summary>
        private class InstrumentInfoSorter : IComparer<InstrumentInfo>
        {
            /// <summary>
            /// Grid column index, matched against the column constants of the panel.
            /// </summary>
            private int m_ixCol;
            private int m_iFlip;

            public InstrumentInfoSorter(int ixCol, bool bAscending)
            {
                m_ixCol = ixCol;
                // The sign multiplier applied to every comparison result.
                m_iFlip = bAscending ? 1 : -1;
            }

            /// <summary>
            /// Each column case compares one field, then applies the direction. For example, with
            /// m_ixCol set to CPU and a descending sort, the CPU IDs "B" and "a" compare as 1 and
            /// return -1, so "B" comes first.
            /// </summary>
            public int Compare(InstrumentInfo oInfo1, InstrumentInfo oInfo2)
            {
                int iResult;

                switch (m_ixCol)
                {
                    // The S/N column and any column without its own case sort by serial number.
                    default:
                        // string.Compare with ignoreCase true. Null sorts before any string.
                        iResult = string.Compare(oInfo1.SerialNumber, oInfo2.SerialNumber, true);
                        break;

                    case CPU:
                        // Like the serial-number case, this ignores case, so "ab12" and "AB12"
                        // tie.
                        iResult = string.Compare(oInfo1.CpuId, oInfo2.CpuId, true);
                        break;

                    case MDL:
                        iResult = string.Compare(oInfo1.ModelType, oInfo2.ModelType, true);
                        break;

                    case CDT:
                        // Calibration dates are compared as text, so the order is lexical.
                        iResult = string.Compare(oInfo1.CalibrationDate, oInfo2.CalibrationDate, true);
                        break;

                    case FVER:
                        iResult = string.Compare(oInfo1.FirmwareBuild, oInfo2.FirmwareBuild, true);
                        break;

                    case FID:
                        iResult = string.Compare(oInfo1.MarketingId, oInfo2.MarketingId, true);
                        break;

                    case USR:
                        iResult = string.Compare(oInfo1.LastOperator, oInfo2.LastOperator, true);
                        break;

                    case LDT:
                        // Last-used dates compare as DateTime values through DateHelper, not as
                        // the short-date text the grid shows.
                        iResult = DateHelper.CompareNullableDateTime(oInfo1.LastUsedDate, oInfo2.LastUsedDate);
                        break;

                }

                // m_iFlip is 1 or -1, which reverses the order for a descending sort.
                return iResult * m_iFlip;
            }
        }
        #endregion
    }
}
