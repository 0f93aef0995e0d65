/*
 * Shows the transmission-line test points of the current power-system model in a bound grid and
 * lets the user add, delete, select and edit them. ResyncToModel reads the test from the
 * dispatcher and then rebuilds the grid. The rebuild binds each data row's cells to one test
 * point's properties. User edits come back through CellChanged, which updates dependent values
 * such as the fault percentage or the breaker times, then calls NotifyModelChanged. Row selection
 * and the model's CurrentTestPointIndex are kept in step in both directions, using the fixed
 * offset of the first data row. A popup menu of valid fault locations, built on load, offers
 * another way to add a point, and every layout pass resizes the control to fit the grid exactly.
 */
using Obsaro.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.Preferences;
using Obsaro.ETAModel;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.F6.UI.controls;
using Obsaro.FormulaEngine;
using Obsaro.Units;
using Obsaro.UI.Grid;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Grid;

namespace Obsaro.PSLib.UI
{
    public partial class TestPointsControl : LeafControlBase, ICellChangeListener
    {
        #region Members
        /// <summary>
        /// Grid row of the first test point: row 0 is hidden and rows 1–3 are the banner and two
        /// header rows, so test point index i sits on row 4 + i.
        /// </summary>
        const int s_ixRow1stData = 4;
        /// <summary>
        /// Row numbers selected before a grid rebuild, so the selection can be put back afterwards.
        /// </summary>
        List<int> m_oSavedSelections = new List<int>();
        #endregion

        #region Constructors

        public TestPointsControl()
        {
            // The designer call must run first, because it creates grid1, which InitializeGrid and
            // InitializeLiterals then configure.
            InitializeComponent();
            InitializeGrid();
            InitializeLiterals();
            // These handlers must be assigned here, before OnLoad runs BuildMenuAddTestPoints,
            // which subscribes the BeforePopup handler to the menu.
            eventHandler_menuItem_BeforePopup = this.MenuAddTestPoint_BeforePopup;
            eventHandler_menuItem_Clicked = this.MenuAddTestPoint_ItemClick;
        }
        #endregion

        #region Methods
        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            
            // The menu is built only once; EnableTestPointMenuItems relies on it existing by the
            // time the grid is resynced.
            if (m_oMenuAddTestPoint == null)
            {
                BuildMenuAddTestPoints();
            }
            grid1.Properties.BackgroundColor = this.BackColor;
            // Row selection is hooked up only after load, so selection changes made during
            // construction do not reach the model.
            grid1.SelectedRowChanged += grid1_SelectedRowChanged;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Runs on every layout pass so the control keeps enclosing the grid at its exact size.
            DoLayout();
        }  


        /// <summary>
        /// Rebuilds the submenu each time it opens, so the items always match the fault locations
        /// the current model allows. Each item's Tag holds its EFaultLocation, which
        /// MenuAddTestPoint_ItemClick casts back.
        /// </summary>
        private void MenuAddTestPoint_BeforePopup(object oSender, CancelEventArgs e)
        {
            PowerSystemModelBase oModel = this.PowerSystemModel;
            if (oModel == null)
            {
                return;
            }

            ParentBarItem oMenu = (ParentBarItem)oSender;
            oMenu.Items.Clear();
            foreach (EFaultLocation eLocation in oModel.GetValidFaultLocations())
            {
                string sLocationString = this.ParentDiagramControl.GetFaultLocationLabel(eLocation);

                MenuHelper.AddItem(oMenu, sLocationString, this.eventHandler_menuItem_Clicked, eLocation);
            }
        }

        private void MenuAddTestPoint_ItemClick(object oSender, System.EventArgs e)
        {
            PowerSystemModelBase oModel = this.PowerSystemModel;
            if (oModel == null)
            {
                return;
            }

            // The Tag was set to the enum value in MenuAddTestPoint_BeforePopup.
            EFaultLocation eFaultLocation = (EFaultLocation)((BarItem)oSender).Tag;
            AddTransmissionLineTestPoint(eFaultLocation);
        }

        

