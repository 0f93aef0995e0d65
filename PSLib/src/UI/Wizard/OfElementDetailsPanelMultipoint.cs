/*
 * Shows a wizard method's test points as editable grid rows next to a points plot, with a check
 * box for using multiples of the setting value. ResyncToModel copies the model into the title, the
 * check box, the plot and the grid, whose rows ResyncGridToModel rebuilds from TestPoints. Grid
 * edits and button clicks come back through CellChanged, which changes TestPoints as needed and
 * then calls NotifyModelChanged. DoLayout caps the grid's height so it stays above the check box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Grid;
using Obsaro.F6;
using Obsaro.F6.Model.Wizard;
using Obsaro.Util;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.UI.Wizard
{
	public partial class OfElementDetailsPanelMultipoint : 
            Obsaro.PSLib.UI.Wizard.WizardInnerPanelBase,
            ICellChangeListener,
            Obsaro.UI.LeafPanels.ILeafControlHost
	{
        // FIELDS
        //
        private const int s_ixRow1stPoint = 4;
        /// <summary>
        /// Data-member names for the button bindings; CellChanged gets them back as sDataMember to
        /// tell an insert click from a delete click.
        /// </summary>
        private const string ADDBTN = "AddBtn";
        private const string DELBTN = "DelBtn";
        /// <summary>
        /// Picks the element: the parent group's first element when true, otherwise the method's
        /// parent element; it is also passed to the resync helpers.
        /// </summary>
        private bool m_bIsCombinedTiming;
        private WizMethodInfoBase m_oMethodInfo;

        /// <summary>
        /// Grid column indexes: insert buttons, row number, current, operation, expected time,
        /// delete buttons.
        /// </summary>
        private const int INS = 1;
        private const int NUM = 2;
        private const int CUR = 3;
        private const int OPR = 4;
        private const int TIM = 5;
        private const int DEL = 6;


        // METHODS
        //
        public OfElementDetailsPanelMultipoint() : this(null, true)
        {
        }
        /// <summary>
        /// With a null oMethodInfo, as the parameterless constructor passes, m_oElement is not set
        /// here, yet ResyncGridToModel and the check-box handler read m_oMethodInfo directly.
        /// </summary>
        public OfElementDetailsPanelMultipoint(WizMethodInfoBase oMethodInfo, bool bIsCombinedTiming)
        {
            m_bIsCombinedTiming = bIsCombinedTiming;
            m_oMethodInfo = oMethodInfo;
            if (null != oMethodInfo)
                m_oElement = (bIsCombinedTiming ? oMethodInfo.ParentGroup.Elements[0] : oMethodInfo.ParentElement);

            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();

            // Hooked after InitializeGrid, so the width it sets does not run DoLayout.
            chkUseMultiple.CheckedChanged += new EventHandler(chkUseMultiple_CheckedChanged);
            grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
        }

        /// <summary>
        /// Layout passes and grid resizes both go through DoLayout so the height cap stays current.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout (e);
            DoLayout();
        }
        private void grid1_SizeChanged(object sender, EventArgs e)
        {
            DoLayout ();
        }

        private void chkUseMultiple_CheckedChanged(object sender, EventArgs e)
        {
            // ResyncToModel sets this while it writes Checked, so a refresh from the model is not
            // written back as a user change.
            if (m_bIgnoreCheckChange)
                return;
            m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
            NotifyModelChanged(true);
        }
		private void InitializeGrid()
		{
            // Replaces the designer's sample rows with header rows only; the new layout approach
            // is what lets DoLayout fit the grid.
            grid1.UseNewLayoutApproach = true;
            grid1.BeginUpdate();

            grid1.RowCount = s_ixRow1stPoint;    // four rows
            grid1.HideRows [0] = grid1.HideCols [0] = true;
            grid1.ColWidths [1]= grid1.ColWidths [6] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            grid1.Rows.FrozenCount = s_ixRow1stPoint - 1;

            // The header row's insert button carries tag -1, which CellChanged turns into position
            // 0, the top of the list.
            grid1.SetButtonBinding(s_ixRow1stPoint - 1, 1/*Row-Column*/, this, -1, ECustomCellModel.Button, ADDBTN);

            grid1.EndUpdate();

            // now explicitly size the grid to exactly fit all columns and rows
            grid1.Location = new Point (20, 40);
            grid1.Width = grid1.ExactWidth + 30;
		}

		private void InitializeLiterals()
		{
		}

		protected override void ResyncToModel()
		{
            ResyncMultipleExpectedValues (m_oMethodInfo, m_bIsCombinedTiming);
            ResyncSingleGridToModel (grid1);
            lblTitle.Text = Title;
            if (null != m_oMethodInfo)
            {
                m_bIgnoreCheckChange = true;
                chkUseMultiple.Checked = m_oMethodInfo.UseMultipleOfSetting;
                m_bIgnoreCheckChange = false;
            }
            ResyncPlotToModel(pltPoints, m_oMethodInfo, m_bIsCombinedTiming);
        }

        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            // Cutting to the header rows and adding one row per point puts TestPoints[i] in row 4
            // + i; two points give RowCount 5 and rows 4 and 5.
            grid1.RowCount = s_ixRow1stPoint - 1;
            // Same index as OPR, so with a characteristic both the operation and time columns are
            // locked and the operation is written as plain localized text rather than bound.
            int ixColResistance = 4;
            int nPoints = m_oMethodInfo.TestPoints.Count;
			grid1.RowCount += nPoints;

			if(m_oElement.HasCharacteristic)
				grid1.SetBaseStyle(EGridBaseStyle.CannotBeChanged, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(ixColResistance, ixColResistance + 1));

            // The value format depends on UseMultipleOfSetting, so a change of the check box must
            // rebuild the rows.
            string sValueFormat = GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting);
            string sTimeFormat = GetTestPointsTimeFormat();
            for (int i = 0; i < nPoints; i++)
            {
                int ixRow = s_ixRow1stPoint + i;
                WizTestPoint oPoint = m_oMethodInfo.TestPoints[i];
                grid1.SetCellValue(ixRow, NUM, 1 + i);
                grid1.SetDecimalBinding(ixRow, CUR, this, null, oPoint, "Value", sValueFormat);

                // RESULT
                if (m_oElement.HasCharacteristic)
                {
                    grid1.SetCellValue(ixRow, OPR, F6Shared.Localizer.EnumString(typeof(EResultExpected), oPoint.Operation));
                }
                else
                {
                    grid1.SetEnumBinding(ixRow, OPR, this, null, oPoint, "Operation", F6Shared.Localizer, typeof(EResultExpected));
                }
				// EXPECTED TIME
                if (EResultExpected.Greater != oPoint.Operation)
                {
                    grid1.SetCellValue (ixRow, TIM, "");
                }
                else
                {
				    grid1.SetDecimalBinding(ixRow, TIM, this, null, oPoint, "ExpectedTime", sTimeFormat);
                }

                // Each row's buttons carry its list index i; insert turns it into position i + 1,
                // directly below this point.
                grid1.SetButtonBinding(ixRow, INS, this, i, ECustomCellModel.Button, ADDBTN);	// insert new one after this one
                grid1.SetButtonBinding(ixRow, DEL, this, i, ECustomCellModel.MinusButton, DELBTN);  // delete current one
            }
        }

        public void CellChanged(BoundGrid oSrcGrid, 
                int ixRow, int ixColumn, 
                object oDataSource, string sDataMember, object oTag, 
                object oNewValue, object oOldValue)
        {
            // SEE IF ADD OR DELETE A NEW POINT
            bool bReload = false;
            switch (sDataMember)
            {
            case ADDBTN:
                // insert new test point after Tag (or at the top if Tag is -1)
                HandleInsertNewPoint(1 + (int)oTag);
                bReload = true;
                break;
            case DELBTN:
                // Row tags follow the list order, so the tag is the index to remove.
                m_oMethodInfo.TestPoints.RemoveAt((int)oTag);
                bReload = true;
                break;
            // An edited current, operation or expected time asks for a full reload rather than an
            // in-place update.
            case "Value":
            case "Operation":
            case "ExpectedTime":
                bReload = true;
                break;
            default: 
                break;
            }
            // Every change notifies the model; only the listed members ask for a reload.
            NotifyModelChanged(bReload);
        }
        /// <summary>
        /// Seeds the new point from the one just above the position, or from the first point when
        /// inserting at the top; an empty list gets a default point. Tag 1 gives position 2, copies
        /// TestPoints[1] and inserts at index 2.
        /// </summary>
        private void HandleInsertNewPoint(int ixPosition)
        {
            WizTestPoint oNewPoint = new WizTestPoint();
            WizTestPoint oCopyThis = null;
            if (ixPosition > 0)  // row below
                oCopyThis = m_oMethodInfo.TestPoints[ixPosition - 1];
            else if (m_oMethodInfo.TestPoints.Count  > 0)   // top row
                oCopyThis = m_oMethodInfo.TestPoints[0];

            if (null != oCopyThis)
            {
                oNewPoint.Value = oCopyThis.Value;
                oNewPoint.Operation = oCopyThis.Operation;
                oNewPoint.ExpectedTime = oCopyThis.ExpectedTime;
            }

            m_oMethodInfo.TestPoints.Insert(ixPosition, oNewPoint);
        }

        private void DoLayout()
        {
            // Height is the smaller of the grid's exact height and the space down to 10 pixels
            // above the check box; with the grid's top at 40 and the box at 360 that space is 310.
            if (grid1.UseNewLayoutApproach)
            {
                // if grid covers too much vertical space that figure out, shrink it temporarily.  Expect vertical scrollbar will appear
                grid1.FitExactWithinSize (new Size (grid1.ExactWidth, 
                                                    Math.Min (grid1.ExactHeight, 
                                                              chkUseMultiple.Top - 10 - grid1.Top)));
            }
        }
    }
}
