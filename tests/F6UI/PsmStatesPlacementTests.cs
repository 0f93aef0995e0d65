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
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The power-system model of a state-simulation test: the fault dragged on the model's diagram, the fault
    /// calculated, and its prefault, fault and postfault states placed into the plan through the placement dialog.
    /// </summary>
    public class PsmStatesPlacementTests : IPowerModelDiagramListener, IDisposable
    {
        private readonly F6PreferencesScope m_oScope = new F6PreferencesScope();
        private EFaultElement? m_eMovedTo;
        private double m_dfMovedPosition = double.NaN;

        public PsmStatesPlacementTests()
        {
            PSMDataObject.psmDataObject = null;
        }

        public void Dispose()
        {
            PSMDataObject.psmDataObject = null;
            m_oScope.Dispose();
        }

        public void TapPositionChanged(double fPostion)
        {
        }

        public void FaultLocationChanged(EFaultElement eLocation, double fPosition, bool recalculate)
        {
            if (recalculate)
            {
                m_eMovedTo = eLocation;
                m_dfMovedPosition = fPosition;
            }
        }

        private static void Mouse(Control oControl, string sMethod, MouseButtons eButton, PointF oAt)
        {
            typeof(Control).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oControl, new object[] { new MouseEventArgs(eButton, 1, (int)oAt.X, (int)oAt.Y, 0) });
        }

        [Fact]
        public void TheFaultDraggedOnTheDiagramSnapsToTheBusItIsDroppedOn()
        {
            using (var oPanel = new PsmDiagramPanel(this))
            {
                Assert.False(oPanel.LoadDiagram(EPsmConfiguration.Undefined));
                Assert.True(oPanel.LoadDiagram(EPsmConfiguration.SingleLineTap));
                oPanel.FaultElement = EFaultElement.Line1;
                oPanel.FaultPosition = 25;

                var oDiagram = (Control)typeof(PsmDiagramPanel).GetField("diagram1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oPanel);
                var oModel = ((Syncfusion.Windows.Forms.Diagram.Controls.Diagram)oDiagram).Model;
                PointF oFault = oModel.Nodes["fault1"].PinPoint;
                PointF oBus2 = oModel.Nodes["bus2"].PinPoint;
                Mouse(oDiagram, "OnMouseDown", MouseButtons.Left, oFault);
                Mouse(oDiagram, "OnMouseMove", MouseButtons.Left, new PointF(oBus2.X + 3, oBus2.Y + 10));
                Mouse(oDiagram, "OnMouseUp", MouseButtons.Left, new PointF(oBus2.X + 3, oBus2.Y + 10));

                Assert.Equal(EFaultElement.Bus2, m_eMovedTo);
                Assert.Equal(0, m_dfMovedPosition);
                Assert.Equal(EFaultElement.Bus2, oPanel.FaultElement);
            }
        }

        [Fact]
        public void TheCalculatedFaultStatesArePlacedAtTheEndOfThePlan()
        {
            var oTest = new TwStateSimulationTest();
            oTest.InsertStateAt(0, new TwStateSimulationState());
            oTest.InitializeNewTest(null, null);
            int icStates = oTest.States.Count;
            oTest.PSMInput = new LoadFlowInput(EPsmConfiguration.SingleLine, oTest);
            oTest.PSMInput.FaultInfo.FaultElement = EFaultElement.Bus1;
            oTest.RecalculatePSMResults();

            using (var oDialog = new PlacePsmStatesDialog(oTest))
            {
                oDialog.Show();
                // "at the end" is the choice the dialog makes when the plan has states already
                Assert.Equal(icStates, oDialog.InsertAt);
                Assert.False(oDialog.IsReplaceAll);
                oTest.ConnectPsmStates(oDialog.BoundRelay, oDialog.IsReplaceAll, oDialog.IsRemovePSM, oDialog.InsertAt);
            }

            Assert.Equal(icStates + 3, oTest.States.Count);
            var aoPlaced = oTest.States.Cast<TwStateSimulationState>().Skip(icStates).ToArray();
            Assert.Equal(new[] { EPsmState.Prefault, EPsmState.Fault, EPsmState.Postfault }, aoPlaced.Select(x => x.PSMState).ToArray());
            // the phase-A-to-ground fault on bus 1 collapses phase A at relay A, the first source
            Assert.InRange(aoPlaced[0].SourceStateValues[0].Amplitude, 60, 70);
            Assert.True(aoPlaced[1].SourceStateValues[0].Amplitude < 2);
            Assert.True(oTest.IsConnectedPSM);
        }
    }
}
