using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.PSLib.UI;
using Obsaro.Tests.UI;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;
using F6SR = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The Test Plan tab's Edit menu in the suite's main window, and the plans list.
    /// </summary>
    public class TestPlanEditTests : IDisposable
    {
        private readonly PSMainForm m_oForm;

        public TestPlanEditTests()
        {
            m_oForm = SuiteHost.MainWindow(SuiteHost.Professional);
            m_oForm.Show();
            Assert.True(m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.TestPlan));
            UiHost.Pump(200);
        }

        public void Dispose()
        {
            m_oForm.PSDispatcher.ModelNeedsSave = false;
            UiHost.Pump(300);
            m_oForm.Dispose();
        }

        private PSDispatcher Dispatcher { get { return m_oForm.PSDispatcher; } }

        /// <summary> The Edit hint button clicked; the items of the menu it shows. </summary>
        private ToolStripItemCollection ClickEdit()
        {
            HintPanelButton oEdit = Controls(m_oForm).OfType<HintPanelButton>().Single(b => b.Visible && b.Text == CysaRo.LocalizedStrings.SR.HintBtn_Edit);
            oEdit.PerformClick();
            PopupMenu oMenu = (PopupMenu)typeof(PSMainForm).GetField("m_oMenuEdit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_oForm);
            ToolStripItemCollection cItems = oMenu.ShownMenu.Items;
            oMenu.ShownMenu.Close();
            return cItems;
        }

        /// <summary> The Edit menu's item at the path of texts clicked. </summary>
        private void ClickEdit(params string[] asPath)
        {
            ToolStripItemCollection cItems = ClickEdit();
            ToolStripMenuItem oItem = null;
            foreach (string sText in asPath)
            {
                oItem = cItems.OfType<ToolStripMenuItem>().Single(i => i.Text == sText);
                cItems = oItem.DropDownItems;
            }
            Assert.True(oItem.Enabled);
            oItem.PerformClick();
            UiHost.Pump(100);
        }

        private static IEnumerable<Control> Controls(Control oParent)
        {
            foreach (Control o in oParent.Controls)
            {
                yield return o;
                foreach (Control oChild in Controls(o))
                    yield return oChild;
            }
        }

        [Fact]
        public void TheEditMenuOfTheStepsOffersTheStepActions()
        {
            Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);

            List<string> cShown = ClickEdit().OfType<ToolStripMenuItem>().Select(i => i.Text).ToList();

            Assert.Contains(F6SR.MenuTestCopy, cShown);
            Assert.Contains(F6SR.EItemMove_Down_Test, cShown);
            Assert.DoesNotContain(F6SR.MenuNewPlan, cShown);
            Assert.DoesNotContain(F6SR.MenuNewStaBattery, cShown);
        }

        [Fact]
        public void StepsAndPlansAreCopiedAndPastedFromTheEditMenu()
        {
            Dispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);

            ClickEdit(F6SR.AddTestMenu_AppendCopy, F6SR.Menu_ExcludeResults);
            ClickEdit(F6SR.MenuTestCopy);
            ClickEdit(F6SR.AddTestMenu_AppendClipboard, F6SR.Menu_IncludeResults);
            ClickEdit(F6SR.EItemMove_Up_Test);

            Assert.Equal(3, Dispatcher.TestPlan.Tests.Count);
            Assert.Equal(1, Dispatcher.TestPlan.SelectedTestIndex);
            Assert.All(Dispatcher.TestPlan.Tests, t => Assert.IsType<DocumentsStep>(t));

            Assert.True(m_oForm.SelectOuterTabPageBySelector(EPSMainTabs.Device));
            UiHost.Pump(200);
            ClickEdit(F6SR.MenuPlanCopy);
            ClickEdit(F6SR.AddPlanMenu_AppendClipboard, F6SR.Menu_IncludeResults);

            Assert.Equal(2, Dispatcher.Relay.IOHelper.TestPlanCount);
            Assert.Equal(3, Dispatcher.TestPlan.Tests.Count);
            Assert.Equal(1, Dispatcher.Relay.IOHelper.TestPlanIndexOf(Dispatcher.TestPlan));
        }
    }
}
