using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Util;
using Obsaro.TransWin.Shared;
using Obsaro.Infrastructure;

namespace Obsaro.TransWin.StateSimulation
{
public class StatesDetailPanel : SourceEditorLeafPanelBase , IStateNavigationListener, ICellChangeListener
{
	private const int s_ixFirstRowSources = 4;
	private const int s_icMaxRowSources = 9;
	private const int s_icMaxRowOutputs = 6;
	private const int s_icMaxRowDuration = 6;
	private const int s_icMaxRowTimers = 6;

	private int m_ixColoringSource;
	private bool m_bIgnoreCheckboxEvents;
	private PopupMenu m_oSourceIDsMenu;
	private EventHandler m_evtSourceIDHandler;

	private Obsaro.F6.UI.StatesDetailsNavigator statesDetailsNavigator1;
	private Obsaro.F6.UI.TwPhasor Phasor1;
	private Obsaro.UI.Grid.BoundGrid grdDetails;
	private Obsaro.UI.Grid.BoundGrid grdTimers;
	private Obsaro.UI.Grid.BoundGrid grdOutputs;
	private Obsaro.UI.Grid.BoundGrid grdSources;
	private System.Windows.Forms.ImageList imageList1;
	private Syncfusion.Windows.Forms.PopupControlContainer popupControlContainer1;
	private Syncfusion.Windows.Forms.ColorUIControl colorUIControl1;
	private System.Windows.Forms.ImageList wiredInputTypesImageList;
	private System.Windows.Forms.Panel pnlSourcesTools;
	private Obsaro.UI.Shared.HintPanelButton btnPhaseRotate;
	private System.Windows.Forms.CheckBox chkUseCommonFrequency;
	private System.Windows.Forms.ToolTip toolTip1;
	private System.ComponentModel.IContainer components;

