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
    /// A transducer test added from the add-test menu of a relay with the transducer capability: a
    /// point added from its points grid on the Points tab, its input typed in the grid.
    /// </summary>
    public class TransducerPointsTests
    {
        private const int ixHeaderAdd = 3;      // HD3: the header row with the add button
        private const int ixFirstPoint = 4;
        private const int ixColAdd = 2;
        private const int ixColInput = 4;

        [Fact]
        public void APointIsAddedAndItsInputTypedInThePointsGrid()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional))
            {
                oMainForm.Show();
                UiHost.Pump(200);
                oMainForm.PSDispatcher.Relay.HasTransducerCapability = true;
                oMainForm.PSDispatcher.InsertTests(ETransducerFunction.Current, -1);
                TransducerTestBase oTest = Assert.IsAssignableFrom<TransducerTestBase>(oMainForm.PSDispatcher.Test);
                oMainForm.PSDispatcher.NotifyModelChanged(true);
                oMainForm.SelectOuterTabPageBySelector(EPSMainTabs.Details);
                UiHost.Pump(200);
                TransducerTestPointsPanel oPanel = (TransducerTestPointsPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Details, ECommonInnerTabs.TestPoints, true);
                UiHost.Pump(300);
                BoundGrid oGrid = F6PanelHost.Field<TransducerPointsGrid>(oPanel, "ctrlTestPoints").Controls.OfType<BoundGrid>().Single(g => g.Name == "gridPoints");

                PointsHost.ClickButton(oGrid, ixHeaderAdd, ixColAdd);
                UiHost.Pump(200);
                Assert.Single(oTest.TestPoints);
                Assert.True(PointsHost.Type(oGrid, ixFirstPoint, ixColInput, "3"));
                UiHost.Pump(200);
                Assert.Equal(3, oTest.TestPoints[0].Value.CurrentValue, 9);
                Assert.Equal("1", oGrid[ixFirstPoint, 3].Text);
                UiHost.Shot("suite-transducer-points");
            }
        }
    }
}
