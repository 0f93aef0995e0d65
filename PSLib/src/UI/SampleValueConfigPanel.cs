/*
 * Edits the current relay's sampled-value source sets in one grid. Fixed header rows and columns
 * sit at the top left, and each SVSourceSet gets a six-column "bank" to the right of them.
 * ResyncToModel records the relay, and ResyncGridToModel then cuts the grid back to its two header
 * columns and rebuilds one bank per set, with AddBank and the binding calls. Bank k always has its
 * invisible spacer at column 3+6k and its first data column at 4+6k; every column formula in the
 * file derives from those two numbers. Bound cells and buttons report back through CellChanged,
 * which validates the value, restores rejected values and otherwise calls NotifyModelChanged. A
 * hint button starts the external 61850 test program named in the preferences.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using SRShared = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Implements ICellChangeListener so that every bound cell and button in grid1 reports edits
	/// and clicks to CellChanged.
	/// </summary>
	public class SampleValueConfigPanel : PSLeafPanelBase, ICellChangeListener
	{
		#region ITabSupport Members

		/// <summary>
		/// Chooses whether VLAN ID cells show and accept hex ("X" format) or decimal ("0" format).
		/// The property is itself bound to a grid cell, so a change arrives in CellChanged as
		/// "HexDecimal" and rebinds every VLAN ID cell.
		/// </summary>
		public EDecimalHex HexDecimal { get; set; }
		public override string HelpContext => "53";

		#endregion /////////////////////////////////////////////////////////////
		
		// Custom button types
		private const string ADDCFG = "AddCfg";
		/// <summary>
		/// These button keys reach CellChanged as sDataMember in the same switch as bound property
		/// names, so each must differ from every property name bound in this grid.
		/// </summary>
		private const string DROPCFG = "DropCfg";
		private const string DRILQUAL = "DrilQual";

		/// <summary>
		/// Choice list for the VLAN priority cells; null until the first ResyncToModel fills it.
		/// </summary>
		private StringCollection m_cPriorities;

		/// <summary>
		/// Grid geometry: sources start on row 17, banks start at column 3, and every bank is 6
		/// columns wide.
		/// </summary>
		private static int s_ixRow1stSource = 17;
		private static int s_ixCol1stConfig = 3;
		private static int s_icColsInConfig = 6;
		/// <summary>
		/// Set by ResyncToModel when the relay object differs from the one seen last time.
		/// </summary>
		private bool m_bShapeChanged;

		/// <summary>
		/// Widths applied by AddBank to a bank's six columns in order; entry 0 is the 5-pixel
		/// invisible spacer.
		/// </summary>
		private static int[] s_aiBankColWidths = new int[] { 5, 75, 80, 35, 22, 22 };
		/// <summary>
		/// Rows on which AddBank merges all five data columns of a bank into one cell.
		/// </summary>
		private static int[] s_aiFullRows = new int[] { 3, 6, 7, 8, 9, 10, 15 };

		/// <summary>
		/// Grid row numbers for each field; row 14 is a thin gap row.
		/// </summary>
		private const int BNR = 1, LABL = 2, NoM = 3, LDNM = 4, MACA = 5, APID = 6, VLID = 7, VLPR = 8, VLCF = 9, SIM = 10, TSYN = 11, VTR = 12, CTR = 13, CHH2 = 15, CHH3 = 16;

		/// <summary>
		/// Stays null until the first ResyncToModel, which uses that null to run its one-time
		/// setup.
		/// </summary>
		private PopupMenu m_oMenuChanId;
		private BoundGrid grid1;
		private ImageList wiredInputTypesImageList;
		private Label lblPathWarning;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// InitializeComponent must run first because it creates grid1, which InitializeGrid and
		/// InitializeLiterals both use. OnActivating relies on HintControls[0] being the launch
		/// button.
		/// </summary>
		public SampleValueConfigPanel()
		{
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();

			HexDecimal = EDecimalHex.Hex;

			Dock = DockStyle.Fill;
			HintControls = new HintPanelButton[] {
				new HintPanelButton(SR.Test61850_LaunchVerbose, new EventHandler(btnLaunch_Click))
			};
			((HintPanelButton)HintControls[0]).AutofitToText();
			// Subscribed after InitializeGrid has turned on UseNewLayoutApproach, so
			// LayoutThisPanel acts on every size change.
			grid1.SizeChanged += new EventHandler(Grid1_SizeChanged);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout of 24 rows and 8 columns, holding one sample bank in columns 3 to 8.
		/// Header texts starting with "$" are overwritten by InitializeLiterals. ResyncGridToModel
		/// sets ColCount back to 2, so the designer bank's cells do not survive the first resync.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			GridCellInfo gridCellInfo1 = new GridCellInfo();
			GridCellInfo gridCellInfo2 = new GridCellInfo();
			GridCellInfo gridCellInfo3 = new GridCellInfo();
			GridCellInfo gridCellInfo4 = new GridCellInfo();
			GridCellInfo gridCellInfo5 = new GridCellInfo();
			GridCellInfo gridCellInfo6 = new GridCellInfo();
			GridCellInfo gridCellInfo7 = new GridCellInfo();
			GridCellInfo gridCellInfo8 = new GridCellInfo();
			GridCellInfo gridCellInfo9 = new GridCellInfo();
			GridCellInfo gridCellInfo10 = new GridCellInfo();
			GridCellInfo gridCellInfo11 = new GridCellInfo();
			GridCellInfo gridCellInfo12 = new GridCellInfo();
			GridCellInfo gridCellInfo13 = new GridCellInfo();
			GridCellInfo gridCellInfo14 = new GridCellInfo();
			GridCellInfo gridCellInfo15 = new GridCellInfo();
			GridCellInfo gridCellInfo16 = new GridCellInfo();
			GridCellInfo gridCellInfo17 = new GridCellInfo();
			GridCellInfo gridCellInfo18 = new GridCellInfo();
			GridCellInfo gridCellInfo19 = new GridCellInfo();
			GridCellInfo gridCellInfo20 = new GridCellInfo();
			GridCellInfo gridCellInfo21 = new GridCellInfo();
			GridCellInfo gridCellInfo22 = new GridCellInfo();
			GridCellInfo gridCellInfo23 = new GridCellInfo();
			GridCellInfo gridCellInfo24 = new GridCellInfo();
			GridCellInfo gridCellInfo25 = new GridCellInfo();
			GridCellInfo gridCellInfo26 = new GridCellInfo();
			GridCellInfo gridCellInfo27 = new GridCellInfo();
			GridCellInfo gridCellInfo28 = new GridCellInfo();
			GridCellInfo gridCellInfo29 = new GridCellInfo();
			GridCellInfo gridCellInfo30 = new GridCellInfo();
			GridCellInfo gridCellInfo31 = new GridCellInfo();
			GridCellInfo gridCellInfo32 = new GridCellInfo();
			GridCellInfo gridCellInfo33 = new GridCellInfo();
			GridCellInfo gridCellInfo34 = new GridCellInfo();
			GridCellInfo gridCellInfo35 = new GridCellInfo();
			GridCellInfo gridCellInfo36 = new GridCellInfo();
			GridCellInfo gridCellInfo37 = new GridCellInfo();
			GridCellInfo gridCellInfo38 = new GridCellInfo();
			GridCellInfo gridCellInfo39 = new GridCellInfo();
			GridCellInfo gridCellInfo40 = new GridCellInfo();
			GridCellInfo gridCellInfo41 = new GridCellInfo();
			GridCellInfo gridCellInfo42 = new GridCellInfo();
			GridCellInfo gridCellInfo43 = new GridCellInfo();
			GridCellInfo gridCellInfo44 = new GridCellInfo();
			GridCellInfo gridCellInfo45 = new GridCellInfo();
			GridCellInfo gridCellInfo46 = new GridCellInfo();
			GridCellInfo gridCellInfo47 = new GridCellInfo();
			GridCellInfo gridCellInfo48 = new GridCellInfo();
			GridCellInfo gridCellInfo49 = new GridCellInfo();
			GridCellInfo gridCellInfo50 = new GridCellInfo();
			GridCellInfo gridCellInfo51 = new GridCellInfo();
			GridCellInfo gridCellInfo52 = new GridCellInfo();
			GridCellInfo gridCellInfo53 = new GridCellInfo();
			GridCellInfo gridCellInfo54 = new GridCellInfo();
			GridCellInfo gridCellInfo55 = new GridCellInfo();
			GridCellInfo gridCellInfo56 = new GridCellInfo();
			GridCellInfo gridCellInfo57 = new GridCellInfo();
			GridCellInfo gridCellInfo58 = new GridCellInfo();
			GridCellInfo gridCellInfo59 = new GridCellInfo();
			GridCellInfo gridCellInfo60 = new GridCellInfo();
			GridCellInfo gridCellInfo61 = new GridCellInfo();
			GridCellInfo gridCellInfo62 = new GridCellInfo();
			GridCellInfo gridCellInfo63 = new GridCellInfo();
			GridCellInfo gridCellInfo64 = new GridCellInfo();
			GridCellInfo gridCellInfo65 = new GridCellInfo();
			GridCellInfo gridCellInfo66 = new GridCellInfo();
			GridCellInfo gridCellInfo67 = new GridCellInfo();
			GridCellInfo gridCellInfo68 = new GridCellInfo();
			GridCellInfo gridCellInfo69 = new GridCellInfo();
			GridCellInfo gridCellInfo70 = new GridCellInfo();
			GridCellInfo gridCellInfo71 = new GridCellInfo();
			GridCellInfo gridCellInfo72 = new GridCellInfo();
			GridCellInfo gridCellInfo73 = new GridCellInfo();
			GridCellInfo gridCellInfo74 = new GridCellInfo();
			GridCellInfo gridCellInfo75 = new GridCellInfo();
			GridCellInfo gridCellInfo76 = new GridCellInfo();
			GridCellInfo gridCellInfo77 = new GridCellInfo();
			GridCellInfo gridCellInfo78 = new GridCellInfo();
			GridCellInfo gridCellInfo79 = new GridCellInfo();
			GridCellInfo gridCellInfo80 = new GridCellInfo();
			GridCellInfo gridCellInfo81 = new GridCellInfo();
			GridCellInfo gridCellInfo82 = new GridCellInfo();
			GridCellInfo gridCellInfo83 = new GridCellInfo();
			GridCellInfo gridCellInfo84 = new GridCellInfo();
			GridCellInfo gridCellInfo85 = new GridCellInfo();
			GridCellInfo gridCellInfo86 = new GridCellInfo();
			GridCellInfo gridCellInfo87 = new GridCellInfo();
			GridCellInfo gridCellInfo88 = new GridCellInfo();
			GridCellInfo gridCellInfo89 = new GridCellInfo();
			GridCellInfo gridCellInfo90 = new GridCellInfo();
			GridCellInfo gridCellInfo91 = new GridCellInfo();
			GridCellInfo gridCellInfo92 = new GridCellInfo();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SampleValueConfigPanel));
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
			this.lblPathWarning = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.NoAction;
			this.grid1.ColCount = 8;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 138),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 77),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 30),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 22)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 6, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 4, 7, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 4, 8, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 4, 10, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(17, 5, 17, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(18, 5, 18, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(19, 5, 19, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(20, 5, 20, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(21, 5, 21, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(22, 5, 22, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(23, 5, 23, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(24, 5, 24, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 4, 9, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 4, 15, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(16, 5, 16, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 1, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 4, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 6, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 1, 8, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 1, 9, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 1, 10, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 1, 11, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 1, 5, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 6, 11, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 1, 24, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 5, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 6, 13, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 1, 12, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 1, 13, 2)});
			this.grid1.DefaultColWidth = 75;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			gridCellInfo1.Col = -1;
			gridCellInfo1.Row = -1;
			gridCellInfo2.Col = 3;
			gridCellInfo2.Row = -1;
			gridCellInfo2.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo3.Col = 6;
			gridCellInfo3.Row = -1;
			gridCellInfo3.StyleInfo.BaseStyle = "";
			gridCellInfo4.Col = 8;
			gridCellInfo4.Row = -1;
			gridCellInfo4.StyleInfo.BaseStyle = "";
			gridCellInfo5.Col = 1;
			gridCellInfo5.Row = 1;
			gridCellInfo5.StyleInfo.BaseStyle = "TableBanner";
			gridCellInfo5.StyleInfo.Text = "$Sampled Value LogicalDevice data sets";
			gridCellInfo6.Col = 1;
			gridCellInfo6.Row = 2;
			gridCellInfo6.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo6.StyleInfo.Text = "$Label/Suffix";
			gridCellInfo7.Col = 4;
			gridCellInfo7.Row = 2;
			gridCellInfo7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridCellInfo8.Col = 6;
			gridCellInfo8.Row = 2;
			gridCellInfo8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridCellInfo9.Col = 7;
			gridCellInfo9.Row = 2;
			gridCellInfo9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridCellInfo10.Col = 8;
			gridCellInfo10.Row = 2;
			gridCellInfo10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridCellInfo11.Col = 1;
			gridCellInfo11.Row = 3;
			gridCellInfo11.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
			gridCellInfo11.StyleInfo.Text = "";
			gridCellInfo12.Col = 4;
			gridCellInfo12.Row = 3;
			gridCellInfo12.StyleInfo.BaseStyle = "ColumnHeader2BlueGradient";
			gridCellInfo12.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
			gridCellInfo12.StyleInfo.MaxLength = 28;
			gridCellInfo12.StyleInfo.Text = "";
			gridCellInfo12.StyleInfo.TextAlign = Syncfusion.Windows.Forms.Grid.GridTextAlign.Left;
			gridCellInfo13.Col = 6;
			gridCellInfo13.Row = 3;
			gridCellInfo13.StyleInfo.BaseStyle = "";
			gridCellInfo13.StyleInfo.Text = "";
			gridCellInfo14.Col = 7;
			gridCellInfo14.Row = 3;
			gridCellInfo14.StyleInfo.BaseStyle = "";
			gridCellInfo14.StyleInfo.Text = "";
			gridCellInfo15.Col = 8;
			gridCellInfo15.Row = 3;
			gridCellInfo15.StyleInfo.BaseStyle = "";
			gridCellInfo15.StyleInfo.Text = "";
			gridCellInfo16.Col = 1;
			gridCellInfo16.Row = 4;
			gridCellInfo16.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo16.StyleInfo.Text = "$LD Name";
			gridCellInfo17.Col = 4;
			gridCellInfo17.Row = 4;
			gridCellInfo17.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
			gridCellInfo17.StyleInfo.Text = "LDEV";
			gridCellInfo18.Col = 6;
			gridCellInfo18.Row = 4;
			gridCellInfo18.StyleInfo.BaseStyle = "ReadOnly";
			gridCellInfo18.StyleInfo.Text = "MU";
			gridCellInfo19.Col = 7;
			gridCellInfo19.Row = 4;
			gridCellInfo19.StyleInfo.Text = "01";
			gridCellInfo20.Col = 8;
			gridCellInfo20.Row = 4;
			gridCellInfo20.StyleInfo.BaseStyle = "ReadOnly";
			gridCellInfo20.StyleInfo.Text = "01";
			gridCellInfo21.Col = 1;
			gridCellInfo21.Row = 5;
			gridCellInfo21.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo21.StyleInfo.Text = "$Destination MAC address";
			gridCellInfo22.Col = 4;
			gridCellInfo22.Row = 5;
			gridCellInfo22.StyleInfo.BaseStyle = "ReadOnly";
			gridCellInfo22.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Right;
			gridCellInfo22.StyleInfo.MaskEdit.Mask = "99:99:99:99:99:99";
			gridCellInfo22.StyleInfo.Text = "01:0C:CD:04:";
			gridCellInfo23.Col = 5;
			gridCellInfo23.Row = 5;
			gridCellInfo23.StyleInfo.BaseStyle = "ReadOnly";
			gridCellInfo24.Col = 6;
			gridCellInfo24.Row = 5;
			gridCellInfo24.StyleInfo.MaxLength = 2;
			gridCellInfo25.Col = 7;
			gridCellInfo25.Row = 5;
			gridCellInfo25.StyleInfo.BaseStyle = "ReadOnly";
			gridCellInfo25.StyleInfo.Text = ":";
			gridCellInfo26.Col = 8;
			gridCellInfo26.Row = 5;
			gridCellInfo26.StyleInfo.MaxLength = 2;
			gridCellInfo27.Col = 1;
			gridCellInfo27.Row = 6;
			gridCellInfo27.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo27.StyleInfo.Text = "$Application ID";
			gridCellInfo28.Col = 4;
			gridCellInfo28.Row = 6;
			gridCellInfo28.StyleInfo.BaseStyle = "ReadOnly";
			gridCellInfo28.StyleInfo.Text = "400";
			gridCellInfo29.Col = 6;
			gridCellInfo29.Row = 6;
			gridCellInfo29.StyleInfo.BaseStyle = "ReadOnly";
			gridCellInfo30.Col = 7;
			gridCellInfo30.Row = 6;
			gridCellInfo30.StyleInfo.BaseStyle = "ReadOnly";
			gridCellInfo31.Col = 8;
			gridCellInfo31.Row = 6;
			gridCellInfo31.StyleInfo.BaseStyle = "ReadOnly";
			gridCellInfo32.Col = 1;
			gridCellInfo32.Row = 7;
			gridCellInfo32.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo32.StyleInfo.Text = "$VLAN ID";
			gridCellInfo33.Col = 4;
			gridCellInfo33.Row = 7;
			gridCellInfo33.StyleInfo.CellType = "ComboBox";
			gridCellInfo34.Col = 5;
			gridCellInfo34.Row = 7;
			gridCellInfo34.StyleInfo.CellType = "ComboBox";
			gridCellInfo35.Col = 6;
			gridCellInfo35.Row = 7;
			gridCellInfo35.StyleInfo.CellType = "ComboBox";
			gridCellInfo36.Col = 7;
			gridCellInfo36.Row = 7;
			gridCellInfo36.StyleInfo.CellType = "ComboBox";
			gridCellInfo37.Col = 8;
			gridCellInfo37.Row = 7;
			gridCellInfo37.StyleInfo.CellType = "ComboBox";
			gridCellInfo38.Col = 1;
			gridCellInfo38.Row = 8;
			gridCellInfo38.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo38.StyleInfo.Text = "$VLAN Priority";
			gridCellInfo39.Col = 4;
			gridCellInfo39.Row = 8;
			gridCellInfo39.StyleInfo.CellType = "ComboBox";
			gridCellInfo40.Col = 5;
			gridCellInfo40.Row = 8;
			gridCellInfo40.StyleInfo.CellType = "ComboBox";
			gridCellInfo41.Col = 6;
			gridCellInfo41.Row = 8;
			gridCellInfo41.StyleInfo.CellType = "ComboBox";
			gridCellInfo42.Col = 7;
			gridCellInfo42.Row = 8;
			gridCellInfo42.StyleInfo.CellType = "ComboBox";
			gridCellInfo43.Col = 8;
			gridCellInfo43.Row = 8;
			gridCellInfo43.StyleInfo.CellType = "ComboBox";
			gridCellInfo44.Col = 1;
			gridCellInfo44.Row = 9;
			gridCellInfo44.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo44.StyleInfo.Text = "$VLAN CFI";
			gridCellInfo45.Col = 4;
			gridCellInfo45.Row = 9;
			gridCellInfo45.StyleInfo.CellType = "CheckBox";
			gridCellInfo46.Col = 1;
			gridCellInfo46.Row = 10;
			gridCellInfo46.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo46.StyleInfo.Text = "$Simulated by Test Set";
			gridCellInfo47.Col = 4;
			gridCellInfo47.Row = 10;
			gridCellInfo47.StyleInfo.CellType = "CheckBox";
			gridCellInfo48.Col = 1;
			gridCellInfo48.Row = 11;
			gridCellInfo48.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo48.StyleInfo.Text = "$Time Sync/(Local Clock)";
			gridCellInfo49.Col = 4;
			gridCellInfo49.Row = 11;
			gridCellInfo49.StyleInfo.BaseStyle = "ComboExclusive";
			gridCellInfo49.StyleInfo.CellType = "TextBox";
			gridCellInfo49.StyleInfo.MaskEdit.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
			gridCellInfo49.StyleInfo.MaskEdit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			gridCellInfo50.Col = 5;
			gridCellInfo50.Row = 11;
			gridCellInfo50.StyleInfo.BaseStyle = "ComboExclusive";
			gridCellInfo50.StyleInfo.CellType = "TextBox";
			gridCellInfo50.StyleInfo.MaskEdit.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
			gridCellInfo50.StyleInfo.MaskEdit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			gridCellInfo51.Col = 6;
			gridCellInfo51.Row = 11;
			gridCellInfo51.StyleInfo.CellType = "TextBox";
			gridCellInfo51.StyleInfo.MaskEdit.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
			gridCellInfo51.StyleInfo.MaskEdit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			gridCellInfo52.Col = 7;
			gridCellInfo52.Row = 11;
			gridCellInfo52.StyleInfo.CellType = "TextBox";
			gridCellInfo52.StyleInfo.MaskEdit.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
			gridCellInfo52.StyleInfo.MaskEdit.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			gridCellInfo53.Col = 8;
			gridCellInfo53.Row = 11;
			gridCellInfo53.StyleInfo.CellType = "TextBox";
			gridCellInfo53.StyleInfo.MaskEdit.Mask = "999";
			gridCellInfo53.StyleInfo.MaskEdit.MaxValue = new decimal(new int[] {
            254,
            0,
            0,
            0});
			gridCellInfo53.StyleInfo.MaskEdit.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
			gridCellInfo53.StyleInfo.MaskEdit.UsageMode = Syncfusion.Windows.Forms.Tools.MaskedUsageMode.IntegerWithRange;
			gridCellInfo53.StyleInfo.Text = "";
			gridCellInfo54.Col = 1;
			gridCellInfo54.Row = 12;
			gridCellInfo54.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo54.StyleInfo.Text = "$VT Ratio (Primary/Secondary)";
			gridCellInfo55.Col = 2;
			gridCellInfo55.Row = 12;
			gridCellInfo55.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo55.StyleInfo.Text = "$CT Ratio (Primary/Secondary)";
			gridCellInfo56.Col = 6;
			gridCellInfo56.Row = 12;
			gridCellInfo56.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo57.Col = 1;
			gridCellInfo57.Row = 13;
			gridCellInfo57.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo57.StyleInfo.Text = "$CT Ratio  (Primary/Secondary)";
			gridCellInfo58.Col = -1;
			gridCellInfo58.Row = 14;
			gridCellInfo58.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo59.Col = 1;
			gridCellInfo59.Row = 15;
			gridCellInfo59.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo60.Col = 2;
			gridCellInfo60.Row = 15;
			gridCellInfo61.Col = 4;
			gridCellInfo61.Row = 15;
			gridCellInfo61.StyleInfo.BaseStyle = "ColumnHeader2";
			gridCellInfo61.StyleInfo.Text = "$Channel Details";
			gridCellInfo62.Col = 4;
			gridCellInfo62.Row = 16;
			gridCellInfo62.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo62.StyleInfo.Text = "$Name";
			gridCellInfo63.Col = 5;
			gridCellInfo63.Row = 16;
			gridCellInfo63.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo63.StyleInfo.Text = "$Quality";
			gridCellInfo64.Col = 6;
			gridCellInfo64.Row = 16;
			gridCellInfo64.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo65.Col = 7;
			gridCellInfo65.Row = 16;
			gridCellInfo65.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo66.Col = 8;
			gridCellInfo66.Row = 16;
			gridCellInfo66.StyleInfo.BaseStyle = "ColumnHeader3";
			gridCellInfo67.Col = 1;
			gridCellInfo67.Row = 17;
			gridCellInfo68.Col = 2;
			gridCellInfo68.Row = 17;
			gridCellInfo69.Col = 4;
			gridCellInfo69.Row = 17;
			gridCellInfo69.StyleInfo.CellType = "ComboBox";
			gridCellInfo69.StyleInfo.Text = "VA";
			gridCellInfo70.Col = 5;
			gridCellInfo70.Row = 17;
			gridCellInfo70.StyleInfo.Text = "00 1000 0000 0000 0000";
			gridCellInfo71.Col = 8;
			gridCellInfo71.Row = 17;
			gridCellInfo71.StyleInfo.CellType = "PushButton";
			gridCellInfo71.StyleInfo.Description = "...";
			gridCellInfo72.Col = 4;
			gridCellInfo72.Row = 18;
			gridCellInfo72.StyleInfo.CellType = "ComboBox";
			gridCellInfo72.StyleInfo.Text = "VB";
			gridCellInfo73.Col = 5;
			gridCellInfo73.Row = 18;
			gridCellInfo73.StyleInfo.Text = "00 1000 0000 0000 0000";
			gridCellInfo74.Col = 8;
			gridCellInfo74.Row = 18;
			gridCellInfo74.StyleInfo.CellType = "PushButton";
			gridCellInfo74.StyleInfo.Description = "...";
			gridCellInfo75.Col = 4;
			gridCellInfo75.Row = 19;
			gridCellInfo75.StyleInfo.CellType = "ComboBox";
			gridCellInfo75.StyleInfo.Text = "VC";
			gridCellInfo76.Col = 5;
			gridCellInfo76.Row = 19;
			gridCellInfo76.StyleInfo.Text = "00 1000 0000 0000 0000";
			gridCellInfo77.Col = 8;
			gridCellInfo77.Row = 19;
			gridCellInfo77.StyleInfo.CellType = "PushButton";
			gridCellInfo77.StyleInfo.Description = "...";
			gridCellInfo78.Col = 4;
			gridCellInfo78.Row = 20;
			gridCellInfo78.StyleInfo.CellType = "ComboBox";
			gridCellInfo78.StyleInfo.Text = "VN";
			gridCellInfo79.Col = 5;
			gridCellInfo79.Row = 20;
			gridCellInfo79.StyleInfo.Text = "00 1000 0000 0000 0000";
			gridCellInfo80.Col = 8;
			gridCellInfo80.Row = 20;
			gridCellInfo80.StyleInfo.CellType = "PushButton";
			gridCellInfo80.StyleInfo.Description = "...";
			gridCellInfo81.Col = 4;
			gridCellInfo81.Row = 21;
			gridCellInfo81.StyleInfo.CellType = "ComboBox";
			gridCellInfo81.StyleInfo.Text = "I1";
			gridCellInfo82.Col = 5;
			gridCellInfo82.Row = 21;
			gridCellInfo82.StyleInfo.Text = "00 1000 0000 0000 0000";
			gridCellInfo83.Col = 8;
			gridCellInfo83.Row = 21;
			gridCellInfo83.StyleInfo.CellType = "PushButton";
			gridCellInfo83.StyleInfo.Description = "...";
			gridCellInfo84.Col = 4;
			gridCellInfo84.Row = 22;
			gridCellInfo84.StyleInfo.CellType = "ComboBox";
			gridCellInfo84.StyleInfo.Text = "I2";
			gridCellInfo85.Col = 5;
			gridCellInfo85.Row = 22;
			gridCellInfo85.StyleInfo.Text = "00 1000 0000 0000 0000";
			gridCellInfo86.Col = 8;
			gridCellInfo86.Row = 22;
			gridCellInfo86.StyleInfo.CellType = "PushButton";
			gridCellInfo86.StyleInfo.Description = "...";
			gridCellInfo87.Col = 4;
			gridCellInfo87.Row = 23;
			gridCellInfo87.StyleInfo.CellType = "ComboBox";
			gridCellInfo87.StyleInfo.Text = "I3";
			gridCellInfo88.Col = 5;
			gridCellInfo88.Row = 23;
			gridCellInfo88.StyleInfo.Text = "00 1000 0000 0000 0000";
			gridCellInfo89.Col = 8;
			gridCellInfo89.Row = 23;
			gridCellInfo89.StyleInfo.CellType = "PushButton";
			gridCellInfo89.StyleInfo.Description = "...";
			gridCellInfo90.Col = 4;
			gridCellInfo90.Row = 24;
			gridCellInfo90.StyleInfo.CellType = "ComboBox";
			gridCellInfo90.StyleInfo.Text = "IN";
			gridCellInfo91.Col = 5;
			gridCellInfo91.Row = 24;
			gridCellInfo91.StyleInfo.Text = "00 1000 0000 0000 0000";
			gridCellInfo92.Col = 8;
			gridCellInfo92.Row = 24;
			gridCellInfo92.StyleInfo.CellType = "PushButton";
			gridCellInfo92.StyleInfo.Description = "...";
			this.grid1.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo1,
            gridCellInfo2,
            gridCellInfo3,
            gridCellInfo4,
            gridCellInfo5,
            gridCellInfo6,
            gridCellInfo7,
            gridCellInfo8,
            gridCellInfo9,
            gridCellInfo10,
            gridCellInfo11,
            gridCellInfo12,
            gridCellInfo13,
            gridCellInfo14,
            gridCellInfo15,
            gridCellInfo16,
            gridCellInfo17,
            gridCellInfo18,
            gridCellInfo19,
            gridCellInfo20,
            gridCellInfo21,
            gridCellInfo22,
            gridCellInfo23,
            gridCellInfo24,
            gridCellInfo25,
            gridCellInfo26,
            gridCellInfo27,
            gridCellInfo28,
            gridCellInfo29,
            gridCellInfo30,
            gridCellInfo31,
            gridCellInfo32,
            gridCellInfo33,
            gridCellInfo34,
            gridCellInfo35,
            gridCellInfo36,
            gridCellInfo37,
            gridCellInfo38,
            gridCellInfo39,
            gridCellInfo40,
            gridCellInfo41,
            gridCellInfo42,
            gridCellInfo43,
            gridCellInfo44,
            gridCellInfo45,
            gridCellInfo46,
            gridCellInfo47,
            gridCellInfo48,
            gridCellInfo49,
            gridCellInfo50,
            gridCellInfo51,
            gridCellInfo52,
            gridCellInfo53,
            gridCellInfo54,
            gridCellInfo55,
            gridCellInfo56,
            gridCellInfo57,
            gridCellInfo58,
            gridCellInfo59,
            gridCellInfo60,
            gridCellInfo61,
            gridCellInfo62,
            gridCellInfo63,
            gridCellInfo64,
            gridCellInfo65,
            gridCellInfo66,
            gridCellInfo67,
            gridCellInfo68,
            gridCellInfo69,
            gridCellInfo70,
            gridCellInfo71,
            gridCellInfo72,
            gridCellInfo73,
            gridCellInfo74,
            gridCellInfo75,
            gridCellInfo76,
            gridCellInfo77,
            gridCellInfo78,
            gridCellInfo79,
            gridCellInfo80,
            gridCellInfo81,
            gridCellInfo82,
            gridCellInfo83,
            gridCellInfo84,
            gridCellInfo85,
            gridCellInfo86,
            gridCellInfo87,
            gridCellInfo88,
            gridCellInfo89,
            gridCellInfo90,
            gridCellInfo91,
            gridCellInfo92});
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(5, 5);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside) | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader)));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 24;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(14, 7)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.grid1.Size = new System.Drawing.Size(736, 576);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 2;
			this.grid1.ThemesEnabled = true;
			this.grid1.UseNewLayoutApproach = false;
			this.grid1.VerticalThumbTrack = true;
			this.grid1.VMargin = 10;
			this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.VScrollPixel = true;
			this.grid1.WatermarkString = null;
			this.grid1.WrapByColumns = false;
			// 
			// wiredInputTypesImageList
			// 
			this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
			this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.wiredInputTypesImageList.Images.SetKeyName(0, "");
			this.wiredInputTypesImageList.Images.SetKeyName(1, "noicon.bmp");
			// 
			// lblPathWarning
			// 
			this.lblPathWarning.AutoSize = true;
			this.lblPathWarning.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lblPathWarning.Font = new System.Drawing.Font("Tahoma", 9.980198F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPathWarning.ForeColor = System.Drawing.Color.Navy;
			this.lblPathWarning.Location = new System.Drawing.Point(0, 685);
			this.lblPathWarning.Margin = new System.Windows.Forms.Padding(5);
			this.lblPathWarning.Name = "lblPathWarning";
			this.lblPathWarning.Padding = new System.Windows.Forms.Padding(25, 5, 5, 5);
			this.lblPathWarning.Size = new System.Drawing.Size(407, 27);
			this.lblPathWarning.TabIndex = 11;
			this.lblPathWarning.Text = "* $Path to 61850 Test must be setup in General Preferences";
			// 
			// SampleValueConfigPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.lblPathWarning);
			this.Controls.Add(this.grid1);
			this.Font = new System.Drawing.Font("Tahoma", 7.255814F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "SampleValueConfigPanel";
			this.Size = new System.Drawing.Size(1008, 712);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

		#region Event handlers
		/// <summary>
		/// Re-applies fill docking and puts the grid 5 pixels from the top before asking the base
		/// class to expand grid1's banner cells.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			PreferredLocation = new Point(5, 0);
			Dock = DockStyle.Fill;
			grid1.Top = 5;
			base.ExpandTableBanners(grid1);
		}

		/// <summary>
		/// The panel is re-laid out on every layout pass as well as on grid size changes.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			LayoutThisPanel();
		}

		public override bool OnActivating()
		{
			// Launching is possible only once a path is set in preferences.
			HintControls[0].Enabled = !String.IsNullOrWhiteSpace(ProtSuite.SessionF6Preferences.GsePath);
			return base.OnActivating();
		}

		private void btnLaunch_Click(object sender, EventArgs e)
		{
			Launch61850Test();
		}

		/// <summary>
		/// Starts the 61850 test program set in the general preferences; a program that cannot be
		/// started is reported to the user.
		/// </summary>
		private void Launch61850Test()
		{
			// The path is read again at click time, so a path changed after activation is used. A
			// blank path returns silently.
			string sPath = ProtSuite.SessionF6Preferences.GsePath;
			if (String.IsNullOrWhiteSpace(sPath))
				return;
			try
			{
				// With UseShellExecute the operating system opens the path through the shell. Any
				// exception is caught below and shown in a message box, and the panel stays
				// unchanged.
				System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(sPath) { UseShellExecute = true });
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, SRShared.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}

		private void Grid1_SizeChanged(object sender, EventArgs e)
		{
			LayoutThisPanel();
		}
		/// <summary>
		/// One-time grid setup. It runs before any model is attached, so only the empty-grid add
		/// button exists until the first resync.
		/// </summary>
		private void InitializeGrid()
		{
			grid1.BeginUpdate();

			// Hiding header row 0 and column 0 lets the visible grid start at row and column 1,
			// matching the row constants and column arithmetic.
			grid1.Cols.Hidden[0] = grid1.Rows.Hidden[0] = true;

			grid1.Location = new Point(5, 5);
			grid1.UseNewLayoutApproach = true;

			// This add button is the only way to create the first set when the relay has none.
			grid1.SetButtonBinding(3, 1, this, null, ECustomCellModel.AddButton, new string[] {ADDCFG});

			// Freeze grid columns and rows
			grid1.Cols.FrozenCount = s_ixCol1stConfig - 1;
			// Rows 1 to 16 and columns 1 to 2 stay fixed while banks scroll; source rows start at
			// 17.
			grid1.Rows.FrozenCount = s_ixRow1stSource - 1;

			grid1.EndUpdate(true);
		}

		/// <summary>
		/// Replaces the designer placeholder texts with localized strings. The Application ID label
		/// names the hex base because AppId is always bound with the "X" format.
		/// </summary>
		private void InitializeLiterals()
		{
			grid1[1, 1].Text = SR.SVSetup_GridTitle;
			grid1[2, 1].Text = SR.SVSetup_Lbl;
			grid1[4, 1].Text = SR.SVSetup_LD;
            grid1[5, 1].Text = SR.SVSetup_MAC;
			grid1[6, 1].Text = String.Format("{0} ({1})", SR.SVSetup_AppID, SR.EDecimalHex_Hex);
			grid1[7, 1].Text = SR.SVSetup_VLAN;
			grid1[8, 1].Text = SR.SVSetup_VLanPriority;
			grid1[9, 1].Text = SR.SVSetup_CFI;
			grid1[10, 1].Text = SR.SVSetup_Sim;
			grid1[11, 1].Text = SR.SVSetup_Sync;
			grid1[13, 1].Text = SR.SVSetup_CT;
			grid1[12, 1].Text = SR.SVSetup_VT;
			lblPathWarning.Text = SR.SvSetup_PathFootnote;
		}

		private void menu_ItemClick(object oSender, EventArgs e)
		{
		}
		#endregion //////////////////////////////////////////////////////////////

		/// <summary>
		/// Order matters: the shape flag compares against the old relay, setup builds the priority
		/// list the bindings need, and the relay is stored before the grid rebuild reads m_oRelay.
		/// </summary>
		protected override void ResyncToModel()
		{
			// This must be computed before m_oRelay is reassigned below. A different relay object
			// means every bank has to be rebuilt.
			m_bShapeChanged = !ReferenceEquals(m_oRelay, PSDispatcher.Relay);

			// The channel menu and the priority list are built only once. Priorities "0" to "7"
			// are bound by index, so the index equals the priority value.
			if (null == m_oMenuChanId)
			{
				BuildMenuChanId();
				m_cPriorities = new StringCollection();
				for (int i = 0; i < 8; i++)
				{
					m_cPriorities.Add(i.ToString());
				}
			}
			m_oRelay = PSDispatcher.Relay;
			ResyncSingleGridToModel(grid1, false);
			// Binds the panel's own HexDecimal property to cell (7, 2) after the banks are
			// rebuilt.
			grid1.SetEnumBinding(7, 2, this, null, this, "HexDecimal", PS.Localizer, typeof(EDecimalHex));
		}

		/// <summary>
		/// Rebuilds every bank from m_oRelay.SVSourceSets. For set 1, d = 6, AddBank(9) inserts
		/// columns 9 to 14 and ixCol = 10. Label goes at 10, suffix at 12, LD number at 13, MAC
		/// octets at 12 and 14 with ":" at 13, and the quality browse buttons at 14.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Calculate the number of "banks" in this grid;
			// Subtract 1 b/c of the 1303 column at the left
			int nBanks = (grid1.ColCount - 1) / s_icColsInConfig;

			FormulaOwnerCollection<SVSourceSet> oConfigs = m_oRelay.SVSourceSets;
			nBanks = oConfigs.Count;
			// Cuts the grid back to the two frozen header columns so all banks are recreated from
			// the model, in model order.
			grid1.ColCount = s_ixCol1stConfig - 1;

			for (int ixBank = 0; ixBank < nBanks; ixBank++)
			{
				int d = ixBank * s_icColsInConfig;
				AddBank(s_ixCol1stConfig + d);
				int ixCol = 1 + (s_ixCol1stConfig + d);
				// Makes the fixed "MU" and "01" cells of the LD name row read-only, so only the
				// number between them can be typed.
				grid1.SetBaseStyle(4, ixCol + 2, EGridBaseStyle.ReadOnly);
				grid1.SetBaseStyle(4, ixCol + 4, EGridBaseStyle.ReadOnly);
				grid1.SetBaseStyle(CHH2, ixCol, EGridBaseStyle.ColumnHeaderBlueGradient);

				var oConfig = (SVSourceSet)oConfigs[ixBank];
				grid1.SetTextBinding(LABL, ixCol, this, null, oConfig, "Label");
				grid1.SetTextBinding(LABL, ixCol + 2, this, null, oConfig, "Suffix");
				grid1.SetTextBinding(LDNM, ixCol, this, null, oConfig, "LDNameId");
				// The MU and trailing 01 parts are fixed text. Only the two-digit number between
				// them is bound.
				grid1.SetCellValue(LDNM, ixCol + 2, "MU");
				grid1.SetIntegerBinding(LDNM, ixCol + 3, this, null, oConfig, "LDNameNum", "00");
				grid1[LDNM, ixCol + 3].MaxLength = 2;
				grid1.SetCellValue(LDNM, ixCol + 4, "01");
				grid1.SetCellValue(MACA, ixCol, SVSourceSet.MACAddrRoot);
				// Octets 5 and 6 are hex, at most 2 characters and 0xff, with a fixed ":" cell
				// between them.
				grid1.SetIntegerBinding(MACA, ixCol + 2, this, null, oConfig, "MacOct5", "X", true);
				grid1[MACA, ixCol + 2].MaxLength = 2;
				grid1.SetIntegerBinding(MACA, ixCol + 4, this, null, oConfig, "MacOct6", "X", true);
				grid1[MACA, ixCol + 4].MaxLength = 2;

				grid1.SetCellValue(MACA, ixCol + 3, ":");
				grid1.SetMaxValidation(MACA, ixCol + 2, SR.SVSetup_MAC, string.Empty, 0xff);
				grid1.SetMaxValidation(MACA, ixCol + 4, SR.SVSetup_MAC, string.Empty, 0xff);

				grid1[MACA, ixCol].HorizontalAlignment = GridHorizontalAlignment.Right;

				grid1.SetIntegerBinding(APID, ixCol, this, null, oConfig,"AppId", "X", true);
				grid1[APID, ixCol].MaxLength = 4;
				grid1.SetIntegerBinding(VLID, ixCol, this, null, oConfig, "VLANID", HexDecimal == EDecimalHex.Hex ? "X" : "0", HexDecimal == EDecimalHex.Hex);
				// VLANPriority is stored as an index into m_cPriorities, which must already be
				// filled by ResyncToModel.
				grid1.SetChoiceListIndexBinding(VLPR, ixCol, this, null, oConfig,"VLANPriority", m_cPriorities);
				grid1.SetCheckBoxBinding(VLCF, ixCol, this, null, oConfig, "VLANCFI");
				grid1.SetCheckBoxBinding(SIM, ixCol, this, null, oConfig, "SimulatedByTestSet");
				grid1.SetEnumBinding(TSYN, ixCol, this, null, oConfig, "SyncOption", F6Shared.Localizer, typeof(E61850Sync));
				// Uses the same ixCol + 2 offset as the SyncOption case in CellChanged, so both
				// paths set up the same clock number cell.
				SetupLocalClockField(oConfig, TSYN, ixCol + 2);
            
                // The ratio cells bind to the VT and CT ratio sub-objects, not to the set. Primary
                // goes in the first data column and Secondary in the next, and "0.#" shows at most
                // one decimal.
                grid1.SetDecimalBinding(VTR, ixCol, this, null, oConfig.VTRatio, "Primary", "0.#");
                grid1.SetDecimalBinding(VTR, ixCol + 1, this, null, oConfig.VTRatio, "Secondary", "0.#");
                grid1.SetDecimalBinding(CTR, ixCol, this, null, oConfig.CTRatio, "Primary", "0.#");
                grid1.SetDecimalBinding(CTR, ixCol + 1, this, null, oConfig.CTRatio, "Secondary", "0.#");

				// Hides the cells right of Primary/Secondary on the VT and CT rows.
				grid1.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Cells(CTR, ixCol + 2, VTR, ixCol + 4));

				// Each set has 8 sources on rows 17 to 24. The name and quality cells are
				// read-only; quality changes only through the browse button.
				for (int ixRow = 0; ixRow < 8; ixRow++)
				{
					var ixSourceRow = s_ixRow1stSource + ixRow;
					// Reads SourceInfos[0] to [7]; the loop expects each set to hold at least
					// eight source entries.
					grid1.SetCellValue(ixSourceRow, ixCol, oConfig.SourceInfos[ixRow].SourceId);
					grid1.SetCellReadOnly(ixSourceRow, ixCol, true);
					grid1.SetCellValue(ixSourceRow, ixCol + 1, oConfig.SourceInfos[ixRow].Quality.AsBitString);
					grid1.SetButtonBinding(ixSourceRow, ixCol + 4, this, oConfig, ECustomCellModel.BrowseButtonSmall, new string[] { DRILQUAL });
					grid1.SetCellReadOnly(ixSourceRow, ixCol + 1, true);
				}
			}
		}

		/// <summary>
		/// Dispatches on sDataMember. A rejected or cancelled change returns early and never
		/// reaches NotifyModelChanged. Every other case, including members with no case such as
		/// Label or MacOct5, ends in NotifyModelChanged(bAffectsShape). Only ADDCFG sets the shape
		/// flag.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			string sErrorTitle = null;
			bool bAffectsShape = false;
			switch (sDataMember)
			{
				case ADDCFG:
					// Maps the clicked cell to the insert position. The empty-grid add button sits
					// in column 1, so anything left of column 3 inserts at 0. Otherwise the new
					// set goes after the clicked bank: bank 0's button is in column 4, giving
					// (4+5-3)/6 = 1.
					int ixConfig = (((ixCol < 3) ? 3 : ixCol + s_icColsInConfig - 1) - s_ixCol1stConfig) / s_icColsInConfig;
					// Only the model is changed here; the grid columns are not touched, and the
					// shape flag is passed on to NotifyModelChanged.
					SVSourceSet.CreateSVSourceSet(m_oRelay, ixConfig);
					bAffectsShape = true;
					break;

				case "Suffix":
					// The suffix must be unique among the relay's sets. On a clash the cell is
					// refreshed with oOldValue and the message shows the rejected text.
					if (!SVSourceSet.IsUniqueSuffix(m_oRelay, (SVSourceSet)oDataSource))
					{
						// A rejected value is put back on screen, and the early return skips
						// NotifyModelChanged.
						ReportError(true, (string)oNewValue);
						grid1.RefreshBinding(ixRow, ixCol, oOldValue);
						return;
					}
					break;

				case "LDNameId":
					// LDNameId and LDNameNum both run the same IsUniqueLDName check on the whole
					// set.
					if (!SVSourceSet.IsUniqueLDName(m_oRelay, (SVSourceSet)oDataSource))
					{
						ReportError(false, sErrorTitle);
						grid1.RefreshBinding(ixRow, ixCol, oOldValue);
						return;
					}
					break;

				case "LDNameNum":
					if (!SVSourceSet.IsUniqueLDName(m_oRelay, (SVSourceSet)oDataSource))
					{
						ReportError(false, sErrorTitle);
						grid1.RefreshBinding(ixRow, ixCol, oOldValue);
						return;
					}
					break;

				case "VLANID":
					// VLAN ID is 12 bits, so 0xfff (4095) is the largest accepted value, matching
					// the 0 to 4095 range set in SetVLanIDCells.
					if ((int)oNewValue > 0xfff)
					{
						MessageBox.Show(TopLevelControl, SR.SVSetup_ErrorVLanID, SRShared.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						grid1.RefreshBinding(ixRow, ixCol, oOldValue);
						return;
					}
					break;

				case DROPCFG:
					int ixTargetCol = ixCol; // in this case, drop from the clicked column
					// The button sits in the bank's first data column (4+6k), so (4+6k-3)/6 = k.
					// The bank's spacer column is one to the left, hence DropBank(ixCol - 1).
					int d = (ixTargetCol - s_ixCol1stConfig) / s_icColsInConfig;
					// The model set is removed before its grid columns. For example, bank 1's
					// button at column 10 gives d = (10 - 3) / 6 = 1 and DropBank(9).
					m_oRelay.SVSourceSets.RemoveAt(d);
					DropBank(ixCol - 1);
					break;

				case "HexDecimal":
					// Rebinds every set's VLAN ID cell in the newly chosen base.
					SetVLanIDCells();
					break;

				case DRILQUAL:
					// The browse button is at ixCol+4 of its bank and the quality bits are at
					// ixCol+1, so subtracting 3 lands on the quality column. For bank 0 that is
					// column 8 to column 5.
					if (!HandleQualityDialog((SVSourceSet)oTag, ixRow, ixCol - 3))
						return;
					break ;

				case "SyncOption":
					// The clock number field is two columns right of the sync option combo.
					SetupLocalClockField((SVSourceSet)oDataSource, ixRow, ixCol + 2);
					break;
			}

			NotifyModelChanged(bAffectsShape);
		}

		private void SetupLocalClockField(SVSourceSet oCfg, int ixRow, int ixCol)
		{
			// The clock number cell is editable only for Local_Clock. Other options clear its
			// binding and blank it so no stale number shows.
			var bEnable = oCfg.SyncOption == E61850Sync.InternalClock;
			grid1.SetCellReadOnly(ixRow, ixCol, !bEnable);
			if (bEnable)
			{
				grid1.SetIntegerBinding(ixRow, ixCol, this, null, oCfg, "SyncClockNumber", "0");
				// The 5 to 254 range matches the designer mask on this cell.
				grid1.SetMinMaxValidation(ixRow, ixCol, "Local Clock number", "", 5, 254);
			}
			else
			{
				grid1[ixRow, ixCol].ResetBaseStyle();
				grid1.ClearBinding(ixRow, ixCol);
				grid1.SetCellValue(ixRow, ixCol, String.Empty);
			}
		}

		private void RemoveSvSet(int ixSet)
		{
			// At least one state is always kept.
			if (m_oTest.States.Count == 1)
			{
				MessageBox.Show(F6.LocalizedStrings.SR.OneStateRequired);
				return;
			}
			var oState = m_oTest.States[ixSet];
			m_oTest.RemoveStateAt(ixSet);
			m_oTest.RemoveWhereUsed(oState);
			NotifyModelChanged(true);
		}

		/// <summary>
		/// Row 0 is hidden, so only the column matters. For set 2, ixCol = 3 + 12 = 15, and columns
		/// 15 and 20 are scrolled into view.
		/// </summary>
		public void MakeSvSetVisible(int ixSet)
		{
			// Scrolls to both ends so the whole 6-column bank ends up in view.
			var ixCol = s_ixCol1stConfig + (ixSet * s_icColsInConfig);
			grid1.ScrollCellInView(0, ixCol);
			grid1.ScrollCellInView(0, ixCol + s_icColsInConfig - 1);
		}

		/// <summary>
		/// Maps the clicked row to a source index, so row 19 gives source 2, and passes the dialog
		/// a 1-based set number. Returns true only when the dialog ends with OK; on OK, either the
		/// clicked source or all eight sources get the new quality.
		/// </summary>
		private bool HandleQualityDialog(SVSourceSet oConfig, int ixRow, int ixColQualityBits)
		{
			var ixSource = ixRow - s_ixRow1stSource;
			var oInfo = oConfig.SourceInfos[ixSource];
			// Edits go to a copy, so cancelling the dialog leaves the model untouched.
			var oQuality = (SVQuality)oInfo.Quality.Clone();
			using (var oDlg = new SVQualityDialog(oQuality, oInfo.SourceId, oConfig.SetIndex + 1))
			{
				if (DialogResult.OK == oDlg.ShowDialog(TopLevelControl))
				{
					for (int i = 0; i < 8; i++)
					{
                        if (i == ixSource || oDlg.ApplyAllSourcesInSet)
                        {
                            // Each source gets its own clone so sources never share one quality
                            // instance.
                            oConfig.SourceInfos[i].Quality = (SVQuality)oQuality.Clone();
                            // Updates the shown bit string of each changed row in the quality
                            // column of the clicked bank.
                            grid1.SetCellValue(s_ixRow1stSource + i, ixColQualityBits, oQuality.AsBitString);
                        }
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// For ixStartCol = 3 the spacer is column 3 and the data columns are 4 to 8, so the
		/// full-row merges cover 4 to 8. The label merge covers 4 to 5 and the suffix merge 6 to 8.
		/// </summary>
		private void AddBank(int ixStartCol)
		{	// inserts spaces for a single GOOSE or SVSourceSet config
			grid1.BeginUpdate();
			grid1.Cols.InsertRange(ixStartCol, s_icColsInConfig);
			for (int i = 0; i < s_icColsInConfig; i++)
			{
				grid1.ColWidths[ixStartCol + i] = s_aiBankColWidths[i];
			}

			// Define some merges for this configuration instance
			for (int ixRow = 0; ixRow < s_aiFullRows.Length; ixRow++)
			{
				// Merges data columns ixStartCol + 1 to ixStartCol + 5 on each listed full-width
				// row.
				grid1.CoveredRanges.Add(GridRangeInfo.Cells(s_aiFullRows[ixRow], ixStartCol + 1, s_aiFullRows[ixRow], ixStartCol +  s_icColsInConfig - 1));
			}

			// Inserting columns widened the grid, so the banner merge on row 1 is replaced to span
			// the new ColCount.
			grid1.CoveredRanges.Remove(GridRangeInfo.Cells(1, 1, 1, grid1.ColCount));
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(1, 1, 1, grid1.ColCount));

			grid1.CoveredRanges.Add(GridRangeInfo.Cells(LABL, ixStartCol + 1, LABL, ixStartCol + 2));
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(LABL, ixStartCol + 3, LABL, ixStartCol + 5));
            
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(LDNM, ixStartCol + 1, LDNM, ixStartCol + 2));
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(MACA, ixStartCol + 1, MACA, ixStartCol + 2));
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(TSYN, ixStartCol + 1, TSYN, ixStartCol + 2));
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(TSYN, ixStartCol + 3, TSYN, ixStartCol + 5));
			// These two cells hold the fixed MAC root (ixStartCol + 1) and the ":" separator
			// (ixStartCol + 4), as placed by ResyncGridToModel.
			grid1.SetBaseStyle(MACA, ixStartCol + 1, EGridBaseStyle.ReadOnly);
			grid1.SetBaseStyle(MACA, ixStartCol + 4, EGridBaseStyle.ReadOnly);

			for (int i = 0; i < 9; i++)
			{
				// Row 16 merges the name area up to the bank's last column. Source rows stop one
				// column earlier, leaving that column free for the quality browse button.
				grid1.CoveredRanges.Add(GridRangeInfo.Cells(CHH3 + i, ixStartCol + 2, CHH3 + i, ixStartCol + s_icColsInConfig - ((i == 0) ? 1 : 2)));
			}

			// One cell carries both the drop and add keys. Clicks arrive in CellChanged with ixCol
			// = ixStartCol + 1, which is the column the DROPCFG and ADDCFG formulas there expect.
			grid1.SetButtonBinding(NoM, ixStartCol + 1, this, null, ECustomCellModel.LeftRightX, new string[] { DROPCFG, ADDCFG });

			// The first column of every bank is an invisible 5-pixel spacer; data starts one
			// column right.
			grid1.SetBaseStyle(EGridBaseStyle.Invisible, GridRangeInfo.Col(ixStartCol));
			grid1.SetBaseStyle(CHH2, ixStartCol + 1, EGridBaseStyle.ColumnHeaderBlueGradient);
			grid1.SetBaseStyle(CHH3, ixStartCol + 1, EGridBaseStyle.ColumnHeader);
			grid1.SetBaseStyle(CHH3, ixStartCol + 2, EGridBaseStyle.ColumnHeader);
			grid1.SetCellValue(CHH2, ixStartCol + 1, SR.SVSetup_Chan);
			grid1.SetCellValue(CHH3, ixStartCol + 1, SR.SVSetup_Name);
			grid1.SetCellValue(CHH3, ixStartCol + 2, SR.SVSetup_Quality);

			// Renumbers every bank's "n of m" label, because inserting shifts later banks.
			SetNofMCells();

			for (int ixRow = 0; ixRow < 8; ixRow++)
			{
				var ixSourceRow = s_ixRow1stSource + ixRow;
				grid1.SetBaseStyle(ixSourceRow, ixStartCol + 2, EGridBaseStyle.ReadOnly);
				grid1.SetBaseStyle(ixSourceRow, ixStartCol + 5, EGridBaseStyle.BrowseButtonSmall);
			}
			grid1.EndUpdate();
		}

		/// <summary>
		/// ixTargetCol is the bank's spacer column; the range covers it and the bank's five data
		/// columns.
		/// </summary>
		private void DropBank(int ixTargetCol)
		{
			grid1.BeginUpdate();
			grid1.Cols.RemoveRange(ixTargetCol, ixTargetCol + s_icColsInConfig - 1);
			SetNofMCells();
			grid1.EndUpdate();
		}

		private void SetNofMCells()
		{
			// ColCount is always 2 + 6n here, so (ColCount-1)/6 = n. For example, two banks give
			// 14 columns and 13/6 = 2.
			int ixCol = s_ixCol1stConfig + 1, nBanks = (grid1.ColCount - 1) / s_icColsInConfig;
			for (int cBank = 1, ix = ixCol; ix < grid1.ColCount; ix += s_icColsInConfig)
			{
				// The loop steps through each bank's first data column. With two banks, ix takes 4
				// and then 10, giving labels "1 of 2" and "2 of 2", and 16 stops the loop because
				// ColCount is 14.
				grid1.SetBaseStyle(NoM, ix, EGridBaseStyle.ComboExclusive);
				grid1.SetCellValue(NoM, ix, SR.SVSetup_NofM(cBank++, nBanks));
			}
		}

		/// <summary>
		/// Loops over all of the relay's sets, using the same ixCol formula as ResyncGridToModel.
		/// Each VLAN ID cell is bound again in the current base and given the 0 to 4095 range
		/// check.
		/// </summary>
		private void SetVLanIDCells()
		{
			var oList = m_oRelay.SVSourceSets;
			for (int i = 0; i < oList.Count; i++)
			{
				var ixCol = 1 + (s_ixCol1stConfig + (i * s_icColsInConfig));
				grid1.SetIntegerBinding(VLID, ixCol, this, null, oList[i],"VLANID",
					HexDecimal == EDecimalHex.Hex ? "X" : "0", HexDecimal == EDecimalHex.Hex);
				grid1.SetMinMaxValidation(VLID, ixCol, SR.SVSetup_VLAN, string.Empty, 0, 4095);
			}
		}

        private void BuildMenuChanId()
        {
            ParentBarItem parent = new ParentBarItem();
            MenuHelper.AddItem(parent, "TBD", new EventHandler(menu_ItemClick), null);

            m_oMenuChanId = new PopupMenu();
            m_oMenuChanId.ParentBarItem = parent;
        }

		/// <summary>
		/// The suffix message shows the rejected text; the LD message shows whatever text the
		/// caller passes.
		/// </summary>
		private void ReportError(bool bIsSuffixError, string sText)
		{
			var sMsg = bIsSuffixError ? SR.SVSetup_ErrorSuffix(sText) : SR.SVSetup_ErrorLD(sText);
			MessageBox.Show(TopLevelControl, sMsg, SRShared.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
		private void LayoutThisPanel() 
		{
			// The designer leaves this false and InitializeGrid turns it on, so layout events
			// raised during InitializeComponent do nothing.
			if (!grid1.UseNewLayoutApproach)
				return ;

			// Centres the grid horizontally but never closer than 5 pixels to the left edge.
			grid1.Left = System.Math.Max(5, (ClientSize.Width - grid1.ExactWidth) / 2);
			// Fits the grid inside the client area less 50 pixels in each direction.
			grid1.FitExactWithinSize(new System.Drawing.Size(ClientSize.Width - 50, ClientSize.Height - 50));
		}
	}
}
