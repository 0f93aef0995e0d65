using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Overview tab of a transducer test: its test points with target, measured values and
    /// pass/fail. The details view shows the test's current run; the history view shows the run
    /// selected in the browser.
    /// </summary>
    public class TransducerOverviewPanel : PSLeafPanelBase
    {
        private readonly bool m_bIsHistoryUsage;

        private TransducerPointsOverviewGrid ctrlTestPoints;

        public TransducerOverviewPanel(bool bIsHistoryUsage)
        {
            m_bIsHistoryUsage = bIsHistoryUsage;

            InitializeComponent();

            ctrlTestPoints.IsHistory = m_bIsHistoryUsage;
            ctrlTestPoints.ReadOnly = m_bIsHistoryUsage;
            Dock = DockStyle.Fill;

            ctrlTestPoints.SizeChanged += new EventHandler(ctrlTestPoints_SizeChanged);
            ctrlTestPoints.NavigateTestPointsRequested += new EventHandler(ctrlTestPoints_NavigateTestPointsRequested);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            PreferredLocation = new Point(5, 10);
            ctrlTestPoints.Location = new Point(5, 5);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutThisPanel();
        }

        private void ctrlTestPoints_SizeChanged(object sender, EventArgs e)
        {
            LayoutThisPanel();
        }

        private void ctrlTestPoints_NavigateTestPointsRequested(object sender, EventArgs e)
        {
            // History navigates to the results browser, details to the test points tab.
            if (m_bIsHistoryUsage)
                Dispatcher.MainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, EResultsTabs.Tabulation, true);
            else
                Dispatcher.MainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.TestPoints, true);
        }

        protected override void ResyncToModel()
        {
            m_oTest = PSDispatcher.Test;
            TransducerTestBase oTest = m_oTest as TransducerTestBase;
            if (oTest == null)
                return;

            TestRun oTestRun = m_bIsHistoryUsage ? PSDispatcher.SelectedTestRun : oTest.CurrentTestRun;
            ctrlTestPoints.SetConditions(oTestRun, oTest);
            ctrlTestPoints.Resync();

            LayoutThisPanel();
        }

        /// <summary>
        /// The grid takes its preferred size, limited by the panel, and is centred horizontally.
        /// </summary>
        private void LayoutThisPanel()
        {
            if (m_oTest == null)
                return;

            Rectangle rc = ClientRectangle;
            ctrlTestPoints.Width = Math.Max(150, Math.Min(ctrlTestPoints.PreferredWidth, rc.Width - 10));
            ctrlTestPoints.Height = Math.Max(150, Math.Min(ctrlTestPoints.PreferredHeight, rc.Height - 10));
            ctrlTestPoints.Left = Math.Max(5, (rc.Width - ctrlTestPoints.Width) / 2);
        }

        private void InitializeComponent()
        {
            this.ctrlTestPoints = new Obsaro.F6.UI.TransducerPointsOverviewGrid();
            this.SuspendLayout();
            // 
            // ctrlTestPoints
            // 
            this.ctrlTestPoints.BackColor = System.Drawing.Color.AliceBlue;
            this.ctrlTestPoints.Location = new System.Drawing.Point(5, 5);
            this.ctrlTestPoints.Name = "ctrlTestPoints";
            this.ctrlTestPoints.Size = new System.Drawing.Size(600, 300);
            this.ctrlTestPoints.TabIndex = 0;
            // 
            // TransducerOverviewPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.ctrlTestPoints);
            this.Name = "TransducerOverviewPanel";
            this.Size = new System.Drawing.Size(1092, 680);
            this.ResumeLayout(false);
        }
    }
}
