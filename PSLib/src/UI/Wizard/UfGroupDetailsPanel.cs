/*
 * Shows the wizard page that lists each under-frequency group as one grid row, from row 4 down,
 * and edits it through bindings and two popup menus. ResyncToModel rebuilds the
 * source-configuration choice list, lays out one row per group, and then rebuilds the
 * current-input (CT) and voltage-input (VT) popup menus from Model.InputConfigs. Each row keeps
 * its group object in the Tag of hidden column 0. The BeforePopup handlers copy that group into
 * the menu, and the click handlers read it back to assign, add, edit or delete an input
 * configuration. Menu entries tell the click handlers what to do through integer tags. Grid edits
 * come back through CellChanged, and menu actions call NotifyModelChanged directly.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Preferences;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI.Wizard
{
  /// <summary>
  /// This class implements the page in the wizard that specifies all the under-
  /// frequency elements and associated settings.
  /// </summary>
  public class UfGroupDetailsPanel : WizardInnerPanelBase, ICellChangeListener
  {
  #region Private Constants and Statics
    /// <summary>
    /// First grid row that holds a group: row 0 is hidden and rows 1 to 3 are the banner and the
    /// two header rows set up in InitializeComponent.
    /// </summary>
    private const int s_ixRow1stGroup = 4;
    /// <summary>
    /// The command tags are negative, so they can never collide with an index into
    /// Model.InputConfigs, which starts at 0. Edit tags continue below EDTCTVT: index 0 becomes -3,
    /// index 2 becomes -5.
    /// </summary>
    private const int DELCTVT = -1;
    private const int ADDCTVT = -2;
    private const int EDTCTVT = -3;
    /// <summary>
    /// The static list is shared by every instance of the panel. Its order matters, because the SRC
    /// column stores a position in it rather than the text.
    /// </summary>
    private static StringCollection s_cConfigNamesType = new StringCollection(); 
    /// <summary>
    /// Grid column indices. Parts of ResyncGridToModel use the literals 7, 8 and 9 for CTO, CTB and
    /// VTO.
    /// </summary>
    private const int TYP = 1;
    private const int ENB = 2;
    private const int SRC = 3;
    private const int IUN = 4;
    private const int VUN = 5;
    private const int FUN = 6;
    private const int CTO = 7;
    private const int CTB = 8;
    private const int VTO = 9;
    private const int VTB = 10;
  #endregion

  #region UfGroupDetailsPanel Interface Controls
    private System.ComponentModel.IContainer components = null;
    private BoundGrid grid1;
  #endregion

    /// <summary>
    /// Constructor for the pane:
    /// </summary>
    public UfGroupDetailsPanel ()
    {
      // InitializeComponent must run first, because it creates grid1. InitializeGrid then
      // overrides some designer settings, such as ForceGridToExactSize and ResizeColsBehavior.
      // InitializeMenus must create both popups before ResyncGridToModel binds them to button
      // cells.
      InitializeComponent();
      this.InitializeGrid();
      this.InitializeLiterals();
      this.InitializeMenus();
    }  // end constructor

    protected override void OnLayout(LayoutEventArgs e)
    {
      // Centres the grid horizontally. Its width was fixed to ExactWidth + 2 in InitializeGrid.
      this.grid1.Left = (this.Width - this.grid1.Width)/2;
    }
  #region Popup menus
    private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oCTMenu = null;
    private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oVTMenu = null;

    private void CTMenu_BeforePopup(Object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
    {
      // RebuildMenus always adds Delete as the last entry. It is enabled only while more than one
      // current (A) configuration exists, so the last one cannot be removed from this menu.
      this.m_oCTMenu.ParentBarItem.Items[m_oCTMenu.ParentBarItem.Items.Count - 1].Enabled = 
        Model.InputConfigCountByType(ECtVtPuUnits.A) > 1;
      // Column 0 of the current row holds the group set in ResyncGridToModel. CTMenu_Click reads
      // it back from this Tag, so the popup must open before a click is handled.
      this.m_oCTMenu.ParentBarItem.Tag = this.grid1[this.grid1.CurrentCell.RowIndex, 0].Tag;
    }

    private void VTMenu_BeforePopup(Object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
    {
      this.m_oVTMenu.ParentBarItem.Items[m_oVTMenu.ParentBarItem.Items.Count - 1].Enabled = 
        Model.InputConfigCountByType(ECtVtPuUnits.V) > 1;
      this.m_oVTMenu.ParentBarItem.Tag = this.grid1[this.grid1.CurrentCell.RowIndex, 0].Tag;
    }

    private void CTMenu_Click(Object oSender, EventArgs e)
    {
      // The tag is either a negative command constant or an index into Model.InputConfigs set by
      // RebuildMenus. Edit tags are EDTCTVT - index.
      int ixCTVT = (int) ((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem) oSender).Tag;
      WizGroupBase oGrp = (WizGroupBase) this.m_oCTMenu.ParentBarItem.Tag;
      // Every tag at or below EDTCTVT collapses to the Edit case. Tags from -2 up are handled as
      // they are.
      switch (ixCTVT <= EDTCTVT ? EDTCTVT : ixCTVT)
      {
        case ADDCTVT:
          // The candidate is added to the model before the dialog opens. A cancel therefore has to
          // remove it again, and it returns without calling NotifyModelChanged.
          InputConfigInfo oCandidateCT = Model.AddNewCurrentInputConfig();
          using (CTVTDetailsDialog CTdlg = new CTVTDetailsDialog (this.Model, oCandidateCT))
          {
            if (DialogResult.OK == CTdlg.ShowDialog (this.TopLevelControl))
              oGrp.CurrentInputConfig = oCandidateCT;
            else
            {
              this.Model.RemoveCTVTInfo (oCandidateCT);
              return;
            }
          }
          break;
        case EDTCTVT:
          // Each Edit submenu entry carries EDTCTVT - its index, so the entry the user
          // clicked is edited.
          using (CTVTDetailsDialog CTdlg = new CTVTDetailsDialog (this.Model, this.Model.InputConfigs[EDTCTVT - ixCTVT]))
          {
            // A cancelled edit returns early, so no change notification is sent.
            if (DialogResult.OK != CTdlg.ShowDialog (this.TopLevelControl))
              return;
          }
          break;
        case DELCTVT:
          // Removes whatever configuration the popup's group currently uses.
          this.Model.RemoveCTVTInfo (oGrp.CurrentInputConfig);
          break;
        default:
          // A non-negative tag is a position in Model.InputConfigs, so the chosen configuration is
          // assigned to the group.
          oGrp.CurrentInputConfig = this.Model.InputConfigs[ixCTVT];
          break;
      }
      this.NotifyModelChanged (true);
    }

    private void VTMenu_Click(Object oSender, EventArgs e)
    {
      int ixCTVT = (int) ((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem) oSender).Tag;
      WizGroupBase oGrp = (WizGroupBase) this.m_oVTMenu.ParentBarItem.Tag;
      switch (ixCTVT <= EDTCTVT ? EDTCTVT : ixCTVT)
      {
        case ADDCTVT:
          InputConfigInfo oCandidateVT = Model.AddNewVoltageInputConfig();
          using (CTVTDetailsDialog VTdlg = new CTVTDetailsDialog (this.Model, oCandidateVT))
          {
            if (DialogResult.OK == VTdlg.ShowDialog (this.TopLevelControl))
              oGrp.VoltageInputConfig = oCandidateVT;
            else
            {
              this.Model.RemoveCTVTInfo (oCandidateVT);
              return;
            }
          }
          break;
        case EDTCTVT:
          using (CTVTDetailsDialog VTdlg = new CTVTDetailsDialog (this.Model, this.Model.InputConfigs[EDTCTVT - ixCTVT]))
            VTdlg.ShowDialog (this.TopLevelControl);
          break;
        case DELCTVT:
          this.Model.RemoveCTVTInfo (oGrp.VoltageInputConfig);
          break;
        default:
          oGrp.VoltageInputConfig = this.Model.InputConfigs[ixCTVT];
          break;
      }
      this.NotifyModelChanged (true);
    }

  #endregion

    /// <summary>
    /// Runs once from the constructor. It adjusts the designer grid for a fixed, scroll-free
    /// layout.
    /// </summary>
    private void InitializeGrid()
    {
      this.grid1.BeginUpdate();

      // Row 0 and column 0 are hidden. Column 0 still carries each row's group in its Tag.
      this.grid1.HideRows[0] = this.grid1.HideCols[0] = true;
      this.grid1.ColWidths[VTB] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;

      // default dropdown max rows is never visible
      this.grid1.DropDownRowCount = 20;

      // force grid to exact size so there will never
      // be horizontal or vertical scroll bars
      this.grid1.ForceGridToExactSize = true;

      this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.None;

      this.grid1.EndUpdate();

      this.grid1.Location = new Point (20, 20);
      // The grid is sized to its exact content width plus 2. OnLayout centres it using this width.
      this.grid1.Width = this.grid1.ExactWidth + 2;
    }

    private void InitializeLiterals()
    {
    }

    private void InitializeMenus()
    {
      Syncfusion.Windows.Forms.Tools.XPMenus.BarItem oArbitrary;

      // Overcurrent CT menu setup
      this.m_oCTMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu();
      this.m_oVTMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu();
      this.m_oCTMenu.ParentBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
      this.m_oVTMenu.ParentBarItem = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
      // Each popup starts with one throwaway item. RebuildMenus clears it before adding the real
      // entries.
      oArbitrary = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem ("xyzzy");
      this.m_oCTMenu.ParentBarItem.Items.Add (oArbitrary);
      oArbitrary = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem ("xyzzy");
      this.m_oVTMenu.ParentBarItem.Items.Add (oArbitrary);

      // Add event handlers
      this.m_oCTMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(this.CTMenu_BeforePopup);
      // Only the BeforePopup handlers are wired here. Each entry gets its click handler when
      // RebuildMenus creates it.
      this.m_oVTMenu.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(this.VTMenu_BeforePopup);
    }
 
  #region Grid setup and updates

    protected override void ResyncToModel()
    {
      // The grid must be resynced before the menus are rebuilt, because the button cells bind to
      // the menu objects.
      ResyncSingleGridToModel (this.grid1);
      RebuildMenus();
    }


    protected override void ResyncGridToModel (BoundGrid oGrid)
    {
      // Must run before the row loop, because SetupSourceConfigBinding binds each row to the
      // refilled s_cConfigNamesType.
      this.RebuildSrcConfigChoices();

      // Three header rows plus one row per group. With 4 groups, RowCount is 7 and the groups fill
      // rows 4 to 7.
      oGrid.RowCount = 3;
      oGrid.RowCount += this.Model.UfGroups.Count;

      // Column styles are applied from s_ixRow1stGroup to the last row, so the header rows keep
      // their designer styles.
      oGrid.SetBaseStyle (EGridBaseStyle.LabelCheckBox, GridRangeInfo.Cells (s_ixRow1stGroup, 1, oGrid.RowCount, 1));
      oGrid.SetBaseStyle (EGridBaseStyle.Checkbox, GridRangeInfo.Cells (s_ixRow1stGroup, 2, oGrid.RowCount, 2));
      oGrid.SetBaseStyle (EGridBaseStyle.DropDown, GridRangeInfo.Cells (s_ixRow1stGroup, 7, oGrid.RowCount, 7));
      // The CT and VT button columns combine dropdown and button styles. They are the cells bound
      // to the popup menus.
      oGrid.SetBaseStyle (EGridBaseStyle.DropDown | EGridBaseStyle.Button, GridRangeInfo.Cells (s_ixRow1stGroup, 8, oGrid.RowCount, 8));
      oGrid.SetBaseStyle (EGridBaseStyle.DropDown, GridRangeInfo.Cells (s_ixRow1stGroup, 9, oGrid.RowCount, 9));
      oGrid.SetBaseStyle (EGridBaseStyle.DropDown | EGridBaseStyle.Button, GridRangeInfo.Cells (s_ixRow1stGroup, VTB, oGrid.RowCount, VTB));

      int ixRow = s_ixRow1stGroup;
      // Rows are filled in the order of WizardModel.UnderFrequencyGroups, starting at row 4. Each
      // group is looked up in Model.UfGroups by its enum value.
      foreach (EWizGroup eGroup in WizardModel.UnderFrequencyGroups)
      {
        WizUfGroup oGrp = ((WizUfGroup) this.Model.UfGroups[eGroup]);
        // The BeforePopup handlers read this Tag to learn which group a menu acts on.
        oGrid[ixRow, 0].Tag = oGrp;
        oGrid.SetCellValue (ixRow, 1, Obsaro.F6.F6Shared.Localizer.EnumString (typeof(EWizGroup), eGroup));
        // Passes this panel, an ICellChangeListener, so edits to the bound cells can reach
        // CellChanged.
        oGrid.SetCheckBoxBinding (ixRow, 2, this, null, oGrp, "Enabled");
        SetupSourceConfigBinding (ixRow, oGrp);
        // The current and voltage unit columns are hidden on every group row.
        oGrid.SetBaseStyle (ixRow , 4 , EGridBaseStyle.Invisible | EGridBaseStyle.InvisibleEnabled);
        oGrid.SetBaseStyle (ixRow , 5 , EGridBaseStyle.Invisible | EGridBaseStyle.InvisibleEnabled);
       oGrid.SetEnumBinding(ixRow, FUN, this, null, oGrp, "FSettings",
         Obsaro.F6.F6Shared.Localizer, typeof(Obsaro.F6.Model.Wizard.EWizTestUnitsF), string.Empty, new object[]
         {
           EWizTestUnitsF.Disabled
         });
        // When the helper reports no CT for the group, both the CT selection cell and its menu
        // button are hidden.
        if (WizardHelper.IsCTNotInGroup (oGrp))
        {
          oGrid.SetBaseStyle (ixRow , 7, EGridBaseStyle.Invisible | EGridBaseStyle.InvisibleEnabled);
          oGrid.SetBaseStyle (ixRow , 8, EGridBaseStyle.Invisible | EGridBaseStyle.InvisibleEnabled);
        }
        else
        {
          oGrid.SetCellValue (ixRow, 7, oGrp.CurrentInputConfig); 
          // Binds the CT popup to the button cell. The adjacent cell shows the group's current
          // configuration.
          oGrid.SetPopupMenuBinding (ixRow, 8, this, oGrp, null, null, this.m_oCTMenu);
        }

        // the VT selection is hidden when the voltage settings are nominal-or-one or neither
        if (oGrp.VSettings == EWizTestUnitsV.PU || oGrp.VSettings == EWizTestUnitsV.Disabled)
        {
          oGrid.SetBaseStyle (ixRow, 9, EGridBaseStyle.Invisible | EGridBaseStyle.InvisibleEnabled);
          oGrid.SetBaseStyle (ixRow, VTB, EGridBaseStyle.Invisible | EGridBaseStyle.InvisibleEnabled);
        }
        else
        {
          oGrid.SetCellValue (ixRow, 9, oGrp.VoltageInputConfig); 
          oGrid.SetPopupMenuBinding (ixRow, VTB, this, oGrp, null, null, this.m_oVTMenu);
        }
        ixRow++;
      }
      }

    private void SetupSourceConfigBinding (int ixRow, WizGroupBase oGrp)
    {
      // Binds the choice's position, not its text, to the group's SourceConfigType1_int. For
      // example, position 4 is the fifth entry, "I1 I2" in numbered mode.
      this.grid1.SetChoiceListIndexBinding (ixRow, SRC, this , null , oGrp , "SourceConfigType1_int" , s_cConfigNamesType);
    }

    /// <summary>
    /// Changes in the IUN or VUN column call NotifyModelChanged with true. Changes in any other
    /// column pass false.
    /// </summary>
    public void CellChanged (BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
    {
      if (ixColumn == IUN || ixColumn == VUN)
      {
        this.NotifyModelChanged (true);
      }
      else
      {
        this.NotifyModelChanged (false);
      }
    }

    /// <summary>
    /// Rebuilds both popups from Model.InputConfigs. Each configuration goes to the CT menu when
    /// its units are A and to the VT menu when they are V.
    /// </summary>
    private void RebuildMenus()
    {
      int ixCTEdit = -1;
      int ixVTEdit = -1;
      this.m_oCTMenu.ParentBarItem.Items.Clear();
      this.m_oVTMenu.ParentBarItem.Items.Clear();
      // Add and Delete entries pass their command constants as tags. Configuration entries pass
      // their position in InputConfigs, and Edit entries EDTCTVT minus that position.
      EventHandler oCT_Clicked = new EventHandler (CTMenu_Click);
      EventHandler oVT_Clicked = new EventHandler (VTMenu_Click);
      
      Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem oCTEditItem = MenuHelper.CreateParentItem ("$Edit...");
      Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem oVTEditItem = MenuHelper.CreateParentItem ("$Edit...");
      foreach (InputConfigInfo ctvt in this.Model.InputConfigs)
      {
        if (ctvt.Units == ECtVtPuUnits.A)
        {
          // The selection entry is tagged with the configuration's index in the whole InputConfigs
          // list. Its Edit submenu twin is tagged EDTCTVT minus that index.
          MenuHelper.AddItem (this.m_oCTMenu.ParentBarItem, ctvt.MenuLabel, oCT_Clicked, this.Model.InputConfigs.IndexOf(ctvt));
          MenuHelper.AddItem (oCTEditItem, ctvt.MenuLabel, oCT_Clicked, EDTCTVT - this.Model.InputConfigs.IndexOf(ctvt));
        }
        if (ctvt.Units == ECtVtPuUnits.V)
        {
          MenuHelper.AddItem (this.m_oVTMenu.ParentBarItem, ctvt.MenuLabel, oVT_Clicked, this.Model.InputConfigs.IndexOf(ctvt));
          MenuHelper.AddItem (oVTEditItem, ctvt.MenuLabel, oVT_Clicked, EDTCTVT - this.Model.InputConfigs.IndexOf(ctvt));
        }
      }
      // The number of Edit entries equals the number of configuration entries of that type. It is
      // therefore the position where Add will land: with two CT configurations, Add sits at
      // position 2.
      ixCTEdit = oCTEditItem.Items.Count;
      MenuHelper.AddItem (this.m_oCTMenu.ParentBarItem, "$Add...", oCT_Clicked, ADDCTVT);
      // Entry order is Add, the Edit submenu, then Delete. The BeforePopup handlers depend on
      // Delete being last.
      this.m_oCTMenu.ParentBarItem.Items.Add (oCTEditItem);
      MenuHelper.AddItem (this.m_oCTMenu.ParentBarItem, "$Delete", oCT_Clicked, DELCTVT);
      // Puts the separator at Add's position, between the configuration entries and the commands.
      this.m_oCTMenu.ParentBarItem.SeparatorIndices.Add (ixCTEdit);

      ixVTEdit = oVTEditItem.Items.Count;
      MenuHelper.AddItem (this.m_oVTMenu.ParentBarItem, "$Add...", oVT_Clicked, ADDCTVT);
      this.m_oVTMenu.ParentBarItem.Items.Add (oVTEditItem);
      MenuHelper.AddItem (this.m_oVTMenu.ParentBarItem, "$Delete", oVT_Clicked, DELCTVT);
      this.m_oVTMenu.ParentBarItem.SeparatorIndices.Add (ixVTEdit);
    }

    private void RebuildSrcConfigChoices()
    {
      // The list is cleared and refilled on every resync, so a change to the preferences takes
      // effect on the next resync.
      s_cConfigNamesType.Clear();

      SessionF6Preferences oPrefs = (SessionF6Preferences) TestPlanBase.SessionF6Preferences;
      // Both branches add nine entries in the same order, so a stored index keeps its meaning when
      // the naming mode changes.
      if (oPrefs.UseNumbersForISources)
      {
        s_cConfigNamesType.Add (@"V1"); 
        s_cConfigNamesType.Add (@"V1 V2"); 
        s_cConfigNamesType.Add (@"V1 V2 V3"); 
        s_cConfigNamesType.Add (@"I1"); 
        s_cConfigNamesType.Add (@"I1 I2"); 
        s_cConfigNamesType.Add (@"I1 I2 I3"); 
        s_cConfigNamesType.Add (@"V1 I1"); 
        s_cConfigNamesType.Add (@"V1 V2 I1 I2"); 
        s_cConfigNamesType.Add (@"V1 V2 V3 I1 I2 I3"); 
      }
      else
      {
      // Builds the same nine combinations from the phase symbols in the session preferences
      // instead of the digits 1 to 3.
      s_cConfigNamesType.Add (@"V" + oPrefs.PhaseSymbol_A); 
      s_cConfigNamesType.Add (@"V" + oPrefs.PhaseSymbol_A + @" V" + oPrefs.PhaseSymbol_B); 
      s_cConfigNamesType.Add (@"V" + oPrefs.PhaseSymbol_A + @" V" + oPrefs.PhaseSymbol_B + @" V" + oPrefs.PhaseSymbol_C); 
      s_cConfigNamesType.Add (@"I" + oPrefs.PhaseSymbol_A); 
      s_cConfigNamesType.Add (@"I" + oPrefs.PhaseSymbol_A + @" I" + oPrefs.PhaseSymbol_B); 
      s_cConfigNamesType.Add (@"I" + oPrefs.PhaseSymbol_A + @" I" + oPrefs.PhaseSymbol_B + @" I" + oPrefs.PhaseSymbol_C); 
      s_cConfigNamesType.Add (@"V" + oPrefs.PhaseSymbol_A + @" I" + oPrefs.PhaseSymbol_A); 
      s_cConfigNamesType.Add (@"V" + oPrefs.PhaseSymbol_A + @" V" + oPrefs.PhaseSymbol_B + @" I" + oPrefs.PhaseSymbol_A + @" I" + oPrefs.PhaseSymbol_B); 
      s_cConfigNamesType.Add (@"V" + oPrefs.PhaseSymbol_A + @" V" + oPrefs.PhaseSymbol_B + @" V" + oPrefs.PhaseSymbol_C + @" I" + oPrefs.PhaseSymbol_A + @" I" + oPrefs.PhaseSymbol_B + @" I" + oPrefs.PhaseSymbol_C); 
        }
    } // RebuildSrcConfigChoices()

  #endregion

    private void DoLayout()
    {
      this.grid1.Left = (this.Width - this.grid1.ExactWidth - 30)/2;
    } // end DoLayout()

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // Only a dispose call with disposing set to true disposes the designer container. In both
      // cases the call then goes on to the base class.
      if (disposing)
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose (disposing);
    } // end Dispose()

  #region Component Designer generated code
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
      this.grid1 = new BoundGrid();
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
      this.SuspendLayout();
      // 
      // grid1
      // 
      this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCellButtons) 
            | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnSelectedCell)));
      this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ReactivateCurrentCellAfterError;
      this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 55),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 101),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 190),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(8, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(9, 190),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(10, 21)});
      this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 3, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 7, 2, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 7, 3, 8),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 9, 3, 10),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 6)});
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
      this.grid1.Location = new System.Drawing.Point(4, 27);
      this.grid1.MaxRows = -1;
      this.grid1.Name = "grid1";
      this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
      this.grid1.Properties.MarkColHeader = false;
      this.grid1.Properties.MarkRowHeader = false;
      gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(8);
      gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
      gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(10);
      gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
      gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
      gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
      gridRangeStyle3.StyleInfo.BaseStyle = "TableBanner";
      gridRangeStyle3.StyleInfo.Text = "$Underfrequency element types to test";
      gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
      gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle4.StyleInfo.Text = "$Element Type";
      gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
      gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle5.StyleInfo.Text = "Enabled";
      gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
      gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle11.StyleInfo.Text = "$Source Configurations";
      gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
      gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle12.StyleInfo.Text = "$Relay Units";
      gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
      gridRangeStyle13.StyleInfo.BaseStyle = "";
      gridRangeStyle13.StyleInfo.Text = "";
      gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 7);
      gridRangeStyle14.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle14.StyleInfo.Text = "$Input Configuration";
      gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 9);
      gridRangeStyle15.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle15.StyleInfo.Text = "";
      gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 10);
      gridRangeStyle16.StyleInfo.BaseStyle = "ColumnHeader2";
      gridRangeStyle16.StyleInfo.Text = "$Instrument Transformer Options";
      gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
      gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle17.StyleInfo.Text = "$Current ";
      gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
      gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle18.StyleInfo.Text = "$Voltage";
      gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 6);
      gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle19.StyleInfo.Text = "$Frequency";
      gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 7);
      gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle20.StyleInfo.Text = "Currents";
      gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 9);
      gridRangeStyle21.StyleInfo.BaseStyle = "ColumnHeader3";
      gridRangeStyle21.StyleInfo.Text = "Voltages";
      this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3,
            gridRangeStyle4,
            gridRangeStyle5,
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
            gridRangeStyle21});
      this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCells | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.PressShiftKey) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.CellAware) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.Persistent)));
      this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.grid1.RowCount = 7;
      this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 32)});
      this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeHidden;
      this.grid1.Size = new System.Drawing.Size(916, 247);
      this.grid1.SizingParent = this;
      this.grid1.SmartSizeBox = false;
      this.grid1.TabIndex = 35;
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
      // UfGroupDetailsPanel
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.Controls.Add(this.grid1);
      this.Name = "UfGroupDetailsPanel";
      this.Size = new System.Drawing.Size(925, 300);
      ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion
  }
}
