/*
 * Shows and edits the definite-time undervoltage test settings of one wizard element in a single
 * bound grid, with a button for custom tolerances. The constructor builds the controls, styles the
 * grid, and fills a static characteristic list that every instance shares: a None entry plus the
 * library's DT characteristic. ResyncGridToModel binds each row to the element's definite-time
 * TestInfo and hides the ramp-type and sequence rows when they do not apply. Edits come back
 * through CellChanged, which either rewires a setting reference or reports a model change.
 * DoLayout centres the grid and pins the button near the bottom edge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.UI.Grid;

using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6;
using Obsaro.UI.Shared;
using Obsaro.Util;

namespace Obsaro.PSLib.UI.Wizard
{
	public class UvElementDetailsPanelDefinteTuv : WizardInnerPanelBase, ICellChangeListener
	{
		#region Class Data
		/// <summary>
		/// Owns btnTolerances, which is created with this container, so disposing it releases the
		/// button.
		/// </summary>
		private System.ComponentModel.IContainer components;
	    private Obsaro.UI.Shared.HintPanelButton btnTolerances;
		private Obsaro.UI.Grid.BoundGrid grid1;

		/// <summary>
		/// Static, so every panel shares the last looked-up default characteristic; it is also the
		/// default value passed to the CHAR binding.
		/// </summary>
		private static TimeCharacteristic s_oDefTime;
		/// <summary>
		/// Shared by all instances and built at most once, in the constructor.
		/// </summary>
		private static List<DataSourceElement> m_cDTimeCharsData;

		/// <summary>
		/// Grid column indexes. RHD is also used as a row index: both it and BNR equal 1, so the
		/// banner cell is (1,1).
		/// </summary>
		private const int RHD = 1;
        private const int VAL = 2;
        private const int UNI = 3;
        private const int COM = 4;
        private const int REF = 6;
        /// <summary>
        /// Grid row indexes; they match the row headers set in InitializeComponent, for example
        /// DTDL is row 6, "Definite Time Delay".
        /// </summary>
        private const int BNR = 1;
        private const int CHDR = 2;
        private const int CSET = 3;
        private const int SMUL = 4;
        private const int BSRM = 5;
        private const int DTDL = 6;
        private const int CHAR = 7;
        private const int DMUL = 9;
        private const int ADDT = 10;
        private const int SDUR = 11;
        private const int REST = 12;
        private const int DROP = 13;
        private const int IOI2 = 14;
		#endregion

		#region Construction and Destruction
		/// <summary>
		/// Designer path: binds the panel to a fresh WizUvElement.
		/// </summary>
		public UvElementDetailsPanelDefinteTuv()
			: this(new WizUvElement())
		{
		}

		public UvElementDetailsPanelDefinteTuv(WizElementBase oElement)
		{
			m_oElement = oElement;
			// InitializeComponent must run first because InitializeGrid and the event wiring
			// dereference grid1 and btnTolerances.
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();
			btnTolerances.Click += new EventHandler(btnTolerances_Click);
			grid1.CurrentCellShowingDropDown += new GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown);

            // The characteristic list is static and built once for all instances, only when the
            // library is already loaded; if the library is null on first construction, later
            // panels retry here.
            if (m_cDTimeCharsData == null && DeviceFunctionBase.CharacteristicsLibrary != null)
            {
                s_oDefTime = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(ETimeFunction.UnderVoltage, "DT", "COMMON");
                m_cDTimeCharsData = new List<DataSourceElement>();
                // The null value is the "None" choice, so picking it stores no characteristic.
                m_cDTimeCharsData.Add(new DataSourceElement(null, SR.TimeCharacteristic_None));
                m_cDTimeCharsData.Add(new DataSourceElement(s_oDefTime, s_oDefTime.Name));
            }
		}
		#endregion

		#region Event Handlers
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			grid1.Top = 5;
            // Keeps the button drawn above the grid wherever the two overlap.
            btnTolerances.BringToFront();

			// The lookup is repeated on load while CharacteristicsLibrary is set.
			if (DeviceFunctionBase.CharacteristicsLibrary != null)
				s_oDefTime = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(ETimeFunction.UnderVoltage, "DT", "COMMON");
        }
		
		/// <summary>
		/// Base layout is skipped; placement of both controls is done entirely in DoLayout.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			DoLayout();
		}

		/// <summary>
		/// Adjusts or replaces the pulldown for the current cell just before it opens.
		/// </summary>
		void grid1_CurrentCellShowingDropDown(object oSender, GridCurrentCellShowingDropDownEventArgs e)
		{
			GridCurrentCell currCell = grid1.CurrentCell;
			// Both pulldowns are widened to 200 px and return early, so a REF-column check never
			// runs for these rows.
			if (currCell.RowIndex == CHAR || currCell.RowIndex == BSRM)
			{
                e.Size = new Size(200, e.Size.Height);
                return;
            }
 
			// A click on a setting-reference cell cancels the grid's own dropdown and opens
			// SettingsMenu instead, tagged with the row's hidden column-0 tag so the menu knows
			// which property it edits.
			if ( currCell.ColIndex == REF && SettingsMenu != null)
			{
                e.Cancel = true;
                int iRow = currCell.RowIndex;
                // The rectangle is in grid coordinates, which matches the grid passed to Show
                // below.
                Rectangle rectCell = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(iRow, REF));
                this.SettingsMenu.ParentBarItem.Tag = grid1[iRow, 0].Tag;
                // ADDT is reused here as a 10-pixel offset, so the menu opens 10 px right of and
                // below the cell's top-left corner.
                this.SettingsMenu.Show(grid1, new Point(rectCell.X + ADDT, rectCell.Y + ADDT));
			}
		}

		private void btnTolerances_Click(object sender, EventArgs e)
		{
			// The first click copies the definite-time voltage defaults into the element, so edits
			// in the dialog change only this element's tolerances.
			if (m_oElement.LocalToleranceInfo == null)
			{
				m_oElement.LocalToleranceInfo = Model.DefaultTolerances.CopyFromDefaultTolerance(EWizTolerance.DefiniteTimeVoltage);
			}

			// The dialog is modal, and the using block disposes it once it closes.
			using (TolerancesDialog td = new TolerancesDialog(m_oElement.LocalToleranceInfo))
			{
				td.ShowDialog(this.TopLevelControl);
			}
		}
		#endregion

		#region Initialization
		/// <summary>
		/// BeginUpdate and EndUpdate bracket the styling so the grid repaints once.
		/// </summary>
		private void InitializeGrid()
		{
			grid1.BeginUpdate();
            // Row 0 and column 0 stay hidden; column 0 still carries per-row tags read by the
            // settings menu.
            grid1.HideRows[0] = grid1.HideCols[0] = true;   // Header is for system use only
            grid1.UseNewLayoutApproach = true;

            // SetBaseStyle takes row then column. CSET (3) doubles as the units column, so DTDL,
            // ADDT, SDUR and REST get unit pulldowns at column 3. BSRM and CHAR get value
            // pulldowns at column CHDR (2).
            grid1.SetBaseStyle(CSET, UNI, EGridBaseStyle.Standard);
            grid1.SetBaseStyle(DTDL, CSET, EGridBaseStyle.Pulldown);
            grid1.SetBaseStyle(ADDT, CSET, EGridBaseStyle.Pulldown);
            grid1.SetBaseStyle(SDUR, CSET, EGridBaseStyle.Pulldown);
            grid1.SetBaseStyle(REST, CSET, EGridBaseStyle.Pulldown);
            grid1.SetBaseStyle(BSRM, CHDR, EGridBaseStyle.Pulldown);  // Pulldown cells
            grid1.SetBaseStyle(CHAR, CHDR, EGridBaseStyle.Pulldown);  // Pulldown cells

            // Removes borders from the REF column in rows 3–4, 6 and 9–12. Rows 5, 7 and 8 keep
            // their designer styles.
            grid1.SetBaseStyle(EGridBaseStyle.InvisibleBorders, GridRangeInfo.Cells(CSET, REF, SMUL, REF));
            grid1.SetBaseStyle(EGridBaseStyle.InvisibleBorders, GridRangeInfo.Cell(SMUL, REF));
            grid1.SetBaseStyle(EGridBaseStyle.InvisibleBorders, GridRangeInfo.Cell(DTDL, REF));
            grid1.SetBaseStyle(EGridBaseStyle.InvisibleBorders, GridRangeInfo.Cells(DMUL, REF, REST, REF));

			grid1.EndUpdate();
			grid1.Location = new Point(20, 20);
			// The 30 extra pixels are margins; DoLayout later resets the width to ExactWidth on
			// each layout pass.
			grid1.Width = grid1.ExactWidth + 30;			// Width of the grid plus the margins
		}

		private void InitializeLiterals()
		{
		}
		#endregion

		#region UI Initialization and UI to Model interactions
		/// <summary>
		/// Delegates with the panel's one grid.
		/// </summary>
		protected override void ResyncToModel()
		{
			ResyncSingleGridToModel(grid1);
		}

		/// <summary>
		/// Binding order follows the rows top to bottom. Each call replaces whatever the designer
		/// put in that cell.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid)
		{
            // TestInfo must be the definite-time amplitude type, or this cast throws.
            var oDefTime = (WizAmplitudeElementTestInfoDefiniteTime)m_oElement.TestInfo;

            // Replaces the designer banner text with the panel's Title.
            oGrid.SetCellValue(RHD, BNR, Title);

			// Set the V-Setting
			oGrid.SetCellValue(CSET, UNI, ((EnumLocalizer)F6Shared.Localizer).EnumString(typeof(EWizTestUnitsV), m_oElement.ParentGroup.VSettings));


			// The final flag is false for multiplier and setting rows and true for the four time
			// rows.
			BindReferenceProperty(oGrid, SMUL, VAL, this, oDefTime.TargetSettingMultiplier, false);

			// Initialize binary serach ramp type
			bool bRawSearch = m_oElement.PickupInfo.RawTest == EWizardTest.BSRHOV;
			// The ramp-type row is bound only for binary-search pickup tests and is hidden
			// otherwise, so its value stays unbound in other modes.
			if (bRawSearch)
			{
				// Initialize Binary Search Ramp Type
                oGrid.SetEnumBinding(BSRM, VAL, this, null, oDefTime, "BinarySrchRampType",
                    (EnumLocalizer)F6Shared.Localizer, typeof(EWizBinarySrchRampType));
			}

			// Visibility follows the same test as the binding above, so a visible ramp row is
			// always bound.
			oGrid.HideRows[BSRM] = !bRawSearch;
			
			// Initialize the characteristics
			oGrid.SetChoiceDatasourceBinding(CHAR, VAL, this, null, oDefTime.CharacteristicProp, "Characteristic", m_cDTimeCharsData,
				"Display", "Value", s_oDefTime);
			

			// Initialize Nominal Pickup and Nominal Time Dial
			BindReferenceProperty(oGrid, CSET, VAL, this, oDefTime.TargetSetting, false);
            // Time rows pass true as the final flag, unlike SMUL, CSET and DMUL.
            BindReferenceProperty(oGrid, DTDL, VAL, this, oDefTime.DefiniteTimeDelay, true);
            BindReferenceProperty(oGrid, DMUL, VAL, this, oDefTime.DTDelayMultiplier, false);
            BindReferenceProperty(oGrid, ADDT, VAL, this, oDefTime.AdditionalTime, true);
            BindReferenceProperty(oGrid, SDUR, VAL, this, oDefTime.StarterDuration, true);
            BindReferenceProperty(oGrid, REST, VAL, this, oDefTime.ResetTime, true);

			// Initialize drop-off mode Checkbox
			oGrid.SetCheckBoxBinding(DROP, VAL, this, null, oDefTime, "IsRampDropOffTest");


			// Initialize the IOI2 row's caption and value
            oGrid.HideRows[IOI2] = false;
            // Negative sequence wins if a group reports both flags; the caption and the bound
            // property switch together.
            if (m_oElement.ParentGroup.IsNegSeq)
            {
                // The row caption and the bound flag change together, so the checkbox always
                // matches its label.
                oGrid.SetCheckBoxBinding(IOI2, VAL, this, null, oDefTime, "Is3x2");
                oGrid.SetCellValue(IOI2, RHD, "3V2");                
            }
            else if (m_oElement.ParentGroup.IsZeroSeq)
            {
                oGrid.SetCheckBoxBinding(IOI2, VAL, this, null, oDefTime, "Is3x0");
                oGrid.SetCellValue(IOI2, RHD, "3V0");
            }
            else
            {
                // Hidden when neither flag is set, leaving the checkbox unbound.
                oGrid.HideRows[IOI2] = true;
            }
		}

        /// <summary>
        /// A change to SettingName rewires the reference property to the named setting and returns
        /// without notifying, every other edit marks the model changed.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, 
                                object oDataSource, string sDataMember, object oTag, 
                                object oNewValue, object oOldValue)
        {
            // Only "SettingName" gets special handling; every other data member falls through to
            // the notification.
            switch (sDataMember)
            {
                case "SettingName":
                    // The data source is cast without a check, so this member must only come from
                    // reference-property cells.
                    HookupSetting((ReferenceTestInfoProperty)oDataSource, oNewValue as string);
                    // Returning here skips NotifyModelChanged for a reference rewire.
                    return;
            }

            // The false argument is passed for every ordinary cell edit.
            NotifyModelChanged(false);
        }

		/// <summary>
		/// Runs on every layout pass because OnLayout calls it in place of base layout.
		/// </summary>
		private void DoLayout()
		{
			// Recomputing from ExactWidth here keeps the grid centred even after InitializeGrid
			// added margins.
			grid1.Width = grid1.ExactWidth;			// Calculate the upright width of the grid
			// Example: a 900-px-wide panel and a 730-px grid give Left = (900 − 730) / 2 = 85.
			grid1.Left = (Width - grid1.Width) / 2;	// Center it horizontally
            // ADDT again serves as a 10-pixel bottom margin for the tolerances button.
            btnTolerances.Top = ClientSize.Height - (ADDT + btnTolerances.Height);
        }

		// Do not need to handle changes to the model
		#endregion

		#region Implementation
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			// Base disposal still runs, which also disposes child controls such as grid1.
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle15 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle16 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle17 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle18 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle19 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle20 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle21 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle22 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle26 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle34 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle35 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle36 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle37 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle38 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle39 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle40 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle41 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle42 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle43 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle44 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle45 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle46 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle47 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle48 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle49 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle50 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
            this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectionMoveThenActivate;
            this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.DoNothing;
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
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 6, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 4, 9, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 4, 10, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 4, 12, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 5, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 3, 14, 6)});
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
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle15.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle15.StyleInfo.Text = "$Definite Time Undervoltage Test Details (27 Element)   DTUVnPh  V>";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle16.StyleInfo.BaseStyle = "DeadCell";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle17.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle17.StyleInfo.Text = "$Value";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle18.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle18.StyleInfo.Text = "$Units";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle19.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle19.StyleInfo.Text = "$Comments";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle20.StyleInfo.BaseStyle = "ColumnHeader2";
            gridRangeStyle20.StyleInfo.Text = "$Setting Reference";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle21.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle21.StyleInfo.Text = "$Voltage Setting";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 4, 4);
            gridRangeStyle22.StyleInfo.BaseStyle = "";
            gridRangeStyle22.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle26.StyleInfo.Text = "$Minimum Operation Multiplier";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle29.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle29.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle30.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle30.StyleInfo.Text = "$Binary Search Ramp Type";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
            gridRangeStyle31.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle31.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle34.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle34.StyleInfo.Text = "$Definite Time Delay";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 3, 6, 4);
            gridRangeStyle35.StyleInfo.BaseStyle = "";
            gridRangeStyle35.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle36.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle36.StyleInfo.Text = "$Characteristic";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 4);
            gridRangeStyle37.StyleInfo.BaseStyle = "";
            gridRangeStyle37.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 5, 7, 6);
            gridRangeStyle38.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle38.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(8);
            gridRangeStyle39.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle39.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle40.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle40.StyleInfo.Text = "$Definite Time Delay Multiplier";
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 3);
            gridRangeStyle41.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle41.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 4);
            gridRangeStyle42.StyleInfo.BaseStyle = "";
            gridRangeStyle42.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 6, 10, 6);
            gridRangeStyle43.StyleInfo.BaseStyle = "";
            gridRangeStyle43.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
            gridRangeStyle44.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle44.StyleInfo.Text = "$Additional Time";
            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle45.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle45.StyleInfo.Text = "$Starter Duration";
            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle46.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle46.StyleInfo.Text = "$Reset Time";
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
            gridRangeStyle47.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle47.StyleInfo.Text = "$Ramp drop off test";
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 3);
            gridRangeStyle48.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle48.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle49.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle49.StyleInfo.Text = "$3V0/3V2";
            gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
            gridRangeStyle50.StyleInfo.Text = "";
            this.grid1.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle15,
            gridRangeStyle16,
            gridRangeStyle17,
            gridRangeStyle18,
            gridRangeStyle19,
            gridRangeStyle20,
            gridRangeStyle21,
            gridRangeStyle22,
            gridRangeStyle26,
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle34,
            gridRangeStyle35,
            gridRangeStyle36,
            gridRangeStyle37,
            gridRangeStyle38,
            gridRangeStyle39,
            gridRangeStyle40,
            gridRangeStyle41,
            gridRangeStyle42,
            gridRangeStyle43,
            gridRangeStyle44,
            gridRangeStyle45,
            gridRangeStyle46,
            gridRangeStyle47,
            gridRangeStyle48,
            gridRangeStyle49,
            gridRangeStyle50});
            this.grid1.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeRightRangeBorders)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ProportionalResize)
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ExactElasticResize)));
            this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.grid1.RowCount = 14;
            this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 33),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 5)});
            this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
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
            // UvElementDetailsPanelDefinteTuv
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnTolerances);
            this.Controls.Add(this.grid1);
            this.Name = "UvElementDetailsPanelDefinteTuv";
            this.Size = new System.Drawing.Size(900, 425);
            ((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion
		#endregion
	}
}
