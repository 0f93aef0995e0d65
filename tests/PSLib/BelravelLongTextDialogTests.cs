/*
 * Tests the BELRAVEL long-text dialog and its problem-code lookup. Picking an activity, an object,
 * a damage and a task code in the dialog's combo boxes fills in the problem code and statement,
 * and the code stays null until all four are chosen. The lookup helper is also called directly
 * with five codes; it reports whether the set is known and gives an empty code when it is not.
 */
using System.Linq;
using System.Windows.Forms;
using Obsaro.PSLib.UI.BELRAVEL;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    public class BelravelLongTextDialogTests
    {
        /// <summary>Picks the item of the named combo box whose code is sCode, as a user would.</summary>
        private static void Pick(Form oDialog, string sComboName, string sCode)
        {
            // Single fails the test if the name matches no control or more than one.
            ComboBox cmb = (ComboBox)oDialog.Controls.Find(sComboName, true).Single();
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                // Items are matched by their code value, not by the text shown.
                if (((LongTextDialog.ChoiceBoxItem)cmb.Items[i]).CodeValue == sCode)
                {
                    cmb.SelectedIndex = i;
                    return;
                }
            }
            // A code that is not offered fails the test, naming the combo box and the code.
            Assert.True(false, sComboName + " offers no code " + sCode);
        }

        [Fact]
        public void ChoosingTheCodesShowsTheirProblemStatement()
        {
            using (LongTextDialog oDialog = new LongTextDialog(true, true, string.Empty))
            {
                // The dialog is shown and its pending messages are processed before any combo box
                // is changed.
                oDialog.Show();
                Application.DoEvents();
                Pick(oDialog, "cmbActivity", "3032");
                Pick(oDialog, "cmbObject", "1031");
                Pick(oDialog, "cmbDamage", "0002");
                // Three of the four codes are chosen, so there is no problem code yet.
                Assert.Null(oDialog.Problemcode);
                Pick(oDialog, "cmbTask", "0044");

                Assert.Equal("0B3E", oDialog.Problemcode);
                Assert.Equal("REPR ABNORMAL AUX EQUIP EM RELAY", oDialog.ProblemStatement);
                oDialog.Close();
            }
        }

        [Theory]
        [InlineData("0300", "1031", "0002", "0042", "3032", "0B3F")]
        [InlineData("0300", "1031", "0002", "0043", "3032", "")]
        [InlineData("0300", "1031", "0002", null, "3032", "")]
        public void ProblemCodeIsFoundOnlyForAKnownSetOfCodes(string sElevation, string sObject, string sDamage, string sTask, string sPatrol, string sExpected)
        {
            string sCode, sStatement;
            bool bFound = GetProblemCodeAndStatementHelper.GetProblemCodeAndStatement(sElevation, sObject, sDamage, sTask, sPatrol, out sCode, out sStatement);

            // Found must be true exactly when a code is expected. The unknown task 0043 and a null
            // task both give an empty code.
            Assert.Equal(sExpected.Length > 0, bFound);
            Assert.Equal(sExpected, sCode);
        }
    }
}
