/*
 * Edits one state of a state-simulation test through four grids (sources, outputs, timers, state
 * details), a phasor diagram and a state navigator. The navigator's current state drives
 * everything: ResyncToModel refreshes the phasor, source menu and frequency checkbox, then
 * rebuilds each grid through ResyncGridToModel. Edits made in the grids arrive in CellChanged,
 * which wraps each one in an undo/redo action, runs it with DoAction and usually calls
 * NotifyModelChanged. Several fields carry state between calls: a guard flag stops programmatic
 * checkbox changes from becoming new actions, and the colored source index is kept from the moment
 * the color popup opens until a color is picked.
 */
using System.Collections.Specialized;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using Obsaro.F6.UI;
using System;
using System.Collections.Generic;
using System.Drawing;
using Obsaro.UI.LeafPanels;
using Obsaro.Util;
using Obsaro.UI.Shared;
using Obsaro.Infrastructure;
using Obsaro.PSLib.LocalizedStrings;
using Syncfusion.Windows.Forms.Grid;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Drawing;
using Obsaro.PSLib.Util;
using Obsaro.F6.Services;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using EFieldNumber = Obsaro.F6.UI.EContextMenuField;


namespace Obsaro.PSLib.UI
{
  /// <summary>
  /// The constructor registers this panel as the navigator's listener. The grid bindings are given
  /// this panel, so the state-navigation and cell-change interfaces are how both controls call back
  /// into it.
  /// </summary>
  public class SSimStateDetailsPanel : SourceEditorLeafPanelBase, IStateNavigationListener, ICellChangeListener
  {
    /// <summary>
    /// Rows 1 to 3 of the sources grid are the banner and two header rows, which are frozen in
    /// InitializeGrids. Source index 0 therefore lands on row 4, source 1 on row 5, and so on.
    /// </summary>
    private const int s_ixRow1stSource = 4;
    private const int s_icMaxRowSources = 9;
    private const int s_icMaxRowOutputs = 6;
    private const int s_icMaxRowDuration = 6;
    private const int s_icMaxRowTimers = 6;

    /// <summary>
    /// Source index saved by the "SelectColor" case of CellChanged and read later by
    /// colorUIControl1_ColorSelected, after the popup has returned a color.
    /// </summary>
    private int m_ixColoringSource;
    /// <summary>
    /// Runner state index from the previous progress report. It starts at -1, so the first report
    /// always counts as a change, even for state 0.
    /// </summary>
    private int m_iPrevTestProgressState;
    /// <summary>
    /// Set to true around every programmatic assignment to chkUseCommonFrequency.Checked, so that
    /// chkUseCommonFrequency_CheckedChanged does not record a new undo action for that change.
    /// </summary>
    private bool m_bIgnoreCheckboxEvents;
    /// <summary>
    /// Choice list used for the Channel ID cell of every output row. The constructor fills it with
    /// LP1 through LP16.
    /// </summary>
    private StringCollection m_cOutputIDs;

    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ImageList wiredInputTypesImageList;
    private System.Windows.Forms.ToolTip toolTip1;
    private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainerAdv1;
    private System.Windows.Forms.Panel pnlCharacteristic;
    private System.Windows.Forms.Label lblCharacteristic;
    private System.Windows.Forms.ComboBox cmbCharacteristic;
    private System.Windows.Forms.Panel pnlSourcesTools;
    private System.Windows.Forms.CheckBox chkUseCommonFrequency;
    private Obsaro.UI.Shared.HintPanelButton btnPhaseRotate;
    private Obsaro.UI.Grid.BoundGrid grdSources;
    private Obsaro.F6.UI.Phasor phaser1;
    private Obsaro.F6.UI.StatesDetailsNavigator statesDetailsNavigator1;
    private Syncfusion.Windows.Forms.PopupControlContainer popupControlContainer1;
    private Syncfusion.Windows.Forms.ColorUIControl colorUIControl1;
    private Obsaro.UI.Grid.BoundGrid grdOutputs;
    private Obsaro.UI.Grid.BoundGrid grdTimers;
    private Obsaro.UI.Grid.BoundGrid grdDetails;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Give the base class the sources grid and the row of its first source.
    /// </summary>
    protected override BoundGrid SourcesGrid { get { return grdSources; } }
    protected override int GridRow1stSource { get { return s_ixRow1stSource; } }

    /// <summary>
    /// Construct panel.
    /// </summary>
    public SSimStateDetailsPanel()
    {
      // -1 can never be a real runner state, so the first HandleTestProgressChanged call always
      // updates the view.
      m_iPrevTestProgressState = -1;
      m_cOutputIDs = new StringCollection();

      // Must run before InitializeGrids and InitializeLiterals, because both of them use the
      // controls created here.
      InitializeComponent();

      InitializeGrids();
      InitializeLiterals();

      Dock = DockStyle.Fill;

      // Sixteen IDs, formatted from "LP1" to "LP16".
      for (int ix = 1; ix <= 16; ix++)
        m_cOutputIDs.Add(string.Format("LP{0}", ix));

      // From here on, navigator state changes reach this panel. Handlers are attached once, in the
      // constructor, after the designer controls exist.
      statesDetailsNavigator1.StateNavigationListener = this;
      chkUseCommonFrequency.Text = SR.SSGrid_UseCommonFreq;
      phaser1.PhasorChanging += this.phasor1_PhasorChanging;
      phaser1.PhasorChanged += this.phasor1_PhasorChanged;
      chkUseCommonFrequency.CheckedChanged += this.chkUseCommonFrequency_CheckedChanged;
      colorUIControl1.ColorSelected += this.colorUIControl1_ColorSelected;
      popupControlContainer1.BeforePopup += this.popupControlContainer1_BeforePopup;
      grdSources.SizeChanged += this.grdSources_SizeChanged;
      grdDetails.CurrentCellValidating += this.grdDetails_CurrentCellValidating;
      btnPhaseRotate.Click += this.btnRotatePhases_Click;
      grdSources.PopupContextMenuCreated += this.grdSources_PopupContextMenuCreated;
    }

