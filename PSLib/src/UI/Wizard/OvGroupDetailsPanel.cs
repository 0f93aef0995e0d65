/*
 * A wizard panel that shows one grid row per overvoltage group, with bound cells for the enabled
 * flag, the source configuration, the voltage units and the voltage input config, plus a popup
 * menu to pick, add, edit or delete a voltage input config. ResyncToModel refills the grid rows
 * and then rebuilds the menu from Model.InputConfigs. Each row stores its group in the tag of
 * hidden column 0. VTMenu_BeforePopup copies that group onto the menu so that VTMenu_Click knows
 * which group to change. Menu items carry integer tags that VTMenu_Click decodes. The two source
 * choice lists are static and shared by every instance, and they are refilled on each grid resync
 * before the rows are bound to them.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Preferences;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// Bound cells report edits through CellChanged, which turns each edit into a model-changed
    /// notification.
    /// </summary>
    public class OvGroupDetailsPanel : WizardInnerPanelBase, ICellChangeListener
    {
        /// <summary>
        /// Row 0 is hidden and rows 1 to 3 hold the banner and the two header rows, so a model with
        /// N groups fills rows 4 to 3+N.
        /// </summary>
        private const int s_ixRow1stGroup = 4; // Group rows start here

        #region  private and protected members
        /// <summary>
        /// Command tags are negative so that they can never equal a config index, which is zero or
        /// more; edit tags continue downward from EDTCTVT.
        /// </summary>
        private const int DELCTVT = -1;
        private const int ADDCTVT = -2;
        private const int EDTCTVT = -3;
        private PopupMenu m_oVTMenu = null;
        /// <summary>
        /// Grid column indices; column 0 is hidden and only carries the row's group in its tag.
        /// </summary>
        private const int TYP = 1, ENB = 2, SRC = 3, VUN = 4, VTO = 5, VTB = 6;
        /// <summary>
        /// Static, so every panel instance binds to the same two lists; the source choice cells
        /// select by position in these lists.
        /// </summary>
        private static StringCollection s_cConfigNamesType1 = new StringCollection();
        private static StringCollection s_cConfigNamesType2 = new StringCollection();
        private System.ComponentModel.IContainer components = null;
        private BoundGrid grid1;
        #endregion

        #region Constructors
        public OvGroupDetailsPanel()
        {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            InitializeMenus();
        }
        #endregion

        /// <summary>
        /// Keeps the grid horizontally centred whenever the panel lays out.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            grid1.Left = (this.Width - grid1.Width) / 2;
        }

        #region Event Handlers

        void VTMenu_BeforePopup(object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
        {
            m_oVTMenu.ParentBarItem.Items[m_oVTMenu.ParentBarItem.Items.Count - 1].Enabled = Model.InputConfigCountByType( ECtVtPuUnits.V ) > 1;   // Disable Delete item if there is only one voltage input config available
            // The group comes from the hidden column of the current row, so the menu acts on the
            // row whose button was pressed.
            m_oVTMenu.ParentBarItem.Tag = grid1[grid1.CurrentCell.RowIndex, 0].Tag;
        }

        private void VTMenu_Click(object oSender, EventArgs e)
        {
            // Item tags are an index into Model.InputConfigs (zero or more), ADDCTVT, DELCTVT, or
            // EDTCTVT minus the index of the config to edit (EDTCTVT or below), so none can collide.
            int ix = (int) ((BarItem)oSender).Tag ;
            // Set by VTMenu_BeforePopup just before the menu opened.
            WizGroupBase oGrp = (WizGroupBase) m_oVTMenu.ParentBarItem.Tag ;
            // Every edit tag maps to the single EDTCTVT case; for example, editing config 2
            // carries tag -3-2 = -5, which is at or below -3.
            switch( ix <= EDTCTVT ? EDTCTVT : ix )
            {
                case ADDCTVT :
                    // The config is created in the model before the dialog opens; on cancel it is
                    // removed again and the method returns without raising a change notification.
                    InputConfigInfo oNew = Model.AddNewVoltageInputConfig() ;
                    using(CTVTDetailsDialog dlg = new CTVTDetailsDialog( Model, oNew ))
                    {
                        if(DialogResult.OK == dlg.ShowDialog( TopLevelControl) )
                            oGrp.VoltageInputConfig = oNew ;
                        else
                        {
                            Model.RemoveCTVTInfo( oNew ) ;
                            return ;
                        }
                    }
                    break ;

                case EDTCTVT :
                    // Reverses the tag encoding: -3 - (-5) = 2, the index into InputConfigs.
                    using(CTVTDetailsDialog dlg = new CTVTDetailsDialog( Model, Model.InputConfigs[EDTCTVT - ix] ))
                        dlg.ShowDialog( TopLevelControl) ;
                    break ;

                case DELCTVT :
                    Model.RemoveCTVTInfo( oGrp.VoltageInputConfig ) ;
                    break ;
                default :
                    // A non-negative tag is the config's index in the full InputConfigs list.
                    oGrp.VoltageInputConfig = Model.InputConfigs[ix] ;
                    break ;
            }
            
            // Passes true, the rebuild case, because the config list or the group's assigned
            // config may have changed.
            NotifyModelChanged( true );
        }
        #endregion
        #region initialize 
        private void InitializeGrid()
        {
            grid1.BeginUpdate();
            // Column 0 is hidden but still holds each row's group tag.
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            grid1.ColWidths[VTB] = StylePreferences.GridButtonCellWidth;

            // Exact sizing lets the width below be taken from ExactWidth, and it stays fixed
            // because column resizing is turned off.
            grid1.ForceGridToExactSize = true;
            grid1.ResizeColsBehavior = GridResizeCellsBehavior.None;

            grid1.EndUpdate();
            grid1.Location = new Point( 20, 20 );
            grid1.Width = grid1.ExactWidth + 2; // no idea why it's off by two pixels, but that's how many it's off 
        }
        private void InitializeLiterals()
        {
        }
        private void InitializeMenus()
        {
            m_oVTMenu = new PopupMenu();
            m_oVTMenu.ParentBarItem = new ParentBarItem();

            // Add an item so the menu never pops up empty during the ME eaarly eval. It'll get rebuilt later.
            m_oVTMenu.ParentBarItem.Items.Add( new BarItem( "xyzzy" ) );

            m_oVTMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(VTMenu_BeforePopup);
        }
        #endregion // initialize
        #region MVP refresh members
        /// <summary>
        /// The grid is synced first, because it refills the source choice lists before binding; the
        /// menu is then rebuilt from the current configs.
        /// </summary>
        protected override void ResyncToModel()
        {
            ResyncSingleGridToModel( grid1 );
            RebuildMenus();
        }
        protected override void ResyncGridToModel( BoundGrid oGrid )
        {
            RebuildSrcConfigChoices();

            // Resetting to 3 drops old group rows before the current group count is added.
            oGrid.RowCount = 3 ; // Make room for the banner and header rows
            oGrid.RowCount += Model.OvGroups.Count ;

            // Column styles are applied over the whole group row range first, so the per-row calls
            // below can override single cells.
            oGrid.SetBaseStyle(EGridBaseStyle.LeftAligned, GridRangeInfo.Cells(s_ixRow1stGroup, TYP, oGrid.RowCount, TYP));
            oGrid.SetBaseStyle(EGridBaseStyle.Checkbox, GridRangeInfo.Cells(s_ixRow1stGroup, ENB, oGrid.RowCount, ENB));
            oGrid.SetBaseStyle(EGridBaseStyle.RightAligned, GridRangeInfo.Cells(s_ixRow1stGroup, VTO, oGrid.RowCount, VTO));
            oGrid.SetBaseStyle(EGridBaseStyle.PopupMenuButton, GridRangeInfo.Cells(s_ixRow1stGroup, VTB, oGrid.RowCount, VTB));

            // Rows follow the order of WizardModel.OverVoltageGroups, one per group.
            int ixRow = s_ixRow1stGroup;
            // Fill the grid by Overvoltage group (in order)
            foreach( EWizGroup eGroup in WizardModel.OverVoltageGroups )
            {
                WizOvGroup oGrp = Model.OvGroups[eGroup];
                oGrid[ixRow,0].Tag = oGrp ;       // Store the group in the hidden column so the menu routine can get at it.

                oGrid.SetCellValue( ixRow, TYP, ((EnumLocalizer)F6Shared.Localizer).EnumString( typeof( EWizGroup ), eGroup ) );

                oGrid.SetCheckBoxBinding( ixRow, ENB, this, null, oGrp, "Enabled" );

                SetupSourceConfigBinding( ixRow, oGrp );

                // Units cells bind to the group's VSettings, with EWizTestUnitsV.Disabled as the
                // fallback value.
                oGrid.SetEnumBinding( ixRow, VUN, this, null, oGrp, "VSettings", (EnumLocalizer)F6Shared.Localizer, typeof( EWizTestUnitsV ), string.Empty, EWizTestUnitsV.Disabled );

                // if this entry doesn't use VT's don't have a menu for it and disable it
                if( WizardHelper.IsVTNotInGroup( oGrp ) )
                    { grid1.SetBaseStyle( ixRow, VTO, EGridBaseStyle.DisabledCell ) ; grid1.SetBaseStyle( ixRow, VTB, EGridBaseStyle.DisabledCell ) ; }
                else
                {
                    // The cell shows the group's current config object, and the button in the next
                    // column opens the shared menu for this group.
                    oGrid.SetCellValue( ixRow, VTO, oGrp.VoltageInputConfig );
                    oGrid.SetPopupMenuBinding( ixRow, VTB, this, oGrp, null, null, m_oVTMenu );
                }

                ++ixRow ;
            }
        }

        /// <summary>
        /// ResidualGround binds to the Type2 list, which has an all-phases-plus-VN entry and a
        /// VN-only entry; every other group binds to the Type1 list of one, two or three phases,
        /// each by list index.
        /// </summary>
        private void SetupSourceConfigBinding( int ixRow, WizGroupBase oGrp )
        {
            if( EWizGroup.ResidualGround == oGrp.Group )
                grid1.SetChoiceListIndexBinding( ixRow, SRC, this, null, oGrp, "SourceConfigType2_int", s_cConfigNamesType2 );
            else
                grid1.SetChoiceListIndexBinding( ixRow, SRC, this, null, oGrp, "SourceConfigType1_int", s_cConfigNamesType1 ); ;
        }
        #endregion
        #region ICellChangeListener Members

        // Sets the notification appropriately for the column to reset the menu enabled status
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // Only an edit in the voltage units column requests a rebuild.
            if( VUN == ixColumn )
                NotifyModelChanged( true );
            else
                NotifyModelChanged( false ); // No Rebuild
        }
        #endregion

        #region inner helper routines

        /// <summary>
        /// Builds the menu as the voltage configs, then Add, then an Edit submenu listing the same
        /// configs, then Delete last; VTMenu_BeforePopup relies on Delete being the last item.
        /// </summary>
        private void RebuildMenus()
        {
            int ixParentSeparator = -1;
            m_oVTMenu.ParentBarItem.Items.Clear();

            EventHandler VTMenuHandler = new EventHandler( VTMenu_Click );
            ParentBarItem oVMEdit = MenuHelper.CreateParentItem( "$Edit..." );

            // Put an item in the parent's context menu for each of the voltage input configs
            foreach( InputConfigInfo oInf in Model.InputConfigs )
            {
                // Only voltage configs are listed, but tags use each config's index in the full
                // list, so they map straight back in VTMenu_Click.
                if( (ECtVtPuUnits.V == oInf.Units) )
                {
                    MenuHelper.AddItem( m_oVTMenu.ParentBarItem, oInf.MenuLabel, VTMenuHandler, Model.InputConfigs.IndexOf(oInf) );
                    // Every Edit entry carries EDTCTVT minus the config's index, so the handler
                    // edits the entry that was picked.
                    MenuHelper.AddItem( oVMEdit, oInf.MenuLabel, VTMenuHandler, EDTCTVT - Model.InputConfigs.IndexOf(oInf) );
                }
            }

            // Compute the one separator for the list of choices sublist
            ixParentSeparator = oVMEdit.Items.Count;
            // Now Add the "Add..." item and the parent item "Edit..."
            MenuHelper.AddItem( m_oVTMenu.ParentBarItem, "$Add...", VTMenuHandler, ADDCTVT );
            m_oVTMenu.ParentBarItem.Items.Add( oVMEdit );
                       
            // Put the Delete command last in the VTMenu
            MenuHelper.AddItem( m_oVTMenu.ParentBarItem, "$Delete", VTMenuHandler, DELCTVT );

            m_oVTMenu.ParentBarItem.SeparatorIndices.Add( ixParentSeparator );
        }

        /// <summary>
        /// Entry order matters because the bindings store an index. Labels are either numbered or
        /// built from the session's phase symbols, but both variants keep the same positions.
        /// </summary>
        private void RebuildSrcConfigChoices()
        {
            s_cConfigNamesType1.Clear();
            s_cConfigNamesType2.Clear();

            SessionF6Preferences oSP = TestPlanBase.SessionF6Preferences ;
            if( oSP.UseNumbersForISources )
            {
                s_cConfigNamesType1.Add( "V1" );
                s_cConfigNamesType1.Add( "V1 V2" );
                s_cConfigNamesType1.Add( "V1 V2 V3" );
                s_cConfigNamesType2.Add( "V1 V2 V3 VN" );
                s_cConfigNamesType2.Add( "VN" );
            }
            else
            {
                s_cConfigNamesType1.Add( "V" + oSP.PhaseSymbol_A );
                s_cConfigNamesType1.Add( "V" + oSP.PhaseSymbol_A + " V" + oSP.PhaseSymbol_B );
                s_cConfigNamesType1.Add( "V" + oSP.PhaseSymbol_A + " V" + oSP.PhaseSymbol_B + " V" + oSP.PhaseSymbol_C );

                s_cConfigNamesType2.Add( "V" + oSP.PhaseSymbol_A + " V" + oSP.PhaseSymbol_B + " V" + oSP.PhaseSymbol_C + " VN" );
                s_cConfigNamesType2.Add( "VN" );
            }
        }

        private void DoLayout()
        {
            grid1.Left = (Width - grid1.ExactWidth - 30) / 2;
        }
        #endregion

        #region Component Designer generated code
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
                components.Dispose();
            base.Dispose( disposing );
        }

        /// <summary>
        /// The designer setup gives 6 visible columns plus hidden column 0 and merges the banner
        /// across row 1 and the headers across rows 2 and 3. The starting RowCount of 7 is replaced
        /// on each resync.
        /// </summary>
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell)));
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 200),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 131),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 225),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 22)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 2, 6)});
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
            this.grid1.Location = new System.Drawing.Point(105, 25);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle2.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle2.StyleInfo.Text = "Overvoltage element types to test";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle3.StyleInfo.Text = "$Element Type";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Enabled";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Source Configurations";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Relay Units";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Input Configuration";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle8.StyleInfo.Text = "$Voltage";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle9.StyleInfo.Text = "Voltages";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
            gridRangeStyle6,
            gridRangeStyle7,
            gridRangeStyle8,
            gridRangeStyle9});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeAll | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeader) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 7;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 32)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
            this.grid1.Size = new System.Drawing.Size(715, 247);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 34;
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
            // OvGroupDetailsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid1);
            this.Name = "OvGroupDetailsPanel";
            this.Size = new System.Drawing.Size(925, 300);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
