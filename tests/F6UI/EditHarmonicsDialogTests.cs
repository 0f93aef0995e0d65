/*
 * Drives the harmonics editor dialog for one generated signal in a playback test that has one
 * state. The test itself is the dialog's change listener and counts NotifyModelChanged calls.
 * Harmonics are added by calling the dialog's CellChanged as its add buttons would. Values are
 * entered through the local Type helper, which leaves the cell in edit so that each step decides
 * how the edit ends. An accepted percent must reach the model and raise notifications. A harmonic
 * number over the limit must fail EndEdit with an error message and leave the model unchanged.
 */
using System;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The harmonics editor of a generated signal in one state: harmonics added from the add button and their
    /// percent typed; a harmonic number above the highest allowed refused.
    /// </summary>
    public class EditHarmonicsDialogTests : IHarmonicsEditorChangeListener, IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();
        /// <summary>
        /// Counts NotifyModelChanged calls, checked after the adds and the percent edit.
        /// </summary>
        private int m_icChanges;

        public void Dispose()
        {
            m_oScope.Dispose();
        }

        public void NotifyModelChanged()
        {
            m_icChanges++;
        }

        public void SignalSelectionChanged(int ixNewChannel, int ixState)
        {
        }

        public void StateSelectionChanged(int ixNewState)
        {
        }

        public void ClosePopup()
        {
        }

        /// <summary>
        /// Moves to the cell, begins an edit and replaces the editor's whole text one character at
        /// a time. The first character replaces the selection and the rest follow it. The edit is
        /// not ended here, so the caller commits or cancels.
        /// </summary>
        private static TextBox Type(BoundGrid oGrid, int ixRow, int ixCol, string sText)
        {
            Assert.True(oGrid.CurrentCell.MoveTo(ixRow, ixCol));
            oGrid.CurrentCell.BeginEdit();
            TextBox oEditor = (TextBox)oGrid.CurrentCell.Renderer.Control;
            oEditor.SelectAll();
            foreach (char c in sText)
                oEditor.SelectedText = c.ToString();
            return oEditor;
        }

        [Fact]
        public void HarmonicsAreAddedAndTheirPercentEditedUpToTheHighestHarmonic()
        {
            var oTest = new TransientPlaybackTest();
            oTest.InsertStateAt(0, new PlaybackState { StartSample = 1, EndSample = 100, Label = "State 1" });
            GeneratedSignal oSignal = oTest.SignalGenerator.InsertNewGeneratedSignal(0);
            using (var oDialog = new EditHarmonicsDialog(this))
            {
                // The 50 passed here is the highest harmonic the dialog allows, which the edit
                // with 60 below relies on.
                oDialog.SetupPanel(oTest, 0, 0, 50, true);
                oDialog.Show();
                UiHost.Pump(200);
                BoundGrid oGrid = F6PanelHost.Field<BoundGrid>(oDialog, "grid1");
                var cHarmonics = oSignal.HarmonicComponents[0].Harmonics;
                int icBefore = cHarmonics.Count;

                // the add button of the header row, then the one of the row it added
                oDialog.CellChanged(oGrid, 1, 1, null, "addharmonic", -1, null, null);
                oDialog.CellChanged(oGrid, 2, 1, null, "addharmonic", -1, null, null);
                // Each add call inserts one harmonic, and the one added from the second row is
                // numbered above the first.
                Assert.Equal(icBefore + 2, cHarmonics.Count);
                HarmonicInfo oSecond = cHarmonics[1];
                Assert.True(oSecond.Harmonic.CurrentValue > cHarmonics[0].Harmonic.CurrentValue);

                Type(oGrid, 3, 5, "20");
                // Deactivate(false) ends the edit and keeps the typed 20, so the percent reaches
                // the model.
                Assert.True(oGrid.CurrentCell.Deactivate(false));
                Assert.Equal(20, oSecond.Percent.CurrentValue);
                // At least three notifications are expected: two adds and the percent edit.
                Assert.True(m_icChanges >= 3);
                UiHost.Shot("edit-harmonics");

                // harmonic 60 is above the 50th allowed: refused, with the cell's message
                double dfHarmonic = oSecond.Harmonic.CurrentValue;
                Type(oGrid, 3, 3, "60");
                // EndEdit returns false for 60, and the cell then carries a non-empty error
                // message.
                Assert.False(oGrid.CurrentCell.EndEdit());
                Assert.False(string.IsNullOrEmpty(oGrid.CurrentCell.ErrorMessage));
                // Deactivate(true) drops the refused text, after which the harmonic still holds
                // its old number.
                oGrid.CurrentCell.Deactivate(true);
                Assert.Equal(dfHarmonic, oSecond.Harmonic.CurrentValue);
            }
        }
    }
}
