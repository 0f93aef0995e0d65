/*
 * Edits a PlotProperties object through three Syncfusion grids stacked vertically: general plot
 * lines, axis details, and test-point markers and connecting lines. Assigning Settings stores the
 * object and calls ResyncToModel, which fills each grid's rows through PlotProperyHelper and
 * passes this control as the cell change listener. Grid edits come back through CellChanged. A
 * cell bound to the EditColor member opens the color popup; any other edit raises the change flag.
 * The popup's Tag carries the target cell from CellChanged to colorUIControl1_ColorSelected, which
 * pushes the chosen color into that cell and redraws its swatch.
 */
using Obsaro.Plotting.Components;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Grid.Helper;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.GridTypeControls;
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.UI
{
    /// <summary>
    /// UI to edit the values on a plot
    /// </summary>
    public partial class PlotPopertiesGeneral : UserControl, ICellChangeListener
    {

        /// <summary>
        /// Data member name that CellChanged treats as a request to open the color picker rather
        /// than as a finished edit.
        /// </summary>
        const string EDIT_COLOR = "EditColor";

        /// <summary>
        /// First data row of each grid. The general and points grids have a banner row 1 and one
        /// header row 2, so data starts at 3. The axes grid has header rows 2 and 3, so its X and Y
        /// rows are 4 and 5.
        /// </summary>
        const int s_ixRow1stGeneral = 3;
        const int s_ixRow1stPoint = 3;
        const int s_ixRow1stAxis = 4;

        /// <summary>Banner row</summary>
        const int BNR = 1;
        /// <summary>Header row 2</summary>
        const int HD2 = 2;
        /// <summary>Header row 3</summary>
        const int HD3 = 3;

        /// <summary>
        /// Row-header columns of the left and right halves of the general grid. Column 6 between
        /// them is a 5-pixel invisible spacer.
        /// </summary>
        const int RHDL = 1;
        const int RHDR = 7;
        /// <summary>
        /// First value column (Visible) of each half of the general grid; Color, Size and Style
        /// follow at +1, +2 and +3.
        /// </summary>
        const int VISL = 2;
        const int VISR = 8;


        /// <summary>
        /// First value column in the axes and points grids, next to the row-header column 1.
        /// </summary>
        const int FRST = 2;
        const int ATTL = 2;
        const int MAJT = 5;     // Major Ticks
        const int MINT = 8;     // Minor Ticks

        /// <summary>
        /// Set by any edit or color pick; cleared whenever the grids are reloaded from the model.
        /// </summary>
        bool m_bChanged;
        /// <summary>
        /// Raised while CellChanged presets the picker's color, so that programmatic change is not
        /// handled as a user pick.
        /// </summary>
        bool m_bIgnoreColorSelection;

        /// <summary>
        /// Model being edited; while it is null, ResyncToModel does nothing.
        /// </summary>
        PlotProperties m_oPlotProperties;

        /// <summary>
        /// Gets and sets the plot properties obhect on the dialog
        /// </summary>
        public PlotProperties Settings
        {
            get { return m_oPlotProperties; }
            // Clears the change flag and reloads every grid from the new object.
            set { m_oPlotProperties = value; m_bChanged = false; ResyncToModel(); }
        }

        /// <summary>
        /// Gets and sets a flag that indicates whether or not updates have been made on the dialog
        /// </summary>
        public bool HasPropertyChanges
        {
            get { return m_bChanged; }
            // Lets the owner reset or force the flag, for example after applying the settings.
            set { m_bChanged = value; }
        }


        /// <summary>
        /// Class constructor.
        /// </summary>
        public PlotPopertiesGeneral()
        {
            // Order matters: InitializeGrids measures the designer-built grids, and
            // InitializeLiterals then replaces the designer's placeholder texts with localized
            // strings.
            this.InitializeComponent();
            this.InitializeGrids();
            this.InitializeLiterals();

            colorUIControl1.ColorSelected += new EventHandler(colorUIControl1_ColorSelected);

            // The points and general grids route drop-down opening through the helper that adjusts
            // line-style lists.
            gridPoints.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(Grid_CurrentCellShowingDropDown);
            gridGeneral.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(Grid_CurrentCellShowingDropDown);
        }

        /// <summary>Called when a color is selected
        /// </summary>
        private void colorUIControl1_ColorSelected(object sender, System.EventArgs e)
        {
            // Without this guard, presetting the picker in CellChanged would hide the popup, write
            // the old color back and mark the control changed.
            if (m_bIgnoreColorSelection) return;

            popupControlContainer1.HidePopup();

            // Tag holds the grid, row and column recorded by CellChanged when the popup was
            // opened.
            ColorCellInfo oInfo = (ColorCellInfo)colorUIControl1.Tag;

            // The color is first pushed into the cell's binding, then its swatch is repainted to
            // show it.
            oInfo.oGrid.RefreshBinding(oInfo.ixRow, oInfo.ixCol, colorUIControl1.SelectedColor);
            oInfo.oGrid.DrawColorSwatchCell(oInfo.ixRow, oInfo.ixCol, colorUIControl1.SelectedColor);

            m_bChanged = true;
        }

        void Grid_CurrentCellShowingDropDown(object sender, GridCurrentCellShowingDropDownEventArgs e)
        {
            PlotProperyHelper.AdjustLineStyleDropDown(sender, e);
        }

        /// <summary>Called when the user changes the plot properties object and we need to get the UI in synch with it
        /// </summary>
        public void ResyncToModel()
        {
            // Nothing is loaded until Settings has been assigned a non-null object.
            if (m_oPlotProperties == null) return;

            this.ResyncGridGeneral();
            this.ResyncGridAxes();
            this.ResyncGridPoints();

            // The grids now match the model, so edits made before the reload no longer count.
            m_bChanged = false;
        }

        /// <summary>
        /// Called when a grid cell is changed
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // For color cells, oTag carries the owning grid, which is recorded with the row and
            // column for the later ColorSelected handler.
            if (sDataMember == EDIT_COLOR)
            {
                ColorCellInfo oInfo = new ColorCellInfo();
                oInfo.ixCol = ixCol;
                oInfo.ixRow = ixRow;
                oInfo.oGrid = (BoundGrid)oTag;

                colorUIControl1.Tag = oInfo;
                m_bIgnoreColorSelection = true;
                // Starts the picker at the cell's current swatch color; the flag stops this
                // assignment from counting as a pick.
                colorUIControl1.SelectedColor = oInfo.oGrid[oInfo.ixRow, oInfo.ixCol].Interior.BackColor;
                m_bIgnoreColorSelection = false;

                // Opens the popup 5 pixels right of and below the cell's top-left corner,
                // converted to screen coordinates.
                Rectangle rectCell = oInfo.oGrid.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
                rectCell.Offset(5, 5);
                popupControlContainer1.ShowPopup(oInfo.oGrid.PointToScreen(rectCell.Location));
            }
            else
            {
                // Any other bound cell edit only marks the control as changed.
                m_bChanged = true;
            }
        }

        private void ResyncGridGeneral()
        {
            gridGeneral.BeginUpdate();

            // Array order fixes the layout. Entries 0 to 4 fill the left half, rows 3 to 7;
            // entries 5 to 7 fill the right half, rows 3 to 5. For example, ToleranceBars at index
            // 5 goes to row 3, column 8.
            PlotLineInfo[] m_rgPlotLines = new PlotLineInfo[] {	m_oPlotProperties.XAxisOrigin,
															    m_oPlotProperties.YAxisOrigin, 
															    m_oPlotProperties.CrosshairCursor, 
															    m_oPlotProperties.CartesianGrid, 
															    m_oPlotProperties.PolarGrid, 
															    m_oPlotProperties.ToleranceBars, 
															    m_oPlotProperties.ToleranceLine,
                                                                m_oPlotProperties.HighlightLine};

            for (int ix = 0; ix < 5; ix++)
            {
                PlotProperyHelper.SetupPlotLineInfoRow(gridGeneral, s_ixRow1stGeneral + ix, VISL, true, m_rgPlotLines[ix], this);
            }

            for (int ix = 0; ix < 3; ix++)
            {
                PlotProperyHelper.SetupPlotLineInfoRow(gridGeneral, s_ixRow1stGeneral + ix, VISR, true, m_rgPlotLines[ix + 5], this);
            }
            // Rows 6 and 7 of the right half hold only a color cell in column 9, because the
            // designer makes columns 8, 10 and 11 of those rows invisible.
            PlotProperyHelper.SetupColorSelectorCell(gridGeneral, 6, 9, m_oPlotProperties, "PlotBackcolor", m_oPlotProperties.PlotBackcolor, this);
            PlotProperyHelper.SetupColorSelectorCell(gridGeneral, 7, 9, m_oPlotProperties, "PlotForecolor", m_oPlotProperties.PlotForecolor, this);
          
            gridGeneral.EndUpdate(true);

        }
        private void ResyncGridAxes()
        {
            gridAxes.BeginUpdate(); 

            // X axis on row 4 and Y axis on row 5, with values starting at column 2.
            PlotProperyHelper.SetupAxisInfoRow(gridAxes, s_ixRow1stAxis, FRST, m_oPlotProperties.XAxisInfo, this);
            PlotProperyHelper.SetupAxisInfoRow(gridAxes, s_ixRow1stAxis + 1, FRST, m_oPlotProperties.YAxisInfo, this);

            gridAxes.EndUpdate(true);
        }
        private void ResyncGridPoints()
        {
            gridPoints.BeginUpdate();

            // Marker rows are 3 to 6 and NO-OP marker rows are 8 to 10. Rows 7 and 11 are 5-pixel
            // invisible spacers, so these two rows are numbered outright.
            PlotProperyHelper.SetupPlotMarkerInfoRow(gridPoints, s_ixRow1stPoint, FRST, true, m_oPlotProperties.ExpectedValueMarker, this);
            PlotProperyHelper.SetupPlotMarkerInfoRow(gridPoints, s_ixRow1stPoint + 1, FRST, true, m_oPlotProperties.PassValueMarker, this);
            PlotProperyHelper.SetupPlotMarkerInfoRow(gridPoints, s_ixRow1stPoint + 2, FRST, true, m_oPlotProperties.FailValueMarker, this);
            PlotProperyHelper.SetupPlotMarkerInfoRow(gridPoints, s_ixRow1stPoint + 3, FRST, true, m_oPlotProperties.NotTestedValueMarker, this);

            PlotProperyHelper.SetupPlotMarkerInfoRow(gridPoints, 8, FRST, true, m_oPlotProperties.NoOpExpectedMarker, this);
            PlotProperyHelper.SetupPlotMarkerInfoRow(gridPoints, 9, FRST, true, m_oPlotProperties.NoOpPassMarker, this);
            PlotProperyHelper.SetupPlotMarkerInfoRow(gridPoints, 10, FRST, true, m_oPlotProperties.NoOpFailMarker, this);

            // Connecting-line rows 12 to 14 use the plot-line layout instead of the marker layout.
            PlotProperyHelper.SetupPlotLineInfoRow(gridPoints, 12, FRST, true, m_oPlotProperties.ExpectedValueLine, this);
            PlotProperyHelper.SetupPlotLineInfoRow(gridPoints, 13, FRST, true, m_oPlotProperties.ActualValueLine, this);
            PlotProperyHelper.SetupPlotLineInfoRow(gridPoints, 14, FRST, true, m_oPlotProperties.ExtendedValueLine, this);
            
            gridPoints.EndUpdate(true);
        }
        private void InitializeGrids()
        {
            // Tracks the widest grid's exact width, which is used below to center all three grids.
            int ixWidthMax = 0;
            foreach (BoundGrid oGrid in new BoundGrid[] { gridGeneral, gridAxes, gridPoints })
            {
                oGrid.BeginUpdate();

                // Hide the header column and header row.
                oGrid.HideCols[0] = oGrid.HideRows[0] = true;
                // Together with ForceGridToExactSize, this fixes each grid to the summed size of
                // its columns and rows, so ExactWidth is final once EndUpdate runs.
                oGrid.AllowColumnResizeUsingCellBoundaries = false;
                //Force it to be the exact size of the columns. Don't resize columns or rows dynamically
                oGrid.ForceGridToExactSize = true;


                oGrid.EndUpdate();

                // Width is chosen to be the size of the widest grid.
                if (oGrid.ExactWidth > ixWidthMax)
                    ixWidthMax = oGrid.ExactWidth;
            }

            // The grids are stacked top to bottom in the order general, axes, points, with a
            // 10-pixel gap between each.
            int yOffset = 10;

            // Everything is center aligned
            gridAxes.Top = yOffset + gridGeneral.Bottom;
            gridPoints.Top = yOffset + gridAxes.Bottom;
            // Centers each grid within the widest one, with a left edge of at least 3. For
            // example, a widest grid of 800 and a grid width of 600 give a left of 100.
            gridGeneral.Left = Math.Max(3, (ixWidthMax - gridGeneral.ExactWidth) / 2);
            gridAxes.Left = Math.Max(3, (ixWidthMax - gridAxes.ExactWidth) / 2);
            gridPoints.Left = Math.Max(3, (ixWidthMax - gridPoints.ExactWidth) / 2);

            //default style for axis grids
            gridAxes.SetBaseStyle(EGridBaseStyle.ComboBoxReadOnly,
                GridRangeInfo.Cells(s_ixRow1stAxis, MINT, s_ixRow1stAxis + 1, MINT));
        }

        /// <summary>
        /// Overwrites the designer's placeholder header texts with localized strings, using the
        /// same row and column constants as the resync methods.
        /// </summary>
        private void InitializeLiterals()
        {
            // General Properties grid headers
            GridControl grid;
            grid = this.gridGeneral; grid[BNR, RHDL].Text = SR.PlotPropGen_Gen;
            grid[HD2, VISL].Text = SR.PlotPropGen_Vis;
            grid[HD2, VISL + 1].Text = SR.PlotPropGen_Color;
            grid[HD2, VISL + 2].Text = SR.PlotPropGen_Sz;
            grid[HD2, VISL + 3].Text = SR.PlotPropGen_Style;
            grid[HD2, VISR].Text = SR.PlotPropGen_Vis;
            grid[HD2, VISR + 1].Text = SR.PlotPropGen_Color;
            grid[HD2, VISR + 2].Text = SR.PlotPropGen_Sz;
            grid[HD2, VISR + 3].Text = SR.PlotPropGen_Style;
            grid[HD2 + 1, RHDL].Text = SR.PlotPropGen_Xorig;
            grid[HD2 + 2, RHDL].Text = SR.PlotPropGen_Yorig;
            grid[HD2 + 3, RHDL].Text = SR.PlotPropGen_Cross;
            grid[HD2 + 4, RHDL].Text = SR.PlotPropGen_Cart;
            grid[HD2 + 5, RHDL].Text = SR.PlotPropGen_Polar;
            // Right-half row headers, placed in column 7 next to the rows that ResyncGridGeneral
            // fills from index 5 onward.
            grid[HD2 + 1, RHDR].Text = SR.PlotPropGen_TolBar;
            grid[HD2 + 2, RHDR].Text = SR.PlotPropGen_TolLin;
            grid[HD2 + 3, RHDR].Text = SR.PlotPropGen_High;
            grid[HD2 + 4, RHDR].Text = SR.PlotPropGen_BG;
            grid[HD2 + 5, RHDR].Text = SR.PlotPropGen_FG;


            grid = gridAxes;
            // Axes grid literals
            grid[BNR, RHDL].Text = SR.PlotPropGen_AxDet;
            grid[HD2, FRST].Text = SR.PlotPropGen_AxTitl;
            // FRST + 3 is column 5, where the three-column Major Ticks header starts.
            grid[HD2, FRST + 3].Text = SR.PlotPropGen_MajT;
            grid[HD2, MINT].Text = SR.PlotPropGen_MinT;
            grid[HD2 + 2, RHDL].Text = SR.PlotPropGen_Xax;
            grid[HD2 + 3, RHDL].Text = SR.PlotPropGen_Yax;
            grid[HD3, FRST].Text = SR.PlotPropGen_Color;
            grid[HD3, FRST + 1].Text = SR.PlotPropGen_Fname;
            grid[HD3, FRST + 2].Text = SR.PlotPropGen_FSize;
            grid[HD3, FRST + 3].Text = SR.PlotPropGen_Color;
            grid[HD3, FRST + 4].Text = SR.PlotPropGen_Sz;
            grid[HD3, FRST + 5].Text = SR.PlotPropGen_FSize;
            grid[HD3, FRST + 6].Text = SR.PlotPropGen_Color;
            grid[HD3, FRST + 7].Text = SR.PlotPropGen_Sz;
            grid[HD3, FRST + 8].Text = SR.PlotPropGen_Count;

            grid[BNR, FRST + 2].Text = SR.PlotPropGen_Xax;
            grid[BNR, FRST + 3].Text = SR.PlotPropGen_Yax;


            grid = gridPoints;
            // Test points grid literals
            grid[BNR, RHDL].Text = SR.PlotPropGen_Title3;
            grid[HD2, VISL].Text = SR.PlotPropGen_Vis;
            grid[HD2, VISL + 1].Text = SR.PlotPropGen_Color;
            grid[HD2, VISL + 2].Text = SR.PlotPropGen_Sz;
            grid[HD2, VISL + 3].Text = SR.PlotPropGen_Style;
            // Row labels follow the same row numbers that ResyncGridPoints fills, including the
            // fixed rows after each spacer.
            grid[s_ixRow1stPoint, RHDL].Text = SR.PlotPropGen_ExpValM;
            grid[s_ixRow1stPoint + 1, RHDL].Text = SR.PlotPropGen_PassM;
            grid[s_ixRow1stPoint + 2, RHDL].Text = SR.PlotPropGen_FailM;
            grid[s_ixRow1stPoint + 3, RHDL].Text = SR.PlotPropGen_NoTestM;
            grid[8, RHDL].Text = SR.PlotPropGen_NoExpM;
            grid[9, RHDL].Text = SR.PlotPropGen_NoPassM;
            grid[10, RHDL].Text = SR.PlotPropGen_NoFailM;
            grid[12, RHDL].Text = SR.PlotPropGen_ExpLine;
            grid[13, RHDL].Text = SR.PlotPropGen_ActLine;
            grid[14, RHDL].Text = SR.PlotPropGen_ExtLin;

            // Picker tab captions come from the plotting library's localized strings.
            colorUIControl1.UserTabName = Obsaro.Plotting.LocalizedStrings.SR.ColorTab_UserColors;
            colorUIControl1.CustomTabName = Obsaro.Plotting.LocalizedStrings.SR.ColorTab_Standard;
            colorUIControl1.StandardTabName = Obsaro.Plotting.LocalizedStrings.SR.ColorTab_More;

        }
    }
}
