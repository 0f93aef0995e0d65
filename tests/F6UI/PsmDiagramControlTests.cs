/*
 * Hosts a PsmDiagramControl with a Listener and drives its Syncfusion diagram by invoking the
 * protected mouse handlers through reflection. The first test loads the single-line diagram and
 * builds a TwoBusSingleLineModel from the control's line, bus and point labels. It then checks
 * that fault drags reach that model through FaultLocationChanged, first as a position along the
 * line and then as a bus. The second test loads the tap diagram and checks that a tap dragged
 * beyond the line's end is reported as 100, with the node kept at its height and the tap's
 * connector following it. Start points are read from each node's PinPoint, so drags begin where
 * the nodes actually are.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.ETAModel;
using Obsaro.F6.UI;
using Obsaro.F6.UI.controls;
using Obsaro.Tests.UI;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The power-system-model diagram of the suite's overview panels: the model built from the diagram's labels, the
    /// fault dragged on it into the model as the panels pass it on; the tap dragged past the line's end held at it.
    /// </summary>
    public class PsmDiagramControlTests
    {
        /// <summary>Passes the diagram's changes into the model, as the suite's transmission overview does.</summary>
        private class Listener : IPsmDiagramListener
        {
            /// <summary>
            /// Assigned by the test only after LoadDiagram has supplied the labels, so it must be
            /// set before any fault drag calls FaultLocationChanged.
            /// </summary>
            public PowerSystemModelBase Model;
            /// <summary>
            /// -1 means no recalculating tap change has arrived. Only calls with bRecalculate true
            /// overwrite it, so updates sent without recalculation leave it unchanged.
            /// </summary>
            public double TapPosition = -1;

            public void FaultLocationChanged(EFaultLocation eLocation, double fPosition, bool bRecalculate)
            {
                Model.CopyFaultToModel(eLocation, fPosition);
            }

            public void TapPositionChanged(double fPosition, bool bRecalculate)
            {
                if (bRecalculate)
                    TapPosition = fPosition;
            }
        }

        private static void Mouse(Control oControl, string sMethod, PointF oAt)
        {
            // OnMouseDown, OnMouseMove and OnMouseUp are protected on Control, so they are looked
            // up with NonPublic binding. Each gets a one-click left-button event whose point is
            // truncated to whole pixels; for example, 170.9 becomes 170.
            typeof(Control).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oControl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)oAt.X, (int)oAt.Y, 0) });
        }

        private static void Drag(Diagram oDiagram, PointF oFrom, PointF oTo)
        {
            // A single move between press and release makes the diagram see one straight drag from
            // oFrom to oTo.
            Mouse(oDiagram, "OnMouseDown", oFrom);
            Mouse(oDiagram, "OnMouseMove", oTo);
            Mouse(oDiagram, "OnMouseUp", oTo);
        }

        [Fact]
        public void AFaultDraggedOntoTheLineReachesTheModelBuiltFromTheDiagram()
        {
            var oListener = new Listener();
            var oControl = new PsmDiagramControl(oListener);
            using (Form oForm = UiHost.Host(oControl, "PSM diagram", new Size(560, 240)))
            {
                oForm.Show();
                Assert.True(oControl.LoadDiagram(EPsmDiagramType.SingleLine));
                List<string> cLines = oControl.CurrentLineElements.Select(x => oControl.GetFaultLocationLabel(x)).ToList();
                List<string> cBuses = oControl.CurrentBusElements.Select(x => oControl.GetFaultLocationLabel(x)).ToList();
                List<string> cPoints = oControl.CurrentNonBusLocationElements.Select(x => oControl.GetLocationLabel(x)).ToList();
                // In the single-line diagram the bus elements are exactly Bus1 and then Bus2. The
                // two non-bus points and the line labels complete the model's inputs.
                Assert.Equal(new[] { EFaultLocation.Bus1, EFaultLocation.Bus2 }, oControl.CurrentBusElements.ToArray());
                Assert.Equal(2, cPoints.Count);
                oListener.Model = new TwoBusSingleLineModel(cBuses, cPoints, cLines);
                // the fault starts in the middle of the line
                Assert.Equal(EFaultLocation.Line1, oControl.FaultElement);
                // Compared to 3 decimal places: 50 is the halfway point of the line.
                Assert.Equal(50, oControl.FaultPosition, 3);

                Diagram oDiagram = F6PanelHost.Field<Diagram>(oControl, "diagram1");
                PointF oFault = oDiagram.Model.Nodes["fault1"].PinPoint;
                // a quarter of the way along the line (its fault span runs 80..440)
                Drag(oDiagram, oFault, new PointF(170, oFault.Y + 3));
                UiHost.Shot("psm-diagram-control-line");
                // The position is read back from the model rather than the control, which shows
                // the listener passed the drag on.
                oListener.Model.CopyFaultFromModel(out EFaultLocation eLocation, out double dfPosition);
                Assert.Equal(EFaultLocation.Line1, eLocation);
                // With the span given above, (170 - 80) / (440 - 80) = 90 / 360 = 0.25, hence 25,
                // checked to one decimal place.
                Assert.Equal(25, dfPosition, 1);

                // then onto bus 2, where it has no position along a line
                oFault = oDiagram.Model.Nodes["fault1"].PinPoint;
                PointF oBus2 = oDiagram.Model.Nodes["bus2"].PinPoint;
                // The drop lands 2 px right of and 20 px above bus 2's pin point, near the bus
                // rather than on the line.
                Drag(oDiagram, oFault, new PointF(oBus2.X + 2, oBus2.Y - 20));
                oListener.Model.CopyFaultFromModel(out eLocation, out dfPosition);
                Assert.Equal(EFaultLocation.Bus2, eLocation);
                // A bus location comes back from the model with position 0.
                Assert.Equal(0, dfPosition);
            }
        }

        [Fact]
        public void TheTapDraggedPastTheLineEndStopsAtIt()
        {
            var oListener = new Listener();
            var oControl = new PsmDiagramControl(oListener);
            using (Form oForm = UiHost.Host(oControl, "PSM diagram", new Size(560, 240)))
            {
                oForm.Show();
                Assert.True(oControl.LoadDiagram(EPsmDiagramType.SingleLineTap));
                Assert.Contains(EFaultLocation.LineTap, oControl.CurrentFaultElements);
                // The tap's starting position is checked only as a range, 30 to 35.
                Assert.InRange(oControl.TapPosition, 30, 35);

                Diagram oDiagram = F6PanelHost.Field<Diagram>(oControl, "diagram1");
                PointF oTap = oDiagram.Model.Nodes["tap1"].PinPoint;
                // The drop is at x 520 and 30 px below the tap, to the right of the line's end.
                Drag(oDiagram, oTap, new PointF(520, oTap.Y + 30));
                UiHost.Shot("psm-diagram-control-tap");
                // The reported position stops at 100, and the tap's Y is unchanged, so the
                // vertical part of the drag is not applied.
                Assert.Equal(100, oListener.TapPosition, 3);
                Assert.Equal(oTap.Y, oDiagram.Model.Nodes["tap1"].PinPoint.Y);
                // the tap's line follows the tap
                PointF oHead = ((Syncfusion.Windows.Forms.Diagram.LineConnector)oDiagram.Model.Nodes["lineTap"]).HeadEndPoint.Position;
                // The head end of lineTap coincides with the tap's new pin point, so the connector
                // is moved along with the tap.
                Assert.Equal(oDiagram.Model.Nodes["tap1"].PinPoint, oHead);
            }
        }
    }
}
