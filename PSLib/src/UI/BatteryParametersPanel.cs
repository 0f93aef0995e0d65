/*
 * Shows and edits a relay's station battery settings in two Syncfusion grids: a fixed
 * configuration grid bound to the nameplate and battery info, and a chargers grid that is rebuilt
 * with one row per charger. ResyncToModel rebinds both grids from the dispatcher's current relay.
 * CellChanged receives every edit, wraps it in an undo/redo action and then notifies the model.
 * The make/model popup fills the battery from metadata and records a MakeModelSwapAction, and
 * charger rows are added or removed through ChargerInfoInsertDeleteAction, which rebinds the
 * chargers grid after each do, undo or redo.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.F6.Model;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.Preferences;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.OuterTabPanels;
using Obsaro.Util;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Panel that allows the user to view and modify station battery information.
	/// </summary>
	public class BatteryParametersPanel : PSLeafPanelBase, ICellChangeListener
	{
		#region Definitions, Constants and Variables

		/// <summary>
		/// Rows 1 and 2 of the chargers grid are the banner and column headers, so the charger at
		/// list index 0 sits on row 3.
		/// </summary>
		private const int s_ixRow1stCharger = 3;

		/// <summary>
		/// Command strings given to the button cells; CellChanged compares sDataMember against
		/// ADDCHG and DELCHG to tell the charger buttons apart.
		/// </summary>
		private const string BATT = "BATT";
		private const string ADDCHG = "ADDCHG";
		private const string DELCHG = "DELCHG";
		/// <summary>
		/// Built on first use from metadata and cached; HandlePreferencesChanged clears it so the
		/// next click rebuilds it.
		/// </summary>
		private PopupMenu m_oMenuMakeModel;
		private BoundGrid grid1;
        private BoundGrid gridChrg;

		#region Row definitions for the top grid

		/// <summary>
		/// Row indices of the configuration grid; rows 5, 8 and 16 are left out because the
		/// designer makes them 7-pixel spacer rows.
		/// </summary>
		private const int BNR = 1,
				MFR = 2,
				MOD = 3,
				REQ = 4,
				CEL = 6,
				CPJ = 7,
				NOM = 9,
				CMV = 10,
				CMC = 11,
				CMS = 12,
				DBL = 13,
				SPG = 14,
				TEC = 15;

		#endregion

		#region Column definitions for the chargers grid

		/// <summary>
		/// Column indices of the chargers grid: column 1 holds the add button and column 7 the
		/// delete button.
		/// </summary>
		private const int INS = 1,
				AST = 2,
				MAK = 3,
				MDL = 4,
				ISD = 5,
				AMP = 6,
				DEL = 7;

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		public BatteryParametersPanel()
			: base()
		{
			// Must run first: it creates grid1 and gridChrg, which InitializeGrid and
			// InitializeLiterals then configure.
			this.InitializeComponent();
			this.InitializeGrid();
			this.InitializeLiterals();
		}

		#endregion

		#region Properties

		/// <summary>
		/// This panel supports undo/redo.
		/// </summary>
		protected override bool SupportsUndoRedo
		{
			get { return true; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Perform first-time control initialization here.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Set upper left corner of chargers grid, don't need it in the designer
			this.gridChrg.Left = 5;
			// Places the chargers grid 10 pixels below the configuration grid, so the layout
			// depends on grid1's height at load time.
			this.gridChrg.Top = this.grid1.Bottom + 10;
			this.gridChrg.SizingParent = this.Parent;

			// For this product combination the panel borrows the outer tab panel's hint controls,
			// dropping the first two and the last; with 10 controls it keeps the 7 at indices 2
			// through 8.
			if (ProtSuite.IsBELRAVELProduct && !ProtSuite.IsElectricianProduct)
			{
				Control[] aoAll = ((Obsaro.UI.Shared.TabPanelBase)this.Dispatcher.MainForm.OuterTabPanel).HintControls;
				int cLen = aoAll.Length - 3;
				this.HintControls = new Control[cLen];
				Array.Copy(aoAll, 2, this.HintControls, 0, cLen);
			}
		}

		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
		{
			// Runs on every layout pass, so the panel size keeps following the chargers grid's
			// width and height.
			base.OnLayout(e);

			// In case this is the first time we're being called since Load
			this.LayoutThisPanel();
		}

		private void Parent_SizeChanged(object sender, System.EventArgs e)
		{
			// Re-centers and resizes the panel when the parent's size changes.
			this.LayoutThisPanel();
		}

		/// <summary>
		/// Handle click on a button in the make/model popup menu.
		/// </summary>
		private void menuMakeModel_Click(object oSender, EventArgs e)
		{
			// Remember the current and new state of the model info
			Relay oRelay = this.PSDispatcher.Relay;
			RelayNameplateAdapter oNameplates = oRelay.OldNameplates.Relay;
			StationBatteryInfo oOldBatteryInfo = oRelay.StationBattery;
			// The clone keeps the battery state from before the menu choice, while the live object
			// is overwritten below; the clone is later passed as the "before" value.
			StationBatteryInfo oNewBatteryInfo = (StationBatteryInfo) oOldBatteryInfo.Clone();
			string sOldMfr = oNameplates.Manufacturer;
			string sOldModel = oNameplates.ModelNumber;

			// Says the user picked; update the old nameplate's manufacturer and model.
			BatteryInfo oInfo = (BatteryInfo) ((BarItem) oSender).Tag;
			// The menu item's Tag carries the BatteryInfo that was picked, and its manufacturer
			// and model go straight into the nameplate.
			oNameplates.Manufacturer = oInfo.Manufacturer;
			oNameplates.ModelNumber = oInfo.Model;

			StationBatteryTest oTest = (StationBatteryTest) this.PSDispatcher.Test;
			// Overwrites the live battery object from the chosen metadata, so the undo action only
			// has to swap objects and strings later.
			oOldBatteryInfo.FillFromMetadata(oTest, oInfo);
			this.ResyncSingleGridToModel(this.grid1, false);
			this.NotifyModelChanged(false);	// don't reset stacks

			// Note that the model data is already updated, so we only need to tell them how to swap back/forth now.
			UndoRedoAction oAct = new MakeModelSwapAction(oNewBatteryInfo, oRelay.StationBattery, sOldMfr, sOldModel, oNameplates.Manufacturer, oNameplates.ModelNumber, this.m_oRelay, this);
			// Passes the before snapshot, the live battery, and the old and new manufacturer/model
			// strings.
			this.DoAction(oAct);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Sync this panel's content to the state of the global PSModel.
		/// </summary>
		protected override void ResyncToModel()
		{
			// A different relay object means the stored undo actions refer to the old relay, so
			// the stacks are cleared before switching.
			if (this.m_oRelay != null && this.m_oRelay != this.PSDispatcher.Relay)
			{
				this.ResetActionStacks();
			}

			this.m_oRelay = this.PSDispatcher.Relay;

			// With no relay nothing is bound, but the panel is still laid out.
			if (this.m_oRelay != null)
			{
				this.ResyncSingleGridToModel(this.grid1, true);
				this.ResyncSingleGridToModel(this.gridChrg, true);
			}

			this.LayoutThisPanel();
		}

		/// <summary>
		/// <para>Sync one of this panel's grids to the global PSModel.</para>
		/// </summary>
		/// <param name="oGrid">The grid to sync</param>
		/// <param name="bPreserveColumnWidths">If <b>true</b>, remembers the user's preferred column widths
		/// and re-uses them through the Sync.</param>
		protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
		{
			// Any grid other than grid1 is treated as the chargers grid.
			if (oGrid == this.grid1)
				this.ResyncConfigGrid();
			else
				this.ResyncChargersGrid();
		}

		/// <summary>
		/// Sync the config grid with the model.
		/// </summary>
		private void ResyncConfigGrid()
		{
			RelayNameplateAdapter oNameplates = m_oRelay.OldNameplates.Relay;
			StationBatteryInfo oBatteryInfo = m_oRelay.StationBattery;

			this.grid1.SetTextBinding(MFR, 2, this, null, oNameplates, "Manufacturer");
			this.grid1.SetButtonBinding(MFR, 4, this, null, ECustomCellModel.PopupMenuButton, new string[] { BATT });

			this.grid1.SetTextBinding(MOD, 2, this, null, oNameplates, "ModelNumber");

			this.grid1.SetCheckBoxBinding(REQ, 2, this, null, oBatteryInfo, "MustMeasureStraps");
			this.grid1.SetCellReadOnly(REQ, 2, ProtSuite.IsElectricianProduct);

			this.grid1.SetIntegerBinding(CEL, 2, this, null, oBatteryInfo, "CountCells", "#");
			this.grid1.SetIntegerBinding(CPJ, 2, this, null, oBatteryInfo, "CountCellsPerJar", "#");
			// The total cell count may not be below one jar's worth of cells; when cells per jar
			// holds int.MinValue the minimum falls back to 1.
			this.grid1.SetMinValidation(CEL, 2, SR.SBConfig_CellCount, string.Empty, oBatteryInfo.CountCellsPerJar == int.MinValue ? 1 : oBatteryInfo.CountCellsPerJar);
			this.grid1.SetMinValidation(CPJ, 2, SR.SBConfig_cpj, string.Empty, 1);

			this.grid1.SetDecimalBinding(NOM, 2, this, null, oBatteryInfo, "NominalCellVoltage", "#.0#");

			this.grid1.SetCheckBoxBinding(CMV, 2, this, null, oBatteryInfo, "CanMeasureCellVoltagesInJar");
			this.grid1.SetCheckBoxBinding(CMC, 2, this, null, oBatteryInfo, "CanMeasureCellConductance");
			this.grid1.SetCheckBoxBinding(CMS, 2, this, null, oBatteryInfo, "CanMeasureStrapsInJar");
			this.grid1.SetCheckBoxBinding(DBL, 2, this, null, oBatteryInfo, "HasDoubleStraps");
			this.grid1.SetCheckBoxBinding(SPG, 2, this, null, oBatteryInfo, "CanMeasureSpecificGravity");

			this.grid1.SetTextBinding(TEC, 2, this, null, oBatteryInfo, "Technology");
			// Cells per jar through technology become read-only when the current make and model
			// already define the battery's shape.
			this.grid1.SetCellReadOnly(GridRangeInfo.Cells(CPJ, 2, TEC, 2), oBatteryInfo.ShapeIsDefinedByMakeModel(oNameplates.Manufacturer, oNameplates.ModelNumber));
		}

		/// <summary>
		/// Sync the chargers grid with the model.
		/// </summary>
		private void ResyncChargersGrid()
		{
            // Reset to the 2 header rows
			this.gridChrg.RowCount = 2;	
			// Only the header rows remain, holding the permanent add button, before the charger
			// rows are rebuilt.
			int cRows, ixRow;

            // Does this battery have any chargers?
			StationBatteryInfo oBatteryInfo = m_oRelay.StationBattery;
			// With no chargers the grid keeps only its two header rows.
			if ((cRows = oBatteryInfo.ChargerInfos.Count) > 0)
			{
				this.gridChrg.RowCount += cRows;	// expand grid to this many rows

                // Set the info into the ChargerInfos table
				for (int ix = 0; ix < cRows; ix++)
				{
					ixRow = ix + s_ixRow1stCharger;
					ChargerInfo oChgInfo = oBatteryInfo.ChargerInfos[ix];

					// Each row's add button is tagged with its list index, so an insert from it
					// lands just after that charger.
					this.gridChrg.SetButtonBinding(ixRow, 1, this, ix, ECustomCellModel.StaticCommandButton, new string[] { ADDCHG });
					this.gridChrg.SetTextBinding(ixRow, 2, this, null, oChgInfo, "AssetID", "");
					this.gridChrg.SetTextBinding(ixRow, 3, this, null, oChgInfo, "ChargerMake", "");
					this.gridChrg.SetTextBinding(ixRow, 4, this, null, oChgInfo, "ChargerModel", "");
					this.gridChrg.SetTextBinding(ixRow, 5, this, null, oChgInfo, "InSvcDateString", "");
					this.gridChrg.SetIntegerBinding(ixRow, 6, this, null, oChgInfo, "ChargerAmps", "");
					// The delete button carries the same list index, which CellChanged uses to
					// find the charger to remove.
					this.gridChrg.SetButtonBinding(ixRow, 7, this, ix, ECustomCellModel.RemoveAreaButton, new string[] { DELCHG });
				}
			}
		}

		#region Model update event

		/// <summary>
		/// <para>Called when something in one of the grids has a value change.</para>
		/// <para>NOTE: This class assumes any bound data is IXMLAble</para>
		/// </summary>
		/// <param name="oSrcGrid"></param>
		/// <param name="ixRow"></param>
		/// <param name="ixCol"></param>
		/// <param name="oDataSource"></param>
		/// <param name="sDataMember"></param>
		/// <param name="oTag"></param>
		/// <param name="oNewValue"></param>
		/// <param name="oOldValue"></param>
		public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol,
				object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
		{
			UndoRedoAction oAct = null;
			bool bNotIXMLAble = false;

			if (oSrcGrid == this.grid1)
			{
				// Column 4 is the popup button column: its button on the MFR/MOD rows opens the
				// make/model menu instead of recording an edit, and the method returns before
				// DoAction and NotifyModelChanged. A name typed into the MFR/MOD text cells is an
				// edit like any other.
				if (ixCol == 4 && (ixRow == MFR || ixRow == MOD))
				{
					if (this.m_oMenuMakeModel == null)
					{
						// Built lazily with menuMakeModel_Click as the handler for each item.
						this.m_oMenuMakeModel = BuildBelravelBatteryMakeModelMenu(new EventHandler(menuMakeModel_Click));
					}

					if (this.m_oMenuMakeModel == null)
					{
						// When no menu could be built the click only produces a system sound.
						System.Media.SystemSounds.Asterisk.Play();
					}
					else
					{
						this.grid1.ShowPopupMenu(ixRow, ixCol, m_oMenuMakeModel);
					}

					return;
				}
				else if (ixRow == CEL && ((StationBatteryInfo) oDataSource).CountCellsPerJar != int.MinValue
						&& (int) oNewValue % ((StationBatteryInfo) oDataSource).CountCellsPerJar != 0)
				{
					System.Media.SystemSounds.Exclamation.Play();
					MessageBox.Show(this.TopLevelControl, SR.SBConfig_ErrorCount,
					SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
					// Puts the old value back into the cell and the binding; no undo action is
					// built for the rejected edit.
					this.grid1.RefreshBinding(ixRow, ixCol, oOldValue);	// reset bad value
					bNotIXMLAble = true;
				}
				if (!bNotIXMLAble)
					oAct = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
			}
			else // chargers info grid
			{
				switch (sDataMember)
				{
					case ADDCHG:
						// Passes no charger item and a position one past the clicked row's tag:
						// the permanent header button has tag -1, so it inserts at position 0,
						// while the button on the third charger (tag 2) inserts at position 3.
						oAct = new ChargerInfoInsertDeleteAction(oSrcGrid, ixRow, null, ((int) oTag) + 1, this.m_oRelay, this);
						break;
					case DELCHG:
						int iPos = (int) oTag;
						// The charger at the tagged position is captured so that undo can put it
						// back.
						oAct = new ChargerInfoInsertDeleteAction(oSrcGrid, ixRow, this.m_oRelay.StationBattery.ChargerInfos[iPos], iPos, this.m_oRelay, this);
						break;
					default:
						// Text and amp edits in charger rows are recorded like ordinary cell
						// edits.
						oAct = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
						break;
				}
			}

			this.DoAction(oAct);	// must do AFTER the change has been applied

			this.NotifyModelChanged(false);	// don't reset stacks
		}

		#endregion

		/// <summary>
		/// When the metadata changes, drop the make/model menu and resync.
		/// </summary>
		protected override void HandlePreferencesChanged(PreferencesChangedEventArgs e)
		{
			base.HandlePreferencesChanged(e);

			if (e.Item is F6Metadata)
			{
				// Dropping the cached menu makes the next click rebuild it from the new metadata.
				this.m_oMenuMakeModel = null;
				this.NeedsResync = true;

				// A hidden panel is only flagged and resyncs later; a visible one resyncs right
				// away.
				if (this.IsShowing)
				{
					this.ResyncToModel();
				}
			}
		}

		#endregion

		#region Initialization methods

		/// <summary>
		/// Miscellaneous fixed grid settings, Syncfusion quirks, general appearance.
		/// </summary>
		private void InitializeGrid()
		{
			// Common quirks
			this.grid1.BeginUpdate();
			// Row 0 and column 0 are the grids' header row and column, and both are hidden.
			this.grid1.HideCols[0] = this.grid1.HideRows[0] = true;
			this.grid1.ColWidths[3] = StylePreferences.GridButtonCellWidth;
			this.grid1.ForceGridToExactSize = true;
			this.grid1.EndUpdate(true);

            // now the chargers grid
			this.gridChrg.BeginUpdate();
			this.gridChrg.HideCols[0] = this.gridChrg.HideRows[0] = true;
			this.gridChrg.ColWidths[1] = this.gridChrg.ColWidths[7] = StylePreferences.GridButtonCellWidth;
			this.gridChrg.ForceVerticalFitToParent = true;

			// Insert the one button that stays there
			this.gridChrg.SetButtonBinding(2, 1, this, -1, ECustomCellModel.StaticCommandButton, new string[] { ADDCHG });

			this.gridChrg.EndUpdate(true);
		}

		/// <summary>
		/// Initialize the string literals in this panel.
		/// </summary>
		private void InitializeLiterals()
		{
			// Specify the section header literals

			this.grid1.SetCellValue(1, 1, SR.SBConfig_CfgTitle);
			this.grid1.SetCellValue(MFR, 1, SR.SBConfig_Mfr);
			this.grid1.SetCellValue(MOD, 1, SR.SBConfig_Model);

			this.grid1.SetCellValue(REQ, 1, SR.SBConfig_StrapReq);

			this.grid1.SetCellValue(CEL, 1, SR.SBConfig_CellCount);
			this.grid1.SetCellValue(CPJ, 1, SR.SBConfig_cpj);

			this.grid1.SetCellValue(NOM, 1, SR.SBConfig_Volts);
			this.grid1.SetCellValue(CMV, 1, SR.SBConfig_cellV);
			this.grid1.SetCellValue(CMC, 1, SR.SBConfig_conduct);
			this.grid1.SetCellValue(CMS, 1, SR.SBConfig_Straps);
			this.grid1.SetCellValue(DBL, 1, SR.SBConfig_DblStraps);
			this.grid1.SetCellValue(SPG, 1, SR.SBConfig_spgr);

			this.grid1.SetCellValue(TEC, 1, SR.SBConfig_Technology);

			// ...and the column headers of the second grid
			this.gridChrg.SetCellValue(1, 2, SR.SBConfig_ChargerTitle);

			this.gridChrg.SetCellValue(2, 2, SR.SBConfig_ChID);
			this.gridChrg.SetCellValue(2, 3, SR.SBConfig_Mfr);
			this.gridChrg.SetCellValue(2, 4, SR.SBConfig_Model);
			this.gridChrg.SetCellValue(2, 5, SR.SBConfig_InSvc);
			this.gridChrg.SetCellValue(2, 6, SR.SBConfig_Amps);
		}

		/// <summary>
		/// Designer-generated layout of the two grids.
		/// </summary>
		private void InitializeComponent()
		{
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo1 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo2 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo3 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo4 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo5 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo6 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo7 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo8 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo9 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo10 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo11 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo12 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo13 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo14 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo15 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo16 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo17 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo18 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo19 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo20 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo21 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo22 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo23 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo24 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo25 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo26 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo27 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo28 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo29 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo30 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo31 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo32 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo33 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo34 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo35 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo36 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo37 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo38 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo39 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo40 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
			Syncfusion.Windows.Forms.Grid.GridCellInfo gridCellInfo41 = new Syncfusion.Windows.Forms.Grid.GridCellInfo();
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
			this.grid1 = new Obsaro.UI.Grid.BoundGrid();
			this.gridChrg = new Obsaro.UI.Grid.BoundGrid();
			((System.ComponentModel.ISupportInitialize)(this.grid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridChrg)).BeginInit();
			this.SuspendLayout();
			// 
			// grid1
			// 
			this.grid1.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
			this.grid1.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
			this.grid1.ColCount = 4;
			this.grid1.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
				new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 25),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 260),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 85),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 122),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 23)});
			this.grid1.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
				Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3),
				Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3),
				Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3)});
			this.grid1.DefaultColWidth = 100;
			this.grid1.DefaultRowHeight = 23;
			this.grid1.EnableIntelliMouse = true;
			this.grid1.ForceGridToExactSize = false;
			this.grid1.ForceVerticalFitToParent = false;
			this.grid1.ForeColor = System.Drawing.SystemColors.ControlText;
			gridCellInfo1.Col = -1;
			gridCellInfo1.Row = -1;
			gridCellInfo2.Col = 4;
			gridCellInfo2.Row = -1;
			gridCellInfo2.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo3.Col = 1;
			gridCellInfo3.Row = 1;
			gridCellInfo3.StyleInfo.BaseStyle = "TableBanner";
			gridCellInfo3.StyleInfo.Text = "$Station Battery Configuration";
			gridCellInfo4.Col = 1;
			gridCellInfo4.Row = 2;
			gridCellInfo4.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo4.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			gridCellInfo4.StyleInfo.Text = "$Manufacturer";
			gridCellInfo5.Col = 1;
			gridCellInfo5.Row = 3;
			gridCellInfo5.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo5.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
			gridCellInfo5.StyleInfo.Text = "$Model Number";
			gridCellInfo6.Col = 1;
			gridCellInfo6.Row = 4;
			gridCellInfo6.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo6.StyleInfo.Text = "$Strap measurements required";
			gridCellInfo7.Col = 2;
			gridCellInfo7.Row = 4;
			gridCellInfo8.Col = 3;
			gridCellInfo8.Row = 4;
			gridCellInfo8.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo9.Col = -1;
			gridCellInfo9.Row = 5;
			gridCellInfo9.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo10.Col = 1;
			gridCellInfo10.Row = 6;
			gridCellInfo10.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo10.StyleInfo.Text = "$Total Number of Cells";
			gridCellInfo11.Col = 2;
			gridCellInfo11.Row = 6;
			gridCellInfo11.StyleInfo.BaseStyle = "";
			gridCellInfo11.StyleInfo.Interior = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Window);
			gridCellInfo12.Col = 3;
			gridCellInfo12.Row = 6;
			gridCellInfo12.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo13.Col = 1;
			gridCellInfo13.Row = 7;
			gridCellInfo13.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo13.StyleInfo.Text = "$Cells per Jar";
			gridCellInfo14.Col = 2;
			gridCellInfo14.Row = 7;
			gridCellInfo15.Col = 3;
			gridCellInfo15.Row = 7;
			gridCellInfo15.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo16.Col = -1;
			gridCellInfo16.Row = 8;
			gridCellInfo16.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo17.Col = 3;
			gridCellInfo17.Row = 8;
			gridCellInfo17.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo18.Col = 1;
			gridCellInfo18.Row = 9;
			gridCellInfo18.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo18.StyleInfo.Text = "$Nominal Cell Voltage";
			gridCellInfo19.Col = 3;
			gridCellInfo19.Row = 9;
			gridCellInfo19.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo20.Col = 1;
			gridCellInfo20.Row = 10;
			gridCellInfo20.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo20.StyleInfo.Text = "$Can measure all cell voltages in jar";
			gridCellInfo21.Col = 2;
			gridCellInfo21.Row = 10;
			gridCellInfo22.Col = 3;
			gridCellInfo22.Row = 10;
			gridCellInfo22.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo23.Col = 1;
			gridCellInfo23.Row = 11;
			gridCellInfo23.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo23.StyleInfo.Text = "$Can measure cell conductances";
			gridCellInfo24.Col = 2;
			gridCellInfo24.Row = 11;
			gridCellInfo25.Col = 3;
			gridCellInfo25.Row = 11;
			gridCellInfo25.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo26.Col = 1;
			gridCellInfo26.Row = 12;
			gridCellInfo26.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo26.StyleInfo.Text = "$Can measure straps within jar";
			gridCellInfo27.Col = 2;
			gridCellInfo27.Row = 12;
			gridCellInfo28.Col = 3;
			gridCellInfo28.Row = 12;
			gridCellInfo28.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo29.Col = 1;
			gridCellInfo29.Row = 13;
			gridCellInfo29.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo29.StyleInfo.Text = "$Has double straps";
			gridCellInfo30.Col = 2;
			gridCellInfo30.Row = 13;
			gridCellInfo31.Col = 3;
			gridCellInfo31.Row = 13;
			gridCellInfo31.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo32.Col = 4;
			gridCellInfo32.Row = 13;
			gridCellInfo33.Col = 1;
			gridCellInfo33.Row = 14;
			gridCellInfo33.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo33.StyleInfo.Text = "$Can measure specific gravity";
			gridCellInfo34.Col = 2;
			gridCellInfo34.Row = 14;
			gridCellInfo35.Col = 3;
			gridCellInfo35.Row = 14;
			gridCellInfo35.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo36.Col = 1;
			gridCellInfo36.Row = 15;
			gridCellInfo36.StyleInfo.BaseStyle = "RowHeader2";
			gridCellInfo36.StyleInfo.Text = "$Technology";
			gridCellInfo37.Col = 2;
			gridCellInfo37.Row = 15;
			gridCellInfo38.Col = 3;
			gridCellInfo38.Row = 15;
			gridCellInfo38.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo39.Col = -1;
			gridCellInfo39.Row = 16;
			gridCellInfo39.StyleInfo.BaseStyle = "Invisible";
			gridCellInfo40.Col = 1;
			gridCellInfo40.Row = 16;
			gridCellInfo41.Col = 3;
			gridCellInfo41.Row = 16;
			gridCellInfo41.StyleInfo.BaseStyle = "Invisible";
			this.grid1.GridCells.AddRange(new Syncfusion.Windows.Forms.Grid.GridCellInfo[] {
				gridCellInfo1, gridCellInfo2, gridCellInfo3, gridCellInfo4, gridCellInfo5,
				gridCellInfo6, gridCellInfo7, gridCellInfo8, gridCellInfo9, gridCellInfo10,
				gridCellInfo11, gridCellInfo12, gridCellInfo13, gridCellInfo14, gridCellInfo15,
				gridCellInfo16, gridCellInfo17, gridCellInfo18, gridCellInfo19, gridCellInfo20,
				gridCellInfo21, gridCellInfo22, gridCellInfo23, gridCellInfo24, gridCellInfo25,
				gridCellInfo26, gridCellInfo27, gridCellInfo28, gridCellInfo29, gridCellInfo30,
				gridCellInfo31, gridCellInfo32, gridCellInfo33, gridCellInfo34, gridCellInfo35,
				gridCellInfo36, gridCellInfo37, gridCellInfo38, gridCellInfo39, gridCellInfo40,
				gridCellInfo41});
			this.grid1.HighlightFrozenLine = false;
			this.grid1.HMargin = 10;
			this.grid1.HorizontalThumbTrack = true;
			this.grid1.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.grid1.HScrollPixel = true;
			this.grid1.Location = new System.Drawing.Point(152, 15);
			this.grid1.MaxRows = -1;
			this.grid1.Name = "grid1";
			this.grid1.NumberedColHeaders = false;
			this.grid1.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.grid1.Properties.MarkColHeader = false;
			this.grid1.Properties.MarkRowHeader = false;
			this.grid1.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle
					| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid
					| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders
					| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds
					| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeaders;
			this.grid1.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.grid1.RowCount = 16;
			this.grid1.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 7),
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(8, 7),
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(16, 7)});
			this.grid1.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeIntoCode;
			this.grid1.Size = new System.Drawing.Size(547, 347);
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
			// gridChrg
			// 
			this.gridChrg.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.SelectAll | Syncfusion.Windows.Forms.Grid.GridCellActivateAction.ClickOnCell;
			this.gridChrg.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.PreventCurrentCellMove;
			this.gridChrg.ColCount = 7;
			this.gridChrg.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
				new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 16),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 30),
				new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 26)});
			this.gridChrg.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
				Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 6)});
			this.gridChrg.DefaultColWidth = 100;
			this.gridChrg.DefaultRowHeight = 23;
			this.gridChrg.ForceGridToExactSize = false;
			this.gridChrg.ForceVerticalFitToParent = false;
			this.gridChrg.ForeColor = System.Drawing.SystemColors.ControlText;
			this.gridChrg.HighlightFrozenLine = false;
			this.gridChrg.HMargin = 10;
			this.gridChrg.HorizontalThumbTrack = true;
			this.gridChrg.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridChrg.HScrollPixel = true;
			this.gridChrg.Location = new System.Drawing.Point(131, 368);
			this.gridChrg.MaxRows = -1;
			this.gridChrg.Name = "gridChrg";
			this.gridChrg.Properties.BackgroundColor = System.Drawing.Color.AliceBlue;
			this.gridChrg.Properties.MarkColHeader = false;
			this.gridChrg.Properties.MarkRowHeader = false;
			gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
			gridRangeStyle1.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
			gridRangeStyle2.StyleInfo.BaseStyle = "InvisibleEnabled";
			gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
			gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
			gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
			gridRangeStyle4.StyleInfo.Text = "$Charger Info";
			gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 7, 2, 7);
			gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
			gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
			gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle6.StyleInfo.Text = "$Asset ID";
			gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
			gridRangeStyle7.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle7.StyleInfo.Text = "$Make";
			gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
			gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle8.StyleInfo.Text = "$Model";
			gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
			gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle9.StyleInfo.Text = "$InService Date";
			gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
			gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader2";
			gridRangeStyle10.StyleInfo.Text = "$Amps";
			this.gridChrg.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
				gridRangeStyle1, gridRangeStyle2, gridRangeStyle3, gridRangeStyle4, gridRangeStyle5,
				gridRangeStyle6, gridRangeStyle7, gridRangeStyle8, gridRangeStyle9, gridRangeStyle10});
			this.gridChrg.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeSingle
					| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.InsideGrid
					| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineHeaders
					| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OutlineBounds
					| Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.OnlyHeaders;
			this.gridChrg.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.gridChrg.RowCount = 3;
			this.gridChrg.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 11),
				new Syncfusion.Windows.Forms.Grid.GridRowHeight(2, 36)});
			this.gridChrg.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.SerializeAsRangeStylesIntoCode;
			this.gridChrg.Size = new System.Drawing.Size(592, 134);
			this.gridChrg.SizingParent = this;
			this.gridChrg.SmartSizeBox = false;
			this.gridChrg.TabIndex = 4;
			this.gridChrg.ThemesEnabled = true;
			this.gridChrg.UseNewLayoutApproach = false;
			this.gridChrg.UseRightToLeftCompatibleTextBox = true;
			this.gridChrg.VerticalThumbTrack = true;
			this.gridChrg.VMargin = 10;
			this.gridChrg.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
			this.gridChrg.VScrollPixel = true;
			this.gridChrg.WatermarkString = null;
			this.gridChrg.WrapByColumns = false;
			// 
			// BatteryParametersPanel
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScrollMargin = new System.Drawing.Size(20, 25);
			this.Controls.Add(this.gridChrg);
			this.Controls.Add(this.grid1);
			this.Name = "BatteryParametersPanel";
			this.Size = new System.Drawing.Size(855, 718);
			((System.ComponentModel.ISupportInitialize)(this.grid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridChrg)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Other Private Methods

		/// <summary>
		/// Resize this panel.
		/// </summary>
		private void LayoutThisPanel()
		{
			// Sizes the panel from the chargers grid and centers the configuration grid: with a
			// width of 700 and grid1 at 547, grid1.Left becomes 76, never less than 1.
			this.Width = this.gridChrg.ExactWidth + 40;
			this.grid1.Left = System.Math.Max(1, (this.Width - this.grid1.Width) / 2);
			// The height follows the chargers grid's bottom edge, so adding chargers makes the
			// panel taller.
			this.Height = Math.Max(200, this.gridChrg.Bottom + 20);	// 200 is default; need to make it big enough to hold table
		}

		#endregion

		#region Undo/Redo Action subclasses
		/// <summary>
		/// <para>Class that encapsulates the undo/redo state information required
		/// to accommodate the insert/delete ChargerInfo buttons.</para>
		/// </summary>
		protected class ChargerInfoInsertDeleteAction : GridRowInsertDeleteAction<ChargerInfo>
		{
			#region Definitions, Constants and Variables

			/// <summary>
			/// List index in ChargerInfos where the charger is inserted or removed; it is fixed
			/// when the action is created.
			/// </summary>
			private int m_ixPosition;
			private Relay m_oRelay;
			private BatteryParametersPanel m_oPanel;

			#endregion

			#region Constructors

			/// <summary>
			/// <para>Constructor that establishes the various references that will be
			/// used in the Act method to actually perform the action.</para>
			/// </summary>
			internal ChargerInfoInsertDeleteAction(BoundGrid oGrid, int ixRow,
					ChargerInfo oItem, int ixPosition, Relay oRelay, BatteryParametersPanel oPanel)
					: base(oGrid, ixRow, 0, oItem)
			{
				this.m_oRelay = oRelay;
				this.m_ixPosition = ixPosition;
				this.m_oPanel = oPanel;
			}

			#endregion

			#region Protected methods

			protected override void InsertEntry(int ixPosition, ChargerInfo oEntry, UndoRedoAction.EUndoRedoAction eAction)
			{
				// On do an added charger is already in the list, placed there by NewEntry, so only
				// undo (of a delete) or redo (of an add) puts the item back at its saved position.
				if (eAction != UndoRedoAction.EUndoRedoAction.Execute)
					this.m_oRelay.StationBattery.ChargerInfos.Insert(this.m_ixPosition, oEntry);
			}

			protected override void DeleteEntry(ChargerInfo oEntry, UndoRedoAction.EUndoRedoAction eAction)
			{
				// Removes by the saved position rather than by the entry, so that position must
				// still hold this charger when the action runs.
				this.m_oRelay.StationBattery.ChargerInfos.RemoveAt(this.m_ixPosition);
			}

			protected override ChargerInfo NewEntry()
			{
				// A blank charger is inserted at the saved position and returned to the base
				// action as its item.
				ChargerInfo oInfo = new ChargerInfo();
				this.m_oRelay.StationBattery.ChargerInfos.Insert(this.m_ixPosition, oInfo);
				return oInfo;
			}

			#endregion

			#region Public methods

			/// <summary>
			/// This override makes it call the ResyncSingleGridToModel method
			/// </summary>
			/// <param name="eAction"></param>
			public override void Act(UndoRedoAction.EUndoRedoAction eAction)
			{
				base.Act(eAction);
				// Rebinds the chargers grid after every change so that rows and button tags match
				// the new list indices.
				this.m_oPanel.ResyncSingleGridToModel(this.m_oGrid, false);
			}

			#endregion
		}

		/// <summary>
		/// <para>Class that encapsulates the undo/redo state information required
		/// to accommodate actions that swap the whole Battery info</para>
		/// </summary>
		protected class MakeModelSwapAction : BeforeAfterAction<StationBatteryInfo>
		{
			private Relay m_oRelay;
			private BatteryParametersPanel m_oPanel;
			/// <summary>
			/// Two pairs of manufacturer/model strings, one to restore next and one matching the
			/// current state; SwapValue rotates them after each swap.
			/// </summary>
			private string m_sMfgSaved, m_sModelSaved;
			private string m_sMfgCurrent, m_sModelCurrent;

			public MakeModelSwapAction(StationBatteryInfo oBeforeBatterInfo, StationBatteryInfo oAfterBatteryInfo, string sMfgBefore, string sModelBefore, string sMfgAfter, string sModelAfter, Relay oRelay, BatteryParametersPanel oPanel)
				: base(oBeforeBatterInfo, oAfterBatteryInfo)
			{
				this.m_oRelay = oRelay;
				this.m_oPanel = oPanel;

				this.m_sMfgSaved = sMfgBefore;
				this.m_sModelSaved = sModelBefore;
				this.m_sMfgCurrent = sMfgAfter;
				this.m_sModelCurrent = sModelAfter;
			}

			public override string Description
			{
				get { return "$Manufacturer/Model change"; }
			}

			/// <summary>
			/// <para>Overrides base class.  Just needed to update model, other overrides
			/// have to swap out other aspects not covered by the model.  For example,
			/// the gridConfig.</para>
			/// </summary>
			/// <param name="oValue"></param>
			/// <returns></returns>
			protected override StationBatteryInfo SwapValue(string sProperty, StationBatteryInfo oValue)
			{
				// Makes the live battery the current value and rotates the strings. If Act has
				// just restored the saved strings, the live nameplate holds them: with saved A and
				// current B, the strings become saved B and current A, ready for the next undo or
				// redo.
				StationBatteryInfo oSavedValue_Prev = this.m_oCurrentValue;

				this.m_oCurrentValue = this.m_oRelay.StationBattery;
				this.m_sMfgSaved = this.m_sMfgCurrent;
				this.m_sMfgCurrent = this.m_oRelay.OldNameplates.Relay.Manufacturer;
				this.m_sModelSaved = this.m_sModelCurrent;
				this.m_sModelCurrent = this.m_oRelay.OldNameplates.Relay.ModelNumber;

				return oSavedValue_Prev;
			}

			/// <summary>
			/// This override needed to update the screen on undo and redo.
			/// </summary>
			/// <param name="eAction"></param>
			public override void Act(UndoRedoAction.EUndoRedoAction eAction)
			{
				if (eAction != UndoRedoAction.EUndoRedoAction.Initial)
				{
					// On undo/redo the saved battery object and nameplate strings are restored
					// before the base swap runs, and the config grid is refreshed to show them;
					// the first do leaves the choice the menu already made.
					this.m_oRelay.StationBattery = this.m_oSavedValue;

					// Restores the nameplate strings together with the battery object so that the
					// two stay consistent.
					this.m_oRelay.OldNameplates.Relay.Manufacturer = this.m_sMfgSaved;
					this.m_oRelay.OldNameplates.Relay.ModelNumber = this.m_sModelSaved;

					// Only the configuration grid is refreshed, because a make/model swap does not
					// touch the charger list.
					this.m_oPanel.ResyncSingleGridToModel(m_oPanel.grid1, false);
				}

				base.Act(eAction);
			}
		}

		#endregion
	}
}
