/*
 * Shows a grid of BELRAVEL asset descriptors with a property pane for the selected row, fetching
 * the list from BELRAVELServicesHelper when the web service is connected. BasicResyncToServer
 * loads and sorts m_cAssetDescriptors and then resyncs the grid, and ResyncGridToModel writes one
 * row per descriptor from row 3 down, keeping the descriptor in the hidden column 0 Tag. The
 * selection handler reads that Tag back into the PropertyGrid. Header clicks change the shared
 * sort column and direction fields, re-sort the list with the nested comparer and rebuild the
 * rows, so row order always follows list order.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model.BELRAVEL;
using Obsaro.PSLib.IO;
using Obsaro.Preferences;
using Obsaro.PSLib.ProtectionWeb.BELRAVEL;
using PSLibSR = Obsaro.PSLib.LocalizedStrings.SR;
using CysaRo.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.UI.OuterTabPanels;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.Enums;
using Obsaro.UI;
using System.Windows.Forms.VisualStyles;

#endregion

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Dashboard esque panel for active/archived assets to send out for virtual testing
	/// </summary>
	public partial class BelravelAssetsPanel : PWebLeafPanelBase, ICellChangeListener
	{
		/// <summary>
		/// Column constants
		/// </summary>
		private const int BNR = 1; // Banner of central panel
		/// <summary>
		/// Row indices, not columns: row 1 is the banner, row 2 holds the sortable titles and data
		/// starts at row 3. BNR and SEL share the value 1 but index different axes.
		/// </summary>
		private const int HD2 = 2; // Header row with column title
		private const int HD3 = 3; // First row after headers
		private const int SEL = 1; // row selection box w/ tick mark

		/// <summary>
		/// Grid column indices for the data cells; the comparer switches on these same values to
		/// choose the compared field.
		/// </summary>
		private const int ID = 2; // equipment id
		private const int ATYP = 3; // asset type
		private const int DESC = 4; // description
		private const int LOC = 5; // location
		private const int MFR = 6; // Manufacturer
		private const int MODL = 7; // model number
		private const int DINS = 8; // Date installed
		private const int DTES = 9; // date tested
		private const int MEMO = 10; // comments
		private const int DRIL = 11; // drill down column w/ excel icon

		/// <summary>
		/// row constants.
		/// </summary>
		private const int s_ixRow1stOrder = 3; // first visible work order
		private const int s_ixRow1stTask = 4;


		// Context menu options for rows
		private StringCollection m_cStatusChoices = null;

		// data member for drill icon
		private const string DRILL_COMMENTs = "Drill_Comments";

		// current collection of assets
		private List<BelravelAssetDescriptorBase> m_cAssetDescriptors = null;

		// Sort BELRAVEL Work Order items.
		private int m_ixWOSortColumn = 0;
		/// <summary>
		/// Starts false and m_ixWOSortColumn starts at 0, so before any header click SortAssets
		/// falls to the comparer's default branch with flip -1, which gives AssetID descending.
		/// </summary>
		private bool m_bWOSortAscending;

		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;
		private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainer1;
		private Syncfusion.Windows.Forms.Tools.FlowLayout pnl2FlowLayout;
		private Obsaro.UI.Grid.BoundGrid gridAssets;
		private System.Windows.Forms.Panel pnlTop;
		private System.Windows.Forms.LinkLabel lnkRefresh;
		private System.Windows.Forms.GroupBox grpAsset;
		private System.Windows.Forms.PropertyGrid propAsset;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;

		/// <summary>
		/// Bound to the checkbox in the banner row.
		/// </summary>
		public bool ShowActiveOrdersOnly { get; set; }

		/// <summary>
		/// Form's constructor.
		/// </summary>
		public BelravelAssetsPanel(PSOuterTabPanelBase oOuterPanel)
			: base(oOuterPanel, false)
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
			// Must follow InitializeComponent, since both calls use controls created there.
			InitializeGrid();
			InitializeLiterals();

			// initialize this panel
			Dock = DockStyle.Fill;

			gridAssets.CellClick += gridAssets_CellClick;

			gridAssets.SizeChanged += gridAssets_SizeChanged;
			gridAssets.SelectedRowChanged += gridAssets_SelectedRowChanged;
			splitContainer1.SplitterMoved += splitContainer1_SplitterMoved;
			lnkRefresh.Click += lnkRefresh_Click;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.splitContainer1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
			this.gridAssets = new Obsaro.UI.Grid.BoundGrid();
			this.pnlTop = new System.Windows.Forms.Panel();
			this.lnkRefresh = new System.Windows.Forms.LinkLabel();
			this.grpAsset = new System.Windows.Forms.GroupBox();
			this.propAsset = new System.Windows.Forms.PropertyGrid();
			this.pnl2FlowLayout = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridAssets)).BeginInit();
			this.pnlTop.SuspendLayout();
			this.grpAsset.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pnl2FlowLayout)).BeginInit();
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
			this.splitContainer1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
			this.splitContainer1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
			this.splitContainer1.Panel1.Controls.Add(this.gridAssets);
			this.splitContainer1.Panel1.Controls.Add(this.pnlTop);
			this.splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
			this.splitContainer1.Panel2.Controls.Add(this.grpAsset);
			this.splitContainer1.Panel2.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.splitContainer1.Size = new System.Drawing.Size(1000, 422);
			this.splitContainer1.SplitterDistance = 200;
			this.splitContainer1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Metro;
			this.splitContainer1.TabIndex = 38;
			this.splitContainer1.Text = "splitContainerAdv1";
			// 
			// gridAssets
			// 
			this.gridAssets.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.gridAssets.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.AllowClickOnCell;
			this.gridAssets.ColCount = 11;
			this.gridAssets.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 27),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 92),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 48),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 95),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 71),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 257),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 22)});
			this.gridAssets.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 2, 11),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 11)});
			this.gridAssets.DefaultColWidth = 100;
			this.gridAssets.DefaultRowHeight = 23;
			this.gridAssets.ForceGridToExactSize = false;
			this.gridAssets.ForceVerticalFitToParent = false;
			this.gridAssets.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridAssets.HighlightFrozenLine = false;
			this.gridAssets.HMargin = 10;
			this.gridAssets.HorizontalThumbTrack = true;
			this.gridAssets.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
			this.gridAssets.HScrollPixel = true;
			this.gridAssets.Location = new System.Drawing.Point(3, 36);
			this.gridAssets.MaxRows = -1;
			this.gridAssets.Name = "gridAssets";
			this.gridAssets.Properties.MarkColHeader = false;
			this.gridAssets.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
			gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle3.StyleInfo.Text = "BELRAVEL Assets Dashboard";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 8);
			gridRangeStyle4.StyleInfo.BaseStyle = "";
			gridRangeStyle4.StyleInfo.Text = "";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 10);
			gridRangeStyle5.StyleInfo.BaseStyle = "";
			gridRangeStyle5.StyleInfo.CellType = "Static";
			gridRangeStyle5.StyleInfo.Description = "$Show Active work orders only";
			gridRangeStyle5.StyleInfo.Text = "";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle6.StyleInfo.Text = "Equipment ID (Asset ID)";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle7.StyleInfo.Text = "Asset Type";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle8.StyleInfo.Text = "Description";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle9.StyleInfo.Text = "Location";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle10.StyleInfo.Text = "Manufacturer";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle11.StyleInfo.Text = "Model Number";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
			gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle12.StyleInfo.Text = "Date Installed";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
			gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle13.StyleInfo.Text = "Date Tested";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
			gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle14.StyleInfo.Text = "Comments";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
			gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2Sortable";
			gridRangeStyle15.StyleInfo.Text = "";
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
			gridRangeStyle16.StyleInfo.CellType = "TextBox";
			this.gridAssets.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
			this.gridAssets.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SolidPreview;
			this.gridAssets.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridAssets.RowCount = 3;
			this.gridAssets.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 37)});
			this.gridAssets.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValues;
			this.gridAssets.Size = new System.Drawing.Size(994, 120);
			this.gridAssets.SizingParent = this.splitContainer1.Panel1;
			this.gridAssets.SmartSizeBox = false;
			this.gridAssets.TabIndex = 38;
			this.gridAssets.ThemesEnabled = true;
			this.gridAssets.UseNewLayoutApproach = false;
			this.gridAssets.UseRightToLeftCompatibleTextBox = true;
			this.gridAssets.VerticalThumbTrack = true;
			this.gridAssets.VMargin = 10;
			this.gridAssets.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Automatic;
			this.gridAssets.VScrollPixel = true;
			this.gridAssets.WatermarkString = null;
			this.gridAssets.WrapByColumns = false;
			// 
			// pnlTop
			// 
			this.pnlTop.Controls.Add(this.lnkRefresh);
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.pnlTop.ForeColor = System.Drawing.Color.Blue;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.Size = new System.Drawing.Size(1000, 30);
			this.pnlTop.TabIndex = 37;
			// 
			// lnkRefresh
			// 
			this.lnkRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lnkRefresh.AutoSize = true;
			this.lnkRefresh.Font = new System.Drawing.Font("Tahoma", 10.69307F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lnkRefresh.Location = new System.Drawing.Point(850, 7);
			this.lnkRefresh.Name = "lnkRefresh";
			this.lnkRefresh.Size = new System.Drawing.Size(71, 19);
			this.lnkRefresh.TabIndex = 19;
			this.lnkRefresh.TabStop = true;
			this.lnkRefresh.Text = "$Refresh";
			// 
			// grpAsset
			// 
			this.grpAsset.Controls.Add(this.propAsset);
			this.grpAsset.Location = new System.Drawing.Point(275, 7);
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
			// BelravelAssetsPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.splitContainer1);
			this.Font = new System.Drawing.Font("Tahoma", 11.16279F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.DarkBlue;
			this.Name = "BelravelAssetsPanel";
			this.Size = new System.Drawing.Size(1000, 422);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridAssets)).EndInit();
			this.pnlTop.ResumeLayout(false);
			this.pnlTop.PerformLayout();
			this.grpAsset.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pnl2FlowLayout)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Protect DB WorkOrder Interface

		// -------------------------------------------------------------------
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Repaints the grid and both splitter panels in the panel's own BackColor, replacing
			// the designer gradients.
			gridAssets.Properties.BackgroundColor = BackColor;
			splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, BackColor, BackColor);
			splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Horizontal, BackColor, BackColor);
			UpdateConnectionStatusCues();
			// Enables the banner cell, and the comments cell of the banner row takes the same
			// interior.
			gridAssets[1, ID].Enabled = true;
			gridAssets[1, ID].ReadOnly = false;
			gridAssets[1, MEMO].Interior = gridAssets[1, ID].Interior;

			// Set up the menu of options for the drop-down menu in the grid

			m_cStatusChoices = new StringCollection();
			// One status choice per ENotificationtStatus name.
			foreach (string sName in Enum.GetNames(typeof(ENotificationtStatus)))
			{
				m_cStatusChoices.Add(sName);
			}

			base.ExpandTableBanners(gridAssets);
		}

		// -------------------------------------------------------------------
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			DoLayout();
		}

		/// <summary>
		/// Leave the column widths alone and just redo the grid size.
		/// </summary>
		private void gridAssets_SizeChanged(object sender, EventArgs e)
		{
			DoLayout();
		}

		/// <summary>
		/// Display the properties of the currently selected row in the property pane.
		/// </summary>
		private void gridAssets_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
		{
			// Rows below 3 are the banner and header rows, and -1 means no selection; these clear
			// the pane. Otherwise the descriptor stored in column 0 is shown.
			propAsset.SelectedObject = (e.NewRow < 3) ? null : gridAssets[e.NewRow, 0].Tag;
		}

		/// <summary>
		/// ISSUE: despite init of splitter to 50% or 200px earlier, this still doesn't layout right
		/// </summary>
		private void splitContainer1_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
		{
			DoLayout();
		}

		/// <summary>
		/// A click on a column header sorts the column.
		/// </summary>
		private void gridAssets_CellClick(object oSender, GridCellClickEventArgs e)
		{
			// Only title cells from column 2 rightward sort; the drill column 11 reaches the
			// comparer's default branch and sorts by AssetID.
			if (e.RowIndex == HD2 && e.ColIndex >= ID)
			{
				// An empty list or a single asset has nothing to reorder, so the click only beeps.
				if (m_cAssetDescriptors == null || m_cAssetDescriptors.Count < 2)
				{
					System.Media.SystemSounds.Beep.Play();
					return;
				}

				// clear tag in old SORT cell.
				gridAssets[e.RowIndex, m_ixWOSortColumn].Tag = null;

				// A repeated click on the same column flips the direction and a new column starts
				// ascending. Example: click column 6 (ascending), click 6 again (descending),
				// click 8 (ascending).
				m_bWOSortAscending = (e.ColIndex == m_ixWOSortColumn) ? !m_bWOSortAscending : true;

				m_ixWOSortColumn = e.ColIndex;

				// set ListSortDirection in new SORT cell.
				gridAssets[e.RowIndex, m_ixWOSortColumn].Tag = (m_bWOSortAscending) ? ListSortDirection.Ascending : ListSortDirection.Descending;

				// The list is sorted first because the row rebuild writes rows in list order.
				SortAssets();
				ResyncSingleGridToModel(gridAssets, true);
			}
		}



		/// <summary>
		/// Called back on grid cell editing
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol,
			object oDataSource, string sDataMember, object oTag,
			object oNewValue, object oOldValue)
		{
			// if our session is no longer alive, then the user got logged out for some reason.  Resync
			if (!WebServicesHelper.IsSessionAlive)
			{
				// Once the session is gone, any edit triggers a full resync and nothing else in
				// this method runs.
				ResyncToServer();
				return;
			}

			// drill icon stuff
			if (sDataMember == DRILL_COMMENTs)
			{
				// Matches the data member name given to SetButtonBinding for column 11 in
				// ResyncGridToModel.
				MessageBox.Show("tbd: popup window with text from tester");
				return;
			}
		}



		// **********************************************************************
		// Private Methods
		// **********************************************************************

		// call anything that initializes the grid
		private void InitializeGrid()
		{
			gridAssets.BeginUpdate();

			// Column 0 is hidden because it only carries the descriptor Tag for each row.
			gridAssets.HideRows[0] = true;
			gridAssets.HideCols[0] = true;
			gridAssets.UseNewLayoutApproach = true;

			gridAssets.ColWidths[11] = StylePreferences.GridButtonCellWidth;
			gridAssets.ColWidths[1] = StylePreferences.GridRowSelectTickColWidth;
			gridAssets.RowSelectionMode = EGridRowSelectionMode.HighlightSelectedRow;
			// Column 1 (SEL) shows the row selection marker.
			gridAssets.MarkerColumn = 1;


			// Only the banner and title rows remain until data arrives, and both are frozen so
			// they stay visible while scrolling.
			gridAssets.Rows.FrozenCount = gridAssets.RowCount = 2;

			gridAssets.VMargin = 45;
			gridAssets.HeaderRowCount = 2;

			// add checkbox for Current/historical work orders
			gridAssets.SetCellReadOnly(1, 10, false);
			gridAssets.SetCellDisabled(1, 10, false);
			// Binds the banner checkbox at row 1, column 10 to ShowActiveOrdersOnly on this panel.
			gridAssets.SetCheckBoxBinding(1, 10, this, null, this, "ShowActiveOrdersOnly");

			gridAssets.EndUpdate();


			// The name must match an embedded resource in this assembly, or no stream is returned
			// for the Bitmap.
			gridAssets[1, 1].BackgroundImage =
				new Bitmap(typeof(BelravelAssetsPanel).Assembly.GetManifestResourceStream("Obsaro.PSLib.image.Belravel_sm.bmp"));



		}

		private void InitializeLiterals()
		{
			lnkRefresh.Text = SR.BrowserRefresh;
		}

		/// <summary>
		/// Resync the data.
		/// </summary>
		protected override void BasicResyncToServer()
		{
			// When disconnected the previous list, possibly null, is kept; it is still sorted and
			// the grid rebuilt, and ResyncGridToModel then shows no rows because it checks
			// IsConnected.
			if (WebServicesHelper.IsConnected)
			{
				m_cAssetDescriptors = BELRAVELServicesHelper.SingletonInstance.GetAllAssets();
			}

			SortAssets();
			this.ResyncSingleGridToModel(gridAssets, true);
		}

		#region UI Helpers

		// no change to rights, this is basically a create this new work order
		private Guid CreateWorkOrder()
		{
			// Stays Guid.Empty unless the dialog closes with OK.
			Guid oCreatedWorkOrderGuid = Guid.Empty;

			using (WorkOrderDetailsDialog dlg = new WorkOrderDetailsDialog(WebServicesHelper, null))
			{
				if (DialogResult.OK == dlg.ShowDialog(TopLevelControl))
				{
					oCreatedWorkOrderGuid = dlg.CreatedWorkOrderGuid;
				}
			}

			return oCreatedWorkOrderGuid;
		}

		/// <summary>
		/// Helper for contxt menu events
		/// </summary>
		/// <returns></returns>
		private bool ValidateUserPermissionForAction()
		{
			// Shows an information box and returns false when the user lacks database permission.
			if (!WebServicesHelper.UserHasDbPermission)
			{
				MessageBox.Show(TopLevelControl, PSLibSR.User_HasNoPermission, SR.Error,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			return true;
		}

		#endregion


		private void SelectWorkOrderByGuid(Guid oGuid)
		{
			for (int ixGridRow = 3; ixGridRow <= gridAssets.RowCount; ixGridRow++)
			{
				WorkOrderInfo oBelravelWOInfo = (WorkOrderInfo)gridAssets[ixGridRow, 0].Tag;
			}
		}


		// --------------------------------------------------------------------
		/// <summary>
		/// Refill the grid rows from the current asset list.
		/// </summary>
		/// <param name="oGrid"></param>
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Clears the selection and drops every data row, leaving only the banner and title
			// rows.
			oGrid.SelectRow(-1);
			oGrid.RowCount = 2;

			// WOs may not be available after service goes down.  Ignore and return empty table.
			if (!WebServicesHelper.IsConnected || m_cAssetDescriptors == null || m_cAssetDescriptors.Count < 1)
				return;

			// fill in the work orders themselves
			int iWorkOrders = (m_cAssetDescriptors != null) ? m_cAssetDescriptors.Count : 0;
			// Example: 5 assets give RowCount 2 + 5 = 7, filling rows 3 to 7.
			oGrid.RowCount = oGrid.RowCount + iWorkOrders;

			for (int wo = 0; wo < iWorkOrders; wo++)
			{
				BelravelAssetDescriptorBase asset = m_cAssetDescriptors[wo];
				// Data row index is offset by the two header rows: asset 0 goes to row 3.
				int ixRow = s_ixRow1stOrder + wo;
				// The selection handler reads this Tag to fill the property pane.
				oGrid[ixRow, 0].Tag = asset;

				oGrid[ixRow, 2].Text = asset.AssetID;
				oGrid[ixRow, 3].Text = asset.AssetType;
				oGrid[ixRow, 4].Text = asset.EquipmentDescription;

				// gap

				oGrid[ixRow, 6].Text = asset.Manufacturer;
				oGrid[ixRow, 7].Text = asset.ModelNumber;
				// Both dates use the fixed yyyy-MM-dd format, so the text is independent of
				// locale.
				oGrid[ixRow, 8].Text = asset.InServiceDate.ToString("yyyy-MM-dd");
				oGrid[ixRow, 9].Text = asset.TestedDate.ToString("yyyy-MM-dd");
				oGrid[ixRow, 10].Text = asset.Comments;

				// Puts the drill icon button in column 11, reporting DRILL_COMMENTs to
				// CellChanged.
				oGrid.SetButtonBinding(ixRow, 11, this, null, ECustomCellModel.eIconType,
					new string[] { DRILL_COMMENTs });

				// Long text in this row is cut with an ellipsis instead of wrapping.
				oGrid.SetTextTrimming(StringTrimming.EllipsisCharacter, false, GridRangeInfo.Row(ixRow));
			}

			// Selects the first data row, which puts that asset in the property pane.
			oGrid.SelectRow(s_ixRow1stOrder);

			DoLayout();
		}

		// ---------------------------------------------------------
		/// <summary>Sort the list of Belravel Assets by column and direction.</summary>
		private void SortAssets()
		{
			// List.Sort is not stable, so assets with equal keys can change relative order between
			// sorts.
			if (m_cAssetDescriptors != null && m_cAssetDescriptors.Count > 1)
				m_cAssetDescriptors.Sort(new BELRAVELWorkOrderInfoComparer(m_ixWOSortColumn, m_bWOSortAscending));
		}


		private void DoLayout()
		{
			// Fits the grid into the left panel below its top offset with a 10 pixel bottom
			// margin, then centers it horizontally, never left of x = 1. Example: panel width 1000
			// and grid width 994 give Left = 3.
			Rectangle oBounds = splitContainer1.Panel1.ClientRectangle;
			gridAssets.FitExactWithinSize(oBounds.Width, oBounds.Height - gridAssets.Top - 10);
			gridAssets.Left = Math.Max(1, (oBounds.Width - gridAssets.Width) / 2);

			// Calculate the proper height of properties group box
			grpAsset.Height = splitContainer1.Panel2.ClientSize.Height - (2 * grpAsset.Top);
		}

		#endregion

		/// <summary>Custom sort for Belravel Assets in order to support sorting per column and direction
		///  as well as binding values (ListSortDirection objects) to 'Tag' properties of grid cells.</summary>
		private class BELRAVELWorkOrderInfoComparer : IComparer<BelravelAssetDescriptorBase>
		{
			private int m_ixCol;
			/// <summary>
			/// Holds 1 for ascending or -1 for descending and is multiplied into every result.
			/// </summary>
			private int m_iFlip;


			/// <summary>Construct comparer for given column and direction.</summary>
			public BELRAVELWorkOrderInfoComparer(int ixCol, bool bAscending)
			{
				m_ixCol = ixCol;
				m_iFlip = (bAscending) ? 1 : -1;
			}

			/// <summary>Compare two values.</summary>
			/// <param name="o1">Value on left-hand size.</param>
			/// <param name="o2">Value on right-hand size.</param>
			/// <returns>-1 if (o1 &lt; o2), 0 if (o1 == o2), or 1 if (o1 > o2).</returns>
			public int Compare(BelravelAssetDescriptorBase o1, BelravelAssetDescriptorBase o2)
			{
				int iCompareValue = 0;

				switch (m_ixCol)
				{
					case ATYP:
						// String fields compare case-insensitively, and DateTime fields compare
						// chronologically.
						iCompareValue = string.Compare(o1.AssetType, o2.AssetType, true);
						break;

					case MFR:
						iCompareValue = string.Compare(o1.Manufacturer, o2.Manufacturer, true);
						break;

					case MODL:
						iCompareValue = string.Compare(o1.ModelNumber, o2.ModelNumber, true);
						break;

					case DINS:
						iCompareValue = DateTime.Compare(o1.InServiceDate, o2.InServiceDate);
						break;

					case DTES:
						iCompareValue = DateTime.Compare(o1.TestedDate, o2.TestedDate);
						break;

					case MEMO:
						iCompareValue = string.Compare(o1.Comments, o2.Comments, true);
						break;

					case DESC:
						iCompareValue = string.Compare(o1.EquipmentDescription, o2.EquipmentDescription, true);
						break;

					case ID:
					// Column 5 gets no text in ResyncGridToModel; it, the ID column and any other
					// index, including the initial 0, sort by AssetID.
					case LOC:
					default:
						iCompareValue = string.Compare(o1.AssetID, o2.AssetID, true);
						break;

				}

				// Multiplying by -1 reverses the order: a result of 1 becomes -1, and 0 stays 0.
				return iCompareValue * m_iFlip;
			}
		}
	}

}
