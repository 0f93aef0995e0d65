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
    /// More points than fit in the points grid of a time overcurrent test: the grid scrolls, and
    /// the last point's row can be brought into the part of the grid the user sees.
    /// </summary>
    public class ResponsePointsScrollTests
    {
        private const int ixHeaderAdd = 3;      // the header row with the add button
        private const int ixFirstPoint = 4;
        private const int ixColAdd = 2;

        [Fact]
        public void TheLastOfManyPointsCanBeScrolledTo()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                oMainForm.Show();
                UiHost.Pump(200);
                oMainForm.PSDispatcher.InsertTests(EProtestGRT.TOCPLT, -1);
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                UiHost.Pump(200);
                ResponseTestPointsPanel oPanel = (ResponseTestPointsPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.TestPoints, true);
                UiHost.Pump(300);
                BoundGrid oGrid = F6PanelHost.Field<GRTPointsGrid>(oPanel, "ctrlTestPoints").Controls.OfType<BoundGrid>().First();

                for (int i = 0; i < 15; i++)
                {
                    PointsHost.ClickButton(oGrid, ixHeaderAdd, ixColAdd);
                    UiHost.Pump(50);
                }
                UiHost.Pump(200);
                int ixLast = ixFirstPoint + 15 - 1;
                Assert.Equal(15, ((GenericResponseTest)oMainForm.PSDispatcher.Test).ResponseTest.MultipleTestPoints.Count);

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
    }
}
