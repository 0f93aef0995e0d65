/*
 * Edits a wizard method's list of test points in a bound grid, one row per point, next to a plot
 * and a checkbox for the "use multiple of setting" option. ResyncToModel rebuilds the grid rows
 * from m_oMethodInfo.TestPoints and binds each point's value, operation and time cells to that
 * point. CellChanged receives cell edits and add or trash button clicks, changes the list for the
 * buttons, and then calls NotifyModelChanged. The checkbox writes UseMultipleOfSetting directly,
 * and m_bIgnoreCheckChange stops the resync's own assignment from being treated as a user change.
 * DoLayout fits the grid into the space above the checkbox whenever the panel lays out or the grid
 * changes size.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.Preferences;
using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.PSLib.UI.Wizard;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI.Wizard {
	public class UfElementDetailsPanelMultipoint : WizardInnerPanelBase, ICellChangeListener, ILeafControlHost {
		
		#region --- Constants ----

		/// <summary>
		/// Rows 1 to 3 are the banner and column header rows (row 0 is hidden), so the point with
		/// list index ix sits in row 4 + ix.
		/// </summary>
		const int s_ixRow1stPoint = 4;

		const string ADDBTN = "AddBtn";
		const string DELBTN = "DelBtn";

		#endregion

		//**********************************************************************
		//
		//  Ctor
		//
		//**********************************************************************

		#region --- Initialization ------------------------------------------------

		public UfElementDetailsPanelMultipoint() : this (null, true) {}

		bool m_bIsCombinedTiming;
		WizMethodInfoBase m_oMethodInfo;

		public UfElementDetailsPanelMultipoint(WizMethodInfoBase oMethodInfo, bool bIsCombinedTiming) {

			m_bIsCombinedTiming = bIsCombinedTiming; 
			m_oMethodInfo = oMethodInfo;
			// With combined timing the element is the first element of the parent group rather
			// than the method's own parent element; with a null method info m_oElement is left
			// unassigned here.
			if (oMethodInfo != null)
				m_oElement = bIsCombinedTiming ? oMethodInfo.ParentGroup.Elements[0] : oMethodInfo.ParentElement;
			InitializeComponent();

			InitializeGrid();
			InitializeLiterals();

			chkUseMultiple.CheckedChanged += new System.EventHandler(this.chkUseMultiple_CheckedChanged);

			grid1.SizeChanged += new EventHandler(grid1_SizeChanged);
		}

		protected override void OnLayout(LayoutEventArgs e) {
			
			base.OnLayout(e);
			DoLayout();
		}

		private void grid1_SizeChanged(object sender, EventArgs e) {

			DoLayout();
		}

		private void chkUseMultiple_CheckedChanged(object sender, EventArgs e) {

			// ResyncToModel sets this flag while it copies the model value into the checkbox, so
			// that assignment is not written back or reported.
			if (m_bIgnoreCheckChange) return; 
			m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
			NotifyModelChanged(true);
		}
		
		#region --- Grid Setup ------------
		
		private void InitializeGrid () {

			grid1.UseNewLayoutApproach = true;

			// The add button in header row 3 gets tag -1, so CellChanged inserts at position 0,
			// above the first point.
			grid1.BeginUpdate();
			
			// Static setup
			grid1.RowCount = s_ixRow1stPoint;
			grid1.HideRows[0] = grid1.HideCols[0] = true;			// Hide row 0 and col 0 so that no row and column headers appear
			grid1.ColWidths[1] = grid1.ColWidths[6] = StylePreferences.GridButtonCellWidth;
			grid1.Rows.FrozenCount = s_ixRow1stPoint - 1;			// Don't let the header rows scroll

			// Common setup for ADD buttons in each test point row
			grid1.SetButtonBinding(s_ixRow1stPoint - 1, 1, this, -1, ECustomCellModel.ButtonCellModel, new string[1] { ADDBTN });

			grid1.EndUpdate();

			grid1.Location = new Point(20, 40);
			// The extra 30 pixels are added to the exact grid width.
			grid1.Width = grid1.ExactWidth + 30;
		}

		#endregion

		#region --- Literals setup -----

		private void InitializeLiterals () { 
			
		}
		
		#endregion
		
		#endregion

		//**********************************************************************
		//
		//  Sync		
		//
		//**********************************************************************

		#region --- Sync to model ---------------------------------------------

		protected override void ResyncToModel() {

			ResyncMultipleExpectedValues(m_oMethodInfo, m_bIsCombinedTiming);
						
			ResyncSingleGridToModel(grid1);
			lblTitle.Text = Title;
			if (m_oMethodInfo != null) {
				// Suppresses chkUseMultiple_CheckedChanged while the checkbox is set from the
				// model.
				m_bIgnoreCheckChange = true;
				chkUseMultiple.Checked = m_oMethodInfo.UseMultipleOfSetting;
				m_bIgnoreCheckChange = false;
			}
			ResyncPlotToModel(pltPoints, m_oMethodInfo, m_bIsCombinedTiming);
		}

		protected override void ResyncGridToModel(BoundGrid oGrid) {

			// Cutting RowCount back to the header rows drops every old data row before rebuilding.
			// With 5 points, RowCount goes 3 → 8, filling rows 4 to 8.
			grid1.RowCount = s_ixRow1stPoint - 1;			// Remove all data rows

			int nTestPoints = m_oMethodInfo.TestPoints.Count;

			grid1.RowCount += nTestPoints;							// Add as many rows as testpoints we have to the bare remaining rows

			// For elements with a characteristic, the operation and time columns become static, so
			// the operation is shown as text and not edited.
			if (m_oElement.HasCharacteristic) { 
				// Static cells to allow "x<value" style description for dependent variables
				grid1.SetBaseStyle(EGridBaseStyle.StaticNumeric, GridRangeInfo.Cols(OPR, TIM));
			}

			// The value format depends on whether values are multiples of the setting.
			string sValueFormat = GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting);
			string sTimeFormat = GetTestPointsTimeFormat();

			for (int ix = 0; ix < nTestPoints; ix++) {

				int ixRow = s_ixRow1stPoint + ix;

				WizTestPoint oPoint = m_oMethodInfo.TestPoints[ix];

				grid1.SetCellValue(ixRow, NUM, 1 + ix);	// Point number is not bound

				grid1.SetDecimalBinding(ixRow, CUR, this, null, oPoint, "Value", sValueFormat);

				if (m_oElement.HasCharacteristic)
					grid1.SetCellValue(ixRow, OPR, F6Shared.Localizer.EnumString(typeof(EResultExpected), oPoint.Operation));
				else
					grid1.SetEnumBinding(ixRow, OPR, this, null, oPoint, "Operation", F6Shared.Localizer, typeof(EResultExpected));
				
				// Only points whose operation is Greater get an editable expected time; all others
				// show an empty, unbound cell.
				if (oPoint.Operation != EResultExpected.Greater) 
					grid1.SetCellValue(ixRow, TIM, String.Empty);	// Time cell empty for dependent variables
				else
					grid1.SetDecimalBinding(ixRow, TIM, this, null, oPoint, "ExpectedTime", sTimeFormat);
				
				// The row's list index is the button tag, so add inserts after this row and delete
				// removes this row.
				grid1.SetButtonBinding(ixRow, INS, this, ix,  ECustomCellModel.ButtonCellModel, new string[1] { ADDBTN });
				grid1.SetButtonBinding(ixRow, DEL, this, ix,  ECustomCellModel.TrashCellModel, new string[1] { DELBTN });
			}
		}

		#endregion

		//**********************************************************************
		//
		//  Grid Events
		//
		//**********************************************************************
		
		#region --- Grid Events ---------


		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue) {

			bool bNotifyModelChanged = false;

			switch (sDataMember) {
				case ADDBTN:			// Add button clicked
					// Inserts after the clicked row: tag 2 inserts at index 3, and the header tag
					// -1 inserts at index 0.
					HandleInsertNewPoint(1 + (int)oTag);
					bNotifyModelChanged = true;
					break;

				case DELBTN:			// Del button clicked
					m_oMethodInfo.TestPoints.RemoveAt((int)oTag);
					bNotifyModelChanged = true;
					break;

				// These bound cells have already been written to the point, so only the change
				// notice is needed; any other data member leaves the flag false.
				case "Value":			// Data value changed, delegate to grid bind engine
				case "Operation":
				case "ExpectedTime":
					bNotifyModelChanged = true;
					break;
			}

			NotifyModelChanged(bNotifyModelChanged);
		}

		/// <summary>
		/// The new point copies value, operation and time from the point before ixPosition. At
		/// position 0 it copies from the current first point, and with an empty list it keeps
		/// WizTestPoint defaults.
		/// </summary>
		private void HandleInsertNewPoint(int ixPosition) {

			WizTestPoint oNewPoint = new WizTestPoint();

			WizTestPoint oPreviousPoint = null;

			if (ixPosition > 0)  
				oPreviousPoint = m_oMethodInfo.TestPoints[ixPosition - 1];
			else if (m_oMethodInfo.TestPoints.Count > 0)  
				oPreviousPoint = m_oMethodInfo.TestPoints[0];
	
			if (oPreviousPoint != null) {
				oNewPoint.Value			= oPreviousPoint.Value;
				oNewPoint.Operation		= oPreviousPoint.Operation;
				oNewPoint.ExpectedTime	= oPreviousPoint.ExpectedTime;
			}

			m_oMethodInfo.TestPoints.Insert(ixPosition, oNewPoint);
		}
		#endregion

		//**********************************************************************
		//
		//  Layout
		//
		//**********************************************************************

		#region --- Layout ----------------

		private void DoLayout() {

			// The designer leaves this false, so layouts raised inside InitializeComponent skip
			// fitting until InitializeGrid turns it on.
			if (grid1.UseNewLayoutApproach) {
				
				// Height is capped at the gap above the checkbox less 10 pixels: with the checkbox
				// at 360 and the grid at 40, at most 310.
				grid1.FitExactWithinSize(new Size(
							grid1.ExactWidth, 
							Math.Min(
								grid1.ExactHeight, 
								chkUseMultiple.Top - 10 - grid1.Top)));
			}
		}

		#endregion

		#region --- Dispose ---------------
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {

			if( disposing && components != null )
				components.Dispose();
			
			base.Dispose( disposing );
		}
		#endregion

		#region --- Form Designer generated code -----------------------------------
		
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The designer's five numbered sample rows are replaced when ResyncGridToModel resets
		/// RowCount.
		/// </summary>
		private void InitializeComponent() {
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
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			this.pltPoints = new Obsaro.PSLib.UI.Wizard.WizardPointsPlot();
			this.lblTitle = new System.Windows.Forms.Label();
			this.chkUseMultiple = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCellEditAsRequiredNoKey;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.MakeCurrentCell;
			this.grid1.ColCount = 6;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 46),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 93),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 81),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 24)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5)});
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
			this.grid1.Location = new System.Drawing.Point(33, 49);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle1.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
			gridRangeStyle2.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle2.StyleInfo.Enabled = false;
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
			gridRangeStyle3.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle3.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
			gridRangeStyle4.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle5.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle5.StyleInfo.Text = "$Test Points";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 3, 6);
			gridRangeStyle6.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "#";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "$Current";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "Expected";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle11.StyleInfo.Text = "Op";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
			gridRangeStyle12.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle12.StyleInfo.Text = "Time";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
			gridRangeStyle13.StyleInfo.BaseStyle = "";
			gridRangeStyle13.StyleInfo.Text = "1";
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
			gridRangeStyle14.StyleInfo.BaseStyle = "";
			gridRangeStyle14.StyleInfo.Text = "2";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
			gridRangeStyle15.StyleInfo.BaseStyle = "";
			gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
			gridRangeStyle16.StyleInfo.BaseStyle = "";
			gridRangeStyle16.StyleInfo.Text = "3";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 4);
			gridRangeStyle17.StyleInfo.BaseStyle = "";
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
			gridRangeStyle18.StyleInfo.BaseStyle = "";
			gridRangeStyle18.StyleInfo.Text = "4";
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
			gridRangeStyle19.StyleInfo.BaseStyle = "";
			gridRangeStyle19.StyleInfo.Text = "5";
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
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19});
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsToFit | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeToFitWithoutChangeCount)));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 8;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
			this.grid1.Size = new System.Drawing.Size(366, 221);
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
			// pltPoints
			// 
			this.pltPoints.IsHistory = false;
			this.pltPoints.Location = new System.Drawing.Point(513, 49);
			this.pltPoints.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.pltPoints.Name = "pltPoints";
			this.pltPoints.ReferenceFrequency = 0;
			this.pltPoints.Size = new System.Drawing.Size(265, 253);
			this.pltPoints.TabIndex = 36;
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(29, 14);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(59, 19);
			this.lblTitle.TabIndex = 37;
			this.lblTitle.Text = "<title>";
			// 
			// chkUseMultiple
			// 
			this.chkUseMultiple.AutoSize = true;
			this.chkUseMultiple.Location = new System.Drawing.Point(40, 360);
			this.chkUseMultiple.Name = "chkUseMultiple";
			this.chkUseMultiple.Size = new System.Drawing.Size(238, 23);
			this.chkUseMultiple.TabIndex = 45;
			this.chkUseMultiple.Text = "$Use multiple of setting value";
			this.chkUseMultiple.UseVisualStyleBackColor = true;
			// 
			// UfElementDetailsPanelMultipoint
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.chkUseMultiple);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pltPoints);
			this.Controls.Add(this.grid1);
			this.Name = "OcElementDetailsMultiPointPanel";
			this.Size = new System.Drawing.Size(900, 425);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		
		#endregion

		#region --- Attributes ------------

		private BoundGrid grid1;
		private WizardPointsPlot pltPoints;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.CheckBox chkUseMultiple;
		
		// Column indexes
		const int INS = 1;
		/// <summary>
		/// Columns 1 and 6 hold the add and trash buttons; columns 2 to 5 match the designer's
		/// header cells #, Current, Op and Time.
		/// </summary>
		const int NUM = 2;
		const int CUR = 3;
		const int OPR = 4;
		const int TIM = 5;
		const int DEL = 6;

		#endregion

	}
}
