using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.Analysis.Calculator.Rendering;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using CysaRo.LocalizedStrings;
using Obsaro.Util;
using Syncfusion.Drawing;
using Syncfusion.ComponentModel;
using Syncfusion.Styles;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;


namespace Obsaro.UI.Grid
{
  /// <summary>
  /// StyledGrid, a derived from GridControl provides
  /// static style definitions to all its derived classes
  /// and additionally provides common behavior regardless
  /// of parent usage.
  /// </summary>
  /// <remarks>usages should inherit off of this class and
  /// override virtual behavior and functionality unique to their usage.</remarks>
  public class StyledGrid : GridControl {

    #region Static Style Definition
    // Cell borders
    public static GridBorder s_oStdBorder = new GridBorder(GridBorderStyle.Solid, Color.Black, GridBorderWeight.Thin);
    public static GridBorder s_oBorderNone = new GridBorder(GridBorderStyle.None);
    public static GridBorder s_oSubsection = new GridBorder(GridBorderStyle.DashDotDot, Color.DarkBlue, GridBorderWeight.Thin);
    public static GridBorder s_oDottedExtraThin = new GridBorder(GridBorderStyle.Dotted, SystemColors.ControlDark, GridBorderWeight.ExtraThin);
    public static GridBorder s_oRegionSelect = new GridBorder(GridBorderStyle.DashDotDot, Color.Maroon, GridBorderWeight.Medium);
    public static GridBorder s_oBorderSolid = new GridBorder(GridBorderStyle.DashDotDot);

    // Cell backgrounds
    private static Color s_oReadOnlyBG = StylePreferences.GridReadonlyCellBackColor;
    private static Color s_oSelectedRowBG = StylePreferences.GridSelectedRowBackColor;
    private static Color s_oHeaderBG = StylePreferences.GridHeaderBackColor;
    private static Color s_oStdCellBG = SystemColors.Window;
    private static BrushInfo WHITE_BRUSHINFO = new BrushInfo(Color.White);
    private static BrushInfo ROW_SELECT_BRUSH = new BrushInfo( s_oSelectedRowBG );
    #endregion

    /// <summary>
    /// Register static properties whosw defaults must be altered.  This is performed
    /// here rather than in internal static constructors to prevent within instance
    /// type constructors that may impose inherittance blocks after changes were made.
    /// </summary>
    static StyledGrid()  {
      // Setting the UseOldHiddenScrollLogic to true allows NOT showing the grid's hidden cells
      // at the beginning and end of table. This is normally handled by the UseNewLayoutApproach.
      GridControlBase.UseOldHiddenScrollLogic = true;

      // by default, GridStyleInfoStore.TagProperty.Cloneable = true -- this forces a down-stream
      // object to have to implement a private indexer property - i.e. 'this[property index]' with get/set.
      // I would rather the StyledGrid just be more lenient on the requirement of objects used with the Tag property.
      // In short: making this property not necessarily cloneable.
      GridStyleInfoStore.TagProperty.IsCloneable = false;
      GridStyleInfoStore.TagProperty.IsDisposable = false;
    }

    #region --- Private Fields - only accessible using public properties

    private bool m_bDesignMode;
    private bool m_bForceVerticalFitToParent;
    private bool m_bForceExact;
    private bool m_bWrapByColumns;

    private int m_iMaxRows = -1; // max row count for vertical fit to parent
    private int m_iHMargin = 10;
    private int m_iVMargin = 10;

    private int m_ixSelectedRow = -1; // when in single select mode, this is the single selected row
    private int m_ixRowPrevCellClick = -1; // for two click editiable cells
    private int m_ixColPrevCellClick = -1; // for two click editiable cells
    private int m_ixRow2ClickEditing = -1; // for two click editable cells
    private int m_ixCol2ClickEditing = -1; // for two click editable cells

    private string m_sWatermark; // display watermark
    private Control m_oSizingParent; // the control who's size dictates the sizes of the grid

    private EGridRowSelectionMode m_eRowSelectionMode;

    private int m_ixMarkerColumn = -1;

    private int m_icHeaderRows;
    private int m_icFooterRows;

    private List<GridRangeInfo> m_cRowGroupSelections;
    private List<int> m_cSelectedRows = new List<int>();
    private Font m_oDropDownFont; // font last assigned to a combo drop-down list
    #endregion

    public StyledGrid() : base() {
      // Design-time detection makes the constructor, RowSelectionMode and sizing skip work that
      // needs a running form.
      m_bDesignMode = LicenseManager.UsageMode == LicenseUsageMode.Designtime;

      // Custom cell components
      base.CellModels.Add( RemoveItemCellModel.CELL_TYPE, new RemoveItemCellModel( Model ) );
      // Each custom cell type is registered under its CELL_TYPE name. CustomCellModelName must map
      // every ECustomCellModel value to one of these names, or MakeCustomCell sets an unknown cell
      // type.
      base.CellModels.Add( RemoveMultiCellModel.CELL_TYPE, new RemoveMultiCellModel( Model ) );
      base.CellModels.Add( AddItemCellModel.CELL_TYPE, new AddItemCellModel( Model ) );
      base.CellModels.Add( AddMultiCellModel.CELL_TYPE, new AddMultiCellModel( Model ) );
      base.CellModels.Add( AttachCellModel.CELL_TYPE, new AttachCellModel( Model ) );
      base.CellModels.Add( ExtendItemCellModel.CELL_TYPE, new ExtendItemCellModel( Model ) );
      base.CellModels.Add( ResizeLRCellModel.CELL_TYPE, new ResizeLRCellModel( Model ) );
      base.CellModels.Add( FillDownCellModel.CELL_TYPE, new FillDownCellModel( Model ));
      base.CellModels.Add( AddRemoveItemCellModel.CELL_TYPE, new AddRemoveItemCellModel( Model ) );
      base.CellModels.Add( DeleteInsertCellModel.CELL_TYPE, new DeleteInsertCellModel( Model ) );
      base.CellModels.Add( EllipsisCellModel.CELL_TYPE, new EllipsisCellModel( Model ) );
      base.CellModels.Add( HelpCellModel.CELL_TYPE, new HelpCellModel( Model ) );
      base.CellModels.Add( ComboEllipsisCellModel.CELL_TYPE, new ComboEllipsisCellModel( Model ) );
      base.CellModels.Add( DropdownCellModel.CELL_TYPE, new DropdownCellModel( Model ) );
      base.CellModels.Add( DecimalUpDownCellModel.CELL_TYPE, new DecimalUpDownCellModel( Model ) );
      base.CellModels.Add( EvroviaProbesCellModel.CELL_TYPE, new EvroviaProbesCellModel( Model ) );
      base.CellModels.Add( PlotOverlaysCellModel.CELL_TYPE, new PlotOverlaysCellModel( Model ) );
      base.CellModels.Add( UndoCellModel.CELL_TYPE, new UndoCellModel( Model ) );
      base.CellModels.Add( RedoCellModel.CELL_TYPE, new RedoCellModel( Model ) );
      base.CellModels.Add( DownloadCellModel.CELL_TYPE, new DownloadCellModel( Model ) );
      base.CellModels.Add( FindCellModel.CELL_TYPE, new FindCellModel( Model ) );
      base.CellModels.Add( HotspotCellModel.CELL_TYPE, new HotspotCellModel( Model ) );

      // Register a factory style so that the SortHeader renderer is rendered
      base.CellModels.Add( "SortHeader", new GridSortColumnHeaderCellModel( Model ) );

      // we want to default to no scrollbars
      base.VScrollBehavior = GridScrollbarMode.Disabled;
      base.HScrollBehavior = GridScrollbarMode.Disabled;

      // Base styles are registered here, in the constructor, so each instance builds its own map
      // before any cell refers to a style by name.
      ApplyStyles();

      // allow cut, paste, and copy events
      base.CutPaste.ClipboardFlags = (GridDragDropFlags)1544;

      // ensure that the base styles are disabled
      if ( !m_bDesignMode ) {
        // At run time these base styles are locked as disabled, read-only Static cells. A cell
        // using them can be neither edited nor focused.
        foreach ( string sStyleName in new string[]{ "Header", "Invisible", "SelectionTick", "ReadOnly", "TwoClickEditable", "Static" } ) {
          GridStyleInfo oSI = BaseStylesMap[sStyleName].StyleInfo;
          oSI.Enabled = false;
          oSI.ReadOnly = true;
          oSI.CellType = "Static";
        }
      }

      // -1 means the library's drop-down row count is kept (see OnCurrentCellShowingDropDown).
      this.DropDownRowCount = -1;
    }
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public static bool EnableValidateOnPasteCellText { get; set; }

    /// <summary>
    /// When Grid is in BeginUpdate() the grind is
    /// is in readonly and user cannot modify it.
    /// This flag is used to know if data is populated
    /// into grid
    /// </summary>
    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public bool GridIsInUpdate { get; set; }

    /// <summary>
    /// Max rows to fit when in vertical fit to parent grid resizing
    /// </summary>
    public int MaxRows {
      get { return m_iMaxRows;  }
      set { m_iMaxRows = value; }
    }

    /// <summary>
    /// Horizontal margin for resizing grid to parent
    /// </summary>
    public int HMargin {
      get { return m_iHMargin;  }
      set { m_iHMargin = value; }
    }

    /// <summary>
    /// Vertical margin for resizing grid to parent
    /// </summary>
    public int VMargin {
      get { return m_iVMargin;  }
      set { m_iVMargin = value; }
    }

    /// <summary>
    /// Get the exact width of grid to fit all the columns
    /// </summary>
    public int ExactWidth {
      // The totals include row and column 0, so the header row and column are counted in the exact
      // size.
      get { return base.ColWidths.GetTotal( 0, base.ColCount ); }
    }

    /// <summary>
    /// Get the exact height of grid to fit all the rows
    /// </summary>
    public int ExactHeight {
      get { return base.RowHeights.GetTotal( 0, base.RowCount ); }
    }

    /// <summary>
    /// Get the exact size of the grid to fit all the rows and columns
    /// </summary>
    public Size ExactSize {
      get { return new Size( ExactWidth, ExactHeight ); }
    }

    /// <summary>
    /// Number of rows in grid when in drop down mode
    /// </summary>
    [DefaultValue(-1)]
    public int DropDownRowCount { get; set; }

    /// <summary>
    /// Get the currently selected row
    /// </summary>
    public int SelectedRow {
      get { return m_ixSelectedRow; }
    }

    /// <summary>
    /// Standardized horizontal scrollbar height
    /// </summary>
    public static int HScrollbarHeight {
      // The 6 pixels of padding over the system size make the scrollbar allowances slightly larger
      // than the bars themselves.
      get { return SystemInformation.HorizontalScrollBarHeight + 6; }
    }

    /// <summary>
    /// Standardized verical scrollbar width
    /// </summary>
    public static int VScrollbarWidth {
      get { return SystemInformation.VerticalScrollBarWidth + 6; }
    }

    /// <summary>
    /// Whether the grid should attempt to set it size toward fitting its
    /// maximum unless they EXCEED their parents minimums
    /// </summary>
    public bool ForceGridToExactSize {
      get { return m_bForceExact; }
      set { m_bForceExact = value; }
    }

    /// <summary>
    /// Whether the grid should only fit vertically, despire overages in size of width
    /// </summary>
    public bool ForceVerticalFitToParent {
      get { return m_bForceVerticalFitToParent; }
      set { m_bForceVerticalFitToParent = value; }
    }

    /// <summary>
    /// Whether the grid should be wrapped by columns or as normal rich text wiitin
    /// </summary>
    public bool WrapByColumns {
      get { return m_bWrapByColumns; }
      set { m_bWrapByColumns = value; }
    }

    /// <summary>
    /// Watermark to display on top of grid.  Gets changed into a transparent drawing
    /// of the characters in this string.
    /// </summary>
    public string WatermarkString {
      get { return m_sWatermark; }
      set { m_sWatermark = value; }
    }

    /// <summary>
    /// The parent who's client size we should fit the grid to
    /// NOTE - must make some changes to gridcontrol and use of StyledGrids to
    /// allow for a better InitializeLayout to fully handle setting the size
    /// of the grid to appropriate parent.
    /// </summary>
    public Control SizingParent {
      get { return m_oSizingParent; }
      set { SetSizingParent( value ); }
    }

    /// <summary>
    /// Whether to use the newer sizing method where it relies on a PlotLayout
    /// to dictate size based changes.
    /// NOTE: Must change the GridControl to make this true effecctive.  Basically,
    /// if a gridControl's parent is layoutable, then it should really just set its
    /// size based on the parent's control manager or its own.
    /// </summary>
    public bool UseNewLayoutApproach { get; set;  }

    /// <summary>
    /// A convenient way to access base styles map
    /// omitting the need for class inheritance or altering Syncfusion's
    /// default behavior of protected access to GridBaseStylesMap
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public GridBaseStylesMap BaseStylesMap {
      get { return base.BaseStylesMap;  }
      set { base.BaseStylesMap = value; }
    }

