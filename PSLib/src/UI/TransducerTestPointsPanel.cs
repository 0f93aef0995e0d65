/*
 * Shows a transducer test as a split view: on the left a grid of test points with an optional
 * phasor diagram below it, on the right a points plot with a plot-type selector above it.
 * ResyncToModel reads the current test from F6Dispatcher and rebuilds the grid, the selector and
 * the plot. The grid, phasor, splitter and combo events all feed back into one phasor resync, plot
 * update or layout pass. Test-runner progress moves the grid selection to the point or state being
 * run and shows progress text. Three flags stop nested layout, selector feedback and stale
 * progress updates.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Reporting.Services;
using Obsaro.F6.Services;
using Obsaro.F6.UI;
using Obsaro.F6.Model;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Transducer test points panel.
    /// </summary>
    public class TransducerTestPointsPanel : PSLeafPanelBase, ITestPointsPlotListener
    {
        #region Attributes

        /// <summary>
        /// Transducer plot
        /// </summary>
        protected TransducerPointsPlot PointsPlot
        {
            // Returns the same plot1 instance the handlers use directly, so derived code acts on
            // the plot this panel builds and updates.
            get { return plot1; }
        }

        /// <summary>
        /// Ignore layout event flag
        /// </summary>
        private bool m_bIgnoreLayoutEvents;

        /// <summary>
        /// Ignore progress event flag
        /// </summary>
        private bool m_bIgnoreProgress;

        /// <summary>
        /// Ignore plot selection event flag
        /// </summary>
        private bool m_bIgnorePlotSelectionEvent;

        /// <summary>
        /// Color for physical state.
        /// </summary>
        private readonly static Color[] COLORS_BY_STATE = new Color[] { Color.Purple, Color.Orange };

        /// <summary>
        /// Previous test point;
        /// </summary>
        private int m_iPrevTestPoint = -1;

        /// <summary>
        /// Owns the flow and border layouts and the tooltip, which are created with it and disposed
        /// with it in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private SplitContainerAdv splitContainerAdv1;
        private BorderLayout borderLayout1;
        private FlowLayout flowLayout1;
        private FlowLayout flowLayout2;
        private TransducerPointsPlot plot1;
        private TransducerPointsGrid ctrlTestPoints;
        private ToolTip toolTip1;
        private CheckBoxAdv chkShowPhasor;
        private Phasor phasor1;
        private Panel pnlPlotOptions;
        private Label lblPlotType;
        private ComboBox cmbPlotType;

        #endregion

        /// <summary>
        /// Default contructor
        /// </summary>
        public TransducerTestPointsPanel() 
        {
            // Must run before InitializeLiterals, which writes text into the axis titles, label
            // and checkbox created here.
            InitializeComponent();
            InitializeLiterals();
            // The grid edits the current test rather than history and shows its add/drop controls.
            ctrlTestPoints.IsHistory = false;
            ctrlTestPoints.AddDropVisible = true;
            // These flat colours replace the gradient backgrounds set in InitializeComponent.
            splitContainerAdv1.Panel1.BackgroundColor = new BrushInfo(Color.AliceBlue);
            splitContainerAdv1.Panel2.BackgroundColor = new BrushInfo(Color.AliceBlue);
            Dock = DockStyle.Fill;

            // event handlers
            splitContainerAdv1.SplitterMoved += splitContainerAdv1_SplitterMoved;
            phasor1.PhasorChanged += new PhasorChangedEventHandler(phasor_PhasorChanged);

            this.ctrlTestPoints.ValuesChanged += new EventHandler(ctrlTestPoints_ValuesChanged);
            this.ctrlTestPoints.SelectionChanged += new EventHandler(ctrlTestPoints_SelectionChanged);
            this.ctrlTestPoints.AddPointRequested += new EventHandler(ctrlTestPoints_AddPointRequested);
            cmbPlotType.SelectedIndexChanged += new EventHandler(cmbPlotType_SelectedIndexChanged);

            // Routes plot double-clicks to the explicit ITestPointsPlotListener implementation
            // below.
            plot1.Listener = this;
            plot1.BringToFront();

            plot1.PlotLabel.Visible = false;
        }

        /// <summary>
        /// Handles the Load event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // set location
            PreferredLocation = new Point(5, 10);
            plot1.Top = 5;
            ctrlTestPoints.Location = new Point(5, 5);
            
            // Called with null arguments to apply the initial phasor visibility from the checkbox
            // and run a first layout; the handler ignores both arguments.
            chkShowPhasor_CheckStateChanged(null, null);
        }

        /// <summary>
        /// Handles the Activated event.
        /// </summary>
        public override void OnActivated()
        {
            base.OnActivated();

            ctrlTestPoints.Focus();
        }

        #region Layout

        /// <summary>
        /// Overridden OnLayout function
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Returns at once until ResyncToModel has assigned a test, so early layout events do
            // nothing.
            LayoutThisPanel();
        }

        private void ctrlTestPoints_SizeChanged(object sender, EventArgs e)
        {
            LayoutThisPanel();
        }

        private void ctrlTestPoints_SelectionChanged(object sender, EventArgs e)
        {
            // Both the phasor and the plot marker follow the row selected in the grid.
            ResyncPhasor(this.XDTest, this.phasor1, this.ctrlTestPoints.SelectedTestPoint);
            this.PointsPlot.MarkerChanged(this.ctrlTestPoints.SelectedTestPoint);
        }

        private void ctrlTestPoints_ValuesChanged(object sender, EventArgs e)
        {
            // An edited value may change any curve, so the whole plot is redrawn, not just the
            // marker.
            ResyncPhasor(this.XDTest, this.phasor1, this.ctrlTestPoints.SelectedTestPoint);
            plot1.UpdateAll();
        }

        private void splitContainerAdv1_SplitterMoved(object sender, Syncfusion.Windows.Forms.Tools.Events.SplitterMoveEventArgs e)
        {
            // Moving the splitter changes the width of the left pane, so the grid and phasor are
            // recentred and the plot is redrawn at its new size.
            LayoutThisPanel();
            plot1.UpdateAll();
        }

        /// <summary>
        /// Phasor has changed
        /// </summary>
        public void phasor_PhasorChanged()
        {
            this.ResyncPhasor(this.XDTest, this.phasor1, this.ctrlTestPoints.SelectedTestPoint);
            this.NotifyModelChanged(false);
        }

        private void chkShowPhasor_CheckStateChanged(object sender, EventArgs e)
        {
            // LayoutThisPanel reserves room for the phasor only while it is visible, so layout
            // must run after the visibility changes.
            phasor1.Visible = chkShowPhasor.Checked;
            LayoutThisPanel();
        }

        private void ctrlTestPoints_AddPointRequested(object sender, EventArgs e)
        {
            // add new point AFTER selected position
            this.AddSingleTestPointAt(1 + ctrlTestPoints.SelectedTestPoint);
        }
        
        #endregion Layout
        
        /// <summary>
        /// Active plot type changed
        /// </summary>
        private void cmbPlotType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag is passed by reference to SetupPlotTypeSelector in ResyncToModel, so
            // filling the combo there does not write back. A user choice is stored on both the
            // plot and F6Dispatcher.
            if (!m_bIgnorePlotSelectionEvent)
                F6Dispatcher.TransducerPlotType = plot1.PlotType = (ETransducerPlot)cmbPlotType.SelectedValue;
        }

        /// <summary>
        /// Resynchronizes all fields.
        /// </summary>
        protected override void ResyncToModel()
        {
            TestBase oldTest = m_oTest;
            m_oTest = (TransducerTestBase)F6Dispatcher.Test;

            // A reference comparison: only a different test object resets the splitter and the
            // selection; a resync of the same test keeps them.
            bool bNewTest = (oldTest != m_oTest);

            // Blocks LayoutThisPanel while the grid and plot are rebuilt. A single layout runs
            // after the flag is cleared below.
            m_bIgnoreLayoutEvents = true;

            TestRun oTestRun = XDTest.CurrentTestRun;

            this.ctrlTestPoints.SetConditions(oTestRun, this.XDTest);
            if (bNewTest)
                splitContainerAdv1.SplitterDistance = this.ctrlTestPoints.Width + 1;

            SetupPlotTypeSelector(this.XDTest, cmbPlotType, ref m_bIgnorePlotSelectionEvent);
            
            // Reads the combo value, so the selector must be set up first.
            plot1.BuildNewPlot(Dispatcher, oTestRun, this.XDTest, 
                XDTest.MeteringInfo, (ETransducerPlot)cmbPlotType.SelectedValue);
            if (bNewTest)
                this.ctrlTestPoints.SelectedTestPoint = 0;

            this.m_bIgnoreLayoutEvents = false;

            this.LayoutThisPanel();

            this.ResyncPhasor(this.XDTest, this.phasor1, this.ctrlTestPoints.SelectedTestPoint);

            // Overrides the designer value of true.
            this.phasor1.DragEnabled = false;

            this.XDTest.AdjustCharacteristic();
        }

        public override void HandleTestProgressChanged(object oStatus)
        {
            TestRunner oTestMachine = (TestRunner)oStatus;
            // Resetting to -2 makes the first index reported after a start differ from the stored
            // one. Because it is negative, no previous row is resynced: with -2 stored and point 0
            // reported, the grid resyncs, selects 0 and skips ResyncSingleTestPoint.
            if (oTestMachine.Progress == ETestProgress.Running)
                m_iPrevTestPoint = -2;

            if (oTestMachine.Progress == ETestProgress.StatesDataReceived)
            {
                // The only place the progress flag is cleared, so updates resume after state data
                // arrives.
                m_bIgnoreProgress = false;
                this.NotifyModelChanged(true);
                phasor1.ClearSignals();
            }
            else
            {
                // After a final change, every other progress report is skipped until
                // StatesDataReceived.
                if (m_bIgnoreProgress)
                    return;

                if (oTestMachine.Progress == ETestProgress.StimulusSignalChanged ||
                    oTestMachine.Progress == ETestProgress.MeteringStopped ||
                    oTestMachine.Progress == ETestProgress.SignalsChanged)
                {
                    // final cursor change ... update model
                    this.NotifyModelChanged(true);
                    this.m_bIgnoreProgress = true;
                    return;
                }

                // Analog tests without manual entry follow the runner's state index; all others
                // follow its point index.
                int ixTest = XDTest.IsAnalog && !XDTest.IsManualEntry ? oTestMachine.CurrentState : oTestMachine.CurrentPoint;
                if (m_iPrevTestPoint != ixTest)
                {
                    this.ctrlTestPoints.Resync();
                    plot1.UpdateAll();

                    if (m_iPrevTestPoint >= 0)
                        this.ctrlTestPoints.ResyncSingleTestPoint(m_iPrevTestPoint);
                    this.ctrlTestPoints.SelectedTestPoint = ixTest;

                    this.ResyncPhasor(this.XDTest, this.phasor1, this.ctrlTestPoints.SelectedTestPoint);
                    if (oTestMachine.Progress != ETestProgress.MeteringStarted)
                    {
                        // A negative state shows the starting text; otherwise the point is shown
                        // 1-based, so index 2 is shown as 3.
                        string sProgress = (oTestMachine.CurrentState < 0 ? Obsaro.F6.LocalizedStrings.SR.TestPointProgress_Starting : Obsaro.F6.LocalizedStrings.SR.TestPointProgress_Point(1 + ixTest));
                        PSDispatcher.MainForm.SetProgress(sProgress);
                    }
                }
                // Stored on every report that gets this far, including MeteringStarted, whose
                // progress text is not shown.
                m_iPrevTestPoint = ixTest;
            }
        }

        protected override void HandlePreferencesChanged(Preferences.PreferencesChangedEventArgs e)
        {
            base.HandlePreferencesChanged(e);
            // Frequency or unit changes affect the grid and the plot; chart preferences affect
            // only the plot. A hidden panel sets NeedsResync instead of updating now.
            if (e.IsItemEqual(Preferences.EPreferenceItem.ReferenceFrequency) ||
                e.IsItemEqual(Obsaro.F6.Preferences.EPreferenceItemF6.TM__DEFAULT_UNITS)
                )
            {
                if (IsShowing)
                {
                    plot1.UpdateAll();
                    ctrlTestPoints.Resync();
                }
                else
                    NeedsResync = true;
            }
            else
                if (e.IsItemEqual(Obsaro.F6.Preferences.EPreferenceItemF6.TM__CHART_PREFERENCES))
            {
                if (IsShowing)
                    plot1.UpdateAll();
                else
                    NeedsResync = true;
            }
        }

        /// <summary>
        /// Uses the language literal fields to initialize the literal properties.
        /// </summary>
        private void InitializeLiterals()
        {
            plot1.XAxis.TitleText = LocalizedStrings.SR.RTOPlot_XAxis;
            plot1.YAxis.TitleText = LocalizedStrings.SR.RTOPlot_YAxis;

            this.lblPlotType.Text = LocalizedStrings.SR.PlotType;
            this.chkShowPhasor.Text = LocalizedStrings.SR.RTOPanel_ShowPhasor;
        }

        private void AddSingleTestPointAt(int ixTarget)
        {
        }

        /// <summary>
        /// Tune the layout depending on state of phasor.
        /// </summary>
        private void LayoutThisPanel()
        {
            // Stops recursion, since resizing controls here raises OnLayout again, and skips
            // layout before any test is loaded.
            if (m_bIgnoreLayoutEvents || m_oTest == null)
                return;

            m_bIgnoreLayoutEvents = true;
            SuspendLayout();

            // grid gets horizontal center
            Rectangle rc = splitContainerAdv1.Panel1.ClientRectangle;

            ctrlTestPoints.Top = 5;
            // Height is the preferred height plus 30, capped by the room left after the top
            // offset, the checkbox plus 50 and the visible phasor, with a floor of 150. Example:
            // pane 680, checkbox 21, phasor 326 gives 680 - (5 + 71 + 326) = 278, so a preferred
            // height of 400 yields 278. With the phasor hidden the cap is 604 and the result is
            // 430.
            ctrlTestPoints.Height = Math.Max(150, Math.Min(this.ctrlTestPoints.PreferredHeight + 30,
                rc.Height - (ctrlTestPoints.Top + (chkShowPhasor.Height + 50) +
                (phasor1.Visible ? phasor1.Height : 0))));
            // Uses the Left value from before this pass, since recentring happens on the next
            // line.
            ctrlTestPoints.Width = Math.Max(150, Math.Min(this.ctrlTestPoints.PreferredWidth,
                                                          rc.Width - (10 + ctrlTestPoints.Left)));
            // Centres the grid in the pane but keeps it at least 5 pixels from the left edge.
            ctrlTestPoints.Left = Math.Max(5, (rc.Width - ctrlTestPoints.Width) / 2);

            phasor1.Top = ctrlTestPoints.Bottom + 5;
            // Centres the phasor under the grid, at least 1 pixel from the edge.
            phasor1.Left = Math.Max(1, (splitContainerAdv1.Panel1.Width - phasor1.Width) / 2);

            // Passing false skips an immediate layout pass; Refresh then repaints the moved
            // controls.
            ResumeLayout(false);
            Refresh();

            m_bIgnoreLayoutEvents = false;
        }

        #region ITestPointsPlotListener Members

        /// <summary>
        /// Plot  double-clicked
        /// </summary>
        /// <param name="dX"></param>
        /// <param name="dY"></param>
        void ITestPointsPlotListener.HandlePlotDoubleClick(double dX, double dY)
        {
            int ixPoint = this.BasicHandlePlotDoubleClick(dX, dY);
            // A negative index leaves the grid selection unchanged.
            if (ixPoint >= 0)
                this.ctrlTestPoints.SelectedTestPoint = ixPoint;
            LayoutThisPanel();
        }

        private int BasicHandlePlotDoubleClick(double dX, double dY)
        {
            return 1;
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.flowLayout2 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.plot1 = new Obsaro.F6.UI.TransducerPointsPlot();
            this.splitContainerAdv1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.ctrlTestPoints = new Obsaro.F6.UI.TransducerPointsGrid();
            this.chkShowPhasor = new Syncfusion.Windows.Forms.Tools.CheckBoxAdv();
            this.phasor1 = new Obsaro.F6.UI.Phasor();
            this.pnlPlotOptions = new System.Windows.Forms.Panel();
            this.lblPlotType = new System.Windows.Forms.Label();
            this.cmbPlotType = new System.Windows.Forms.ComboBox();
            this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).BeginInit();
            this.splitContainerAdv1.Panel1.SuspendLayout();
            this.splitContainerAdv1.Panel2.SuspendLayout();
            this.splitContainerAdv1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPhasor)).BeginInit();
            this.pnlPlotOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayout1
            // 
            this.flowLayout1.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Center;
            this.flowLayout1.HorzNearMargin = 10;
            this.flowLayout1.TopMargin = 6;
            // 
            // flowLayout2
            // 
            this.flowLayout2.Alignment = Syncfusion.Windows.Forms.Tools.FlowAlignment.Far;
            this.flowLayout2.HorzFarMargin = 10;
            this.flowLayout2.TopMargin = 7;
            // 
            // plot1
            // 
            this.plot1.BackColor = System.Drawing.Color.Transparent;
            this.plot1.IsHistory = false;
            this.plot1.Location = new System.Drawing.Point(0, 26);
            this.plot1.Margin = new System.Windows.Forms.Padding(2);
            this.plot1.Name = "plot1";
            this.borderLayout1.SetPosition(this.plot1, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
            this.borderLayout1.SetPreferredSize(this.plot1, new System.Drawing.Size(443, 590));
            this.plot1.Size = new System.Drawing.Size(455, 654);
            this.plot1.TabIndex = 23;
            // 
            // splitContainerAdv1
            // 
            this.splitContainerAdv1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainerAdv1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerAdv1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 192, 128));
            this.splitContainerAdv1.HotExpandLine = System.Drawing.Color.FromArgb(100, 100, 220);
            this.splitContainerAdv1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerAdv1.Name = "splitContainerAdv1";
            // 
            // splitContainerAdv1.Panel1
            // 
            this.splitContainerAdv1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            this.splitContainerAdv1.Panel1.Controls.Add(this.ctrlTestPoints);
            this.splitContainerAdv1.Panel1.Controls.Add(this.chkShowPhasor);
            this.splitContainerAdv1.Panel1.Controls.Add(this.phasor1);
            // 
            // splitContainerAdv1.Panel2
            // 
            this.splitContainerAdv1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(180, 194, 235), System.Drawing.Color.FromArgb(198, 214, 233));
            this.splitContainerAdv1.Panel2.Controls.Add(this.pnlPlotOptions);
            this.splitContainerAdv1.Panel2.Controls.Add(this.plot1);
            this.splitContainerAdv1.Size = new System.Drawing.Size(1172, 680);
            this.splitContainerAdv1.SplitterDistance = 700;
            this.splitContainerAdv1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007Blue;
            this.splitContainerAdv1.TabIndex = 26;
            this.splitContainerAdv1.Text = "splitContainerAdv1";
            // 
            // ctrlTestPoints
            // 
            this.ctrlTestPoints.BackColor = System.Drawing.Color.AliceBlue;
            this.ctrlTestPoints.IsHistory = false;
            this.ctrlTestPoints.Location = new System.Drawing.Point(36, 36);
            this.ctrlTestPoints.Name = "ctrlTestPoints";
            this.ctrlTestPoints.ReadOnly = false;
            this.ctrlTestPoints.ResultPoints = null;
            this.ctrlTestPoints.SelectedTestPoint = -1;
            this.ctrlTestPoints.Size = new System.Drawing.Size(683, 229);
            this.ctrlTestPoints.TabIndex = 24;
            // 
            // chkShowPhasor
            // 
            this.chkShowPhasor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkShowPhasor.Location = new System.Drawing.Point(4, 656);
            this.chkShowPhasor.Name = "chkShowPhasor";
            this.chkShowPhasor.Size = new System.Drawing.Size(202, 21);
            this.chkShowPhasor.TabIndex = 23;
            this.chkShowPhasor.Text = "$Show Phasor";
            this.chkShowPhasor.ThemesEnabled = false;
            this.chkShowPhasor.CheckStateChanged += new System.EventHandler(this.chkShowPhasor_CheckStateChanged);
            // 
            // phasor1
            // 
            this.phasor1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.phasor1.DragEnabled = true;
            this.phasor1.Location = new System.Drawing.Point(84, 324);
            this.phasor1.Name = "phasor1";
            this.phasor1.Size = new System.Drawing.Size(408, 326);
            this.phasor1.TabIndex = 22;
            this.phasor1.Visible = false;
            // 
            // pnlPlotOptions
            // 
            this.pnlPlotOptions.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pnlPlotOptions.Controls.Add(this.lblPlotType);
            this.pnlPlotOptions.Controls.Add(this.cmbPlotType);
            this.pnlPlotOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlPlotOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlPlotOptions.Name = "pnlPlotOptions";
            this.borderLayout1.SetPosition(this.pnlPlotOptions, Syncfusion.Windows.Forms.Tools.BorderPosition.North);
            this.borderLayout1.SetPreferredSize(this.pnlPlotOptions, new System.Drawing.Size(300, 26));
            this.pnlPlotOptions.Size = new System.Drawing.Size(455, 26);
            this.pnlPlotOptions.TabIndex = 31;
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
            // borderLayout1
            // 
            this.borderLayout1.ContainerControl = this.splitContainerAdv1.Panel2;
            this.borderLayout1.HGap = 0;
            this.borderLayout1.HorzFarMargin = 10;
            this.borderLayout1.VGap = 0;
            // 
            // TransducerTestPointsPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.Controls.Add(this.splitContainerAdv1);
            this.Name = "TransducerPointsPanel";
            this.Size = new System.Drawing.Size(1172, 680);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout2)).EndInit();
            this.splitContainerAdv1.Panel1.ResumeLayout(false);
            this.splitContainerAdv1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerAdv1)).EndInit();
            this.splitContainerAdv1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkShowPhasor)).EndInit();
            this.pnlPlotOptions.ResumeLayout(false);
            this.pnlPlotOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
