/*
 * Shows and edits the single test point of a UV element in a bound grid on a wizard page, plus a
 * checkbox for the "use multiple of setting" flag. The constructor builds the designer controls,
 * then lays out the grid, and only then hooks the checkbox handler. ResyncToModel rebuilds the
 * point row and its bindings from the method info's first test point and copies the flag into the
 * checkbox. Grid edits come back through CellChanged and checkbox clicks through
 * chkUseMultiple_CheckedChanged, and both report them with NotifyModelChanged.
 */
namespace Obsaro.PSLib.UI.Wizard
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Syncfusion.Windows.Forms.Grid;
	using System.Diagnostics;

	using Obsaro.F6.Model;
	using Obsaro.F6.Model.Wizard;
	using Obsaro.Infrastructure;
	using Obsaro.UI.Grid;


	/// <summary>
	/// Summary description for UvElementDetailsPanelSinglepoint.
	/// </summary>
	public class UvElementDetailsPanelSinglepoint : WizardInnerPanelBase, Obsaro.UI.Grid.ICellChangeListener 
	{
		/// <summary>
		/// Grid row that holds the test point. Rows 1 to 3 are the banner and the two header rows
		/// defined in InitializeComponent.
		/// </summary>
		private const int s_ixRow1stPoint = 4;
		private readonly WizMethodInfoBase m_oMethodInfo;

		private System.ComponentModel.IContainer components;
		private Obsaro.UI.Grid.BoundGrid grid1;

		/// <summary>
		/// Grid column indices that match the designer layout: 2 is "#", 3 is Current, and 4 and 5
		/// are the Op and Time sub-columns under Expected. Columns 1 and 6 are hidden in
		/// InitializeGrid.
		/// </summary>
		private const int INS =  1;
		private const int NUM =  2;
		private const int CUR =  3;
		private const int OPR =  4;
		private const int TIM =  5;
		private const int DEL =  6;

		private System.Windows.Forms.Label lblTitle;

		#region public / protected

		public UvElementDetailsPanelSinglepoint() : this(null)
		{
		}

		/// <summary>
		/// oMethodInfo may be null (parameterless constructor); then m_oElement is not set, and
		/// resyncs that read the method info or element would throw.
		/// </summary>
		public UvElementDetailsPanelSinglepoint(WizMethodInfoBase oMethodInfo)
		{
			m_oMethodInfo = oMethodInfo;

			if (oMethodInfo != null)
				m_oElement = (WizUvElement)oMethodInfo.ParentElement;

			// InitializeComponent must run first because it creates grid1, lblTitle and
			// chkUseMultiple, which the next two calls and the handler hookup use.
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();

			// The handler is attached only after the designer code has set the checkbox's initial
			// state, so building the controls does not write into the model.
			chkUseMultiple.CheckedChanged += new EventHandler(chkUseMultiple_CheckedChanged);
		}


		System.Windows.Forms.CheckBox chkUseMultiple;

		private void chkUseMultiple_CheckedChanged(object sender, EventArgs e)
		{
			if (m_bIgnoreCheckChange)
				return;

			// The flag is written straight into the model. Passing true requests the same update
			// that CellChanged requests for value changes, since the Current cell's format depends
			// on this flag.
			m_oMethodInfo.UseMultipleOfSetting = chkUseMultiple.Checked;
			
			NotifyModelChanged(true);
		}


		private void InitializeGrid()
		{
			grid1.BeginUpdate();
			// Four rows: the banner, two header rows, and one point row. Row 0 and column 0 are
			// the grid's own headers and are hidden.
			grid1.RowCount = 4;
			grid1.HideRows[0] = grid1.HideCols[0] = true;

			grid1.ColWidths[1] = Preferences.StylePreferences.GridButtonCellWidth;
			// Column 1 (button column) and column 6 are kept hidden on this page.
			grid1.HideCols[1] = grid1.HideCols[6] = true;
			
			// freeze heading at row 3
			grid1.Rows.FrozenCount = 3;

			grid1.UseNewLayoutApproach = true;
			grid1.EndUpdate();

			grid1.Location = new Point(20, 40);
			// The width follows the grid's exact content width, measured after the hidden columns
			// are applied, plus 30 pixels of margin.
			grid1.Width = grid1.ExactWidth + 30;
		}

		private void InitializeLiterals()
		{
		}

		#endregion

		protected override void ResyncToModel()
		{
			ResyncSingleGridToModel(grid1);

			lblTitle.Text = Title;

			if (m_oMethodInfo != null)
			{
				// Setting Checked raises CheckedChanged; the flag keeps that handler from writing
				// the value back into the model and raising a change notification during resync.
				m_bIgnoreCheckChange = true;
				chkUseMultiple.Checked = m_oMethodInfo.UseMultipleOfSetting;
				m_bIgnoreCheckChange = false;
			}
		}

		protected override void ResyncGridToModel(Obsaro.UI.Grid.BoundGrid oGrid)
		{
			// Rows 1 to 3 are the banner and two header rows; the single test point is then
			// appended as row 4 (s_ixRow1stPoint), so the count becomes 4.
			grid1.RowCount = 3;	// hide rows are not running bind calls but are required for processing empty rows

			int iTpCount = m_oMethodInfo.TestPoints.Count;

			// Only TestPoints[0] is bound below; any further points would get a grid row but stay
			// empty.
			Debug.Assert(iTpCount == 1, "UVs can only have one test point.");
			
			grid1.RowCount += iTpCount;

			WizTestPoint oTp = m_oMethodInfo.TestPoints[0];

			// Expected units cells and computations
			if (m_oElement.HasCharacteristic)
			{
				// With a characteristic, the Op and Time cells get the read-only base style and
				// are filled by ResyncSingleExpectedValue instead of being entered by the user.
				grid1.SetBaseStyle(EGridBaseStyle.ReadOnly, GridRangeInfo.Cells(s_ixRow1stPoint, 4, s_ixRow1stPoint, 5));
				ResyncSingleExpectedValue(m_oMethodInfo);
			}

			// The single point is always numbered 1.
			grid1.SetCellValue(s_ixRow1stPoint, NUM, 1);

			// The value format depends on UseMultipleOfSetting, so toggling the checkbox needs a
			// resync to reformat this cell.
			grid1.SetDecimalBinding(s_ixRow1stPoint, CUR, this,
									null, oTp, "Value", GetTestPointsValueFormat(m_oMethodInfo.UseMultipleOfSetting)); 

			// With a characteristic, the operation is written as localized text; otherwise it is
			// bound to oTp.Operation so the user can pick an EResultExpected value.
			if (m_oElement.HasCharacteristic)
			{
				// S I N G L E   P O I N T
				grid1.SetCellValue(s_ixRow1stPoint, OPR, Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EResultExpected), oTp.Operation));
			}
			else
			{
				grid1.SetEnumBinding(s_ixRow1stPoint, OPR, this, null, oTp, "Operation", Obsaro.F6.F6Shared.Localizer, typeof(EResultExpected));
			}

			// A trip time only applies when a Value is expected; for any other outcome the Time cell
			// is blanked instead of bound.
			if (oTp.Operation != EResultExpected.Value)
			{
				grid1.SetCellValue(s_ixRow1stPoint, 5, string.Empty);
			}
			else
			{
				// Time is bound in seconds and also takes the model's nominal frequency.
				grid1.SetTimeUnitsBinding(s_ixRow1stPoint, 5, this, null, oTp, "ExpectedTime", 
											ETimeBindingUnits.Seconds, ProtSuite.SessionF6Preferences, Model.NominalFrequency.Value, false);
				
				// The time stays read-only when a characteristic supplies the expected time.
				grid1.SetCellReadOnly(s_ixRow1stPoint, 5, m_oElement.HasCharacteristic);
			}
		}

		#region ICellChangeListener Members

		public void CellChanged(Obsaro.UI.Grid.BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember,
										 object oTag, object oNewValue, object oOldValue)
		{
			// The expected value is recomputed when the test value changes and a
			// characteristic exists, and the time cell rebound when the operation changes; other
			// edits just mark the model changed.
			bool bUpdateExpectedValue = (sDataMember == "Value" && m_oElement.HasCharacteristic) || sDataMember == "Operation";
			NotifyModelChanged(bUpdateExpectedValue);
		}
	
		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose (disposing is true); the
			// base class is called in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			this.lblTitle = new System.Windows.Forms.Label();
			this.chkUseMultiple = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectFocusOnly)));
			this.grid1.ClickedOnDisabledCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior)(Obsaro.UI.Grid.EGridCellDisabledBehavior.SelectEntireRow));
			this.grid1.ColCount = 6;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																										   new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
																										   new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
																										   new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 46),
																										   new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 93),
																										   new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 80),
																										   new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 81),
																										   new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 25)});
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
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225)));
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle13.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle13.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225))));
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(2);
			gridRangeStyle1.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle1.StyleInfo.Enabled = false;
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
			gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle2.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(240)), ((System.Byte)(225))));
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 2, 1);
			gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle4.StyleInfo.Text = "$Test Points";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 6, 3, 6);
			gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "#";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Current";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "Expected";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle10.StyleInfo.Text = "Op";
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
			gridRangeStyle11.StyleInfo.BaseStyle = "ColumnHeader3";
			gridRangeStyle11.StyleInfo.Text = "Time";
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
			gridRangeStyle12.StyleInfo.BaseStyle = "";
			gridRangeStyle12.StyleInfo.Text = "1";
			this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
																								   gridRangeStyle13,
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
																								   gridRangeStyle12});
			this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeDisabled | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.RaiseEvent) 
				| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SameRowSizeAllRows)));
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 4;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
																									   new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10)});
			this.grid1.SerializeCellsBehavior = ((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior)((Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeInvisibleCells | Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeCells)));
			this.grid1.Size = new System.Drawing.Size(366, 140);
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
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(29, 14);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(52, 18);
			this.lblTitle.TabIndex = 37;
			this.lblTitle.Text = "<title>";
			// 
			// chkUseMultiple
			// 
			this.chkUseMultiple.AutoSize = true;
			this.chkUseMultiple.Location = new System.Drawing.Point(40, 360);
			this.chkUseMultiple.Name = "chkUseMultiple";
			this.chkUseMultiple.Size = new System.Drawing.Size(218, 22);
			this.chkUseMultiple.TabIndex = 44;
			this.chkUseMultiple.Text = "$Use multiple of setting value";
			this.chkUseMultiple.UseVisualStyleBackColor = true;
			// 
			// UvElementDetailsPanelSinglepoint
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.chkUseMultiple);
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.grid1);
			this.Name = "OcElementDetailsSinglePointPanel";
			this.Size = new System.Drawing.Size(900, 425);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#endregion


	}
}
