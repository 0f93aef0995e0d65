/*
 * Tests the wired-inputs panel of a state-simulation test, hosted in a live form. It adds inputs
 * through the first item of the Add menu, renames the last one by typing into its grid cell, and
 * checks that the move menu opens only once there are two inputs. Each step pumps the message loop
 * so the panel and grid catch up with the model before the assertions read it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The wired-inputs tab of a test: inputs added from its Add menu and labelled in the grid; with one input
    /// the move menu is refused, since there is nothing to reorder.
    /// </summary>
    public class WiredInputsPanelTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance per test and disposes it afterwards, so this preferences scope
        /// lasts exactly as long as one test.
        /// </summary>
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();

        public void Dispose()
        {
            m_oScope.Dispose();
        }

        [Fact]
        public void InputsAreAddedLabelledAndOnlyMovedWhenThereAreTwo()
        {
            var oTest = new TwStateSimulationTest();
            oTest.InsertStateAt(0, new TwStateSimulationState());
            // The test gets one state before initialization so the panel has a state to show.
            oTest.InitializeNewTest(null, null);
            var oPanel = new WiredInputsPanel(false, null, null, null, null, null);
            using (var oForm = new F6PanelHost(oTest, oPanel))
            {
                oForm.StartUI();
                UiHost.Pump(300);
                // The grid and both menus are private fields of the panel, so they are read by
                // name.
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oPanel, "grid1");
                PopupMenu oAdd = F6PanelHost.Field<PopupMenu>(oPanel, "m_oMenuAddInput");
                PopupMenu oMove = F6PanelHost.Field<PopupMenu>(oPanel, "m_oMenuMoveItem");
                int icInputs = oTest.WiredInputs.Count;

                oAdd.ParentBarItem.Items[0].PerformClick();
                UiHost.Pump(200);
                Assert.Equal(icInputs + 1, oTest.WiredInputs.Count);
                // The refusal can only be checked when the test started empty: after one click
                // there is then a single input, on grid row 6, and the move menu must not open for
                // it.
                if (icInputs == 0)
                {
                    Assert.True(oGrid.CurrentCell.MoveTo(6, 4));
                    oMove.Show(oGrid, new Point(10, 10));
                    Assert.False(oMove.IsShowing);
                }

                oAdd.ParentBarItem.Items[0].PerformClick();
                UiHost.Pump(200);
                // The first input sits on row 6, so the last of n inputs is on row 5 + n. With two
                // inputs that is row 7, which must also equal RowCount, the grid's last row.
                int ixRow = 6 + oTest.WiredInputs.Count - 1;
                Assert.Equal(ixRow, oGrid.RowCount);
                Assert.True(oGrid.CurrentCell.MoveTo(ixRow, 4));
                // The label is typed into the cell's TextBox editor, as a user would.
                // Deactivate(false) keeps the edit instead of discarding it, and that writes the
                // label back to the model.
                oGrid.CurrentCell.BeginEdit();
                TextBox oEditor = (TextBox)oGrid.CurrentCell.Renderer.Control;
                oEditor.SelectAll();
                oEditor.SelectedText = "Trip";
                Assert.True(oGrid.CurrentCell.Deactivate(false));
                Assert.Equal("Trip", oTest.WiredInputs[oTest.WiredInputs.Count - 1].Label);

                Assert.True(oGrid.CurrentCell.MoveTo(ixRow, 4));
                oMove.Show(oGrid, new Point(10, 10));
                Assert.True(oMove.IsShowing);
                UiHost.Shot("wired-inputs");
                // The shown menu is closed before the form is disposed.
                oMove.ShownMenu.Close();
            }
        }
    }
}
