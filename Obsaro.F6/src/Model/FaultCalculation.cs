using System;

using Obsaro.Infrastructure;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Peacefully isolates the logic of determining the amplitudes, phase angles,
    /// and polarities of a multiple phase fault waveforms.
    /// 
    /// Note on Actions: if the action is Polar, the result must be applied to all
    /// sources - both fault and no-fault. If the action is Cartesian, the result
    /// should only be applied to the fault calc.
    /// </summary>
    public class FaultCalculation
    {
        private Relay m_oRelay;
        private GenericResponseTest m_oGRT;
        private int[] m_aiCurrentSources;
        private int[] m_aiVoltageSources;
        /// <summary>
        /// Number of current outputs the test uses. This is 0 when a non-impedance test acts on
        /// voltage.
        /// </summary>
        private int m_icCurrents;
        private int m_icVoltages;
        private EFaultPhases m_eFault;
        private bool m_bIsCurrent;
        private int m_icFaultPhases;
        /// <summary>
        /// Index 0/1/2 for phase A/B/C. It is -1 for an unrecognized fault, which would make the
        /// name indexing in SetupCurrentMapping throw.
        /// </summary>
        private int m_ixFirstFaultPhase;

        /// <summary>
        /// Set after SetupSourceMapping() if there was
        /// adequate resources for setting up the sources.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Create the calculator for the given test
        /// </summary>
        public FaultCalculation(GenericResponseTest oTest)
        {
            m_oGRT = oTest;
            m_oRelay = oTest.Relay;
            m_bIsCurrent = oTest.ResponseTest.ActionType == EActionType.Current;
        }

        /// <summary>
        /// Create the Source to Index mapping
        /// The basic assumptions in this mapping are that if the sources are
        /// plentiful, then all wiring is available. However, if the sources
        /// are limited, then %C is used for current, if available. If not,
        /// %3I0 is used. If not, the phases are used: %Ta must be there.
        /// For voltages: %P will be used as is. If there are not enough %P,
        /// then %Ta, %Tb will be tried. For current-polarized impedance tests,
        /// %C and %P may be swapped.
        /// </summary>
        public void SetupSourceMapping()
        {
            // Figure out how many sources are needed
            // Start with VT wires: if 2, then no residual
            m_icVoltages = m_oRelay.DefaultVTConnect == EVTConnect.Delta ? 2 : 3;

            // CT wires controled by source count
            m_icCurrents = m_oGRT.ResponseTest.CurrentSourceCount;

            // Remove wires that don't match test target
            // e.g., we are testing %IA and %Ib is available - just ignore
            if (!m_oGRT.ResponseTest.IsImpedanceTest)
            {
                if (m_oGRT.ResponseTest.ActionType != EActionType.Current) m_icCurrents = 0;
                if (m_oGRT.ResponseTest.ActionType != EActionType.Voltage) m_icVoltages = 0;
            }

            // Depends on what we are fault testing
            m_eFault = m_oGRT.ResponseTest.FaultPhases;
            // These must be set before the arrays and the mapping, because SetupCurrentMapping and
            // IsFaultSource read them.
            m_icFaultPhases = PhaseCount;
            m_ixFirstFaultPhase = FirstFaultingPhase;

            // Allocate space
            m_aiCurrentSources = new int[m_icCurrents];
            m_aiVoltageSources = new int[m_icVoltages];

            // Now see if there are enough sources
            int icCurrentSources = m_oGRT.GetSourceCount(true);
            int icVoltageSources = m_oGRT.GetSourceCount(false);

            // We're out of luck if there are not 
            if (icCurrentSources < m_icVoltages) return;

            // Assign the voltages in order for now
            int ix = 0;
            foreach (Source oSource in m_oGRT.Sources)
            {
                // Voltage outputs are taken in the order of m_oGRT.Sources; any outputs beyond
                // those needed are ignored.
                if (oSource.IsVoltageSource && ix < m_icVoltages)
                {
                    m_aiVoltageSources[ix++] = oSource.Index;
                }
            }

            // We're out of luck if there are not 
            if (icVoltageSources < m_icCurrents) return;

            // Lucky us - we have exactly the required amount
            if (icVoltageSources == m_icCurrents)
            {
                ix = 0;
                foreach (Source oSource in m_oGRT.Sources)
                {
                    if (oSource.IsAnyCurrentSource && ix < m_icCurrents)
                    {
                        m_aiCurrentSources[ix++] = oSource.Index;
                    }
                }
            }
            else
            {
                // Find the mapping. Try phase naming first, then numbers.
                if (!SetupCurrentMapping(false))
                    if (!SetupCurrentMapping(true)) return;
            }


            // If we made it this far, we're good to go
            IsValid = true;
        }


        /// <summary>
        /// Figure out the CT source mapping. Ok, I'm cheating
        /// here to save codes: we will try to assign %C or '1'
        /// for the first current source, then %3I0 or '2' for
        /// the second, and then %A or '3' for the third. If that
        /// succeeds, we're good, otherwise recurse once to try
        /// the numbers if we are doing the phases.
        /// </summary>
        private bool SetupCurrentMapping(bool bUseNumbers)
        {
            // What we need
            int ix = 0;
            string sNames;
            if (bUseNumbers) sNames = "123456789";
            else sNames = InstrumentConfiguration.GetDefaultSourceNames(m_icCurrents, m_oRelay);

            // Only counts 1 to 3 assign anything; any other count returns true with the array left
            // at its zero defaults.
            switch (m_icCurrents)
            {
                case 1:
                    if (!AssignCurrent(ix++, sNames[m_ixFirstFaultPhase])) return false;
                    break;
                case 2:
                    if (!AssignCurrent(ix++, sNames[m_ixFirstFaultPhase])) return false;
                    // For a two-phase fault the second current is the next phase, wrapping around;
                    // for example C (2) wraps to A (0).
                    if (!AssignCurrent(ix++, sNames[(m_ixFirstFaultPhase + 1) % 3])) return false;
                    break;
                case 3:
                    if (!AssignCurrent(ix++, sNames[0])) return false;
                    if (!AssignCurrent(ix++, sNames[1])) return false;
                    if (!AssignCurrent(ix++, sNames[2])) return false;
                    break;
            }
            return true;
        }


        /// <summary>
        /// Helper method to assign %C ('1') etc, as necessary.
        /// Return false if cannot assign.
        /// </summary>
        private bool AssignCurrent(int ix, char cName)
        {
            // Sources are looked up by the name "T" followed by the character, for example "T1"
            // when digit names are used.
            Source oSource = m_oGRT.FindSourceByPhase("T" + cName);
            if (oSource == null) return false;
            m_aiCurrentSources[ix] = oSource.Index;
            return true;
        }


        /// <summary>
        /// Apply the calculations using the personality created in the
        /// SetupSourceMapping() call. This can be called on a changing
        /// GenericResponseTest, as long as the nature of the fault does
        /// not change i.e. the number of voltage and current sources 
        /// does not change - nor the sense of rotation.
        /// 
        /// The cases explored are (n/r = not relevant, n/a = not applicable,
        /// na = non-faulting, f = faulting, -> = action, * by amplitude = electromechanical):
        /// 
        ///                     P1AG                P2A-Bg              P3ABG
        ///Ia1    fixed           action*             action*             action*
        ///Ia2    na              fixed               action*             action*
        ///Ia3    na              fixed               fixed               action*
        ///Ma1    n/a             n/a                 n/a                 n/a
        ///Ma2    n/a             n/a                 n/a                 n/a
        ///Ma3    n/a             n/a                 n/a                 n/a
        ///
        ///Va1    Ia2=f           In1=f (or nothing)  Vbc=f               fixed
        ///Va2    Ia3=f           In2=na (or nothing) Vca=f               fixed
        ///Va3    Va1=f           In3=na (or nothing) Vab=f               fixed
        ///
        ///and the 1/2/3ph and I0/ia/2ph variants:
        ///
        ///A1  i(P)+Ia         I(P)2+Ia+-120       I(P)2+Ia+-120       I(P)2+Ia/3/2
        ///A2  Ia+180          i(P)3+Ia+-120       I(P)3+Ia+-120       I(P)3+Ia+-120
        ///A3  Ia+180          Ia+180              I(P)X+Ia+-120       I(P)X+Ia+-120
        ///
        ///V1  Ia+180          I(P)2+Ia+-120       Vbc+(Ia2)+P2        Va/2 + 30
        ///V2  Ia+180          Ia+180              Vca+(Ia3)-P2        (P3>90)?150:-150
        ///V3  Vc+150          Ia+180              Vab+(Ia3)-P2
        ///
        /// In short, the main concept is that the faulting phases are assigned in some regular fashion,
        /// but that actions may be added to the fault calculations as required. If the faulting phases
        /// are assigned electromechanically, then the fault must be formed by the %Pcomp setting.
        /// All other phases must be fixed.
        /// 
        /// </summary>
        public void ApplyCalculations()
        {
            double dIFault = 0;
            double dVPrefault = 0;
            // A counter-clockwise rotation steps the phase angles by -120 degrees instead of +120.
            bool bIsCCWRotation = (m_oRelay.PhaseRotation == ERotation.Reverse);
            double dSourceAngleInc = bIsCCWRotation ? -120 : 120;
            bool bIsImpedance = m_oGRT.ResponseTest.IsImpedanceTest;
            if (bIsImpedance)
            {
                ImpedanceInfo oInfo = ((ResponseTestSearchBase)m_oGRT.ResponseTest).ImpedanceInfo;

                // The compensation angle is updated even when the mapping is invalid, so impedance
                // settings change before the IsValid check.
                oInfo.DefaultPhaseCompAngle = CalculateActionCompAngle();

                dIFault = oInfo.FaultValue.CurrentValue;
            }

            // We're done unless the setup created enough sources for us
            if (!IsValid) return;

            // The case for P1AG, P2A-Bg, and P3ABg - apply the common CT separation
            for (int ix = 0; ix < m_icCurrents; ix++)
            {
                var oInfo = m_oGRT.SourceInfo[m_aiCurrentSources[ix]];
                // IsFaultSource returns true for every index when fewer than three currents are
                // used.
                bool bIsFaultSource = IsFaultSource(ix, m_icCurrents);
                bool bIsFaultingImpedanceSource = bIsFaultSource && bIsImpedance;
                oInfo.AmplitudeAction = EAmplitudeAction.Fixed;
                // Each pass resets the amplitude to 0 and clears any formula, so values left by an
                // earlier call never carry over.
                oInfo.ActionInfo.Amplitude.SetCurrentValueAndClearFormula(0);
                oInfo.PhaseAction = EPhaseAction.Fixed;

                double dAngle = dSourceAngleInc * ix;
                if (bIsFaultSource)
                {
                    if (m_bIsCurrent)
                    {
                        // Impedance polarizer has phase action; note: P1PG has 2 actions
                        if (bIsFaultingImpedanceSource)
                        {
                            oInfo.PhaseAction = ix == m_ixFirstFaultPhase ? EPhaseAction.Fixed : EPhaseAction.Action;
                        }
                        
                        oInfo.AmplitudeAction = EAmplitudeAction.Action;
                        if (m_icFaultPhases == 2)
                        {
                            if (bIsImpedance)
                            {
                                dAngle = ix == m_ixFirstFaultPhase ? 0 : 180;
                            }
                            else if (ix != m_ixFirstFaultPhase) dAngle += dSourceAngleInc / 2;
                        }
                        else
                        {
                            if (bIsImpedance && ix == m_ixFirstFaultPhase) dAngle = 0;
                        }
                        // Positive angles are folded to the range (-360, 0]; for example 120
                        // becomes -240.
                        if (dAngle > 0) dAngle -= 360;
                    }
                    else
                    {
                        // Polarizer - amplitude is V, phase angles are fixed (at 0/180 or otherwise)
                        oInfo.ActionInfo.Amplitude.CurrentValue = dIFault;

                        if (m_icFaultPhases != 3)
                        {
                            dAngle = ix == m_ixFirstFaultPhase ? 0 : 180;
                        }
                    }
                }
                else if (m_bIsCurrent)
                {
                    if (m_icFaultPhases == 2)
                    {
                        // A non-faulted current in a two-phase fault is mirrored, for example 240
                        // becomes -240.
                        dAngle *= -1;
                    }
                }

                if (!m_bIsCurrent && m_icFaultPhases == 1)
                {
                    // For a one-phase voltage fault the angles are rotated so that the faulted
                    // phase sits at 0.
                    dAngle -= m_ixFirstFaultPhase * dSourceAngleInc;
                }

                if (oInfo.AmplitudeAction == EAmplitudeAction.Action || oInfo.AmplitudeAction == EAmplitudeAction.ActionMultiplier)
                {
                    // The action angle offset is added only to outputs whose amplitude is the
                    // action.
                    dAngle += m_oGRT.ResponseTest.ActionAngleOffset.CurrentValue;
                }
                oInfo.ActionInfo.Phase.SetCurrentValueAndClearFormula(Complex.Polar.Deg.Normalize(dAngle));
            }

            // For the posterity after we enter the loop below
            double dVoltage = m_oRelay.NominalLineNeutralVoltage;
            
            // This has been computed already if the fault model is 2AG, but not elsewise
            if (m_bIsCurrent && m_icFaultPhases == 2)
            {
                // Turns the fault value and the nominal voltage into a phase offset and a
                // half-magnitude. For example, dIFault=3 and dVoltage=4 give about 36.87 degrees
                // and 2.5.
                dVPrefault = (bIsCCWRotation ? 1 : -1) * Math.Atan2(dIFault, dVoltage) * 180 / Math.PI;
                dIFault = Math.Sqrt(dIFault * dIFault + dVoltage * dVoltage) / 2;
            }

            for (int ix = 0; ix < m_icVoltages; ix++)
            {
                var oInfo = m_oGRT.SourceInfo[m_aiVoltageSources[ix]];
                // Passing -1 skips the fewer-than-three rule, so voltages follow the phase rules
                // only.
                bool bIsFaultSource = IsFaultSource(ix, -1);
                oInfo.AmplitudeAction = EAmplitudeAction.Fixed;
                oInfo.ActionInfo.Amplitude.SetCurrentValueAndClearFormula(dVoltage);
                oInfo.PhaseAction = EPhaseAction.Fixed;

                double dAngle = dSourceAngleInc * ix;
                if (bIsFaultSource)
                {
                    // Throw the faulting source in
                    if (m_bIsCurrent)
                    {
                        // Amplitude is abc current, phase are as for the source
                        oInfo.ActionInfo.Amplitude.CurrentValue = dIFault;
                        if (m_icFaultPhases == 2)
                        {
                            // The base angle is ±300 degrees plus the first fault phase step. The
                            // two faulted voltages are then split by ±dVPrefault.
                            dAngle = bIsCCWRotation ? 300 : -300;
                            dAngle += dSourceAngleInc * m_ixFirstFaultPhase;
                            if (ix == m_ixFirstFaultPhase) dAngle += dVPrefault;
                            else dAngle -= dVPrefault;
                        }
                    }
                    else
                    {
                        oInfo.AmplitudeAction = EAmplitudeAction.Action;
                        if (m_icFaultPhases == 2) dAngle = (ix == m_ixFirstFaultPhase) == bIsCCWRotation ? -150 : 150;
                    }
                }
                else if (!m_bIsCurrent && m_icFaultPhases == 2)
                {
                    dAngle = 0;
                }


                if (!m_bIsCurrent)
                {
                    // For voltage tests, any output whose angle is not exactly 0 gets a phase
                    // action.
                    oInfo.PhaseAction = dAngle == 0 ? EPhaseAction.Fixed : EPhaseAction.Action;
                }

                if (oInfo.AmplitudeAction == EAmplitudeAction.Action || oInfo.AmplitudeAction == EAmplitudeAction.ActionMultiplier)
                {
                    dAngle += m_oGRT.ResponseTest.ActionAngleOffset.CurrentValue;
                }

                oInfo.ActionInfo.Phase.SetCurrentValueAndClearFormula(Complex.Polar.Deg.Normalize(dAngle));
            }
        }

        /// <summary>
        /// Compute the phase comp for the fault case:
        /// 2AG AG/BG -> 120 (or 90 if V)
        /// 2AG BC    -> 30
        /// Otherwise (1AG, 3AB/BC/CA/ABG, 2AG/CA/ABG) use element setting, 0/120/240
        /// </summary>
        private int CalculateActionCompAngle()
        {
            bool bIsCCWRotation = (m_oRelay.PhaseRotation == ERotation.Reverse);
            int iSourceAngleInc = bIsCCWRotation ? -120 : 120;
            int iAngle = 0;
            if (m_icFaultPhases == 2 && !m_bIsCurrent)
            {
                // A two-phase voltage fault uses ±90 degrees and ignores the first fault phase.
                iAngle = bIsCCWRotation ? 90 : -90;
            }
            else
            {
                if (m_icFaultPhases == 2) iAngle = bIsCCWRotation ? 30 : -30;
                iAngle += iSourceAngleInc * m_ixFirstFaultPhase;
                // The result is kept in (-360, 0]; for example phase B with counter-clockwise
                // rotation gives -120.
                if (iAngle > 0) iAngle -= 360;
            }
            return iAngle;
        }

        private int PhaseCount
        {
            get
            {
                switch (m_eFault)
                {
                    case EFaultPhases.ABC:
                        return 3;
                    case EFaultPhases.AB:
                    case EFaultPhases.BC:
                    case EFaultPhases.CA:
                        return 2;
                    case EFaultPhases.AN:
                    case EFaultPhases.BN:
                    case EFaultPhases.CN:
                        return 1;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Get the first faulting phase: 0/1/2 == A/B/C
        /// </summary>
        private int FirstFaultingPhase
        {
            get
            {
                switch (m_eFault)
                {
                    case EFaultPhases.ABC:
                        return 0;
                    case EFaultPhases.AB:
                        return 0;
                    case EFaultPhases.BC:
                        return 1;
                    case EFaultPhases.CA:
                        return 2;
                    case EFaultPhases.AN:
                        return 0;
                    case EFaultPhases.BN:
                        return 1;
                    case EFaultPhases.CN:
                        return 2;
                    default:
                        return -1;
                }
            }
        }

        /// <summary>
        /// Return True if the given source is a fault source
        /// given the logic herein.
        /// </summary>
        private bool IsFaultSource(int ixSource, int icCurrentSources)
        {
            // Impedance polarizers are always in the unfaulting state (which we call faulting)
            if (icCurrentSources >= 0 && icCurrentSources < 3) return true;

            // AG/ABC
            if (m_icFaultPhases == 1) return ixSource == m_ixFirstFaultPhase;
            
            // BC/BG
            // AG/BG
            if (m_icFaultPhases == 2) return ixSource != ((m_ixFirstFaultPhase + 2) % 3);

            // ABG/ABC
            if (m_icFaultPhases == 3) return true;

            // nothing...
            return false;
        }

        /// <summary>
        /// Returns true if the source is part of the mapping performed in this
        /// optional/plentiful fault calculator.
        /// </summary>
        public bool IsControlled(int ixSource)
        {
            // Always false before a successful setup, even when the arrays hold partial mappings.
            if (!IsValid) return false;
            foreach (int iCS in m_aiCurrentSources)
                if (iCS == ixSource) return true;
            foreach (int iVS in m_aiVoltageSources)
                if (iVS == ixSource) return true;
            return false;
        }
    }
}