        /// <summary>
        /// Creates an enabled point at 0 % with no breaker and appends it to the model; the grid
        /// shows it only after the next resync.
        /// </summary>
        private void AddTransmissionLineTestPoint(EFaultLocation eFaultLocation)
        {
            PowerSystemModelBase oModel = this.PowerSystemModel;
            

            TransmissionLineTestPoint tp = new TransmissionLineTestPoint();

            tp.Location = eFaultLocation;
            // Numbered from the current count, for example "TestPoint3" when two exist. After a
            // deletion the number can repeat, so labels need not be unique.
            tp.Label = "TestPoint" + ((oModel.TestPoints == null) ? 1 : oModel.TestPoints.Count + 1);
            tp.Enabled.CurrentValue = true;
            tp.BreakerPosition = EMeasurementPoint.Undefined;
            tp.FaultLocation_Percent.CurrentValue = 0;
            oModel.TestPoints.Add(tp);
        }

        /// <summary>
        /// Removes the point from the model's list and keeps CurrentTestPointIndex within range.
        /// </summary>
        private void RemoveTransmissionLineTestPoint(TransmissionLineTestPoint oTestPoint)
        {
            PowerSystemModelBase oModel = this.PowerSystemModel;

            List<TransmissionLineTestPoint> oSynchronizedTPs = oModel.TestPoints;
            oSynchronizedTPs.Remove(oTestPoint);

            // With no points left the index becomes -1 (nothing selected). If the index now points
            // past the end, for example 2 after the list shrinks to 2, it falls back to the first
            // point and row 4 is selected.
            if (oSynchronizedTPs.Count == 0)
            {
                oModel.CurrentTestPointIndex = -1;
            }
            else if (oSynchronizedTPs.Count > 0 && oModel.CurrentTestPointIndex >= oSynchronizedTPs.Count)
            {
                oModel.CurrentTestPointIndex = 0;
                grid1.SelectRow(s_ixRow1stData);
            }
        }
        #endregion
       
        #region ResyncToModel/Grid-related
        /// <summary>
        /// A feature of MVC-like UserControls is that the control update itself can just be called mindlessly.
        /// Also, the child grid controls should have their update methods called mindlessly.
        /// </summary>
        protected override void ResyncToModel()
        {
            // Every property that reaches the model goes through m_oTest, so it has to be set here
            // before anything else touches PowerSystemModel.
            m_oTest = ((F6Dispatcher)this.Dispatcher).Test;
            // The selection is restored from the model only when a different model instance
            // arrives; otherwise the user's current row selection is kept.
            if(PowerSystemModel != null && m_oLastTransLineModel != PowerSystemModel)
            {
                m_oLastTransLineModel = this.PowerSystemModel;

                SetTestPointRowSelection(this.PowerSystemModel.CurrentTestPointIndex);
            }

            this.ResyncSingleGridToModel(grid1, true);
            DoLayout();          
        }

        /// <summary>
        /// Resyncs a grid with its BoundatomCats
        /// </summary>
        /// <param name="oGrid">The grid to resync.</param>
        /// <param name="bPreserveColumnWidths">True to preserve column widths; otherwise set the column width to the string
        ///  contained in cell (ixHdrRow_ColWidth, ixHdrCol_ColWidth).
        /// </param>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            // Selection is saved first because cutting RowCount back to the three header rows
            // discards all data rows and their selection.
            SaveSelectedRows(grid1);
            grid1.RowCount = 3;
            PowerSystemModelBase oModel =  PowerSystemModel;
            if (oModel == null)
            {
                return;
            }

            this.EnableTestPointMenuItems(oModel);

            // The exact-type test matches only TwoBusMagneticInrushModel itself, not types derived
            // from it. For that model the fault Location and Position columns are hidden.
            if (oModel.GetType() == typeof(TwoBusMagneticInrushModel))
            {
                grid1.Model.HideCols[LOC] = true;
                grid1.Model.HideCols[POS] = true;
            }
            else
            {
                grid1.Model.HideCols[LOC] = false;
                grid1.Model.HideCols[POS] = false;
            }


