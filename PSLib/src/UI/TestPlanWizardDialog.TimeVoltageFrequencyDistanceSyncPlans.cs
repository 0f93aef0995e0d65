/*
 * Builds the protection tests of a wizard-made test plan for time-overcurrent, voltage, frequency,
 * distance and synchronising functions, taking every setting from the dialog's controls. Each
 * builder first calls BuildDocumentsStep with a localized title, then creates response-test macros
 * with BuildProtestMacro and fills in their ramp, search, tolerance and timing values. The
 * voltage, frequency and time builders repeat this for each phase flagged in m_abIsPhaseSelected,
 * reading m_icPhases, m_asPhaseNames and m_dfReferenceFrequency. BuildTime (when a characteristic
 * is chosen) and BuildDistance also append a function to m_oPlan.Relay, and the tests they build
 * name that function. In BuildDistance the plot test runs the fault calculation, and its source
 * states are then copied into that phase's angle and reach tests.
 */
using System;
using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.F6.Scripting;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;

using Obsaro.PSLib.LocalizedStrings;
using EFaultPhases = Obsaro.F6.Model.EFaultPhases;

namespace Obsaro.PSLib.UI
{
    public partial class TestPlanWizardDialog : Form
    {
        /// <summary>
        /// Adds a pickup search and a complete timing test for each selected phase, and when a time
        /// characteristic was chosen it first appends a time function to the relay so that the
        /// timing tests can refer to it by name.
        /// </summary>
        private void BuildTime()
        {
            BuildDocumentsStep( SR.QTW_DocTime );

            // These names stay null when no characteristic is chosen; they are read only in the
            // characteristic branch of the complete search below.
            string sFunctionName = null;
            string sFaultName = null;
            if ( m_oSelectedCharacteristic != null )
            {
                // Passing the current function count as the index places the new time function
                // after all existing ones.
                RelayFunctionTime oFunction = m_oPlan.Relay.InsertNewFunction( m_oPlan.Relay.Functions.Count,
                    EFunctionType.Time ) as RelayFunctionTime;
                sFunctionName = oFunction.Label;
                sFaultName = SR.DeviceFunc_Elem_Char;

                string sOverCurve = SR.TestPlanBuilder_51Title;
                TimeFaultSpec oTimeFault = new TimeFaultSpec();
                oTimeFault.Label = sFaultName;
                oTimeFault.FaultType = EFaultType.PhaseToNeutral;
                oTimeFault.ParentFunction = oFunction;
                oFunction.TimeFaults.Add( oTimeFault );

                TimeCharacteristicElement oOvercurrentElement = new TimeCharacteristicElement();
                oOvercurrentElement.ParentSpec = oTimeFault;
                // The label, family, characteristic and settings are assigned after
                // InitializeDefaults, so any value it gives these members is replaced by the
                // wizard's entries.
                oOvercurrentElement.InitializeDefaults( oTimeFault );
                oTimeFault.OverTimeElements.Add( oOvercurrentElement );
                oOvercurrentElement.Label = sOverCurve;
                oOvercurrentElement.Family = m_oSelectedCharacteristic.Family;
                oOvercurrentElement.CharacteristicReference.CurrentValue =
                    m_oSelectedCharacteristic.ReferenceString;
                oOvercurrentElement.Characteristic = m_oSelectedCharacteristic;
                oOvercurrentElement.PickupSetting.CurrentValue = txtTimeTapValue.DoubleValue;
                oOvercurrentElement.TimeDialSetting.CurrentValue = txtTimeTimeDial.DoubleValue;
            }

            GenericResponseTest oGeneric = null;
            // The loop checks each of the m_icPhases slots and builds tests only where
            // m_abIsPhaseSelected is true. oGeneric holds the most recently built macro.
            for ( int i = 0; i < m_icPhases; i++ )
            {
                if ( m_abIsPhaseSelected[ i ] )
                {
                    #region Pickup search
                    oGeneric = BuildProtestMacro( m_oPlan, EProtestGRT.INDPUI,
                        SR.QTW_TimeBsrch( m_asPhaseNames[ i ] ), 3, 3, cmbTimeSense );
                    SetAction( oGeneric, 3, i, EVaryType.Amplitude );
                    ClearNonActionCurrents( oGeneric );

                    ResponseTestRampIndPickup oRampIndPh = oGeneric.ResponseTest as ResponseTestRampIndPickup;
                    // The expected pickup and the tap value both come from the same tap entry,
                    // with the time tolerance applied as a percentage.
                    oRampIndPh.ExpectedValue.Value.CurrentValue = txtTimeTapValue.DoubleValue;
                    SetPercentTolerance( oRampIndPh.ExpectedValue.Tolerance, txtTimeTolerance.DoubleValue );
                    oRampIndPh.TapValue.CurrentValue = txtTimeTapValue.DoubleValue;
                    oRampIndPh.OffsetValue.CurrentValue = 1.5;
                    oRampIndPh.MaxTimeOfInitial.CurrentValue = 120;
                    oRampIndPh.LimitValue.CurrentValue = 115;

                    // The ramp step is one percent of the tap, rounded to two decimals and never
                    // below 0.01. A tap of 5 gives 0.05, while a tap of 0.4 rounds 0.004 to 0 and
                    // is raised to 0.01.
                    double newDeltaCurrent = Math.Max( 0.01, Math.Round( 0.01 * txtTimeTapValue.DoubleValue, 2 ) );
                    oRampIndPh.DeltaValue.CurrentValue = newDeltaCurrent;
                    oRampIndPh.DeltaTime.CurrentValue = 30;
                    oRampIndPh.DeltaValue2.CurrentValue = newDeltaCurrent;
                    oRampIndPh.DeltaTime2.CurrentValue = 30;

                    // The sense delay scales inversely with the reference frequency. A reference
                    // of 60 gives 0.25, and 50 gives 0.3.
                    oGeneric.SenseDelay.CurrentValue = 15.0 / m_dfReferenceFrequency;
                    oGeneric.SenseDuration.CurrentValue = 20E-3;
                    #endregion

                    #region Complete search
                    oGeneric = BuildProtestMacro( m_oPlan, EProtestGRT.TOCPLT,
                        SR.QTW_TimeTocplt( m_asPhaseNames[ i ] ), 3, 3, cmbTimeSense2 );
                    SetAction( oGeneric, 3, i, EVaryType.Amplitude );
                    ClearNonActionCurrents( oGeneric );
                    ResponseTestMultiple oMultiple = oGeneric.ResponseTest as ResponseTestMultiple;
                    oMultiple.OffsetValue.CurrentValue = 0;
                    oMultiple.OffsetDuration.CurrentValue = 0;
                    // Without a characteristic, the time dial (stored as text) and the tap go
                    // straight into the test. With one, the test instead gets the function and
                    // fault names, which link it to the element created above.
                    if ( m_oSelectedCharacteristic == null )
                    {
                        oMultiple.TimeDial.CurrentValue = txtTimeTimeDial.DoubleValue.ToString();
                        oMultiple.TapValue.CurrentValue = txtTimeTapValue.DoubleValue;
                    }
                    else
                    {
                        ResponseTestTimeCharacteristicInfo oTestTimeCharacteristicInfo =
                            oMultiple.TestTimeCharacteristicInfo;
                        oTestTimeCharacteristicInfo.RelayFunctionName = sFunctionName;
                        oTestTimeCharacteristicInfo.FaultName = sFaultName;
                    }
                    // The reset duration is twice the time-dial entry, so a dial of 3 gives 6.
                    oMultiple.ResetDuration.CurrentValue = 2 * txtTimeTimeDial.DoubleValue;
                    oMultiple.TapMultiple = true;

                    // The points start at the first-point entry and rise by the step entry, once
                    // per requested point. First point 2, step 1 and 5 points give 2, 3, 4, 5 and
                    // 6. A count of zero or less adds no points.
                    double ptCurrent = txtTimeFirstPt.DoubleValue;
                    for ( int j = 0; j < txtTimePoints.IntegerValue; j++ )
                    {
                        TestPoint oPoint = new TestPoint( true );
                        oPoint.Value.CurrentValue = ptCurrent;
                        // Each point expects a result less than or equal to its expected value,
                        // within the percentage time tolerance.
                        oPoint.Expected.Operation = EResultExpected.LessEqual;
                        SetPercentTolerance( oPoint.Expected.Tolerance, txtTimeTolerance.DoubleValue );
                        ptCurrent += txtTimeStep.DoubleValue;
                        oMultiple.TestPoints.Add( oPoint );
                    }
                    // The multiple test takes the macro's Converters value, and its maximum
                    // on-time is set as a multiplier of 1.5.
                    oMultiple.Converters = oGeneric.Converters;
                    oMultiple.MaxOnTimeQualifier = EMaxOnTime.Multiplier;
                    oMultiple.MaxOnTimeMultiplier.CurrentValue = 1.5;
                    #endregion
                }
            }
        }

