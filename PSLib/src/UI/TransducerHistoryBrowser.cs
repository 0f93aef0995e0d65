/*
 * Shows a transducer test's history: a run list and a test points grid on the left, and a plot
 * with a phasor on the right. ResyncToModel reads the current test and run from the dispatcher,
 * fills the run list, sets up the plot type selector, builds the plot and then lays out the panel.
 * Picking a run calls SelectNewTestRun, which passes the run to the dispatcher, refills the grid,
 * phasor and plot, and enables or disables the Results inner tabs. LayoutThisPanel sizes the
 * controls by hand on each layout, activation, splitter move and checkbox change. Three flags stop
 * re-entry: one for nested resyncs, one for run-change echoes, and one for plot-type writes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.UI.Shared;
using Obsaro.Preferences;
using Obsaro.F6.Preferences;
using Syncfusion.Drawing;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Transducer Test history browser control.
    /// </summary>
    public class TransducerHistoryBrowser : PSLeafPanelBase
    {
        /// <summary>
        /// While true, cmbPlotType_SelectedIndexChanged writes nothing. In the shown code it
        /// changes only through the ref passed to SetupPlotTypeSelector.
        /// </summary>
        private bool m_bIgnorePlotSelectionEvent;
        /// <summary>
        /// True from after the null test check in ResyncToModel until just before its layout call.
        /// While set, nested resyncs return at once and SelectNewTestRun passes false to
        /// SetTestRun.
        /// </summary>
        private bool m_bInResync;
        /// <summary>
        /// Set only around the SetTestRun call in SelectNewTestRun, so a run-changed event raised
        /// during that call does not re-enter it.
        /// </summary>
        private bool m_bIgnoreRunSelectionEvent;
        /// <summary>
        /// Run last picked in the history list, possibly null. The points selection handler reads
        /// its TestConditions to choose the test for the phasor.
        /// </summary>
        private TestRun m_oTestRun;
        private int m_iDefPlotHeight;

        private System.ComponentModel.IContainer components;
        private SplitContainerAdv splitContainerLeftRight;
        private SplitContainerAdv splitContainerTopBottom;
        private Phasor phasor1;
        private Panel pnlSouth;
        private CheckBoxAdv chkShowPlot;
        private CheckBoxAdv chkShowPhasor;
        private FlowLayout flowLayout1;
        private ToolTip toolTip1;
        private HistoryBrowserGrid ctrlTestRunHistory;
        private TransducerPointsPlot plot1;
        private Panel pnlPlotOptions;
        private Label lblPlotType;
        private ComboBox cmbPlotType;
        private TransducerPointsGrid ctrlTestPoints;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TransducerHistoryBrowser()
        {
            // Must come before InitializeLiterals, which sets texts on the controls created here.
            this.InitializeComponent();
            this.InitializeLiterals();

            // Set after InitializeComponent, which sets IsHistory to false.
            ctrlTestPoints.IsHistory = true;
            ctrlTestPoints.AddDropVisible = false;

            // Like the grid's flag, this is set after designer init, which leaves it false.
            plot1.IsHistory = true;
            // Captured after designer init; used as the plot height whenever the phasor is shown.
            m_iDefPlotHeight = plot1.Height;

            this.Dock = DockStyle.Fill;
            // Handlers are attached after designer init, so designer settings such as
            // chkShowPlot.Checked = true raise no events here.
            ctrlTestRunHistory.SelectedTestRunChanged += new HistoryBrowserGrid.SelectedTestRunChangedEventHandler(ctrlTestRunHistory_SelectedTestRunChanged);
            chkShowPhasor.CheckedChanged += new EventHandler(chkShowPhasor_CheckedChanged);
            chkShowPlot.CheckedChanged += new EventHandler(chkShowPlot_CheckedChanged);
            ctrlTestPoints.SelectionChanged += new EventHandler(ctrlTestPoints_SelectionChanged);
            cmbPlotType.SelectedIndexChanged += new EventHandler(cmbPlotType_SelectedIndexChanged);

            // set background colors for the initial view of the panel
            BrushInfo oInactiveTopBrush = new BrushInfo(Color.AliceBlue);

            // Replaces the designer's gradient backgrounds with one flat brush shared by all four
            // panels.
            splitContainerLeftRight.Panel1.BackgroundColor = oInactiveTopBrush;
            splitContainerLeftRight.Panel2.BackgroundColor = oInactiveTopBrush;
            splitContainerTopBottom.Panel1.BackgroundColor = oInactiveTopBrush;
            splitContainerTopBottom.Panel2.BackgroundColor = oInactiveTopBrush;

            // Moving this splitter resizes the right panel, so the plot, phasor and grid are laid
            // out again.
            splitContainerLeftRight.SplitterMoved += new Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventHandler(splitContainerLeftRight_SplitterMoved);
        }


        #region base class overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.PreferredLocation = new Point(5, 50);

            // The run list gets a third of the height, e.g. 896 / 3 = 298.
            splitContainerTopBottom.SplitterDistance = splitContainerTopBottom.Height / 3;

            // The designer puts the two checkboxes at X 0 and 122. This puts them on one row, 10
            // px apart.
            chkShowPhasor.Top = chkShowPlot.Top;
            // Places the phasor checkbox 10 px right of the plot checkbox.
            chkShowPhasor.Left = chkShowPlot.Right + 10;
        }

        public override void OnActivated()
        {
            base.OnActivated();

            ctrlTestRunHistory.Focus();

            // Lays out again on activation, because preference changes or resyncs made while
            // hidden may have changed what is shown.
            this.LayoutThisPanel();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Runs after the base layout, so the docked split containers already have their final
            // sizes when the plot and grid are sized.
            this.LayoutThisPanel();
        }
        #endregion


        private void splitContainerLeftRight_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
        {
            LayoutThisPanel();
        }

        private void ctrlTestRunHistory_SelectedTestRunChanged(TestRun oSelectedTestRun)
        {
            // The flag is true only while SelectNewTestRun itself is updating the dispatcher.
            if (!m_bIgnoreRunSelectionEvent)
                this.SelectNewTestRun(oSelectedTestRun);
        }

        private void chkShowPhasor_CheckedChanged(object sender, EventArgs e)
        {
            // Only visibility changes here; the layout call then decides whether the right panel
            // stays shown.
            phasor1.Visible = chkShowPhasor.Checked;
            LayoutThisPanel();
        }

        private void chkShowPlot_CheckedChanged(object sender, EventArgs e)
        {
            plot1.Visible = chkShowPlot.Checked;
            LayoutThisPanel();
        }

        private void ctrlTestPoints_SelectionChanged(object sender, EventArgs e)
        {
            // Falls back to the panel's own test when no run or no run conditions are selected.
            TransducerTestBase oTest =
                null != m_oTestRun && null != m_oTestRun.TestConditions ?
                (TransducerTestBase)m_oTestRun.TestConditions.Test : this.XDTest;
            // Redraws the phasor for the point the grid now reports as selected.
            this.ResyncPhasor(oTest, phasor1, ctrlTestPoints.SelectedTestPoint);
        }

        private void cmbPlotType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped while SetupPlotTypeSelector holds the flag, so its changes to the selector
            // do not overwrite the dispatcher's plot type.
            if (!m_bIgnorePlotSelectionEvent)
            {
                // One assignment sets the plot type on both the plot and the dispatcher.
                this.F6Dispatcher.TransducerPlotType =
                    plot1.PlotType = (ETransducerPlot)cmbPlotType.SelectedValue;
            }
        }

        /// <summary>
        /// Resyncs the data on this control to the model.
        /// </summary>
        protected override void ResyncToModel()
        {
            // Stop the events.
            if (m_bInResync)
                return;

            // Kept so the splitters are reset only when a different test object is shown, not on
            // every resync.
            TestBase oPreviousTest = m_oTest;

            // The test is read again from the dispatcher on every resync, so a test change
            // elsewhere is picked up here.
            m_oTest = this.PSDispatcher.Test;

            if (null == m_oTest)
            {
                // although we've been asked to activate, there is no
                // valid test yet, so just abort to prevent possible exceptions
                return;
            }

            // Set only after the null check above, so an early return never leaves the flag set;
            // while set, nested calls to this method return at once.
            m_bInResync = true;

            // The dispatcher's test must be a HistorizedTestBase; any other test type makes this
            // cast throw.
            ctrlTestRunHistory.SetModel((HistorizedTestBase)m_oTest);

            // With no results, the visibility, splitter sizes and title are left as they were.
            if (m_oTest.HasAnyResults)
            {
                phasor1.Visible = chkShowPhasor.Checked;
                plot1.Visible = chkShowPlot.Checked;

                if (oPreviousTest != m_oTest)
                {
                    // first time showing the state of this test object
                    // initialize the panel sizes...
                    splitContainerTopBottom.SplitterDistance = splitContainerTopBottom.Height / 3;
                    // Puts the left/right splitter so the right side is the plot width plus a 10
                    // px margin, e.g. 1092 - 10 - 408 = 674.
                    splitContainerLeftRight.SplitterDistance =
                        this.Width - 10 - plot1.Width;
                }

                ProtectionSuiteTestPlan oTestPlan = this.PSDispatcher.TestPlan;
                // The title number is the test's one-based position in the plan, e.g. index 2
                // gives 3. A test missing from the plan gives IndexOf -1, so 0.
                this.ctrlTestRunHistory.SetTitle(1 + oTestPlan.Tests.IndexOf(m_oTest),
                    ProtectionSuiteTestPlan.GetLocalizedTestType(m_oTest));
            }

            // May be null; it is passed on unchanged to BuildNewPlot.
            TestRun oTestRun = this.PSDispatcher.SelectedTestRun;

            // Must run before the plot is built, because the next call reads and casts the
            // selector's SelectedValue. It also sets m_bIgnorePlotSelectionEvent through the ref.
            SetupPlotTypeSelector(this.XDTest, cmbPlotType, ref m_bIgnorePlotSelectionEvent);

            // Built with the panel's own test; SelectNewTestRun rebuilds it with the run's own
            // test when a run with conditions is picked.
            plot1.BuildNewPlot(this.Dispatcher, oTestRun, this.XDTest,
                this.XDTest.MeteringInfo, (ETransducerPlot)cmbPlotType.SelectedValue);

            // Cleared before layout so the layout pass is not treated as part of the resync.
            m_bInResync = false;
            LayoutThisPanel();

            // if a test isn't running, and there are no test results for this test (i.e. no history),
            // disable the results tab if it's enabled, and focus the Details tab...
            if (!m_oTest.HasAnyResults && !this.PSDispatcher.IsTestRunning)
            {
                // Details is selected first, so the Results tab is no longer the selected page
                // when it is disabled.
                this.Dispatcher.MainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                this.Dispatcher.MainForm.SetOuterTabEnabled(EPSMainTabs.Results, false);
            }
        }

        /// <summary>
        /// Handles the case where another control in the UI changed some
        /// shared data, and this control or its parent may need to refresh.
        /// </summary>
        /// <param name="e"></param>
        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            base.HandlePreferencesChanged(e);
            // A change to transducer value units only reformats the grid; the plot is not rebuilt.
            if (e.Hint == EPreferenceHint.CommonUnits && e.IsItemEqual(EPreferenceItemF6.TransducerValueUnits))
            {
                // While hidden, the refresh is deferred through NeedsResync.
                if (this.IsShowing)
                    ctrlTestPoints.Resync();
                else
                    this.NeedsResync = true;
            }
            else if (e.Hint == EPreferenceHint.CommonPreferencesSubItem &&
                        e.Item is EPreferenceItemF6 &&
                        (EPreferenceItemF6)e.Item == EPreferenceItemF6.TransducerPointSortBy)
            {
                // A change to point sort order only refreshes the plot.
                if (this.IsShowing)
                    plot1.UpdateAll();
                else
                    this.NeedsResync = true;
            }
        }

        private void InitializeLiterals()
        {
            // Replaces the designer's placeholder texts with localized strings.
            chkShowPhasor.Text = SR.RTOPanel_ShowPhasor;
            chkShowPlot.Text = SR.RTOPanel_ShowPlot;
            // The plot label is left empty in the history view.
            plot1.PlotLabel.Text = string.Empty;
            this.lblPlotType.Text = SR.PlotType;
        }

        private void SelectNewTestRun(TestRun oTestRun)
        {
            // Stored first, so a SelectionChanged raised by the grid during the calls below
            // already sees this run.
            m_oTestRun = oTestRun;

            m_bIgnoreRunSelectionEvent = true;
            // Passes false when reached during ResyncToModel.
            this.F6Dispatcher.SetTestRun(oTestRun, !m_bInResync);
            m_bIgnoreRunSelectionEvent = false;

            // A run counts only when it also carries TestConditions.
            bool bHaveTestRun = (null != oTestRun) && (null != oTestRun.TestConditions);

            // A null run, or one without TestConditions, falls back to the panel's own test. The
            // run's test must be a TransducerTestBase for this cast.
            TransducerTestBase oRunTest =
                bHaveTestRun ?
                (TransducerTestBase)oTestRun.TestConditions.Test : this.XDTest;

            // Conditions are set before Resync, so the grid refills from the new run.
            ctrlTestPoints.SetConditions(oTestRun, oRunTest);
            ctrlTestPoints.Resync();

            // With no real run, the phasor keeps its previous drawing.
            if (bHaveTestRun)
                this.ResyncPhasor(oRunTest, phasor1, ctrlTestPoints.SelectedTestPoint);

            plot1.BuildNewPlot(this.Dispatcher, oTestRun, oRunTest,
                oRunTest.MeteringInfo, (ETransducerPlot)cmbPlotType.SelectedValue);

            // enable the inner tab pages only if we have a real test run selected
            chkShowPlot.Visible = bHaveTestRun;
            // Called at once because hiding chkShowPlot can hide the right panel even while the
            // box stays checked.
            this.ShowHidePhasorPlotPanel();

            // Overview and Timers follow only whether a real run is selected.
            this.PSDispatcher.MainForm.SetInnerTabEnabled(EPSMainTabs.Results,
                ECommonInnerTabs.Overview, bHaveTestRun);
            this.PSDispatcher.MainForm.SetInnerTabEnabled(EPSMainTabs.Results,
                ECommonInnerTabs.Timers, bHaveTestRun);
            // Recorded Signals needs a real run and plottable signals.
            this.PSDispatcher.MainForm.SetInnerTabEnabled(EPSMainTabs.Results,
                ECommonInnerTabs.RecordedSignals,
                bHaveTestRun && this.F6Dispatcher.HasPlottableRecordedSignals(true));
        }

        private void LayoutThisPanel()
        {
            // Hides or shows the right panel first, so the heights read below match what is shown.
            bool bShowSplitter = this.ShowHidePhasorPlotPanel();

            this.SuspendLayout();
            // With the right panel hidden, the plot and phasor keep their last size and place.
            if (bShowSplitter)
            {
                // With the phasor shown the plot keeps its designer height; otherwise it fills the
                // panel less its top offset and 25 px, e.g. 896 - (30 + 25) = 841.
                plot1.Height = phasor1.Visible ?
                    m_iDefPlotHeight :
                    (splitContainerLeftRight.Panel2.Height - (plot1.Top + 25));
                // No test exists before the first resync, so the plot is not redrawn then.
                if (null != this.XDTest)
                    plot1.UpdateAll();

                // Puts the phasor 10 px under the plot, e.g. bottom 431 gives top 441. It goes to
                // 50 when the plot is hidden.
                phasor1.Top = plot1.Visible ? plot1.Bottom + 10 : 50;
                // Centres the phasor under the plot, e.g. (408 - 255) / 2 = 76.
                phasor1.Left = plot1.Visible ? (plot1.Width - phasor1.Width) / 2 : 5;
            }

            // Sizes the grid from the lower-left panel, which is below the run list.
            Rectangle rcClient = splitContainerTopBottom.Panel2.ClientRectangle;
            ctrlTestPoints.Top = 5;
            // Clamped to the preferred size or the room left above the checkbox row, but never
            // below 150, even when less room is available.
            ctrlTestPoints.Height = Math.Max(150, Math.Min(ctrlTestPoints.PreferredHeight,
                rcClient.Height - chkShowPhasor.Height));
            // Uses the Left from the previous layout, since Left is recomputed next.
            ctrlTestPoints.Width = Math.Max(150, Math.Min(ctrlTestPoints.PreferredWidth,
                rcClient.Width - (10 + ctrlTestPoints.Left)));
            // Centres the grid in the left panel with at least 5 px margin, e.g. (673 - 500) / 2 =
            // 86.
            ctrlTestPoints.Left = Math.Max(5,
                (splitContainerLeftRight.Panel1.ClientRectangle.Width - ctrlTestPoints.Width) / 2);
            // ResumeLayout(false) applies no pending layout, so the size changes above do not at
            // once raise OnLayout, which calls back into this method.
            this.ResumeLayout(false);
        }

        private bool ShowHidePhasorPlotPanel()
        {
            // For example, with no run selected, chkShowPlot is hidden, so this is false even
            // though the box is checked.
            bool bShowSplitter = ((chkShowPhasor.Visible && chkShowPhasor.Checked) ||
                                  (chkShowPlot.Visible && chkShowPlot.Checked));

            // The right panel is hidden unless a visible checkbox is checked.
            this.HideSplitterPanel(splitContainerLeftRight, 2, !bShowSplitter);
            return bShowSplitter;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container holds flowLayout1 and toolTip1, so they are disposed with it.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.splitContainerLeftRight = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.splitContainerTopBottom = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.ctrlTestRunHistory = new Obsaro.F6.UI.HistoryBrowserGrid();
            this.ctrlTestPoints = new Obsaro.F6.UI.TransducerPointsGrid();
            this.pnlSouth = new System.Windows.Forms.Panel();
            this.chkShowPlot = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.chkShowPhasor = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.pnlPlotOptions = new System.Windows.Forms.Panel();
            this.lblPlotType = new System.Windows.Forms.Label();
            this.cmbPlotType = new System.Windows.Forms.ComboBox();
            this.plot1 = new Obsaro.F6.UI.TransducerPointsPlot();
            this.phasor1 = new Obsaro.F6.UI.Phasor();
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
            this.pnlSouth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPlot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPhasor)).BeginInit();
            this.pnlPlotOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerLeftRight
            // 
            this.splitContainerLeftRight.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainerLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLeftRight.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainerLeftRight.HotExpandLine = System.Drawing.Color.FromArgb(100, 100, 220);
            this.splitContainerLeftRight.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLeftRight.Name = "splitContainerLeftRight";
            // 
            // splitContainerLeftRight.Panel1
            // 
            this.splitContainerLeftRight.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerLeftRight.Panel1.Controls.Add(this.splitContainerTopBottom);
            // 
            // splitContainerLeftRight.Panel2
            // 
            this.splitContainerLeftRight.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerLeftRight.Panel2.Controls.Add(this.pnlPlotOptions);
            this.splitContainerLeftRight.Panel2.Controls.Add(this.plot1);
            this.splitContainerLeftRight.Panel2.Controls.Add(this.phasor1);
            this.splitContainerLeftRight.Size = new System.Drawing.Size(1092, 896);
            this.splitContainerLeftRight.SplitterDistance = 673;
            this.splitContainerLeftRight.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007Blue;
            this.splitContainerLeftRight.TabIndex = 28;
            // 
            // splitContainerTopBottom
            // 
            this.splitContainerTopBottom.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainerTopBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerTopBottom.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainerTopBottom.HotExpandLine = System.Drawing.Color.FromArgb(100, 100, 220);
            this.splitContainerTopBottom.Location = new System.Drawing.Point(0, 0);
            this.splitContainerTopBottom.Name = "splitContainerTopBottom";
            this.splitContainerTopBottom.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainerTopBottom.Panel1
            // 
            this.splitContainerTopBottom.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerTopBottom.Panel1.Controls.Add(this.ctrlTestRunHistory);
            // 
            // splitContainerTopBottom.Panel2
            // 
            this.splitContainerTopBottom.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainerTopBottom.Panel2.Controls.Add(this.ctrlTestPoints);
            this.splitContainerTopBottom.Panel2.Controls.Add(this.pnlSouth);
            this.splitContainerTopBottom.Size = new System.Drawing.Size(673, 896);
            this.splitContainerTopBottom.SplitterDistance = 250;
            this.splitContainerTopBottom.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007Blue;
            this.splitContainerTopBottom.TabIndex = 27;
            this.splitContainerTopBottom.Text = "splitContainerAdv1";
            // 
            // ctrlTestRunHistory
            // 
            this.ctrlTestRunHistory.BackColor = System.Drawing.Color.AliceBlue;
            this.ctrlTestRunHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlTestRunHistory.Location = new System.Drawing.Point(0, 0);
            this.ctrlTestRunHistory.Name = "ctrlTestRunHistory";
            this.ctrlTestRunHistory.Size = new System.Drawing.Size(673, 250);
            this.ctrlTestRunHistory.TabIndex = 0;
            // 
            // ctrlTestPoints
            // 
            this.ctrlTestPoints.BackColor = System.Drawing.Color.AliceBlue;
            this.ctrlTestPoints.IsHistory = false;
            this.ctrlTestPoints.Location = new System.Drawing.Point(16, 24);
            this.ctrlTestPoints.Name = "ctrlTestPoints";
            this.ctrlTestPoints.ReadOnly = false;
            this.ctrlTestPoints.ResultPoints = null;
            this.ctrlTestPoints.SelectedTestPoint = -1;
            this.ctrlTestPoints.Size = new System.Drawing.Size(820, 405);
            this.ctrlTestPoints.TabIndex = 34;
            // 
            // pnlSouth
            // 
            this.pnlSouth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlSouth.Controls.Add(this.chkShowPlot);
            this.pnlSouth.Controls.Add(this.chkShowPhasor);
            this.pnlSouth.Location = new System.Drawing.Point(0, 618);
            this.pnlSouth.Name = "pnlSouth";
            this.pnlSouth.Size = new System.Drawing.Size(500, 21);
            this.pnlSouth.TabIndex = 32;
            // 
            // chkShowPlot
            // 
            this.chkShowPlot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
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
            this.chkShowPhasor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowPhasor.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.chkShowPhasor.Location = new System.Drawing.Point(122, 1);
            this.chkShowPhasor.MetroColor = System.Drawing.Color.Empty;
            this.chkShowPhasor.Name = "chkShowPhasor";
            this.chkShowPhasor.Size = new System.Drawing.Size(204, 19);
            this.chkShowPhasor.TabIndex = 32;
            this.chkShowPhasor.Text = "$Show Phasor (hidden for now)";
            this.chkShowPhasor.ThemesEnabled = false;
            this.chkShowPhasor.Visible = false;
            // 
            // pnlPlotOptions
            // 
            this.pnlPlotOptions.Controls.Add(this.lblPlotType);
            this.pnlPlotOptions.Controls.Add(this.cmbPlotType);
            this.pnlPlotOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlPlotOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPlotOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlPlotOptions.Name = "pnlPlotOptions";
            this.pnlPlotOptions.Size = new System.Drawing.Size(412, 26);
            this.pnlPlotOptions.TabIndex = 32;
            // 
            // lblPlotType
            // 
            this.lblPlotType.AutoSize = true;
            this.lblPlotType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlotType.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblPlotType.Location = new System.Drawing.Point(13, 5);
            this.lblPlotType.Name = "lblPlotType";
            this.lblPlotType.Size = new System.Drawing.Size(68, 16);
            this.lblPlotType.TabIndex = 32;
            this.lblPlotType.Text = "$Plot Type";
            // 
            // cmbPlotType
            // 
            this.cmbPlotType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPlotType.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbPlotType.FormattingEnabled = true;
            this.cmbPlotType.Location = new System.Drawing.Point(85, 1);
            this.cmbPlotType.Name = "cmbPlotType";
            this.cmbPlotType.Size = new System.Drawing.Size(200, 24);
            this.cmbPlotType.TabIndex = 33;
            // 
            // plot1
            // 
            this.plot1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plot1.BackColor = System.Drawing.Color.Transparent;
            this.plot1.IsHistory = false;
            this.plot1.Location = new System.Drawing.Point(0, 30);
            this.plot1.Margin = new System.Windows.Forms.Padding(2);
            this.plot1.Name = "plot1";
            this.plot1.Size = new System.Drawing.Size(408, 401);
            this.plot1.TabIndex = 29;
            // 
            // phasor1
            // 
            this.phasor1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.phasor1.DragEnabled = false;
            this.phasor1.Location = new System.Drawing.Point(89, 479);
            this.phasor1.Name = "phasor1";
            this.phasor1.Size = new System.Drawing.Size(255, 255);
            this.phasor1.TabIndex = 28;
            // 
            // flowLayout1
            // 
            this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.VCenter;
            this.flowLayout1.ContainerControl = this.pnlSouth;
            this.flowLayout1.HGap = 10;
            this.flowLayout1.TopMargin = 1;
            // 
            // TransducerHistoryBrowser
            // 
            this.Controls.Add(this.splitContainerLeftRight);
            this.Name = "TransducerHistoryBrowser";
            this.Size = new System.Drawing.Size(1092, 896);
            this.splitContainerLeftRight.Panel1.ResumeLayout(false);
            this.splitContainerLeftRight.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeftRight)).EndInit();
            this.splitContainerLeftRight.ResumeLayout(false);
            this.splitContainerTopBottom.Panel1.ResumeLayout(false);
            this.splitContainerTopBottom.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerTopBottom)).EndInit();
            this.splitContainerTopBottom.ResumeLayout(false);
            this.pnlSouth.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPlot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPhasor)).EndInit();
            this.pnlPlotOptions.ResumeLayout(false);
            this.pnlPlotOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