            // With no points the grid keeps just its header rows, and no cell styles or bindings
            // are applied.
            int iTestPoints = oModel.TestPoints.Count;
            if (iTestPoints == 0)
            {
                return;
            }

            List<EFaultLocation> faultEnums = oModel.GetValidFaultLocations();

            // Maps localized node names to measurement points for the breaker drop-down; the same
            // map is used on every row.
            Dictionary<string, object> oEnableMap = GetEMeasurementPointStringToENodeDictionary(this.ParentDiagramControl.GetEMeasurementPointToENodeDictionary());
            const int c_ixColData1 = 1;

            // Data rows run from 4 to 3 + count; for example, 2 points give RowCount 5, with data
            // on rows 4 and 5.
            grid1.RowCount += iTestPoints;
            int rowCount = grid1.RowCount;
            // Base styles are set per column over the whole data range; the per-row bindings that
            // follow can still override single cells.
            grid1.SetBaseStyle(EGridBaseStyle.GridReadOnly, GridRangeInfo.Cells(s_ixRow1stData, c_ixColData1, rowCount, c_ixColData1));
            grid1.SetBaseStyle(EGridBaseStyle.CenterTextBox, GridRangeInfo.Cells(s_ixRow1stData, NUM, rowCount, NUM));
            grid1.SetBaseStyle(EGridBaseStyle.DecimalTextBox, GridRangeInfo.Cells(s_ixRow1stData, LOC, rowCount, LOC));
            grid1.SetBaseStyle(EGridBaseStyle.Checkbox, GridRangeInfo.Cells(s_ixRow1stData, ENB, rowCount, ENB));
            grid1.SetBaseStyle(EGridBaseStyle.DecimalTextBox, GridRangeInfo.Cells(s_ixRow1stData, BLOC, rowCount, BLOC));
            int iTestNum = 1;
            int ixTestRow = s_ixRow1stData;

