/*
 * Edits a battery power step through one bound grid whose value column is column 3.
 * ResyncGridToModel binds rows 2, 4, 5 and 7 to the step's voltage, high and low connection and
 * operator-wait properties. Each edit then reaches CellChanged, which records an undoable action
 * and reports the model change. Voltage entries are checked before they are committed, and the
 * panel resizes itself to follow the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.PSLib;
using Obsaro.Util;

using Obsaro.F6.LocalizedStrings;
using Obsaro.PSLib.LocalizedStrings;
using CysaRo.LocalizedStrings;

namespace Obsaro.PSLib.UI {
	public class BatteryStepPanel : Obsaro.PSLib.UI.PSLeafPanelBase, ICellChangeListener	{
		private IContainer components;
		private BorderLayout borderLayout1;
		private BoundGrid grid1;
		public override string HelpContext	{
			get { return "256"; }
		}

		public BatteryStepPanel() {
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();

			grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
			grid1.CurrentCellValidating += new CancelEventHandler(grid1_CurrentCellValidating);
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad (e);

			ExpandTableBanners(new Obsaro.UI.Grid.StyledGrid[]{grid1});
		}

		private void grid1_SizeChanged(object sender, EventArgs e) {
			// Keeps a 5-pixel margin on the right and bottom, matching the grid's designer
			// location of (5, 5).
			this.Width = grid1.Right + 5;
			this.Height = grid1.Bottom + 5;
		}

		private void grid1_CurrentCellValidating(object sender, CancelEventArgs e)	{
			if (grid1.CurrentCell.ColIndex == 3 && grid1.CurrentCell.RowIndex == 2) {       // Value column, Battery Voltage row
				if (grid1.CurrentCell.Renderer.ControlValue is double)	{
					double dVal = (double)grid1.CurrentCell.Renderer.ControlValue;
					// Accepts 0 and any value from 6 to 300 inclusive. For example, 4.5 or 300.1
					// is rejected and the edit stays open, while 0, 6 and 300 pass. Values that
					// are not doubles skip this check.
					if (dVal > 300 || (dVal > 0 && dVal < 6))	{
						e.Cancel = true;
						MessageBox.Show(this.PSDispatcher.MainForm, F6.LocalizedStrings.SR.Battery_Validation(6,300), CysaRo.LocalizedStrings.SR.Information);
					}
				}
			}
		}


		protected override void ResyncToModel() {
			// Switching to a different test clears undo/redo history, so actions recorded against
			// the previous test cannot be replayed on the new one.
			if (m_oTest != this.PSDispatcher.Test)
				ResetActionStacks();

			m_oTest = this.PSDispatcher.Test;

			ResyncSingleGridToModel(grid1, true);

		}

		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths) {
			BatteryStep oBattery = (BatteryStep)this.Test;

			grid1.SetDecimalBinding(2, 3, this, null, oBattery, "BatteryVoltage", "#0.# \\V");
			// TestBase's TransWin double of the same name makes the lookup land on it, so the cell is
			// pointed at the step's own voltage holder.
			((GridCellBinding)grid1[2, 3].Tag).SetFormulaHolder(oBattery.BatteryVoltage);
			// The refresh comes after the holder is replaced, so the cell is redrawn from the
			// step's own voltage holder.
			grid1.RefreshBinding(2, 3);
			grid1.SetTextBinding(4, 3, this, null, oBattery, "BatteryConnectionsHI");
			grid1.SetTextBinding(5, 3, this, null, oBattery, "BatteryConnectionsLO");
			grid1.SetCheckBoxBinding(7, 3, this, null, oBattery, "WaitForOperator");
		}


		#region ICellChangeListener Members

		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue) {
			// The action keeps the old value, so undoing it can put the cell and its data member
			// back.
			UndoRedoAction oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
			DoAction(oAction);
			NotifyModelChanged(false);
		}

		#endregion

		private void InitializeGrid() {	
			grid1.BeginUpdate();

			// Hiding row 0 and column 0 leaves grid coordinates starting at 1, as used by the
			// bindings and literals.
			grid1.Cols.Hidden[0] = grid1.Rows.Hidden[0] = true;
			grid1.ForceGridToExactSize = true;

			grid1.EndUpdate();
		}

		private void InitializeLiterals() {
			// Replaces the designer's placeholder texts with localized strings. Rows 3 and 6 are
			// invisible spacer rows and get no text.
			grid1[1, 1].Text = PSLib.LocalizedStrings.SR.Battery_Title;
			grid1[2, 1].Text = PSLib.LocalizedStrings.SR.Battery_Volts;
			grid1[4, 1].Text = PSLib.LocalizedStrings.SR.Battery_Conn;
			grid1[4, 2].Text = PSLib.LocalizedStrings.SR.Battery_Hi;
			grid1[5, 2].Text = PSLib.LocalizedStrings.SR.Battery_Lo;
			grid1[7, 1].Text = PSLib.LocalizedStrings.SR.Battery_Confirm;
		}


		protected override bool SupportsUndoRedo {
			get {
				return true;
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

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
			this.borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(this.components);
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// borderLayout1
			// 
			this.borderLayout1.HGap = 0;
			this.borderLayout1.HorzFarMargin = 10;
			this.borderLayout1.HorzNearMargin = 10;
			this.borderLayout1.TopMargin = 5;
			this.borderLayout1.VGap = 10;
			// 
			// grid1
			// 
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ReadOnlyCell;
			this.grid1.ColCount = 4;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 20),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 123),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 55),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 52),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 131)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 2),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 5, 1),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 7, 2),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 4),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 4),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 3, 4, 4),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 3, 5, 4)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(5, 5);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "$Power Step - Battery control";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
			gridRangeStyle2.StyleInfo.BaseStyle = "";
			gridRangeStyle2.StyleInfo.Text = "";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle3.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Battery Voltage";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(3);
			gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle5.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Connections";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
			gridRangeStyle6.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle6.StyleInfo.Text = "$High";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle7.StyleInfo.Text = "";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
			gridRangeStyle8.StyleInfo.BaseStyle = "RowHeader3";
			gridRangeStyle8.StyleInfo.Text = "$Low";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(6);
			gridRangeStyle9.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
			gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle10.StyleInfo.Text = "$Wait for Operator Confirmation";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 4);
			gridRangeStyle11.StyleInfo.BaseStyle = "Invisible";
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
																								   gridRangeStyle11});
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 7;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
																									   new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
																									   new Syncfusion.Windows.Forms.Grid.GridRowHeight(3, 5),
																									   new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 10),
																									   new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 39)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
			this.grid1.Size = new System.Drawing.Size(392, 174);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 4;
			this.grid1.ThemesEnabled = true;
			this.grid1.UseRightToLeftCompatibleTextBox = true;
			this.grid1.VerticalThumbTrack = true;
			this.grid1.VMargin = 10;
			this.grid1.VScrollPixel = true;
			this.grid1.WrapByColumns = false;
			// 
			// BatteryStepPanel
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.Controls.Add(this.grid1);
			this.Name = "BatteryStepPanel";
			this.Size = new System.Drawing.Size(407, 194);
			((System.ComponentModel.ISupportInitialize)(this.borderLayout1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
