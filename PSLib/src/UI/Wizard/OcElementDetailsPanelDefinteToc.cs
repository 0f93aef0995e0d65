/*
 * A WinForms wizard panel lets the user edit the definite-time overcurrent test details of a
 * WizOcElement through one BoundGrid. The constructor builds the designer controls, applies
 * per-cell styles and, the first time a characteristics library is available, fills a static
 * choice list that every instance then shares. ResyncGridToModel writes values into the grid and
 * binds its rows to the element's test info. Edits come back through CellChanged, which either
 * hooks up a setting reference or tells the model the panel changed. The dropdown handler widens
 * the combo cells and replaces the reference-column dropdown with the settings menu.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;
using Obsaro.UI;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Panel for the definite time overcurrent element test details.
	/// </summary>
	public class OcElementDetailsPanelDefinteToc : WizardInnerPanelBase, ICellChangeListener
	{
		/// <summary>
		/// Static, so it is shared by every panel. Its value is the default choice in the
		/// Characteristic row's binding, and OnLoad refreshes it.
		/// </summary>
		static TimeCharacteristic s_oDefTime = null;
		/// <summary>
		/// Static despite its prefix. It is built once, by the first constructor that finds the
		/// library set. If the library is null at that point, the list stays null and a later
		/// construction tries again.
		/// </summary>
		static List<DataSourceElement> m_cDTimeCharsData;

		#region Row IDs

		/// <summary>
		/// These are grid indices, valid because InitializeGrid hides header row 0 and column 0.
		/// RHD, VAL, UNI, COM and REF are columns; the constants below are rows. ADDT (10) is also
		/// used as a 10-pixel offset in the dropdown handler and in DoLayout.
		/// </summary>
		private const int RHD					= 1;
		private const int VAL					= 2;
		private const int UNI					= 3;
		private const int COM					= 4;
		private const int REF					= 6;
		/// <summary>
		/// Row 8 has no constant: it is the 5-pixel spacer row in the designer layout.
		/// </summary>
		private const int BNR					= 1;
		private const int CHDR					= 2;
		private const int CSET					= 3;
		private const int SMUL					= 4;
		private const int BSRM					= 5;
		private const int DTDL					= 6;
		private const int CHAR					= 7;
		private const int DMUL					= 9;
		private const int ADDT					= 10;
		private const int SDUR					= 11;
		private const int REST					= 12;        
		private const int DROP					= 13;        
		private const int IOI2					= 14;    
		
		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private HintPanelButton btnTolerances;
		private BoundGrid grid1;

		public OcElementDetailsPanelDefinteToc() : this(new WizOcElement())
		{

		}

		/// <summary>
		/// m_oElement must be set before InitializeGrid and the later resync, because those read
		/// the element's test info.
		/// </summary>
		public OcElementDetailsPanelDefinteToc(WizOcElement oElement)
		{
			m_oElement = oElement;

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			InitializeGrid();
			InitializeLiterals();

			// hook up event delegates:
			btnTolerances.Click +=new EventHandler(btnTolerances_Click);
			grid1.CurrentCellShowingDropDown +=new Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventHandler(grid1_CurrentCellShowingDropDown);

			// The list holds two choices: "none", mapped to a null characteristic, and the
			// library's definite-time characteristic.
			if ( null == m_cDTimeCharsData && null != DeviceFunctionBase.CharacteristicsLibrary )
			{
				s_oDefTime = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(ETimeFunction.Overcurrent, "DT", "COMMON");

				m_cDTimeCharsData = new List<DataSourceElement>();
				m_cDTimeCharsData.Add(new DataSourceElement(null, SR.TimeCharacteristic_None));
				// This relies on the lookup returning a characteristic, since its Name labels the
				// second choice.
				m_cDTimeCharsData.Add(new DataSourceElement(s_oDefTime, s_oDefTime.Name));
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);

			// Overrides the Y position of 20 set in InitializeGrid, while DoLayout supplies the
			// horizontal centering.
			this.grid1.Top = 5;
			this.btnTolerances.BringToFront();

			// The definite-time characteristic is looked up again on every load that finds the
			// library set, while the choice list keeps the instance captured when it was built.
			if ( null != DeviceFunctionBase.CharacteristicsLibrary )
				s_oDefTime = DeviceFunctionBase.CharacteristicsLibrary.FindTimeCharacteristicByLookup(ETimeFunction.Overcurrent, "DT", "COMMON");
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			// Runs on every layout pass, so the grid stays centered and the button stays pinned to
			// the bottom whenever the panel resizes.
			DoLayout();
		}

		private void grid1_CurrentCellShowingDropDown( object oSender, 
														Syncfusion.Windows.Forms.Grid.GridCurrentCellShowingDropDownEventArgs e )
		{
			Syncfusion.Windows.Forms.Grid.GridCurrentCell oCurrCell = grid1.CurrentCell;

			// The Characteristic and binary-search rows hold combo boxes whose list is widened to
			// 200 pixels; other rows keep the grid's sizing.
			if ( CHAR == oCurrCell.RowIndex || BSRM == oCurrCell.RowIndex )

				// the combobox cells in grid need a wider display
				e.Size = new Size(200, e.Size.Height);
			
			else if ( oCurrCell.ColIndex == REF && null != SettingsMenu )
			{
				// this is one of the references; pop up the menu where the user can choose the 
				// saved setting model.
				e.Cancel = true;

				// The menu opens 10 pixels inside the reference cell's top-left corner. The hidden
				// column 0 of the row carries the tag that identifies which reference is being
				// browsed.
				int iRow = oCurrCell.RowIndex;
				Rectangle r = grid1.RangeInfoToRectangle( Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(iRow, REF) );
				SettingsMenu.ParentBarItem.Tag = grid1[iRow, 0].Tag; // be sure parent tag is set so "Browse..." can use it
				SettingsMenu.Show( this.grid1, new Point(r.X+ADDT, r.Y+ADDT) );
			}

		}

		private void btnTolerances_Click(object sender, EventArgs e)
		{
			// On the first click, element-local tolerance info is created from the definite-time
			// defaults. Later clicks open the dialog on that same object.
			if ( null == m_oElement.LocalToleranceInfo )
			{
				m_oElement.LocalToleranceInfo = Model.DefaultTolerances.CopyFromDefaultTolerance(EWizTolerance.DefiniteTimeOvercurrent);
			}

			using( TolerancesDialog dlg = new TolerancesDialog(m_oElement.LocalToleranceInfo) )
				dlg.ShowDialog(TopLevelControl);
		}

		#region Custom code

		/// <summary>
		/// Call this one time only to set up the essential things for the grid.
		/// </summary>
		private void InitializeGrid()
		{
			// BeginUpdate/EndUpdate batch the style changes below into one repaint.
			grid1.BeginUpdate();

			// hide the rows and columns headers so we don't need to deal with the row/col header in 
			// our properties below; this simplifies indexing.
			grid1.HideRows[ 0 ] = grid1.HideCols[ 0 ] = true;

			// tell the scroll control to use it's improved layout approach
			grid1.UseNewLayoutApproach = true;

			// Here we call grid extended methods to set styles for certain individual cells
			// which are not in the style sheet -- we could implement this in stylesheet
			// by making the grid a little wider, but this is easier.
			// Also because we call the extended methods, we also need to re-call these if
			// we ever change anything about these cells in the code.
			grid1.SetBaseStyle( CSET, UNI, EGridBaseStyle.DeadCell );
			grid1.SetBaseStyle( DTDL,  UNI, EGridBaseStyle.ReadOnly  );
			grid1.SetBaseStyle( ADDT,  UNI, EGridBaseStyle.ReadOnly  );
			grid1.SetBaseStyle( SDUR,  UNI, EGridBaseStyle.ReadOnly  );
			grid1.SetBaseStyle( REST,  UNI, EGridBaseStyle.ReadOnly  );
			grid1.SetBaseStyle( BSRM,  VAL, EGridBaseStyle.ReadOnly  );
			grid1.SetBaseStyle( CHAR,  VAL, EGridBaseStyle.ReadOnly  );
			// The Setting Reference column gets text cells on rows 3–4, 6 and 9–12. The
			// binary-search (5) and Characteristic (7) rows are left out.
			grid1.SetBaseStyle( EGridBaseStyle.TextCell, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(CSET, REF, SMUL, REF) );
			grid1.SetBaseStyle( EGridBaseStyle.TextCell, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(SMUL, REF) );
			grid1.SetBaseStyle( EGridBaseStyle.TextCell, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(DTDL, REF) );
			grid1.SetBaseStyle( EGridBaseStyle.TextCell, Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(DMUL, REF, REST, REF) );
  
			grid1.EndUpdate();

			this.grid1.Location = new Point( 20, 20 );
			
			// make the grid just as wide as it needs to be, using the new "extended" methods we called above:
			this.grid1.Width = grid1.ExactWidth + 30;
		}

		private void InitializeLiterals()
		{
		}

		/// <summary>
		/// Re-synch the UI with the wiz object model. This works hand-in-hand
		/// with <see cref="WizOcElement"/>.
		/// </summary>
		/// <remarks>
		/// If the model is dirty, and the UI changes, we want to disable
		/// the model so that it will recalculate when the model is used again.
		/// </remarks>
		protected override void ResyncToModel()
		{
			ResyncSingleGridToModel( this.grid1 );
		}

		/// <summary>
		/// Re-synch the given UI grid to the wiz object model. This function
		/// is re-usable for grids which follow the same style I implement
		/// in this class.
		/// </summary>
		/// <param name="oGrid"></param>
		protected override void ResyncGridToModel( BoundGrid oGrid )
		{
			// This cast requires the element's TestInfo to be the definite-time type; any other
			// type throws InvalidCastException.
			WizAmplitudeElementTestInfoDefiniteTime oTestInfo = (WizAmplitudeElementTestInfoDefiniteTime)m_oElement.TestInfo;

			// fill in the grid:
			oGrid.SetCellValue( BNR, RHD, this.Title );

			// The units cell of the current-setting row shows the localized name of the group's
			// ISettings enum value.
			oGrid.SetCellValue(CSET, UNI, ((Obsaro.Util.EnumLocalizer)F6.F6Shared.Localizer).EnumString(typeof(EWizTestUnitsC), m_oElement.ParentGroup.ISettings) );

			// bind grid to a reference property:
			BindReferenceProperty( oGrid, SMUL, VAL, this, oTestInfo.TargetSettingMultiplier, false );

			// Only show binary search for pickup test
			bool bShowBinarySearch = m_oElement.PickupInfo.RawTest == EWizardTest.BSRHOI;
			// The ramp-type binding is only attached when the row is shown; otherwise the row
			// keeps any earlier binding and is hidden.
			if( true == bShowBinarySearch )
			{
				// settings to go with the binary search:
				oGrid.SetEnumBinding( BSRM, VAL, this, null, oTestInfo, "BinarySrchRampType", (Obsaro.Util.EnumLocalizer)F6.F6Shared.Localizer, typeof(EWizBinarySrchRampType) );
			}
			// The row is shown only when the pickup test is the BSRHOI kind and hidden for any
			// other pickup test.
			oGrid.HideRows[ BSRM ] = !bShowBinarySearch;

			// These item reduction coordinators will trigger some worker tasks in the Wiz model
			oGrid.SetChoiceDatasourceBinding( CHAR, VAL, this, null, 
												oTestInfo.CharacteristicProp, "Characteristic",
												m_cDTimeCharsData, "Display", "Value", s_oDefTime );
			// The final argument is true only for the delay, additional-time, starter-duration and
			// reset-time rows, which are the same rows whose unit cells InitializeGrid made
			// read-only.
			BindReferenceProperty( oGrid, CSET, VAL, this, oTestInfo.TargetSetting, false );
			BindReferenceProperty( oGrid, DTDL, VAL, this, oTestInfo.DefiniteTimeDelay, true );
			BindReferenceProperty( oGrid, DMUL, VAL, this, oTestInfo.DTDelayMultiplier, false );
			BindReferenceProperty( oGrid, ADDT, VAL, this, oTestInfo.AdditionalTime, true );
			BindReferenceProperty( oGrid, SDUR, VAL, this, oTestInfo.StarterDuration, true );
			BindReferenceProperty( oGrid, REST, VAL, this, oTestInfo.ResetTime, true );

			// The 3I0/3I2 row is made visible first, so the else branch below is the only path
			// that hides it.
			oGrid.SetCheckBoxBinding(DROP, VAL, this, null, oTestInfo, "IsRampDropOffTest" );
			// Show the "3I0" row if it is 3I0 case (or 3I2 row if it's 3I2).
			oGrid.HideRows[ IOI2 ] = false;
			
			// Negative sequence is checked first, so a group flagged as both negative and zero
			// sequence gets the 3I2 binding and label.
			if( m_oElement.ParentGroup.IsNegSeq )
			{
				oGrid.SetCheckBoxBinding(IOI2, VAL, this, null, oTestInfo, "Is3x2" );	
				oGrid.SetCellValue(IOI2, RHD, "3I2");
			}
			else if( m_oElement.ParentGroup.IsZeroSeq )
			{
				oGrid.SetCheckBoxBinding(IOI2, VAL, this, null, oTestInfo, "Is3x0" );
				oGrid.SetCellValue(IOI2, RHD, "3I0");
			}
			else
				oGrid.HideRows[ IOI2 ] = true;

		}

		/// <summary>
		/// Called when a DataSource member has changed in the given grid.
		/// </summary>
		/// <param name="oSrcGrid">The BoundGrid</param>
		/// <param name="ixRow">Row of grid cell</param>
		/// <param name="ixCol">Col of grid cell</param>
		/// <param name="oDataSource">The object which was bound to the grid, ultimately.</param>
		/// <param name="sDataMember">Data member of DataSource which was hooked up.</param>
		/// <param name="oNewValue">The value which was saved to the DataSource</param>
		/// <param name="oOldValue">The value before the cell changed.</param>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember,
			object oTag, object oNewValue, object oOldValue)
		{
			// In C#, == on strings compares values, so any bound reference cell whose member is
			// "SettingName" goes to HookupSetting; every other edit only marks the model changed.
			if( "SettingName" == sDataMember )
			{
				// The user has hooked up the reference to a new setting. Look it up and hook it up.
				HookupSetting( (ReferenceTestInfoProperty)oDataSource, oNewValue as string );
			}
			else
				// this call is very important! We have to let the model know that we have changed the panel!
				NotifyModelChanged( false );
		}

		/// <summary>
		/// Fine-tune the formatting of the panel.
		/// </summary>
		private void DoLayout()
		{
			// Example: for a 900-pixel panel and a 742-pixel grid, Left = (900 − 742) / 2 = 79,
			// which matches the designer location.
			this.grid1.Width = grid1.ExactWidth;
			this.grid1.Left = (this.Width - this.grid1.Width) / 2;
			// Keeps the button's bottom edge 10 pixels above the client area: 425 − (10 + 28) =
			// 387 at the designer size.
			this.btnTolerances.Top = this.ClientSize.Height - (ADDT + this.btnTolerances.Height );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The components container holds btnTolerances, which was created with it. The grid is
			// a child control, so base.Dispose disposes it.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion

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
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle28 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle29 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
			Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle30 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ActivateCurrentCell;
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
            gridRangeStyle27,
            gridRangeStyle28,
            gridRangeStyle29,
            gridRangeStyle30});
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle1.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle1.StyleInfo.Text = "$Definite Time Overcurrent Test Details (50 Element)   DTOCnPh  I>";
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
			gridRangeStyle7.StyleInfo.Text = "$Current Setting";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 4, 4);
			gridRangeStyle8.StyleInfo.BaseStyle = "";
			gridRangeStyle8.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
			gridRangeStyle9.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle9.StyleInfo.Text = "$Minimum Operation Multiplier";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
			gridRangeStyle10.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle10.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
			gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle11.StyleInfo.Text = "$Binary Search Ramp Type";
			gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
			gridRangeStyle13.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle13.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
			gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle14.StyleInfo.Text = "$Definite Time Delay";
			gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 3, 6, 4);
			gridRangeStyle15.StyleInfo.BaseStyle = "";
			gridRangeStyle15.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
			gridRangeStyle16.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle16.StyleInfo.Text = "$Characteristic";
			gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 4);
			gridRangeStyle17.StyleInfo.BaseStyle = "";
			gridRangeStyle17.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 5, 7, 6);
			gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle18.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(8);
			gridRangeStyle19.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle19.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
			gridRangeStyle20.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle20.StyleInfo.Text = "$Definite Time Delay Multiplier";
			gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 3);
			gridRangeStyle21.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle21.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 4);
			gridRangeStyle22.StyleInfo.BaseStyle = "";
			gridRangeStyle22.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 6, 10, 6);
			gridRangeStyle23.StyleInfo.BaseStyle = "";
			gridRangeStyle23.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Empty);
			gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 1);
			gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle24.StyleInfo.Text = "$Additional Time";
			gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
			gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle25.StyleInfo.Text = "$Starter Duration";
			gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
			gridRangeStyle26.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle26.StyleInfo.Text = "$Reset Time";
			gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
			gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle27.StyleInfo.Text = "$Ramp drop off test";
			gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 3);
			gridRangeStyle28.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle28.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(240)))), ((int)(((byte)(225))))));
			gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
			gridRangeStyle29.StyleInfo.BaseStyle = "RowHeader2";
			gridRangeStyle29.StyleInfo.Text = "$3I0/3I2";
			gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
			gridRangeStyle30.StyleInfo.Text = "";
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeOnlyCells;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 14;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 10),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 33),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 5)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeContent;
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
			// OcElementDetailsPanelDefinteToc
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.btnTolerances);
			this.Controls.Add(this.grid1);
			this.Name = "OcElementDetailsPanelDefinteToc";
			this.Size = new System.Drawing.Size(900, 425);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
