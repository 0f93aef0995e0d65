/*
 * Shows and edits the inverse-time underfrequency test details of one wizard element in a
 * fixed-layout grid, with a button below it that opens a tolerance dialog. The constructor builds
 * the designer layout, applies cell styles, and then hooks the drop-down and button events.
 * ResyncGridToModel writes the characteristic into the grid and binds each reference property to
 * its row; edits come back through CellChanged. Drop-downs on the characteristic row and in the
 * setting-reference column are cancelled and replaced by popup menus or a lookup dialog, and these
 * write straight into the element's test info. The row and column constants must stay in step with
 * the layout built in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.ComponentModel;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.F6.Model;

using Obsaro.F6.Model.Wizard;
using Obsaro.PSLib.Util;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.Wizard
{
	public class UfElementDetailsPanelInverseTuf : WizardInnerPanelBase, ICellChangeListener		
	{
        /// <summary>
        /// Null until the characteristic row first opens its drop-down; after that the same menu is
        /// reused.
        /// </summary>
        PopupMenu m_oMenuTimeCharacteristics;

        /// <summary>
        /// Column indexes into grid1. Column 5 has no name because it is covered by the comment
        /// cells in column 4 on most rows.
        /// </summary>
        const int RHD = 1;
        const int VAL = 2;
        const int UNI = 3;
        const int COM = 4;
        const int REF = 6;
        /// <summary>
        /// Used only to set its column to the button-cell width in InitializeGrid.
        /// </summary>
        const int LKU = 7;

        /// <summary>
        /// Row indexes into grid1. Row 8 is a 5-pixel spacer and has no name; these values must
        /// match the row layout and covered ranges in InitializeComponent.
        /// </summary>
        const int BNR = 1;
        const int CHDR = 2;
        const int CSET = 3;
        const int SMUL = 4;
        const int TCM = 5;
        const int CHAR = 6;
        const int AUTO = 7;
        const int MAXT = 9;
        const int ADDT = 10;
        const int DMIN = 11;
        const int MTRP = 12;
        const int TESV = 13;
        const int TESC = 14;
        const int SDUR = 15;
        const int REST = 16;
        const int DROP = 17;
        const int IOI2 = 18;

        private System.ComponentModel.IContainer components;
        private Obsaro.UI.Shared.HintPanelButton btnTolerances;
        private Obsaro.UI.Grid.BoundGrid grid1;

        ////////////////////////////////////////////////////////////////////////////
        public UfElementDetailsPanelInverseTuf () : this (new WizUfElement())
		{
		}

		////////////////////////////////////////////////////////////////////////////
		public UfElementDetailsPanelInverseTuf (WizUfElement oElement) 
		{
			// InitializeComponent must run before InitializeGrid, because grid1 is only created
			// there and InitializeGrid styles its cells. The event handlers are attached last,
			// once the grid exists.
			m_oElement = oElement;
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();

            btnTolerances.Click += new EventHandler(btnTolerances_Click);
            grid1.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown);
		}

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // This replaces the vertical position set in the designer and in InitializeGrid; the
            // horizontal position comes from DoLayout.
            grid1.Top = 5;

            // The button can overlap the grid's lower edge. For example, the grid spans 5 to 410
            // pixels, while the button's top is at 387 in a 425-pixel-high panel. Bringing the
            // button to the front keeps it clickable.
            btnTolerances.BringToFront();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            // Every layout pass re-centres the grid and pins the button to the bottom, so both
            // follow the panel's size.
            DoLayout();
        }

		////////////////////////////////////////////////////////////////////////////
		void grid1_CurrentCellShowingDropDown(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventArgs e)
		{
            GridCurrentCell cell = grid1.CurrentCell;

            // The characteristic row never shows the grid's own drop-down; it is cancelled and
            // replaced by a popup menu of characteristics anchored 10 pixels into the cell.
            if (cell.RowIndex == CHAR)
            {
                e.Cancel = true;

                // The menu is built once, on first use, and reused afterwards, so characteristics
                // added to the library later do not appear until the panel is recreated.
                if (m_oMenuTimeCharacteristics == null)
                {
                    EventHandler oEH = new EventHandler(MenuTimeCharacteristics_Clicked);

					m_oMenuTimeCharacteristics = PSMenuHelper.BuildMenuTimeCharacteristics(
						DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicsOfType(ETimeFunction.UnderFrequency), 
						oEH, null, true);
                }

                Rectangle oRect = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(grid1.CurrentCell.RowIndex, grid1.CurrentCell.ColIndex));
                m_oMenuTimeCharacteristics.Show(grid1, new System.Drawing.Point(oRect.X + 10, oRect.Y + 10));
                return;
            }

			// Column REF holds the setting-reference cells; every row except AUTO opens the shared
			// settings menu here, and AUTO opens the lookup dialog instead.
			if (cell.ColIndex == REF)       // the popup settings menu
			{
				e.Cancel = true;

				if (cell.RowIndex == AUTO)
				{
                    // The using block disposes the dialog whether or not the user confirms.
                    using (AutoLookupWithSettingsDlg dlg = new AutoLookupWithSettingsDlg(this.Relay, m_oElement))
                    {
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
							// Only an OK result changes the model; a cancelled dialog leaves the
							// characteristic unchanged and raises no change notification.
							m_oElement.TestInfo.CharacteristicProp.Characteristic =
								DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(
									ETimeFunction.UnderFrequency, dlg.Lookup, dlg.Family);

							// This path does not write the CHAR or AUTO grid cells itself, unlike
							// MenuTimeCharacteristics_Clicked.
							NotifyModelChanged(true);
                        }
                    }
				}
				else if (SettingsMenu != null)
				{
					int ixRow = cell.RowIndex;

					Rectangle oRect = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, REF));
					// The menu reads its target from this Tag, so it must be set from the hidden
					// column 0 of the clicked row before the menu is shown.
					SettingsMenu.ParentBarItem.Tag = grid1[ixRow, 0].Tag;

					SettingsMenu.Show(grid1, new System.Drawing.Point(oRect.X + 10, oRect.Y + 10));

					// Ending the edit and moving the current cell to (-1,-1) leaves no cell
					// active, so the cancelled drop-down cell is not left in edit mode behind the
					// menu.
					cell.EndEdit();
					cell.MoveTo (-1,-1);
				}
			}
        }

        void MenuTimeCharacteristics_Clicked (object oSender, EventArgs e)
        {
			// The clicked item's Tag is expected to hold a TimeCharacteristic or null; any other
			// Tag type throws on this cast.
			TimeCharacteristic oTChar = (TimeCharacteristic) ((BarItem) oSender).Tag;
            // The model is updated first, and then both grid cells that show the characteristic
            // are written directly.
            m_oElement.TestInfo.CharacteristicProp.Characteristic = oTChar;
            grid1.SetCellValue(CHAR, VAL, oTChar);
            // The AutoLookup row mirrors the chosen characteristic's lookup label and is cleared
            // when the selection is null.
            grid1.SetCellValue(AUTO, VAL, (oTChar == null)?string.Empty:oTChar.LookupLabel);
        }

		////////////////////////////////////////////////////////////////////////////
		void btnTolerances_Click(object sender, EventArgs e)
		{
			// If we click on the openDlg button and we don't have any tolerance object yet...
			// Create it.
			if (m_oElement.LocalToleranceInfo == null) 
			{
				// The tolerance object is created lazily from the frequency defaults and stored on
				// the element. Later clicks then open the same object instead of a fresh copy.
				m_oElement.LocalToleranceInfo = Model.DefaultTolerances.CopyFromDefaultTolerance(EWizTolerance.Frequency);
			}

			using (TolerancesDialog tolDialog = new TolerancesDialog (m_oElement.LocalToleranceInfo)) 
			{
				// The dialog result is not examined, and this handler raises no model-change
				// notification.
				tolDialog.ShowDialog(TopLevelControl);
			}
		}

		/////////////////////////////////////////////////////////////////////////////
		private void InitializeGrid () 
		{
            // BeginUpdate and EndUpdate bracket all style changes so the grid redraws once at the
            // end.
            grid1.BeginUpdate();

            // Row 0 and column 0 are hidden; column 0 still carries the per-row Tag that the
            // settings menu reads.
            grid1.HideRows[0] = grid1.HideCols[0] = true;
            grid1.ColWidths[LKU] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;
			// This overrides the false value set in InitializeComponent, so it must come after
			// that call.
			grid1.UseNewLayoutApproach = true;

            // In the Units column, the frequency setting row gets a data style and the six time
            // rows get a select style. The multiplier rows keep the invisible style from the
            // designer.
            grid1.SetBaseStyle(CSET, UNI, EGridBaseStyle.S_CELL_DATA);
            grid1.SetBaseStyle(MAXT, UNI, EGridBaseStyle.S_CELL_SELECT);
			grid1.SetBaseStyle(ADDT, UNI, EGridBaseStyle.S_CELL_SELECT);
            grid1.SetBaseStyle(DMIN, UNI, EGridBaseStyle.S_CELL_SELECT);
            grid1.SetBaseStyle(MTRP, UNI, EGridBaseStyle.S_CELL_SELECT);
            grid1.SetBaseStyle(SDUR, UNI, EGridBaseStyle.S_CELL_SELECT);
            grid1.SetBaseStyle(REST, UNI, EGridBaseStyle.S_CELL_SELECT);

            grid1.SetBaseStyle(CHAR, VAL, EGridBaseStyle.S_CELL_SELECT);
            grid1.SetBaseStyle(AUTO, VAL, EGridBaseStyle.S_CELL_DATA);

            // These ranges give a setting-reference cell to rows CSET..SMUL, TCM, AUTO and
            // MAXT..REST; rows TESV, TESC and DROP fall inside the last range.
            grid1.SetBaseStyle(EGridBaseStyle.S_CELL_SETTINGREF, GridRangeInfo.Cells(CSET, REF, SMUL, REF));
            grid1.SetBaseStyle(EGridBaseStyle.S_CELL_SETTINGREF, GridRangeInfo.Cell(TCM, REF));
            grid1.SetBaseStyle(EGridBaseStyle.S_CELL_SETTINGREF, GridRangeInfo.Cell(AUTO, REF));
            grid1.SetBaseStyle(EGridBaseStyle.S_CELL_SETTINGREF, GridRangeInfo.Cells(MAXT, REF, REST, REF));

			grid1.EndUpdate();
			// Both values are provisional: OnLoad resets Top to 5, and DoLayout resets Width to
			// ExactWidth and centres Left.
			grid1.Location = new System.Drawing.Point(20, 20);
			grid1.Width = grid1.ExactWidth + 30;
		}

		/////////////////////////////////////////////////////////////////////////////
		private void InitializeLiterals ()
		{
		}

		/////////////////////////////////////////////////////////////////////////////
		protected override void ResyncToModel()
		{
			ResyncSingleGridToModel (grid1);
		}

		/// <summary>
		/// The inverse element's test info in the grid: its curve and lookup, setting, time dial,
		/// times, test voltage and current.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid)
		{
			// The cast requires the element's test info to be the inverse-time frequency type; any
			// other type throws InvalidCastException here.
			WizFrequencyElementTestInfoInverseTime oTestInfo = (WizFrequencyElementTestInfoInverseTime)m_oElement.TestInfo;
			TimeCharacteristic oCurve = oTestInfo.CharacteristicProp.Characteristic;
			oGrid.SetCellValue(BNR, RHD, Title);
			oGrid.SetCellValue(CHAR, VAL, oCurve);
			oGrid.SetCellValue(AUTO, VAL, oCurve != null ? oCurve.LookupLabel : string.Empty);
			// The final argument is true for exactly the six rows whose Units cell got the select
			// style in InitializeGrid (MAXT, ADDT, DMIN, MTRP, SDUR, REST). It is false for the
			// setting, multiplier, voltage and current rows.
			BindReferenceProperty(oGrid, CSET, VAL, this, oTestInfo.TargetSetting, false);
			BindReferenceProperty(oGrid, SMUL, VAL, this, oTestInfo.TargetSettingMultiplier, false);
			BindReferenceProperty(oGrid, TCM, VAL, this, oTestInfo.TimeCurveMultiplier, false);
			BindReferenceProperty(oGrid, MAXT, VAL, this, oTestInfo.MaxTimeInitialCurrent, true);
			BindReferenceProperty(oGrid, ADDT, VAL, this, oTestInfo.AdditionalTime, true);
			BindReferenceProperty(oGrid, DMIN, VAL, this, oTestInfo.DefiniteMinimumTime, true);
			BindReferenceProperty(oGrid, MTRP, VAL, this, oTestInfo.MaximumTripTime, true);
			BindReferenceProperty(oGrid, TESV, VAL, this, oTestInfo.TestVoltage, false);
			BindReferenceProperty(oGrid, TESC, VAL, this, oTestInfo.TestCurrent, false);
			BindReferenceProperty(oGrid, SDUR, VAL, this, oTestInfo.StarterDuration, true);
			BindReferenceProperty(oGrid, REST, VAL, this, oTestInfo.ResetTime, true);
			// The ramp drop-off row is bound by property name to a checkbox rather than to a
			// reference property, and passes no tag.
			oGrid.SetCheckBoxBinding(DROP, VAL, this, null, oTestInfo, "IsRampDropOffTest");
		}

		/////////////////////////////////////////////////////////////////////////////
		public void CellChanged (BoundGrid oSrcGrid, int ixRow, int ixColumn, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			// A change to the setting name relinks the value to a relay setting; every other edit
			// only marks the model as changed.
			if (sDataMember == "SettingName") 
			{
				// The data source must be a ReferenceTestInfoProperty or the cast throws. A
				// non-string new value reaches HookupSetting as null through the as cast.
				HookupSetting ((ReferenceTestInfoProperty) oDataSource, oNewValue as string);
			} 
			else
			{
				NotifyModelChanged (false);
			}
		}

		////////////////////////////////////////////////////////////////////////////
		void DoLayout () 
		{
			// Centring uses ExactWidth; for example, with Width 900 and an exact grid width of
			// 720, Left becomes 90.
			grid1.Width = grid1.ExactWidth;
			grid1.Left = (Width - grid1.Width) / 2;
            // The button sits 10 pixels above the bottom edge; with a client height of 425 and a
            // button height of 28, Top becomes 387.
            btnTolerances.Top = this.ClientSize.Height - (10 + btnTolerances.Height);
		}

        private void grid1_CellClick(object sender, Syncfusion.Windows.Forms.Grid.GridCellClickEventArgs e)
        {

        }
		
        /// <summary>
        /// btnTolerances was created with the components container, so disposing the container
        /// disposes it too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a grid of 17 rows and 6 columns. The covered ranges merge the comment cells of
        /// columns 4 and 5 on most rows, span the banner across columns 1 to 6, and widen the
        /// characteristic cell over columns 2 to 4. The designer position (90, 5) for the 720-pixel
        /// grid in the 900-pixel panel matches the centred Left that DoLayout computes.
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle12 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle23 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle24 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle25 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle27 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
            this.btnTolerances.TabIndex = 41;
            this.btnTolerances.Text = "$Custom Tolerances...";
            this.btnTolerances.UseVisualStyleBackColor = false;
            // 
            // grid1
            // 
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCell;
            this.grid1.ColCount = 6;
            this.grid1.ColWidthEntries.Add(new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 10));
            this.grid1.ColWidthEntries.Add(new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 200));
            this.grid1.ColWidthEntries.Add(new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 80));
            this.grid1.ColWidthEntries.Add(new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 125));
            this.grid1.ColWidthEntries.Add(new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 100));
            this.grid1.ColWidthEntries.Add(new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 100));
            this.grid1.ColWidthEntries.Add(new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 115));
            this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 2, 6, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 5, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 4, 10, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 4, 12, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(15, 4, 15, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(16, 4, 16, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 4, 7, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 4, 9, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(17, 3, 17, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 4, 14, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 4, 13, 5)});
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
            this.grid1.Location = new System.Drawing.Point(90, 5);
            this.grid1.MaxRows = -1;
            this.grid1.Name = "grid1";
            this.grid1.Properties.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225)))));
            this.grid1.Properties.MarkColHeader = false;
            this.grid1.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle1.StyleInfo.Text = "$Inverse Time Underfrequency Test Details (81 Element)   TUFnPh  F>";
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
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle9.StyleInfo.Text = "$Minimum Operation Multiplier";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 3, 5, 3);
            gridRangeStyle10.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle10.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Time Curve Multiplier";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle12.StyleInfo.Text = "$Characteristic";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 5, 6, 6);
            gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle13.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle13.StyleInfo.Text = "";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle14.StyleInfo.Text = "$AutoLookup";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(8);
            gridRangeStyle15.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle16.StyleInfo.Text = "$Maximum Time, Initial Current";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle17.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle17.StyleInfo.Text = "$Additional Time";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 4);
            gridRangeStyle18.StyleInfo.BaseStyle = "";
            gridRangeStyle18.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle19.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle19.StyleInfo.Text = "$Definite Minimum Time";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 6, 12, 6);
            gridRangeStyle20.StyleInfo.BaseStyle = "";
            gridRangeStyle20.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle21.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle21.StyleInfo.Text = "$Maximum Trip Time";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
            gridRangeStyle22.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle22.StyleInfo.Text = "$Test Voltage";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle23.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle23.StyleInfo.Text = "$Test Current";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(15, 1);
            gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle24.StyleInfo.Text = "$Starter Duration";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 1);
            gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle25.StyleInfo.Text = "$Reset Time";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(17, 1);
            gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle26.StyleInfo.Text = "$Ramp drop off test";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(17, 3);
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
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle23,
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)(((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineVisibleBounds)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 17;
            this.grid1.RowHeightEntries.Add(new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10));
            this.grid1.RowHeightEntries.Add(new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 33));
            this.grid1.RowHeightEntries.Add(new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 5));
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.IncludeContent;
            this.grid1.Size = new System.Drawing.Size(720, 405);
            this.grid1.SizingParent = this;
            this.grid1.SmartSizeBox = false;
            this.grid1.TabIndex = 40;
            this.grid1.ThemesEnabled = true;
            this.grid1.UseNewLayoutApproach = false;
            this.grid1.UseRightToLeftCompatibleTextBox = true;
            this.grid1.VerticalThumbTrack = true;
            this.grid1.VMargin = 10;
            this.grid1.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.grid1.VScrollPixel = true;
            this.grid1.WatermarkString = null;
            this.grid1.WrapByColumns = false;
            this.grid1.CellClick += new Syncfusion.Windows.Forms.Grid.GridCellClickEventHandler(this.grid1_CellClick);
            // 
            // UfElementDetailsPanelInverseTuf
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnTolerances);
            this.Controls.Add(this.grid1);
            this.Name = "UfElementDetailsPanelInverseTuf";
            this.Size = new System.Drawing.Size(900, 425);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

        }


	}
}
