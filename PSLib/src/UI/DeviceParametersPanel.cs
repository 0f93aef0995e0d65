/*
 * Shows and edits one relay's device settings in five bound grids: a header, electrical
 * parameters, CT/VT ratios, a transducer grid and a PMU grid. ResyncToModel takes the relay from
 * PSDispatcher into m_oRelay, clears the undo stacks when the relay changes, and hides the lower
 * splitter half unless the relay has PMU or transducer capability. It then rebinds each grid
 * through ResyncGridToModel. Each edit comes back through CellChanged, which applies any dependent
 * model changes, builds an undo action, then calls DoAction and NotifyModelChanged. The row and
 * column constants must match the cell layout built in InitializeComponent. Layout runs on load,
 * on activation and on size changes, but does nothing until a relay has been set.
 */
using System;
using System.Drawing;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using System.Linq;

using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.Units;
using Obsaro.UI.Grid;
using Obsaro.Util;
using CysaRo;
using Obsaro.UI.Shared;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.F6;
using EVoltOrientation = Obsaro.F6.Model.EVoltOrientation;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Settings panel that binds the device's grids to the current relay and records each edit as
    /// an undo/redo action through CellChanged.
    /// </summary>
    public class DeviceParametersPanel : PSLeafPanelBase, ICellChangeListener
    {
        /// <summary>
        /// These two strings reach CellChanged as sDataMember from button bindings. They share one
        /// switch with bound property names, so they must not equal any property name bound in
        /// these grids.
        /// </summary>
        private const string ADD_CTVT = "AddVtCt";
        private const string DEL_CTVT = "DelVtCt";

        /// <summary>
        /// Stays null until the first ADD_CTVT click. CellChanged then builds it through
        /// BuildAddCtVtMenu and shows the same instance on every later click.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu m_oAddMenuCtVt;

        /// <summary>
        /// One collection serves as the COM cell's choice list in ResyncPMUGrid and in the dropdown
        /// handler. Both clear and refill it with SerialPort.GetPortNames() before binding.
        /// </summary>
        StringCollection m_cComPorts = new StringCollection();

        private System.ComponentModel.IContainer components;
        private Syncfusion.Windows.Forms.Tools.SplitContainerAdv splitContainer1;
        private Obsaro.F6.UI.DeviceCapabilitySelector ctrlDeviceCaps;
        private Obsaro.UI.Grid.BoundGrid gridHeader;
        private Obsaro.UI.Grid.BoundGrid gridParams;
        private Obsaro.UI.Grid.BoundGrid gridTransd;
        private Obsaro.UI.Grid.BoundGrid gridPmu;
        private Obsaro.UI.Grid.BoundGrid gridCTVT;

        // Row indices for grid "Params"
        private const int HL1 = 1;
        /// <summary>
        /// These constants serve as both row and column indices. For example, InitializeLiterals
        /// writes gridParams[IN, HNM], which is row 3, column 2, so the numeric value, not the
        /// name, picks the cell.
        /// </summary>
        private const int HNM = 2;
        private const int HL2 = 3;
        private const int LOC = 4;
        private const int BNR = 1;

        /// <summary>
        /// VN is also used as a column: gridParams[HNM, VN] is row 2, column 2, the "Voltage (Vn)"
        /// label next to the nominal-values banner.
        /// </summary>
        private const int VN = 2;
        private const int IN = 3;
        private const int FN = 4;
        private const int BAT = 5;
        private const int PHN = 7;
        private const int PHI = 8;
        private const int PHR = 9;
        private const int MXV = 11;
        private const int MXI = 12;

        // Row indices for grid "CTVT"
        private const int PSH = 2;
        /// <summary>
        /// First grid row for transformers beyond the two defaults. ResyncCtVtGrid trims RowCount
        /// back to 5 and then appends one row per extra transformer from here down.
        /// </summary>
        private const int s_ixRow_1stCtVt = 6;
        /// <summary>
        /// In gridCTVT, VTH is column 2. It holds the banner text in row 1 and the "Default" row
        /// header in row 3.
        /// </summary>
        private const int VTH = 2;
        private const int VTR = 3;
        /// <summary>
        /// Row 4 holds the default CT ratio and, in column ADD, the add-transformer button bound in
        /// InitializeGrids.
        /// </summary>
        private const int CTR = 4;
        private const int RB2 = 3;

        // Row indices for grid "transducers"
        private const int RH2 = 1;

        private const int RH3 = 2;
        private const int VOL = 3;
        private const int TYP = 4;
        private const int VAL = 4;

        private const int PHA = 4;
        private const int PHB = 5;
        private const int PHC = 6;

        /// <summary>
        /// Column 1 of gridCTVT holds the add button. It is sized to
        /// StylePreferences.GridButtonCellWidth in InitializeGrids, as is DEL.
        /// </summary>
        private const int ADD = 1;

        private const int DEF = 2;

        /// <summary>
        /// Columns 3 to 7 of gridCTVT are label, primary, secondary, VT connection and delete.
        /// ResyncCtVtGrid binds these columns with literal numbers, so the two must stay equal.
        /// </summary>
        private const int LBL = 3;
        private const int PRI = 4;
        private const int SEC = 5;
        private const int VTC = 6;
        private const int DEL = 7;

        // Row indices for grid 'XTransd'
        private const int XH1 = 1;
        /// <summary>
        /// Row 2 of gridTransd. Phases is bound at (XPH, 2) and Elements at (XPH, XOC), which is
        /// row 2, column 5.
        /// </summary>
        private const int XPH = 2; // No. of Phases
        // Column indices for 'XTransd' grid
        private const int XEL = 2; // No. of Elements
        private const int XTO = 3; // Tolerance
        /// <summary>
        /// XPS is used as both row and column: InitializePhaseSelections works on (3,3), (3,4) and
        /// (3,5) as (XPS, XPS), (XPS, XOV) and (XPS, XOC).
        /// </summary>
        private const int XPS = 3; // Phase selections
        private const int XOV = 4; // Overload V
        private const int XOC = 5; // Overload C
        /// <summary>
        /// Row 6 is hidden in InitializeGrids, so its label from InitializeLiterals does not show.
        /// </summary>
        private const int X1C = 6; // 1 sec current
        private const int XH2 = 8; // header 2

        private const int XRT = 9; // response time
        /// <summary>
        /// SetupTransducerOutputRangeGroup puts the range choice at row 11 and the minimum and
        /// maximum in row 12, which is XCU, the row that carries the "Min" and "Max" labels.
        /// </summary>
        private const int XRN = 11; // Range Min
        private const int XCU = 12; // Range Max
        /// <summary>
        /// Row 14 holds Sampling in column 2 and SettleTime_ms in column 5.
        /// InitializeOnOutputRangeValue hides this row and XRT when the range is ManualEntry.
        /// </summary>
        private const int XSR = 14; // Sample rate
        private const int XDT = 16; // Digital type
        // Constants for column indices for 'Voltage o/p range'
        private const int XV0 = 1;
        private const int XV1 = 2;
        private const int XV2 = 3;
        private const int XV3 = 4;
        private const int XV4 = 5;

        private const int DID = 2; // Device ID
        /// <summary>
        /// PDC is also the value column of gridPmu. Every PMU value is bound in column 3, and the
        /// device class itself sits at (PDC, PDC).
        /// </summary>
        private const int PDC = 3; // Device class

        private const int PRT = 4; // Response time
        private const int VEC = 5; // Phasor sequence

        private const int CHD = 7; // Preferred connection
        private const int USE = 8; // Use LAN     

        private const int IP = 9; // IP address
        private const int PRO = 10; // LAN protocol

        private const int POR = 11; // LAN port

        /// <summary>
        /// Rows 13 and 14 form the serial block that UpdateVisualComCues disables as one range when
        /// PreferredComms is Lan.
        /// </summary>
        private const int COM = 13; // Serial port

        private const int BAU = 14; // Baud rate

        /// <summary>
        /// Row 16 holds the microsecond calibration offset and row 17 (CAL + 1) the seconds offset.
        /// Both are bound to F6Dispatcher, not to the relay.
        /// </summary>
        private const int CAL = 16; // Calibration offset
        private const int PMUV = 3;

        // Column indices for grid 'PMU'
        private const int BTN = 4;
        private const int IMG = 5;

        /// <summary>
        /// Button tags routed through CellChanged like ADD_CTVT. The same rule holds: no bound
        /// property may share these names.
        /// </summary>
        private const string CAL_BTN = "CAL";
        private const string EDITVECTORS = "EDITV";
        private const string TESTCOMMS = "TESTCOMMs";

        /// <summary>
        /// Undo/redo action for the phasor sequence dialog. It swaps whole descriptor list
        /// references rather than single cell values.
        /// </summary>
        private class PhasorDescriptorsAction : ValueAction<List<PhasorDescriptor>, string>
        {
            /// <summary>
            /// The relay the action was built for. Each swap writes to that relay's PMUInfo,
            /// whatever relay the panel shows by then.
            /// </summary>
            private F6.Model.Relay m_oRelay;

            /// <summary>
            /// The base keeps the list the relay holds now, so the action must be created before
            /// the new list is assigned, as CellChanged does.
            /// </summary>
            internal PhasorDescriptorsAction(F6.Model.Relay oRelay) 
                : base(oRelay.PMUInfo.PhasorDescriptors, null)
            {
                m_oRelay = oRelay; 
            }

            public override string Description
            {
                get { return "$Phasor descriptors"; }
            }

            /// <summary>
            /// One method serves both undo and redo: it installs the given list and returns the one
            /// it replaced, and the caller keeps that for the next swap. sProperty is ignored.
            /// </summary>
            protected override List<PhasorDescriptor> SwapValue(string sProperty, List<PhasorDescriptor> oValue)
            {
                List<PhasorDescriptor> oRetVal = m_oRelay.PMUInfo.PhasorDescriptors;
                m_oRelay.PMUInfo.PhasorDescriptors = oValue;

                return oRetVal;
            }
        }

        public override string HelpContext
        {
            get
            {
                return "286";
            }
        }

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first, because InitializeGrids and InitializeLiterals style
        /// and label the grid fields it creates. Event handlers are attached last, after the grids
        /// are fully built.
        /// </summary>
        public DeviceParametersPanel()
        {
            InitializeComponent();

            InitializeGrids();
            InitializeLiterals();

            // Basic mode is applied again on each activation, because the license can change while
            // the panel exists.
            LicenseUpdated();
            this.ctrlDeviceCaps.SetReducedSize();

            // Set same color and brush background info in old and new skins.
            splitContainer1.Panel1.BackgroundColor =
            new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);

            splitContainer1.Panel2.BackgroundColor =
                new Syncfusion.Drawing.BrushInfo(Color.AliceBlue);

            this.Dock = DockStyle.Fill;
            // Only gridParams gets this dropdown-width handler. gridPmu gets its own handler
            // below.
            this.gridParams.CurrentCellShowingDropDown +=
               new GridCurrentCellShowingDropDownEventHandler(betweenPulsesComboBox_ShowingDropDown);

            // Listen for size changes that allow us to relayout.
            gridParams.SizeChanged += new EventHandler(grid_SizeChanged);
            // Every one of these size events triggers a full LayoutThisPanel. That call returns at
            // once until ResyncToModel has set m_oRelay.
            gridHeader.SizeChanged += new EventHandler(grid_SizeChanged);
            gridTransd.SizeChanged += new EventHandler(grid_SizeChanged);
            gridPmu.SizeChanged += new EventHandler(grid_SizeChanged);
            splitContainer1.SizeChanged += new EventHandler(grid_SizeChanged);

            // Rebuilds the serial-port choices each time the COM cell's dropdown opens.
            gridPmu.CurrentCellShowingDropDown += GridPmu_CurrentCellShowingDropDown;
        }
        #endregion Constructor

        // Updates the grid when the license is updated.
        private void LicenseUpdated()
        {
            // IsBasicProduct is read on each call, so a license change takes effect at the next
            // activation.
            this.ctrlDeviceCaps.SetBasicMode(ProtSuite.IsBasicProduct);
        }

        #region Implementation
        /// <summary>
        /// Called back after PSDispatcher.CalibratePMU, which the CAL_BTN case starts; bOK reports
        /// success. The offset cells are reread from their bindings rather than recalculated here.
        /// </summary>
        public void RefreshCalibration(bool bOK)
        {
            RefreshPMUOutputPhasorString();

            // Both offset rows, CAL and CAL + 1, are refreshed because calibration sets the
            // microsecond and second values together.
            gridPmu.RefreshBinding(CAL, PDC);

            gridPmu.RefreshBinding(CAL + 1, PDC);
            // bOK false paints the microsecond offset red. This also re-enables the panel and
            // restores the cursor that the CAL_BTN case set.
            gridPmu[CAL, PDC].TextColor = bOK ? Color.Black : Color.Red;

            Cursor = Cursors.Default;
            Enabled = true;
        }

        /// <summary>
        /// The phasor string is written as a plain cell value, not a binding. It changes only when
        /// this runs: from ResyncPMUGrid, RefreshCalibration, and edits to phase naming, numbering
        /// or rotation. m_oRelay must be set.
        /// </summary>
        private void RefreshPMUOutputPhasorString()
        {
            gridPmu.SetCellValue(VEC, PDC, m_oRelay.PMUInfo.GetOutputPhasorsString(m_oRelay));
        }

        // called after the panel is added; it seems to be the time when the Dispatcher instance is set
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The caps control gets the panel's Dispatcher only after base.OnLoad has run.
            ctrlDeviceCaps.Dispatcher = base.Dispatcher;

            // LayoutThisPanel recomputes this position once a relay is set.
            gridParams.Top = gridHeader.Bottom + 10; // when caps were taller
           
            // Has no effect if no relay is loaded yet, because of the null check in
            // LayoutThisPanel.
            LayoutThisPanel();
        }

        public override void OnActivated()
        {
            // Activation reapplies license mode and layout but does not resync the grids from the
            // model.
            base.OnActivated();
            LicenseUpdated();
            LayoutThisPanel();
        }

        #endregion

        private void grid_SizeChanged(object sender, EventArgs e)
        {
            LayoutThisPanel();
        }


        /// <summary>
        /// Shared handler for dropdowns in gridParams. The sender is cast, so a sender that is not
        /// a GridControl is ignored.
        /// </summary>
        protected void betweenPulsesComboBox_ShowingDropDown(object oSender,
            GridCurrentCellShowingDropDownEventArgs e)
        {
            GridControl oGrid = oSender as GridControl;

            // The dropdown is widened to 100 px only when the current cell is in the grid's last
            // row. Its height is kept.
            if (oGrid != null && oGrid.CurrentCell.RowIndex == oGrid.RowCount)
            {
                e.Size = new Size(100, e.Size.Height);
            }
        }

        void GridPmu_CurrentCellShowingDropDown(object sender, GridCurrentCellShowingDropDownEventArgs e)
        {
            // The current cell tells whether the dropdown belongs to the serial-port value cell at
            // (COM, PDC).
            GridCurrentCell cell = gridPmu.CurrentCell;

            // Column 3 is PDC, which is the value column. Only the serial-port cell rebuilds its
            // list.
            if (cell.ColIndex != PDC ||
                cell.RowIndex != COM)
            {
                return;
            }

            this.m_cComPorts.Clear();
            // The port list is re-read each time the dropdown opens, so ports added or removed
            // since the last opening show up. If no ports are found, the previous binding is left
            // unchanged.
            this.m_cComPorts.AddRange(SerialPort.GetPortNames());

            if (this.m_cComPorts.Count > 0)
            {
                // Rebinds the COM cell to the refreshed list, still writing the choice to
                // PMUInfo.CommPort, so a newly attached port can be picked at once.
                this.gridPmu.SetChoiceListBinding(COM,
                                                  PDC,
                                                  this,
                                                  null,
                                                  m_oRelay.PMUInfo,
                                                  "CommPort",
                                                  this.m_cComPorts);
            }
        }

        #region Event handlers
        /// <summary>
        /// The sender is a BarItem created by BuildAddCtVtMenu with an EIT tag. Any tag other than
        /// Vt makes a current transformer.
        /// </summary>
        protected void menuItemAddCtVt_Click(object oSender, EventArgs e)
        {
            InstrumentTransformer oCtVt;
            if ((EIT)((BarItem)oSender).Tag == EIT.Vt)
            {
                oCtVt = new VoltageTransformer();
            }
            else
            {
                oCtVt = new CurrentTransformer();
            }

            // The new transformer gets a label unused by any other transformer. No undo action is
            // recorded, but the recorder is notified.
            oCtVt.Label = UniqueCtVtName(oCtVt.DefaultName);
            // The transformer is appended, so after the next resync it shows as the last grid row.
            // Its index is Count - 1, the tag its delete button will carry.
            m_oRelay.InstrumentTransformers.Add(oCtVt);

            NotifyModelChanged(true);
        }
        #endregion Event handlers

        protected override void ResyncToModel()
        {
            // When a different relay is loaded, the undo and redo stacks are cleared so old
            // actions are never replayed against it.
            if (m_oRelay != PSDispatcher.Relay)
            {
                ResetActionStacks(); 
            }


            // The chained assignment points both the panel and the capability selector at the same
            // relay before any grid is rebound.
            m_oRelay = ctrlDeviceCaps.Relay = PSDispatcher.Relay;

            // The lower splitter panel is hidden unless the relay has PMU or transducer
            // capability.
            bool bShowPMU = m_oRelay.HasPmuCapability || m_oRelay.HasTransducerCapability;
            // The third argument is true to hide: no PMU and no transducer capability collapses
            // panel 2.
            HideSplitterPanel(splitContainer1, 2, !bShowPMU);

            // Description grid takes priority for resyncing; 
            // so that initializing the file value does not clobber the parameters.
            ResyncSingleGridToModel(gridHeader, false);
            ResyncSingleGridToModel(gridParams, false);
            ResyncSingleGridToModel(gridCTVT, false);
            ResyncSingleGridToModel(gridTransd, false);
            ResyncSingleGridToModel(gridPmu, false);

            // The transducer and PMU resyncs set their grids' Visible flags, so this check sees
            // the state for the new relay.
            if (gridPmu.Visible || gridTransd.Visible)
            {
                LayoutLowerPanel();
            }
        }

        /// <summary>
        /// Routes a single grid to its resync method. A grid that is none of the five is left
        /// untouched.
        /// </summary>
        protected override void ResyncGridToModel(BoundGrid oGrid, bool bPreserveColumnWidths)
        {
            if (oGrid == gridHeader)
            {
                ResyncHeadersGrid();
            }
            else if (oGrid == gridParams)
            {
                ResyncParamsGrid();
            }
            else if (oGrid == gridCTVT)
            {
                ResyncCtVtGrid();
            }
            else if (oGrid == gridTransd)
            {
                ResyncTransducerGrid();
            }
            else if (oGrid == gridPmu)
            {
                ResyncPMUGrid();
            }
        }

        /// <summary>
        /// Name and Location are two-way bindings on OldNameplates.Relay. The file path in row 2 is
        /// display only.
        /// </summary>
        private void ResyncHeadersGrid()
        {
            gridHeader.SetTextBinding(1, 2, this, null, m_oRelay.OldNameplates.Relay, "Name");
            gridHeader.SetTextBinding(1, 4, this, null, m_oRelay.OldNameplates.Relay, "Location");
            gridHeader.SetTextTrimming(1, 4, StringTrimming.EllipsisPath, false);
            gridHeader.SetCellTipText(1, 4, m_oRelay.OldNameplates.Apparatus.Location);

            // The path is plain text, not a binding. EllipsisPath trims the middle of long paths,
            // and the tooltip shows the full path.
            gridHeader[2, 2].Text = this.PSDispatcher.PackagePath;
            gridHeader.SetTextTrimming(StringTrimming.EllipsisPath, false, GridRangeInfo.Cell(2, 2));
            gridHeader.SetCellTipText(2, 2, this.PSDispatcher.PackagePath);
        }

        private void ResyncParamsGrid()
        {
            // With "#,##0.0## V", 1234.5 shows as "1,234.5 V". The voltage orientation choice sits
            // beside it in column 4 of the same row.
            gridParams.SetDecimalBinding(VN, 3, this, null, m_oRelay, "NominalVoltage", "#,##0.0## V");
            gridParams.SetEnumBinding(VN, 4, this, null, m_oRelay, "VoltOrientation", CysaRo.CysaRo.Localizer, typeof(EVoltOrientation));
            gridParams.SetDecimalBinding(IN, 4, this, null, m_oRelay, "NominalCurrent", "0.0## A");
            // The unit is passed through EscapedFormatString before being joined to the numeric
            // format, so 60 shows as "60.00 Hz".
            gridParams.SetDecimalBinding(FN, 4, this, null, m_oRelay, "NominalFrequency", "0.00 " + UnitsConverterBase.EscapedFormatString("Hz"));

            // The battery voltage must lie between 0 and 300 V.
            gridParams.SetDecimalBinding(BAT, 4, this, null, m_oRelay, "DefaultBatteryVoltage", "0.## V"); // Battery should be 0-300.
            gridParams.SetMinMaxValidation(BAT, 4, SR.DeviceParmPnl_Battery, "V", 0, 300);
            
            // InitializeComponent limits cells (7,4) to (7,6) to one character with upper casing,
            // so each phase symbol is a single capital letter.
            gridParams.SetTextBinding(PHN, 4, this, null, m_oRelay, "PhaseSymbolA");
            gridParams.SetTextBinding(PHN, 5, this, null, m_oRelay, "PhaseSymbolB");
            gridParams.SetTextBinding(PHN, 6, this, null, m_oRelay, "PhaseSymbolC");

            gridParams.SetCheckBoxBinding(PHI, 4, this, null, m_oRelay, "UseNumbersForISources");
            gridParams.SetEnumBinding(PHR, 4, this, null, m_oRelay, "PhaseRotation", CysaRo.CysaRo.Localizer, typeof(ERotation));

            // "0.0##" shows 120 as "120.0 V"; "0.00#" shows 5 as "5.00 A".
            gridParams.SetDecimalBinding(MXV, 4, this, null, m_oRelay, "MaxTestVoltage", "0.0## V");
            gridParams.SetDecimalBinding(MXI, 4, this, null, m_oRelay, "MaxTestCurrent", "0.00# A");

            // Max V axis definition
            gridParams.SetEnumBinding(MXV, 6, this, null, m_oRelay, "MaxTestVoltOrientation", CysaRo.CysaRo.Localizer, typeof(EVoltOrientation), "SYMB");
        }

        /// <summary>
        /// Rebuilds the CT/VT grid: the default VT and CT ratios in rows 3 and 4, then one row for
        /// each extra transformer.
        /// </summary>
        private void ResyncCtVtGrid()
        {
            // The grid is reset to its base rows on every resync, so the rows of deleted
            // transformers disappear before the list is rebound.
            gridCTVT.RowCount = 5; // Base grid size

            // "0.###" drops trailing zeros: 11000 shows as "11000" and 0.1234 as "0.123".
            gridCTVT.SetDecimalBinding(VTR, 4, this, null, m_oRelay.DefaultVTRatio, "Primary", "0.###");
            gridCTVT.SetDecimalBinding(VTR, 5, this, null, m_oRelay.DefaultVTRatio, "Secondary", "0.###");
            // Only the VT row has a connection choice. InitializeComponent makes cell (4,6) in the
            // CT row invisible.
            gridCTVT.SetEnumBinding(VTR, 6, this, null, m_oRelay, "DefaultVTConnect", CysaRo.CysaRo.Localizer, typeof(EVTConnect));

            gridCTVT.SetDecimalBinding(CTR, 4, this, null, m_oRelay.DefaultCTRatio, "Primary", "0.###");
            gridCTVT.SetDecimalBinding(CTR, 5, this, null, m_oRelay.DefaultCTRatio, "Secondary", "0.###");

            // Primary and secondary values for both default ratios must lie between 1 and
            // 10,000,000.
            gridCTVT.SetMinMaxValidation(VTR, 4, F6.LocalizedStrings.SR.PSM_VTPrimary, string.Empty, 1, 10 * 1000 * 1000);
            gridCTVT.SetMinMaxValidation(CTR, 4, F6.LocalizedStrings.SR.PSM_CTPrimary, string.Empty, 1, 10 * 1000 * 1000);
            gridCTVT.SetMinMaxValidation(VTR, 5, F6.LocalizedStrings.SR.PSM_VTSecondary, string.Empty, 1, 10 * 1000 * 1000);
            gridCTVT.SetMinMaxValidation(CTR, 5, F6.LocalizedStrings.SR.PSM_CTSecondary, string.Empty, 1, 10 * 1000 * 1000);

            // Entries 0 and 1 of InstrumentTransformers get no row here. Only later entries are
            // listed, starting at grid row 6. For example, with 4 transformers, RowCount becomes 7
            // and entries 2 and 3 sit in rows 6 and 7.
            int nAdditionalCtVts = m_oRelay.InstrumentTransformers.Count - 2;
            // With two or fewer transformers no rows are added, so the grid ends at base row 5.
            if (nAdditionalCtVts > 0)
            {
                gridCTVT.RowCount += nAdditionalCtVts;
                for (int ixCtVt = 0; ixCtVt < nAdditionalCtVts; ixCtVt++)
                {
                    int ixRow = ixCtVt + s_ixRow_1stCtVt;
                    // The row-to-list mapping is row ixCtVt + 6 to list index ixCtVt + 2. With 3
                    // transformers, list entry 2 appears in row 6.
                    InstrumentTransformer oCtVt = m_oRelay.InstrumentTransformers[ixCtVt + 2];
                    gridCTVT.SetTextBinding(ixRow, 3, this, null, oCtVt, "Label");
                    gridCTVT.SetDecimalBinding(ixRow, 4, this, null, oCtVt.Ratio, "Primary", "0.###");
                    gridCTVT.SetDecimalBinding(ixRow, 5, this, null, oCtVt.Ratio, "Secondary", "0.###");
                    // Only voltage transformers have a VT-connection choice. For current
                    // transformers, column 6 is read-only.
                    if (oCtVt is VoltageTransformer)
                    {
                        gridCTVT.SetEnumBinding(ixRow, 6, this, null, oCtVt, "VTConnect", CysaRo.CysaRo.Localizer, typeof(EVTConnect));
                    }
                    else
                    {
                        gridCTVT.SetBaseStyle(ixRow, 6, EGridBaseStyle.ReadOnly);
                    }
                    // The tag is the list index that the DEL_CTVT case removes.
                    gridCTVT.SetButtonBinding(ixRow, 7, this, ixCtVt + 2, ECustomCellModel.Delete, new string[] { DEL_CTVT });
                }
                // Column 2 of the added rows has no binding and is made read-only over the whole
                // range, down to the new RowCount.
                gridCTVT.SetBaseStyle(EGridBaseStyle.ReadOnly,
                    GridRangeInfo.Cells(6, 2, gridCTVT.RowCount, 2));
            }
        }

        /// <summary>
        /// Rebinds the transducer grid. When the relay lacks transducer capability it only hides
        /// the grid and leaves old bindings in place.
        /// </summary>
        private void ResyncTransducerGrid()
        {
            string sUnitsVstr = " " + UnitsConverterBase.EscapedFormatString("V");
            string sUnitsIstr = " " + UnitsConverterBase.EscapedFormatString("A");

            gridTransd.Visible = m_oRelay.HasTransducerCapability;
            if (!m_oRelay.HasTransducerCapability)
            {
                return;
            }

            TransducerInfo oRelayTd = m_oRelay.Transducer;

            // Phases is bound at row 2, column 2. An edit comes back through the "Phases" case in
            // CellChanged, which also overwrites Elements.
            gridTransd.SetEnumBinding(XPH, 2, this, null, oRelayTd, "Phases", F6Shared.Localizer, typeof(ETransducerPhases));

            ETransducerElements[] oElmnts;
            // Line-to-line phases offer two element types and all other phase settings offer four.
            // The list is rebound on each resync, so a change to Phases takes effect on the next
            // resync.
            if (oRelayTd.Phases == ETransducerPhases.Three)
            {
                // The array is passed as the list of allowed choices for the Elements combo bound
                // below. Values outside it are not offered.
                oElmnts = new ETransducerElements[] { ETransducerElements.One, ETransducerElements.OnePointFive };
            }
            else
            {
                oElmnts = new ETransducerElements[] {ETransducerElements.TwoPointFive, ETransducerElements.OnePointFive, 
                    ETransducerElements.Two, ETransducerElements.Three};
            }
            // Elements uses row 2, column 5, which the covered range in InitializeComponent leaves
            // free next to the "Number of Elements" label.
            gridTransd.SetEnumBinding(XPH, XOC, this, null, oRelayTd, "Elements", F6Shared.Localizer, typeof(ETransducerElements), null, oElmnts);

            // Reads the current Elements value from the model and either binds or clears the
            // phase-selection cells in row 3.
            InitializePhaseSelections(); // XPS

            // An unescaped % in a .NET numeric format would scale the value by 100. This unit text
            // passes through EscapedFormatString before it is joined.
            gridTransd.SetDecimalBinding(XTO, 2, this, null, oRelayTd, "Tolerance", "0.0# " + UnitsConverterBase.EscapedFormatString(" %"));

            // "0.000" always shows three decimals: 150 appears as "150.000 V". The voltage
            // orientation choice for this limit sits in column 4.
            gridTransd.SetDecimalBinding(XOV, 3, this, null, oRelayTd, "MaxContinuousVoltage_V", "0.000" + sUnitsVstr);
            gridTransd.SetEnumBinding(XOV, 4, this, null, oRelayTd, "MaxConVOrientation", CysaRo.CysaRo.Localizer, typeof(EVoltOrientation));

            gridTransd.SetDecimalBinding(XOC, 3, this, null, oRelayTd, "MaxContinuousCurrent_A", "0.000" + sUnitsIstr);

            // Both time cells store milliseconds. They also take the session preferences and the
            // nominal frequency, which the binding needs when showing times in cycles.
            gridTransd.SetTimeUnitsBinding(XRT, 2, this, null, oRelayTd, "ResponseTime_ms", ETimeBindingUnits.Milliseconds,
                TabPanelBase.SessionPreferences, m_oRelay.NominalFrequency.CurrentValue);
            gridTransd.SetTimeUnitsBinding(XSR, 5, this, null, oRelayTd, "SettleTime_ms", ETimeBindingUnits.Milliseconds,
                TabPanelBase.SessionPreferences, m_oRelay.NominalFrequency.CurrentValue);
            // The range group starts at row 11, column 2 and is left editable, because bReadOnly
            // is false.
            SetupTransducerOutputRangeGroup(gridTransd, oRelayTd, XRN, 2, false);
            // The two rows are shown or hidden from TransducerRange as it stands at this resync.
            InitializeOnOutputRangeValue(oRelayTd );

            gridTransd.SetEnumBinding(XSR, 2, this, null, oRelayTd, "Sampling", F6Shared.Localizer, typeof(ETransducerSampling));

            // 16 is the XDT row.
            gridTransd.SetEnumBinding(16, 2, this, null, oRelayTd, "DigitalType", F6Shared.Localizer, typeof(EDigitalTransducerType));
        }

        /// <summary>
        /// Rebinds the PMU grid. Without PMU capability it only hides the grid and returns before
        /// reading the serial ports.
        /// </summary>
        private void ResyncPMUGrid()
        {
            gridPmu.Visible = m_oRelay.HasPmuCapability;
            if (!m_oRelay.HasPmuCapability)
            {
                return;
            }

            PMUInfo oPmu = m_oRelay.PMUInfo;

            // The device class value sits at row 3, column 3, both indexed by PDC.
            gridPmu.SetEnumBinding(PDC, PDC, this, null, oPmu, "DeviceClass", F6Shared.Localizer, typeof(EPmuDeviceClass));
            // The response time is shown in cycles through a formula time binding.
            gridPmu.SetFormulaTimeBinding(PRT, PDC, this, null, oPmu, "DefaultResponseTime", EDisplayUnitsTime.Cycles);
            RefreshPMUOutputPhasorString();
            // The ellipsis button at (5,4) carries EDITVECTORS, so CellChanged opens the phasor
            // sequence dialog.
            gridPmu.SetButtonBinding(VEC, BTN, this, null, ECustomCellModel.Ellipsis, new string[] { EDITVECTORS });

            gridPmu.SetEnumBinding(USE, PDC, this, null, oPmu, "PreferredComms", F6Shared.Localizer, typeof(EPmuComms));
            // The button at (8,4) carries TESTCOMMS. The result image goes in column IMG of the
            // same row.
            gridPmu.SetButtonBinding(USE, BTN, this, null, ECustomCellModel.NetworkConnect, new string[] {TESTCOMMS });

            // The IP address uses a masked text format. The sample address set in
            // InitializeComponent is replaced by this binding.
            gridPmu.SetTextBinding(IP, PDC, this, null, oPmu, "IPAddress", "##0.##0.##0.##0");
            gridPmu.SetEnumBinding(PRO, PDC, this, null, oPmu, "LanProtocol", F6Shared.Localizer, typeof(EPmuProtocol), null, EPmuProtocol.IeeeC37_118);

            // The LAN port is bound as an integer with format "0", so no group separators appear.
            gridPmu.SetIntegerBinding(POR, PDC, this, null, oPmu, "Port", "0");

            // The port list is read here and again each time the COM dropdown opens. With no
            // ports the COM cell is blanked; UpdateVisualComCues below then enables it or not by
            // the preferred connection.
            this.m_cComPorts.Clear();
            this.m_cComPorts.AddRange(SerialPort.GetPortNames());
            bool bHaveCommPorts = m_cComPorts.Count > 0;

            // A stored port that is no longer present is replaced by the first available port.
            // This writes to the model directly and adds no undo entry.
            if (!m_cComPorts.Contains(oPmu.CommPort) && bHaveCommPorts)
            {
                oPmu.CommPort = m_cComPorts[0];
            }

            if (bHaveCommPorts)
            {
                gridPmu.SetChoiceListBinding(COM,
                                             PDC,
                                             this,
                                             null,
                                             oPmu,
                                             "CommPort",
                                             this.m_cComPorts);
            }
            else
            {
                gridPmu.SetCellValue(COM,
                                     PDC,
                                     null);
            }

            gridPmu.SetCellDisabled(COM, PDC, !bHaveCommPorts);
            // The baud rate is bound whether or not any serial port exists. UpdateVisualComCues
            // decides its enabled state.
            gridPmu.SetIntegerBinding(BAU, PDC, this, null, oPmu, "BaudRate", "0");

            // DeviceID sits at row 2, the first row under the PMU banner.
            gridPmu.SetIntegerBinding(DID, PDC, this, null, oPmu, "DeviceID", "0");

            // The calibration offsets are bound to F6Dispatcher, not to the relay. The microsecond
            // row is edited without undo, as shown in CellChanged.
            gridPmu.SetDecimalBinding(CAL, PDC, this, null, F6Dispatcher, "PmuCalibrationOffset_microsec", "0.0 μs");
            gridPmu.SetDecimalBinding(CAL + 1, PDC, this, null, F6Dispatcher, "PmuCalibrationOffset_sec", "0.0 s");
            // The calibrate button at (16,4) carries CAL_BTN. Its handler disables the panel until
            // RefreshCalibration runs.
            gridPmu.SetButtonBinding(CAL, BTN, this, null, ECustomCellModel.NetworkConnect, new string[] { CAL_BTN });

            // These tips show because InitializeGrids turns on gridPmu.CellToolTip.
            gridPmu.SetCellTipText(VEC, BTN, SR.DevParm_BtnVectors_TT);
            gridPmu.SetCellTipText(CAL, BTN, SR.DevParm_BtnCalibrate_TT);
            gridPmu.SetCellTipText(USE, BTN, SR.DevParm_BtnPmuComms_TT);
            UpdateVisualComCues();
        }

        /// <summary>
        /// Every bound cell and button in the five grids reports here. The bound property already
        /// holds oNewValue when this runs, which is why the Phases and Elements cases read the
        /// model to pick follow-up values. oOldValue is what GridCellChangeAction keeps to undo.
        /// </summary>
        public void CellChanged(BoundGrid oSrcGrid, int ixRow, int ixCol, object oDataSource, string sDataMember, object oTag, object oNewValue, object oOldValue)
        {
            // True only where more than the edited cell changed: deleting a transformer, replacing
            // phasor descriptors, and the Phases and Elements cascades.
            bool bNotifyRecorder = false;

            UndoRedoAction oAction = null;

            // One switch serves all five grids. A property name such as Primary takes the same
            // branch whichever object it belongs to: default VT ratio, default CT ratio or an
            // extra transformer.
            switch (sDataMember)
            {
                case ADD_CTVT:
                    // The popup menu is built on first use and then reused.
                    if (m_oAddMenuCtVt == null)
                    {
                        BuildAddCtVtMenu();
                    }
                    ((StyledGrid)oSrcGrid).ShowPopupMenu(ixRow, ixCol, m_oAddMenuCtVt);
                    break;
                case DEL_CTVT:
                    // oTag is the list index set in ResyncCtVtGrid, which is the row number minus
                    // 6 plus 2. It must stay in step with that binding.
                    m_oRelay.InstrumentTransformers.RemoveAt((int)oTag);
                    // The button binding's tag is boxed as an int, so the cast matches only for
                    // DEL_CTVT buttons made in ResyncCtVtGrid.
                    bNotifyRecorder = true;
                    break;
                case CAL_BTN:
                    // The panel stays disabled with a wait cursor until RefreshCalibration
                    // restores both. CalibratePMU receives this panel and is expected to call it
                    // back.
                    Enabled = false;
                    Cursor = Cursors.WaitCursor;
                    // The microsecond offset cell is blanked so a stale value is not shown while
                    // calibration runs.
                    gridPmu[CAL, 2].CellValue = null;
                    Refresh(); // make sure the wait circle indicator is displayed
                    // Calibration starts here, and the panel stays disabled until
                    // RefreshCalibration is called.
                    PSDispatcher.CalibratePMU(this);
                    // Returns before DoAction and NotifyModelChanged, so pressing the button adds
                    // no undo entry.
                    return;
                case TESTCOMMS:
                    Cursor = Cursors.WaitCursor;
                    Enabled = false;
                    // Image 2 is shown while the test runs, then 1 on success or 0 on failure. The
                    // Refresh calls paint each state, because TestCommunications runs on this
                    // thread and blocks painting until it returns.
                    this.gridPmu.SetImageIndex(USE, IMG, 2); // show meter image
                    this.gridPmu.Refresh();
                    // TestCommunications returns a bool. True selects image 1 and false image 0 in
                    // the USE row's image cell.
                    this.gridPmu.SetImageIndex(USE, 
                                               IMG, 
                                               this.m_oRelay.PMUInfo.TestCommunications() ? 1 : 0);
                    this.gridPmu.Refresh();
                    this.Enabled = true;
                    this.Cursor = Cursors.Default;
                    return;
                case EDITVECTORS:
                    // The dialog is built from the current relay and is disposed when the using
                    // block ends, on every path.
                    using (PmuPhasorSequenceDialog oDlg = new PmuPhasorSequenceDialog(m_oRelay))
                    {
                        if (oDlg.ShowDialog(base.Dispatcher.MainForm) == DialogResult.OK)
                        {
                            // The order matters: the action is built first so it captures the old
                            // descriptor list before the dialog's list replaces it.
                            oAction = new PhasorDescriptorsAction(m_oRelay);
                            m_oRelay.PMUInfo.PhasorDescriptors = oDlg.PhasorDescriptors;
                            bNotifyRecorder = true;
                            // This break leaves the using block and still disposes the dialog. A
                            // cancelled dialog falls through to the return below, so no action is
                            // recorded.
                            break;
                        }
                    }
                    return;
                case "PmuCalibrationOffset_microsec":
                    // Edits to this cell add no undo entry and send no model-change notice.
                    return;
                case "PreferredComms":
                    UpdateVisualComCues();
                    // The LAN and serial cells are enabled or disabled before the undo action is
                    // built, so the grid already matches the new PreferredComms.
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    break;
                case "Phases":
                    // Changing Phases also overwrites Elements. bNotifyRecorder is set because
                    // more than the edited cell has changed. The undo action records only the
                    // Phases cell.
                    if (m_oRelay.Transducer.Phases == ETransducerPhases.Three)
                    {
                        m_oRelay.Transducer.Elements = ETransducerElements.Three;
                    }
                    else
                    {
                        m_oRelay.Transducer.Elements = ETransducerElements.One;
                    }
                    bNotifyRecorder = true;
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    break;
                case "Elements":
                    // These are the same two element types for which InitializePhaseSelections
                    // shows the phase-selection combo. They default to A_B, and every other type
                    // uses All.
                    if (m_oRelay.Transducer.Elements == ETransducerElements.TwoPointFive ||
                        m_oRelay.Transducer.Elements == ETransducerElements.Two)
                    {
                        // These writes go straight to the model. Undo restores only the edited
                        // Elements cell, not PhaseSelections.
                        m_oRelay.Transducer.PhaseSelections = ETransducerPhaseSelections.AB;
                    }
                    else
                    {
                        m_oRelay.Transducer.PhaseSelections = ETransducerPhaseSelections.None;
                    }
                    bNotifyRecorder = true;
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    break;
                // Ratio edits record a plain cell action, with no dependent changes and no
                // recorder notice.
                case "Primary":
                case "Secondary":
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    break;
                case "PhaseSymbolA":
                case "PhaseSymbolB":
                case "PhaseSymbolC":
                case "UseNumbersForISources":
                case "PhaseRotation":
                    // The PMU phasor string is built from the relay's phase naming and rotation,
                    // so it is rebuilt after any of these edits.
                    RefreshPMUOutputPhasorString();
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    break;
                case "NominalFrequency":
                    // Time cells shown in cycles convert with this reference frequency, so it must
                    // follow the edited nominal frequency.
                    TimeUnitsConverter.Instance.ReferenceFrequency = m_oRelay.NominalFrequency.CurrentValue;
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    break;
                default:
                    // Any other bound property, such as NominalVoltage or DeviceID, gets a plain
                    // cell undo action.
                    oAction = new GridCellChangeAction(oSrcGrid, ixRow, ixCol, oDataSource, sDataMember, oOldValue);
                    break;
            }

            // ADD_CTVT and DEL_CTVT reach this point with oAction still null. Adding and removing
            // transformers is not recorded as an undoable action here.
            DoAction(oAction);
            // bNotifyRecorder is false for plain cell edits and true for the structural cases
            // listed at its declaration.
            NotifyModelChanged(bNotifyRecorder);
        }

        /// <summary>
        /// Initializes the grid based on overall range value
        /// </summary>
        /// <param name="oRangeProvider"></param>
        public void InitializeOnOutputRangeValue(ITransducerOutputRangeProvider oRangeProvider)
        {
            // A digital output range hides the sample-rate and response-time rows.
            bool lIsDigital = (oRangeProvider.TransducerRange == ETransducerOutputRange.ManualEntry);

            // Digital fields to hide 
            gridTransd.HideRows[XSR] = lIsDigital;
            gridTransd.HideRows[XRT] = lIsDigital;
        }

        /// <summary>
        /// Binds an output range group: the range choice at ixRow, ixCol, and below it the minimum
        /// and, two columns right, the maximum, both in the provider's output units.
        /// </summary>
        private void SetupTransducerOutputRangeGroup(BoundGrid oGrid, ITransducerOutputRangeProvider oProvider, int ixRow, int ixCol, bool bReadOnly)
        {
            // The unit suffix is the localized name of OutputUnits, so the minimum and maximum
            // cells show the same unit.
            string sUnits = " " + UnitsConverterBase.EscapedFormatString(F6Shared.Localizer.EnumString(typeof(ETransducerOutputUnits), oProvider.OutputUnits));

            oGrid.SetEnumBinding(ixRow, ixCol, this, null, oProvider, "TransducerRange", F6Shared.Localizer, typeof(ETransducerOutputRange));
            oGrid.SetDecimalBinding(ixRow + 1, ixCol, this, null, oProvider.OutputRange, "Minimum", "0.000" + sUnits);
            oGrid.SetDecimalBinding(ixRow + 1, ixCol + 2, this, null, oProvider.OutputRange, "Maximum", "0.000" + sUnits);

            // All three cells take the same read-only flag, so the range choice and its limits are
            // locked or unlocked together.
            oGrid.SetCellReadOnly(ixRow, ixCol, bReadOnly);
            oGrid.SetCellReadOnly(ixRow + 1, ixCol, bReadOnly);
            oGrid.SetCellReadOnly(ixRow + 1, ixCol + 2, bReadOnly);
        }

        /// <summary>
        /// Called at the end of ResyncPMUGrid and after each PreferredComms edit, so the enabled
        /// state follows the chosen connection.
        /// </summary>
        private void UpdateVisualComCues()
        {
            // Serial disables the LAN rows 9 to 11, and LAN disables the serial rows 13 and 14.
            // Any other PreferredComms value leaves all of them enabled.
            gridPmu.SetCellDisabled(GridRangeInfo.Cells(IP, PDC, POR, PDC), 
                m_oRelay.PMUInfo.PreferredComms == EPmuComms.Serial);
            gridPmu.SetCellDisabled(GridRangeInfo.Cells(COM, PDC, BAU, PDC), 
                m_oRelay.PMUInfo.PreferredComms == EPmuComms.Lan);
        }

        #region Initialization
        /// <summary>
        /// One-time styling of all five grids, run from the constructor before any relay is bound.
        /// </summary>
        private void InitializeGrids()
        {
            BoundGrid[] rgoGrids = { gridHeader, gridParams, gridCTVT, gridTransd, gridPmu };
            foreach (BoundGrid oGrid in rgoGrids)
            {
                // Each grid is kept in BeginUpdate until the loop at the end, so all styling is
                // applied in a single repaint.
                oGrid.BeginUpdate();
                // Coordinates are always displayed to user with base 1, even though internally
                // we are using base 0 in storage (to enable InitializeGridToMetadata)
                oGrid.HideRows[0] = oGrid.HideCols[0] = true;  // May be many index rows in CT/VT grid
                // Overrides the ForceGridToExactSize = false set in InitializeComponent for every
                // grid.
                oGrid.ForceGridToExactSize = true;
            }

            // allow scrolling through the dropdown list
            this.gridTransd.DropDownRowCount = 12;
            
            // Row 6 is X1C.
            gridTransd.HideRows[X1C] = true;    //  this may have to be enabled for LM-2100 
            // Set up alignment on values handled on an individual basis

            gridPmu.SetBaseStyle(PDC, PDC, EGridBaseStyle.VIntTextBoxValue);
            // Preferred connection (8,3) and LAN protocol (10,3) share the value style of the
            // device class cell.
            gridPmu.SetBaseStyle(USE, PDC, EGridBaseStyle.VIntTextBoxValue);
            gridPmu.SetBaseStyle(PRO, PDC, EGridBaseStyle.VIntTextBoxValue);
            // The COM value cell is styled as a combo, so the dropdown handler can fill it.
            gridPmu.SetBaseStyle(COM, PDC, EGridBaseStyle.VComboValue);
            gridPmu.SetBaseStyle(VEC, PDC, EGridBaseStyle.VBtnCentered);

            // The comms-result image cell starts at index -1. TESTCOMMS later sets 2, then 1 or 0.
            gridPmu.MakeImageCell(USE, IMG, GeneralImagesHelper.IkkaCheckmarkImageList, -1);
            gridPmu.SetBaseStyle(USE, IMG, EGridBaseStyle.ReadOnly);

            gridPmu.CellToolTip.Active = true;

            // Size columns
            gridPmu.ColWidths[BTN] = StylePreferences.GridButtonCellWidth;

            // Both button columns of gridCTVT use the shared button width, overriding the widths
            // set in InitializeComponent.
            gridCTVT.ColWidths[ADD] = StylePreferences.GridButtonCellWidth;
            gridCTVT.ColWidths[DEL] = StylePreferences.GridButtonCellWidth;

            // The add button sits in the CT ratio row. Its handler shows the popup menu built by
            // BuildAddCtVtMenu.
            gridCTVT.SetButtonBinding(CTR, ADD, this, null, ECustomCellModel.AddDictionary, new string[] { ADD_CTVT });

            foreach (BoundGrid oGrid in rgoGrids)
            {

                // EndUpdate is called for every grid that got BeginUpdate above, in the same array
                // order.
                oGrid.EndUpdate();
            }
        }

        /// <summary>
        /// Replaces the "$"-prefixed texts set in InitializeComponent with SR strings. It must run
        /// after InitializeComponent, or those texts would win.
        /// </summary>
        private void InitializeLiterals()
        {
            // Header grid
            gridHeader[HL1, BNR].Text = SR.DeviceParmPnl_DeviceName;
            gridHeader[HL1, 3].Text = SR.DeviceParmPnl_Location;
            gridHeader[HNM, BNR].Text = SR.DeviceParmPnl_Path;

            // Parameters grid
            gridParams[HL1, BNR].Text = SR.DeviceParmPnl_Title;
            gridParams[HNM, BNR].Text = SR.DeviceParmPnl_NomValues;
            gridParams[HNM, VN].Text = SR.DeviceParmPnl_Vn;
            // Row 3, column 2: HNM is used as the label column here.
            gridParams[IN, HNM].Text = SR.DeviceParmPnl_In;
            gridParams[FN, HNM].Text = SR.DeviceParmPnl_RefFreq;
            gridParams[BAT, HNM].Text = SR.DeviceParmPnl_Battery;
            gridParams[PHN, BNR].Text = SR.DeviceParmPnl_Phase;
            gridParams[PHN, HNM].Text = SR.DeviceParmPnl_Naming;
            gridParams[PHI, HNM].Text = SR.DeviceParmPnl_NumISource;
            gridParams[PHR, HNM].Text = SR.DeviceParmPnl_Rot;
            gridParams[MXV, BNR].Text = SR.DeviceParmPnl_Limits;
            gridParams[MXV, HNM].Text = SR.DeviceParmPnl_Vmax;
            gridParams[MXI, HNM].Text = SR.DeviceParmPnl_Imax;
            gridParams[HNM, PRI].Text = SR.DeviceParmPnl_Pri;
            gridParams[HNM, SEC].Text = SR.DeviceParmPnl_Sec;

            // CT/VT  grid
            gridCTVT[HL1, VTH].Text = SR.DeviceParmPnl_CTCT_Title;
            // PSH is row 2, so the column headings go to (2,4), (2,5) and (2,6).
            gridCTVT[PSH, PRI].Text = SR.DeviceParmPnl_Pri;
            gridCTVT[PSH, SEC].Text = SR.DeviceParmPnl_Sec;
            gridCTVT[PSH, VTC].Text = SR.DeviceParmPnl_VTConnect;
            gridCTVT[VTR, VTH].Text = SR.DeviceParmPnl_DefaultCTVT;
            gridCTVT[VTR, LBL].Text = SR.DeviceParmPnl_VTR;
            gridCTVT[CTR, LBL].Text = SR.DeviceParmPnl_CTR;

            // Transducers grid
            gridTransd[HL1, XH1].Text = SR.DevParm_TransTitle;
            gridTransd[HNM, RH2].Text = SR.DevParm_TransNumPh;
            // RH2 + 2 is column 3, the cell covered across columns 3 and 4 beside the phases
            // value.
            gridTransd[HNM, RH2 + 2].Text = SR.DevParm_TransNumEl;
            gridTransd[XTO, RH2].Text = SR.DevParm_TransTol;
            gridTransd[XOV, RH2].Text = SR.DevParm_TransLimits;
            gridTransd[XOV, RH3].Text = SR.DevParm_TransLimVolt;
            gridTransd[XOC, RH3].Text = SR.DevParm_TransLimCurr;
            gridTransd[X1C, RH2].Text = SR.DevParm_TransSPH;
            gridTransd[XH2, RH2].Text = SR.DevParm_TransTestParmTitle;
            gridTransd[XRT, RH2].Text = SR.DevParm_TransRespTime;
            gridTransd[XRN, RH2].Text = SR.DevParm_TransARange;
            // Row 12 gets "Min" in column 1 and "Max" in column 3, next to the values bound by
            // SetupTransducerOutputRangeGroup.
            gridTransd[XCU, RH2].Text = SR.DevParm_TransMin;
            gridTransd[XCU, VOL].Text = SR.DevParm_TransMax;
            gridTransd[XSR, RH2].Text = SR.DevParm_TransSRate;
            gridTransd[XSR, VOL].Text = SR.DevParm_TransSettle;
            gridTransd[XDT, RH2].Text = SR.DevParm_TransDigType;

            // PMU
            gridPmu[HL1, BNR].Text = SR.DevParm_PmuTitle;
            gridPmu[DID, BNR].Text = SR.DevParm_PmuID;
            gridPmu[PDC, BNR].Text = SR.DevParm_PmuClass;
            gridPmu[PRT, BNR].Text = SR.DevParm_PmuRespTime;
            gridPmu[VEC, BNR].Text = SR.DevParm_PmuPhasorSeq;
            gridPmu[CHD, BNR].Text = SR.DevParm_PmuComsTitle;
            gridPmu[USE, BNR].Text = SR.DevParm_PmuComsPref;

            gridPmu[IP, BNR].Text = SR.DevParm_PMULan;
            // Rows 9 to 11 get their sub-labels in column 2 (HNM) under the LAN heading in column
            // 1.
            gridPmu[IP, HNM].Text = SR.DevParm_PmuIP;
            gridPmu[PRO, HNM].Text = SR.DevParm_PmuProto;
            gridPmu[POR, HNM].Text = SR.DevParm_PmuPort;

            gridPmu[COM, BNR].Text = SR.DevParm_Serial;
            gridPmu[COM, HNM].Text = SR.DevParm_PmuSerialPort;
            gridPmu[BAU, HNM].Text = SR.DevParm_PmuBaud;

            gridPmu[CAL, BNR].Text = SR.DevParm_PmuCalOffset;
            // Row 17 labels the seconds offset bound at (CAL + 1, PDC).
            gridPmu[CAL + 1, BNR].Text = SR.DevParm_PmuClockOffset;
        }

        /// <summary>
        /// Called from ResyncTransducerGrid. It decides from the current Elements value whether row
        /// 3 offers a phase-selection combo.
        /// </summary>
        private void InitializePhaseSelections()
        {
            TransducerInfo oRelayTd = m_oRelay.Transducer;

            // The phase-selection cells are used only for these two element types. For every other
            // type the combo is removed.
            if (oRelayTd.Elements == ETransducerElements.TwoPointFive ||
                oRelayTd.Elements == ETransducerElements.Two)
            {
                // The label goes in (3,3), (3,4) gets combo styling, and the value is bound in
                // (3,5).
                gridTransd[XPS, XPS].Text = SR.DevParm_TransPhSelections;
                gridTransd.SetBaseStyle(XPS, XPS, EGridBaseStyle.VComboValue);
                gridTransd.SetBaseStyle(XPS, XOV, EGridBaseStyle.VComboValue);
                gridTransd.SetBaseStyle(XPS, XOC, EGridBaseStyle.VIntTextBoxValue);

                gridTransd.SetEnumBinding(XPS, XOC, this, null, oRelayTd, "PhaseSelections", F6Shared.Localizer,
                    typeof(ETransducerPhaseSelections), null, ETransducerPhaseSelections.None);
            }
            else
            {
                // Clears the label and locks (3,3) and (3,4) so nothing in row 3 can be edited.
                gridTransd[XPS, XPS].Text = string.Empty;
                gridTransd.SetBaseStyle(XPS, XPS, EGridBaseStyle.ReadOnly);
                gridTransd.SetBaseStyle(XPS, XOV, EGridBaseStyle.ReadOnly); // but also clear the binding

                // The cell is made static and unbound before the read-only style is applied, so
                // the blank cell can no longer write to PhaseSelections.
                gridTransd[XPS, XOC].Text = string.Empty;
                gridTransd[XPS, XOC].CellType = "Static"; // we don't do the usual CBCV workflow for cells because we want to keep the style 
                gridTransd.ClearBinding(XPS, XOC); // unbound from the model
                gridTransd[XPS, XOC].ResetBaseStyle();
                gridTransd.SetBaseStyle(XPS, XOC, EGridBaseStyle.ReadOnly);
            }
        }

        /// <summary>
        /// Builds two menu items that share one click handler and differ only in their EIT tag.
        /// </summary>
        private void BuildAddCtVtMenu()
        {
            // Create menu components

            ParentBarItem oMenu = MenuHelper.CreateParentItem(string.Empty);

            // Each item carries an EIT tag that menuItemAddCtVt_Click reads to choose between a VT
            // and a CT.
            MenuHelper.AddItem(oMenu, "$Add VT", new EventHandler(menuItemAddCtVt_Click), EIT.Vt);
            MenuHelper.AddItem(oMenu, "$Add CT", new EventHandler(menuItemAddCtVt_Click), EIT.Ct);


            // The popup is kept in m_oAddMenuCtVt and reused for later clicks, so the items are
            // made only once.
            m_oAddMenuCtVt = new PopupMenu();
            m_oAddMenuCtVt.ParentBarItem = oMenu;

        }
        /// <summary>
        /// Tag values for the add menu. Ct is 0 and Vt is 1.
        /// </summary>
        private enum EIT
        {
            Ct = 0,
            Vt,
        }

        /// <summary>
        /// Numbering starts at 2 and goes up until a free label is found. For example, if "VT2" and
        /// "VT3" exist, base "VT" gives "VT4". The comparison is exact and case-sensitive.
        /// </summary>
        private string UniqueCtVtName(string sBase)
        {
            // The do/while tests at least one candidate. It ends because the transformer list is
            // finite.
            string sCandidate;
            int ix = 2;
            do
            {
                sCandidate = sBase + ix++;
            }
            while (CtVtNameExists(sCandidate));

            return sCandidate;
        }

        /// <summary>
        /// Scans every transformer, including the first two that have no grid row, so extra
        /// transformers never reuse their labels.
        /// </summary>
        private bool CtVtNameExists(string sTest)
        {
            foreach (InstrumentTransformer oCtVt in m_oRelay.InstrumentTransformers)
            {
                if (oCtVt.Label == sTest)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion Initialization

        /// <summary>
        /// Positions all upper-panel controls, then calls LayoutLowerPanel. Caps, header and the
        /// parameter block are each centred in Panel1.
        /// </summary>
        private void LayoutThisPanel()
        {
            // Layout waits for the first resync, because positions depend on which grids are
            // visible.
            if (m_oRelay == null)
            {
                return;
            }

            // With the 826 px caps control in a 1077 px panel, Left is (1077 - 826) / 2 = 125.
            ctrlDeviceCaps.Left = Math.Max(1, (splitContainer1.Panel1.Width - ctrlDeviceCaps.Width) / 2);

            // The vertical stack is the caps control, a 5 px gap, the header, a 10 px gap, then
            // the parameters and CT/VT grids on one line.
            gridHeader.Top = 5 + ctrlDeviceCaps.Bottom;
            gridParams.Top = gridCTVT.Top = 10 + gridHeader.Bottom;

            // The splitter is only ever pulled up to 10 px below the parameters grid. It is never
            // pushed down.
            if (splitContainer1.SplitterDistance > gridParams.Bottom + 10)
            {
                splitContainer1.SplitterDistance = gridParams.Bottom + 10;
            }

            // The parameters and CT/VT grids are centred as one block. For example, with a 1000 px
            // panel and widths 396 and 413, the total is 824, so gridParams.Left is 88 and
            // gridCTVT.Left is 494. Math.Max keeps every Left at 1 or more when the panel is
            // narrower.
            int nTotalWidth = 15 + gridParams.Width + gridCTVT.Width;
            // The header is centred on its own width, not on the combined width of the grids
            // below.
            gridHeader.Left = Math.Max(1, (splitContainer1.Panel1.Width - gridHeader.Width) / 2);
            gridParams.Left = Math.Max(1, (splitContainer1.Panel1.Width - nTotalWidth) / 2);
            gridCTVT.Left = 10 + gridParams.Right;

            LayoutLowerPanel();
        }

        /// <summary>
        /// Sets only Left values. The lower grids keep the Top values from InitializeComponent.
        /// </summary>
        private void LayoutLowerPanel()
        {
            if (gridTransd.Visible || gridPmu.Visible)
            {
                // Only visible grids count toward the width being centred. For example, widths 506
                // and 411 in a 1077 px panel give a Left of 80 for the transducer grid and 596 for
                // the PMU grid. If the transducer grid is hidden, the PMU grid is centred alone.
                int nTotalWidth = (gridTransd.Visible ? gridTransd.Width : 0) +
                                  (gridPmu.Visible ? gridPmu.Width : 0);

                // gridTransd.Left is set even when it is hidden. gridPmu then uses the centred
                // value only when gridTransd is not visible.
                gridTransd.Left = Math.Max(1, (splitContainer1.Panel2.Width - nTotalWidth) / 2);
                gridPmu.Left = gridTransd.Visible ?
                    gridTransd.Right + 10 :
                    Math.Max(1, (splitContainer1.Panel2.Width - nTotalWidth) / 2);
            }
        }

        /// <summary>
        /// Gets value indicating whether this panel supports undo/redo.
        /// </summary>
        protected override bool SupportsUndoRedo
        {
            // We must track changes within the panel.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Disposes the component container when disposing is true, then hands the rest to the base
        /// panel.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the five grids with their column widths, covered ranges, range styles and row
        /// heights. The 5 px rows are spacers. The row and column constants at the top of the class
        /// and the cells bound in the resync methods depend on this exact layout.
        /// </summary>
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle31 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle32 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle33 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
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
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle51 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle52 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle53 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle54 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle55 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle56 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle57 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle58 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle59 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle60 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle61 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle62 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle63 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle64 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle65 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle66 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle67 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle68 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle69 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle70 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle71 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle72 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle73 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle74 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle75 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle76 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle77 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle78 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle79 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle80 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle81 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle82 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle83 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle84 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle85 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle86 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle87 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle88 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle89 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle90 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle91 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle92 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle93 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle94 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle95 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle96 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle97 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle98 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle99 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle100 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle101 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle102 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle103 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle104 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle105 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle106 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle107 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle108 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle109 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle110 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle111 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            Syncfusion.Windows.Forms.Grid.GridRangeStyle gridRangeStyle112 = new Syncfusion.Windows.Forms.Grid.GridRangeStyle();
            this.splitContainer1 = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.gridCTVT = new Obsaro.UI.Grid.BoundGrid();
            this.ctrlDeviceCaps = new Obsaro.F6.UI.DeviceCapabilitySelector();
            this.gridHeader = new Obsaro.UI.Grid.BoundGrid();
            this.gridParams = new Obsaro.UI.Grid.BoundGrid();
            this.gridPmu = new Obsaro.UI.Grid.BoundGrid();
            this.gridTransd = new Obsaro.UI.Grid.BoundGrid();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCTVT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHeader)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridParams)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPmu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransd)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.LightSteelBlue);
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.HotBackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(128))))));
            this.splitContainer1.HotExpandLine = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(220)))));
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Vertical;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.AutoScrollMargin = new System.Drawing.Size(0, 5);
            this.splitContainer1.Panel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainer1.Panel1.Controls.Add(this.gridCTVT);
            this.splitContainer1.Panel1.Controls.Add(this.ctrlDeviceCaps);
            this.splitContainer1.Panel1.Controls.Add(this.gridHeader);
            this.splitContainer1.Panel1.Controls.Add(this.gridParams);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.AutoScrollMargin = new System.Drawing.Size(0, 5);
            this.splitContainer1.Panel2.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.BackwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(194)))), ((int)(((byte)(235))))), System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(214)))), ((int)(((byte)(233))))));
            this.splitContainer1.Panel2.Controls.Add(this.gridPmu);
            this.splitContainer1.Panel2.Controls.Add(this.gridTransd);
            this.splitContainer1.Size = new System.Drawing.Size(1077, 834);
            this.splitContainer1.SplitterDistance = 425;
            this.splitContainer1.Style = Syncfusion.Windows.Forms.Tools.Enums.Style.Office2007;
            this.splitContainer1.TabIndex = 29;
            this.splitContainer1.Text = "splitContainerAdv1";
            // 
            // gridCTVT
            // 
            this.gridCTVT.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridCTVT.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
            this.gridCTVT.ColCount = 7;
            this.gridCTVT.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 19),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 64),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 65),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 22)});
            this.gridCTVT.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 4, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 2, 1, 6)});
            this.gridCTVT.DefaultColWidth = 100;
            this.gridCTVT.DefaultRowHeight = 23;
            this.gridCTVT.ForceGridToExactSize = false;
            this.gridCTVT.ForceVerticalFitToParent = false;
            this.gridCTVT.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridCTVT.HighlightFrozenLine = false;
            this.gridCTVT.HMargin = 10;
            this.gridCTVT.HorizontalThumbTrack = true;
            this.gridCTVT.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridCTVT.HScrollPixel = true;
            this.gridCTVT.Location = new System.Drawing.Point(515, 137);
            this.gridCTVT.MaxRows = -1;
            this.gridCTVT.Name = "gridCTVT";
            this.gridCTVT.Properties.MarkColHeader = false;
            this.gridCTVT.Properties.MarkRowHeader = false;
            gridRangeStyle1.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(1);
            gridRangeStyle1.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle2.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(6);
            gridRangeStyle2.StyleInfo.BaseStyle = "";
            gridRangeStyle3.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle3.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle4.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 2);
            gridRangeStyle4.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle4.StyleInfo.Text = "$CTs and VTs";
            gridRangeStyle5.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 3, 2, 3);
            gridRangeStyle5.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle6.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 4, 1, 6);
            gridRangeStyle6.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle6.StyleInfo.Text = "";
            gridRangeStyle7.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 3);
            gridRangeStyle7.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle8.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 4);
            gridRangeStyle8.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle8.StyleInfo.Text = "$Primary";
            gridRangeStyle9.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5);
            gridRangeStyle9.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle9.StyleInfo.Text = "$Secondary";
            gridRangeStyle10.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 6);
            gridRangeStyle10.StyleInfo.BaseStyle = "ColumnHeader3";
            gridRangeStyle10.StyleInfo.Text = "$VTConnect";
            gridRangeStyle11.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle11.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle11.StyleInfo.Text = "$Default";
            gridRangeStyle12.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle12.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle12.StyleInfo.Text = "$VT Ratio";
            gridRangeStyle13.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle13.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle14.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle14.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle14.StyleInfo.Text = "";
            gridRangeStyle15.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 3);
            gridRangeStyle15.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle15.StyleInfo.Text = "$CT Ratio";
            gridRangeStyle16.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 6);
            gridRangeStyle16.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle17.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(5);
            gridRangeStyle17.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle18.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 2);
            gridRangeStyle18.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle18.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle18.StyleInfo.Text = "";
            gridRangeStyle19.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 3);
            gridRangeStyle19.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle19.StyleInfo.Text = "";
            gridRangeStyle20.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 4, 6, 6);
            gridRangeStyle20.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle21.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 6);
            gridRangeStyle21.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle22.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 2, 8, 5);
            gridRangeStyle22.StyleInfo.BaseStyle = "InvisibleEnabled";
            gridRangeStyle23.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 6);
            gridRangeStyle23.StyleInfo.BaseStyle = "Invisible";
            this.gridCTVT.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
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
            gridRangeStyle23});
            this.gridCTVT.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.DblClickSelectionHandle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.RaiseColWidthResizingEvents | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsWithDblHandleAndClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SameWidthResizing;
            this.gridCTVT.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridCTVT.RowCount = 8;
            this.gridCTVT.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(5, 5)});
            this.gridCTVT.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CurrentSelectionOnly;
            this.gridCTVT.Size = new System.Drawing.Size(413, 216);
            this.gridCTVT.SizingParent = this;
            this.gridCTVT.SmartSizeBox = false;
            this.gridCTVT.TabIndex = 11;
            this.gridCTVT.ThemesEnabled = true;
            this.gridCTVT.UseNewLayoutApproach = false;
            this.gridCTVT.UseRightToLeftCompatibleTextBox = true;
            this.gridCTVT.VerticalThumbTrack = true;
            this.gridCTVT.VMargin = 10;
            this.gridCTVT.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridCTVT.VScrollPixel = true;
            this.gridCTVT.WatermarkString = null;
            this.gridCTVT.WrapByColumns = false;
            // 
            // ctrlDeviceCaps
            // 
            this.ctrlDeviceCaps.Dispatcher = null;
            this.ctrlDeviceCaps.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlDeviceCaps.Location = new System.Drawing.Point(3, 0);
            this.ctrlDeviceCaps.Name = "ctrlDeviceCaps";
            this.ctrlDeviceCaps.Size = new System.Drawing.Size(826, 51);
            this.ctrlDeviceCaps.TabIndex = 10;
            // 
            // gridHeader
            // 
            this.gridHeader.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridHeader.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
            this.gridHeader.ColCount = 4;
            this.gridHeader.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 175),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 160),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 499)});
            this.gridHeader.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 2, 2, 4)});
            this.gridHeader.DefaultColWidth = 100;
            this.gridHeader.DefaultRowHeight = 20;
            this.gridHeader.ForceGridToExactSize = false;
            this.gridHeader.ForceVerticalFitToParent = false;
            this.gridHeader.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridHeader.HighlightFrozenLine = false;
            this.gridHeader.HMargin = 10;
            this.gridHeader.HorizontalThumbTrack = true;
            this.gridHeader.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridHeader.HScrollPixel = true;
            this.gridHeader.Location = new System.Drawing.Point(1, 60);
            this.gridHeader.MaxRows = -1;
            this.gridHeader.Name = "gridHeader";
            gridRangeStyle24.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle24.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle24.StyleInfo.Text = "$Device Name";
            gridRangeStyle25.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 3);
            gridRangeStyle25.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle25.StyleInfo.Text = "$Location";
            gridRangeStyle26.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 4);
            gridRangeStyle26.StyleInfo.BaseStyle = "";
            gridRangeStyle27.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle27.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle27.StyleInfo.Text = "$File Path";
            gridRangeStyle28.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle28.StyleInfo.BaseStyle = "ReadOnly";
            gridRangeStyle28.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Left;
            this.gridHeader.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle24,
            gridRangeStyle25,
            gridRangeStyle26,
            gridRangeStyle27,
            gridRangeStyle28});
            this.gridHeader.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.DblClickSelectionHandle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.RaiseColWidthResizingEvents | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsWithDblHandleAndClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SameWidthResizing;
            this.gridHeader.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridHeader.RowCount = 2;
            this.gridHeader.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21)});
            this.gridHeader.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CurrentSelectionOnly;
            this.gridHeader.Size = new System.Drawing.Size(1000, 71);
            this.gridHeader.SizingParent = this;
            this.gridHeader.SmartSizeBox = false;
            this.gridHeader.TabIndex = 9;
            this.gridHeader.ThemesEnabled = true;
            this.gridHeader.UseNewLayoutApproach = false;
            this.gridHeader.UseRightToLeftCompatibleTextBox = true;
            this.gridHeader.VerticalThumbTrack = true;
            this.gridHeader.VMargin = 10;
            this.gridHeader.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridHeader.VScrollPixel = true;
            this.gridHeader.WatermarkString = null;
            this.gridHeader.WrapByColumns = false;
            // 
            // gridParams
            // 
            this.gridParams.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridParams.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
            this.gridParams.ColCount = 7;
            this.gridParams.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 22),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 72),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 80),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 78),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(6, 40),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(7, 7)});
            this.gridParams.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 9, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 2, 3, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 2, 4, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 2, 7, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 2, 8, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 2, 9, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 4, 2, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 4, 3, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 4, 8, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 4, 9, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 5, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 2, 5, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 5, 6),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 1, 12, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 4, 11, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 4, 12, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 6, 11, 7),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 2, 11, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(12, 2, 12, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 7)});
            this.gridParams.DefaultColWidth = 100;
            this.gridParams.DefaultRowHeight = 23;
            this.gridParams.ForceGridToExactSize = false;
            this.gridParams.ForceVerticalFitToParent = false;
            this.gridParams.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridParams.HighlightFrozenLine = false;
            this.gridParams.HMargin = 10;
            this.gridParams.HorizontalThumbTrack = true;
            this.gridParams.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridParams.HScrollPixel = true;
            this.gridParams.Location = new System.Drawing.Point(107, 137);
            this.gridParams.MaxRows = -1;
            this.gridParams.Name = "gridParams";
            gridRangeStyle29.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Col(7);
            gridRangeStyle29.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle30.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle30.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle30.StyleInfo.Text = "$Electrical Parameters";
            gridRangeStyle31.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle31.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle31.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle31.StyleInfo.Text = "$Nominal Values";
            gridRangeStyle32.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle32.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle32.StyleInfo.Text = "$Voltage (Vn)";
            gridRangeStyle33.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 1, 4, 1);
            gridRangeStyle33.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle34.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 2);
            gridRangeStyle34.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle34.StyleInfo.Text = "$Current (In)";
            gridRangeStyle35.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle35.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle35.StyleInfo.Text = "$System Reference Frequency";
            gridRangeStyle36.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
            gridRangeStyle36.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle36.StyleInfo.Text = "$Default Battery Voltage";
            gridRangeStyle37.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(6);
            gridRangeStyle37.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle38.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 6, 2);
            gridRangeStyle38.StyleInfo.BaseStyle = "";
            gridRangeStyle39.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle39.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle39.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle39.StyleInfo.Text = "$Phase";
            gridRangeStyle40.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 2);
            gridRangeStyle40.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle40.StyleInfo.Text = "$Naming";
            gridRangeStyle41.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 4, 7, 6);
            gridRangeStyle41.StyleInfo.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            gridRangeStyle41.StyleInfo.MaxLength = 1;
            gridRangeStyle42.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 1, 9, 1);
            gridRangeStyle42.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle43.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 2);
            gridRangeStyle43.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle43.StyleInfo.Text = "$Number Current Sources";
            gridRangeStyle44.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 2);
            gridRangeStyle44.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle44.StyleInfo.Text = "$Phase Rotation";
            gridRangeStyle45.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(10);
            gridRangeStyle45.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle46.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle46.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle46.StyleInfo.HorizontalAlignment = Syncfusion.Windows.Forms.Grid.GridHorizontalAlignment.Center;
            gridRangeStyle46.StyleInfo.Text = "$Test Limits";
            gridRangeStyle47.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 2);
            gridRangeStyle47.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle47.StyleInfo.Text = "$Maximm Voltage";
            gridRangeStyle48.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 2);
            gridRangeStyle48.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle48.StyleInfo.Text = "$Maximum Current";
            gridRangeStyle49.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 6);
            gridRangeStyle49.StyleInfo.BaseStyle = "Invisible";
            this.gridParams.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle29,
            gridRangeStyle30,
            gridRangeStyle31,
            gridRangeStyle32,
            gridRangeStyle33,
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
            gridRangeStyle49});
            this.gridParams.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.DblClickSelectionHandle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.RaiseColWidthResizingEvents | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsWithDblHandleAndClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SameWidthResizing;
            this.gridParams.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridParams.RowCount = 12;
            this.gridParams.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(10, 5)});
            this.gridParams.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CurrentSelectionOnly;
            this.gridParams.Size = new System.Drawing.Size(396, 280);
            this.gridParams.SizingParent = this;
            this.gridParams.SmartSizeBox = false;
            this.gridParams.TabIndex = 8;
            this.gridParams.ThemesEnabled = true;
            this.gridParams.UseNewLayoutApproach = false;
            this.gridParams.UseRightToLeftCompatibleTextBox = true;
            this.gridParams.VerticalThumbTrack = true;
            this.gridParams.VMargin = 10;
            this.gridParams.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridParams.VScrollPixel = true;
            this.gridParams.WatermarkString = null;
            this.gridParams.WrapByColumns = false;
            // 
            // gridPmu
            // 
            this.gridPmu.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridPmu.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
            this.gridPmu.ColCount = 5;
            this.gridPmu.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 38),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 60),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 89),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 141),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 25),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 32)});
            this.gridPmu.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 1, 2, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 1, 3, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 4, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 1, 8, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 1, 11, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(13, 1, 14, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(16, 1, 16, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 1, 5, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(7, 1, 7, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(17, 1, 17, 2)});
            this.gridPmu.DefaultColWidth = 100;
            this.gridPmu.DefaultRowHeight = 23;
            this.gridPmu.ForceGridToExactSize = false;
            this.gridPmu.ForceVerticalFitToParent = false;
            this.gridPmu.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridPmu.HighlightFrozenLine = false;
            this.gridPmu.HMargin = 10;
            this.gridPmu.HorizontalThumbTrack = true;
            this.gridPmu.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridPmu.HScrollPixel = true;
            this.gridPmu.Location = new System.Drawing.Point(517, 4);
            this.gridPmu.MaxRows = -1;
            this.gridPmu.Name = "gridPmu";
            gridRangeStyle50.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cols(4, 5);
            gridRangeStyle50.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle51.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(1, 1);
            gridRangeStyle51.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle51.StyleInfo.Text = "$PMU Parameters";
            gridRangeStyle52.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle52.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle52.StyleInfo.Text = "$Device ID";
            gridRangeStyle53.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle53.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle53.StyleInfo.Text = "$Device Class";
            gridRangeStyle54.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle54.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle54.StyleInfo.Text = "$Response Time";
            gridRangeStyle55.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle55.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle55.StyleInfo.Text = "$PMU Phasor Sequence";
            gridRangeStyle56.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 3);
            gridRangeStyle56.StyleInfo.Text = "VA VB VC I1 I2 I3 V+ I+";
            gridRangeStyle57.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 4);
            gridRangeStyle57.StyleInfo.CellType = "PushButton";
            gridRangeStyle57.StyleInfo.Text = "...";
            gridRangeStyle58.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(6);
            gridRangeStyle58.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle59.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(7, 1);
            gridRangeStyle59.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle59.StyleInfo.Text = "$Default Communications";
            gridRangeStyle60.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle60.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle60.StyleInfo.Text = "$Preferred Connection";
            gridRangeStyle61.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 3);
            gridRangeStyle61.StyleInfo.TextAlign = Syncfusion.Windows.Forms.Grid.GridTextAlign.Default;
            gridRangeStyle62.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 4);
            gridRangeStyle62.StyleInfo.CellType = "PushButton";
            gridRangeStyle63.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle63.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle63.StyleInfo.Text = "$LAN";
            gridRangeStyle64.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 2);
            gridRangeStyle64.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle64.StyleInfo.Text = "IP Address";
            gridRangeStyle65.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 3);
            gridRangeStyle65.StyleInfo.Format = "##0.##0.##0.##0";
            gridRangeStyle65.StyleInfo.Text = "192.168.1.203";
            gridRangeStyle66.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(10, 1, 11, 1);
            gridRangeStyle66.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle66.StyleInfo.Text = "";
            gridRangeStyle67.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(10, 2);
            gridRangeStyle67.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle67.StyleInfo.Text = "Protocol";
            gridRangeStyle68.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 2);
            gridRangeStyle68.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle68.StyleInfo.Text = "Port";
            gridRangeStyle69.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(12);
            gridRangeStyle69.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle70.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 1);
            gridRangeStyle70.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle70.StyleInfo.Text = "$Serial";
            gridRangeStyle71.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(13, 2);
            gridRangeStyle71.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle71.StyleInfo.Text = "COM Port";
            gridRangeStyle72.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle72.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle72.StyleInfo.Text = "";
            gridRangeStyle73.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
            gridRangeStyle73.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle73.StyleInfo.Text = "Baud Rate";
            gridRangeStyle74.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 3);
            gridRangeStyle74.StyleInfo.Text = "19200";
            gridRangeStyle75.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(15);
            gridRangeStyle75.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle76.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 1);
            gridRangeStyle76.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle76.StyleInfo.Text = "$TestSet Time Offset";
            gridRangeStyle77.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 4);
            gridRangeStyle77.StyleInfo.BackgroundImageMode = Syncfusion.Windows.Forms.Grid.GridBackgroundImageMode.Scale1To1;
            gridRangeStyle77.StyleInfo.BaseStyle = "";
            gridRangeStyle77.StyleInfo.CellType = "PushButton";
            gridRangeStyle78.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(17, 1, 17, 2);
            gridRangeStyle78.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle78.StyleInfo.Text = "$Clock Offset";
            this.gridPmu.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle50,
            gridRangeStyle51,
            gridRangeStyle52,
            gridRangeStyle53,
            gridRangeStyle54,
            gridRangeStyle55,
            gridRangeStyle56,
            gridRangeStyle57,
            gridRangeStyle58,
            gridRangeStyle59,
            gridRangeStyle60,
            gridRangeStyle61,
            gridRangeStyle62,
            gridRangeStyle63,
            gridRangeStyle64,
            gridRangeStyle65,
            gridRangeStyle66,
            gridRangeStyle67,
            gridRangeStyle68,
            gridRangeStyle69,
            gridRangeStyle70,
            gridRangeStyle71,
            gridRangeStyle72,
            gridRangeStyle73,
            gridRangeStyle74,
            gridRangeStyle75,
            gridRangeStyle76,
            gridRangeStyle77,
            gridRangeStyle78});
            this.gridPmu.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.DblClickSelectionHandle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.RaiseColWidthResizingEvents | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsWithDblHandleAndClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SameWidthResizing;
            this.gridPmu.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridPmu.RowCount = 17;
            this.gridPmu.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(6, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(12, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(15, 5)});
            this.gridPmu.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CurrentSelectionOnly;
            this.gridPmu.Size = new System.Drawing.Size(411, 370);
            this.gridPmu.SizingParent = this;
            this.gridPmu.SmartSizeBox = false;
            this.gridPmu.TabIndex = 10;
            this.gridPmu.ThemesEnabled = true;
            this.gridPmu.UseNewLayoutApproach = false;
            this.gridPmu.UseRightToLeftCompatibleTextBox = true;
            this.gridPmu.VerticalThumbTrack = true;
            this.gridPmu.VMargin = 10;
            this.gridPmu.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridPmu.VScrollPixel = true;
            this.gridPmu.WatermarkString = null;
            this.gridPmu.WrapByColumns = false;
            // 
            // gridTransd
            // 
            this.gridTransd.ActivateCurrentCellBehavior = Syncfusion.Windows.Forms.Grid.GridCellActivateAction.DblClickOnCell;
            this.gridTransd.ClickedOnDisabledCellBehavior = Syncfusion.Windows.Forms.Grid.GridClickedOnDisabledCellBehavior.None;
            this.gridTransd.ColCount = 5;
            this.gridTransd.ColWidthEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridColWidth[] {
            new Syncfusion.Windows.Forms.Grid.GridColWidth(0, 35),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(1, 153),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(2, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(3, 75),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(4, 77),
            new Syncfusion.Windows.Forms.Grid.GridColWidth(5, 75)});
            this.gridTransd.CoveredRanges.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeInfo[] {
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(6, 1, 6, 2),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(2, 3, 2, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 3, 11, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(14, 3, 14, 4),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(8, 1, 8, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 1, 5, 1),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(16, 2, 16, 3),
            Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(3, 3, 3, 4)});
            this.gridTransd.DefaultColWidth = 100;
            this.gridTransd.DefaultRowHeight = 23;
            this.gridTransd.ForceGridToExactSize = false;
            this.gridTransd.ForceVerticalFitToParent = false;
            this.gridTransd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gridTransd.HighlightFrozenLine = false;
            this.gridTransd.HMargin = 10;
            this.gridTransd.HorizontalThumbTrack = true;
            this.gridTransd.HScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTransd.HScrollPixel = true;
            this.gridTransd.Location = new System.Drawing.Point(5, 4);
            this.gridTransd.MaxRows = -1;
            this.gridTransd.Name = "gridTransd";
            gridRangeStyle79.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(1, 1, 1, 5);
            gridRangeStyle79.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle79.StyleInfo.Text = "$Basic Transducer and Metering Device Parameters";
            gridRangeStyle80.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 1);
            gridRangeStyle80.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle80.StyleInfo.Text = "$Number of Phases";
            gridRangeStyle81.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 2);
            gridRangeStyle81.StyleInfo.BaseStyle = "";
            gridRangeStyle82.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 3);
            gridRangeStyle82.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle82.StyleInfo.Text = "$Number of Elements";
            gridRangeStyle83.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 1);
            gridRangeStyle83.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle83.StyleInfo.Text = "$TestTolerance";
            gridRangeStyle84.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 3);
            gridRangeStyle84.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle84.StyleInfo.Text = "$Phase Selections";
            gridRangeStyle85.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 4);
            gridRangeStyle85.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle86.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(3, 5);
            gridRangeStyle86.StyleInfo.BaseStyle = "";
            gridRangeStyle87.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 1);
            gridRangeStyle87.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle87.StyleInfo.Text = "Continuous Overload Limits";
            gridRangeStyle88.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(4, 2);
            gridRangeStyle88.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle88.StyleInfo.Text = "$Voltage";
            gridRangeStyle89.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(4, 4, 4, 5);
            gridRangeStyle89.StyleInfo.BaseStyle = "";
            gridRangeStyle89.StyleInfo.Text = "";
            gridRangeStyle90.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 1);
            gridRangeStyle90.StyleInfo.BaseStyle = "Column Header Sortable";
            gridRangeStyle91.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 2);
            gridRangeStyle91.StyleInfo.BaseStyle = "RowHeader3";
            gridRangeStyle91.StyleInfo.Text = "$Current";
            gridRangeStyle92.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(5, 4, 6, 5);
            gridRangeStyle92.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle92.StyleInfo.Text = "";
            gridRangeStyle93.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(6, 1);
            gridRangeStyle93.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle93.StyleInfo.Text = "$ 1 Second per Hour Current Limit";
            gridRangeStyle94.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(7);
            gridRangeStyle94.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle95.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(8, 1);
            gridRangeStyle95.StyleInfo.BaseStyle = "TableBanner";
            gridRangeStyle95.StyleInfo.Text = "$Default Test Parameters";
            gridRangeStyle96.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(9, 1);
            gridRangeStyle96.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle96.StyleInfo.Text = "$Response Time";
            gridRangeStyle97.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(9, 3, 9, 5);
            gridRangeStyle97.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle98.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(10);
            gridRangeStyle98.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle99.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(11, 1);
            gridRangeStyle99.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle99.StyleInfo.Text = "$Analog Output Range";
            gridRangeStyle100.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 2, 12, 2);
            gridRangeStyle100.StyleInfo.BaseStyle = "";
            gridRangeStyle100.StyleInfo.Text = "";
            gridRangeStyle101.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(11, 3, 11, 5);
            gridRangeStyle101.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle101.StyleInfo.Text = "";
            gridRangeStyle102.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 1);
            gridRangeStyle102.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle102.StyleInfo.Text = "$Minimum";
            gridRangeStyle103.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(12, 3);
            gridRangeStyle103.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle103.StyleInfo.Text = "$Maximum";
            gridRangeStyle104.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(13);
            gridRangeStyle104.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle105.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 1);
            gridRangeStyle105.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle105.StyleInfo.Text = "$Sample Rate";
            gridRangeStyle106.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 2);
            gridRangeStyle106.StyleInfo.BaseStyle = "";
            gridRangeStyle106.StyleInfo.Text = "";
            gridRangeStyle107.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 3);
            gridRangeStyle107.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle107.StyleInfo.Text = "$Settle Time";
            gridRangeStyle108.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(14, 5);
            gridRangeStyle108.StyleInfo.BaseStyle = "";
            gridRangeStyle108.StyleInfo.Text = "";
            gridRangeStyle109.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Row(15);
            gridRangeStyle109.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle110.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 1);
            gridRangeStyle110.StyleInfo.BaseStyle = "RowHeader2";
            gridRangeStyle110.StyleInfo.Text = "$Digital Type";
            gridRangeStyle111.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(16, 3);
            gridRangeStyle111.StyleInfo.BaseStyle = "Invisible";
            gridRangeStyle111.StyleInfo.Text = "";
            gridRangeStyle112.Range = Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cells(16, 4, 16, 5);
            gridRangeStyle112.StyleInfo.BaseStyle = "Invisible";
            this.gridTransd.RangeStyles.AddRange(new Syncfusion.Windows.Forms.Grid.GridRangeStyle[] {
            gridRangeStyle79,
            gridRangeStyle80,
            gridRangeStyle81,
            gridRangeStyle82,
            gridRangeStyle83,
            gridRangeStyle84,
            gridRangeStyle85,
            gridRangeStyle86,
            gridRangeStyle87,
            gridRangeStyle88,
            gridRangeStyle89,
            gridRangeStyle90,
            gridRangeStyle91,
            gridRangeStyle92,
            gridRangeStyle93,
            gridRangeStyle94,
            gridRangeStyle95,
            gridRangeStyle96,
            gridRangeStyle97,
            gridRangeStyle98,
            gridRangeStyle99,
            gridRangeStyle100,
            gridRangeStyle101,
            gridRangeStyle102,
            gridRangeStyle103,
            gridRangeStyle104,
            gridRangeStyle105,
            gridRangeStyle106,
            gridRangeStyle107,
            gridRangeStyle108,
            gridRangeStyle109,
            gridRangeStyle110,
            gridRangeStyle111,
            gridRangeStyle112});
            this.gridTransd.ResizeColsBehavior = Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.DblClickSelectionHandle | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.RaiseColWidthResizingEvents | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.ResizeCellsWithDblHandleAndClick | Syncfusion.Windows.Forms.Grid.GridResizeCellsBehavior.SameWidthResizing;
            this.gridTransd.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.gridTransd.RowCount = 16;
            this.gridTransd.RowHeightEntries.AddRange(new Syncfusion.Windows.Forms.Grid.GridRowHeight[] {
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(0, 21),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(7, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(10, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(13, 5),
            new Syncfusion.Windows.Forms.Grid.GridRowHeight(15, 5)});
            this.gridTransd.SerializeCellsBehavior = Syncfusion.Windows.Forms.Grid.GridSerializeCellsBehavior.CurrentSelectionOnly;
            this.gridTransd.Size = new System.Drawing.Size(506, 415);
            this.gridTransd.SizingParent = this;
            this.gridTransd.SmartSizeBox = false;
            this.gridTransd.TabIndex = 9;
            this.gridTransd.ThemesEnabled = true;
            this.gridTransd.UseNewLayoutApproach = false;
            this.gridTransd.UseRightToLeftCompatibleTextBox = true;
            this.gridTransd.VerticalThumbTrack = true;
            this.gridTransd.VMargin = 10;
            this.gridTransd.VScrollBehavior = Syncfusion.Windows.Forms.Grid.GridScrollbarMode.Disabled;
            this.gridTransd.VScrollPixel = true;
            this.gridTransd.WatermarkString = null;
            this.gridTransd.WrapByColumns = false;
            // 
            // DeviceParametersPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Name = "DeviceParametersPanel";
            this.Size = new System.Drawing.Size(1077, 834);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCTVT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridHeader)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridParams)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPmu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridTransd)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
