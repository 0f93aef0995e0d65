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
    /// Points added one at a time from the points grid of a time overcurrent test on its Points
    /// tab are numbered 1, 2, 3 down the grid.
    /// </summary>
    public class ResponsePointsNumberingTests
    {
        private const int ixHeaderAdd = 3;      // the header row with the add button
        private const int ixFirstPoint = 4;
        private const int ixColAdd = 2;
        private const int ixColNumber = 3;

        [Fact]
        public void PointsAddedFromTheGridAreNumberedInOrder()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                oMainForm.Show();
                UiHost.Pump(200);
                oMainForm.PSDispatcher.InsertTests(EProtestGRT.TOCPLT, -1);
                GenericResponseTest oTest = (GenericResponseTest)oMainForm.PSDispatcher.Test;
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                UiHost.Pump(200);
                ResponseTestPointsPanel oPanel = (ResponseTestPointsPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.TestPoints, true);
                UiHost.Pump(300);
                BoundGrid oGrid = F6PanelHost.Field<GRTPointsGrid>(oPanel, "ctrlTestPoints").Controls.OfType<BoundGrid>().First();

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
    }
}