        /// <summary>
        /// For each selected phase, adds an overvoltage and/or an undervoltage ramp test, depending
        /// on the two check boxes.
        /// </summary>
        private void BuildVoltage()
        {
            BuildDocumentsStep( SR.QTW_DocVoltage );

            GenericResponseTest oGeneric = null;
            for ( int i = 0; i < m_icPhases; i++ )
            {
                if ( m_abIsPhaseSelected[ i ] )
                {
                    // The over and under branches are independent, so a phase can get both tests,
                    // one or none. Each branch builds and configures its own macro.
                    if ( chkVoltageOver.Checked )
                    {
                        oGeneric = BuildProtestMacro( m_oPlan, EProtestGRT.LRAMPV,
                            SR.QTW_VoltageOver( m_asPhaseNames[ i ] ), 3, 3, cmbOverVoltageSense );
                        ResponseTestRampStepped oVoltageSearchRamp = oGeneric.ResponseTest as ResponseTestRampStepped;
                        SetAction( oGeneric, 0, i, EVaryType.Amplitude );
                        // The ramp starts from the relay's nominal line-to-neutral voltage and
                        // holds there for the offset duration before stepping.
                        oVoltageSearchRamp.OffsetValue.CurrentValue = m_oPlan.Relay.NominalLineNeutralVoltage;
                        oVoltageSearchRamp.OffsetDuration.CurrentValue = 60;
                        // The step is one percent of the pickup entry and the limit is 120 percent
                        // of it. A pickup of 70 gives a step of 0.7 and a limit of 84.
                        oVoltageSearchRamp.DeltaValue.CurrentValue = 0.01 * txtVoltageOver.DoubleValue;
                        oVoltageSearchRamp.LimitValue.CurrentValue = 1.2 * txtVoltageOver.DoubleValue;
                        oVoltageSearchRamp.DeltaTime.CurrentValue = 5;
                        oVoltageSearchRamp.ExpectedValue.Value.CurrentValue = txtVoltageOver.DoubleValue;
                        SetPercentTolerance( oVoltageSearchRamp.ExpectedValue.Tolerance, txtVoltageTolerance.DoubleValue );
                        // The prefault duration is 60 divided by the reference frequency: 1 at 60,
                        // 1.2 at 50.
                        oGeneric.PrefaultDuration.CurrentValue = 60 / m_dfReferenceFrequency;
                    }
                    if ( chkVoltageUnder.Checked )
                    {
                        oGeneric = BuildProtestMacro( m_oPlan, EProtestGRT.LRAMPV,
                            SR.QTW_VoltageUnder( m_asPhaseNames[ i ] ), 3, 3, cmbUnderVoltageSense );
                        SetAction( oGeneric, 0, i, EVaryType.Amplitude );
                        ResponseTestRampStepped oVoltageSearchRamp = oGeneric.ResponseTest as ResponseTestRampStepped;
                        oVoltageSearchRamp.OffsetValue.CurrentValue = m_oPlan.Relay.NominalLineNeutralVoltage;
                        oVoltageSearchRamp.OffsetDuration.CurrentValue = 60;
                        // The negative step ramps the voltage down from nominal toward 80 percent
                        // of the pickup. A pickup of 50 gives a step of -0.5 and a limit of 40.
                        oVoltageSearchRamp.DeltaValue.CurrentValue = (-.01 * txtVoltageUnder.DoubleValue);
                        oVoltageSearchRamp.LimitValue.CurrentValue = .8 * txtVoltageUnder.DoubleValue;
                        oVoltageSearchRamp.DeltaTime.CurrentValue = 5;
                        oVoltageSearchRamp.ExpectedValue.Value.CurrentValue = txtVoltageUnder.DoubleValue;
                        SetPercentTolerance( oVoltageSearchRamp.ExpectedValue.Tolerance, txtVoltageTolerance.DoubleValue );
                        oGeneric.PrefaultDuration.CurrentValue = 60 / m_dfReferenceFrequency;
                    }
                }
            }
        }

