using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.Data.PowerSystemModelData;
using Obsaro.F6.Model;
using Obsaro.F6.Model.PSM;
using Obsaro.F6.UI;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The power-system-model tab of a state-simulation test, as its host shows it: a model chosen, the fault
    /// moved on its diagram and calculated, its states placed into the plan; a fault location out of range refused.
    /// </summary>
    public class PsmPanelTests : IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();

        public PsmPanelTests()
        {
            PSMDataObject.psmDataObject = null;
        }

        public void Dispose()
        {
            PSMDataObject.psmDataObject = null;
            m_oScope.Dispose();
        }

        private class HostForm : F6PanelHost
        {
            public HostForm(TestBase oTest) : this(oTest, new PSMPanel()) { }
            private HostForm(TestBase oTest, PSMPanel oPanel) : base(oTest, oPanel) { Panel = oPanel; }
            public PSMPanel Panel { get; private set; }
        }

        private static T Field<T>(object oOwner, string sName)
        {
            return F6PanelHost.Field<T>(oOwner, sName);
        }

        private static void Mouse(Control oControl, string sMethod, PointF oAt)
        {
            typeof(Control).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oControl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)oAt.X, (int)oAt.Y, 0) });
        }

        private static TwStateSimulationTest NewTest()
        {
            var oTest = new TwStateSimulationTest();
            oTest.InsertStateAt(0, new TwStateSimulationState());
            oTest.InitializeNewTest(null, null);
            return oTest;
        }

        private static void ChooseModel(HostForm oForm, EPsmConfiguration eConfig)
        {
            oForm.StartUI();
            UiHost.Pump(300);
            Field<ComboBoxAdv>(oForm.Panel, "cmbModel").SelectedValue = eConfig;
            UiHost.Pump(300);
        }

        [Fact]
        public void AFaultMovedOnTheDiagramIsCalculatedAndItsStatesPlacedIntoThePlan()
        {
            TwStateSimulationTest oTest = NewTest();
            using (var oForm = new HostForm(oTest))
            {
                ChooseModel(oForm, EPsmConfiguration.SingleLine);
                Assert.NotNull(oTest.PSMInput);
                Assert.Equal(EPsmConfiguration.SingleLine, oTest.PSMInput.Configuration);

                // the fault is dragged from its line onto bus 1
                var oDiagramPanel = Field<PsmDiagramPanel>(oForm.Panel, "m_oPnlDiagram");
                var oDiagram = Field<Syncfusion.Windows.Forms.Diagram.Controls.Diagram>(oDiagramPanel, "diagram1");
                PointF oFault = oDiagram.Model.Nodes["fault1"].PinPoint;
                PointF oBus1 = oDiagram.Model.Nodes["bus1"].PinPoint;
                Mouse(oDiagram, "OnMouseDown", oFault);
                Mouse(oDiagram, "OnMouseMove", new PointF(oBus1.X - 2, oBus1.Y));
                Mouse(oDiagram, "OnMouseUp", new PointF(oBus1.X - 2, oBus1.Y));
                Assert.Equal(EFaultElement.Bus1, oTest.PSMInput.FaultInfo.FaultElement);
                Assert.Equal(0, oTest.PSMInput.FaultInfo.FaultPosition.CurrentValue);

                UiHost.Shot("psm-fault-on-bus1");
                // Place States: the dialog's OK, with its choice of "at the end"
                PlaceStates(oForm, oDialog => { });

                Assert.Equal(4, oTest.States.Count);
                var aoPlaced = oTest.States.Cast<TwStateSimulationState>().Skip(1).ToArray();
                Assert.Equal(new[] { EPsmState.Prefault, EPsmState.Fault, EPsmState.Postfault }, aoPlaced.Select(x => x.PSMState).ToArray());
                Assert.True(aoPlaced[1].SourceStateValues[0].Amplitude < 2);
                Assert.InRange(aoPlaced[0].SourceStateValues[0].Amplitude, 60, 70);
            }
        }

        private static void PlaceStates(HostForm oForm, Action<PlacePsmStatesDialog> fnChoose)
        {
            var oTimer = new Timer { Interval = 200 };
            oTimer.Tick += (s, e) =>
            {
                PlacePsmStatesDialog oDialog = Application.OpenForms.OfType<PlacePsmStatesDialog>().FirstOrDefault();
                if (oDialog == null)
                    return;
                oTimer.Stop();
                fnChoose(oDialog);
                oDialog.Controls.Find("btnOK", true).OfType<Button>().Single().PerformClick();
            };
            oTimer.Start();
            Field<Button>(oForm.Panel, "btnPlaceStates").PerformClick();
            oTimer.Dispose();
        }

        [Fact]
        public void StatesPlacedAgainBeforeTheOldPsmStatesInTheirStead()
        {
            TwStateSimulationTest oTest = NewTest();
            using (var oForm = new HostForm(oTest))
            {
                ChooseModel(oForm, EPsmConfiguration.SingleLine);
                PlaceStates(oForm, oDialog => { });
                // again, before state 2 (the old prefault), with the old PSM states removed
                PlaceStates(oForm, oDialog =>
                {
                    Field<ComboBox>(oDialog, "cmbState").SelectedIndex = 1;
                    Field<CheckBox>(oDialog, "chkRemovePSM").Checked = true;
                });

                Assert.Equal(new[] { EPsmState.No, EPsmState.Prefault, EPsmState.Fault, EPsmState.Postfault },
                    oTest.States.Cast<TwStateSimulationState>().Select(x => x.PSMState).ToArray());
            }
        }

        [Fact]
        public void AFaultLocationOutsideTheLineIsRefused()
        {
            TwStateSimulationTest oTest = NewTest();
            using (var oForm = new HostForm(oTest))
            {
                ChooseModel(oForm, EPsmConfiguration.SingleLine);
                BoundGrid oGrid = Field<BoundGrid>(oForm.Panel, "gridLocations");
                Assert.True(oGrid.CurrentCell.MoveTo(3, 1));
                oGrid.CurrentCell.BeginEdit();
                TextBox oEditor = (TextBox)oGrid.CurrentCell.Renderer.Control;
                oEditor.SelectAll();
                foreach (char c in "150")
                    oEditor.SelectedText = c.ToString();
                // 150 % lies beyond the line's end (at most 99.999 %): the last key is refused
                Assert.Equal("15", oEditor.Text);
                Assert.True(oGrid.CurrentCell.Deactivate(false));
                Assert.Equal(15, oTest.PSMInput.FaultInfo.FaultPosition.CurrentValue);
            }
        }
    }
}
