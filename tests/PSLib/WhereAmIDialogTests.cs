using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.PSLib.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    public class WhereAmIDialogTests : IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "obsaro-whereami-" + Guid.NewGuid().ToString("N"));

        public WhereAmIDialogTests()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            m_oScope.Dispose();
            Directory.Delete(m_sFolder, true);
        }

        private static T FindControl<T>(Control oParent) where T : Control
        {
            foreach (Control c in oParent.Controls)
            {
                T o = c as T ?? FindControl<T>(c);
                if (o != null)
                    return o;
            }
            return null;
        }

        [Fact]
        public void ItListsTheRelaysPlansAndTestsWithTheCurrentTestChosen()
        {
            Assert.NotNull(ProtSuite.SessionF6Preferences);
            using (PSMainForm oForm = new PSMainForm())
            {
                oForm.Visible = true;
                oForm.StartUI();
                UiHost.Pump(200);
                oForm.PSDispatcher.HandleEditAction(null, EEditHint.AppendNewPlan);
                oForm.PSDispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
                oForm.PSDispatcher.InsertTests(EPSTestStepType.DocumentStep, -1);
                // The tree lists the plans and tests as the relay file holds them.
                oForm.PSDispatcher.Relay.IOHelper.SaveRelay(Path.Combine(m_sFolder, "bay 3.psx"), false, false, true);

                using (WhereAmIDialog oDialog = new WhereAmIDialog(oForm))
                {
                    TreeViewAdv oTree = FindControl<TreeViewAdv>(oDialog);
                    TreeNodeAdv oRelayNode = oTree.Nodes.Cast<TreeNodeAdv>().Single();
                    TreeNodeAdv oPlanNode = oRelayNode.Nodes.Cast<TreeNodeAdv>().Single();

                    Assert.Equal(2, oPlanNode.Nodes.Count);
                    Assert.Equal(3, oTree.SelectedNode.Level);
                    Assert.Same(oPlanNode, oTree.SelectedNode.Parent);
                    Assert.Equal(oForm.PSDispatcher.Test.Id, ((TestDescriptor)oTree.SelectedNode.Tag).Id);
                }
                oForm.PSDispatcher.Relay.IOHelper.ClosePackage();
                oForm.PSDispatcher.ShutDown();
            }
        }
    }
}
