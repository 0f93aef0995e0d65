/*
 * Opens the paste dialog for a two-state simulation and checks where pasted states would go.
 * InsertAt starts at the state count. A pick in the state list switches the dialog to
 * insert-before, and the replace-all check box disables every position control.
 */
using System;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// Where pasted states go in a state simulation: after the last state by default, before a state picked
    /// from the list; with all states replaced no place among them is offered.
    /// </summary>
    public class PasteClipboardStatesDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test and calls Dispose after it, so this scope lasts
        /// exactly one test.
        /// </summary>
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();

        public void Dispose()
        {
            m_oScope.Dispose();
        }

        [Fact]
        public void PastedStatesGoAfterTheLastOrBeforeAPickedState()
        {
            var oTest = new TwStateSimulationTest();
            oTest.InsertStateAt(0, new TwStateSimulationState { Label = "Prefault" });
            oTest.InsertStateAt(1, new TwStateSimulationState { Label = "Fault" });
            using (var oDialog = new PasteClipboardStatesDialog(oTest))
            {
                oDialog.Show();
                UiHost.Pump(200);
                Assert.False(oDialog.IsReplaceAll);
                // With two states (indices 0 and 1) and nothing picked, InsertAt is 2, one past
                // the last index, which means after the last state.
                Assert.Equal(2, oDialog.InsertAt);

                ComboBox oStates = F6PanelHost.Field<ComboBox>(oDialog, "cmbState");
                // Picking index 1 ("Fault") is expected to check insert-before by itself. InsertAt
                // then becomes 1, so the paste lands between "Prefault" and "Fault".
                oStates.SelectedIndex = 1;
                Assert.True(F6PanelHost.Field<RadioButton>(oDialog, "rbInsertBefore").Checked);
                Assert.Equal(1, oDialog.InsertAt);
                UiHost.Shot("paste-clipboard-states");

                // Once replace-all is checked, no position among the existing states applies, so
                // both radio buttons and the state list must be disabled.
                F6PanelHost.Field<CheckBox>(oDialog, "chkRemoveAll").Checked = true;
                Assert.True(oDialog.IsReplaceAll);
                Assert.False(F6PanelHost.Field<RadioButton>(oDialog, "rbInsertBefore").Enabled);
                Assert.False(F6PanelHost.Field<RadioButton>(oDialog, "rbLast").Enabled);
                Assert.False(oStates.Enabled);
            }
        }
    }
}
