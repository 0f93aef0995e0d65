/*
 * Shows and edits the nameplate of the current relay or station battery in three bound grids
 * stacked under a device-capability selector: the main nameplate grid, a custom-data grid built
 * from metadata picklist codes, and a protected-apparatus grid. ResyncToModel takes the relay from
 * PSDispatcher, decides which grids are visible and resyncs each visible grid; the
 * ResyncGridToModel override routes each grid to the method that rebinds its cells. Each binding
 * passes this panel as its listener, and CellChanged handles the edits. It opens the battery
 * make/model menu, reformats dates, offers the picklist editor for values outside a list, and
 * records an undo action. LayoutThisPanel centres the controls and stacks them vertically. The
 * panel keeps shared state in m_oRelay, InServiceDateString and a cached make/model menu, which is
 * dropped when the metadata preferences change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Obsaro.UI.Grid;
using Obsaro.F6.Model;
using Obsaro.Metadata;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Implements ICellChangeListener so that every binding created with this panel as listener
	/// reports its edits to CellChanged.
	/// </summary>
	internal class NameplatePanel : PSLeafPanelBase, Obsaro.UI.Grid.ICellChangeListener
	{
		#region Private Members

		/// <summary>
		/// Built on the first click of the make/model button and reused afterwards;
		/// HandlePreferencesChanged sets it back to null so the next click rebuilds it from the new
		/// metadata.
		/// </summary>
		Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oMenuMakeModel = null;
		/// <summary>
		/// Row 1 of the custom grid holds the banner, so picklist fields start on row 2.
		/// </summary>
		private const int s_ixRow1stCustom = 2;

		/// <summary>
		/// Passed as the argument of the make/model button binding in ResyncNPGrid.
		/// </summary>
		private const string BATT = "BATT";

		// Nameplate grid, left side
		private const int TIT1 = 1;
		/// <summary>
		/// Row indices of the main grid's left side; labels sit in column 1 and values in column 2.
		/// </summary>
		private const int NAM1 = 2;
		private const int MFR1 = 3;
		private const int MOD1 = 4;
		private const int DES1 = 5;
		private const int FNC1 = 6;
		private const int CRKT = 7;
		private const int FWVR = 8;
		private const int FWDT = 9;

		// Nameplate grid, right side
		private const int SER1 = 2;
		private const int SID1 = 3;
		private const int ATAG = 4;
		private const int INSV = 5;
		private const int STA1 = 6;
		private const int LOC1 = 7;
		private const int COM1 = 8;
		private const int DIV1 = 9;
		/// <summary>
		/// Row 10: the compliance category label sits in column 5 and its choice binding in column
		/// 6.
		/// </summary>
		private const int CATG = 10;

		// Transducer rows
		private const int XHDR = 12;
		/// <summary>
		/// The burden row; ResyncNPGrid hides it together with the transducer banner row whenever
		/// the relay lacks transducer capability.
		/// </summary>
		private const int XBUR = 13;

		// Protected apparatus grid
		private const int TIT2 = 1;
		private const int NAM2 = 2;
		private const int TYP2 = 3;
		private const int MFR2 = 4;
		private const int MOD2 = 5;
		private const int DES2 = 6;
		private const int SER2 = 2;
		private const int SID2 = 3;
		private const int LOC2 = 4;
		private const int COM2 = 5;
		private const int DIV2 = 6;

		// Custom data grid
		private const int CUST = 1;
		/// <summary>
		/// Custom grid layout: the left label/value pair uses columns 1 and 2, and the right pair
		/// uses columns 4 and 5, with column 3 as a spacer.
		/// </summary>
		private const int LBL1 = 1;
		private const int DAT1 = 2;
		private const int DAT1X = 3;
		private const int LBL2 = 4;
		private const int DAT2 = 5;
		private const int LBL2X = 5;
		private const int DAT2X = 6;

		#endregion // Private Members

		/// <summary>
		/// Main grid of 13 rows by 6 columns; labels are in columns 1 and 5, values in columns 2
		/// and 6, and column 3 holds the battery make/model button.
		/// </summary>
		private Obsaro.UI.Grid.BoundGrid gridNP;
		private Obsaro.F6.UI.DeviceCapabilitySelector ctrlDeviceCaps;
		/// <summary>
		/// Its row count is rebuilt on every resync from the number of custom picklist fields that
		/// apply to the device.
		/// </summary>
		private Obsaro.UI.Grid.BoundGrid gridCustom;
		/// <summary>
		/// Apparatus nameplate grid; it has values in columns 2 and 5 and is hidden for station
		/// batteries.
		/// </summary>
		private BoundGrid gridProtectedNP;

		//--------------------------------------------------
		#region LeafBase Overrides

		/// <summary>
		/// Gets the F1 help key
		/// </summary>
		public override string HelpContext
		{
			// Help key string returned to the base class for F1 help.
			get	{	return "286";	}
		}

		#endregion // LeafBase Overrides


        public string InServiceDateString { get; set; }

		//----------------------------------------
		#region Construction
		public NameplatePanel() 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Both calls index cells of the grids that InitializeComponent creates, so they must
            // run after it; the literals replace the designer's placeholder texts.
            InitializeGrid();
            InitializeLiterals();

			Dock = DockStyle.Fill;

			// Do licensing-state dependent initialization
			LicenseUpdated();
		}

		/// <summary> 
		/// Called when the panel licensing is updated.
		/// </summary>
		private void LicenseUpdated()
		{
			// Role-based views
			ctrlDeviceCaps.SetBasicMode(ProtSuite.IsBasicProduct);
		}

		#endregion // Construction

		//----------------------------------------
		#region Control Handlers

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The capability selector gets the dispatcher only here, once the panel is loaded.
			ctrlDeviceCaps.Dispatcher = Dispatcher;
			// Sizing is switched from this panel to its parent, and the parent's resize events
			// re-centre the grids.
			gridNP.SizingParent = Parent;
			Parent.SizeChanged += new EventHandler(Parent_SizeChanged);
		}
		
		public override void OnActivated()
		{
			base.OnActivated();
			// Refresh according to licensing state
			LicenseUpdated();
			// And layout according to display region
			LayoutThisPanel();
		}
        
		protected override void OnLayout(LayoutEventArgs e)
		{
			// Positions the child controls before the base layout runs.
			LayoutThisPanel();
			base.OnLayout (e);
		}
		
		private void Parent_SizeChanged(object sender, EventArgs e)
		{
			LayoutThisPanel();
		}

		#endregion // Control Handlers

		//--------------------------------------------------
		#region Make/Model menu Support

		void menuMakeModel_Click(object oSender, EventArgs e)
		{
			// Runs when a battery item in the make/model menu is picked; the item's Tag carries
			// the BatteryInfo to apply.
			Obsaro.F6.Model.Relay oRelay = PSDispatcher.Relay;
			Obsaro.F6.Model.RelayNameplateAdapter rna = oRelay.OldNameplates.Relay;
			Obsaro.F6.Model.StationBatteryInfo oInfo = oRelay.StationBattery;
			Obsaro.F6.Model.BatteryInfo bti = 
				(Obsaro.F6.Model.BatteryInfo)((Syncfusion.Windows.Forms.Tools.XPMenus.BarItem)oSender).Tag;

			// Copies maker and model into the relay nameplate first, then fills the station
			// battery record from the metadata for the current test; the cast requires that test
			// to be a StationBatteryTest.
			rna.Manufacturer = bti.Manufacturer;
			rna.ModelNumber = bti.Model;

            var test = (Obsaro.F6.Model.StationBatteryTest)PSDispatcher.Test;
			oInfo.FillFromMetadata(test, bti);
			// Only the main grid is rebound, without keeping column widths, so the new maker and
			// model show at once.
			this.ResyncSingleGridToModel(gridNP, bPreserveColumnWidths: false); // Update StationInfo Grid.
			NotifyModelChanged(false);
		}

		#endregion // Make/Model menu Support

		//--------------------------------------------------
		#region LeafBase Overrides

		/// <summary>
		/// Reloads the view from the model.
		/// </summary>
		protected override void
		ResyncToModel()
		{
			// A different relay invalidates the undo/redo history, because recorded actions hold
			// the previous relay's data sources.
			if (m_oRelay != PSDispatcher.Relay)
				ResetActionStacks ();

			m_oRelay = PSDispatcher.Relay;
			if (m_oRelay != null)
				this.ctrlDeviceCaps.Relay = m_oRelay;
			// The capability selector is hidden when there is no relay and for station batteries.
			ctrlDeviceCaps.Visible = (m_oRelay != null) && !m_oRelay.IsStationBattery;

			Obsaro.F6.Preferences.SessionF6Preferences oPref = ProtSuite.SessionF6Preferences;
			// The custom grid needs a relay, loaded picklists and at least one custom code;
			// otherwise it stays hidden and is not rebound.
			gridCustom.Visible = 
				(m_oRelay != null) &&
				(oPref.F6Metadata.PickLists != null) &&
				oPref.F6Metadata.HasCustomCodes;

			if (m_oRelay != null)
			{
				ResyncSingleGridToModel(gridNP, true);
				if (gridCustom.Visible)
					ResyncSingleGridToModel(gridCustom, true);

				// Only relays have a protected apparatus, so batteries neither show nor rebind
				// that grid.
				gridProtectedNP.Visible = !m_oRelay.IsStationBattery;

				if (!m_oRelay.IsStationBattery)
					ResyncSingleGridToModel(gridProtectedNP, true);
			}
			// Do at least some rough sizing
			ResizeRowsToFit ();
			gridNP.Select ();
			// Layout runs last because it reads the visibility of the custom grid set above.
			LayoutThisPanel ();
		}
	
        /// <summary>
        /// Rebinds every value cell of the main grid; it requires m_oRelay to be non-null, which
        /// ResyncToModel checks before calling it.
        /// </summary>
        private void ResyncNPGrid()
        {
            var isStationBattery = m_oRelay.IsStationBattery;

            // The transducer banner (row 12) and burden row (row 13) are hidden together when the
            // relay has no transducer capability.
            gridNP.HideRows[XHDR] = gridNP.HideRows[XBUR] = !m_oRelay.HasTransducerCapability;
            
            // Puts the current cell on the name label at row 2, column 1 before the bindings below
            // are replaced.
            gridNP.CurrentCell.MoveTo(2, 1);
            // For batteries, the circuit and firmware rows 7–9 get blank labels and a grey style
            // over columns 1–2; for other devices the labels and styles come back.
            if (isStationBattery)
            {
                var styleInfo = gridNP[7, 1];
                gridNP[8, 1].Text = gridNP[9, 1].Text = styleInfo.Text = string.Empty;
                gridNP.SetBaseStyle(EGridBaseStyle.LeftAlignedLightGreyBox,
                    GridRangeInfo.Cells(7, 1, 9, 2));
            }
            else
            {
                gridNP[7, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Circuit;
                gridNP[8, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_FWVer;
                gridNP[9, 1].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_FWDate;
                gridNP.SetBaseStyle(EGridBaseStyle.InvisibleEnabled_2,
                    GridRangeInfo.Cells(7, 1, 9, 1));
                gridNP.SetBaseStyle(EGridBaseStyle.Default,
                    GridRangeInfo.Cells(7, 2, 9, 2));
            }
            
            // Set banner to appropriate title
            gridNP[1, 1].Text = GetNPTitle();
            
            // Define the Nameplate properties to display
            var oNP = m_oRelay.OldNameplates.Relay;
            var sessionPrefs = ProtSuite.SessionF6Preferences;
            
            // Argument order is row, column, listener, tag, data source, property; a null tag
            // makes CellChanged skip date and picklist handling.
            gridNP.SetTextBinding(2, 2, this, null, oNP, "Name");
            gridNP.SetTextBinding(5, 2, this, null, oNP, "Description");

            if (!isStationBattery)
            {
                gridNP.SetTextBinding(7, 2, this, null, oNP, "Circuit");
                gridNP.SetTextBinding(8, 2, this, null, oNP, "FirmwareVersion");
                gridNP.SetTextBinding(9, 2, this, null, oNP, "FirmwareDate");
            }

            gridNP.SetTextBinding(2, 6, this, null, oNP, "SerialNumber");
            gridNP.SetTextBinding(3, 6, this, null, oNP, "SpecialID");
            gridNP.SetTextBinding(4, 6, this, null, oNP, "AssetCode");

            // An unset date (DateTime.MinValue) shows as "*"; any other date shows as
            // year/month/day.
            InServiceDateString = (oNP.InServiceDate_utc > DateTime.MinValue) ?
                oNP.InServiceDate_utc.ToString("yyyy/MM/dd") : "*";
            // Bound to the panel's own property rather than the nameplate, so CellChanged can
            // validate the text before writing InServiceDate_utc.
            gridNP.SetTextBinding(5, 6, this, null, this, "InServiceDateString");

            // Compliance/retest category
            gridNP.SetChoiceDatasourceBinding(CATG, 6, this, null, 
                m_oRelay, "OverallRegulatoryCategoryCode", 
                sessionPrefs.F6Metadata.GetRetestIntervalsList(true), "Name", "RegulatoryCategoryCode", null);

            // Without picklists, every descriptive field is free text. With picklists, the fields
            // bind to lists whose tag is the picklist code, which CellChanged uses to look the
            // list up again.
            if (sessionPrefs.F6Metadata.PickLists == null)
            {
                gridNP.SetTextBinding(3, 2, this, null, oNP, "Manufacturer");
                gridNP.SetTextBinding(4, 2, this, null, oNP, "ModelNumber");
                gridNP.SetTextBinding(6, 2, this, null, oNP, "Function");

                gridNP.SetTextBinding(6, 6, this, null, oNP, "StationName");
                gridNP.SetTextBinding(7, 6, this, null, oNP, "Location");
                gridNP.SetTextBinding(8, 6, this, null, oNP, "Company");
                gridNP.SetTextBinding(9, 6, this, null, oNP, "Division");
            }
            else
            {
                // Battery Make/Model menu button
                var isBatteryMenu = isStationBattery && ProtSuite.IsBELRAVELProduct;
                // The button column is shown only for a station battery in the BELRAVEL product;
                // every other case hides it.
                gridNP.HideCols[3] = !isBatteryMenu;

                if (isBatteryMenu)
                {
                    gridNP.SetTextBinding(3, 2, this, null, oNP, "Manufacturer");
                    // The button sits at row 3, column 3; CellChanged catches edits in column 3
                    // and opens the make/model menu instead of recording a value.
                    gridNP.SetButtonBinding(3, 3, this, null, ECustomCellModel.MakeModel, new string[] { BATT });

                    gridNP.SetTextBinding(4, 2, this, null, oNP, "ModelNumber");
                }
                else
                {
                    // The last argument is true here; BindFieldCellPair passes true for open lists
                    // and false for exclusive ones.
                    gridNP.SetPicklistBinding(3, 2, this, EBuiltInPicklist.GRMfg.ToString(),
                        oNP, "Manufacturer", sessionPrefs.F6Metadata.GetPicklist(EBuiltInPicklist.GRMfg), true);
                    gridNP.SetPicklistBinding(4, 2, this, EBuiltInPicklist.GRModel.ToString(),
                        oNP, "ModelNumber", sessionPrefs.F6Metadata.GetPicklist(EBuiltInPicklist.GRModel), true);
                }

                gridNP.SetPicklistBinding(6, 2, this, EBuiltInPicklist.GRFunction.ToString(),
                    oNP, "Function", sessionPrefs.F6Metadata.GetPicklist(EBuiltInPicklist.GRFunction), true);

                gridNP.SetPicklistBinding(6, 6, this, EBuiltInPicklist.STStation.ToString(),
                    oNP, "StationName", sessionPrefs.F6Metadata.GetPicklist(EBuiltInPicklist.STStation), true);
                gridNP.SetPicklistBinding(7, 6, this, EBuiltInPicklist.NPLocation.ToString(),
                    oNP, "Location", sessionPrefs.F6Metadata.GetPicklist(EBuiltInPicklist.NPLocation), true);
                gridNP.SetPicklistBinding(8, 6, this, EBuiltInPicklist.NPCompany.ToString(),
                    oNP, "Company", sessionPrefs.F6Metadata.GetPicklist(EBuiltInPicklist.NPCompany), true);
                gridNP.SetPicklistBinding(9, 6, this, EBuiltInPicklist.NPDivision.ToString(),
                    oNP, "Division", sessionPrefs.F6Metadata.GetPicklist(EBuiltInPicklist.NPDivision), true);
            }

            // Columns 2 and 6 accept 255 characters, except the firmware date at row 9, column 2,
            // which accepts 100.
            gridNP.SetTextMaxLength(255, GridRangeInfo.Cells(2, 2, 8, 2));
            gridNP.SetTextMaxLength(100, GridRangeInfo.Cell(9, 2)); // Firmware Date
            gridNP.SetTextMaxLength(255, GridRangeInfo.Cells(2, 6, 9, 6));
            gridNP.SetTextMaxLength(100, GridRangeInfo.Cell(CATG, 2));

            // Burden values show three decimals followed by " VA"; the unit passes through
            // EscapedFormatString before it is appended to the 0.000 numeric format.
            if (m_oRelay.HasTransducerCapability)
            {
                var xd = m_oRelay.Transducer;
                var oF = " " + Obsaro.Units.UnitsConverterBase.EscapedFormatString("VA");
                gridNP.SetDecimalBinding(XBUR, 2, this, null, xd, "BurdenVoltage_V", "0.000" + oF);
                gridNP.SetDecimalBinding(XBUR, 6, this, null, xd, "BurdenCurrent_A", "0.000" + oF);
            }
        }

        /// <summary>
        /// Rebinds the protected apparatus nameplate; it returns early when no relay is loaded.
        /// </summary>
        protected void ResyncProtectedNPGrid()
        {
            if (m_oRelay == null)
                return;

            var oNP = m_oRelay.OldNameplates.Apparatus;
            var oPref = ProtSuite.SessionF6Preferences;

            gridProtectedNP.SetTextBinding(2, 2, this, null, oNP, "Name");
            gridProtectedNP.SetTextBinding(4, 2, this, null, oNP, "Manufacturer");
            // The apparatus type is a choice over the EApparatus values, with display texts from
            // the shared localizer.
            gridProtectedNP.SetEnumBinding(3, 2, this, null, oNP, "ApparatusType", (Obsaro.Util.EnumLocalizer)CysaRo.CysaRo.Localizer, typeof(Obsaro.IO.EApparatus));
            gridProtectedNP.SetTextBinding(5, 2, this, null, oNP, "ModelNumber");
            gridProtectedNP.SetTextBinding(6, 2, this, null, oNP, "Description");

            gridProtectedNP.SetTextBinding(2, 5, this, null, oNP, "SerialNumber");
            gridProtectedNP.SetTextBinding(3, 5, this, null, oNP, "SpecialID");

            // Location, company and division follow the same rule as the main grid: free text
            // without picklists, otherwise picklist bindings.
            if (oPref.F6Metadata.PickLists == null)
            {
                gridProtectedNP.SetTextBinding(4, 5, this, null, oNP, "Location");
                gridProtectedNP.SetTextBinding(5, 5, this, null, oNP, "Company");
                gridProtectedNP.SetTextBinding(6, 5, this, null, oNP, "Division");
            }
            else
            {
                gridProtectedNP.SetPicklistBinding(4, 5, this, EBuiltInPicklist.NPLocation.ToString(), oNP, "Location", oPref.F6Metadata.GetPicklist(EBuiltInPicklist.NPLocation), true);
                gridProtectedNP.SetPicklistBinding(5, 5, this, EBuiltInPicklist.NPCompany.ToString(), oNP, "Company", oPref.F6Metadata.GetPicklist(EBuiltInPicklist.NPCompany), true);
                gridProtectedNP.SetPicklistBinding(6, 5, this, EBuiltInPicklist.NPDivision.ToString(), oNP, "Division", oPref.F6Metadata.GetPicklist(EBuiltInPicklist.NPDivision), true);
            }
            gridProtectedNP.SetTextMaxLength(255, GridRangeInfo.Cells(2, 2, 6, 2));
            gridProtectedNP.SetTextMaxLength(255, GridRangeInfo.Cells(2, 5, 6, 5));
        }

        /// <summary>
        /// Rebuilds the custom grid from scratch, starting from the banner row alone.
        /// </summary>
        private void ResyncCustomGrid()
        {
            gridCustom.RowCount = 1;
            var oMeta = ProtSuite.SessionF6Preferences.F6Metadata;
            var codes = oMeta.CustomCodes;
            var pref = ProtSuite.SessionF6Preferences;
            var dict = new Dictionary<string, string>();
            var namesList = new List<string>();
            foreach (var code in codes)
            {
                var oPickList = oMeta.PickLists[code];
                // Common fields always apply, battery fields only to station batteries, and relay
                // fields only to other devices.
                if (oPickList.Apparatus == EPicklistApparatus.Common ||
                    (oPickList.Apparatus == EPicklistApparatus.Battery) && m_oRelay.IsStationBattery ||
                    (oPickList.Apparatus == EPicklistApparatus.Relay) && !m_oRelay.IsStationBattery)
                {
                    // Maps display name to code so the names can be sorted and then resolved back
                    // to codes; two codes with the same picklist name make Add throw.
                    dict.Add(oPickList.Name, code);
                    namesList.Add(oPickList.Name);
                }
            }

            // Two fields fit per row, so rows = ceil(count / 2). For example, 5 names give ixMax 3
            // and RowCount 1 + 3 = 4.
            int ixMax = (namesList.Count + 1) / 2;
            gridCustom.RowCount += ixMax;

            var nRows = gridCustom.RowCount;
            gridCustom.SetBaseStyle(EGridBaseStyle.InvisibleEnabled_2,
                GridRangeInfo.Cells(2, 1, nRows, 1));
            gridCustom.SetBaseStyle(EGridBaseStyle.InvisibleEnabled_2,
                GridRangeInfo.Cells(2, 4, nRows, 4));

            // Placement follows the order that NaturalStringSorter produces, not the metadata
            // order.
            Obsaro.Util.NaturalStringSorter.SortList(namesList);
            var ix = 0;
            // The grid fills by column: the first ixMax names run down the left pair and the rest
            // down the right pair. With 5 names, the left pair takes rows 2–4 and the right pair
            // rows 2–3.
            foreach (var iCol in new[] { 1, 4 })
            {
                for (int iRow = 0; iRow < ixMax; iRow++)
                {
                    const int ixRow1stCustom = s_ixRow1stCustom;
                    var ixRow = ixRow1stCustom + iRow;
                    if (ix < namesList.Count)
                    {
                        var sCode = dict[namesList[ix++]];
                        BindFieldCellPair(ixRow, iCol, oMeta.PickLists[sCode], sCode);
                    }
                    else
                    {
                        // Slots left empty are greyed from their label column through column 5.
                        // With 5 names, row 4, columns 4–5 are greyed.
                        gridCustom.SetBaseStyle(EGridBaseStyle.LeftAlignedLightGreyBox,
                            GridRangeInfo.Cells(ixRow, iCol, ixRow, 5));
                    }
                }
            }
        } // ResyncCustomGrid()

        protected override void
        ResyncGridToModel(Obsaro.UI.Grid.BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Routes by grid reference; bPreserveColumnWidths is not used here, and an unknown
            // grid is ignored.
            if (oGrid == gridNP) ResyncNPGrid();
            else if (oGrid == gridCustom) ResyncCustomGrid();
            else if (oGrid == gridProtectedNP) ResyncProtectedNPGrid();
        }

		#endregion // LeafBase Overrides

        //----------------------------------------
        #region Cell Change handling
        /// <summary>
        /// Handles cell change
        /// </summary>
        /// <param name="oSrcGrid"></param>
        /// <param name="ixRow"></param>
        /// <param name="ixCol"></param>
        /// <param name="sDataMember"></param>
        public void
        CellChanged(
            Obsaro.UI.Grid.BoundGrid oSrcGrid,
            int ixRow,
            int ixCol,
            object oDataSource,
            string sDataMember,
            object oTag,
            object oNewValue,
            object oOldValue)
        {
            // Becomes true only when the picklist dialog returns a selection; that value is passed
            // to NotifyModelChanged and skips the row resize.
            bool od = false;

            Obsaro.Util.UndoRedoAction oAction = null;
            // In the main grid, column 3 at rows 3–4 is the make/model button, so a click there
            // shows the popup menu and records no undo action.
            if (oSrcGrid == gridNP && ixCol == 3)
            {
                if (ixRow == 3 || ixRow == 4)
                {
                    if (m_oMenuMakeModel == null)
                        m_oMenuMakeModel = BuildBelravelBatteryMakeModelMenu(new EventHandler(menuMakeModel_Click));

                    // If no menu can be built, the click only plays the asterisk sound.
                    if (m_oMenuMakeModel == null)
                    {
                        System.Media.SystemSounds.Asterisk.Play();
                        return;
                    }
                    gridNP.ShowPopupMenu(ixRow, ixCol, m_oMenuMakeModel);
                    return;
                }
            }

            // A string tag is "DATE" or "DATETIME" from BindFieldCellPair, or otherwise a picklist
            // code.
            if (oTag is string)
            {
                if ((string)oTag == "DATE")
                {
                    // Text that cannot be read as a date is left as entered.
                    DateTime dtParsed;
                    // TryParse uses the current culture; parsed text is rewritten in
                    // year-month-day form in the custom grid.
                    if (DateTime.TryParse((string)oNewValue, out dtParsed))
                        gridCustom.RefreshBinding(ixRow, ixCol, dtParsed.ToString("yyyy-MM-dd"));
                }
                else if ((string)oTag == "DATETIME")
                {
                    DateTime dtParsed;
                    if (DateTime.TryParse((string)oNewValue, out dtParsed))
                        gridCustom.RefreshBinding(ixRow, ixCol, dtParsed.ToString("yyyy-MM-dd HH:mm:ss"));
                }
                else
                {
                    // A value outside the list's names opens the picklist editor, which may
                    // replace the cell with a chosen entry or restore the old value.
                    var oPL = ProtSuite.SessionF6Preferences.F6Metadata.GetPicklist((string)oTag);
                    if (!oPL.Names.Contains((string)oNewValue))
                    {
                        od = EditPicklist(oSrcGrid, ixRow, ixCol, (string)oTag, oPL, oOldValue);
                    }
                }
            }
            
            // Blank text clears the date to MinValue, which shows as "*". Unparseable text plays a
            // beep and keeps the model's previous date. A parsed date is marked as UTC.
            if (sDataMember == "InServiceDateString")
            {
                var date = DateTime.MinValue;
                var oldDate = m_oRelay.OldNameplates.Relay.InServiceDate_utc;
                var isValidDateFormat = true;
                if (!string.IsNullOrWhiteSpace(InServiceDateString))
                {
                    isValidDateFormat = DateTime.TryParse(InServiceDateString, out date);

                    if (isValidDateFormat)
                        date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
                    else
                        System.Media.SystemSounds.Asterisk.Play();
                }

                m_oRelay.OldNameplates.Relay.InServiceDate_utc = isValidDateFormat ? date : oldDate;
                oSrcGrid.RefreshBinding(ixRow, ixCol, (date > DateTime.MinValue) ? date.ToString("yyyy-MM-dd") : "*");
                // Both branches record the same undo action, built from the old value of the
                // edited cell.
                oAction = new Obsaro.Util.GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
            }
            else
            {
                oAction = new Obsaro.Util.GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
            }

            // DoAction receives the action; SupportsUndoRedo returns true for this panel.
            DoAction(oAction);

            NotifyModelChanged(od);

            if (!od)
            {
                // Rows resize only when the picklist dialog did not supply a value.
                ResizeRowsToFit();
            }
        }
		#endregion // Cell Change handling

		//--------------------------------------------------
		#region Preferences
		/// <summary>
		/// Called by the Dispatcher when user changes a PS preference of interest. The DISPACTHER is
		/// ALWAYS invoked first so that both model and view get the change.
		/// </summary>
		/// <param name="e">Event Arguments</param>
		protected override void HandlePreferencesChanged(Obsaro.Preferences.PreferencesChangedEventArgs e)
		{
			// Only a metadata change matters here; it clears the cached menu and marks the panel
			// for a resync, which runs at once if the panel is showing.
			base.HandlePreferencesChanged (e);
			if(e.Item is Obsaro.F6.Model.F6Metadata)
			{
				// Clear out our Make/Model menu so it'll be recreated later
				m_oMenuMakeModel = null;
				NeedsResync = true;
				if(IsShowing)
					ResyncToModel();
			}
		}

		#endregion // Preferences

		#region Initialization

		/// <summary>
		/// Hides header row 0 and column 0 of all three grids, makes each grid fit its cells
		/// exactly and shows 25 rows in drop-downs; each grid's changes are batched between
		/// BeginUpdate and EndUpdate.
		/// </summary>
		private void InitializeGrid()
		{
			Obsaro.UI.Grid.BoundGrid[] aGrids = new Obsaro.UI.Grid.BoundGrid[] { gridNP, gridCustom, gridProtectedNP };
			this.SuspendLayout ();
			foreach (Obsaro.UI.Grid.BoundGrid oGrid in aGrids)
			{
				oGrid.BeginUpdate ();
				oGrid.HideCols[0] =	oGrid.HideRows[0] = true;
				oGrid.ForceGridToExactSize = true;
				oGrid.DropDownRowCount = 25;
				oGrid.EndUpdate(true);
			}

			// Widen button column to fit text
			gridNP.ColWidths[3] = Obsaro.Preferences.StylePreferences.GridButtonCellWidth;

			// Now the form is consistent
			this.ResumeLayout (true);
		}

        /// <summary>
        /// Sets the localized literal texts of the grids
        /// </summary>
        private void InitializeLiterals()
        {
            // Relay NP Grid
            const int ixRowTitle   = 1;
            const int ixColTitle   = 1;

            const int ixRowName    = 2;
            const int ixColName    = 1;


            const int ixRowMfr     = 3;
            const int ixColMfr     = 1;

            const int ixRowModel   = 4;
            const int ixColModel   = 1;

            const int ixRowDesc    = 5;
            const int ixColDesc    = 1;

            const int ixRowFunc    = 6;
            const int ixColFunc    = 1;

            const int ixRowCKT     = 7;
            const int ixColCKT     = 1;

            const int ixRowFWVer   = 8;
            const int ixColFWVer   = 1;

            const int ixRowFWDate  = 9;
            const int ixColFWDate  = 1;

            const int ixRowSN      = 2;
            const int ixColSN      = 5;

            const int ixRowSID     = 3;
            const int ixColSID     = 5;

            const int ixRowAsset   = 4;
            const int ixColAsset   = 5;

            const int ixRowIS      = 5;
            const int ixColIS      = 5;

            const int ixRowStation = 6;
            const int ixColStation = 5;

            const int ixRowLoc     = 7;
            const int ixColLoc     = 5;

            const int ixRowComp    = 8;
            const int ixColComp    = 5;

            const int ixRowDiv     = 9;
            const int ixColDiv     = 5;

            const int ixRowCat     = CATG;
            const int ixColCat     = 5;

            // Transducer
            const int ixRowHdr     = XHDR;
            const int ixColHdr     = 1;

            const int ixRowVol     = XBUR;
            const int ixColVol     = 1;

            const int ixColCur     = 5;

            // Protected apparatus grid, right side
            const int ixColProtectedRight = 4;

            // CustomData fields
            const int ixRowCustomDataTitle  = 1;
            const int ixColCustomDataTitle  = 1;

            // Literals for NameplateGrid text fields
            gridNP[ixRowTitle,  ixColTitle].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Relay;
            gridNP[ixRowName,   ixColName].Text  = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Name;
            gridNP[ixRowMfr,    ixColMfr].Text   = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Mfg;
            gridNP[ixRowModel,  ixColModel].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Model;
            gridNP[ixRowDesc,   ixColDesc].Text  = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Description;
            gridNP[ixRowFunc,   ixColFunc].Text  = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Function;
            gridNP[ixRowCKT,    ixColCKT].Text   = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Circuit;
            gridNP[ixRowFWVer,  ixColFWVer].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_FWVer;
            gridNP[ixRowFWDate, ixColFWDate].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_FWDate;

            gridNP[ixRowSN,      ixColSN].Text      = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_SN;
            gridNP[ixRowSID,     ixColSID].Text     = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_SpecID;
            gridNP[ixRowAsset,   ixColAsset].Text   = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_AssetTag;
            gridNP[ixRowIS,      ixColIS].Text      = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_InService;
            gridNP[ixRowStation, ixColStation].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Station;
            gridNP[ixRowLoc,     ixColLoc].Text     = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Location;
            gridNP[ixRowComp,    ixColComp].Text    = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Company;
            gridNP[ixRowDiv,     ixColDiv].Text     = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Division;
            gridNP[ixRowCat,     ixColCat].Text     = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Categ;

            // Transducer
            gridNP[ixRowHdr, ixColHdr].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_TransTitle;
            gridNP[ixRowVol, ixColVol].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_TransBurdenVoltage;
            gridNP[ixRowVol, ixColCur].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_TransBurdenCurrent;

            // PROTECTED APPARATUS
            gridProtectedNP[ixRowTitle,  ixColTitle].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Protected;
            // The protected grid reuses the main grid's row constants by position only: row 3
            // (ixRowMfr) gets the apparatus type, row 4 the maker, row 5 the model and row 6 the
            // description. The right-side labels go into column 4, rows 2–6.
            gridProtectedNP[ixRowName, ixColName].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Name;
            gridProtectedNP[ixRowMfr, ixColMfr].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_AppType;
            gridProtectedNP[ixRowModel, ixColModel].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Mfg;
            gridProtectedNP[ixRowDesc, ixColDesc].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Model;
            gridProtectedNP[ixRowFunc, ixColFunc].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Description;
            
            gridProtectedNP[ixRowSN, ixColProtectedRight].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_SN;
            gridProtectedNP[ixRowSID, ixColProtectedRight].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_SpecID;
            gridProtectedNP[ixRowAsset, ixColProtectedRight].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Location;
            gridProtectedNP[ixRowIS, ixColProtectedRight].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Company;
            gridProtectedNP[ixRowStation, ixColProtectedRight].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Division;           

            // CustomData fields
            gridCustom[ixRowCustomDataTitle,  ixColCustomDataTitle].Text = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_CustomData;
        }

		//----------------------------------------
		private string GetNPTitle()
		{
			// Reads the relay from PSDispatcher rather than m_oRelay.
			Obsaro.F6.Model.Relay oRelay = PSDispatcher.Relay;
			string s = string.Empty;

			// Batteries get their own title first.
			if (oRelay.IsStationBattery)
			{
				s = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_Battery;
				return s;
			}

			// Protection has priority over transducer
			if (oRelay.HasProtectionCapability)
			{
				// Protection wins over the other capabilities. With both transducer and PMU, the
				// title reads relay, "with", transducer, "plus", PMU; with only one of them, it
				// reads relay, "with", and that capability.
				s = Obsaro.PSLib.LocalizedStrings.SR.NameplatePanel_DUT_Relay;
				if (oRelay.HasTransducerCapability && oRelay.HasPmuCapability)
				{
					s += String.Format(" {0} {1} {2} {3}",
						LocalizedStrings.SR.NameplatePanel_DUT_With, 
						LocalizedStrings.SR.NameplatePanel_DUT_Transducer,
						LocalizedStrings.SR.NameplatePanel_DUT_Plus,
						LocalizedStrings.SR.NameplatePanel_DUT_PMU);
				}
				else if (oRelay.HasTransducerCapability || oRelay.HasPmuCapability)
				{
					s += String.Format(" {0} {1}",
						LocalizedStrings.SR.NameplatePanel_DUT_With, 
						oRelay.HasTransducerCapability ? 
						LocalizedStrings.SR.NameplatePanel_DUT_Transducer :
						LocalizedStrings.SR.NameplatePanel_DUT_PMU);
				}
			}
			else if (oRelay.HasTransducerCapability)
			{
				// Transducer without protection adds "with PMU" when PMU capability is present; a
				// device with none of the three capabilities is titled Device.
				s = LocalizedStrings.SR.NameplatePanel_DUT_Transducer;
				s += ((oRelay.HasPmuCapability) ? 
					String.Format(" {0} {1}",
					LocalizedStrings.SR.NameplatePanel_DUT_With, 
					LocalizedStrings.SR.NameplatePanel_DUT_PMU) : 
					string.Empty);
			}
			else if (oRelay.HasPmuCapability)
			{
				s = LocalizedStrings.SR.NameplatePanel_DUT_PMU;
			}
			else
			{
				s = LocalizedStrings.SR.NameplatePanel_DUT_Device;
			}
			return s;
		}


		/// <summary>
		/// Bind a Label field to a picklist AND to the nameplate value
		/// </summary>
		/// <param name="ixRow">row to bind</param>
		/// <param name="ixCol">label column to bind</param>
		/// <param name="oPL">picklist to bind</param>
		/// <param name="sCode">picklist code</param>
		private void BindFieldCellPair(int ixRow, int ixCol, Obsaro.Metadata.Picklist oPL, string sCode)
		{
			// Writes the label into ixCol and binds the value in ixCol + 1, after clearing any
			// binding that cell kept from an earlier layout.
			gridCustom.SetCellValue (ixRow, ixCol, oPL.Name);
			gridCustom.ClearBinding(ixRow, ixCol + 1);
			var oNP = m_oRelay.GetNameplate(m_oRelay.PrimaryNameplateType);
			// The value lives on the relay's primary nameplate under the picklist code. A missing
			// item is added with an empty value, so every field shown has a backing item.
			var oItem = oNP.FindItem(sCode);
			if (oItem == null)
			{
				oItem = oNP.AddItem(sCode, oPL.Name, string.Empty);
			}

			// Open lists accept free entries (true) and exclusive lists do not (false). Date and
			// date-time fields get tags that CellChanged reformats. Any other type leaves the
			// value cell unbound.
			switch (oPL.Type)
			{
				case Obsaro.Metadata.EPicklistListType.List:
					gridCustom.SetPicklistBinding (ixRow, ixCol+1, this, sCode, oItem, "Value", oPL, true);
					break;
				case Obsaro.Metadata.EPicklistListType.ExclusiveList:
					gridCustom.SetPicklistBinding (ixRow, ixCol+1, this, sCode, oItem, "Value", oPL, false);
					break;
				case Obsaro.Metadata.EPicklistListType.StringField:
				case Obsaro.Metadata.EPicklistListType.Text:
					gridCustom.SetTextBinding (ixRow, ixCol+1, this, null, oItem, "Value");
					break;
				case Obsaro.Metadata.EPicklistListType.Date:
					gridCustom.SetTextBinding (ixRow, ixCol+1, this, "DATE", oItem, "Value");
					break;
				case Obsaro.Metadata.EPicklistListType.DateTimeField:
					gridCustom.SetTextBinding (ixRow, ixCol+1, this, "DATETIME", oItem, "Value");
					break;
				default:
					break;
			}
		} // BindFieldCellPair

		//--------------------
		private void LayoutThisPanel()
		{
			//When the parent control is disposing if a property relaying on it is acceses will fail. 
			//At the end if the control is not initialized. is is on desing time.
			if(Parent == null)
				return;

            // Centres each control horizontally, never placing it left of x = 1. For example, a
            // panel 749 wide and a grid 833 wide give (749 − 833) / 2 = −42, which is clamped to
            // 1.
            this.ctrlDeviceCaps.Left = Math.Max(1, (this.Width - this.ctrlDeviceCaps.Width) / 2);
			gridNP.Left = Math.Max (1, (Width - gridNP.Width)/2);
			gridCustom.Left = Math.Max (1, (Width - gridCustom.Width)/2);
			gridProtectedNP.Left = Math.Max (1, (Width - gridProtectedNP.Width)/2);

			// The controls are stacked top to bottom with 5-pixel gaps. The protected grid goes
			// under the custom grid only when that grid is visible, and otherwise under the main
			// grid.
			var iTop = 5 + ctrlDeviceCaps.Bottom;

			gridNP.Top = iTop;
			gridCustom.Top = 5 + gridNP.Bottom;
			gridProtectedNP.Top = 5 + (gridCustom.Visible ? gridCustom.Bottom : gridNP.Bottom);
		}
        /// <summary>
        /// Edits a selected picklist and reflects changes in the bound
        /// grid if applicable.
        /// </summary>
        /// <param name="oGrid"></param>
        /// <param name="ixRow"></param>
        /// <param name="ixCol"></param>
        /// <param name="sPicklistCode"></param>
        /// <param name="oPicklist"></param>
        /// <param name="oOld"></param>
        /// <returns></returns>
        private bool EditPicklist(Obsaro.UI.Grid.BoundGrid oGrid, int ixRow, int ixCol, string sPicklistCode, Obsaro.Metadata.Picklist oPicklist, object oOld)
        {
            // Ends the cell edit before the modal editor opens, and the using block disposes of
            // the dialog afterwards.
            oGrid.CurrentCell.EndEdit();
            using (var dlg = new Obsaro.F6.UI.EditPicklistDialog(sPicklistCode, ProtSuite.SessionF6Preferences))
            {
                // Counts as accepted only when the dialog returns OK and an item is selected. The
                // cell then shows that item's name; otherwise it reverts to the old value.
                var od = DialogResult.OK == dlg.ShowDialog(this.TopLevelControl) &&
                    dlg.SelectedItem != null;

                oGrid.RefreshBinding(ixRow, ixCol,
                    od ? dlg.SelectedItem.Name : oOld);

                return od;
            }
        }

        /// <summary>
        /// Attempts to resize relevant grid rows to their content.
        /// </summary>
        private void ResizeRowsToFit()
        {
            gridNP.BeginUpdate();

            // Fits the main grid's rows 4–10 and the burden row to their content.
            gridNP.RowHeights.ResizeToFit(GridRangeInfo.Rows(4, CATG));
            gridNP.RowHeights.ResizeToFit(GridRangeInfo.Row(XBUR));

            gridNP.EndUpdate(true);

            gridProtectedNP.RowHeights.ResizeToFit(GridRangeInfo.Rows(2, 6));

            // The custom grid is resized only when it has field rows below the banner.
            if(gridCustom.RowCount > 1)
                gridCustom.RowHeights.ResizeToFit(GridRangeInfo.Rows(2, gridCustom.RowCount));            
        }
		#endregion

        protected override bool SupportsUndoRedo
        {
            // Enables the undo/redo stacks that CellChanged feeds through DoAction.
            get { return true; }
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo223 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo224 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo225 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo226 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo227 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo228 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo229 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo230 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo231 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo232 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo233 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo234 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo235 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo236 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo237 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo238 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo239 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo240 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo241 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo242 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo243 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo244 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo245 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo246 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo247 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo248 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo249 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo250 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo251 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo252 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo253 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo254 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo255 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo256 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo257 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo258 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo259 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo260 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo261 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo262 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo263 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo264 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo265 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo266 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo267 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo268 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo269 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo270 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo271 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo272 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo273 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo274 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo275 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo276 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo277 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo278 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo279 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo280 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo281 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo282 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth17 = new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 25);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth18 = new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 160);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth19 = new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 230);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth20 = new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 22);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth21 = new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 5);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth22 = new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 160);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth23 = new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 240);
            Syncfusion.Windows.Forms.Grid.GridRowHeight gridRowHeight14 = new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21);
            Syncfusion.Windows.Forms.Grid.GridRowHeight gridRowHeight15 = new Syncfusion.Windows.Forms.Grid.GridRowHeight(11, 8);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth24 = new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 25);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth25 = new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 160);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth26 = new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 230);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth27 = new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 5);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth28 = new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 160);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth29 = new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 230);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth30 = new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 25);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth31 = new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 160);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth32 = new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 230);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth33 = new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 5);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth34 = new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 160);
            Syncfusion.Windows.Forms.Grid.GridColWidth gridColWidth35 = new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 230);
            Syncfusion.Windows.Forms.Grid.GridRowHeight gridRowHeight16 = new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21);
            Syncfusion.Windows.Forms.Grid.GridRowHeight gridRowHeight17 = new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21);
            this.gridNP = new Obsaro.UI.Grid.BoundGrid();
            this.ctrlDeviceCaps = new Obsaro.F6.UI.DeviceCapabilitySelector();
            this.gridProtectedNP = new Obsaro.UI.Grid.BoundGrid();
            this.gridCustom = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.gridNP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProtectedNP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustom)).BeginInit();
            this.SuspendLayout();
            // 
            // gridNP
            // 
            this.gridNP.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell)));
            this.gridNP.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ExitCurrentCellSelection;
            this.gridNP.ColCount = 6;
            this.gridNP.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            gridColWidth17,
            gridColWidth18,
            gridColWidth19,
            gridColWidth20,
            gridColWidth21,
            gridColWidth22,
            gridColWidth23});
            this.gridNP.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 1, 12, 6)});
            this.gridNP.DefaultColWidth = 100;
            this.gridNP.DefaultRowHeight = 23;
            this.gridNP.EnableIntelliMouse = true;
            this.gridNP.ForceGridToExactSize = false;
            this.gridNP.ForceVerticalFitToParent = false;
            this.gridNP.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellInfo223.Col = -1;
            gridCellInfo223.Row = -1;
            gridCellInfo224.Col = 3;
            gridCellInfo224.Row = -1;
            gridCellInfo224.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo225.Col = 4;
            gridCellInfo225.Row = -1;
            gridCellInfo225.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo226.Col = 1;
            gridCellInfo226.Row = 1;
            gridCellInfo226.StyleInfo.BaseStyle = "TableBanner";
            gridCellInfo226.StyleInfo.Text = "$Relay";
            gridCellInfo227.Col = 1;
            gridCellInfo227.Row = 2;
            gridCellInfo227.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo227.StyleInfo.Text = "$Name";
            gridCellInfo228.Col = 5;
            gridCellInfo228.Row = 2;
            gridCellInfo228.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo228.StyleInfo.Text = "$Serial Number";
            gridCellInfo229.Col = 1;
            gridCellInfo229.Row = 3;
            gridCellInfo229.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo229.StyleInfo.Text = "$Mfr";
            gridCellInfo230.Col = 3;
            gridCellInfo230.Row = 3;
            gridCellInfo230.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridCellInfo231.Col = 5;
            gridCellInfo231.Row = 3;
            gridCellInfo231.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo231.StyleInfo.Text = "$Special ID";
            gridCellInfo232.Col = 1;
            gridCellInfo232.Row = 4;
            gridCellInfo232.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo232.StyleInfo.Text = "$Model";
            gridCellInfo233.Col = 5;
            gridCellInfo233.Row = 4;
            gridCellInfo233.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo233.StyleInfo.Text = "$Asset Tag";
            gridCellInfo234.Col = 1;
            gridCellInfo234.Row = 5;
            gridCellInfo234.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo234.StyleInfo.Text = "$Description";
            gridCellInfo235.Col = 2;
            gridCellInfo235.Row = 5;
            gridCellInfo236.Col = 5;
            gridCellInfo236.Row = 5;
            gridCellInfo236.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo236.StyleInfo.Text = "$InService date";
            gridCellInfo237.Col = 1;
            gridCellInfo237.Row = 6;
            gridCellInfo237.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo237.StyleInfo.Text = "$Function";
            gridCellInfo238.Col = 2;
            gridCellInfo238.Row = 6;
            gridCellInfo239.Col = 5;
            gridCellInfo239.Row = 6;
            gridCellInfo239.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo239.StyleInfo.Text = "$Station Name";
            gridCellInfo240.Col = 1;
            gridCellInfo240.Row = 7;
            gridCellInfo240.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo240.StyleInfo.Text = "$Circuit";
            gridCellInfo241.Col = 2;
            gridCellInfo241.Row = 7;
            gridCellInfo242.Col = 5;
            gridCellInfo242.Row = 7;
            gridCellInfo242.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo242.StyleInfo.Text = "$Location";
            gridCellInfo243.Col = 1;
            gridCellInfo243.Row = 8;
            gridCellInfo243.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo243.StyleInfo.Text = "$Firmware Version";
            gridCellInfo244.Col = 2;
            gridCellInfo244.Row = 8;
            gridCellInfo245.Col = 5;
            gridCellInfo245.Row = 8;
            gridCellInfo245.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo245.StyleInfo.Text = "$Company";
            gridCellInfo246.Col = 1;
            gridCellInfo246.Row = 9;
            gridCellInfo246.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo246.StyleInfo.Text = "$Firmware Date";
            gridCellInfo247.Col = 2;
            gridCellInfo247.Row = 9;
            gridCellInfo248.Col = 5;
            gridCellInfo248.Row = 9;
            gridCellInfo248.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo248.StyleInfo.Text = "$Division";
            gridCellInfo249.Col = 1;
            gridCellInfo249.Row = 10;
            gridCellInfo249.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo249.StyleInfo.Text = "";
            gridCellInfo250.Col = 2;
            gridCellInfo250.Row = 10;
            gridCellInfo250.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo251.Col = 5;
            gridCellInfo251.Row = 10;
            gridCellInfo251.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo251.StyleInfo.Text = "$Compliance/Retest Category";
            gridCellInfo252.Col = -1;
            gridCellInfo252.Row = 11;
            gridCellInfo252.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo253.Col = 1;
            gridCellInfo253.Row = 11;
            gridCellInfo254.Col = 2;
            gridCellInfo254.Row = 11;
            gridCellInfo255.Col = 5;
            gridCellInfo255.Row = 11;
            gridCellInfo256.Col = 1;
            gridCellInfo256.Row = 12;
            gridCellInfo256.StyleInfo.BaseStyle = "TableBanner";
            gridCellInfo256.StyleInfo.Text = "$Transducer";
            gridCellInfo257.Col = 2;
            gridCellInfo257.Row = 12;
            gridCellInfo258.Col = 5;
            gridCellInfo258.Row = 12;
            gridCellInfo259.Col = 1;
            gridCellInfo259.Row = 13;
            gridCellInfo259.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo259.StyleInfo.Text = "Burden/Element - Voltage";
            gridCellInfo260.Col = 2;
            gridCellInfo260.Row = 13;
            gridCellInfo260.StyleInfo.BaseStyle = "";
            gridCellInfo260.StyleInfo.Text = "";
            gridCellInfo261.Col = 5;
            gridCellInfo261.Row = 13;
            gridCellInfo261.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo261.StyleInfo.Text = "Burden/Element - Current";
            this.gridNP.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo223,
            gridCellInfo224,
            gridCellInfo225,
            gridCellInfo226,
            gridCellInfo227,
            gridCellInfo228,
            gridCellInfo229,
            gridCellInfo230,
            gridCellInfo231,
            gridCellInfo232,
            gridCellInfo233,
            gridCellInfo234,
            gridCellInfo235,
            gridCellInfo236,
            gridCellInfo237,
            gridCellInfo238,
            gridCellInfo239,
            gridCellInfo240,
            gridCellInfo241,
            gridCellInfo242,
            gridCellInfo243,
            gridCellInfo244,
            gridCellInfo245,
            gridCellInfo246,
            gridCellInfo247,
            gridCellInfo248,
            gridCellInfo249,
            gridCellInfo250,
            gridCellInfo251,
            gridCellInfo252,
            gridCellInfo253,
            gridCellInfo254,
            gridCellInfo255,
            gridCellInfo256,
            gridCellInfo257,
            gridCellInfo258,
            gridCellInfo259,
            gridCellInfo260,
            gridCellInfo261});
            this.gridNP.HighlightFrozenLine = false;
            this.gridNP.HMargin = 10;
            this.gridNP.HorizontalThumbTrack = true;
            this.gridNP.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridNP.HScrollPixel = true;
            this.gridNP.Location = new System.Drawing.Point(0, 51);
            this.gridNP.MaxRows = -1;
            this.gridNP.Name = "gridNP";
            this.gridNP.NumberedColHeaders = false;
            this.gridNP.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridNP.Properties.MarkColHeader = false;
            this.gridNP.Properties.MarkRowHeader = false;
            this.gridNP.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnMouseMove) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByCellSelection) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.LikeExcel) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ImmediateRealtimeRepaint)));
            this.gridNP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridNP.RowCount = 13;
            this.gridNP.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            gridRowHeight14,
            gridRowHeight15});
            this.gridNP.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
            this.gridNP.Size = new System.Drawing.Size(833, 348);
            this.gridNP.SizingParent = this;
            this.gridNP.SmartSizeBox = false;
            this.gridNP.TabIndex = 3;
            this.gridNP.ThemesEnabled = true;
            this.gridNP.UseNewLayoutApproach = false;
            this.gridNP.VerticalThumbTrack = true;
            this.gridNP.VMargin = 10;
            this.gridNP.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridNP.VScrollPixel = true;
            this.gridNP.WatermarkString = null;
            this.gridNP.WrapByColumns = false;
            // 
            // ctrlDeviceCaps
            // 
            this.ctrlDeviceCaps.Dispatcher = null;
            this.ctrlDeviceCaps.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlDeviceCaps.Location = new System.Drawing.Point(0, 0);
            this.ctrlDeviceCaps.Name = "ctrlDeviceCaps";
            this.ctrlDeviceCaps.Size = new System.Drawing.Size(787, 51);
            this.ctrlDeviceCaps.TabIndex = 4;
            // 
            // gridProtectedNP
            // 
            this.gridProtectedNP.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell)));
            this.gridProtectedNP.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ExitCurrentCellSelection;
            this.gridProtectedNP.ColCount = 5;
            this.gridProtectedNP.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            gridColWidth24,
            gridColWidth25,
            gridColWidth26,
            gridColWidth27,
            gridColWidth28,
            gridColWidth29});
            this.gridProtectedNP.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5)});
            this.gridProtectedNP.DefaultColWidth = 100;
            this.gridProtectedNP.DefaultRowHeight = 23;
            this.gridProtectedNP.EnableIntelliMouse = true;
            this.gridProtectedNP.ForceGridToExactSize = false;
            this.gridProtectedNP.ForceVerticalFitToParent = false;
            this.gridProtectedNP.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellInfo262.Col = -1;
            gridCellInfo262.Row = -1;
            gridCellInfo263.Col = 3;
            gridCellInfo263.Row = -1;
            gridCellInfo263.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo264.Col = 1;
            gridCellInfo264.Row = 1;
            gridCellInfo264.StyleInfo.BaseStyle = "TableBanner";
            gridCellInfo264.StyleInfo.Text = "$Protected Apparatus (Optional)";
            gridCellInfo265.Col = 1;
            gridCellInfo265.Row = 2;
            gridCellInfo265.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo265.StyleInfo.Text = "$$Name";
            gridCellInfo266.Col = 4;
            gridCellInfo266.Row = 2;
            gridCellInfo266.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo266.StyleInfo.Text = "$Serial Number";
            gridCellInfo267.Col = 1;
            gridCellInfo267.Row = 3;
            gridCellInfo267.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo267.StyleInfo.Text = "$Type";
            gridCellInfo268.Col = 4;
            gridCellInfo268.Row = 3;
            gridCellInfo268.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo268.StyleInfo.Text = "$Special ID";
            gridCellInfo269.Col = 1;
            gridCellInfo269.Row = 4;
            gridCellInfo269.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo269.StyleInfo.Text = "$Mfg";
            gridCellInfo270.Col = 4;
            gridCellInfo270.Row = 4;
            gridCellInfo270.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo270.StyleInfo.Text = "$Location";
            gridCellInfo271.Col = 1;
            gridCellInfo271.Row = 5;
            gridCellInfo271.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo271.StyleInfo.Text = "$Model";
            gridCellInfo272.Col = 4;
            gridCellInfo272.Row = 5;
            gridCellInfo272.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo272.StyleInfo.Text = "$Company";
            gridCellInfo273.Col = 1;
            gridCellInfo273.Row = 6;
            gridCellInfo273.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo273.StyleInfo.Text = "$Description";
            gridCellInfo274.Col = 4;
            gridCellInfo274.Row = 6;
            gridCellInfo274.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo274.StyleInfo.Text = "$Division";
            this.gridProtectedNP.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo262,
            gridCellInfo263,
            gridCellInfo264,
            gridCellInfo265,
            gridCellInfo266,
            gridCellInfo267,
            gridCellInfo268,
            gridCellInfo269,
            gridCellInfo270,
            gridCellInfo271,
            gridCellInfo272,
            gridCellInfo273,
            gridCellInfo274});
            this.gridProtectedNP.HighlightFrozenLine = false;
            this.gridProtectedNP.HMargin = 10;
            this.gridProtectedNP.HorizontalThumbTrack = true;
            this.gridProtectedNP.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridProtectedNP.HScrollPixel = true;
            this.gridProtectedNP.Location = new System.Drawing.Point(0, 509);
            this.gridProtectedNP.MaxRows = -1;
            this.gridProtectedNP.Name = "gridProtectedNP";
            this.gridProtectedNP.NumberedColHeaders = false;
            this.gridProtectedNP.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridProtectedNP.Properties.MarkColHeader = false;
            this.gridProtectedNP.Properties.MarkRowHeader = false;
            this.gridProtectedNP.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnMouseMove) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByCellSelection) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.LikeExcel) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ImmediateRealtimeRepaint)));
            this.gridProtectedNP.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridProtectedNP.RowCount = 6;
            this.gridProtectedNP.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            gridRowHeight16});
            this.gridProtectedNP.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
            this.gridProtectedNP.Size = new System.Drawing.Size(833, 176);
            this.gridProtectedNP.SizingParent = this;
            this.gridProtectedNP.SmartSizeBox = false;
            this.gridProtectedNP.TabIndex = 5;
            this.gridProtectedNP.ThemesEnabled = true;
            this.gridProtectedNP.UseNewLayoutApproach = false;
            this.gridProtectedNP.VerticalThumbTrack = true;
            this.gridProtectedNP.VMargin = 10;
            this.gridProtectedNP.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridProtectedNP.VScrollPixel = true;
            this.gridProtectedNP.WatermarkString = null;
            this.gridProtectedNP.WrapByColumns = false;
            // 
            // gridCustom
            // 
            this.gridCustom.ActivateCurrentCellBehavior = ((Syncfusion.Windows.Forms.Grid.GridCellActivateAction)((Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell)));
            this.gridCustom.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.ExitCurrentCellSelection;
            this.gridCustom.ColCount = 5;
            this.gridCustom.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            gridColWidth30,
            gridColWidth31,
            gridColWidth32,
            gridColWidth33,
            gridColWidth34,
            gridColWidth35});
            this.gridCustom.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5)});
            this.gridCustom.DefaultColWidth = 100;
            this.gridCustom.DefaultRowHeight = 23;
            this.gridCustom.EnableIntelliMouse = true;
            this.gridCustom.ForceGridToExactSize = false;
            this.gridCustom.ForceVerticalFitToParent = false;
            this.gridCustom.ForeColor = System.Drawing.SystemColors.ControlText;
            gridCellInfo275.Col = -1;
            gridCellInfo275.Row = -1;
            gridCellInfo276.Col = 3;
            gridCellInfo276.Row = -1;
            gridCellInfo276.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo277.Col = 1;
            gridCellInfo277.Row = 1;
            gridCellInfo277.StyleInfo.BaseStyle = "TableBanner";
            gridCellInfo277.StyleInfo.Text = "$Custom data";
            gridCellInfo278.Col = 5;
            gridCellInfo278.Row = 1;
            gridCellInfo278.StyleInfo.BaseStyle = "Invisible";
            gridCellInfo279.Col = 1;
            gridCellInfo279.Row = 2;
            gridCellInfo279.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo279.StyleInfo.Text = "<#1>";
            gridCellInfo280.Col = 2;
            gridCellInfo280.Row = 2;
            gridCellInfo281.Col = 4;
            gridCellInfo281.Row = 2;
            gridCellInfo281.StyleInfo.BaseStyle = "RowHeader3";
            gridCellInfo281.StyleInfo.Text = "<# 2>";
            gridCellInfo282.Col = 5;
            gridCellInfo282.Row = 2;
            this.gridCustom.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
            gridCellInfo275,
            gridCellInfo276,
            gridCellInfo277,
            gridCellInfo278,
            gridCellInfo279,
            gridCellInfo280,
            gridCellInfo281,
            gridCellInfo282});
            this.gridCustom.HighlightFrozenLine = false;
            this.gridCustom.HMargin = 10;
            this.gridCustom.HorizontalThumbTrack = true;
            this.gridCustom.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridCustom.HScrollPixel = true;
            this.gridCustom.Location = new System.Drawing.Point(0, 417);
            this.gridCustom.MaxRows = -1;
            this.gridCustom.Name = "gridCustom";
            this.gridCustom.NumberedColHeaders = false;
            this.gridCustom.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
            this.gridCustom.Properties.MarkColHeader = false;
            this.gridCustom.Properties.MarkRowHeader = false;
            this.gridCustom.ResizeColsBehavior = ((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior)((((((Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnDoubleClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnMouseMove) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSelected) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeByCellSelection) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.LikeExcel) 
            | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ImmediateRealtimeRepaint)));
            this.gridCustom.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridCustom.RowCount = 2;
            this.gridCustom.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            gridRowHeight17});
            this.gridCustom.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeValue;
            this.gridCustom.Size = new System.Drawing.Size(833, 77);
            this.gridCustom.SizingParent = this;
            this.gridCustom.SmartSizeBox = false;
            this.gridCustom.TabIndex = 6;
            this.gridCustom.ThemesEnabled = true;
            this.gridCustom.UseNewLayoutApproach = false;
            this.gridCustom.VerticalThumbTrack = true;
            this.gridCustom.VMargin = 10;
            this.gridCustom.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridCustom.VScrollPixel = true;
            this.gridCustom.WatermarkString = null;
            this.gridCustom.WrapByColumns = false;
            // 
            // NameplatePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(20, 25);
            this.Controls.Add(this.gridCustom);
            this.Controls.Add(this.gridProtectedNP);
            this.Controls.Add(this.ctrlDeviceCaps);
            this.Controls.Add(this.gridNP);
            this.Name = "NameplatePanel";
            this.Size = new System.Drawing.Size(749, 535);
            ((System.ComponentModel.ISupportInitialize)(this.gridNP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProtectedNP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustom)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