        /// <summary>
        /// For each selected phase, adds an overfrequency and/or an underfrequency smooth-ramp
        /// test, depending on the two check boxes.
        /// </summary>
        private void BuildFrequency()
        {
            BuildDocumentsStep( SR.QTW_DocFreq );

            GenericResponseTest oGeneric = null;
            for ( int i = 0; i < m_icPhases; i++ )
            {
                if ( m_abIsPhaseSelected[ i ] )
                {
                    if ( chkFreqOver.Checked )
                    {
                        oGeneric = BuildProtestMacro( m_oPlan, EProtestGRT.LRAMPF,
                            SR.QTW_FreqOver( m_asPhaseNames[ i ] ), 3, 3, cmbOverFreqSense );
                        SetAction( oGeneric, 0, i, EVaryType.Freq );
                        ResponseTestRampSmooth oFrequencySearchRamp = oGeneric.ResponseTest as ResponseTestRampSmooth;
                        // The ramp starts at the relay's nominal frequency.
                        oFrequencySearchRamp.OffsetValue.CurrentValue = m_oPlan.Relay.NominalFrequency.CurrentValue;
                        oFrequencySearchRamp.OffsetDuration.CurrentValue = 60;
                        // The step here is a fixed 0.1, not a fraction of the pickup as in the
                        // voltage ramps.
                        oFrequencySearchRamp.DeltaValue.CurrentValue = 0.1;
                        // The limit is 110 percent of the over-frequency pickup, so a pickup of 61
                        // gives 67.1.
                        oFrequencySearchRamp.LimitValue.CurrentValue = 1.1 * txtFreqOver.DoubleValue;
                        oFrequencySearchRamp.ExpectedValue.Value.CurrentValue = txtFreqOver.DoubleValue;
                        SetPercentTolerance( oFrequencySearchRamp.ExpectedValue.Tolerance, txtFreqTolerance.DoubleValue );
                        oGeneric.PrefaultDuration.CurrentValue = 60 / m_dfReferenceFrequency;
                    }
                    if ( chkFreqUnder.Checked )
                    {
                        oGeneric = BuildProtestMacro( m_oPlan, EProtestGRT.LRAMPF,
                            SR.QTW_FreqUnder( m_asPhaseNames[ i ] ), 3, 3, cmbUnderFreqSense );
                        SetAction( oGeneric, 0, i, EVaryType.Freq );
                        ResponseTestRampSmooth oFrequencySearchRamp = oGeneric.ResponseTest as ResponseTestRampSmooth;
                        oFrequencySearchRamp.OffsetValue.CurrentValue = m_oPlan.Relay.NominalFrequency.CurrentValue;
                        oFrequencySearchRamp.OffsetDuration.CurrentValue = 60;
                        oFrequencySearchRamp.DeltaValue.CurrentValue = (-0.1);
                        // The limit is 90 percent of the under-frequency pickup, so 59 gives 53.1,
                        // and the step is reversed to -0.1.
                        oFrequencySearchRamp.LimitValue.CurrentValue = .9 * txtFreqUnder.DoubleValue;
                        oFrequencySearchRamp.ExpectedValue.Value.CurrentValue = txtFreqUnder.DoubleValue;
                        SetPercentTolerance( oFrequencySearchRamp.ExpectedValue.Tolerance, txtFreqTolerance.DoubleValue );
                        oGeneric.PrefaultDuration.CurrentValue = 60 / m_dfReferenceFrequency;
                    }
                }
            }
        }

