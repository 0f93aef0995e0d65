using System;
using System.Windows.Forms;
using Obsaro.UI.LeafPanels;
using Obsaro.F6;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;
using System.Drawing;
using Obsaro.Util;
using Obsaro.UI;
using Obsaro.Preferences;
using Obsaro.Infrastructure;
using Syncfusion.Windows.Forms.Grid;


namespace Obsaro.PSLib.UI.Wizard
{
    public partial class OcElementDetailsPanelMultipoint : WizardInnerPanelBase, ICellChangeListener
    {
        #region Constructor
        public OcElementDetailsPanelMultipoint()
            : this(null, true)
        {
        }

        bool m_bIsCombinedTiming;
        WizMethodInfoBase m_oMethodInfo;

        public OcElementDetailsPanelMultipoint(WizMethodInfoBase oMethodInfo, bool bIsCombinedTiming)
        {
            this.m_bIsCombinedTiming = bIsCombinedTiming;
            this.m_oMethodInfo = oMethodInfo;

            // For combined timing the element comes from the first element of the parent group,
            // not from the method's own element.
            if (oMethodInfo != null)
                m_oElement = (bIsCombinedTiming) ? oMethodInfo.ParentGroup.Elements[0] : oMethodInfo.ParentElement;

            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();

            chkUseMultiple.CheckedChanged += new EventHandler(chkUseMultiple_CheckedChanged);

            grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
        }

        #endregion

        #region Private Constants

        /// <summary>
        /// Rows 0 to 3 are the hidden width row, the banner, the column headers and the Add-only
        /// row, so test point ix sits at row 4 + ix.
        /// </summary>
        const int s_ixRow1stPoint = 4;

        #region Control Names

        const string ADDBTN = "AddBtn";
        const string DELBTN = "DelBtn";

        #endregion Control Names

        #endregion

        #region Layout

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            DoLayout();
        }
        private void grid1_SizeChanged(object sender, EventArgs e)
        {
            DoLayout();
        }
        private void chkUseMultiple_CheckedChanged(object sender, EventArgs e)
        {
            // This handler runs only for user clicks, because ResyncToModel sets the flag while it
            // updates the box.
            if (m_bIgnoreCheckChange)
                return;

            m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
            NotifyModelChanged(true);
        }

        #endregion Layout

        #region Grid Maintenance

        /// <summary>
        ///		 Fixed Rows
        ///      ==========
        ///		 Row  0: Hidden, just used to mark the column widths of grid.
        ///		 
        ///      Rearrangeable Rows
        ///      ==================
        ///		 Row  1: Frozen Row: 2-Column Span Banner
        ///		 Row  2: Frozen Row: Column Headers
        ///		 Row  3: Frozen Row: Null test point (button added only) (ix: DataSource.Count)
        ///		 Row  4: 1st Test Pt (ix: 0)
        ///		 :
        ///      Row  n: Last Test Pt (ix: DataSource.Count - 1)
        ///		 
        ///		 Fixed	 Col 0: Hidden, just used to mark the row heights.
        /// </summary>

        internal const int INS = 1, NUM = 2, CUR = 3, OPR = 4, TIM = 5, DEL = 6;

        private void InitializeGrid()
        {
            grid1.UseNewLayoutApproach = true;
            grid1.BeginUpdate();

            this.grid1.RowCount = 4;	// The hidden 0th row and 3 rows.
            this.grid1.HideRows[0] =
            this.grid1.HideCols[0] = true;	// Hide the 0th row and column that just mark widths.

            // A hack to make the add and delete buttons resize to just the right size.
            this.grid1.ColWidths[INS] =
            this.grid1.ColWidths[DEL] = StylePreferences.GridButtonCellWidth;

            this.grid1.Rows.FrozenCount = 3;	// Frozen at the banner and header.

            // Row 3 gets an Add button tagged -1, so CellChanged inserts at index 0 (-1 + 1) and
            // the new point goes to the top of the list.
            grid1.SetButtonBinding(3, INS, this, -1, ECustomCellModel.Add, ADDBTN);

            grid1.EndUpdate();

            grid1.Location = new Point(20, 40);
            // The 30 px added to the exact width leaves room beyond the last column.
            grid1.Width = grid1.ExactWidth + 30;
        }

        private void InitializeLiterals()
        {

        }

        protected override void ResyncToModel()
        {
            ResyncMultipleExpectedValues(m_oMethodInfo, m_bIsCombinedTiming);

            ResyncSingleGridToModel(grid1);

            this.lblTitle.Text = this.Title;

            if (m_oMethodInfo != null)
            {
                // The flag stops the CheckedChanged handler from writing the value back to the
                // model and raising a model change while the model itself sets the box.
                m_bIgnoreCheckChange = true;
                chkUseMultiple.Checked = m_oMethodInfo.UseMultipleOfSetting;
                m_bIgnoreCheckChange = false;
            }
            ResyncPlotToModel(pltPoints, m_oMethodInfo, m_bIsCombinedTiming);
        }