    /// <summary>
    /// Row selection mode to be used when making a whole row selectable
    /// as apposed to single cell selections
    /// </summary>
    [Category( "Row Selection")]
    [DefaultValue(EGridRowSelectionMode.Disabled)]
    public EGridRowSelectionMode RowSelectionMode {
      get { return m_eRowSelectionMode; }
      set {
        m_eRowSelectionMode = value;
        // In the designer only the value is stored, and the grid's selection flags are left alone.
        if ( m_bDesignMode ) {
          return;
        }
        // Disabled mode allows any cell selection with no list-box behavior. Single mode selects
        // whole rows by mouse, Shift or keyboard, and multiple mode also allows disjoint rows.
        if ( m_eRowSelectionMode == EGridRowSelectionMode.Disabled ) {
          ListBoxSelectionMode = SelectionMode.None;
          base.AllowSelection = GridSelectionFlags.Any;
        }
        else {
          ListBoxSelectionMode = SelectionMode.One;
          base.AllowSelection = GridSelectionFlags.Row | GridSelectionFlags.Shift | GridSelectionFlags.Keyboard | GridSelectionFlags.AlphaBlend;
          if ( m_eRowSelectionMode == EGridRowSelectionMode.Multiple ) {
            ListBoxSelectionMode = SelectionMode.MultiExtended;
            base.AllowSelection |= GridSelectionFlags.Multiple;
          }
        }
      }
    }

    /// <summary>
    /// Number of header rows
    /// </summary>
    [Category( "Row Selection")]
    [DefaultValue(0)]
    public int HeaderRowCount {
      get { return m_icHeaderRows;  }
      set { m_icHeaderRows = value; }
    }

    /// <summary>
    /// Number of footer rows
    /// </summary>
    [Category( "Row Selection")]
    [DefaultValue(0)]
    public int FooterRowCount {
      get { return m_icFooterRows;  }
      set { m_icFooterRows = value; }
    }

    /// <summary>
    /// Column to display the quad carot marker in
    /// </summary>
    [Category( "Row Selection")]
    [DefaultValue(-1)]
    public int MarkerColumn {
      get { return m_ixMarkerColumn;  }
      set {
        m_ixMarkerColumn = value;
        // Assigning a marker column restyles that whole column as SelectionTick, so its cells show
        // the tick character in the tick font.
        SetBaseStyle( EGridBaseStyle.SelectionTick, GridRangeInfo.Col( m_ixMarkerColumn ) );
      }
    }

    /// <summary>
    /// Set of grid row ranges to include in row group selections
    /// <remarks> A single range includes all selectable rows, another range may contain excluded rows</remarks>
    /// </summary>
    [Category( "Row Selection")]
    [DefaultValue(null)]
    public List<GridRangeInfo> RowGroupSelections {
      get { return m_cRowGroupSelections;  }
      set {
        foreach ( GridRangeInfo oRange in value ) {
        }
        m_cRowGroupSelections = value;
      }
    }

    [Category( "Row Selection")]
    [DefaultValue(null)]
    public List<int> RowGroupSelectionExcludedRows { get; set; }

    [Category( "Row Selection")]
    [DefaultValue(null)]
    public List<int> RowGroupSelectionExcludedCols { get; set; }

    /// <summary>
    /// Columns are set off in groups of this many by a heavier line at the right of each group; 0 for none.
    /// </summary>
    [Category( "Break Groups")]
    [DefaultValue(0)]
    public int BreakGroupColsModulo { get; set; }

    /// <summary>
    /// Rows are set off in groups of this many, counted from the last row up, by a heavier line above each group; 0 for none.
    /// </summary>
    [Category( "Break Groups")]
    [DefaultValue(0)]
    public int BreakGroupRowsModulo { get; set; }

    /// <summary>
    /// The sizes of the first column groups from the left; the groups after them have BreakGroupColsModulo columns.
    /// </summary>
    [Category( "Break Groups")]
    [DefaultValue(null)]
    public int[] CountBreakColGroups_L2R { get; set; }

    /// <summary>
    /// The sizes of the first row groups from the bottom; the groups above them have BreakGroupRowsModulo rows.
    /// </summary>
    [Category( "Break Groups")]
    [DefaultValue(null)]
    public int[] CountBreakRowGroups_B2T { get; set; }

    /// <summary>
    /// The indexes of the last column (or the first row) of each break group.
    /// </summary>
    private List<int> BreakGroupEdges( bool bRows ) {
      List<int> cEdges = new List<int>();
      int iModulo = bRows ? BreakGroupRowsModulo : BreakGroupColsModulo;
      int[] aiCounts = bRows ? CountBreakRowGroups_B2T : CountBreakColGroups_L2R;
      int icItems = bRows ? RowCount : ColCount;
      if ( iModulo <= 0 && ( aiCounts == null || aiCounts.Length == 0 ) ) { return cEdges; }
      int icDone = 0;
      int ixGroup = 0;
      while ( icDone < icItems ) {
        int icGroup = ( aiCounts != null && ixGroup < aiCounts.Length ) ? aiCounts[ixGroup] : iModulo;
        if ( icGroup <= 0 ) { break; }
        icDone += icGroup;
        ixGroup++;
        if ( icDone < icItems ) { cEdges.Add( bRows ? icItems - icDone + 1 : icDone ); }
      }
      return cEdges;
    }

    private void DrawBreakGroups( Graphics g ) {
      using ( Pen oPen = new Pen( Color.DimGray, 2 ) ) {
        foreach ( int ixCol in BreakGroupEdges( false ) ) {
          Rectangle r = RangeInfoToRectangle( GridRangeInfo.Col( ixCol ) );
          if ( r.Width > 0 ) { g.DrawLine( oPen, r.Right - 1, r.Top, r.Right - 1, r.Bottom ); }
        }
        foreach ( int ixRow in BreakGroupEdges( true ) ) {
          Rectangle r = RangeInfoToRectangle( GridRangeInfo.Row( ixRow ) );
          if ( r.Height > 0 ) { g.DrawLine( oPen, r.Left, r.Top, r.Right, r.Top ); }
        }
      }
    }

    public event SelectedRowChangedEventHandler SelectedRowChanged;

    /// <summary>
    /// Expands the table banner rows of each of the given grids
    /// </summary>
    public static void ExpandTableBanners( params StyledGrid[] aoGrid ) {
      foreach ( StyledGrid oGrid in aoGrid ) {
        oGrid.ExpandTableBanners();
      }
    }

    /// <summary>
    /// Sets the image list for an image cell
    /// using this form avoids the need for one grid
    /// that many have multiple image lists.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixCol"></param>
    /// <param name="oImgList">ImageList for selected image cell.</param>
    public void MakeImageCell( int ixRow, int ixCol, ImageList oImgList ) {
      MakeImageCells( GridRangeInfo.Cell( ixRow, ixCol ), oImgList, -1 );
    }

    /// <summary>
    /// Sets the image list for an image cell
    /// using this form avoids the need for one grid
    /// that many have multiple image lists.
    /// </summary>
    public void MakeImageCell( int ixRow, int ixCol, ImageList oImgList, int ixImage ) {
      MakeImageCells( GridRangeInfo.Cell( ixRow, ixCol ), oImgList, ixImage );
    }

    /// <summary>
    /// Sets the image list for an image cel range
    /// using this form avoids the need for one grid
    /// that many have multip1le image lists.
    /// </summary>
    public void MakeImageCells( GridRangeInfo oRange, ImageList oImgList ) {
      MakeImageCells( oRange, oImgList, -1 );
    }

    public void MakeSpinCell( int ixRow, int ixCol, int iMin, int iMax, int iStart, int iStep, bool bWrap ) {
      this [ ixRow, ixCol ].ResetNumericUpDown();
      // The existing numeric settings are reset before the Spin style and the new range are
      // applied, so that no stale values remain.
      this [ ixRow, ixCol ].BaseStyle = BaseStyleName( EGridBaseStyle.Spin );
      this [ ixRow, ixCol ].NumericUpDown = new GridNumericUpDownCellInfo( iMin, iMax, iStart, iStep, bWrap );
    }

    public void MakeDecimalSpinCell( int ixRow, int ixCol, float fMin, float fMax, float fStart, float fStep, bool bWrap, int icDecimalPlaces ) {
      this [ ixRow, ixCol ].ResetNumericUpDown();
      this [ ixRow, ixCol ].BaseStyle = BaseStyleName( EGridBaseStyle.DecimalSpin );
      // The decimal settings are written through a wrapper on the cell's style, so they take
      // effect on the cell itself.
      DecimalUpDownStyleProperties dp = new DecimalUpDownStyleProperties( this [ ixRow, ixCol ] );
      dp.Info = new DecimalUpDownCellInfo( fMin, fMax, fStart, fStep, bWrap, icDecimalPlaces );
    }

    public void MakeCustomCell(int ixRow, int ixCol, ECustomCellModel eCell) {
      this[ixRow, ixCol].CellType = CustomCellModelName(eCell);
    }

    /// <summary>
    /// Sets the image list for an image cel range, with an optional
    /// specified set image
    /// using this form avoids the need for one grid
    /// that many have multip1le image lists.
    /// </summary>
    public void MakeImageCells( GridRangeInfo oRange, ImageList oImgList, int ixImage ) {
      GridStyleInfo oSI = new GridStyleInfo();
      // must use special image cell type to get cell image lists working.
      oSI.BaseStyle = BaseStyleName( EGridBaseStyle.Image );
      oSI.ImageList = oImgList;
      oSI.ImageIndex = ixImage;
      // The cell value is cleared, so the cell shows only the image chosen by ImageIndex, where -1
      // means no image.
      oSI.CellValue = null;
      ChangeCells( oRange, oSI );
    }



    /// <summary>
    /// Clears away the borders around a cell, used when
    /// like cells are presented in seperate columns.
    /// </summary>
    public void ClearCellBorders( int ixRow, int ixCol ) {
      this[ ixRow, ixCol ].Borders.All = s_oBorderNone;
    }

    /// <summary>
    /// Clears away the borders around a range of cells,
    /// used when like cells are presentated in seperate columns
    /// </summary>
    /// <param name="oRange"></param>
    public void ClearCellBorders( GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.Borders.All = s_oBorderNone;
      // Override replaces the borders even where the cells already had their own.
      ChangeCells( oRange, oSI, StyleModifyType.Override );
    }

    /// <summary>
    /// Paints a color as a block, and disables and frezes it's selection
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixCol"></param>
    /// <param name="oColor"></param>
    public void DrawColorSwatchCell( int ixRow, int ixCol, Color oColor ) {
      // The same save-and-restore pattern lets the swatch be restyled even if it is already
      // read-only.
      bool bIgnoreReadOnly = IgnoreReadOnly;
      IgnoreReadOnly = true;
      this.SetBaseStyle( EGridBaseStyle.FlatStatic, GridRangeInfo.Cell( ixRow, ixCol ) );
      // The swatch is a filled square character colored by TextColor, not a painted background, so
      // it follows the cell's font.
      this [ ixRow, ixCol ].Text = "■";
      this [ ixRow, ixCol ].TextColor = oColor;
      this [ ixRow, ixCol ].ReadOnly = true;
      this [ ixRow, ixCol ].Enabled = false;
      this [ ixRow, ixCol ].Font.Size = 11.0f;
      this [ ixRow, ixCol ].Font.Facename = "Tahoma";
      IgnoreReadOnly = bIgnoreReadOnly;
    }

    /// <summary>
    /// Return a rendering of the grid as an image
    /// suitable for adding a an image or pdf
    /// </summary>
    /// <param name="iGridWidth"></param>
    /// <param name="iGridHeight"></param>
    /// <returns></returns>
    public Bitmap GetBitmap( int iGridWidth, int iGridHeight ) {
      Bitmap oBitmap = new Bitmap( iGridWidth, iGridHeight );
      Graphics oGraphics = Graphics.FromImage( oBitmap );
      // first set the background to pure white
      BrushInfo oOriginalBrush = BaseStylesMap[ "Invisible" ].StyleInfo.Interior;
      Color oOriginalColor = BaseStylesMap[ "Invisible" ].StyleInfo.BackColor;
      BaseStylesMap[ "Invisible" ].StyleInfo.Interior = WHITE_BRUSHINFO;
      BaseStylesMap[ "Invisible" ].StyleInfo.BackColor = Color.White;
      BaseStylesMap[ "InvisibleEnabled" ].StyleInfo.Interior = WHITE_BRUSHINFO;
      BaseStylesMap[ "InvisibleEnabled" ].StyleInfo.BackColor = Color.White;
      // DrawGrid paints into the bitmap's own Graphics. The caller owns the returned Bitmap and
      // should dispose it.
      this.DrawGrid( oGraphics, false );
      BaseStylesMap[ "Invisible" ].StyleInfo.Interior = oOriginalBrush;
      BaseStylesMap[ "Invisible" ].StyleInfo.BackColor = oOriginalColor;
      BaseStylesMap[ "InvisibleEnabled" ].StyleInfo.Interior = oOriginalBrush;
      BaseStylesMap[ "InvisibleEnabled" ].StyleInfo.BackColor = oOriginalColor;
      oGraphics.Dispose();

      return oBitmap;
    }

