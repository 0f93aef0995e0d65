using System.Drawing;

using Iocomp.Classes;

namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// A thin band that marks where each state of a test starts, with the state's label after the
    /// mark.
    /// </summary>
    public class PlotRegionState : PlotRegionDigital
    {
        private Font m_oLabelFont = new Font("Tahoma", 7F);

        public PlotRegionState(PlotModel oModel)
            : base(ERegion.State, oModel)
        {
        }

        public void SetFixedYAxisTitle(params string[] asTitle)
        {
            m_asFixedYAxisTitle = asTitle;
            MakeYAxisTitle();
        }

        protected override void SetupDigitalYAxis()
        {
            base.SetupDigitalYAxis();
            m_oYAxis.Min = 0;
            m_oYAxis.Span = 1;
        }

        protected override PlotChannelBase CreateNewChannel(SignalInfo oInfo)
        {
            PlotChannelTraceXY oChannel = new PlotChannelTraceXY();
            oChannel.Trace.Thickness = 1;
            return oChannel;
        }

        /// <summary>
        /// Each state becomes a mark at its start sample across the band; its label goes in the
        /// plot's annotations beside the mark.
        /// </summary>
        public override void SetPlotChannelData(SignalInfo oInfo)
        {
            PlotChannelBase oChannel = oInfo.PlotChannel;
            oChannel.Clear();
            SignalInfoState oStates = oInfo as SignalInfoState;
            if (oStates == null)
                return;

            XAxisInfo oXInfo = oInfo.XAxisInfo;
            foreach (SignalInfoState.StateInfo oState in oStates.States)
            {
                double dfX = oXInfo.GetXValueFromSampleIndex(oState.StartSample);
                oChannel.AddXY(dfX, 0);
                oChannel.AddXY(dfX, 1);
                oChannel.AddNull(dfX);
            }
            UpdateStateLabels(oStates);
        }

        public override void AddRegionToPlot(UI.SignalControl oSignalControl)
        {
            base.AddRegionToPlot(oSignalControl);
            foreach (SignalInfo oInfo in m_cSignalInfo)
            {
                if (oInfo is SignalInfoState)
                    UpdateStateLabels((SignalInfoState)oInfo);
            }
        }

        private void UpdateStateLabels(SignalInfoState oStates)
        {
            if (m_oPlotControl == null)
                return;

            string sPrefix = m_oYAxis.Name + "_State";
            for (int i = m_oPlotControl.Annotations.Count - 1; i >= 0; i--)
            {
                if (m_oPlotControl.Annotations[i].Name == sPrefix)
                    m_oPlotControl.Annotations.RemoveAt(i);
            }

            XAxisInfo oXInfo = oStates.XAxisInfo;
            foreach (SignalInfoState.StateInfo oState in oStates.States)
            {
                PlotAnnotationText oText = new PlotAnnotationText();
                oText.Name = sPrefix;
                oText.Text = oState.Label;
                oText.Font = m_oLabelFont;
                oText.X = oXInfo.GetXValueFromSampleIndex(oState.StartSample);
                oText.Y = 0.05;
                oText.XAxisName = oXInfo.XAxis.Name;
                oText.YAxisName = m_oYAxis.Name;
                oText.Visible = oStates.TraceVisible;
                m_oPlotControl.Annotations.Add(oText);
            }
        }
    }
}
