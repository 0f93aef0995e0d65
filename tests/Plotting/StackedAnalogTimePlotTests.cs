/*
 * Puts a StackedAnalogTimePlot on a form, adds three traces, rebuilds, and inspects the
 * SignalControl inside it. Traces that share a region name, IA and IB under "I", land in one
 * region and VA in a second, in the order they were added. Each sample sits on the time axis at
 * its index times the period, and Clear leaves the model with no signals.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Iocomp.Classes;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;
using Xunit;

namespace Obsaro.Tests.Plotting
{
    public class StackedAnalogTimePlotTests
    {
        [Fact]
        public void TracesOfOneRegionNameShareARegionOnOneTimeAxis()
        {
            using (new PlotPreferencesScope())
            using (Form oForm = new Form { Size = new Size(800, 500) })
            {
                StackedAnalogTimePlot oPlot = new StackedAnalogTimePlot { Dock = DockStyle.Fill };
                oForm.Controls.Add(oPlot);
                oForm.Show();
                oPlot.InitializeSignalControl(oForm);
                // At 1000 µs a sample, the three samples fall at 0, 1 and 2 ms.
                oPlot.SamplePeriod_µs = 1000;       // 1 ms a sample
                oPlot.AddTrace(new TimeTraceInfo("IA", new[] { 1.0, -2.0, 3.0 }, "I", "A"));
                oPlot.AddTrace(new TimeTraceInfo("IB", new[] { 0.5, 0.25, 0.0 }, "I", "A"));
                oPlot.AddTrace(new TimeTraceInfo("VA", new[] { 100.0, 0.0, -100.0 }, "V", "V"));
                oPlot.RebuildPlot();

                // Find searches nested controls and locates the inner control by its name.
                SignalControl oControl = oForm.Controls.Find("signalControl1", true).OfType<SignalControl>().Single();
                Assert.Equal(new[] { "A", "V" }, oControl.PlotModel.Regions.Select(o => o.UnitsSymbol));
                Assert.Equal(new[] { "IA", "IB" }, oControl.PlotModel.Regions[0].SignalInfos.Select(o => o.SignalName));

                PlotChannelBase oIA = oControl.PlotModel.Regions[0].SignalInfos[0].PlotChannel;
                Assert.Equal(new[] { 0.0, 1.0, 2.0 }, Enumerable.Range(0, oIA.Count).Select(i => System.Math.Round(oIA[i].X, 9)));
                Assert.Equal(new[] { 1.0, -2.0, 3.0 }, Enumerable.Range(0, oIA.Count).Select(i => System.Math.Round(oIA[i].Y, 6)));

                oPlot.Clear();
                Assert.Empty(oControl.PlotModel.Signals);
            }
        }
    }
}