        /// <summary>
        /// RowCount is cut back to the 3 fixed rows and then grown by one per point, so stale rows
        /// from an earlier, longer list are dropped. Example: 5 points give RowCount 8, and the
        /// last point is on row 8.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            // Trim off any extra rows when the defaults are loaded.
            grid1.RowCount = 3;

            // First collect some relevant info about what's needed from the grid.
            int cTestPts = m_oMethodInfo.TestPoints.Count;
            grid1.RowCount += cTestPts;

            // We've got these values and column should have been grayed out for this nominal...
            // To be safe, when the test points update, make sure they are grayed-out.
            if (m_oElement.HasCharacteristic)
                grid1.SetBaseStyle(EGridBaseStyle.DeadCell, GridRangeInfo.Cols(OPR, TIM));

            string sValFmt = GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting); // per element and only per current model.

            // Now we are guaranteed of enough rows for the display.
            for (int ixTestPt = 0; ixTestPt < cTestPts; ixTestPt++)
            {
                int ixRow = s_ixRow1stPoint + ixTestPt;

                WizTestPoint oTestPt = m_oMethodInfo.TestPoints[ixTestPt];

                // The number shown is 1-based, while the tag and the list index are 0-based.
                grid1.SetCellValue(ixRow, NUM, 1 + ixTestPt);

                grid1.SetDecimalBinding(ixRow, CUR, this, null, oTestPt, "Value", sValFmt);

                // Must be both hidden and grayed-out.
                if (m_oElement.HasCharacteristic)
                    grid1.SetCellValue(ixRow, OPR, F6Shared.Localizer.EnumString(typeof(EResultExpected), oTestPt.Operation));
                else
                    grid1.SetEnumBinding(ixRow, OPR, this, null, oTestPt, "Operation", F6Shared.Localizer, typeof(EResultExpected));

                // The time cell is bound only when the expected operation is NullResult. For any
                // other operation it is cleared to an empty string.
                if (oTestPt.Operation != EResultExpected.Greater)
                    grid1.SetCellValue(ixRow, TIM, string.Empty);
                else
                {
                    grid1.SetTimeUnitsBinding(ixRow, TIM, this, null, oTestPt, "ExpectedTime", ETimeBindingUnits.SecondsPreferredToMilliSeconds, ProtSuite.SessionF6Preferences, Model.NominalFrequency.Value, false);
                    // With a characteristic the time is shown but cannot be edited.
                    grid1.SetCellReadOnly(ixRow, TIM, m_oElement.HasCharacteristic);
                }


                grid1.SetButtonBinding(ixRow, INS, this, ixTestPt, ECustomCellModel.Add, ADDBTN);
                grid1.SetButtonBinding(ixRow, DEL, this, ixTestPt, ECustomCellModel.Delete, DELBTN);
            }
        }

        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag,
          object oNewValue, object oOldValue)
        {
            bool bSyncToModel = false;

            switch (sDataMember)
            {
                case ADDBTN:
                    // The tag is the index of the clicked point, so the new point goes just below
                    // it. Example: Add on the row of point index 2 inserts at index 3.
                    HandleInsertNewPoint((int)oTag + 1);
                    bSyncToModel = true;
                    break;

                case DELBTN:
                    // The tag holds the list index of the point on that row.
                    m_oMethodInfo.TestPoints.RemoveAt((int)oTag);
                    bSyncToModel = true;
                    break;

                case "Value":
                case "ExpectedTime":
                case "Operation":
                    bSyncToModel = true;
                    break;
            }

            // This is called for every cell change. Only Add, Delete and edits to Value,
            // ExpectedTime or Operation pass true.
            NotifyModelChanged(bSyncToModel);
        }

        /// <summary>
        /// The new point copies Value, Operation and ExpectedTime from the point just above it. At
        /// index 0 it copies the current first point instead. With an empty list it keeps the
        /// defaults of a new WizTestPoint.
        /// </summary>
        private void HandleInsertNewPoint(int ixPosition)
        {
            WizTestPoint oNewPoint = new WizTestPoint();
            WizTestPoint oBasisPoint = null;

            // Duplicate the one above.
            if (ixPosition > 0)
            {
                oBasisPoint = m_oMethodInfo.TestPoints[ixPosition - 1];
            }
            else if (m_oMethodInfo.TestPoints.Count > 0)
            {
                oBasisPoint = m_oMethodInfo.TestPoints[0];
            }

            if (oBasisPoint != null)
            {
                oNewPoint.Value = oBasisPoint.Value;
                oNewPoint.Operation = oBasisPoint.Operation;
                oNewPoint.ExpectedTime = oBasisPoint.ExpectedTime;
            }

            m_oMethodInfo.TestPoints.Insert(ixPosition, oNewPoint);
        }

        #endregion

        #region DisposeAndLayout

        private void DoLayout()
        {
            if(grid1.UseNewLayoutApproach)
            {
                // The height is capped so the grid ends 10 px above the check box. Example: grid
                // top 40 and check box top 360 allow at most 310 px.
                grid1.FitExactWithinSize(new Size(grid1.ExactWidth, Math.Min(grid1.ExactHeight, chkUseMultiple.Top - 10 - grid1.Top)));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