        /// <summary>
        /// Appends an impedance function to the relay. For each checked fault type and each zone,
        /// it adds a mho zone and, per applicable phase, an angle test, a reach test and a plot
        /// test whose fault calculation drives the other two.
        /// </summary>
        private void BuildDistance()
        {
            GenericResponseTest oGeneric = null;
            BuildDocumentsStep( SR.QTW_DocDistance );

            Relay oRelay = m_oPlan.Relay;
            RelayFunctionImpedance oFunction =
                oRelay.InsertNewFunction( oRelay.Functions.Count, EFunctionType.Impedance ) as RelayFunctionImpedance;

            bool bUseCurrent = rbDistanceCurrent.Checked;
            // iz is the grid row of the next zone. It starts at 3 and moves down one row per zone
            // built, and only checked fault types advance it. With the first two types checked and
            // 2 zones, the first type reads rows 3 and 4 and the second reads rows 5 and 6.
            int iz = 3;

            for ( int i = 0; i < 3; i++ )
            {
                if ( DISTANCE_CHECKB[ i ].Checked )
                {
                    ImpedanceFaultSpec oImpFaultSpec = new ImpedanceFaultSpec();
                    oImpFaultSpec.Label = DISTANCE_FAULTS[ i ];
                    // Only the label "Ph-G" becomes a phase-to-neutral fault; any other label is
                    // phase-to-phase.
                    oImpFaultSpec.FaultType = oImpFaultSpec.Label == "Ph-G" ? EFaultType.PhaseToNeutral : EFaultType.PhaseToPhase;
                    oImpFaultSpec.ParentFunction = oFunction;
                    oFunction.ImpedanceFaults.Add( oImpFaultSpec );

                    bool bfSigned = rbDistanceCurrent.Checked;
                    for ( int j = 0; j < (int)txtDistanceZones.IntegerValue; j++ )
                    {
                        double rReach = 0;
                        double rAngle = 0;
                        double rDelay = 0;
                        double kR0R1 = 0;

                        // A cell that does not hold a double leaves its value at 0.
                        if ( gridDistance[ iz, 2 ].CellValue is double )
                            rReach = (double)gridDistance[ iz, 2 ].CellValue;
                        if ( gridDistance[ iz, 3 ].CellValue is double )
                            rAngle = (double)gridDistance[ iz, 3 ].CellValue;
                        // The delay is kept multiplied by the reference frequency. The zone's
                        // NominalOpTime divides it back to the grid value, while the pulse and
                        // delta times below use the scaled value directly.
                        if ( gridDistance[ iz, 4 ].CellValue is double )
                            rDelay = (double)gridDistance[ iz, 4 ].CellValue * m_dfReferenceFrequency;
                        if ( gridDistance[ iz, 5 ].CellValue is double )
                            kR0R1 = (double)gridDistance[ iz, 5 ].CellValue;

                        //
                        // Create MHO zone now
                        ZoneElementMho oMhoZone = new ZoneElementMho();
                        oMhoZone.Label = SR.QTW_DistMhoZone( j + 1, DISTANCE_FAULTS[ i ] );
                        oMhoZone.Angle.CurrentValue = rAngle;
                        oMhoZone.Reach.CurrentValue = rReach;
                        oMhoZone.NominalOpTime.CurrentValue = rDelay / m_dfReferenceFrequency;
                        oMhoZone.ParentSpec = oImpFaultSpec;
                        oImpFaultSpec.Zones.Add( oMhoZone );

                        // The fixed impedance of 9 is used both as the impedance info's fault
                        // value and as the numerator or factor of the reach test's expected value.
                        double nominalImpedance = 9.0;

                        #region Angle
                        for ( int k = 0; k < 3; k++ )
                        {
                            // kk selects the phase slot. Fault type 0 uses slots 0 to 2, type 1
                            // uses slots 4 to 6, and type 2 always uses slot 3.
                            int kk = ( i == 1 ) ? ( k + 4 ) : ( ( i == 2 ) ? 3 : k );
                            // Fault type 2 builds tests once (for k == 0) without checking the
                            // phase selection. The other types build for each selected slot.
                            if ( i == 2 ? ( k == 0 ) : m_abIsPhaseSelected[ kk ] )
                            {
                                string sPhase = m_asPhaseNames[ kk ];
                                string sName = SR.QTW_DistAngle( DISTANCE_FAULTS[ i ], j + 1, sPhase );
                                // bfSigned and bUseCurrent both read the current radio button, so
                                // all three tests use the current variant or all use the voltage
                                // variant.
                                EProtestGRT eType = bfSigned ? EProtestGRT.MAXTAI :
                                    EProtestGRT.MAXTAV;

                                GenericResponseTest oGenericAngle = BuildProtestMacro( m_oPlan, eType, sName, 3, 3, cmbDistanceSense );
                                oGenericAngle.SenseInput1.Event = ETriggerEvent.OffOpen_OnClose;
                                ResponseTestRampAngle oRampAngle = oGenericAngle.ResponseTest as ResponseTestRampAngle;
                                // In current mode the ramp starts at the negated zone angle, and
                                // the expected value is set equal to that start.
                                oRampAngle.OffsetValue.CurrentValue = bUseCurrent ? -rAngle : rAngle;
                                oRampAngle.OffsetDuration.CurrentValue = 60;
                                oRampAngle.DeltaValue.CurrentValue = 0.5;
                                oRampAngle.DeltaTime.CurrentValue = 15;
                                oRampAngle.LimitValue.CurrentValue = 45;
                                oRampAngle.ExpectedValue.Value.CurrentValue = oRampAngle.OffsetValue.CurrentValue;
                                SetPercentTolerance( oRampAngle.ExpectedValue.Tolerance, txtDistanceTolerance.DoubleValue );

                                sName = SR.QTW_DistReach( DISTANCE_FAULTS[ i ], j + 1, sPhase );
                                eType = bUseCurrent ? EProtestGRT.RCHBOI : EProtestGRT.RCHBOV;
                                GenericResponseTest oGenericReach = BuildProtestMacro( m_oPlan, eType, sName, 3, 3, cmbDistanceSense );
                                ResponseTestBinarySearch oBinSearch = oGenericReach.ResponseTest as ResponseTestBinarySearch;
                                oBinSearch.LimitValue.CurrentValue = 15;
                                if ( !bUseCurrent )
                                {
                                    oBinSearch.OffsetValue.CurrentValue = txtNomVoltage.DoubleValue;
                                    oBinSearch.OffsetDuration.CurrentValue = 60;
                                }
                                // The pulse is 10 (current) or 15 (voltage) plus the scaled delay.
                                // The delta time is the scaled delay, plus 10 in current mode
                                // only.
                                oBinSearch.PulseDuration.CurrentValue = ( bUseCurrent ? 10 : 15 ) + rDelay;
                                oBinSearch.Wait.CurrentValue = bUseCurrent ? 10 : 15;
                                oBinSearch.DeltaValue.CurrentValue = 0.01;
                                oBinSearch.DeltaTime.CurrentValue = rDelay + ( bUseCurrent ? 10 : 0 );

                                // With a reach of 3, the expected value is 9 / 3 = 3 in current
                                // mode and 9 * 3 = 27 in voltage mode. For "Ph-Ph" these halve to
                                // 1.5 and 13.5.
                                double expectedFaultValue = bUseCurrent ? nominalImpedance / rReach :
                                    nominalImpedance * rReach;

                                //Fix to the loop impedance expected values when testing P-P faults
                                if ( oImpFaultSpec.Label == "Ph-Ph" )
                                {
                                    expectedFaultValue = expectedFaultValue / 2;
                                }

                                oBinSearch.ExpectedValue.Value.CurrentValue = expectedFaultValue;
                                SetPercentTolerance( oBinSearch.ExpectedValue.Tolerance, txtDistanceTolerance.DoubleValue );

                                sName = SR.QTW_DistPlot( DISTANCE_FAULTS[ i ], j + 1, sPhase );
                                eType = bUseCurrent ? EProtestGRT.ZPLBOI : EProtestGRT.ZPLBOV;
                                // This plot test is kept in oGeneric because its fault calculation
                                // supplies the source states of the angle and reach tests below.
                                // It must therefore be fully configured before
                                // PerformFaultCalculation runs.
                                oGeneric = BuildProtestMacro( m_oPlan, eType, sName, 3, 3, cmbDistanceSense );
                                oBinSearch = oGeneric.ResponseTest as ResponseTestBinarySearch;
                                // The plot test's expected value and tolerance come from the
                                // current pickup and current tolerance entries, not from the zone
                                // reach.
                                oBinSearch.ExpectedValue.Value.CurrentValue = txtCurrPickup.DoubleValue;
                                SetPercentTolerance( oBinSearch.ExpectedValue.Tolerance, txtCurrTolerance.DoubleValue );

                                if ( !bUseCurrent )
                                {
                                    oBinSearch.OffsetValue.CurrentValue = txtNomVoltage.DoubleValue;
                                    oBinSearch.OffsetDuration.CurrentValue = 60;
                                }

                                oBinSearch.LimitValue.CurrentValue = 15;
                                oBinSearch.PulseDuration.CurrentValue = rDelay + ( bUseCurrent ? 10 : 15 );
                                oBinSearch.Wait.CurrentValue = bUseCurrent ? 10 : 15;
                                oBinSearch.DeltaValue.CurrentValue = 0.01;
                                oBinSearch.DeltaTime.CurrentValue = rDelay + ( bUseCurrent ? 10 : 0 );

                                #region FaultEquation
                                EFaultPhases eFaultPhase;
                                string sFaultEquation;
                                // The fault phases come from the ground or phase-phase table
                                // indexed by k, together with an equation text that matches the
                                // fault type. Any other label uses ABC and "V / I".
                                switch ( oImpFaultSpec.Label )
                                {
                                    case "Ph-G":
                                        eFaultPhase = DISTANCE_GROUND_PHASES[ k ];
                                        sFaultEquation = "V / (K*I)";
                                        break;
                                    case "Ph-Ph":
                                        eFaultPhase = DISTANCE_PHASE_PHASES[ k ];
                                        sFaultEquation = "V / (2*I)";
                                        break;
                                    default:
                                        eFaultPhase = EFaultPhases.ABC;
                                        sFaultEquation = "V / I";
                                        break;
                                }

                                oBinSearch.FaultPhases = eFaultPhase;
                                // This is set to GenerateAll so that the fault calculation below
                                // produces all source values.
                                oBinSearch.GenerateFaultSources = EGenerateFaultSources.GenerateAll;

                                ImpedanceInfo oImpInfo = oBinSearch.ImpedanceInfo;
                                oImpInfo.RelayFunctionName = oFunction.Label;
                                oImpInfo.FaultName = oImpFaultSpec.Label;
                                oImpInfo.ZoneName = oMhoZone.Label;                            
                                oImpInfo.FaultEquation = sFaultEquation;
                                oImpInfo.FaultValue.CurrentValue = nominalImpedance;

                                #endregion

                                oImpInfo.KFactor.CurrentValue = kR0R1;
                                const double lRange = 80;
                                const double step = 10;
                                // The sweep covers the zone angle plus or minus 80 in steps of 10.
                                // A whole-number angle of 75 gives the 17 points -5, 5, up to 155.
                                for ( double angle = rAngle - lRange; angle <= rAngle + lRange; angle += step )
                                {
                                    TestPoint oPoint = new TestPoint();
                                    oImpInfo.TestPoints.Add( oPoint );
                                    oPoint.Value.CurrentValue = angle;
                                    SetPercentTolerance( oPoint.Expected.Tolerance, txtDistanceTolerance.DoubleValue );
                                }

                                // Generate fault sources calculates the sequence impedances.  
                                oGeneric.PerformFaultCalculation();

                                // The six source entries of the plot test are the template for the
                                // angle and reach tests. Each of those tests receives its own
                                // Clone result rather than the plot test's instance, so edits here
                                // leave the plot test's states untouched.
                                for ( int l = 0; l < 6; l++ )
                                {
                                    SourceStateInfo oSSInfoAngle = (SourceStateInfo)oGeneric.SourceInfo[ l ].ActionInfo.Clone();
                                    SourceStateInfo oSSInfoReach = (SourceStateInfo)oGeneric.SourceInfo[ l ].ActionInfo.Clone();
                                    // Sources held at steady state in the plot test are passed on
                                    // unchanged. Every other source gets adjusted phases and
                                    // actions.
                                    if ( oGeneric.SourceInfo[ l ].AmplitudeAction != EAmplitudeAction.SteadyState )
                                    {
                                        double dfPhase = oSSInfoAngle.Phase.CurrentValue;
                                        dfPhase += oImpInfo.PhaseCompAngle.CurrentValue;
                                        dfPhase = Obsaro.Util.Complex.Polar.Deg.Normalize( dfPhase );
                                        oSSInfoAngle.Phase.CurrentValue = dfPhase;
                                        // The angle test places the amplitude just inside the
                                        // expected reach: an expected value of 3 gives about 3.158
                                        // in current mode, and 27 gives 25.65 in voltage mode.
                                        oSSInfoAngle.Amplitude.CurrentValue = bUseCurrent ? expectedFaultValue / .95 : expectedFaultValue * .95;
                                        oGenericAngle.SourceInfo[ l ].AmplitudeAction = EAmplitudeAction.SteadyState;
                                        // The phase action is SetToAngleOffset only when the
                                        // compensated, normalized phase is exactly 0.
                                        oGenericAngle.SourceInfo[ l ].PhaseAction = dfPhase == 0 ? EPhaseAction.SetToAngleOffset : EPhaseAction.SteadyState;

                                        // The reach test's phase adds the angle ramp's start
                                        // offset on top of the compensated phase, normalized
                                        // again. Its phase is then varied, and its amplitude
                                        // action copies the plot test's.
                                        dfPhase += oRampAngle.OffsetValue.CurrentValue;
                                        oSSInfoReach.Phase.CurrentValue = Obsaro.Util.Complex.Polar.Deg.Normalize( dfPhase );
                                        oGenericReach.SourceInfo[ l ].PhaseAction = EPhaseAction.Vary;
                                        oGenericReach.SourceInfo[ l ].AmplitudeAction = oGeneric.SourceInfo[ l ].AmplitudeAction;
                                    }
                                    oGenericAngle.SourceInfo[ l ].ActionInfo = oSSInfoAngle;
                                    oGenericReach.SourceInfo[ l ].ActionInfo = oSSInfoReach;
                                }
                            }
                        }
                        #endregion

                        // The row advances once per zone, whether or not any phase produced tests
                        // for it.
                        iz++;
                    }
                }
            }
        }

