using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Grid;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The older overview grid of a response test's points: the point whose row the user selects
    /// is the point the grid reports as selected.
    /// </summary>
    public class TestPointsOverviewGridTests
    {
        private const int ixFirstPoint = 3;

        [Fact]
        public void TheRowSelectedIsThePointReported()
        {
            var oSaved = TabPanelBase.SessionPreferences;
            var oScope = new F6PreferencesScope();
            try
            {
                TabPanelBase.SessionPreferences = oScope.Preferences;
                Relay oRelay = Relay.CreateNewRelay();
                ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Relay = oRelay };
                oRelay.IOHelper.InsertTestPlan(oPlan, 0);
                GenericResponseTest oTest = new GenericResponseTest { ProtestMacro = EProtestGRT.TIMEI, TestMode = ETestMode.Multiple };
                for (int ix = 0; ix < 3; ix++)
                    oTest.ResponseTest.InsertTestPointAt(new TestPoint(true), ix);
                oPlan.AddNewTest(oTest);
                TestRun oRun = new TestRun { TestConditions = new TestConditions { Test = oTest, Relay = oRelay } };
                using (PointsHost oHost = new PointsHost("Overview points", new Size(600, 300)))
                {
                    TestPointsOverviewGrid oPoints = new TestPointsOverviewGrid();
                    oPoints.SetBounds(5, 5, 550, 250);
                    oHost.Leaf.Controls.Add(oPoints);
                    oPoints.SetConditions(oRun, oTest);
                    oHost.StartUI();
                    UiHost.Pump(200);
                    oPoints.Resync();
                    BoundGrid oGrid = oPoints.Controls.OfType<BoundGrid>().Single();

                    oGrid.SelectRow(ixFirstPoint + 1);
                    Assert.Equal(1, oPoints.SelectedTestPoint);
                    oPoints.SelectedTestPoint = 2;
                    Assert.Equal(ixFirstPoint + 2, oGrid.SelectedRow);
                    Assert.Equal(2, oPoints.SelectedTestPoint);
                }
            }
            finally
            {
                TabPanelBase.SessionPreferences = oSaved;
                oScope.Dispose();
            }
        }

        /// <summary>
        /// A click on the Value column's header sorts the points by value; a click on the first
        /// point's value (the row below the header) leaves them in their order.
        /// </summary>
        [Fact]
        public void AClickOnTheValueHeaderSortsThePoints()
        {
            var oSaved = TabPanelBase.SessionPreferences;
            var oScope = new F6PreferencesScope();
            try
            {
                TabPanelBase.SessionPreferences = oScope.Preferences;
                Relay oRelay = Relay.CreateNewRelay();
                ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan { Relay = oRelay };
                oRelay.IOHelper.InsertTestPlan(oPlan, 0);
                GenericResponseTest oTest = new GenericResponseTest { ProtestMacro = EProtestGRT.TIMEI, TestMode = ETestMode.Multiple };
                double[] adCurrents = { 3.0, 1.0, 2.0 };
                for (int ix = 0; ix < adCurrents.Length; ix++)
                {
                    TestPoint oPoint = new TestPoint(true);
                    oPoint.Value.CurrentValue = adCurrents[ix];
                    oTest.ResponseTest.InsertTestPointAt(oPoint, ix);
                }
                oPlan.AddNewTest(oTest);
                TestRun oRun = new TestRun { TestConditions = new TestConditions { Test = oTest, Relay = oRelay } };
                using (PointsHost oHost = new PointsHost("Overview points", new Size(600, 300)))
                {
                    TestPointsOverviewGrid oPoints = new TestPointsOverviewGrid();
                    oPoints.SetBounds(5, 5, 550, 250);
                    oHost.Leaf.Controls.Add(oPoints);
                    oPoints.SetConditions(oRun, oTest);
                    oHost.StartUI();
                    UiHost.Pump(200);
                    oPoints.Resync();
                    BoundGrid oGrid = oPoints.Controls.OfType<BoundGrid>().Single();

                    Click(oGrid, ixFirstPoint, 2);
                    Assert.Equal(adCurrents, oTest.ResponseTest.MultipleTestPoints.Select(o => o.Value.CurrentValue));
                    Click(oGrid, ixFirstPoint - 1, 2);
                    Assert.Equal(new[] { 1.0, 2.0, 3.0 }, oTest.ResponseTest.MultipleTestPoints.Select(o => o.Value.CurrentValue));
                }
            }
            finally
            {
                TabPanelBase.SessionPreferences = oSaved;
                oScope.Dispose();
            }
        }

        private static void Click(BoundGrid oGrid, int ixRow, int ixCol)
        {
            Rectangle r = oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
            typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oGrid,
                new object[] { new MouseEventArgs(MouseButtons.Left, 1, r.Left + r.Width / 2, r.Top + r.Height / 2, 0) });
        }
    }
}
