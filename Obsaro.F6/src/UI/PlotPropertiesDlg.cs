/*
 * Edits a PlotProperties object through four grids: general plot lines, axes, test point markers
 * and lines, and the current point marker. Assigning Settings binds each editable cell to a member
 * of one of the settings' sub-objects and draws the colour swatches. The grids report each value
 * edit through CellChanged, which marks the settings changed. A colour cell instead opens one
 * shared popup picker preloaded from its swatch, and a pick writes the colour into the bound
 * member, repaints the swatch and marks the change. On load the dialog stacks the grids, places
 * the OK and Cancel buttons and sizes itself, so Settings and Owner must both be set before it is
 * shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;

namespace Obsaro.F6.UI
{
	/// <summary>
	/// Plot properties dialog
	/// </summary>
	public class PlotPropertiesDlg : Form, Obsaro.UI.Grid.ICellChangeListener
	{
        #region Constants and members

        /// <summary>
        /// Member name carried by every colour button binding; CellChanged compares against it to
        /// tell a colour button click apart from a value edit.
        /// </summary>
        private const string EDIT_COLOR = "EditColor";

        /// <summary>
        /// Rows 1 and 2 hold the banner and column headers, so data starts at row 3 in gridGeneral
        /// and gridPoints and at row 4 under the two header rows of gridAxes and gridMarker.
        /// </summary>
        private const int s_ixRow1stGeneral = 3;
        private const int s_ixRow1stPoint = 3;
        /// <summary>
        /// X axis data sits in row 4 and Y axis data in row 5.
        /// </summary>
        private const int s_ixRow1stAxis = 4;
        /// <summary>
        /// gridMarker has a single data row, row 4.
        /// </summary>
        private const int s_ixRowCurMarker = 4;

        private const int BNR = 1, HD2 = 2, HD3 = 3;
        /// <summary>
        /// A line row fills four columns from its first one: visible, colour, thickness, style.
        /// VISL and VISR start the left and right blocks of gridGeneral; MVIS starts the one in
        /// gridMarker.
        /// </summary>
        private const int RHDL = 1, RHDR = 7, VISL = 2, VISR = 8, MVIS = 1;
        /// <summary>
        /// First of the five animation colour columns, 5 to 9 in gridMarker.
        /// </summary>
        private const int ANIM = 5;
        /// <summary>
        /// First data column of gridPoints; column 1 holds the row labels, so each row's four cells
        /// are columns 2 to 5.
        /// </summary>
        private const int FRST = 2;
        /// <summary>
        /// Axis title, major tick and minor tick groups each fill three columns from these.
        /// </summary>
        private const int ATTL = 2, MAJT = 5, MINT = 8;

        /// <summary>
        /// Set by value edits and colour picks, cleared by ResyncToModel, read through
        /// SettingsChanged.
        /// </summary>
        private bool m_bChanged;
        /// <summary>
        /// True only while CellChanged preloads the picker's colour.
        /// </summary>
        private bool m_bIgnoreColorSelection;
        /// <summary>
        /// Read by DoLayout to choose where the buttons go and how tall the form is.
        /// </summary>
        private bool m_bIncludeMarkerProperties;
        /// <summary>
        /// The grids are bound to members of this object's sub-objects, so edits land in the object
        /// the caller assigned.
        /// </summary>
        private PlotProperties m_oSettings;
        /// <summary>
        /// Built once, on the first ResyncGridAxes, from the installed font families; later resyncs
        /// reuse it.
        /// </summary>
        private StringCollection m_cFontNames;

        #endregion


	    #region Constructors and overrides

		/// <summary>
		/// Default constructor
		/// </summary>
        public PlotPropertiesDlg(bool bIncludeMarkerProperties)
		{
			// Must come first, because InitializeGrids and InitializeLiterals use the grids and
			// buttons it creates.
			InitializeComponent();

			InitializeGrids();
			InitializeLiterals();

			// Stored for DoLayout, which runs later in OnLoad.
			m_bIncludeMarkerProperties = bIncludeMarkerProperties;
			// Hidden grids still take part in DoLayout and ResyncToModel.
			gridPoints.Visible = gridMarker.Visible = bIncludeMarkerProperties;
			
            // ColorSelected completes the colour edit that CellChanged starts when a colour button
            // is pressed.
            colorUIControl1.ColorSelected += colorUIControl1_ColorSelected;
            // Only gridPoints gets the drop-down font override.
            gridPoints.CurrentCellShowingDropDown += GridPoints_CurrentCellShowingDropDown;
		}

        /// <summary>
        /// Plot settings edited by the dialog
        /// </summary>
        public PlotProperties Settings
        {
            // Returns the same object that was assigned, with any edits made through the grids.
            get { return m_oSettings; }
            set
            {
                m_oSettings = value;
                // Rebinds all four grids and clears the change flag. A null value throws as soon
                // as ResyncGridGeneral reads its members.
                ResyncToModel();
            }
        }

        /// <summary>
        /// True if any setting was changed
        /// </summary>
        public bool SettingsChanged
        {
            // A picked colour sets this even when it equals the previous one.
            get { return m_bChanged; }
        }

		/// <summary>
		/// Override OnLoad
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// Runs before the centring below, because DoLayout sets the Width and Height that the
			// centring uses.
			DoLayout();

			// Center us over owner
			int x = Owner.Location.X + (Owner.Width - Width) / 2;
			// Owner must be set before the dialog is shown, or this throws. Example: an owner at
			// (100, 100) sized 1200 by 900 with the dialog at 900 by 780 gives (250, 140), centred
			// across and one third down.
			int y = Owner.Location.Y + (Owner.Height - Height) / 3;
			this.Location = new Point(x, y);
		}

        /// <summary>
        /// Finishes a colour edit: closes the popup, then writes the picked colour into the cell
        /// that CellChanged recorded in the picker's Tag.
        /// </summary>
        void colorUIControl1_ColorSelected(object sender, EventArgs e)
        
        {
            // The picker is only being preloaded; nothing was chosen.
            if (m_bIgnoreColorSelection)
                return;

            // Closed before the write, so the popup is gone even if the binding update throws.
            popupControlContainer1.HidePopup();
            // Set by CellChanged when the popup was opened, so this always names the cell whose
            // button was pressed last.
            ColorCellInfo oInfo = (ColorCellInfo)colorUIControl1.Tag;

            // Writes the colour into the bound member first, then repaints the swatch so later
            // reads of the cell's back colour see the new value.
            oInfo.oGrid.RefreshBinding(oInfo.ixRow, oInfo.ixCol, colorUIControl1.SelectedColor);
            oInfo.oGrid.DrawColorSwatchCell(oInfo.ixRow, oInfo.ixCol, colorUIControl1.SelectedColor);

			m_bChanged = true;
        }

        /// <summary>
        /// Each time a drop-down opens in gridPoints, its list is given an Arial font at the list's
        /// current size.
        /// </summary>
        private void GridPoints_CurrentCellShowingDropDown(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventArgs e)
        {
            // Only combo box cells have a list part; for any other cell both stay null and no font
            // is set.
            Syncfusion.Windows.Forms.Grid.GridComboBoxCellRenderer oRenderer = gridPoints.CurrentCell.Renderer as Syncfusion.Windows.Forms.Grid.GridComboBoxCellRenderer;
            Syncfusion.Windows.Forms.Grid.GridComboBoxListBoxPart oListBox = null;

            if (oRenderer != null)
                oListBox = oRenderer.ListBoxPart as Syncfusion.Windows.Forms.Grid.GridComboBoxListBoxPart;


            if (oListBox != null)
                oListBox.Font = new Font("Arial", oListBox.Font.Size);
        }

        #endregion


        #region Grid Layout and database binding

        /// <summary>
        /// Gives the four grids a shared look. InitializeComponent sets ForceGridToExactSize to
        /// false, and it is turned on here, after the design-time setup.
        /// </summary>
        private void InitializeGrids()
        {
            foreach (BoundGrid oGrid in new BoundGrid[] { gridGeneral, gridPoints, gridAxes, gridMarker })
            {
                // BeginUpdate and EndUpdate bracket the changes so each grid applies them
                // together.
                oGrid.BeginUpdate();

                // Row 0 and column 0 are the grid's own headers; the dialog lays out its own from
                // row 1 and column 1.
                oGrid.HideCols[0] = oGrid.HideRows[0] = true;
                oGrid.ForceGridToExactSize = true;
                oGrid.Properties.BackgroundColor = Color.Transparent;
                // Lets a drop-down show up to 25 entries, which matters most for the long font
                // name list in gridAxes.
                oGrid.DropDownRowCount = 25;

                oGrid.EndUpdate();
            }
        }

        /// <summary>
        /// Cell addresses here must match the layout constants and the covered ranges set in
        /// InitializeComponent.
        /// </summary>
        private void InitializeLiterals()
        {
            // Overwrites the design-time texts set in InitializeComponent with localized strings.
            this.Text = Obsaro.F6.LocalizedStrings.SR.TPP_Titile;

            // General properties
            gridGeneral[1, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_General;
            gridGeneral[2, 2].Text = gridGeneral[2, 8].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Visible;
            gridGeneral[2, 3].Text = gridGeneral[2, 9].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Color;
            gridGeneral[2, 4].Text = gridGeneral[2, 10].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Size;
            gridGeneral[2, 5].Text = gridGeneral[2, 11].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Style;
            gridGeneral[3, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Xorigin;
            gridGeneral[4, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Yorigin;
            gridGeneral[5, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_CartGrid;
            gridGeneral[6, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_PolarGrid;
            gridGeneral[3, 7].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Crosshair;
            gridGeneral[4, 7].Text = Obsaro.F6.LocalizedStrings.SR.TPP_ToleranceBars;
            gridGeneral[5, 7].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Background;

            // Axes
            gridAxes[1, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Axes;
            gridAxes[2, 2].Text = Obsaro.F6.LocalizedStrings.SR.TPP_AxisTitle;
            gridAxes[2, 5].Text = Obsaro.F6.LocalizedStrings.SR.TPP_MajorTicks;
            gridAxes[2, 8].Text = Obsaro.F6.LocalizedStrings.SR.TPP_MinorTicks;
            gridAxes[3, 2].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Color;
            gridAxes[3, 3].Text = Obsaro.F6.LocalizedStrings.SR.TPP_FontName;
            gridAxes[3, 4].Text = Obsaro.F6.LocalizedStrings.SR.TPP_FontSize;
            gridAxes[3, 5].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Color;
            gridAxes[3, 6].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Size;
            gridAxes[3, 7].Text = Obsaro.F6.LocalizedStrings.SR.TPP_FontSize;
            gridAxes[3, 8].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Color;
            gridAxes[3, 9].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Size;
            gridAxes[3, 10].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Count;
            gridAxes[4, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Xaxis;
            gridAxes[5, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Yaxis;

            // Test point markers and lines
            gridPoints[1, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_PointMarkers;
            gridPoints[2, 2].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Visible;
            gridPoints[2, 3].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Color;
            gridPoints[2, 4].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Size;
            gridPoints[2, 5].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Style;
            gridPoints[3, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_MarkerExpected;
            gridPoints[4, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_MarkerPass;
            gridPoints[5, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_MarkerFail;
            gridPoints[7, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_MarkerNoopExpected;
            gridPoints[8, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_MarkerNoopPass;
            gridPoints[9, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_MarkerNoopFail;
            gridPoints[11, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Line_Expected;
            gridPoints[12, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Line_Actual;
            gridPoints[13, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_LineCharacteristic;

            // Current point marker
            gridMarker[1, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_CurrentPointMarker;
            gridMarker[2, 1].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Visible;
            gridMarker[2, 2].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Color;
            gridMarker[2, 3].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Size;
            gridMarker[2, 4].Text = Obsaro.F6.LocalizedStrings.SR.TPP_Style;
            gridMarker[2, 5].Text = Obsaro.F6.LocalizedStrings.SR.TPP_AnimationColors;
            gridMarker[3, 5].Text = Obsaro.F6.LocalizedStrings.SR.TPP_StatePrefault;
            gridMarker[3, 6].Text = Obsaro.F6.LocalizedStrings.SR.TPP_StateOffset;
            gridMarker[3, 7].Text = Obsaro.F6.LocalizedStrings.SR.TPP_StateFault;
            gridMarker[3, 8].Text = Obsaro.F6.LocalizedStrings.SR.TPP_StateExtend;
            gridMarker[3, 9].Text = Obsaro.F6.LocalizedStrings.SR.TPP_StateReset;

            // The button texts come from a different string resource class than the rest of the
            // dialog.
            btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
            btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;

            // The colour picker's tab names are localized here as well.
            colorUIControl1.CustomTabName = Obsaro.Plotting.LocalizedStrings.SR.ColorTab_Standard;
            colorUIControl1.StandardTabName = Obsaro.Plotting.LocalizedStrings.SR.ColorTab_Full;
        }

        /// <summary>
        /// Rebinds every grid from m_oSettings. Hidden grids are rebound too, so this works
        /// whatever flag the constructor received.
        /// </summary>
        private void ResyncToModel()
        {
            ResyncGridGeneral();
            ResyncGridAxes();
            ResyncGridPoints();
            ResyncGridMarker();

            // Cleared after every grid is rebound, so each newly assigned settings object starts
            // as unchanged.
            m_bChanged = false;
        }

        /// <summary>
        /// Binds six line settings into the two side-by-side blocks of gridGeneral, plus the
        /// background colour cell.
        /// </summary>
        private void ResyncGridGeneral()
        {
            gridGeneral.BeginUpdate();

            // The order of this array decides which row each setting lands in: X origin row 3, Y
            // origin row 4, Cartesian grid row 5 and polar grid row 6 on the left; crosshair row 3
            // and tolerance bars row 4 on the right.
            PlotLineInfo[] psInfo = new PlotLineInfo[] {
                m_oSettings.XAxisOrigin, m_oSettings.YAxisOrigin, m_oSettings.CartesianGrid, m_oSettings.PolarGrid, 
                m_oSettings.CrosshairCursor, m_oSettings.ToleranceBars };

            // The first four entries fill rows 3 to 6 of the left block.
            for (int ix = 0; ix < 4; ++ix)
                SetupPlotLineInfoRow(gridGeneral, s_ixRow1stGeneral + ix, VISL, psInfo[ix]);

            // Entries 4 and 5 fill rows 3 and 4 of the right block.
            for (int ix = 0; ix < 2; ++ix)
                SetupPlotLineInfoRow(gridGeneral, s_ixRow1stGeneral + ix, VISR, psInfo[ix + 4]);

            // Background color
            SetupColorSelectorCell(gridGeneral, ANIM, VISR + 1, m_oSettings, "PlotBackcolor", m_oSettings.PlotBackcolor);

            gridGeneral.EndUpdate(true);
        }

        /// <summary>
        /// Binds the X and Y axis rows. The font name list is built before either row is bound,
        /// because SetupAxisInfoRow hands it to the font name cells.
        /// </summary>
        private void ResyncGridAxes()
        {
            if (m_cFontNames == null)
            {
                m_cFontNames = new StringCollection();

                // GetName(0) asks for each family name in the neutral language.
                System.Drawing.Text.InstalledFontCollection oCollection = new System.Drawing.Text.InstalledFontCollection();
                foreach (System.Drawing.FontFamily oFamily in oCollection.Families)
                    m_cFontNames.Add(oFamily.GetName(0));

                // Applied only on the first resync, together with building the font list, and
                // covers the minor tick colour cells of both axis rows.
                gridAxes.SetBaseStyle(EGridBaseStyle.Invisible, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRow1stAxis, MINT, s_ixRow1stAxis+1, MINT));
            }

            gridAxes.BeginUpdate();

            // Axes
            SetupAxisInfoRow(s_ixRow1stAxis + 0, m_oSettings.XAxisInfo);
            SetupAxisInfoRow(s_ixRow1stAxis + 1, m_oSettings.YAxisInfo);

            gridAxes.EndUpdate(true);
        }

        /// <summary>
        /// Marker rows 3 to 5 and 7 to 9 use the marker style list, and line rows 11 to 13 use the
        /// pen style list. Rows 6 and 10 are the 5 pixel spacer rows made invisible in
        /// InitializeComponent.
        /// </summary>
        private void ResyncGridPoints()
        {
            gridPoints.BeginUpdate();

            // Markers
            SetupPlotMarkerInfoRow(gridPoints, 3, FRST, m_oSettings.ExpectedValueMarker);
            SetupPlotMarkerInfoRow(gridPoints, 4, FRST, m_oSettings.PassValueMarker);
            SetupPlotMarkerInfoRow(gridPoints, 5, FRST, m_oSettings.FailValueMarker);
            SetupPlotMarkerInfoRow(gridPoints, 7, FRST, m_oSettings.NoOpExpectedMarker);
            SetupPlotMarkerInfoRow(gridPoints, 8, FRST, m_oSettings.NoOpPassMarker);
            SetupPlotMarkerInfoRow(gridPoints, 9, FRST, m_oSettings.NoOpFailMarker);
            SetupPlotLineInfoRow(gridPoints, 11, FRST, m_oSettings.ExpectedValueLine);
            SetupPlotLineInfoRow(gridPoints, 12, FRST, m_oSettings.ActualValueLine);
            SetupPlotLineInfoRow(gridPoints, 13, FRST, m_oSettings.ExtendedValueLine);
            
            gridPoints.EndUpdate(true);
        }

        /// <summary>
        /// Fills the single row of gridMarker: the line-style cells in columns 1 to 4, then the
        /// five animation state colours in columns 5 to 9.
        /// </summary>
        private void ResyncGridMarker()
        {
            gridMarker.BeginUpdate();

            // Markers
            PlotAnimatedMarkerInfo oInfo = m_oSettings.CurrentPointMarker;

            // CurrentPointMarker is passed where a PlotLineInfo is expected, so its Visible,
            // Color, Thickness and PenStyle fill columns 1 to 4.
            SetupPlotLineInfoRow(gridMarker, s_ixRowCurMarker, MVIS, oInfo);
            SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM + 0, oInfo, "PrefaultColor", oInfo.PrefaultColor);
            SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM + 1, oInfo, "OffsetColor", oInfo.OffsetColor);
            SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM + 2, oInfo, "FaultColor", oInfo.FaultColor);
            SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM + 3, oInfo, "ExtendColor", oInfo.ExtendColor);
            SetupColorSelectorCell(gridMarker, s_ixRowCurMarker, ANIM + 4, oInfo, "ResetColor", oInfo.ResetColor);
            
            gridMarker.EndUpdate(true);
        }

        /// <summary>
        /// Binds one row of four cells from ixCol: Visible, Color, Thickness as a whole number, and
        /// PenStyle.
        /// </summary>
        private void SetupPlotLineInfoRow(BoundGrid oGrid, int ixRow, int ixCol, PlotLineInfo oInfo)
        {
            // Main BooleanEditor bound to PlotLineInfo.Visible

            oGrid.SetCheckBoxBinding(ixRow, ixCol,
                            this, null, oInfo, "Visible");

            // Example: gridGeneral row 3 from VISL (2) uses columns 2 to 5, and from VISR (8) uses
            // columns 8 to 11.
            SetupColorSelectorCell(oGrid, ixRow, ixCol + 1, oInfo, "Color", oInfo.Color);

            // IntegerEditor bound to PlotLineInfo.Thickness

            oGrid.SetIntegerBinding(ixRow, ixCol + 2,
                this, null, oInfo, "Thickness", "0");

            // EnumEditor bound to PlotLineInfo.PenStyle

            oGrid.SetEnumBinding(ixRow, ixCol + 3,
                this, null, oInfo, "PenStyle",
                F6Shared.Localizer, typeof(Iocomp.Types.PlotPenStyle), "SYM");
        }

        /// <summary>
        /// Like SetupPlotLineInfoRow, but the style list offers only the seven marker shapes given
        /// here.
        /// </summary>
        private void SetupPlotMarkerInfoRow(BoundGrid oGrid, int ixRow, int ixCol, PlotMarkerInfo oInfo)
        {
            // Main BooleanEditor bound to PlotMarkerInfo.Visible

            oGrid.SetCheckBoxBinding(ixRow, ixCol,
                this, null, oInfo, "Visible");

            // The swatch is drawn from oInfo.Color, the same member the button is bound to.
            SetupColorSelectorCell(oGrid, ixRow, ixCol + 1, oInfo, "Color", oInfo.Color);

            // IntegerEditor bound to PlotMarkerInfo.Thickness

            oGrid.SetIntegerBinding(ixRow, ixCol + 2,
                this, null, oInfo, "Thickness", "0");

            // EnumListEditor bound to PlotMarkerInfo.MarkerStyle
            oGrid.SetEnumBindingList(ixRow, ixCol + 3,
                this, null, oInfo, "MarkerStyle",
                F6Shared.Localizer, typeof(Iocomp.Types.PlotMarkerStyle), "SYM",
                Iocomp.Types.PlotMarkerStyle.TriangleDown,
                Iocomp.Types.PlotMarkerStyle.TriangleUp,
                Iocomp.Types.PlotMarkerStyle.Circle,
                Iocomp.Types.PlotMarkerStyle.Square,
                Iocomp.Types.PlotMarkerStyle.Diamond,
                Iocomp.Types.PlotMarkerStyle.Star4,
                Iocomp.Types.PlotMarkerStyle.Star5 );
        }

        /// <summary>
        /// Fills the title, major tick and minor tick groups of one axis row; font names come from
        /// m_cFontNames, so ResyncGridAxes builds that list first.
        /// </summary>
        private void SetupAxisInfoRow(int ixRow, PlotAxisInfo oInfo)
        {
            // Axis title color
            SetupColorSelectorCell(gridAxes, ixRow, ATTL, oInfo.AxisTitleInfo, "TitleColor", oInfo.AxisTitleInfo.TitleColor);

            // FontName
            gridAxes.SetChoiceListBinding(
                ixRow, ATTL + 1,
                this, null, oInfo.AxisTitleInfo, "FontName", m_cFontNames );

            // Axis title font size
            gridAxes.SetFloatBinding(
                ixRow, ATTL + 2,
                this, null, oInfo.AxisTitleInfo, "TitleFontSize", "0.#");

            // Major tick info

            SetupColorSelectorCell(gridAxes, ixRow, MAJT, oInfo.MajorTickInfo, "Color", oInfo.MajorTickInfo.Color);

            // Tick length is edited as a whole number.
            gridAxes.SetIntegerBinding(
                ixRow, MAJT + 1,
                this, null, oInfo.MajorTickInfo, "Length", "0");

            // The format shows at most one decimal place, so 12 displays as 12 and 10.5 as 10.5.
            // This cell is column 7, under the second Font Size header.
            gridAxes.SetFloatBinding(
                ixRow, MAJT + 2,
                this, null, oInfo.MajorTickInfo, "FontSize", "0.#");

            // Minor tick info

            SetupColorSelectorCell(gridAxes, ixRow, MINT, oInfo.MinorTickInfo, "Color", oInfo.MinorTickInfo.Color);

            gridAxes.SetIntegerBinding(
                ixRow, MINT + 1,
                this, null, oInfo.MinorTickInfo, "Length", "0");

            // Example for the X axis row 4: title cells in columns 2 to 4, major ticks in 5 to 7,
            // minor ticks in 8 to 10.
            gridAxes.SetIntegerBinding(
                ixRow, MINT + 2,
                this, null, oInfo.MinorTickInfo, "TickCount", "0");
        }

        /// <summary>
        /// The swatch drawn here is the only place CellChanged reads the current colour from.
        /// </summary>
        private void SetupColorSelectorCell(BoundGrid oGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, Color cColor)
        {
            // Passes the owning grid as the tag, which CellChanged casts back to find the cell to
            // preload from and later repaint.
            oGrid.SetButtonBinding(
                ixRow, ixCol,
                this, oGrid, oDataSource, sDataMember, 
                ECustomCellModel.ColorSelector, EDIT_COLOR, new string[] {EDIT_COLOR});
                
            // The caller passes the bound member's current value, so the swatch starts out
            // matching the model.
            oGrid.DrawColorSwatchCell(ixRow, ixCol, cColor);
        }

        /// <summary>
        /// Listener callback for every cell bound with this dialog as listener, in all four grids.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // A colour button click reports EDIT_COLOR as its member and only opens the picker;
            // its change flag is set later in colorUIControl1_ColorSelected. Every other
            // notification is a value edit and marks the settings changed.
            if (sDataMember == EDIT_COLOR)
            {
                // A new record replaces the picker's Tag on each click, so only the most recently
                // pressed colour button is remembered.
                ColorCellInfo oInfo = new ColorCellInfo();

                oInfo.ixCol = ixCol;
                oInfo.ixRow = ixRow;
                // SetButtonBinding passes the owning grid as the tag, which lets one popup serve
                // all four grids.
                oInfo.oGrid = (BoundGrid)oTag;

                colorUIControl1.Tag = oInfo;

                // Raised while preloading the picker, so that any ColorSelected fired by setting
                // SelectedColor is not taken as a user pick that closes the popup and writes the
                // colour back.
                m_bIgnoreColorSelection = true;
                // The picker is preloaded from the swatch's back colour, so every colour cell must
                // have its swatch drawn by SetupColorSelectorCell before it can be edited.
                colorUIControl1.SelectedColor = oInfo.oGrid[oInfo.ixRow, oInfo.ixCol].Interior.BackColor;
                m_bIgnoreColorSelection = false;

                // The rectangle is in the grid's own coordinates; PointToScreen turns its corner
                // into the screen point the popup needs.
                Rectangle oRect = oInfo.oGrid.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(ixRow, ixCol));
                // Shifted 5 pixels right and down from the cell's top-left corner, so the popup
                // opens over the cell it edits.
                oRect.Offset(5, 5);

                popupControlContainer1.ShowPopup(oInfo.oGrid.PointToScreen(oRect.Location));
			}
			else
				m_bChanged = true;
		}           

        #endregion


        #region Layout Method
        /// <summary>
        /// Stacks the grids top to bottom, centres the narrower ones within the width set by
        /// gridGeneral, places the buttons and sizes the form to fit.
        /// </summary>
        private void DoLayout()
        {
            // Layout is suspended while positions are set and resumed without an immediate layout
            // pass.
            this.SuspendLayout();

            const int GAPS = 20;

            gridGeneral.Left = GAPS;
            // Width includes the border, and Width is assigned from xRight, so xRight adds the
            // border size. Example: left 20, grid width 847 and a 6 pixel border give 20 + 847 +
            // 20 + 6 = 893.
            int xRight = gridGeneral.Right + GAPS + (this.Width - this.ClientRectangle.Width);
            gridGeneral.Top = 5;
            // Each grid starts 10 pixels below the one above. Example: gridGeneral at top 5 with
            // height 179 puts gridAxes at 5 + 179 + 10 = 194.
            gridAxes.Top = gridGeneral.Bottom + GAPS/2;
            // gridPoints is positioned even when hidden, so its height still pushes gridMarker
            // down.
            gridPoints.Top = gridAxes.Bottom + GAPS/2;
            gridMarker.Top = gridPoints.Bottom + GAPS/2;

            // Centred within 0..xRight; a 706 wide grid with xRight 893 gets left (893 - 706) / 2
            // = 93.
            gridAxes.Left = (xRight - gridAxes.Width) / 2;
            gridPoints.Left = (xRight - gridPoints.Width) / 2;
            gridMarker.Left = (xRight - gridMarker.Width) / 2;

            // With markers shown, the 30 pixel buttons sit level with the bottom of gridMarker;
            // otherwise they sit below gridAxes.
            btnOK.Top = btnCancel.Top = m_bIncludeMarkerProperties ?  gridMarker.Bottom - 30 : gridAxes.Bottom + GAPS;
            // Uses gridMarker's position even when it is hidden.
            btnOK.Left = gridMarker.Right + GAPS;
            btnCancel.Left = btnOK.Right + GAPS / 2;

            // Example: with xRight 893 and a 632 wide gridMarker, gridMarker spans 130 to 762, OK
            // spans 782 to 877, Cancel spans 887 to 982, and the width becomes max(893, 1002) =
            // 1002.
            this.Width = Math.Max(xRight, btnCancel.Right + GAPS);
            // Without markers, the height ends 20 pixels below the buttons; the border height is
            // added back as for the width.
            this.Height = (m_bIncludeMarkerProperties ? gridMarker.Bottom + GAPS : btnOK.Bottom + 20) + (this.Height - this.ClientRectangle.Height);

            this.ResumeLayout(false);
        }
        #endregion


        #region Components

        #region Form components

        /// <summary>
        /// Holds the popup container and both buttons, which are constructed with it, and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.GradientPanel pnlGradient;
        private Obsaro.UI.Shared.HintPanelButton btnCancel;
        private Obsaro.UI.Shared.HintPanelButton btnOK;
        /// <summary>
        /// Each grid reports its edits to this dialog through CellChanged.
        /// </summary>
        private Obsaro.UI.Grid.BoundGrid gridGeneral;
        private Obsaro.UI.Grid.BoundGrid gridPoints;
        private Obsaro.UI.Grid.BoundGrid gridAxes;
        private Obsaro.UI.Grid.BoundGrid gridMarker;
        /// <summary>
        /// A single popup that serves every colour cell in all four grids.
        /// </summary>
        private Syncfusion.Windows.Forms.PopupControlContainer popupControlContainer1;
        /// <summary>
        /// Sits inside the popup. Its Tag holds the grid, row and column of the colour cell being
        /// edited.
        /// </summary>
        private Syncfusion.Windows.Forms.ColorUIControl colorUIControl1;

        #endregion


        /// <summary>
        /// Dispose method
        /// </summary>
        /// <param name="disposing"></param>
            protected override void Dispose(bool disposing)
            {
            // Only an explicit dispose releases the component container; the base class call runs
            // in either case.
            if (disposing)
            {
            if (components != null)
            {
            components.Dispose();
            }
            }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Component initialization
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.MetroColorTable metroColorTable1 = new Syncfusion.Windows.Forms.MetroColorTable();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle42 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle43 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle44 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle45 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle46 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle48 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle52 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle53 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle54 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle55 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle56 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle57 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle58 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle59 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle60 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle61 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle62 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle63 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle64 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle65 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle66 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle67 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle68 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle69 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle70 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle71 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle72 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle73 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle74 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle75 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle76 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle77 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.pnlGradient = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.popupControlContainer1 = new Syncfusion.Windows.Forms.PopupControlContainer(this.components);
            this.colorUIControl1 = new Syncfusion.Windows.Forms.ColorUIControl();
            this.gridMarker = new Obsaro.UI.Grid.BoundGrid();
            this.gridAxes = new Obsaro.UI.Grid.BoundGrid();
            this.gridPoints = new Obsaro.UI.Grid.BoundGrid();
            this.gridGeneral = new Obsaro.UI.Grid.BoundGrid();
            this.btnCancel = new Obsaro.UI.Shared.HintPanelButton(this.components);
            this.btnOK = new Obsaro.UI.Shared.HintPanelButton(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).BeginInit();
            this.pnlGradient.SuspendLayout();
            this.popupControlContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMarker)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAxes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGeneral)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlGradient
            // 
            this.pnlGradient.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(232)))), ((int)(((byte)(239))))), System.Drawing.Color.AliceBlue);
            this.pnlGradient.Controls.Add(this.popupControlContainer1);
            this.pnlGradient.Controls.Add(this.gridMarker);
            this.pnlGradient.Controls.Add(this.gridAxes);
            this.pnlGradient.Controls.Add(this.gridPoints);
            this.pnlGradient.Controls.Add(this.gridGeneral);
            this.pnlGradient.Controls.Add(this.btnCancel);
            this.pnlGradient.Controls.Add(this.btnOK);
            this.pnlGradient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlGradient.Location = new System.Drawing.Point(0, 0);
            this.pnlGradient.Name = "pnlGradient";
            this.pnlGradient.Size = new System.Drawing.Size(1149, 779);
            this.pnlGradient.TabIndex = 0;
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.Controls.Add(this.colorUIControl1);
            this.popupControlContainer1.Location = new System.Drawing.Point(745, 365);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(205, 224);
            this.popupControlContainer1.TabIndex = 22;
            this.popupControlContainer1.Visible = false;
            // 
            // colorUIControl1
            // 
            this.colorUIControl1.BeforeTouchSize = new System.Drawing.Size(205, 224);
            this.colorUIControl1.ColorGroups = Syncfusion.Windows.Forms.ColorUIGroups.CustomColors | Syncfusion.Windows.Forms.ColorUIGroups.StandardColors;
            this.colorUIControl1.CustomTabName = "$Standard";
            this.colorUIControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorUIControl1.Flag = false;
            this.colorUIControl1.Location = new System.Drawing.Point(0, 0);
            this.colorUIControl1.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(17)))), ((int)(((byte)(158)))), ((int)(((byte)(218)))));
            this.colorUIControl1.MetroForeColor = System.Drawing.Color.White;
            this.colorUIControl1.Name = "colorUIControl1";
            metroColorTable1.ArrowChecked = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(149)))), ((int)(((byte)(152)))));
            metroColorTable1.ArrowCheckedBorderColor = System.Drawing.Color.Empty;
            metroColorTable1.ArrowInActive = System.Drawing.Color.White;
            metroColorTable1.ArrowNormal = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
            metroColorTable1.ArrowNormalBackGround = System.Drawing.Color.Empty;
            metroColorTable1.ArrowNormalBorderColor = System.Drawing.Color.Empty;
            metroColorTable1.ArrowPushed = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(90)))));
            metroColorTable1.ArrowPushedBackGround = System.Drawing.Color.Empty;
            metroColorTable1.ArrowPushedBorderColor = System.Drawing.Color.Empty;
            metroColorTable1.ScrollerBackground = System.Drawing.Color.White;
            metroColorTable1.ThumbChecked = System.Drawing.Color.FromArgb(((int)(((byte)(147)))), ((int)(((byte)(149)))), ((int)(((byte)(152)))));
            metroColorTable1.ThumbCheckedBorderColor = System.Drawing.Color.Empty;
            metroColorTable1.ThumbInActive = System.Drawing.Color.White;
            metroColorTable1.ThumbNormal = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(198)))), ((int)(((byte)(198)))));
            metroColorTable1.ThumbNormalBorderColor = System.Drawing.Color.Empty;
            metroColorTable1.ThumbPushed = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(89)))), ((int)(((byte)(90)))));
            metroColorTable1.ThumbPushedBorder = System.Drawing.Color.Empty;
            metroColorTable1.ThumbPushedBorderColor = System.Drawing.Color.Empty;
            this.colorUIControl1.ScrollMetroColorTable = metroColorTable1;
            this.colorUIControl1.SelectedColorGroup = Syncfusion.Windows.Forms.ColorUISelectedGroup.CustomColors;
            this.colorUIControl1.ShowUserSelectionColors = true;
            this.colorUIControl1.Size = new System.Drawing.Size(205, 224);
            this.colorUIControl1.StandardTabName = "$More";
            this.colorUIControl1.TabIndex = 0;
            this.colorUIControl1.Text = "colorUIControl1";
            this.colorUIControl1.UserTabName = "$User Colors";
            // 
            // gridMarker
            // 
            this.gridMarker.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridMarker.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ResetCurrentCell;
            this.gridMarker.ColCount = 9;
            this.gridMarker.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 47),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 79),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 65)});
            this.gridMarker.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4)});
            this.gridMarker.DefaultColWidth = 100;
            this.gridMarker.DefaultRowHeight = 23;
            this.gridMarker.ForceGridToExactSize = false;
            this.gridMarker.ForceVerticalFitToParent = false;
            this.gridMarker.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridMarker.HighlightFrozenLine = false;
            this.gridMarker.HMargin = 10;
            this.gridMarker.HorizontalThumbTrack = true;
            this.gridMarker.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridMarker.HScrollPixel = true;
            this.gridMarker.Location = new System.Drawing.Point(10, 650);
            this.gridMarker.MaxRows = -1;
            this.gridMarker.Name = "gridMarker";
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Current Point Marker";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle2.StyleInfo.Text = "$Visible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Color";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Size";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Style";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Animation Colors by State (during test run)";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle7.StyleInfo.BaseStyle = "";
            gridRangeStyle7.StyleInfo.Text = "";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle8.StyleInfo.Text = "$Prefault";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle9.StyleInfo.Text = "$Offset";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle10.StyleInfo.Text = "$Fault";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle11.StyleInfo.Text = "$Extend";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle12.StyleInfo.Text = "$Reset";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle13.StyleInfo.BaseStyle = "";
            this.gridMarker.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9,
            gridRangeStyle10,
            gridRangeStyle11,
            gridRangeStyle12,
            gridRangeStyle13});
            this.gridMarker.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeExceptFrozen;
            this.gridMarker.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridMarker.RowCount = 4;
            this.gridMarker.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridMarker.Size = new System.Drawing.Size(632, 122);
            this.gridMarker.SizingParent = this.pnlGradient;
            this.gridMarker.SmartSizeBox = false;
            this.gridMarker.TabIndex = 21;
            this.gridMarker.ThemesEnabled = true;
            this.gridMarker.UseNewLayoutApproach = false;
            this.gridMarker.UseRightToLeftCompatibleTextBox = true;
            this.gridMarker.VerticalThumbTrack = true;
            this.gridMarker.VMargin = 10;
            this.gridMarker.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridMarker.VScrollPixel = true;
            this.gridMarker.WatermarkString = null;
            this.gridMarker.WrapByColumns = false;
            // 
            // gridAxes
            // 
            this.gridAxes.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridAxes.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ResetCurrentCell;
            this.gridAxes.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 115),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 55)});
            this.gridAxes.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 8, 2, 10)});
            this.gridAxes.DefaultColWidth = 100;
            this.gridAxes.DefaultRowHeight = 23;
            this.gridAxes.ForceGridToExactSize = false;
            this.gridAxes.ForceVerticalFitToParent = false;
            this.gridAxes.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridAxes.HighlightFrozenLine = false;
            this.gridAxes.HMargin = 10;
            this.gridAxes.HorizontalThumbTrack = true;
            this.gridAxes.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridAxes.HScrollPixel = true;
            this.gridAxes.Location = new System.Drawing.Point(10, 190);
            this.gridAxes.MaxRows = -1;
            this.gridAxes.Name = "gridAxes";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle14.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle14.StyleInfo.Text = "$Axes";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Axis Title";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.StyleInfo.Text = "$Major Ticks";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle18.StyleInfo.Text = "$Minor Ticks";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle19.StyleInfo.Text = "$Color";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle20.StyleInfo.Text = "$FontName";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle21.StyleInfo.Text = "$Font Size";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle22.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle22.StyleInfo.Text = "$Color";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle23.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle23.StyleInfo.Text = "$Size";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle24.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle24.StyleInfo.Text = "$Font Size";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle25.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle25.StyleInfo.Text = "$Color";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
            gridRangeStyle26.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle26.StyleInfo.Text = "$Size";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 10);
            gridRangeStyle27.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle27.StyleInfo.Text = "$Count";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle28.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle28.StyleInfo.Text = "$X Axis";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 2, 5, 2);
            gridRangeStyle29.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 5, 5, 5);
            gridRangeStyle30.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 8, 5, 8);
            gridRangeStyle31.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle32.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle32.StyleInfo.Text = "$Y Axis";
            this.gridAxes.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle14,
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32});
            this.gridAxes.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeExceptFrozen;
            this.gridAxes.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridAxes.RowCount = 5;
            this.gridAxes.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridAxes.Size = new System.Drawing.Size(706, 150);
            this.gridAxes.SizingParent = this.pnlGradient;
            this.gridAxes.SmartSizeBox = false;
            this.gridAxes.TabIndex = 20;
            this.gridAxes.ThemesEnabled = true;
            this.gridAxes.UseNewLayoutApproach = false;
            this.gridAxes.UseRightToLeftCompatibleTextBox = true;
            this.gridAxes.VerticalThumbTrack = true;
            this.gridAxes.VMargin = 10;
            this.gridAxes.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridAxes.VScrollPixel = true;
            this.gridAxes.WatermarkString = null;
            this.gridAxes.WrapByColumns = false;
            // 
            // gridPoints
            // 
            this.gridPoints.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridPoints.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ResetCurrentCell;
            this.gridPoints.ColCount = 5;
            this.gridPoints.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 325),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 74)});
            this.gridPoints.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5)});
            this.gridPoints.DefaultColWidth = 100;
            this.gridPoints.DefaultRowHeight = 23;
            this.gridPoints.ForceGridToExactSize = false;
            this.gridPoints.ForceVerticalFitToParent = false;
            this.gridPoints.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridPoints.HighlightFrozenLine = false;
            this.gridPoints.HMargin = 10;
            this.gridPoints.HorizontalThumbTrack = true;
            this.gridPoints.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridPoints.HScrollPixel = true;
            this.gridPoints.Location = new System.Drawing.Point(10, 345);
            this.gridPoints.MaxRows = -1;
            this.gridPoints.Name = "gridPoints";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle33.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle33.StyleInfo.Text = "$Test Point Markers and Connecting Lines";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle34.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle35.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle35.StyleInfo.Text = "$Visible";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle36.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle36.StyleInfo.Text = "$Color";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle37.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle37.StyleInfo.Text = "$Size";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle38.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle38.StyleInfo.Text = "$Style";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle39.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle39.StyleInfo.Text = "$Expected Value Marker";
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 5, 3);
            gridRangeStyle40.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle41.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle41.StyleInfo.Text = "$Passed Marker";
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle42.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle42.StyleInfo.Text = "$Failed Marker";
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(6);
            gridRangeStyle43.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle44.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle44.StyleInfo.Text = "$NO-OP Expected Marker";
            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 3, 9, 3);
            gridRangeStyle45.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle46.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle46.StyleInfo.Text = "$NO-OP Passed Marker";
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle47.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle47.StyleInfo.Text = "$NO-OP Failed Marker";
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(10);
            gridRangeStyle48.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle49.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle49.StyleInfo.Text = "$Expected Values Connecting Line";
            gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 3, 13, 3);
            gridRangeStyle50.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle51.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle51.StyleInfo.Text = "$Actual Values Connecting Line";
            gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
            gridRangeStyle52.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle52.StyleInfo.Text = "$Extended Caracteristic  Line(Out of Zone)";
            this.gridPoints.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle33,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle38,
            gridRangeStyle39,
            gridRangeStyle40,
            gridRangeStyle41,
            gridRangeStyle42,
            gridRangeStyle43,
            gridRangeStyle44,
            gridRangeStyle45,
            gridRangeStyle46,
            gridRangeStyle47,
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle52});
            this.gridPoints.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeExceptFrozen;
            this.gridPoints.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridPoints.RowCount = 13;
            this.gridPoints.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(10, 5)});
            this.gridPoints.Size = new System.Drawing.Size(632, 299);
            this.gridPoints.SizingParent = this.pnlGradient;
            this.gridPoints.SmartSizeBox = false;
            this.gridPoints.TabIndex = 19;
            this.gridPoints.ThemesEnabled = true;
            this.gridPoints.UseNewLayoutApproach = false;
            this.gridPoints.UseRightToLeftCompatibleTextBox = true;
            this.gridPoints.VerticalThumbTrack = true;
            this.gridPoints.VMargin = 10;
            this.gridPoints.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridPoints.VScrollPixel = true;
            this.gridPoints.WatermarkString = null;
            this.gridPoints.WrapByColumns = false;
            // 
            // gridGeneral
            // 
            this.gridGeneral.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridGeneral.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ResetCurrentCell;
            this.gridGeneral.ColCount = 11;
            this.gridGeneral.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 140),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 5),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 140),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(11, 85)});
            this.gridGeneral.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 11)});
            this.gridGeneral.DefaultColWidth = 100;
            this.gridGeneral.DefaultRowHeight = 23;
            this.gridGeneral.ForceGridToExactSize = false;
            this.gridGeneral.ForceVerticalFitToParent = false;
            this.gridGeneral.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridGeneral.HighlightFrozenLine = false;
            this.gridGeneral.HMargin = 10;
            this.gridGeneral.HorizontalThumbTrack = true;
            this.gridGeneral.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridGeneral.HScrollPixel = true;
            this.gridGeneral.Location = new System.Drawing.Point(10, 5);
            this.gridGeneral.MaxRows = -1;
            this.gridGeneral.Name = "gridGeneral";
            gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle53.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle54.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle54.StyleInfo.Text = "$General Properties";
            gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle55.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle56.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle56.StyleInfo.Text = "$Visible";
            gridRangeStyle57.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle57.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle57.StyleInfo.Text = "$Color";
            gridRangeStyle58.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle58.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle58.StyleInfo.Text = "$Size";
            gridRangeStyle59.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle59.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle59.StyleInfo.Text = "$Style";
            gridRangeStyle60.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
            gridRangeStyle60.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle61.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle61.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle61.StyleInfo.Text = "$Visible";
            gridRangeStyle62.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle62.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle62.StyleInfo.Text = "$Color";
            gridRangeStyle63.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
            gridRangeStyle63.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle63.StyleInfo.Text = "$Size";
            gridRangeStyle64.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 11);
            gridRangeStyle64.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle64.StyleInfo.Text = "$Style";
            gridRangeStyle65.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle65.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle65.StyleInfo.Text = "X-Axis Origin";
            gridRangeStyle66.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 6, 3);
            gridRangeStyle66.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle67.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
            gridRangeStyle67.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle67.StyleInfo.Text = "$Crosshair Cursor";
            gridRangeStyle68.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 9, 5, 9);
            gridRangeStyle68.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle69.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle69.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle69.StyleInfo.Text = "Y-Axis Origin";
            gridRangeStyle70.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 7);
            gridRangeStyle70.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle70.StyleInfo.Text = "Tolerance Bars";
            gridRangeStyle71.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle71.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle71.StyleInfo.Text = "$Cartesian Grid";
            gridRangeStyle72.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 7);
            gridRangeStyle72.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle72.StyleInfo.Text = "$Plot Background";
            gridRangeStyle73.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 8, 6, 8);
            gridRangeStyle73.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle74.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 10, 6, 11);
            gridRangeStyle74.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle75.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle75.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle75.StyleInfo.Text = "$Polar Grid";
            gridRangeStyle76.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 7);
            gridRangeStyle76.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle76.StyleInfo.Text = "";
            gridRangeStyle77.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 9, 6, 11);
            gridRangeStyle77.StyleInfo.BaseStyle = "Invisible";
            this.gridGeneral.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle53,
            gridRangeStyle54,
            gridRangeStyle55,
            gridRangeStyle56,
            gridRangeStyle57,
            gridRangeStyle58,
            gridRangeStyle59,
            gridRangeStyle60,
            gridRangeStyle61,
            gridRangeStyle62,
            gridRangeStyle63,
            gridRangeStyle64,
            gridRangeStyle65,
            gridRangeStyle66,
            gridRangeStyle67,
            gridRangeStyle68,
            gridRangeStyle69,
            gridRangeStyle70,
            gridRangeStyle71,
            gridRangeStyle72,
            gridRangeStyle73,
            gridRangeStyle74,
            gridRangeStyle75,
            gridRangeStyle76,
            gridRangeStyle77});
            this.gridGeneral.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Default | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeExceptFrozen;
            this.gridGeneral.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridGeneral.RowCount = 6;
            this.gridGeneral.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridGeneral.Size = new System.Drawing.Size(847, 179);
            this.gridGeneral.SizingParent = this.pnlGradient;
            this.gridGeneral.SmartSizeBox = false;
            this.gridGeneral.TabIndex = 18;
            this.gridGeneral.ThemesEnabled = true;
            this.gridGeneral.UseNewLayoutApproach = false;
            this.gridGeneral.UseRightToLeftCompatibleTextBox = true;
            this.gridGeneral.VerticalThumbTrack = true;
            this.gridGeneral.VMargin = 10;
            this.gridGeneral.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridGeneral.VScrollPixel = true;
            this.gridGeneral.WatermarkString = null;
            this.gridGeneral.WrapByColumns = false;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnCancel.Location = new System.Drawing.Point(797, 668);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 30);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.ForeColor = System.Drawing.Color.DarkBlue;
            this.btnOK.Location = new System.Drawing.Point(683, 668);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 30);
            this.btnOK.TabIndex = 16;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // TestPointsPlotPropertiesDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1149, 779);
            this.Controls.Add(this.pnlGradient);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TestPointsPlotPropertiesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "$Plot Properties - Test Points";
            ((System.ComponentModel.ISupportInitialize)(this.pnlGradient)).EndInit();
            this.pnlGradient.ResumeLayout(false);
            this.popupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridMarker)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAxes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridGeneral)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
    
}