    /// <summary>
    /// Check box style that can have three states, Y, N, and X, where X
    /// is displayed as a filled in check box.
    /// </summary>
    /// <param name="ixRow">Grid row</param>
    /// <param name="ixCol">Grid column</param>
    /// <param name="sIndeterminateValue">"Checkbox Value that is billed in"</param>
    /// <param name="bInitializeTo">Whether to initialize the value to the same value as the indeterminate value specified</param>
    public void SetCheckboxTriState( int ixRow, int ixCol, string sIndeterminateValue, bool bInitializeTo ) {
      this [ ixRow, ixCol ].TriState = true;
      this [ ixRow, ixCol ].CheckBoxOptions.IndetermValue = sIndeterminateValue;
      if ( bInitializeTo ) {
        this [ ixRow, ixCol ].CellValue = sIndeterminateValue;
      }
    }

    /// <summary>
    /// Clear's user making styles
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixCol"></param>
    public void ClearCellStyles( int ixRow, int ixCol ) {
      ClearCellStyles( GridRangeInfo.Cell( ixRow, ixCol ) );
    }

    /// <summary>
    /// Clears the cell styles to undo user made style mondafications
    /// </summary>
    /// <param name="oInfo"></param>
    public void ClearCellStyles( GridRangeInfo oInfo ) {
      GridStyleInfo oSI = new GridStyleInfo();
      // Copying an empty style drops the cell's own formatting, so the cell falls back to its base
      // style.
      ChangeCells( oInfo, oSI, StyleModifyType.Copy );
    }

    /// <summary>
    /// Sets the base style name of a givne grid cell using the enumeration EGridBaseStyle
    /// <remarks>all base styles are defined in static constructors</remarks>
    /// </summary>
    public void SetBaseStyle( int ixRow, int ixCol, EGridBaseStyle eBaseStyle ) {
      this [ ixRow, ixCol ].BaseStyle = BaseStyleName( eBaseStyle );
    }

    /// <summary>
    /// Sets the base style name of a givne range of grid cells using the enumeration EGridBaseStyle
    /// <remarks>all base styles are defined in static constructors</remarks>
    /// </summary>
    public void SetBaseStyle( EGridBaseStyle eBaseStyle, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.BaseStyle = BaseStyleName( eBaseStyle );
      this.ChangeCells( oRange, oSI );
    }

    public void CopyBaseStyle( int ixRow, int ixCol, EGridBaseStyle eBaseStyle ) {
      GridBaseStyle oBaseStyle = BaseStylesMap[ BaseStyleName( eBaseStyle ) ];
      // Copy puts the base style's settings directly into the cell, so later changes to the base
      // style no longer reach it.
      ChangeCells( GridRangeInfo.Cell( ixRow, ixCol ), oBaseStyle.StyleInfo, StyleModifyType.Copy );
    }
    public void CopyBaseStyle( EGridBaseStyle eBaseStyle, GridRangeInfo oRange ) {
      GridBaseStyle oBaseStyle = BaseStylesMap[ BaseStyleName( eBaseStyle ) ];
      ChangeCells( oRange, oBaseStyle.StyleInfo, StyleModifyType.Copy );
    }

    public void SetCellBackColor( int ixRow, int ixCol, Color oColor ) {
      SetCellBackColor( oColor, GridRangeInfo.Cell( ixRow, ixCol ) );
    }

    [Obsolete( "use SetCellBackColor (Color, GridRangeInfo", false )]
    public void SetCellsBackColor( Color oColor, GridRangeInfo oRange ) {
      SetCellBackColor( oColor, oRange );
    }

    public void SetCellBackColor( Color oColor, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.BackColor = oColor;
      ChangeCells( oRange, oSI );
    }

    public void SetCellInterior( int ixRow, int ixCol, BrushInfo oBrushInfo ) {
      SetCellInterior( oBrushInfo, GridRangeInfo.Cell( ixRow, ixCol ) );
    }

    public void SetCellInterior( BrushInfo oBrushInfo, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.Interior = oBrushInfo;
      ChangeCells( oRange, oSI );
    }

    public void SetCellTextColor( Color oColor, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.TextColor = oColor;
      ChangeCells( oRange, oSI );
    }

    public void SetCellForecolor( int ixRow, int ixCol, Color oColor ) {
      SetCellForecolor( oColor, GridRangeInfo.Cell( ixRow, ixCol ) );
    }

    public void SetCellForecolor( Color oColor, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.TextColor = oColor;
      ChangeCells( oRange, oSI );
    }

    [Obsolete( "Obsolete, use SetCellDisabled", false )]
    public void SetCellsDisabled( GridRangeInfo oRange, bool bIsDisabled ) {
      SetCellDisabled( oRange, bIsDisabled );
    }

    /// <summary>
    /// Sets the disabled state of a range of cells.  Ie, read only or not
    /// NOTE: use this in update mode for most efficiency.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixColumn"></param>
    /// <param name="bIsDisabled"></param>
    public void SetCellDisabled( GridRangeInfo oRange, bool bIsDisabled ) {
      // Deal with off the grids cells
      GridRangeInfo oRangeFixed = oRange.ExpandRange( 1, 1, RowCount, ColCount );

      bool bFound = true;
      // Cells are visited one at a time, which is why batching inside BeginUpdate is advised.
      for ( bFound = oRangeFixed.GetFirstCell( out int ixRow, out int ixCol ); bFound; bFound = oRangeFixed.GetNextCell( ref ixRow, ref ixCol ) ) {
        SetCellDisabled( ixRow, ixCol, bIsDisabled );
      }
    }

    /// <summary>
    /// sets the disabled state of a given grid cell. i.e. read only or not
    /// also sets the background color to the default readonly backcolor
    /// when enabled
    /// NOTE: use this in update mode for most efficiency.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixColumn"></param>
    /// <param name="bIsDisabled"></param>
    public void SetCellDisabled( int ixRow, int ixColumn, bool bIsDisabled ) {
      // Read-only protection is lifted around the write so that a cell already read-only can still
      // be changed. The previous setting is then restored.
      bool oldIgnoreReadOnly = IgnoreReadOnly;
      IgnoreReadOnly = true;
      GridStyleInfo oSI = this [ ixRow, ixColumn ];
      oSI.ReadOnly = bIsDisabled;
      oSI.Enabled = !bIsDisabled;
      // Change the background of the cell depending on whether is readonly or not.
      oSI.BackColor = bIsDisabled ? s_oReadOnlyBG : GetStandardCellBG( oSI );
      IgnoreReadOnly = oldIgnoreReadOnly;
    }

    /// <summary>
    /// Sets the readonly state of a range of cells.  Ie, read only or not
    /// NOTE: use this in update mode for most efficiency.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixColumn"></param>
    /// <param name="bIsReadOnly"></param>
    public void SetCellReadOnly( GridRangeInfo oRange, bool bIsReadOnly ) {
      // Deal with off the grids cells
      GridRangeInfo oRangeFixed = oRange.ExpandRange( 1, 1, RowCount, ColCount );

      bool bFound = true;
      for ( bFound = oRangeFixed.GetFirstCell( out int ixRow, out int ixCol ); bFound; bFound = oRangeFixed.GetNextCell( ref ixRow, ref ixCol ) ) {
        SetCellReadOnly( ixRow, ixCol, bIsReadOnly );
      }
    }

    /// <summary>
    /// Sets the readonly state of a specified cell.  Ie to c,hange the cell
    /// background to a readonly background color
    /// NOTE: use this in update mode for most efficiency.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixColumn"></param>
    /// <param name="bIsDisabled"></param>
    public void SetCellReadOnly( int ixRow, int ixCol, bool bIsReadOnly ) {
      bool oldIgnoreReadOnly = IgnoreReadOnly;
      IgnoreReadOnly = true;
      GridStyleInfo oSI = this [ ixRow, ixCol ];
      oSI.ReadOnly = bIsReadOnly;
      oSI.BackColor = bIsReadOnly ? s_oReadOnlyBG : GetStandardCellBG( oSI );
      IgnoreReadOnly = oldIgnoreReadOnly;
    }

    /// <returns></returns>
    public virtual Color GetStandardCellBG( GridStyleInfo oSI ) {
      return s_oStdCellBG;
    }

    /// <summary>
    /// Changes the image index when using an image cell rather than
    /// the standard base cell style.
    /// NOTE: use this in update mode for most efficiency.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixCol"></param>
    /// <param name="ixImage"></param>
    public void SetImageIndex( int ixRow, int ixCol, int ixImage ) {
      bool oldIgnoreReadOnly = IgnoreReadOnly;
      // Read-only protection is lifted only around the write, so an image can be changed even in a
      // locked cell.
      IgnoreReadOnly = true;
      this [ ixRow, ixCol ].ImageIndex = ixImage;
      IgnoreReadOnly = oldIgnoreReadOnly;
    }


    /// <summary>
    /// Sets the selected state of this row based on whether this grid is
    /// set to single selection row mode or multi selection row mode
    /// </summary>
    public void SelectRow( int ixRow ) {
      // Single mode, or a negative row, clears the selection. In multiple mode a non-negative row
      // is added to the existing selection.
      if ( m_eRowSelectionMode == EGridRowSelectionMode.Single || ixRow < 0 ) {
        Selections.Clear();
      }
      if ( ixRow < 0 ) {
        // The marker is cleared only for a previous row that still exists. Row 0 is skipped, since
        // it is never a selectable body row.
        if ( m_ixSelectedRow > 0 && m_ixSelectedRow <= RowCount ) {
          this.SetCellValue( m_ixSelectedRow, m_ixMarkerColumn, string.Empty );
        }
        // The change event fires, and the row resets to -1, only if a row was actually selected.
        if ( m_ixSelectedRow >= 0 ) {
          if ( SelectedRowChanged != null ) {
            SelectedRowChanged( this, new SelectedRowChangedEventArgs( m_ixSelectedRow, -1 ) );
          }
          m_ixSelectedRow = -1;
        }
      }
      else {
        // Selecting a row also scrolls it into view.
        Selections.Add( GridRangeInfo.Row( ixRow ) );
        m_ixSelectedRow = ixRow;
        ScrollCellInView( GridRangeInfo.Row( ixRow ) );
      }
    }

    /// <summary>
    /// Deselect a given row
    /// </summary>
    public void UnSelectRow( int ixRow ) {
      Selections.Remove( GridRangeInfo.Row( ixRow ) );
    }

    /// <summary>
    /// Return set of currently selected row indicies
    /// </summary>
    public List<int> SelectedRows {
      get {
        List<int> row_ixs = new List<int>();
        var selected_rows = Selections.GetSelectedRows( true, false );
        foreach ( GridRangeInfo rng in selected_rows ) {
          // Ranges are inclusive, so a range from Top 3 to Bottom 5 adds rows 3, 4 and 5.
          for ( int ix = rng.Top; ix <= rng.Bottom; ix++ ) {
            row_ixs.Add( ix );
          }
        }

        return row_ixs;
      }
    }

    /// <summary>
    /// Removes a clol/rows borders
    /// </summary>
    public void RemoveBorders( GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.Borders.Bottom = s_oBorderNone;
      oSI.Borders.Left = s_oBorderNone;
      oSI.Borders.Right = s_oBorderNone;
      oSI.Borders.Top = s_oBorderNone;
      ChangeCells( oRange, oSI );
    }

    /// <summary>
    /// sets a cells row/col borders based on supplied type
    /// </summary>
    /// <param name="oRange"></param>
    /// <param name="ePositions"></param>
    /// <param name="oBorder"></param>
    public void SetBorders( GridRangeInfo oRange, EBorderPosition ePositions, GridBorder oBorder ) {
      GridStyleInfo oSI = new GridStyleInfo();
      if ( ( ePositions & EBorderPosition.Top ) > 0 )
        oSI.Borders.Top = oBorder;
      if ( ( ePositions & EBorderPosition.Bottom ) > 0 )
        oSI.Borders.Bottom = oBorder;
      if ( ( ePositions & EBorderPosition.Left ) > 0 )
        oSI.Borders.Left = oBorder;
      if ( ( ePositions & EBorderPosition.Right ) > 0 )
        oSI.Borders.Right = oBorder;
      ChangeCells( oRange, oSI );
    }

    /// <summary>
    /// Sets whether the text in a grid cell or range should wrap if wider
    /// than 1 column.
    /// </summary>
    public void SetTextWrapping( bool bAllowWrap, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.WrapText = bAllowWrap;
      ChangeCells( oRange, oSI );
    }

    /// <summary>
    /// Sets whether the text in a grid cell or range should wrap if wider
    /// than 1 column.
    /// </summary>
    public void SetTextWrapping( int ixRow, int ixCol, bool bAllowWrap ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.WrapText = bAllowWrap;
      ChangeCells( GridRangeInfo.Cell( ixRow, ixCol ), oSI );
    }

    /// <summary>
    /// Sets text trimming options when text in a given cell or range overflows its
    /// display bounds.
    /// </summary>
    public void SetTextTrimming( StringTrimming eTrimming, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.Trimming = eTrimming;
      ChangeCells( oRange, oSI );
    }

