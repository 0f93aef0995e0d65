/*
 * Shows every enabled under-frequency group of the wizard model in one bound grid and lets the
 * user add elements, drop elements and edit their labels. Each resync rebuilds the rows. A group
 * gets a header row with an add button, one row per element with a drop button, and a thin spacer
 * row. Grid button clicks and edits come back through CellChanged. The add button leaves its group
 * in the popup menu's parent item Tag, and MenuAdd_Click reads that Tag when an entry is picked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6;
using Obsaro.F6.Model.Wizard;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.Util;
using LocStrings = Obsaro.PSLib.LocalizedStrings.SR;


namespace Obsaro.PSLib.UI.Wizard
{
	public class UfElementAddDropPanel : WizardInnerPanelBase, Obsaro.UI.Grid.ICellChangeListener
	{
		private const int s_ixRow1stGrp = 2;
		private const string ADD_ELEMENT = "AddElemnt";
		private const string DROP_ELEMENT = "DropElemnt";
		private const string ADD_ITOV = "ITOV";
		private const string ADD_DTOV = "DTOV";
		/// <summary>
		/// Built on the first ResyncToModel call. Its ParentBarItem.Tag holds the group whose add
		/// button was clicked last.
		/// </summary>
		private PopupMenu m_oAddMenu;
		
		/// <summary>
		/// These are column indexes in grid1. Column 0 is hidden, INS and DEL hold the add and drop
		/// buttons, and NUM through COM hold the number, type, label and comment.
		/// </summary>
		private const int INS = 1;
		private const int NUM = 2;
		private const int TYP = 3;
		private const int LBL = 4;
		private const int COM = 5;
		private const int DEL = 6;

		private System.ComponentModel.IContainer components;
		private BoundGrid grid1;

		
		public UfElementAddDropPanel()
		{
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			DoLayout();
		}

		void MenuAdd_Click(object oSender, EventArgs e)
		{
			BarItem oItem = (BarItem)oSender;
			string sType = (string)oItem.Tag;
			// The group comes from the Tag that CellChanged set just before showing the menu. Any
			// tag other than ADD_ITOV produces a definite-time element.
			WizGroupBase oGroup = (WizGroupBase)((BarItem)this.m_oAddMenu.ParentBarItem).Tag;
			oGroup.AddElement(sType == ADD_ITOV ? EWizElementType.InverseTime : EWizElementType.DefiniteTime);
			// Passes true, as CellChanged does after a drop, so the grid is rebuilt and shows the
			// new element.
			NotifyModelChanged(true);
		}

		private void InitializeGrid()
		{
			grid1.BeginUpdate();

			// Hides row 0 and column 0, gives both button columns the shared button width, and
			// freezes header row 1.
			grid1.HideRows[0] = grid1.HideCols[0] = true;
			grid1.ColWidths[INS] = grid1.ColWidths[DEL] = StylePreferences.GridButtonCellWidth;
			grid1.Rows.FrozenCount = 1;		
			grid1.UseNewLayoutApproach = true;
			grid1.EndUpdate();

			grid1.Location = new Point(20, 20);
			// Width is the exact grid width plus a 30-pixel margin; DoLayout later centres the
			// grid using this width.
			grid1.Width = grid1.ExactWidth + 30;
		 
		}

		private void InitializeLiterals()
		{
		}

		protected override void ResyncToModel() 
		{
			if (this.m_oAddMenu == null)
				BuildMenuAddElement();

			ResyncSingleGridToModel(grid1);
		}

		/// <summary>
		/// Cuts the grid back to the header row and clears covered ranges, so every resync rebuilds
		/// the group rows from scratch.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid)
		{
			int ixRow;
			grid1.RowCount = ixRow = 1;
			grid1.ResetCoveredRanges();

			// Groups appear in the order of WizardModel.UnderFrequencyGroups, and disabled groups
			// get no rows.
			foreach (EWizGroup eGroup in WizardModel.UnderFrequencyGroups)
			{
				WizUfGroup oGroup = this.Model.UfGroups[eGroup];
				if (oGroup.Enabled)
				{
					AddGroup(oGroup);
				}
			}	
		}


		private void AddGroup(WizGroupBase oGrp)
		{
			// Example: the first group's header is row 2. With two elements it fills rows 3 and 4,
			// the spacer is row 5, and the next group's header is row 6.
			int ixRow = ++grid1.RowCount;
			// Merges columns 2 to 5 so the group name spans them. Column 6 is made invisible, so a
			// header row has no drop button.
			this.grid1.CoveredRanges.Add(GridRangeInfo.Cells(ixRow, 2, ixRow, 5));

			this.grid1.SetBaseStyle(ixRow, 2, EGridBaseStyle.DisabledRowHeader);
			this.grid1.SetBaseStyle(ixRow, 6, EGridBaseStyle.InvisibleNonCovered);
			this.grid1.SetCellValue(ixRow, NUM, ((EnumLocalizer)F6Shared.Localizer).EnumString(typeof(EWizGroup), oGrp.Group, "El"));
			this.grid1.SetButtonBinding(ixRow, INS, this, oGrp, ECustomCellModel.Addbutton, new string[] { ADD_ELEMENT }); 
			this.grid1[ixRow, 0].Tag = oGrp;

			for(int ix=0;ix < oGrp.Elements.Count; ix++)
			{
				ixRow = ++grid1.RowCount;
				WizElementBase oEle = (WizElementBase) oGrp.Elements[ix];
				
				// Shows a 1-based number, while the InfoTuple holds the 0-based index ix that
				// CellChanged passes to RemoveAt.
				this.grid1.SetCellValue(ixRow, NUM, ix + 1);
				this.grid1.SetCellValue(ixRow,TYP,((EnumLocalizer)F6Shared.Localizer).EnumString(typeof(EWizElementType), oEle.ElementType) + " - (" + oEle.ElementID + ")");
				this.grid1.SetTextBinding(ixRow, LBL, this, oEle, oEle.PickupInfo, "Label");
				this.grid1.SetTextBinding(ixRow, COM, this, null, oEle.PickupInfo, "Comment");
				this.grid1.SetButtonBinding(ixRow, DEL, this, new InfoTuple(oGrp, ix), ECustomCellModel.Dropbutton, new string[] { DROP_ELEMENT }); 
			}

			// A 5-pixel spacer row between groups, painted in the panel's background colour.
			ixRow = ++grid1.RowCount;
			this.grid1.RowHeights[ixRow] = 5;
			this.grid1.SetBaseStyle(EGridBaseStyle.InvisibleNonCovered, GridRangeInfo.Row(ixRow)); 
			this.grid1.SetCellBackColor(this.BackColor, GridRangeInfo.Row(ixRow));
		}

		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember,
			object oTag, object oNewValue, object oOldValue)
		{
			bool bResyncNeeded = false;
			switch (sDataMember)
			{
				case DROP_ELEMENT:
					// The index was captured when the rows were built. The resync requested after
					// each drop keeps later rows' indexes in step with the list.
					InfoTuple oTuple = (InfoTuple)oTag;
					oTuple.Group.Elements.RemoveAt(oTuple.Target);
					bResyncNeeded = true;
					break;
				case ADD_ELEMENT:
					// Opens the menu 5 pixels inside the top-left of the add-button cell. It
					// returns before NotifyModelChanged because nothing changes until a menu entry
					// is picked.
					Rectangle oRect = this.grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow,1));
					this.m_oAddMenu.ParentBarItem.Tag = oTag;
					this.m_oAddMenu.Show(this.grid1, new Point(5 + oRect.X, 5 + oRect.Y));						
					return;		// Don't resync.

				case "Label":
					((WizElementBase)oTag).TimedInfo.Label = (string)oNewValue;
					break;
			}

			// Label edits notify without a resync; drops request one.
			NotifyModelChanged(bResyncNeeded);
		}

		private void BuildMenuAddElement()
		{
			ParentBarItem oParent = new ParentBarItem();
			EventHandler oHandler = new EventHandler(MenuAdd_Click);
			MenuHelper.AddItem(oParent, "$Add inverse time (ITUF) overfrequency element", oHandler, ADD_ITOV);
			MenuHelper.AddItem(oParent, "$Add definite time (DTUF) overfrequency element", oHandler, ADD_DTOV);
			
			this.m_oAddMenu = new PopupMenu();
			this.m_oAddMenu.ParentBarItem = oParent;
		}

		private void DoLayout()
		{
			 // Centres the grid horizontally and makes its bottom gap equal its top offset. For
			 // example, with Top 20 and a panel height of 300, the height becomes 260.
			 this.grid1.Left = (this.Width - grid1.Width) / 2;
			 this.grid1.Height = this.Height - 2 * this.grid1.Top;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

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
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle6 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle7 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle8 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(10));
			this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(2));
			this.grid1.ColCount = 6;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
				new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 15),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 25),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 50),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 292),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 170),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 25)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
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
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
			gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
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
			this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
				gridRangeStyle1,
				gridRangeStyle2,
				gridRangeStyle3,
				gridRangeStyle4,
				gridRangeStyle5,
				gridRangeStyle6,
				gridRangeStyle7,
				gridRangeStyle8});
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(118));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 2;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 25)});
			this.grid1.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)(2));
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
			// UfElementAddDropPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.grid1);
			this.Name = "UfElementAddDropPanel";
			this.Size = new System.Drawing.Size(750, 300);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
