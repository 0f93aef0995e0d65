/*
 * Shows one worksheet's entries in a bound grid and edits them, for one of three contexts fixed at
 * construction: a relay's default worksheet, a test plan's worksheet or a test's worksheet.
 * ResyncToModel picks the worksheet from the dispatcher and then rebuilds the grid, one row per
 * entry from row 4 down. CellChanged and the move-item popup menu turn user edits into undo/redo
 * actions and then notify the model. The popup menu is created on the first ResyncToModel, before
 * any row binds it. Layout is recomputed whenever the panel or the grid changes size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Reporting.Services;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;

using SR = Obsaro.PSLib.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Summary description for: WorksheetPanel
    /// Relay / Test Plan / Test
	/// </summary>
    public class WorksheetPanel : PSLeafPanelBase, ICellChangeListener
	{
        #region Attributes

        /// <summary>
        /// Rows 1 to 3 hold the banner and the two-row column header, so entry ix sits at row ix +
        /// 4 and row r maps back to entry r - 4; for example, row 6 is entry 2.
        /// </summary>
        private const int s_ixRowFirstEntry = 4;

        private const int BNR = 1, HDR = 2; // Columns
        /// <summary>
        /// These are used as grid column indices 1 and 3 to 7, except ROW, which is used as the
        /// header row index; BNR is used as the banner row and HDR as the number column.
        /// </summary>
        private const int ADD = 1, TTL = 2, ROW = 2, LBL = 3, VAL = 4, FOR = 5, COM = 6, DEL = 7; // Rows

        private const int EVNT = 1, ENBL = 2, ELBL = 3, EFUN = 4, DELY = 5, HALT = 6, TEST = 7; // Rows

        /// <summary>
        /// Chooses both which worksheet ResyncToModel binds and which banner text
        /// InitializeLiterals writes.
        /// </summary>
        private EUIContext m_eWorksheetContext;
        /// <summary>
        /// Replaced only in ResyncToModel, and may be null when a Test context has no worksheet
        /// test.
        /// </summary>
        private Worksheet m_oWorksheet;

        /// <summary>
        /// Stays null until the first ResyncToModel builds it.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oMenuMoveItem;

        #endregion Attributes

        /// <summary>
        /// Constructor - Relay, Test Plan, Test Worksheet
        /// </summary>
        public WorksheetPanel(EUIContext eWorksheetContext) : this()
		{
			// Must be set before InitializeLiterals, which switches on it to pick the banner text.
			m_eWorksheetContext = eWorksheetContext;

			InitializeGrid();
			InitializeLiterals();
            Dock = DockStyle.Fill;

            // The grid's size changes after rows are added or removed, so the panel re-centres and
            // re-caps the grid here as well as in OnLayout.
            gridWorksheet.SizeChanged += new EventHandler(grid_SizeChanged);
		}

        /// <summary>
        /// Used directly, this constructor leaves the context at its default value; the other
        /// constructor chains here first so the grid exists before it is configured.
        /// </summary>
        public WorksheetPanel()
        {
            InitializeComponent();
        }

        #region Windows Generated Code

        private BoundGrid gridWorksheet;
        private System.Windows.Forms.ImageList wiredInputTypesImageList;
        private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) 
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorksheetPanel));
            this.gridWorksheet = new Obsaro.UI.Grid.BoundGrid();
            this.wiredInputTypesImageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridWorksheet)).BeginInit();
            this.SuspendLayout();
            // 
            // gridWorksheet
            // 
            this.gridWorksheet.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.OnMouseClickAndPreserveSelectionWhenFocusReturns;
            this.gridWorksheet.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.EnabledInAllWindows;
            this.gridWorksheet.ColCount = 7;
            this.gridWorksheet.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 20),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 109),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 93),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 400),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 184),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 21)});
            this.gridWorksheet.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 3, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 5, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2)});
            this.gridWorksheet.DefaultColWidth = 100;
            this.gridWorksheet.DefaultRowHeight = 23;
            this.gridWorksheet.ForceGridToExactSize = false;
            this.gridWorksheet.ForceVerticalFitToParent = false;
            this.gridWorksheet.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridWorksheet.HighlightFrozenLine = false;
            this.gridWorksheet.HMargin = 10;
            this.gridWorksheet.HorizontalThumbTrack = true;
            this.gridWorksheet.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridWorksheet.HScrollPixel = true;
            this.gridWorksheet.Location = new System.Drawing.Point(16, 8);
            this.gridWorksheet.MaxRows = -1;
            this.gridWorksheet.Name = "gridWorksheet";
            this.gridWorksheet.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridWorksheet.Properties.MarkColHeader = false;
            this.gridWorksheet.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle2.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle4.StyleInfo.Text = "$Worksheet";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 7, 3, 7);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "#";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle7.StyleInfo.Text = "$Label";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle8.StyleInfo.Text = "$Current Value";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Formula";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 6, 3, 6);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle10.StyleInfo.Text = "$Comments";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader2";
            this.gridWorksheet.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle11});
            this.gridWorksheet.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SupressLastColumnUnsizing;
            this.gridWorksheet.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridWorksheet.RowCount = 9;
            this.gridWorksheet.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridWorksheet.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeValues;
            this.gridWorksheet.Size = new System.Drawing.Size(916, 261);
            this.gridWorksheet.SizingParent = this;
            this.gridWorksheet.SmartSizeBox = false;
            this.gridWorksheet.TabIndex = 2;
            this.gridWorksheet.ThemesEnabled = true;
            this.gridWorksheet.UseNewLayoutApproach = false;
            this.gridWorksheet.VerticalThumbTrack = true;
            this.gridWorksheet.VMargin = 10;
            this.gridWorksheet.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridWorksheet.VScrollPixel = true;
            this.gridWorksheet.WatermarkString = null;
            this.gridWorksheet.WrapByColumns = false;
            // 
            // wiredInputTypesImageList
            // 
            this.wiredInputTypesImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("wiredInputTypesImageList.ImageStream")));
            this.wiredInputTypesImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.wiredInputTypesImageList.Images.SetKeyName(0, "");
            this.wiredInputTypesImageList.Images.SetKeyName(1, "");
            // 
            // WorksheetPanel
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            this.Controls.Add(this.gridWorksheet);
            this.Name = "WorksheetPanel";
            this.Size = new System.Drawing.Size(1198, 656);
            ((System.ComponentModel.ISupportInitialize)(this.gridWorksheet)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        #endregion Windows Generated Code

        #region Events

        protected override void OnLoad(EventArgs e)
        {
            // Need to set the 'SizingParent' here because it's hierarchy of parents hasn't been
            // fully setup until control is loaded
            gridWorksheet.SizingParent = this.Parent;

            base.ExpandTableBanners(this.gridWorksheet);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Note that grid is set to arrange itself automatically when its size changes

            LayoutThisPanel();
        }

        private void grid_SizeChanged(object sender, System.EventArgs e)
        {
            LayoutThisPanel();
        }

        /// <summary>
        /// Cancels the menu when there are fewer than two entries. Otherwise it stores the current
        /// entry index in the parent item's Tag for the click handler. Item 0 is enabled unless the
        /// entry is first, item 1 unless it is on the last row, and item 2 only with more than two
        /// entries. For example, with 3 entries on rows 4 to 6 and row 6 current, Tag is 2, item 0
        /// is on and item 1 is off.
        /// </summary>
        private void moveItemMenu_BeforePopup(object oSender, Syncfusion.Windows.Forms.CancelMouseEventArgs e)
        {
            if (m_oWorksheet.Count < 2)
            {
                e.Cancel = true;
                return;
            }

            m_oMenuMoveItem.ParentBarItem.Tag = gridWorksheet.CurrentCell.RowIndex - s_ixRowFirstEntry;
            m_oMenuMoveItem.ParentBarItem.Items[0].Enabled = gridWorksheet.CurrentCell.RowIndex > s_ixRowFirstEntry;
            m_oMenuMoveItem.ParentBarItem.Items[1].Enabled = (gridWorksheet.CurrentCell.RowIndex < gridWorksheet.RowCount);
            m_oMenuMoveItem.ParentBarItem.Items[2].Enabled = (m_oWorksheet.Count > 2);
        }

        /// <summary>
        /// Each menu item's Tag holds its EItemMove. Any value other than Up gives old + 1, so To
        /// has its target replaced by the dialog result, and a negative result means the dialog was
        /// cancelled. For example, with old index 2, Up gives 1 and Down gives 3.
        /// </summary>
        private void moveItemMenu_Click(object oSender, System.EventArgs e)
        {
            EItemMove eWorksheetMove = (EItemMove)((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Tag;

            int ixOldEntry = (int)m_oMenuMoveItem.ParentBarItem.Tag;

            int ixNewEntry = ixOldEntry + ((eWorksheetMove == EItemMove.Up) ? -1 : 1);

            if (eWorksheetMove == EItemMove.To)
            {
                ixNewEntry = MoveToPositionDialog.Show(this.Dispatcher.MainForm, ixOldEntry, m_oWorksheet.Count);
                if (ixNewEntry < 0) return;
            }

            UndoRedoAction actionMove = new WorksheetMoveItemAtToAction(ixOldEntry, ixNewEntry, m_oWorksheet);
            this.DoAction(actionMove);

            this.NotifyModelChanged(true);
        }

        #endregion Events

        #region Updating Overrides

        protected override void ResyncToModel()
        {
            // Build menu now that PSDispathcher exists
            if (m_oMenuMoveItem == null) BuildMoveItemPopupMenu();

            PSDispatcher oDispatcher = this.PSDispatcher;

            m_oTest = oDispatcher.Test;
            m_oRelay = oDispatcher.Relay;

            // In the Test context the worksheet is null when the current test is not a
            // WorksheetTestBase, and the grid then shows only its headers.
            Worksheet oWorksheet = (m_eWorksheetContext == EUIContext.Relay) ? oDispatcher.Relay.DefaultWorksheet :
                                   (m_eWorksheetContext == EUIContext.TestPlan) ? oDispatcher.TestPlan.Worksheet :
                                                                                  (m_oTest as WorksheetTestBase)?.Worksheet;

            // The undo and redo stacks are cleared only when a different worksheet object is
            // bound, so recorded actions are never replayed against another worksheet.
            if (oWorksheet != m_oWorksheet)
            {
                m_oWorksheet = oWorksheet;
                this.ResetActionStacks();
            }

            // Recalculation runs before rebinding so the bound current values reflect it; it is
            // skipped when GRT is null.
            if (m_eWorksheetContext == EUIContext.Test)
            {
                // If 'Test'
                GRT?.PerformAllCalculations();
            }

            this.ResyncSingleGridToModel(this.gridWorksheet, true);
        }

        /// <summary>
        /// Always rebuilds gridWorksheet, whatever grid and width flag are passed in.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // First trims the grid back to the three header rows, so a null or empty worksheet
            // leaves only the headers.
            gridWorksheet.RowCount = s_ixRowFirstEntry - 1;

            if (m_oWorksheet == null) return;

            int cEntries = m_oWorksheet.Count;

            if (cEntries < 1) return;

            // For example, 5 entries give a RowCount of 3 + 5 = 8, which fills rows 4 to 8.
            gridWorksheet.RowCount = gridWorksheet.RowCount + cEntries;

            int ixLastRow = gridWorksheet.RowCount;
            gridWorksheet.SetBaseStyle(Obsaro.UI.Grid.EGridBaseStyle.Static, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(s_ixRowFirstEntry, 1, ixLastRow, 1));

            for (int ix = 0; ix < cEntries; ix++)
            {
                int nRow = ix + s_ixRowFirstEntry;

                WorksheetEntry oWsEntry = m_oWorksheet[ix];

                // The number cell opens the move menu; its tag ix is the entry's index.
                gridWorksheet.SetItemNumberBtnPopup(nRow, HDR, this, ix, m_oMenuMoveItem, ix);
                gridWorksheet.SetSymbolBinding(nRow, LBL, this, null, oWsEntry, "Symbol");
                gridWorksheet.SetTextBinding(nRow, VAL, this, null, oWsEntry, "CurrentValueRounded"); // Currently using read-only values here but may change later*
                gridWorksheet.SetCellTipText(nRow, VAL, oWsEntry.CurrentValue);
                // An entry whose value comes from a formula cannot be typed over.
                if (oWsEntry.HasFormula) gridWorksheet.SetCellReadOnly(nRow, VAL, true);
                gridWorksheet.SetFormulaTextBinding(nRow, FOR, this, null, oWsEntry);
                gridWorksheet.SetTextBinding(nRow, COM, this, null, oWsEntry, "Comment");
                gridWorksheet.SetButtonBinding(nRow, ADD, this, null, Obsaro.UI.Grid.ECustomCellModel.AddItemCellModel, "InsertWorksheetEntry");
                // The delete button carries its entry, which CellChanged receives as oTag.
                gridWorksheet.SetButtonBinding(nRow, DEL, this, oWsEntry, Obsaro.UI.Grid.ECustomCellModel.RemoveItemCellModel, "RemoveWorksheetEntry");
            }
        }
        #endregion Updating Overrides

        #region ICellChangeListener Members

        /// <summary>
        /// Dispatches on the data member bound to the edited cell. Every path that is not aborted
        /// pushes exactly one action and then notifies the model.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource,
                                string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            bool bMarkModelChanged = true;

            UndoRedoAction actionCellChange = null;

            switch (sDataMember)
            {
                case "Comment": // Use default action here so that individual typing is not saved in stack and MarkModelChanged false so that PSpro doesn't get changed
                    actionCellChange = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                    bMarkModelChanged = false;
                    break;

                // A true result from the delete check aborts the change, so no action is pushed
                // and the model is not notified.
                case "RemoveWorksheetEntry":
                    // Bring up "delete item message"
                    if (this.VerifyGridRowDelete(oSrcGrid))
                    {
                        return;
                    }

                    actionCellChange = new WorksheetInsertDeleteAction(oSrcGrid, ixRow, s_ixRowFirstEntry, m_oWorksheet, (WorksheetEntry)oTag);
                    break;

                case "InsertWorksheetEntry":
                    // Inserts below the clicked row; the header button on row 3 therefore inserts
                    // at row 4, ahead of the first entry.
                    actionCellChange = new WorksheetInsertDeleteAction(oSrcGrid, ixRow + 1, s_ixRowFirstEntry, m_oWorksheet, null);
                    break;

                default:
                    actionCellChange = new GridCellChangeAction(oSrcGrid, ixRow, ixColumn, oDataSource, sDataMember, oOldValue);
                    break;
            }

            this.DoAction(actionCellChange);
            this.NotifyModelChanged(bMarkModelChanged);
        }

        #endregion

        #region Helper Methods

        private void InitializeGrid()
		{
			// Batches the changes below into a single repaint at EndUpdate.
			gridWorksheet.BeginUpdate();

            gridWorksheet.Location = new Point(5,5);

			gridWorksheet.HideRows[0] = gridWorksheet.HideCols[0] = true;
			// Keeps the banner and both header rows in view while the entry rows scroll.
			gridWorksheet.Rows.FrozenCount = 3;
            gridWorksheet.UseNewLayoutApproach = true;

			// Hard-code width of left and right buttons
			gridWorksheet.ColWidths[ADD] = gridWorksheet.ColWidths[DEL] = 21;

            // Little space between first col and number col
            gridWorksheet.ColWidths[HDR] = 29;

            //Add button for general use
            gridWorksheet.SetButtonBinding(3, ADD, this, -1, Obsaro.UI.Grid.ECustomCellModel.AddItemCellModel, "InsertWorksheetEntry");

            // The row-3 add button bound above has tag -1 and feeds the "InsertWorksheetEntry"
            // case in CellChanged.
            gridWorksheet.EndUpdate(true);
        }

		private void InitializeLiterals()
		{
			// These strings overwrite the designer's placeholder texts; a context not listed here
			// keeps the designer's banner text.
			switch (m_eWorksheetContext)
			{
				case EUIContext.Relay: gridWorksheet[BNR, HDR].Text = SR.Worksheet_Relay;
					break;
				case EUIContext.TestPlan: gridWorksheet[BNR, HDR].Text = SR.Worksheet_Plan;
					break;
				case EUIContext.Test: gridWorksheet[BNR, HDR].Text = SR.Worksheet_Test;
					break;
			}

			gridWorksheet[ROW, LBL].Text = SR.Worksheet_Label;
			gridWorksheet[ROW, VAL].Text = SR.Worksheet_CurrVal;
			gridWorksheet[ROW, FOR].Text = SR.Worksheet_Formula;
			gridWorksheet[ROW, COM].Text = SR.Worksheet_Comments;
		}

		/// <summary>
		/// Widens the grid to its exact width plus 24 and centres it, with a left edge of at least
		/// 1. A grid wider than the panel is clipped and given 24 extra pixels of height. Its
		/// height is capped at the client height minus Top minus 50. For example, with an 800x400
		/// client, ExactWidth 900 and Top 5, the width becomes 800, Left becomes 1 and the height
		/// cap is 345.
		/// </summary>
		private void LayoutThisPanel()
		{
			this.SuspendLayout();

			// Want to maximize space provided to control grid, so first determine what available space it really needs
			int width = gridWorksheet.ExactWidth + 24; // Include space for border, bottom freeze pane
			int height = gridWorksheet.ExactHeight;   // Be a bit conservative because of some weird problem with extra spaces below grid

			//Prefer to not have to display in sparse state so prefer that it is full width
			if (width > this.ClientRectangle.Width)
			{
				width = this.ClientRectangle.Width;
				height += 24; // Includes scrollbar
			}

			// Then set its width accordingly 
			gridWorksheet.Left = Math.Max(1, (this.ClientRectangle.Width - width) / 2);
			gridWorksheet.Width = width;

			// Set its height based on number of rows and also include a bit for button above control
			if (height > this.ClientRectangle.Height - gridWorksheet.Top - 50)
				gridWorksheet.Height = this.ClientRectangle.Height - gridWorksheet.Top - 50;	// Provide a bit more than enough space without scrolling
			else gridWorksheet.Height = height;

			this.ResumeLayout(false);
		}

        private void BuildMoveItemPopupMenu()
        {
            m_oMenuMoveItem = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu();
            // The submenu's click handler reads the EItemMove from each item's Tag, and the popup
            // handler sets the parent item's Tag.
            m_oMenuMoveItem.ParentBarItem = CommonMenuElements.BuildMoveItemSubmenu(moveItemMenu_Click);
            m_oMenuMoveItem.BeforePopup += new Syncfusion.Windows.Forms.CancelMouseEventHandler(moveItemMenu_BeforePopup);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returning true makes this panel report undo/redo support.
        /// </summary>
        protected override bool SupportsUndoRedo
        {
            get { return true; }
        }

        #endregion Properties
    }
}
