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
    }
}
