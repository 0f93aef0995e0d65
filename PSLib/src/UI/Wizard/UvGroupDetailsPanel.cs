/*
 * Shows one grid row per undervoltage group and binds its enabled flag, source configuration,
 * relay units and voltage input configuration to the group objects in the wizard model.
 * ResyncToModel first rebuilds the grid, which refills the two static source-configuration name
 * lists that column 3 binds to. It then rebuilds the shared VT popup menu. Cell edits return
 * through CellChanged, which notifies the model. The VT menu's item tags are integers decoded by
 * VTMenu_Click, and BeforePopup stores the current row's group on the menu so the click handler
 * knows which group to change.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Preferences;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Obsaro.F6.Model;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using WizardHelper = Obsaro.F6.Model.Wizard.WizardHelper;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// The <see cref="WizardInnerPanelBase"/>-derived class containing the undervoltage group details panel.
	/// </summary>
	public class UvGroupDetailsPanel : WizardInnerPanelBase, ICellChangeListener
	{
		#region member variables

		// constants for the row indices
		private const int s_ixRow1stGroup = 4;

		// codes for the VT configuration menu
		private const int	DELCTVT = -1,
									ADDCTVT = -2,
									EDTCTVT = -3;
		
		/// <summary>
		/// One popup menu shared by every group row's column 6 button; its items are replaced by
		/// RebuildMenus on each resync.
		/// </summary>
		private PopupMenu		m_oVTMenu;

		// codes for the config menus
		private const int
			TYP = 1,
			ENB = 2,
			SRC = 3,
			VUN = 4,
			VTO = 5,
			VTB = 6;

		#endregion member variables

		#region construction/destruction

		/// <summary>
		/// Constructor.
		/// </summary>
		public UvGroupDetailsPanel()
		{
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();
			// The menu must exist before any resync, because ResyncGridToModel binds it into
			// column 6 and RebuildMenus clears its items.
			InitializeMenus();
		}

		/// <summary>
		/// Centers the grid horizontally.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLayout(LayoutEventArgs e)
		{
			// With the designer sizes, (925 - 724) / 2 = 100, which matches the grid's designer
			// location.
			grid1.Left = (Width - grid1.Width) / 2;
		}

		/// <summary>
		/// Indexing the last item relies on RebuildMenus adding Delete last. The group comes from
		/// the column 0 tag that ResyncGridToModel sets on each row.
		/// </summary>
		private void VTMenu_BeforePopup(object oSender, CancelMouseEventArgs e)
		{
			// disable the delete if there's only one config
			m_oVTMenu.ParentBarItem.Items[m_oVTMenu.ParentBarItem.Items.Count - 1].Enabled = Model.InputConfigCountByType(ECtVtPuUnits.V) > 1;

			// set the menu tag to the group object (to be used in the click handler)
			m_oVTMenu.ParentBarItem.Tag = grid1[grid1.CurrentCell.RowIndex, 0].Tag;
		}

		/// <summary>
		/// The item's Tag is an index into Model.InputConfigs (zero or more), one of the negative
		/// codes, or EDTCTVT minus the index of the config to edit, so the codes must stay below zero.
		/// </summary>
		private void VTMenu_Click(object oSender, EventArgs e)
		{
			BarItem oBarItem = (BarItem)oSender;
			// Edit tags fold the config index below EDTCTVT, so every tag at or below -3 is
			// treated as an edit and the index is recovered as EDTCTVT - tag; for example, tag -5
			// gives index 2 and tag -3 gives index 0.
			int ixConfig = (int)oBarItem.Tag;
			WizGroupBase oGrp = (WizGroupBase)m_oVTMenu.ParentBarItem.Tag;
			switch (ixConfig <= EDTCTVT ? EDTCTVT : ixConfig)
			{
				case ADDCTVT:
					// The new config is added to the model before the dialog opens, so on cancel
					// it is removed again. The early return also skips the resync.
					InputConfigInfo oVI = Model.AddNewVoltageInputConfig();
					using (CTVTDetailsDialog dlg = new CTVTDetailsDialog(Model, oVI))
					{
						if (dlg.ShowDialog(TopLevelControl) == DialogResult.OK)
						{
							oGrp.VoltageInputConfig = oVI;
						}
						else
						{
							Model.RemoveCTVTInfo(oVI);
							return;
						}
					}
					break;

				case EDTCTVT:
					using (CTVTDetailsDialog dlg = new CTVTDetailsDialog(Model, Model.InputConfigs[EDTCTVT - ixConfig]))
					{
						dlg.ShowDialog(TopLevelControl);
					}
					break;

				case DELCTVT:
					// Removes whichever voltage config the group currently uses; BeforePopup
					// disables this item when only one voltage config is left.
					Model.RemoveCTVTInfo(oGrp.VoltageInputConfig);
					break;

				default:
					// A non-negative tag is the config's index in the full InputConfigs list, not
					// its position among voltage configs.
					oGrp.VoltageInputConfig = Model.InputConfigs[ixConfig];
					break;
			}
			// Every path except a cancelled add ends here, so the rows and the menu are rebuilt
			// from the changed model.
			NotifyModelChanged(
				true	// resync grids
			);
		}

		#endregion construction/destruction

		#region InitializeComponent

		/// <summary>
		/// Static lists shared by all instances. They are cleared and refilled on every grid resync
		/// and bound to column 3 by index.
		/// </summary>
		private static	StringCollection	s_cConfigNamesType1	= new StringCollection(),
											s_cConfigNamesType2	= new StringCollection();
		private System.ComponentModel.IContainer components;
		private Obsaro.UI.Grid.BoundGrid grid1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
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
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle5 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle4 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle9 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateGridWithCurrentCellBorder;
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
			this.grid1.Location = new System.Drawing.Point(100, 25);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
			gridRangeStyle3.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle5.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle5.StyleInfo.Text = "Undervoltage element types to test";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle4.StyleInfo.Text = "$Element Type";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Enabled";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Source Configurations";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "$Relay Units";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "$Input Configuration";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle10.StyleInfo.Text = "$Voltage";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle11.StyleInfo.Text = "Voltages";
			this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
        	gridRangeStyle3,
        	gridRangeStyle5,
        	gridRangeStyle4,
        	gridRangeStyle6,
        	gridRangeStyle7,
        	gridRangeStyle8,
        	gridRangeStyle9,
        	gridRangeStyle10,
        	gridRangeStyle11});
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 7;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 32)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeContent;
			this.grid1.Size = new System.Drawing.Size(724, 247);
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
			// UvGroupDetailsPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.grid1);
			this.Name = "UvGroupDetailsPanel";
			this.Size = new System.Drawing.Size(925, 300);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Component Designer generated code
		private void InitializeGrid()
		{
			grid1.BeginUpdate();
			// Row 0 and column 0 are hidden, but column 0 still carries each row's group object in
			// its Tag.
			grid1.HideRows[0] = grid1.HideCols[0] = true;
			grid1.ColWidths[6] = StylePreferences.GridButtonCellWidth;
			grid1.ForceGridToExactSize = true;
			grid1.ResizeColsBehavior = GridResizeCellsBehavior.None;
			grid1.EndUpdate();

			// this is because the grid does not sense that it's resized until it's painted
			grid1.Location = new Point(20, 20);
			// Width is taken from ExactWidth after forcing exact size, plus 2 pixels.
			grid1.Width = grid1.ExactWidth + 2;
		}

		private void InitializeLiterals()
		{
		}

		private void InitializeMenus()
		{
			m_oVTMenu = new PopupMenu();
			m_oVTMenu.ParentBarItem = new ParentBarItem();
			// The menu holds a single item only until the first resync, when RebuildMenus replaces
			// all its items.
			m_oVTMenu.ParentBarItem.Items.Add(new BarItem("xyzzy"));
			m_oVTMenu.BeforePopup += new CancelMouseEventHandler(VTMenu_BeforePopup);
		}

		#endregion InitializeComponent

		#region member functions

		/// <summary>
		/// Sets up the grids etc with values from the <see cref="WizardModel"/>.
		/// </summary>
		protected override void ResyncToModel()
		{
			ResyncSingleGridToModel(grid1);
			RebuildMenus();
		}

		/// <summary>
		/// Resyncs a single grid to the internal model's <see cref="DataSource" />.
		/// </summary>
		/// <param name="oGrid"></param>
		protected override void ResyncGridToModel(BoundGrid oGrid)
		{
			RebuildSrcConfigChoices();

			// calculate the size of the grid
			oGrid.RowCount = 3;
			// Rows 1 to 3 are headers, so s_ixRow1stGroup is 4; with two groups, RowCount becomes
			// 5 and the groups fill rows 4 and 5.
			oGrid.RowCount += Model.UvGroups.Count;

			oGrid.SetBaseStyle(EGridBaseStyle.Int,
				GridRangeInfo.Cells(s_ixRow1stGroup, 1, oGrid.RowCount, 1)
				);
			oGrid.SetBaseStyle(EGridBaseStyle.Bool,
				GridRangeInfo.Cells(s_ixRow1stGroup, 2, oGrid.RowCount, 2)
				);
			oGrid.SetBaseStyle(EGridBaseStyle.Double,
				GridRangeInfo.Cells(s_ixRow1stGroup, 5, oGrid.RowCount, 5)
				);
			oGrid.SetBaseStyle(EGridBaseStyle.Button,
				GridRangeInfo.Cells(s_ixRow1stGroup, 6, oGrid.RowCount, 6)
				);

			// setup the grid rows and bindings
			int ixRow = s_ixRow1stGroup;
			// Rows follow WizardModel.UnderVoltageGroups, so the row count assumes UvGroups holds
			// one entry per listed group.
			foreach (EWizGroup ixGrp in WizardModel.UnderVoltageGroups)
			{
				WizUvGroup	oGrp = Model.UvGroups[ixGrp];
                
				// tag the cell with the group object
				oGrid[ixRow, 0].Tag = oGrp;
                    
				oGrid.SetCellValue(ixRow, 1, 
					F6Shared.Localizer.EnumString(typeof(EWizGroup), ixGrp)
					);
				oGrid.SetCheckBoxBinding(ixRow, 2, this, null, oGrp, "Enabled"
					);
                
				SetupSourceConfigBinding(ixRow, oGrp);

				oGrid.SetEnumBinding(ixRow, 4, this, null, oGrp, "VSettings",
					F6Shared.Localizer, typeof(EWizTestUnitsV), string.Empty, EWizTestUnitsV.Disabled);

				// Groups without a VT get disabled input-config and button cells, and they get no
				// menu binding.
				if (!WizardHelper.IsVTNotInGroup(oGrp))
				{
					oGrid.SetCellValue(ixRow, 5, oGrp.VoltageInputConfig);
					oGrid.SetPopupMenuBinding(ixRow, 6, this, oGrp, null, null, m_oVTMenu);
				}
				else
				{
					grid1.SetBaseStyle(ixRow, 5, EGridBaseStyle.Disabled);
					grid1.SetBaseStyle(ixRow, 6, EGridBaseStyle.Disabled);
				}

				++ixRow;
			} // end foreach
		} // end ResyncGridToModel

		private void SetupSourceConfigBinding(int ixRow, WizGroupBase oGrp)
		{
			// Only the 27DT group uses the second name list; each binding stores the chosen list
			// index in the group's int property.
			if (oGrp.Group == EWizGroup._27DT)
			{
				grid1.SetChoiceListIndexBinding(
					ixRow, 3, this, null, 
					oGrp, "SourceConfigType2_int", 
					s_cConfigNamesType2
					);
			}
			else
			{
				grid1.SetChoiceListIndexBinding(
					ixRow, 3, this, null, 
					oGrp, "SourceConfigType1_int", 
					s_cConfigNamesType1
					);
			}
		}

		/// <summary>
		/// Required <see cref="ICellChangeListener" /> interface implementation.
		/// </summary>
		public void CellChanged(
			BoundGrid oSrcGrid,
			int ixRow, int ixColumn,
			object oDataSource, string sDataMember,
			object oTag,
			object oNewValue, object oOldValue)
		{
			// Only a relay-units change in column 4 resyncs the grids; all other edits notify
			// without a resync.
			switch (ixColumn)
			{
				case 4: // resync grids if the relay units changed
					NotifyModelChanged(true);
					break;

				default:
					NotifyModelChanged(false);
					break;
			}
		}

		///<summary>
		///Rebuilds the VT menu.  
		///</summary>
		private void RebuildMenus()
		{
			// reset the separator index
			int ixEditSubMenu = -1;

			// clear the popup menu
			m_oVTMenu.ParentBarItem.Items.Clear();

			EventHandler	oClick = new EventHandler(VTMenu_Click);
			ParentBarItem	oEdit = MenuHelper.CreateParentItem("$Edit...");

			// add all the configs to the choice list & the edit submenu
			foreach (InputConfigInfo oVI in Model.InputConfigs)
			{
				if (oVI.Units == ECtVtPuUnits.V)
				{
					// The tag is the config's index in the full InputConfigs list, which
					// VTMenu_Click's default case uses directly.
					MenuHelper.AddItem(m_oVTMenu.ParentBarItem, oVI.MenuLabel, oClick,
						Model.InputConfigs.IndexOf(oVI));
					// Edit tags start at EDTCTVT and go down by the config index, so they never
					// collide with Add or Delete.
					MenuHelper.AddItem(oEdit, oVI.MenuLabel, oClick, EDTCTVT - Model.InputConfigs.IndexOf(oVI)
						);
				}
			}
			// The edit submenu has one item per voltage config, which is the same count as the
			// config items at the top of the menu. The separator therefore falls just before Add;
			// with two voltage configs it sits at index 2.
			ixEditSubMenu = oEdit.Items.Count;

			MenuHelper.AddItem(m_oVTMenu.ParentBarItem, "$Add...", oClick, ADDCTVT);
			m_oVTMenu.ParentBarItem.Items.Add(oEdit);
			MenuHelper.AddItem(m_oVTMenu.ParentBarItem, "$Delete", oClick, DELCTVT);

			// reset the separator stuff
			m_oVTMenu.ParentBarItem.SeparatorIndices.Add(ixEditSubMenu);
		} // end RebuildMenu

		private void RebuildSrcConfigChoices()
		{
			// clear the choice lists
			s_cConfigNamesType1.Clear();
			s_cConfigNamesType2.Clear();

			// add the default ones
			SessionF6Preferences	oPrefs = TestPlanBase.SessionF6Preferences;
			// Both branches add three first-list and two second-list names in the same order, so a
			// stored index keeps its meaning whichever preference is set.
			if (oPrefs.UseNumbersForISources)
			{
				s_cConfigNamesType1.Add("V1");
				s_cConfigNamesType1.Add("V1 V2");
				s_cConfigNamesType1.Add("V1 V2 V3");
				s_cConfigNamesType2.Add("V1 V2 V3 VN");
				s_cConfigNamesType2.Add("VN");
			}
			else
			{
				s_cConfigNamesType1.Add("V" + oPrefs.PhaseSymbol_A);
				s_cConfigNamesType1.Add("V" + oPrefs.PhaseSymbol_A + " V" + oPrefs.PhaseSymbol_B);
				s_cConfigNamesType1.Add("V" + oPrefs.PhaseSymbol_A + " V" + oPrefs.PhaseSymbol_B + " V" + oPrefs.PhaseSymbol_C);
				s_cConfigNamesType2.Add("V" + oPrefs.PhaseSymbol_A + " V" + oPrefs.PhaseSymbol_B + " V" + oPrefs.PhaseSymbol_C + " VN");
				s_cConfigNamesType2.Add("VN");			
			}
		} // end RebuildSrcConfigChoices

		/// <summary>
		/// Responsible for performing extra layout duties.
		/// </summary>
		private void DoLayout()
		{
			// Centers the grid using ExactWidth and a 30-pixel allowance instead of the control's
			// Width.
			grid1.Left = (Width - grid1.ExactWidth - 30) / 2;
		} // end DoLayout

		#endregion member functions
	}
}
