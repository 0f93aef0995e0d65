using System.Collections.Generic;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Tests.UI;
using Obsaro.UI.Grid;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The arc angles of the boundary points to add to a characteristic: ranges added, filled in and dropped in
    /// the dialog's grid; a step beyond 90 degrees refused.
    /// </summary>
    public class AddArcAnglesDialogTests
    {
        // the arc grid's rows and columns, as the dialog lays them out
        private const int HDR2 = 2, ROW1 = 3, AADD = 1, ACFR = 3, ACTO = 4, ACDE = 5, ADEL = 6;

        [Fact]
        public void ArcRangesAreAddedFilledAndDroppedAndAStepBeyond90IsRefused()
        {
            var cZones = new List<IncludeZoneToAddBoundaryPoints>
            {
                new IncludeZoneToAddBoundaryPoints { ZoenName = "Zone 1" },
                new IncludeZoneToAddBoundaryPoints { ZoenName = "Zone 2" }
            };
            using (var oDialog = new AddArcAnglesDialog(cZones))
            {
                oDialog.Show();
                UiHost.Pump(200);
                BoundGrid oArcs = F6PanelHost.Field<BoundGrid>(oDialog, "gridArcs");
                BoundGrid oZones = F6PanelHost.Field<BoundGrid>(oDialog, "gridZones");
                Assert.Equal("Zone 2", oZones[4, 1].Text);

                // the header's ADD puts a first range in, that range's ADD a second under it
                PointsHost.ClickButton(oArcs, HDR2, AADD);
                PointsHost.ClickButton(oArcs, ROW1, AADD);
                Assert.Equal(2, oDialog.ArcAngles.Count);

                Assert.True(PointsHost.Type(oArcs, ROW1, ACFR, "-30"));
                Assert.True(PointsHost.Type(oArcs, ROW1, ACTO, "60"));
                bool bTaken;
                string sMessage = PointsHost.DismissMessage(() => PointsHost.Type(oArcs, ROW1, ACDE, "100"), out bTaken);
                Assert.False(bTaken);
                Assert.NotNull(sMessage);
                oArcs.CurrentCell.Deactivate(true);
                Assert.Equal(0, oDialog.ArcAngles[0].Delta);
                Assert.True(PointsHost.Type(oArcs, ROW1, ACDE, "15"));
                UiHost.Shot("add-arc-angles");

                // the second range dropped, the first kept with its values
                PointsHost.ClickButton(oArcs, ROW1 + 1, ADEL);
                BoundaryPointsArcAngle oArc = Assert.Single(oDialog.ArcAngles);
                Assert.Equal(-30, oArc.FromAngle);
                Assert.Equal(60, oArc.ToAngle);
                Assert.Equal(15, oArc.Delta);
            }
        }
    }
}
