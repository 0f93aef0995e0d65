/*
 * Shows the undervoltage groups of the wizard model in a grid and turns grid clicks and edits back
 * into model changes. Each resync clears the grid down to its header row, then adds a banner row,
 * element rows and a spacer row for each enabled group. Button clicks and label edits come back
 * through CellChanged, which drops an element, opens the add popup, or stores a label, then
 * reports the change. The add popup is built on the first resync, and it carries the clicked group
 * in its parent item's Tag to MenuAdd_Click.
 */
using System;
using System.Windows.Forms;
using Obsaro.F6.Model.Wizard;
using Obsaro.UI.Grid;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Syncfusion.Windows.Forms.Tools;
using System.Drawing;
using Obsaro.Preferences;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Lists each enabled undervoltage group with its elements and lets the user add or drop
	/// elements and edit labels and comments.
	/// </summary>
	public class UvElementAddDropPanel : WizardInnerPanelBase, ICellChangeListener
	{
		private const int				s_ixRow1stGrp				= 2;
		/// <summary>
		/// These are the data-member names given to the button bindings, which CellChanged matches
		/// in its switch.
		/// </summary>
		private const string			ADD_ELEMENT					= "AddElemnt";
		private const string			DROP_ELEMENT				= "DropElemnt";
		/// <summary>
		/// Menu items store these as their Tag, but MenuAdd_Click tests only for ADD_TOC.
		/// </summary>
		private const string			ADD_TOC						= "TOC";
		private const string			ADD_DTOC					= "DTOC";
		/// <summary>
		/// Stays null until the first ResyncToModel, so CellChanged relies on a resync having run
		/// before any add button is clicked.
		/// </summary>
		private PopupMenu				m_oAddMenu					= null;

		/// <summary>
		/// Grid column indexes; column 0 and row 0 are hidden, so visible content starts at column
		/// 1.
		/// </summary>
		private const int				INS							= 1;
		/// <summary>
		/// AddGroup also uses the literals 2, 3 and 6 for these columns, so renumbering the columns
		/// means changing both places.
		/// </summary>
		private const int				NUM							= 2;
		private const int				TYP							= 3;
		private const int				LBL							= 4;
		private const int				COM							= 5;
		private const int				DEL							= 6;

		private System.ComponentModel.IContainer components;
		private BoundGrid				grid1;

		#region Constructors

		public UvElementAddDropPanel()
		{
			InitializeComponent();
			// Must run after InitializeComponent, which creates grid1.
			InitializeGrid();
			InitializeLiterals();
		}

		#endregion

		#region Protected methods

		protected override void OnLayout(LayoutEventArgs e)
		{
			// Each layout pass recomputes the grid's position and height from the current panel
			// size.
			DoLayout();
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// The menu item's Tag holds the element kind; anything other than ADD_TOC adds a
		/// definite-time element.
		/// </summary>
		private void MenuAdd_Click(object oSender, EventArgs e)
		{
			// The target group is read back from the popup's parent item Tag, which CellChanged
			// set when the add button was clicked.
			string sType = (string)((BarItem)oSender).Tag;
			((WizGroupBase)((BarItem)m_oAddMenu.ParentBarItem).Tag).AddElement(sType == ADD_TOC ? EWizElementType.InverseTime : EWizElementType.DefiniteTime);
			NotifyModelChanged(true);
		}

		private void InitializeGrid()
		{
			grid1.BeginUpdate();
			grid1.HideRows[0] = grid1.HideCols[0] = true;
			// Button columns take the shared button width set in preferences, overriding the
			// designer widths.
			grid1.ColWidths[INS] = grid1.ColWidths[DEL] = StylePreferences.GridButtonCellWidth;;
			grid1.Rows.FrozenCount = 1;
			grid1.UseNewLayoutApproach = true;
			grid1.EndUpdate();
			// Replaces the designer location; DoLayout later recentres Left, and this Top of 20
			// also sets the bottom margin.
			grid1.Location = new System.Drawing.Point(20, 20);
			// The extra 30 pixels of width leave room beside the grid's exact column total.
			grid1.Width = grid1.ExactWidth + 30;
		}

		private void InitializeLiterals()
		{
		}

		protected override void ResyncToModel()
		{
			// The add menu is built on the first resync only, so later resyncs reuse the same
			// menu.
			if (m_oAddMenu == null)
				BuildMenuAddElement();
			ResyncSingleGridToModel(grid1);
		}

		protected override void ResyncGridToModel( BoundGrid oGrid )
		{
			// Dropping to one row keeps only the frozen header row; every group and element row is
			// rebuilt from the model.
			grid1.RowCount = 1;
			grid1.ResetCoveredRanges();
			// Groups appear in the order of WizardModel.UnderVoltageGroups, and a disabled group
			// gets no rows at all.
			foreach (EWizGroup eGrp in WizardModel.UnderVoltageGroups)
			{
				WizUvGroup oGrp = ((WizardModel)Model).UvGroups[eGrp];
				if (oGrp.Enabled)
					AddGroup(oGrp);
			}
		}

		/// <summary>
		/// Each group takes one banner row, one row per element, then a 5 pixel spacer row; for
		/// example, two elements use four rows.
		/// </summary>
		private void AddGroup( WizGroupBase oGrp )
		{
			// The pre-increment both grows the grid and gives the new last row, so from the
			// header-only count of 1 the first banner lands on row 2.
			int ixRow = ++grid1.RowCount;

			grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 2, ixRow, 5));
			grid1.SetBaseStyle(ixRow, 2, EGridBaseStyle.ColumnBanner);
			grid1.SetBaseStyle(ixRow, 6, EGridBaseStyle.InvisibleEnabled);
			grid1.SetCellValue(ixRow, 2, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizGroup), oGrp.Group, "El"));
			// The group is the button's data source and comes back as oTag in CellChanged for
			// ADD_ELEMENT.
			grid1.SetButtonBinding( ixRow, 1, this, oGrp, ECustomCellModel.ButtonWideImage, new string[]{ADD_ELEMENT} );
			grid1[ixRow, 0].Tag = oGrp;

			for (int ix = 0 ; ix < oGrp.Elements.Count ; ix++)
			{
				ixRow = ++grid1.RowCount;
				WizElementBase oElement = (WizElementBase)oGrp.Elements[ix];
				// Element numbers are shown 1-based, while the drop button stores the 0-based
				// index.
				grid1.SetCellValue(ixRow, NUM, ix + 1);
				grid1.SetCellValue(ixRow, 3, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EWizElementType), oElement.ElementType) + " - (" + oElement.ElementID + ")");
				grid1.SetTextBinding( ixRow, LBL, this, oElement, oElement.PickupInfo, EStageInfo.Label );
				// Only the label binding passes the element, which CellChanged needs as the tag to
				// copy label edits into TimedInfo.
				grid1.SetTextBinding( ixRow, COM, this, null, oElement.PickupInfo, EStageInfo.Comment );
				// The stored index points into the group at the time of this rebuild, so each drop
				// needs a later rebuild.
				grid1.SetButtonBinding( ixRow, DEL, this, new InfoTuple(oGrp, ix), ECustomCellModel.ButtonImage, new string[]{DROP_ELEMENT} );
			}
			ixRow = ++grid1.RowCount;
			grid1.RowHeights[ixRow] = 5;
			// The spacer row is hidden and takes the panel's back colour, so it shows as a gap
			// between groups.
			grid1.SetBaseStyle(EGridBaseStyle.InvisibleEnabled, GridRangeInfo.Row(ixRow));
			grid1.SetCellBackColor(this.BackColor, GridRangeInfo.Row(ixRow));
		}

		public void CellChanged( BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, 
								 object oNewValue, object oOldValue )
		{
			// Only drops are reported as substantive; label edits and any other member are
			// reported as non-substantive.
			bool bSubstantive = false;
			switch (sDataMember)
			{
				case DROP_ELEMENT:
				{
					InfoTuple oData = (InfoTuple)oTag;
					oData.Group.Elements.RemoveAt(oData.Target);
					bSubstantive = true;
					break;
				}
				// The clicked group is passed to the menu through its Tag, which MenuAdd_Click
				// reads back.
				case ADD_ELEMENT:
				{
					// The popup opens 5 pixels right of and below the top-left corner of the
					// clicked add button cell.
					Rectangle r = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, 1));
					m_oAddMenu.ParentBarItem.Tag = oTag;
					m_oAddMenu.Show(grid1, new Point(5 + r.X, 5 + r.Y));
					// Returns early because opening the menu leaves the model unchanged; the
					// change is reported once an item is picked.
					return;
				}
				case EStageInfo.Label:
				{
					((WizElementBase)oTag).TimedInfo.Label = (string)oNewValue;
					break;
				}
			}
			NotifyModelChanged(bSubstantive);
		}

		private void BuildMenuAddElement()
		{
			ParentBarItem oItem = new ParentBarItem();
			// Both items share one handler, and each item's Tag tells it which element kind to
			// add.
			EventHandler oAdd = new EventHandler(MenuAdd_Click);
			MenuHelper.AddItem(oItem, "$Add inverse time (TOC) undervoltage element", 	oAdd, ADD_TOC);
			MenuHelper.AddItem(oItem, "$Add definite time (DTOC) undervoltage element",	oAdd, ADD_DTOC);
			m_oAddMenu = new PopupMenu();
			m_oAddMenu.ParentBarItem = oItem;
		}

		private void DoLayout()
		{
			// Centres the grid horizontally and matches its bottom margin to its top offset.
			grid1.Left = (this.Width - grid1.Width) / 2;
			// With the designer size of 750 by 300 and a Top of 20, the grid is 300 - 40 = 260
			// pixels high.
			grid1.Height = this.Height - 2 * grid1.Top;
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// InitializeGrid later overrides the button column widths, the location and
		/// UseNewLayoutApproach, and the first resync cuts the designer's rows beyond the header.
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
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DoNothing;
			this.grid1.ColCount = 6;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
				new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 50),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 292),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 170),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 25)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
				Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 2, 8, 5),
				Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 5),
				Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 2, 4, 5),
				Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 5)});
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
			this.grid1.Location = new System.Drawing.Point(31, 22);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(255, 240, 225);
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
			gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(255, 240, 225));
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle3.StyleInfo.Text = "#";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle4.StyleInfo.Text = "$Element Type";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Label";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 5);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Comment";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 6);
			gridRangeStyle7.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle8.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle8.StyleInfo.Text = "$Phase Elements";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(3);
			gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
			gridRangeStyle10.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle10.StyleInfo.Text = "$Neutral Ground Elements";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
			gridRangeStyle11.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
			gridRangeStyle12.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle12.StyleInfo.Text = "$Residual Ground Elements";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(7);
			gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
			gridRangeStyle14.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle14.StyleInfo.Text = "$Negative Sequence Ground Elements";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(9);
			gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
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
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.AllowDragOutside;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 9;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25),
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 5),
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5),
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 5),
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(9, 5)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.grid1.Size = new System.Drawing.Size(689, 225);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 1;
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
			// UvElementAddDropPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.grid1);
			this.Name = "UvElementAddDropPanel";
			this.Size = new System.Drawing.Size(750, 300);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
