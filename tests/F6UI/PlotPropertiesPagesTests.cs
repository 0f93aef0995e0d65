using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The plot property pages: a marker's size and a zone line's size edited in their grids reach the plot's
    /// settings and mark them changed; letters typed into a size refused.
    /// </summary>
    public class PlotPropertiesPagesTests
    {
        [Fact]
        public void SizesEditedInThePagesReachThePlotSettingsAndTextIsRefused()
        {
            var oSettings = new PlotProperties();
            var oGeneral = new PlotPopertiesGeneral();
            var oMisc = new PlotPropertiesMisc();
            var oPanel = new FlowLayoutPanel { AutoScroll = true };
            oPanel.Controls.Add(oGeneral);
            oPanel.Controls.Add(oMisc);
            using (Form oForm = UiHost.Host(oPanel, "Plot properties", new Size(1270, 900)))
            {
                oForm.Show();
                oGeneral.Settings = oSettings;
                oMisc.Settings = oSettings;
                UiHost.Pump(300);
                Assert.False(oGeneral.HasPropertyChanges);

                // the pass marker's row (4) of the points grid: Visible, Color, Size, Style from column 2
                BoundGrid oPoints = F6PanelHost.Field<BoundGrid>(oGeneral, "gridPoints");
                // letters typed into the size are refused key by key
                int iBefore = oSettings.PassValueMarker.Thickness;
                Assert.True(oPoints.CurrentCell.MoveTo(4, 4));
                oPoints.CurrentCell.BeginEdit();
                TextBox oEditor = (TextBox)oPoints.CurrentCell.Renderer.Control;
                oEditor.SelectAll();
                foreach (char c in "big")
                    oEditor.SelectedText = c.ToString();
                Assert.Equal(iBefore.ToString(), oEditor.Text);
                oPoints.CurrentCell.Deactivate(true);
                Assert.Equal(iBefore, oSettings.PassValueMarker.Thickness);

                Assert.True(PointsHost.Type(oPoints, 4, 4, "7"));
                Assert.Equal(7, oSettings.PassValueMarker.Thickness);
                Assert.True(oGeneral.HasPropertyChanges);

                // zone 1's marker row (3) of the impedance grid: Color, Size, Style from column 2
                BoundGrid oImped = F6PanelHost.Field<BoundGrid>(oMisc, "gridImped");
                Assert.True(PointsHost.Type(oImped, 3, 3, "5"));
                Assert.Equal(5, oSettings.Zone1LineAndMarker.Thickness);
                Assert.True(oMisc.HasPropertyChanges);
                UiHost.Shot("plot-properties-pages");
            }
        }

        /// <summary>The Z-MTA lines of the impedance grid: each row's label names the line its cells edit.</summary>
        [Fact]
        public void EachZMtaRowEditsTheLineItsLabelNames()
        {
            var oSettings = new PlotProperties();
            var oMisc = new PlotPropertiesMisc();
            using (Form oForm = UiHost.Host(oMisc, "Plot properties", new Size(700, 900)))
            {
                oForm.Show();
                oMisc.Settings = oSettings;
                UiHost.Pump(300);

                // the MTA lead row (19) of the impedance grid: Color, Size, Style from column 2
                BoundGrid oImped = F6PanelHost.Field<BoundGrid>(oMisc, "gridImped");
                Assert.Equal(Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_MTALead, oImped[19, 1].Text);
                Assert.True(PointsHost.Type(oImped, 19, 3, "6"));
                Assert.Equal(6, oSettings.ZMtaLeadLine.Thickness);
            }
        }
    }
}
