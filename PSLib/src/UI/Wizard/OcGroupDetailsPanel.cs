/*
 * Shows one grid row per overcurrent group, with its enabled flag, source configuration, test
 * units and current and voltage input configurations. Per-row popup menus let the user pick, add,
 * edit or delete input configurations. ResyncGridToModel refills the source-configuration choice
 * lists, sizes the grid, stores each group object in hidden column 0 and binds the editable cells
 * to the group's properties; ResyncToModel then rebuilds the CT and VT menus from
 * Model.InputConfigs. Before a menu opens, its BeforePopup handler copies the current row's group
 * into the menu's ParentBarItem.Tag, and the Click handler reads that group back and acts on the
 * integer tag of the chosen item. The voltage columns and the VT menu are used only when
 * Model.IncludeOcDirectional is true.
 */
#region Using Directives

using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Preferences;
using Obsaro.F6.Reporting;
using Obsaro.PSLib.UI;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.F6;

#endregion

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// Wizard panel listing the overcurrent element groups to test.
    /// </summary>
    public class OcGroupDetailsPanel : WizardInnerPanelBase, ICellChangeListener
    {
        #region Private data

        /// <summary>
        /// Grid row of the first group; row 0 is hidden and rows 1 to 3 hold the banner and two
        /// header rows, so group n (counting from 0) sits in row 4 + n.
        /// </summary>
        private const int s_ixRow1stGroup = 4;

        /// <summary>
        /// Action tags are negative so they cannot clash with list indices, which are 0 or greater;
        /// DELCTVT tags the Delete item of both menus.
        /// </summary>
        private const int DELCTVT = -1;
        /// <summary>
        /// Tag of the Add... item in both menus.
        /// </summary>
        private const int ADDCTVT = -2;
        /// <summary>
        /// Lowest action code; edit tags run downward from it, one per config, so any tag at or
        /// below it means edit.
        /// </summary>
        private const int EDTCTVT = -3;
        
        /// <summary>
        /// Popup opened from each row's CT button cell; RebuildMenus replaces its items, and its
        /// ParentBarItem.Tag holds the group of the row that opened it.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oCTMenu;
        /// <summary>
        /// VT counterpart of m_oCTMenu, filled only when directional overcurrent is included.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oVTMenu;
        /// <summary>
        /// Single grid of the panel; the Tag of each row's cell in hidden column 0 carries that
        /// row's group.
        /// </summary>
        private BoundGrid grid1;

        /// <summary>
        /// Column indices 1 to 9, matching the designer's ColCount of 9; column 0 is hidden.
        /// </summary>
        private const int TYP = 1;
        private const int ENB = 2;
        private const int SRC = 3;
        private const int IUN = 4;
        private const int VUN = 5;
        /// <summary>
        /// CTO and VTO show the selected current or voltage config as static text, while CTB and
        /// VTB are the narrow button cells that open the popup menus.
        /// </summary>
        private const int CTO = 6;
        private const int CTB = 7;
        private const int VTO = 8;
        private const int VTB = 9;

        /// <summary>
        /// Choice lists for the source-configuration column, shared by all instances because they
        /// are static; RebuildSrcConfigChoices clears and refills them on each resync, and bound
        /// cells store an index into them, so entry order matters.
        /// </summary>
        private static StringCollection s_cConfigNamesType1 = new StringCollection();
        /// <summary>
        /// Two-entry list used only by Ground and LooProt rows.
        /// </summary>
        private static StringCollection s_cConfigNamesType2 = new StringCollection();
        private IContainer components = null;
        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Constructor
        /// </summary>
        public OcGroupDetailsPanel()
        {
            // InitializeComponent must run first because it creates grid1, which InitializeGrid
            // then adjusts; InitializeMenus creates the popup menus that RebuildMenus and the cell
            // bindings in ResyncGridToModel later use.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            InitializeMenus();
        }

        #endregion

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Centers the grid horizontally; for a 925-pixel panel and a 900-pixel grid, Left
            // becomes (925 - 900) / 2 = 12 with integer division.
            grid1.Left = (Width - grid1.Width) / 2;
        }

        #region Events

        /// <summary>
        /// The last item is Delete because RebuildMenus appends it last, so this indexing needs at
        /// least one item in the menu. The group comes from hidden column 0 of the row whose button
        /// was clicked.
        /// </summary>
        private void CTMenu_BeforePopup(object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
        {
            // If there is more than one CT config, enable the Delete action.
            // Disable if there is only one.
            // ================================================================================
            m_oCTMenu.ParentBarItem.Items[m_oCTMenu.ParentBarItem.Items.Count - 1].Enabled =
                Model.InputConfigCountByType(ECtVtPuUnits.A) > 1;

            // Save a reference to the row-specific group in the menu item so our Click
            // handler knows which group to update when the user makes a selection.
            // ================================================================================
            m_oCTMenu.ParentBarItem.Tag = grid1[grid1.CurrentCell.RowIndex, 0].Tag;
        }

        /// <summary>
        /// RebuildMenus leaves this menu with no items when directional overcurrent is off; the
        /// grid binds VT button cells only when Model.IncludeOcDirectional is true, the same flag
        /// ResyncToModel passes to RebuildMenus.
        /// </summary>
        private void VTMenu_BeforePopup(object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
        {
            // If there is more than one VT config, enable the Delete action.
            // Disable if there is only one.
            // ================================================================================
            m_oVTMenu.ParentBarItem.Items[m_oVTMenu.ParentBarItem.Items.Count - 1].Enabled =
                Model.InputConfigCountByType(ECtVtPuUnits.V) > 1;

            // Save a reference to the row-specific group in the menu item so our Click
            // handler knows which group to update when the user makes a selection.
            // ================================================================================
            m_oVTMenu.ParentBarItem.Tag = grid1[grid1.CurrentCell.RowIndex, 0].Tag;
        }

        /// <summary>
        /// The tag is either an action code or an index into the full InputConfigs list, which
        /// holds both current and voltage configs. That index was taken when the menu was built, so
        /// the menus must be rebuilt whenever the list changes or the indices point at the wrong
        /// entries. Edit entries carry EDTCTVT - index.
        /// </summary>
        private void CTMenu_Click(object oSender, EventArgs e)
	    {
            // Tag set through MenuHelper.AddItem in RebuildMenus: a config index, ADDCTVT, DELCTVT
            // or an edit code.
            int index = (int)(((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Tag);

            // Group stored by CTMenu_BeforePopup just before the menu opened.
            WizGroupBase oGrp = (WizGroupBase) m_oCTMenu.ParentBarItem.Tag;

            // Folds every edit code into the single EDTCTVT case; for example, tag -5 selects that
            // case and the dialog edits Model.InputConfigs[-3 - (-5)], which is entry 2.
            switch (index <= EDTCTVT ? EDTCTVT : index)
            {
                // The config is created in the model before the dialog opens, so a cancelled
                // dialog has to remove it again.
                case ADDCTVT:
                {
                    // Adding a new CTVT - get a new info for it
                    // ================================================================================
                    InputConfigInfo cvi = Model.AddNewCurrentInputConfig();

                    // Initialize the dialog and let the user change the values
                    // ================================================================================
                    using (CTVTDetailsDialog oDlg = new CTVTDetailsDialog(Model, cvi))
                    {
                        // Was it ok, select it
                        // ================================================================================
                        if (DialogResult.OK == oDlg.ShowDialog(TopLevelControl))
                        {
                            // Select it
                            // ================================================================================
                            oGrp.CurrentInputConfig = cvi;
                        }
                        else
                        {
                            // Remove it from the list
                            // ================================================================================
                            Model.RemoveCTVTInfo(cvi);
                            // Returns without NotifyModelChanged because the list ends as it
                            // began.
                            return;
                        }
                    }
                    break;
                }
                case EDTCTVT:
                {
                    // Initialize the dialog and let the user change the values
                    // ================================================================================
                    using (CTVTDetailsDialog oDlg = new CTVTDetailsDialog(Model, Model.InputConfigs[EDTCTVT - index]))
                    {
                        // Was it ok, continue
                        // ================================================================================
                        if (DialogResult.OK != oDlg.ShowDialog(TopLevelControl))
                            return;
                    }
                    break;
                }
                // Removes the config the group currently uses; BeforePopup enables this item only
                // when at least two current configs exist.
                case DELCTVT:
                {
                    // Delete the current level from the selected group an its children
                    // ================================================================================
                    Model.RemoveCTVTInfo(oGrp.CurrentInputConfig);
                    break;
                }
                default:
                {
                    // Selects an existing current config for the group by its position in the full
                    // list.
                    oGrp.CurrentInputConfig = Model.InputConfigs[index];
                    break;
                }
            }
			// Reached after a selection, an accepted add or edit, or a delete; the cancelled add
			// and edit paths return before this.
			NotifyModelChanged(true);
	    }

        /// <summary>
        /// Voltage counterpart of CTMenu_Click, using the same tag scheme and the group stored by
        /// VTMenu_BeforePopup, but assigning VoltageInputConfig.
        /// </summary>
        private void VTMenu_Click(object oSender, EventArgs e)
        {
            int index = (int)(((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Tag);

            WizGroupBase oGrp = (WizGroupBase)m_oVTMenu.ParentBarItem.Tag;

            switch (index <= EDTCTVT ? EDTCTVT : index)
            {
                case ADDCTVT:
                    {
                        // Adding a new CTVT - get a new info for it
                        // ================================================================================
                        InputConfigInfo cvi = Model.AddNewVoltageInputConfig();

                        // Initialize the dialog and let the user change the values
                        // ================================================================================
                        using (CTVTDetailsDialog oDlg = new CTVTDetailsDialog(Model, cvi))
                        {
                            // Was it ok, select it
                            // ================================================================================
                            if (DialogResult.OK == oDlg.ShowDialog(TopLevelControl))
                            {
                                // Select it
                                // ================================================================================
                                oGrp.VoltageInputConfig = cvi;
                            }
                            else
                            {
                                // Remove it from the list
                                // ================================================================================
                                Model.RemoveCTVTInfo(cvi);
                                // A cancelled add leaves the list as it was, so no change notice
                                // is sent.
                                return;
                            }
                        }
                        break;
                    }
                case EDTCTVT:
                    {
                        // Initialize the dialog and let the user change the values
                        // ================================================================================
                        using (CTVTDetailsDialog oDlg = new CTVTDetailsDialog(Model, Model.InputConfigs[EDTCTVT - index]))
                        {
                            // Unlike the CT handler, the dialog result is not checked here, so
                            // NotifyModelChanged runs after Cancel as well as after OK.
                            oDlg.ShowDialog(TopLevelControl);
                        }
                        break;
                    }
                // Removes the group's current voltage config; the item is enabled only when at
                // least two voltage configs exist.
                case DELCTVT:
                    {
                        // Delete the current level from the selected group an its children
                        // ================================================================================
                        Model.RemoveCTVTInfo(oGrp.VoltageInputConfig);
                        break;
                    }
                default:
                    {
                        // Assigns the voltage config at that position in the full mixed list.
                        oGrp.VoltageInputConfig = Model.InputConfigs[index];
                        break;
                    }
            }
            NotifyModelChanged(true);
        }
		#endregion

        #region Initialization

        private void InitializeGrid()
        {
            //Suspend all grid syncronization. UDpate will occur when the control is added to
            //the container
            grid1.BeginUpdate();

            //Hide the first row, we just use it as a filler to produce a nice header effect
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            // Columns 7 and 9 are CTB and VTB, the menu button cells, so both get the standard
            // button width.
            grid1.ColWidths[9] = grid1.ColWidths[7] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
            grid1.ForceGridToExactSize = true;
            // Stops the user from dragging column widths, which the sizing below depends on.
            grid1.ResizeColsBehavior = GridResizeCellsBehavior.None;
            //Resume all grid syncronization.
            grid1.EndUpdate();

            // Replaces the designer location; OnLayout recomputes Left on each layout pass, so
            // only the top offset of 20 lasts.
            grid1.Location = new Point(20,20);
            // Sizes the control to ExactWidth plus 2 pixels; OnLayout centers it using this Width.
            grid1.Width = grid1.ExactWidth + 2;
        }

        private void InitializeLiterals()
        {
        }

        private void InitializeMenus()
        {
            // Menus start empty and RebuildMenus fills them; only the BeforePopup handlers are
            // attached here, while each item gets its click handler when it is added.
            m_oCTMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu();
            m_oVTMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu();

            m_oCTMenu.ParentBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            m_oVTMenu.ParentBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();

            // Build raw menus with a dummy item since RebuildMenus looks
            // at the last item to hide or show the delete action.
            // ================================================================================
            m_oCTMenu.ParentBarItem.Items.Add( new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem("xyzzy") );
            // The placeholder gives each menu one item, so the last-item lookup in the BeforePopup
            // handlers works before the first RebuildMenus clears it.
            m_oVTMenu.ParentBarItem.Items.Add( new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem("xyzzy") );

            m_oCTMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler (CTMenu_BeforePopup);
            m_oVTMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler (VTMenu_BeforePopup);
        }

        #endregion

        #region Overrides

        protected override void ResyncToModel()
        {
            // Grid first, then menus; the grid's popup bindings hold the same menu objects, whose
            // items RebuildMenus replaces in place.
            ResyncSingleGridToModel(grid1);
            // Passing IncludeOcDirectional keeps the VT menu filled exactly when ResyncGridToModel
            // binds VT button cells.
            RebuildMenus(Model.IncludeOcDirectional);
        }

        /// <summary>
        /// Resync from model to UI
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid)
        {
            // Must run before the per-row bindings below, which bind the source column to the
            // static lists it refills.
            RebuildSrcConfigChoices();

            // Set rows/cols
            // ================================================================================
            oGrid.RowCount = 3 + Model.OcGroups.Count;

            // Set base styles
            // ================================================================================
            oGrid.SetBaseStyle(EGridBaseStyle.TextLocked, GridRangeInfo.Cells(s_ixRow1stGroup,TYP,oGrid.RowCount,TYP));
            // Each base style covers its column from the first group row to RowCount, which is the
            // three header rows plus one per group.
            oGrid.SetBaseStyle(EGridBaseStyle.Checkbox,   GridRangeInfo.Cells(s_ixRow1stGroup,ENB,oGrid.RowCount,ENB));
            oGrid.SetBaseStyle(EGridBaseStyle.StaticText, GridRangeInfo.Cells(s_ixRow1stGroup,CTO,oGrid.RowCount,CTO));
            oGrid.SetBaseStyle(EGridBaseStyle.StaticText, GridRangeInfo.Cells(s_ixRow1stGroup,VTO,oGrid.RowCount,VTO));
            oGrid.SetBaseStyle(EGridBaseStyle.Text,       GridRangeInfo.Cells(s_ixRow1stGroup,CTB,oGrid.RowCount,CTB));
            oGrid.SetBaseStyle(EGridBaseStyle.Text,       GridRangeInfo.Cells(s_ixRow1stGroup,VTB,oGrid.RowCount,VTB));

            // Example: with four groups RowCount is 7 and the loop fills rows 4 to 7.
            int ixRow = s_ixRow1stGroup;

            // Push per-group data in
            // ================================================================================
            foreach( EWizGroup eKey in WizardModel.OverCurrentGroups )
            {
                // Rows follow the order of WizardModel.OverCurrentGroups, and each key is looked
                // up in Model.OcGroups.
                WizOcGroup oGrp = Model.OcGroups[eKey];

                // Stash the group object in the tag of the hidden first column
                // ================================================================================
                oGrid[ixRow,0].Tag = oGrp;

                // The type column shows the localized name of the group's enum value.
                oGrid.SetCellValue(ixRow,TYP,F6Shared.Localizer.EnumString(typeof( EWizGroup ),eKey));

                // The panel is passed as the listener, so toggling the checkbox reaches
                // CellChanged.
                oGrid.SetCheckBoxBinding(ixRow,ENB,this,null,oGrp,"Enabled");

                // The group type decides which source list the row binds to.
                SetupSourceConfigBinding(ixRow,oGrp);

                // Current and voltage test units are enum choices bound to ISettings and
                // VSettings; CellChanged reports changes in only these two columns with true.
                oGrid.SetEnumBinding(ixRow, IUN,  this, null, oGrp,"ISettings",
                        F6Shared.Localizer,typeof( EWizTestUnitsC ),String.Empty,EWizTestUnitsC.Disabled);
                oGrid.SetEnumBinding(ixRow, VUN, this, null, oGrp, "VSettings",
                        F6Shared.Localizer, typeof(EWizTestUnitsV), String.Empty, EWizTestUnitsV.Disabled);

                // You can't select a CT config for groups that don't contain CTs (i.e. voltage-only
                // groups (at present this is lt-ground but could conceivably be other stuff). Show
                // the boxes, but don't let users change them.
                // ================================================================================
                if( WizardHelper.IsCTNotInGroup(oGrp) )
                {
	                // Groups without a CT get both CT cells grayed, with no value and no menu
	                // binding, so the button opens nothing.
	                oGrid.SetBaseStyle(ixRow,CTO,EGridBaseStyle.LightGrayBackground);
	                oGrid.SetBaseStyle(ixRow,CTB,EGridBaseStyle.LightGrayBackground);
                }
                else
                {
	                // CTO displays the group's current config, and CTB opens m_oCTMenu, whose
	                // BeforePopup reads this row's group from column 0.
	                oGrid.SetCellValue(ixRow,CTO,oGrp.CurrentInputConfig);
	                oGrid.SetPopupMenuBinding(ixRow,CTB,this,oGrp,null,null,m_oCTMenu);
                }

                // Same story as above, but for voltage.
                // ================================================================================
                if( Model.IncludeOcDirectional )
                {
                    if( WizardHelper.IsVTNotInGroup(oGrp) )
                    {
                        // Groups without a VT get both VT cells grayed and unbound.
                        oGrid.SetBaseStyle(ixRow,VTO,EGridBaseStyle.LightGrayBackground);
                        oGrid.SetBaseStyle(ixRow,VTB,EGridBaseStyle.LightGrayBackground);
                    }
                    else
                    {
                        // VTO shows the voltage config, and VTB opens m_oVTMenu for this row.
                        oGrid.SetCellValue(ixRow,VTO,oGrp.VoltageInputConfig);
                        oGrid.SetPopupMenuBinding(ixRow,VTB,this,oGrp,null,null,m_oVTMenu);
                    }
                }
                
                ixRow++;
            }

            // Show/hide directional columns based on whether the model has DOC
            // ================================================================================
		    oGrid.HideCols[VTO] = oGrid.HideCols[VTB] = oGrid.HideCols[VUN] =
			    !Model.IncludeOcDirectional;
        }

        /// <summary>
        /// Ground and LooProt groups get the two-entry Type 2 list. All other groups get the
        /// four-entry Type 1 list.
        /// </summary>
        void SetupSourceConfigBinding(int ixRow,WizGroupBase oGrp)
        {
            // Phase-to-gnd groups las like a Type 2 source config list
            // ================================================================================
            if( oGrp.Group == EWizGroup.Ground || oGrp.Group == EWizGroup.LooProt )
			{
                // The bound property holds an index into s_cConfigNamesType2, so 0 and 1 map to
                // the two entries in the order RebuildSrcConfigChoices adds them.
                grid1.SetChoiceListIndexBinding(ixRow,SRC,this,null,oGrp,"SourceConfigType2_int",s_cConfigNamesType2);
            }
            else
            {
                // Indices 0 to 3 map to the four Type 1 entries.
                grid1.SetChoiceListIndexBinding(ixRow,SRC,this,null,oGrp,"SourceConfigType1_int",s_cConfigNamesType1);
            }
        }
        
        /// <summary>
        /// Notification sent from the base panel when a bound control's value changes
        /// </summary>
        ///<param name="oTag">This is the object that was passed into the SetBinding call.
        /// Use this object to discern the controls that cause events in your CellChanged
        /// method</param>
        ///<param name="oNewValue">This parameter contains the new value of the control as supplied
        ///by the framework.</param>
	    public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource,
		     string sDataMember, object oTag, Object oNewValue,Object oOldValue)
        {
			// Only the two units columns pass true; the enabled, source-configuration and any
			// other bound changes pass false.
			if( ixColumn == IUN || ixColumn == VUN )
				NotifyModelChanged(true);
			else
				NotifyModelChanged(false);
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Rebuilds both menus from Model.InputConfigs. Each menu lists its configs as select
        /// items, then Add..., an Edit submenu listing the same configs, and Delete last, which the
        /// BeforePopup handlers depend on.
        /// </summary>
        void RebuildMenus(bool bIncludVT)
        {
            int ixDivCT = -1;
            int ixDivVT = -1;

            // Clearing also drops the placeholder added by InitializeMenus.
            m_oCTMenu.ParentBarItem.Items.Clear();
            m_oVTMenu.ParentBarItem.Items.Clear();
            
            EventHandler oMenuEventHandlerCT = new EventHandler (CTMenu_Click);
            EventHandler oMenuEventHandlerVT = new EventHandler (VTMenu_Click);
				
            ParentBarItem pmiEditCT = MenuHelper.CreateParentItem("$Edit...");
				
            ParentBarItem pmiEditVT = MenuHelper.CreateParentItem("$Edit...");
				
            // Tags use each config's position in the full mixed list, not its menu position.
            // Example: for a list of A, V, A configs, the CT menu gets tags 0 and 2 with edit tags
            // -3 and -5, and the VT menu gets tag 1 with edit tag -4.
            foreach( InputConfigInfo cvi in Model.InputConfigs )
            {
				if( cvi.Units == ECtVtPuUnits.A )
				{
					MenuHelper.AddItem(m_oCTMenu.ParentBarItem,cvi.MenuLabel,oMenuEventHandlerCT,Model.InputConfigs.IndexOf(cvi));
					MenuHelper.AddItem(pmiEditCT,cvi.MenuLabel,oMenuEventHandlerCT,EDTCTVT - Model.InputConfigs.IndexOf(cvi));
				}

				// Voltage configs are skipped when directional overcurrent is off, leaving the VT
				// menu with no items.
				if( bIncludVT && cvi.Units == ECtVtPuUnits.V )
				{
					MenuHelper.AddItem(m_oVTMenu.ParentBarItem,cvi.MenuLabel,oMenuEventHandlerVT,Model.InputConfigs.IndexOf(cvi));
					MenuHelper.AddItem(pmiEditVT, cvi.MenuLabel,oMenuEventHandlerVT,EDTCTVT - Model.InputConfigs.IndexOf(cvi));
				}
            }

			// The number of CT configs equals the position where Add... is about to go, so the
			// separator index marks the boundary between the config list and the actions; with two
			// CT configs it is 2.
			ixDivCT = pmiEditCT.Items.Count;

			MenuHelper.AddItem(m_oCTMenu.ParentBarItem,"$Add...",oMenuEventHandlerCT,ADDCTVT);
			m_oCTMenu.ParentBarItem.Items.Add( pmiEditCT );
			// Delete must stay the last item, since the BeforePopup handlers enable or disable
			// Items[Count - 1].
			MenuHelper.AddItem(m_oCTMenu.ParentBarItem,"$Delete",oMenuEventHandlerCT,DELCTVT);
			m_oCTMenu.ParentBarItem.SeparatorIndices.Add( ixDivCT );

			if( bIncludVT )
			{
				// Same boundary for the VT menu, taken before its Add... item is appended.
				ixDivVT = pmiEditVT.Items.Count;

				MenuHelper.AddItem(m_oVTMenu.ParentBarItem,"$Add...",oMenuEventHandlerVT,ADDCTVT);
				m_oVTMenu.ParentBarItem.Items.Add( pmiEditVT );
				MenuHelper.AddItem(m_oVTMenu.ParentBarItem,"$Delete",oMenuEventHandlerVT,DELCTVT);
				m_oVTMenu.ParentBarItem.SeparatorIndices.Add( ixDivVT );
			}
        }
		
        /// <summary>
        /// Refills both static source-configuration lists from the session preferences; entry order
        /// defines the index values the bound cells store.
        /// </summary>
        private void RebuildSrcConfigChoices()
        {
            s_cConfigNamesType1.Clear();
            s_cConfigNamesType2.Clear();

            SessionF6Preferences oPrefs = TestPlanBase.SessionF6Preferences;

            // Are we using I1 I2 notation here?
            // ================================================================================
            if (oPrefs.UseNumbersForISources)
            {
                // Numbered notation: four cumulative Type 1 entries, from one source up to three
                // sources plus neutral.
                s_cConfigNamesType1.Add("I1");
                s_cConfigNamesType1.Add("I1 I2");
                s_cConfigNamesType1.Add("I1 I2 I3");
                s_cConfigNamesType1.Add("I1 I2 I3 IN");

                // Type 2 offers only the full set with neutral, or neutral alone.
                s_cConfigNamesType2.Add("I1 I2 I3 IN");
                s_cConfigNamesType2.Add("IN");
            }
            else
            {
                s_cConfigNamesType1.Add("I" + oPrefs.PhaseSymbol_A);
                s_cConfigNamesType1.Add("I" + oPrefs.PhaseSymbol_A + " I" + oPrefs.PhaseSymbol_B);
                s_cConfigNamesType1.Add("I" + oPrefs.PhaseSymbol_A + " I" + oPrefs.PhaseSymbol_B + " I" + oPrefs.PhaseSymbol_C);
                s_cConfigNamesType1.Add("I" + oPrefs.PhaseSymbol_A + " I" + oPrefs.PhaseSymbol_B + " I" + oPrefs.PhaseSymbol_C + " IN");

                // Same two Type 2 entries as the numbered case, built with phase symbols.
                s_cConfigNamesType2.Add("I" + oPrefs.PhaseSymbol_A + " I" + oPrefs.PhaseSymbol_B + " I" + oPrefs.PhaseSymbol_C + " IN");
                s_cConfigNamesType2.Add("IN");
            }
        }

        private void DoLayout()
		{
			grid1.Left = (Width - grid1.ExactWidth - 30)/2;
		}

        #endregion

        #region InitializeComponent
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only when called from Dispose and when a container
            // exists, then lets the base class release the rest.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(10));
            this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
            this.grid1.ColCount = 9;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 125),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 90),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 50),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 225),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 225),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 22)});
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 2, 9),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 6, 3, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 8, 3, 9)});
            this.grid1.DefaultColWidth = 100;
            this.grid1.DefaultRowHeight = 23;
            this.grid1.ForceGridToExactSize = false;
            this.grid1.ForceVerticalFitToParent = false;
            this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.grid1.HighlightFrozenLine = false;
            this.grid1.HMargin = 10;
            this.grid1.HorizontalThumbTrack = true;
            this.grid1.HScrollBehavior = ((Syncfusion.Windows.Forms.Grid.GridScrollbarMode)(0));
            this.grid1.HScrollPixel = true;
            this.grid1.Location = new System.Drawing.Point(6, 25);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225)));
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225))));
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(9);
            gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225))));
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle3.StyleInfo.Text = "Overcurrent element types to test";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Element Type";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Enabled";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Source Configurations";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Relay Units";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle8.StyleInfo.BaseStyle = "";
            gridRangeStyle8.StyleInfo.Text = "";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Input Configuration";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 8);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Instrument Transformer Options";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle12.StyleInfo.Text = "$Current ";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle13.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle13.StyleInfo.Text = "$Voltage";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
            gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle14.StyleInfo.Text = "Currents";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 8);
            gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle15.StyleInfo.Text = "Voltages";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle15});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 7;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 32)});
            this.grid1.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(2));
            this.grid1.Size = new System.Drawing.Size(916, 247);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 34;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = ((Syncfusion.Windows.Forms.Grid.GridScrollbarMode)(0));
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // OcGroupDetailsPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grid1);
            this.Name = "OcGroupDetailsPanel";
            this.Size = new System.Drawing.Size(925, 300);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
