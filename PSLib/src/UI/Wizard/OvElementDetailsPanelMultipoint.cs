/*
 * Shows and edits the list of test points for one wizard method as a grid with a plot and a
 * "multiple of setting" checkbox beside it. The constructor picks the element from the method
 * info, builds the designer controls and then sets up the fixed grid rows. ResyncToModel copies
 * the model into the grid, the checkbox and the plot. Grid edits and button clicks arrive through
 * CellChanged, which changes TestPoints and then calls NotifyModelChanged. DoLayout keeps the grid
 * above the checkbox.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.Util;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;

using Obsaro.F6;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.UI;

namespace Obsaro.PSLib.UI.Wizard
{
	public class OvElementDetailsPanelMultipoint : WizardInnerPanelBase, ICellChangeListener, ILeafControlHost 
	{
		/// <summary>
		/// Grid row of the first test point. Rows 1 to 3 hold the banner and headers, and row 3
		/// also holds the add button that inserts before the first point.
		/// </summary>
		private const int s_ixRow1stPoint = 4;
		private const string ADDBTN = "AddBtn";
		private const string DELBTN = "DelBtn";

		private bool m_bIsCombinedTiming;

		private WizMethodInfoBase m_oMethodInfo;

		public OvElementDetailsPanelMultipoint() : this(null, true) {}
		/// <summary>
		/// In combined timing the element is the first one of the parent group, otherwise it is the
		/// method's own parent element. With a null method info, as from the parameterless
		/// constructor, the element is left unset. InitializeComponent must run before
		/// InitializeGrid because it creates grid1.
		/// </summary>
		public OvElementDetailsPanelMultipoint(WizMethodInfoBase oMethodInfo, bool bIsCombinedTiming) 
		{
			m_bIsCombinedTiming = bIsCombinedTiming;
			m_oMethodInfo = oMethodInfo;
			if (oMethodInfo != null) {
				if (bIsCombinedTiming) m_oElement = oMethodInfo.ParentGroup.Elements[0]; else m_oElement = oMethodInfo.ParentElement;
			}
			
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();

			chkUseMultiple.CheckedChanged += new System.EventHandler(chkUseMultiple_CheckedChanged);
			grid1.SizeChanged += new System.EventHandler(grid1_SizeChanged);
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout (e);
			DoLayout();
		}

		private void grid1_SizeChanged(object sender, EventArgs e)
		{
			DoLayout();
		}

		private void chkUseMultiple_CheckedChanged(object sender, System.EventArgs e)
		{
			// ResyncToModel raises this flag while it sets Checked, so loading the model does not
			// write the value back or report a change.
			if (m_bIgnoreCheckChange) return;

			m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
			this.NotifyModelChanged(true);
		}

		//this routine prepares the display grid to set all the initial cell types, labels, colors,
		//and borders
		private void InitializeGrid()
		{
			grid1.UseNewLayoutApproach = true;

			grid1.BeginUpdate();

			grid1.RowCount = s_ixRow1stPoint;
			grid1.HideRows[0] = grid1.HideCols[0] = true;

			grid1.ColWidths[1] = grid1.ColWidths[6] = StylePreferences.GridButtonCellWidth;

			grid1.Rows.FrozenCount = 3;

			// The tag -1 becomes insert position 0 in CellChanged, so this button adds a point
			// before the first one.
			grid1.SetButtonBinding(s_ixRow1stPoint - 1, 1, this, -1, ECustomCellModel.AddBtn, ADDBTN);

			grid1.EndUpdate();

			// initial dimensions
			grid1.Location = new Point(20, 40);
			// InitializeGrid runs after InitializeComponent, so this position and width replace
			// the designer's values.
			grid1.Width = grid1.ExactWidth + 30;
		}

		private void InitializeLiterals() 
		{
		}

		protected override void ResyncToModel()
		{
			ResyncMultipleExpectedValues(m_oMethodInfo, m_bIsCombinedTiming);
			
			ResyncSingleGridToModel(grid1);

			lblTitle.Text = this.Title;

			if (m_oMethodInfo != null)
			{
				m_bIgnoreCheckChange = true;
				chkUseMultiple.Checked = m_oMethodInfo.UseMultipleOfSetting;
				m_bIgnoreCheckChange = false;
			}

			ResyncPlotToModel ( pltPoints, m_oMethodInfo, m_bIsCombinedTiming);
		}

		/// <summary>
		/// The row count is rebuilt from the fixed rows on each resync, so rows left over after
		/// deletes are dropped. For example, two points give a RowCount of 5, and the points sit in
		/// rows 4 and 5.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid) 
		{
			int ixRow;
			WizTestPoint oTestPoint;
			string sValueFormat;

			// We set the rownow to not include the after configurable events
			// Just the fixed rows up to the AddPointRow
			// We'll add the test point rows later in this function
			grid1.RowCount = s_ixRow1stPoint - 1;

			int iPointCount = m_oMethodInfo.TestPoints.Count;
			grid1.RowCount += iPointCount;

			// If the element has a characteristic, the operation is shown as plain text and the
			// time is made read-only instead of editable.
			if (m_oElement.HasCharacteristic)
			{
				grid1.SetBaseStyle(EGridBaseStyle.Enabled, GridRangeInfo.Cols(OPR, TIM));
			}

			//calculate the value format to use for values.
			sValueFormat = this.GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting);

			for (int iPoint = 0; iPoint < iPointCount; iPoint++)
			{
				ixRow = s_ixRow1stPoint + iPoint;
				oTestPoint = m_oMethodInfo.TestPoints[iPoint];

				grid1.SetCellValue(ixRow, NUM, 1 + iPoint);
				grid1.SetDecimalBinding(ixRow, CUR, this, null, oTestPoint, "Value", sValueFormat);

				if (m_oElement.HasCharacteristic)
					grid1.SetCellValue(ixRow, OPR, ((EnumLocalizer)F6Shared.Localizer).EnumString(typeof(EResultExpected), oTestPoint.Operation));
				else
					grid1.SetEnumBinding(ixRow, OPR, this, null, oTestPoint, "Operation", (EnumLocalizer)F6Shared.Localizer, typeof(EResultExpected));

				// nko when the expected value is a toggle event then we might as well indicate that with
				// and empty time value
				if (oTestPoint.Operation != EResultExpected.Greater)
				{
					grid1.SetCellValue(ixRow, TIM, string.Empty);
				}
				else
				{
					//set slash n default mode. 
					grid1.SetTimeUnitsBinding(ixRow, TIM, this, null, oTestPoint, "ExpectedTime", ETimeBindingUnits.SlashN, (SessionPreferences)ProtSuite.SessionF6Preferences, this.Model.NominalFrequency.Value, false);
					grid1.SetCellReadOnly(ixRow, TIM, m_oElement.HasCharacteristic);
				}

				// Both buttons carry the point index as their tag. Add inserts after that point,
				// and delete removes it.
				grid1.SetButtonBinding(ixRow, INS, this, iPoint, ECustomCellModel.AddBtn, ADDBTN);
				grid1.SetButtonBinding(ixRow, DEL, this, iPoint, ECustomCellModel.DelBtn, DELBTN);
			}
		}

		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn, Object oDataSource, string sDataMember, Object oTag, Object oNewValue, Object oOldValue)
		{
			bool bDataWasHandled = false;

			switch (sDataMember)
			{
				case OvElementDetailsPanelMultipoint.ADDBTN:
				HandleInsertNewPoint(1 + (int)oTag);
				bDataWasHandled = true;
				break;
				
				case OvElementDetailsPanelMultipoint.DELBTN:
				m_oMethodInfo.TestPoints.RemoveAt((int)oTag);
				bDataWasHandled = true;
				break;

				// Value, operation and expected time edits count as handled, so they are reported
				// with true like inserts and deletes.
				case "Value":
				case "Operation":
				case "ExpectedTime":
				bDataWasHandled = true;
				break;
			}

			// Data members not listed above are reported with false.
			this.NotifyModelChanged(bDataWasHandled);
		}

		//insert a new point after the position given in the arguemnt.
		//if the position is 0, then this means before the first oint
		void HandleInsertNewPoint(int ixPosition)
		{
			WizTestPoint oTestPoint = new WizTestPoint();
			WizTestPoint oPrevPoint=null;

			if (ixPosition > 0)
			{
				//get the point before, so we inherit its values
				oPrevPoint = m_oMethodInfo.TestPoints[ixPosition-1];
			}
			else if (m_oMethodInfo.TestPoints.Count>0)
			{
				oPrevPoint = m_oMethodInfo.TestPoints[0];
			}

			if(oPrevPoint!=null)
			{
				oTestPoint.Value = oPrevPoint.Value;
				oTestPoint.Operation = oPrevPoint.Operation;
				oTestPoint.ExpectedTime = oPrevPoint.ExpectedTime;
			}

			m_oMethodInfo.TestPoints.Insert(ixPosition, oTestPoint);
		}

		private void DoLayout()
		{
			Size oNewSize;
			
			// The designer sets UseNewLayoutApproach to false, so the layout pass at the end of
			// InitializeComponent skips this. Layout starts once InitializeGrid turns the flag on.
			if (grid1.UseNewLayoutApproach)
			{
				// The height is capped so the grid stops 10 pixels above the checkbox, and it
				// shrinks to its exact height when that is smaller.
				oNewSize = new Size(grid1.ExactWidth,
					Math.Min(grid1.ExactHeight, chkUseMultiple.Top - 10 - grid1.Top));
					
				grid1.FitExactWithinSize(oNewSize);
			}
			
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Obsaro.UI.Grid.BoundGrid grid1;
		private Obsaro.PSLib.UI.Wizard.WizardPointsPlot pltPoints;
		private System.Windows.Forms.Label lblTitle;
		/// <summary>
		/// Column indices. They match the designer's column widths and the header cells in rows 2
		/// and 3.
		/// </summary>
		private const int INS = 1;
		private const int NUM = 2;
		private const int CUR = 3;
		private const int OPR = 4;
		private const int TIM = 5;
		private const int DEL = 6;
		private System.Windows.Forms.CheckBox chkUseMultiple;

		protected override void Dispose( bool disposing )
		{
			// Only the designer's components container is disposed here. The base class handles
			// the rest.
			if( disposing ) {
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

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
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.OnFirstEnabledCell;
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
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OneCellVariableSize;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 8;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeDataBindingAndCurrentCell;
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
			// OvElementDetailsPanelMultipoint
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
	}
}
