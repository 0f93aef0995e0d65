using System;
using Obsaro.UI.Grid;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// A response test's points on the test's overview: the points grid without its add and drop
    /// buttons, whose banner button asks for the test points tab.
    /// </summary>
    public class GRTPointsOverviewGrid : GRTPointsGrid
    {
        private const string NAVIGATE_POINTS = "NavigatePoints";
        private const int BNR = 1;
        private const int SEL = 1;

        public GRTPointsOverviewGrid()
        {
            AddDropVisible = false;
        }

        protected override void ResyncToModel()
        {
            base.ResyncToModel();
            AddDropVisible = false;
            m_oGrid.SetButtonBinding(BNR, SEL, this, null, ECustomCellModel.NavigateButton, NAVIGATE_POINTS);
        }

        public override void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol,
            object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            if (sDataMember == NAVIGATE_POINTS)
            {
                OnNavigateTestPoints();
                return;
            }
            base.CellChanged(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oTag, oNewValue, oOldValue);
        }
    }
}
