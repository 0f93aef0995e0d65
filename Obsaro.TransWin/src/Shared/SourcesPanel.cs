/*
 * Edits the sources of a test: a faceplate picture with one combo button for each of twelve
 * terminal positions, a bound grid with one row per source, and checkboxes for test-wide options,
 * all kept in step with the test model in m_oTest. ResyncToModel pulls the test from the
 * dispatcher, rebuilds the popup menus and grid bindings, then redraws the faceplate through
 * UpdateFaceplateFromModel, which places combos, dim-out squares and span lines using the static
 * offset tables. User actions flow the other way: menu clicks, checkbox changes and grid edits
 * write to m_oTest and then call NotifyModelChanged. The boolean guard fields are raised while the
 * panel sets controls itself, so those controls' change handlers do not write back. The
 * configuration combo lists every predefined configuration plus a final custom entry, and
 * UpdateConfigurationCombobox reselects whichever entry matches the current sources.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Interfaces;
using Obsaro.TransWin.LocalizedStrings;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Obsaro.TransWin.Shared
{
	/// <summary>
	/// Summary description for ControlSourcesPanel.
	/// </summary>
	public class SourcesPanel : Obsaro.F6.UI.SourceEditorLeafPanelBase, ICellChangeListener
	{
		/// <summary>
		/// Grid rows 1 to 3 hold the title and two header tiers, and row 0 is hidden, so source i
		/// sits in row 4 + i; every row-to-source conversion in this class subtracts this value,
		/// e.g. current row 6 gives source 2.
		/// </summary>
		private const int s_ixFirstSourceRow = 4;	// base 0 index
		/// <summary>
		/// Number of faceplate terminal positions: indexes 0-5 are the top row and 6-11 the bottom
		/// row. It sizes the combo, pin label and dim-out arrays.
		/// </summary>
		private const int s_icMaxRowOutputs  = 12;
		private const int TITLE  = 1;
		private const int SRC    = 1;

		/// <summary>
		/// Grid column indexes. Some share a number because one column holds different content:
		/// column 4 is the playback channel in Playback context and the DC-only checkbox otherwise,
		/// while PWR/PWSTD and RANGE/RGSTD name the same columns at header rows 2 and 3.
		/// </summary>
		private const int NAME   = 1;
		private const int PIN    = 2;
		private const int LBL    = 3;
		private const int PBSRC  = 4;
		private const int DC     = 4;
		private const int ENABL  = 5;
		private const int HI     = 6;
		private const int TYPE   = 7;
		private const int PWR    = 8;
		private const int PWSTD  = 8;
		private const int PWTRN  = 9;
		private const int RANGE  = 10;
		private const int RGSTD  = 10;
		private const int RGTRN  = 11;

		/// <summary>
		/// Column 10 of row 1 holds the reference frequency caption; ResyncGridToModel binds the
		/// frequency value into column 11 of the same row.
		/// </summary>
		private const int FRQH = 10;
		private const int FRQV = 11;

		/// <summary>
		/// Index of the last configuration that applied successfully, restored into the combo when
		/// ApplyNewConfiguration refuses a new one.
		/// </summary>
		int m_ixPrevCfgSelection = 0;
		/// <summary>
		/// Each flag is set while the panel changes a control from code, so that the control's
		/// handler returns without touching the model or reopening a menu.
		/// </summary>
		bool m_bIgnoreCfgComboEvent = false, 
			m_bIgnoreCheckboxEvents = false,
			m_bIgnoreCmbInstrEvent = false;
		/// <summary>
		/// The source menus are rebuilt on every ResyncToModel; the instrument type menu is built
		/// only once, the first time it is null.
		/// </summary>
		PopupMenu m_oPlaybackIDsMenu, m_oSourceIDsMenu,m_oIntrumentTypeMenu, m_oFaceplateSourceMenu;

		/// <summary>
		/// All three arrays are indexed by terminal position 0-11 and filled once in
		/// InitializeFaceplate.
		/// </summary>
		ComboLabelMenu[] m_aoFaceplateComboBoxes;
		Label[] m_aoFaceplateLabels;
		/// <summary>
		/// The dim-out labels cover unused pins; m_cDimOuts holds the ones currently added to
		/// pnlFaceplate, so the next faceplate update can remove them before placing new ones.
		/// </summary>
		Label[] m_aoDimOutLabels;
		/// <summary>
		/// Slot 0 holds the bitmap for any instrument other than F6300 and slot 1 the F6300 bitmap,
		/// matching the bIs6300 ? 1 : 0 index used in SetFaceplateImage.
		/// </summary>
		Image[] m_aoImage = new Image[2];
		StringCollection m_cChannelIDs = new StringCollection();
		StringCollection m_cStateNames = new StringCollection();
		ArrayList        m_cDimOuts = new ArrayList();
		/// <summary>
		/// TwoPoints pairs that faceplate_Paint draws as dotted red lines between terminals joined
		/// by one source; recomputed in UpdateFaceplateFromModel.
		/// </summary>
		ArrayList		 m_cSpanLines = new ArrayList();
		Obsaro.F6.Model.EInstrument m_eInstrument;
		EAppContext		 m_eAppContext;
		Pen              m_oSpanPen;
		EventHandler     m_evtGridListSourceMenuClick,
		                 m_evtFaceplateSourceMenuClick;

		#region Member Statics

		/// <summary>
		/// The XOUT colours are the combo colours with alpha 175 of 255, so the faceplate image
		/// shows through the dim-out squares.
		/// </summary>
		private static readonly Color S_6150_COMBO_COLOR = Color.LightYellow, 
		                       s_6300_COMBO_COLOR = Color.LightCyan, 
							   S_6150_XOUT_COLOR = Color.FromArgb(175, S_6150_COMBO_COLOR),
					   	       s_6300_XOUT_COLOR = Color.FromArgb(175, s_6300_COMBO_COLOR);
		/// <summary>
		/// Side length in pixels of each square dim-out label; it is centred on a pin by shifting
		/// it half this size, 25 px, up and left.
		/// </summary>
		private static readonly int s_oXOUT_DIM = 50;
		// indexed [ eInstrument ][ terminal pin faceplate row ]
		private static int [][] s_aaiOFFSETS_Y = new int[][]
		{
			new int[] { 58, 226 },
			new int[] { 30, 162 }
		};

		// indexed [ eInstrument ][ terminal pin #]
		private static int [][] s_aaiOFFSETS_X = new int[][]
		{
			new int[] { 33, 119, 208, 314, 409, 502 },
			new int[] { 40, 126, 215, 317, 412, 505 }
		};

		#endregion Member Statics

		private BoundGrid grid1;
		private System.Windows.Forms.Panel pnlTopMatter;
		private Syncfusion.Windows.Forms.Tools.ComboBoxAdv cmbConfigList;
		private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel1;
		private System.Windows.Forms.GroupBox grpInstrument;
		private System.Windows.Forms.GroupBox grpOptions;
		private System.Windows.Forms.Panel pnlFaceplate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.CheckBox chkAutoTransient;
		private System.Windows.Forms.CheckBox chkForceTransient;
		private Obsaro.UI.Shared.HintPanelButton btnRenameAll;
		/// <summary>
		/// Uses the nested subclass below, which drops ShowPopup calls that arrive within 100 ms of
		/// the previous one.
		/// </summary>
		private SourcesPanel.HackedComboDropDown cmbInstrumentType;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkBatteryOffAtTestAbort;
		private System.Windows.Forms.CheckBox chkBatteryOnAtTestStart;
		private System.Windows.Forms.CheckBox chkBatteryOffAtTestEnd;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Designer layout. The "$"-prefixed texts are placeholders that InitializeLiterals and
		/// InitializeGridLiterals overwrite with localized strings. The grid's covered ranges merge
		/// header cells across rows 1-3.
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
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18= new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SourcesPanel));
			this.grid1 = new BoundGrid();
			this.pnlTopMatter = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkBatteryOffAtTestEnd = new System.Windows.Forms.CheckBox();
			this.chkBatteryOffAtTestAbort = new System.Windows.Forms.CheckBox();
			this.chkBatteryOnAtTestStart = new System.Windows.Forms.CheckBox();
			this.btnRenameAll = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.cmbConfigList = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
			this.autoLabel1 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
			this.grpInstrument = new System.Windows.Forms.GroupBox();
			this.cmbInstrumentType = new SourcesPanel.HackedComboDropDown();
			this.grpOptions = new System.Windows.Forms.GroupBox();
			this.chkAutoTransient = new System.Windows.Forms.CheckBox();
			this.chkForceTransient = new System.Windows.Forms.CheckBox();
			this.pnlFaceplate = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.pnlTopMatter.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbConfigList)).BeginInit();
			this.grpInstrument.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbInstrumentType)).BeginInit();
			this.grpOptions.SuspendLayout();
			this.pnlFaceplate.SuspendLayout();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
			this.grid1.BreakGroupColsModulo = 2;
			this.grid1.BreakGroupRowsModulo = 5;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ToolTip;
			this.grid1.ColCount = 11;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 74),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 65),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 72),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 58),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 84),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 95),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 77),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 78),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 82),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 172),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 125)});
			this.grid1.CountBreakColGroups_L2R = null;
			this.grid1.CountBreakRowGroups_B2T = null;
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 9),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 2, 11),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 3),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 9)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(22, 348);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "$Sources ";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 10);
			gridRangeStyle2.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle2.StyleInfo.Text = "$Reference Frequency";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Source";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle4.StyleInfo.Text = "";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "$DC Only";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Enable Recording";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Use Highest Range";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "$Type";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "$Power Rating";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle10.StyleInfo.Text = "$Ranges";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle11.StyleInfo.Text = "";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle12.StyleInfo.Text = "$Name";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
			gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle13.StyleInfo.Text = "$Number";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
			gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle14.StyleInfo.Text = "$Label";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
			gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle15.StyleInfo.Text = "$Standard";
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
			gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle16.StyleInfo.Text = "$Transient";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
			gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle17.StyleInfo.Text = "$Standard";
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 11);
			gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle18.StyleInfo.Text = "$Transient";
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
																								   gridRangeStyle18});
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
				| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
				| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds) 
				| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineRange));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 5;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
																									   new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValues;
			this.grid1.Size = new System.Drawing.Size(1025, 148);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 5;
			this.grid1.ThemesEnabled = true;
			this.grid1.VerticalThumbTrack = true;
			this.grid1.VMargin = 10;
			this.grid1.VScrollPixel = true;
			this.grid1.WrapByColumns = false;
			// 
			// pnlTopMatter
			// 
			this.pnlTopMatter.Controls.Add(this.groupBox1);
			this.pnlTopMatter.Controls.Add(this.btnRenameAll);
			this.pnlTopMatter.Controls.Add(this.cmbConfigList);
			this.pnlTopMatter.Controls.Add(this.autoLabel1);
			this.pnlTopMatter.Controls.Add(this.grpInstrument);
			this.pnlTopMatter.Controls.Add(this.grpOptions);
			this.pnlTopMatter.Controls.Add(this.pnlFaceplate);
			this.pnlTopMatter.Location = new System.Drawing.Point(25, 7);
			this.pnlTopMatter.Name = "pnlTopMatter";
			this.pnlTopMatter.Size = new System.Drawing.Size(988, 335);
			this.pnlTopMatter.TabIndex = 41;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.chkBatteryOffAtTestEnd);
			this.groupBox1.Controls.Add(this.chkBatteryOffAtTestAbort);
			this.groupBox1.Controls.Add(this.chkBatteryOnAtTestStart);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.groupBox1.Font = new System.Drawing.Font("Tahoma", 7.813954f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox1.ForeColor = System.Drawing.Color.Navy;
			this.groupBox1.Location = new System.Drawing.Point(756, 16);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(219, 170);
			this.groupBox1.TabIndex = 48;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "$Battery Options";
			// 
			// chkBatteryOffAtTestEnd
			// 
			this.chkBatteryOffAtTestEnd.Font = new System.Drawing.Font("Tahoma", 8.930233f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkBatteryOffAtTestEnd.ForeColor = System.Drawing.Color.Black;
			this.chkBatteryOffAtTestEnd.Location = new System.Drawing.Point(6, 76);
			this.chkBatteryOffAtTestEnd.Name = "chkBatteryOffAtTestEnd";
			this.chkBatteryOffAtTestEnd.Size = new System.Drawing.Size(207, 40);
			this.chkBatteryOffAtTestEnd.TabIndex = 2;
			this.chkBatteryOffAtTestEnd.Text = "$Turn off at end of test";
			this.chkBatteryOffAtTestEnd.CheckedChanged += new System.EventHandler(this.chkBatteryOffAtTestEnd_CheckedChanged);
			// 
			// chkBatteryOffAtTestAbort
			// 
			this.chkBatteryOffAtTestAbort.Font = new System.Drawing.Font("Tahoma", 8.930233f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkBatteryOffAtTestAbort.ForeColor = System.Drawing.Color.Black;
			this.chkBatteryOffAtTestAbort.Location = new System.Drawing.Point(6, 124);
			this.chkBatteryOffAtTestAbort.Name = "chkBatteryOffAtTestAbort";
			this.chkBatteryOffAtTestAbort.Size = new System.Drawing.Size(207, 40);
			this.chkBatteryOffAtTestAbort.TabIndex = 1;
			this.chkBatteryOffAtTestAbort.Text = "$Turn off if test aborts";
			this.chkBatteryOffAtTestAbort.CheckedChanged += new System.EventHandler(this.chkBatteryOffAtTestAbort_CheckedChanged);
			// 
			// chkBatteryOnAtTestStart
			// 
			this.chkBatteryOnAtTestStart.Font = new System.Drawing.Font("Tahoma", 8.930233f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkBatteryOnAtTestStart.ForeColor = System.Drawing.Color.Black;
			this.chkBatteryOnAtTestStart.Location = new System.Drawing.Point(6, 22);
			this.chkBatteryOnAtTestStart.Name = "chkBatteryOnAtTestStart";
			this.chkBatteryOnAtTestStart.Size = new System.Drawing.Size(207, 46);
			this.chkBatteryOnAtTestStart.TabIndex = 0;
			this.chkBatteryOnAtTestStart.Text = "$Turn on at start of test";
			this.chkBatteryOnAtTestStart.CheckedChanged += new System.EventHandler(this.chkBatteryOnAtTestStart_CheckedChanged);
			// 
			// btnRenameAll
			// 
			this.btnRenameAll.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(228)), ((System.Byte)(250)));
			this.btnRenameAll.Font = new System.Drawing.Font("Arial", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRenameAll.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnRenameAll.Location = new System.Drawing.Point(8, 109);
			this.btnRenameAll.Name = "btnRenameAll";
			this.btnRenameAll.Size = new System.Drawing.Size(185, 49);
			this.btnRenameAll.TabIndex = 46;
			this.btnRenameAll.Text = "$Rename all Sources";
			this.toolTip1.SetToolTip(this.btnRenameAll, "$Rename all sources according to defaults");
			this.btnRenameAll.UseVisualStyleBackColor = true;
			this.btnRenameAll.Click += new System.EventHandler(this.btnRenameAll_Click);
			// 
			// cmbConfigList
			// 
			this.cmbConfigList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbConfigList.Font = new System.Drawing.Font("Arial", 10.04651f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbConfigList.IgnoreThemeBackground = true;
			this.cmbConfigList.Location = new System.Drawing.Point(200, 296);
			this.cmbConfigList.Name = "cmbConfigList";
			this.cmbConfigList.Size = new System.Drawing.Size(550, 27);
			this.cmbConfigList.TabIndex = 45;
			// 
			// autoLabel1
			// 
			this.autoLabel1.BackColor = System.Drawing.Color.AliceBlue;
			this.autoLabel1.DX = -121;
			this.autoLabel1.DY = 3;
			this.autoLabel1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.autoLabel1.Font = new System.Drawing.Font("Tahoma", 10.04651f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.autoLabel1.LabeledControl = this.cmbConfigList;
			this.autoLabel1.Location = new System.Drawing.Point(79, 299);
			this.autoLabel1.Name = "autoLabel1";
			this.autoLabel1.Size = new System.Drawing.Size(117, 21);
			this.autoLabel1.TabIndex = 44;
			this.autoLabel1.Text = "$Configuration";
			this.autoLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// grpInstrument
			// 
			this.grpInstrument.Controls.Add(this.cmbInstrumentType);
			this.grpInstrument.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.grpInstrument.Font = new System.Drawing.Font("Tahoma", 7.813954f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpInstrument.ForeColor = System.Drawing.Color.Navy;
			this.grpInstrument.Location = new System.Drawing.Point(8, 16);
			this.grpInstrument.Name = "grpInstrument";
			this.grpInstrument.Size = new System.Drawing.Size(185, 80);
			this.grpInstrument.TabIndex = 43;
			this.grpInstrument.TabStop = false;
			this.grpInstrument.Text = "$Instrument Type";
			// 
			// cmbInstrumentType
			// 
			this.cmbInstrumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInstrumentType.Font = new System.Drawing.Font("Tahoma", 8.5f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cmbInstrumentType.IgnoreThemeBackground = true;
			this.cmbInstrumentType.Location = new System.Drawing.Point(10, 34);
			this.cmbInstrumentType.Name = "cmbInstrumentType";
			this.cmbInstrumentType.Size = new System.Drawing.Size(165, 25);
			this.cmbInstrumentType.TabIndex = 3;
			// 
			// grpOptions
			// 
			this.grpOptions.Controls.Add(this.chkAutoTransient);
			this.grpOptions.Controls.Add(this.chkForceTransient);
			this.grpOptions.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.grpOptions.Font = new System.Drawing.Font("Tahoma", 7.813954f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpOptions.ForeColor = System.Drawing.Color.Navy;
			this.grpOptions.Location = new System.Drawing.Point(756, 189);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Size = new System.Drawing.Size(219, 135);
			this.grpOptions.TabIndex = 41;
			this.grpOptions.TabStop = false;
			this.grpOptions.Text = "$Source Options";
			// 
			// chkAutoTransient
			// 
			this.chkAutoTransient.Font = new System.Drawing.Font("Tahoma", 8.930233f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkAutoTransient.ForeColor = System.Drawing.Color.Black;
			this.chkAutoTransient.Location = new System.Drawing.Point(6, 68);
			this.chkAutoTransient.Name = "chkAutoTransient";
			this.chkAutoTransient.Size = new System.Drawing.Size(204, 58);
			this.chkAutoTransient.TabIndex = 1;
			this.chkAutoTransient.Text = "$Promote to Transient as Needed";
			this.chkAutoTransient.CheckedChanged += new System.EventHandler(this.chkAutoTransient_CheckedChanged);
			// 
			// chkForceTransient
			// 
			this.chkForceTransient.Font = new System.Drawing.Font("Tahoma", 8.930233f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkForceTransient.ForeColor = System.Drawing.Color.Black;
			this.chkForceTransient.Location = new System.Drawing.Point(6, 24);
			this.chkForceTransient.Name = "chkForceTransient";
			this.chkForceTransient.Size = new System.Drawing.Size(204, 45);
			this.chkForceTransient.TabIndex = 0;
			this.chkForceTransient.Text = "$Force Transient in Tests";
			this.chkForceTransient.CheckedChanged += new System.EventHandler(this.chkForceTransient_CheckedChanged);
			// 
			// pnlFaceplate
			// 
			this.pnlFaceplate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlFaceplate.BackgroundImage")));
			this.pnlFaceplate.Controls.Add(this.label1);
			this.pnlFaceplate.Location = new System.Drawing.Point(200, 16);
			this.pnlFaceplate.Name = "pnlFaceplate";
			this.pnlFaceplate.Size = new System.Drawing.Size(550, 272);
			this.pnlFaceplate.TabIndex = 42;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label1.Font = new System.Drawing.Font("Tahoma", 13.95349f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(241, 223);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "+";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label1.Visible = false;
			// 
			// textBox1
			// 
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Location = new System.Drawing.Point(2, 4);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(0, 15);
			this.textBox1.TabIndex = 0;
			// 
			// toolTip1
			// 
			this.toolTip1.IsBalloon = true;
			this.toolTip1.ShowAlways = true;
			// 
			// SourcesPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.pnlTopMatter);
			this.Controls.Add(this.grid1);
			this.Font = new System.Drawing.Font("Tahoma", 7.255814f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "SourcesPanel";
			this.Size = new System.Drawing.Size(1106, 585);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.pnlTopMatter.ResumeLayout(false);
			this.pnlTopMatter.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbConfigList)).EndInit();
			this.grpInstrument.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbInstrumentType)).EndInit();
			this.grpOptions.ResumeLayout(false);
			this.pnlFaceplate.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Defaults to the StateSimul context, which takes the non-Playback, non-Recording branches
		/// throughout.
		/// </summary>
		public SourcesPanel()
			:this( EAppContext.StateSimul )
		{
		}
		
		public SourcesPanel( EAppContext eAppContext )
		{
			// Must be set before InitializeGrid and InitializeGridLiterals, which hide columns and
			// choose captions by context.
			m_eAppContext = eAppContext;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			InitializeLiterals();
			InitializeGrid();
			InitializeGridLiterals();
			// Creates the faceplate controls before anything positions them; it ends by calling
			// SetFaceplateImage for the current m_eInstrument.
			InitializeFaceplate();
			InitializeInstrumentSelector();

			// Hooked to the panel's own Resize, not the grid's, so both child areas are recentred
			// whenever the panel changes size.
			this.Resize += new EventHandler(grid1_Resize);
			this.Dock = DockStyle.Fill;

			// Pen for the span lines, reused on every paint and released in Dispose.
			m_oSpanPen = new Pen( Color.Red, 5 );
			m_oSpanPen.DashStyle = DashStyle.Dot;

			pnlFaceplate.Paint += new PaintEventHandler(faceplate_Paint);

			// Created once so the same delegate instances go to the menu builders in ResyncToModel
			// and to AdjustGridMenuItems.
			m_evtGridListSourceMenuClick = new EventHandler(sourceMenuGridList_Click);
			m_evtFaceplateSourceMenuClick = new EventHandler(sourceMenuFaceplate_Click);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}

				if( m_oSpanPen != null )
				{
					m_oSpanPen.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		#region OnFoo -- 1

		/// <summary>
		/// Skips code-driven changes, an empty selection and the trailing custom entry, which has
		/// no configuration to apply. The combo index maps straight to
		/// InstrumentConfiguration.GetConfiguration because InitializeConfigList adds
		/// AllConfigurations in order.
		/// </summary>
		private void cmbConfigList_SelectedIndexChanged(object oSender, EventArgs e)
		{
			if ( m_bIgnoreCfgComboEvent ) return;
			if ( cmbConfigList.SelectedIndex < 0 ) return;
			if ( IsCustomConfigSelected() ) return;

			InstrumentConfiguration oConfig = InstrumentConfiguration.GetConfiguration( cmbConfigList.SelectedIndex );
			bool bNewSetup = m_oTest.ApplyNewConfiguration( oConfig, true, pnlFaceplate );
			// The model refused the configuration, so the combo is put back to the previous index
			// under the guard to keep this handler from running again.
			if ( !bNewSetup )
			{
				m_bIgnoreCfgComboEvent = true;
				cmbConfigList.SelectedIndex = 
					m_ixPrevCfgSelection;
				m_bIgnoreCfgComboEvent = false;
				return;
			}

			m_ixPrevCfgSelection = cmbConfigList.SelectedIndex;
			NotifyModelChanged( true );
			grid1.Focus();
		}

		/// <summary>
		/// Always cancels the native drop-down and shows the instrument type menu just below the
		/// combo instead. The flag stops a BeforePopup raised while the menu is being shown from
		/// opening it a second time.
		/// </summary>
		private void cmbInstrumentType_BeforePopup(object oSender, System.ComponentModel.CancelEventArgs e)
		{
			if ( !m_bIgnoreCmbInstrEvent )
			{
				m_bIgnoreCmbInstrEvent = true;
				m_oIntrumentTypeMenu.Show( cmbInstrumentType, new Point( 0, cmbInstrumentType.Height ) );
				m_bIgnoreCmbInstrEvent = false;
			}
			e.Cancel = true;
		}

		/// <summary>
		/// Tag is an EInstrument for the top-level items or an InstrumentConfiguration for the
		/// F6300 submenu items. Choosing the current type does nothing. If ChangeConfiguration
		/// refuses, the combo text is set back to the model's type.
		/// </summary>
		private void menuInstrumentType_Click(object oSender, System.EventArgs e)
		{
			BarItem     item   = oSender as BarItem;

			if ( item.Tag is EInstrument )
			{
				EInstrument eNewInstrument = (EInstrument)item.Tag;
				if ( eNewInstrument == m_oTest.Configuration.InstrumentType ) return;
				cmbInstrumentType.Text = F6Shared.Localizer.EnumString( typeof( EInstrument ), item.Tag );
				bool bNewSetup;
				// Only F6150 takes the first argument set; F6150A and any other type take the
				// second.
				if ( eNewInstrument == EInstrument.F6150 )
				{
					bNewSetup = m_oTest.Configuration.ChangeConfiguration( m_oTest, pnlFaceplate, 3, 3, false, false, true );
				}
				else
				{
					bNewSetup = m_oTest.Configuration.ChangeConfiguration( m_oTest, pnlFaceplate, 2, 2, false, false, true );
				}

				if ( bNewSetup )
				{
					NotifyModelChanged( true );
					UpdateConfigurationCombobox();
				}
				else
				{
					SelectInstrument( m_oTest.Configuration.InstrumentType );
				}
			}
			else
			{
				// A configuration item sets the type text to F6300 and selects the item's label in
				// cmbConfigList, which fires cmbConfigList_SelectedIndexChanged to apply that
				// configuration.
				cmbInstrumentType.Text = F6Shared.Localizer.EnumString( typeof( EInstrument ), EInstrument.F6300 );
				cmbConfigList.SelectedItem = item.Text;
			}
		}

		/// <summary>
		/// Fills the configuration list here rather than in the constructor. The grid is placed
		/// directly below the top panel, which sits 10 px from the top.
		/// </summary>
		protected override void OnLoad( EventArgs e )
		{
			InitializeConfigList();
			SetFaceplateImage( m_eInstrument );
			grid1.SizingParent = this;
			pnlTopMatter.Top = 10;
			grid1.Top = pnlTopMatter.Bottom;
			base.OnLoad( e );
		}

		/// <summary>
		/// Hides the option groups in Recording context and centres both areas with a 10 px minimum
		/// left margin. For example, Width 1106 and pnlTopMatter width 988 give Left = (1106 - 988)
		/// / 2 = 59.
		/// </summary>
		private void grid1_Resize(object oSender, EventArgs e)
		{
			this.SuspendLayout();
			if( m_eAppContext == EAppContext.Recording )
			{
				grpOptions.Visible    = grpInstrument.Visible = false;
			}
			pnlTopMatter.Left = Math.Max( 10, ( this.Width - pnlTopMatter.Width ) / 2 );
			grid1.Left        = Math.Max( 10, ( this.Width - grid1.Width ) / 2 );
			this.ResumeLayout();
		}

		/// <summary>
		/// Maps the current grid row to its source and stores that source in the menu root's Tag
		/// for comtradeIDMenu_Click. Items 0 and 1 are enabled for voltage and for current sources
		/// respectively, item 2 is always disabled and item 3 always enabled.
		/// </summary>
		void comtradeIDMenu_BeforePopup(System.Object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
		{
			int            ixSrc     = grid1.CurrentCell.RowIndex - s_ixFirstSourceRow;
			Source         oSrc      = m_oTest.Sources[ ixSrc ];
			bool           bIsVSource = oSrc.IsVoltageSource;

			m_oPlaybackIDsMenu.ParentBarItem.Tag = oSrc;
			
			m_oPlaybackIDsMenu.ParentBarItem.Items[ 0 ].Enabled = bIsVSource;
			m_oPlaybackIDsMenu.ParentBarItem.Items[ 1 ].Enabled = !bIsVSource;
			m_oPlaybackIDsMenu.ParentBarItem.Items[ 2 ].Enabled = false;
			m_oPlaybackIDsMenu.ParentBarItem.Items[ 3 ].Enabled = true;
		}

		/// <summary>
		/// Same row-to-source mapping as the playback menu; AdjustGridMenuItems then sets the
		/// shared menu's items for this particular source.
		/// </summary>
		private void sourceMenuGridList_BeforePopup(object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
		{
			int    ixSrc     = grid1.CurrentCell.RowIndex - s_ixFirstSourceRow;
			Source oSrc      = m_oTest.Sources[ ixSrc ];

			m_oSourceIDsMenu.ParentBarItem.Tag = oSrc;

			AdjustGridMenuItems( m_oSourceIDsMenu, oSrc, m_evtGridListSourceMenuClick );
		}

		/// <summary>
		/// The clicked item's Tag type decides the action. EMenuAction and MenuPinAction tags
		/// reconfigure the source, then refresh the configuration combo and repaint the faceplate.
		/// Any other tag is a rename whose item Text is the new channel ID.
		/// </summary>
		private void sourceMenuGridList_Click(object oSender, System.EventArgs e)
		{
			BarItem     mnuItem = oSender as BarItem;
			Source      ixSrc   = (Source)m_oSourceIDsMenu.ParentBarItem.Tag;

			if ( mnuItem.Tag is EMenuAction || mnuItem.Tag is MenuPinAction )
			{
				if ( mnuItem.Tag is MenuPinAction )
				{
					HandleSourceReconfigure( (MenuPinAction)mnuItem.Tag, ixSrc );
				}
				else
				{
					HandleSourceReconfigure( (EMenuAction)mnuItem.Tag, ixSrc, ixSrc.Config.TerminalPosition );
				}
				
				UpdateConfigurationCombobox();
				pnlFaceplate.Invalidate();
			}
			else
			{
				HandleSourceRename( ixSrc, mnuItem );
			}
		}

		/// <summary>
		/// The FaceplateMenuInfo was stored by faceplateComboBox_Click. The pin is passed
		/// separately because Source is null when the menu was opened on an empty pin.
		/// </summary>
		private void sourceMenuFaceplate_Click(object oSender, System.EventArgs e)
		{
			BarItem             mnuItem   = oSender as BarItem;
			FaceplateMenuInfo   oMenuInfo = (FaceplateMenuInfo)m_oFaceplateSourceMenu.ParentBarItem.Tag;

			if ( mnuItem.Tag is EMenuAction )
			{
				HandleSourceReconfigure( (EMenuAction)mnuItem.Tag, oMenuInfo.Source, oMenuInfo.Pin );
			}
			else
			{
				HandleSourceRename( oMenuInfo.Source,  mnuItem );
			}
		}

		/// <summary>
		/// HandleSourceNameChange returns the index of another source that gave up the requested
		/// ID, or a negative value if there is none; that source takes over the old ID. sOldID is
		/// captured first for this reason, and both faceplate combos and grid name cells are
		/// refreshed.
		/// </summary>
		private void HandleSourceRename( Source oTargetSource, BarItem oMenuItem )
		{
			int       ixSrcTarget  = oTargetSource.Index;

			string    sOldID       = oTargetSource.ChannelID;

			int ixOtherSrc = HandleSourceNameChange( m_oTest, ixSrcTarget, IsToggle( oMenuItem ), oMenuItem.Text );

			int ixPinTarget = oTargetSource.Config.TerminalPosition;
			m_aoFaceplateComboBoxes[ ixPinTarget ].Text = oTargetSource.ChannelID;

			// Update the two sources' ID fields
			grid1.RefreshBinding( s_ixFirstSourceRow + ixSrcTarget, NAME );
			if ( ixOtherSrc >= 0 )
			{
				Source oOtherSrc = m_oTest.Sources[ ixOtherSrc ];
				int ixPinOther = oOtherSrc.Config.TerminalPosition;

				m_aoFaceplateComboBoxes[ ixPinOther ].Text = sOldID;
				grid1.RefreshBinding( s_ixFirstSourceRow + ixOtherSrc, NAME );
			}

			// Check if Voltage or Current changed in pin data
			if ( sOldID[ 0 ] != oTargetSource.ChannelID[ 0 ] )
			{
				int            ixRow        = s_ixFirstSourceRow + ixSrcTarget;
				Source         oPinSrc = oTargetSource;
				SourceConfig         oPinCfg      = oPinSrc.Config;

				grid1.SetCellValue( ixRow, TYPE, F6Shared.Localizer.EnumString( typeof( ESource ), oPinCfg.SourceType ) );
				grid1.SetCellValue( ixRow, PWR,  oPinCfg.StandardRating );
				grid1.SetCellValue( ixRow, PWTRN, oPinCfg.TransientRating );
				grid1.SetCellValue( ixRow, RANGE,  oPinCfg.StandardRanges );
				grid1.SetCellValue( ixRow, RGTRN, oPinCfg.TransientRanges );
			}
			NotifyModelChanged( false );
		}

		/// <summary>
		/// Tag is the chosen IWaveformProvider, or null to clear the assignment. A new provider
		/// takes the source's colour settings. The source's grid row is found by reference
		/// comparison, and its playback cell shows the provider label or becomes empty.
		/// </summary>
		private void comtradeIDMenu_Click(object oSender, System.EventArgs e)
		{
			BarItem         mnuItem      = oSender as BarItem;
			Source  oGridPlaySrc = (Source)m_oPlaybackIDsMenu.ParentBarItem.Tag;
			IWaveformProvider oNewLibrarySource = null;
			
			if ( mnuItem != null )
			{
				oGridPlaySrc.WaveformProvider = oNewLibrarySource = (IWaveformProvider)mnuItem.Tag;

				if ( oNewLibrarySource != null )
				{
					IColorizable oFileSrc = (IColorizable)oNewLibrarySource;
					IColorizable oThis    = (IColorizable)oGridPlaySrc;

					oFileSrc.DefaultColor   = oThis.DefaultColor;
					oFileSrc.CustomColor    = oThis.CustomColor;
					oFileSrc.UseCustomColor = oThis.UseCustomColor;
				}

				// Find matching source for this playback source & update string
				for ( int ixModelSrc = 0; ixModelSrc < m_oTest.Sources.Count; ixModelSrc++ )
				{
					if ( (object)( m_oTest.Sources[ ixModelSrc ] ) == (object)oGridPlaySrc )
					{
						grid1.SetCellValue( ixModelSrc + s_ixFirstSourceRow, PBSRC, oNewLibrarySource == null ? null : oNewLibrarySource.AsChannelBase.Label );
					}
				}

				NotifyModelChanged( false );
			}
		}

		/// <summary>
		/// The combo's Tag holds its terminal index, set in UpdateFaceplateFromModel. Items 0-4 act
		/// on an existing source and show only when the pin has one; items 5-12 show according to
		/// the pin's capabilities. Pin numbers in the item texts are 1-based.
		/// </summary>
		private void faceplateComboBox_Click(object oSender, System.EventArgs e)
		{
			Control  oCombo   = (Control)oSender;
			int      ixPinNum = (int)oCombo.Tag;
			int      icSpan   = 0;
			SourceConfigCap      sCap   = m_oTest.Configuration.SourceConfigCaps[ ixPinNum ];

			Source oSrcConfigured = null;
			if ( m_oTest.Configuration.IsInUse( ixPinNum ) )
			{
				foreach ( Source source in m_oTest.Sources )
				{
					if ( source.Config.TerminalPosition == ixPinNum )
					{
						oSrcConfigured = source;
						break;
					}
				}
			}

			ParentBarItem oMenuRoot = m_oFaceplateSourceMenu.ParentBarItem;

			for ( int ixItem = 0; ixItem < 5; ixItem++ )
			{
				oMenuRoot.Items[ ixItem ].Visible = oSrcConfigured != null;
			}

			if ( oSrcConfigured != null )
			{
				// icSpan stays 0 for an empty pin, so both uncombine items remain hidden.
				icSpan = oSrcConfigured.Config.TerminalSpan;

				// Item 0 is enabled only for a source that spans fewer than 2 terminals.
				oMenuRoot.Items[ 0 ].Enabled = sCap.CanBeVoltage && 
					oSrcConfigured.Config.TerminalSpan < 2;
				oMenuRoot.Items[ 1 ].Enabled = sCap.CanBeCurrent;
				oMenuRoot.Items[ 2 ].Enabled = sCap.CanBeCurrent;
				oMenuRoot.Items[ 3 ].Enabled = oSrcConfigured.IsAnyCurrentSource;
				oMenuRoot.Items[ 4 ].Enabled = sCap.CanRemove;
			}

			oMenuRoot.Items[ 5 ].Visible = sCap.CanAddVoltage;
			oMenuRoot.Items[ 6 ].Visible = sCap.CanAddCurrent;
			oMenuRoot.Items[ 7 ].Visible = sCap.CanGrow;
			oMenuRoot.Items[ 8 ].Visible = sCap.CanGrow2;
			oMenuRoot.Items[ 9 ].Visible = sCap.CanMerge;
			oMenuRoot.Items[ 10 ].Visible = sCap.CanMerge2;
			oMenuRoot.Items[ 11 ].Visible = sCap.CanUncombine && icSpan > 1;
			oMenuRoot.Items[ 12 ].Visible = sCap.CanUncombine && icSpan > 2;

			string sSrcsToMove = GetSourcesToMoveAsString( ixPinNum );

			if ( oMenuRoot.Items[ 7 ].Visible )
			{
				// ixPinNum + 1 + icSpan is the 1-based number of the first pin after the span;
				// e.g. index 1 with span 1 gives 3.
				oMenuRoot.Items[ 7 ].Text = 
					Obsaro.F6.LocalizedStrings.SR.MenuItemCombineGrow_Singular( ixPinNum + 1 + icSpan, sSrcsToMove );
			}
			if ( oMenuRoot.Items[ 8 ].Visible )
			{
				oMenuRoot.Items[ 8 ].Text = 
					Obsaro.F6.LocalizedStrings.SR.MenuItemCombineGrow_Plural( ixPinNum + 1 + icSpan, ixPinNum + 2 + icSpan, sSrcsToMove );
			}
			if ( oMenuRoot.Items[ 9 ].Visible )
			{
				oMenuRoot.Items[ 9 ].Text = 
					Obsaro.F6.LocalizedStrings.SR.MenuItemCombineMerge_Singular( ixPinNum + 1 + icSpan );
			}
			if ( oMenuRoot.Items[ 10 ].Visible )
			{
				oMenuRoot.Items[ 10 ].Text = 
					Obsaro.F6.LocalizedStrings.SR.MenuItemCombineMerge_Plural( ixPinNum + 1 + icSpan, ixPinNum + 2 + icSpan );
			}
			if ( oMenuRoot.Items[ 11 ].Visible )
			{
				// ixPinNum + icSpan is the 1-based number of the last joined pin; e.g. index 1
				// with span 2 gives 3. The plural form for span 3 names pins 3 and 4.
				oMenuRoot.Items[ 11 ].Text = 
					Obsaro.F6.LocalizedStrings.SR.MenuItemUncombine_Singular( ixPinNum + icSpan );
			}
			if ( oMenuRoot.Items[ 12 ].Visible )
			{
				oMenuRoot.Items[ 12 ].Text = 
					Obsaro.F6.LocalizedStrings.SR.MenuItemUncombine_Plural( ixPinNum + icSpan - 1, ixPinNum + icSpan );
			}
			
			oMenuRoot.Tag = new FaceplateMenuInfo( oSrcConfigured, ixPinNum );
			
			m_oFaceplateSourceMenu.Show( oCombo, oCombo.Location );
		}

		/// <summary>
		/// Draws the span lines computed by UpdateFaceplateFromModel, in pnlFaceplate client
		/// pixels, over the background image.
		/// </summary>
		private void faceplate_Paint(object oSender, PaintEventArgs e)
		{
			foreach (TwoPoints line in m_cSpanLines)
			{
				e.Graphics.DrawLine( m_oSpanPen, line.P1, line.P2 );
			}
		}

		/// <summary>
		/// Each option checkbox writes straight to the matching m_oTest property unless
		/// ResyncToModel is setting it.
		/// </summary>
		private void chkForceTransient_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( !m_bIgnoreCheckboxEvents )
			{
				m_oTest.ForceTransient = chkForceTransient.Checked;
				NotifyModelChanged( false );
			}
		}

		private void chkAutoTransient_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( !m_bIgnoreCheckboxEvents )
			{
				m_oTest.AutoUpgradeToTransient = chkAutoTransient.Checked;
				NotifyModelChanged( false );
			}
		}

		private void chkBatteryOnAtTestStart_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( !m_bIgnoreCheckboxEvents )
			{
				m_oTest.BatteryOnAtTestStart = chkBatteryOnAtTestStart.Checked;
				NotifyModelChanged( false );
			}
		}

		private void chkBatteryOffAtTestEnd_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( !m_bIgnoreCheckboxEvents )
			{
				m_oTest.BatteryOffAtTestEnd = chkBatteryOffAtTestEnd.Checked;
				NotifyModelChanged( false );
			}
		}

		private void chkBatteryOffAtTestAbort_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( !m_bIgnoreCheckboxEvents )
			{
				m_oTest.BatteryOffAtTestAbort = chkBatteryOffAtTestAbort.Checked;
				NotifyModelChanged( false );
			}
		}

		/// <summary>
		/// Counts voltage and current sources, fetches a default name string for each count, then
		/// gives each source "V" or "I" plus the next character in order. For example, with the
		/// numbers preference and three current sources, they become I1, I2 and I3. Sources that
		/// are neither kind keep their ID.
		/// </summary>
		private void btnRenameAll_Click(object sender, System.EventArgs e)
		{
			int ixVSrc  = 0;
			int ixISrc  = 0;
			foreach ( Source source in m_oTest.Sources )
			{
				if ( source.IsVoltageSource )
				{
					ixVSrc++;
				}
				else if ( source.IsAnyCurrentSource )
				{
					ixISrc++;
				}
			}
			string sVNames = InstrumentConfiguration.GetDefaultSourceNames( ixVSrc, m_oTest.Relay );
			string sINames = TestPlanBase.SessionF6Preferences.UseNumbersForISources ? 
				"123456789" : 
				InstrumentConfiguration.GetDefaultSourceNames( ixISrc, m_oTest.Relay );

			int ixCurV = 0, ixCurI = 0;
			foreach ( Source source in m_oTest.Sources )
			{
				if ( source.IsVoltageSource )
				{
					source.ChannelID = "V" + sVNames[ ixCurV++ ];
				}
				else if ( source.IsAnyCurrentSource )
				{
					source.ChannelID = "I" + sINames[ ixCurI++ ];
				}
			}

			NotifyModelChanged( true );
		}

		#endregion OnFoo

		#region CellChanged Event Handler

		/// <summary>
		/// Every bound-cell edit, in any column, is reported as a model change.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			NotifyModelChanged( false );
		}

		#endregion CellChanged Event Handler

		#region ResyncToModel -- 1

		/// <summary>
		/// The checkboxes are loaded under the guard so that their handlers don't echo the values
		/// back. The playback menu exists only in Playback context. The faceplate is updated
		/// exactly once on either branch, because SetFaceplateImage calls UpdateFaceplateFromModel
		/// itself once m_oTest is set.
		/// </summary>
		protected override void ResyncToModel()
		{
			m_oTest = ((TransWinDispatcherBase)Dispatcher).Test;

			m_bIgnoreCheckboxEvents = true;
			chkAutoTransient.Checked = m_oTest.AutoUpgradeToTransient;
			chkForceTransient.Checked = m_oTest.ForceTransient;
			chkBatteryOnAtTestStart.Checked = m_oTest.BatteryOnAtTestStart;
			chkBatteryOffAtTestEnd.Checked = m_oTest.BatteryOffAtTestEnd;
			chkBatteryOffAtTestAbort.Checked = m_oTest.BatteryOffAtTestAbort;
			m_bIgnoreCheckboxEvents = false;

			if( m_eAppContext == EAppContext.Playback )
			{
				m_oPlaybackIDsMenu = BuildPlaybackChannelsMenu( (TwPlaybackTest)m_oTest, new EventHandler( comtradeIDMenu_Click ) );
				m_oPlaybackIDsMenu.BeforePopup += new CancelMouseEventHandler(comtradeIDMenu_BeforePopup);
			}

			// Big perf gain to build menus only once. Be sure to hook up BeforePopups for the dynamic updates.
			m_oSourceIDsMenu = BuildGridListSourceMenu( m_evtGridListSourceMenuClick );
			m_oSourceIDsMenu.BeforePopup += new CancelMouseEventHandler(sourceMenuGridList_BeforePopup);

			m_oFaceplateSourceMenu = BuildFaceplateSourceMenu( m_evtFaceplateSourceMenuClick );

			if ( m_oIntrumentTypeMenu == null )
			{
				m_oIntrumentTypeMenu = BuildInstrumentTypesMenu();
				cmbInstrumentType.PopupControl = new Label(); // Unused dummy needs to be set or won't take events
			}

			// Do this up front because ResyncSingleGridToModel will cause multiple refreshes of the faceplate
			// before the instrument type has been updated to match the model.
			ResyncSingleGridToModel( grid1, true );

			if ( m_eInstrument != m_oTest.Configuration.InstrumentType )
			{
				m_eInstrument = m_oTest.Configuration.InstrumentType;
				SelectInstrument( m_eInstrument );
				SetFaceplateImage( m_eInstrument );
			}
			else
			{
				UpdateFaceplateFromModel();
			}
		}

		#endregion ResyncToModel

		#region Initialize either the combobox or grid on the Sources page
		/// <summary>
		/// Initialize Grid.
		/// </summary>
		private void InitializeGrid()
		{
			// Hides the row and column headers and freezes the three title and header rows so they
			// stay visible while scrolling. Playback widens column 4 for channel names and hides
			// HI; Recording hides both DC and HI.
			grid1.BeginUpdate();

			grid1.HideRows[ 0 ] = true;
			grid1.HideCols[ 0 ] = true;
			grid1.Rows.FrozenCount = s_ixFirstSourceRow - 1;

			// Playback not available in productivity
			if( m_eAppContext == EAppContext.Playback )
			{
				grid1.ColWidths[ PBSRC ] = 150;
				grid1.HideCols[ HI ] = true;
			}
			else if( m_eAppContext == EAppContext.Recording )
			{
				grid1.HideCols[ DC ] = grid1.HideCols[ HI ] = true;
			}

			grid1.VMargin = 10;
			grid1.HMargin = 2;

			grid1.ForceVerticalFitToParent = true;

			grid1.EndUpdate( true );
		}

		/// <summary>
		/// Overwrites the designer placeholders with localized strings.
		/// </summary>
		private void InitializeLiterals()
		{
			chkForceTransient.Text        = SR.Sources_ForceTransient;
			chkAutoTransient.Text         = SR.Sources_PromoteToTransient;
			grpOptions.Text               = SR.Sources_SourceOpts;
			grpInstrument.Text            = SR.Sources_InstType;
			autoLabel1.Text               = SR.Sources_Configuration;
			btnRenameAll.Text             = SR.Sources_RenameSources;
			chkBatteryOnAtTestStart.Text  = SR.Sources_TurnOnAtStart;
			chkBatteryOffAtTestEnd.Text   = SR.Sources_TurnOffAtEnd;
			chkBatteryOffAtTestAbort.Text = SR.Sources_TurnOffIfAbort;
			groupBox1.Text                = SR.Sources_Battery_Options;
			toolTip1.SetToolTip( btnRenameAll, SR.Sources_RenameSourcesTT );
		}

		/// <summary>
		/// Initialize Grid Literals.
		/// </summary>
		private void InitializeGridLiterals()
		{
			// These cells match the designer's range styles; column 4's row-2 caption depends on
			// the context.
			grid1.SetCellValue( 1,      TITLE,        SR.Sources_Sources );
			grid1.SetCellValue( 1,      FRQH,         SR.Sources_RefFrequency );
			grid1.SetCellValue( 2,      SRC,          SR.Sources_Source );
			if( m_eAppContext == EAppContext.Playback )
			{
				grid1.SetCellValue( 2,      PBSRC,        SR.Sources_PlaybackChan );
			}
			else
			{
				grid1.SetCellValue( 2,      PBSRC,        SR.Sources_DCOnly );
			}
			grid1.SetCellValue( 2,      ENABL,        SR.Sources_Enable_Recd );
			grid1.SetCellValue( 2,      HI,           SR.Sources_UseHiRange );
			grid1.SetCellValue( 2,      TYPE,         SR.Sources_Type );
			grid1.SetCellValue( 2,      PWR,          SR.Sources_PowerRating );
			grid1.SetCellValue( 2,      RANGE,        SR.Sources_Ranges );

			grid1.SetCellValue( 3,      NAME,         SR.Sources_Name );
			grid1.SetCellValue( 3,      PIN,          SR.Sources_Number );
			grid1.SetCellValue( 3,      LBL,          SR.Sources_Label );
			grid1.SetCellValue( 3,      PWSTD,        SR.Sources_Standard );
			grid1.SetCellValue( 3,      PWTRN,        SR.Sources_Transient );
			grid1.SetCellValue( 3,      RGSTD,        SR.Sources_Standard );
			grid1.SetCellValue( 3,      RGTRN,        SR.Sources_Transient );
		}

		/// <summary>
		/// The items follow AllConfigurations' order so that combo indexes equal configuration
		/// indexes, and the custom entry is added last because IsCustomConfigSelected and
		/// UpdateConfigurationCombobox treat the final index as custom. The handler is attached
		/// after the reset to -1, so the reset applies nothing.
		/// </summary>
		private void InitializeConfigList()
		{
			System.Collections.Generic.List<InstrumentConfiguration> aoConfig = InstrumentConfiguration.AllConfigurations;

			foreach( InstrumentConfiguration oConfig in aoConfig )
			{
				cmbConfigList.Items.Add( oConfig.Label );
			}
			cmbConfigList.Items.Add( SR.ConfigList_CustomConfig );

			cmbConfigList.SelectedIndex = -1;
			cmbConfigList.SelectedIndexChanged += new EventHandler(cmbConfigList_SelectedIndexChanged);
		}

		/// <summary>
		/// Builds twelve combos, twelve pin-number labels "1" to "12" and twelve dim-out labels.
		/// The combos and pin labels are added to the panel now; the dim-out labels are added only
		/// when a pin is unoccupied. The fixed label location is replaced in SetFaceplateImage.
		/// </summary>
		private void InitializeFaceplate()
		{
			EventHandler oMenuClickHandler = new EventHandler( faceplateComboBox_Click );
	
			m_aoFaceplateComboBoxes = new ComboLabelMenu[ s_icMaxRowOutputs ];

			for ( int ixOutput = 0; ixOutput < s_icMaxRowOutputs; ixOutput++ )
			{
				ComboLabelMenu oCombo = new ComboLabelMenu();
				
				oCombo.BackColor = Color.LightYellow;
				oCombo.Name      = "cmb" + ixOutput;
				oCombo.TabIndex  = 20 + ixOutput;
				oCombo.Button.Click += oMenuClickHandler;
				m_aoFaceplateComboBoxes[ ixOutput ] = oCombo;
			}

			pnlFaceplate.Controls.AddRange( m_aoFaceplateComboBoxes );

			m_aoFaceplateLabels = new Label[ s_icMaxRowOutputs ];

			for ( int ixOutput = 0; ixOutput < s_icMaxRowOutputs; ixOutput++ )
			{
				Label oLbl = new Label();

				oLbl.BackColor = Color.Transparent;
				oLbl.Font     = new Font( "Arial Narrow", 7.813954f, FontStyle.Bold, GraphicsUnit.Point, ((System.Byte)(0)) );
				oLbl.Location = new Point( 339, 154 );
				oLbl.Name     = "lbl" + ixOutput;
				oLbl.Size     = new Size( 18, 20 );
				oLbl.TabIndex = 100 + ixOutput;
				oLbl.Text     = ( ixOutput + 1 ).ToString();

				m_aoFaceplateLabels[ ixOutput ] = oLbl;
			}

			pnlFaceplate.Controls.AddRange( m_aoFaceplateLabels );

			m_aoDimOutLabels = new Label[ s_icMaxRowOutputs ];

			Size oDimOutDim = new Size( s_oXOUT_DIM, s_oXOUT_DIM );
			
			for ( int ixOutput = 0; ixOutput < s_icMaxRowOutputs; ixOutput++ )
			{
				m_aoDimOutLabels[ ixOutput ]       = new Label();
				m_aoDimOutLabels[ ixOutput ].Size  = oDimOutDim;
				m_aoDimOutLabels[ ixOutput ].BackColor = S_6150_XOUT_COLOR;
			}

			m_aoImage[ 0 ] = new Bitmap( this.GetType().Assembly.GetManifestResourceStream( "Obsaro.TransWin.images.F6150_Panel.bmp" ) );
			m_aoImage[ 1 ] = new Bitmap( this.GetType().Assembly.GetManifestResourceStream( "Obsaro.TransWin.images.F6300_Panel.bmp" ) );

			SetFaceplateImage( m_eInstrument );
		}

		void InitializeInstrumentSelector()
		{
			cmbInstrumentType.PopupContainer.BeforePopup += new CancelEventHandler(cmbInstrumentType_BeforePopup);
		}

		#endregion Initialize either the combobox or grid on the Sources page

		#region ResyncGridToModel 

		/// <summary>
		/// Resync grid.
		/// </summary>
		protected override void ResyncGridToModel( BoundGrid oGrid, bool bPreserveColumnWidths )
		{
			// After this, RowCount grows by the source count; e.g. four sources give 7 rows, with
			// sources in rows 4-7.
			grid1.RowCount = 3; // Reset in case model has no sources

			// Binds the reference frequency value into row 1, column 11, beside its caption.
			grid1.SetDecimalBinding(      1, 11, this, null, m_oTest, "CyclesReferenceFrequency", TestPlanBase.SessionF6Preferences.GridBasicFormatStringCycles );

			int icSrc = m_oTest.Sources.Count;
			if ( icSrc > 0 )
			{
				grid1.RowCount += icSrc;

				// Base styles cover each column from the first source row to the last row; the
				// final range makes columns TYPE through ColCount (7-11) spin cells.
				grid1.SetBaseStyle( EGridBaseStyle.POPUP_MENU,	Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( s_ixFirstSourceRow, NAME, grid1.RowCount, NAME ) );
				grid1.SetBaseStyle( EGridBaseStyle.SPIN,		Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( s_ixFirstSourceRow, PIN, grid1.RowCount, PIN ) );
				grid1.SetBaseStyle( m_eAppContext == EAppContext.Playback ? 
					EGridBaseStyle.STRING : EGridBaseStyle.CHECKBOX,    Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( s_ixFirstSourceRow, DC, grid1.RowCount, DC ) );
				grid1.SetBaseStyle( EGridBaseStyle.CHECKBOX,    Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( s_ixFirstSourceRow, ENABL, grid1.RowCount, HI ) );
				grid1.SetBaseStyle( EGridBaseStyle.SPIN,		Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells( s_ixFirstSourceRow, TYPE, grid1.RowCount, grid1.ColCount ) );

				for ( int ixSrc = 0; ixSrc < icSrc; ixSrc++ )
				{
					int     ixRow = s_ixFirstSourceRow + ixSrc;
					Source  oSrc  = m_oTest.Sources[ ixSrc ];
					SourceConfig  oDef  = oSrc.Config;
					
					// The name cell is bound to ChannelID with the shared popup menu. The pin
					// count is written as a plain value, so it changes only on the next resync.
					grid1.SetPopupMenuBinding(  ixRow, NAME, this, ixSrc, oSrc,     "ChannelID",            m_oSourceIDsMenu );
					grid1.SetCellValue( ixRow, PIN, oDef.Pins );
					grid1.SetTextBinding(  ixRow, LBL, this, ixSrc, oSrc,    "Label" );

					if ( m_eAppContext == EAppContext.Playback )
					{
						Source oPBSrc  = oSrc;
					
						// The playback cell has a menu but no data member; its text is set here
						// and by comtradeIDMenu_Click, and the cell is read-only so only the menu
						// can change it.
						grid1.SetPopupMenuBinding( ixRow, PBSRC, this, ixSrc, null, null, m_oPlaybackIDsMenu );
						grid1.SetCellValue( ixRow, PBSRC, oPBSrc.WaveformProvider == null ? null : oPBSrc.WaveformProvider.AsChannelBase.Label );
						grid1.SetCellReadOnly( ixRow, PBSRC, true );
					}
					else
					{
						grid1.SetCheckBoxBinding(  ixRow, DC, this, ixSrc, oSrc, "ForceDCSource" );
					}
					grid1.SetCheckBoxBinding(  ixRow, ENABL, this, ixSrc, oSrc, "RecordingEnabled" );
					grid1.SetCheckBoxBinding(  ixRow, HI, this, ixSrc, oSrc, "UseHighestRange" );

					grid1.SetCellValue( ixRow, TYPE,    F6Shared.Localizer.EnumString( typeof( ESource ), oDef.SourceType ) );
					grid1.SetCellValue( ixRow, PWSTD,   oDef.StandardRating );
					grid1.SetCellValue( ixRow, PWTRN,  oDef.TransientRating );
					grid1.SetCellValue( ixRow, RGSTD,   oDef.StandardRanges );
					grid1.SetCellValue( ixRow, RGTRN,  oDef.TransientRanges );
				}
			}
		}

		#endregion ResyncGridToModel

		#region OtherPublics
		/// <summary>
		/// Hides every combo and shows one per source at its TerminalPosition, marking that pin and
		/// any spanned pins as occupied. Usable pins that are not in use get a "..." combo, and
		/// each unoccupied pin gets a dim-out square. It then rebuilds the span lines and shifts
		/// spanned combos, updates the configuration combo and repaints.
		/// </summary>
		private void UpdateFaceplateFromModel()
		{
			pnlFaceplate.SuspendLayout();
			int ixCircuitLoc;
			int ixCircuitLocY;
			bool bIs6300 = (m_oTest.Configuration.InstrumentType == EInstrument.F6300);
			int ixInstrumentType = bIs6300 ? 1 : 0;
			bool[] abOccupied = new bool[ m_aoFaceplateComboBoxes.Length ];

			foreach ( Control oCombo in m_aoFaceplateComboBoxes )
			{
				oCombo.Visible  = false;
			}

			// Set up channel id's
			foreach( Source source in m_oTest.Sources )
			{
				int ixTerminal = source.Config.TerminalPosition;
				ComboLabelMenu oCombo = m_aoFaceplateComboBoxes[ ixTerminal ];
				oCombo.Visible = true;
				oCombo.Button.Tag = ixTerminal;
				oCombo.Text    = source.ChannelID;
				abOccupied[ ixTerminal ] = true;

				// A span of 2 also marks the next position, and a span of 3 the next two.
				if ( source.Config.TerminalSpan > 1 )
				{
					abOccupied[ ixTerminal + 1 ] = true;
				}
				if ( source.Config.TerminalSpan > 2 )
				{
					abOccupied[ ixTerminal + 2 ] = true;
				}
			}

			// show unused pins
			for ( int ixOutput = 0; ixOutput < s_icMaxRowOutputs; ixOutput++ )
			{
				if ( !m_oTest.Configuration.IsInUse( ixOutput ) &&
					  m_oTest.Configuration.CanUse( ixOutput ) )
				{
					m_aoFaceplateComboBoxes[ ixOutput ].Visible  = true;
					m_aoFaceplateComboBoxes[ ixOutput ].Button.Tag = ixOutput;
					m_aoFaceplateComboBoxes[ ixOutput ].Text     = "...";
				}
			}

			// Add dim out outlines
			foreach ( Label oXOut in m_cDimOuts )
			{
				pnlFaceplate.Controls.Remove( oXOut );
			}
			m_cDimOuts.Clear();
			
			// For example, with the F6300 image (index 1) and pin 8 unoccupied: model pin 2, X =
			// 215 - 25 = 190, Y = 162 - 25 = 137, tinted with the F6300 colour.
			for ( int ixImagePin = 0; ixImagePin < abOccupied.Length; ixImagePin++ )
			{
				if ( !abOccupied[ ixImagePin ] )
				{
					// 0-5 are ROW_OUTPUTS_TOP, 6-11 are ROW_VOLTAGE_OUTPUTS_BOTTOM/ROW_CURRENT_OUTPUTS_BOTTOM
					int ixModelPin     = ixImagePin > 5 ? ixImagePin - 6 : ixImagePin;
					// Only the F6300 bottom row uses the cyan tint; every other unoccupied pin
					// uses the yellow tint.
					Color oOutColor    = bIs6300 && ixImagePin > 5 ? s_6300_XOUT_COLOR : S_6150_XOUT_COLOR;
					int ixXOutOffset   = s_oXOUT_DIM / 2;

					ixCircuitLoc       = -ixXOutOffset + s_aaiOFFSETS_X[ ixInstrumentType ][ ixModelPin ];
					ixCircuitLocY       = -ixXOutOffset + s_aaiOFFSETS_Y[ ixInstrumentType ][ ixImagePin > 5 ? 1 : 0 ];

					Label oXOut     = m_aoDimOutLabels[ ixImagePin ];

					oXOut.Location  = new Point( ixCircuitLoc, ixCircuitLocY );
					oXOut.BackColor = oOutColor;
					m_cDimOuts.Add( oXOut );
				}
			}

			if ( m_cDimOuts.Count > 0 )
			{
				pnlFaceplate.Controls.AddRange( (Control[])m_cDimOuts.ToArray( typeof( Control ) ) );
			}
	
			// Add combined outputs span positions
			m_cSpanLines.Clear();
			foreach( Source source in m_oTest.Sources )
			{
				int ixTerminal = source.Config.TerminalPosition;
				if ( source.Config.TerminalSpan > 1 )
				{
					// 0-5 are ROW_OUTPUTS_TOP, 6-11 are ROW_VOLTAGE_OUTPUTS_BOTTOM/ROW_CURRENT_OUTPUTS_BOTTOM
					int ixModelPin     = ixTerminal > 5 ? ixTerminal - 6 : ixTerminal;
					// For example, with the first offset table, terminal 1 and span 2: the line
					// runs at y = 58 from x = 20 + 119 = 139 to x = -20 + 208 = 188, across the
					// gap to the next pin.
					ixCircuitLocY   = s_aaiOFFSETS_Y[ ixInstrumentType ][ ixTerminal > 5 ? 1 : 0 ];
					int ix1 = 20 + s_aaiOFFSETS_X[ ixInstrumentType ][ ixModelPin ];
					int ix2 = -20 + s_aaiOFFSETS_X[ ixInstrumentType ][ ixModelPin + 1 ];

					TwoPoints oLine = new TwoPoints();
					oLine.P1        = new Point( ix1, ixCircuitLocY );
					oLine.P2        = new Point( ix2, ixCircuitLocY );
					m_cSpanLines.Add( oLine );

					if ( source.Config.TerminalSpan > 2 )
					{
						ix1 = 20 + s_aaiOFFSETS_X[ ixInstrumentType ][ ixModelPin + 1 ];
						ix2 = -20 + s_aaiOFFSETS_X[ ixInstrumentType ][ ixModelPin + 2 ];

						TwoPoints oLine3 = new TwoPoints();
						oLine3.P1        = new Point( ix1, ixCircuitLocY );
						oLine3.P2        = new Point( ix2, ixCircuitLocY );
						m_cSpanLines.Add( oLine3 );
					}

					// The combo of a spanned source moves right of its first pin, e.g. 119 + 26 =
					// 145 instead of the usual 119 - 24 = 95.
					m_aoFaceplateComboBoxes[ ixTerminal ].Left = s_aaiOFFSETS_X[ ixInstrumentType ][ ixTerminal % 6 ] + 26;
				}
				else
				{
					m_aoFaceplateComboBoxes[ ixTerminal ].Left = s_aaiOFFSETS_X[ ixInstrumentType ][ ixTerminal % 6 ] - 24;
				}
			}

			UpdateConfigurationCombobox();

			pnlFaceplate.Invalidate();
			pnlFaceplate.ResumeLayout( true );
		}
		#endregion OtherPublics
	
		#region Privates

		/// <summary>
		/// Changes only the displayed text; the actual type change happens in
		/// menuInstrumentType_Click.
		/// </summary>
		private void SelectInstrument( EInstrument eInstrument )
		{
			cmbInstrumentType.Text = F6Shared.Localizer.EnumString( typeof( EInstrument ), eInstrument );
		}

		/// <summary>
		/// Sets the background and places combos and pin labels from the offset tables. Top-row
		/// combos sit 23 or 25 px below the top offset. Bottom-row combos on the first table sit 53
		/// px above its offset (226 - 53 = 173), and on the F6300 table 25 px below it (162 + 25 =
		/// 187). Only bottom-row combos are recoloured per instrument.
		/// </summary>
		private void SetFaceplateImage( EInstrument eInstrument )
		{
			bool bIs6300 = ( eInstrument == EInstrument.F6300 );
			pnlFaceplate.BackgroundImage = m_aoImage[ bIs6300 ? 1 : 0 ];
			int ix6300Indx = bIs6300 ? 1 : 0;
			Color oShading = bIs6300 ? s_6300_COMBO_COLOR : S_6150_COMBO_COLOR;

			for ( int ixPin = 0; ixPin < 6; ixPin++ )
			{
				// voltage & current outs share same x axis value
				m_aoFaceplateComboBoxes[ ixPin ].Top  = s_aaiOFFSETS_Y[ ix6300Indx ][ 0 ] + ( bIs6300 ? 23 : 25 );
				m_aoFaceplateComboBoxes[ ixPin + 6 ].Top  = s_aaiOFFSETS_Y[ ix6300Indx ][ 1 ] + ( bIs6300 ? 25 : -53 );
				m_aoFaceplateComboBoxes[ ixPin ].Left     = s_aaiOFFSETS_X[ ix6300Indx ][ ixPin ] - 24;
				m_aoFaceplateComboBoxes[ ixPin + 6 ].Left = s_aaiOFFSETS_X[ ix6300Indx ][ ixPin ] - 24;
				m_aoFaceplateComboBoxes[ ixPin + 6 ].BackColor = oShading;

				m_aoFaceplateLabels[ ixPin ].Top   = s_aaiOFFSETS_Y[ ix6300Indx ][ 0 ] - 25;
				m_aoFaceplateLabels[ ixPin + 6 ].Top   = s_aaiOFFSETS_Y[ ix6300Indx ][ 1 ] - 25;
				m_aoFaceplateLabels[ ixPin ].Left  = s_aaiOFFSETS_X[ ix6300Indx ][ ixPin ] + 19;
				m_aoFaceplateLabels[ ixPin + 6 ].Left  = s_aaiOFFSETS_X[ ix6300Indx ][ ixPin ] + 19;
			}

			// Update Faceplate if m_oTest is already in existence (ie, we're not in
			// the c'tor).
			if ( m_oTest != null ) UpdateFaceplateFromModel();

		}

		/// <summary>
		/// Relies on InitializeConfigList adding the custom entry last.
		/// </summary>
		private bool IsCustomConfigSelected()
		{
			return cmbConfigList.SelectedIndex == cmbConfigList.Items.Count - 1;
		}

		/// <summary>
		/// Does nothing before OnLoad fills the list. Otherwise it selects the matching predefined
		/// configuration, or the custom entry if none matches, under the guard so nothing is
		/// reapplied, and writes the chosen index and label back to the model.
		/// </summary>
		private void UpdateConfigurationCombobox()
		{
			if ( cmbConfigList.Items.Count > 0 )
			{
				int ixMatchingConfig = GetIndexOfMatchingPredefinedConfig( m_oTest.Sources );

				m_bIgnoreCfgComboEvent = true;

				cmbConfigList.SelectedIndex = ixMatchingConfig >= 0 ?
					ixMatchingConfig :
					cmbConfigList.Items.Count - 1; // last == custom Config choice

				m_oTest.Configuration.StandardConfigurationIndex = cmbConfigList.SelectedIndex;
				m_oTest.Configuration.Label = cmbConfigList.Text;

				m_bIgnoreCfgComboEvent = false;
			}
		}

		/// <summary>
		/// The root holds two EInstrument items and an F6300 submenu with one item per F6300
		/// configuration; the Tag types drive the two branches of menuInstrumentType_Click.
		/// </summary>
		private PopupMenu BuildInstrumentTypesMenu()
		{
			ParentBarItem  mnuRoot = MenuHelper.CreateParentItem( string.Empty );
			EventHandler    oHandler = new EventHandler( menuInstrumentType_Click );

			mnuRoot.Items.Add( MenuHelper.CreateItem( Obsaro.F6.LocalizedStrings.SR.EInstrument_F6150, oHandler, ( EInstrument.F6150  ) ) );
			mnuRoot.Items.Add( MenuHelper.CreateItem( Obsaro.F6.LocalizedStrings.SR.EInstrument_F6150A, oHandler, ( EInstrument.F6150A ) ) );

			ParentBarItem mnu6300 = MenuHelper.CreateParentItem( Obsaro.F6.LocalizedStrings.SR.EInstrument_F6300 );
			foreach ( InstrumentConfiguration config in InstrumentConfiguration.AllConfigurations )
			{
				if ( config.InstrumentType == EInstrument.F6300 )
				{
					mnu6300.Items.Add( MenuHelper.CreateItem( config.Label, oHandler, ( config ) ) );
				}
			}

			PopupMenu oPopup  = new PopupMenu();
			mnuRoot.Items.Add( mnu6300 );
			oPopup.ParentBarItem = mnuRoot;
			
			return oPopup;
		}

		#endregion Privates

		#region Nested types
		/// <summary>
		/// ShowPopup is ignored when it comes within 100 ms of the previous call. The timestamp
		/// updates on every call, ignored or not, so rapid repeated calls keep being suppressed.
		/// </summary>
		class HackedComboDropDown : ComboDropDown
		{
			System.DateTime m_oPrevTimestamp = System.DateTime.Now;

			protected override void ShowPopup()
			{
				if ( System.DateTime.Now.Subtract( m_oPrevTimestamp ) > System.TimeSpan.FromMilliseconds( 100 ) )
				{
					base.ShowPopup ();
				}
				m_oPrevTimestamp = System.DateTime.Now;
			}
		}
		#endregion Nested types
	}
}
