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
    /// Points of a time overcurrent test added many at once from its points grid's multipoint
    /// button (the dialog's range from start to stop in a count of points); a negative tolerance
    /// typed for one of them is refused.
    /// </summary>
    public class ResponseMultiPointsTests
    {
        private const int ixFirstPoint = 4;
        private const int ixColMinus = 11;

        [Fact]
        public void ARangeOfPointsIsAddedAndANegativeToleranceRefused()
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
    }
}
