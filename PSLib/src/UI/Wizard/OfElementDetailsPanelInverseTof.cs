/*
 * Shows and edits an inverse-time overfrequency element's test settings in one Syncfusion grid,
 * with a button for the element's custom tolerances. The constructor stores the element, builds
 * the designer controls, styles the grid cells, and only then wires the button and dropdown
 * handlers. ResyncGridToModel writes the element's test info into the grid and binds each
 * reference property with this panel as listener, so later cell edits come back through
 * CellChanged. Dropdown clicks are routed by cell to a characteristic menu, an auto-lookup dialog
 * or the inherited settings menu. On every layout pass the grid is re-centred and the button is
 * pinned to the bottom.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.UI.Shared;
using Obsaro.UI.Grid;




using Obsaro.F6.Model.Wizard;
using Obsaro.F6.Model;

using Obsaro.Preferences;
using Obsaro.PSLib.Util;


namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Wizard panel for an inverse-time overfrequency test. Grid edits flow back to the element
	/// through CellChanged.
	/// </summary>
	public class OfElementDetailsPanelInverseTof : WizardInnerPanelBase, ICellChangeListener
	{
		// -------------------------------------------------------------
		// Global constants
		// -------------------------------------------------------------
		#region Global Constants

		private const int RHD = 1;
		/// <summary>
		/// Column indexes. Column 0 is hidden and holds each row's tag.
		/// </summary>
		private const int VAL = 2;
		/// <summary>
		/// UNI and COM match the units and comments headers that the designer places in row 2,
		/// columns 3 and 4.
		/// </summary>
		private const int UNI = 3;
		private const int COM = 4;

		/// <summary>
		/// Null until the characteristic cell's dropdown is first opened, then kept and reused for
		/// the life of the panel.
		/// </summary>
		private PopupMenu m_oMenuTimeCharacteristics = null;

		/// <summary>
		/// REF is both the setting-reference column and, in the dropdown handler, the literal 6
		/// that the characteristic row also uses.
		/// </summary>
		private const int REF = 6;
		private const int LKU = 7;

		/// <summary>
		/// Row indexes. Row 8 has no constant because it is a 5-pixel spacer row.
		/// </summary>
		private const int BNR = 1;
		/// <summary>
		/// CHDR is the column-header row; the rows from CSET to DROP hold data, and the designer
		/// sets their headers in column 1.
		/// </summary>
		private const int CHDR = 2;
		private const int CSET = 3;
		private const int SMUL = 4;
		private const int TCM = 5;
		private const int CHAR = 6;
		private const int AUTO = 7;
		/// <summary>
		/// MAXT starts at 9 because row 8 is the spacer between the curve rows and the timing rows.
		/// </summary>
		private const int MAXT = 9;
		private const int ADDT = 10;
		private const int DMIN = 11;
		private const int MTRP = 12;
		private const int TESV = 13;
		private const int TESC = 14;
		private const int SDUR = 15;
		private const int REST = 16;
		private const int DROP = 17;

		#endregion Global Constants
		// -------------------------------------------------------------
		// -------------------------------------------------------------
		// Control Declarations
		// -------------------------------------------------------------
		#region Controls

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// DoLayout keeps this button 10 pixels above the panel's bottom edge.
		/// </summary>
		private HintPanelButton btnTolerances;

		/// <summary>
		/// The panel's only grid; ResyncToModel fills it, and its dropdown event drives all the
		/// popups.
		/// </summary>
		private BoundGrid grid1;

		#endregion
		// -------------------------------------------------------------
		// -------------------------------------------------------------
		// Construction
		// -------------------------------------------------------------
		#region Construction
		public OfElementDetailsPanelInverseTof() : this(new WizOfElement())
		{
		}

		/// <summary>
		/// The parameterless constructor passes a fresh WizOfElement, so m_oElement is never null
		/// here.
		/// </summary>
		public OfElementDetailsPanelInverseTof(WizOfElement oElement) 
		{
			// Stored first because the handlers and ResyncGridToModel all read the element.
			m_oElement = oElement;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must come after InitializeComponent, which creates grid1; before that call the field
			// is null.
			InitializeGrid();
			InitializeLiterals();

			// These handlers are wired after the grid is styled, so setup does not trigger them.
			btnTolerances.Click += new EventHandler(btnTolerances_Click);
			grid1.CurrentCellShowingDropDown += new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown);

		}


		/// <summary>
		/// base.OnLoad runs before the repositioning, so the grid's top is set to 5 after the base
		/// load logic.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// This overrides the designer location once the panel loads.
			grid1.Top = 5;
			// The designer bounds overlap: the grid reaches y = 410 and the button starts at y =
			// 360. This keeps the button visible above the grid.
			btnTolerances.BringToFront();
		}

		/// <summary>
		/// This re-centres the grid and pins the button to the bottom on every layout pass.
		/// </summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			DoLayout();
		}

		#endregion
		// -------------------------------------------------------------

		private void grid1_CurrentCellShowingDropDown(object sender, Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventArgs e)
		{
			// Dropdown clicks are routed by position. The row 6 check runs first, so a click in
			// column 6 of the characteristic row opens the characteristic menu, not the settings
			// menu.
			var gcc = grid1.CurrentCell;

			//cancel the default behavior.
			if (gcc.RowIndex == 6)
			{
				// Cancelling stops the grid's own dropdown, so only the popup menu appears.
				e.Cancel = true;

				// The menu is built only once, on first use, and reused afterwards.
				if (m_oMenuTimeCharacteristics == null)
				{
					EventHandler oEH = new EventHandler(MenuTimeCharacteristics_Clicked);
					// The menu lists the library's overfrequency time characteristics. Each item's
					// click goes to MenuTimeCharacteristics_Clicked, which reads the chosen
					// characteristic from the item's Tag.
					m_oMenuTimeCharacteristics = PSMenuHelper.BuildMenuTimeCharacteristics(
						DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicsOfType(ETimeFunction.OverFrequency), oEH, null, true);
				}
			
				// The popup opens 10 pixels right of and below the cell's top-left corner. For
				// example, a cell at (200, 150) shows it at (210, 160).
				Rectangle rc = grid1.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(grid1.CurrentCell.RowIndex, grid1.CurrentCell.ColIndex));
				m_oMenuTimeCharacteristics.Show(grid1, new Point(rc.X + 10, rc.Y + 10));
				// Returning here keeps the column-6 branch below from running as well.
				return;
			}

			if (gcc.ColIndex == 6)
			{
				e.Cancel = true;

				// 7 - Auto look up.
				if (gcc.RowIndex == 7)
				{
					// The dialog gets the relay and the element; only an OK result changes the
					// model.
					using (AutoLookupWithSettingsDlg dlg = new AutoLookupWithSettingsDlg(Relay, this.m_oElement))
					{

						if (dlg.ShowDialog() == DialogResult.OK)
						{
							// The characteristic is found from the dialog's lookup and family.
							// This path writes only the model and notifies with true, while the
							// menu path writes the two grid cells directly.
							m_oElement.TestInfo.CharacteristicProp.Characteristic = 
								DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(ETimeFunction.OverFrequency, dlg.Lookup, dlg.Family);		            
							NotifyModelChanged(true);
						}
					}
				}
				else if (SettingsMenu != null)
				{
					// Any other column-6 row opens the settings menu, but only when the base
					// supplies one.
					int ixRow = gcc.RowIndex;
					Rectangle rc = grid1.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(ixRow, 6));
					// The settings menu finds the target row through the tag on that row's hidden
					// column-0 cell.
					SettingsMenu.ParentBarItem.Tag = this.grid1[ixRow, 0].Tag;
					SettingsMenu.Show(this.grid1, new Point(rc.X + 10, rc.Y + 10));
					// This ends the edit and clears the current cell, so the grid's own dropdown
					// does not stay active under the popup.
					gcc.EndEdit();
					gcc.MoveTo(-1,-1);

				}
			}

		}

		/// <summary>
		/// The sender is the clicked menu item. A sender that is not a BarItem, or a Tag that is
		/// not a TimeCharacteristic, makes the cast throw.
		/// </summary>
		private void MenuTimeCharacteristics_Clicked(object oSender, EventArgs e)
		{
			TimeCharacteristic oTC = (TimeCharacteristic)((BarItem)oSender).Tag;

			m_oElement.TestInfo.CharacteristicProp.Characteristic = oTC;

			// The model is set first, then the value column of the characteristic and auto-lookup
			// rows is refreshed. A null characteristic leaves the lookup label empty.
			grid1.SetCellValue(6, 2, oTC);
			grid1.SetCellValue(7, 2, oTC != null ? oTC.LookupLabel : string.Empty);

		}

		#region Internal Routines
		// -------------------------------------------------------------
		// Internal routines
		// -------------------------------------------------------------

		private void btnTolerances_Click(object sender, EventArgs e)
		{
			// Defaults are copied only on first use, so the dialog edits the element's own
			// tolerances rather than the shared defaults.
			if (m_oElement.LocalToleranceInfo == null)
			{
				// The copy is taken from the time-delay-function pickup defaults.
				m_oElement.LocalToleranceInfo = Model.DefaultTolerances.CopyFromDefaultTolerance(EWizTolerance.TimeDelayFunctionPickup);
			}
			using (TolerancesDialog dlg = new TolerancesDialog(m_oElement.LocalToleranceInfo))
			{
				// The dialog is owned by the top-level window, and its result is not read here.
				dlg.ShowDialog(this.TopLevelControl);
			}
		}

		private void InitializeGrid()
		{
			// BeginUpdate and EndUpdate bracket the styling so that the grid repaints once at the
			// end.
			grid1.BeginUpdate();

			// Column 0 stays hidden but still carries the row tags that the settings menu reads.
			grid1.HideRows[0] = grid1.HideCols[0] = true;
			grid1.ColWidths[AUTO] = StylePreferences.GridButtonCellWidth;
			// This overrides the designer setting of false.
			grid1.UseNewLayoutApproach = true;
			grid1.SetBaseStyle(CSET, 3, EGridBaseStyle.ReadOnlyDropdown);

			grid1.SetBaseStyle(MAXT, 3, EGridBaseStyle.AnyPositiveDouble);
			grid1.SetBaseStyle(ADDT , 3, EGridBaseStyle.AnyPositiveDouble);
			grid1.SetBaseStyle(DMIN, 3, EGridBaseStyle.AnyPositiveDouble );
			grid1.SetBaseStyle(MTRP, 3, EGridBaseStyle.AnyPositiveDouble );
			grid1.SetBaseStyle(SDUR, 3, EGridBaseStyle.AnyPositiveDouble);
			grid1.SetBaseStyle(REST, 3, EGridBaseStyle.AnyPositiveDouble);
			grid1.SetBaseStyle(CHAR, VAL, EGridBaseStyle.ReadOnlyDropdown);
			grid1.SetBaseStyle(AUTO, VAL, EGridBaseStyle.ReadOnlyDropdown);

			// Setting-reference cells are read-only for the CSET–SMUL, TCM, AUTO and MAXT–REST
			// rows.
			grid1.SetBaseStyle(EGridBaseStyle.ReadOnly,GridRangeInfo.Cells(CSET, REF, SMUL, REF));
			grid1.SetBaseStyle(EGridBaseStyle.ReadOnly,GridRangeInfo.Cell(TCM, REF));
			grid1.SetBaseStyle(EGridBaseStyle.ReadOnly,GridRangeInfo.Cell(AUTO, REF));
			grid1.SetBaseStyle(EGridBaseStyle.ReadOnly,GridRangeInfo.Cells(MAXT,REF,REST,REF));

			grid1.EndUpdate();

			// Positioning
			grid1.Location = new Point(20,20);
			// DoLayout later resets the width to ExactWidth without the 30-pixel margin.
			grid1.Width = grid1.ExactWidth + 30;
		}

		private void InitializeLiterals()
		{
		}

		/// <summary>
		/// Hands the panel's single grid to the base's single-grid resync.
		/// </summary>
		protected override void  ResyncToModel()
		{
			ResyncSingleGridToModel(grid1);
		}

		/// <summary>
		/// The inverse element's test info in the grid: its curve and lookup, setting, time dial,
		/// times, test voltage and current.
		/// </summary>
		protected override void ResyncGridToModel(BoundGrid oGrid)
		{
			// The cast throws if the element carries any other kind of test info, so this panel
			// needs inverse-time frequency test info.
			WizFrequencyElementTestInfoInverseTime oTestInfo = (WizFrequencyElementTestInfoInverseTime)m_oElement.TestInfo;
			TimeCharacteristic oCurve = oTestInfo.CharacteristicProp.Characteristic;
			oGrid.SetCellValue(BNR, RHD, Title);
			oGrid.SetCellValue(CHAR, VAL, oCurve);
			// With no curve, the lookup cell is left empty; the menu handler follows the same
			// rule.
			oGrid.SetCellValue(AUTO, VAL, oCurve != null ? oCurve.LookupLabel : string.Empty);
			// The last argument is false for the setting, multiplier, voltage and current rows and
			// true for the time rows.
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
			// The binding names the property as a string, so it must match the test info's member
			// name exactly.
			oGrid.SetCheckBoxBinding(DROP, VAL, this, null, oTestInfo, "IsRampDropOffTest");
		}

		/// <summary>
		/// Called for edits to cells bound with this panel as listener. oDataSource is the bound
		/// object and sDataMember is the edited member's name.
		/// </summary>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixColumn,
			object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			// A setting-name edit is handled by HookupSetting alone and returns before
			// NotifyModelChanged.
			if (sDataMember == "SettingName")
			{
				this.HookupSetting((ReferenceTestInfoProperty)oDataSource, oNewValue as string);
				return;
			}

			// Every edit other than a setting name notifies with false, unlike the auto-lookup
			// path, which passes true.
			NotifyModelChanged(false); 
		}

		private void DoLayout()
		{
			// This drops the 30-pixel margin that InitializeGrid added, so the grid is exactly as
			// wide as its contents.
			grid1.Width = grid1.ExactWidth;
			// For example, a panel 900 wide with a grid 720 wide gives Left = 90.
			grid1.Left = (this.Width - grid1.Width) / 2;
			// For example, a client height of 425 and a button height of 28 give Top = 425 − 38 =
			// 387.
			btnTolerances.Top = this.ClientSize.Height - (10 + btnTolerances.Height);
		}
		#endregion
		// -------------------------------------------------------------
		// -------------------------------------------------------------
		#region Designer Code
		// -------------------------------------------------------------

		protected override void Dispose( bool disposing )
		{
			// The container owns btnTolerances, which was created with it. grid1 is not in the
			// container and, as a child control, is disposed with the panel by the base Dispose.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SingleClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.SurroundingGridLinesColored;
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
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 4, 13, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 4, 14, 5)});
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
			gridRangeStyle1.StyleInfo.Text = "$Inverse Time Overfrequency Test Details (81 Element)   TOFnPh  F>";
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
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.EnhanceWithColumnSpan|Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SizeToFitText;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 17;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 33),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 5)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CellsProperty;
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
			// 
			// OfElementDetailsPanelInverseTof
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.btnTolerances);
			this.Controls.Add(this.grid1);
			this.Name = "OfElementDetailsPanelInverseTof";
			this.Size = new System.Drawing.Size(900, 425);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
		// -------------------------------------------------------------
	}
}
