using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The fill dialog of a COMTRADE analog signal: the amplitude, frequency and phase a region is filled with;
    /// a DC fill takes no frequency or phase, so their cells are emptied and refuse edits.
    /// </summary>
    public class FillAnalogRegionDialogTests : IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();

        public void Dispose()
        {
            m_oScope.Dispose();
        }

        private static void Type(BoundGrid oGrid, int ixRow, string sText, bool bLeaveCell = true)
        {
            Assert.True(oGrid.CurrentCell.MoveTo(ixRow, 2));
            oGrid.CurrentCell.BeginEdit();
            TextBox oEditor = (TextBox)oGrid.CurrentCell.Renderer.Control;
            oEditor.SelectAll();
            foreach (char c in sText)
                oEditor.SelectedText = c.ToString();
            if (bLeaveCell)
                Assert.True(oGrid.CurrentCell.Deactivate(false));
        }

        [Fact]
        public void ARegionIsFilledWithASineOrWithDcWithoutFrequencyAndPhase()
        {
            var oTest = new TwStateSimulationTest();
            var oChannel = new AnalogChannel();
            using (var oDialog = new FillAnalogRegionDialog(oTest, oChannel, new Point(10, 10), m_oScope.Preferences))
            {
                oDialog.Show();
                UiHost.Pump(200);
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oDialog, "grid1");
                Assert.Equal(oTest.RelayNominalFrequency, oDialog.Frequency);

                Type(oGrid, 2, "12.5");
                Type(oGrid, 5, "30");
                Assert.Equal(12.5, oDialog.Amplitude);
                Assert.Equal(30, oDialog.Phase);

                // OK clicked while the amplitude is still in edit: the focus leaving the grid keeps it
                Type(oGrid, 2, "7", false);
                Assert.True(oDialog.ValidateChildren());
                Assert.Equal(7, oDialog.Amplitude);
                UiHost.Shot("fill-analog-region");

                // the DC box ticked with a click
                Rectangle rBox = oGrid.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2));
                var oAt = new MouseEventArgs(MouseButtons.Left, 1, rBox.Left + rBox.Width / 2, rBox.Top + rBox.Height / 2, 0);
                typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(oGrid, new object[] { oAt });
                Assert.True(oGrid.CurrentCell.Deactivate(false));
                Assert.True(oDialog.IsDC);
                Assert.False(oGrid[4, 2].Enabled);
                Assert.False(oGrid[5, 2].Enabled);
            }
        }
    }
}
