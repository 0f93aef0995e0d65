/*
 * Shows a wizard panel that edits a definite-time underfrequency element's test details in a
 * single bound grid, plus a button that opens a tolerances dialog. The constructor builds the grid
 * styles and fills a static characteristic list shared by every instance. ResyncGridToModel binds
 * each grid row to a property of the element's test info, and CellChanged sends edits back as
 * setting hookups or as a dirty-flag notice. Clicking a cell in the setting-reference column shows
 * the base class's SettingsMenu instead of the grid's own drop-down. OnLoad and DoLayout place the
 * grid and the button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.UI.Grid;
using DataSourceElement = Obsaro.Util.DataSourceElement;
using DeviceFunctionBase = Obsaro.F6.Model.DeviceFunctionBase;
using ETimeFunction = Obsaro.F6.Model.ETimeFunction;
using EWizTolerance = Obsaro.F6.Model.Wizard.EWizTolerance;
using ReferenceTestInfoProperty = Obsaro.F6.Model.Wizard.ReferenceTestInfoProperty;
using SR = Obsaro.F6.LocalizedStrings.SR;
using TimeCharacteristic = Obsaro.F6.Model.TimeCharacteristic;
using WizUfElement = Obsaro.F6.Model.Wizard.WizUfElement;



namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Wizard edit panel for Definite Time Underfrequency Tests details.
	/// </summary>
	public class UfElementDetailsPanelDefinteTuf : WizardInnerPanelBase, Obsaro.UI.Grid.ICellChangeListener
	{
        #region Public

        /// <summary>
		/// Creates the panel.
		/// </summary>
        public UfElementDetailsPanelDefinteTuf() : this(new WizUfElement())
		{ }

		/// <summary>
		/// Creates the panel with specific model
		/// </summary>
		/// <param name="oElement">Specific model element to work with.</param>
        public UfElementDetailsPanelDefinteTuf(Obsaro.F6.Model.Wizard.WizElementBase oElement)
		{
			// The element is stored before the grid is set up, because the tolerance button and
			// ResyncGridToModel both read it later.
			m_oElement = oElement;
			InitializeComponent();
            // Grid
            InitializeGrid();
            InitializeLiterals();
			btnTolerances.Click += new EventHandler(btnTolerances_Click);
			this.grid1.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown);

            // The list is static, so it is built at most once per process, by the first panel
            // constructed while the characteristics library is set. If the library is still null,
            // a later constructor tries again.
            if (s_cDTimeCharsData == null && DeviceFunctionBase.CharacteristicsLibrary != null)
			{
				s_oDefTime = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(ETimeFunction.UnderFrequency, "DT", "COMMON");

			// The first entry has a null value, so the characteristic drop-down also offers
			// choosing no characteristic.
			s_cDTimeCharsData = new List<DataSourceElement>();
			s_cDTimeCharsData.Add(new DataSourceElement(null,SR.TimeCharacteristic_None));
			s_cDTimeCharsData.Add(new DataSourceElement(s_oDefTime, s_oDefTime.Name));
				
			}
		}		
		#endregion
		#region Overrides
		/// <summary>
		/// Runs when the panel is loaded. Use to move controls where drawing order is important.
		/// </summary>
		/// <param name="e">Event parameters.</param>
		protected override void OnLoad(System.EventArgs e)
		{
			// Base loading runs first, so the placement below overrides any positions it sets.
			base.OnLoad (e);

            grid1.Top = 5;
            btnTolerances.BringToFront();

            // The lookup is repeated on every load while the library is set. The cached list built
            // in the constructor is not rebuilt from this result.
            if (DeviceFunctionBase.CharacteristicsLibrary != null)
                s_oDefTime = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(ETimeFunction.UnderFrequency, "DT", "COMMON");
		}

		/// <summary>
		/// Performs control layout.
		/// </summary>
		/// <param name="e">Layout arguments.</param>
		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
		{
			// Each layout pass recomputes the grid width and centring and re-anchors the button
			// through DoLayout.
			DoLayout();
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Runs before any grid drop-down opens. Only the setting-reference column is intercepted,
		/// so drop-downs in other columns, such as the characteristic choice list, open as usual.
		/// </summary>
		private void grid1_CurrentCellShowingDropDown(object oSender, GridCurrentCellShowingDropDownEventArgs e)
		{
			GridCurrentCell oCurrCell = grid1.CurrentCell;

			if(oCurrCell.ColIndex == REF
				&& SettingsMenu != null)
			{
				// Cancelling stops the grid's own drop-down so that only the menu appears.
				e.Cancel = true;
				int nRow = oCurrCell.RowIndex;
				
					// Show the context menu at the right spot next to the cell.
					Rectangle rcCell = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(nRow, REF));

				// Hands the menu the tag of the row's hidden column-0 cell, so the menu item is
				// tied to the row that was clicked.
				SettingsMenu.ParentBarItem.Tag = grid1[nRow, 0].Tag;

					SettingsMenu.Show(this.grid1, new Point(rcCell.Left + 10, rcCell.Top + 10));
			}
		}

		private void btnTolerances_Click(object sender, System.EventArgs e)
		{
			// Tolerances are created lazily and stored on the element, so this copy step runs only
			// while the element has none. Later clicks reuse the stored object.
			if (m_oElement.LocalToleranceInfo == null)
			{
				m_oElement.LocalToleranceInfo = this.Model.DefaultTolerances.CopyFromDefaultTolerance(EWizTolerance.AngleDifference);
			}
			using(TolerancesDialog dlg = new TolerancesDialog(m_oElement.LocalToleranceInfo))
			{	
				// The dialog is modal and owned by the top-level form. The using block disposes it
				// once it closes.
				dlg.ShowDialog(this.TopLevelControl);
			}
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Creates the Frequency Test Grid.
		/// </summary>
		private void InitializeGrid()
		{
			// BeginUpdate and EndUpdate batch the style changes below into one repaint.
			grid1.BeginUpdate();

			// Hide column 0 and row 0
			grid1.HideRows[0] = grid1.HideCols[0] = true;
			
            // This runs after InitializeComponent, so it overrides the designer's false setting
            // for this property.
            grid1.UseNewLayoutApproach = true;
            // Basic Styles
            grid1.SetBaseStyle(CSET, UNI, EGridBaseStyle.TextCell);
            // Rows DTDL, ADDT, SDUR and REST get this units style. These are the same rows that
            // ResyncGridToModel binds with true as the last argument.
            grid1.SetBaseStyle(DTDL, UNI, EGridBaseStyle.TopStandardCell); // Was NumericTopStandardCell
            grid1.SetBaseStyle(ADDT, UNI, EGridBaseStyle.TopStandardCell);
            grid1.SetBaseStyle(SDUR, UNI, EGridBaseStyle.TopStandardCell);
            grid1.SetBaseStyle(REST, UNI, EGridBaseStyle.TopStandardCell);

            grid1.SetBaseStyle(CHAR, VAL, EGridBaseStyle.TopStandardCell);
            // Syncfusion ranges are top, left, bottom, right. In the REF column, rows 3–4, 5 and
            // 8–13 become checkboxes. Row 6 (characteristic) gets none, and the designer styles
            // its cells 6,5–6,6 as Invisible.
            grid1.SetBaseStyle(EGridBaseStyle.CheckBoxCell, GridRangeInfo.Cells(CSET, REF, SMUL, REF));
            grid1.SetBaseStyle(EGridBaseStyle.CheckBoxCell, GridRangeInfo.Cell(SMUL, REF));
            grid1.SetBaseStyle(EGridBaseStyle.CheckBoxCell, GridRangeInfo.Cell(DTDL, REF));
            grid1.SetBaseStyle(EGridBaseStyle.CheckBoxCell, GridRangeInfo.Cells(DMUL, REF, REST, REF));
			grid1.EndUpdate();

			this.grid1.Location = new System.Drawing.Point(20, 20);

            // Location and width are provisional. OnLoad resets Top, and DoLayout resets Width to
            // ExactWidth and recomputes Left.
            this.grid1.Width = this.grid1.ExactWidth + 30;
		}
		/// <summary>
		/// Helper sets the labels and titles literals.
		/// </summary>
		private void InitializeLiterals()
		{
		}

		/// <summary>
		/// Resyncs the validation drop downs for the single grid on the panel.
		/// </summary>
		protected override void ResyncToModel()
		{
			// The base helper receives grid1, the only grid on the panel.
			this.ResyncSingleGridToModel(grid1);
		}

		/// <summary>
		/// The definite element's test info in the grid: its setting, delay and characteristic,
		/// times, test voltage and current.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid)
		{
			// The cast throws InvalidCastException unless the element's TestInfo is the
			// definite-time frequency type.
			Obsaro.F6.Model.Wizard.WizFrequencyElementTestInfoDefiniteTime oTestInfo = (Obsaro.F6.Model.Wizard.WizFrequencyElementTestInfoDefiniteTime)m_oElement.TestInfo;
			// The banner is the cell at row 1, column 1. The designer covers it across columns
			// 1–6.
			oGrid.SetCellValue(BNR, RHD, Title);
			BindReferenceProperty(oGrid, CSET, VAL, this, oTestInfo.TargetSetting, false);
			BindReferenceProperty(oGrid, SMUL, VAL, this, oTestInfo.TargetSettingMultiplier, false);
			BindReferenceProperty(oGrid, DTDL, VAL, this, oTestInfo.DefiniteTimeDelay, true);
			// All panels share the static list. Entries show their Display text and store their
			// Value, and s_oDefTime is passed along with the binding.
			oGrid.SetChoiceDatasourceBinding(CHAR, VAL, this, null, oTestInfo.CharacteristicProp, "Characteristic",
				s_cDTimeCharsData, "Display", "Value", s_oDefTime);
			BindReferenceProperty(oGrid, DMUL, VAL, this, oTestInfo.DTDelayMultiplier, false);
			BindReferenceProperty(oGrid, ADDT, VAL, this, oTestInfo.AdditionalTime, true);
			BindReferenceProperty(oGrid, SDUR, VAL, this, oTestInfo.StarterDuration, true);
			BindReferenceProperty(oGrid, TESV, VAL, this, oTestInfo.TestVoltage, false);
			BindReferenceProperty(oGrid, TESC, VAL, this, oTestInfo.TestCurrent, false);
			BindReferenceProperty(oGrid, REST, VAL, this, oTestInfo.ResetTime, true);
			oGrid.SetCheckBoxBinding(DROP, VAL, this, null, oTestInfo, "IsRampDropOffTest");
		}

		#endregion
		#region ICellChangeListener implementation
		/// <summary>
		/// Reponds to grid changes to the grid model.
		/// </summary>
		/// <param name="oSrcGrid">Source grid of the change.</param>
		/// <param name="ixRow">Grid row.</param>
		/// <param name="ixCol">Grid col.</param>
		/// <param name="oDataSource">Data source bound to the row.</param>
		/// <param name="sDataMember">Property changed on the data source.</param>
		/// <param name="oTag">Tag of the changed cell.</param>
		/// <param name="oNewValue">New value.</param>
		/// <param name="oOldValue">Old value.</param>
		public void CellChanged(Obsaro.UI.Grid.BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember,
			object oTag, object oNewValue, object oOldValue)
		{
            // A change to SettingName rebinds the setting through HookupSetting and does not raise
            // NotifyModelChanged here. The direct cast throws if the data source is not a
            // ReferenceTestInfoProperty. A non-string new value arrives as null.
            if (sDataMember == "SettingName")
                HookupSetting((ReferenceTestInfoProperty)oDataSource, oNewValue as string);
            else
                // For any change to the grid, set the wizard panel dirty flag.
                this.NotifyModelChanged(false);
		}

		#endregion

        #region IDisposable Implementation
		private void DoLayout()
		{
			// The +30 width from InitializeGrid is dropped here.
			this.grid1.Width = this.grid1.ExactWidth;

			// Centres the grid, with integer division truncating. At the designer sizes, (900 −
			// 742) / 2 = 79, which matches the designer's Left.
			this.grid1.Left = (this.Width - this.grid1.Width)/2;
            
            // Keeps a 10-pixel bottom margin. With a client height of 425 and a button height of
            // 28, Top = 425 − 38 = 387.
            btnTolerances.Top = this.ClientSize.Height - (10 + btnTolerances.Height);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Base disposal runs last, after the designer components are released.
			base.Dispose( disposing );
		}
#endregion

        #region Windows Form Designer Code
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
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle10 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle13 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle14 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			this.btnTolerances = new Obsaro.UI.Shared.HintPanelButton(this.components);
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnTolerances
			// 
			this.btnTolerances.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(212)))), ((int)(((byte)(228)))), ((int)(((byte)(250)))));
			this.btnTolerances.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnTolerances.ForeColor = System.Drawing.Color.DarkBlue;
			this.btnTolerances.Location = new System.Drawing.Point(650, 360);
			this.btnTolerances.Name = "btnTolerances";
			this.btnTolerances.Size = new System.Drawing.Size(214, 28);
			this.btnTolerances.TabIndex = 39;
			this.btnTolerances.Text = "$Custom Tolerances...";
			this.btnTolerances.UseVisualStyleBackColor = false;
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SelectCurrentCell;
			this.grid1.ColCount = 6;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 200),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 80),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 125),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 100),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 100),
																									  new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 115)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 4),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 5),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 5, 5),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 4, 8, 5),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 4, 9, 5),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 4, 10, 5),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 4, 13, 5),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 3, 14, 6),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 5),
																									Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 4, 12, 5)});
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
			this.grid1.Location = new System.Drawing.Point(79, 5);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "$Definite Time Underfrequency Test Details (81 Element)   DTUFnPh  F>";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
			gridRangeStyle2.StyleInfo.BaseStyle = "DeadCell";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle3.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle3.StyleInfo.Text = "$Value";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle4.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle4.StyleInfo.Text = "$Units";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle5.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle5.StyleInfo.Text = "$Comments";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Setting Reference";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
			gridRangeStyle7.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Frequency Setting";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 6, 4);
			gridRangeStyle8.StyleInfo.BaseStyle = "";
			gridRangeStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle10.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle10.StyleInfo.Text = "$Minimum Operation Multiplier";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
			gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle13.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle14.StyleInfo.Text = "$Definite Time Delay";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 3, 5, 4);
			gridRangeStyle15.StyleInfo.BaseStyle = "";
			gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
			gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle16.StyleInfo.Text = "$Characteristic";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 5, 6, 6);
			gridRangeStyle17.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle17.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(7);
			gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle18.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
			gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle19.StyleInfo.Text = "$Definite Time Delay Multiplier";
			gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 3);
			gridRangeStyle20.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle20.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 4);
			gridRangeStyle21.StyleInfo.BaseStyle = "";
			gridRangeStyle21.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 6, 9, 6);
			gridRangeStyle22.StyleInfo.BaseStyle = "";
			gridRangeStyle22.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle11 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
			gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle11.StyleInfo.Text = "$Additional Time";
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
			gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle12.StyleInfo.Text = "$Starter Duration";
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
			gridRangeStyle23.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle23.StyleInfo.Text = "$Test Voltage";
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
			gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle24.StyleInfo.Text = "$Test Current";
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
			gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle25.StyleInfo.Text = "$Reset Time";
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
			gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle26.StyleInfo.Text = "$Ramp drop off test";
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 3);
			gridRangeStyle27.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle27.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
																									gridRangeStyle1,
																									gridRangeStyle2,
																									gridRangeStyle3,
																									gridRangeStyle4,
																									gridRangeStyle5,
																									gridRangeStyle6,
																									gridRangeStyle7,
																									gridRangeStyle8,
																									gridRangeStyle10,
																									gridRangeStyle13,
																									gridRangeStyle14,
																									gridRangeStyle15,
																									gridRangeStyle16,
																									gridRangeStyle17,
																									gridRangeStyle18,
																									gridRangeStyle19,
																									gridRangeStyle20,
																									gridRangeStyle21,
																									gridRangeStyle22,
																									gridRangeStyle11,
																									gridRangeStyle12,
																									gridRangeStyle23,
																									gridRangeStyle24,
																									gridRangeStyle25,
																									gridRangeStyle26,
																									gridRangeStyle27});
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExcelWithFloatExpand;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 14;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
																										new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
																										new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 33),
																										new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 5)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeValues;
			this.grid1.Size = new System.Drawing.Size(742, 340);
			this.grid1.SizingParent = this;
			this.grid1.SmartSizeBox = false;
			this.grid1.TabIndex = 38;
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
			// UfElementDetailsPanelDefinteTuf
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.btnTolerances);
			this.Controls.Add(this.grid1);
			this.Name = "UfElementDetailsPanelDefinteTuf";
			this.Size = new System.Drawing.Size(900, 425);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);
		}
        #endregion
        #region Static Variables

        /// <summary>
        /// These are shared by all instances: the characteristic found by lookup and the two-entry
        /// choice list built from it.
        /// </summary>
        static TimeCharacteristic s_oDefTime;		static List<DataSourceElement> s_cDTimeCharsData;
		#endregion

		#region Internal Consts
		// Implementation Constants
		private const int RHD = 1;
		/// <summary>
		/// These are column indices. In the designer layout, column 1 holds row headers, 2 is
		/// headed Value, 3 Units, 4–5 (covered together) Comments, and 6 Setting Reference.
		/// </summary>
		private const int VAL = 2;
		private const int UNI = 3;
		private const int COM = 4;
		private const int REF = 6;
		/// <summary>
		/// These are row indices. They follow the designer's row headers from the banner in row 1
		/// down to the ramp drop-off row 14. Row 7 is a 5-pixel invisible spacer and has no
		/// constant.
		/// </summary>
		private const int BNR = 1;
		private const int CHDR = 2;
		private const int CSET = 3;
		private const int SMUL = 4;
		private const int DTDL = 5;
		private const int CHAR = 6;
		private const int DMUL = 8;
		private const int ADDT = 9;
		private const int SDUR = 10;
		private const int TESV = 11;
		private const int TESC = 12;
		private const int REST = 13;
		private const int DROP = 14;
		#endregion
		#region Private Controls
		/// <summary>
		/// The designer container. It owns btnTolerances and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Obsaro.UI.Shared.HintPanelButton btnTolerances;
		private Obsaro.UI.Grid.BoundGrid grid1;
		#endregion
	}
}
