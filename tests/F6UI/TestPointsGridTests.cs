/*
 * Builds a time test with two points in a new relay's plan and hosts a TestPointsGrid above a
 * TestPointsPlot. It checks that a point added with the add button of the second point's row, then
 * given a current and an expected time in the grid, reaches the model and then the plot's Expected
 * channel. The grid does not insert points itself: it raises AddPointRequested, and the handler
 * here inserts after the selected point, sets the converters and resyncs the grid. The shared
 * SessionPreferences is swapped for a scoped set and restored in finally.
 */
using System.Drawing;
using System.Linq;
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
    /// The older points grid of a response test beside TestPointsPlot: a point added with a row's
    /// add button, its value typed in the grid, the points shown on the plot.
    /// </summary>
    public class TestPointsGridTests
    {
        /// <summary>
        /// Grid row of point 0; point k sits in row ixFirstPoint + k.
        /// </summary>
        private const int ixFirstPoint = 4;
        private const int ixColAdd = 2;
        private const int ixColValue = 3;
        /// <summary>
        /// The expected column shows the stored time times 1000: typing 125 stores 0.125.
        /// </summary>
        private const int ixColExpected = 5;

        /// <summary>A time test of a relay's plan with two points (2 A and 4 A) whose expected values are times.</summary>
        private static GenericResponseTest NewTimeTest()
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Relay = oRelay;
            oRelay.IOHelper.InsertTestPlan(oPlan, 0);
            GenericResponseTest oTest = new GenericResponseTest();
            oTest.ProtestMacro = EProtestGRT.TIMEI;
            oTest.TestMode = ETestMode.Multiple;
            // Each point's expected time is 1 / current: 2 A gives 0.5 and 4 A gives 0.25.
            double[] adCurrents = { 2, 4 };
            for (int ix = 0; ix < adCurrents.Length; ix++)
            {
                TestPoint oPoint = new TestPoint(true);
                oPoint.Value.CurrentValue = adCurrents[ix];
                oPoint.Expected.Value.CurrentValue = 1.0 / adCurrents[ix];
                oTest.ResponseTest.InsertTestPointAt(oPoint, ix);
            }
            oPlan.AddNewTest(oTest);
            return oTest;
        }

        private static double[] ExpectedXs(TestPointsPlot oPlot)
        {
            // The TestPointsPlot holds exactly one Plot; its Expected channel's X values are read
            // point by point.
            PlotChannelTraceXY oChannel = (PlotChannelTraceXY)oPlot.Controls.OfType<Plot>().Single().Channels["Expected"];
            return Enumerable.Range(0, oChannel.Count).Select(ix => oChannel[ix].X).ToArray();
        }

        [Fact]
        public void APointAddedAndTypedInTheGridShowsOnThePlot()
        {
            var oSaved = TabPanelBase.SessionPreferences;
            var oScope = new F6PreferencesScope();
            try
            {
                TabPanelBase.SessionPreferences = oScope.Preferences;
                GenericResponseTest oTest = NewTimeTest();
                // The run being edited: its conditions are the test itself.
                TestRun oRun = new TestRun { TestConditions = new TestConditions { Test = oTest, Relay = oTest.ParentPSPlan.Relay } };
                using (PointsHost oHost = new PointsHost("Test points", new Size(800, 700)))
                {
                    TestPointsGrid oPoints = new TestPointsGrid();
                    TestPointsPlot oPlot = new TestPointsPlot();
                    oPoints.SetBounds(5, 5, 750, 205);
                    oPlot.SetBounds(5, 215, 750, 420);
                    oHost.Leaf.Controls.Add(oPoints);
                    oHost.Leaf.Controls.Add(oPlot);
                    // Conditions are set before the UI starts, so the grid already knows its run
                    // and test when it is first shown.
                    oPoints.SetConditions(oRun, oTest);
                    // As a test editor does: the new point goes after the selected one.
                    oPoints.AddPointRequested += (s, e) =>
                    {
                        // The new point goes in at SelectedTestPoint + 1; with point 1 selected,
                        // it lands at index 2.
                        oTest.ResponseTest.InsertTestPointAt(new TestPoint(true), oPoints.SelectedTestPoint + 1);
                        oTest.ResponseTest.Converters = oTest.Converters;
                        oPoints.Resync();
                    };
                    oHost.StartUI();
                    UiHost.Pump(200);
                    // Resynced after the pump so the grid rebuilds its rows once it is shown on
                    // screen.
                    oPoints.Resync();
                    BoundGrid oGrid = oPoints.Controls.OfType<BoundGrid>().Single();

                    // The add button in point 1's row (4 A) adds one point, giving 3. The typing
                    // below shows the new point at index 2, in row ixFirstPoint + 2.
                    PointsHost.ClickButton(oGrid, ixFirstPoint + 1, ixColAdd);
                    Assert.Equal(3, oTest.ResponseTest.MultipleTestPoints.Count);
                    Assert.True(PointsHost.Type(oGrid, ixFirstPoint + 2, ixColValue, "8"));
                    Assert.Equal(8, oTest.ResponseTest.MultipleTestPoints[2].Value.CurrentValue, 9);
                    // 125 in the grid becomes 0.125, which is 1 / 8 and keeps the pattern of the
                    // first two points.
                    Assert.True(PointsHost.Type(oGrid, ixFirstPoint + 2, ixColExpected, "125"));
                    Assert.Equal(0.125, oTest.ResponseTest.MultipleTestPoints[2].Expected.Value.CurrentValue, 9);

                    // The plot is rebuilt explicitly; its Expected X values are the three
                    // currents: 2, 4 and the typed 8.
                    oPlot.BuildNewPlot(null, oRun, oTest, null);
                    Assert.Equal(new[] { 2, 4, 8.0 }, ExpectedXs(oPlot));
                    UiHost.Pump(200);
                    UiHost.Shot("test-points");
                }
            }
            finally
            {
                // Restoring the earlier preferences in finally keeps the shared static intact even
                // when an assertion fails.
                TabPanelBase.SessionPreferences = oSaved;
                oScope.Dispose();
            }
        }
    }
}
