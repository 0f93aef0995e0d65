using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.PSLib.UI.Wizard;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Preferences;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.Wizard
{
  /// <summary>
  /// Summary description for OfGroupDetailsPanel.
  /// </summary>
  // ============================================================
  public partial class OfGroupDetailsPanel : WizardInnerPanelBase,
                                              ICellChangeListener
  { 
    // fixed grid rows
    private const int s_ixRow1stGroup = 4;
    //
    // fixed grid columns
    private const int s_ixColTyp = 1;  // Type of element being tested
    private const int s_ixColEnb = s_ixColTyp + 1; // Enabled checkbox
    private const int s_ixColSrc = s_ixColEnb + 1; // Source configuration
    private const int s_ixColIun = s_ixColSrc + 1; // Current units
    private const int s_ixColVun = s_ixColIun + 1; // Voltage units
    private const int s_ixColFun = s_ixColVun + 1; // Frequency units
    private const int s_ixColCto = s_ixColFun + 1; // Current transformer input configuration summary
    private const int s_ixColCtb = s_ixColCto + 1; // .. and its menu button
    private const int s_ixColVto = s_ixColCtb + 1; // Voltage transformer input configuration summary
    private const int s_ixColVtb = s_ixColVto + 1; // .. and its menu button
    //
    // grid popup menu command code values
    private const int DELCTVT = -1; // delete task selected
    private const int ADDCTVT = -2; // add task selected
    private const int EDTCTVT = -3; // edit task selected
    //
    // possible source input configuration lists
    private static StringCollection s_cConfigNamesType =
      new StringCollection();
    //
    // input configuration pull-down menus
    private PopupMenu m_oCTMenu;
    private PopupMenu m_oVTMenu;

    private System.ComponentModel.IContainer components;

    private BoundGrid grid1;

    // --------------------------------------------------------
    public OfGroupDetailsPanel()
    {
      InitializeComponent();

      InitializeGrid();
      InitializeLiterals();
      InitializeMenus();
    }
    // --------------------------------------------------------
    /// <summary>
    /// Properly position the controls when the tab page size changes.
    /// </summary>
    protected override void OnLayout(LayoutEventArgs e)
    {
      grid1.Left = (Width - grid1.Width)/2;
    }
    // --------------------------------------------------------
    /// <summary>
    /// Setup the popup menus dynamically.
    /// </summary>
    private void CTMenu_BeforePopup(object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
    {
      ParentBarItem oParent = m_oCTMenu.ParentBarItem;

      // The last item is the Delete entry appended by RebuildMenus, so Delete is offered only
      // while more than one current configuration exists; deleting the only one would leave groups
      // with nothing to select.
      oParent.Items[oParent.Items.Count-1].Enabled =
        Model.InputConfigCountByType(ECtVtPuUnits.CurrentPu) > 1;

      // Column 0 of each group row carries the WizOfGroup set in ResyncGridToModel; copying it
      // onto the menu lets the click handler know which group the button belongs to.
      oParent.Tag = grid1[grid1.CurrentCell.RowIndex, 0].Tag;

    }
    // --------------------------------------------------------
    /// <summary>
    /// Setup the popup menus dynamically.
    /// </summary>
    private void VTMenu_BeforePopup(object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
    {
      ParentBarItem oParent = m_oVTMenu.ParentBarItem;

      // The last item is the Delete entry, so Delete is offered only while more than one voltage
      // configuration exists.
      oParent.Items[oParent.Items.Count-1].Enabled =
        Model.InputConfigCountByType(ECtVtPuUnits.VoltagePu) > 1;

      // Column 0 of each group row carries the group object; the click handler reads it back from
      // the menu tag.
      oParent.Tag = grid1[grid1.CurrentCell.RowIndex, 0].Tag;
    }
    // --------------------------------------------------------
    /// <summary>
    /// Handle an item in the pull-down input configuration menu being selected.
    /// </summary>
    private void CTMenu_Click(object oSender, EventArgs e)
    {
      // Tags below zero are commands (add, edit, delete); any other tag is an index into
      // Model.InputConfigs, set in RebuildMenus. Edit tags are EDTCTVT - index.
      int ixCode = (int) ((BarItem) oSender).Tag;
      
      WizGroupBase oGrp = (WizGroupBase) m_oCTMenu.ParentBarItem.Tag;

      switch (ixCode <= EDTCTVT ? EDTCTVT : ixCode)
      {
        case ADDCTVT:
          // The configuration is added to the model before the dialog opens, so the dialog edits
          // the live entry; on cancel it must be removed again or an unused configuration is left
          // behind.
          InputConfigInfo inputConfig = Model.AddNewCurrentInputConfig();

          using (CTVTDetailsDialog oCTVTForm = new CTVTDetailsDialog(Model,inputConfig))
          {
            if (DialogResult.OK == oCTVTForm.ShowDialog(TopLevelControl))
            {
              oGrp.CurrentInputConfig = inputConfig;
            }
            else
            {
              Model.RemoveCTVTInfo(inputConfig);
              // Cancel returns before NotifyModelChanged, so the page is not refreshed for a
              // change that was undone.
              return;
            }
          }

        break;

        case EDTCTVT:
          using (CTVTDetailsDialog oCTVTForm = new CTVTDetailsDialog(Model, Model.InputConfigs[EDTCTVT - ixCode]))
          {
            // Cancel skips the change notification; only OK refreshes the page.
            if (DialogResult.OK != oCTVTForm.ShowDialog(TopLevelControl)) return;
          }

        break;
        
      case DELCTVT:
          Model.RemoveCTVTInfo(oGrp.CurrentInputConfig);
        break;
        
      default:
          // The index was taken from Model.InputConfigs when the menu was built, so the menu must
          // be rebuilt whenever that list changes or the index points at the wrong entry.
          oGrp.CurrentInputConfig = Model.InputConfigs[ixCode];
        break;
      }

      // True marks this as a non-terminal change, the same as the units columns in CellChanged.
      NotifyModelChanged(true);
    }
    // --------------------------------------------------------
    /// <summary>
    /// Handle an item in the pull-down input configuration menu being selected.
    /// </summary>
    private void VTMenu_Click(object oSender, EventArgs e)
    {
      int ixCode = (int) ((BarItem) oSender).Tag;
      
      WizGroupBase oGrp = (WizGroupBase) m_oVTMenu.ParentBarItem.Tag;

      switch (ixCode <= EDTCTVT ? EDTCTVT : ixCode)
      {
      case ADDCTVT:
          // Added before the dialog opens and removed again on cancel, so the model never keeps an
          // unconfirmed configuration.
          InputConfigInfo oTmpInputConfig = Model.AddNewVoltageInputConfig();

        using (CTVTDetailsDialog OCTVTForm = new CTVTDetailsDialog(Model, oTmpInputConfig))
        {
          if (DialogResult.OK == OCTVTForm.ShowDialog(TopLevelControl))
              oGrp.VoltageInputConfig = oTmpInputConfig;
          else
          {
            Model.RemoveCTVTInfo(oTmpInputConfig);
            return;
          }
        }
        break;

      case EDTCTVT:
        using (CTVTDetailsDialog oCTVTForm = new CTVTDetailsDialog(Model, Model.InputConfigs[EDTCTVT - ixCode]))
        {
          // Unlike the current menu, the result is ignored here, so the page is notified even
          // after Cancel.
          oCTVTForm.ShowDialog(TopLevelControl);
        }
        break;
      
      case DELCTVT:
          Model.RemoveCTVTInfo(oGrp.VoltageInputConfig);
        break;
      
      default:
        oGrp.VoltageInputConfig =  Model.InputConfigs[ixCode];
        break;
      }

      NotifyModelChanged(true);
    }
    // --------------------------------------------------------
    /// <summary>
    /// Initialize the grid properties.
    /// </summary>
    private void InitializeGrid()
    {
      grid1.BeginUpdate();

      // Row 0 and column 0 are hidden; column 0 still holds each group row's Tag for the menus.
      grid1.HideRows[0] = grid1.HideCols[0] = true;
      grid1.ColWidths[s_ixColVtb] = StylePreferences.GridButtonCellWidth;
      
      grid1.DropDownRowCount = 20; // Set beyond available choices so as not to scroll list
      grid1.ForceGridToExactSize = true;
      grid1.ResizeColsBehavior = GridResizeCellsBehavior.None;

      grid1.EndUpdate();
      
      // so we have some idea what our size should be
      grid1.Location = new System.Drawing.Point(20,20); 
      // ExactWidth is only valid after EndUpdate has applied the sizing settings above.
      grid1.Width = grid1.ExactWidth + 2; // 2 for borders
    }
    // --------------------------------------------------------
    /// <summary>
    /// Load the string resources for this panel.
    /// </summary>
    private void InitializeLiterals()
    {
    }
    // --------------------------------------------------------
    /// <summary>
    /// Initialize the pull-down input configuration menus.
    /// </summary>
    private void InitializeMenus()
    {
      m_oCTMenu = new PopupMenu();
      m_oVTMenu = new PopupMenu();

      m_oCTMenu.ParentBarItem = new ParentBarItem();
      m_oVTMenu.ParentBarItem = new ParentBarItem();

      m_oCTMenu.ParentBarItem.Items.Add(new BarItem("xyzzy"));

      m_oVTMenu.ParentBarItem.Items.Add(new BarItem("xyzzy"));

      m_oCTMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(this.CTMenu_BeforePopup);
      m_oVTMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(this.VTMenu_BeforePopup);
    }
    // --------------------------------------------------------
    protected override void ResyncToModel()
    {
      ResyncSingleGridToModel(grid1);

      RebuildMenus();
    }
    // --------------------------------------------------------
    /// <summary>
    /// Resync a grid to values in the model.
    /// </summary>
    protected override void ResyncGridToModel(BoundGrid oGrid)
    {
      RebuildSrcConfigChoices();
      
      // Keeps the header rows (1 to 3) and drops every group row, so rows are rebuilt from
      // scratch; e.g. with 4 groups RowCount ends at 3 + 4 = 7.
      oGrid.RowCount = s_ixRow1stGroup - 1;

      oGrid.RowCount += Model.OfGroups.Count;

      // define an input formatting region.
      oGrid.SetBaseStyle(EGridBaseStyle.Input, GridRangeInfo.Cells(s_ixRow1stGroup,s_ixColTyp,oGrid.RowCount,s_ixColTyp));
      oGrid.SetBaseStyle(EGridBaseStyle.Combo, GridRangeInfo.Cells(s_ixRow1stGroup,s_ixColEnb,oGrid.RowCount,s_ixColEnb));
      oGrid.SetBaseStyle(EGridBaseStyle.InvisibleEnabled, GridRangeInfo.Cells(s_ixRow1stGroup,s_ixColCto,oGrid.RowCount,s_ixColCto));
      oGrid.SetBaseStyle(EGridBaseStyle.Button, GridRangeInfo.Cells(s_ixRow1stGroup,s_ixColCtb,oGrid.RowCount,s_ixColCtb));
      oGrid.SetBaseStyle(EGridBaseStyle.InvisibleEnabled, GridRangeInfo.Cells(s_ixRow1stGroup,s_ixColVto,oGrid.RowCount,s_ixColVto));
      oGrid.SetBaseStyle(EGridBaseStyle.Button, GridRangeInfo.Cells(s_ixRow1stGroup,s_ixColVtb,oGrid.RowCount,s_ixColVtb));

      int ixRow = s_ixRow1stGroup;

      // Rows follow the order of WizardModel.OverFrequencyGroups, starting at row 4, while the row
      // count came from Model.OfGroups.Count; the two must contain the same groups.
      foreach (EWizGroup eGroup in WizardModel.OverFrequencyGroups)
      {
        WizOfGroup oGrp = Model.OfGroups[eGroup];

        // Read back by the menu BeforePopup handlers to find this row's group.
        oGrid[ixRow,0].Tag = oGrp;

        oGrid.SetCellValue(ixRow, s_ixColTyp, F6Shared.Localizer.EnumString(typeof(EWizGroup), eGroup));
     
        oGrid.SetCheckBoxBinding(ixRow, s_ixColEnb,this,null,(object) oGrp,"Enabled");

        // Setup the Source Input Configuration binding...

        SetupSourceConfigBinding(ixRow,oGrp);
            
        // The current and voltage unit columns are blanked and disabled for over-frequency groups;
        // only frequency units can be set.
        oGrid.SetBaseStyle(ixRow, s_ixColIun, EGridBaseStyle.InvisibleDisabled);
        oGrid.SetBaseStyle(ixRow, s_ixColVun, EGridBaseStyle.InvisibleDisabled);

        // PerUnit is passed as an excluded choice, so frequency units cannot be set to per unit
        // here.
        oGrid.SetEnumBinding(ixRow, s_ixColFun,this, null,oGrp, "FSettings", F6Shared.Localizer, typeof(EWizTestUnitsF),
          string.Empty, new object[] { EWizTestUnitsF.PU });
  
        // .. for CT's set the currently selected input config and the button.
        if(WizardHelper.IsCTNotInGroup(oGrp))
        {
          oGrid.SetBaseStyle(ixRow, s_ixColCto, EGridBaseStyle.InvisibleDisabled);
          oGrid.SetBaseStyle(ixRow, s_ixColCtb, EGridBaseStyle.InvisibleDisabled);
        }
        else
        {
          oGrid.SetCellValue(ixRow, s_ixColCto, oGrp.CurrentInputConfig);
          oGrid.SetPopupMenuBinding(ixRow, s_ixColCtb, this,oGrp,null,null, m_oCTMenu);
        }

        // .. for PT's set the currently selected input config and the button.
        if(WizardHelper.IsVTNotInGroup(oGrp))
        {
          oGrid.SetBaseStyle(ixRow, s_ixColVto, EGridBaseStyle.InvisibleDisabled);
          oGrid.SetBaseStyle(ixRow, s_ixColVtb, EGridBaseStyle.InvisibleDisabled);
        }
        else
        {
          oGrid.SetCellValue(ixRow, s_ixColVto, oGrp.VoltageInputConfig);
          oGrid.SetPopupMenuBinding(ixRow, s_ixColVtb, this,oGrp,null,null, m_oVTMenu);
        }

        ixRow++;
      } // end foreach group
    }
    // --------------------------------------------------------
    private void SetupSourceConfigBinding(int ixRow, WizGroupBase oGrp)
    {
      grid1.SetChoiceListIndexBinding(ixRow, s_ixColSrc,this,null,oGrp,
        "SourceConfigType1_int",s_cConfigNamesType);
    }
    // --------------------------------------------------------
    /// <summary>
    /// Something happened in the grid... 
    /// </summary>
    public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn,
      object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
    {
      // Changes in the unit columns are reported as non-terminal; every other cell change,
      // including Enabled and source configuration, is terminal.
      if (s_ixColIun == ixColumn || s_ixColVun == ixColumn)
      {
        NotifyModelChanged(true); // these are not terminal changes
      }
      else
        NotifyModelChanged(false); // these are terminal changes
    }
    // --------------------------------------------------------
    /// <summary>
    /// Rebuild the current and voltage input configuration menus.
    /// </summary>
    private void RebuildMenus()
    {
      int cSepIx_CT = -1;
      int cSepIx_VT = -1;

      m_oCTMenu.ParentBarItem.Items.Clear();
      m_oVTMenu.ParentBarItem.Items.Clear();
  
      EventHandler oClickHandler = new EventHandler(this.CTMenu_Click);
      EventHandler oClickHandler_VT = new EventHandler(this.VTMenu_Click);

      // Each menu needs its own Edit submenu instance, since a bar item can belong to only one
      // parent.
      ParentBarItem parentEdit= MenuHelper.CreateParentItem("$Edit...");
      ParentBarItem parentEdit_VT = MenuHelper.CreateParentItem("$Edit...");

      foreach(InputConfigInfo oInpConfig in Model.InputConfigs)
      {
        if (oInpConfig.Units == ECtVtPuUnits.CurrentPu)
        {
          // The tag is the configuration's position in the full Model.InputConfigs list, not its
          // position within the current-only entries, so CTMenu_Click can index the model
          // directly.
          MenuHelper.AddItem(m_oCTMenu.ParentBarItem, oInpConfig.MenuLabel, oClickHandler, Model.InputConfigs.IndexOf(oInpConfig));
          // Each edit entry carries EDTCTVT - index, so the dialog edits the entry clicked.
          MenuHelper.AddItem(parentEdit, oInpConfig.MenuLabel, oClickHandler, EDTCTVT - Model.InputConfigs.IndexOf(oInpConfig));
        }

        if (oInpConfig.Units == ECtVtPuUnits.VoltagePu)
        {
          MenuHelper.AddItem(m_oVTMenu.ParentBarItem, oInpConfig.MenuLabel, oClickHandler_VT,
            Model.InputConfigs.IndexOf(oInpConfig));

          MenuHelper.AddItem(parentEdit_VT, oInpConfig.MenuLabel, oClickHandler_VT, EDTCTVT - Model.InputConfigs.IndexOf(oInpConfig));
        }
      }

      // The count of current configurations equals the index of the first command item in the main
      // menu, so the separator falls between the configuration list and Add; e.g. 2 configurations
      // put the separator before item 2.
      cSepIx_CT = parentEdit.Items.Count;

      MenuHelper.AddItem(
        m_oCTMenu.ParentBarItem, "$Add...", oClickHandler, ADDCTVT);

      m_oCTMenu.ParentBarItem.Items.Add(parentEdit);

      MenuHelper.AddItem(
        m_oCTMenu.ParentBarItem, "$Delete", oClickHandler, DELCTVT);

      m_oCTMenu.ParentBarItem.SeparatorIndices.Add(cSepIx_CT);

      // ..... Voltage
      cSepIx_VT = parentEdit_VT.Items.Count; // index of separator line

      MenuHelper.AddItem(
        m_oVTMenu.ParentBarItem, "$Add...", oClickHandler_VT, ADDCTVT);

      m_oVTMenu.ParentBarItem.Items.Add(parentEdit_VT); // add the submenu
      
      MenuHelper.AddItem(
        m_oVTMenu.ParentBarItem, "$Delete", oClickHandler_VT, DELCTVT);

      m_oVTMenu.ParentBarItem.SeparatorIndices.Add(cSepIx_VT);
    }
    // --------------------------------------------------------
    /// <summary>
    /// Set the drop-list choices for the source input configuration combos
    /// based upon the global session options.
    /// </summary>
    private void RebuildSrcConfigChoices()
    {
      // The list is static and shared by every instance, so rebuilding it changes the choices of
      // all open panels of this type.
      s_cConfigNamesType.Clear();

      SessionF6Preferences oPrefs = TestPlanBase.SessionF6Preferences;

      // The order of the entries is the value stored through SourceConfigType1_int, so both
      // branches must list the same nine configurations in the same order.
      if (oPrefs.UseNumbersForISources) 
      {
        s_cConfigNamesType.Add("V1");
        s_cConfigNamesType.Add("V1 V2");
        s_cConfigNamesType.Add("V1 V2 V3");
        s_cConfigNamesType.Add("I1");
        s_cConfigNamesType.Add("I1 I2");
        s_cConfigNamesType.Add("I1 I2 I3");
        s_cConfigNamesType.Add("V1 I1");
        s_cConfigNamesType.Add("V1 V2 I1 I2");
        s_cConfigNamesType.Add("V1 V2 V3 I1 I2 I3");
        return;
      }
      
      s_cConfigNamesType.Add("V" + oPrefs.PhaseSymbol_A);
      s_cConfigNamesType.Add("V" + oPrefs.PhaseSymbol_A + " " + "V" + oPrefs.PhaseSymbol_B);
      s_cConfigNamesType.Add("V" + oPrefs.PhaseSymbol_A + " " + "V" + oPrefs.PhaseSymbol_B + " " + "V" +
        oPrefs.PhaseSymbol_C);
      s_cConfigNamesType.Add("I" + oPrefs.PhaseSymbol_A);
      s_cConfigNamesType.Add("I" + oPrefs.PhaseSymbol_A + " " + "I" + oPrefs.PhaseSymbol_B);
      s_cConfigNamesType.Add("I" + oPrefs.PhaseSymbol_A + " " + "I" + oPrefs.PhaseSymbol_B + " " + "I" +
        oPrefs.PhaseSymbol_C);
      s_cConfigNamesType.Add("V" + oPrefs.PhaseSymbol_A + " " + "I" + oPrefs.PhaseSymbol_A);
      s_cConfigNamesType.Add("V" + oPrefs.PhaseSymbol_A + " " + "V" + oPrefs.PhaseSymbol_B + " " +
        "I" + oPrefs.PhaseSymbol_A + " " +"I" + oPrefs.PhaseSymbol_B);
      s_cConfigNamesType.Add("V" + oPrefs.PhaseSymbol_A + " " + "V" + oPrefs.PhaseSymbol_B + " " + "V" +
        oPrefs.PhaseSymbol_C + " " + "I" + oPrefs.PhaseSymbol_A + " " +
        "I" + oPrefs.PhaseSymbol_B + " " + "I" + oPrefs.PhaseSymbol_C);
    }
    // --------------------------------------------------------
    /// <summary>
    /// Properly size and position the grid on the panel.
    /// </summary>
    private void DoLayout()
    {
      // Centers the grid on its exact width, less a 30-pixel allowance.
      grid1.Left = (Width - grid1.ExactWidth - 30) / 2;
    }
  }
}
