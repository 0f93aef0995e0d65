/*
 * Shows one test point's source values as a phasor diagram and a grid, with optional extra views
 * for prefault values, symmetrical components and a derived-quantity table. The constructor,
 * ResyncToModel, DrawPhasor and every option change all end in UpdateAll when the test point index
 * is in range. UpdateAll fetches the (prefault, fault) value pair from the test, fills the grid
 * first and then builds the diagram vectors. The grid pass must come first because, with
 * symmetrical components shown, ShowSymmetericalComponents fills m_oSequenceComponents, which
 * UpdatePhasor then reads. Checkboxes only change which values are drawn; every value still comes
 * from the test object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Syncfusion.Windows.Forms.Grid;

using Obsaro.F6.Model;
using Obsaro.F6.Model.Calculators;
using Obsaro.F6.Util;
using SR = Obsaro.F6.LocalizedStrings.SR;

using Obsaro.Infrastructure;
using SharedSR = CysaRo.LocalizedStrings.SR;
using Obsaro.UI.Grid;
using Obsaro.UI.Shared;

namespace Obsaro.F6.UI
{
    public partial class F6tPhasor : ResyncFormBase
    {
        /// <summary>
        /// Last value pair fetched from the test: Item1 is drawn as prefault and Item2 as fault,
        /// matching the PAMP/PANG and FAMP/FANG columns.
        /// </summary>
        Tuple<List<SourceValue>, List<SourceValue>> m_oTestValues;
        List<Source> m_oSources;
        double m_dExpected = 0;
        double m_dExpectedAngle = 0;

        /// <summary>
        /// Fault type and test point this form shows; both are fixed at construction unless changed
        /// through the properties below.
        /// </summary>
        EFaultType m_eFaultType;
        EPSTestStepType m_eTestType;
        F6tTestBase m_oTest;

        /// <summary>
        /// Column indexes in grdTestValues: 1 source name, 2 and 3 fault magnitude and angle, 4 and
        /// 5 prefault, 6 to 8 the symmetrical-component label, magnitude and angle.
        /// </summary>
        const int SRC = 1;
        const int FAMP = 2;
        const int FANG = 3;
        const int PAMP = 4;
        const int PANG = 5;
        const int SSRC = 6;
        const int SAMP = 7;
        const int SANG = 8;

        /// <summary>
        /// Column indexes in grdDerivedQty; FRQ is used as a row index, the fourth row that holds
        /// the frequency.
        /// </summary>
        const int LBL = 1;
        const int MAG = 2;
        const int ANG = 3;
        const int FRQ = 4;

        /// <summary>
        /// Row indexes in grdDerivedQty: header, voltage quantity, current quantity; HDR also
        /// serves as column 1 when a row label is written.
        /// </summary>
        const int HDR = 1;
        const int VPL = 2;
        const int IOP = 3;

        /// <summary>
        /// Sequence values per index 0 to 2, written by ShowSymmetericalComponents and read by
        /// UpdatePhasor when symmetrical components are shown.
        /// </summary>
        private readonly List<SourceValue> m_oSequenceComponents = new List<SourceValue>();

        int m_ixCurrentPoint = -1;
        /// <summary>
        /// Rows 1 and 2 are the two header rows, so source rows start at 3.
        /// </summary>
        int s_ixRow1stPoint = 3;

        /// <summary>
        /// Setting the index does not redraw; the new value is used by the next ResyncToModel or
        /// option change.
        /// </summary>
        public int SelectedTestPointIndex
        {
            get
            {
                return m_ixCurrentPoint;
            }

            set
            {
                m_ixCurrentPoint = value;
            }
        }

        /// <summary>
        /// Like the index, changing the fault type takes effect only on the next refresh.
        /// </summary>
        public EFaultType SelectedFaultType
        {
            get
            {
                return m_eFaultType;
            }

            set
            {
                m_eFaultType = value;
            }
        }

        /// <summary>
        /// Stores the test context before InitializeComponent so that later refreshes can use it;
        /// literals and event hooks follow so the handlers see localized, fully built controls.
        /// </summary>
        public F6tPhasor(DispatcherBase oDispatcher, F6tTestBase oTest, EPSTestStepType eTestType, int iSelectedTestPointIndex, EFaultType eFaultType)
            : base(oDispatcher)
        {
            m_oTest = oTest;
            m_ixCurrentPoint = iSelectedTestPointIndex;
            m_eFaultType = eFaultType;
            m_eTestType = eTestType;

            InitializeComponent();
            InitializeLiterals();
            HookEvents();

            // The diagram is display only here, which overrides the designer's DragEnabled = true.
            phasor1.DragEnabled = false;

            // An index outside the test point count for this fault type leaves the grids with
            // their designer headers only, and no PhasorValues call is made.
            if (m_ixCurrentPoint >= 0 && m_ixCurrentPoint  < oTest.GetNumberOfTestPoints(oTest.GetTestPointFaultType(m_eFaultType)))
            {
                UpdateAll(false);
            }
        }

        protected override void ResyncToModel()
        {
            // A form opened for a different fault than the test's current selection ignores model
            // changes, so only the form matching the selected fault refreshes.
            if (m_eFaultType != m_oTest.SelectedFault)
            {
                return;
            }

            if (m_ixCurrentPoint >= 0 && m_ixCurrentPoint < m_oTest.GetNumberOfTestPoints(m_oTest.GetTestPointFaultType(m_eFaultType)))
            {
                // The dispatcher's RunningTest flag tells PhasorValues which value set to return,
                // so values follow the test state.
                UpdateAll(((F6Dispatcher)m_oDispatcher).RunningTest);
            }
        }

        #region phasor stuff

        private delegate void DrawPhasorsDelegate(double dX, double dY);

        /// <summary>
        /// Can be called from a non-UI thread; BeginInvoke queues the same call on the UI thread
        /// and returns at once.
        /// </summary>
        public void DrawPhasor(double dX, double dY)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new DrawPhasorsDelegate(DrawPhasor), new object[] { dX, dY });
                return;
            }
                         
            // Converts the rectangular point to polar form; for example dX = 3, dY = 4 gives
            // magnitude 5 and angle atan2(4, 3) ≈ 53.13°.
            m_dExpected = Math.Sqrt(Math.Pow(dX, 2) + Math.Pow(dY, 2));
            m_dExpectedAngle = Math.Atan2(dY, dX) * 180 / Math.PI;

            // Always refreshes with the running-test value set, whatever the dispatcher flag is.
            UpdateAll(true);
        }

        void UpdateAll(bool bIsRunTest)
        {
            List<SignalVector> cVector = new List<SignalVector>();
            List<Color> cColor = new List<Color>();

            // Fetch once per refresh so the grid and the diagram show the same snapshot of values.
            m_oTestValues = m_oTest.PhasorValues(m_ixCurrentPoint, m_eFaultType, bIsRunTest);
            m_oSources = m_oTest.Sources.ToList();
            phasor1.ClearSignals();

            cVector.Clear();
            cColor.Clear();

            // Order matters: UpdateGrid fills m_oSequenceComponents (when symmetrical components
            // are shown) before UpdatePhasor reads it.
            UpdateGrid(m_oSources, m_oTestValues, m_oTest.Converters);           
            UpdatePhasor(m_oSources, m_oTestValues, cVector, cColor, m_oTest.Converters);
            // Vectors and colours are passed as parallel lists, one colour per vector at the same
            // index.
            phasor1.SetVectorInfo(cVector, cColor);
        }

        /// <summary>
        /// Builds one vector per source, picks the values in three layers (fault, then prefault,
        /// then sequence component), each later layer overwriting the one before.
        /// </summary>
        void UpdatePhasor(List<Source> oSources, Tuple<List<SourceValue>, List<SourceValue>> oTestValues, List<SignalVector> cVector, List<Color> cColor, CombinedConverters oConverters)
        {
            // Amplitudes are scaled into the session's primary or secondary display units; angles
            // are left as they are.
            EDisplayUnitsPriSec ePriSec = TestPlanBase.SessionF6Preferences.PriSecMode;
            double dIUnitFactor = oConverters.CurrentConverter.UnitsFactor(ePriSec);
            double dVUnitFactor = oConverters.VoltageConverter.UnitsFactor(ePriSec);

            // Separate counters index the value lists, so the n-th voltage source reads entry n of
            // the voltage values, not entry ix.
            int iVoltageCount = 0;
            int iCurrentCount = 0;

            for (int ix = 0; ix < oSources.Count; ix++)
            {
                SignalVector oViewItem = new SignalVector();
                Source oSource = oSources[ix];

                // A "p" suffix marks prefault vectors; the symmetrical-component branch below
                // replaces the label.
                oViewItem.Label = chkShowPrefault.Checked ? oSource.ChannelID + "p" : oSource.ChannelID;

                Color oColor = new Color();

                if (oSource.IsVoltageSource)
                {
                    // Voltage sources beyond the test's maximum are skipped with continue, so they
                    // get no vector and no colour.
                    if (iVoltageCount > (m_oTest.MaxVoltageSources - 1)) continue;
                    if (!chkShowPrefault.Checked && !chkShowSymComp.Checked)
                    {
                        oViewItem.Amplitude = oTestValues.Item2[iVoltageCount].Voltage.Magnitude * dVUnitFactor;
                        oViewItem.Phase_deg = oTestValues.Item2[iVoltageCount].Voltage.Angle;
                    }

                    if (chkShowPrefault.Checked)
                    {
                        oViewItem.Amplitude = oTestValues.Item1[iVoltageCount].Voltage.Magnitude * dVUnitFactor;
                        oViewItem.Phase_deg = oTestValues.Item1[iVoltageCount].Voltage.Angle;
                    }

                    // Colour by phase order: 0 red, 1 yellow, 2 blue; any later voltage source is
                    // red.
                    oColor = (iVoltageCount == 2) ? Color.Blue : (iVoltageCount == 1) ? Color.Yellow : Color.Red;


                    // Only the first three voltage sources map to V0, V1 and V2, coloured red,
                    // blue and green.
                    if (chkShowSymComp.Checked && iVoltageCount < 3)
                    {
                        oViewItem.Amplitude = m_oSequenceComponents[iVoltageCount].Voltage.Magnitude * dVUnitFactor;
                        oViewItem.Phase_deg = m_oSequenceComponents[iVoltageCount].Voltage.Angle;
                        oColor = (iVoltageCount == 2) ? Color.Green : (iVoltageCount == 1) ? Color.Blue : Color.Red;
                        oViewItem.Label = (iVoltageCount == 2) ? "V2" : (iVoltageCount == 1) ? "V1" : "V0";
                    }

                    iVoltageCount++;
                }
                else if (oSource.IsAnyCurrentSource)
                {
                    // Current sources beyond the test's maximum are skipped the same way as
                    // voltages.
                    if (iCurrentCount > (m_oTest.MaxCurrentSources - 1)) continue;
                    if (!chkShowPrefault.Checked || !chkShowSymComp.Checked)
                    {
                        oViewItem.Amplitude = oTestValues.Item2[iCurrentCount].Current.Magnitude * dIUnitFactor;
                        oViewItem.Phase_deg = oTestValues.Item2[iCurrentCount].Current.Angle;
                    }

                    if (chkShowPrefault.Checked)
                    {
                        oViewItem.Amplitude = oTestValues.Item1[iCurrentCount].Current.Magnitude * dIUnitFactor;
                        oViewItem.Phase_deg = oTestValues.Item1[iCurrentCount].Current.Angle;
                    }

                    // Same phase colours as for voltages.
                    oColor = (iCurrentCount == 2) ? Color.Blue : (iCurrentCount == 1) ? Color.Yellow : Color.Red;


                    // The first three current sources map to I0, I1 and I2.
                    if (chkShowSymComp.Checked && iCurrentCount < 3)
                    {
                        oViewItem.Amplitude = m_oSequenceComponents[iCurrentCount].Current.Magnitude * dIUnitFactor;
                        oViewItem.Phase_deg = m_oSequenceComponents[iCurrentCount].Current.Angle;
                        oColor = (iCurrentCount == 2) ? Color.Green : (iCurrentCount == 1) ? Color.Blue : Color.Red;
                        oViewItem.Label = (iCurrentCount == 2) ? "I2" : (iCurrentCount == 1) ? "I1" : "I0";

                    }

                    iCurrentCount++;
                }

                // A source that is neither voltage nor current still gets a vector, with only its
                // label set and a default Color.
                cVector.Add(oViewItem);
                cColor.Add(oColor);

            }
        }

        /// <summary>
        /// Rewrites the grid's source rows from scratch, collects the scaled fault vectors per
        /// kind, then fills the symmetrical-component columns and the derived-quantity grid.
        /// </summary>
        void UpdateGrid(List<Source> oSources, Tuple<List<SourceValue>, List<SourceValue>> oTestValues, CombinedConverters oConverters)
        {
            EDisplayUnitsPriSec ePriSec = TestPlanBase.SessionF6Preferences.PriSecMode;
            double dIUnitFactor = oConverters.CurrentConverter.UnitsFactor(ePriSec);
            double dVUnitFactor = oConverters.VoltageConverter.UnitsFactor(ePriSec);

            // Format strings come from the same converters as the scale factors, so units and
            // digits match the display mode.
            string strIFormat = oConverters.CurrentConverter.GridFormatString(ePriSec);
            string strVFormat = oConverters.VoltageConverter.GridFormatString(ePriSec);

            // BeginUpdate holds repainting until EndUpdate below, so the row and column changes
            // show at once.
            grdTestValues.BeginUpdate();

            // Truncates to the two header rows; each written source row then grows RowCount by
            // one, e.g. six sources end at RowCount 8.
            grdTestValues.RowCount = s_ixRow1stPoint - 1;
            // Hides columns 4–5 unless prefault is shown and columns 6–8 unless symmetrical
            // components are shown.
            grdTestValues.HideCols.SetRange(PAMP, PANG, !chkShowPrefault.Checked);
            grdTestValues.HideCols.SetRange(SSRC, SANG, !chkShowSymComp.Checked);

            int ixRow = s_ixRow1stPoint;
            int iVoltageSource = 0;
            int iCurrentSource = 0;

            List<DoubleVector> cVoltageValues = new List<DoubleVector>();
            List<DoubleVector> cCurrentValues = new List<DoubleVector>();

            #region grout PhA source and Va or Ia
            for (int ix = 0; ix < oSources.Count; ix++)
            {
                Source oSrc = oSources[ix];

                // This value is computed per source from the test configuration but not read in
                // this method.
                bool isLowCurrent = m_oTest.Sources[ix].IsLowLevelCurrent(m_oTest.Configuration);

                if (oSrc.IsVoltageSource)
                {
                    // Voltage sources past the test's maximum get no row and no vector.
                    if (iVoltageSource <= (m_oTest.MaxVoltageSources - 1))
                    {
                        grdTestValues.RowCount = ixRow; ;

                        DoubleVector oVector = new DoubleVector();

                        grdTestValues.SetCellValue(ixRow, SRC, oSrc.ChannelID);
                        grdTestValues.SetCellValue(ixRow, FAMP, oTestValues.Item2[iVoltageSource].Voltage.Magnitude * dVUnitFactor, strVFormat);
                        grdTestValues.SetCellValue(ixRow, FANG, oTestValues.Item2[iVoltageSource].Voltage.Angle, "0.00 " + SharedSR.EDisplayUnitsRotation_Degrees_SYMBOL);

                        // Prefault cells are written only when visible; when hidden they keep
                        // whatever they held before.
                        if (chkShowPrefault.Checked)
                        {
                            grdTestValues.SetCellValue(ixRow, PAMP, oTestValues.Item1[iVoltageSource].Voltage.Magnitude * dVUnitFactor, strVFormat);
                            grdTestValues.SetCellValue(ixRow, PANG, oTestValues.Item1[iVoltageSource].Voltage.Angle, "0.00 " + SharedSR.EDisplayUnitsRotation_Degrees_SYMBOL);
                        }

                        // Collected vectors hold fault values already scaled to display units and
                        // feed the derived-quantity sums.
                        oVector.Magnitude = oTestValues.Item2[iVoltageSource].Voltage.Magnitude * dVUnitFactor;
                        oVector.Angle = oTestValues.Item2[iVoltageSource].Voltage.Angle;
                        cVoltageValues.Add(oVector);

                        // Rows are display only.
                        grdTestValues.SetCellReadOnly(GridRangeInfo.Row(ixRow), true);

                        iVoltageSource++;
                        ixRow++;
                    }
                }
                else
                 {
                    // Every source that is not a voltage source is filled from the current values,
                    // up to the test's maximum.
                    if (iCurrentSource <= (m_oTest.MaxCurrentSources - 1))
                    {
                        grdTestValues.RowCount = ixRow;

                        DoubleVector oVector = new DoubleVector();

                        grdTestValues.SetCellValue(ixRow, SRC, oSrc.ChannelID);
                        grdTestValues.SetCellValue(ixRow, FAMP, oTestValues.Item2[iCurrentSource].Current.Magnitude * dIUnitFactor, strIFormat);
                        grdTestValues.SetCellValue(ixRow, FANG, oTestValues.Item2[iCurrentSource].Current.Angle, "0.00 " + SharedSR.EDisplayUnitsRotation_Degrees_SYMBOL);

                        if (chkShowPrefault.Checked)
                        {
                            grdTestValues.SetCellValue(ixRow, PAMP, oTestValues.Item1[iCurrentSource].Current.Magnitude * dIUnitFactor, strIFormat);
                            grdTestValues.SetCellValue(ixRow, PANG, oTestValues.Item1[iCurrentSource].Current.Angle, "0.00 " + SharedSR.EDisplayUnitsRotation_Degrees_SYMBOL);
                        }

                        oVector.Magnitude = oTestValues.Item2[iCurrentSource].Current.Magnitude * dIUnitFactor;
                        oVector.Angle = oTestValues.Item2[iCurrentSource].Current.Angle;
                        cCurrentValues.Add(oVector);

                        grdTestValues.SetCellReadOnly(GridRangeInfo.Row(ixRow), true);

                        iCurrentSource++;
                        ixRow++;
                    }
                }
            }
            #endregion

            // Form height follows the row count, using row 2's height as the row height: for
            // RowCount 8 with 25-pixel rows, 218 + (8 + 2) × 25 = 468.
            this.Height = grdTestValues.Location.Y + (grdTestValues.RowCount + 2) * grdTestValues.RowHeights[2];

            if (chkShowSymComp.Checked)
            {
                // Runs before EndUpdate so its cells appear in the same repaint as the source
                // rows.
                ShowSymmetericalComponents(oSources, oTestValues, dVUnitFactor, dIUnitFactor);
            }
            grdTestValues.EndUpdate();
            grdTestValues.Refresh();

            //update derived quantity grid
            UpdateDerivedQtyGrid(cVoltageValues, cCurrentValues);
        }

        /// <summary>
        /// The derived grid is hidden first and shown again only by a branch below, so other test
        /// types never show stale values.
        /// </summary>
        void UpdateDerivedQtyGrid(List<DoubleVector> cVoltageValues, List<DoubleVector> cCurrentValues)
        {
            grdDerivedQty.Visible = false;

            // Only three-I0 and three-I2 faults in a current-characteristic test use derived
            // quantities; for ThreeI0 they are shown only when the operating current or polarizing
            // voltage is derived.
            if (m_eTestType == EPSTestStepType.CurrentChar)
            {               
                if (m_eFaultType == EFaultType.ThreeI0 || m_eFaultType == EFaultType.ThreeI2)
                {
                    bool bNeedsDerived = ((F6tCurrentCharTest)m_oTest).OperatingCurrentType == EOpCurrentType.Derived ||
                         ((F6tCurrentCharTest)m_oTest).PolarizingType == EPolarizingType.PhAVoltage_Derived ||
                        m_eFaultType == EFaultType.ThreeI2;

                    grdDerivedQty.Visible = bNeedsDerived;
                    
                    if (bNeedsDerived)
                    {
                        UpdateDreivedQtyGrid(cVoltageValues, cCurrentValues);
                    }
                }
            }
            else if (m_eTestType == EPSTestStepType.VoltsPerHzChar)
            {
                grdDerivedQty.Visible = true;
                // Volts-per-hertz tests show only the frequency row: the header, voltage and
                // current rows are all hidden.
                grdDerivedQty.HideRows[HDR] = grdDerivedQty.HideRows[VPL] = grdDerivedQty.HideRows[IOP] = true;
                // Frequency goes into row 4, column 3, formatted with three decimals and a literal
                // Hz suffix.
                grdDerivedQty.SetCellValue(FRQ, ANG, ((F6tVperHzCharTest)m_oTest).TestFrequency, "0.000 \\Hz");
                grdDerivedQty.SetCellReadOnly(FRQ, ANG, true);
            }
        }


        /// <summary>
        /// Loads up to three phase voltages and currents into a calculator model, converts them to
        /// sequence components, stores those in m_oSequenceComponents and writes them to grid
        /// columns 6–8.
        /// </summary>
        void ShowSymmetericalComponents(List<Source> oSources, Tuple<List<SourceValue>, List<SourceValue>> oTestValues, double dVTRatio, double dCTRatio)
        {
            SymmetricalComponentCalcModel oSymCompModel = new SymmetricalComponentCalcModel();

            int ixV = 0;
            int ixI = 0;

            for (int ix = 0; ix < oSources.Count; ix++)
            {
                Source oSource = oSources[ix];

                // Separate counters take the first three voltage and the first three current
                // sources; the values come from the fault set, scaled by the passed unit factors.
                if (oSource.IsVoltageSource && ixV < 3)
                {
                    oSymCompModel.SymmetricalVoltages.PhaseComponents.Component[ixV].Amplitude.CurrentValue = oTestValues.Item2[ixV].Voltage.Magnitude * dVTRatio;
                    oSymCompModel.SymmetricalVoltages.PhaseComponents.Component[ixV].Phase.CurrentValue = oTestValues.Item2[ixV].Voltage.Angle;
                    ixV++;
                }

                if (oSource.IsAnyCurrentSource && ixI < 3)
                {
                    oSymCompModel.SymmetricalCurrents.PhaseComponents.Component[ixI].Amplitude.CurrentValue = oTestValues.Item2[ixI].Current.Magnitude * dCTRatio;
                    oSymCompModel.SymmetricalCurrents.PhaseComponents.Component[ixI].Phase.CurrentValue = oTestValues.Item2[ixI].Current.Angle;
                    ixI++;
                }

            }

            // Both conversions run after all phase components are set, since each needs all three
            // phases.
            oSymCompModel.SymmetricalVoltages.SequencesFromPhases();
            oSymCompModel.SymmetricalCurrents.SequencesFromPhases();

            ixV = 0;
            ixI = 0;

            const int SYM_ROW = 3;
            int ixSym = SYM_ROW;

            for (int ix = 0; ix < oSources.Count; ix++)
            {
                Source oSource = oSources[ix];
                SourceValue oValue;

                // Appends one new entry for each of the first three sources on every call; the
                // writes below go only to indices 0 to 2.
                if (ix < 3)
                {
                    oValue = new SourceValue();
                    m_oSequenceComponents.Add(oValue);
                }

                if (oSource.IsVoltageSource && ixV < 3)
                {
                    // Maps the displayed row to a sequence component slot: row V0 reads slot 2, V1
                    // reads slot 0, V2 reads slot 1.
                    int ixDelete = ixV == 2 ? 1 : (ixV == 1) ? 0 : 2;

                    m_oSequenceComponents[ixV].Voltage.Magnitude = oSymCompModel.SymmetricalVoltages.SequenceComponents.Component[ixDelete].Amplitude.CurrentValue;
                    m_oSequenceComponents[ixV].Voltage.Angle = oSymCompModel.SymmetricalVoltages.SequenceComponents.Component[ixDelete].Phase.CurrentValue;

                    grdTestValues.SetCellValue(ixSym, SSRC, ixV == 2 ? "V2" : (ixV == 1) ? "V1" : "V0");
                    // Sequence magnitudes use fixed V and A formats, not the converter's format
                    // string.
                    grdTestValues.SetCellValue(ixSym, SAMP, m_oSequenceComponents[ixV].Voltage.Magnitude, "0.00 \\V");
                    grdTestValues.SetCellValue(ixSym, SANG, m_oSequenceComponents[ixV].Voltage.Angle, "0.00 " + SharedSR.EDisplayUnitsRotation_Degrees_SYMBOL);

                    ixV++;
                }

                if (oSource.IsAnyCurrentSource && ixI < 3)
                {
                    int ixDelete = ixI == 2 ? 1 : (ixI == 1) ? 0 : 2;

                    m_oSequenceComponents[ixI].Current.Magnitude = oSymCompModel.SymmetricalCurrents.SequenceComponents.Component[ixDelete].Amplitude.CurrentValue; ;
                    m_oSequenceComponents[ixI].Current.Angle = oSymCompModel.SymmetricalCurrents.SequenceComponents.Component[ixDelete].Phase.CurrentValue; ;

                    grdTestValues.SetCellValue(ixSym, SSRC, ixI == 2 ? "I2" : (ixI == 1) ? "I1" : "I0");
                    grdTestValues.SetCellValue(ixSym, SAMP, m_oSequenceComponents[ixI].Current.Magnitude, "0.000 \\A");
                    grdTestValues.SetCellValue(ixSym, SANG, m_oSequenceComponents[ixI].Current.Angle, "0.00 " + SharedSR.EDisplayUnitsRotation_Degrees_SYMBOL);


                    ixI++;
                }

                // The grid row advances per source, not per written component, so source ix writes
                // row 3 + ix; with sources Va, Vb, Vc, Ia, Ib, Ic, rows 3–5 get V0–V2 and rows 6–8
                // get I0–I2.
                ixSym++;
            }
        }

        /// <summary>
        /// For ThreeI0, this shows Vpol and Iop as plain three-phase sums. Otherwise it shows the
        /// negative-sequence sums of voltage and current, divided by 3 unless the 3I2 setting
        /// shows them as 3V2 and 3I2. Missing phases count as zero vectors.
        /// </summary>
        void UpdateDreivedQtyGrid(List<DoubleVector> cVoltageValues, List<DoubleVector> cCurrentValues)
        {
            // For ThreeI0 the vectors are summed without rotation; for other faults the second and
            // third vectors are rotated by 240° and 120° first.
            bool bNeedsPhShift = m_eFaultType == EFaultType.ThreeI0;
            bool IsNegativeSequenceSetting3I2 = ((F6tCurrentCharTest)m_oTest).IsNegativeSequenceSetting3I2; // This is used to diffenrentiate between V2 for a three pole polarizing polarity setting and 3V2 for a single pole polarizing polarity setting

            // The sums below equal 3 times the sequence quantity, so dividing by 3 gives V2/I2.
            // For ThreeI0, and for the 3I2 setting, the sum is shown as it is.
            double dNorm = (bNeedsPhShift || IsNegativeSequenceSetting3I2) ? 1 : 3;

            DoubleVector cV1 = new DoubleVector();
            DoubleVector cV2 = new DoubleVector();
            DoubleVector cV3 = new DoubleVector();


            if (cVoltageValues.Count > 0)
            {
                cV1 = cVoltageValues[0];
            }

            if (cVoltageValues.Count > 1)
            {
                cV2 = cVoltageValues[1];
            }

            if (cVoltageValues.Count > 2)
            {
                cV3 = cVoltageValues[2];
            }

            grdDerivedQty.BeginUpdate();
            // The voltage is summed with the same phase shift as the current.
            DoubleVector oDeriv = GetDerivedQuantity(cV1, cV2, cV3, bNeedsPhShift ? false : true);

            // The row label matches the normalisation: Vpol for the plain sum, 3V2 when not
            // divided, V2 when divided by 3.
            grdDerivedQty.SetCellValue(VPL, HDR,  bNeedsPhShift ? "Vpol" : IsNegativeSequenceSetting3I2 ? "3V2" : "V2");
            grdDerivedQty.SetCellValue(VPL, MAG, oDeriv.Magnitude / dNorm, "0.00 \\V");
            grdDerivedQty.SetCellValue(VPL, ANG, oDeriv.Angle, "0.00 " + SharedSR.EDisplayUnitsRotation_Degrees_SYMBOL);

            // Vpol is hidden for ThreeI0 when polarizing comes from a separate single-phase input,
            // since the three-phase sum does not apply.
            grdDerivedQty.HideRows[VPL] = ((F6tCurrentCharTest)m_oTest).PolarizingType == EPolarizingType.Separate1PhInputSource && bNeedsPhShift;

            // The current vectors reuse the cV1–cV3 locals; only positions present in
            // cCurrentValues are overwritten.
            if (cCurrentValues.Count > 0)
            {
                cV1 = cCurrentValues[0];
            }

            if (cCurrentValues.Count > 1)
            {
                cV2 = cCurrentValues[1];
            }

            if (cCurrentValues.Count > 2)
            {
                cV3 = cCurrentValues[2];
            }

            DoubleVector oIop = GetDerivedQuantity(cV1, cV2, cV3, bNeedsPhShift ? false : true);

            grdDerivedQty.SetCellValue(IOP, HDR, bNeedsPhShift ? "Iop" : IsNegativeSequenceSetting3I2 ? "3I2" : "I2");
            grdDerivedQty.SetCellValue(IOP, MAG, oIop.Magnitude / dNorm, "0.00 \\A ");
            grdDerivedQty.SetCellValue(IOP, ANG, oIop.Angle, "0.00 " + SharedSR.EDisplayUnitsRotation_Degrees_SYMBOL);

            // Iop is hidden for ThreeI0 under the same rule when the operating current has its own
            // input.
            grdDerivedQty.HideRows[IOP] = ((F6tCurrentCharTest)m_oTest).OperatingCurrentType == EOpCurrentType.Separate1PhInputSource && bNeedsPhShift;

            // Columns 1 to 3 of both value rows are made read-only.
            for (int ix = 1; ix < 4; ++ix)
            {
                grdDerivedQty.SetCellReadOnly(VPL, ix, true);
                grdDerivedQty.SetCellReadOnly(IOP, ix, true);
            }

            // The frequency row is used only by volts-per-hertz tests, so it is hidden here.
            grdDerivedQty.HideRows[FRQ] = true;
            grdDerivedQty.EndUpdate();
            grdDerivedQty.Refresh();
        }

        /// <summary>
        /// Converts each polar vector to rectangular form, sums them and converts back; the angle
        /// comes from Atan2, so it lies between −180° and 180°.
        /// </summary>
        DoubleVector GetDerivedQuantity(DoubleVector oVector1, DoubleVector oVector2, DoubleVector oVector3, bool bNeedsPhShift)
        {
            DoubleVector oDeriv = new DoubleVector();

            // With rotation this forms V1 + a²·V2 + a·V3 (a = 1∠120°): for 1∠0°, 1∠120°, 1∠240°,
            // the shifted angles are 0°, 360° and 360°, giving 3∠0°; a balanced 1∠0°, 1∠−120°,
            // 1∠120° set sums to 0.
            double dPh1Add = bNeedsPhShift ? 120 : 0;
            double dPh2Add = bNeedsPhShift ? 240 : 0;

            double dRectAdd = oVector1.Magnitude * Math.Cos(oVector1.Angle * Math.PI / 180) + oVector2.Magnitude * Math.Cos((oVector2.Angle + dPh2Add) * Math.PI / 180) +
                                oVector3.Magnitude * Math.Cos((oVector3.Angle + dPh1Add) * Math.PI / 180);
            double dImgAdd = oVector1.Magnitude * Math.Sin(oVector1.Angle * Math.PI / 180) + oVector2.Magnitude * Math.Sin((oVector2.Angle + dPh2Add) * Math.PI / 180) +
                                oVector3.Magnitude * Math.Sin((oVector3.Angle + dPh1Add) * Math.PI / 180);

            oDeriv.Magnitude = Math.Sqrt(Math.Pow(dRectAdd, 2) + Math.Pow(dImgAdd, 2));
            oDeriv.Angle = (Math.Atan2(dImgAdd, dRectAdd) * 180) / Math.PI; //angle in degrees

            return oDeriv;
        }

        DoubleVector GetVoltagePhPh(double dMagnitude1, double dAngle1, double dMagnitude2, double dAngle2)
        {
            DoubleVector oGetVoltagePh = new DoubleVector();

            double dRectAdd = dMagnitude1 * Math.Cos(dAngle1 * Math.PI / 180) + dMagnitude2 * Math.Cos(dAngle2 * Math.PI / 180);
            double dImgAdd = dMagnitude1 * Math.Sin(dAngle1 * Math.PI / 180) + dMagnitude2 * Math.Sin(dAngle2 * Math.PI / 180);

            oGetVoltagePh.Magnitude = Math.Sqrt(Math.Pow(dRectAdd, 2) + Math.Pow(dImgAdd, 2));
            oGetVoltagePh.Angle = Math.Atan2(dImgAdd, dRectAdd);

            return oGetVoltagePh;
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Both radio buttons share one handler; each option change ends in a full redraw.
        /// </summary>
        void HookEvents()
        {
            chkShowPrefault.CheckedChanged += new EventHandler(chkShowPrefault_CheckedChanged);
            chkShowSymComp.CheckedChanged += new EventHandler(chkShowSymComp_CheckedChanged);
            rbDelta.CheckedChanged += new EventHandler(rbRelayCurrrents_CheckedChanged);
            rbWhy.CheckedChanged += new EventHandler(rbRelayCurrrents_CheckedChanged);
            btClose.Click += btClose_Click;
        }

        /// <summary>
        /// The derived grid is read-only from the designer, so IgnoreReadOnly is turned on only
        /// while its header texts are written.
        /// </summary>
        void InitializeLiterals()
        {
            Text = SR.Phasor_Title;

            chkShowPrefault.Text = SR.Phasor_ShowPref;
            chkShowSymComp.Text = SR.Phasor_ShowSymm;
            grdDerivedQty.IgnoreReadOnly = true;
            grdDerivedQty[HDR, 1].Text = SR.Phasor_Derived;
            // Frequency label goes in row 4, column 1.
            grdDerivedQty[4, HDR].Text = SR.Phasor_freq;
            grdDerivedQty.IgnoreReadOnly = false;
            rbDelta.Text = SR.Phasor_Delta;
            rbWhy.Text = SR.Phasor_Wye;

            // Row 1 holds the group headers and row 2 the per-column headers.
            grdTestValues[HDR, SRC].Text = SR.Phasor_Source;

            grdTestValues[HDR, FAMP].Text = SR.Phasor_fault;
            grdTestValues[HDR, PAMP].Text = SR.Phasor_prefault;
            grdTestValues[HDR, SSRC].Text = SR.Phasor_Symm;

            grdTestValues[2, FAMP].Text = SR.Vector_Mag;
            grdTestValues[2, FANG].Text = SR.Vector_Angle;

            grdTestValues[2, PAMP].Text = SR.Vector_Mag;
            grdTestValues[2, PANG].Text = SR.Vector_Angle;

            grdTestValues[2, SSRC].Text = SR.Phasor_Source;
            grdTestValues[2, SAMP].Text = SR.Vector_Mag;
            grdTestValues[2, SANG].Text = SR.Vector_Angle;

            btClose.Text = SharedSR.BtnClose;
        }

        void chkShowPrefault_CheckedChanged(object sender, EventArgs e)
        {
            // A checkbox change redraws with the value set that matches the test state.
            UpdateForOptionChange();
        }

        void chkShowSymComp_CheckedChanged(object sender, EventArgs e)
        {
            UpdateForOptionChange();
        }
        
        /// <summary>
        /// CheckedChanged fires for both the button losing and the one gaining the check; the guard
        /// skips the refresh if neither is checked.
        /// </summary>
        void rbRelayCurrrents_CheckedChanged(object sender, EventArgs e)
        {
            if (rbDelta.Checked || rbWhy.Checked)
            {
                UpdateForOptionChange();
            }
        }

        /// <summary>
        /// Same range guard as the constructor, but no fault-type check, so an option change
        /// redraws even when another fault is selected.
        /// </summary>
        private void UpdateForOptionChange()
        {
            // An out-of-range index makes an option change a no-op.
            if (m_ixCurrentPoint >= 0 && m_ixCurrentPoint < m_oTest.GetNumberOfTestPoints(m_oTest.GetTestPointFaultType(m_eFaultType)))
            {
                UpdateAll(((F6Dispatcher)m_oDispatcher).RunningTest);
            }
        }

        void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion

    }
}
