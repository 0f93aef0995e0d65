using System;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.Plotting.Model;

namespace Obsaro.Plotting.UI
{
    /// <summary>
    /// Time traces given as arrays of values, drawn one region per region name down a
    /// SignalControl. All traces share one time axis of SamplePeriod_µs per sample, with
    /// PretriggerCount samples before time zero.
    /// </summary>
    public class StackedAnalogTimePlot : UserControl
    {
        private SignalControl signalControl1;

        public StackedAnalogTimePlot()
        {
            InitializeComponent();
            SamplePeriod_µs = 100;
        }

        private void InitializeComponent()
        {
            signalControl1 = new SignalControl();
            SuspendLayout();
            signalControl1.Dock = DockStyle.Fill;
            signalControl1.Name = "signalControl1";
            Controls.Add(signalControl1);
            Name = "StackedAnalogTimePlot";
            Size = new Size(600, 400);
            ResumeLayout(false);
        }

        public double SamplePeriod_µs { get; set; }
        public int PretriggerCount { get; set; }

        public string PlotTitle
        {
            get { return signalControl1.PlotLabelTitle.Text; }
            set { signalControl1.PlotLabelTitle.Text = value; }
        }

        public bool TimebaseControlVisible
        {
            get { return signalControl1.TimebaseControlVisible; }
            set { signalControl1.TimebaseControlVisible = value; }
        }

        public void InitializeSignalControl(Form oOwner)
        {
            signalControl1.InitializeSignalComponent(oOwner);
            if (signalControl1.PlotModel == null)
                signalControl1.CreateNewPlotModel(null);
        }

        /// <summary>
        /// Drops every trace.
        /// </summary>
        public void Clear()
        {
            signalControl1.CreateNewPlotModel(null);
        }

        /// <summary>
        /// Adds a trace to the region of its name. The first trace sets the time axis. The values
        /// are kept as integers scaled so the largest magnitude just fits the integer range.
        /// </summary>
        public void AddTrace(TimeTraceInfo oTrace)
        {
            PlotModel oModel = signalControl1.PlotModel ?? signalControl1.CreateNewPlotModel(null);
            double[] adfValues = oTrace.Values ?? new double[0];
            if (oModel.XAxesInfos.Count == 0)
            {
                oModel.MaxSampleCount = adfValues.Length;
                oModel.AddNewXAxis(string.Empty, SamplePeriod_µs, Math.Max(0, adfValues.Length - PretriggerCount), PretriggerCount);
            }

            PlotRegionBase oRegion = oModel.GetPlotRegion(ERegion.Analog, oTrace.RegionName, 1.0);
            oRegion.UnitsSymbol = oTrace.YAxisUnits;

            SignalInfo oInfo = new SignalInfo(oRegion, oTrace.TraceName);
            double dfMin = double.MaxValue, dfMax = double.MinValue;
            foreach (double dfValue in adfValues)
            {
                dfMin = Math.Min(dfMin, dfValue);
                dfMax = Math.Max(dfMax, dfValue);
            }
            double dfLargest = Math.Max(Math.Abs(dfMin), Math.Abs(dfMax));
            oInfo.RawScale = dfLargest > 0 && adfValues.Length > 0 ? dfLargest / (int.MaxValue - 1) : 1.0;
            oInfo.RawData = new int[adfValues.Length];
            for (int i = 0; i < adfValues.Length; i++)
                oInfo.RawData[i] = (int)Math.Round(adfValues[i] / oInfo.RawScale);
            oInfo.PlotDataMin = adfValues.Length > 0 ? dfMin : 0;
            oInfo.PlotDataMax = adfValues.Length > 0 ? dfMax : 0;
            oRegion.AddSignal(oInfo);
        }

        public void RebuildPlot()
        {
            signalControl1.RebuildPlot(ERebuildHints.Everything);
        }
    }
}