    /// <summary>
    /// Sets text trimming options when text in a given cell or range
    /// will cause the cell to overflow horizontally.  i.e. by ellipse, preserves a number of characters, etc...
    /// </summary>
    public void SetTextTrimming( int ixRow, int ixCol, StringTrimming eTrimming ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.Trimming = eTrimming;
      ChangeCells( GridRangeInfo.Cell( ixRow, ixCol ), oSI );
    }

    /// <summary>
    /// Combined string trimming of a specified number of chars, and allowing for
    /// </summary>
    public void SetTextTrimming( int ixRow, int ixCol, StringTrimming eTrimming, bool bAllowWrap ) {
      SetTextTrimming( eTrimming, bAllowWrap, GridRangeInfo.Cell( ixRow, ixCol ) );
    }

    /// <summary>
    /// Combined string trimming of a specified number of chars, and allowing for
    /// </summary>
    public void SetTextTrimming( StringTrimming eTrimming, bool bAllowWrap, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.Trimming = eTrimming;
      oSI.WrapText = bAllowWrap;
      ChangeCells( oRange, oSI );
    }

    /// <summary>
    /// Trim a cell's text to a certain number of characters
    /// </summary>
    public void SetTextMaxLength( int ixRow, int ixCol, int icChars ) {
      this [ ixRow, ixCol ].MaxLength = icChars;
    }

    /// <summary>
    /// Trim a cell range's text to a certain number of characters
    /// </summary>
    public void SetTextMaxLength( int icChars, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.MaxLength = icChars;
      ChangeCells( oRange, oSI );
    }

    /// <summary>
    /// Change a grid cell's font facename, size, italics, bold, or strikethrough
    /// </summary>
    public void SetCellFont( int ixRow, int ixCol, Font oFont ) {
      SetCellFont( oFont, GridRangeInfo.Cell( ixRow, ixCol ) );
    }

    /// <summary>
    /// Change a grid range's font facename, size, italics, bold, or strikethrough
    /// </summary>
    public void SetCellFont( Font oFont, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.Font = new GridFontInfo( oFont );
      ChangeCells( oRange, oSI );
    }
    public void SetCellBold( int ixRow, int ixCol, bool bBold ) {
      SetCellBold( bBold, GridRangeInfo.Cell( ixRow, ixCol ) );
    }
    public void SetCellBold( bool bBold, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.Font.Bold = bBold;
      ChangeCells( oRange, oSI );
    }
    public void SetCellItalic( int ixRow, int ixCol, bool bItalic ) {
      SetCellItalic( bItalic, GridRangeInfo.Cell( ixRow, ixCol ) );
    }
    public void SetCellItalic( bool bItalic, GridRangeInfo oRange ) {
      GridStyleInfo oSI = new GridStyleInfo();
      oSI.Font.Italic = bItalic;
      ChangeCells( oRange, oSI );
    }

    /// <summary>
    /// Sets a given grid cell's value.
    /// NOTE: use this in update mode for most efficiency.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixCol"></param>
    /// <param name="oValue"></param>
    /// <param name="sFormat"></param>
    public void SetCellValue( int ixRow, int ixCol, object oValue ) {
      SetCellValue( ixRow, ixCol, oValue, string.Empty, false );
    }

    /// <summary>
    /// Sets a given grid cell's value.
    /// NOTE: use this in update mode for most efficiency.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixCol"></param>
    /// <param name="oValue"></param>
    /// <param name="sFormat"></param>
    public void SetCellValue( int ixRow, int ixCol, object oValue, string sFormat ) {
      SetCellValue( ixRow, ixCol, oValue, sFormat, false );
    }

    /// <summary>
    /// Sets a given grid cell's value.
    /// NOTE: use this in update mode for most efficiency.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixCol"></param>
    /// <param name="oValue"></param>
    /// <param name="sFormat"></param>
    /// <param name="bIncludeToolTip"></param>
    public void SetCellValue( int ixRow, int ixCol, object oValue, bool bIncludeToolTip ) {
      SetCellValue( ixRow, ixCol, oValue, string.Empty, bIncludeToolTip );
    }

    public void SetCellValueAndTip( int ixRow, int ixCol, object oValue, string sToolTip ) {
      SetCellValue( ixRow, ixCol, oValue, string.Empty, false );
      SetCellTipText( ixRow, ixCol, sToolTip );
    }
    /// <summary>
    /// Sets a given grid cell's value.
    /// NOTE: use this in update mode for most efficiency.
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixCol"></param>
    /// <param name="oValue"></param>
    /// <param name="sFormat"></param>
    /// <param name="bIncludeToolTip"></param>
    public void SetCellValue( int ixRow, int ixCol, object oValue, string sFormat, bool bIncludeToolTip ) {
      bool oldIgnoreReadOnly = IgnoreReadOnly;
      IgnoreReadOnly = true;
      this [ ixRow, ixCol ].CellValue = oValue;
      this [ ixRow, ixCol ].Format = sFormat;
      // With bIncludeToolTip the tip repeats the value's text, so oValue must be non-null in that
      // case. Otherwise any previous tip is cleared.
      this [ ixRow, ixCol ].CellTipText = bIncludeToolTip ? oValue.ToString() : string.Empty;
      IgnoreReadOnly = oldIgnoreReadOnly;
    }

    /// <summary>
    /// Sets a cell for mouse hover tool tips, independent of its displayed text
    /// </summary>
    public void SetCellTipText( int ixRow, int ixCol, string sValue ) {
      bool oldIgnoreReadOnly = IgnoreReadOnly;
      IgnoreReadOnly = true;

      // Ensure to set the tooltip active to true, since the header rows are disabled by default.
      CellToolTip.Active = true;
      this [ ixRow, ixCol ].CellTipText = sValue;
      IgnoreReadOnly = oldIgnoreReadOnly;
    }

    public void SetCellTimestamp( int ixRow, int ixCol, DateTime oTimestamp ) {
      SetCellTimestamp( ixRow, ixCol, oTimestamp, ETimestampFormat.DateTimeMinutes );
    }

    public void SetCellTimestamp( int ixRow, int ixCol, DateTime oTimestamp, ETimestampFormat eFormat ) {
      SetCellTimestamp( ixRow, ixCol, oTimestamp, eFormat, false );
    }

    public void SetCellTimestamp( int ixRow, int ixCol, DateTime oTimestamp, ETimestampFormat eFormat, bool bIncludeTT ) {
      SetCellValue( ixRow, ixCol, DateHelper.GetTimestampString( oTimestamp, eFormat ) );
      if ( bIncludeTT ) {
        // The tip shows the time to seconds, while the cell text uses the requested, usually
        // coarser, format.
        SetCellTipText( ixRow, ixCol, DateHelper.GetTimestampString( oTimestamp, ETimestampFormat.DateTimeSeconds ) );
      }
    }

    /// <summary>
    /// Can't fix the row height for a table banner because it is
    /// a spanned cell, and cell heights dont expand to fit the rows.
    /// </summary>
    public void ExpandTableBanners() {
      // force row of grad style header to be of larger size
      SetRowHeightByStyle( EGridBaseStyle.TableBanner, StylePreferences.GridTableBannerRowHeight );
    }

    /// <summary>
    /// Public method that forces a style to expand a row to a new height
    /// </summary>
    /// <param name="oStyle"></param>
    /// <param name="iNewRowHeight"></param>
    public void SetRowHeightByStyle( EGridBaseStyle eStyle, int iNewRowHeight ) {
      string sStyleName = BaseStyleName( eStyle );
      // The bounds are inclusive and include row and column 0 (the headers). The first cell with
      // the style in a row settles that row, and rows are only ever made taller, never shorter.
      for ( int ixRow = 0; ixRow <= RowCount; ixRow++ ) {
        for ( int ixCol = 0; ixCol <= ColCount; ixCol++ ) {
          if ( this [ ixRow, ixCol ].BaseStyle == sStyleName ) {
            if ( iNewRowHeight > RowHeights[ ixRow ] ) {
              RowHeights[ ixRow ] = iNewRowHeight;
            }
            break;
          }
        }
      }
    }

    /// <summary>
    /// Convienenve method for starting a recalcalc cascade when updating many
    /// cells quickly.
    /// </summary>
    public new void BeginUpdate() {
      base.BeginUpdate();
      // we dont want to update these two row/col headers
      // even if in read only/disabled state.
      IgnoreReadOnly = true;
      GridIsInUpdate = true;
    }

    public new void EndUpdate() {
      EndUpdate( true );
    }

    /// <summary>
    /// Ends the recalc cascade, then updates the grid size, the scrollbars and repaints
    /// </summary>
    public void EndUpdate( bool bUpdate ) {
      // Ensure that in readonly mode are effecitive
      IgnoreReadOnly = false;

      // end actual recalc cascade calls
      UpdateGridSize();
      base.EndUpdate( bUpdate );
      GridIsInUpdate = false;
      UpdateScrollBars();
      Invalidate();

      // Rows may have been removed during the update. A remembered selection past the new last row
      // is dropped so later code does not address a row that no longer exists.
      if ( m_ixSelectedRow > RowCount ) {
        m_ixSelectedRow = -1;
      }
    }


    public static void BeginUpdate( params StyledGrid[] aoGrid ) {
      foreach ( StyledGrid oGrid in aoGrid ) {
        oGrid.BeginUpdate();
      }
    }

    public static void EndUpdate( bool bUpdate, params StyledGrid[] aoGrid ) {
      foreach ( StyledGrid oGrid in aoGrid ) {
        oGrid.EndUpdate( bUpdate );
      }
    }

    public static void EndUpdate( params StyledGrid[] aoGrid ) {
      foreach ( StyledGrid oGrid in aoGrid ) {
        oGrid.EndUpdate();
      }
    }

    /// <summary>
    /// Forces the grid to show it's entire width and height, or at its
    /// preferred min/max extents.
    /// NOTE: Use in grid construction and new layout approach
    /// </summary>
    public void FitExactWithinSize( int iWidth, int iHeight ) {
      FitExactWithinSize( new Size( iWidth, iHeight ) );
    }

    /// <summary>
    /// Forces the grid to show it's entire width and height, or at its
    /// preferred min/max extents
    /// </summary>
    public void FitExactWithinSize( Size oSize ) {
      if ( UseNewLayoutApproach ) {
        HScrollBehavior = VScrollBehavior = GridScrollbarMode.Automatic;
        // Each dimension is the content size capped to the space left after one scrollbar, plus
        // that scrollbar. Worked example: ExactWidth 500, width 400, VScrollbarWidth 23 gives 23 +
        // min(500, 377) = 400. If the content is smaller, say 300, the result is 323.
        Size =
          new Size(
          VScrollbarWidth + Math.Min( ExactWidth, oSize.Width - VScrollbarWidth ),
          HScrollbarHeight + Math.Min( ExactHeight, oSize.Height - HScrollbarHeight ) );
      }
    }

    /// <summary>
    /// Updates the minimum size the grid should be based on
    /// its containment, and anchoring and layout characteristics
    /// NOTE: use this method in partial updating of cells or values
    /// when a parent control may need to resize its self, as oppossed
    /// to the more global concept of the derived classes' Initialize()
    /// </summary>
    public void UpdateGridSize() {
      // Sizing needs a live parent. In the designer, or before the grid is parented, nothing is
      // changed.
      if ( m_bDesignMode || Parent == null ) {
        return;
      }
      // Under the new layout approach the parent lays the grid out (see FitExactWithinSize), so
      // this method only asks the parent to lay out again.
      if ( UseNewLayoutApproach ) {
        Parent.PerformLayout();
        return;
      }
      int iWidth = base.ColWidths.GetTotal( 0, base.ColCount );
      int iHeight = base.RowHeights.GetTotal( 0, base.RowCount );
      // In exact mode the grid keeps the full content size and shows no scrollbars. The sizing
      // parent is never consulted, so it may be null here.
      if ( m_bForceExact ) {
        VScroll = HScroll = false;
        // docked to fill, it keeps its dock's size (its control sizes itself from ExactWidth/ExactHeight)
        if ( Dock == DockStyle.Fill ) {
          return;
        }
      }
      else {
        // Worked example: sizing parent height 400, VScrollbarWidth 23 (17 + 6), VMargin 10, Top
        // 20 gives iMaxHeight 347. The width limit subtracts HScrollbarHeight in the same way.
        int iMaxHeight = m_oSizingParent.Height - VScrollbarWidth - m_iVMargin - Top;
        int iMaxWidth = m_oSizingParent.Width - HScrollbarHeight - m_iHMargin - Left;

        // MaxRows caps the height only when it is positive and smaller than RowCount. With MaxRows
        // 5 and RowCount 12, the height becomes the sum of rows 0 through 5, so the header row 0
        // plus 5 rows.
        if ( m_iMaxRows > 0 && m_iMaxRows < RowCount ) {
          iHeight = RowHeights.GetTotal( 0, m_iMaxRows );
        }
        // Height is clipped to the parent only when ForceVerticalFitToParent is set. Otherwise the
        // grid may grow taller than its parent, while width is always clipped below.
        if ( m_bForceVerticalFitToParent && iHeight > iMaxHeight ) {
          iHeight = iMaxHeight;
        }
        if ( iWidth > iMaxWidth ) {
          iWidth = iMaxWidth;
        }

        // now factor in scroll bars
        iWidth += VScrollbarWidth;
        iHeight += HScrollbarHeight;

        // based on the needed width and the calculated width, turn the scrollbars on
        VScrollBehavior = ( RowCount == base.Rows.FrozenCount ) ? GridScrollbarMode.Disabled : GridScrollbarMode.Automatic;
        HScrollBehavior = GridScrollbarMode.Automatic;
      }
      // Only resize when the computed size differs. Setting Size raises OnSizeChanged, which calls
      // back into this method, and this check stops that loop once the size has settled.
      if ( Width != iWidth || Height != iHeight ) {
        Size = new Size( iWidth, iHeight );
      }
    }

