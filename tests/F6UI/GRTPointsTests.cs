using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Iocomp.Classes;
using Iocomp.Instrumentation.Plotting;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// A response test's points on its overview: the points grid beside the characteristic plot;
    /// a point's value edited in the grid moves it on the plot.
    /// </summary>
    public class GRTPointsTests
    {
        private const int ixFirstPoint = 4;
        private const int ixColValue = 4;

        private static GenericResponseTest NewTimeTest()
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Relay = oRelay;
            oRelay.IOHelper.InsertTestPlan(oPlan, 0);
            GenericResponseTest oTest = new GenericResponseTest();
            oTest.ProtestMacro = EProtestGRT.TIMEI;
            oTest.TestMode = ETestMode.Multiple;
            double[] adCurrents = { 2, 4 };
            for (int ix = 0; ix < adCurrents.Length; ix++)
            {
                // a time expectation, as the suite gives a time test's point
                TestPoint oPoint = new TestPoint(true);
                oPoint.Value.CurrentValue = adCurrents[ix];
                oPoint.Expected.Value.CurrentValue = 1.0 / adCurrents[ix];
                oTest.ResponseTest.InsertTestPointAt(oPoint, ix);
            }
            // Joined to the relay, the points get the test's units converters.
            oPlan.AddNewTest(oTest);
            return oTest;
        }

        private static double[] ExpectedXs(GRTPointsPlot oPlot)
        {
            PlotChannelTraceXY oChannel = (PlotChannelTraceXY)oPlot.Controls.OfType<Plot>().Single().Channels["Expected"];
            return Enumerable.Range(0, oChannel.Count).Select(ix => oChannel[ix].X).ToArray();
        }

        [Fact]
        public void PointsEditedInTheGridMoveOnTheCharacteristicPlot()
        {
            var oSaved = TabPanelBase.SessionPreferences;
            var oScope = new F6PreferencesScope();
            try
            {
                TabPanelBase.SessionPreferences = oScope.Preferences;
                GenericResponseTest oTest = NewTimeTest();
                using (PointsHost oHost = new PointsHost("Response test points", new Size(1200, 500)))
                {
                    GRTPointsOverviewGrid oPoints = new GRTPointsOverviewGrid();
                    GRTPointsPlot oPlot = new GRTPointsPlot();
                    oPoints.SetBounds(5, 5, 800, 400);
                    oPlot.SetBounds(810, 5, 350, 350);
                    oHost.Leaf.Controls.Add(oPoints);
                    oHost.Leaf.Controls.Add(oPlot);
                    oPoints.SetConditions(null, oTest);
                    oHost.StartUI();
                    UiHost.Pump(200);
                    oPoints.Resync();
                    oPlot.BuildNewPlot(null, oTest, null, false);
                    Assert.Equal(new[] { 2, 4.0 }, ExpectedXs(oPlot));

                    BoundGrid oGrid = oPoints.Controls.OfType<BoundGrid>().Single();
                    Assert.True(PointsHost.Type(oGrid, ixFirstPoint + 1, ixColValue, "6"));
                    Assert.Equal(6, oTest.ResponseTest.MultipleTestPoints[1].Value.CurrentValue, 9);

                    oPlot.BuildNewPlot(null, oTest, null, false);
                    Assert.Equal(new[] { 2, 6.0 }, ExpectedXs(oPlot));
                    UiHost.Shot("grt-points");
                }
            }
            finally
            {
                TabPanelBase.SessionPreferences = oSaved;
                oScope.Dispose();
            }
        }

        [Fact]
        public void AVoltsPerHertzRampTurnedIntoATimeTestPlotsOnLogAxesAsTimeTestsDo()
        {
            GenericResponseTest oTest = new GenericResponseTest();
            oTest.TestMode = ETestMode.Ramp;
            oTest.ResponseTest.ActionType = EActionType.VoltageFreq;

            oTest.TestMode = ETestMode.Multiple;

            Assert.True(oTest.LocalPlotSettings.XAxisInfo.IsLogScale);
            Assert.True(oTest.LocalPlotSettings.YAxisInfo.IsLogScale);
        }
    }
}