            // Rows are filled in list order, so row 4 + i always shows TestPoints[i], which is
            // what the selection code relies on.
            foreach (TransmissionLineTestPoint oTestPoint in oModel.TestPoints)
            {
                grid1.SetCellValue(ixTestRow, RHD2, iTestNum);

                // Built inside the loop but the same for every row: fault-location labels mapped
                // to their enum values for the Location drop-down.
                Dictionary<string, object> oFaultMap = faultEnums.ToDictionary(fault => ParentDiagramControl.GetFaultLocationLabel(fault), fault => (object)fault);

                grid1.SetTextBinding(ixTestRow, LBL, this, null, oTestPoint, "Label");
                grid1.SetCheckBoxBinding(ixTestRow, ENB, this, null, oTestPoint, "Enabled");

                if (oFaultMap.Count > 0)
                {
                    grid1.SetDictionaryBinding(ixTestRow, LOC, this, null, oTestPoint, "Location", oFaultMap);
                }

                // The position percentage is editable only for remote-bus locations. Other
                // locations, including the local bus, get a plain centred cell in that column.
                switch (oTestPoint.Location)
                {
                    case EFaultLocation.RemoteBusLeg1End:
                    case EFaultLocation.RemoteBusLeg1Middle:
                    case EFaultLocation.RemoteBusLeg1TEEInternalEnd:
                    case EFaultLocation.RemoteBusLeg2End:
                    case EFaultLocation.RemoteBusLeg2Middle:
                    case EFaultLocation.RemoteBusLeg2TEETransInternalEnd:
                    case EFaultLocation.RemoteBusLeg3Middle:
                    case EFaultLocation.RemoteBusLeg1TEETransInternalEnd:
                    case EFaultLocation.RemoteBusLeg1TEETransInternalMiddle:
                    case EFaultLocation.RemoteBusLeg2InternalTEEEnd:
                    case EFaultLocation.RemoteBusLeg2InternalTEEMiddle:
                    case EFaultLocation.RemoteBusLeg3End:
                        grid1.SetDecimalBinding(ixTestRow, POS, this, null, oTestPoint, "FaultLocation_Percent", "0.00 " + UnitsConverterBase.EscapedFormatString("%"));
                        break;
                    case EFaultLocation.LocalBus:
                    default:
                        grid1.SetBaseStyle(ixTestRow, POS, EGridBaseStyle.CenterTextBox);
                        break;
                }

                grid1.SetDictionaryBinding(ixTestRow, BRK, this, null, oTestPoint, "BreakerPosition", oEnableMap);

                // Opening and closing times are bound only when a breaker is chosen; otherwise
                // those cells are plain centred text.
                if (oTestPoint.BreakerPosition == EMeasurementPoint.Undefined)
                {
                    grid1.SetBaseStyle(ixTestRow, OPEN, EGridBaseStyle.CenterTextBox);
                    grid1.SetBaseStyle(ixTestRow, CLOS, EGridBaseStyle.CenterTextBox);                    
                }
                else
                {                    
                    grid1.SetTimeUnitsBinding(ixTestRow, OPEN, this, null, oTestPoint, "OpeningTime", ETimeBindingUnits.Seconds_dHHMMSSsss_or_xxxxs, TabPanelBase.SessionPreferences, m_oTest.RelayNominalFrequency);
                    grid1.SetTimeUnitsBinding(ixTestRow, CLOS, this, null, oTestPoint, "ClosingTime", ETimeBindingUnits.Seconds_dHHMMSSsss_or_xxxxs, TabPanelBase.SessionPreferences, m_oTest.RelayNominalFrequency);
                }

                (grid1).SetMinMaxValidation(ixTestRow, POS, "Position", "%", 0, 100);

                // CellChanged casts oTag to the test point when the delete button is pressed, so
                // this binding must carry the point itself.
                grid1.SetButtonBinding(ixTestRow, DEL, this, oTestPoint, ECustomCellModel.OwnerDrawnPlainButtonCellModel, new string[] { DELTESTPOINT });

                iTestNum++;
                ixTestRow++;
            }
            // Previously selected rows are re-added only if they still exist in the rebuilt grid.
            RestoreSelectedRows(grid1);
        }

        /// <summary>
        /// Inverts the node lookup into localized node name to measurement point. Dictionary.Add
        /// throws if two points give the same localized name.
        /// </summary>
        private Dictionary<string, object> GetEMeasurementPointStringToENodeDictionary(Dictionary<EMeasurementPoint, ENode> dictionary)
        {
            Dictionary<string, object> oEnableMap = new Dictionary<string, object>();
            foreach (KeyValuePair<EMeasurementPoint, ENode> oPair in dictionary)
            {
                oEnableMap.Add(ETA.Localizer.EnumString(typeof(ENode), oPair.Value), oPair.Key);
            }
            return oEnableMap;
        }

        /// <summary>
        /// The two button tags arrive in CellChanged as sDataMember and pick the add or delete
        /// branch.
        /// </summary>
        const string ADDTESTPOINT = "addtestpoint";
        const string DELTESTPOINT = "deltestpoint";
        const int INS = 1;
        const int NUM = 2;
        const int LBL = 3;
        const int ENB = 4;
        /// <summary>
        /// Some constants share a column: FLT and LOC are both column 5 (header and data), and BRK
        /// and BLOC are both column 7.
        /// </summary>
        const int FLT = 5;
        const int LOC = 5;
        const int POS = 6;
        const int BRK = 7;
        const int BLOC = 7;
        const int CLOS = 8;
        const int OPEN =9;
        const int DEL = 10;
        /// <summary>
        /// Row constants for the banner row and the two header rows that sit above s_ixRow1stData.
        /// </summary>
        const int RBNR = 1;
        const int RHD2 = 2;
        const int RHD3 = 3;

        /// <summary>
        /// Clears every selection and then selects the row for the given zero-based index, for
        /// example index 0 → row 4. A negative index leaves nothing selected.
        /// </summary>
        public void SetTestPointRowSelection(int iSelectedTest)
        {
            ClearRowSelections(grid1);
            if (iSelectedTest >= 0)
            {
                grid1.SelectRow(s_ixRow1stData + iSelectedTest);
            }
        }

        public void SaveSelectedRows(BoundGrid oGrid)
        {
            m_oSavedSelections.Clear();
            foreach (int row in oGrid.SelectedRows)
            {
                m_oSavedSelections.Add(row);
            }            
        }

        public void RestoreSelectedRows(BoundGrid oGrid)
        {
            foreach (int row in m_oSavedSelections)
            {
                // A saved row past the new RowCount, for example after a deletion, is dropped
                // rather than added.
                if (row <= oGrid.RowCount)
                {
                    oGrid.Selections.Add(GridRangeInfo.Row(row));
                }
            }            
        }

        public static void ClearRowSelections(BoundGrid oGrid)
        {
            oGrid.Selections.Clear();
            // SelectRow(-1) clears the grid's single selected row as well as the selection ranges.
            oGrid.SelectRow(-1);
        }

        private void grid1_SelectedRowChanged(object sender, SelectedRowChangedEventArgs e)
        {
            PowerSystemModelBase oModel = this.PowerSystemModel;
            if (oModel == null)
            {
                return;
            }

            bool bRunOnNotify=false;

            int iRow = -1;
            // Clicking off a data row would leave no current test point, so the old row is
            // selected again and stays the current one.
            if (e.NewRow < 0 && e.OldRow >= s_ixRow1stData)
            {   // Block deselection of test-point rows.
                iRow = e.OldRow;
                grid1.SelectRow(e.OldRow);
            }
            else if (e.NewRow == -1)
            {
                iRow = e.NewRow;
            }
            else
            {
                iRow = e.NewRow;
            }

            if (iRow >= s_ixRow1stData)
            {
                // Converts the row to a zero-based point index; an index past the list end becomes
                // -1.
                int iTestIndex = iRow - s_ixRow1stData;
                if (iTestIndex >= oModel.TestPoints.Count)
                {
                    iTestIndex = -1;       // The blank data row was selected
                }

                if (iTestIndex != oModel.CurrentTestPointIndex)
                {
                    //
                    // If there is an actual test-selection change, the model will also need
                    // changing later.  By setting bRunOnNotify here, we ensure that the
                    // test-point changes are considered as the cause of that model change
                    // rather than the cause of an event on the way back to the screen.
                    //
                    bRunOnNotify = true;
                }
                // The index is written even when unchanged; only a real change sets bRunOnNotify.
                oModel.CurrentTestPointIndex = iTestIndex;
            }

            // Called even when the selected row is a header row, in which case bRunOnNotify stays
            // false.
            this.NotifyModelChanged(bRunOnNotify);
        }
        #endregion
        #region CellChanged
        /// <summary>
        /// A BoundGrid has a change was made to one of its cells by the user.
        /// </summary>
        /// <param name="oSrcGrid">The grid where a cell change was made.</param>
        /// <param name="ixRow">The Row of the changed cell.</param>
        /// <param name="ixCol">The Column of the changed cell.</param>
        /// <param name="oDataSource">The source of the data that was changed.</param>
        /// <param name="sDataMember">The data channel that was changed.</param>
        /// <param name="oTag">The Tag property of the cell that was changed.</param>
        /// <param name="oNewValue">The new value of the changed cell.</param>
        /// <param name="oOldValue">The old value of the changed cell.</param>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // ixTestPoint is one-based for the confirmation prompt: row 4 gives point 1.
            Rectangle oRect = grid1.RangeInfoToRectangle(GridRangeInfo.Cell(ixRow, ixCol));
            int ixTestPoint = ixRow - (s_ixRow1stData - 1);
            bool bGridNeedsResyncToModel =false;
            switch (sDataMember)
            {
                #region AddTestPoint
                case ADDTESTPOINT:
                    if (this.PowerSystemModel != null)
                    {
                        // A point added from the grid's add button always uses the first valid
                        // fault location.
                        AddTransmissionLineTestPoint(this.PowerSystemModel.GetValidFaultLocations()[0]);
                    }

                    bGridNeedsResyncToModel = true;
                    break;
                #endregion
                #region DelTestPoint
                case DELTESTPOINT:
                    HandleDropTestPoint(ixTestPoint, (TransmissionLineTestPoint)oTag);
                    break;
                #endregion
                #region Location
                case "Location":
                    TransmissionLineTestPoint tp = (TransmissionLineTestPoint)oDataSource;

                    // A change to one of these remote locations puts the fault at 75 %, and any
                    // other location at 0 %. This list is shorter than the set of locations that
                    // show an editable position cell.
                    switch ((EFaultLocation)oNewValue)
                    {
                        case EFaultLocation.RemoteBusLeg1End:
                        case EFaultLocation.RemoteBusLeg1Middle:
                        case EFaultLocation.RemoteBusLeg1TEEInternalEnd:
                        case EFaultLocation.RemoteBusLeg2End:
                        case EFaultLocation.RemoteBusLeg2Middle:
                        case EFaultLocation.RemoteBusLeg2TEETransInternalEnd:
                        case EFaultLocation.RemoteBusLeg3Middle:
                            tp.FaultLocation_Percent.CurrentValue = 75.0;
                            break;
                        case EFaultLocation.LocalBus:
                        default:
                            tp.FaultLocation_Percent.CurrentValue = 0;
                            break;
                    }
                    break;
                #endregion
                #region BrkLoc
                case "BreakerPosition":
                    // Clearing the breaker resets the breaker found at the old location to its
                    // defaults. Choosing a breaker copies its opening and closing times into the
                    // test point.
                    if ((EMeasurementPoint)oNewValue == EMeasurementPoint.Undefined)
                    {
                        this.PowerSystemModel.FindCBbyLocation((EMeasurementPoint)oOldValue).SetDefaults();
                    }
                    else
                    {
                        PowerModelCircuitBreaker oPMCB = this.PowerSystemModel.FindCBbyLocation((EMeasurementPoint)oNewValue);
                        ((TransmissionLineTestPoint)oDataSource).OpeningTime.CurrentValue = oPMCB.OpeningTime.CurrentValue;
                        ((TransmissionLineTestPoint)oDataSource).ClosingTime.CurrentValue = oPMCB.ClosingTime.CurrentValue;
                    }
                    break;
                #endregion
                #region Default
                default:
                    break;
                #endregion
            }

            // Every edit, including an add, delete or unknown member, notifies the model with
            // bRunOnNotify true.
            NotifyModelChanged(true);

            if (bGridNeedsResyncToModel)
            {
                // After an add, the grid's last row is selected; rows are numbered from 1 because
                // row 0 is hidden.
                oSrcGrid.SelectRow(oSrcGrid.RowCount);
            }
        }
        #endregion
        #region Initialize
        private void InitializeGrid()
        {
            // Rows 1–3 are the header rows and are frozen so they stay visible. Row 3 also holds
            // the add button in the INS column.
            grid1.RowSelectionMode = EGridRowSelectionMode.OnlyClickedRow;
            grid1.ForceGridToExactSize = true;
            grid1.HeaderRowCount = 3;


            grid1.BeginUpdate();
            grid1.HideRows[0] = true;
            grid1.HideCols[0] = true;
            // The add and delete button columns take their width from the style preferences, not
            // from the designer widths.
            grid1.ColWidths[INS] = grid1.ColWidths[DEL] = StylePreferences.GridButtonCellWidth;
        
            grid1.Rows.FrozenCount = 3;

            // The ADDTESTPOINT tag is what CellChanged checks for to add a point.
            grid1.SetButtonBinding(3, INS, this, null, ECustomCellModel.OwnerDrawnButtonCellModel, new string[] { ADDTESTPOINT });
            grid1.HeaderRowCount = 3;
            grid1.EndUpdate();
            grid1.Location = new Point(1, 1);
        }

        private void InitializeLiterals()
        {

            // Header texts are set here through the row and column constants, so they follow any
            // change to those constants.
            grid1[RBNR, RHD2].Text = "Test Points";
            grid1[RHD2, NUM].Text = "#";
            grid1[RHD2, LBL].Text = "Label";
            grid1[RHD2, ENB].Text = "Enabled";
            grid1[RHD2, FLT].Text = "Fault";
            grid1[RHD2, BRK].Text = "Breaker (Optional)";
            grid1[RHD3, FLT].Text = "Location";
            grid1[RHD3, POS].Text = "Position (%)";
            grid1[RHD3, BLOC].Text = "Location";
            grid1[RHD3, CLOS].Text = "Closing Time";
            grid1[RHD3, OPEN].Text = "Opening Time";
        }

        private bool HandleDropTestPoint(int iNum, TransmissionLineTestPoint oTestPoint)
        {

            // The last remaining test point cannot be removed: with a single point this returns
            // false without asking.
            if (((PowerSystemModelBase)TransientPowerModelTest.PowerModelInput).TestPoints.Count > 1)
            {
                // iNum is the one-based number the grid shows, not the list index.
                string sQuestion = string.Format("Remove the TestPoint at row {0}?", iNum);
                if (MessageBox.Show(this, sQuestion, "Remove TestPoint", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK)
                {
                    RemoveTransmissionLineTestPoint(oTestPoint);
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region ResyncGridToModel
       
        /// <summary>
        /// Both properties assume m_oTest has been set by ResyncToModel and that the test and its
        /// input have these types, since the casts are unchecked.
        /// </summary>
        protected PowerModelPlaybackTest TransientPowerModelTest { get { return (PowerModelPlaybackTest)m_oTest; } }
        protected PowerSystemModelBase PowerSystemModel { get { return (PowerSystemModelBase)TransientPowerModelTest.PowerModelInput;} }

        #endregion
        /// <summary>
        /// Size the grid needs to show all its rows and columns without scrolling.
        /// </summary>
        public System.Drawing.Size GridExactSize { get { return new System.Drawing.Size(grid1.ExactWidth, grid1.ExactHeight); } }

        #region CreateTestPointWidget

        PopupMenu m_oMenuAddTestPoint;
        System.ComponentModel.CancelEventHandler eventHandler_menuItem_BeforePopup = null;
        System.EventHandler eventHandler_menuItem_Clicked = null;

        protected TestBase m_oTest;
        private PowerSystemModelBase m_oLastTransLineModel=null;
        public PsmDiagramControl ParentDiagramControl { get; set; }

        /// <summary>
        /// Builds an empty-named root with a single "Faults" submenu, whose items are filled in
        /// only when it opens.
        /// </summary>
        private void BuildMenuAddTestPoints()
        {
            ParentBarItem oMenuRoot = MenuHelper.CreateParentItem(string.Empty);

            ParentBarItem oMenuFaults = MenuHelper.CreateParentItem("Faults");

            oMenuFaults.BeforePopup += this.eventHandler_menuItem_BeforePopup;
            MenuHelper.AddItem(oMenuRoot, oMenuFaults);

            m_oMenuAddTestPoint = new PopupMenu();
            m_oMenuAddTestPoint.ParentBarItem = oMenuRoot;
        }

        /// <summary>
        /// Enables the root's child items only when the model already has at least one test point.
        /// </summary>
        private void EnableTestPointMenuItems(PowerSystemModelBase oModel)
        {
            bool bEnabled=false;
            if(oModel != null)
            {
                bEnabled = (oModel.TestPoints.Count>0);
            }
            foreach (BarItem oChild in m_oMenuAddTestPoint.ParentBarItem.Items)
            {
                oChild.Enabled = bEnabled;
            }
        }
        #endregion
        #region    DoLayout()
        private void DoLayout()
        {
            // The 20-pixel padding is added to each dimension; for example, a 900×120 grid gives a
            // 920×140 control.
            const int Hpadding = 20;
            const int Vpadding = 20;
            // Set the control's size to enclose the grid at its exact size.
            this.Size = new System.Drawing.Size(GridExactSize.Width + Hpadding, GridExactSize.Height + Vpadding);
        }

        #endregion
    }
}
