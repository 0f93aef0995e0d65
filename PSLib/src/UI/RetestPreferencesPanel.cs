/*
 * Edits the retest preferences: a checkbox that hides test-due and compliance information, a combo
 * that picks the default category for new devices, and a grid with one row per category and an
 * editable retest interval. The constructor builds the controls, adjusts the grid, then replaces
 * the "$" design-time texts with localized strings. ResyncToModel copies
 * ProtSuite.SessionF6Preferences into all three controls. The checkbox and combo write straight
 * back to those preferences. Grid edits reach CellChanged, whose metadata notification makes
 * HandlePreferencesChanged rebuild the combo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.F6.Preferences;
using Obsaro.Metadata;
using Obsaro.Preferences;
using Obsaro.UI.Grid;

using Syncfusion.Windows.Forms.Grid;
using static Obsaro.F6.F6Shared;

namespace Obsaro.PSLib.UI
{
	//=== RetestPreferencesPanel ==================================================
	public class RetestPreferencesPanel : PSLeafPanelBase, ICellChangeListener
	{
		//--- Private Constants ---------------------
		private const int s_ixRow1stCategory = 3;


		//--- Private Fields ------------------------
		private System.Windows.Forms.GroupBox grpCategory;
		private System.Windows.Forms.ComboBox cmbDefaultCategory;
		private System.Windows.Forms.CheckBox chkSuppressTestDueInfo;
		private Obsaro.UI.Grid.BoundGrid grid1;
		private System.ComponentModel.Container components;


		//--- Constructor - RetestPreferencesPanel() ------------------------
		public RetestPreferencesPanel()
		{
			InitializeComponent();
			// InitializeGrid runs after InitializeComponent because it needs the grid and group
			// box to exist.
			InitializeGrid();
			InitializeLiterals();

			// Once attached, every change to Checked fires this handler, including the assignment
			// in ResyncToModel.
			chkSuppressTestDueInfo.CheckedChanged += 
				new EventHandler(chkSuppressTestDueInfo_CheckedChanged);
        } // constructor


		//---- Instance Methods ---------------------

		//++++++++++++++++++++++++++++++++++++++++++++++
		//---- Windows.Form Overrides ----
		//++++++++++++++++++++++++++++++++++++++++++++++

		//--- Dispose() ----------------------
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		} // Dispose()


		//--- InitializeComponent() ----------
		private void InitializeComponent()
		{
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle1 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle2 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle3 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.grpCategory = new System.Windows.Forms.GroupBox();
			this.cmbDefaultCategory = new System.Windows.Forms.ComboBox();
			this.chkSuppressTestDueInfo = new System.Windows.Forms.CheckBox();
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			this.grpCategory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grpCategory
			// 
			this.grpCategory.Controls.Add(this.cmbDefaultCategory);
			this.grpCategory.ForeColor = System.Drawing.Color.DarkBlue;
			this.grpCategory.Location = new System.Drawing.Point(24, 68);
			this.grpCategory.Name = "grpCategory";
			this.grpCategory.Size = new System.Drawing.Size(364, 58);
			this.grpCategory.TabIndex = 20;
			this.grpCategory.TabStop = false;
			this.grpCategory.Text = "$Default Compliance/Retest Categoy for New Devices";
			// 
			// cmbDefaultCategory
			// 
			this.cmbDefaultCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbDefaultCategory.Font = new System.Drawing.Font("Tahoma", 9.267326F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbDefaultCategory.FormattingEnabled = true;
			this.cmbDefaultCategory.Location = new System.Drawing.Point(37, 25);
			this.cmbDefaultCategory.MaxDropDownItems = 20;
			this.cmbDefaultCategory.Name = "cmbDefaultCategory";
			this.cmbDefaultCategory.Size = new System.Drawing.Size(286, 24);
			this.cmbDefaultCategory.TabIndex = 22;
			// 
			// chkSuppressTestDueInfo
			// 
			this.chkSuppressTestDueInfo.Font = new System.Drawing.Font("Tahoma", 12.11881F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkSuppressTestDueInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.chkSuppressTestDueInfo.Location = new System.Drawing.Point(24, 3);
			this.chkSuppressTestDueInfo.Name = "chkSuppressTestDueInfo";
			this.chkSuppressTestDueInfo.Size = new System.Drawing.Size(450, 50);
			this.chkSuppressTestDueInfo.TabIndex = 21;
			this.chkSuppressTestDueInfo.Text = " $Hide all test due and compliance information";
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)(((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SingleClickOnCell)
						| Syncfusion.Windows.Forms.Grid.GridCellActivateAction.EnterKeyOnCell)));
			this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateAndPerformAction));
			this.grid1.ColCount = 2;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 17),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 215),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 222)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            GridRangeInfo.Cells(1, 1, 1, 2)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.DropDownRowCount = -1;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(24, 145);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "$Compliance/Retest Categories and Retest Intervals";
			gridRangeStyle2.Range = GridRangeInfo.Cell(2, 1);
			gridRangeStyle2.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle2.StyleInfo.Text = "$Category";
			gridRangeStyle3.Range = GridRangeInfo.Cell(2, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Retest Interval";
			this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle1,
            gridRangeStyle2,
            gridRangeStyle3});
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCol | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsUnsorted)
						| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeWithRightNeighbor));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 8;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 18)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.OnlySpecial;
			this.grid1.Size = new System.Drawing.Size(476, 218);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 31;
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
			// RetestPreferencesPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.grid1);
			this.Controls.Add(this.chkSuppressTestDueInfo);
			this.Controls.Add(this.grpCategory);
			this.ForeColor = System.Drawing.Color.DarkBlue;
			this.Name = "RetestPreferencesPanel";
			this.Size = new System.Drawing.Size(629, 548);
			this.grpCategory.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		} // InitializeComponent()


		//--- OnLoad() -----------------------
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Fits the panel to its widest child plus a 5-pixel margin; e.g. the grid at x=24 with
			// width 476 gives Right 500 and a panel width of 505.
			this.Width = 5 + Math.Max(grid1.Right, grpCategory.Right);
			this.Height = 5 + grid1.Bottom;
        } // OnLoad()


		//--- chkSuppressTestDueInfo_CheckedChanged() --------------------
		private void chkSuppressTestDueInfo_CheckedChanged(object sender, EventArgs e)
		{
			// The preference is written at once, then broadcast with its item key and new value.
			ProtSuite.SessionF6Preferences.SuppressTestDueInfo = chkSuppressTestDueInfo.Checked;

			NotifyPreferencesChanged(EPreferenceHint.ModelChanged, 
				EPreferenceItemF6.SuppressTestDueInfo, 
				chkSuppressTestDueInfo.Checked); 
        } // chkSuppressTestDueInfo_CheckedChanged()


		//--- cmbDefaultCategory_SelectedValueChanged() --------------------
		private void cmbDefaultCategory_SelectedValueChanged(object sender, EventArgs e)
		{
			// In the bound case SelectedValue is the RegulatoryCategoryCode set as ValueMember in
			// SetupDefaultTBMCombobox.
			ProtSuite.SessionF6Preferences.DefaultTBMCategoryCode = cmbDefaultCategory.SelectedValue.ToString();
		} // cmbDefaultCategory_SelectedValueChanged()


		//++++++++++++++++++++++++++++++++++++++++++++++
		//---- PSLeafPanelBase Overrides ----
		//++++++++++++++++++++++++++++++++++++++++++++++

		//--- ResyncToModel() ------------------------------------------------
		protected override void ResyncToModel()
		{
			// This fires the CheckedChanged handler, which writes the same value back and raises a
			// notification.
			chkSuppressTestDueInfo.Checked = ProtSuite.SessionF6Preferences.SuppressTestDueInfo;
			
			base.ResyncSingleGridToModel(grid1, false);
			SetupDefaultTBMCombobox();
		} // ResyncToModel()


		//--- HandlePreferencesChanged() ------------
		protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
			base.HandlePreferencesChanged(e);

			// CellChanged sends F6Metadata as the value, so interval edits rebuild the combo.
			if (e.Hint == EPreferenceHint.ModelChanged &&
				e.Value is F6Metadata)
				SetupDefaultTBMCombobox(); 
        } // HandlePreferencesChanged()

		//--- ResyncGridToModel() ---------------------
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Drops rows left from a previous resync before sizing from the metadata count.
			grid1.RowCount = 2; // force the grid back to its original state

			int ixRows = ProtSuite.SessionF6Preferences.F6Metadata.RetestIntervals.Count;
			grid1.RowCount += (ixRows - 2);

			List<RetestIntervals> listCategories = 
				ProtSuite.SessionF6Preferences.F6Metadata.GetRetestIntervalsList(true, true);

			for (int ixCategory = 0; ixCategory < listCategories.Count; ixCategory++)
			{
				int ixRow = ixCategory + s_ixRow1stCategory;
				grid1.SetCellValue(ixRow, 1, listCategories[ixCategory].Name);
				// Only the interval column is editable; names are display-only.
				grid1.SetCellReadOnly(ixRow, 1, true);

				// Binds column 2 to the category's ComplianceIntervalMonths, shown with the month
				// abbreviation. It passes this panel, an ICellChangeListener, so edits can be
				// reported to CellChanged.
				grid1.SetIntegerBinding(ixRow, 2,
					this, null, listCategories[ixCategory],
					"ComplianceIntervalMonths",
					"#0 " + LocalizedStrings.SR.TestLists_MonthAbbrev);
				
				// Intervals below 0 months are rejected.
				grid1.SetMinValidation(ixRow, 2,
					LocalizedStrings.SR.PrefRetest_Interval, LocalizedStrings.SR.PrefRetest_Mo, 0);
			}
		} // ResyncGridToModel()


		//++++++++++++++++++++++++++++++++++++++++++++++
		//---- ICellChangeListener Implementation ----
		//++++++++++++++++++++++++++++++++++++++++++++++

		//--- CellChanged() -------------------------
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, 
			object oDataSource, string sDataMember, 
			object oTag, object oNewValue, object oOldValue)
		{
			// Sends the metadata object as both item and value, which is what
			// HandlePreferencesChanged checks for.
			NotifyPreferencesChanged(EPreferenceHint.ModelChanged, 
				ProtSuite.SessionF6Preferences.F6Metadata, 
				ProtSuite.SessionF6Preferences.F6Metadata);

			// Column 2 is the interval column; only its edits also flag a model change.
			if (ixCol == 2)
				NotifyModelChanged(true);
		} // CellChanged()


		//---- Other Private Methods -----

		//--- InitializeLiterals() -----------------------------------------
		private void InitializeLiterals()
		{
			// Can't apply literals at design time, since they need
			//		the application to be running.

			chkSuppressTestDueInfo.Text = LocalizedStrings.SR.PrefRetest_NoDueOverdue;
			grpCategory.Text = LocalizedStrings.SR.PrefRetest_DefaultCategory;
			// These cells match the design-time range styles: (1,1) is the banner covering columns
			// 1 and 2, and row 2 holds the headers.
			grid1[1, 1].Text = LocalizedStrings.SR.PrefRetest_GridTitle;
			grid1[2, 1].Text = LocalizedStrings.SR.PrefRetest_Category;
			grid1[2, 2].Text = LocalizedStrings.SR.PrefRetest_Interval;
		} // InitializeLiterals()


		//--- InitializeGrid() -----------------------------
		private void InitializeGrid()
		{
			grid1.BeginUpdate();

			// Hides the grid's own header column and header row.
			grid1.HideCols[0] = grid1.HideRows[0] = true;
			grid1.ForceVerticalFitToParent = true;

			grid1.EndUpdate();

			grpCategory.Width = grid1.Width;
			// Centers the combo in the group box; with a box width of 476 and a combo width of
			// 286, Left becomes 95.
			cmbDefaultCategory.Left = (grpCategory.Width - cmbDefaultCategory.Width) / 2;
		} // InitializeGrid()


		private void SetupDefaultTBMCombobox()
		{
			// Detached during the rebuild so that setting DataSource or SelectedValue does not
			// write the preference back; it is reattached at the end.
			cmbDefaultCategory.SelectedValueChanged -= new System.EventHandler(cmbDefaultCategory_SelectedValueChanged);
			SessionF6Preferences p = ProtSuite.SessionF6Preferences;
			F6Metadata m = p.F6Metadata;

			if (m == null || m.RetestIntervals == null)
			{
				// Without metadata the combo lists the built-in categories and selects the stored
				// code by its text.
				Localizer.FillFromEnum(cmbDefaultCategory, typeof(EBuiltinTBMCategory));
				cmbDefaultCategory.Text = p.DefaultTBMCategoryCode;
			}
			else
			{
				cmbDefaultCategory.DataSource = p.F6Metadata.GetRetestIntervalsList(true);
				cmbDefaultCategory.DisplayMember = "Name";
				cmbDefaultCategory.ValueMember = "RegulatoryCategoryCode";
				cmbDefaultCategory.SelectedValue = p.DefaultTBMCategoryCode;
			}

			cmbDefaultCategory.SelectedValueChanged += new System.EventHandler(cmbDefaultCategory_SelectedValueChanged);
        } // SetupDefaultTBMCombobox()
	} // class RetestPreferencesPanel
} // namespace
