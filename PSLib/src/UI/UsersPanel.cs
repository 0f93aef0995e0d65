/*
 * Manages web-service user accounts and their per-database permissions. The top half lists all
 * users returned by the server in a grid with add, modify and delete buttons. The bottom half
 * pairs a database tree with a grid showing the selected database's users, their privilege check
 * boxes and their upload level. BasicResyncToServer loads the users and rebuilds the tree, and
 * HandleFolderSelectionChange fetches the permissions for the chosen database and redraws the
 * lower grid. Both grids are drawn from m_cUserInfos and m_cPermInfos, where list index i sits at
 * the grid's first data row plus i, so every edit must change the list and the grid together.
 * Buttons and bound cells report back through CellChanged, which calls WebServicesHelper and, on
 * success, updates the lists and rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Media;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6.Reporting.Services;

using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.OuterTabPanels;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.IO;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.PSLib.Util;
using Obsaro.Util;
using EUploadLevel = Protection.Web.Interface.Enums.PbEUploadLevel;

namespace Obsaro.PSLib.UI {
    /// <summary>
    /// This instance is passed as the listener to DbTreeControl in InitializePWebTree and to every
    /// cell binding, so tree events and cell actions both come back here.
    /// </summary>
    public class UsersPanel : PWebLeafPanelBase, ICellChangeListener, IPWebTreeListener {
        /// <summary>
        /// These strings go into the button bindings and come back as sDataMember in CellChanged,
        /// so each pair must match.
        /// </summary>
        private const string ADD_USR = "AddUsr";
        private const string UPD_USR = "UpdUsr";
        private const string DEL_USR = "DelUsr";
        /// <summary>
        /// ADD_USR and ADD_PRV belong to header buttons in column ADD of their grids, while the
        /// other three keys belong to per-row buttons.
        /// </summary>
        private const string ADD_PRV = "AddPriv";
        private const string DEL_PRV = "DelPriv";

        /// <summary>
        /// Row indexes shared by both grids: 1 is the banner, 2 and 3 are header rows.
        /// </summary>
        private const int BNR = 1;
        /// <summary>
        /// InitializeLiterals also uses HD2 once as a column index, where its value 2 equals PNAM.
        /// </summary>
        private const int HD2 = 2;
        private const int HD3 = 3;
        /// <summary>
        /// The user grid has two header rows and the permission grid has three, so data starts at
        /// row 3 and row 4.
        /// </summary>
        private const int s_ixRow1stUser = 3;
        private const int s_ixRow1stPriv = 4;

        // Columns for User Grid
        private const int ADD = 1;
        /// <summary>
        /// Column 1 holds the add button in header row 2, and columns 6 and 8 hold the per-row
        /// modify and delete buttons. These indexes must agree with the designer's width and style
        /// entries, and UserInfoComparer also uses them as sort keys.
        /// </summary>
        private const int LNAM = 2;
        private const int FNAM = 3;
        private const int MI = 4;
        private const int UTY = 5;
        private const int UMOD = 6;
        private const int USRN = 7;
        private const int UDEL = 8;

        // Columns for Permissions grid
        private const int PNAM = 2;
        /// <summary>
        /// PNAM to PUTY are text cells and sort keys, ADMN to UPLD are bound privilege cells, and
        /// PDEL holds the per-row delete button. Column 1 is shared with ADD for the header add
        /// button.
        /// </summary>
        private const int PLOG = 3;
        private const int PUTY = 4;
        private const int ADMN = 5;
        private const int INHR = 6;
        private const int NOTF = 7;
        private const int DWNL = 8;
        private const int UPLD = 9;
        private const int PDEL = 10;

        /// <summary>
        /// This container owns the tool tip and both layout managers, and it is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
        private Syncfusion.Windows.Forms.Tools.BorderLayout borderLayout1;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel panel2;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayoutTop;
        private Obsaro.UI.Grid.BoundGrid gridUser;
        private Obsaro.UI.Grid.BoundGrid gridPerm;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainer1;
        private System.Windows.Forms.Panel pnlTree;

        /// <summary>
        /// Backs the gridUser rows from s_ixRow1stUser on. CellChanged turns a row into an index by
        /// subtracting s_ixRow1stUser, so the list order must match the row order.
        /// </summary>
        private List<UserInfo> m_cUserInfos = new List<UserInfo>();
        /// <summary>
        /// Backs the gridPerm rows from s_ixRow1stPriv on, and holds entries for m_oSelectedDB
        /// only.
        /// </summary>
        private List<UserInDatabaseInfo> m_cPermInfos = new List<UserInDatabaseInfo>();
        /// <summary>
        /// Created on the first connected resync and reused after that. m_oTreeControl.Clear
        /// empties it when the connection or permission is lost.
        /// </summary>
        private DbTreeControl m_oTreeControl = null;
        /// <summary>
        /// Set only in HandleFolderSelectionChange. While it is null,
        /// ValidateUserPermissionForAction blocks every CellChanged action.
        /// </summary>
        private DatabaseInfo m_oSelectedDB;
        /// <summary>
        /// A value of -1 means no header has been clicked yet. Any other value is the header column
        /// SortUsers passes to the comparer. m_ixColPermsSort works the same way for the lower
        /// grid.
        /// </summary>
        private int m_ixColUsersSort = -1;
        private int m_ixColPermsSort = -1;
        private bool m_bUsersAscending = true;
        private bool m_bPermsAscending = true;
        private LinkLabel lnkRefresh;
        private Label lblNotAdmin;

        /// <summary>
        /// Order matters here: InitializeComponent creates the controls, InitializeGrid sets the
        /// header rows and add buttons, and InitializeLiterals then writes localized text into
        /// those header cells.
        /// </summary>
        public UsersPanel(OuterTabPanelBase oOuterPanel) : base(oOuterPanel, false) {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            Dock = DockStyle.Fill;
            lnkRefresh.Click += new EventHandler(this.lnkRefresh_Click);
            gridUser.CellClick += new GridCellClickEventHandler(gridUsers_CellClick);
            gridPerm.CellClick += new GridCellClickEventHandler(gridPerms_CellClick);
            splitContainer1.SplitterMoved += new Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventHandler(OnSplitContainerSplitterMoved);
        }

        public override string HelpContext {
            get {
                return "473";
            }
        }

        /// <summary>
        /// The designer container is disposed first, which also disposes the tool tip and the
        /// layout managers built with it. The base class is disposed after that.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// splitContainer1 fills the panel. Panel1 holds the refresh bar and the user grid, and
        /// Panel2 holds the tree host, the permission grid and the not-admin label.
        /// InitializeLiterals overwrites every $-prefixed text set here.
        /// </summary>
        private void InitializeComponent() {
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.splitContainer1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gridUser = new Obsaro.UI.Grid.BoundGrid();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lnkRefresh = new System.Windows.Forms.LinkLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.gridPerm = new Obsaro.UI.Grid.BoundGrid();
            this.lblNotAdmin = new System.Windows.Forms.Label();
            this.flowLayoutTop = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridUser)).BeginInit();
            this.pnlTop.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutTop)).BeginInit();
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
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this.splitContainer1.Panel1;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.VGap = 0;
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
            this.splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo((Syncfusion.Drawing.GradientStyle)4, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            this.splitContainer1.Panel1.Controls.Add(this.panel1);
            this.splitContainer1.Panel1.Controls.Add(this.pnlTop);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo((Syncfusion.Drawing.GradientStyle)4, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            this.splitContainer1.Panel2.Controls.Add(this.panel2);
            this.splitContainer1.Size = new System.Drawing.Size(1208, 715);
            this.splitContainer1.SplitterDistance = 325;
            this.splitContainer1.Style = (Syncfusion.Windows.Forms.Tools.Enums.Style)5;
            this.splitContainer1.TabIndex = 29;
            this.splitContainer1.Text = "splitContainerAdv1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gridUser);
            this.panel1.Location = new System.Drawing.Point(0, 30);
            this.borderLayout1.SetMinimumSize(this.panel1, new System.Drawing.Size(1208, 284));
            this.panel1.Name = "panel1";
            this.borderLayout1.SetPosition(this.panel1, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.panel1, new System.Drawing.Size(200, 100));
            this.panel1.Size = new System.Drawing.Size(1208, 295);
            this.panel1.TabIndex = 3;
            // 
            // gridUser
            // 
            this.gridUser.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridUser.ClickedOnDisabledCellBehavior = (Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)2;
            this.gridUser.ColCount = 8;
            this.gridUser.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 138),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 135),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 46),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 25),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 224),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 21)});
            this.gridUser.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 7)});
            this.gridUser.DefaultColWidth = 100;
            this.gridUser.DefaultRowHeight = 23;
            this.gridUser.ForceGridToExactSize = false;
            this.gridUser.ForceVerticalFitToParent = false;
            this.gridUser.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridUser.HighlightFrozenLine = false;
            this.gridUser.HMargin = 10;
            this.gridUser.HorizontalThumbTrack = true;
            this.gridUser.HScrollBehavior = (Syncfusion.Windows.Forms.Grid.GridScrollbarMode)0;
            this.gridUser.HScrollPixel = true;
            this.gridUser.Location = new System.Drawing.Point(238, 10);
            this.gridUser.MaxRows = -1;
            this.gridUser.Name = "gridUser";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
            gridRangeStyle3.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle5.StyleInfo.Text = "$All Users";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 8, 2, 8);
            gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle7.StyleInfo.Text = "$Last Name";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle8.StyleInfo.Text = "$First";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle9.StyleInfo.Text = "$MI";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle10.StyleInfo.Text = "$User Type";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
            gridRangeStyle12.StyleInfo.Text = "$Login Username";
            this.gridUser.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            this.gridUser.ResizeColsBehavior = (Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)118;
            this.gridUser.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridUser.RowCount = 2;
            this.gridUser.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
                new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridUser.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridUser.Size = new System.Drawing.Size(732, 158);
            this.gridUser.SizingParent = this;
            this.gridUser.SmartSizeBox = false;
            this.gridUser.TabIndex = 4;
            this.gridUser.ThemesEnabled = true;
            this.gridUser.UseNewLayoutApproach = false;
            this.gridUser.UseRightToLeftCompatibleTextBox = true;
            this.gridUser.VerticalThumbTrack = true;
            this.gridUser.VMargin = 10;
            this.gridUser.VScrollBehavior = (Syncfusion.Windows.Forms.Grid.GridScrollbarMode)0;
            this.gridUser.VScrollPixel = true;
            this.gridUser.WatermarkString = null;
            this.gridUser.WrapByColumns = false;
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lnkRefresh);
            this.pnlTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTop.ForeColor = System.Drawing.Color.Blue;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.borderLayout1.SetMinimumSize(this.pnlTop, new System.Drawing.Size(1208, 30));
            this.pnlTop.Name = "pnlTop";
            this.borderLayout1.SetPosition(this.pnlTop, Syncfusion.Windows.Forms.Tools.BorderPosition.North);
            this.borderLayout1.SetPreferredSize(this.pnlTop, new System.Drawing.Size(934, 30));
            this.pnlTop.Size = new System.Drawing.Size(1208, 30);
            this.pnlTop.TabIndex = 2;
            // 
            // lnkRefresh
            // 
            this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkRefresh.AutoSize = true;
            this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkRefresh.Location = new System.Drawing.Point(1058, 6);
            this.lnkRefresh.Name = "lnkRefresh";
            this.lnkRefresh.Size = new System.Drawing.Size(71, 19);
            this.lnkRefresh.TabIndex = 17;
            this.lnkRefresh.TabStop = true;
            this.lnkRefresh.Text = "$Refresh";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnlTree);
            this.panel2.Controls.Add(this.gridPerm);
            this.panel2.Controls.Add(this.lblNotAdmin);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1208, 383);
            this.panel2.TabIndex = 3;
            // 
            // pnlTree
            // 
            this.pnlTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTree.Font = new System.Drawing.Font("Tahoma", 7.841584F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlTree.Location = new System.Drawing.Point(89, 15);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(265, 350);
            this.pnlTree.TabIndex = 6;
            // 
            // gridPerm
            // 
            this.gridPerm.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridPerm.ClickedOnDisabledCellBehavior = (Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)2;
            this.gridPerm.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
                new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 21),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 134),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 135),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 50),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 50),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 50),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 57),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 111),
                new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 21)});
            this.gridPerm.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1),
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 9),
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 9),
                Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 4)});
            this.gridPerm.DefaultColWidth = 100;
            this.gridPerm.DefaultRowHeight = 23;
            this.gridPerm.ForceGridToExactSize = false;
            this.gridPerm.ForceVerticalFitToParent = false;
            this.gridPerm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridPerm.HighlightFrozenLine = false;
            this.gridPerm.HMargin = 10;
            this.gridPerm.HorizontalThumbTrack = true;
            this.gridPerm.HScrollBehavior = (Syncfusion.Windows.Forms.Grid.GridScrollbarMode)0;
            this.gridPerm.HScrollPixel = true;
            this.gridPerm.Location = new System.Drawing.Point(371, 15);
            this.gridPerm.MaxRows = -1;
            this.gridPerm.Name = "gridPerm";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
            gridRangeStyle14.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle16.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle16.StyleInfo.Text = "$Users Permissions for Database";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 10, 2, 10);
            gridRangeStyle17.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1);
            gridRangeStyle18.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle19.StyleInfo.Text = "$User";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle20.StyleInfo.BaseStyle = "";
            gridRangeStyle20.StyleInfo.Text = "";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle21.StyleInfo.Text = "$Privileges";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle22.StyleInfo.BaseStyle = "";
            gridRangeStyle22.StyleInfo.Text = "";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 9);
            gridRangeStyle23.StyleInfo.BaseStyle = "";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle24.StyleInfo.Text = "$Name";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle25.StyleInfo.Text = "$login";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader3Sortable";
            gridRangeStyle26.StyleInfo.Text = "$User Type";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle27.StyleInfo.Text = "$Admin";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle28.StyleInfo.Text = "Inherit";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle29.StyleInfo.Text = "$Notifica- tions";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle30.StyleInfo.Text = "$Download";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle31.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle31.StyleInfo.Text = "$Upload";
            this.gridPerm.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
                gridRangeStyle27,
                gridRangeStyle28,
                gridRangeStyle29,
                gridRangeStyle30,
                gridRangeStyle31});
            this.gridPerm.ResizeColsBehavior = (Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)118;
            this.gridPerm.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridPerm.RowCount = 3;
            this.gridPerm.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
                new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridPerm.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.gridPerm.Size = new System.Drawing.Size(748, 158);
            this.gridPerm.SizingParent = this;
            this.gridPerm.SmartSizeBox = false;
            this.gridPerm.TabIndex = 5;
            this.gridPerm.ThemesEnabled = true;
            this.gridPerm.UseNewLayoutApproach = false;
            this.gridPerm.UseRightToLeftCompatibleTextBox = true;
            this.gridPerm.VerticalThumbTrack = true;
            this.gridPerm.VMargin = 10;
            this.gridPerm.VScrollBehavior = (Syncfusion.Windows.Forms.Grid.GridScrollbarMode)0;
            this.gridPerm.VScrollPixel = true;
            this.gridPerm.WatermarkString = null;
            this.gridPerm.WrapByColumns = false;
            // 
            // lblNotAdmin
            // 
            this.lblNotAdmin.BackColor = System.Drawing.Color.AliceBlue;
            this.lblNotAdmin.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotAdmin.ForeColor = System.Drawing.Color.Blue;
            this.lblNotAdmin.Location = new System.Drawing.Point(412, 173);
            this.lblNotAdmin.Name = "lblNotAdmin";
            this.lblNotAdmin.Size = new System.Drawing.Size(666, 22);
            this.lblNotAdmin.TabIndex = 11;
            this.lblNotAdmin.Text = "$You do not have administrator privileges for this database";
            this.lblNotAdmin.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // flowLayoutTop
            // 
            this.flowLayoutTop.ContainerControl = this.panel1;
            this.flowLayoutTop.TopMargin = 10;
            // 
            // UsersPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.DarkBlue;
            this.Name = "UsersPanel";
            this.Size = new System.Drawing.Size(1208, 715);
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridUser)).EndInit();
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayoutTop)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// BasicResyncToServer calls this with NormalSelection to reload the node that is already
        /// selected. A non-null oDbInfo that is not a DatabaseInfo makes the cast throw, while null
        /// is kept and leaves m_oSelectedDB null.
        /// </summary>
        public void HandleFolderSelectionChange(object oDbInfo, EDbTreeControlAction eAction) {
            // Only these actions, including the enum's default value, reload permissions. Any
            // other tree action is ignored.
            if ((EDbTreeControlAction.MenuAdd == eAction) || (default(EDbTreeControlAction) == eAction) || (EDbTreeControlAction.MenuDelete == eAction)) {
                // The database must be stored before GetPermissions runs, because GetPermissions
                // reads it to choose the database to query.
                m_oSelectedDB = (DatabaseInfo)oDbInfo;
                Cursor = Cursors.WaitCursor;
                GetPermissions();
                // Redraws the lower grid from the list GetPermissions just filled, then lays the
                // panel out again.
                UpdatePermissionsGrid();
                Cursor = Cursors.Default;
                gridUser.Focus();
            }
        }

        #region Methods

        /// <summary>
        /// The grid backgrounds and banners are set up here rather than in the constructor. Layout
        /// runs once at the end, after the label has been placed and hidden.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            gridUser.Left = 5;
            gridUser.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            gridPerm.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            ExpandTableBanners(gridUser, gridPerm);
            UpdateConnectionStatusCues();
            lblNotAdmin.Top = 150;
            // The message stays behind the grid and hidden until ResyncPermissionsGrid decides to
            // show it.
            lblNotAdmin.SendToBack();
            lblNotAdmin.Visible = false;
            DoLayout();
        }

        /// <summary>
        /// This catches resizes of the panel itself. Splitter moves are handled in
        /// OnSplitContainerSplitterMoved.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e) {
            base.OnLayout(e);
            // Layout is skipped until the panel has a parent.
            if (Parent != null)
                DoLayout();
        }

        /// <summary>
        /// Moving the splitter changes the heights of panel1 and panel2, so both grids must be
        /// refitted.
        /// </summary>
        private void OnSplitContainerSplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e) {
            DoLayout();
        }

        /// <summary>
        /// Header clicks on row 2 re-sort the user list. Column UMOD has a non-sortable header, and
        /// the button columns are not matched.
        /// </summary>
        void gridUsers_CellClick(object oSender, GridCellClickEventArgs e) {
            if (2 == e.RowIndex) {
                // && binds tighter than ||, so this matches columns 2 to 5 or column 7. For
                // example, column 6 fails both tests.
                if ((e.ColIndex >= LNAM) && (e.ColIndex <= UTY) || (USRN == e.ColIndex)) {
                    // Fewer than two users give nothing to sort, so the click only beeps.
                    if ((null == m_cUserInfos) || (m_cUserInfos.Count < 2)) {
                        SystemSounds.Beep.Play();
                        return;
                    }

                    // The arrow on the previously sorted header is cleared before m_ixColUsersSort
                    // changes. After that the Tag on the new column carries the direction.
                    gridUser[e.RowIndex, m_ixColUsersSort].Tag = null;
                    // Clicking the current sort column flips the direction. A new column always
                    // starts ascending.
                    if (e.ColIndex == m_ixColUsersSort) {
                        m_bUsersAscending = !m_bUsersAscending;
                    } else {
                        m_bUsersAscending = true;
                        m_ixColUsersSort = e.ColIndex;
                    }
                    gridUser[e.RowIndex, m_ixColUsersSort].Tag = m_bUsersAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                    // The list is sorted first and the grid is then rebuilt from it, because
                    // ResyncUsersGrid fills rows in list order.
                    SortUsers();
                    ResyncSingleGridToModel(gridUser, true);
                }
            }
        }

        /// <summary>
        /// Only the three text columns on row 3 sort. The privilege columns have non-sortable
        /// headers.
        /// </summary>
        void gridPerms_CellClick(object oSender, GridCellClickEventArgs e) {
            if (3 == e.RowIndex) {
                if ((PNAM == e.ColIndex) || (PLOG == e.ColIndex) || (PUTY == e.ColIndex)) {
                    if ((null == m_cUserInfos) || (m_cUserInfos.Count < 2)) {
                        SystemSounds.Beep.Play();
                        return;
                    }

                    // The same toggle as the user grid, but on header row 3, which is the third
                    // header row of this grid.
                    gridPerm[e.RowIndex, m_ixColPermsSort].Tag = null;
                    if (e.ColIndex == m_ixColPermsSort) {
                        m_bPermsAscending = !m_bPermsAscending;
                    } else {
                        m_bPermsAscending = true;
                        m_ixColPermsSort = e.ColIndex;
                    }
                    gridPerm[e.RowIndex, m_ixColPermsSort].Tag = m_bPermsAscending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                    SortPermissions();
                    ResyncSingleGridToModel(gridPerm, true);
                }
            }
        }

        /// <summary>
        /// Any grid other than gridUser is treated as the permissions grid.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths) {
            if (gridUser == oGrid) {
                ResyncUsersGrid(oGrid);
            } else {
                ResyncPermissionsGrid(oGrid);
            }
        }

        /// <summary>
        /// Rebuilds every user row from m_cUserInfos in list order, then sets the header count, the
        /// column styles and the selection again.
        /// </summary>
        private void ResyncUsersGrid(BoundGrid oGrid) {
            // The grid is cut back to the banner and header rows before the connection check, so a
            // disconnected panel shows no stale users.
            oGrid.RowCount = 2;
            if (false == WebServicesHelper.IsConnected)
                return;

            // Rows 1 and 2 are the banner and the headers, so user i sits in row i + 3. Example: 5
            // users give RowCount 7, with users in rows 3 to 7.
            oGrid.RowCount += m_cUserInfos.Count;
            int ixRow = s_ixRow1stUser;
            foreach (UserInfo oInfo in m_cUserInfos) {
                FillUserGridRow(oGrid, ixRow, oInfo);
                ++ixRow;
            }

            // The read-only back colour matches the static text cells below, since users are
            // edited only through the dialog.
            oGrid.BackColor = Obsaro.Preferences.StylePreferences.GridReadonlyCellBackColor;
            oGrid.Rows.HeaderCount = 2;
            // Columns 2 to 7 are read-only static text. Users change only through the dialog.
            for (int ix = 2; ix <= 7; ix++) {
                oGrid.ColStyles[ix].ReadOnly = true;
                oGrid.ColStyles[ix].CellType = "Static";
            }
            // The selection is clamped to the first user row, so a header row is never left
            // selected.
            gridUser.SelectRow((gridUser.SelectedRow < s_ixRow1stUser) ? s_ixRow1stUser : gridUser.SelectedRow);
        }

        /// <summary>
        /// Rebuilds gridPerm from m_cPermInfos. Rows appear only when the current session is admin
        /// on m_oSelectedDB.
        /// </summary>
        private void ResyncPermissionsGrid(BoundGrid oGrid) {
            // The banner shows the selected database's name, or the title with an empty name when
            // nothing is selected.
            gridPerm.SetCellValue(BNR, PNAM, LocalizedStrings.SR.PWebUserInfo_PermTitle((null != m_oSelectedDB) ? m_oSelectedDB.Name : string.Empty));
            // Three header rows: banner, group headers and column headers.
            gridPerm.RowCount = s_ixRow1stPriv - 1;

            bool bNotAdmin = ((null == m_oSelectedDB) || (false == m_oSelectedDB.Permissions.UserIsAdmin));
            // The message appears only when a database is picked. With no selection the grid is
            // simply empty.
            lblNotAdmin.Visible = bNotAdmin && (null != m_oSelectedDB);
            if (bNotAdmin)
                return;

            int cnt = m_cPermInfos.Count;
            int ixRow = s_ixRow1stPriv;
            // This adds one row per user plus one extra closing row, which is shrunk to 1 pixel
            // below. Example: 4 users give RowCount 3 + 5 = 8, with data in rows 4 to 7 and row 8
            // as the thin last row.
            gridPerm.RowCount += (cnt + 1);
            foreach (UserInDatabaseInfo oInfo in m_cPermInfos) {
                FillPrivilegesGridRow(oGrid, ixRow++, oInfo);
            }
            // Row numbers are 1-based, so index RowCount is the closing row added above. For
            // example, with RowCount 8, row 8 gets a height of 1.
            gridPerm.RowHeights[gridPerm.RowCount] = 1;
        }

        /// <summary>
        /// This is the single callback for every button and bound cell in both grids. sDataMember
        /// is either one of the button keys or the name of a bound PermissionInfo property, and
        /// ixRow is the grid row that was acted on.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid,
                                          int ixRow,
                                          int ixCol,
                                          object oDataSource,
                                          string sDataMember,
                                          object oTag,
                                          object oNewValue,
                                          object oOldValue) {
            int ixUser = 0;

            // With a dead session the panel reloads from the server, and the click or edit that
            // triggered this call is dropped.
            if (false == WebServicesHelper.IsSessionAlive) {
                ResyncToServer();
                return;
            }

            // Every action here, including adding, editing or deleting a user, needs a database
            // picked in the tree.
            if (false == ValidateUserPermissionForAction())
                return;

            switch (sDataMember) {
                case ADD_USR:
                    AddUser();
                    break;

                case UPD_USR:
                    // A button in row 5 edits m_cUserInfos[2].
                    ixUser = ixRow - s_ixRow1stUser;
                    UpdateUser(ixUser);
                    break;

                case DEL_USR:
                    ixUser = ixRow - s_ixRow1stUser;
                    // The index comes from the clicked row, so this needs the list and the grid
                    // rows to be in step.
                    UserInfo oInfoToDel = m_cUserInfos[ixUser];
                    // Deleting one's own account is refused outright.
                    if (oInfoToDel.UserId == WebServicesHelper.CurrentUserId) {
                        MessageBox.Show(TopLevelControl,
                                        LocalizedStrings.SR.PWebUserInfo_NoDelSelf,
                                        CysaRo.LocalizedStrings.SR.Warning,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);

                    } else if (DialogResult.Yes == MessageBox.Show(TopLevelControl,
                                    LocalizedStrings.SR.PWebUserInfo_ConfDel(oInfoToDel.EmailAddress),
                                    CysaRo.LocalizedStrings.SR.Confirm,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question)) {
                        // The server deletion must succeed before anything local changes. On
                        // failure only an error is shown.
                        if (WebServicesHelper.DeleteUser(oInfoToDel.UserId)) {
                            // RemoveRange takes a first and a last row, so passing ixRow twice
                            // removes exactly that one row. The grid row goes before the list
                            // entry, which keeps row ixRow + 3 and m_cUserInfos[ixRow - 3]
                            // pointing at the same user.
                            gridUser.Rows.RemoveRange(ixRow, ixRow);
                            m_cUserInfos.Remove(oInfoToDel);
                            // The deleted user's entries are also dropped from the current
                            // database list, and the lower grid is redrawn without them.
                            m_cPermInfos.RemoveAll(p => p.UserInfo.UserId == oInfoToDel.UserId);
                            UpdatePermissionsGrid();
                        } else {
                            MessageBox.Show(TopLevelControl,
                                            LocalizedStrings.SR.PWebUserInfo_DelFail,
                                            CysaRo.LocalizedStrings.SR.Error,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        }
                    }
                    break;

                case ADD_PRV:
                    // Adding needs admin rights on the picked database. Without them the click
                    // only plays a sound.
                    if ((null == m_oSelectedDB) || (false == m_oSelectedDB.Permissions.UserIsAdmin)) {
                        SystemSounds.Asterisk.Play();
                    } else if (gridUser.SelectedRow < s_ixRow1stUser) {
                        MessageBox.Show(TopLevelControl,
                                        LocalizedStrings.SR.PWebUser_NoUser,
                                        LocalizedStrings.SR.PWebUser_NoUser,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information);
                    } else {
                        // For example, selected row 4 gives list index 1.
                        int ixInfoToAdd = gridUser.SelectedRow - s_ixRow1stUser;
                        UserInfo oInfoToAdd = m_cUserInfos[ixInfoToAdd];
                        // Membership is checked against a fresh server query, not m_cPermInfos. A
                        // failed query counts as "not a member", so the add request still goes
                        // out.
                        if (IsUserInSelectedDatabase(oInfoToAdd.UserId)) {
                            MessageBox.Show(TopLevelControl,
                                            LocalizedStrings.SR.PWebUser_Exists,
                                            CysaRo.LocalizedStrings.SR.Information,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Error);
                        } else {
                            AddUserToDbResponse oAppendResponse = WebServicesHelper.AddUserToDatabase(oInfoToAdd, m_oSelectedDB.Id);
                            if ((null != oAppendResponse) && (true == oAppendResponse.Success)) {
                                // The id from the response overwrites the local UserId before the
                                // entry is stored.
                                oInfoToAdd.UserId = oAppendResponse.AddUserId;
                                UserInDatabaseInfo oNewAppend = new UserInDatabaseInfo();
                                oNewAppend.UserInfo = oInfoToAdd;
                                oNewAppend.Permissions = oAppendResponse.Permissions;
                                m_cPermInfos.Add(oNewAppend);
                                // Inserting at index RowCount pushes the 1-pixel closing row down
                                // by one, so the new row lands just above it. Example: RowCount 8
                                // becomes 9, the new user is filled into row 8 and the thin row
                                // moves to 9.
                                gridPerm.Rows.InsertRange(gridPerm.RowCount, 1);
                                FillPrivilegesGridRow(gridPerm, gridPerm.RowCount - 1, oNewAppend);
                                gridPerm.Refresh();
                                DoLayout();
                            } else {
                                MessageBox.Show(TopLevelControl,
                                                LocalizedStrings.SR.PWebUserInfo_CreFail,
                                                CysaRo.LocalizedStrings.SR.Error,
                                                MessageBoxButtons.OK,
                                                MessageBoxIcon.Error);
                            }
                        }
                    }
                    break;

                case DEL_PRV:
                    // For example, a delete button in row 6 maps to m_cPermInfos[2].
                    UserInDatabaseInfo oInfo = m_cPermInfos[ixRow - s_ixRow1stPriv];
                    // Short-circuit: the confirmation appears only when removing oneself from the
                    // database.
                    if ((oInfo.UserInfo.UserId != WebServicesHelper.CurrentUserId) ||
                        (DialogResult.Yes == MessageBox.Show(TopLevelControl,
                                                             LocalizedStrings.SR.PWebUserInfo_DropAdminSelf,
                                                             CysaRo.LocalizedStrings.SR.Warning,
                                                             MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Warning))) {
                        // Only a non-null reply with Success set counts as success.
                        var oDelResponse = WebServicesHelper.DeleteUserFromDatabase(oInfo.UserInfo.UserId,
                                                                             m_oSelectedDB.Id);
                        // A failed or null reply leaves the list and grid unchanged and shows no
                        // message.
                        if ((null != oDelResponse) && (true == oDelResponse.Success)) {
                            m_cPermInfos.Remove(oInfo);
                            UpdatePermissionsGrid();
                        }
                    }
                    break;

                case "UserCanExtract":
                case "UserCanNotify":
                case "UserInheritInChild":
                case "UserIsAdmin":
                case "UserUploadLevel":
                    // oTag is the row's UserInDatabaseInfo, which FillPrivilegesGridRow passes as
                    // the tag of each privilege binding.
                    UserInDatabaseInfo oInfo2 = (UserInDatabaseInfo)oTag;
                    // Only unchecking one's own admin box needs confirmation. If the answer is No,
                    // RefreshBinding puts the old value back in the cell and nothing is sent.
                    bool bDropSelfAdmin = (oInfo2.UserInfo.UserId == WebServicesHelper.CurrentUserId) && ("UserIsAdmin" == sDataMember) && (false == (bool)oNewValue);
                    if (bDropSelfAdmin && (DialogResult.Yes != MessageBox.Show(TopLevelControl,
                                                                                LocalizedStrings.SR.PWebUserInfo_DropAdminSelf,
                                                                                CysaRo.LocalizedStrings.SR.Warning,
                                                                                MessageBoxButtons.YesNo,
                                                                                MessageBoxIcon.Warning))) {
                        oSrcGrid.RefreshBinding(ixRow, ixCol, oOldValue);
                    } else if (WebServicesHelper.UpdatePermissions(oInfo2.UserInfo.UserId,
                                                                   m_oSelectedDB.Id,
                                                                   oInfo2.Permissions)) {
                        // Only a change the server accepted is mirrored into m_oSelectedDB, and
                        // only when the edited row is the current user.
                        TestFixupDbData(sDataMember, oInfo2, oNewValue);
                        // TestFixupDbData has already cleared UserIsAdmin on the selected
                        // database, so the resync hides every permission row and shows
                        // lblNotAdmin. Running the resync before the fixup would redraw the rows
                        // as though the user were still an admin.
                        if (bDropSelfAdmin)
                            UpdatePermissionsGrid();
                    } else {
                        // A rejected update puts the old value back in the cell, so the grid does
                        // not show a change the server refused.
                        oSrcGrid.RefreshBinding(ixRow, ixCol, oOldValue);
                    }
                    break;
                // Other members end up here, for example "EmailAddress" from the login text
                // binding, and are ignored.
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns null, with a null password, when the dialog is cancelled or its data is invalid.
        /// </summary>
        private UserInfo ShowUserDlg(UserInfo data, out string password) {
            // The using block disposes the dialog on every path. Its data is read before disposal.
            using (UserInfoDialog dlg = new UserInfoDialog(data)) {
                if (DialogResult.OK == dlg.ShowDialog(TopLevelControl)) {
                    if (dlg.IsDataValid) {
                        password = dlg.Password;
                        return dlg.UserInfo;
                    }
                }
            }
            // The out parameter must be assigned on every path, so the cancel and invalid paths
            // set it to null.
            password = null;
            return null;
        }

        /// <summary>
        /// ixUser is a list index, not a grid row. The caller subtracts s_ixRow1stUser first.
        /// </summary>
        private void UpdateUser(int ixUser) {
            UserInfo oOldInfo = m_cUserInfos[ixUser];
            // The dialog keeps reopening until the server accepts the change or the dialog returns
            // null, which happens on cancel or invalid data.
            while (true) {
                string sPassword;
                UserInfo oNewInfo = ShowUserDlg(oOldInfo, out sPassword);
                if (null == oNewInfo)
                    break;

                int ixRow = ixUser + s_ixRow1stUser;
                // The password entered in the dialog is sent together with the edited user.
                UpdateUserResponse oResponse = WebServicesHelper.UpdateUser(oNewInfo, sPassword);
                if ((null != oResponse) && (true == oResponse.Success)) {
                    // ixRow - s_ixRow1stUser equals ixUser.
                    m_cUserInfos[ixRow - s_ixRow1stUser] = oNewInfo;
                    // Refilling the row also reassigns the row's buttons according to the new user
                    // type.
                    FillUserGridRow(gridUser, ixRow, oNewInfo);
                    break;
                } else if (null != oResponse && oResponse.ErrorNumber == 11002) {
                    MessageBox.Show(TopLevelControl,
                                "A different user already has the same Login Username!",
                                CysaRo.LocalizedStrings.SR.Error,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);

                    // After a duplicate-login reply the dialog reopens with the rejected entries.
                    // Other failures reopen it with the values from before the edit.
                    oOldInfo = oNewInfo;
                } else {
                    MessageBox.Show(TopLevelControl,
                                    LocalizedStrings.SR.PWebUserInfo_ModFail,
                                    CysaRo.LocalizedStrings.SR.Error,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The loop repeats until a create succeeds or the dialog returns null. Every failure shows
        /// a message and reopens the dialog.
        /// </summary>
        private void AddUser() {
            UserInfo oNewInfo = null;
            while (true) {
                string sPassword;
                // The last entries are passed back in, so after a failed create the dialog reopens
                // filled in. On the first pass it gets null.
                oNewInfo = ShowUserDlg(oNewInfo, out sPassword);
                if (null == oNewInfo)
                    break;

                CreateUserResponse oResponse = WebServicesHelper.CreateUser(oNewInfo, sPassword);
                if ((null != oResponse) && (true == oResponse.Success)) {
                    // The server-assigned id is stored before the entry is added to the list, so
                    // later deletes and edits send the right id.
                    oNewInfo.UserId = oResponse.NewUserId;
                    // A new user is always stored locally as Custom, so its row gets the modify
                    // and delete buttons at once.
                    oNewInfo.UserType = Enum.GetName(typeof(EUserType), EUserType.Custom);
                    m_cUserInfos.Add(oNewInfo);
                    gridUser.BeginUpdate();
                    // The user is appended to both the list and the grid, so list index i stays at
                    // row i + 3 even when a sort is active. Example: with 5 users RowCount goes
                    // from 7 to 8 and row 8 is filled.
                    FillUserGridRow(gridUser, ++gridUser.RowCount, oNewInfo);
                    // Selecting the new row lets ADD_PRV add this user to the picked database
                    // straight away.
                    gridUser.SelectRow(gridUser.RowCount);
                    gridUser.EndUpdate();
                    break;
                } else {
                    if (null != oResponse && oResponse.ErrorNumber == 11002) {
                        MessageBox.Show(TopLevelControl,
                            "Login Username already exists!",
                            CysaRo.LocalizedStrings.SR.Error,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    } else {
                        MessageBox.Show(TopLevelControl,
                            LocalizedStrings.SR.PWebUserInfo_CreFail,
                            CysaRo.LocalizedStrings.SR.Error,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// The tree is built once, on the first connected resync, and rebuilt every time. When
        /// disconnected or without database permission, both lists and the tree are emptied.
        /// </summary>
        protected override void BasicResyncToServer() {
            if (WebServicesHelper.IsConnected && WebServicesHelper.UserHasDbPermission) {
                // GetUsers replaces the user list and sorts it before the grid is redrawn at the
                // end of this method.
                GetUsers();
                if (null == m_oTreeControl)
                    InitializePWebTree();
                // The tree is rebuilt on every connected resync, and the selected node is then
                // read from the rebuilt tree.
                RebuildPWebTree(m_oTreeControl);
                // The permission grid reloads only through a selected node. The user grid is
                // always redrawn below.
                if (null != m_oTreeControl.SelectedNode)
                    HandleFolderSelectionChange(m_oTreeControl.SelectedNode.Tag, EDbTreeControlAction.NormalSelection);
            } else {
                m_cUserInfos.Clear();
                m_cPermInfos.Clear();
                if (m_oTreeControl != null)
                    m_oTreeControl.Clear();
            }
            // The user grid is redrawn in both branches, so a lost connection also empties it.
            ResyncSingleGridToModel(gridUser, true);
            DoLayout();
        }

        /// <summary>
        /// Sets the fixed structure of both grids: hidden row and column 0, frozen header rows,
        /// button column widths and the header add buttons.
        /// </summary>
        private void InitializeGrid() {
            gridUser.BeginUpdate();
            // Row 0 and column 0 stay hidden. The header rows are frozen so they stay put while
            // scrolling.
            gridUser.HideCols[0] = gridUser.HideRows[0] = true;
            // Columns 1, 6 and 8 hold buttons, so they all get the button width.
            gridUser.ColWidths[1] = gridUser.ColWidths[UDEL] = gridUser.ColWidths[UMOD] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            gridUser.RowCount = 2;
            gridUser.Rows.FrozenCount = 2;
            gridUser.RowSelectionMode = EGridRowSelectionMode.Partial;
            gridUser.UseNewLayoutApproach = true;
            // Grid always has a row to add a new user:
            gridUser.SetButtonBinding(2, ADD, this, null, ECustomCellModel.Append, new string[] { ADD_USR });
            gridUser.EndUpdate();

            gridPerm.BeginUpdate();
            gridPerm.HideCols[0] = gridPerm.HideRows[0] = true;
            gridPerm.ColWidths[1] = gridPerm.ColWidths[PDEL] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            gridPerm.RowCount = 3;
            // All three header rows of the permission grid are frozen, matching s_ixRow1stPriv -
            // 1.
            gridPerm.Rows.FrozenCount = 3;
            gridPerm.RowSelectionMode = EGridRowSelectionMode.Partial;
            gridPerm.UseNewLayoutApproach = true;
            // The permission grid's add button sits in its last header row, row 3, in column ADD.
            gridPerm.SetButtonBinding(3, ADD, this, null, ECustomCellModel.Append, new string[] { ADD_PRV });
            gridPerm.EndUpdate();
        }

        /// <summary>
        /// Replaces every $-prefixed designer text with a localized string. It must run after
        /// InitializeGrid, which creates the header rows.
        /// </summary>
        private void InitializeLiterals() {
            lblNotAdmin.Text = LocalizedStrings.SR.PWebUserInfo_NotAdmin;
            lnkRefresh.Text = CysaRo.LocalizedStrings.SR.BrowserRefresh;
            // Grid Literals:
            gridUser[BNR, LNAM].Text = LocalizedStrings.SR.PWebUserInfo_AllUsers;
            gridUser[HD2, LNAM].Text = LocalizedStrings.SR.PWebUserInfo_Lnam;
            gridUser[HD2, FNAM].Text = LocalizedStrings.SR.PWebUserInfo_Fnam;
            gridUser[HD2, MI].Text = LocalizedStrings.SR.PWebUserInfo_MI;
            gridUser[HD2, UTY].Text = LocalizedStrings.SR.PWebUserInfo_Utype;
            gridUser[HD2, USRN].Text = LocalizedStrings.SR.PWebUserInfo_Login;

            // HD2 is used here as column 2, which is the same banner cell ResyncPermissionsGrid
            // later fills with the database name.
            gridPerm[BNR, HD2].Text = LocalizedStrings.SR.PWebUserInfo_PermTitle(string.Empty);
            gridPerm[HD2, PNAM].Text = LocalizedStrings.SR.PWebUserInfo_User;
            gridPerm[HD2, ADMN].Text = LocalizedStrings.SR.PWebUserInfo_Priv;
            gridPerm[HD3, PNAM].Text = LocalizedStrings.SR.PWebUserInfo_Name;
            gridPerm[HD3, PLOG].Text = LocalizedStrings.SR.PWebUserInfo_Login;
            gridPerm[HD3, PUTY].Text = LocalizedStrings.SR.PWebUserInfo_Utype;
            gridPerm[HD3, ADMN].Text = LocalizedStrings.SR.PWebUserInfo_Adm;
            gridPerm[HD3, INHR].Text = LocalizedStrings.SR.PWebUserInfo_Inh;
            gridPerm[HD3, NOTF].Text = LocalizedStrings.SR.PWebUserInfo_Notif;
            gridPerm[HD3, DWNL].Text = LocalizedStrings.SR.PWebUserInfo_DL;
            gridPerm[HD3, UPLD].Text = LocalizedStrings.SR.PWebUserInfo_UL;
            // Tool tips are set only on the privilege headers in row 3.
            gridPerm.SetCellTipText(HD3, ADMN, LocalizedStrings.SR.PWebUserInfo_Adm_TT);
            gridPerm.SetCellTipText(HD3, INHR, LocalizedStrings.SR.PWebUserInfo_Inh_TT);
            gridPerm.SetCellTipText(HD3, NOTF, LocalizedStrings.SR.PWebUserInfo_Notif_TT);
            gridPerm.SetCellTipText(HD3, DWNL, LocalizedStrings.SR.PWebUserInfo_DL_TT);
            gridPerm.SetCellTipText(HD3, UPLD, LocalizedStrings.SR.PWebUserInfo_Upl_TT);
        }

        /// <summary>
        /// This runs only when the edited row is the current user. It copies the new value into the
        /// selected database's own permission record, which drives lblNotAdmin and the tree node
        /// look.
        /// </summary>
        private void TestFixupDbData(string sDataMember, UserInDatabaseInfo oInfo, object oNewValue) {
            if ((WebServicesHelper.CurrentUserId == oInfo.UserInfo.UserId)) {
                switch (sDataMember) {
                    case "UserCanExtract":
                        m_oSelectedDB.Permissions.UserCanExtract = (bool)oNewValue;
                        break;

                    case "UserCanQuery":
                        m_oSelectedDB.Permissions.UserCanQuery = (bool)oNewValue;
                        break;

                    case "UserCanNotify":
                        m_oSelectedDB.Permissions.UserCanNotify = (bool)oNewValue;
                        break;

                    case "UserInheritInChild":
                        m_oSelectedDB.Permissions.UserInheritInChild = (bool)oNewValue;
                        break;

                    case "UserUploadLevel":
                        m_oSelectedDB.Permissions.UserUploadLevel = (EUploadLevel)oNewValue;
                        break;

                    case "UserIsAdmin":
                        m_oSelectedDB.Permissions.UserIsAdmin = (bool)oNewValue;
                        // The tree node's look follows the user's admin state on that database.
                        m_oTreeControl.SetSelectedNodeEnabledAppearance((bool)oNewValue);
                        break;
                }
            }
        }

        /// <summary>
        /// A null reply or a null user list leaves the list empty. The list is then sorted by the
        /// last clicked header, if any.
        /// </summary>
        private void GetUsers() {
            GetAllUsersResponse oResponse = WebServicesHelper.GetAllUsers();
            m_cUserInfos.Clear();
            if ((null != oResponse) && (null != oResponse.Users))
                m_cUserInfos.AddRange(oResponse.Users);
            SortUsers();
        }

        /// <summary>
        /// Called after any change to m_cPermInfos, so that the grid and the layout follow the
        /// list.
        /// </summary>
        private void UpdatePermissionsGrid() {
            // When disconnected, cached permission rows are dropped so the grid shows headers
            // only.
            if (false == WebServicesHelper.IsConnected)
                m_cPermInfos.Clear();
            ResyncSingleGridToModel(gridPerm, true);
            DoLayout();
        }

        /// <summary>
        /// The list is cleared and the grid redrawn first, so rows of the previously selected
        /// database vanish even when the fetch below fails. A dead session gets one login attempt.
        /// </summary>
        private void GetPermissions() {
            m_cPermInfos.Clear();
            ResyncPermissionsGrid(gridPerm);
            if (WebServicesHelper.IsConnected &&
                 (WebServicesHelper.IsSessionAlive || WebServicesHelper.Login())) {
                // With no database selected, the method returns here with an empty list, and the
                // grid has already been redrawn with headers only.
                if (null == m_oSelectedDB)
                    return;
                GetUsersInDbResponse oInfo = WebServicesHelper.GetUsersInDatabase(m_oSelectedDB.Id);
                // On failure the list stays empty and is not sorted.
                if ((null == oInfo) || (false == oInfo.Success))
                    return;
                m_cPermInfos.AddRange(oInfo.Users);
            }
            // This is also reached when disconnected, in which case it sorts the empty list.
            SortPermissions();
        }

        /// <summary>
        /// Writes the five text values into the grid's data store for one row, then sets the two
        /// button cells.
        /// </summary>
        private void FillUserGridRow(BoundGrid oGrid, int ixRow, UserInfo oInfo) {
            oGrid.Data[ixRow, LNAM] = new GridStyleInfo() { CellValue = oInfo.LastName }.Store;
            oGrid.Data[ixRow, FNAM] = new GridStyleInfo() { CellValue = oInfo.FirstName }.Store;
            oGrid.Data[ixRow, MI] = new GridStyleInfo() { CellValue = oInfo.MiddleInitials }.Store;
            // The cell shows the text that GetUserTypeFromCode gives for the stored code, not the
            // code itself.
            oGrid.Data[ixRow, UTY] = new GridStyleInfo() { CellValue = UserHelper.GetUserTypeFromCode(oInfo.UserType) }.Store;
            oGrid.Data[ixRow, USRN] = new GridStyleInfo() { CellValue = oInfo.EmailAddress }.Store;

            // Only users whose stored type equals the name of EUserType.Custom get the modify and
            // delete buttons.
            if (Enum.GetName(typeof(EUserType), EUserType.Custom) == oInfo.UserType) {
                oGrid.SetButtonBinding(ixRow, UMOD, this, null, ECustomCellModel.Modify, new string[] { UPD_USR });
                oGrid.SetButtonBinding(ixRow, UDEL, this, null, ECustomCellModel.Delete, new string[] { DEL_USR });
            }
            else{
                // Binding None clears the button cells, so a refilled row does not keep buttons
                // from an earlier Custom user.
                oGrid.SetButtonBinding(ixRow, UMOD, this, null, ECustomCellModel.None, null);
                oGrid.SetButtonBinding(ixRow, UDEL, this, null, ECustomCellModel.None, null);
            }
        }

        /// <summary>
        /// Fills one permission row: sets the cell styles, writes the text cells, binds the four
        /// check boxes and the upload-level enum to the row's PermissionInfo, and adds the delete
        /// button.
        /// </summary>
        private void FillPrivilegesGridRow(BoundGrid oGrid, int ixRow, UserInDatabaseInfo oInfo) {
            UserInfo oUserInfo = oInfo.UserInfo;
            PermissionInfo oPermInfo = oInfo.Permissions;
            oGrid.SetBaseStyle(EGridBaseStyle.LeftAligned, GridRangeInfo.Cells(ixRow, PNAM, ixRow, PUTY));
            // Columns ADMN to DWNL are styled together, and UPLD gets its own style since it holds
            // an enum rather than a check box.
            oGrid.SetBaseStyle(EGridBaseStyle.ReadOnlyVery, GridRangeInfo.Cells(ixRow, ADMN, ixRow, DWNL));
            oGrid.SetBaseStyle(EGridBaseStyle.ReadOnlyCheckEnd, GridRangeInfo.Cells(ixRow, UPLD, ixRow, UPLD));
            // The name cell is plain text, while the login is bound, and the privilege cells are
            // bound to the row's PermissionInfo with the row object as tag.
            oGrid.SetCellValue(ixRow, PNAM, oUserInfo.LastName + ", " + oUserInfo.FirstName + " " + oUserInfo.MiddleInitials);
            oGrid.SetTextBinding(ixRow, PLOG, this, oInfo, oUserInfo, "EmailAddress");
            oGrid.SetCellValue(ixRow, PUTY, UserHelper.GetUserTypeFromCode(oUserInfo.UserType));
            oGrid.SetCheckBoxBinding(ixRow, ADMN, this, oInfo, oPermInfo, "UserIsAdmin");
            oGrid.SetCheckBoxBinding(ixRow, INHR, this, oInfo, oPermInfo, "UserInheritInChild");
            oGrid.SetCheckBoxBinding(ixRow, NOTF, this, oInfo, oPermInfo, "UserCanNotify");
            oGrid.SetCheckBoxBinding(ixRow, DWNL, this, oInfo, oPermInfo, "UserCanExtract");
            // The upload level is shown through PS.Localizer as an EUploadLevel choice.
            oGrid.SetEnumBinding(ixRow, UPLD, this, oInfo, oPermInfo, "UserUploadLevel",
                                 PS.Localizer,
                                 typeof(EUploadLevel),
                                 string.Empty);
            oGrid.SetButtonBinding(ixRow, PDEL, this, null, ECustomCellModel.Delete, new string[] { DEL_PRV });
        }

        /// <summary>
        /// The tree reports back to this panel, and the Admin mask is passed as the privilege it
        /// requires. The tree fills pnlTree, which DoLayout positions.
        /// </summary>
        private void InitializePWebTree() {
            m_oTreeControl = new DbTreeControl(WebServicesHelper,
                                               ESyncDbSelection.None,
                                               this,
                                               ERequiredPrivilegeMask.Admin);
            m_oTreeControl.ComboVisible = false;
            m_oTreeControl.Dock = DockStyle.Fill;
            pnlTree.Controls.Add(m_oTreeControl);
        }

        private void SortUsers() {
            // Until a header is clicked the index stays at -1 and the list keeps the order the
            // server returned.
            if (m_ixColUsersSort > 0)
                m_cUserInfos.Sort(new UserInfoComparer(m_ixColUsersSort, m_bUsersAscending));
        }

        /// <summary>
        /// A value of -1 leaves the server order, the same as SortUsers.
        /// </summary>
        private void SortPermissions() {
            if (m_ixColPermsSort > 0)
                m_cPermInfos.Sort(new UserInDbInfoComparer(m_ixColPermsSort, m_bPermsAscending));
        }

        /// <summary>
        /// Makes a fresh server query and scans it linearly. A failed query returns false.
        /// m_oSelectedDB must be non-null, which the ADD_PRV branch checks before calling this.
        /// </summary>
        private bool IsUserInSelectedDatabase(Guid oUserId) {
            GetUsersInDbResponse oInfo = WebServicesHelper.GetUsersInDatabase(m_oSelectedDB.Id);
            if ((null == oInfo) || (false == oInfo.Success))
                return false;
            foreach (UserInDatabaseInfo x in oInfo.Users) {
                if (x.UserInfo.UserId == oUserId)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Orders users by the key chosen by the user grid's column index. Any column not listed
        /// falls back to last name.
        /// </summary>
        class UserInfoComparer : IComparer<UserInfo> {
            private int m_iFlip;
            private int m_ixCol;

            public UserInfoComparer(int ixCol, bool bAscending) {
                m_ixCol = ixCol;
                m_iFlip = bAscending ? 1 : -1;
            }

            #region IComparer<UserInfo> Members
            public int Compare(UserInfo o1, UserInfo o2) {
                int iResult = 0;

                switch (m_ixCol) {
                    case FNAM:
                        // string.Compare with ignoreCase set ignores case, and it orders a null
                        // name before any non-null name.
                        iResult = string.Compare(o1.FirstName, o2.FirstName, true);
                        break;

                    case MI:
                        iResult = string.Compare(o1.MiddleInitials, o2.MiddleInitials, true);
                        break;

                    case UTY:
                        // This compares the stored type code, not the text GetUserTypeFromCode
                        // shows in the cell.
                        iResult = string.Compare(o1.UserType, o2.UserType, true);
                        break;

                    case USRN:
                        iResult = string.Compare(o1.EmailAddress, o2.EmailAddress, true);
                        break;

                    case LNAM:
                    default:
                        iResult = string.Compare(o1.LastName, o2.LastName, true);
                        break;
                }
                // m_iFlip is 1 or -1, so descending just negates the case-insensitive result.
                return iResult * m_iFlip;
            }
            #endregion
        }

        /// <summary>
        /// Orders permission rows by login, by type code, or by the formatted full name for PNAM
        /// and any other column.
        /// </summary>
        class UserInDbInfoComparer : IComparer<UserInDatabaseInfo> {
            private int m_iFlip;
            private int m_ixCol;

            public UserInDbInfoComparer(int ixCol, bool bAscending) {
                m_ixCol = ixCol;
                m_iFlip = bAscending ? 1 : -1;
            }

            #region IComparer<UserInDatabaseInfo> Members
            public int Compare(UserInDatabaseInfo o1, UserInDatabaseInfo o2) {
                int iResult = 0;

                switch (m_ixCol) {
                    case PLOG:
                        iResult = string.Compare(o1.UserInfo.EmailAddress, o2.UserInfo.EmailAddress, true);
                        break;

                    case PUTY:
                        iResult = string.Compare(o1.UserInfo.UserType, o2.UserInfo.UserType, true);
                        break;

                    case PNAM:
                    default:
                        // The key is built the same way as the name cell in FillPrivilegesGridRow,
                        // so the order matches what is shown.
                        iResult = string.Compare(GetNameString(o1.UserInfo), GetNameString(o2.UserInfo), true);
                        break;
                }
                return iResult * m_iFlip;
            }
            #endregion
        }

        /// <summary>
        /// Format "Last, First MI". It must stay in step with the text set on the PNAM cell.
        /// </summary>
        private static string GetNameString(UserInfo oUser) {
            return oUser.LastName + ", " + oUser.FirstName + " " + oUser.MiddleInitials;
        }

        /// <summary>
        /// Needs both database permission for the session and a selected database. Otherwise it
        /// shows a message and returns false.
        /// </summary>
        private bool ValidateUserPermissionForAction() {
            // Either check failing blocks the action, and the same message is shown in both cases.
            if ((false == WebServicesHelper.UserHasDbPermission) || (null == m_oSelectedDB)) {
                MessageBox.Show(TopLevelControl,
                    LocalizedStrings.SR.User_HasNoPermission,
                    CysaRo.LocalizedStrings.SR.Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Example with panel2 1208 wide and the tree 265 wide: the permission grid may use up to
        /// 1208 - 10 - 265 - 25 = 908. A 748-wide grid gives a block of 265 + 748 + 15 = 1028,
        /// placed at left (1208 - 1028) / 2 = 90, never under 5.
        /// </summary>
        private void DoLayout() {
            // The user grid may fill panel1's width less 10, and the height below its top less 20.
            int width = panel1.Width - 10;
            int height = panel1.ClientRectangle.Height - gridUser.Top - 20;
            gridUser.FitExactWithinSize(new System.Drawing.Size(width, height));
            width = panel2.ClientRectangle.Width - PDEL - pnlTree.Width - 25;
            // The permission grid's height is panel2's client height below the grid's top, less
            // 20.
            height = panel2.ClientRectangle.Height - gridPerm.Top - 20;
            gridPerm.FitExactWithinSize(new System.Drawing.Size(width, height));
            width = pnlTree.Width + gridPerm.Width + 15;
            // Math.Max keeps the block from going off the left edge. For example, a 1000-wide
            // panel with a 1100-wide block gives -50, which becomes 5.
            pnlTree.Left = Math.Max(5, (panel2.Width - width) / 2);
            // The grid follows the tree with a 15-pixel gap, the same gap counted in the block
            // width above.
            gridPerm.Left = pnlTree.Right + 15;
            // Centres the message horizontally over the permission grid.
            lblNotAdmin.Left = gridPerm.Left + (gridPerm.Width - lblNotAdmin.Width) / 2;
        }

        #endregion
    }
}