    /// <summary>
    /// Shows a popup menu object at the bottom left corner of a given grid cell
    /// </summary>
    public void ShowPopupMenu( int ixRow, int ixCol, PopupMenu oMenu ) {
      this.ShowPopupMenu( ixRow, ixCol, oMenu, Point.Empty );
    }

    /// <summary>
    /// Shows a popup menu anywhere relative to a cell
    /// </summary>
    /// <param name="ixRow"></param>
    /// <param name="ixCol"></param>
    /// <param name="oMenu"></param>
    /// <param name="pOffset"></param>
    public void ShowPopupMenu( int ixRow, int ixCol, PopupMenu oMenu, Point pOffset ) {
      Rectangle rCell = RangeInfoToRectangle( GridRangeInfo.Cell( ixRow, ixCol ) );
      // An empty offset means the menu is shown exactly at the cell's bottom-left corner.
      if ( !pOffset.Equals( Point.Empty ) ) {
        rCell.Offset( pOffset );
      }
      // The menu opens below the cell, at its left edge, in grid client coordinates.
      oMenu.Show( this, new Point( rCell.Left, rCell.Bottom ) );
    }

    /// <summary>
    /// Shows a popup menu ob ject at the bottom left corner of a given grid cell
    /// </summary>
    [Obsolete( "Use ShowPopupMenu instead", true )]
    public void DoPopupMenu( int ixRow, int ixCol, PopupMenu oMenu ) {
    }

    /// <summary>
    /// Shows a legacy context menu on a given grid's cell
    /// </summary>
    [Obsolete( "Convert usage of ContextMenu to PopupMenu  ", true )]
    public void DoContextMenu( int ixRow, int ixCol, ContextMenu oMenu ) {
    }




    #region Event Overloads
    protected override void OnSizeChanged( EventArgs e ) {
      base.OnSizeChanged( e );
      // Under the new layout approach the parent handles sizing. Calling UpdateGridSize here would
      // only ask the parent for another layout pass.
      if ( !UseNewLayoutApproach ) { UpdateGridSize(); }
    }
    protected override void OnColWidthsChanged( GridRowColSizeChangedEventArgs e ) {
      base.OnColWidthsChanged( e );
      // Column widths drive the grid width, so any width change resizes the grid.
      UpdateGridSize();
    }
    /// <summary>
    /// Whether the grid should set it background color to
    /// to its parent, whether it should set/listen to a resize
    /// event for the given parent.
    /// </summary>
    protected override void OnParentChanged( EventArgs e ) {
      base.OnParentChanged( e );
      if ( Parent != null ) {
        // The area outside the cells takes the parent's back color, so the grid blends into its
        // container.
        Properties.BackgroundColor = Parent.BackColor;
      }

      // The first parent becomes the sizing parent only if none was set, so an explicitly chosen
      // SizingParent survives reparenting.
      if ( Parent != null && SizingParent == null ) {
        SetSizingParent( Parent );
      }
    }

    protected override void OnResizingColumns( GridResizingColumnsEventArgs e ) {
      base.OnResizingColumns( e );
      PointToRowCol( e.Point, out int iRow, out int iCol );
      //Do not resize the column if it is invisible base style or it is hidden
      if ( this [ iRow, e.Columns.Right ].BaseStyle == "Invisible" || HideCols[ e.Columns.Right ] || this [ iRow, e.Columns.Right ].BaseStyle == "InvisibleEnabled" ) {
        e.Cancel = true;
        return;
      }
      GridRangeInfo oGridRangeInfo = GridRangeInfo.Cell( iRow, e.Columns.Right );
      if ( oGridRangeInfo.IsEmpty ) {
        return;
      }

      // prevent resizing an interior col of a covered range as it crashes.
      // It crashes if you attempt to resize a range where the bottom-right-most range boundary exists
      // and that range is not the bottom most boundary (of a top-exposed range). Ie, in short, within a muli-row column header
      // cant select the multi-row region's bottom boundary and drag the right columns' right side side edge.  Disallow this.
      foreach ( GridRangeInfo oRange in CoveredRanges ) {
        // Dragging an inner column edge of a covered range is refused. Only the covered range's
        // right edge may be dragged.
        if ( oRange.Contains( oGridRangeInfo ) && e.Columns.Right != oRange.Right )//prevent resizing of cols in coveredranges which are unequal.
        {
          e.Cancel = true;
          return;
        }
      }

      // prevent resizing invisible cols
      if ( e.Reason == GridResizeCellsReason.DoubleClick ) {
        int ixCol = e.Columns.Left;
        // Double-clicking the edge before a hidden column shows that column again. Its width is
        // set to the dragged width minus the current column's width.
        if ( ixCol == e.Columns.Right && ixCol < Model.ColCount && Model.Cols.Hidden[ ixCol + 1 ] ) {
          e.Cancel = true;
          Model.Cols.Hidden[ ixCol + 1 ] = false;
          Model.ColWidths[ ixCol + 1 ] = e.Width - Model.ColWidths[ ixCol ]; // reset with of next column
          return;
        }
        // A double-click that would collapse a column to 0 leaves it at 3 pixels instead, so the
        // edge stays visible and can be grabbed.
        if ( e.Width == 0 ) {
          e.Cancel = true;
          Model.ColWidths[ ixCol ] = 3;
        }

      }

    }

    protected override void OnResizingRows( GridResizingRowsEventArgs e ) {
      base.OnResizingRows( e );
      PointToRowCol( e.Point, out int iRow, out int iCol );
      // Do not resize row containing an Invisible cell
      if ( this [ e.Rows.Bottom, iCol ].BaseStyle == "Invisible" || this [ e.Rows.Bottom, iCol ].BaseStyle == "InvisibleEnabled" ) {
        e.Cancel = true;
        return;
      }

      // disallow resizing rows if they contain a cell contained within a covered range
      // of height greater than 1
      GridRangeInfo oGridRangeInfo = GridRangeInfo.Cell( e.Rows.Bottom, iCol );
      foreach ( GridRangeInfo oRange in CoveredRanges ) {
        // As with columns, only the bottom edge of a covered range may be dragged; its inner row
        // edges cannot.
        if ( oRange.Contains( oGridRangeInfo ) && e.Rows.Bottom != oRange.Bottom )//prevent resizing of rows in coveredranges which are unequal.
        {
          e.Cancel = true;
          return;
        }
      }
    }

    /// <summary>
    /// Cancels pasting into read only or disabled cells.
    /// When EnableValidateOnPasteCellText is set, pasted values outside
    /// the cell's validation range are rejected with a message.
    /// </summary>
    protected override void OnPasteCellText( GridPasteCellTextEventArgs e ) {
      base.OnPasteCellText( e );
      GridStyleInfo oSI = e.Style;
      // Paste into a read-only or disabled cell is cancelled. The range check below still runs and
      // may show its message for such a cell.
      if ( oSI.ReadOnly || !oSI.Enabled ) {
        e.Cancel = true;
      }
      double fValue = 0;
      // Validation on paste is a static switch, so turning it on applies to every StyledGrid in
      // the process.
      if ( EnableValidateOnPasteCellText && oSI.HasValidateValue ) {
        if ( oSI.ValidateValue.HasMinimum || oSI.ValidateValue.HasMaximum ) {
          // Text that does not parse as a number is not checked here, and pastes through unless
          // cancelled above.
          if ( double.TryParse( e.Text, out fValue ) )
            if ( ( oSI.ValidateValue.HasMinimum && fValue < oSI.ValidateValue.Minimum ) || ( oSI.ValidateValue.HasMaximum && fValue > oSI.ValidateValue.Maximum ) ) {
              // Falls back to a generic error text when no error message was set on the cell.
              string sToShow = oSI.ValidateValue.HasErrorMessage ? oSI.ValidateValue.ErrorMessage : SR.Error;
              MessageBox.Show( this.TopLevelControl, sToShow, SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning );
              e.Cancel = true;
            }
        }
      }

    }
    protected override void OnSelectionChanging( GridSelectionChangingEventArgs e ) {
      // Header and footer rows are shielded only in row selection mode. With selection disabled,
      // any cell may be selected.
      if ( m_eRowSelectionMode != EGridRowSelectionMode.Disabled )//Do this only if we are in row selection mode
      {
        // Drag and move reasons are checked against the click range, brush and drag reasons
        // against the growing range. A click is checked only while the current cell is moving,
        // against its target row.
        switch ( e.Reason ) {
          case GridSelectionReason.DragAutoScroll:
          case GridSelectionReason.DragExtend:
          case GridSelectionReason.MoveTo:
            // The footer block is rows RowCount - m_icFooterRows + 1 through RowCount. With
            // RowCount 20 and 2 footer rows that is rows 19 and 20, and the header block is rows 1
            // through m_icHeaderRows.
            if ( ( m_icHeaderRows > 0 && e.ClickRange.IntersectsWith( GridRangeInfo.Rows( 1, m_icHeaderRows ) ) ) || ( m_icFooterRows > 0 && e.ClickRange.IntersectsWith( GridRangeInfo.Rows( RowCount - m_icFooterRows + 1, RowCount ) ) ) ) {
              e.Cancel = true;
            }
            break;
          case GridSelectionReason.MouseBrush:
          case GridSelectionReason.MouseDrag:
            if ( ( m_icHeaderRows > 0 && e.Range.IntersectsWith( GridRangeInfo.Rows( 1, m_icHeaderRows ) ) ) || ( m_icFooterRows > 0 && e.Range.IntersectsWith( GridRangeInfo.Rows( RowCount - m_icFooterRows + 1, RowCount ) ) ) ) {
              e.Cancel = true;
            }
            break;
          case GridSelectionReason.MouseClick:
            if ( CurrentCell.IsInMoveTo ) {
              if ( ( m_icHeaderRows > 0 && CurrentCell.MoveToRowIndex <= m_icHeaderRows ) || ( m_icFooterRows > 0 && CurrentCell.MoveToRowIndex > ( RowCount - m_icFooterRows ) ) ) {
                e.Cancel = true;
              }
            }
            break;
        }
      }
      // The base handler runs last so that it sees any cancellation set above.
      base.OnSelectionChanging( e );
    }

    protected override void OnSelectionChanged( GridSelectionChangedEventArgs e ) {
      base.OnSelectionChanged( e );

      // An empty range (selection cleared) leaves the remembered row and the markers as they are.
      if ( e.Range.IsEmpty ) {
        return;
      }
      int ixOldSelected = m_ixSelectedRow;
      // The active current cell's row wins when it lies below the header rows. Otherwise the top
      // of the active selection range is used.
      int ixNewSelected = ( CurrentCell.IsActive && CurrentCell.RowIndex > m_icHeaderRows ) ? CurrentCell.RowIndex : Selections.Ranges.ActiveRange.Top;
      // A candidate that falls in the header or footer rows counts as no selection, and is stored
      // as -1.
      if ( ( ixNewSelected <= m_icHeaderRows ) || ( ixNewSelected > ( RowCount - m_icFooterRows ) ) ) {
        ixNewSelected = -1;
      }
      m_ixSelectedRow = ixNewSelected;

      if ( m_eRowSelectionMode != EGridRowSelectionMode.Disabled && m_ixMarkerColumn >= 0 ) {
        // The marker loop covers body rows only. With 2 header rows, 1 footer row and RowCount 10,
        // it runs over rows 3 to 9, and only the selected row gets the tick character.
        for ( int ixRow = m_icHeaderRows + 1; ixRow <= RowCount - m_icFooterRows; ixRow++ ) {
          string sMarkerValue = string.Empty;
          if ( ixRow == m_ixSelectedRow ) {
            sMarkerValue = StylePreferences.GridRowSelectTickChar;
          }
          // A marker cell is written only when its value differs, which avoids needless style
          // changes on every selection event.
          if ( this [ ixRow, m_ixMarkerColumn ].CellValue != (object)sMarkerValue ) {
            this.SetCellValue( ixRow, m_ixMarkerColumn, sMarkerValue );
          }
        }
      }
      // SelectedRowChanged is raised only for single-row selection ranges and only when the row
      // actually changed. Multi-row drags update m_ixSelectedRow silently.
      if ( ixOldSelected != m_ixSelectedRow && e.Range.Height == 1 && SelectedRowChanged != null ) {
        SelectedRowChanged( this, new SelectedRowChangedEventArgs( ixOldSelected, m_ixSelectedRow ) );
      }
    }

