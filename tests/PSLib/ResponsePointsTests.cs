using System.Drawing;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.PSLib.UI;
using Obsaro.Tests.F6UI;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The points grid of a time overcurrent test on its Points tab: points added one at a time are
    /// numbered down the grid (the plot beside it built on the first visit), the grid scrolls to the
    /// last of many, and a range is added at once from the multipoint button, with a negative
    /// tolerance refused. A run's operated time point shows its Diff in Results history.
    /// </summary>
    public class ResponsePointsTests
    {
        private const int ixHeaderAdd = 3;      // the header row with the add button
        private const int ixFirstPoint = 4;
        private const int ixColAdd = 2;
        private const int ixColNumber = 3;
        private const int ixColDiff = 9;
        private const int ixColMinus = 11;

        /// <summary> A new time overcurrent test's points grid, as its Points tab shows it. </summary>
        private static BoundGrid PointsGrid(PSMainForm oMainForm, out GenericResponseTest oTest)
        {
            oMainForm.Show();
            UiHost.Pump(200);
            oMainForm.PSDispatcher.InsertTests(EProtestGRT.TOCPLT, -1);
            oTest = (GenericResponseTest)oMainForm.PSDispatcher.Test;
            oMainForm.PSDispatcher.NotifyModelChanged(true);
            oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
            UiHost.Pump(200);
            ResponseTestPointsPanel oPanel = (ResponseTestPointsPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.TestPoints, true);
            UiHost.Pump(300);
            return F6PanelHost.Field<GRTPointsGrid>(oPanel, "ctrlTestPoints").Controls.OfType<BoundGrid>().First();
        }

        [Fact]
        public void PointsAddedFromTheGridAreNumberedInOrder()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                GenericResponseTest oTest;
                BoundGrid oGrid = PointsGrid(oMainForm, out oTest);
                // the plot beside the grid is built for the test on the tab's first visit
                GRTPointsPlot oPlot = F6PanelHost.Field<GRTPointsPlot>(oGrid.Parent.Parent, "plot1");
                Assert.True(oPlot.Visible);
                Assert.Equal("Current", oPlot.XAxis.Title.Text);

                for (int i = 0; i < 3; i++)
                {
                    PointsHost.ClickButton(oGrid, ixHeaderAdd, ixColAdd);
                    UiHost.Pump(100);
                }
                Assert.Equal(3, oTest.ResponseTest.MultipleTestPoints.Count);
                Assert.Equal(new[] { "1", "2", "3" }, Enumerable.Range(ixFirstPoint, 3).Select(ix => oGrid[ix, ixColNumber].Text).ToArray());
                UiHost.Shot("suite-response-points");
            }
        }

        [Fact]
        public void TheLastOfManyPointsCanBeScrolledTo()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                GenericResponseTest oTest;
                BoundGrid oGrid = PointsGrid(oMainForm, out oTest);

                for (int i = 0; i < 15; i++)
                {
                    PointsHost.ClickButton(oGrid, ixHeaderAdd, ixColAdd);
                    UiHost.Pump(50);
                }
                UiHost.Pump(200);
                int ixLast = ixFirstPoint + 15 - 1;
                Assert.Equal(15, oTest.ResponseTest.MultipleTestPoints.Count);

                // The grid's seen area: its client area within the control holding it.
                Rectangle rSeen = Rectangle.Intersect(oGrid.ClientRectangle, oGrid.RectangleToClient(oGrid.Parent.RectangleToScreen(oGrid.Parent.ClientRectangle)));
                Assert.True(oGrid.VScroll, "no vertical scroll bar");
                oGrid.ScrollCellInView(ixLast, ixColAdd);
                UiHost.Pump(100);
                Rectangle rLast = oGrid.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(ixLast, ixColAdd));
                Assert.True(rSeen.Contains(rLast), "last row " + rLast + " outside the seen area " + rSeen);
                UiHost.Shot("suite-response-points-scrolled");
            }
        }

        [Fact]
        public void ARangeOfPointsIsAddedAndANegativeToleranceRefused()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                GenericResponseTest oTest;
                BoundGrid oGrid = PointsGrid(oMainForm, out oTest);

                PointsHost.WithDialog<AddMultiPointDialog>(() => PointsHost.ClickButton(oGrid, 2, 2),
                    oDialog => F6PanelHost.Field<System.Windows.Forms.Button>(oDialog, "btnOK").PerformClick());
                UiHost.Pump(200);
                // the dialog's range as it opens: 2 to 10 in 5 points
                Assert.Equal(new[] { 2.0, 4, 6, 8, 10 }, oTest.ResponseTest.MultipleTestPoints.Cast<TestPoint>().Select(p => p.Value.CurrentValue).ToArray());

                bool bTaken;
                string sMessage = PointsHost.DismissMessage(() => PointsHost.Type(oGrid, ixFirstPoint, ixColMinus, "-5"), out bTaken);
                Assert.NotNull(sMessage);
                Assert.False(bTaken);
                Assert.Equal(0, ((TestPoint)oTest.ResponseTest.MultipleTestPoints[0]).Expected.Tolerance.Minus.CurrentValue);
                UiHost.Shot("suite-response-multipoints");
            }
        }

        [Fact]
        public void AnOperatedTimePointsDiffInResultsHistoryIsItsMeasuredLessExpectedTime()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                GenericResponseTest oTest;
                BoundGrid oGrid = PointsGrid(oMainForm, out oTest);
                PointsHost.ClickButton(oGrid, ixHeaderAdd, ixColAdd);
                UiHost.Pump(100);
                // a point expected to trip in 1 s, within an absolute tolerance, and a run in which it tripped at 1.05 s
                // (the test set stand-in trips nothing)
                oTest.ToleranceType = ETolerance.Absolute;
                ExpectedValue oExpected = ((TestPoint)oTest.ResponseTest.MultipleTestPoints[0]).Expected;
                oExpected.Operation = EResultExpected.Value;
                oExpected.Value.CurrentValue = 1.0;
                ResultInfoTestPointValue oResult = new ResultInfoTestPointValue();
                oResult.Set(EResultOperation.Operation, 1.05, oExpected, 0, 0, false);
                TestRun oRun = new TestRun { TimeStamp_utc = System.DateTime.UtcNow };
                oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = oResult });
                oTest.AddTestRunToHistory(oRun);

                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                object oPanel = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, EResultsTabs.Tabulation, true);
                UiHost.Pump(300);
                BoundGrid oHistory = F6PanelHost.Field<GRTPointsGrid>(oPanel, "ctrlTestPoints").Controls.OfType<BoundGrid>().First();
                // its Diff: 1.05 s less 1 s (before: 0.83 ms, the 0.05 s taken as cycles at 60 Hz)
                Assert.Equal("50.0 ms", oHistory[ixFirstPoint, ixColDiff].FormattedText);
            }
        }

        [Fact]
        public void ARunWithAPointSinceRemovedFromTheTestShowsAllItsPointsInResultsHistory()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                GenericResponseTest oTest;
                BoundGrid oGrid = PointsGrid(oMainForm, out oTest);
                PointsHost.ClickButton(oGrid, ixHeaderAdd, ixColAdd);
                PointsHost.ClickButton(oGrid, ixHeaderAdd, ixColAdd);
                UiHost.Pump(100);
                // a run of both points, each tripped at 1.05 s
                TestRun oRun = new TestRun { TimeStamp_utc = System.DateTime.UtcNow };
                foreach (TestPoint oPoint in oTest.ResponseTest.MultipleTestPoints)
                {
                    ResultInfoTestPointValue oResult = new ResultInfoTestPointValue { Value = oPoint.Value.CurrentValue };
                    oResult.Set(EResultOperation.Operation, 1.05, oPoint.Expected, 0, 0, false);
                    oRun.TestPointResults.Add(new TestPointResult { PrimaryResult = oResult });
                }
                oTest.AddTestRunToHistory(oRun);
                // the second point is then removed from the test
                oTest.ResponseTest.RemoveTestPointAt(1);
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                UiHost.Pump(100);
                Assert.Equal(1, oTest.ResponseTest.MultipleTestPoints.Count);

                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Results);
                object oPanel = oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Results, EResultsTabs.Tabulation, true);
                UiHost.Pump(300);
                BoundGrid oHistory = F6PanelHost.Field<GRTPointsGrid>(oPanel, "ctrlTestPoints").Controls.OfType<BoundGrid>().First();
                Assert.Equal(new[] { "1", "2" }, Enumerable.Range(ixFirstPoint, 2).Select(ix => oHistory[ix, ixColNumber].Text).ToArray());
            }
        }
    }
}
