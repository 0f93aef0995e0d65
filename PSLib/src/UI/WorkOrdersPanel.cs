/*
 * Shows work orders in an upper grid and the tasks of the selected order in a lower grid, both
 * read from WebServicesHelper and written back through it. BasicResyncToServer fetches every
 * order, sorts the list and rebuilds the order grid, then loads, sorts and rebuilds the tasks of
 * whichever order row ends up selected. Selecting another order row later reloads only the task
 * list. Each order's WorkOrderInfo sits in the Tag of its row's hidden column 0, which is how
 * later handlers find the selected order. Buttons, status dropdowns and the active-only checkbox
 * all report through CellChanged, which tells them apart by sDataMember. Header clicks set a sort
 * column and direction for each grid, and two nested comparers apply them to the lists before
 * those lists are rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;

using Obsaro.Infrastructure;
using CysaRo;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.Preferences;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using SR = Obsaro.PSLib.LocalizedStrings.SR;
using EWorkOrderStatus = Obsaro.F6.Model.EWorkOrderStatus;
using EWorkOrderItemStatus = Obsaro.F6.Model.EWorkOrderItemStatus;


namespace Obsaro.PSLib.UI 
{
    /// <summary>
    /// Leaf panel that is also the ICellChangeListener for every button, enum and checkbox binding
    /// it places on its two grids, so all button presses and cell edits come back to its
    /// CellChanged.
    /// </summary>
    public class WorkOrdersPanel : PWebLeafPanelBase,
                                    ICellChangeListener
	{
        /// <summary>
        /// These strings travel in the button bindings and come back as sDataMember in CellChanged.
        /// The binding value and the switch case must stay identical.
        /// </summary>
        private const string ADD_ORDER = "AddOrder";
        private const string DNL_ORDER = "DnlOrder";
        private const string ADD_TASK  = "AddTask";
        private const string DEL_TASK  = "DelTask";
        private const string BROWSE_ORDER = "BrsOrder";

        /// <summary>
        /// Grid rows are 1-based and row 0 is hidden. Orders follow 2 header rows and tasks follow
        /// 3, which gives 3 and 4.
        /// </summary>
        private const int s_ixRow1stOrder = 3;
        private const int s_ixRow1stTask  = 4;

		/// <summary>
		/// Row numbers of the banner row and of the last header row of the orders grid (2) and the
		/// tasks grid (3). Setting RowCount to HD2 or HD3 strips a grid down to its headers.
		/// </summary>
		private const int BNR = 1;
		private const int HD2 = 2;
		private const int HD3 = 3;

        /// <summary>
        /// Column numbers in the orders grid, which has ColCount 12. SEL is the marker column and
        /// ADDO holds the add-order button in the header row. On order rows, DWNL, DRIL and STAT
        /// hold the download button, the drill button and the status dropdown.
        /// WorkOrderInfoComparer matches its column argument against these same numbers.
        /// </summary>
        private const int SEL  = 1;
        private const int ADDO = 2;
        private const int ID   = 3;
        private const int DWNL = 4;
        private const int CREA = 5;
        private const int REAS = 6;
        private const int ASSN = 7;
        private const int DUE  = 8;
        private const int DESC = 9;
        private const int DRIL = 10;
        private const int MEMO = 11;
        private const int STAT = 12;

        /// <summary>
        /// ACTV addresses the banner row (row 1) of the orders grid. It shares the value 10 with
        /// DRIL, which is used only on order rows.
        /// </summary>
        private const int ACTV = 10;

        /// <summary>
        /// Column numbers in the tasks grid, which has ColCount 11. ADDT holds the add-task button
        /// in header row 3, ADMS holds the item status dropdown and DELT the delete button, and
        /// InitializeGrid hides LSTA. TaskInfoComparer matches its column argument against these
        /// numbers.
        /// </summary>
        private const int ADDT = 1;
        private const int COMP = 2;
        private const int DIVI = 3;
        private const int LOCN = 4;
        private const int STNM = 5;
        private const int RELY = 6;
        private const int PLAN = 7;
        private const int LRUN = 8;
        private const int LSTA = 9;
        private const int ADMS = 10;
        private const int DELT = 11;

        /// <summary>
        /// Bound to the banner checkbox at row 1, column 11. ResyncWorkOrderGrid reads it and skips
        /// orders whose status is not Active. It starts false, so every order shows until the
        /// checkbox is set.
        /// </summary>
        public bool ShowActiveOrdersOnly { get; set; }
		///////////////////////////////////////////////////
        private StringCollection m_cStatusChoices;

        /// <summary>
        /// Every order from the last successful fetch, active or not, sorted in place by
        /// SortWorkorders. It is null until BasicResyncToServer first fetches.
        /// </summary>
        private List<WorkOrderInfo> m_cWorkorders = null;
        /// <summary>
        /// Tasks of the selected order as fetched from the server. BasicResyncToServer sets it to
        /// null when no order row is selected or there is no connection.
        /// </summary>
        private WorkOrderItemInfo[] m_aoSelectedWorkorderTasks = null;

        private List<UserInfo> m_cUserInfos = new List<UserInfo>();
        /////////////////

        private int m_ixWOSortColumn;
        /// <summary>
        /// The header column last clicked in each grid, starting at 0. The click handlers also use
        /// it to find which header cell's Tag to clear.
        /// </summary>
        private int m_ixTaskSortColumn;
        /// <summary>
        /// Both directions default to false. Before any header click, orders sort by number
        /// descending and tasks by company descending, because column 0 falls to each comparer's
        /// default case.
        /// </summary>
        private bool m_bWOSortAscending;
        private bool m_bTaskSortAscending;

		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
        private Obsaro.UI.Grid.BoundGrid gridOrders;
		private System.Windows.Forms.Panel panel2;
        private Obsaro.UI.Grid.BoundGrid gridTasks;
		private System.Windows.Forms.LinkLabel lnkRefresh;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainer1;
		private System.Windows.Forms.Panel pnlTop;
		private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
		private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutPanel1;
		private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutPanel2;

		/// <summary>
		/// Builds the designer layout first, because InitializeGrid and InitializeLiterals work on
		/// the grids it creates. The handlers are attached only afterwards, so no handler here
		/// receives cell changes made while the grids are being set up.
		/// </summary>
		public WorkOrdersPanel(PSOuterTabPanelBase oOuterPanel) : base(oOuterPanel, false)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			InitializeGrid();
			InitializeLiterals();
			Dock = DockStyle.Fill;
            // Only gridOrders gets CurrentCellChanged and SelectedRowChanged. The task grid's only
            // handler here is for header clicks.
            gridOrders.CurrentCellChanged += new EventHandler(gridIn_CurrentCellChanged);
            lnkRefresh.Click += new EventHandler(lnkRefresh_Click);
            this.gridOrders.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.gridOrders_CellClick);
            this.gridTasks.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.gridTask_CellClick);

            gridOrders.SelectedRowChanged += new SelectedRowChangedEventHandler(
                                        gridOrders_SelectedRowChanged);     
		}	// ctor


		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
            GridRangeStyle gridRangeStyle13 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle14 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle15 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle16 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle17 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle18 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle19 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle20 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle21 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle22 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle23 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle24 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle25 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle26 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle27 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle28 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle29 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle30 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle31 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle32 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle33 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle34 = new GridRangeStyle();
            GridRangeStyle gridRangeStyle35 = new GridRangeStyle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.splitContainer1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gridOrders = new Obsaro.UI.Grid.BoundGrid();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gridTasks = new Obsaro.UI.Grid.BoundGrid();
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.flowLayoutPanel1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.flowLayoutPanel2 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrders)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridTasks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutPanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutPanel2)).BeginInit();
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
            this.splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.pnlTop);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(1254, 422);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007;
            this.splitContainer1.TabIndex = 29;
            this.splitContainer1.Text = "splitContainerAdv1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridOrders);
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.borderLayout1.SetMinimumSize(this.panel1, new System.Drawing.Size(1109, 125));
            this.panel1.Name = "panel1";
            this.borderLayout1.SetPosition(this.panel1, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.panel1, new System.Drawing.Size(200, 100));
            this.panel1.Size = new System.Drawing.Size(1254, 170);
            this.panel1.TabIndex = 3;
            // 
            // gridOrders
            // 
            this.gridOrders.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridOrders.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateTopControlAndForwardToControl;
            this.gridOrders.ColCount = 12;
            this.gridOrders.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 27),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 102),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 16),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 86),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 300),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 28),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 158),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(12, 100)});
            this.gridOrders.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 1, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 11, 1, 12),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 9, 2, 10)});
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
            this.gridOrders.Location = new System.Drawing.Point(49, 10);
            this.gridOrders.MaxRows = -1;
            this.gridOrders.Name = "gridOrders";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(1, 2);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle4.StyleInfo.Text = "$Work Order Summary";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 8);
            gridRangeStyle5.StyleInfo.BaseStyle = "";
            gridRangeStyle5.StyleInfo.Text = "";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 11);
            gridRangeStyle6.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle6.StyleInfo.CellType = "CheckBox";
            gridRangeStyle6.StyleInfo.Description = "$Active work orders only";
            gridRangeStyle6.StyleInfo.Text = "1";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle7.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle8.StyleInfo.Text = "ID";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle9.StyleInfo.Text = "$Created";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle10.StyleInfo.Text = "$Reason";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle11.StyleInfo.Text = "$Assigned";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle12.StyleInfo.Text = "$Due";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle13.StyleInfo.Text = "$Description";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle14.StyleInfo.Text = "$Memo";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 12);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle15.StyleInfo.Text = "$Status";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 12);
            gridRangeStyle16.StyleInfo.CellType = "TextBox";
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
            gridRangeStyle16});
            this.gridOrders.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.CombinedBehavior | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IndividualBehaviorAdjacentCellsOnly;
            this.gridOrders.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridOrders.RowCount = 3;
            this.gridOrders.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridOrders.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAllCellsStyleInfo;
            this.gridOrders.Size = new System.Drawing.Size(1156, 120);
            this.gridOrders.SizingParent = this;
            this.gridOrders.SmartSizeBox = false;
            this.gridOrders.TabIndex = 2;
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
            this.pnlTop.Controls.Add(this.lnkRefresh);
            this.pnlTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTop.ForeColor = System.Drawing.Color.Blue;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.pnlTop, new System.Drawing.Size(1109, 75));
            this.pnlTop.Name = "pnlTop";
            this.borderLayout1.SetPosition(this.pnlTop, Syncfusion.Windows.Forms.Tools.BorderPosition.Top);
            this.borderLayout1.SetPreferredSize(this.pnlTop, new System.Drawing.Size(934, 30));
            this.pnlTop.Size = new System.Drawing.Size(1254, 30);
            this.pnlTop.TabIndex = 2;
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRefresh.Location = new System.Drawing.Point(1104, 7);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size(71, 19);
            this.lnkRefresh.TabIndex = 19;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "$Refresh";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.gridTasks);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1254, 215);
            this.panel2.TabIndex = 3;
            // 
            // gridTasks
            // 
            this.gridTasks.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridTasks.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateTopControlAndForwardToControl;
            this.gridTasks.ColCount = 11;
            this.gridTasks.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 117),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 103),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 29),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 31)});
            this.gridTasks.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 3, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 3, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5)});
            this.gridTasks.DefaultColWidth = 100;
            this.gridTasks.DefaultRowHeight = 23;
            this.gridTasks.ForceGridToExactSize = false;
            this.gridTasks.ForceVerticalFitToParent = false;
            this.gridTasks.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTasks.HighlightFrozenLine = false;
            this.gridTasks.HMargin = 10;
            this.gridTasks.HorizontalThumbTrack = true;
            this.gridTasks.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTasks.HScrollPixel = true;
            this.gridTasks.Location = new System.Drawing.Point(152, 10);
            this.gridTasks.MaxRows = -1;
            this.gridTasks.Name = "gridTasks";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle17.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(11);
            gridRangeStyle19.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle20.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle21.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle21.StyleInfo.Text = "$Work Order Tasks";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
            gridRangeStyle22.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle22.StyleInfo.Text = "";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 11, 3, 11);
            gridRangeStyle23.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle24.StyleInfo.Text = "$Company";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle25.StyleInfo.Text = "$Division";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle26.StyleInfo.Text = "$Location";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle27.StyleInfo.Text = "$Station";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle28.StyleInfo.Text = "$Relay";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle29.StyleInfo.Text = "$Test Plan";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle30.StyleInfo.Text = "$Latest Test Run";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle31.StyleInfo.Text = "";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle32.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle32.StyleInfo.Text = "$AdministratorStatus";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle33.StyleInfo.BaseStyle = "";
            gridRangeStyle33.StyleInfo.Text = "";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle34.StyleInfo.BaseStyle = "";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            gridRangeStyle35.StyleInfo.BaseStyle = "";
            gridRangeStyle35.StyleInfo.Text = "";
            this.gridTasks.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35});
            this.gridTasks.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.CombinedBehavior | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IndividualBehaviorAdjacentCellsOnly;
            this.gridTasks.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTasks.RowCount = 4;
            this.gridTasks.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridTasks.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAllCellsStyleInfo;
            this.gridTasks.Size = new System.Drawing.Size(950, 120);
            this.gridTasks.SizingParent = this;
            this.gridTasks.SmartSizeBox = false;
            this.gridTasks.TabIndex = 3;
            this.gridTasks.ThemesEnabled = true;
            this.gridTasks.UseNewLayoutApproach = false;
            this.gridTasks.UseRightToLeftCompatibleTextBox = true;
            this.gridTasks.VerticalThumbTrack = true;
            this.gridTasks.VMargin = 10;
            this.gridTasks.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTasks.VScrollPixel = true;
            this.gridTasks.WatermarkString = null;
            this.gridTasks.WrapByColumns = false;
            // 
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this.splitContainer1.Panel1;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.ContainerControl = this.panel1;
            this.flowLayoutPanel1.TopMargin = 10;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.ContainerControl = this.panel2;
            this.flowLayoutPanel2.TopMargin = 10;
            // 
            // WorkOrdersPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "WorkOrdersPanel";
            this.Size = new System.Drawing.Size(1254, 422);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridOrders)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridTasks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutPanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutPanel2)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


        /// <summary>
        /// Runs on load, after construction. It matches the grid backgrounds to the panel, enables
        /// the banner's ACTV cell and makes it editable, gives each grid its own splitter half as
        /// sizing parent, builds the status name list and expands both table banners.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set this up since the theme creation does not know about the Splitter Bars
            gridOrders.Properties.BackgroundColor = gridTasks.Properties.BackgroundColor = BackColor;
            UpdateConnectionStatusCues();
            gridOrders[1,ACTV].Enabled = true;
            gridOrders[1, ACTV].ReadOnly = false;

            // Each grid sizes to its own half of the splitter instead of the whole panel.
            gridOrders.SizingParent = splitContainer1.Panel1;
            gridTasks.SizingParent = splitContainer1.Panel2;
            
            m_cStatusChoices = new StringCollection();
            foreach (string sStatus in Enum.GetNames(typeof(ENotificationtStatus)))
                m_cStatusChoices.Add(sStatus);
            ExpandTableBanners(
                new StyledGrid[] { gridOrders, gridTasks });
        }


        /// <summary>
        /// Watches gridOrders only. Example: moving the current cell to row 1, column 10 calls
        /// ResyncToServer. Any other cell does nothing here, including column 10 on an order row,
        /// where DRIL holds the drill button.
        /// </summary>
        private void gridIn_CurrentCellChanged(object sender, EventArgs e)
        {
            GridCurrentCell cc = gridOrders.CurrentCell;
            // Moving the current cell onto the banner's ACTV cell triggers a full server resync.
            if (cc.RowIndex == 1 && cc.ColIndex == ACTV)
            {
                    ResyncToServer();
            }
        }

        /// <summary>
        /// Sorts the orders grid from its header. The column and direction kept in m_ixWOSortColumn
        /// and m_bWOSortAscending feed WorkOrderInfoComparer in SortWorkorders, and the grid is
        /// then rebuilt from the sorted list.
        /// </summary>
        void gridOrders_CellClick(object oSender, GridCellClickEventArgs e)
        {
            // Only header row 2 at columns 3 to 8 and 12 sorts. These are the cells styled
            // ColumnHeader2Sortable; column 4 lies under the covered ID header.
            if (e.RowIndex == 2 && ((e.ColIndex >= 3 && e.ColIndex <= 8) || e.ColIndex == 12))
            {   // Sort column click.
                // With fewer than two orders there is nothing to reorder, so the click only beeps.
                if (m_cWorkorders == null || m_cWorkorders.Count < 2)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                // The Tag holds the sort direction shown on the header. The old column's Tag is
                // cleared before the column index changes, otherwise two headers would show a
                // direction.
                gridOrders[e.RowIndex, m_ixWOSortColumn].Tag = null;   // clear sort indicator tag
                // Example: clicking $Due (column 8) twice sorts ascending, then descending.
                // Clicking $Created (column 5) next starts again at ascending on column 5. Before
                // any click the column is 0, so the first click clears the Tag of the hidden
                // header cell at row 2, column 0.
                if (e.ColIndex == m_ixWOSortColumn)
                {   // Reverse sort order.
                    m_bWOSortAscending = !m_bWOSortAscending;
                }
                else
                {   // Different column selected. default to ascending.
                    m_bWOSortAscending = true;
                    m_ixWOSortColumn = e.ColIndex;
                }
                gridOrders[e.RowIndex, m_ixWOSortColumn].Tag = (m_bWOSortAscending ?
                                                                ListSortDirection.Ascending :
                                                                ListSortDirection.Descending);
                SortWorkorders();
                // Rebuilds the order grid from the reordered list. ResyncWorkOrderGrid finds the
                // selected order again by id, so the selection follows that order to its new row.
                base.ResyncSingleGridToModel(this.gridOrders, true);
            }
        }

        /// <summary>
        /// Uses the same toggle scheme as gridOrders_CellClick, applied to
        /// m_aoSelectedWorkorderTasks through TaskInfoComparer. The accepted columns 6, 7 and 8 are
        /// read by that comparer as RELY, PLAN and LRUN.
        /// </summary>
        void gridTask_CellClick(object oSender, GridCellClickEventArgs e)
        {
            // Only the cells at row 2, columns 6 and 7, and row 3, column 8 start a task sort.
            if ((e.RowIndex == 2 && (e.ColIndex == 6 || e.ColIndex == 7)) ||
                (e.RowIndex == 3 && e.ColIndex == 8))
            {   // Sort column click.
                if (m_aoSelectedWorkorderTasks == null || m_aoSelectedWorkorderTasks.Length < 2)
                {
                    System.Media.SystemSounds.Beep.Play();
                    return;
                }
                gridTasks[e.RowIndex, m_ixTaskSortColumn].Tag = null;   // clear sort indicator tag
                if (e.ColIndex == m_ixTaskSortColumn)
                {   // Reverse sort order.
                    m_bTaskSortAscending = !m_bTaskSortAscending;
                }
                else
                {   // Different column selected. default to ascending.
                    m_bTaskSortAscending = true;
                    m_ixTaskSortColumn = e.ColIndex;
                }
                gridTasks[e.RowIndex, m_ixTaskSortColumn].Tag = (m_bTaskSortAscending ?
                                                                ListSortDirection.Ascending :
                                                                ListSortDirection.Descending);
                SortTasks();
                base.ResyncSingleGridToModel(this.gridTasks, true);
            }
   
        }



        /// <summary>
        /// Each change to an order row asks the server for that order's tasks and rebuilds the task
        /// grid. The list is shown in the order the server returns it, because task sorting runs
        /// only on header clicks and in BasicResyncToServer.
        /// </summary>
        void gridOrders_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            if (gridOrders.SelectedRow >= s_ixRow1stOrder)
            {
                // Column 0 of the selected row carries the WorkOrderInfo placed there by
                // ResyncWorkOrderGrid, and its WorkOrderId keys the task query.
                m_aoSelectedWorkorderTasks = WebServicesHelper.GetWorkOrderItems(((WorkOrderInfo)gridOrders[gridOrders.SelectedRow, 0].Tag).WorkOrderId);
                base.ResyncSingleGridToModel(gridTasks, true);
            }
            else
            {
                // Selecting a header row shrinks the task grid to its 3 header rows.
                // m_aoSelectedWorkorderTasks is left unchanged.
                gridTasks.RowCount = HD3;
            }
        }

        /// <summary>
        /// This is the full refresh path: fetch the orders, sort them and rebuild the order grid,
        /// then fetch the tasks for the row that rebuild selected, sort them and rebuild the task
        /// grid. When there is no connection, ResyncWorkOrderGrid also checks IsConnected and shows
        /// no order rows, and the task list is cleared.
        /// </summary>
        protected override void BasicResyncToServer()
        {       // *************  Get data from server and refresh all grids *****************
            if (WebServicesHelper.IsConnected && WebServicesHelper.UserHasDbPermission)
            {
                // The full list is fetched and the active-only filter is applied locally in
                // ResyncWorkOrderGrid. This lets the checkbox re-filter without another server
                // call. Without connection or permission, the previous list is kept.
                m_cWorkorders = WebServicesHelper.GetWorkorders(false);  // Retrieve ALL workorders, not just Active
            }
            // Sorting before the rebuild makes freshly fetched data follow the column and
            // direction last chosen in the header.
            SortWorkorders();
            ResyncSingleGridToModel(this.gridOrders, true);
            this.splitContainer1.SplitterDistance++;  // Create a false resize to get the resizing text correct     
            this.splitContainer1.SplitterDistance--;

            // Tasks are reloaded after the order grid resync because that resync restores the
            // selected row. Reversing the order would load tasks for a stale selection.
            if (WebServicesHelper.IsConnected)
            {
                if (gridOrders.SelectedRow >= s_ixRow1stOrder)
                {
                    m_aoSelectedWorkorderTasks = WebServicesHelper.GetWorkOrderItems(((WorkOrderInfo)gridOrders[gridOrders.SelectedRow, 0].Tag).WorkOrderId);
                }
                else
                {
                    m_aoSelectedWorkorderTasks = null;
                }
            } else
            {
                m_aoSelectedWorkorderTasks = null; 
            }
            SortTasks();
            ResyncSingleGridToModel(this.gridTasks, true);
            UpdateRowResizing();
        }

        /// <summary>
        /// Reads only the lists already held in m_cWorkorders and m_aoSelectedWorkorderTasks.
        /// Neither builder fetches anything from the server itself.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Any grid that is not gridOrders is treated as the tasks grid.
            if (oGrid == this.gridOrders)
            {
                ResyncWorkOrderGrid(oGrid);
            }
            else
            {
                ResyncTasksGrid(oGrid);
            }
        }


        /// <summary>
        /// Rebuilds all order rows from m_cWorkorders in list order, so the list must be sorted
        /// first for the grid to show a sort. It restores the previous selection by order id rather
        /// than by row number, because rows move when sorting or filtering changes.
        /// </summary>
        private void ResyncWorkOrderGrid(BoundGrid oGrid)
        {
            // A value of -1 means no shown row carries the previously selected order.
            int ixSelectedRow = -1;
            Guid gSelectedOrder = Guid.Empty;
            // The selected order's id must be captured before RowCount is reset below, because the
            // reset drops the row Tags that identify it.
            if (oGrid.SelectedRow >= s_ixRow1stOrder)
            {
                gSelectedOrder = ((WorkOrderInfo)gridOrders[gridOrders.SelectedRow, 0].Tag).WorkOrderId;
            }
            oGrid.RowCount = HD2;
            // This check comes before any row is added. With no connection or no orders, the grid
            // keeps only its two header rows and no row is selected.
            if (!WebServicesHelper.IsConnected || m_cWorkorders == null || m_cWorkorders.Count < 1)
            {
                return;
            }
            int iNewRecordCt = m_cWorkorders.Count;
            // Starts at 2, the last header row. After the loop it equals the last filled row, or
            // stays 2 if the filter skipped every order.
            int ixNextBlankRow = oGrid.RowCount;
            // Room is reserved for every order before filtering. Rows left over are trimmed below,
            // so the grid always ends at the last shown order.
            oGrid.RowCount += iNewRecordCt;
            for (int ixRow = 0; ixRow < iNewRecordCt; ixRow++)
            {
                WorkOrderInfo oWorkorder = m_cWorkorders[ixRow];
                if (!ShowActiveOrdersOnly || oWorkorder.WorkOrderStatus == EWorkOrderStatus.Active)
                {
                    // Pre-increment: the counter starts at the last header row (HD2 = 2), so the
                    // first order lands on row 3 (s_ixRow1stOrder). Example: 5 orders with 2
                    // active and ShowActiveOrdersOnly set makes RowCount 7 here, and it is trimmed
                    // back to 4 below.
                    ixNextBlankRow++;
                    // Column 0 is hidden and holds the row's WorkOrderInfo. Selection, CellChanged
                    // and SelectWorkOrderByGuid all read the order back from this Tag.
                    oGrid[ixNextBlankRow, 0].Tag = oWorkorder;
                    // The dates use ToShortDateString, so their format follows the current
                    // culture.
                    oGrid.SetCellValue(ixNextBlankRow, ID, oWorkorder.WorkOrderNumber);
                    oGrid.SetCellValue(ixNextBlankRow, CREA, oWorkorder.CreatedDate.ToShortDateString());
                    oGrid.SetCellValue(ixNextBlankRow, REAS, oWorkorder.ReasonCode);
                    oGrid.SetCellValue(ixNextBlankRow, ASSN, oWorkorder.AssignedUserName);
                    oGrid.SetCellTipText(ixNextBlankRow, ASSN, oWorkorder.AssignedUserName);
                    // An order without a due date shows '*' in the DUE cell.
                    oGrid.SetCellValue(ixNextBlankRow, DUE, oWorkorder.DueDate.HasValue ? oWorkorder.DueDate.Value.ToShortDateString() : "*");
                    oGrid.SetCellValue(ixNextBlankRow, DESC, oWorkorder.Description);
                    oGrid.SetCellTipText(ixNextBlankRow, DESC, oWorkorder.Description);
                    // The drill button reports BROWSE_ORDER to CellChanged, which opens
                    // WorkOrderDetailsDialog for the selected row's order.
                    oGrid.SetButtonBinding(ixNextBlankRow, DRIL, (ICellChangeListener)this, null,
                                                ECustomCellModel.BtnSummary, new string[] { BROWSE_ORDER });
                    oGrid.SetCellTipText(ixNextBlankRow, DRIL, SR.WOSummary_Drill_TT);
                    oGrid.SetCellValue(ixNextBlankRow, MEMO, oWorkorder.Comments);
                    oGrid.SetCellTipText(ixNextBlankRow, MEMO, oWorkorder.Comments);
                    // Status is an editable enum cell bound to this WorkOrderInfo. A change
                    // arrives in CellChanged with sDataMember "WorkOrderStatus", the bound
                    // property name.
                    oGrid.SetEnumBinding(ixNextBlankRow, STAT,
                                                (ICellChangeListener)this, null,
                                                oWorkorder, "WorkOrderStatus",
                                                PS.Localizer, typeof(EWorkOrderStatus));
                    // Only orders with a device get a download button, framed by a solid border on
                    // the DWNL cell's left and the ID cell's right. For the other orders, the DWNL
                    // cell is styled invisible.
                    if (oWorkorder.HasDevice)
                    {
                        oGrid.SetButtonBinding(ixNextBlankRow, DWNL, (ICellChangeListener)this, null,
                                                    ECustomCellModel.BtnDownload, new string[] { DNL_ORDER });
                        oGrid.SetCellTipText(ixNextBlankRow, DWNL, SR.WOSummary_Download_TT);
                        oGrid[ixNextBlankRow, DWNL].Borders.Left = new GridBorder(GridBorderStyle.Solid);
                        oGrid[ixNextBlankRow, ID].Borders.Right = new GridBorder(GridBorderStyle.Solid);
                    }
                    else
                    {
                        oGrid.SetBaseStyle(ixNextBlankRow, DWNL, EGridBaseStyle.Invisible);
                    }

                    if (oWorkorder.WorkOrderId == gSelectedOrder)
                    {
                        ixSelectedRow = ixNextBlankRow;
                    }
                }
            }
            oGrid.RowCount = ixNextBlankRow;
            if (oGrid.RowCount >= s_ixRow1stOrder)
            {
                // The style goes to two ranges, ID alone and CREA through STAT, so the DWNL column
                // (4) between them keeps the per-row style set above.
                oGrid.SetBaseStyle(EGridBaseStyle.EnabledField,
                                GridRangeInfo.Cells(s_ixRow1stOrder, ID, oGrid.RowCount, ID));
                oGrid.SetBaseStyle(EGridBaseStyle.EnabledField,
                                   GridRangeInfo.Cells(s_ixRow1stOrder, CREA, oGrid.RowCount, STAT));
                oGrid.SetTextTrimming(StringTrimming.EllipsisCharacter, false,
                                   GridRangeInfo.Rows(s_ixRow1stOrder, oGrid.RowCount));
            }
            // ixSelectedRow is either -1 or an order row. If the previously selected order is no
            // longer shown, selection falls back to the first order row.
            if (ixSelectedRow >= s_ixRow1stOrder)
            {
                oGrid.SelectRow(ixSelectedRow);
            }
            else if (ixSelectedRow < 0)
            {
                oGrid.SelectRow(s_ixRow1stOrder);
            }
        }

        /// <summary>
        /// Rebuilds the task rows from m_aoSelectedWorkorderTasks in array order, so SortTasks must
        /// run first for a sort to show.
        /// </summary>
        private void ResyncTasksGrid(BoundGrid oGrid)
        {
            // This resets to the header rows first. With no tasks, or a null array, only the
            // headers remain.
            oGrid.RowCount = HD3;
            if (m_aoSelectedWorkorderTasks == null || m_aoSelectedWorkorderTasks.Length == 0)
            {   // leave it blank
                return; 
            }
            int iNewRecordCt = m_aoSelectedWorkorderTasks.Length;
            oGrid.RowCount += iNewRecordCt;
            // Make it Read-Only
            oGrid.SetCellReadOnly(GridRangeInfo.Cells(s_ixRow1stTask, COMP, oGrid.RowCount, LRUN), true);
            for (int ixRow = 0; ixRow < iNewRecordCt; ixRow++)
            {
                WorkOrderItemInfo oItemInfo = m_aoSelectedWorkorderTasks[ixRow];
                // Tasks start below the three header rows. Example: 2 tasks fill rows 4 and 5, and
                // RowCount becomes 5.
                int ixTargetRow = s_ixRow1stTask + ixRow;
                // ItemFound chooses between a full row of device, plan, run and status cells and
                // the single not-found message in the else branch.
                if (oItemInfo.ItemFound)
                {
                    // The adapter supplies the device's Company, Division, Location, Station and
                    // Name. TaskInfoComparer reads the same properties when sorting.
                    PSLib.IO.DeviceInfoAdapter oDeviceInfo = new PSLib.IO.DeviceInfoAdapter(oItemInfo.DeviceInfo);
                    if (oDeviceInfo != null)
                    {
                        oGrid.SetCellValue(ixTargetRow, COMP, oDeviceInfo.Company);
                        oGrid.SetCellValue(ixTargetRow, DIVI, oDeviceInfo.Division);
                        oGrid.SetCellValue(ixTargetRow, LOCN, oDeviceInfo.Location);
                        oGrid.SetCellValue(ixTargetRow, STNM, oDeviceInfo.Station);
                        oGrid.SetCellValue(ixTargetRow, RELY, oDeviceInfo.Name);
                    }
                    // Without a test plan, the PLAN cell stays empty.
                    if (oItemInfo.TestPlanInfo != null)
                    {
                        oGrid.SetCellValue(ixTargetRow, PLAN, oItemInfo.TestPlanInfo.Name);
                    }
                    // The last run is formatted by DateHelper to date and minutes. A task without
                    // a LastRun value shows '*'.
                    oGrid.SetCellValue(ixTargetRow, LRUN,
                        oItemInfo.LastRun.HasValue ? DateHelper.GetTimestampString(oItemInfo.LastRun.Value, ETimestampFormat.DateTimeMinutes) : "*");
                    // Edits arrive in CellChanged as "WorkOrderItemStatus", with this item as
                    // oDataSource.
                    oGrid.SetEnumBinding(ixTargetRow, ADMS,
                        (ICellChangeListener)this, null, oItemInfo, "WorkOrderItemStatus",
                        PS.Localizer, typeof(EWorkOrderItemStatus));
                    // Unlike the other button bindings, this one passes the row's item. The
                    // DEL_TASK case in CellChanged casts oTag to WorkOrderItemInfo to choose the
                    // task to delete.
                    oGrid.SetButtonBinding(ixTargetRow, DELT, (ICellChangeListener)this, oItemInfo,
                        ECustomCellModel.BtnDelete, new string[] { DEL_TASK });
                }
                else
                {
                    // A task whose item was not found gets one covered cell from COMP to LRUN
                    // holding the message. It gets no status or delete binding.
                    oGrid.Model.CoveredRanges.Add(GridRangeInfo.Cells(ixTargetRow, COMP, ixTargetRow, LRUN));
                    oGrid.SetCellValue(ixTargetRow, COMP, SR.WOItem_NotFound);
                }
            }
        }


        #region ICellChangeListener Members


        /// <summary>
        /// This is the single callback for every binding the panel sets. Button bindings report the
        /// constant strings given to SetButtonBinding, and the checkbox and enum cells report their
        /// bound property names. Before dispatching, it requires a live session and the user's
        /// database permission. Order and task actions end in a full ResyncToServer, while the
        /// checkbox and the two status edits return early after updating only their own grid or
        /// cell.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol,
                                  object oDataSource, string sDataMember,
                                  object oTag, object oNewValue, object oOldValue)
        {
            Guid newWorkOrderGuid = Guid.Empty;
            WorkOrderItemInfo oItemInfo = null;

            // Agreed 5/14/10 Client does not retain session - to update data we must re-login...
            if (!WebServicesHelper.IsSessionAlive)
            {
                // A dead session drops the requested action. The resync re-reads the server state,
                // and nothing else in this call runs.
                this.ResyncToServer();
                return;
            }

            if (!ValidateUserPermissionForAction())
            {
                return;
            }
            // This is null when a header row is selected (its column 0 has no WorkOrderInfo Tag).
            // Only ADD_TASK checks the selected row before using it.
            WorkOrderInfo oWorkorder = gridOrders[gridOrders.SelectedRow, 0].Tag as WorkOrderInfo;

            switch (sDataMember)
            {
                case ADD_ORDER:
                    newWorkOrderGuid = CreateWorkOrder();
                    break;
                case DNL_ORDER:
                    // Hands the selected order's id to PSDispatcher through
                    // DownloadWorkOrderItems, after which the full resync below the switch runs.
                    DownloadWorkOrderItems(oWorkorder.WorkOrderId);
                    break;
                case BROWSE_ORDER:
                    using (WorkOrderDetailsDialog oDlg = new WorkOrderDetailsDialog(WebServicesHelper, oWorkorder))
                    {
                        oDlg.ShowDialog(this.TopLevelControl);
                    }
                    break;
                case ADD_TASK:
                    if (gridOrders.SelectedRow >= s_ixRow1stOrder)
                    {
                        // The dialog receives the tasks already loaded for the order, and the
                        // resync after the switch reloads them.
                        using (WorkOrderAddItemsDialog oDlg = new WorkOrderAddItemsDialog(WebServicesHelper, oWorkorder, m_aoSelectedWorkorderTasks))
                        {
                            oDlg.ShowDialog(this.TopLevelControl);
                        }
                    }
                    else
                    {
                        System.Media.SystemSounds.Beep.Play();
                        return;
                    }
                    break;

                case DEL_TASK:
                    oItemInfo = (WorkOrderItemInfo)oTag;
                    if (!WebServicesHelper.DeleteWorkOrderItem(oWorkorder, oItemInfo))
                    {
                        // A failed delete is reported, but control still reaches the full resync
                        // after the switch, so the task grid shows what the server holds.
                        MessageBox.Show(SR.WorkOrderDetails_DeleteFailed);
                    }
                    break;

                // Re-filters the already fetched list. It passes false because the banner checkbox
                // must not trigger a server round trip.
                case "ShowActiveOrdersOnly":
                    base.ResyncSingleGridToModel(this.gridOrders, false);
                    return;

                // A status edit returns without a full resync. On failure the cell is reset to
                // oOldValue so the grid does not show a status the server rejected.
                case "WorkOrderStatus":
                    // The wait cursor covers the synchronous UpdateWorkOrder call and is reset
                    // before any message box appears.
                    this.Cursor = Cursors.WaitCursor;
                    oWorkorder.WorkOrderStatus = (EWorkOrderStatus)oNewValue;
                    bool bRetVal = WebServicesHelper.UpdateWorkOrder(oWorkorder);
                    this.Cursor = Cursors.Default;
                    if (bRetVal)
                    {
                        // On success, only this cell is refreshed with the new value; no grid is
                        // rebuilt.
                        oSrcGrid.RefreshBinding(ixRow, ixCol, oNewValue);
                    }
                    else
                    {
                        MessageBox.Show(SR.WorkOrderDetails_UpdateFailed(oWorkorder.WorkOrderNumber));
                        oSrcGrid.RefreshBinding(ixRow, ixCol, oOldValue);
                        return;
                    }
                    return;

                case "WorkOrderItemStatus":
                    this.Cursor = Cursors.WaitCursor;
                    // oDataSource is the WorkOrderItemInfo bound to this status cell in
                    // ResyncTasksGrid. Its status is set before UpdateWorkOrderItem sends it.
                    oItemInfo = (WorkOrderItemInfo)oDataSource;
                    oItemInfo.WorkOrderItemStatus = (EWorkOrderItemStatus)oNewValue;
                    bRetVal = WebServicesHelper.UpdateWorkOrderItem(oItemInfo);
                    this.Cursor = Cursors.Default;
                    if (bRetVal)
                    {
                        oSrcGrid.RefreshBinding(ixRow, ixCol, oNewValue);
                    }
                    else
                    {
                        MessageBox.Show(SR.WorkOrderDetails_UpdateFailed(string.Empty));
                        oSrcGrid.RefreshBinding(ixRow, ixCol, oOldValue);
                        return;
                    }
                    return;

                // Any other sDataMember is ignored, and no resync runs.
                default:
                    return;
            }

            // The rows are rebuilt here, so the new order can only be selected after this call.
            // newWorkOrderGuid stays Guid.Empty unless the create dialog returned OK.
            ResyncToServer();
            if (Guid.Empty != newWorkOrderGuid)
            {   
                SelectWorkOrderByGuid(newWorkOrderGuid);
            }
        }

        #endregion




        #region Private Methods

        /// <summary>
        /// Sets the grid layout that code controls rather than the designer: hidden row and column
        /// 0, button and marker column widths, frozen header rows, the add buttons in the header
        /// rows and the active-only checkbox binding.
        /// </summary>
        private void InitializeGrid()
        {
            // Both grids stay between BeginUpdate and the EndUpdate loop below while their layout
            // is built, so they are repainted once.
            foreach (BoundGrid oGrid in new BoundGrid[] { gridOrders, gridTasks })
            {
                oGrid.BeginUpdate();
                // Column 0 stays hidden because it carries the row's data Tag, not visible
                // content.
                oGrid.HideCols[0] = oGrid.HideRows[0] = true;
                oGrid.ForceVerticalFitToParent = true;
                oGrid.Properties.BackgroundColor = this.BackColor;
            }

            // Button columns take the button cell width from StylePreferences, and SEL takes the
            // row-select tick width.
            gridOrders.ColWidths[ADDO] = gridOrders.ColWidths[DWNL] = gridOrders.ColWidths[DRIL] = StylePreferences.GridButtonCellWidth;
            gridOrders.ColWidths[SEL] = StylePreferences.GridRowSelectTickColWidth;
            gridOrders.RowSelectionMode = EGridRowSelectionMode.ExtendedCell;
            gridOrders.MarkerColumn = SEL;
            // Header rows are frozen, so they stay visible above the order rows.
            gridOrders.RowCount = gridOrders.Rows.FrozenCount = HD2;
            gridOrders.VMargin = 45;
            gridOrders.HeaderRowCount = HD2;
            // The add-order button sits in the header row, so it exists even when no orders are
            // listed.
            gridOrders.SetButtonBinding(HD2, ADDO, this, null,
                                        ECustomCellModel.BtnAdd, new string[] { ADD_ORDER });
            // Row 1, column 11 lies in the banner. It is made editable and enabled so the checkbox
            // bound below can be toggled.
            gridOrders.SetCellReadOnly(1, 11, false);
            gridOrders.SetCellDisabled(1, 11, false);

            // Checkbox changes come back through CellChanged with sDataMember
            // "ShowActiveOrdersOnly".
            gridOrders.SetCheckBoxBinding(1, 11, this, null, this, "ShowActiveOrdersOnly");


            gridTasks.ColWidths[ADDT] = gridTasks.ColWidths[LSTA] = gridTasks.ColWidths[DELT] = StylePreferences.GridButtonCellWidth;
            // LSTA (column 9) is hidden, and no task row writes to it.
            gridTasks.HideCols[LSTA] = true;
            gridTasks.RowSelectionMode = EGridRowSelectionMode.ExtendedCell;
            // The value 3 equals HD3: the banner and two header rows are frozen above the task
            // rows, which start at s_ixRow1stTask.
            gridTasks.RowCount = gridTasks.Rows.FrozenCount = 3;
            gridTasks.HeaderRowCount = 3;
            // The add-task button sits in the last task header row (HD3, column 1).
            gridTasks.SetButtonBinding(HD3, 1, this, null,
                                               ECustomCellModel.BtnAdd, new string[] { ADD_TASK });


            
            foreach (BoundGrid oGrid in new BoundGrid[] { gridOrders, gridTasks })
            {
                oGrid.EndUpdate();
            }
        }

        /// <summary>
        /// Replaces the $-prefixed texts set in InitializeComponent with localized strings from SR,
        /// and sets the descriptions of the banner cells at columns 10 and 11.
        /// </summary>
        private void InitializeLiterals()
        {
            lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;

            // Work Orders: Panel first...
            gridOrders[1, 3].Text = SR.WOSummary_Title;
            gridOrders[1, 11].Description = SR.WOSummary_Active;

            gridOrders[2, ID].Text = SR.WOSummary_ID;
            gridOrders[2, CREA].Text = SR.WOSummary_Created;
            gridOrders[2, REAS].Text = SR.WOSummary_Reason;
            gridOrders[2, ASSN].Text = SR.WOSummary_Assigned;
            gridOrders[2, DUE].Text = SR.WOSummary_Due;
            gridOrders[2, DESC].Text = SR.WOSummary_Desc;
            gridOrders[2, MEMO].Text = SR.WOSummary_Memo;
            gridOrders[2, STAT].Text = SR.WOSummary_Status;

            //Work Order Items
            gridOrders[1, ACTV].Description = SR.WOSummary_Active;
            gridTasks[1, COMP].Text = SR.WOTasks_Title;
            gridTasks[2, COMP].Text = SR.WOTasks_Company;
            gridTasks[2, DIVI].Text = SR.WOTasks_Division;
            gridTasks[2, LOCN].Text = SR.WOTasks_Location;
            gridTasks[2, STNM].Text = SR.WOTasks_Station;
            gridTasks[2, RELY].Text = SR.WOTasks_Relay;
            gridTasks[2, PLAN].Text = SR.WOTasks_Plan;
            gridTasks[2, LRUN].Text = SR.WOTasks_LRun;
            gridTasks[2, ADMS].Text = SR.WOTasks_Status;
        }

        private Guid CreateWorkOrder()
        {
            Guid newWorkOrderGuid = Guid.Empty;
            // A null order opens the dialog for creating a new one. The method returns Guid.Empty
            // unless the dialog ends with OK.
            using (WorkOrderDetailsDialog oDlg = new WorkOrderDetailsDialog(WebServicesHelper,null))
            {
                if (DialogResult.OK == oDlg.ShowDialog(this.TopLevelControl))
                {
                    newWorkOrderGuid = oDlg.CreatedWorkOrderGuid;
                }
            }
            return newWorkOrderGuid;
        }

        /// <summary>
        /// Stops every CellChanged action that gets past the session check for users without
        /// database permission. The message is shown here, so the caller only has to return.
        /// </summary>
        private bool ValidateUserPermissionForAction()
        {
            bool bRetValue = true;
            // first check for Administrative User
            if (WebServicesHelper.UserHasDbPermission == false)
            {
                MessageBox.Show(this.TopLevelControl, SR.User_HasNoPermission,
                                    CysaRo.LocalizedStrings.SR.Error,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                return false;
            }
            return bRetValue;
        }

        private void SelectWorkOrderByGuid(Guid oGuid)
        {
            // RowCount is the last row index (rows are 1-based), hence <=. If no row matches, the
            // selection is left as is, for example when a new order is hidden by the active-only
            // filter.
            for (int ixRow = s_ixRow1stOrder; ixRow <= gridOrders.RowCount; ixRow++)
            {
                if (((WorkOrderInfo)gridOrders[ixRow, 0].Tag).WorkOrderId == oGuid)
                {
                    gridOrders.SelectRow(ixRow);
                    return;
                }
            }
        }

        private void UpdateRowResizing()
        {
        }

        /// <summary>
        /// Only forwards to PSDispatcher; the download itself happens there.
        /// </summary>
        private void DownloadWorkOrderItems(Guid oWorkOrderId)
        {
            this.PSDispatcher.DownloadWorkOrderItems(oWorkOrderId);
        }

        /// <summary>
        /// List.Sort is not a stable sort, so orders that compare equal may change places between
        /// sorts.
        /// </summary>
        private void SortWorkorders()
        {
            // A null or empty list is left unsorted.
            if (m_cWorkorders != null && m_cWorkorders.Count > 0)
            {
                m_cWorkorders.Sort(new WorkOrderInfoComparer(m_ixWOSortColumn, m_bWOSortAscending));
            }
        }

        /// <summary>
        /// An empty array passes the null check and sorting it changes nothing. Array.Sort is also
        /// unstable, which matters for the many zero results TaskInfoComparer can return.
        /// </summary>
        private void SortTasks()
        {
            if (m_aoSelectedWorkorderTasks != null)
            {
                Array.Sort(m_aoSelectedWorkorderTasks, new TaskInfoComparer(m_ixTaskSortColumn, m_bTaskSortAscending));
            }
        }

        /// <summary>
        /// Orders WorkOrderInfo items by one order grid column, and m_ixCol is matched against the
        /// order column constants. Example: a click on column 4, part of the covered ID header,
        /// falls to the default case and sorts by WorkOrderNumber just like column 3.
        /// </summary>
        private class WorkOrderInfoComparer : IComparer<WorkOrderInfo>
        {
            int m_ixCol;
            int m_iFlip;

            public WorkOrderInfoComparer(int ixCol, bool bAscending)
            {
                m_ixCol = ixCol;
                // The flip reverses every comparison, so one comparer serves both directions.
                m_iFlip = bAscending ? 1 : -1;
            }

            #region IComparer<WorkOrderInfo> Members

            /// <summary>
            /// Case-insensitive text compare, with WorkOrderNumber for ID and any unknown column.
            /// The result is multiplied by -1 for descending.
            /// </summary>
            public int Compare(WorkOrderInfo o1, WorkOrderInfo o2)
            {
                int result = 0;

                switch (this.m_ixCol)
                {
                    case ID:
                    default:
                        // string.Compare places a null string before any non-null one, so orders
                        // missing a text value come first when ascending.
                        result = string.Compare(o1.WorkOrderNumber, o2.WorkOrderNumber, true);
                        break;
                    case CREA:
                        result = DateTime.Compare(o1.CreatedDate, o2.CreatedDate);
                        break;
                    case REAS:
                        result = string.Compare(o1.ReasonCode, o2.ReasonCode, true);
                        break;
                    case ASSN:
                        result = string.Compare(o1.AssignedUserName, o2.AssignedUserName, true);
                        break;
                    case DUE:
                        // A missing due date counts as DateTime.MinValue, so undated orders come
                        // first when ascending and last when descending.
                        result = DateTime.Compare((o1.DueDate.HasValue ? o1.DueDate.Value : DateTime.MinValue), (o2.DueDate.HasValue ? o2.DueDate.Value : DateTime.MinValue));
                        break;
                    case STAT:
                        // Status sorts by localized display text, not enum value, so the order can
                        // change with the UI language.
                        result = string.Compare(PS.Localizer.EnumString(typeof(EWorkOrderStatus), o1.WorkOrderStatus),
                            PS.Localizer.EnumString(typeof(EWorkOrderStatus), o2.WorkOrderStatus), true);
                        break;
                }

                // Example: descending gives a flip of -1. Comparing "A" with "B" then yields -1 *
                // -1 = 1, so "B" sorts first.
                return result * this.m_iFlip;
            }

            #endregion
        }

        /// <summary>
        /// Orders tasks by one task grid column. A first switch settles pairs that lack the data
        /// that column needs, and a second switch compares the values.
        /// </summary>
        private class TaskInfoComparer : IComparer<WorkOrderItemInfo>
        {
            int m_ixCol;
            int m_iFlip;

            public TaskInfoComparer(int ixCol, bool bAscending)
            {
                m_ixCol = ixCol;
                m_iFlip = bAscending ? 1 : -1;
            }

            #region IComparer<TaskInfo> Members


            public int Compare(WorkOrderItemInfo o1, WorkOrderItemInfo o2)
            {
                int result = 0;

                switch (this.m_ixCol)
                {
                    // Column 0 is the starting sort column and sorts by company through the
                    // default case below.
                    case 0:
                    case COMP:
                    case DIVI:
                    case LOCN:
                    case STNM:
                    case RELY:
                        // A task with no device, test plan or last run compares equal to every
                        // other task on that column. Such tasks keep no defined place relative to
                        // the rest.
                        if (o1.DeviceInfo == null || o2.DeviceInfo == null)
                            return 0;
                        break;
                    case PLAN:
                        if (o1.TestPlanInfo == null || o2.TestPlanInfo == null)
                            return 0;
                        break;
                    case LRUN:
                        if (!(o1.LastRun.HasValue && o2.LastRun.HasValue))
                            return 0;
                        break;
                }

                // These are built from DeviceInfo after the checks above, so for device columns
                // both DeviceInfo values are non-null here.
                PSLib.IO.DeviceInfoAdapter oDeviceInfo1 = new PSLib.IO.DeviceInfoAdapter(o1.DeviceInfo);
                PSLib.IO.DeviceInfoAdapter oDeviceInfo2 = new PSLib.IO.DeviceInfoAdapter(o2.DeviceInfo);

                // Example: the clickable columns 6, 7 and 8 compare the relay Name, the test plan
                // Name and LastRun in turn. Column 0 and any other unlisted column reach the
                // default case and compare by Company.
                switch (this.m_ixCol)
                {
                    case COMP:
                    default:
                        result = string.Compare(oDeviceInfo1.Company, oDeviceInfo2.Company, true);
                        break;
                    case DIVI:
                        result = string.Compare(oDeviceInfo1.Division, oDeviceInfo2.Division, true);
                        break;
                    case LOCN:
                        result = string.Compare(oDeviceInfo1.Location, oDeviceInfo2.Location, true);
                        break;
                    case STNM:
                        result = string.Compare(oDeviceInfo1.Station, oDeviceInfo2.Station, true);
                        break;
                    case RELY:
                        result = string.Compare(oDeviceInfo1.Name, oDeviceInfo2.Name, true);
                        break;
                    case PLAN:
                        result = string.Compare(o1.TestPlanInfo.Name, o2.TestPlanInfo.Name, true);
                        break;
                    case LRUN:
                        result = DateTime.Compare(o1.LastRun.HasValue ? o1.LastRun.Value : DateTime.MinValue,
                            o2.LastRun.HasValue ? o2.LastRun.Value : DateTime.MinValue);
                        break;
                    case ADMS:
                        // Like the order grid, status sorts by localized text.
                        result = string.Compare(PS.Localizer.EnumString(typeof(EWorkOrderItemStatus), o1.WorkOrderItemStatus),
                            PS.Localizer.EnumString(typeof(EWorkOrderItemStatus), o2.WorkOrderItemStatus), true);
                        break;
                }

                // Uses the same flip as WorkOrderInfoComparer. Pairs that returned 0 early above
                // skip it, and they stay equal in either direction.
                return result * this.m_iFlip;
            }

            #endregion
        }

        #endregion

    }
}
