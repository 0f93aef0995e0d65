/*
 * Shows a fixed tool window whose grid lists the amplitude and phase of the V+, V-, Vzero and I+,
 * I-, Izero sequence components of the step in CPTest. Each activation copies the test data into
 * the calculation model, recalculates left to right and binds the grid cells to the resulting
 * components, with this form as the change listener. An edit to a bound cell reaches CellChanged,
 * which recalculates right to left, copies the results back to the test and notifies the
 * dispatcher. Closing only hides the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Obsaro.F6.Model.Calculators;
using Obsaro.UI.Shared;
using Obsaro.F6.Model;
using Obsaro.UI.Grid;

namespace Obsaro.PSLib.UI
{
	public class SymmetricalComponentsOverlay : System.Windows.Forms.Form, ICellChangeListener
	{		
		private DispatcherBase m_oDispatcher;
		private BoundGrid grid1;
		private System.ComponentModel.IContainer components;

		public ControlPanelStep CPTest { get; set; }

		public SymmetricalComponentsOverlay(DispatcherBase oDispatcher)
		{
			m_oDispatcher = oDispatcher;

			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();
		}
        /// <summary>
        /// This constructor leaves m_oDispatcher null, so CellChanged has no dispatcher to notify.
        /// </summary>
        public SymmetricalComponentsOverlay()
        {
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
        }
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
		private void InitializeComponent()
		{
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.grid1 = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
            this.SuspendLayout();
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.PositionCaret)));
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MoveCurrentCell;
            this.grid1.ColCount = 3;
            this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 70),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 85),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 85)});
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
            this.grid1.Location = new System.Drawing.Point(1, 3);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle4.StyleInfo.Text = "$Name";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle5.StyleInfo.Text = "$Amplitude";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle6.StyleInfo.Text = "$Phase";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle7.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle7.StyleInfo.Text = "V+";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3);
            gridRangeStyle8.StyleInfo.Text = "";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle9.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle9.StyleInfo.Text = "V-";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle10.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle10.StyleInfo.Text = "Vzero";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
            gridRangeStyle11.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle12.StyleInfo.BaseStyle = "";
            gridRangeStyle12.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle12.StyleInfo.Text = "";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle13.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle13.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle13.StyleInfo.Text = "I+";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle15.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle15.StyleInfo.Text = "I-";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle19.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle19.StyleInfo.Text = "Izero";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle15,
            gridRangeStyle19});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizingTip | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.MaintainColCount) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeInPixels)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 8;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(1, 35),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeValuesAndSpans;
            this.grid1.Size = new System.Drawing.Size(317, 222);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 3;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            // 
            // SymmetricalComponentsOverlay
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(227)))), ((int)(((byte)(239)))));
            this.ClientSize = new System.Drawing.Size(308, 213);
            this.Controls.Add(this.grid1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SymmetricalComponentsOverlay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Grid width plus 5 pixels; the grid now sits at (1, 1) after InitializeGrid moved it.
			this.Width = 5 + grid1.Width;
			// Adds the title bar and border height, i.e. outer height minus client height.
			this.Height = 3 + grid1.Height + (this.Height - this.ClientRectangle.Height);
		}

		protected override void OnActivated(EventArgs e)
		{
			base.OnActivated(e);
			// Re-reads the model each time the window gets focus; CPTest must be set before then.
			ResyncToModel();
		}

		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			base.OnClosing(e);
			// Cancel the close and hide instead, so the same instance and its bindings can be
			// shown again.
			e.Cancel = true;
			Hide();
		}

		public void ResyncToModel()
		{
			// Copy from the model before the backward recalculation, or the grid would show stale
			// values.
			CPTest.CopyCalcData(SymmetricalComponentCalcModel.ECopyDirection.FromTest);
			CPTest.Recalculate(SymmetricalComponentCalcModel.ECalcDirection.LeftToRight);

			SymmetricalComponents[] aSequenceComponents = CPTest.SymmetricalCalcModel.SymmetricalComponents;

			// Index 0 of the components array supplies voltages and index 1 currents; any further
			// entries are not shown.
			for (int i=0; i<2; i++)
			{
				// Assume voltages and currents are re-scaled to the same unit:
				string v = string.Format("0.000 {0}", i==0 ? "V":"A");

				for (int j=0; j < 3; j++)
				{
					// Voltages fill rows 2 to 4 and currents rows 6 to 8, skipping the thin
					// invisible row 5; for example, i=1, j=0 gives row 6.
					int ixRow = j+2 + 4*i;
					// The format string, for example "0.000 V", shows three decimals with the unit
					// suffix; passing this as listener routes edits to CellChanged.
					grid1.SetDecimalBinding(ixRow, 2, this, null, aSequenceComponents[i].SequenceComponents[j], "Amplitude", v);
					grid1.SetDecimalBinding(ixRow, 3, this, null, aSequenceComponents[i].SequenceComponents[j], "Phase", "0.000°");
				}
			}
		}

		/// <summary>
		/// The arguments are not used; the whole calculation model is processed after any single
		/// edit.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			// Recalculate before copying back, so the model gets the values derived from the edit,
			// then report the change.
			CPTest.Recalculate(SymmetricalComponentCalcModel.ECalcDirection.RightToLeft);
			CPTest.CopyCalcData(SymmetricalComponentCalcModel.ECopyDirection.ToTest);
			m_oDispatcher.NotifyModelChanged(true);
		}

		private void InitializeLiterals()
		{
			// Runs after InitializeComponent, so these localized strings replace the designer's
			// placeholder header texts such as "$Name".
			Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Seq;
			grid1[1, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Name;
			grid1[1, 2].Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Ampl;
			grid1[1, 3].Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Phase;
			grid1[2, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Vplus;
			grid1[3, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Vminus;
			grid1[4, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Vzero;
			grid1[6, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Iplus;
			grid1[7, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Iminus;
			grid1[8, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.SeqComp_Izero;
		}

		private void InitializeGrid()
		{
			grid1.BeginUpdate();
			grid1.Location = new Point(1, 1);
			// Hides the grid's built-in header row and column; row 1 and column 1 act as headers.
			grid1.HideCols[0] = grid1.HideRows[0] = true;
			// Replaces the designer's false setting.
			grid1.ForceGridToExactSize = true;
			grid1.EndUpdate();
		}
	}
}