    protected override void OnCellClick( GridCellClickEventArgs e ) {
      //Deactivate Non-Editable cells if they were clicked on


      if ( !this [ e.RowIndex, e.ColIndex ].Enabled ) {
        // Clicking a disabled cell drops the current cell without saving, so no editor opens on
        // it.
        CurrentCell.Deactivate( false );
      }
      base.OnCellClick( e );

      // enabling for two click editable cells
      if ( e.MouseEventArgs.Clicks < 2 && this [ e.RowIndex, e.ColIndex ].BaseStyle == BaseStyleName( EGridBaseStyle.TwoClickEditable ) ) {
        // make sure we are in a physical cell (not a hidden 'shim' cell)
        if ( m_ixRowPrevCellClick == e.RowIndex && m_ixColPrevCellClick == e.ColIndex ) {
          SetBaseStyle( e.RowIndex, e.ColIndex, EGridBaseStyle.Standard );
          m_ixRowPrevCellClick = -1;
          m_ixColPrevCellClick = -1;
          m_ixRow2ClickEditing = e.RowIndex;
          m_ixCol2ClickEditing = e.ColIndex;
        }
        else {
          // A first click, or a click on another cell, only remembers the cell and clears any
          // pending edit cell.
          m_ixRowPrevCellClick = e.RowIndex;
          m_ixColPrevCellClick = e.ColIndex;
          m_ixRow2ClickEditing = -1;
          m_ixCol2ClickEditing = -1;
        }
      }
    }

    protected override void OnCurrentCellDeactivated( GridCurrentCellDeactivatedEventArgs e ) {
      base.OnCurrentCellDeactivated( e );

      // reset cell style back to two click editable
      if ( this [ e.RowIndex, e.ColIndex ].BaseStyle == BaseStyleName( EGridBaseStyle.Standard ) && e.RowIndex == m_ixRow2ClickEditing && e.ColIndex == m_ixCol2ClickEditing ) {
        SetBaseStyle( e.RowIndex, e.ColIndex, EGridBaseStyle.TwoClickEditable );
        this [ e.RowIndex, e.ColIndex ].Interior = new BrushInfo( StylePreferences.GridTwoClickEditableCellBG );
        m_ixRowPrevCellClick = -1;
        m_ixColPrevCellClick = -1;
        m_ixRow2ClickEditing = -1;
        m_ixCol2ClickEditing = -1;
      }
    }

    protected override void OnCurrentCellShowingDropDown( GridCurrentCellShowingDropDownEventArgs e ) {
      base.OnCurrentCellShowingDropDown( e );
      GridComboBoxCellRenderer oCR = CurrentCell.Renderer as GridComboBoxCellRenderer;
      if ( oCR != null ) {
        GridComboBoxListBoxPart oLB = oCR.ListBoxPart as GridComboBoxListBoxPart;
        if ( oLB != null ) {
          // The number of drop-down rows is overridden only when DropDownRowCount is positive. The
          // default -1 keeps the library's row count.
          if ( DropDownRowCount > 0 ) {
            oLB.DropDownRows = DropDownRowCount;
          }
          // The list font is one point larger than the cell font, for readability.
          Font oCellFont = this [ CurrentCell.RowIndex, CurrentCell.ColIndex ].GdipFont;
          Font oOldFont = oLB.Font;
          if ( !oOldFont.FontFamily.Equals( oCellFont.FontFamily ) || oOldFont.Size != oCellFont.Size + 1 ) {
            oLB.Font = new Font( oCellFont.FontFamily, oCellFont.Size + 1 );
            if ( oOldFont == m_oDropDownFont ) {
              oOldFont.Dispose();
            }
            m_oDropDownFont = oLB.Font;
          }
        }
      }
    }
    protected override void OnDrawCurrentCellBorder( GridDrawCurrentCellBorderEventArgs e ) {
      base.OnDrawCurrentCellBorder( e );
      // Cells drawn by BitmapCellRenderer get no current-cell border.
      if ( this.CurrentCell.Renderer is BitmapCellRenderer ) {
        e.Cancel = true;
      }
    }
    protected override void OnKeyDown( KeyEventArgs e ) {
      // The base call must come first; it is what drives OnCurrentCellKeyDown.
      base.OnKeyDown( e ); // required to setup OnCurrentCellKeyDown
      // Arrow handling here applies only in row selection mode with no cell being edited and an
      // existing selection. Otherwise the base navigation stands.
      if ( m_eRowSelectionMode == EGridRowSelectionMode.Disabled || CurrentCell.IsActive || Selections.Count == 0 )
        return;
      int ixInc;
      if ( e.KeyCode == Keys.Down )
        ixInc = 1;
      else if ( e.KeyCode == Keys.Up )
        ixInc = -1;
      else
        return;
      // Arrow keys move from the remembered selected row. Moves into the header or footer are
      // ignored, so the selection stops at the first and last body rows.
      int ixNewRow = m_ixSelectedRow + ixInc;
      if ( ixNewRow <= m_icHeaderRows || ixNewRow > ( RowCount - m_icFooterRows ) ) {
        return;
      }
      // Without Shift, and always in single mode, the move replaces the selection. With Shift in
      // multiple mode, the selection is extended.
      if ( m_eRowSelectionMode == EGridRowSelectionMode.Single || !e.Shift ) {
        Selections.Clear();
      }
      // If both rows are already selected, Shift plus an arrow is stepping back over an extended
      // block, so the row being left is deselected to shrink the block.
      if ( e.Shift && ( SelectedRows.Contains( m_ixSelectedRow ) && SelectedRows.Contains( ixNewRow ) ) ) {
        Selections.Remove( GridRangeInfo.Row( m_ixSelectedRow ) );
      }
      Selections.Add( GridRangeInfo.Row( ixNewRow ) );
      // Column 0 is used only to bring the row into view.
      ScrollCellInView( ixNewRow, 0 );
    }

    /// <summary>
    /// Hook into OnCurrentCellKeyDown to capture the pressing of the 'Enter' key.
    /// NOTE: Pressing 'Enter' will deactivate the cell.
    /// </summary>
    public override void OnCurrentCellKeyDown( KeyEventArgs e ) {
      base.OnCurrentCellKeyDown( e );
      // Enter ends the edit without saving through this path. Any value commit is left to the base
      // handling above.
      if ( e.KeyData == Keys.Return && this.CurrentCell.IsActive ) {
        this.CurrentCell.Deactivate( false );
      }
    }

    protected override void OnPaint( PaintEventArgs pe ) {
      base.OnPaint( pe );
      DrawBreakGroups( pe.Graphics );
      // A null or empty watermark draws nothing. Otherwise the text is painted over the grid,
      // rotated by -35 degrees, centered and unwrapped.
      if ( !string.IsNullOrEmpty( m_sWatermark ) ) {
        // watermark will be a semitransparent light blue color
        Brush oBrush = new SolidBrush( Color.FromArgb( 125, Color.LightBlue ) );
        StringFormat oFormat = new StringFormat();
        oFormat.LineAlignment = StringAlignment.Center;
        oFormat.Alignment = StringAlignment.Center;
        oFormat.Trimming = StringTrimming.None;
        oFormat.FormatFlags = StringFormatFlags.NoWrap;
        Font oFont = new Font( "Arial", 20, FontStyle.Bold );
        RotatePaint.DrawRotatedString( pe.Graphics, m_sWatermark, oFont, oBrush, Bounds, oFormat, -35 );
      }
    }

    private void parent_Resize( object sender, EventArgs e ) {
      // The sizing parent's Resize event is handled only under the old layout approach.
      if ( !UseNewLayoutApproach ) { UpdateGridSize(); }
    }


    /// <summary>
    /// Overrides grid's internal handling of cut/paste functioinality.
    /// NOTE:  Currently only overrides CTRL+V and CTRL+C and
    /// Shortcuts and Shift+Insert, Ctrl+Insert
    /// <remarks>See: http://help.syncfusion.com/ug6_1/eng/Grids/Default.htm?Copy&Paste_Behaviors~Gridcell_Clipboard_and_Move_current_cell_on_paste.htm</remarks>
    /// </summary>
    protected override void OnCurrentCellControlKeyMessage( GridCurrentCellControlKeyMessageEventArgs e ) {
      // Grid Base Class allows for the customization of quick-combo keys like CTRL+V, but CTRL+V does not
      // get passed here, so we need to catch the control key message before it leaves
      Keys wParam = (Keys)( ( e.Msg.WParam.ToInt32() ) & 0xFFFF );
      // Ctrl+V and Shift+Insert paste, while Ctrl+C and Ctrl+Insert copy. Marking the message as
      // handled keeps the cell editor from acting on the same key as well.
      if ( ( ( wParam == ( Keys.V ) ) && ( ( ModifierKeys & Keys.Control ) != 0 ) ) ||
           ( ( wParam == ( Keys.Insert ) ) && ( ( ModifierKeys & Keys.Shift ) != 0 ) ) ) {
        // default behavior for copy/paste does not update the parent databinding before
        // calling the cutpaste.copy() method.  In our case some things need to be reset
        this.CurrentCell.EndEdit();
        this.CutPaste.Paste();
        e.Handled = true;
        e.Result = true;
      }
      else if ( ( ( wParam == ( Keys.Insert ) ) && ( ( ModifierKeys & Keys.Control ) != 0 ) ) ||
                ( ( wParam == ( Keys.C ) ) && ( ( ModifierKeys & Keys.Control ) != 0 ) ) ) {
        // default behavior for copy/paste does not update the parent databinding before
        // calling the cutpaste.copy() method.  In our case some things need to be reset
        this.CurrentCell.EndEdit();
        this.CutPaste.Copy();
        e.Handled = true;
        e.Result = true;
      }
      // The base handler is still called for every key, including the ones handled above.
      base.OnCurrentCellControlKeyMessage( e );
    }
    #endregion

    #region Private and Protected Methods

    /// <summary>
    /// Returns style name based on the enumeration passed such that the enumeration
    /// can be used to quickly, and semanytically assign a style name
    /// </summary>
    protected string BaseStyleName( EGridBaseStyle eStyle ) {
      switch ( eStyle ) {
        case EGridBaseStyle.Standard:
          return "Standard";
        case EGridBaseStyle.ReadOnly:
          return "ReadOnly";
        case EGridBaseStyle.TwoClickEditable:
          return "TwoClickEditable";
        case EGridBaseStyle.Header:
          return "Header";
        case EGridBaseStyle.TableBanner:
          return "TableBanner";
        case EGridBaseStyle.ColumnHeader:
          return "Column Header";
        case EGridBaseStyle.ColumnHeader2:
          return "ColumnHeader2";
        case EGridBaseStyle.ColumnHeader2Selected:
          return "ColumnHeader2Selected";
        case EGridBaseStyle.ColumnHeader2BlueGradient:
          return "ColumnHeader2BlueGradient";
        case EGridBaseStyle.ColumnHeader3:
          return "ColumnHeader3";
        case EGridBaseStyle.ColumnHeader4:
          return "ColumnHeader4";
        case EGridBaseStyle.HeaderSortable:
          return "HeaderSortable";
        case EGridBaseStyle.ColumnHeaderSortable:
          return "Column Header Sortable";
        case EGridBaseStyle.ColumnHeader2Sortable:
          return "ColumnHeader2Sortable";
        case EGridBaseStyle.ColumnHeader3Sortable:
          return "ColumnHeader3Sortable";
        case EGridBaseStyle.RowHeader:
          return "Row Header";
        case EGridBaseStyle.RowHeader2:
          return "RowHeader2";
        case EGridBaseStyle.RowHeader3:
          return "RowHeader3";
        case EGridBaseStyle.RowHeader4:
          return "RowHeader4";
        case EGridBaseStyle.RowHeaderFooter:
          return "RowHeaderFooter";
        case EGridBaseStyle.Static:
          return "Static";
        case EGridBaseStyle.FlatStatic:
          return "FlatStatic";
        case EGridBaseStyle.Image:
          return "Image";
        case EGridBaseStyle.Invisible:
          return "Invisible";
        case EGridBaseStyle.InvisbleEnabled:
          return "InvisibleEnabled";
        case EGridBaseStyle.SelectionTick:
          return "SelectionTick";
        case EGridBaseStyle.DeadCell:
          return "DeadCell";
        case EGridBaseStyle.Footnote:
          return "Footnote";
        case EGridBaseStyle.NumericEntry:
          return "NumericEntry";
        case EGridBaseStyle.ComboEdit:
          return "ComboEdit";
        case EGridBaseStyle.ComboEditRO:
          return "ComboEditRO";
        case EGridBaseStyle.ComboExclusive:
          return "ComboExclusive";
        case EGridBaseStyle.ComboAutoComplete:
          return "ComboAutoComplete";
        case EGridBaseStyle.Checkbox:
          return "Checkbox";
        case EGridBaseStyle.Spin:
          return "Spin";
        case EGridBaseStyle.DecimalSpin:
          return "DecimalSpin";
        // Names the code uses for styles it has under other names.
        case EGridBaseStyle.GradientEnabled:
          return "Standard";
        case EGridBaseStyle.GradientDisabled:
          return "ReadOnly";
        case EGridBaseStyle.StaticText:
          return "Static";
        case EGridBaseStyle.ComboBox:
          return "ComboExclusive";
        case EGridBaseStyle.ViewOnly:
          return "ReadOnly";
        case EGridBaseStyle.Label:
        case EGridBaseStyle.DynamicText:
          return "Static";
        case EGridBaseStyle.DynamicText0:
          return "ColumnHeader2Selected";
        case EGridBaseStyle.CheckBox:
          return "Checkbox";
        case EGridBaseStyle.Custom:
          return "Standard";
        case EGridBaseStyle.SelectOnly:
          return "ComboExclusive";
        case EGridBaseStyle.ImageClipBoardBtn:
        case EGridBaseStyle.ImagePopupMenuButton:
          return "Image";
        case EGridBaseStyle.Gray:
          return "ReadOnly";
      }
      // An enum value with no case yields null, which leaves a cell with no base style.
      return null;
    }

