using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;
using Obsaro.Plotting.UI.Legend;
using Xunit;

namespace Obsaro.Tests.Plotting
{
    public class LegendTests
    {
        [Fact]
        public void UncheckingATraceInTheLegendHidesItAndGivesItsRegionsHeightToTheOthers()
        {
            using (new PlotPreferencesScope())
            using (Form oForm = new Form { Size = new Size(800, 500) })
            {
                SignalControl oControl = new SignalControl { Dock = DockStyle.Fill };
                oForm.Controls.Add(oControl);
                oForm.Show();
                oControl.InitializeSignalComponent(oForm);
                PlotModel oModel = oControl.CreateNewPlotModel(null);
                oModel.AddNewXAxis(string.Empty, 100, 10);
                foreach (string sName in new[] { "Ia", "Ib" })
                {
                    PlotRegionAnalog oRegion = oModel.AddNewAnalogRegion();
                    oRegion.LegendGroupTitle = "Currents";
                    SignalInfo oInfo = new SignalInfo(oRegion, sName);
                    oInfo.RawData = Enumerable.Range(0, 10).ToArray();
                    oInfo.PlotDataMax = 9;
                    oRegion.AddSignal(oInfo);
                }
                oControl.RebuildPlot(ERebuildHints.Everything);
                bool bTold = false;
                oControl.TraceVisibilityChanged += (s, e) => bTold = true;

                TraceGroup oGroup = oControl.LegendForm.Groups.Single();
                Assert.Equal(2, oGroup.ChildCount);
                TraceItem oIb = oGroup.Controls.OfType<TraceItem>().Single(o => o.TraceName == "Ib");
                oIb.VisibleCheckbox.CheckState = CheckState.Unchecked;

                Assert.True(bTold);
                Assert.False(oModel.Regions[1].IsRegionVisible);
                Assert.False(oModel.Regions[1].SignalInfos[0].PlotChannel.Visible);
                Assert.Equal(1.0, oModel.Regions[0].YAxis.DockStop - oModel.Regions[0].YAxis.DockStart, 9);
            }
        }
    }
}
