/*
 * A WinForms control that shows a test's run history in a top grid, the chosen run's test points
 * below it, and a plot and phasor in the right split panel. ResyncToModel takes the current test
 * from PSDispatcher, gives it to the history grid and sets the grid title. Picking a run in that
 * grid goes through SelectNewTestRun, which passes the run to F6Dispatcher, the points grid, the
 * characteristic combo, the phasor and the plot. LayoutThisPanel does all sizing and placing, and
 * is called from the layout, activation, splitter, checkbox, resync and run-selection paths. Two
 * flags stop re-entrant resyncs and block the run-selection event while the dispatcher is being
 * updated.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using System.Drawing;
using Iocomp.Classes;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Obsaro.PSLib.LocalizedStrings;
using Syncfusion.Drawing;

namespace Obsaro.PSLib.UI
{
  /// <summary>
  /// Grid and plot for browsing test run history of a Generic Response Test
  /// </summary>
  public class GRTHistoryBrowser : ResponseTestLeafPanelBase
  {
    #region Fields

    /// <summary>
    /// Plot height as the designer set it (371 px), read in the constructor; LayoutThisPanel
    /// restores it whenever the phasor is visible so the two fit stacked.
    /// </summary>
    private int m_iDefPlotHeight;
    /// <summary>
    /// True while ResyncToModel runs, so a nested call returns at once; SelectNewTestRun passes its
    /// negation to F6Dispatcher.SetTestRun.
    /// </summary>
    private bool m_bInResync;
    /// <summary>
    /// Set only around F6Dispatcher.SetTestRun, so a SelectedTestRunChanged raised during that call
    /// does not re-enter SelectNewTestRun.
    /// </summary>
    private bool m_bIgnoreRunSelectionEvent;
    /// <summary>
    /// Run currently shown, or null when none is selected; InnerGRT then falls back to GRT.
    /// </summary>
    private TestRun m_oTestRun;

    private System.ComponentModel.IContainer components;
    private SplitContainerAdv splitContainerLeftRight;
    private SplitContainerAdv splitContainerTopBottom;
    private GRTPointsPlot plot1;
    private GRTPointsGrid ctrlTestPoints;
    private Obsaro.F6.UI.Phasor phasor1;
    private System.Windows.Forms.Panel panel1;
    private CheckBoxAdv chkShowPlot;
    private CheckBoxAdv chkShowPhasor;
    private FlowLayout flowLayout1;
    private System.Windows.Forms.Label lblCharacteristic;
    private System.Windows.Forms.ComboBox cmbCharacteristic;
    private System.Windows.Forms.ToolTip toolTip1;
    private HistoryBrowserGrid ctrlTestRunHistory;

    #endregion Fields

    #region Constructor

    public GRTHistoryBrowser() : base()
    {
      // InitializeLiterals writes to controls that InitializeComponent creates, so it must come
      // second.
      InitializeComponent();
      InitializeLiterals();

      // this panel belongs to the history browser
      ctrlTestPoints.IsHistory = true;
      // but it doesn't dynamically display history
      ctrlTestPoints.AddDropVisible = false;           
      
      plot1.IsHistory = true;
      m_iDefPlotHeight = plot1.Height;

      this.Dock = DockStyle.Fill;

      // Handlers are attached after InitializeComponent, so the designer's Checked = true settings
      // do not fire them.
      cmbCharacteristic.SelectedIndexChanged += cmbCharacteristic_SelectedIndexChanged;
      chkShowPhasor.CheckedChanged += chkShowPhasor_CheckedChanged;
      chkShowPlot.CheckedChanged += chkShowPlot_CheckedChanged;
      
      ctrlTestPoints.SelectionChanged += ctrlTestPoints_SelectionChanged;
      ctrlTestPoints.DrillAuxTimersClicked += ctrlTestPoints_DrillAuxTimersClicked;

      splitContainerLeftRight.SplitterMoved += splitContainer_SplitterMoved;
      ctrlTestRunHistory.SelectedTestRunChanged += ctrlTestRunHistory_SelectedTestRunChanged;

      // One brush shared by all four panels, replacing the designer's vertical gradients.
      BrushInfo oBrech = new BrushInfo(Color.AliceBlue);
      splitContainerLeftRight.Panel1.BackgroundColor = oBrech;
      splitContainerLeftRight.Panel2.BackgroundColor = oBrech;
      splitContainerTopBottom.Panel1.BackgroundColor = oBrech;
      splitContainerTopBottom.Panel2.BackgroundColor = oBrech;            

      // At designer size the drop-down is 588 px wide against a 294 px box.
      cmbCharacteristic.DropDownWidth = 2 * cmbCharacteristic.Width; 
    }

    #endregion Constructor

    #region Properties

    // Overrides parent property, by making it final
    protected override int SelectedCharacteristic
    {
      // Returns -1 when the combo has no selection.
      get { return cmbCharacteristic.SelectedIndex; }
    }

    // Overrides parent property
    protected override GRTPointsPlot PointsPlot
    {
      get { return plot1; }
    }

    // Convenience method
    private GenericResponseTest InnerGRT
    {
      // Uses the selected run's test, cast to GenericResponseTest, when the run and its conditions
      // exist; otherwise uses the base GRT.
      get { return ((null != m_oTestRun) && (null != m_oTestRun.TestConditions)) ? (GenericResponseTest)m_oTestRun.TestConditions.Test : GRT; }
    }

    #endregion Properties

    #region Eventhandlers

    // Override parent's
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      PreferredLocation = new Point(5, 50);
      cmbCharacteristic.Left = lblCharacteristic.Right + 10;

      // The 2 splitter panels are by default the whole space available. 
      // Uses VisualStudio.NET 2005's designer support to set above panels to a reasonnable value.
      // That doesn't work in VS.Net 2008 (OK in 2005), so do that dynamically.      
      splitContainerTopBottom.SplitterDistance = splitContainerTopBottom.Height / 3;

      
      // Puts the phasor checkbox on the plot checkbox's row, 10 px to its right.
      chkShowPhasor.Top = chkShowPlot.Top;
      chkShowPhasor.Left = chkShowPlot.Right + 10;
    }

    // Override parent's
    public override void OnActivated()
    {
      base.OnActivated();
      ctrlTestRunHistory.Focus();
      LayoutThisPanel();
    }

    // Override parent class's
    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      this.LayoutThisPanel();
    }
    
    // ============
    // Syncfusion.NET control eventhandlers
    // ============

    // We have to use syncfusion's eventhandler (not the standard one)
    // Because we need the new panel dimensions after moving (We want to show those while maintaining the drag) 
    private void splitContainer_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
    {
      LayoutThisPanel();
    }
    
    private void ctrlTestRunHistory_SelectedTestRunChanged(TestRun oSelectedTestRun)
    {
      // Skipped while SelectNewTestRun is itself pushing the run to F6Dispatcher.
      if (!m_bIgnoreRunSelectionEvent)
        SelectNewTestRun(oSelectedTestRun);
    }

    // ============
    // .NET control eventhandlers
    // ============

    // Shows or hide phasors
    private void chkShowPhasor_CheckedChanged(object sender, EventArgs e)
    {
      // The phasor shows only when it has signals and the box is checked; either condition failing
      // hides it.
      phasor1.Visible = (!phasor1.SignalsVisible) ? false : chkShowPhasor.Checked;
      LayoutThisPanel();      
    }

    // Shows or hide plots
    private void chkShowPlot_CheckedChanged(object sender, EventArgs e)
    {
      plot1.Visible = chkShowPlot.Checked;
      LayoutThisPanel();      
    }    

    private void ctrlTestPoints_SelectionChanged(object sender, EventArgs e)
    {
      // Keeps the plot marker on the grid's selected point.
      PointsPlot.MarkerChanged(ctrlTestPoints.SelectedTestPointIndex);
    }

    // We need to remap the newly selected combo index other than the current one to the a new test point index in new characteristic.
    private void cmbCharacteristic_SelectedIndexChanged(object sender, EventArgs e)
    {
      // The point index is saved before the characteristic is rebuilt and written back afterwards,
      // so the same row index stays selected under the new characteristic.
      int iTestPointIndex = ctrlTestPoints.SelectedTestPointIndex;
      string sRTO = HandleCharacteristicChange(InnerGRT);
      ctrlTestPoints.SelectedTestPointIndex = iTestPointIndex;
      // The returned text becomes the combo tooltip; null or empty clears it.
      toolTip1.SetToolTip(cmbCharacteristic, string.IsNullOrEmpty(sRTO) ? null : sRTO);
    }

    private void ctrlTestPoints_DrillAuxTimersClicked(object sender, EventArgs e)
    {
      Dispatcher.MainForm.SelectInnerTabPanelBySelectors(EPSMainTabs.Results, ECommonInnerTabs.Timers);
    }

    #endregion Eventhandlers

    #region Methods

    // Override parent class's
    protected override void ResyncToModel()
    {
      // Re-entry guard; see m_bInResync.
      if (m_bInResync)
        return;

      // The previous test is kept so that splitter positions are reset only when the model
      // changes.
      TestBase oOldModel = m_oTest;
      m_oTest = PSDispatcher.Test;
      // With no test this returns before the flag is set and before any layout.
      if (null == m_oTest) 
        return;
      
      m_bInResync = true;
      // InnerGRT uses the last selected run if there is one, otherwise GRT.
      InnerGRT.ResyncCharacteristicContext();      
            
      ctrlTestRunHistory.SetModel((HistorizedTestBase)m_oTest);

      // Without results only the label and combo are hidden; the checkboxes and phasor keep their
      // state.
      if (!m_oTest.HasAnyResults)
      {
        lblCharacteristic.Visible = cmbCharacteristic.Visible = false;
      }
      else
      {
        chkShowPlot.Visible = plot1.CanPlotShow;
        chkShowPhasor.Visible = phasor1.SignalsVisible;  
        phasor1.Visible = chkShowPhasor.Visible && chkShowPhasor.Checked;

        //  If model has changed, we try to do minor adjustments to handle model structural differences.
        if (oOldModel != m_oTest)
        {
          splitContainerTopBottom.SplitterDistance = splitContainerTopBottom.Height / 3;
          // Leaves the plot's width, or the phasor's if the plot can't show, plus 10 px on the
          // right; e.g. 1074 - 10 - 371 = 693.
          splitContainerLeftRight.SplitterDistance = this.Width - 10 - (plot1.CanPlotShow ? plot1.Width : phasor1.Width);
        }

        ProtectionSuiteTestPlan oTestPlan = PSDispatcher.TestPlan;
        // One-based position of the test in the plan; IndexOf gives -1 when absent, so the title
        // number becomes 0.
        ctrlTestRunHistory.SetTitle(1 + oTestPlan.Tests.IndexOf(m_oTest), ProtectionSuiteTestPlan.GetLocalizedTestType(m_oTest));
      }
      // Cleared before layout so later events are handled normally.
      m_bInResync = false;

      LayoutThisPanel();
    }

    // Override parent's
    protected override void HandlePreferencesChanged(Obsaro.Preferences.PreferencesChangedEventArgs e)
    {
      base.HandlePreferencesChanged(e);
      
      // Each branch acts at once when showing; otherwise it sets NeedsResync so the work is done
      // later.
      if ((Obsaro.Preferences.EPreferenceHint.GridView == e.Hint) && e.IsItemEqual(Obsaro.F6.Preferences.EPreferenceItemF6.PointsTrimMode))
      {
        if (this.IsShowing)
          ctrlTestPoints.Resync();
        else
          this.NeedsResync = true;
      }
      else if ((Obsaro.Preferences.EPreferenceHint.Plot == e.Hint) && (e.Item is Obsaro.F6.Preferences.EPreferenceItemF6) 
           && (((Obsaro.F6.Preferences.EPreferenceItemF6)e.Item) == Obsaro.F6.Preferences.EPreferenceItemF6.PlotAxisOption))
      {
        if (this.IsShowing)
          plot1.UpdateAll();
        else
          this.NeedsResync = true;
      }
    }

    private void InitializeLiterals()
    {
      lblCharacteristic.Text = SR.RTOPanel_Characteristic;
      chkShowPhasor.Text = SR.RTOPanel_ShowPhasor;
      chkShowPlot.Text = SR.RTOPanel_ShowPlot;

      plot1.PlotLabel.Text = string.Empty;
      plot1.PlotLabel.Visible = false;
    }

    // All it's children will get their TestRun set
    private void SelectNewTestRun(TestRun oTestRun)
    {
      // support for GRTPointsPlot signal display, grid markers, and grid row selection change highlighting
      m_oTestRun = oTestRun;

      // support for phasor
      m_bIgnoreRunSelectionEvent = true; // blocks recursion to ctrlTestRunHistory_SelectedTestRunChanged
      // The second argument is false when this runs inside ResyncToModel.
      F6Dispatcher.SetTestRun(oTestRun, !m_bInResync);
      m_bIgnoreRunSelectionEvent = false;
      
      // points grids and phasor paintings (external signals)
      ctrlTestPoints.SetConditions(oTestRun, GRT);
      ctrlTestPoints.Resync();

      // Without a run or its conditions, the relay and test come from GRT instead.
      bool bHasResults = (null != oTestRun) && (null != oTestRun.TestConditions);
      Relay oRelay = bHasResults ? oTestRun.TestConditions.Relay : GRT.Relay;
      GenericResponseTest oGRT = bHasResults ? (GenericResponseTest)oTestRun.TestConditions.Test : GRT;
      // The characteristic type always comes from GRT's ResponseTest, whichever test supplies the
      // choices.
      SetCharacteristicChoices(oRelay, oGRT, cmbCharacteristic, lblCharacteristic, GRT.ResponseTest.CharacteristicType);
      
      if (bHasResults)
      {
        GenericResponseTest oRun = (GenericResponseTest)oTestRun.TestConditions.Test;
        // The phasor is refreshed only when there are results; otherwise it keeps its earlier
        // content.
        ResyncPhasor(oRun, phasor1, EResponseTestState.Action, ctrlTestPoints.SelectedTestPointIndex);
      }     
      // plot
      plot1.BuildNewPlot(oTestRun, GRT, CurrentCharacteristic, CurrentCharIsUnder);      
      chkShowPlot.Visible = plot1.CanPlotShow;


      // Inner tabs
      Dispatcher.MainForm.SetInnerTabEnabled(EPSMainTabs.Results, ECommonInnerTabs.Overview, bHasResults);
      Dispatcher.MainForm.SetInnerTabEnabled(EPSMainTabs.Results, ECommonInnerTabs.Timers, bHasResults);
      // Recorded signals need both results and plottable signals.
      Dispatcher.MainForm.SetInnerTabEnabled(EPSMainTabs.Results, ECommonInnerTabs.RecordedSignals, 
                                            (bHasResults && F6Dispatcher.HasPlottableRecordedSignals(true)));

      LayoutThisPanel();
    }

    // Positions everything within this panel
    private void LayoutThisPanel()
    {
      // The right panel stays open if either checkbox is visible and checked; otherwise panel 2 is
      // hidden.
      bool bShowPlot = (chkShowPhasor.Visible && chkShowPhasor.Checked) || (chkShowPlot.Visible && chkShowPlot.Checked);
      HideSplitterPanel(splitContainerLeftRight, 2, !bShowPlot);

      // ResumeLayout(false) at the end does not force a layout pass, so this method does not
      // re-enter through OnLayout.
      this.SuspendLayout();

      if (bShowPlot)
      {
        // Without the phasor the plot fills Panel2 below its top with a 25 px margin; e.g. 896 -
        // (0 + 25) = 871.
        plot1.Height = phasor1.Visible ? m_iDefPlotHeight : splitContainerLeftRight.Panel2.Height - (plot1.Top + 25);
        if (plot1.CanPlotShow)
          plot1.UpdateAll();
        phasor1.Top = plot1.Visible ? plot1.Bottom + 10 : 50;
        // Centres the phasor under the plot; e.g. (371 - 255) / 2 = 58, or x = 5 and y = 50 when
        // the plot is hidden.
        phasor1.Left = plot1.Visible ? (plot1.Width - phasor1.Width) / 2 : 5;
      }

      // The grid goes below the combo row when the label is visible, otherwise near the top.
      ctrlTestPoints.Top = lblCharacteristic.Visible ? 36 : 5;
      // Clamped to preferred and available height, but never below 150 even if the panel is
      // smaller.
      ctrlTestPoints.Height = Math.Max(150, Math.Min(ctrlTestPoints.PreferredHeight, splitContainerLeftRight.Panel1.ClientRectangle.Height - chkShowPhasor.Height));
      ctrlTestPoints.Width = Math.Max(150, Math.Min(ctrlTestPoints.PreferredWidth, splitContainerLeftRight.Panel1.ClientRectangle.Width - 10 - ctrlTestPoints.Top));
      // Centred in the left panel with at least 5 px margin.
      ctrlTestPoints.Left = Math.Max(5, (splitContainerLeftRight.Panel1.ClientRectangle.Width - ctrlTestPoints.Width) / 2);

      // combo
      int iLeftMargin = lblCharacteristic.Width + cmbCharacteristic.Width + 10;
      // Centres label and combo as a pair; e.g. 662 wide, 88 + 294 + 10 = 392, label at 135 and
      // combo at 233.
      lblCharacteristic.Left = Math.Max(1, (splitContainerTopBottom.Panel2.Width - iLeftMargin) / 2);
      cmbCharacteristic.Left = lblCharacteristic.Right + 10;

      this.ResumeLayout(false);
    }

    protected override void Dispose(bool disposing)
    {
      // Disposes designer components such as the tooltip and flow layout.
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    #endregion Methods

    #region Component Designer generated code

    /// <summary>
    /// Builds the controls and nests them: history grid top-left, label, combo, checkbox panel and
    /// points grid bottom-left, plot and phasor on the right.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.splitContainerLeftRight = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
      this.splitContainerTopBottom = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
      this.ctrlTestRunHistory = new Obsaro.F6.UI.HistoryBrowserGrid();
      this.lblCharacteristic = new System.Windows.Forms.Label();
      this.cmbCharacteristic = new System.Windows.Forms.ComboBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.chkShowPlot = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
      this.chkShowPhasor = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
      this.ctrlTestPoints = new Obsaro.F6.UI.GRTPointsGrid();
      this.phasor1 = new Obsaro.F6.UI.Phasor();
      this.plot1 = new Obsaro.F6.UI.GRTPointsPlot();
      this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeftRight)).BeginInit();
      this.splitContainerLeftRight.Panel1.SuspendLayout();
      this.splitContainerLeftRight.Panel2.SuspendLayout();
      this.splitContainerLeftRight.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerTopBottom)).BeginInit();
      this.splitContainerTopBottom.Panel1.SuspendLayout();
      this.splitContainerTopBottom.Panel2.SuspendLayout();
      this.splitContainerTopBottom.SuspendLayout();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkShowPlot)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkShowPhasor)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
      this.SuspendLayout();
      // 
      // splitContainerLeftRight
      // 
      this.splitContainerLeftRight.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
      this.splitContainerLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerLeftRight.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 192, 128));
      this.splitContainerLeftRight.HotExpandLine = System.Drawing.Color.FromArgb(100, 100, 220);
      this.splitContainerLeftRight.Location = new System.Drawing.Point(0, 0);
      this.splitContainerLeftRight.Name = "splitContainerLeftRight";
      // 
      // splitContainerLeftRight.Panel1
      // 
      this.splitContainerLeftRight.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
      this.splitContainerLeftRight.Panel1.Controls.Add(this.splitContainerTopBottom);
      // 
      // splitContainerLeftRight.Panel2
      // 
      this.splitContainerLeftRight.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
      this.splitContainerLeftRight.Panel2.Controls.Add(this.phasor1);
      this.splitContainerLeftRight.Panel2.Controls.Add(this.plot1);
      this.splitContainerLeftRight.Size = new System.Drawing.Size(1074, 896);
      this.splitContainerLeftRight.SplitterDistance = 662;
      this.splitContainerLeftRight.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2003;
      this.splitContainerLeftRight.TabIndex = 28;
      // 
      // splitContainerTopBottom
      // 
      this.splitContainerTopBottom.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
      this.splitContainerTopBottom.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainerTopBottom.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 192, 128));
      this.splitContainerTopBottom.HotExpandLine = System.Drawing.Color.FromArgb(100, 100, 220);
      this.splitContainerTopBottom.Location = new System.Drawing.Point(0, 0);
      this.splitContainerTopBottom.Name = "splitContainerTopBottom";
      this.splitContainerTopBottom.Orientation = System.Windows.Forms.Orientation.Vertical;
      // 
      // splitContainerTopBottom.Panel1
      // 
      this.splitContainerTopBottom.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
      this.splitContainerTopBottom.Panel1.Controls.Add(this.ctrlTestRunHistory);
      // 
      // splitContainerTopBottom.Panel2
      // 
      this.splitContainerTopBottom.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
      this.splitContainerTopBottom.Panel2.Controls.Add(this.lblCharacteristic);
      this.splitContainerTopBottom.Panel2.Controls.Add(this.cmbCharacteristic);
      this.splitContainerTopBottom.Panel2.Controls.Add(this.panel1);
      this.splitContainerTopBottom.Panel2.Controls.Add(this.ctrlTestPoints);
      this.splitContainerTopBottom.Size = new System.Drawing.Size(662, 896);
      this.splitContainerTopBottom.SplitterDistance = 250;
      this.splitContainerTopBottom.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2003;
      this.splitContainerTopBottom.TabIndex = 27;
      this.splitContainerTopBottom.Text = "splitContainerAdv1";
      // 
      // ctrlTestRunHistory
      // 
      this.ctrlTestRunHistory.BackColor = System.Drawing.Color.AliceBlue;
      this.ctrlTestRunHistory.Dock = System.Windows.Forms.DockStyle.Fill;
      this.ctrlTestRunHistory.Location = new System.Drawing.Point(0, 0);
      this.ctrlTestRunHistory.Name = "ctrlTestRunHistory";
      this.ctrlTestRunHistory.Size = new System.Drawing.Size(662, 250);
      this.ctrlTestRunHistory.TabIndex = 0;
      // 
      // lblCharacteristic
      // 
      this.lblCharacteristic.AutoSize = true;
      this.lblCharacteristic.Location = new System.Drawing.Point(24, 14);
      this.lblCharacteristic.Name = "lblCharacteristic";
      this.lblCharacteristic.Size = new System.Drawing.Size(88, 15);
      this.lblCharacteristic.TabIndex = 34;
      this.lblCharacteristic.Text = "$Characteristic";
      // 
      // cmbCharacteristic
      // 
      this.cmbCharacteristic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbCharacteristic.FormattingEnabled = true;
      this.cmbCharacteristic.Location = new System.Drawing.Point(125, 10);
      this.cmbCharacteristic.MaxDropDownItems = 12;
      this.cmbCharacteristic.Name = "cmbCharacteristic";
      this.cmbCharacteristic.Size = new System.Drawing.Size(294, 21);
      this.cmbCharacteristic.TabIndex = 33;
      // 
      // panel1
      // 
      this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.panel1.Controls.Add(this.chkShowPlot);
      this.panel1.Controls.Add(this.chkShowPhasor);
      this.panel1.Location = new System.Drawing.Point(0, 618);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(500, 21);
      this.panel1.TabIndex = 32;
      // 
      // chkShowPlot
      // 
      this.chkShowPlot.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.chkShowPlot.Checked = true;
      this.chkShowPlot.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkShowPlot.Location = new System.Drawing.Point(0, 1);
      this.chkShowPlot.MetroColor = System.Drawing.Color.Empty;
      this.chkShowPlot.Name = "chkShowPlot";
      this.chkShowPlot.Size = new System.Drawing.Size(112, 19);
      this.chkShowPlot.TabIndex = 33;
      this.chkShowPlot.Text = "$Show Plot";
      this.chkShowPlot.ThemesEnabled = false;
      // 
      // chkShowPhasor
      // 
      this.chkShowPhasor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.chkShowPhasor.Checked = true;
      this.chkShowPhasor.CheckState = System.Windows.Forms.CheckState.Checked;
      this.chkShowPhasor.Location = new System.Drawing.Point(122, 1);
      this.chkShowPhasor.MetroColor = System.Drawing.Color.Empty;
      this.chkShowPhasor.Name = "chkShowPhasor";
      this.chkShowPhasor.Size = new System.Drawing.Size(124, 19);
      this.chkShowPhasor.TabIndex = 32;
      this.chkShowPhasor.Text = "$Show Phasor";
      this.chkShowPhasor.ThemesEnabled = false;
      // 
      // ctrlTestPoints
      // 
      this.ctrlTestPoints.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
      this.ctrlTestPoints.BackColor = System.Drawing.Color.AliceBlue;
      this.ctrlTestPoints.IsHistory = false;
      this.ctrlTestPoints.Location = new System.Drawing.Point(20, 41);
      this.ctrlTestPoints.Name = "ctrlTestPoints";
      this.ctrlTestPoints.ReadOnly = false;
      this.ctrlTestPoints.ShowAmplitude = false;
      this.ctrlTestPoints.Size = new System.Drawing.Size(768, 439);
      this.ctrlTestPoints.TabIndex = 26;
      // 
      // phasor1
      // 
      this.phasor1.BackColor = System.Drawing.Color.WhiteSmoke;
      this.phasor1.DragEnabled = false;
      this.phasor1.Location = new System.Drawing.Point(86, 422);
      this.phasor1.Name = "phasor1";
      this.phasor1.Size = new System.Drawing.Size(255, 244);
      this.phasor1.TabIndex = 28;
      // 
      // plot1
      // 
      this.plot1.BackColor = System.Drawing.Color.Transparent;
      this.plot1.IsHistory = false;
      this.plot1.Location = new System.Drawing.Point(5, 0);
      this.plot1.Margin = new System.Windows.Forms.Padding(2);
      this.plot1.Name = "plot1";
      this.plot1.ReferenceFrequency = 0D;
      this.plot1.Size = new System.Drawing.Size(371, 371);
      this.plot1.TabIndex = 23;
      // 
      // flowLayout1
      // 
      this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Center;
      this.flowLayout1.ContainerControl = this.panel1;
      this.flowLayout1.HGap = 10;
      this.flowLayout1.TopMargin = 1;
      // 
      // GRTHistoryBrowser
      // 
      this.Controls.Add(this.splitContainerLeftRight);
      this.Name = "GRTHistoryBrowser";
      this.Size = new System.Drawing.Size(1074, 896);
      this.splitContainerLeftRight.Panel1.ResumeLayout(false);
      this.splitContainerLeftRight.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeftRight)).EndInit();
      this.splitContainerLeftRight.ResumeLayout(false);
      this.splitContainerTopBottom.Panel1.ResumeLayout(false);
      this.splitContainerTopBottom.Panel2.ResumeLayout(false);
      this.splitContainerTopBottom.Panel2.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.splitContainerTopBottom)).EndInit();
      this.splitContainerTopBottom.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.chkShowPlot)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkShowPhasor)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion Component Designer generated code
  }
}
