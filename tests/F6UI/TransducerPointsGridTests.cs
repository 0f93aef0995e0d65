using System.Drawing;
using System.Linq;
using System.Windows.Forms;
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
    /// A transducer test's points in its grid: one added with the row's add button, many with the
    /// add-many dialog, a point's input edited in the grid.
    /// </summary>
    public class TransducerPointsGridTests
    {
        private const int ixHeaderAdd = 2;     // HD2: the header row with the add-many button
        private const int ixFirstPoint = 4;
        private const int ixColAdd = 2;
        private const int ixColInput = 4;

        /// <summary>A transducer test of the function in a plan of a new relay.</summary>
        private static TransducerTestBase NewTest(ETransducerFunction eFunction)
        {
            Relay oRelay = Relay.CreateNewRelay();
            ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
            oPlan.Relay = oRelay;
            oRelay.IOHelper.InsertTestPlan(oPlan, 0);
            TransducerTestBase oTest = TransducerTestBase.CreateTest(oRelay, eFunction);
            oPlan.AddNewTest(oTest);
            return oTest;
        }

        private static BoundGrid PointsGrid(TransducerPointsGrid oGrid)
        {
            return oGrid.Controls.OfType<BoundGrid>().Single(g => g.Name == "gridPoints");
        }

        [Fact]
        public void PointsAreAddedOneAndManyAndEditedInTheGrid()
        {
            var oSaved = TabPanelBase.SessionPreferences;
            var oScope = new F6PreferencesScope();
            try
            {
                TabPanelBase.SessionPreferences = oScope.Preferences;
                TransducerTestBase oTest = NewTest(ETransducerFunction.Current);
                using (PointsHost oHost = new PointsHost("Transducer points", new Size(1100, 500)))
                {
                    TransducerPointsGrid oPoints = new TransducerPointsGrid { AddDropVisible = true };
                    oHost.Leaf.Controls.Add(oPoints);
                    oPoints.Dock = DockStyle.Fill;
                    oPoints.SetConditions(null, oTest);
                    oHost.StartUI();
                    UiHost.Pump(200);
                    oPoints.Resync();
                    BoundGrid oGrid = PointsGrid(oPoints);
                    int icBefore = oTest.TestPoints.Count;

                    // The header's add button puts a point first; a point row's add button one after it.
                    PointsHost.ClickButton(oGrid, ixFirstPoint - 1, ixColAdd);
                    oPoints.Resync();
                    UiHost.Shot("transducer-one");
                    PointsHost.ClickButton(oGrid, ixFirstPoint, ixColAdd);
                    Assert.Equal(icBefore + 2, oTest.TestPoints.Count);

                    // Many at once: 0 to 10 in 6 points, replacing the others.
                    PointsHost.WithDialog<AddMultiPointDialog>(() => PointsHost.ClickButton(oGrid, ixHeaderAdd, ixColAdd), oDialog =>
                    {
                        SetField(oDialog, "txtMin", 0.0);
                        SetField(oDialog, "txtMax", 10.0);
                        oDialog.Controls.Find("chkReplace", true).OfType<CheckBox>().Single().Checked = true;
                        oDialog.DialogResult = DialogResult.OK;
                    });
                    Assert.Equal(new[] { 0, 2, 4, 6, 8, 10.0 }, oTest.TestPoints.Select(p => p.Value.CurrentValue).ToArray());

                    oPoints.Resync();
                    UiHost.Pump(200);
                    Assert.Equal(ixFirstPoint + 6 + 1, oGrid.RowCount);
                    UiHost.Shot("transducer-points");

                    Assert.True(PointsHost.Type(oGrid, ixFirstPoint + 1, ixColInput, "3"));
                    Assert.Equal(3, oTest.TestPoints[1].Value.CurrentValue, 9);
                }
            }
            finally
            {
                TabPanelBase.SessionPreferences = oSaved;
                oScope.Dispose();
            }
        }

        /// <summary>A power factor point takes an input from -1 to 1; a value outside, or no value, is refused.</summary>
        [Fact]
        public void APowerFactorInputOutsideItsRangeOrEmptyIsRefused()
        {
            var oSaved = TabPanelBase.SessionPreferences;
            var oScope = new F6PreferencesScope();
            try
            {
                TabPanelBase.SessionPreferences = oScope.Preferences;
                TransducerTestBase oTest = NewTest(ETransducerFunction.PowerFactor);
                using (PointsHost oHost = new PointsHost("Power factor points", new Size(1100, 500)))
                {
                    TransducerPointsGrid oPoints = new TransducerPointsGrid { AddDropVisible = true };
                    oHost.Leaf.Controls.Add(oPoints);
                    oPoints.Dock = DockStyle.Fill;
                    oPoints.SetConditions(null, oTest);
                    oHost.StartUI();
                    UiHost.Pump(200);
                    oPoints.Resync();
                    BoundGrid oGrid = PointsGrid(oPoints);
                    PointsHost.ClickButton(oGrid, ixFirstPoint - 1, ixColAdd);
                    oPoints.Resync();
                    double dBefore = oTest.TestPoints[0].Value.CurrentValue;

                    bool bTaken;
                    string sMessage = PointsHost.DismissMessage(() => PointsHost.Type(oGrid, ixFirstPoint, ixColInput, "1.5"), out bTaken);
                    Assert.False(bTaken);
                    Assert.NotNull(sMessage);
                    oGrid.CurrentCell.Deactivate(true);
                    Assert.Equal(dBefore, oTest.TestPoints[0].Value.CurrentValue);

                    // An emptied cell leaves the point's input as it was.
                    PointsHost.DismissMessage(() => PointsHost.Type(oGrid, ixFirstPoint, ixColInput, ""), out bTaken);
                    oGrid.CurrentCell.Deactivate(true);
                    Assert.Equal(dBefore, oTest.TestPoints[0].Value.CurrentValue);

                    Assert.True(PointsHost.Type(oGrid, ixFirstPoint, ixColInput, "0.5"));
                    Assert.Equal(0.5, oTest.TestPoints[0].Value.CurrentValue, 9);
                }
            }
            finally
            {
                TabPanelBase.SessionPreferences = oSaved;
                oScope.Dispose();
            }
        }

        [Fact]
        public void LogPickedFromTheInputAxisMenuPutsThePlotsInputAxisOnALogScale()
        {
            var oSaved = TabPanelBase.SessionPreferences;
            var oScope = new F6PreferencesScope();
            try
            {
                TabPanelBase.SessionPreferences = oScope.Preferences;
                TransducerTestBase oTest = NewTest(ETransducerFunction.Current);
                using (PointsHost oHost = new PointsHost("Transducer plot", new Size(800, 500)))
                {
                    TransducerPointsPlot oPlot = new TransducerPointsPlot { Dock = DockStyle.Fill };
                    oHost.Leaf.Controls.Add(oPlot);
                    oHost.StartUI();
                    UiHost.Pump(200);
                    oPlot.BuildNewPlot(null, null, oTest, oTest.MeteringInfo, ETransducerPlot.OutputVsInput);

                    // a right click on the input axis, then its menu's first entry (Log)
                    Control oChart = oPlot.Controls.OfType<Iocomp.Instrumentation.Plotting.Plot>().Single();
                    Rectangle oBounds = (Rectangle)typeof(Iocomp.Classes.PlotAxis).GetField("m_oBounds", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(oPlot.XAxis);
                    typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(oChart, new object[] { new MouseEventArgs(MouseButtons.Right, 1, oBounds.X + oBounds.Width / 2, oBounds.Y + oBounds.Height / 2, 0) });
                    Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu oMenu = F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu>(oPlot, "m_oAxisPopupMenu");
                    oMenu.ParentBarItem.Items[0].PerformClick();
                    oMenu.ShownMenu.Close();

                    Assert.Equal(Iocomp.Types.ScaleType.Log10, oPlot.XAxis.ScaleType);
                }
            }
            finally
            {
                TabPanelBase.SessionPreferences = oSaved;
                oScope.Dispose();
            }
        }

        private static void SetField(Form oDialog, string sName, double dValue)
        {
            var oBox = (Syncfusion.Windows.Forms.Tools.DoubleTextBox)oDialog.Controls.Find(sName, true).Single();
            oBox.DoubleValue = dValue;
        }
    }
}
