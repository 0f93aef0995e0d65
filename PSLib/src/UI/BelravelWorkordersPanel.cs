/*
 * Shows BELRAVEL work orders in a Syncfusion grid, with a work center selector above and property
 * grids for the selected order and its asset below. BasicResyncToServer fetches the orders into
 * m_aoWorkorderInfos and sorts them in place. It then rebuilds the work center choices and asks
 * for the order grid to be resynced. ResyncGridToModel rebuilds the rows from that cached array,
 * applying the active-only, asset-type and work center filters. Header clicks change the shared
 * sort column and direction and re-sort the same array without a new fetch. Bound cells report
 * edits through CellChanged, and DoLayout refits the grid on each layout, resize and splitter
 * move.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Specialized;
using Syncfusion.Windows.Forms.Tools;
using CysaRo.LocalizedStrings;

using log4net;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.UI.Grid;
using Obsaro.PSLib.IO;
using Obsaro.Preferences;

using Obsaro.PSLib.ProtectionWeb;
using Obsaro.PSLib.ProtectionWeb.Navigation;

using Obsaro.UI.OuterTabPanels;

using BELRAVELWorkOrderInfo = Obsaro.PSLib.ProtectionWeb.BELRAVEL.WorkOrderInfo;

using PWEBSCE = Obsaro.PSLib.ProtectionWeb.BELRAVEL;

namespace Obsaro.PSLib.UI
{
  /// <summary>
  /// Work order dashboard panel. The admin flag given to the constructor decides the hint text, the
  /// connect cue, the Inspected by column and the asset-type filter.
  /// </summary>
  public class BelravelWorkordersPanel :
    PWebLeafPanelBase, ICellChangeListener
  {
    #region fields

    /// <summary>
    /// Data member name given to each row's download button binding; CellChanged matches it to
    /// start a download.
    /// </summary>
    private const string DNL_ORDER = "DnlOrder";
    /// <summary>
    /// Data member name of each row's drill-down button, matched in CellChanged.
    /// </summary>
    private const string DRILL_COMMENTs = "Drill_Comments";
    /// <summary>
    /// Choice that turns off the work center filter; ResyncWorkCentersSelector always appends it
    /// last and falls back to it.
    /// </summary>
    private const string ALL_WORKCENTERS = "* (all)";
    /// <summary>
    /// Orders from the last connected fetch, sorted in place. It stays null until the first fetch,
    /// and a refresh while disconnected leaves it as it was.
    /// </summary>
    private BELRAVELWorkOrderInfo[] m_aoWorkorderInfos = null;
    /// <summary>
    /// Grid column of the current sort. It starts at 0, which the comparer sorts by SAP id.
    /// </summary>
    private int m_ixWOSortColumn;
    /// <summary>
    /// Starts false, so the sort after the first fetch is descending by SAP id until a header is
    /// clicked.
    /// </summary>
    private bool m_bWOSortAscending;

    private bool m_bIsAdminPanel = false;

    private System.Windows.Forms.ToolTip toolTip1;
    private System.ComponentModel.IContainer components;
    private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainer1;
    private Syncfusion.Windows.Forms.Tools.FlowLayout pnl2FlowLayout;
    private Obsaro.UI.Grid.BoundGrid gridOrders;
    private System.Windows.Forms.Panel pnlTop;
    private System.Windows.Forms.LinkLabel lnkRefresh;
    private System.Windows.Forms.GroupBox grpAsset;
    private System.Windows.Forms.GroupBox grpWorkorder;
    private System.Windows.Forms.PropertyGrid propAsset;
    private System.Windows.Forms.PropertyGrid propWorkorder;
    private Obsaro.UI.Grid.BoundGrid gridWorkCenter;
    private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

    #endregion fields

    /// <summary>
    /// Orders work orders by the field shown in a given grid column, so its case numbers must match
    /// the column constants below.
    /// </summary>
    class BELRAVELWorkOrderInfoComparer : IComparer<BELRAVELWorkOrderInfo>
    {
      /// <summary>
      /// Grid column index that selects which field is compared.
      /// </summary>
      private int m_ixCol;
      private int m_iFlip;

      public BELRAVELWorkOrderInfoComparer(int ixCol, bool bAscending)
      {
        m_ixCol = ixCol;
        m_iFlip = bAscending ? 1 : -1;
      }

      #region IComparer Members

      /// <summary>
      /// string.Compare places a null field before any text. Every text column except the finished
      /// date ignores case.
      /// </summary>
      public int Compare(BELRAVELWorkOrderInfo o1, BELRAVELWorkOrderInfo o2)
      {
        int ixResult = 0;
        switch (m_ixCol) {
          case 2:
          case 3:
          // Column 2, column 3 (the download button) and any unlisted index, including the initial
          // 0, all sort by SAP id.
          default: ixResult = string.Compare(o1.SAPId, o2.SAPId, true); break;
          case 4: ixResult = string.Compare(o1.AssetType, o2.AssetType, true); break;
          case 5: ixResult = string.Compare(o1.EquipmentDescription, o2.EquipmentDescription, true); break;
          case 6: ixResult = string.Compare(o1.WorkOrderNumber, o2.WorkOrderNumber, true); break;
          case 7: ixResult = string.Compare(o1.MainWorkCenter, o2.MainWorkCenter, true); break;
          case 8: ixResult = string.Compare(o1.Substation, o2.Substation, true); break;
          case 9: ixResult = DateTime.Compare(o1.CreatedDate, o2.CreatedDate); break;
          case 10: ixResult = string.Compare(o1.InspectedBy, o2.InspectedBy, true); break;
          case 11: ixResult = string.Compare(o1.Status, o2.Status, true); break;
          case 12: ixResult = string.Compare(o1.TestResult, o2.TestResult, true); break;
          // Finished dates are compared as yyyyMMdd text, so string order matches date order. A
          // missing date becomes empty text and sorts first when ascending.
          case 13: ixResult = string.Compare(AsString(o1.DateFinished), AsString(o2.DateFinished)); break;
          case 14: ixResult = string.Compare(o1.Comments, o2.Comments, true); break;
        }
        // Multiplying by -1 reverses the order for descending sorts.
        return ixResult * m_iFlip;
      }
      /// <summary>
      /// Turns a finished date into yyyyMMdd text so plain string comparison follows date order.
      /// </summary>
      private string AsString(DateTime? oDate)
      {
        if (!oDate.HasValue) return string.Empty;
        return oDate.Value.ToString("yyyyMMdd");
      }

      #endregion
    }

    /// <summary>
    /// Orders user records by email address, ignoring case.
    /// </summary>
    class UserInfoComparer : IComparer<UserInfo>
    {
      public UserInfoComparer()
      {
      }

      #region IComparer Members

      public int Compare(UserInfo o1, UserInfo o2)
      {
        return string.Compare(o1.EmailAddress, o2.EmailAddress, true);
      }

      #endregion
    }


    private Dictionary<Guid, string> m_cUserNamesByGuid = new Dictionary<Guid, string>();
    private List<UserInfo> m_cUserInfos = new List<UserInfo>();

    /// <summary>
    /// Bound to the banner checkbox over the remarks column. When true, ResyncGridToModel drops
    /// orders whose status is not active.
    /// </summary>
    public bool ShowActiveOrdersOnly { get; set; }
    /// <summary>
    /// Bound to the work center combo. Null or the all entry lets every work center through.
    /// </summary>
    public string SelectedWorkCenter { get; set; }

    /// <summary>
    /// Reports the admin flag to the base class.
    /// </summary>
    protected override bool AddConnectCueToParent
    {
      get
      {
        return m_bIsAdminPanel;
      }
    }

    #region ctor

    /// <summary>
    /// Row 1 is the banner, row 2 holds the sortable column headers, and orders start at row 3.
    /// </summary>
    const int s_ixRow1stOrder = 3;

    /// <summary>
    /// Row indexes of the banner and of the sortable header row.
    /// </summary>
    const int BNR = 1;
    const int HD2 = 2;
    const int HD3 = 3;

    // columns for Belravel workorders
    const int SEL = 1;
    /// <summary>
    /// Column indexes. The comparer's cases 4 to 14 use the same numbers, so moving a column means
    /// changing both the constants and the comparer.
    /// </summary>
    const int ID = 2;
    const int DNLD = 3;
    const int ATYP = 4;
    const int DESC = 5;

    const int WONM = 6;

    const int MWC = 7;// MainWorkCenter

    const int SUBS = 8;
    const int DCRE = 9;
    const int INSP = 10;
    const int STAT = 11;
    const int PFI = 12;
    const int DFIN = 13;
    const int MEMO = 14;
    /// <summary>
    /// The last column; the designer's ColCount of 15 matches it.
    /// </summary>
    const int DRIL = 15;


    /// <summary>
    /// Designer controls are built first, then the grids are adjusted and localized text is set,
    /// and only after that are the event handlers hooked.
    /// </summary>
    public BelravelWorkordersPanel(OuterTabPanelBase oOuterPanel, bool bIsAdminPanel) :
      base(oOuterPanel, false)
    {
      m_bIsAdminPanel = bIsAdminPanel;
      if (!bIsAdminPanel) {
        this.HintText = "Review and optionally download test files associated with workorders by selected main work center";
      }

      // This is set before InitializeGrid binds the banner checkbox, so the checkbox starts out
      // checked.
      ShowActiveOrdersOnly = true;

      InitializeComponent();
      InitializeGrid(bIsAdminPanel);
      InitializeLiterals();

      this.Dock = DockStyle.Fill;
      gridOrders.CellClick += new GridCellClickEventHandler(gridOrders_CellClick);
      gridOrders.SizeChanged += new EventHandler(gridOrders_SizeChanged);
      gridOrders.SelectedRowChanged += new SelectedRowChangedEventHandler(gridOrders_SelectedRowChanged);
      splitContainer1.SplitterMoved += new Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventHandler(splitContainer1_SplitterMoved);

      lnkRefresh.Click += new EventHandler(lnkRefresh_Click);
    }

    /// <summary>
    /// Disposes the designer container, which owns the tooltip and the flow layout, then the base.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion ctor

    #region Component Designer generated code

    /// <summary>
    /// Designer setup with 15 order columns. Covered ranges merge banner cells 2 to 13 and 14 to
    /// 15, the remarks header over 14 and 15, and the ID header over 2 and 3. It also sets up a
    /// one-row grid holding the work center label and combo.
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
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
      this.splitContainer1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
      this.gridOrders = new Obsaro.UI.Grid.BoundGrid();
      this.pnlTop = new System.Windows.Forms.Panel();
      this.lnkRefresh = new System.Windows.Forms.LinkLabel();
      this.grpWorkorder = new System.Windows.Forms.GroupBox();
      this.propWorkorder = new System.Windows.Forms.PropertyGrid();
      this.grpAsset = new System.Windows.Forms.GroupBox();
      this.propAsset = new System.Windows.Forms.PropertyGrid();
      this.pnl2FlowLayout = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
      this.gridWorkCenter = new Obsaro.UI.Grid.BoundGrid();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridOrders)).BeginInit();
      this.pnlTop.SuspendLayout();
      this.grpWorkorder.SuspendLayout();
      this.grpAsset.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pnl2FlowLayout)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridWorkCenter)).BeginInit();
      this.SuspendLayout();
      // 
      // toolTip1
      // 
      this.toolTip1.IsBalloon = true;
      // 
      // folderBrowserDialog1
      // 
      this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.MyComputer;
      // 
      // splitContainer1
      // 
      this.splitContainer1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 192, 128));
      this.splitContainer1.HotExpandLine = System.Drawing.Color.FromArgb(100, 100, 220);
      this.splitContainer1.Location = new System.Drawing.Point(0, 0);
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
      this.splitContainer1.Panel1.Controls.Add(this.gridOrders);
      this.splitContainer1.Panel1.Controls.Add(this.pnlTop);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
      this.splitContainer1.Panel2.Controls.Add(this.grpWorkorder);
      this.splitContainer1.Panel2.Controls.Add(this.grpAsset);
      this.splitContainer1.Panel2.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.splitContainer1.Size = new System.Drawing.Size(1245, 422);
      this.splitContainer1.SplitterDistance = 200;
      this.splitContainer1.Style = ((Syncfusion.Windows.Forms.Tools.Enums.Style)(5));
      this.splitContainer1.TabIndex = 38;
      this.splitContainer1.Text = "splitContainerAdv1";
      // 
      // gridOrders
      // 
      this.gridOrders.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(10));
      this.gridOrders.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
      this.gridOrders.ColCount = 15;
      this.gridOrders.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 27),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 79),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 45),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 87),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 106),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 77),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 92),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 92),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 41),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(13, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(14, 257),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(15, 22)});
      this.gridOrders.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 14, 1, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 14, 2, 15),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 13)});
      this.gridOrders.DefaultColWidth = 100;
      this.gridOrders.DefaultRowHeight = 23;
      this.gridOrders.ForceGridToExactSize = false;
      this.gridOrders.ForceVerticalFitToParent = false;
      this.gridOrders.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridOrders.HighlightFrozenLine = false;
      this.gridOrders.HMargin = 10;
      this.gridOrders.HorizontalThumbTrack = true;
      this.gridOrders.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridOrders.HScrollPixel = true;
      this.gridOrders.Location = new System.Drawing.Point(8, 36);
      this.gridOrders.MaxRows = -1;
      this.gridOrders.Name = "gridOrders";
      gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
      gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
      gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
      gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle3.StyleInfo.Text = "BELRAVEL Workorders Dashboard";
      gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 11);
      gridRangeStyle4.StyleInfo.BaseStyle = "";
      gridRangeStyle4.StyleInfo.Text = "";
      gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 14);
      gridRangeStyle5.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle5.StyleInfo.CellType = "CheckBox";
      gridRangeStyle5.StyleInfo.Description = "Show Active work orders only";
      gridRangeStyle5.StyleInfo.Text = "1";
      gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle6.StyleInfo.Text = "Equipment ID (Asset ID)";
      gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle7.StyleInfo.Text = "Asset Type";
      gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
      gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle8.StyleInfo.Text = "Equipment";
      gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
      gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle9.StyleInfo.Text = "Work Order Number";
      gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
      gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle10.StyleInfo.Text = "Main Work Center";
      gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
      gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle11.StyleInfo.Text = "Substation";
      gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
      gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle12.StyleInfo.Text = "Date Assigned";
      gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
      gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle13.StyleInfo.Text = "Inspected by";
      gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
      gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle14.StyleInfo.Text = "Status";
      gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 12);
      gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle15.StyleInfo.Text = "P/F/I";
      gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 13);
      gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle16.StyleInfo.Text = "Date Finished";
      gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 14);
      gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle17.StyleInfo.Text = "Tester Remarks";
      gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 15);
      gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
      gridRangeStyle18.StyleInfo.Text = "";
      gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
      gridRangeStyle19.StyleInfo.Text = "";
      gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 15);
      gridRangeStyle20.StyleInfo.CellType = "TextBox";
      this.gridOrders.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle20});
      this.gridOrders.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
      this.gridOrders.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridOrders.RowCount = 3;
      this.gridOrders.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 37)});
      this.gridOrders.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(2));
      this.gridOrders.Size = new System.Drawing.Size(1232, 120);
      this.gridOrders.SizingParent = this.splitContainer1.Panel1;
      this.gridOrders.SmartSizeBox = false;
      this.gridOrders.TabIndex = 38;
      this.gridOrders.ThemesEnabled = true;
      this.gridOrders.UseNewLayoutApproach = false;
      this.gridOrders.UseRightToLeftCompatibleTextBox = true;
      this.gridOrders.VerticalThumbTrack = true;
      this.gridOrders.VMargin = 10;
      this.gridOrders.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridOrders.VScrollPixel = true;
      this.gridOrders.WatermarkString = null;
      this.gridOrders.WrapByColumns = false;
      // 
      // pnlTop
      // 
      this.pnlTop.Controls.Add(this.gridWorkCenter);
      this.pnlTop.Controls.Add(this.lnkRefresh);
      this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.pnlTop.ForeColor = System.Drawing.Color.Blue;
      this.pnlTop.Location = new System.Drawing.Point(0, 0);
      this.pnlTop.Name = "pnlTop";
      this.pnlTop.Size = new System.Drawing.Size(1245, 30);
      this.pnlTop.TabIndex = 37;
      // 
      // lnkRefresh
      // 
      this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.lnkRefresh.AutoSize = true;
      this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lnkRefresh.Location = new System.Drawing.Point(1095, 7);
      this.lnkRefresh.Name = "lnkRefresh";
      this.lnkRefresh.Size = new System.Drawing.Size(71, 19);
      this.lnkRefresh.TabIndex = 19;
      this.lnkRefresh.TabStop = true;
      this.lnkRefresh.Text = "Refresh";
      // 
      // grpWorkorder
      // 
      this.grpWorkorder.Controls.Add(this.propWorkorder);
      this.grpWorkorder.Location = new System.Drawing.Point(165, 7);
      this.grpWorkorder.Name = "grpWorkorder";
      this.grpWorkorder.Size = new System.Drawing.Size(450, 198);
      this.grpWorkorder.TabIndex = 2;
      this.grpWorkorder.TabStop = false;
      this.grpWorkorder.Text = "Workorder Details";
      // 
      // propWorkorder
      // 
      this.propWorkorder.Dock = System.Windows.Forms.DockStyle.Fill;
      this.propWorkorder.Location = new System.Drawing.Point(3, 20);
      this.propWorkorder.Name = "propWorkorder";
      this.propWorkorder.Size = new System.Drawing.Size(444, 175);
      this.propWorkorder.TabIndex = 1;
      // 
      // grpAsset
      // 
      this.grpAsset.Controls.Add(this.propAsset);
      this.grpAsset.Location = new System.Drawing.Point(630, 7);
      this.grpAsset.Name = "grpAsset";
      this.grpAsset.Size = new System.Drawing.Size(450, 198);
      this.grpAsset.TabIndex = 3;
      this.grpAsset.TabStop = false;
      this.grpAsset.Text = "Asset Details";
      // 
      // propAsset
      // 
      this.propAsset.Dock = System.Windows.Forms.DockStyle.Fill;
      this.propAsset.Location = new System.Drawing.Point(3, 20);
      this.propAsset.Name = "propAsset";
      this.propAsset.Size = new System.Drawing.Size(444, 175);
      this.propAsset.TabIndex = 2;
      // 
      // pnl2FlowLayout
      // 
      this.pnl2FlowLayout.ContainerControl = this.splitContainer1.Panel2;
      this.pnl2FlowLayout.HGap = 15;
      this.pnl2FlowLayout.TopMargin = 7;
      // 
      // gridWorkCenter
      // 
      this.gridWorkCenter.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(10));
      this.gridWorkCenter.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
      this.gridWorkCenter.ColCount = 2;
      this.gridWorkCenter.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 8),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 168),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 199)});
      this.gridWorkCenter.DefaultColWidth = 100;
      this.gridWorkCenter.DefaultRowHeight = 23;
      this.gridWorkCenter.ForceGridToExactSize = false;
      this.gridWorkCenter.ForceVerticalFitToParent = false;
      this.gridWorkCenter.ForeColor = System.Drawing.SystemColors.ControlText;
      this.gridWorkCenter.HighlightFrozenLine = false;
      this.gridWorkCenter.HMargin = 10;
      this.gridWorkCenter.HorizontalThumbTrack = true;
      this.gridWorkCenter.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridWorkCenter.HScrollPixel = true;
      this.gridWorkCenter.Location = new System.Drawing.Point(100, 0);
      this.gridWorkCenter.MaxRows = -1;
      this.gridWorkCenter.Name = "gridWorkCenter";
      this.gridWorkCenter.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
      this.gridWorkCenter.Properties.MarkColHeader = false;
      this.gridWorkCenter.Properties.MarkRowHeader = false;
      gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle21.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle21.StyleInfo.BorderMargins.Right = 5;
      gridRangeStyle21.StyleInfo.HorizontalAlignment = ((Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment)(1));
      gridRangeStyle21.StyleInfo.Text = "Select Work Center";
      gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
      gridRangeStyle22.StyleInfo.BaseStyle = "ComboExclusive";
      this.gridWorkCenter.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle21,
            gridRangeStyle22});
      this.gridWorkCenter.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
      this.gridWorkCenter.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.gridWorkCenter.RowCount = 1;
      this.gridWorkCenter.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 9)});
      this.gridWorkCenter.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(2));
      this.gridWorkCenter.Size = new System.Drawing.Size(393, 35);
      this.gridWorkCenter.SizingParent = this.splitContainer1.Panel1;
      this.gridWorkCenter.SmartSizeBox = false;
      this.gridWorkCenter.TabIndex = 40;
      this.gridWorkCenter.ThemesEnabled = true;
      this.gridWorkCenter.UseNewLayoutApproach = false;
      this.gridWorkCenter.UseRightToLeftCompatibleTextBox = true;
      this.gridWorkCenter.VerticalThumbTrack = true;
      this.gridWorkCenter.VMargin = 10;
      this.gridWorkCenter.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.gridWorkCenter.VScrollPixel = true;
      this.gridWorkCenter.WatermarkString = null;
      this.gridWorkCenter.WrapByColumns = false;
      // 
      // BelravelWorkordersPanel
      // 
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.Controls.Add(this.splitContainer1);
      this.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.ForeColor = System.Drawing.Color.DarkBlue;
      this.Name = "BelravelWorkordersPanel";
      this.Size = new System.Drawing.Size(1245, 422);
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
      this.splitContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridOrders)).EndInit();
      this.pnlTop.ResumeLayout(false);
      this.pnlTop.PerformLayout();
      this.grpWorkorder.ResumeLayout(false);
      this.grpAsset.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pnl2FlowLayout)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridWorkCenter)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    #region event handlers - construction-related

    /// <summary>
    /// Finishes setup on load: it flattens the backgrounds to AliceBlue and adjusts the banner
    /// cells.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // make these with the same back color as the overall panel
      gridOrders.Properties.BackgroundColor = this.BackColor;
      splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.None, Color.AliceBlue, Color.AliceBlue);
      splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.None, Color.AliceBlue, Color.AliceBlue);

      PWebLeafPanelBase.UpdateConnectionStatusCues();

      // The banner cell is enabled and made editable here, and the remarks banner cell copies its
      // interior so the checkbox cell matches.
      gridOrders[BNR, ID].Enabled = true;
      gridOrders[BNR, ID].ReadOnly = false;
      gridOrders[BNR, MEMO].Interior = gridOrders[BNR, ID].Interior;

      // Aligns the work center selector with the bottom edge of the top strip.
      gridWorkCenter.Top = pnlTop.Height - gridWorkCenter.Height;
      gridOrders.ExpandTableBanners();
    }

    /// <summary>
    /// Every layout pass refits the grid and the detail boxes.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      DoLayout();
    }

    #endregion event handlers - construction-related

    #region event handlers

    void gridOrders_SizeChanged(object sender, EventArgs e)
    {
      DoLayout();
    }

    /// <summary>
    /// Fills the two property grids from the newly selected row.
    /// </summary>
    private void gridOrders_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
    {
      // Rows 1 and 2 are the banner and the header, so selecting them clears both detail views.
      if (e.NewRow < s_ixRow1stOrder) {
        propAsset.SelectedObject = propWorkorder.SelectedObject = null;
        return;
      }

      // Every row from 3 on has its order in the column 0 tag, put there by ResyncGridToModel.
      BELRAVELWorkOrderInfo oWOI = (BELRAVELWorkOrderInfo)gridOrders[e.NewRow, 0].Tag;
      // The asset is fetched by SAP id on every change of selected row.
      propAsset.SelectedObject = Obsaro.PSLib.BELRAVELServicesHelper.SingletonInstance.GetAsset(oWOI.SAPId);
      propWorkorder.SelectedObject = oWOI;
    }

    void splitContainer1_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
    {
      DoLayout();
    }

    /// <summary>
    /// Only clicks on the header row at column 2 or to its right start a sort.
    /// </summary>
    void gridOrders_CellClick(object oSender, GridCellClickEventArgs e)
    {
      if (e.RowIndex == 2 && e.ColIndex >= ID) {
        // With fewer than two orders there is nothing to reorder, so the click only beeps.
        if (m_aoWorkorderInfos == null || m_aoWorkorderInfos.Length < 2) {
          System.Media.SystemSounds.Beep.Play();
        }
        else {
          // The arrow tag is cleared on the old column before the sort column can change, so only
          // one header shows a direction.
          gridOrders[e.RowIndex, m_ixWOSortColumn].Tag = null; // clear any previous sort order indicator
          if (e.ColIndex == m_ixWOSortColumn) {
            m_bWOSortAscending = !m_bWOSortAscending;
          }
          else {
            // A click on a new column always starts ascending; a click on the same column toggles
            // the direction.
            m_bWOSortAscending = true;
            m_ixWOSortColumn = e.ColIndex;
          }
          // The new direction is stored in the tag of the sort column's header cell.
          gridOrders[e.RowIndex, m_ixWOSortColumn].Tag = ((m_bWOSortAscending) ? ListSortDirection.Ascending : ListSortDirection.Descending);
          // Sorts the cached array again without a new fetch, then rebuilds the rows.
          SortWorkorders();
          ResyncSingleGridToModel(gridOrders, true);
        }
      }

    }

    #region ICellChangeListener Members

    /// <summary>
    /// Called for edits on bound cells; sDataMember names the bound member and picks the action.
    /// </summary>
    public void CellChanged(BoundGrid oSrcGrid,
                            int ixRow, int ixCol,
                            object oDataSource, string sDataMember, object oTag,
                            object oNewValue, object oOldValue)
    {
      // If the session has expired, the edit is dropped and the panel reloads from the server
      // instead.
      if (!WebServicesHelper.IsSessionAlive) {
        ResyncToServer();
        return;
      }
      // find the selected workorder
      BELRAVELWorkOrderInfo workorderInfo = gridOrders[gridOrders.SelectedRow, 0].Tag as BELRAVELWorkOrderInfo;

      switch (sDataMember) {
        case DNL_ORDER:
          // When the selected row is a header row, the as cast yields null and nothing happens.
          // Orders without a PWEBDbId are also skipped.
          if (workorderInfo != null) {
            if (workorderInfo.PWEBDbId.HasValue) {
              DownloadWorkOrderItems(workorderInfo.PWEBDbId.Value);
            }
          }
          break;
        // These names must match the property names bound at the checkbox and at the work center
        // combo, or changes will not rebuild the grid.
        case "ShowActiveOrdersOnly":
        case "SelectedWorkCenter":
          // Checkbox and combo changes rebuild the rows from the cached orders without a new
          // fetch.
          ResyncSingleGridToModel(gridOrders, false);
          break;
        case DRILL_COMMENTs:
          MessageBox.Show("tbd: popup window with text from tester");
          break;
        default:
          break;
      }
    }

    #endregion

    #endregion event handlers

    #region Init

    /// <summary>
    /// Sets up the grid behaviour the designer does not: header rows, selection mode, the checkbox
    /// binding, the banner image and the admin-only column.
    /// </summary>
    private void InitializeGrid(bool bIsAdminPanel)
    {
      #region Workorder Grid
      gridOrders.BeginUpdate();

      // Hide useless stuff
      gridOrders.HideCols[0] = gridOrders.HideRows[0] = true;

      gridOrders.UseNewLayoutApproach = true;

      // For wider buttons on this grid
      gridOrders.ColWidths[DRIL] = StylePreferences.GridButtonCellWidth;
      // Column 1 is the row marker column.
      gridOrders.ColWidths[1] = StylePreferences.GridRowSelectTickColWidth;

      gridOrders.RowSelectionMode = EGridRowSelectionMode.WholeRow;
      // allow enough rows for all inner files without scrolling
      gridOrders.DropDownRowCount = 30;
      gridOrders.MarkerColumn = SEL;

      // Freezing both header rows keeps the banner and the sort headers in view.
      gridOrders.Rows.FrozenCount = gridOrders.RowCount = s_ixRow1stOrder - 1; // 1 for sort row, 1 for EditState row

      gridOrders.VMargin = 45;
      // The header row count matches the frozen count, two.
      gridOrders.HeaderRowCount = s_ixRow1stOrder - 1;

      // ShowActiveOnly cell
      gridOrders.SetCellReadOnly(BNR, MEMO, false);
      gridOrders.SetCellDisabled(BNR, MEMO, false);
      // The banner cell over the remarks column is the Show Active work orders only checkbox,
      // bound to ShowActiveOrdersOnly.
      gridOrders.SetCheckBoxBinding(BNR, MEMO, this, null, this, "ShowActiveOrdersOnly");

      // The Inspected by column is visible only on the admin panel.
      gridOrders.HideCols[INSP] = !bIsAdminPanel;
      gridOrders.EndUpdate();
      // The banner image is an embedded resource in the assembly that holds BelravelAssetsPanel,
      // so that resource name must exist there for the Bitmap to load.
      gridOrders[BNR, SEL].BackgroundImage = new Bitmap(typeof(BelravelAssetsPanel).Assembly.GetManifestResourceStream("Obsaro.PSLib.image.Belravel_sm.bmp"));
      #endregion Grid
      #region WorkCenter Grid
      gridWorkCenter.BeginUpdate();

      // Hide useless stuff
      gridWorkCenter.HideCols[0] = gridWorkCenter.HideRows[0] = true;
      gridWorkCenter.ForceGridToExactSize = true;

      gridWorkCenter.EndUpdate();
      #endregion WorkCenter Grid
    }

    /// <summary>
    /// Replaces the designer's fixed Refresh text with the localized string.
    /// </summary>
    private void InitializeLiterals()
    {
      this.lnkRefresh.Text = SR.BrowserRefresh;
    }

    #endregion Init

    /// <summary>
    /// for use after IsConnected returns false or n some other situation such
    /// as an unexpected error when invoking a service
    /// </summary>
    protected override void BasicResyncToServer()
    {
      BELRAVELServicesHelper service = BELRAVELServicesHelper.SingletonInstance;
      // The logger is looked up for the declaring type on each call.
      ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
      // When disconnected, the old array is kept, but the grid rebuild shows no rows.
      if (WebServicesHelper.IsConnected) {
        log.Debug("Begin Service Call");
        m_aoWorkorderInfos = service.GetWorkOrders(false);
        log.Debug("End Service Call");
        // Sorting right after each fetch keeps the user's chosen column and direction across
        // refreshes.
        SortWorkorders();
      }

      log.Debug("Begin Resync");
      // The work center choices are rebuilt from the freshly fetched orders before the order rows
      // are rebuilt.
      ResyncWorkCentersSelector();
      log.Debug("Resync mid");
      ResyncSingleGridToModel(gridOrders, true);
      log.Debug("End Resync");

    }

    /// <summary>
    /// Rebuilds every order row from the cached array, so the array's sort order becomes the row
    /// order.
    /// </summary>
    protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
    {
      // selectedRow is not changed below, so each rebuild selects the first order row, row 3.
      int selectedRow = -1;
      // Keeps only the banner row and the sort header row, so every rebuild starts from an empty
      // list.
      oGrid.RowCount = 2;
      oGrid.SelectRow(-1);
      // When not connected, or when there is nothing to show, the grid keeps just its two header
      // rows.
      if (!WebServicesHelper.IsConnected || m_aoWorkorderInfos == null || m_aoWorkorderInfos.Length < 1) { return; }
      int workOrderCount = m_aoWorkorderInfos.Length;
      int ixGridRow = oGrid.RowCount;
      // Rows are reserved for every order up front and trimmed at the end. For example, with 5
      // orders of which 2 are filtered out, RowCount goes from 2 to 7, ixGridRow ends at 5, and
      // rows 3 to 5 hold the orders.
      oGrid.RowCount += workOrderCount;
      // The filters are checked in turn, and a skipped order takes no row.
      for (int i = 0; i < workOrderCount; i++) {
        BELRAVELWorkOrderInfo oWOI = m_aoWorkorderInfos[i];
        // For example, a status of "Open" becomes OPEN and passes, while "Closed" contains none of
        // the four words and is hidden.
        string upperStatus = oWOI.Status.ToUpper();
        // Only statuses containing OPEN, ASPEN, "SAP " (with the trailing space) or SERVER count
        // as active; the check ignores case because of the ToUpper above.
        if (ShowActiveOrdersOnly && (!upperStatus.Contains("OPEN") && !upperStatus.Contains("ASPEN") && !upperStatus.Contains("SAP ") && !upperStatus.Contains("SERVER"))) {
          continue;
        }
        // The non-admin panel hides asset type "B" in the field test product and "R" in the
        // electrician product.
        if (!m_bIsAdminPanel && ((ProtSuite.IsBelravelFieldTestProduct && oWOI.AssetType == "B")
                                  || (ProtSuite.IsBelravelElectricianProduct && oWOI.AssetType == "R")) ) {
          continue;
        }
        // A null selection or the "* (all)" entry lets every work center through.
        if (SelectedWorkCenter != null && SelectedWorkCenter != ALL_WORKCENTERS && oWOI.MainWorkCenter != SelectedWorkCenter) {
          continue;
        }
        // The row index only advances for orders that pass, so shown orders fill rows from 3
        // upward with no gaps.
        ++ixGridRow;
        // The order object is kept in the hidden column 0 tag, which is where the row selection
        // and cell change handlers read it back.
        oGrid[ixGridRow, 0].Tag = oWOI;
        // Each row gets its own download button bound under DNL_ORDER; a click arrives in
        // CellChanged.
        oGrid.SetButtonBinding(ixGridRow, DNLD, this, null, ECustomCellModel.CloudDownload, DNL_ORDER);
        oGrid[ixGridRow, ID].Text = oWOI.SAPId;
        oGrid[ixGridRow, ATYP].Text = oWOI.AssetType;
        oGrid[ixGridRow, DESC].Text = oWOI.EquipmentDescription;
        oGrid[ixGridRow, WONM].Text = oWOI.WorkOrderNumber;
        oGrid[ixGridRow, MWC].Text = oWOI.MainWorkCenter;
        oGrid[ixGridRow, SUBS].Text = oWOI.Substation;
        // Dates show as yyyy-MM-dd, and a missing finished date shows as empty text.
        oGrid[ixGridRow, DCRE].Text = oWOI.CreatedDate.ToString("yyyy-MM-dd");
        oGrid[ixGridRow, INSP].Text = oWOI.InspectedBy;
        oGrid[ixGridRow, STAT].Text = oWOI.Status;
        oGrid[ixGridRow, PFI].Text = oWOI.TestResult;
        oGrid[ixGridRow, DFIN].Text = oWOI.DateFinished.HasValue ? oWOI.DateFinished.Value.ToString("yyyy-MM-dd") : string.Empty;
        oGrid[ixGridRow, MEMO].Text = oWOI.Comments; // tester-remarks
        oGrid.SetButtonBinding(ixGridRow, DRIL, this, null, ECustomCellModel.DrillDown, DRILL_COMMENTs);
      }
      // Drops the reserved rows that the filtered-out orders did not use.
      oGrid.RowCount = ixGridRow;

      // This is skipped when every order was filtered out, because there are then no order rows to
      // style.
      if (oGrid.RowCount >= s_ixRow1stOrder) {
        // Columns ID to ATYP, 2 to 4, of every order row get the protected style.
        oGrid.SetBaseStyle(EGridBaseStyle.CellProtected, GridRangeInfo.Cells(s_ixRow1stOrder, ID, oGrid.RowCount, ATYP));
        // Long text in order rows is cut off with an ellipsis.
        oGrid.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Rows(s_ixRow1stOrder, oGrid.RowCount));
      }
      if (selectedRow >= s_ixRow1stOrder) {
        oGrid.SelectRow(selectedRow);
      }
      else if (selectedRow < 0) {
        oGrid.SelectRow(s_ixRow1stOrder);
      }
      // the grid fitted to the rows it now has
      DoLayout();
    }

    /// <summary>
    /// Hands the order's database id to the dispatcher, which carries out the download.
    /// </summary>
    private void DownloadWorkOrderItems(Guid oWorkOrderId)
    {
      this.PSDispatcher.DownloadWorkOrderItems(oWorkOrderId);
    }

    /// <summary>
    /// Sorts the cached array in place by the current column and direction. Array.Sort is not
    /// stable, so orders with equal keys may swap places between sorts.
    /// </summary>
    private void SortWorkorders()
    {
      if (m_aoWorkorderInfos != null && m_aoWorkorderInfos.Length > 1) {
        Array.Sort<BELRAVELWorkOrderInfo>(m_aoWorkorderInfos, new BELRAVELWorkOrderInfoComparer(m_ixWOSortColumn, m_bWOSortAscending));
      }
    }

    /// <summary>
    /// Rebuilds the combo choices from the cached orders and rebinds the combo to
    /// SelectedWorkCenter. The earlier choice is kept when it still exists.
    /// </summary>
    private void ResyncWorkCentersSelector()
    {

      // Saved so the earlier choice can be restored after the rebinding.
      string saveSelectedWorkCenter = SelectedWorkCenter;
      StringCollection workCenterSelections = new StringCollection();
      if (m_aoWorkorderInfos != null) {
        // Work centers are listed once each, in order of first appearance in the sorted orders,
        // with "* (all)" always last.
        foreach (PWEBSCE.WorkOrderInfo wo in m_aoWorkorderInfos) {
          // StringCollection.Contains compares exactly, so work centers that differ only in case
          // are listed separately.
          if (!workCenterSelections.Contains(wo.MainWorkCenter)) workCenterSelections.Add(wo.MainWorkCenter);
        }
      }
      // With no orders, the list holds only this entry.
      workCenterSelections.Add(ALL_WORKCENTERS);

      gridWorkCenter.BeginUpdate();

      gridWorkCenter.SetBaseStyle(1, 2, EGridBaseStyle.ComboExclusive);
      // This property name must match the SelectedWorkCenter case in CellChanged.
      gridWorkCenter.SetChoiceListBinding(1, 2, this, null, this, "SelectedWorkCenter", workCenterSelections);
      // A previous selection that no longer appears in the data falls back to "* (all)".
      gridWorkCenter.RefreshBinding(1, 2, workCenterSelections.Contains(saveSelectedWorkCenter) ? saveSelectedWorkCenter : ALL_WORKCENTERS);

      gridWorkCenter.EndUpdate();
    }

    /// <summary>
    /// Fits the order grid into the first split panel and sizes both detail boxes to the second.
    /// For example, a 1245 pixel wide panel and a 1000 pixel grid give a Left of (1245 - 1000) / 2
    /// = 122.
    /// </summary>
    private void DoLayout()
    {
      // The grid may use the panel height less its own top offset and the 20 pixel gap.
      Rectangle clientRect = splitContainer1.Panel1.ClientRectangle;
      // Leaves 20 pixels free below the grid.
      gridOrders.FitExactWithinSize(clientRect.Width, clientRect.Height - gridOrders.Top - 20);
      // Centres the grid and keeps it at least 1 pixel from the left edge when it is wider than
      // the panel.
      gridOrders.Left = Math.Max(1, (clientRect.Width - gridOrders.Width) / 2);
      // Subtracting the top offset twice leaves equal margins above and below. For example, a 212
      // pixel panel with Top 7 gives a height of 198.
      grpAsset.Height =
      grpWorkorder.Height = splitContainer1.Panel2.ClientSize.Height - 2* grpAsset.Top;
    }
  }

}