        /// <summary>
        /// Adds one synchronising test: an angle-ramp sync-check when the sync-check option is
        /// selected, otherwise an automatic synchronising test.
        /// </summary>
        private void BuildSync()
        {
            BuildDocumentsStep( SR.QTW_DocSync );
            if ( rbSyncCheck.Checked )
            {
                GenericResponseTest oGeneric = BuildProtestMacro( m_oPlan, EProtestGRT.CLOSEA,
                    SR.QTW_SyncCheck, 3, 3, cmbSyncSense );
                ResponseTestRampAngle oRampAngle = oGeneric.ResponseTest as ResponseTestRampAngle;
                oRampAngle.OffsetDuration.CurrentValue = 300;
                oRampAngle.DeltaValue.CurrentValue = 0.5;
                oRampAngle.DeltaTime.CurrentValue = 30;
                // The ramp limit is 150 percent of the close angle, so 20 gives a limit of 30.
                oRampAngle.LimitValue.CurrentValue = 1.5 * txtSyncCloseAngle.DoubleValue;
                oRampAngle.CloseAngle.CurrentValue = txtSyncCloseAngle.DoubleValue;
            }
            else
            {
                GenericResponseTest oGeneric = BuildProtestMacro( m_oPlan,
                    EProtestGRT.ASYNCH, SR.QTW_AutoSync, 3, 3, cmbSyncSense );
                ResponseTestAsynch oSync = oGeneric.ResponseTest as ResponseTestAsynch;

                // The offset is the reciprocal of the reference frequency, about 0.01667 at 60.
                // The test value adds the slip entry to that same reciprocal.
                oSync.OffsetValue.CurrentValue = 1 / m_dfReferenceFrequency;
                oSync.OffsetDuration.CurrentValue = 100;
                oSync.TestValue.CurrentValue = 1 / m_dfReferenceFrequency + txtSyncSlipF.DoubleValue;
                oSync.InitialPhaseOffset.CurrentValue = 0;
                // Three sync attempts are configured, with the initial phase offset set to 0.
                oSync.SyncAttempts.CurrentValue = 3;
                oSync.CBClosingTime.CurrentValue = txtSyncBkrClose.DoubleValue;
                oSync.OutputOperateTime.CurrentValue = txtSyncOperate.DoubleValue;
            }
        }
    }
}
