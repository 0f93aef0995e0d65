using System;

namespace Obsaro.FControl.PowerSystemModelControls
{
    #region Public Enumerations

    /// <summary>
    /// Configuration Type
    /// </summary>
    public enum Configuration
    {
        /// <summary>
        /// SingleLine
        /// </summary>
        SingleLine = 0,
        /// <summary>
        /// ParallelLine
        /// </summary>
        ParallelLine = 1,
        /// <summary>
        /// SingleLineWithTap
        /// </summary>
        SingleLineWithTap = 2,
        /// <summary>
        /// ParallelLineWithTap
        /// </summary>
        ParallelLineWithTap = 3,
        /// <summary>
        /// RadialLine
        /// </summary>
        RadialLine = 4,
        /// <summary>
        /// Names the screens (020) and the F6 model (013) use for the same layouts
        /// </summary>
        SingleLineModel = SingleLine,
        Simple = SingleLine,
        SingleLineSeriesCapacitor = SingleLine,
        SINGLE_LINE = SingleLine,
        ParallelModel = ParallelLine,
        Parallel = ParallelLine,
        ParallelLineSeriesCapacitor = ParallelLine,
        PARALLEL_LINE = ParallelLine,
        SimpleTap = SingleLineWithTap,
        PiSectionSeriesCapacitor = SingleLineWithTap,
        SINGLE_LINE_TAP = SingleLineWithTap,
        ParallelModelWithTap = ParallelLineWithTap,
        ParallelTap = ParallelLineWithTap,
        ThreeLoadCenterSystem = ParallelLineWithTap,
        PARALLEL_LINE_TAP = ParallelLineWithTap,
        Radial = RadialLine,
        DelayedAutoReclosing = RadialLine
    };

    /// <summary>
    /// FaultType
    /// </summary>
    public enum FaultType
    {
        /// <summary>
        /// PhaseToNeutral or Phase
        /// </summary>
        PhaseToNeutral = 0,
        /// <summary>
        /// PhaseToPhase
        /// </summary>
        PhaseToPhase = 1,
        /// <summary>
        /// PhaseToPhaseToNeutral
        /// </summary>
        PhaseToPhaseToNeutral = 2,
        /// <summary>
        /// ThreePhase
        /// </summary>
        ThreePhase = 3
    };

    /// <summary>
    /// ParmeterType
    /// </summary>
    public enum ParmeterType
    {
        /// <summary>
        /// Voltage
        /// </summary>
        Voltage = 0,
        /// <summary>
        /// Current
        /// </summary>
        Current = 1,
        /// <summary>
        /// Impedance
        /// </summary>
        Impedance = 2,
        /// <summary>
        /// Magnitude and angle
        /// </summary>
        MAG_ANG = 3
    };

    #endregion

    /// <summary>
    ///  This class provides methods for all calculation requirements of Power SystemModelControl.
    /// </summary>
    /// <remarks>
    /// This class provides different calculation methods.
    /// CalculateCTRPTRRatio calculates Total Ratio based on CTPR primary and Secondary.
    /// </remarks>
    public class Calculation
    {
        /// <summary>
        /// Initializes a new instance of the Calculation class.
        /// </summary>
        public Calculation()
        {

        }

        /// <summary>
        /// Calculates Total Ratio based on CTPR primary and Secondary
        /// </summary>
        /// <param name="PTR_Primary">primary of PTR portion of Total Ratio</param>
        /// <param name="PTR_Secondary">secondary of PTR portion of Total Ratio</param>
        /// <param name="CTR_Primary">primary of CTR portion of Total Ratio</param>
        /// <param name="CTR_Secondary">Secondary of CTR portion of Total Ratio</param>
        /// <param name="SecondaryToPrimary">condition for checking the need of updating TotalRatio</param>
        public void CalculateCTRPTRRatio(double PTR_Primary, double PTR_Secondary, double CTR_Primary, double CTR_Secondary, bool SecondaryToPrimary)
        {
            // Both totals start at 1 only as declared values. Each is overwritten at once by a
            // plain double division, so a zero secondary gives Infinity or NaN rather than an
            // exception.
            double cTRTotal = 1, pTRTotal = 1;
            pTRTotal = PTR_Primary / PTR_Secondary;
            cTRTotal = CTR_Primary / CTR_Secondary;
            // Gives the impedance ratio PT/CT. For example, PT 110000/110 = 1000 and CT 600/5 =
            // 120 give 1000 / 120 ≈ 8.33.
            CTRPTR = pTRTotal / cTRTotal;
            // For primary-to-secondary conversion the factor is inverted, so the example above
            // becomes 120 / 1000 = 0.12.
            if (!SecondaryToPrimary)
            {
                CTRPTR = 1 / CTRPTR;
            }
        }

        /// <summary>
        /// Calculates Total Ratio based on CTPR primary and Secondary
        /// </summary>
        /// <param name="PTR_Primary">primary of PTR portion of Total Ratio</param>
        /// <param name="PTR_Secondary">secondary of PTR portion of Total Ratio</param>
        /// <param name="CTR_Primary">primary of CTR portion of Total Ratio</param>
        /// <param name="CTR_Secondary">Secondary of CTR portion of Total Ratio</param>
        /// <param name="SecondaryToPrimary">condition for checking the need of updating TotalRatio</param>
        /// <param name="ParameterType">ParmeterType</param>
        public void CalculateCTRPTRRatio(double PTR_Primary, double PTR_Secondary, double CTR_Primary, double CTR_Secondary, bool SecondaryToPrimary, byte ParameterType)
        {
            // Same ratio totals as the overload above. A zero secondary gives Infinity or NaN here
            // too.
            double cTRTotal = 1, pTRTotal = 1;
            pTRTotal = PTR_Primary / PTR_Secondary;
            cTRTotal = CTR_Primary / CTR_Secondary;

            // Selects the factor by quantity. Voltage scales by the PT ratio only, current by the
            // CT ratio only, and impedance by PT/CT.
            if (SecondaryToPrimary)
            {
                if (ParameterType == Convert.ToByte(ParmeterType.Voltage)) //Voltage
                {
                    // With PT 110000/110 the factor is 1000, so 66 V secondary becomes 66000 V
                    // primary.
                    CTRPTR = pTRTotal;
                }
                else if (ParameterType == Convert.ToByte(ParmeterType.Current)) //Current
                {
                    // With CT 600/5 the factor is 120, so 5 A secondary becomes 600 A primary.
                    CTRPTR = cTRTotal;
                }
                else if ((ParameterType == Convert.ToByte(ParmeterType.Impedance)) || (ParameterType == Convert.ToByte(ParmeterType.Impedance))) //Impedance
                {
                    CTRPTR = pTRTotal / cTRTotal;
                }

            }
            // The byte codes 0, 1 and 2 match the ParmeterType values Voltage, Current and
            // Impedance. Any other code leaves CTRPTR at its previous value in either direction.
            if (!SecondaryToPrimary)
            {
                if (ParameterType == 0)
                {
                    CTRPTR = 1 / pTRTotal;
                }
                else if (ParameterType == 1)
                {
                    CTRPTR = 1 / cTRTotal;
                }
                else if (ParameterType == 2)
                {
                    // This is the reciprocal of the impedance factor above: 120 / 1000 = 0.12 for
                    // the example transformers.
                    CTRPTR = cTRTotal / pTRTotal;
                }

            }
        }

        /// <summary>
        /// Initial value is One.
        /// </summary>
        public double CTRPTR = 1;
    }

}
