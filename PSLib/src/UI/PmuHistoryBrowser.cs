/*
 * Shows a PMU test's run history grid with a test-points grid below it, and positions both by hand
 * rather than by docking. ResyncToModel takes the current test from the dispatcher, loads it into
 * both grids, titles the history grid when results exist, and moves away from the Results tab when
 * there is nothing to view. Picking a run in the history grid leads to SelectNewTestRun, which
 * passes the run to the dispatcher, repoints the test-points grid and enables or disables the
 * Results inner tabs. Three flags stop resync, run selection and layout from re-entering
 * themselves.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.F6.Preferences;
using Obsaro.Preferences;
using Obsaro.UI.Shared;
using Obsaro.UI.Grid;

namespace Obsaro.PSLib.UI
{
	public class PmuHistoryBrowser : F6LeafPanelBase
	{
        #region Member variables

        /// <summary>
        /// Set while ResyncToModel loads the grids; it blocks nested resyncs, and SelectNewTestRun
        /// reads it to pass false to SetTestRun while a resync is under way.
        /// </summary>
        private bool m_bInResync = false;
        /// <summary>
        /// Raised around F6Dispatcher.SetTestRun so that a selection-changed event coming back from
        /// the history grid during that call is dropped instead of re-entering SelectNewTestRun.
        /// </summary>
        private bool m_bIgnoreRunSelectionEvent = false;
        /// <summary>
        /// Stops LayoutThisPanel from re-entering while it resizes this panel and its children.
        /// </summary>
        private bool m_bInLayout = false;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private Obsaro.F6.UI.HistoryBrowserGrid ctrlTestRunHistory;
        private Obsaro.F6.UI.PmuTestPointsGrid ctrlTestPoints;

        #endregion

        #region Properties

        /// <summary>
        /// Casts the base Dispatcher, so this throws if the panel's dispatcher is not a
        /// PSDispatcher.
        /// </summary>
        private PSDispatcher PSDispatcher
        {
            get { return (PSDispatcher)Dispatcher; }
        }

        #endregion

        #region Construction

        public PmuHistoryBrowser()
		{
			InitializeComponent();
            
			InitializeLiterals();

            this.Dock = DockStyle.Fill;

            // A docked control's bounds are set by its parent, so docking is turned off to let
            // LayoutThisPanel place the grid.
            ctrlTestRunHistory.Dock = DockStyle.None;

            ctrlTestRunHistory.SelectedTestRunChanged += new HistoryBrowserGrid.SelectedTestRunChangedEventHandler(ctrlTestRunHistory_SelectedTestRunChanged);
		}

        #endregion

        #region F6LeafControlBase overrides and event handlers

        public override void OnActivated()
        {
            base.OnActivated();

            // Position nicely if we're coming back from a potentially-resizing panel.
            LayoutThisPanel();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Overrides the designer's false, marking the points grid as showing historical data.
            ctrlTestPoints.IsHistory = true;
        }
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            LayoutThisPanel();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        private void ctrlTestRunHistory_SelectedTestRunChanged(TestRun oSelectedTestRun)
        {
            if (!m_bIgnoreRunSelectionEvent)
                this.SelectNewTestRun(
                    (oSelectedTestRun != null) ? oSelectedTestRun : null);
        }

        /// <summary>
        /// This is where we're going to do all the syncing of model values to controls.
        /// </summary>
        protected override void ResyncToModel()
        {
            if (m_bInResync)
                return;

            m_oTest = PSDispatcher.Test;

            if (m_oTest == null)
                return;

            m_bInResync = true;
            // SetModel runs before SelectedTestRun is read below, so the points grid gets the
            // selection for the new model.
            ctrlTestRunHistory.SetModel((HistorizedTestBase)m_oTest);
            ctrlTestPoints.PmuTest = (PmuTestBase)m_oTest;
            ctrlTestPoints.SelectedTestRun = ctrlTestRunHistory.SelectedTestRun;

            // The number is the 1-based position in the plan; for example, the third test gets 3.
            if (m_oTest.HasAnyResults)
            {
                ProtectionSuiteTestPlan oTestPlan = ((PSDispatcher)base.Dispatcher).TestPlan;
                ctrlTestRunHistory.SetTitle(
                    1 + oTestPlan.Tests.IndexOf(m_oTest),
                    ProtectionSuiteTestPlan.GetLocalizedTestType(m_oTest));
            }
            // Cleared before LayoutThisPanel so later resyncs are not blocked.
            m_bInResync = false;

            LayoutThisPanel();

            // The Results tab is disabled only when the test has no results and no test is
            // running.
            if (!m_oTest.HasAnyResults && !PSDispatcher.IsTestRunning)
            {
                // Let's make sure we're not on the results tab, because they can't look at them.
                this.Dispatcher.MainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                this.Dispatcher.MainForm.SetOuterTabEnabled(EPSMainTabs.Results, false);
            }
        }

        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            base.HandlePreferencesChanged(e);

            // While the panel is hidden, a change to the test path directory value or to the test
            // suite file only marks it for a later resync.
            if (!IsShowing)
            {
                // Force a re-sync later.
                if (e.Hint == EPreferenceHint.Value && e.IsItemEqual((EPreferenceItemF6)EPreferenceItemPS.TestPathDirectory))
                    NeedsResync = true;
                else if (e.Hint == EPreferenceHint.File && e.Item is EPreferenceItemF6 && (EPreferenceItemF6)e.Item == EPreferenceItemF6.TestSuite)
                    NeedsResync = true;
            }
        }

        #endregion

        #region Private methods
        private void InitializeLiterals()
        {
        }

        private void SelectNewTestRun(
            TestRun oTestRun)
        {
            m_bIgnoreRunSelectionEvent = true;
            F6Dispatcher.SetTestRun(
                oTestRun, !m_bInResync);
            m_bIgnoreRunSelectionEvent = false;

            // A run counts only if it has TestConditions; only then is the points grid pointed at
            // that run's own test and resynced.
            bool bHaveRun = oTestRun != null && oTestRun.TestConditions != null;
            PmuTestBase oPmuTest = bHaveRun ? (PmuTestBase)oTestRun.TestConditions.Test : PmuTest;

            ctrlTestPoints.SelectedTestRun = oTestRun;

            if (bHaveRun)
            {
                ctrlTestPoints.PmuTest = (PmuTestBase)oPmuTest;
                ctrlTestPoints.Resync();
            }
            
            // Overview and Timers follow bHaveRun, while RecordedSignals also needs plottable
            // recorded signals.
            this.PSDispatcher.MainForm.SetInnerTabEnabled(
                    EPSMainTabs.Results,
                    ECommonInnerTabs.Overview,
                    bHaveRun);

            this.PSDispatcher.MainForm.SetInnerTabEnabled(
                    EPSMainTabs.Results,
                    ECommonInnerTabs.Timers,
                    bHaveRun);

            

            this.PSDispatcher.MainForm.SetInnerTabEnabled(
                EPSMainTabs.Results,
                ECommonInnerTabs.RecordedSignals,
                bHaveRun && this.F6Dispatcher.HasPlottableRecordedSignals(true));
            
        }

        /// <summary>
        /// Lays out all the panels.
        /// </summary>
        private void LayoutThisPanel()
        {
            // Parent.ClientRectangle is read below, so there is nothing to measure against without
            // a parent.
            if (this.Parent == null || m_bInLayout)
                return;

            m_bInLayout = true;
            SuspendLayout();

            // If the preferred heights plus a 30-pixel margin don't fit, the history grid shrinks
            // in proportion. For example, with heights 200 and 400 (iTotal 630) and a client
            // height of 500: 20 + 200*480/630 = 20 + 152 = 172. With a client height of 700 it
            // gets 20 + 200 = 220.
            int iTotal = 30 + ctrlTestRunHistory.PreferredHeight + ctrlTestPoints.PreferredHeight;

            int iHeight1 = 20 + ((iTotal < this.ClientRectangle.Height) ? ctrlTestRunHistory.PreferredHeight :
                ctrlTestRunHistory.PreferredHeight * (this.ClientRectangle.Height-20) / iTotal);

            ctrlTestRunHistory.Top = 10;
            ctrlTestRunHistory.Left = Math.Max(5, (this.Width - ctrlTestRunHistory.PreferredWidth) / 2);
            ctrlTestRunHistory.Size = new Size(Math.Min(this.ClientRectangle.Width, 30 + ctrlTestRunHistory.PreferredWidth), iHeight1);

            // Uses the history grid's preferred width, so both grids share the same left edge.
            ctrlTestPoints.Left = Math.Max(5, (this.Width - ctrlTestRunHistory.PreferredWidth) / 2);
            ctrlTestPoints.Top = 20 + iHeight1;

            // This is the easiest way to make sure scrollbars show up for really small screen resolutions.
            int iWidth = Math.Min(25 + ctrlTestPoints.PreferredWidth, this.ClientRectangle.Width);
            // The height is at least 180. Otherwise it is the smaller of the preferred height and
            // the space left in the parent below the grid's top, offset by this panel's Top.
            int iHeight = Math.Max(180, Math.Min(ctrlTestPoints.PreferredHeight, this.Parent.ClientRectangle.Height - (ctrlTestPoints.Top + this.Top)));
            ctrlTestPoints.Size = new Size(iWidth, iHeight);

            // This is the easiest way to make sure scrollbars show up for really small screen resolutions.
            this.Height = 5 + ctrlTestPoints.Bottom;

            // false means no layout pass is forced here.
            ResumeLayout(false);

            m_bInLayout = false;
        }
        #endregion
        
        /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposing the container also disposes toolTip1, which was created inside it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ctrlTestPoints = new Obsaro.F6.UI.PmuTestPointsGrid();
			this.ctrlTestRunHistory = new Obsaro.F6.UI.HistoryBrowserGrid();
			this.SuspendLayout();
			// 
			// ctrlTestPoints
			// 
            this.ctrlTestPoints.IsHistory = false;
			this.ctrlTestPoints.Location = new System.Drawing.Point(12, 288);
			this.ctrlTestPoints.Name = "ctrlTestPoints";
			this.ctrlTestPoints.PmuTest = null;
			this.ctrlTestPoints.SelectedTestRun = null;
			this.ctrlTestPoints.Size = new System.Drawing.Size(649, 201);
			this.ctrlTestPoints.TabIndex = 31;

			// 
			// ctrlTestRunHistory
			// 
			this.ctrlTestRunHistory.BackColor = System.Drawing.Color.AliceBlue;
			this.ctrlTestRunHistory.Location = new System.Drawing.Point(3, 3);
			this.ctrlTestRunHistory.Name = "ctrlTestRunHistory";
			this.ctrlTestRunHistory.Size = new System.Drawing.Size(666, 215);
			this.ctrlTestRunHistory.TabIndex = 30;
			// 
			// PmuHistoryBrowser
			// 
            
            this.Controls.Add(this.ctrlTestPoints);
            this.Controls.Add(this.ctrlTestRunHistory);
			this.Name = "PmuHistoryBrowser";
			this.Size = new System.Drawing.Size(1074, 543);
            
			this.ResumeLayout(false);
		}
		#endregion
    }
}