    protected string CustomCellModelName(ECustomCellModel eCustomModel) {
        switch (eCustomModel) {
            case ECustomCellModel.None:
                // None maps to an empty cell type name.
                return string.Empty;
            case ECustomCellModel.RemoveItemCellModel:
                return RemoveItemCellModel.CELL_TYPE;
            case ECustomCellModel.RemoveMultiCellModel:
                return RemoveMultiCellModel.CELL_TYPE;
            case ECustomCellModel.AddItemCellModel:
                return AddItemCellModel.CELL_TYPE;
            case ECustomCellModel.AddMultiCellModel:
                return AddMultiCellModel.CELL_TYPE;
            case ECustomCellModel.AttachCellModel:
                return AttachCellModel.CELL_TYPE;
            case ECustomCellModel.ExtendItemCellModel:
                return ExtendItemCellModel.CELL_TYPE;
            case ECustomCellModel.ResizeLRCellModel:
                return ResizeLRCellModel.CELL_TYPE;
            case ECustomCellModel.AddRemoveItemCellModel:
                return AddRemoveItemCellModel.CELL_TYPE;
            case ECustomCellModel.DeleteInsertButtons:
                return DeleteInsertCellModel.CELL_TYPE;
            case ECustomCellModel.EllipsisCellModel:
                return EllipsisCellModel.CELL_TYPE;
            case ECustomCellModel.HelpCellModel:
                return HelpCellModel.CELL_TYPE;
            case ECustomCellModel.ComboEllipsisCellModel:
                return ComboEllipsisCellModel.CELL_TYPE;
            case ECustomCellModel.DropdownCellModel:
                return DropdownCellModel.CELL_TYPE;
            case ECustomCellModel.DecimalUpDownCellModel:
                return DecimalUpDownCellModel.CELL_TYPE;
            case ECustomCellModel.EvroviaProbesCellModel:
                return EvroviaProbesCellModel.CELL_TYPE;
            case ECustomCellModel.PlotOverlaysCellModel:
                return PlotOverlaysCellModel.CELL_TYPE;
            case ECustomCellModel.UndoCellModel:
                return UndoCellModel.CELL_TYPE;
            case ECustomCellModel.RedoCellModel:
                return RedoCellModel.CELL_TYPE;
            case ECustomCellModel.DownloadCellModel:
                return DownloadCellModel.CELL_TYPE;
            case ECustomCellModel.FillDownCellModel:
                return FillDownCellModel.CELL_TYPE;
            case ECustomCellModel.FindCellModel:
                return FindCellModel.CELL_TYPE;
            case ECustomCellModel.Hotspot:
                return HotspotCellModel.CELL_TYPE;
            // A picture that is the cell's one button (its click is button 0).
            case ECustomCellModel.Image:
                return "PushButton";
            // Names the code uses for button cells it has under other names.
            case ECustomCellModel.DotsButton:
            case ECustomCellModel.ActionButton:
            case ECustomCellModel.TextBoxButtonModel:
                return EllipsisCellModel.CELL_TYPE;
            case ECustomCellModel.TritonRowButtonModel:
            case ECustomCellModel.Button:
            case ECustomCellModel.AddControl:
                return AddItemCellModel.CELL_TYPE;
            case ECustomCellModel.SelectOnlyRatio:
            case ECustomCellModel.Cross:
            case ECustomCellModel.ConfirmDeleteSmall:
                return RemoveItemCellModel.CELL_TYPE;


        }
        return null;
    }

    /// <summary>
    /// Apply the grid cells base style to a checkbox cell.  This method defines the
    /// checkbox being checked with a value of "true", unchecked with a value of "false",
    /// and an indeterminate/triple booleaned value of "null"
    /// </summary>
    protected void ApplyCheckBoxStyle( GridStyleInfo oSI ) {
      oSI.CellType = "CheckBox";
      oSI.CellValueType = typeof( bool );
      // Checkbox cells hold a bool, start unchecked, and store "true", "false" or "null" as their
      // text values.
      oSI.CellValue = false;
      oSI.CheckBoxOptions.CheckedValue = "true";
      oSI.CheckBoxOptions.UncheckedValue = "false";
      oSI.CheckBoxOptions.IndetermValue = "null";
    }

