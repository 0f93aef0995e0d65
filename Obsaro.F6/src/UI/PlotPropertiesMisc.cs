/*
 * Shows the plot display properties of a model object in four bound grids (impedance, directional,
 * miscellaneous and current-point marker) and records whether the user changed any of them.
 * Assigning Settings stores the model and calls ResyncToModel, which fills each grid row by row
 * through PlotProperyHelper and passes this control as the cell-change listener. Edits come back
 * through CellChanged: a color cell opens a popup color picker next to the cell, and any other
 * edit sets the change flag. When a color is picked, ColorSelected writes it back through the grid
 * binding and repaints the swatch. The constructor must call InitializeComponent before
 * InitializeGrids and InitializeLiterals, because both use the designer-created controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Grid.Helper;

namespace Obsaro.F6.UI
{
    public partial class PlotPropertiesMisc : System.Windows.Forms.UserControl, Obsaro.UI.Grid.ICellChangeListener
	{
		/// <summary>
		/// CellChanged compares sDataMember with this name to tell a click on a color cell, which
		/// opens the picker, from an ordinary value edit.
		/// </summary>
		private const string EDIT_COLOR = "EditColor";

		// Constants for form layout
		private const int s_ix1stRowImped = 3;
		/// <summary>
		/// Data rows of gridDirectional start below the banner (row 1) and the column header row
		/// (row 2).
		/// </summary>
		private const int s_ix1stRowDirec = 3;
		/// <summary>
		/// gridMarker uses rows 2 and 3 as a two-row header, because columns 1 to 4 are covered
		/// over both rows, so its only data row is 4.
		/// </summary>
		private const int s_ixRowCurMarker = 4;

		/// <summary>
		/// BNR is used both as the banner row index and as the label column index; HD2 is both the
		/// header row and the color column index.
		/// </summary>
		private const int BNR = 1;
		private const int HD2 = 2;
		private const int HD3 = 3;
		private const int LEFT = 2;
		private const int MVIS = 1;
		/// <summary>
		/// First of the five animation color columns in gridMarker (columns 5 to 9).
		/// </summary>
		private const int ANIM = 5;

		/// <summary>
		/// Set by any non-color cell edit or color pick. Cleared by the Settings setter and by
		/// ResyncToModel, and exposed through HasPropertyChanges.
		/// </summary>
		private bool m_bChanged;
		/// <summary>
		/// Raised around the code assignment of SelectedColor in CellChanged, so that if that
		/// assignment raises ColorSelected, the handler does not treat preloading the picker as a
		/// user pick.
		/// </summary>
		private bool m_bIgnoreColorSelection;
		private Obsaro.F6.Model.PlotProperties m_oPlotPropertiess;

		public PlotPropertiesMisc()
		{
			InitializeComponent();

			// InitializeGrids reads grpImped.Bottom and grpMisc.Right, so it depends on the layout
			// set by InitializeComponent.
			InitializeGrids();
			InitializeLiterals();

			colorUIControl1.ColorSelected += new EventHandler(colorUIControl1_ColorSelected);
			// All four grids share one handler, which passes the drop-down event to the helper to
			// adjust the line-style list.
			gridImped.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(Grid_CurrentCellShowingDropDown);
			gridDirectional.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(Grid_CurrentCellShowingDropDown);
			gridMarker.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(Grid_CurrentCellShowingDropDown);
			gridMisc.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(Grid_CurrentCellShowingDropDown);
		}

		private void colorUIControl1_ColorSelected(object sender, EventArgs e)
		{
			if (m_bIgnoreColorSelection) return;
			popupControlContainer1.HidePopup();

			// The Tag holds the ColorCellInfo that CellChanged stored before it showed the popup.
			// RefreshBinding pushes the color into the bound model, and DrawColorSwatchCell
			// repaints the cell to match.
			ColorCellInfo oEciGrid = (ColorCellInfo)colorUIControl1.Tag;
			oEciGrid.oGrid.RefreshBinding(oEciGrid.ixRow, oEciGrid.ixCol, colorUIControl1.SelectedColor);
			oEciGrid.oGrid.DrawColorSwatchCell(oEciGrid.ixRow, oEciGrid.ixCol, colorUIControl1.SelectedColor);
			m_bChanged = true;
		}

		private void Grid_CurrentCellShowingDropDown(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventArgs e)
		{
			PlotProperyHelper.AdjustLineStyleDropDown(sender, e);
		}

		#region PlotPropertiesMisc form Implementation

		/// <summary>
		/// Get/Set the Plot Properties
		/// </summary> 
		public Model.PlotProperties Settings
		{
			get
			{
				return m_oPlotPropertiess;
			}

			// If the value is null, ResyncToModel returns early, and the grids keep showing the
			// previous values.
			set
			{
				m_oPlotPropertiess = value;
				m_bChanged = false;
				ResyncToModel();
			}
		}

		/// <summary>
		/// Get/Set flag indicating if any property has changed
		/// </summary>
		public bool HasPropertyChanges
		{
			get
			{
				return m_bChanged;
			}

			set
			{
				m_bChanged = value;
			}
		}

		/// <summary>
		/// Rebuilds every grid from the current model and then clears the change flag. If there is
		/// no model, it returns without touching the grids or the flag.
		/// </summary>
		public void ResyncToModel()
		{
			if (m_oPlotPropertiess == null) return;

			ResyncGridImped();
			ResyncGridDirec();
			ResyncGridMisc();
			ResyncGridMarker();

			m_bChanged = false;
		}

		public void CellChanged(Obsaro.UI.Grid.BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			if (sDataMember == EDIT_COLOR)
			{
				ColorCellInfo oEciGrid = new ColorCellInfo();
				oEciGrid.ixCol = ixCol;
				oEciGrid.ixRow = ixRow;
				// The grid is taken from oTag rather than from oSrcGrid, so the helper must have
				// stored the owning grid as the tag of the color cell.
				oEciGrid.oGrid = (Obsaro.UI.Grid.BoundGrid)oTag;		// just in case...

				colorUIControl1.Tag = oEciGrid;
				m_bIgnoreColorSelection = true;
				// The picker opens on the cell's current swatch color, which is its interior back
				// color.
				colorUIControl1.SelectedColor = oEciGrid.oGrid[oEciGrid.ixRow, oEciGrid.ixCol].Interior.BackColor;
				m_bIgnoreColorSelection = false;
				Rectangle r = oEciGrid.oGrid.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(ixRow, ixCol));
				r.Offset(5, 5);
				// The popup appears 5 pixels right of and below the cell's top-left corner,
				// converted to screen coordinates. For example, a cell at (150, 70) in the grid
				// gives grid-screen-origin + (155, 75).
				popupControlContainer1.ShowPopup(oEciGrid.oGrid.PointToScreen(r.Location));
			}
			else
			{
				m_bChanged = true;
			}
		}

		private void ResyncGridImped()
		{
			gridImped.BeginUpdate();

			// These nine entries fill rows 3 to 11 in order (zones 1 to 8, then NoOP at row 11).
			// Their order must match the row labels set in InitializeLiterals.
			Model.PlotMarkerInfo[] oPlotMarkerInfos = new Model.PlotMarkerInfo[] {
				m_oPlotPropertiess.Zone1LineAndMarker, m_oPlotPropertiess.Zone2LineAndMarker, m_oPlotPropertiess.Zone3LineAndMarker,
				m_oPlotPropertiess.Zone4LineAndMarker, m_oPlotPropertiess.Zone5LineAndMarker, m_oPlotPropertiess.Zone6LineAndMarker,
				m_oPlotPropertiess.Zone7LineAndMarker, m_oPlotPropertiess.Zone8LineAndMarker, m_oPlotPropertiess.ZoneNoOPLineAndMarker
			};

			int ix = s_ix1stRowImped;
			foreach (Model.PlotMarkerInfo oPmi in oPlotMarkerInfos)
			{
				PlotProperyHelper.SetupPlotMarkerInfoRow(gridImped, ix, HD2, false, oPmi, this);
				ix++;
			}

			Model.PlotLineInfo[] oPlotLineInfos = new Model.PlotLineInfo[] {
				m_oPlotPropertiess.ProtectedLine, m_oPlotPropertiess.RadialTestLine, m_oPlotPropertiess.UserTestLine
			};

			// Increment to account for the blank separator row
			ix++;
			// After the marker loop ix is 12. The increment above skips hidden row 12, so the
			// three lines land on rows 13, 14 and 15.
			foreach (Model.PlotLineInfo oPli in oPlotLineInfos)
			{
				PlotProperyHelper.SetupPlotLineInfoRow(gridImped, ix, HD2, false, oPli, this);
				ix++;
			}

            Model.PlotLineInfo[] oZMTAPlotInfos = new Model.PlotLineInfo[] {
				m_oPlotPropertiess.ZMtaArcLine, m_oPlotPropertiess.ZMtaLeadLine, m_oPlotPropertiess.ZMtaLagLine,
			};

            // Increment to account for a blank line then the ZMTA section header
            ix++;
            ix++;
            // ix leaves the previous loop at 16. The two increments skip hidden row 16 and the
            // Z-MTA banner at row 17, so the lines fill rows 18 to 20, the last row of the grid.
            foreach (Model.PlotLineInfo oZPli in oZMTAPlotInfos)
			{
                PlotProperyHelper.SetupPlotLineInfoRow(gridImped, ix, HD2, false, oZPli, this);
                ix++;
            }

			gridImped.EndUpdate(true);
		}

		private void ResyncGridDirec()
		{
			gridDirectional.BeginUpdate();

			Model.PlotLineInfo[] oPlotLineInfos = new Model.PlotLineInfo[] {
				m_oPlotPropertiess.Polarizing, m_oPlotPropertiess.DirMtaLine, m_oPlotPropertiess.FaultVolts,
				m_oPlotPropertiess.PreFVolts, m_oPlotPropertiess.FaultAmps, m_oPlotPropertiess.PreFAmps
			};

			// Six lines fill rows 3 to 8, which is the grid's whole RowCount.
			int ix = s_ix1stRowDirec;
			foreach (Model.PlotLineInfo oPli in oPlotLineInfos)
			{
				PlotProperyHelper.SetupPlotLineInfoRow(gridDirectional, ix, HD2, false, oPli, this);
				ix++;
			}

			gridDirectional.EndUpdate(true);
		}

		private void ResyncGridMisc()
		{
			gridMisc.BeginUpdate();

			PlotProperyHelper.SetupPlotLineInfoRow(gridMisc, 3, HD2, false, m_oPlotPropertiess.DifferentialInfeed, this);
			// Row 7 is the Locus row: row 4 is hidden, row 5 is the Swing banner and row 6 is its
			// column header.
			PlotProperyHelper.SetupPlotLineInfoRow(gridMisc, 3 + 4, HD2, false, m_oPlotPropertiess.SwingLocus, this);

			gridMisc.EndUpdate(true);
		}

		private void ResyncGridMarker()
		{
			gridMarker.BeginUpdate();

			Model.PlotAnimatedMarkerInfo oPlotAnimationInfo = m_oPlotPropertiess.CurrentPointMarker;

			// The column argument is 1 here, not HD2, because this grid puts the Visible column
			// first.
			PlotProperyHelper.SetupPlotLineInfoRow(gridMarker, s_ixRowCurMarker, BNR, true, oPlotAnimationInfo, this);
			// Each call pairs a property name with that property's current value for one animation
			// state, in columns 5 to 9.
			PlotProperyHelper.SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM, oPlotAnimationInfo, "PrefaultColor", oPlotAnimationInfo.PrefaultColor, this);
			PlotProperyHelper.SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM + 1, oPlotAnimationInfo, "OffsetColor", oPlotAnimationInfo.OffsetColor, this);
			PlotProperyHelper.SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM + 2, oPlotAnimationInfo, "FaultColor", oPlotAnimationInfo.FaultColor, this);
			PlotProperyHelper.SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM + 3, oPlotAnimationInfo, "ExtendColor", oPlotAnimationInfo.ExtendColor, this);
			PlotProperyHelper.SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM + 4, oPlotAnimationInfo, "ResetColor", oPlotAnimationInfo.ResetColor, this);

			gridMarker.EndUpdate(true);
		}

		private void InitializeGrids()
		{ 
			#region Common grid initialization
			Obsaro.UI.Grid.BoundGrid[] aoGrids = new Obsaro.UI.Grid.BoundGrid[] { gridImped, gridMisc, gridDirectional, gridMarker };
			foreach (Obsaro.UI.Grid.BoundGrid oGrid in aoGrids)
			{
				oGrid.BeginUpdate();
            		// Hides header row 0 and header column 0 of each grid, and makes each grid
            		// exactly fit its content.
            		oGrid.HideCols[0] = oGrid.HideRows[0] = true;
					oGrid.ForceGridToExactSize = true;
				oGrid.EndUpdate();
			}
			#endregion
            			
			// Puts the marker grid 10 px below the impedance group. It then centers the grid in
			// the width up to grpMisc.Right, with a minimum of 3. For example, with Right 731 and
			// ExactWidth 632, the integer result is (731 - 632) / 2 = 49.
			gridMarker.Top = 10 + grpImped.Bottom;
            gridMarker.Left = Math.Max(3, (grpMisc.Right - gridMarker.ExactWidth)/2);
		}

		private void InitializeLiterals()
		{
			#region gridImped
			// Replaces the designer's placeholder texts with localized strings. The row numbers
			// follow the same layout that the Resync methods fill.
			gridImped[BNR, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_ImpTitle;
			gridImped[HD2, HD2].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Color;
			gridImped[HD2, HD2+1].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Sz;
			gridImped[HD2, HD2+2].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Style;

			gridImped[3, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Zon(1);
			gridImped[3+1, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Zon(2);
			gridImped[3+2, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Zon(3);
			gridImped[3+3, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Zon(4);
			gridImped[3+4, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Zon(5);
			gridImped[3+5, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Zon(6);
			gridImped[3+6, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Zon(7);
			gridImped[3+7, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Zon(8);
			gridImped[3+8, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_noop;

			// 3+7+3 gives 13, so these three labels sit on rows 13 to 15, the rows
			// SetupPlotLineInfoRow fills after the hidden separator.
			gridImped[3+7+3, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_ProtL;
			gridImped[3+7+4, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_RadLine;
			gridImped[3+7+5, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_UsrLine;

			// Row 17 is the Z-MTA banner, and rows 18 to 20 are the lines it heads.
			gridImped[3+7+6+1, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_ZMTATitle;
			gridImped[3+7+6+2, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Arc;
			gridImped[3+7+6+3, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_MTALead;
			gridImped[3+7+6+4, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_MTALag;
			#endregion

			#region gridDirectionals
			gridDirectional[BNR, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_DirTitle;
			gridDirectional[HD2, HD2].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Color;
			gridDirectional[HD2, HD2 + 1].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Sz;
			gridDirectional[HD2, HD2 + 2].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Style;

			gridDirectional[3, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_PolQ;
			gridDirectional[3 + 1, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_MTALin;
			gridDirectional[3 + 2, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_FaultV;
			gridDirectional[3 + 3, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_PrefV;
			gridDirectional[3 + 4, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_FaultC;
			gridDirectional[3 + 5, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_PrefC;
			#endregion

			#region gridMisc
			gridMisc[BNR, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_DiffPl;
			gridMisc[HD2, HD2].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Color;
			gridMisc[HD2, HD2 + 1].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Sz;
			gridMisc[HD2, HD2 + 2].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Style;
		
			gridMisc[3, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_InfL;

			// Rows 5 and 6 repeat the banner and the Color/Size/Style header for the swing
			// section.
			gridMisc[3+2, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_SingPl;
			gridMisc[3+2+1, HD2].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Color;
			gridMisc[3+2+1, HD2 + 1].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Sz;
			gridMisc[3+2+1, HD2 + 2].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Style;
			
			gridMisc[3+2+2, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_Locus;
			#endregion
		
			#region gridMarker
			gridMarker[BNR, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_MarkerTitle;

			// Row 2 (3-1) is the upper header row, and row 3 holds the per-state captions under
			// the merged animation header.
			gridMarker[3-1, BNR].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Vis;
			gridMarker[3-1, 2].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Color;
			gridMarker[3-1, 3].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Sz;
			gridMarker[3-1, 4].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropGen_Style;

			gridMarker[3-1, ANIM].Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_AnimColor;

			gridMarker[3, ANIM].Text = Obsaro.F6.LocalizedStrings.SR.Prefault;
			gridMarker[3, ANIM+1].Text = Obsaro.F6.LocalizedStrings.SR.Offset;
			gridMarker[3, ANIM+2].Text = Obsaro.F6.LocalizedStrings.SR.Fault;
			gridMarker[3, ANIM + 3].Text = Obsaro.F6.LocalizedStrings.SR.Extend;
			gridMarker[3, ANIM + 4].Text = Obsaro.F6.LocalizedStrings.SR.Reset;
			#endregion

			grpImped.Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_ImpTitle;
			grpDirectional.Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_DirTitle;
			grpMisc.Text = Obsaro.F6.LocalizedStrings.SR.PlotPropMisc_MiscTitle;

			colorUIControl1.UserTabName = Obsaro.Plotting.LocalizedStrings.SR.ColorTab_UserColors;
			// These assignments give the same pairing of tab properties and captions as the
			// designer: CustomTabName gets the Standard text, and StandardTabName gets More.
			colorUIControl1.CustomTabName = Obsaro.Plotting.LocalizedStrings.SR.ColorTab_Standard;
			colorUIControl1.StandardTabName = Obsaro.Plotting.LocalizedStrings.SR.ColorTab_More;
		}

		#endregion
	}
}