	public StatesDetailPanel( )
	{
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
		InitializeComponentLiterals();

		InitializeGrids( );
		InitializeGridLiterals( );

		Dock = DockStyle.Fill;

		for ( int ix = 1; ix <= 16; ix++ )
			m_cOutputIDs.Add( string.Format( "LP{0}", ix ) );

		statesDetailsNavigator1.StateNavigationListener = this;

		// literals
		chkUseCommonFrequency.Text = LocalizedStrings.SR.SSGrid_UseCommonFreq;

		// events
		Phasor1.PhasorChanging += new TwPhasorChangingEventHandler( Phasor1_PhasorChanging );
		Phasor1.PhasorChanged += new TwPhasorChangedEventHandler( Phasor1_PhasorChanged );

		chkUseCommonFrequency.CheckedChanged += new System.EventHandler(chkUseCommonFrequency_CheckedChanged);
		colorUIControl1.ColorSelected  += new EventHandler( colorUIControl1_ColorSelected );
		
		popupControlContainer1.BeforePopup += new System.ComponentModel.CancelEventHandler(popupControlContainer1_BeforePopup);

		// syncfusion
		grdSources.SizeChanged += new EventHandler( grdSources_SizeChanged );

		grdDetails.CurrentCellValidating += new CancelEventHandler( grdDetails_CurrentCellValidating );

		m_evtSourceIDHandler = new EventHandler( sourceIDMenu_Click );

	}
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatesDetailPanel));
		this.imageList1 = new System.Windows.Forms.ImageList(this.components);
		this.popupControlContainer1 = new Syncfusion.Windows.Forms.PopupControlContainer();
		this.colorUIControl1 = new Syncfusion.Windows.Forms.ColorUIControl();
		this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
		this.pnlSourcesTools = new System.Windows.Forms.Panel();
		this.chkUseCommonFrequency = new System.Windows.Forms.CheckBox();
		this.btnPhaseRotate = new Obsaro.UI.Shared.HintPanelButton(this.components);
		this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
		this.statesDetailsNavigator1 = new Obsaro.F6.UI.StatesDetailsNavigator();
		this.Phasor1 = new Obsaro.F6.UI.TwPhasor();
		this.grdDetails = new Obsaro.UI.Grid.BoundGrid();
		this.grdTimers = new Obsaro.UI.Grid.BoundGrid();
		this.grdOutputs = new Obsaro.UI.Grid.BoundGrid();
		this.grdSources = new Obsaro.UI.Grid.BoundGrid();
		((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.grdTimers)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.grdOutputs)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.grdSources)).BeginInit();
		this.popupControlContainer1.SuspendLayout();
		this.pnlSourcesTools.SuspendLayout();
		this.SuspendLayout();
		this.statesDetailsNavigator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this.statesDetailsNavigator1.CurrentState = 0;
		this.statesDetailsNavigator1.Location = new System.Drawing.Point(8, 12);
		this.statesDetailsNavigator1.Name = "statesDetailsNavigator1";
		this.statesDetailsNavigator1.Size = new System.Drawing.Size(1024, 56);
		this.statesDetailsNavigator1.StateNavigationListener = null;
		this.statesDetailsNavigator1.TabIndex = 5;
		this.Phasor1.BackColor = System.Drawing.Color.WhiteSmoke;
		this.Phasor1.Location = new System.Drawing.Point(668, 73);
		this.Phasor1.Name = "Phasor1";
		this.Phasor1.Size = new System.Drawing.Size(320, 270);
		this.Phasor1.TabIndex = 6;
		this.grdDetails.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
		this.grdDetails.BreakGroupColsModulo = 2;
		this.grdDetails.BreakGroupRowsModulo = 5;
		this.grdDetails.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateDisabledCellIfBaseStyleIsReadOnly;
		this.grdDetails.ColCount = 3;
		this.grdDetails.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																										new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 8),
																										new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 78),
																										new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 86),
																										new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 228)});
		this.grdDetails.CountBreakColGroups_L2R = null;
		this.grdDetails.CountBreakRowGroups_B2T = null;
		this.grdDetails.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
																									  Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3),
																									  Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 1, 3, 2),
																									  Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 2),
																									  Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 7, 1)});
		this.grdDetails.DefaultColWidth = 100;
		this.grdDetails.DefaultRowHeight = 23;
		this.grdDetails.ForceGridToExactSize = false;
		this.grdDetails.ForceVerticalFitToParent = false;
		this.grdDetails.ForeColor = System.Drawing.SystemColors.ControlText;
		this.grdDetails.HighlightFrozenLine = false;
		this.grdDetails.HMargin = 10;
		this.grdDetails.HorizontalThumbTrack = true;
		this.grdDetails.HScrollPixel = true;
		this.grdDetails.Location = new System.Drawing.Point(8, 408);
		this.grdDetails.MaxRows = -1;
		this.grdDetails.Name = "grdDetails";
		this.grdDetails.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
		gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
		gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
		gridRangeStyle1.StyleInfo.Text = "$State Details";
		gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
		gridRangeStyle2.StyleInfo.BaseStyle = "RowHeader2";
		gridRangeStyle2.StyleInfo.Text = "$Max Duration";
		gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
		gridRangeStyle3.StyleInfo.BaseStyle = "RowHeader2";
		gridRangeStyle3.StyleInfo.Text = "$L/R Time";
		gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
		gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle4.StyleInfo.Text = "$Transition";
		gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
		gridRangeStyle5.StyleInfo.BaseStyle = "RowHeader3";
		gridRangeStyle5.StyleInfo.Text = "$Trigger";
		gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
		gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader3";
		gridRangeStyle6.StyleInfo.Text = "$Event";
		gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
		gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader3";
		gridRangeStyle7.StyleInfo.Text = "$Transition To";
		gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
		gridRangeStyle8.StyleInfo.BaseStyle = "RowHeader3";
		gridRangeStyle8.StyleInfo.Text = "$Delay";
		this.grdDetails.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
																									gridRangeStyle1,
																									gridRangeStyle2,
																									gridRangeStyle3,
																									gridRangeStyle4,
																									gridRangeStyle5,
																									gridRangeStyle6,
																									gridRangeStyle7,
																									gridRangeStyle8});
		this.grdDetails.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ModifyCurrentRange | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IntelliResizeCellsBehavior | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingleRowColWithMouse;
		this.grdDetails.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.grdDetails.RowCount = 7;
		this.grdDetails.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
																										new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
		this.grdDetails.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
		this.grdDetails.Size = new System.Drawing.Size(466, 248);
		this.grdDetails.SizingParent = this;
		this.grdDetails.SmartSizeBox = false;
		this.grdDetails.TabIndex = 7;
		this.grdDetails.ThemesEnabled = true;
		this.grdDetails.VerticalThumbTrack = true;
		this.grdDetails.VMargin = 10;
		this.grdDetails.VScrollPixel = true;
		this.grdDetails.WatermarkString = null;
		this.grdDetails.WrapByColumns = false;
		this.grdTimers.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
		this.grdTimers.BreakGroupColsModulo = 2;
		this.grdTimers.BreakGroupRowsModulo = 5;
		this.grdTimers.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateDisabledCellIfBaseStyleIsReadOnly;
		this.grdTimers.ColCount = 2;
		this.grdTimers.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 77),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 158),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 23)});
		this.grdTimers.CountBreakColGroups_L2R = null;
		this.grdTimers.CountBreakRowGroups_B2T = null;
		this.grdTimers.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 2)});
		this.grdTimers.DefaultColWidth = 100;
		this.grdTimers.DefaultRowHeight = 23;
		this.grdTimers.ForceGridToExactSize = false;
		this.grdTimers.ForceVerticalFitToParent = false;
		this.grdTimers.ForeColor = System.Drawing.SystemColors.ControlText;
		this.grdTimers.HighlightFrozenLine = false;
		this.grdTimers.HMargin = 10;
		this.grdTimers.HorizontalThumbTrack = true;
		this.grdTimers.HScrollPixel = true;
		this.grdTimers.Location = new System.Drawing.Point(777, 408);
		this.grdTimers.MaxRows = -1;
		this.grdTimers.Name = "grdTimers";
		this.grdTimers.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
		gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
		gridRangeStyle9.StyleInfo.BaseStyle = "TableBanner";
		gridRangeStyle9.StyleInfo.Text = "$Timers";
		gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
		gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle10.StyleInfo.Text = "$Channel ID";
		gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
		gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle11.StyleInfo.Text = "$Description";
		this.grdTimers.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
																								   gridRangeStyle9,
																								   gridRangeStyle10,
																								   gridRangeStyle11});
		this.grdTimers.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ModifyCurrentRange | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IntelliResizeCellsBehavior | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingleRowColWithMouse;
		this.grdTimers.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.grdTimers.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
																									   new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
																									   new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 46)});
		this.grdTimers.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
		this.grdTimers.Size = new System.Drawing.Size(250, 248);
		this.grdTimers.SizingParent = this;
		this.grdTimers.SmartSizeBox = false;
		this.grdTimers.TabIndex = 8;
		this.grdTimers.ThemesEnabled = true;
		this.grdTimers.VerticalThumbTrack = true;
		this.grdTimers.VMargin = 10;
		this.grdTimers.VScrollPixel = true;
		this.grdTimers.WatermarkString = null;
		this.grdTimers.WrapByColumns = false;
		this.grdOutputs.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
		this.grdOutputs.BreakGroupColsModulo = 2;
		this.grdOutputs.BreakGroupRowsModulo = 5;
		this.grdOutputs.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateDisabledCellIfBaseStyleIsReadOnly;
		this.grdOutputs.ColCount = 6;
		this.grdOutputs.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 72),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 82),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 59),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 41),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 84),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 53)});
		this.grdOutputs.CountBreakColGroups_L2R = null;
		this.grdOutputs.CountBreakRowGroups_B2T = null;
		this.grdOutputs.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6)});
		this.grdOutputs.DefaultColWidth = 100;
		this.grdOutputs.DefaultRowHeight = 23;
		this.grdOutputs.ForceGridToExactSize = false;
		this.grdOutputs.ForceVerticalFitToParent = false;
		this.grdOutputs.ForeColor = System.Drawing.SystemColors.ControlText;
		this.grdOutputs.HighlightFrozenLine = false;
		this.grdOutputs.HMargin = 10;
		this.grdOutputs.HorizontalThumbTrack = true;
		this.grdOutputs.HScrollPixel = true;
		this.grdOutputs.Location = new System.Drawing.Point(350, 408);
		this.grdOutputs.MaxRows = -1;
		this.grdOutputs.Name = "grdOutputs";
		this.grdOutputs.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
		gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
		gridRangeStyle12.StyleInfo.BaseStyle = "TableBanner";
		gridRangeStyle12.StyleInfo.Text = "$Outputs";
		gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
		gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle13.StyleInfo.Text = "$Channel ID";
		gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
		gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle14.StyleInfo.Text = "$Label";
		gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
		gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle15.StyleInfo.CellTipText = "$Enable Output";
		gridRangeStyle15.StyleInfo.Text = "$Enable Output";
		gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
		gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle16.StyleInfo.Text = "$Prev";
		gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
		gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle17.StyleInfo.Text = "$State Value";
		gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
		gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle18.StyleInfo.Text = "$Next";
		this.grdOutputs.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
																									gridRangeStyle12,
																									gridRangeStyle13,
																									gridRangeStyle14,
																									gridRangeStyle15,
																									gridRangeStyle16,
																									gridRangeStyle17,
																									gridRangeStyle18});
		this.grdOutputs.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ModifyCurrentRange | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IntelliResizeCellsBehavior | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingleRowColWithMouse;
		this.grdOutputs.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.grdOutputs.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
																										new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 43)});
		this.grdOutputs.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
		this.grdOutputs.Size = new System.Drawing.Size(424, 248);
		this.grdOutputs.SizingParent = this;
		this.grdOutputs.SmartSizeBox = false;
		this.grdOutputs.TabIndex = 9;
		this.grdOutputs.ThemesEnabled = true;
		this.grdOutputs.VerticalThumbTrack = true;
		this.grdOutputs.VMargin = 10;
		this.grdOutputs.VScrollPixel = true;
		this.grdOutputs.WatermarkString = null;
		this.grdOutputs.WrapByColumns = false;
		this.grdSources.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
		this.grdSources.BreakGroupColsModulo = 2;
		this.grdSources.BreakGroupRowsModulo = 5;
		this.grdSources.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateDisabledCellIfBaseStyleIsReadOnly;
		this.grdSources.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 51),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 60),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 35),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 22),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 42),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 78),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 85),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 65),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 90),
																									   new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 90)});
		this.grdSources.CountBreakColGroups_L2R = null;
		this.grdSources.CountBreakRowGroups_B2T = null;
		this.grdSources.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 3, 7),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 3, 8),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 4),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 10, 3, 10),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 2),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 9, 3, 9),
																									 Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 10)});
		this.grdSources.DefaultColWidth = 100;
		this.grdSources.DefaultRowHeight = 23;
		this.grdSources.ForceGridToExactSize = false;
		this.grdSources.ForceVerticalFitToParent = false;
		this.grdSources.ForeColor = System.Drawing.SystemColors.ControlText;
		this.grdSources.HighlightFrozenLine = false;
		this.grdSources.HMargin = 10;
		this.grdSources.HorizontalThumbTrack = true;
		this.grdSources.HScrollPixel = true;
		this.grdSources.Location = new System.Drawing.Point(8, 73);
		this.grdSources.MaxRows = -1;
		this.grdSources.Name = "grdSources";
		this.grdSources.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
		gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
		gridRangeStyle19.StyleInfo.BaseStyle = "TableBanner";
		gridRangeStyle19.StyleInfo.Text = "$Sources";
		gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
		gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle20.StyleInfo.Text = "$Source";
		gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
		gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle21.StyleInfo.Text = "$Plot Color";
		gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
		gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle22.StyleInfo.Text = "$DC Only";
		gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
		gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle23.StyleInfo.Text = "$Label";
		gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
		gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle24.StyleInfo.Text = "$Amplitude";
		gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
		gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle25.StyleInfo.Text = "$Phase";
		gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
		gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle26.StyleInfo.Text = "$Frequency (All States)";
		gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
		gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader2";
		gridRangeStyle27.StyleInfo.Text = "$Frequency (this State)";
		gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
		gridRangeStyle28.StyleInfo.BaseStyle = "ColumnHeader3";
		gridRangeStyle28.StyleInfo.Text = "$Name";
		gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
		gridRangeStyle29.StyleInfo.BaseStyle = "ColumnHeader3";
		gridRangeStyle29.StyleInfo.Text = "$Number";
		gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
		gridRangeStyle30.StyleInfo.BaseStyle = "ColumnHeader2";
		this.grdSources.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
																									gridRangeStyle30});
		this.grdSources.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ModifyCurrentRange | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.IntelliResizeCellsBehavior | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingleRowColWithMouse;
		this.grdSources.RightToLeft = System.Windows.Forms.RightToLeft.No;
		this.grdSources.RowCount = 12;
		this.grdSources.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
																										new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 8)});
		this.grdSources.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
		this.grdSources.Size = new System.Drawing.Size(671, 279);
		this.grdSources.SizingParent = this;
		this.grdSources.SmartSizeBox = false;
		this.grdSources.TabIndex = 10;
		this.grdSources.ThemesEnabled = true;
		this.grdSources.VerticalThumbTrack = true;
		this.grdSources.VMargin = 10;
		this.grdSources.VScrollPixel = true;
		this.grdSources.WatermarkString = null;
		this.grdSources.WrapByColumns = false;
		this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
		this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
		this.imageList1.Images.SetKeyName(0, "");
		this.imageList1.Images.SetKeyName(1, "");
		this.popupControlContainer1.Controls.Add(this.colorUIControl1);
		this.popupControlContainer1.Location = new System.Drawing.Point(24, 584);
		this.popupControlContainer1.Name = "popupControlContainer1";
		this.popupControlContainer1.Size = new System.Drawing.Size(205, 224);
		this.popupControlContainer1.TabIndex = 11;
		this.popupControlContainer1.Visible = false;
		this.colorUIControl1.ColorGroups = ((Syncfusion.Windows.Forms.ColorUIGroups)((Syncfusion.Windows.Forms.ColorUIGroups.CustomColors | Syncfusion.Windows.Forms.ColorUIGroups.StandardColors)));
		this.colorUIControl1.CustomTabName = "Standard";
		this.colorUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
		this.colorUIControl1.Location = new System.Drawing.Point(0, 0);
		this.colorUIControl1.Name = "colorUIControl1";
		this.colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
		this.colorUIControl1.Size = new System.Drawing.Size(205, 224);
		this.colorUIControl1.StandardTabName = "More";
		this.colorUIControl1.TabIndex = 0;
		this.colorUIControl1.Text = "colorUIControl1";
		this.colorUIControl1.UserTabName = "User Colors";
		this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
		this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
		this.wiredInputTypesImageList.Images.SetKeyName(0, "");
		this.wiredInputTypesImageList.Images.SetKeyName(1, "");
		this.pnlSourcesTools.Controls.Add(this.chkUseCommonFrequency);
		this.pnlSourcesTools.Controls.Add(this.btnPhaseRotate);
		this.pnlSourcesTools.Location = new System.Drawing.Point(7, 356);
		this.pnlSourcesTools.Name = "pnlSourcesTools";
		this.pnlSourcesTools.Size = new System.Drawing.Size(569, 31);
		this.pnlSourcesTools.TabIndex = 12;
		this.chkUseCommonFrequency.AutoSize = true;
		this.chkUseCommonFrequency.Location = new System.Drawing.Point(195, 4);
		this.chkUseCommonFrequency.Name = "chkUseCommonFrequency";
		this.chkUseCommonFrequency.Size = new System.Drawing.Size(199, 21);
		this.chkUseCommonFrequency.TabIndex = 1;
		this.chkUseCommonFrequency.Text = "chkUseCommonFrequency";
		this.chkUseCommonFrequency.UseVisualStyleBackColor = true;
		this.chkUseCommonFrequency.CheckedChanged += new System.EventHandler(this.chkUseCommonFrequency_CheckedChanged);
		this.btnPhaseRotate.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(212)), ((System.Byte)(228)), ((System.Byte)(250)));
		this.btnPhaseRotate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
		this.btnPhaseRotate.ForeColor = System.Drawing.Color.DarkBlue;
		this.btnPhaseRotate.Location = new System.Drawing.Point(3, 1);
		this.btnPhaseRotate.Name = "btnPhaseRotate";
		this.btnPhaseRotate.Size = new System.Drawing.Size(176, 26);
		this.btnPhaseRotate.TabIndex = 0;
		this.btnPhaseRotate.Text = "$Phase Rotate";
		this.btnPhaseRotate.UseVisualStyleBackColor = true;
		this.btnPhaseRotate.Click += new System.EventHandler(this.btnPhaseRotate_Click);
		this.toolTip1.IsBalloon = true;
		this.toolTip1.ShowAlways = true;
		this.BackColor = System.Drawing.Color.AliceBlue;
		this.Controls.Add(this.pnlSourcesTools);
		this.Controls.Add(this.popupControlContainer1);
		this.Controls.Add(this.grdSources);
		this.Controls.Add(this.grdOutputs);
		this.Controls.Add(this.grdTimers);
		this.Controls.Add(this.grdDetails);
		this.Controls.Add(this.Phasor1);
		this.Controls.Add(this.statesDetailsNavigator1);
		this.Name = "StatesDetailPanel";
		this.Size = new System.Drawing.Size(1040, 704);
		((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.grdTimers)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.grdOutputs)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.grdSources)).EndInit();
		this.popupControlContainer1.ResumeLayout(false);
		this.pnlSourcesTools.ResumeLayout(false);
		this.pnlSourcesTools.PerformLayout();
		this.ResumeLayout(false);

	}
	#endregion

	#region Literals

	private void InitializeComponentLiterals( )
	{
		btnPhaseRotate.Text = F6.LocalizedStrings.SR.BtnPhaseRotate;
	}

	#endregion

	#region Public Interface

	public void  SelectState( int ixState )
	{
		if( ixState >= 0 )
		{
			this.statesDetailsNavigator1.CurrentState = ixState;
			ChangeState( ixState );
		}
	}

	public void  GotoSummary( int ixState )
	{
		StatesSummaryPanel oSummaryPanel = (StatesSummaryPanel)Dispatcher.MainForm.FindInnerTabPanelBySelectors( ESharedMainTabs.TestPlan, ESharedTestPlanTab.States, true );
		oSummaryPanel.MakeStateVisible( ixState );
	}

	#endregion

	#region Grids Content Update
	protected override void ResyncToModel()
	{
		m_oTest = ((TransWinDispatcherBase)Dispatcher).Test;
		TwStateSimulationTest oTest = (TwStateSimulationTest)m_oTest;

		this.statesDetailsNavigator1.SetStates( oTest );

		// this wasn't done in the init func since the file may not be loaded yet then
		UpdatePhasor( statesDetailsNavigator1.CurrentState );

		m_oSourceIDsMenu = BuildGridListSourceMenu( m_evtSourceIDHandler );
		m_oSourceIDsMenu.BeforePopup += new CancelMouseEventHandler( sourceIDMenu_BeforePopup );

		m_bIgnoreCheckboxEvents = true;
		chkUseCommonFrequency.Checked = oTest.UseCommonFrequencyInAllStates;
		m_bIgnoreCheckboxEvents = false;

		ShowSourceFrequencyInEachState( !chkUseCommonFrequency.Checked );

		ResyncSingleGridToModel( grdDetails, false );
		ResyncSingleGridToModel( grdTimers, false );
		ResyncSingleGridToModel( grdOutputs, false );
		ResyncSingleGridToModel( grdSources, false );
	}

	protected override void ResyncGridToModel( BoundGrid oGrid, bool bPreserveColumnWidths)
	{
		if( oGrid == grdDetails )
			ResyncDetailsGrid();
		else if( oGrid == grdTimers )
			ResyncTimersGrid();
		else if( oGrid == grdOutputs )
			ResyncOutputsGrid();
		else if( oGrid == grdSources )
			ResyncSourcesGrid();
	}
	#endregion

	#region CellChanged

	public void CellChanged( BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource,
		string sDataMember, object oTag, object oNewValue, object oOldValue )
	{
		TwStateSimulationTest oTest = (TwStateSimulationTest)m_oTest;

		switch( sDataMember )
		{
			case "ToggleOutput":
			{
				Point oCoord = (Point)oTag;
				int ixOutput = oCoord.X;
				int ixState = oCoord.Y;

				TwStateSimulationState oState = (TwStateSimulationState)oTest.States[ixState];
				ELogicOut eOutput = (ELogicOut)oState.LogicOutValues[ixOutput];
				oState.LogicOutValues[ixOutput] = ( eOutput != ELogicOut.Closed ) ?  ELogicOut.Closed : ELogicOut.Open;
				ResyncSingleGridToModel( grdOutputs, false );
			}
			break;

			case "SelectTrigger":
				m_oCurrentState = oTest.States[(int)oTag];
				ShowTriggersMenu( grdDetails, ixRow, ixColumn, m_oCurrentState );
				return;

			case "NavigateWiredInputs":
				F6Dispatcher.ActivateWiredInputsTab();
				return;

			case "SelectNextState":
				ShowNextStateMenu( grdDetails, ixRow, ixColumn, (int)oTag );
				return;

			case "SelectColor":
			{
				m_ixColoringSource = (int)oTag;

				Rectangle oRectangle = grdSources.RangeInfoToRectangle( GridRangeInfo.Cell( ixRow, ixColumn - 1 ) );
				oRectangle.Y += grdSources.DefaultRowHeight;

				colorUIControl1.SelectedColor = grdSources[ixRow, ixColumn-1].TextColor;
				popupControlContainer1.ShowPopup( grdSources.PointToScreen( oRectangle.Location ) );
			}
				return;

			case "Phase":
			case "Amplitude":
			case "ForceDCSource":
				UpdatePhasor( statesDetailsNavigator1.CurrentState );
				break;
		}

		NotifyModelChanged( false );
	}

	private void chkUseCommonFrequency_CheckedChanged(object oSender, EventArgs e)
	{
		if( !m_bIgnoreCheckboxEvents )
		{
			TwStateSimulationTest oTest = (TwStateSimulationTest)((TransWinDispatcherBase)Dispatcher).Test;
			oTest.UseCommonFrequencyInAllStates = chkUseCommonFrequency.Checked;

			ShowSourceFrequencyInEachState( !chkUseCommonFrequency.Checked );

			NotifyModelChanged( false );
		}
	}


	public void Phasor1_PhasorChanging( TwSourceStateValues oStateValue, int ixState, int ixSource )
	{
		// false - block save
		NotifyModelChanged( false );

		RefreshSourceStateValues( oStateValue, ixState, ixSource );
	}

	public void Phasor1_PhasorChanged()
	{
		NotifyModelChanged( true );
	}

	private void btnPhaseRotate_Click(object sender, System.EventArgs e)
	{
		if( m_oTest.CanPhaseRotate )
		{
			m_oTest.RotatePhases();
			NotifyModelChanged( true );
		}
	}

	private void colorUIControl1_ColorSelected( object sender, EventArgs e )
	{
		TwStateSimulationTest oTest = (TwStateSimulationTest)m_oTest;
		oTest.Sources[m_ixColoringSource].CustomColor = colorUIControl1.SelectedColor;

		grdSources.DrawColorSwatchCell( m_ixColoringSource + s_ixFirstRowSources, 3, colorUIControl1.SelectedColor );
		grdSources.Invalidate();
		popupControlContainer1.HidePopup( PopupCloseType.Done );

		UpdatePhasor( statesDetailsNavigator1.CurrentState );

		NotifyModelChanged( false );
	}

	private void popupControlContainer1_BeforePopup( object sender, System.ComponentModel.CancelEventArgs e )
	{
		colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
	}


	#endregion

	private void grdSources_SizeChanged(object oSender, EventArgs e)
	{
		pnlSourcesTools.Top = grdSources.Bottom + 2;
		grdDetails.Top = grdTimers.Top = grdOutputs.Top = 5 + Math.Max( pnlSourcesTools.Bottom, Phasor1.Bottom );
	}

	private void grdDetails_CurrentCellValidating(object sender, System.ComponentModel.CancelEventArgs e)
	{
		GridCurrentCell oCell = grdDetails.CurrentCell;

		if( oCell.RowIndex == 7 )
			ValidateStateTransitionDelay( oCell, LocalizedStrings.SR.SSGrid_TransitionDelay, e );
	}

	private void sourceIDMenu_BeforePopup(object oSender, CancelMouseEventArgs e)
	{
		Source oSource = m_oTest.Sources[grdSources.CurrentCell.RowIndex - s_ixFirstRowSources];
		m_oSourceIDsMenu.ParentBarItem.Tag = oSource;
		AdjustGridMenuItems( m_oSourceIDsMenu, oSource, m_evtSourceIDHandler );
	}

	private void sourceIDMenu_Click(object oSender, EventArgs e)
	{
		BarItem mi = oSender as BarItem;
		Source oSource = m_oSourceIDsMenu.ParentBarItem.Tag as Source;

		HandleSourceIDMenuClick( grdSources, 4, mi, oSource );
	}


	public void  ChangeState( int ixState )
	{
		ResyncToModel( );
	}

	#region Grid Initialization
	private void InitializeGrids( )
	{
		BoundGrid[] rgoGrids = new BoundGrid[]{ this.grdSources, this.grdTimers, this.grdOutputs, this.grdDetails };
		int[] rgcFixedRows = new int[]{ s_icMaxRowSources, s_icMaxRowTimers, s_icMaxRowOutputs, s_icMaxRowDuration };
		for( int ixGrid = 0; ixGrid < rgoGrids.Length; ixGrid++ )
		{
			BoundGrid oGrid = rgoGrids[ixGrid];

			oGrid.BeginUpdate();
			oGrid.Cols.Hidden[0] = oGrid.Rows.Hidden[0] = true;
			oGrid.MaxRows = rgcFixedRows[ixGrid];
			oGrid.EndUpdate( false );
		}

		ShowSourceFrequencyInEachState( false );

		// wired input types
		this.grdDetails.MakeImageCells( GridRangeInfo.Cell( 5, 3 ), wiredInputTypesImageList, -1 );

		grdSources.Rows.FrozenCount = 3;
		grdTimers.Rows.FrozenCount = 2;
		grdOutputs.Rows.FrozenCount = 2;
	}

	private void ResyncSourcesGrid()
	{
		BoundGrid oGrid = this.grdSources;

		oGrid.RowCount = 3;
		int cSources = m_oTest.Sources.Count;

		TwStateSimulationState oState = (TwStateSimulationState)m_oTest.States[statesDetailsNavigator1.CurrentState];

		// add the rows for all the sources
		oGrid.RowCount += cSources;

		// formats
		oGrid.SetBaseStyle( EGridBaseStyle.SourceID, GridRangeInfo.Cells( s_ixFirstRowSources, 1, oGrid.RowCount, 1 ) );
		oGrid.SetBaseStyle( EGridBaseStyle.Text, GridRangeInfo.Cells( s_ixFirstRowSources, 2, oGrid.RowCount, 2 ) );
		oGrid.SetBaseStyle( EGridBaseStyle.CheckboxColumn, GridRangeInfo.Cells( s_ixFirstRowSources, 5, oGrid.RowCount, 5 ) );


		for( int ixSource = 0; ixSource < cSources; ixSource++ )
		{
			int ixRow = s_ixFirstRowSources + ixSource;

			Source oSource = m_oTest.Sources[ixSource]; // source config
			TwSourceStateValues oObjValues = oState.SourceStateValues[ixSource]; // state held values
			string[] cDevChoices = Source.GetChannelIDChoices( oSource.Config.SourceType );
			string sDevUnit  = oSource.IsAnyCurrentSource ? LocalizedStrings.SR.CurrentUnits : LocalizedStrings.SR.VoltageUnits;

			// drop-down of available channels
			oGrid.SetPopupMenuBinding( ixRow, 1, this, ixSource, oSource, "ChannelID", m_oSourceIDsMenu  );

			oGrid.SetCellValue( ixRow, 2, oSource.Config.Pins );
			oGrid.DrawColorSwatchCell( ixRow, 3, oSource.DisplayColor );

			oGrid.SetButtonBinding( ixRow, 4, this, ixSource, null, null, ECustomCellModel.Selector, null, "SelectColor" );
			oGrid.SetCheckBoxBinding( ixRow, 5, this, ixSource, oSource, "ForceDCSource" );
			oGrid.SetTextBinding( ixRow, 6, this, ixSource, oSource, "Label" );

			double fVmax = m_oTest.MaxAllowableRange( oSource );
			if( oSource.ForceDCSource )
				oGrid.SetMinMaxValidation( ixRow, 7, CysaRo.LocalizedStrings.SR.DCAmplitude, sDevUnit, -fVmax,  fVmax );
			else
				oGrid.SetMinMaxValidation( ixRow, 7, CysaRo.LocalizedStrings.SR.ACAmplitude, sDevUnit, 0.0,  fVmax );

			SetupAmplitude( oGrid, ixRow, 7, this, ixSource, oObjValues, oSource );
			SetupPhase( oGrid, ixRow, 8, this, ixSource, oObjValues, oSource );

			// Common Frequency
			SetupFrequency( oGrid, ixRow, 9, this, ixSource, oSource, "CommonFrequency", oSource );

			// This one will be hidden
			SetupFrequency( oGrid, ixRow, 10, this, ixSource, oObjValues, "Frequency", oSource );
		}
	}

	private void InitializeGridLiterals()
	{
		grdDetails.SetCellValue( 1,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_StateDetails );
		grdDetails.SetCellValue( 2,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_MaxDuration );
		grdDetails.SetCellValue( 3,1, Obsaro.TransWin.LocalizedStrings.SR.SSGrid_LRTime );
		grdDetails.SetCellValue( 4,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Transition );
		grdDetails.SetCellValue( 4,2, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Trigger );
		grdDetails.SetCellValue( 5,2, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Event );
		grdDetails.SetCellValue( 6,2, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_TransitionTo );
		grdDetails.SetCellValue( 7,2, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Delay );

		grdTimers.SetCellValue( 1,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Timers );
		grdTimers.SetCellValue( 2,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_TimersLabel );
		grdTimers.SetCellValue( 2,2, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Description );

		grdOutputs.SetCellValue( 1,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Outputs );
		grdOutputs.SetCellValue( 2,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_OutputChannel );
		grdOutputs.SetCellValue( 2,2, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Label );
		grdOutputs.SetCellValue( 2,3, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Enable );
		grdOutputs.SetCellValue( 2,4, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Prev );
		grdOutputs.SetCellValue( 2,5, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_StateVal );
		grdOutputs.SetCellValue( 2,6, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Next );

		grdSources.SetCellValue( 1,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Sources );
		grdSources.SetCellValue( 2,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Source );
		grdSources.SetCellValue( 2,3, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_PlotColor );
		grdSources.SetCellValue( 2,5, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_DCOnly );
		grdSources.SetCellValue( 2,6, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Label );
		grdSources.SetCellValue( 2,7, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Amplitude );
		grdSources.SetCellValue( 2,8, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Phase );
		grdSources.SetCellValue( 2,9, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_FreqAll );
		grdSources.SetCellValue( 2,10, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_FreqThis );

		grdSources.SetCellValue( 3,1, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Name );
		grdSources.SetCellValue( 3,2, Obsaro.TransWin.LocalizedStrings.SR.StatesDetail_Number );
	}

	StringCollection m_cOutputIDs = new StringCollection();
	private void ResyncOutputsGrid()
	{
		BoundGrid oGrid = this.grdOutputs;

		oGrid.RowCount = 2;

		// get the available wired output channels
		TwStateSimulationTest oTest = (TwStateSimulationTest)m_oTest;
		int cchOutputChans = oTest.DefaultWiredOutputs.Count;
		int cStates = oTest.States.Count;

		if( m_oTest == null || cStates < 1 || cchOutputChans < 1 )
			return;

		int ixCurrState = statesDetailsNavigator1.CurrentState;

		bool bHasPrevState = ixCurrState > 0;
		bool bHasNextState = (cStates-1) > ixCurrState;

		// add the rows for all the output channels
		oGrid.RowCount += cchOutputChans;
		oGrid.MakeImageCells( GridRangeInfo.Cells(3,4,oGrid.RowCount,oGrid.ColCount), imageList1, 0 );

		// formats
		oGrid.SetBaseStyle( EGridBaseStyle.CheckboxColumn, GridRangeInfo.Cells(3,3,oGrid.RowCount,3 ) );

		for( int ixChannel = 0; ixChannel < cchOutputChans; ixChannel++ )
		{
			int ixRow = 3 + ixChannel;

			// get the matching objects from the list
			WiredOutput oOutput = oTest.DefaultWiredOutputs[ixChannel];
			TwStateSimulationState oState;
			ELogicOut eChannelStateVal;

			// bind the 1st column to the outputID collection
			oGrid.SetChoiceListBinding( ixRow, 1, this, ixChannel, oOutput, "ChannelID", m_cOutputIDs );
			oGrid.SetTextBinding( ixRow, 2, this, ixChannel, oOutput, "Label" );
			oGrid.SetCheckBoxBinding( ixRow, 3, this, ixChannel, oOutput, "Enabled" );

			// prev col
			ELogicOut ePrevVal = 0;
			TwStateSimulationState oPrevState = null;
			if( bHasPrevState )
			{
				oPrevState = (TwStateSimulationState)oTest.States[ixCurrState-1];
				ePrevVal = (ELogicOut)oPrevState.LogicOutValues[ixChannel];
				oGrid.SetImageIndex( ixRow, 4, ePrevVal == ELogicOut.Closed ? 1 : 0 );
				oGrid.SetButtonBinding( ixRow, 4, this, new Point( ixChannel, ixCurrState-1 ), null, null, ECustomCellModel.None, "ToggleOutput" );
			}
			else
			{
				oGrid.SetImageIndex( ixRow, 4, -1 );
			}

			// Current state col
			oState = (TwStateSimulationState)oTest.States[ixCurrState];
			eChannelStateVal = (ELogicOut)oState.LogicOutValues[ixChannel];
			oGrid.SetImageIndex( ixRow, 5, eChannelStateVal == ELogicOut.Closed ? 1 : 0 );
			oGrid.SetButtonBinding( ixRow, 5, this, new Point( ixChannel, ixCurrState ), null, null, ECustomCellModel.None, "ToggleOutput" );

			// next col
			if( bHasNextState )
			{
				TwStateSimulationState oNextState = (TwStateSimulationState)oTest.States[ixCurrState+1];
				ELogicOut eNextChanStateVal = (ELogicOut)oNextState.LogicOutValues[ixChannel];
				oGrid.SetImageIndex( ixRow, 6, eNextChanStateVal == ELogicOut.Closed ? 1 : 0 );
				oGrid.SetButtonBinding( ixRow, 6, this, new Point( ixChannel, ixCurrState+1 ), null, null, ECustomCellModel.None, "ToggleOutput" );
			}
			else
			{
				oGrid.SetImageIndex( ixRow, 6, -1 );
			}
		}
	}

	private void ResyncTimersGrid()
	{
		BoundGrid oGrid = this.grdTimers;
		oGrid.RowCount = 2;

		TwStateSimulationState oState = (TwStateSimulationState)m_oTest.States[statesDetailsNavigator1.CurrentState];

		// get a list of the relevant timers; those starting at the current state
		int ixRow = 3;
		foreach( TWStateSimulationTimer oTimer in m_oTest.Timers )
		{
			if( oTimer.StartState == oState )
			{
				oGrid.RowCount += 1;
				oGrid.SetTextBinding( ixRow, 1, this, null, oTimer, "Label" );

				if( oTimer.Trigger == null )
				{
					oGrid.SetCellValue( ixRow, 2, string.Empty );
				}
				else
				{
					string sTriggerMedium = ( oTimer.Trigger.InputType == EWiredInput.Contact ) ? "Contact" : "Potential";
					string sTriggerEvent = F6.F6Shared.Localizer.EnumString( typeof(ETriggerEvent), oTimer.Event, sTriggerMedium );
					oGrid.SetCellValue( ixRow, 2, string.Format( "{0} {1}", oTimer.Trigger.ChannelID, sTriggerEvent ) );
				}
				oGrid.SetBaseStyle( EGridBaseStyle.Text, GridRangeInfo.Cell(ixRow, 2) );

				ixRow++;
			}
		}
	}

	private void ResyncDetailsGrid()
	{
		BoundGrid oGrid = this.grdDetails;

		int ixCurrState = statesDetailsNavigator1.CurrentState;
		
		oGrid.CoveredRanges.Remove( GridRangeInfo.Cells( 1, 1, 1, 3 ) );
		oGrid.ColCount = 2;
		oGrid.ColCount = 3;
		oGrid.ColWidths[3] = 140;
		oGrid.CoveredRanges.Add( GridRangeInfo.Cells( 1, 1, 1, 3 ) );


		TwStateSimulationTest oTest = ((TwStateSimulationTest)m_oTest);
		TwStateSimulationState oState = (TwStateSimulationState)oTest.States[ixCurrState];

		oGrid.SetTimeUnitsBinding( 2, 3, this, ixCurrState, oState, "MaxDurationTime", ETimeBindingUnits.Cycles, TabPanelBase.SessionPreferences, oTest.CyclesReferenceFrequency,false );
		SetupDurationValidation( oGrid, 2, 3, LocalizedStrings.SR.SSGrid_MaxDuration );

		oGrid.SetTimeUnitsBinding( 3, 3, this, ixCurrState, oState, "LRTime", ETimeBindingUnits.Cycles, TabPanelBase.SessionPreferences, oTest.CyclesReferenceFrequency, false );

		// Transition
		oGrid.SetButtonBinding( 4, 3, this, ixCurrState, null, null, ECustomCellModel.Advanced, null, "SelectTrigger", "NavigateWiredInputs" );
		if( oState.Transitions.Count > 0 )
		{
			StateTransition oTransition = oState.Transitions[0];
			WiredInput oTrigger = oTransition.Trigger;
			State oNextState = oTransition.NextState;

			// 4.3 Trigger Channel
			string sTriggerLabel = string.Format( "{0} ({1})", oTrigger.ChannelID, oTrigger.Label );
			oGrid.SetCellValue( 4, 3, sTriggerLabel, true );

			// 5.3 Trigger On
			oGrid.MakeImageCells( GridRangeInfo.Cell(5,3), this.wiredInputTypesImageList, -1 );
			SetupTriggerEventCell( oGrid, 5, 3, this, ixCurrState, oTransition.Trigger, oTransition, oTrigger.InputType, false );

			// 6.3 Next State
			oGrid.SetBaseStyle( EGridBaseStyle.CellReadOnly, GridRangeInfo.Cell( 6,3 ) );
			
			string sNextState = ( oNextState == null ) ? LocalizedStrings.SR.NextState : string.Format( "{0} ({1})", F6.LocalizedStrings.SR.StateN( 1 + oNextState.Index ), oNextState.Label );
			oGrid.SetCellValue( 6, 3, sNextState, true );
			
			oGrid.SetButtonBinding( 6, 3, this, ixCurrState, null, null, ECustomCellModel.Selector, null, "SelectNextState" );

			// 7.3 Transition Delay
			oGrid.SetTimeUnitsBinding( 7, 3, this, ixCurrState, oTransition, "TransitionDelaySec", ETimeBindingUnits.Cycles, TabPanelBase.SessionPreferences, oTest.CyclesReferenceFrequency, true );
			oGrid[4,3].ReadOnly = true;
			oGrid[6,3].ReadOnly = true;

		}
		else
		{
			// sanity
			oGrid.SetCellValue( 4, 3, string.Empty, true );
			oGrid.SetCellValue( 6, 3, string.Empty, true );
			oGrid.SetBaseStyle( EGridBaseStyle.Text, GridRangeInfo.Cells( 5,3, 7,3 ) );
		}

		// Trigger Channel stays readonly
		oGrid[4,3].ReadOnly = true;
	}

	private void ShowSourceFrequencyInEachState( bool bShowEachState )
	{
		grdSources.BeginUpdate();
		grdSources.Cols.Hidden[9] = bShowEachState;
		grdSources.Cols.Hidden[10] = !bShowEachState;
		grdSources.EndUpdate( false );
	}
	#endregion

	#region Draw Phasor

	private void UpdatePhasor( int ixState )
	{
		TwStateSimulationTest oTest = (TwStateSimulationTest)m_oTest;
		TwStateSimulationState oState = (TwStateSimulationState)oTest.States[ixState];

		System.Collections.Generic.List<TwSourceStateValues> rgoSourcesValues = new System.Collections.Generic.List<TwSourceStateValues>();
		for( int ix = 0; ix < oTest.Sources.Count; ix++ )
			rgoSourcesValues.Add( oState.SourceStateValues[ix] );

		Phasor1.SetSourcesAndStateInfo( ixState, oTest.Sources, rgoSourcesValues );
	}

	private void RefreshSourceStateValues( TwSourceStateValues OSS, int ixState, int ixSource )
	{
		if( ixState < 0 )
			return;

		int ixRow = ixSource + s_ixFirstRowSources;

		int ixColAmp = 7;
		int ixColPhase = 8;

		grdSources.RefreshBinding( ixRow, ixColAmp );
		grdSources.RefreshBinding( ixRow, ixColPhase );
		grdSources.Invalidate();
	}
	#endregion
}
}