    private void ApplyStyles() {

      try {
        // Each style is added after the style it inherits from, so that a BaseStyle name always
        // refers to a style that already exists.
        GridBaseStyle oGBS = new GridBaseStyle();
        oGBS.Name = "Standard";
        oGBS.StyleInfo.Font.Facename = "Tahoma";
        oGBS.StyleInfo.CellType = "TextBox";
        oGBS.StyleInfo.Interior = new BrushInfo( s_oStdCellBG );
        oGBS.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
        oGBS.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "Header";
        oGBS.StyleInfo.Borders.Bottom = s_oBorderNone;
        oGBS.StyleInfo.Borders.Left = s_oBorderNone;
        oGBS.StyleInfo.Borders.Right = s_oBorderNone;
        oGBS.StyleInfo.Borders.Top = s_oBorderNone;
        oGBS.StyleInfo.CellType = "Header";
        oGBS.StyleInfo.Clickable = true;
        oGBS.StyleInfo.Enabled = true;
        oGBS.StyleInfo.ReadOnly = false;
        oGBS.StyleInfo.Font.Bold = true;
        oGBS.StyleInfo.Interior = new BrushInfo( GradientStyle.Vertical, Color.FromArgb( 203, 199, 184 ), Color.FromArgb( 238, 234, 216 ) );
        oGBS.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;

        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "Column Header";
        oGBS.StyleInfo.BaseStyle = "Header";
        oGBS.StyleInfo.Borders.Bottom = s_oDottedExtraThin;
        oGBS.StyleInfo.Borders.Left = s_oDottedExtraThin;
        oGBS.StyleInfo.Borders.Right = s_oDottedExtraThin;
        oGBS.StyleInfo.Borders.Top = s_oDottedExtraThin;
        oGBS.StyleInfo.CellAppearance = GridCellAppearance.Flat;
        oGBS.StyleInfo.CellType = "Static";
        oGBS.StyleInfo.Font.Bold = true;
        oGBS.StyleInfo.Font.Size = 9.5f;
        oGBS.StyleInfo.TextColor = SystemColors.WindowFrame;
        oGBS.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;

        BaseStylesMap.Add( oGBS );


        oGBS = new GridBaseStyle();
        oGBS.Name = "ColumnHeader2";
        oGBS.StyleInfo.BaseStyle = "Column Header";
        oGBS.StyleInfo.Font.Bold = true;
        oGBS.StyleInfo.Font.Size = 7.5f;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "ColumnHeader2Selected";
        oGBS.StyleInfo.BaseStyle = "ColumnHeader2";
        oGBS.StyleInfo.Interior = new BrushInfo( GradientStyle.Vertical, Color.FromArgb( 118, 161, 204 ), Color.FromArgb( 200, 216, 240 ) );
        BaseStylesMap.Add( oGBS );


        oGBS = new GridBaseStyle();
        oGBS.Name = "ColumnHeader2BlueGradient";
        oGBS.StyleInfo.BaseStyle = "ColumnHeader2";
        oGBS.StyleInfo.Clickable = true;
        oGBS.StyleInfo.Font.Bold = false;
        oGBS.StyleInfo.Interior = new BrushInfo( GradientStyle.Vertical, Color.DodgerBlue, Color.White );
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "ColumnHeader3";
        oGBS.StyleInfo.BaseStyle = "Column Header";
        oGBS.StyleInfo.Font.Bold = false;
        oGBS.StyleInfo.Font.Size = 7f;
        oGBS.StyleInfo.TextColor = SystemColors.WindowText;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "ColumnHeader4";
        oGBS.StyleInfo.BaseStyle = "Column Header";
        oGBS.StyleInfo.Font.Bold = false;
        oGBS.StyleInfo.Font.Size = 6.5f;
        oGBS.StyleInfo.TextColor = SystemColors.WindowText;

        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "HeaderSortable";
        oGBS.StyleInfo.Borders.Bottom = s_oBorderNone;
        oGBS.StyleInfo.Borders.Left = s_oBorderNone;
        oGBS.StyleInfo.Borders.Right = s_oBorderNone;
        oGBS.StyleInfo.Borders.Top = s_oBorderNone;
        oGBS.StyleInfo.CellType = "SortHeader";
        oGBS.StyleInfo.CellAppearance = GridCellAppearance.Raised;
        oGBS.StyleInfo.Clickable = true;
        oGBS.StyleInfo.Enabled = true;
        oGBS.StyleInfo.ReadOnly = false;
        oGBS.StyleInfo.Font.Bold = true;
        oGBS.StyleInfo.Interior = new BrushInfo( GradientStyle.Vertical, Color.FromArgb( 203, 199, 184 ), Color.FromArgb( 238, 234, 216 ) );
        oGBS.StyleInfo.VerticalAlignment = GridVerticalAlignment.Middle;

        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "Column Header Sortable";
        oGBS.StyleInfo.BaseStyle = "HeaderSortable";
        oGBS.StyleInfo.Font.Bold = true;
        oGBS.StyleInfo.Font.Size = 9.5f;
        oGBS.StyleInfo.TextColor = SystemColors.WindowText;
        oGBS.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
        BaseStylesMap.Add( oGBS );


        oGBS = new GridBaseStyle();
        oGBS.Name = "ColumnHeader2Sortable";
        oGBS.StyleInfo.BaseStyle = "Column Header Sortable";
        oGBS.StyleInfo.Font.Bold = true;
        oGBS.StyleInfo.Font.Size = 7.5f;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "ColumnHeader3Sortable";
        oGBS.StyleInfo.BaseStyle = "Column Header Sortable";
        oGBS.StyleInfo.Font.Bold = false;
        oGBS.StyleInfo.Font.Size = 7f;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "TableBanner";
        oGBS.StyleInfo.BaseStyle = "Header";
        oGBS.StyleInfo.Font.Bold = true;
        oGBS.StyleInfo.Font.Size = 8.5f;
        oGBS.StyleInfo.TextMargins.Left = 5;
        oGBS.StyleInfo.Interior = new BrushInfo( GradientStyle.Vertical, Color.FromArgb( 248, 218, 122 ), Color.FromArgb( 254, 248, 228 ) );
        oGBS.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;

        BaseStylesMap.Add( oGBS );


        oGBS = new GridBaseStyle();

        oGBS.Name = "Row Header";
        oGBS.StyleInfo.BaseStyle = "Header";
        oGBS.StyleInfo.Borders.Bottom = s_oDottedExtraThin;
        oGBS.StyleInfo.Borders.Left = s_oDottedExtraThin;
        oGBS.StyleInfo.Borders.Right = s_oDottedExtraThin;
        oGBS.StyleInfo.Borders.Top = s_oDottedExtraThin;
        oGBS.StyleInfo.Interior = new BrushInfo( s_oHeaderBG );
        oGBS.StyleInfo.CellAppearance = GridCellAppearance.Flat;
        oGBS.StyleInfo.CellType = "Static";
        oGBS.StyleInfo.Font.Bold = true;
        oGBS.StyleInfo.Font.Size = 9.5f;
        oGBS.StyleInfo.TextColor = SystemColors.WindowFrame;
        oGBS.StyleInfo.TextMargins.Right = 3;
        oGBS.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;

        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "RowHeader2";
        oGBS.StyleInfo.BaseStyle = "Row Header";
        oGBS.StyleInfo.Font.Size = 8.0f;
        oGBS.StyleInfo.Font.Bold = true;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "RowHeader3";
        oGBS.StyleInfo.BaseStyle = "RowHeader2";
        oGBS.StyleInfo.Font.Bold = false;
        oGBS.StyleInfo.Font.Size = 7.5f;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "RowHeader4";
        oGBS.StyleInfo.BaseStyle = "RowHeader3";
        oGBS.StyleInfo.Font.Bold = false;
        oGBS.StyleInfo.Font.Size = 6.5f;
        BaseStylesMap.Add( oGBS );


        oGBS = new GridBaseStyle();
        oGBS.Name = "RowHeaderFooter";
        oGBS.StyleInfo.BaseStyle = "Row Header";
        oGBS.StyleInfo.Font.Bold = true;
        oGBS.StyleInfo.Font.Size = 8.0f;
        oGBS.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Center;
        BaseStylesMap.Add( oGBS );



        oGBS = new GridBaseStyle();
        oGBS.Name = "ReadOnly";
        oGBS.StyleInfo.BaseStyle = "Standard";
        oGBS.StyleInfo.CellType = "Static";
        oGBS.StyleInfo.BackColor = s_oReadOnlyBG;
        oGBS.StyleInfo.Interior = new BrushInfo( s_oReadOnlyBG );
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "TwoClickEditable";
        oGBS.StyleInfo.BaseStyle = "Standard";
        oGBS.StyleInfo.CellType = "Static";
        oGBS.StyleInfo.BackColor = StylePreferences.GridTwoClickEditableCellBG;
        oGBS.StyleInfo.Interior = new BrushInfo( StylePreferences.GridTwoClickEditableCellBG );
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "Static";
        oGBS.StyleInfo.BaseStyle = "Standard";
        oGBS.StyleInfo.CellType = "Static";
        oGBS.StyleInfo.ReadOnly = false;
        oGBS.StyleInfo.Enabled = true;
        oGBS.StyleInfo.Interior = new BrushInfo( s_oStdCellBG );
        BaseStylesMap.Add( oGBS );



        oGBS = new GridBaseStyle();
        oGBS.Name = "FlatStatic";
        oGBS.StyleInfo.BaseStyle = "Static";
        oGBS.StyleInfo.CellAppearance = GridCellAppearance.Flat; // no 3d appearance
        // Flat appearance drops the 3D cell edge. Invisible, DeadCell and the swatch cells all
        // inherit this look.
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "Image";
        oGBS.StyleInfo.BaseStyle = "Static";
        oGBS.StyleInfo.CellType = "Image";
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "Invisible";
        oGBS.StyleInfo.BaseStyle = "FlatStatic";
        oGBS.StyleInfo.Borders.Bottom = s_oBorderNone;
        oGBS.StyleInfo.Borders.Left = s_oBorderNone;
        oGBS.StyleInfo.Borders.Right = s_oBorderNone;
        oGBS.StyleInfo.Borders.Top = s_oBorderNone;
        // Invisible cells take the view background and have no borders, so they blend into the
        // surrounding form as spacers.
        oGBS.StyleInfo.Interior = new BrushInfo( StylePreferences.ViewBackColor );
        oGBS.StyleInfo.BackColor = StylePreferences.ViewBackColor;
        BaseStylesMap.Add( oGBS );
        oGBS = new GridBaseStyle();
        oGBS.Name = "InvisibleEnabled";
        oGBS.StyleInfo.BaseStyle = "Invisible";
        oGBS.StyleInfo.Enabled = true;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "SelectionTick";
        oGBS.StyleInfo.BaseStyle = "Invisible";
        oGBS.StyleInfo.Font = new GridFontInfo( StylePreferences.GridRowSelectTickFont );
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "DeadCell";
        oGBS.StyleInfo.BaseStyle = "FlatStatic";
        oGBS.StyleInfo.Interior = new BrushInfo( Color.WhiteSmoke );
        oGBS.StyleInfo.Text = string.Empty;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "Footnote";
        oGBS.StyleInfo.BaseStyle = "Invisible";
        oGBS.StyleInfo.Interior = new BrushInfo( StylePreferences.ViewBackColor );
        oGBS.StyleInfo.TextColor = Color.DarkBlue;
        oGBS.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Left;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "NameCells";
        oGBS.StyleInfo.BaseStyle = "TypeCells";
        oGBS.StyleInfo.Interior = new BrushInfo( GradientStyle.Horizontal, Color.FromArgb( 203, 199, 184 ), Color.FromArgb( 238, 234, 216 ) );
        BaseStylesMap.Add( oGBS );



        oGBS = new GridBaseStyle();
        oGBS.Name = "NumericEntry";
        oGBS.StyleInfo.Font.Size = 7.5f;
        oGBS.StyleInfo.HorizontalAlignment = GridHorizontalAlignment.Right;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "ComboEdit";
        oGBS.StyleInfo.BaseStyle = "Standard";
        oGBS.StyleInfo.CellType = "ComboBox";
        oGBS.StyleInfo.CellAppearance = GridCellAppearance.Flat;
        oGBS.StyleInfo.DropDownStyle = GridDropDownStyle.Editable;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "ComboExclusive";
        oGBS.StyleInfo.BaseStyle = "ComboEdit";
        oGBS.StyleInfo.DropDownStyle = GridDropDownStyle.Exclusive;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "ComboAutoComplete";
        oGBS.StyleInfo.BaseStyle = "ComboExclusive";
        oGBS.StyleInfo.DropDownStyle = GridDropDownStyle.AutoComplete;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "ComboEditRO";
        oGBS.StyleInfo.BaseStyle = "ComboEdit";
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "Checkbox";
        oGBS.StyleInfo.BaseStyle = "Standard";
        ApplyCheckBoxStyle( oGBS.StyleInfo );
        oGBS.StyleInfo.CellAppearance = GridCellAppearance.Flat;
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "Spin";
        oGBS.StyleInfo.BaseStyle = "Standard";
        oGBS.StyleInfo.CellType = "NumericUpDown";
        oGBS.StyleInfo.CellValueType = typeof( int );
        BaseStylesMap.Add( oGBS );

        oGBS = new GridBaseStyle();
        oGBS.Name = "DecimalSpin";
        oGBS.StyleInfo.BaseStyle = "Spin";
        oGBS.StyleInfo.CellType = DecimalUpDownCellModel.CELL_TYPE;
        // DecimalSpin inherits Spin's layout but swaps in the custom decimal cell type and a float
        // value.
        oGBS.StyleInfo.CellValueType = typeof( float );
        BaseStylesMap.Add( oGBS );

        DefaultColWidth = 100;
        DefaultRowHeight = 23;
        ForeColor = SystemColors.ControlText;
        SmartSizeBox = false;
        ThemesEnabled = true;
        HScrollPixel = true;
        VScrollPixel = true;
        VerticalThumbTrack = true;
        HorizontalThumbTrack = true;
        HighlightFrozenLine = false;
        TabStop = true;
        WantTabKey = true;
        WantEnterKey = true;

        // go into edit mode with a mouse click
        ExcelLikeCurrentCell = false;
        // A click on a cell starts editing at once, rather than needing a second click or a
        // keystroke.
        ActivateCurrentCellBehavior = GridCellActivateAction.ClickOnCellDown;

        // wrap to begin/end wrap to next fixed row
        Model.Options.WrapCellBehavior = GridWrapCellBehavior.ToNextFixedRow;

        // Read-only cells are skipped when cells are serialized, so copy and save carry only
        // editable content.
        SerializeCellsBehavior = GridSerializeCellsBehavior.SkipReadOnlyCells;

        // Clicking a disabled cell leaves both the selection and the current cell where they were.
        ClickedOnDisabledCellBehavior = GridClickedOnDisabledCellBehavior.FreezeSelectionAndCurrentCell;
        // these flas will block the user from messing aroudn with borders
        ResizeColsBehavior = GridResizeCellsBehavior.SizingColumnLeft | GridResizeCellsBehavior.SizingColumnRight | GridResizeCellsBehavior.SizingMultiColumns | GridResizeCellsBehavior.ResizeOnSetRowCol | GridResizeCellsBehavior.ResizeValidateOnSize;


      }
      catch ( Exception ex ) {
        // was getting 'AttemptedToSelectFreezeRange' exception during .GetFirstCell pi Syncfusion's
        // GridTableEnumerator class, so adding a try catch.
        Console.WriteLine( "Error in first paint of StyledGrid" );
        Console.WriteLine( ex.Message );
      }
    }
    private void SetSizingParent( Control oControl ) {
      // Assigning the same control again does nothing. Otherwise the old parent's Resize handler
      // is removed first, so the grid never listens to two parents.
      if ( m_oSizingParent != oControl ) {
        if ( m_oSizingParent != null ) {
          m_oSizingParent.Resize -= new EventHandler( parent_Resize );
        }
        m_oSizingParent = oControl;
        // The new control is subscribed without a null check, so it must not be null.
        m_oSizingParent.Resize += new EventHandler( parent_Resize );
        // An immediate resize applies the new parent's limits without waiting for its next Resize
        // event.
        if ( !UseNewLayoutApproach ) { UpdateGridSize(); }
      }
    }


    /// <summary>
    /// Sets the Syncfusion ValidateValue in a grid cell
    /// if dMin != MinValue && dMax != MinValue then SetMinMax
    /// else if dMin != MinValue then SetMin, etc.
    /// if both min + max are missing then it reseths the validation
    /// </summary>
    public void SetMinMaxValidationIfPresent( int ixRow, int ixColumn, string sName, string sUnits, double dMin, double dMax ) {
      // double.MinValue marks a missing bound for both minimum and maximum, so a real maximum of
      // double.MinValue cannot be expressed. If both bounds are missing, any earlier validation is
      // cleared.
      if ( dMin != double.MinValue && dMax != double.MinValue ) {
        SetMinMaxValidation( ixRow, ixColumn, sName, sUnits, dMin, dMax );
      }
      else if ( dMin != double.MinValue ) {
        SetMinValidation( ixRow, ixColumn, sName, sUnits, dMin );
      }
      else if ( dMax != double.MinValue ) {
        SetMaxValidation( ixRow, ixColumn, sName, sUnits, dMax );
      }
      else {
        ResetValidation( ixRow, ixColumn );
      }
    }

    /// <summary>
    /// Sets the Syncfusion ValidateValue in a grid cell
    /// includes id min/max in the error message
    /// </summary>
    public void SetMinMaxValidation( int ixRow, int ixColumn, string sName, string sUnits, double dMin, double dMax ) {
      // Only the bounds being set are written. Setting only a minimum keeps any maximum left on
      // the cell from before, though the error message is replaced.
      GridStyleInfo oSI = this [ ixRow, ixColumn ];
      oSI.ValidateValue.Minimum = dMin;
      oSI.ValidateValue.Maximum = dMax;
      oSI.ValidateValue.ErrorMessage = SR.MinMaxErrorMessage( sName, dMin, dMax, sUnits );
    }

    /// <summary>
    /// Sets the Syncfusion ValidateValue in a grid cell
    /// includes min in the error message
    /// </summary>
    public void SetMinValidation( int ixRow, int ixColumn, string sName, string sUnits, double dMin ) {
      GridStyleInfo oSI = this [ ixRow, ixColumn ];
      oSI.ValidateValue.Minimum = dMin;
      oSI.ValidateValue.ErrorMessage = SR.MinErrorMessage( sName, dMin, sUnits );
    }

    /// <summary>
    /// Sets the Syncfusion ValidateValue in a grid cell
    /// includes max in the error message
    /// </summary>
    public void SetMaxValidation( int ixRow, int ixColumn, string sName, string sUnits, double dMax ) {
      GridStyleInfo oSI = this [ ixRow, ixColumn ];
      oSI.ValidateValue.Maximum = dMax;
      oSI.ValidateValue.ErrorMessage = SR.MaxErrorMessage( sName, dMax, sUnits );
    }

    /// <summary>
    /// Sets the Syncfusion ValidateValue in a grid cell
    /// includes percentage in the error message
    /// </summary>
    public void SetPercentageValidation( int ixRow, int ixColumn, string sName ) {
      // Percent cells accept 0 to 100, inclusive, with the percent unit in the message.
      SetMinMaxValidation( ixRow, ixColumn, sName, SR.Percent, 0, 100 );
    }

    /// <summary>
    /// Resets the Syncfusion ValidateValue in a grid cell
    /// clears the error message, the max and the min
    /// </summary>
    public void ResetValidation( int ixRow, int ixColumn ) {
      GridStyleInfo oSI = this [ ixRow, ixColumn ];
      // All three parts are reset, so that HasMinimum, HasMaximum and HasErrorMessage are all
      // false afterwards.
      oSI.ValidateValue.ResetErrorMessage();
      oSI.ValidateValue.ResetMaximum();
      oSI.ValidateValue.ResetMinimum();
    }

    /// <summary>
    /// Writes the state of a selection change to the console
    /// </summary>
    /// <param name="e">selection changing arguments</param>
    private void HandleRowGroupSelection( GridSelectionChangingEventArgs e ) {
      GridRangeInfoList oSelections;
      Selections.GetSelectedRanges( out oSelections, false );
      // Each call writes a numbered line, from the running counter below, describing the selection
      // change.
      Console.WriteLine( "{0:00}, clickrange: {1}, range: {2}, reason: {3}, selections: {4}", ++ic, e.ClickRange, e.Range, e.Reason, Selections.Ranges );
    }
    int ic = 0;
    #endregion
  }
}
