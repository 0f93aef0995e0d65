using Obsaro.F6.Model;
using Obsaro.Plotting;
using Obsaro.Plotting.Model;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Obsaro.F6.UI
{
    public class RecordedSignals : PlotSignalsBase
    {
        private ComboBox cmbPrimary = new System.Windows.Forms.ComboBox();
        private const EPlotScaling DEFAULT_PLOT_SCALING = EPlotScaling.Secondary;
        protected virtual TestBase GetTestToPlot()
        {
            return F6Dispatcher.Test; 
        }

        #region Event handlers

        private void cmbPrimary_SelectedIndexChanged(object oSender, EventArgs e)
        {
            // A new scaling leaves the test and time stamp unchanged, so the early-exit check in
            // ResyncToModel would skip the redraw without this flag. The combo also fires while the
            // tool strip lays it out, before a test is set: the resync plots anew then anyway.
            if (m_oTest != null)
                m_oTest.ForceRecordedSignalsPlotRebuild = true;
            NotifyModelChanged(true);
        }

        protected override void ResyncToModel()
        {
            // ensure that the signal control is down
            InitializeSignalControl();

            // here's one potential gremlin: we're using the same plot control for both live and historic measurements.
            // if the test hasn't changed, and we don't need an update anyways, don't do anything
            TestBase oltestold = m_oTest;
            m_oTest = GetTestToPlot();
            // Skip the rebuild only when it is the same non-null test, nothing forced a rebuild
            // and the last-run time stamp is unchanged; a different or null test always rebuilds.
            if (m_oTest == oltestold
                && m_oTest != null
                && !m_oTest.ForceRecordedSignalsPlotRebuild
                && m_oTest.TimestampLastRun_utc == m_oLastResultsTimeStamp)
                return;
            if (m_oTest != null)
            {
                // Record the stamp and clear the force flag before plotting, so the next resync
                // with unchanged results returns early.
                m_oLastResultsTimeStamp = m_oTest.TimestampLastRun_utc;
                m_oTest.ForceRecordedSignalsPlotRebuild = false;
            }
                
            // if there are no results to work with, create a shell, and plot a blank
            if (m_oTest == null || m_oTest.RecordingModel.HasResults == false)
            {
                signalControl1.CreateNewPlotModel(null);
            }
            else // create a plot model to represent the signals
                CreatePlotModel();

            // have the control redraw itself
            signalControl1.RebuildPlot(ERebuildHints.Overlay, ERebuildHints.FitToAxes, ERebuildHints.Metadata, ERebuildHints.Legend);

            // now create harmonics. 
            UpdateHarmonics(true);

        }

        // we need to remember the time stamp of the last run. this is used as a 
        // quick test to decide whether we really do have new data to plot 
        DateTime m_oLastResultsTimeStamp;

        // Create a plot model from currently selected signals
        protected override PlotModel CreatePlotModel()
        {
            // Any test with a recording is plotted: TransWin's recording test is no RunnableTestBase.
            return SignalPlotModelHelper.CreateRecordedSignalPlotModel(m_oTest, signalControl1, PlotScaling);
        }

        #endregion

        #region private properties and methods

        private EPlotScaling PlotScaling
        {
            get
            {
                // Before the list is filled or anything is selected, SelectedValue is null and the
                // default scaling applies.
                return cmbPrimary.SelectedValue == null ? DEFAULT_PLOT_SCALING : (EPlotScaling)cmbPrimary.SelectedValue;
            }
        }

        // on load, add our custom buttons to the toolbar
        protected override void InitializeToolbarAddons()
        {
            Graphics g = Graphics.FromHwnd(this.Handle);
            Font oPlotCboFont = new Font("Tahoma", 7.0f);
            string sScaleText = ObsaroPlot.Localizer.EnumString(typeof(EPlotScaling), EPlotScaling.TestScale);
            // The width fits the test-scale text as measured in the 7-point font, plus 30 pixels
            // for the drop-down arrow and padding.
            int cboWidth = 30 + (int)g.MeasureString(sScaleText, oPlotCboFont).Width;

            ToolStripControlHost test = new ToolStripControlHost(cmbPrimary);
            test.ToolTipText = LocalizedStrings.SR.PlotSig_PriSecCombo_TT;
            SignalControl.AddToolStripItem(test, true);
            ObsaroPlot.Localizer.FillFromEnum(cmbPrimary, typeof(EPlotScaling));
            cmbPrimary.Width = 125;
            cmbPrimary.Font = oPlotCboFont;
            // This replaces the fixed width of 125 set above.
            cmbPrimary.Width = cboWidth;
            cmbPrimary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbPrimary.SelectedValue = EPlotScaling.Secondary;
            // The handler is attached after the initial selection, so setting Secondary does not
            // trigger a rebuild.
            cmbPrimary.SelectedIndexChanged += new EventHandler(cmbPrimary_SelectedIndexChanged);

            base.InitializeToolbarAddons();
        }

        #endregion
    }

    public class RecordedSignalsHistory : RecordedSignals
    {
        protected override TestBase GetTestToPlot()
        {
            // The history variant plots the test of the selected past run instead of the current
            // dispatcher test.
            return F6Dispatcher.SelectedTestRun.TestConditions.Test;
        }

        public override string HelpContext { get { return "442"; } }
    }
}
