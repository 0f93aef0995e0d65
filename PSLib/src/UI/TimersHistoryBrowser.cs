/*
 * A history view that puts a timer result control into the base browser's split container and
 * keeps it in step with the chosen test run and with preference changes. Picking a run resyncs the
 * grid and sets whether the recorded signals tab is enabled. A relevant preference change resyncs
 * at once if the view is showing, or else flags it for a later resync.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Obsaro.Preferences;

namespace Obsaro.PSLib.UI
{
    public class TimersHistoryBrowser : HistoryBrowserBase
    {
        private System.ComponentModel.IContainer components;
        private Obsaro.F6.UI.TimerResultControl ctrlTimerResult;

        public TimersHistoryBrowser(Obsaro.F6.UI.ETestContext eContext)
        {
            InitializeComponent();

            this.ctrlTimerResult.TestContext = eContext;
            // Set after InitializeComponent, which sets IsHistory to false.
            this.ctrlTimerResult.IsHistory = true;
            this.Dock = DockStyle.Fill;
        }

        #region preference changes
        protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
        {
            base.HandlePreferencesChanged(e);

            // Only the local timer item or the per-project pass/fail colours item triggers a grid
            // resync.
            if ((e.Hint == EPreferenceHint.Local && e.IsItemEqual(EPreferenceItem.Timer))
                || (e.Hint == EPreferenceHint.PerProject && e.IsItemEqual(F6.Preferences.EPreferenceItemF6.TimersPassFailColors)))
            {
                if (this.IsShowing) this.ctrlTimerResult.ResyncGrid();
                else this.NeedsResync = true;
            }
        }
        #endregion

        protected override void SelectNewTestRun(F6.Model.TestRun oTestRun)
        {
            base.SelectNewTestRun(oTestRun);
            this.ctrlTimerResult.ResyncGrid();

            this.Dispatcher.MainForm.SetInnerTabEnabled(EPSMainTabs.Results, ECommonInnerTabs.RecordedSignals,
                base.F6Dispatcher.HasPlottableRecordedSignals(true));
        }

        private bool HasPlottableRecording()
        {
            // Returns false when the test or its recording model is null.
            return m_oTest != null && m_oTest.RecordingModel != null && m_oTest.RecordingModel.HasResults;
        }

        #region Component Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ctrlTimerResult = new Obsaro.F6.UI.TimerResultControl();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ctrlTimerResult);
            this.splitContainer1.SplitterDistance = 126;
            // 
            // ctrlTimerResult
            // 
            this.ctrlTimerResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctrlTimerResult.IsHistory = false;
            this.ctrlTimerResult.Location = new System.Drawing.Point(0, 0);
            this.ctrlTimerResult.Name = "ctrlTimerResult";
            this.ctrlTimerResult.Size = new System.Drawing.Size(736, 245);
            this.ctrlTimerResult.TabIndex = 0;
            // 
            // TimersHistoryBrowser
            // 
            this.Name = "TimersHistoryBrowser2";
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
