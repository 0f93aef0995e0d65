/*
 * Shows and edits one inverse-time undervoltage wizard element in a single bound grid, with a
 * button that opens per-element tolerances. The constructor builds the designer layout, applies
 * base styles in InitializeGrid and hooks the drop-down and button events. ResyncGridToModel
 * writes model values and bindings into the grid and shows or hides rows by the element's pickup
 * test and its parent group's sequence type. Edits come back through CellChanged. The
 * characteristic and reference cells open popup menus or dialogs instead of grid combo boxes. The
 * row and column constants must match the cell layout built in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.FormulaEngine;
using Obsaro.PSLib.Properties;
using Obsaro.PSLib.Util;
using Obsaro.UI.Grid;

namespace Obsaro.PSLib.UI.Wizard
{
  /// <summary>
  /// The panel passes itself as this to each grid binding in ResyncGridToModel and implements
  /// ICellChangeListener, whose CellChanged receives grid edits.
  /// </summary>
  public class UvElementDetailsPanelInverseTuv : WizardInnerPanelBase, ICellChangeListener
  {
    /// <summary>
    /// Stays null until the characteristic cell first asks for a drop-down; after that the same
    /// menu is shown again.
    /// </summary>
    private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oMenuTimeCharacteristics;

    /// <summary>
    /// Column 0 is hidden, and its cell Tag in each row tells the settings menu which reference
    /// property the row edits; REF is column 6.
    /// </summary>
    private const int RHD = 1;                      // row header column
    private const int VAL = 2;                      // value column
    private const int UNI = 3;                      // units column
    private const int COM = 4;                      // comments column
    private const int REF = 6;                      // reference column
    private const int LKU = 7;                      // lookup column

    /// <summary>
    /// Row 0 is hidden; these indexes must line up with the designer's range styles and RowCount of
    /// 17.
    /// </summary>
    private const int BNR = 1;                      // banner row
    private const int CHDR = 2;                     // characteristic header row
    private const int CSET = 3;                     // target setting row
    private const int SMUL = 4;                     // setting multiplier row
    private const int BSRM = 5;                     // binary search ramp type row
    private const int TCM = 6;                      // time curve multiplier row
    private const int CHAR = 7;                     // characteristic row
    private const int AUTO = 8;                     // auto lookup row
    /// <summary>
    /// Row 9 has no constant because InitializeComponent makes it a 5-pixel Invisible spacer, so
    /// MAXT starts at 10.
    /// </summary>
    private const int MAXT = 10;                     // maximum time row
    private const int ADDT = 11;                    // additional time row
    private const int DMIN = 12;                    // definite minimum time row
    private const int MTRP = 13;                    // maximum trip time row
    private const int SDUR = 14;                    // starter duration row
    private const int REST = 15;                    // reset time row
    private const int DROP = 16;                    // ramp drop row
    /// <summary>
    /// The last grid row; its header text and check-box binding are chosen per sequence type in
    /// ResyncGridToModel.
    /// </summary>
    private const int IOI2 = 17;                    // x3Voltage row

    private System.ComponentModel.IContainer components;
    private Obsaro.UI.Shared.HintPanelButton btnTolerances;
    private Obsaro.UI.Grid.BoundGrid grid1;

    /// <summary>
    /// Builds the panel around a new WizUvElement so it can be created without an element.
    /// </summary>
    public UvElementDetailsPanelInverseTuv()
      : this(new WizUvElement())
    {
    }

    /// <summary>
    /// The element is stored before the grid is styled, and InitializeGrid must follow
    /// InitializeComponent because grid1 is created there; the handlers are attached only once both
    /// exist.
    /// </summary>
    public UvElementDetailsPanelInverseTuv(WizUvElement oElement)
    {
      m_oElement = oElement;
      InitializeComponent();
      InitializeGrid();
      InitializeLiterals();
      btnTolerances.Click += btnTolerances_Click;
      grid1.CurrentCellShowingDropDown += grid1_CurrentCellShowingDropDown;
    }

    /// <summary>
    /// Overrides the top of 20 set in InitializeGrid; bringing the button forward keeps it drawn
    /// above the grid wherever their bounds overlap.
    /// </summary>
    protected override void OnLoad( EventArgs e )
    {
      base.OnLoad( e );
      grid1.Top = 5;
      btnTolerances.BringToFront();
    }

    /// <summary>
    /// Every layout pass recentres the grid and places the button through DoLayout.
    /// </summary>
    protected override void OnLayout( LayoutEventArgs e )
    {
      DoLayout();
    }

    /// <summary>
    /// The cases are tested in order: characteristic row, binary-ramp row, then any cell in the
    /// reference column.
    /// </summary>
    private void grid1_CurrentCellShowingDropDown( object sender, GridCurrentCellShowingDropDownEventArgs e )
    {
      GridCurrentCell oCurrentCell = grid1.CurrentCell;

      // The characteristic cell is styled Invisible, so instead of its grid drop-down a popup menu
      // of inverse-time characteristics opens at the cell, offset 10 pixels into it.
      if ( oCurrentCell.RowIndex == CHAR )
      {
        // Don't show the drop-down as it's defined in the grid.
        e.Cancel = true;

        if ( m_oMenuTimeCharacteristics == null )
        {
          EventHandler oEventSource = new EventHandler( MenuTimeCharacteristics_Clicked );
          // Only under-voltage time characteristics from the shared library are listed; a click on
          // any item goes to MenuTimeCharacteristics_Clicked.
          m_oMenuTimeCharacteristics = PSMenuHelper.BuildMenuTimeCharacteristics( DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicsOfType( ETimeFunction.UnderVoltage ),
                                                                                  oEventSource, null, true );
        }

        // The menu is built once on first use and reused; the characteristic list is fixed when it
        // is first created.
        Rectangle l_oRect = grid1.RangeInfoToRectangle( GridRangeInfo.Cell( grid1.CurrentCell.RowIndex, grid1.CurrentCell.ColIndex ) );
        m_oMenuTimeCharacteristics.Show( grid1, new Point( l_oRect.X + 10, l_oRect.Y + 10 ) );
        return;
      }
      #region BinaryRamp
      if ( oCurrentCell.RowIndex == BSRM )
      {
        // The ramp-type drop-down still opens, only widened to 200 pixels with its height kept.
        e.Size = new Size( 200, e.Size.Height );
        return;
      }
      #endregion BinaryRamp
      // Every reference-column drop-down is cancelled here and replaced by a dialog or the shared
      // settings menu, so the grid's own combo box never opens in that column.
      if ( oCurrentCell.ColIndex == REF )
      {
        #region Handle reference setting cell
        // ugly hack to get around problems in syncfusion's grid with combo boxes in covered ranges
        // when they were past the last range. Eg. I could not make rows 7-10 covered rows but 6 not, or
        // else the combo box got nulled out.
        e.Cancel = true;
        // The auto-lookup row picks both a lookup and a family in a dialog, then resolves the
        // characteristic from them; cancelling leaves the model unchanged.
        if ( oCurrentCell.RowIndex == AUTO )
        {
          // The using block disposes the dialog whether or not it is confirmed.
          using ( AutoLookupWithSettingsDlg oDlg = new AutoLookupWithSettingsDlg( Relay, m_oElement ) )
          {
            if ( oDlg.ShowDialog() == DialogResult.OK )
            {
              m_oElement.TestInfo.CharacteristicProp.Characteristic = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup( ETimeFunction.UnderVoltage, oDlg.Lookup, oDlg.Family );
              NotifyModelChanged( true );
            }
          }
        }
        else if ( SettingsMenu != null )
        {
          int nRow = oCurrentCell.RowIndex;
          // The menu is anchored to the reference cell of the current row, whatever column was
          // clicked.
          Rectangle l_oRect = grid1.RangeInfoToRectangle( GridRangeInfo.Cell( nRow, REF ) );
          // The row's tag from hidden column 0 travels on the menu so the click handler knows
          // which reference property the chosen setting belongs to.
          SettingsMenu.ParentBarItem.Tag = grid1[nRow, 0].Tag;
          SettingsMenu.Show( grid1, new Point( l_oRect.X + 10, l_oRect.Y + 10 ) );
          // Ending the edit and moving the current cell to (-1, -1) leaves no cell active once the
          // menu has closed.
          oCurrentCell.EndEdit();
          oCurrentCell.MoveTo( -1, -1 );
        }
        #endregion
      }
    }

    private void MenuTimeCharacteristics_Clicked( object oSender, EventArgs e )
    {
      // The clicked item's Tag holds the characteristic; a null Tag gives a null oChar.
      TimeCharacteristic oChar = (TimeCharacteristic)((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Tag;
      m_oElement.TestInfo.CharacteristicProp.Characteristic = oChar;
      // Both the characteristic and its lookup label are written back so the two rows stay in
      // step; a null choice clears the label to an empty string.
      grid1.SetCellValue( CHAR, VAL, oChar );
      grid1.SetCellValue( AUTO, VAL, ( oChar != null ) ? oChar.LookupLabel : string.Empty );
    }

    private void btnTolerances_Click( object sender, EventArgs e )
    {
      // Tolerances are copied from the model defaults only on first use, so edits in the dialog
      // change this element's own copy and never the shared defaults.
      if ( m_oElement.LocalToleranceInfo == null )
      {
        m_oElement.LocalToleranceInfo = this.Model.DefaultTolerances.CopyFromDefaultTolerance( EWizTolerance.TUV );
      }

      using ( TolerancesDialog l_oDialog = new TolerancesDialog( m_oElement.LocalToleranceInfo ) )
      {
        // The dialog edits the LocalToleranceInfo object directly, so its result is not needed.
        l_oDialog.ShowDialog( TopLevelControl );
      }
    }

    private void InitializeGrid()
    {
      // BeginUpdate and EndUpdate batch all the style changes into one repaint.
      grid1.BeginUpdate();

      // 0 to N
      grid1.HideRows[0] = grid1.HideCols[0] = true;
      // end 0 to N

      grid1.ColWidths[LKU] = Preferences.StylePreferences.GridButtonCellWidth;

      // This overrides the false value set in InitializeComponent and must run before the base
      // styles are applied.
      grid1.UseNewLayoutApproach = true;
      // Dead because ResyncGridToModel writes the voltage unit text into this cell.
      grid1.SetBaseStyle( CSET, UNI, EGridBaseStyle.DeadCell );
      grid1.SetBaseStyle( MAXT, UNI, EGridBaseStyle.Invisible );
      grid1.SetBaseStyle( ADDT, UNI, EGridBaseStyle.Invisible );
      grid1.SetBaseStyle( DMIN, UNI, EGridBaseStyle.Invisible );
      grid1.SetBaseStyle( MTRP, UNI, EGridBaseStyle.Invisible );
      grid1.SetBaseStyle( SDUR, UNI, EGridBaseStyle.Invisible );
      grid1.SetBaseStyle( REST, UNI, EGridBaseStyle.Invisible );
      // The ramp-type value has an enum binding only for the binary ramp test; otherwise its row
      // is hidden.
      grid1.SetBaseStyle( BSRM, VAL, EGridBaseStyle.Invisible );
      grid1.SetBaseStyle( CHAR, VAL, EGridBaseStyle.Invisible );
      grid1.SetBaseStyle( AUTO, VAL, EGridBaseStyle.DeadCell );
      // These reference cells get the Empty base style; the auto-lookup one is still text-bound to
      // SettingName in ResyncGridToModel.
      grid1.SetBaseStyle( EGridBaseStyle.Empty, GridRangeInfo.Cells( CSET, REF, SMUL, REF ) );
      grid1.SetBaseStyle( EGridBaseStyle.Empty, GridRangeInfo.Cell( TCM, REF ) );
      grid1.SetBaseStyle( EGridBaseStyle.Empty, GridRangeInfo.Cell( AUTO, REF ) );
      grid1.SetBaseStyle( EGridBaseStyle.Empty, GridRangeInfo.Cells( MAXT, REF, REST, REF ) );

      grid1.EndUpdate();

      // Later OnLoad sets the top to 5 and DoLayout recentres the left edge, so only this initial
      // size lasts until the first layout.
      grid1.Location = new Point( 20, 20 );
      // ExactWidth leaves no space after right-aligned numbers; DoLayout later resets the width to
      // ExactWidth exactly.
      grid1.Width = grid1.ExactWidth + 30; //since numeric style are right aligned, need to add a little whitespace
    }

    private void InitializeLiterals()
    {
    }

    protected override void ResyncToModel()
    {
      ResyncSingleGridToModel( grid1 );
    }

    protected override void ResyncGridToModel( BoundGrid oGrid )
    {
      // The cast assumes this panel is only given elements whose TestInfo is inverse-time; any
      // other type throws here.
      WizAmplitudeElementTestInfoInverseTime oInfo = (WizAmplitudeElementTestInfoInverseTime)m_oElement.TestInfo;
      TimeCharacteristic timeChar = oInfo.CharacteristicProp.Characteristic;
      // Replaces the designer's banner text in the covered cell spanning columns 1 to 6.
      oGrid.SetCellValue( 1, 1, Title );
      // Cell (3,3) is the voltage setting's units cell (CSET, UNI), filled from the parent group's
      // voltage-unit choice.
      oGrid.SetCellValue( 3, 3, F6Shared.Localizer.EnumString( typeof( EWizTestUnitsV ), m_oElement.ParentGroup.VSettings ) );

      // The characteristic cell is set, not bound, so its changes come only from the popup menu or
      // the auto-lookup dialog.
      oGrid.SetCellValue( CHAR, VAL, timeChar );
      // A null characteristic shows an empty lookup label.
      oGrid.SetCellValue( AUTO, VAL, ( timeChar != null ) ? timeChar.LookupLabel : string.Empty );

      oGrid.SetTextBinding( AUTO, COM, this, null, oInfo.CharacteristicProp, "Comment" );
      oGrid.SetTextBinding( AUTO, REF, this, null, oInfo.CharacteristicProp, "SettingName" );

      // The ramp-type row is bound and shown only for the binary ramp test; otherwise it stays
      // hidden and unbound.
      bool bIsBinaryRamp = ( m_oElement.PickupInfo.RawTest == EWizardTest.BSRHOV );
      if ( bIsBinaryRamp )
      {
        oGrid.SetEnumBinding( BSRM, VAL, this, null, oInfo, "BinarySrchRampType", F6Shared.Localizer, typeof( EWizBinarySrchRampType ) );
      }

      oGrid.HideRows[BSRM] = !bIsBinaryRamp;

      // The max-time row appears only for the HCO test; its unit cell is already Invisible from
      // InitializeGrid.
      bool bIsHCO = ( m_oElement.PickupInfo.RawTest == EWizardTest.INDPUV );
      if ( bIsHCO )
      {
        // Bound only when the row will be visible; in the other case the row is hidden and left
        // unbound.
        BindReferenceProperty( oGrid, MAXT, VAL, this, oInfo.MaxTimeInitialCurrent, true );
      }

      oGrid.HideRows[MAXT] = !bIsHCO;

      // Bind reference settings to grid cells
      BindReferenceProperty( oGrid, CSET, VAL, this, oInfo.TargetSetting, false );
      BindReferenceProperty( oGrid, SMUL, VAL, this, oInfo.TargetSettingMultiplier, false );
      BindReferenceProperty( oGrid, TCM, VAL, this, oInfo.TimeCurveMultiplier, false );

      // Bind reference settings to grid cells
      BindReferenceProperty( oGrid, ADDT, VAL, this, oInfo.AdditionalTime, true );
      BindReferenceProperty( oGrid, DMIN, VAL, this, oInfo.DefiniteMinimumTime, true );
      BindReferenceProperty( oGrid, MTRP, VAL, this, oInfo.MaximumTripTime, true );
      BindReferenceProperty( oGrid, SDUR, VAL, this, oInfo.StarterDuration, true );
      BindReferenceProperty( oGrid, REST, VAL, this, oInfo.ResetTime, true );

      // The ramp drop-off check box is bound for every test type.
      oGrid.SetCheckBoxBinding( DROP, VAL, this, null, oInfo, "IsRampDropOffTest" );
      // The row is unhidden first so a later switch to negative or zero sequence shows it again;
      // its header becomes 3V2 or 3V0, and it is hidden when the group is neither.
      oGrid.HideRows[IOI2] = false;
      if ( m_oElement.ParentGroup.IsNegSeq )
      {
        oGrid.SetCheckBoxBinding( IOI2, VAL, this, null, oInfo, "Is3x2" );
        oGrid.SetCellValue( IOI2, RHD, "3V2" );
      }
      else if ( m_oElement.ParentGroup.IsZeroSeq )
      {
        oGrid.SetCheckBoxBinding( IOI2, VAL, this, null, oInfo, "Is3x0" );
        oGrid.SetCellValue( IOI2, RHD, "3V0" );
      }
      else
      {
        // Neither negative nor zero sequence: the row stays hidden and no check box is bound.
        oGrid.HideRows[IOI2] = true;
      }
    }

    // handles ICellChangeListener
    public void CellChanged( BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue )
    {
      // A changed setting name rewires the reference link and returns without a model-change
      // notice; every other edit notifies with false.
      if ( sDataMember == "SettingName" )
      {
        // A SettingName binding's data source, such as CharacteristicProp in the auto-lookup row,
        // is cast to ReferenceTestInfoProperty; a non-string new value reaches HookupSetting as
        // null.
        HookupSetting( (ReferenceTestInfoProperty)oDataSource, oNewValue as string );
        return;
      }

      // Values, comments, check boxes and enum choices all take this path.
      NotifyModelChanged( false );
    }

    private void DoLayout()
    {
      // Drops the 30-pixel padding added in InitializeGrid, so from the first layout on the grid
      // is exactly as wide as its columns.
      grid1.Width = grid1.ExactWidth;
      // Centres the grid with integer division: a 900-pixel panel and a 701-pixel grid give a left
      // edge of 199 / 2 = 99.
      grid1.Left = ( this.Width - grid1.Width ) / 2;
      // The bottom gap reuses the MAXT row index (10) as a pixel margin: with a client height of
      // 425 and a 28-pixel button, the button top lands at 425 - (10 + 28) = 387.
      btnTolerances.Top = this.ClientSize.Height - ( MAXT + btnTolerances.Height );
    }

    protected override void Dispose( bool disposing )
    {
      // The components container owns btnTolerances, which was created with it; grid1 is disposed
      // as a child control by base.Dispose.
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Component Designer generated code
    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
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
      this.btnTolerances = new Obsaro.UI.Shared.HintPanelButton( this.components );
      this.grid1 = new Obsaro.UI.Grid.BoundGrid();
      ( (System.ComponentModel.ISupportInitialize)( this.grid1 ) ).BeginInit();
      this.SuspendLayout();
      // 
      // btnTolerances
      // 
      this.btnTolerances.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 212 ) ) ) ), ( (int)( ( (byte)( 228 ) ) ) ), ( (int)( ( (byte)( 250 ) ) ) ) );
      this.btnTolerances.Font = new System.Drawing.Font( "Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
      this.btnTolerances.ForeColor = System.Drawing.Color.DarkBlue;
      this.btnTolerances.Location = new System.Drawing.Point( 650, 360 );
      this.btnTolerances.Name = "btnTolerances";
      this.btnTolerances.Size = new System.Drawing.Size( 214, 28 );
      this.btnTolerances.TabIndex = 41;
      this.btnTolerances.Text = "$Custom Tolerances...";
      this.btnTolerances.UseVisualStyleBackColor = false;
      // 
      // grid1
      // 
      this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
      this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.Normal;
      this.grid1.ColCount = 6;
      this.grid1.ColWidthEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 100),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 115)} );
      this.grid1.CoveredRanges.AddRange( new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 6, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 4, 12, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 4, 13, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 4, 14, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 4, 15, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(16, 3, 17, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 5, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 2, 8, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 4, 8, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 4, 10, 5)} );
      this.grid1.DefaultColWidth = 100;
      this.grid1.DefaultRowHeight = 23;
      this.grid1.ForceGridToExactSize = false;
      this.grid1.ForceVerticalFitToParent = false;
      this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
      this.grid1.HighlightFrozenLine = false;
      this.grid1.HMargin = 10;
      this.grid1.HorizontalThumbTrack = true;
      this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grid1.HScrollPixel = true;
      this.grid1.Location = new System.Drawing.Point( 90, 5 );
      this.grid1.MaxRows = -1;
      this.grid1.Name = "grid1";
      this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 255 ) ) ) ), ( (int)( ( (byte)( 240 ) ) ) ), ( (int)( ( (byte)( 225 ) ) ) ) );
      this.grid1.Properties.MarkColHeader = false;
      this.grid1.Properties.MarkRowHeader = false;
      gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle1.StyleInfo.Text = "$Inverse Time Undervoltage Test Details (27 Element)   TUVnPh  V>";
      gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle2.StyleInfo.BaseStyle = "DeadCell";
      gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle3.StyleInfo.Text = "$Value";
      gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle4.StyleInfo.Text = "$Units";
      gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle5.StyleInfo.Text = "$Comments";
      gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
      gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle6.StyleInfo.Text = "$Setting Reference";
      gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
      gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle7.StyleInfo.Text = "$Voltage Setting";
      gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 4, 4);
      gridRangeStyle8.StyleInfo.BaseStyle = "";
      gridRangeStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
      gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
      gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle9.StyleInfo.Text = "$Minimum Operation Multiplier";
      gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
      gridRangeStyle10.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle10.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
      gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle11.StyleInfo.Text = "$Binary Search Ramp Type";
      gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
      gridRangeStyle12.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle12.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
      gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle13.StyleInfo.Text = "$Time Curve Multiplier";
      gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 3);
      gridRangeStyle14.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle14.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 7, 4);
      gridRangeStyle15.StyleInfo.BaseStyle = "";
      gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
      gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
      gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle16.StyleInfo.Text = "$Characteristic";
      gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 5, 7, 6);
      gridRangeStyle17.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle17.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle17.StyleInfo.Text = "";
      gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
      gridRangeStyle18.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle18.StyleInfo.Text = "$AutoLookup";
      gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(9);
      gridRangeStyle19.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle19.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
      gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle20.StyleInfo.Text = "$Max Time, Initial Current";
      gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
      gridRangeStyle21.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle21.StyleInfo.Text = "$Additional Time";
      gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 4);
      gridRangeStyle22.StyleInfo.BaseStyle = "";
      gridRangeStyle22.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
      gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
      gridRangeStyle23.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle23.StyleInfo.Text = "$Definite Minimum Time";
      gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 6, 13, 6);
      gridRangeStyle24.StyleInfo.BaseStyle = "";
      gridRangeStyle24.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
      gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
      gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle25.StyleInfo.Text = "$Max Trip Time";
      gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
      gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle26.StyleInfo.Text = "$Starter Duration";
      gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 1);
      gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle27.StyleInfo.Text = "$Reset Time";
      gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 1);
      gridRangeStyle28.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle28.StyleInfo.Text = "$Ramp drop off test";
      gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 3);
      gridRangeStyle29.StyleInfo.BaseStyle = "Invisible";
      gridRangeStyle29.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(17, 1);
      gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader2";
      gridRangeStyle30.StyleInfo.Text = "$3V0/3V2";
      gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(17, 2);
      gridRangeStyle31.StyleInfo.Text = "";
      this.grid1.RangeStyles.AddRange( new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle13,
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
            gridRangeStyle31} );
      this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.EnableOnAnyCell|Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineCurrentCell|Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.PersistentColumnResizing;
      this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grid1.RowCount = 17;
      this.grid1.RowHeightEntries.AddRange( new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 33),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(9, 5)} );
      this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAllNonEmptyStringCells;
      this.grid1.Size = new System.Drawing.Size( 720, 405 );
      this.grid1.SizingParent = this;
      this.grid1.SmartSizeBox = false;
      this.grid1.TabIndex = 40;
      this.grid1.ThemesEnabled = true;
      this.grid1.UseNewLayoutApproach = false;
      this.grid1.UseRightToLeftCompatibleTextBox = true;
      this.grid1.VerticalThumbTrack = true;
      this.grid1.VMargin = 10;
      this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
      this.grid1.VScrollPixel = true;
      this.grid1.WatermarkString = null;
      this.grid1.WrapByColumns = false;
      // 
      // UvElementDetailsPanelInverseTuv
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add( this.btnTolerances );
      this.Controls.Add( this.grid1 );
      this.Name = "UvElementDetailsPanelInverseTuv";
      this.Size = new System.Drawing.Size( 900, 425 );
      ( (System.ComponentModel.ISupportInitialize)( this.grid1 ) ).EndInit();
      this.ResumeLayout( false );

    }
    #endregion
  }
}