    /// <summary>
    /// Dispose of resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Components are disposed only on an explicit Dispose; the base class is always called.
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SSimStateDetailsPanel));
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
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
      this.pnlSourcesTools = new System.Windows.Forms.Panel();
      this.chkUseCommonFrequency = new System.Windows.Forms.CheckBox();
      this.btnPhaseRotate = new Obsaro.UI.Shared.HintPanelButton(this.components);
      this.grdSources = new Obsaro.UI.Grid.BoundGrid();
      this.phaser1 = new Obsaro.F6.UI.Phasor();
      this.statesDetailsNavigator1 = new Obsaro.F6.UI.StatesDetailsNavigator();
      this.popupControlContainer1 = new Syncfusion.Windows.Forms.PopupControlContainer();
      this.colorUIControl1 = new Syncfusion.Windows.Forms.ColorUIControl();
      this.grdOutputs = new Obsaro.UI.Grid.BoundGrid();
      this.grdTimers = new Obsaro.UI.Grid.BoundGrid();
      this.grdDetails = new Obsaro.UI.Grid.BoundGrid();
      this.pnlCharacteristic = new System.Windows.Forms.Panel();
      this.lblCharacteristic = new System.Windows.Forms.Label();
      this.cmbCharacteristic = new System.Windows.Forms.ComboBox();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
      this.splitContainerAdv1.Panel1.SuspendLayout();
      this.splitContainerAdv1.Panel2.SuspendLayout();
      this.splitContainerAdv1.SuspendLayout();
      this.pnlSourcesTools.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdSources)).BeginInit();
      this.popupControlContainer1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdOutputs)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdTimers)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
      this.pnlCharacteristic.SuspendLayout();
      this.SuspendLayout();
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "");
      this.imageList1.Images.SetKeyName(1, "");
      // 
      // wiredInputTypesImageList
      // 
      this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
      this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
      this.wiredInputTypesImageList.Images.SetKeyName(0, "");
      this.wiredInputTypesImageList.Images.SetKeyName(1, "");

      this.toolTip1.IsBalloon = true;
      this.toolTip1.ShowAlways = true;
      // 
      // splitContainerAdv1
      // 
      this.splitContainerAdv1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
      this.splitContainerAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerAdv1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
      this.splitContainerAdv1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
      this.splitContainerAdv1.Location = new System.Drawing.Point(0, 0);
      this.splitContainerAdv1.Name = "splitContainerAdv1";
      this.splitContainerAdv1.Orientation = System.Windows.Forms.Orientation.Vertical;
      // 
      // splitContainerAdv1.Panel1
      // 
      this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
      this.splitContainerAdv1.Panel1.Controls.Add(this.pnlSourcesTools);
      this.splitContainerAdv1.Panel1.Controls.Add(this.grdSources);
      this.splitContainerAdv1.Panel1.Controls.Add(this.phaser1);
      this.splitContainerAdv1.Panel1.Controls.Add(this.statesDetailsNavigator1);
      // 
      // splitContainerAdv1.Panel2
      // 
      this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
      this.splitContainerAdv1.Panel2.Controls.Add(this.popupControlContainer1);
      this.splitContainerAdv1.Panel2.Controls.Add(this.grdOutputs);
      this.splitContainerAdv1.Panel2.Controls.Add(this.grdTimers);
      this.splitContainerAdv1.Panel2.Controls.Add(this.grdDetails);
      this.splitContainerAdv1.Panel2.Controls.Add(this.pnlCharacteristic);
      this.splitContainerAdv1.Size = new System.Drawing.Size(1040, 704);
      this.splitContainerAdv1.SplitterDistance = 378;
      this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Style5;
      this.splitContainerAdv1.TabIndex = 27;
      this.splitContainerAdv1.Text = "splitContainerAdv1";
      // 
      // pnlSourcesTools
      // 
      this.pnlSourcesTools.Controls.Add(this.chkUseCommonFrequency);
      this.pnlSourcesTools.Controls.Add(this.btnPhaseRotate);
      this.pnlSourcesTools.Location = new System.Drawing.Point(13, 345);
      this.pnlSourcesTools.Name = "pnlSourcesTools";
      this.pnlSourcesTools.Size = new System.Drawing.Size(569, 31);
      this.pnlSourcesTools.TabIndex = 13;
      // 
      // chkUseCommonFrequency
      // 
      this.chkUseCommonFrequency.AutoSize = true;
      this.chkUseCommonFrequency.Location = new System.Drawing.Point(157, 4);
      this.chkUseCommonFrequency.Name = "chkUseCommonFrequency";
      this.chkUseCommonFrequency.Size = new System.Drawing.Size(199, 21);
      this.chkUseCommonFrequency.TabIndex = 1;
      this.chkUseCommonFrequency.Text = "chkUseCommonFrequency";
      this.chkUseCommonFrequency.UseVisualStyleBackColor = true;
      // 
      // btnPhaseRotate
      // 
      this.btnPhaseRotate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
      this.btnPhaseRotate.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnPhaseRotate.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnPhaseRotate.Location = new System.Drawing.Point(3, 1);
      this.btnPhaseRotate.Name = "btnPhaseRotate";
      this.btnPhaseRotate.Size = new System.Drawing.Size(128, 26);
      this.btnPhaseRotate.TabIndex = 0;
      this.btnPhaseRotate.Text = "$Phase Rotate";
      this.btnPhaseRotate.UseVisualStyleBackColor = true;
      // 
      // grdSources
      // 
      this.grdSources.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
      this.grdSources.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ShowEditor;
      this.grdSources.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new GridColWidth((int)ESrcCols.ColTimeIndicator, 35),
            new GridColWidth((int)ESrcCols.ColName, 51),
            new GridColWidth((int)ESrcCols.ColNumber, 60),
            new GridColWidth((int)ESrcCols.ColPlotColor, 25),
            new GridColWidth((int)ESrcCols.ColSelect, 22),
            new GridColWidth((int)ESrcCols.ColDCOnly, 42),
            new GridColWidth((int)ESrcCols.ColLabel, 78),
            new GridColWidth((int)ESrcCols.ColAmplitude, 85),
            new GridColWidth((int)ESrcCols.ColPhase, 65),
            new GridColWidth((int)ESrcCols.ColFrequencyAll, 90),
            new GridColWidth((int)ESrcCols.ColFrequency, 90)});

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
      this.grdSources.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grdSources.HScrollPixel = true;
      this.grdSources.Location = new System.Drawing.Point(3, 63);
      this.grdSources.MaxRows = -1;
      this.grdSources.Name = "grdSources";
      gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle1.StyleInfo.Text = "$Sources";
      gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle2.StyleInfo.Text = "$Source";
      gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle3.StyleInfo.Text = "$Plot Color";

      gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
      gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle4.StyleInfo.Text = "$DC Only";
      gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
      gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle5.StyleInfo.Text = "$Label";
      gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
      gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle6.StyleInfo.Text = "$Amplitude";
      gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
      gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle7.StyleInfo.Text = "$Phase";
      gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
      gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle8.StyleInfo.Text = "$Frequency (All States)";
      gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
      gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle9.StyleInfo.Text = "$Frequency (this State)";
      gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
      gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle10.StyleInfo.Text = "$Name";
      gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
      gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle11.StyleInfo.Text = "$Number";
      gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
      gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
      this.grdSources.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
      this.grdSources.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelectedRangeOnly) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizingColumns)));
      this.grdSources.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grdSources.RowCount = 12;
      this.grdSources.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 8)});
      this.grdSources.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
      this.grdSources.Size = new System.Drawing.Size(640, 279);
      this.grdSources.SizingParent = this;
      this.grdSources.SmartSizeBox = false;
      this.grdSources.TabIndex = 12;
      this.grdSources.ThemesEnabled = true;
      this.grdSources.VerticalThumbTrack = true;
      this.grdSources.VMargin = 10;
      this.grdSources.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grdSources.VScrollPixel = true;
      this.grdSources.WatermarkString = null;
      this.grdSources.WrapByColumns = false;
      // 
      // phaser1
      // 
      this.phaser1.BackColor = System.Drawing.Color.WhiteSmoke;
      this.phaser1.DragEnabled = true;
      this.phaser1.Location = new System.Drawing.Point(649, 63);
      this.phaser1.Name = "phaser1";
      this.phaser1.Size = new System.Drawing.Size(320, 270);
      this.phaser1.TabIndex = 11;
      // 
      // statesDetailsNavigator1
      // 
      this.statesDetailsNavigator1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.statesDetailsNavigator1.CurrentState = 0;
      this.statesDetailsNavigator1.Location = new System.Drawing.Point(1, 1);
      this.statesDetailsNavigator1.Name = "statesDetailsNavigator1";
      this.statesDetailsNavigator1.Size = new System.Drawing.Size(1036, 56);
      this.statesDetailsNavigator1.StateNavigationListener = null;
      this.statesDetailsNavigator1.TabIndex = 6;
      // 
      // popupControlContainer1
      // 
      this.popupControlContainer1.Controls.Add(this.colorUIControl1);
      this.popupControlContainer1.Location = new System.Drawing.Point(64, 223);
      this.popupControlContainer1.Name = "popupControlContainer1";
      this.popupControlContainer1.Size = new System.Drawing.Size(205, 224);
      this.popupControlContainer1.TabIndex = 28;
      this.popupControlContainer1.Visible = false;
      // 
      // colorUIControl1
      // 
      this.colorUIControl1.ColorGroups = Syncfusion.Windows.Forms.ColorUIGroups.BasicColors | Syncfusion.Windows.Forms.ColorUIGroups.UserColors;
      this.colorUIControl1.CustomTabName = "Standard";
      this.colorUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.colorUIControl1.Location = new System.Drawing.Point(0, 0);
      this.colorUIControl1.Name = "colorUIControl1";
      this.colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.UserColors;
      this.colorUIControl1.Size = new System.Drawing.Size(205, 224);
      this.colorUIControl1.StandardTabName = "More";
      this.colorUIControl1.TabIndex = 0;
      this.colorUIControl1.Text = "colorUIControl1";
      this.colorUIControl1.UserTabName = "User Colors";
      // 
      // grdOutputs
      // 
      this.grdOutputs.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
      this.grdOutputs.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ShowEditor;
      this.grdOutputs.ColCount = 6;
      this.grdOutputs.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EOutputCols.ColTimeIndicator, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EOutputCols.ColChannelID, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EOutputCols.ColOutputLabel, 82),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EOutputCols.ColEnable, 33),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EOutputCols.ColPriorState, 41),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EOutputCols.ColValue, 84),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EOutputCols.ColNextState, 53)});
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
      this.grdOutputs.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grdOutputs.HScrollPixel = true;
      this.grdOutputs.Location = new System.Drawing.Point(339, 5);
      this.grdOutputs.MaxRows = -1;
      this.grdOutputs.Name = "grdOutputs";
      gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle13.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle13.StyleInfo.Text = "$Outputs";

      gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle14.StyleInfo.Text = "$Channel ID";
      gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle15.StyleInfo.Text = "$Label";
      gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle16.StyleInfo.CellTipText = "$Enable Output";
      gridRangeStyle16.StyleInfo.Text = "$Enable Output";
      gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle17.StyleInfo.Text = "$Prev";
      gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
      gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle18.StyleInfo.Text = "$State Value";
      gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
      gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle19.StyleInfo.Text = "$Next";
      this.grdOutputs.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle13,
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19});
      this.grdOutputs.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelectedRangeOnly) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizingColumns)));
      this.grdOutputs.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grdOutputs.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 43)});
      this.grdOutputs.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
      this.grdOutputs.Size = new System.Drawing.Size(424, 248);
      this.grdOutputs.SizingParent = this;
      this.grdOutputs.SmartSizeBox = false;
      this.grdOutputs.TabIndex = 27;
      this.grdOutputs.ThemesEnabled = true;
      this.grdOutputs.VerticalThumbTrack = true;
      this.grdOutputs.VMargin = 10;
      this.grdOutputs.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grdOutputs.VScrollPixel = true;
      this.grdOutputs.WatermarkString = null;
      this.grdOutputs.WrapByColumns = false;
      // 
      // grdTimers
      // 
      this.grdTimers.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
      this.grdTimers.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ShowEditor;
      this.grdTimers.ColCount = 2;
      this.grdTimers.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)ETimerCols.ColTimeIndicator, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)ETimerCols.ColName, 77),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)ETimerCols.ColDescription, 158),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)ETimerCols.ColDelete, 23)});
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
      this.grdTimers.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grdTimers.HScrollPixel = true;
      this.grdTimers.Location = new System.Drawing.Point(766, 5);
      this.grdTimers.MaxRows = -1;
      this.grdTimers.Name = "grdTimers";
      gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle20.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle20.StyleInfo.Text = "$Timers";
      gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle21.StyleInfo.Text = "$Channel ID";
      gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle22.StyleInfo.Text = "$Description";
      this.grdTimers.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22});
      this.grdTimers.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelectedRangeOnly) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizingColumns)));
      this.grdTimers.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grdTimers.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 46)});
      this.grdTimers.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
      this.grdTimers.Size = new System.Drawing.Size(250, 248);
      this.grdTimers.SizingParent = this;
      this.grdTimers.SmartSizeBox = false;
      this.grdTimers.TabIndex = 26;
      this.grdTimers.ThemesEnabled = true;
      this.grdTimers.VerticalThumbTrack = true;
      this.grdTimers.VMargin = 10;
      this.grdTimers.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grdTimers.VScrollPixel = true;
      this.grdTimers.WatermarkString = null;
      this.grdTimers.WrapByColumns = false;
      // 
      // grdDetails
      // 
      this.grdDetails.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
      this.grdDetails.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ShowEditor;
      this.grdDetails.ColCount = 3;
      this.grdDetails.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EDetailCols.ColTimeIndicator, 8),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EDetailCols.ColLabels, 78),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EDetailCols.ColValueUnit, 86),
            new Syncfusion.Windows.Forms.Grid.GridColWidth((int)EDetailCols.ColAdd, 228)});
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
      this.grdDetails.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grdDetails.HScrollPixel = true;
      this.grdDetails.Location = new System.Drawing.Point(13, 5);
      this.grdDetails.MaxRows = -1;
      this.grdDetails.Name = "grdDetails";
      gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle23.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle23.StyleInfo.Text = "$State Details";
      gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle24.StyleInfo.Text = "$Max Duration";
      gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
      gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle25.StyleInfo.Text = "$L/R Time";
      gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
      gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle26.StyleInfo.Text = "$Transition";
      gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
      gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader3";
      gridRangeStyle27.StyleInfo.Text = "$Trigger";
      gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
      gridRangeStyle28.StyleInfo.BaseStyle = "RowHeader3";
      gridRangeStyle28.StyleInfo.Text = "$Event";
      gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
      gridRangeStyle29.StyleInfo.BaseStyle = "RowHeader3";
      gridRangeStyle29.StyleInfo.Text = "$Transition To";
      gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
      gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader3";
      gridRangeStyle30.StyleInfo.Text = "$Delay";
      this.grdDetails.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30});
      this.grdDetails.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelectedRangeOnly) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizingColumns)));
      this.grdDetails.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grdDetails.RowCount = 7;
      this.grdDetails.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
      this.grdDetails.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
      this.grdDetails.Size = new System.Drawing.Size(419, 197);
      this.grdDetails.SizingParent = this;
      this.grdDetails.SmartSizeBox = false;
      this.grdDetails.TabIndex = 25;
      this.grdDetails.ThemesEnabled = true;
      this.grdDetails.VerticalThumbTrack = true;
      this.grdDetails.VMargin = 10;
      this.grdDetails.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grdDetails.VScrollPixel = true;
      this.grdDetails.WatermarkString = null;
      this.grdDetails.WrapByColumns = false;
      // 
      // pnlCharacteristic
      // 
      this.pnlCharacteristic.Controls.Add(this.lblCharacteristic);
      this.pnlCharacteristic.Controls.Add(this.cmbCharacteristic);
      this.pnlCharacteristic.Location = new System.Drawing.Point(0, 640);
      this.pnlCharacteristic.Name = "pnlCharacteristic";
      this.pnlCharacteristic.Size = new System.Drawing.Size(524, 40);
      this.pnlCharacteristic.TabIndex = 24;
      // 
      // lblCharacteristic
      // 
      this.lblCharacteristic.AutoSize = true;
      this.lblCharacteristic.Location = new System.Drawing.Point(81, 5);
      this.lblCharacteristic.Name = "lblCharacteristic";
      this.lblCharacteristic.Size = new System.Drawing.Size(102, 17);
      this.lblCharacteristic.TabIndex = 26;
      this.lblCharacteristic.Text = "$Characteristic";
      this.lblCharacteristic.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // cmbCharacteristic
      // 
      this.cmbCharacteristic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbCharacteristic.FormattingEnabled = true;
      this.cmbCharacteristic.Location = new System.Drawing.Point(244, 1);
      this.cmbCharacteristic.Name = "cmbCharacteristic";
      this.cmbCharacteristic.Size = new System.Drawing.Size(229, 24);
      this.cmbCharacteristic.TabIndex = 25;
      // 
      // SSimStateDetailsPanel
      // 
      this.BackColor = System.Drawing.Color.AliceBlue;
      this.Controls.Add(this.splitContainerAdv1);
      this.Name = "SSimStateDetailsPanel";
      this.Size = new System.Drawing.Size(1040, 704);
      this.splitContainerAdv1.Panel1.ResumeLayout(false);
      this.splitContainerAdv1.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
      this.splitContainerAdv1.ResumeLayout(false);
      this.pnlSourcesTools.ResumeLayout(false);
      this.pnlSourcesTools.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.grdSources)).EndInit();
      this.popupControlContainer1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.grdOutputs)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdTimers)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
      this.pnlCharacteristic.ResumeLayout(false);
      this.pnlCharacteristic.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    #region Methods
    /// <summary>
    /// Select a state by index.
    /// </summary>
    /// <param name="ixState">The state index.</param>
    public void SelectState(int ixState)
    {
      // Negative indexes are ignored. The navigator is moved first because ChangeState, through
      // ResyncToModel, reads the current state back from the navigator.
      if (ixState >= 0)
      {
        statesDetailsNavigator1.CurrentState = ixState;
        ChangeState(ixState);
      }
    }
    
    /// <summary>
    /// Show the panel that displays a summary of states, centered on the specified state.
    /// </summary>
    /// <param name="ixState">The state index.</param>
    public void GotoSummary(int ixState)
    {
      // The cast expects the panel found for the Details/StateSummary selectors to be an
      // SSimStatesOverviewPanel.
      SSimStatesOverviewPanel panel = (SSimStatesOverviewPanel)Dispatcher.MainForm.FindInnerTabPanelBySelectors(
        EPSMainTabs.Details, ESSimTabs.StateSummary, true);
      panel.MakeStateVisible(ixState);
    }

    /// <summary>
    /// The backing PanelData for this panel has changed, so this panel needs to synchronize its view to the model 
    /// which it governs.
    /// </summary>
    protected override void ResyncToModel()
    {
      // A different test object from the dispatcher means the undo/redo history belongs to the
      // previous test, so it is cleared.
      if (m_oTest != F6Dispatcher.Test)
      {
        ResetActionStacks();
      }

      // Has to be computed before m_oTest is overwritten on the next line; afterwards the two
      // values would always be equal.
      var bInit = m_oTest != F6Dispatcher.Test;

      m_oTest = F6Dispatcher.Test;

      // set up the state selection addin
      statesDetailsNavigator1.SetStates(SSimTest);

      // The phasor, source menu and checkbox are refreshed before the grids are rebuilt.
      UpdatePhasor(statesDetailsNavigator1.CurrentState);

      BuildGridSourceMenu();

      // update the chkUseCommonFrequency checkbox without 
      // triggering event
      m_bIgnoreCheckboxEvents = true;
      chkUseCommonFrequency.Checked = SSimTest.UseCommonFrequencyInAllStates;
      m_bIgnoreCheckboxEvents = false;
      
      // For PSM-capable tests, results and live data are recalculated before the grids are
      // rebuilt.
      if (m_oTest is IPsmStateSimulation)
      {
        ((IPsmStateSimulation)m_oTest).RecalculatePSMResults();
        ((IPsmStateSimulation)m_oTest).UpdatePSMLiveData(false);
      }

      // Each grid is rebuilt through the base method, which lands in ResyncGridToModel below.
      ResyncSingleGridToModel(grdDetails, false);
      ResyncSingleGridToModel(grdTimers, false);
      ResyncSingleGridToModel(grdOutputs, false);
      ResyncSingleGridToModel(grdSources, false);

      // Runs only when a new test is shown, so a user-moved splitter survives later resyncs. The
      // distance is 10 plus the smaller of the tools panel's bottom and half the container height.
      // For example, with a bottom of 376 and a height of 704, the result is 10 + min(376, 352) =
      // 362.
      if(bInit)
      {
        // put the splitter in the middle
        splitContainerAdv1.SplitterDistance = 10 + Math.Min(pnlSourcesTools.Bottom, splitContainerAdv1.Height/2);
      }
    }

    /// <summary>
    /// Handle resync of individual grid.
    /// </summary>
    /// <param name="oGrid">The grid to resync.</param>
    /// <param name="bPreserveColumnWidths">True to preserve current column widths</param>
    protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
    {
      // Dispatches to the matching rebuild method. A grid that matches none of the four is left
      // untouched.
      if (oGrid == grdDetails)
        ResyncDetailsGrid();
      else if (oGrid == grdTimers)
        ResyncTimersGrid();
      else if (oGrid == grdOutputs)
        ResyncOutputsGrid();
      else if (oGrid == grdSources)
        ResyncSourcesGrid();
    }

    /// <summary>
    /// The progress indicator on the test runner has changed.  This means that the running or paused test is
    /// now proceeding to a different state, so this panel should ensure that it is showing that new state.
    /// </summary>
    /// <param name="oStatus">The test runner, whose current state is the 0-based state within the test.</param>
    public override void HandleTestProgressChanged(Object oStatus)
    {
      // The runner's state is 0-based. The view is updated only when it differs from the previous
      // report.
      int iStatusCurrentState = ((TestRunner)oStatus).CurrentState;

      if (iStatusCurrentState != m_iPrevTestProgressState)
      {
        // Any index at or above the state count falls into the else branch, where the message is
        // built from the previous state. For example, with 3 states, a previous state of 2 and a
        // new value of 3, StateTransitionDelay receives 3.
        if (iStatusCurrentState < m_oTest.States.Count)
        {
          SelectState(iStatusCurrentState);
          // The state number is passed 1-based, together with the total count. A negative index
          // still reaches this line (SelectState ignores it), but the label suffix is skipped.
          string sTestLabel = F6.LocalizedStrings.SR.StateNofM(1 + iStatusCurrentState, m_oTest.States.Count);
          if (iStatusCurrentState >= 0 && !string.IsNullOrWhiteSpace(m_oTest.States[iStatusCurrentState].Label))
          {
            sTestLabel += " - " + m_oTest.States[iStatusCurrentState].Label;
          }
          Dispatcher.MainForm.SetProgress(sTestLabel);
        }
        else
        {
          Dispatcher.MainForm.SetProgress(F6.LocalizedStrings.SR.StateTransitionDelay(1 + m_iPrevTestProgressState));
        }
      }

      // Stored on every call, including repeats, so that the next comparison and the delay message
      // both use the latest value.
      m_iPrevTestProgressState = iStatusCurrentState;
    }

    /// <summary>
    /// Change the value of a data object member and possibly send some event or other notification,
    /// as appropriate for the context and data object.  The panel can dispatch any data change
    /// through the <see cref="ChangeDataValue"/> method, which will do a PropertyInfo-based
    /// SetValue(), and then notify the panel about the change using <see cref="CellChanged"/>.
    /// </summary>
    /// <param name="oSrcGrid">The grid where the change was made.</param>
    /// <param name="ixRow">The grid row that was changed or is being changed.</param>
    /// <param name="ixColumn">The grid column that was changed or is being changed.</param>
    /// <param name="oDataSource">The object whose property changed due to the edit.</param>
    /// <param name="sDataMember">The name of the property that changed.</param>
    /// <param name="oTag">User data that gives the caller some extra context about the change.</param>
    /// <param name="oNewValue">The new value, ready to be assigned to the property at <paramref name="sDataMember"/>.</param>
    /// <param name="oOldValue">The value of <paramref name="oDataSource"/>.<paramref name="sDataMember"/>, before the change is applied.</param>
    public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn,
      Object oDataSource, String sDataMember, Object oTag, Object oNewValue, Object oOldValue)
    {
      StateSimulationTest oTest = (StateSimulationTest)m_oTest;

      // The switch key is the data-member string given when a cell was bound. Examples are
      // "ToggleOutput" in ResyncOutputsGrid, "SelectColor" and "ForceDCSource" in
      // ResyncSourcesGrid, and "SelectTrigger", "NavigateWiredInputs" and "SelectNextState" in
      // ResyncDetailsGrid.
      UndoRedoAction oAction = null;
      switch (sDataMember)
      {
        case "ToggleOutput":
          {
            // The tag is a Point whose X is the output index and whose Y is the state index, as
            // built in ResyncOutputsGrid.
            var oPoint = (Point)oTag;
            oAction = new ToggleOutputGridAction(oSrcGrid, ixRow, ixColumn,
              oDataSource, sDataMember, oOldValue, oPoint, this);
            break;
          }
        case "SelectTrigger":
          // The tag is the state index. The trigger label and the wired-input count are taken
          // before the menu so that afterwards the code can tell whether the trigger changed and
          // whether the menu created a new input. For example, a count of 4 before and 5 after
          // passes true.
          m_oCurrentState = m_oTest.States[(int)oTag];

          string psTrigger = m_oCurrentState.Trigger != null ? m_oCurrentState.Trigger.Label : null;
          int piTrigger = m_oTest.WiredInputs.Count;

          ShowTriggersMenu(grdDetails, ixRow, ixColumn, m_oCurrentState);

          string sTrigger = m_oCurrentState.Trigger != null ? m_oCurrentState.Trigger.Label : null;
          // An action is recorded only when the trigger label changed. This case returns without
          // calling NotifyModelChanged.
          if (psTrigger != sTrigger)
          {
            var oNewTrigger = m_oTest.WiredInputs[m_oTest.WiredInputs.Count - 1];
            oAction = new TriggerSwapAction(
                              psTrigger, (m_oTest.WiredInputs.Count > piTrigger), oNewTrigger, m_oTest, m_oCurrentState);
            DoAction(oAction);
          }
          return;

        // Only switches tabs; nothing is recorded in the undo history.
        case "NavigateWiredInputs":
          F6Dispatcher.ActivateWiredInputsTab();
          return;

        case "SelectNextState":
          // Reads Transitions[0]. ResyncDetailsGrid binds this button only when the state has at
          // least one transition. The prior next state and the cell text are captured before the
          // menu, so the action can restore them. An action is recorded even if the user picked
          // the same state.
          m_oCurrentState = m_oTest.States[(int)oTag];
          State oPriorNext = m_oCurrentState.Transitions[0].NextState;
          string sPriorText = (string)oSrcGrid[ixRow, ixColumn].CellValue;

          ShowNextStateMenu(grdDetails, ixRow, ixColumn, (int)oTag);

          State oNewNext = m_oCurrentState.Transitions[0].NextState;
          oAction = new SelectNextStateGridAction(oSrcGrid, ixRow, ixColumn,
            oDataSource, sDataMember, sPriorText, oPriorNext, oNewNext, m_oCurrentState);
          DoAction(oAction);
          return;
        case "SelectColor":
          // Only opens the popup. The actual color change happens later, in
          // colorUIControl1_ColorSelected, which uses the index saved here.
          m_ixColoringSource = (int)oTag;
          ShowColorSelector(grdSources, colorUIControl1, popupControlContainer1, ixRow, ixColumn);
          return;

        case "ForceDCSource":
          // The negation of the source's current IsDCSource flag is passed in the old-value
          // argument of the action.
          Source oSource = (Source)oDataSource;
          oAction = new ForceDCSourceGridAction(oSrcGrid, ixRow, ixColumn,
            oDataSource, sDataMember, !oSource.IsDCSource, oSource, m_oTest, this);
          break;
        case "Phase":
        case "Amplitude":
          // Phase and amplitude edits use an action that also redraws the phasor whenever it is
          // applied.
          oAction = new PhasorsAmpGridAction(oSrcGrid, ixRow, ixColumn,
            oDataSource, sDataMember, oOldValue, this);
          break;

        default:
          // Any other bound member falls back to a plain cell change, which records the value from
          // before the edit.
          oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn,
            oDataSource, sDataMember, oOldValue);
          break;
      }

      // Only the cases that break out of the switch reach this point; the menu and popup cases
      // have already returned.
      DoAction(oAction);
      NotifyModelChanged(false);
    }
    #endregion

    #region Event Handlers
    /// <summary>
    /// Initial layout and configuration of controls.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      // Both split panels take the panel's own BackColor, replacing the gradient set in
      // InitializeComponent.
      splitContainerAdv1.Panel1.BackgroundColor = new BrushInfo(BackColor);
      splitContainerAdv1.Panel2.BackgroundColor = new BrushInfo(BackColor);

      // put the divider in the middle
      splitContainerAdv1.SplitterDistance = (splitContainerAdv1.Height / 2);

      // Replaces the designer's sizing parent (the panel itself) with the upper split panel.
      grdSources.SizingParent = splitContainerAdv1.Panel1;

      grdTimers.Properties.BackgroundColor = grdSources.Properties.BackgroundColor =  BackColor;
      grdOutputs.Properties.BackgroundColor = grdDetails.Properties.BackgroundColor =  BackColor;
    }

    /// <summary>
    /// Layout the various child controls so that they are aesthetically arranged,
    /// based on their sizes, positions, and whether they are visible or not.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);

      // Centers the sources grid and the phasor together in the upper panel, never closer than 5
      // px to its left edge. Example: a width of 1040 with a 640 px grid and a 320 px phasor gives
      // contents of 970, so the grid's left is max(5, 35) = 35, the tools panel's left is 40 and
      // the phasor's left is 685.
      int iContentsWidth = grdSources.Width + phaser1.Width + 10;
      grdSources.Left = Math.Max(5, (splitContainerAdv1.Panel1.ClientRectangle.Width - iContentsWidth)/2);
      pnlSourcesTools.Left = 5 + grdSources.Left;
      phaser1.Left = 10 + grdSources.Right;

      pnlSourcesTools.Top = grdSources.Bottom + 5;

      // The three lower grids are laid out side by side with 10 px gaps. Example: 419 + 424 + 250
      // + 20 = 1113 is wider than 1040, so (1040 - 1113) / 2 = -36, and the left edge is clamped
      // to 5.
      iContentsWidth = grdDetails.Width + grdOutputs.Width + grdTimers.Width + 20;
      grdDetails.Left = Math.Max(5, (splitContainerAdv1.Panel2.ClientRectangle.Width - iContentsWidth)/2);
      grdOutputs.Left = 10 + grdDetails.Right;
      grdTimers.Left = 10 + grdOutputs.Right;
    }

    private void chkUseCommonFrequency_CheckedChanged(object oSender, EventArgs e)
    {
      // Programmatic changes made under the guard flag are ignored. The action receives the
      // negation of the new Checked value, which is the state before the click.
      if (!m_bIgnoreCheckboxEvents)
      {
        UndoRedoAction oAction = new CommonFrequencySwapAction(!chkUseCommonFrequency.Checked, this);
        DoAction(oAction);
      }
    }

    /// <summary>
    /// The user has dragged both axes of the phasor to a new value.  This handler is called for every mouse-move event during the
    /// drag, so its performance must be good.  After the mouse moves it, the values are reverted to their original states.
    /// </summary>
    /// <param name="oStateFormulas">This is the ad-hoc constraint info object that the phasor uses to determine which things can go on the axes, so it
    /// can let the user decide which things to change.</param>
    /// <param name="ixState">State for the changed values.</param>
    /// <param name="ixSource">Internal source number.</param>
    public void phasor1_PhasorChanging(SourceStateInfo oStateFormulas, int ixState, int ixSource)
    {
      // Runs on every mouse move of a drag. The data is already changed, so only a light
      // notification is sent and only that source's two cells are refreshed.
      NotifyModelChanged(false);                                       // change the data for real

      RefreshSourceStateValues(oStateFormulas, ixState, ixSource);     // re-draw the grid values with the new data
    }

    /// <summary>
    /// The panel can be notified when the phasor finally comes to rest at a new value.  This value is easier to deal with
    /// immediately, but easy enough to do this indirectly, as well, so that the phasor doesn't need to understand our instruction
    /// classes.  This handler is called only once when the drag ends.
    /// </summary>
    public void phasor1_PhasorChanged()
    {
      // The drag has ended; this is the single notification sent with true.
      NotifyModelChanged(true);
    }

    private void colorUIControl1_ColorSelected(
        object sender, EventArgs e)
    {
      // The row is derived from the saved index, for example source 2 maps to row 2 + 4 = 6.
      // Afterwards the phasor is refreshed from the sources.
      ProcessColorSelection(
          SSimTest.Sources[m_ixColoringSource],
          grdSources,
          colorUIControl1,
          popupControlContainer1,
          m_ixColoringSource + GridRow1stSource,
          (int)ESrcCols.ColPlotColor);

      UpdatePhasor(statesDetailsNavigator1.CurrentState);
    }

    private void popupControlContainer1_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Each time the popup opens, it starts on the user-colors group.
      colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.UserColors;
    }

    void grdSources_SizeChanged(object oSender, EventArgs e)
    {
      // Keeps the tools panel 2 px below the sources grid whenever the grid's size changes.
      pnlSourcesTools.Top = grdSources.Bottom + 2;
    }

    void grdDetails_CurrentCellValidating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      GridCurrentCell oCell = grdDetails.CurrentCell;
      // Only the delay row of the details grid is validated; edits to all other rows pass through.
      if (oCell.RowIndex == (int)EStateCols.Delay)
        ValidateStateTransitionDelay(oCell, SR.SSGrid_TransitionDelay, e);
    }

    /// <summary>
    /// Add the source-specific items to the grid context menu.
    /// </summary>
    /// <param name="sender">The object initiating the event.</param>
    /// <param name="e">Event information.</param>
    void grdSources_PopupContextMenuCreated(object sender, PopupContextMenuCreatedEventArgs e)
    {
      ContextMenuEventInfo info = new ContextMenuEventInfo();
      // Header rows give a negative source number, for example row 3 minus 4 is -1. For those rows
      // the handler returns without adding any items.
      info.SourceNum = e.Row - GridRow1stSource;
      if (info.SourceNum < 0)
        return;
      info.StateNum = statesDetailsNavigator1.CurrentState;
      Source oSource = SSimTest.Sources[info.SourceNum];

      // A phase cell gets a submenu with forward and reverse balancing. Frequency cells get a
      // single copy item. An amplitude cell gets a voltage or current copy item, or none when the
      // source is neither kind.
      if (e.Col == (int)ESrcCols.ColPhase)
      {
        info.FieldNum = (int)EFieldNumber.Phase;

        // create sub-menu
        ParentBarItem parentBarItem =
            MenuHelper.CreateParentItem(SR.SourceContextMenu_Balance);

        MenuHelper.AddItem(
            parentBarItem,
            SR.SourceContextMenu_Fwd,
            PhaseCellContextMenuForward_click,
            info);

        MenuHelper.AddItem(
            parentBarItem,
            SR.SourceContextMenu_Revers,
            PhaseCellContextMenuReverse_click,
            info);

        // add to existing menu
        MenuHelper.AddItem(
            e.Menu.ParentBarItem,
            parentBarItem);
      }

      else if (e.Col == (int)ESrcCols.ColFrequencyAll ||
               e.Col == (int)ESrcCols.ColFrequency)
      {
        // FieldNum records which of the two frequency columns was clicked;
        // FrequencyCellContextMenu_click reads it back.
        info.FieldNum = (e.Col == (int)ESrcCols.ColFrequencyAll) ?
                            (int)EFieldNumber.FreqCommon :
                            (int)EFieldNumber.Frequency;

        MenuHelper.AddItem(
            e.Menu.ParentBarItem,
            SR.SourceContextMenu_CopyF,
            FrequencyCellContextMenu_click,
            info);
      }
      else if (e.Col == (int)ESrcCols.ColAmplitude)
      {
        info.FieldNum = (int)EFieldNumber.Amplitude;

        if (oSource.IsVoltageSource)
        {
          MenuHelper.AddItem(
              e.Menu.ParentBarItem,
              SR.SourceContextMenu_CopyV,
              AmplitudeCellContextMenu_click,
              info);
        }
        else if (oSource.IsAnyCurrentSource)
        {
          MenuHelper.AddItem(
              e.Menu.ParentBarItem,
              SR.SourceContextMenu_CopyI,
              AmplitudeCellContextMenu_click,
              info);
        }
      }
    }

    /// <summary>
    /// Rebalance phasors forward from this on in this state.
    /// </summary>
    /// <param name="oSender">The control or object initiating the event.</param>
    /// <param name="e">Event arguments.</param>
    protected void PhaseCellContextMenuForward_click(object oSender, EventArgs e)
    {
      // The info object attached to the menu item identifies the state and source. The model is
      // notified only when BalancePhases reports that it changed something.
      ContextMenuEventInfo info = (ContextMenuEventInfo)((BarItem)oSender).Tag;

      if (base.SSimTest.BalancePhases(info.StateNum, info.SourceNum, true))
      {
        NotifyModelChanged(true);
      }
    }

    /// <summary>
    /// Rebalance phasors backwards from this on in this state.
    /// </summary>
    /// <param name="oSender">The control or object initiating the event.</param>
    /// <param name="e">Event arguments.</param>
    protected void PhaseCellContextMenuReverse_click(object oSender, EventArgs e)
    {
      // Same as the forward handler, but passes false for the balancing direction.
      ContextMenuEventInfo info = (ContextMenuEventInfo)((BarItem)oSender).Tag;

      if (base.SSimTest.BalancePhases(info.StateNum, info.SourceNum, false))
      {
        NotifyModelChanged(true);
      }
    }

    /// <summary>
    /// Context Menu - Copy the amplitude to all like sources.
    /// </summary>
    /// <param name="oSender">The control or object initiating the event.</param>
    /// <param name="e">Event arguments.</param>
    protected void AmplitudeCellContextMenu_click(object oSender, EventArgs e)
    {
      ContextMenuEventInfo info = (ContextMenuEventInfo)((BarItem)oSender).Tag;

      // The model is notified only when the copy reports a change.
      if (SSimTest.CopyAmplitudeToAllLikeSources(info.StateNum, info.SourceNum))
      {
        NotifyModelChanged(true);
      }
    }

    /// <summary>
    /// Context Menu - Copy the frequency to all sources.
    /// </summary>
    /// <param name="oSender">The control or object initiating the event.</param>
    /// <param name="e">Event arguments.</param>
    protected void FrequencyCellContextMenu_click(object oSender, EventArgs e)
    {
      ContextMenuEventInfo info = (ContextMenuEventInfo)((BarItem)oSender).Tag;

      // The third argument is true when the menu was opened on the all-states frequency column and
      // false for the per-state column.
      if(SSimTest.CopyFrequencyToAllSources(
          info.StateNum,
          info.SourceNum,
          info.FieldNum == (int)EFieldNumber.FreqCommon))
      {
        NotifyModelChanged(true);
      }
    }

    /// <summary>
    /// Toolbar state navigation lets us change state without user leaving the panel.
    /// </summary>
    /// <param name="ixState">Index of the new state.</param>
    public void ChangeState(int ixState)
    {
      // Undo history is cleared on every state change, so an undo never applies to a state other
      // than the one on screen.
      ResetActionStacks();
      ResyncToModel();
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Finish grid setup.
    /// </summary>
    void InitializeGrids()
    {
      // Row and column 0 are hidden in all four grids, and every grid is set to fit its parent
      // vertically.
      BoundGrid[] aoGrids = new BoundGrid[] { grdSources, grdTimers,  grdOutputs, grdDetails };

      foreach (BoundGrid oGrid in aoGrids)
      {
        oGrid.BeginUpdate();

        // hide col/row 0
        oGrid.Cols.Hidden[0] = oGrid.Rows.Hidden[0] = true;

        oGrid.ForceVerticalFitToParent = true;
        oGrid.EndUpdate(false);
      }

      // Starts with the all-states frequency column visible and the per-state column hidden.
      // ResyncSourcesGrid reapplies this from the checkbox.
      ShowSourceFrequencyInEachState(false);

      grdSources.VMargin = 40;

      // Row 5, column 3 of the details grid is the trigger Event cell, which shows wired-input
      // type images.
      grdDetails.MakeImageCells(GridRangeInfo.Cell(5, 3), wiredInputTypesImageList, -1);

      // The frozen counts match the header rows: 3 in the sources grid and 2 in the timers and
      // outputs grids.
      grdSources.Rows.FrozenCount = 3;
      grdTimers.Rows.FrozenCount = 2;
      grdOutputs.Rows.FrozenCount = 2;
    }

    /// <summary>
    /// Initialize hard-coded values that need to be localized.
    /// </summary>
    void InitializeLiterals()
    {
      // Replaces the designer's "$" placeholder texts with localized strings. Members of the
      // column enums such as ColLabels and ColHeaders serve as row indexes here.
      btnPhaseRotate.Text = F6.LocalizedStrings.SR.BtnPhaseRotate;

      //grdDetails
      grdDetails.SetCellValue(1, (int)EDetailCols.ColLabels, SR.StatesDetail_StateDetails);
      grdDetails.SetCellValue((int)EStateCols.Duration, (int)EDetailCols.ColLabels, SR.StatesDetail_MaxDuration);
      grdDetails.SetCellValue((int)EStateCols.LRTime, (int)EDetailCols.ColLabels, SR.SSGrid_LRTime);
      grdDetails.SetCellValue((int)EStateCols.Transition, (int)EDetailCols.ColLabels, SR.StatesDetail_Transition);
      grdDetails.SetCellValue((int)EStateCols.Trigger, (int)EDetailCols.ColValueUnit, SR.StatesDetail_Trigger);
      grdDetails.SetCellValue((int)EStateCols.Event, (int)EDetailCols.ColValueUnit, SR.StatesDetail_Event);
      grdDetails.SetCellValue((int)EStateCols.TransTo, (int)EDetailCols.ColValueUnit, SR.StatesDetail_TransitionTo);
      grdDetails.SetCellValue((int)EStateCols.Delay, (int)EDetailCols.ColValueUnit, SR.StatesDetail_Delay);

      //grdTimers
      grdTimers.SetCellValue(1, 1, SR.StatesDetail_Timers);
      grdTimers.SetCellValue((int)ETimerCols.ColLabels, (int)ETimerCols.ColName, SR.StatesDetail_TimersLabel);
      grdTimers.SetCellValue((int)ETimerCols.ColLabels, (int)ETimerCols.ColDescription, SR.StatesDetail_Description);

      //grdOutputs
      grdOutputs.SetCellValue(1, (int)EOutputCols.ColChannelID, SR.StatesDetail_Outputs);
      grdOutputs.SetCellValue((int)EOutputCols.ColLabels, (int)EOutputCols.ColChannelID, SR.StatesDetail_OutputChannel);
      grdOutputs.SetCellValue((int)EOutputCols.ColLabels, (int)EOutputCols.ColOutputLabel, SR.StatesDetail_Label);
      grdOutputs.SetCellValue((int)EOutputCols.ColLabels, (int)EOutputCols.ColEnable, SR.StatesDetail_Enable);
      grdOutputs.SetCellValue((int)EOutputCols.ColLabels, (int)EOutputCols.ColPriorState, SR.StatesDetail_Prev);
      grdOutputs.SetCellValue((int)EOutputCols.ColLabels, (int)EOutputCols.ColValue, SR.StatesDetail_StateVal);
      grdOutputs.SetCellValue((int)EOutputCols.ColLabels, (int)EOutputCols.ColNextState, SR.StatesDetail_Next);

      //grdSources
      grdSources.SetCellValue(1, (int)ESrcCols.ColName, SR.StatesDetail_Sources);
      grdSources.SetCellValue((int)ESrcCols.ColLabels, (int)ESrcCols.ColName, SR.StatesDetail_Source);
      grdSources.SetCellValue((int)ESrcCols.ColLabels, (int)ESrcCols.ColPlotColor, SR.StatesDetail_PlotColor);
      grdSources.SetCellValue((int)ESrcCols.ColLabels, (int)ESrcCols.ColDCOnly, SR.StatesDetail_DCOnly);
      grdSources.SetCellValue((int)ESrcCols.ColLabels, (int)ESrcCols.ColLabel, SR.StatesDetail_Label);
      grdSources.SetCellValue((int)ESrcCols.ColLabels, (int)ESrcCols.ColAmplitude, SR.StatesDetail_Amplitude);
      grdSources.SetCellValue((int)ESrcCols.ColLabels, (int)ESrcCols.ColPhase, SR.StatesDetail_Phase);
      grdSources.SetCellValue((int)ESrcCols.ColLabels, (int)ESrcCols.ColFrequencyAll, SR.StatesDetail_FreqAll);
      grdSources.SetCellValue((int)ESrcCols.ColLabels, (int)ESrcCols.ColFrequency, SR.StatesDetail_FreqThis);
      grdSources.SetCellValue((int)ESrcCols.ColHeaders, (int)ESrcCols.ColName, SR.StatesDetail_Name);
      grdSources.SetCellValue((int)ESrcCols.ColHeaders, (int)ESrcCols.ColNumber, SR.StatesDetail_Number);
    }

    /// <summary>
    /// Resync source states grid.
    /// </summary>
    private void ResyncSourcesGrid()
    {
      // Setting RowCount to GridRow1stSource - 1 (3) leaves only the header rows. Then one row per
      // source is added; for example, 6 sources give RowCount 9, with sources on rows 4 to 9.
      int iNumTestSources = m_oTest.Sources.Count;

      // remove all source rows
      grdSources.RowCount = GridRow1stSource - 1;

      // Allow front panel live control changes
      StateSimulationTest oTest = SSimTest;
      StateSimulationState oState = (StateSimulationState) oTest.States[statesDetailsNavigator1.CurrentState];
      // True only when a PSM is connected, live sync is on and the current state is a PSM state.
      // In that case amplitude and phase are made read-only below, matching the phasor drag lock
      // in UpdatePhasor.
      bool bStateUnderPSMControl = oTest.IsConnectedPSM && oTest.IsLiveSyncPSM && oState.IsPsmState;

      grdSources.RowCount += iNumTestSources;

      grdSources.SetBaseStyle(EGridBaseStyle.RowHeader3AllLevels, GridRangeInfo.Cells(GridRow1stSource, (int)ESrcCols.ColName, grdSources.RowCount, (int)ESrcCols.ColName));
      grdSources.SetBaseStyle(EGridBaseStyle.RowHeader3, GridRangeInfo.Cells(GridRow1stSource, (int)ESrcCols.ColNumber, grdSources.RowCount, (int)ESrcCols.ColNumber));
      grdSources.SetBaseStyle(EGridBaseStyle.BlackHeaderAllLevels, GridRangeInfo.Cells(GridRow1stSource, (int)ESrcCols.ColDCOnly, grdSources.RowCount, (int)ESrcCols.ColDCOnly));
      // Reapplies the column visibility from the checkbox: unchecked shows the per-state frequency
      // column.
      ShowSourceFrequencyInEachState(!chkUseCommonFrequency.Checked);
      for (int ixSource = 0; ixSource < iNumTestSources; ixSource++)
      {
        int ixRow = GridRow1stSource + ixSource;
        var source = m_oTest.Sources[ixSource];
        // The state's SourceStateInfos list is indexed in step with the test's Sources list.
        SourceStateInfo oOutputSourceState = oState.SourceStateInfos[ixSource];

        // source channel selection
        grdSources.SetPopupMenuBinding(
          ixRow, (int)ESrcCols.ColName, this, ixSource, source, "ChannelID", m_oGridSourcesMenu);

        // Pin or SV
        grdSources.SetCellValue(ixRow, (int)ESrcCols.ColNumber, source.IsSVSource ? "SV" : source.Config.Pins);

        // plot color
        grdSources.DrawColorSwatchCell(ixRow, (int)ESrcCols.ColPlotColor, source.DisplayColor);
        // The tag is the source index, which the "SelectColor" case of CellChanged stores for the
        // color popup.
        grdSources.SetButtonBinding(
          ixRow, (int)ESrcCols.ColSelect, this, ixSource, ECustomCellModel.MultiButton, "SelectColor");

        // DC only
        grdSources.SetCheckBoxBinding(
          ixRow, (int)ESrcCols.ColDCOnly, this, ixSource, source, "ForceDCSource");

        // label
        grdSources.SetTextBinding(
          ixRow, (int)ESrcCols.ColLabel, this, ixSource, source, "Label");

        // amp values
        SetupAmplitude(grdSources, ixRow, (int)ESrcCols.ColAmplitude, this, ixSource, oOutputSourceState, source);

        // phase values
        SetupPhase(grdSources, ixRow, (int)ESrcCols.ColPhase, this, ixSource, oOutputSourceState, source);

        // freq values
        SetupFrequency(grdSources, ixRow, (int)ESrcCols.ColFrequencyAll, this, ixSource, source, "CommonFrequency", source);
        // Both frequency cells are bound on every row: the all-states cell to the source and this
        // one to the state info. ShowSourceFrequencyInEachState decides which of the two is
        // visible.
        SetupFrequency(grdSources, ixRow, (int)ESrcCols.ColFrequency, this, ixSource, oOutputSourceState, "Frequency", source);
        // Read-only is set on every rebuild, so both cells become editable again when the PSM
        // conditions no longer hold.
        grdSources.SetCellReadOnly(ixRow, (int)ESrcCols.ColAmplitude, bStateUnderPSMControl);
        grdSources.SetCellReadOnly(ixRow, (int)ESrcCols.ColPhase, bStateUnderPSMControl);
      }
    }

    /// <summary>
    /// Resync outputs grid.
    /// </summary>
    private void ResyncOutputsGrid()
    {
      // Outputs start on row 3 below the banner and header rows. Resetting RowCount to 2 clears
      // the rows left from the previous build.
      const int ixOutputs= (int)EOutputCols.ColChannelID;
      const int ixRow1stOutput = 3;
      grdOutputs.RowCount = ixRow1stOutput - 1;

      StateSimulationTest oTest = SSimTest;
      int iNumOutputs = oTest.DefaultWiredOutputs.Count;
      int iNumStates = oTest.States.Count;

      // With no states or no outputs, only the header rows remain.
      if (m_oTest == null || iNumStates < 1 || iNumOutputs < 1)
      {
        return;
      }

      int ixState = statesDetailsNavigator1.CurrentState;
      
      // Previous and next columns appear only where those states exist. Example: with 3 states,
      // state 0 has no previous column, and state 2 fails 2 > 2, so it has no next column.
      bool bShowPrev = ixState > 0;
      bool bShowNext = iNumStates - 1 > ixState;

      grdOutputs.RowCount += iNumOutputs;

      // The image cells span from the prior-state column to the last column for every output row.
      // Image 0 is the default.
      grdOutputs.MakeImageCells(GridRangeInfo.Cells(ixRow1stOutput, (int)EOutputCols.ColPriorState, grdOutputs.RowCount, grdOutputs.ColCount), imageList1, 0);
       grdOutputs.SetBaseStyle(EGridBaseStyle.BlackHeaderAllLevels, GridRangeInfo.Cells(ixRow1stOutput, (int)EOutputCols.ColEnable, grdOutputs.RowCount, (int)EOutputCols.ColEnable));

      for (int ixOutput = 0; ixOutput < iNumOutputs; ixOutput++)
      {
        // a row for every wired output in the test
        int ixRow = ixRow1stOutput + ixOutput;
        // One row per default wired output. The output index doubles as the index into each
        // state's LogicOutValues.
        WiredOutput oOutput = oTest.DefaultWiredOutputs[ixOutput];

        // Channel ID
        grdOutputs.SetChoiceListBinding(ixRow, ixOutputs, this, ixOutput, oOutput, "ChannelID", m_cOutputIDs);

        // Output Label
        grdOutputs.SetTextBinding(ixRow, (int)EOutputCols.ColOutputLabel, this, ixOutput, oOutput, "Label");

        // Enable
        grdOutputs.SetCheckBoxBinding(ixRow, (int)EOutputCols.ColEnable, this, ixOutput, oOutput, "Enabled");

        // PREVIOUS STATE
        ELogicOut eOut = ELogicOut.Off;
        // Image 1 marks On and image 0 anything else. The button's Point tag targets state ixState
        // - 1, so clicking this column toggles the previous state. Without a previous state, the
        // image index is -1 and no button is bound.
        if (bShowPrev)
        {
          eOut = (ELogicOut)((StateSimulationState)oTest.States[ixState - 1]).LogicOutValues[ixOutput];
          grdOutputs.SetImageIndex(ixRow, (int)EOutputCols.ColPriorState, eOut == ELogicOut.On ? 1 : 0 );
          grdOutputs.SetButtonBinding(ixRow, (int)EOutputCols.ColPriorState, this, new Point(ixOutput, ixState - 1), null, null, ECustomCellModel.None, "ToggleOutput");
        }
        else
        {
          grdOutputs.SetImageIndex(ixRow, (int)EOutputCols.ColPriorState, -1);
        }

        // CURRENT STATE
        eOut = (ELogicOut)((StateSimulationState) oTest.States[ixState]).LogicOutValues[ixOutput];
        // The current-state column is always shown and always toggleable.
        grdOutputs.SetImageIndex(ixRow, (int)EOutputCols.ColValue, eOut == ELogicOut.On ? 1 : 0 );
        grdOutputs.SetButtonBinding(ixRow, (int)EOutputCols.ColValue, this, new Point(ixOutput, ixState), null, null, ECustomCellModel.None, "ToggleOutput");

        // NEXT STATE
        if (bShowNext)
        {
          // Same as the previous-state column, but targeting state ixState + 1.
          eOut = (ELogicOut)((StateSimulationState) oTest.States[ixState + 1]).LogicOutValues[ixOutput];
          grdOutputs.SetImageIndex(ixRow, (int)EOutputCols.ColNextState, eOut == ELogicOut.On ? 1 : 0 );
          grdOutputs.SetButtonBinding(ixRow, (int)EOutputCols.ColNextState, this, new Point(ixOutput, ixState + 1), null, null, ECustomCellModel.None, "ToggleOutput");
        }
        else
        {
          grdOutputs.SetImageIndex(ixRow, (int)EOutputCols.ColNextState, -1 );
        }
      }
    }

    /// <summary>
    /// Resync timers grid.
    /// </summary>
    private void ResyncTimersGrid()
    {
      const int ixLabels = (int)ETimerCols.ColName;  //note using for timer labels cols
      const int ixRow1stTimer = 3;
      // Timers start on row 3. RowCount is reset to 2 here and grows by one for each timer that is
      // shown.
      grdTimers.RowCount = ixRow1stTimer - 1;
      StateSimulationState oState = (StateSimulationState)m_oTest.States[statesDetailsNavigator1.CurrentState];

      // Add a row for every timer
      int ixRow = ixRow1stTimer;
      foreach (PSStateSimulTimer oTimer in m_oTest.Timers)
      {
        // Only timers whose start state is the current state are listed; ixRow advances only for
        // those.
        if (oTimer.StartState == oState)
        {
          grdTimers.RowCount++;
          grdTimers.SetTextBinding(ixRow, (int)ixLabels, this, null, oTimer, "Label");
          if (oTimer.Trigger == null)
          {
            grdTimers.SetCellValue(ixRow, (int)ETimerCols.ColDescription, string.Empty);
          }
          else
          {
            // The wiring-type string chosen here selects which localized text is used for the
            // trigger event enum. The description has the form "<channel> <event text>".
            string sWiringType = oTimer.Trigger.InputType == EWiredInput.Contact ? "Contact" : "Potential";
            string sTriggerOn = F6.F6Shared.Localizer.EnumString(typeof(ETriggerEvent), oTimer.Event, sWiringType);
            grdTimers.SetCellValue(ixRow, (int)ETimerCols.ColDescription, string.Format("{0} {1}", oTimer.Trigger.ChannelID, sTriggerOn));
          }
          grdTimers.SetBaseStyle(EGridBaseStyle.RowHeader3, GridRangeInfo.Cell(ixRow, (int)ETimerCols.ColDescription));
          ixRow++;
        }
      }
    }

    /// <summary>
    /// Resync state details grid.
    /// </summary>
    private void ResyncDetailsGrid()
    {
      // All cells of column 3 are rebuilt for the navigator's current state.
      int ixState = statesDetailsNavigator1.CurrentState;

      // Need to remove the Rowheader3 style or else it will corrupt other rows.
      grdDetails.CoveredRanges.Remove(GridRangeInfo.Cells(1, 1, 1, 3));
      // Shrinking the column count to 2 and restoring it to 3 drops column 3 and recreates it,
      // clearing the cells bound for the previously shown state. Its width is then set to 140,
      // overriding the designer's 228.
      grdDetails.ColCount = 2;
      grdDetails.ColCount = 3;
      grdDetails.ColWidths[3] = 140;
      grdDetails.CoveredRanges.Add(GridRangeInfo.Cells(1, 1, 1, 3));

      StateSimulationState oState = (StateSimulationState) m_oTest.States[ixState];
      // Duration and L/R time cells are shown in the session's preferred time units.
      EDisplayUnitsTime eUnits = TabPanelBase.SessionPreferences.UnitsTime;

      grdDetails.SetFormulaTimeBinding((int)EStateCols.Duration, (int)EDetailCols.ColAdd, this, ixState, oState, "MaxDurationTime", eUnits);
      SetupDurationValidation(grdDetails, (int)EStateCols.Duration, (int)EDetailCols.ColAdd, SR.SSGrid_MaxDuration);
      grdDetails.SetFormulaTimeBinding((int)EStateCols.LRTime, (int)EDetailCols.ColAdd, this, ixState, oState, "LRTime", eUnits);
      // One cell carries two bindings: the button sends "SelectTrigger" and the link sends
      // "NavigateWiredInputs" to CellChanged.
      grdDetails.SetButtonBinding((int)EStateCols.Trigger, (int)EDetailCols.ColAdd, this, ixState, ECustomCellModel.ButtonWithLink, "SelectTrigger", "NavigateWiredInputs" );

      // Only the first transition of the state is displayed and edited.
      if (oState.Transitions.Count > 0)
      {
        StateTransition oTran = oState.Transitions[0];
        WiredInput oTrigger = oTran.Trigger;
        State oNextState = oTran.NextState;
        string sValue = string.Empty;

        if (oTrigger != null)
        {
          // Shown as "<channel> (<label>)". Without a trigger, the Trigger and Event cells are
          // left as they are.
          sValue = string.Format("{0} ({1})", oTrigger.ChannelID, oTrigger.Label);
          grdDetails.SetCellValue((int)EStateCols.Trigger, (int)EDetailCols.ColAdd, sValue, true);
          grdDetails.MakeImageCells(GridRangeInfo.Cell((int)EStateCols.Event, (int)EDetailCols.ColAdd), wiredInputTypesImageList, -1 );
          SetupTriggerEventCell(grdDetails, (int)EStateCols.Event, (int)EDetailCols.ColAdd, this, ixState, oTrigger, oTran, oTrigger.InputType, false);
        }
        grdDetails.SetBaseStyle(EGridBaseStyle.RowHeader1, GridRangeInfo.Cell((int)EStateCols.TransTo, (int)EDetailCols.ColAdd ));

        // transition to (has no trigger with which to associate)
        sValue = (oNextState == null) ? 
          PSLib.LocalizedStrings.SR.NextState :
          string.Format("{0} ({1})", F6.LocalizedStrings.SR.StateN(1 + oNextState.Index), oNextState.Label);
        grdDetails.SetCellValue((int)EStateCols.TransTo, (int)EDetailCols.ColAdd, sValue, true);
        grdDetails.SetButtonBinding((int)EStateCols.TransTo, (int)EDetailCols.ColAdd, this, ixState, ECustomCellModel.MultiButton, "SelectNextState" );

        // The delay is bound in automatic units, using the test's relay nominal frequency.
        grdDetails.SetTimeUnitsBinding((int)EStateCols.Delay, (int)EDetailCols.ColAdd, this, ixState, oTran, "TransitionDelay", ETimeBindingUnits.Auto, TabPanelBase.SessionPreferences, m_oTest.RelayNominalFrequency, true);
        grdDetails[(int)EStateCols.Transition, (int)EDetailCols.ColAdd].ReadOnly = true;
        grdDetails[(int)EStateCols.TransTo, (int)EDetailCols.ColAdd].ReadOnly = true;
      }
      else
      {
        // Without transitions, both text cells are blanked and the rows from Event to Delay get
        // the RowHeader3 style.
        grdDetails.SetCellValue((int)EStateCols.Trigger, (int)EDetailCols.ColAdd, string.Empty, true);
        grdDetails.SetCellValue((int)EStateCols.TransTo, (int)EDetailCols.ColAdd, string.Empty, true);
        grdDetails.SetBaseStyle(EGridBaseStyle.RowHeader3, GridRangeInfo.Cells((int)EStateCols.Event, (int)EDetailCols.ColAdd, (int)EStateCols.Delay, (int)EDetailCols.ColAdd));
      }
      // Repeated outside the branch so the Transition cell is read-only in both cases.
      grdDetails[(int)EStateCols.Transition, (int)EDetailCols.ColAdd].ReadOnly = true;
    }

    /// <summary>
    /// Show frequency column of the selected state?  OR ALL states?
    /// </summary>
    /// <param name="bShowEachState">Show each column?</param>
    private void ShowSourceFrequencyInEachState(bool bShowEachState)
    {
      // Exactly one of the two frequency columns is visible at any time. true shows the per-state
      // column.
      grdSources.BeginUpdate();
      grdSources.Cols.Hidden[(int)ESrcCols.ColFrequencyAll] = bShowEachState;
      grdSources.Cols.Hidden[(int)ESrcCols.ColFrequency] = !bShowEachState;
      grdSources.EndUpdate(false);
    }

    /// <summary>
    /// Update the phasor.
    /// </summary>
    /// <param name="ixState"></param>
    private void UpdatePhasor(int ixState)
    {
      // Passes the phasor one state-info entry per test source, taken from the given state, in
      // source order.
      StateSimulationTest oTest = SSimTest;
      StateSimulationState oState = (StateSimulationState) oTest.States[ixState];
      var lstStateInfo = new List<SourceStateInfo>();
      for (int ix = 0; ix < m_oTest.Sources.Count; ix++)
        lstStateInfo.Add(oState.SourceStateInfos[ix]);

      phaser1.SetSourcesAndStateInfo(ixState, m_oTest.Sources, lstStateInfo);
      // Dragging is disabled only when all three PSM conditions hold, the same test that makes
      // amplitude and phase read-only in ResyncSourcesGrid.
      phaser1.DragEnabled = !oTest.IsConnectedPSM || !oTest.IsLiveSyncPSM || !oState.IsPsmState;
    }

    private void RefreshSourceStateValues(SourceStateInfo OSS, int ixState, int ixSource)
    {
      // Negative state indexes are ignored.
      if (ixState < 0)    // this could happen where something is trying to update the UI, but no state is selected
        return;

      int ixRow = GridRow1stSource + ixSource;
      const int ixCol = (int)ESrcCols.ColAmplitude;

      // ixCol + 1 is the phase column, next to the amplitude column in the header layout, so both
      // values of the dragged source are re-read from their bindings.
      grdSources.RefreshBinding(ixRow, ixCol);
      grdSources.RefreshBinding(ixRow, ixCol + 1);

      grdSources.Invalidate();
    }

    private void CommonFrequencyCleanup()
    {
      // Copies the checkbox into the model and then fixes the column visibility. The undo action
      // calls this after it sets the checkbox.
      SSimTest.UseCommonFrequencyInAllStates = chkUseCommonFrequency.Checked;
      ShowSourceFrequencyInEachState(!chkUseCommonFrequency.Checked);
    }

    private void ToggleOutputCleanup(Point oPoint)
    {
      int ixOutput = oPoint.X;
      int ixState = oPoint.Y;
      var oState = ((StateSimulationState)SSimTest.States[ixState]);
      var eState = (ELogicOut)oState.LogicOutValues[ixOutput];
      // Anything other than On becomes On, and On becomes Off. Because this is a toggle, applying
      // it again undoes it: Off to On, then back to Off.
      eState = (eState == ELogicOut.On) ? ELogicOut.Off : ELogicOut.On;
      oState.LogicOutValues[ixOutput] = eState;
      // Only the outputs grid is rebuilt after a toggle.
      ResyncSingleGridToModel(grdOutputs, false);
    }
    #endregion

    #region Overridables
    /// <summary>
    /// Indicates whether this leaf panel supports undo / redo actions.
    /// </summary>
    protected override bool SupportsUndoRedo
    {
      // Tells the base class that this panel takes part in undo/redo.
      get { return true; }
    }
    #endregion

    #region Subclasses
    /// <summary>
    /// Undo/redo action when user changes the common frequency checkbox.
    /// </summary>
    protected class CommonFrequencySwapAction : ValueAction<bool, string>
    {
      private SSimStateDetailsPanel m_oPanel;

      /// <summary>
      /// Create the action.
      /// </summary>
      /// <param name="bchecked">Common frequency mode enabled?</param>
      /// <param name="oPanel">The panel.</param>
      internal CommonFrequencySwapAction(bool bchecked, SSimStateDetailsPanel oPanel)
          : base(bchecked, string.Empty)
      {
        m_oPanel = oPanel;
      }

      /// <summary>
      /// Gets description for undo/redo collection.
      /// </summary>
      public override string Description
      {
        get { return "$Common Frequency change"; }  //don't need to localize these strings
      }

      /// <summary>
      /// Do grid-specific stuff after changing property value.
      /// </summary>
      protected override bool SwapValue(string sProperty, bool bValue)
      {
        // Sets the checkbox under the guard flag so that no second action is recorded, and returns
        // the value the checkbox had before.
        m_oPanel.m_bIgnoreCheckboxEvents = true;
        var bResult = m_oPanel.chkUseCommonFrequency.Checked;
        m_oPanel.chkUseCommonFrequency.Checked = bValue;
        m_oPanel.m_bIgnoreCheckboxEvents = false; 
        return bResult;
      }

      /// <summary>
      /// Act upon model after change and perform grid-specific
      /// cleanup operations.
      /// </summary>
      /// <param name="eAction">Type of change.</param>
      public override void Act(EUndoRedoAction eAction)
      {
        // After the checkbox has been swapped, the model flag and the frequency column visibility
        // are brought in line with it.
        base.Act(eAction);
        m_oPanel.CommonFrequencyCleanup();
      }
    }

    /// <summary>
    /// Undo/redo action when changing a wired output.
    /// </summary>
    private class ToggleOutputGridAction : GridCellChangeAction
    {
      private readonly SSimStateDetailsPanel m_oPanel;
      /// <summary>
      /// X is the output index and Y is the state index whose logic value is toggled.
      /// </summary>
      Point m_oPoint;

      /// <summary>
      /// Reports that the base notification is suppressed for this action.
      /// </summary>
      public override bool SuppressNotify { get {return true; } }

      public ToggleOutputGridAction(BoundGrid oGrid, int ixRow, int ixCol, Object oDataSource,
        string sDataMember, Object oOldValue, Point oPoint, SSimStateDetailsPanel oPanel)
        : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
      {
        m_oPanel = oPanel;
        m_oPoint = oPoint;
      }
      public override string Description
      {
        get { return "$output change"; }  //don't need to localize these strings
      }
      public override void Act(EUndoRedoAction eAction)
      {
        // Each application, whether do, undo or redo, flips the output once through
        // ToggleOutputCleanup.
        base.Act(eAction);
        m_oPanel.ToggleOutputCleanup(m_oPoint);
      }
    }

    /// <summary>
    /// Undo/redo action when changing a source to DC only.
    /// </summary>
    private class ForceDCSourceGridAction : GridCellChangeAction
    {
      private readonly SSimStateDetailsPanel m_oPanel;
      private Source m_oSource;
      private TestBase m_oTest;

      /// <summary>
      /// Reports that the action changes the model.
      /// </summary>
      public override bool ChangesModel { get { return true; } }

      public ForceDCSourceGridAction(BoundGrid oGrid, int ixRow, int ixCol, Object oDataSource,
        string sDataMember, Object oOldValue, Source oSource, TestBase oTest, SSimStateDetailsPanel oPanel)
        : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
      {
        m_oPanel = oPanel;
        m_oSource = oSource;
        m_oTest = oTest;
      }
      public override string Description
      {
        get { return "$DC source change"; }  //don't need to localize these strings
      }
      public override void Act(EUndoRedoAction eAction)
      {
        base.Act(eAction);
        // After the flag is applied, the source configuration is set up again from the source's
        // current DC flag, and the phasor is redrawn for the current state.
        m_oTest.Configuration.SetupSource(m_oSource.Config, m_oSource.IsDCSource);
        m_oPanel.UpdatePhasor(m_oPanel.statesDetailsNavigator1.CurrentState);
      }
    }

    /// <summary>
    /// Undo/redo action when changing a source phasor or amplitude value.
    /// </summary>
    private class PhasorsAmpGridAction : GridCellChangeAction
    {
      private readonly SSimStateDetailsPanel m_oPanel;

      public override bool ChangesModel { get { return true; } }

      public PhasorsAmpGridAction(BoundGrid oGrid, int ixRow, int ixCol, Object oDataSource,
        string sDataMember, Object oOldValue, SSimStateDetailsPanel oPanel)
        : base(oGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue)
      {
        m_oPanel = oPanel;
      }
      public override string Description
      {
        get { return "$Phasor/Amplitude change"; }  //don't need to localize these strings
      }
      public override void Act(EUndoRedoAction eAction)
      {
        base.Act(eAction);
        // The phasor is redrawn on every application, so undo and redo also move the arrows.
        m_oPanel.UpdatePhasor(m_oPanel.statesDetailsNavigator1.CurrentState);
      }
    }
    #endregion
  }
}
