/*
 * Shows the wizard's overvoltage groups in one grid and keeps it in step with the model. A resync
 * rebuilds every row from the enabled groups. The add-button cell opens a popup menu whose choice
 * adds an inverse or definite time element. The trash cell removes an element, and label edits are
 * written back to the element. Each change ends in NotifyModelChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.UI.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	///  Provides a facility for displaying a project wizard's Overvoltage element selection grid, 
	///  allowing insert and delete of overvoltage elements.
	/// </summary>
	public partial class OvElementAddDropPanel : WizardInnerPanelBase, ICellChangeListener
	{
		public OvElementAddDropPanel()
			:
			base()
		{
			// InitializeComponent must run first because it creates grid1, which InitializeGrid
			// then adjusts.
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			DoLayout();
		}

		/// <summary>
		/// The clicked item's Tag is ADD_ITOV or ADD_DTOV. The menu's ParentBarItem.Tag holds the
		/// group that CellChanged stored before showing the menu. Any tag other than ADD_ITOV adds
		/// a definite time element.
		/// </summary>
		private void MenuAdd_Click(object oSender, EventArgs e)
		{
			string sSel = (string)((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Tag;
			((F6.Model.Wizard.WizGroupBase)((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)m_oAddMenu.ParentBarItem).Tag).AddElement(sSel == ADD_ITOV ? F6.Model.Wizard.EWizElementType.InverseTime : F6.Model.Wizard.EWizElementType.DefiniteTime);
			NotifyModelChanged(true);
		}


		#region Member variables.

		const int s_ixRow1stGrp = 2;
		/// <summary>
		/// These strings are passed as the data member of the button bindings and are matched in
		/// CellChanged.
		/// </summary>
		const string ADD_ELEMENT = "AddElemnt", DROP_ELEMENT = "DropElemnt";
		const string ADD_ITOV = "ITOV", ADD_DTOV = "DTOV";
		/// <summary>
		/// Column indices: add button, number, type, label, comment, delete.
		/// </summary>
		const int INS = 1, NUM = 2, TYP = 3, LBL = 4, COM = 5, DEL = 6;

		#endregion Member variables.

		private void InitializeGrid()
		{
			grid1.BeginUpdate();
			// Row 0 and column 0 are hidden, so row 1 (the frozen column headers) is the first
			// visible row.
			grid1.HideRows[0] = grid1.HideCols[0] = true;
			grid1.ColWidths[1] = grid1.ColWidths[6] = Preferences.StylePreferences.GridButtonCellWidth;
			grid1.Rows.FrozenCount = 1;
			grid1.UseNewLayoutApproach = true;
			grid1.EndUpdate();
			grid1.Location = new System.Drawing.Point(20, 20);
			// ExactWidth is read after EndUpdate so it reflects the new button column widths.
			grid1.Width = grid1.ExactWidth + 30;
		}

		private void InitializeLiterals()
		{
		}


		#region Model sync methods.

		override protected void ResyncToModel()
		{
			// The add menu is built once, on the first resync.
			if (m_oAddMenu == null) BuildMenuAddElement();
			ResyncSingleGridToModel(grid1);
		}

		override protected void ResyncGridToModel(BoundGrid oGrid)
		{
			// Keeping only row 1 leaves the headers. Covered ranges are cleared because AddGroup
			// adds them again.
			grid1.RowCount = 1;
			grid1.ResetCoveredRanges();
			foreach (Obsaro.F6.Model.Wizard.EWizGroup eGrp in Obsaro.F6.Model.Wizard.WizardModel.OverVoltageGroups)
			{
				Obsaro.F6.Model.Wizard.WizOvGroup oGrp = Model.OvGroups[eGrp];
				if (oGrp.Enabled)
				{
					AddGroup(oGrp);
				}
			}
		}

		/// <summary>
		/// Each group adds a banner row, then one row per element, then a 5-pixel spacer row. For
		/// example, from RowCount 1, a group with two elements gets banner row 2, elements in rows
		/// 3–4 and spacer row 5.
		/// </summary>
		private void AddGroup(Obsaro.F6.Model.Wizard.WizGroupBase oGrp)
		{
			int ixRow = ++grid1.RowCount;
			grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 2, ixRow, 5));
			grid1.SetBaseStyle(ixRow, 2, EGridBaseStyle.GroupLabel);
			grid1.SetBaseStyle(ixRow, 6, EGridBaseStyle.ButtonCell);
			grid1.SetCellValue(ixRow, 2, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(Obsaro.F6.Model.Wizard.EWizGroup), oGrp.Group, "El"));
			grid1.SetButtonBinding(ixRow, 1, this, oGrp, ECustomCellModel.GridButton, ADD_ELEMENT);
			grid1[ixRow, 0].Tag = oGrp;
			for (int ixEl = 0; ixEl < oGrp.Elements.Count; ixEl++)
			{
				ixRow = ++grid1.RowCount;
				Obsaro.F6.Model.Wizard.WizElementBase oEl = oGrp.Elements[ixEl];
				// Element numbers shown are 1-based.
				grid1.SetCellValue(ixRow, 2, ixEl + 1);
				grid1.SetCellValue(ixRow, 3, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(Obsaro.F6.Model.Wizard.EWizElementType), oEl.ElementType) + " - (" + oEl.ElementID + ")");
				grid1.SetTextBinding(ixRow, 4, this, oEl, oEl.PickupInfo, "Label");
				grid1.SetTextBinding(ixRow, 5, this, null, oEl.PickupInfo, "Comment");
				// The tuple records the group and the element's index at build time; the drop case
				// removes that index.
				grid1.SetButtonBinding(ixRow, 6, this, new InfoTuple(oGrp, ixEl), ECustomCellModel.OpaqueTrash, DROP_ELEMENT);
			}
			ixRow = ++grid1.RowCount;
			grid1.RowHeights[ixRow] = 5;
			grid1.SetBaseStyle(EGridBaseStyle.ButtonCell, GridRangeInfo.Row(ixRow));
			grid1.SetCellBackColor(this.BackColor, GridRangeInfo.Row(ixRow));
		}

		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, Object oDataSource, String sDataMember, Object oTag, Object oNewValue, Object oOldValue)
		{
			bool bDoNotify = false;
			switch (sDataMember)
			{
			// Only a drop notifies with true. Add returns without notifying, and other members
			// notify with false.
			case (DROP_ELEMENT):
				InfoTuple oInfoTuple = (InfoTuple)oTag;
				oInfoTuple.Group.Elements.RemoveAt(oInfoTuple.Target);
				bDoNotify = true;
				break;
			case (ADD_ELEMENT):
				Rectangle rcCell = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, 1));
				m_oAddMenu.ParentBarItem.Tag = oTag;
				// The menu opens 5 pixels inside the add-button cell.
				m_oAddMenu.Show(grid1, new Point(5 + rcCell.X, 5 + rcCell.Y));
				return;
			case ("Label"):
				((F6.Model.Wizard.WizElementBase)oTag).TimedInfo.Label = (string)oNewValue;
				break;
			}
			NotifyModelChanged(bDoNotify);
		}
		#endregion Model sync methods.

	
		#region Add OV Element selection menu.
		Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oAddMenu;

		private void BuildMenuAddElement()
		{
			Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem oAddMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
			EventHandler hAddSel = new EventHandler(MenuAdd_Click);
			MenuHelper.AddItem(oAddMenu, "$Add inverse time (ITOV) overvoltage element", hAddSel, ADD_ITOV);
			MenuHelper.AddItem(oAddMenu, "$Add definite time (DTOV) overvoltage element", hAddSel, ADD_DTOV);
			m_oAddMenu = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu();
			m_oAddMenu.ParentBarItem = oAddMenu;
		}

		#endregion Add OV Element selection menu.

		/// <summary>
		/// Centres the grid horizontally and leaves a bottom margin equal to its top. For example,
		/// a 300-high panel with Top 20 gives a height of 260.
		/// </summary>
		private void DoLayout()
		{
			grid1.Left = (this.Width - grid1.Width) / 2;
			grid1.Height = this.Height - 2 * grid1.Top;
		}
	}
}
