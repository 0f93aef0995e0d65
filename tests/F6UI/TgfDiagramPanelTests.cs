/*
 * Hosts a TgfDiagramPanel with a listener that records the last fault element and redraw flag, and
 * loads the simple TGF configuration. It then drags the diagram's fault node onto bus6 by calling
 * Control's protected mouse handlers through reflection. On release the panel must report Bus6
 * with bRedrawPlot true and hold Bus6 itself. Loading Undefined first checks that a refused load
 * returns false before a valid load.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.ETAModel;
using Obsaro.F6.UI;
using Obsaro.Tests.UI;
using Syncfusion.Windows.Forms.Diagram.Controls;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The transformer ground fault diagram of the suite's TGF overview: the fault moved from feeder A onto a bus
    /// bar; a configuration without a diagram refused.
    /// </summary>
    public class TgfDiagramPanelTests
    {
        private class Listener : ITgfDiagramListener
        {
            /// <summary>
            /// Starts at FeederA so a reported change is visible; the position argument is not
            /// recorded.
            /// </summary>
            public ETgfFaultElement Element = ETgfFaultElement.FeederA;
            public bool Final;

            public void FaultLocationChanged(ETgfFaultElement eElement, double fPosition, bool bRedrawPlot)
            {
                Element = eElement;
                // Final keeps the last bRedrawPlot; after the mouse is released it must be true.
                Final = bRedrawPlot;
            }
        }

        private static void Mouse(Control oControl, string sMethod, PointF oAt)
        {
            // OnMouseDown, OnMouseMove and OnMouseUp are protected instance members of Control,
            // hence NonPublic. MouseEventArgs takes integers, so the point is truncated.
            typeof(Control).GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oControl, new object[] { new MouseEventArgs(MouseButtons.Left, 1, (int)oAt.X, (int)oAt.Y, 0) });
        }

        [Fact]
        public void TheFaultMovedOntoABusBarIsReported()
        {
            var oListener = new Listener();
            var oPanel = new TgfDiagramPanel(oListener);
            using (Form oForm = UiHost.Host(oPanel, "TGF diagram", new Size(560, 240)))
            {
                oForm.Show();
                // a configuration with no diagram is refused and leaves the panel as it was
                Assert.False(oPanel.LoadDiagram(EETAConfiguration.Undefined));
                Assert.True(oPanel.LoadDiagram(EETAConfiguration.TgfSimple));
                Assert.Equal(EETAConfiguration.TgfSimple, oPanel.TgfConfiguration);
                // A freshly loaded TgfSimple diagram places the fault on SourceFeederA.
                Assert.Equal(ETgfFaultElement.SourceFeederA, oPanel.FaultElement);

                Diagram oDiagram = F6PanelHost.Field<Diagram>(oPanel, "diagram1");
                // Pin points of the diagram nodes named fault1 and bus6 give the start and end of
                // the drag.
                PointF oFault = oDiagram.Model.Nodes["fault1"].PinPoint;
                PointF oBus6 = oDiagram.Model.Nodes["bus6"].PinPoint;
                Mouse(oDiagram, "OnMouseDown", oFault);
                // Move and release happen at the same point near bus6's pin, so the drop ends
                // where the drag went.
                Mouse(oDiagram, "OnMouseMove", new PointF(oBus6.X + 3, oBus6.Y + 10));
                Mouse(oDiagram, "OnMouseUp", new PointF(oBus6.X + 3, oBus6.Y + 10));
                UiHost.Shot("tgf-diagram-bus6");
                Assert.Equal(ETgfFaultElement.Bus6, oListener.Element);
                Assert.True(oListener.Final);
                Assert.Equal(ETgfFaultElement.Bus6, oPanel.FaultElement);
            }
        }
    }
}
