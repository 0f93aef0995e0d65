using Obsaro.Infrastructure;
using Obsaro.Units;
using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class that holds the valid range in seconds used by the UI to validate user input step times
    /// Given a frequency and display units.
    /// </summary>
    public class ValidTestTimingRange
    {
        // Construct the valid ranges based on EPSTestStepType.
        public ValidTestTimingRange(EPSTestStepType eTestType, EDisplayUnitsTime eUnitsTime, double dReferenceFreq)
        {

            // Seconds is the fallback for any time unit not named in the switch below.
            double dUnitsFactor = 1.0; // assumes time inputs are in seconds
            switch (eUnitsTime)
            {
                case EDisplayUnitsTime.Cycles:
                    // Cycles use 1000 / frequency, e.g. 1000 / 60 gives about 16.67 at 60 Hz.
                    dUnitsFactor = (1000.0 / dReferenceFreq); // Hard coded in relation to 1000ms... If time units change this will need to be updated.
                    break;
                case EDisplayUnitsTime.Samples:
                    // Samples use 1 / frequency, e.g. 1 / 50 gives 0.02 at 50 Hz.
                    dUnitsFactor = dUnitsFactor / dReferenceFreq;
                    break;
                default:
                    dUnitsFactor = 1.0;
                    break;
            }

            // Every time range is rounded to this many decimals, so the limits match what the user
            // can enter.
            int iDecimal = TimeUnitsConverter.Instance.Precision(eUnitsTime); // How many decimal places can the user enter?

            switch (eTestType)
            {
                // Step types not listed leave all five ranges at their zero defaults.
                default:
                    break;

                case EPSTestStepType.CurrentChar:
                    this.PrefaultDuration = new ValidTimeRange(30, 1.0, 3600, dUnitsFactor, iDecimal);
                    // The default fault duration scales with frequency: 60 * 60 = 3600 at 60 Hz
                    // before the units factor is applied.
                    this.FaultDuration = new ValidTimeRange(60 * dReferenceFreq, 0, 100000, dUnitsFactor, iDecimal);
                    // The multiplier is unitless, so it uses a factor of 1 and a fixed two
                    // decimals whatever the time units.
                    this.Multiplier = new ValidTimeRange(0.0, 0, 3.0, 1.0, 2);
                    this.CBTripTime = new ValidTimeRange(3.0, 0, 10, dUnitsFactor, iDecimal);
                    this.TimeBetweenShots = new ValidTimeRange(3.0 * dReferenceFreq, 0, 3600, dUnitsFactor, iDecimal);
                    break;

                case EPSTestStepType.DifferentialTime:
                case EPSTestStepType.DifferentialChar:
                    // Differential types share one set of ranges; the defaults are half the
                    // reference frequency, e.g. 30 at 60 Hz.
                    this.PrefaultDuration = new ValidTimeRange(dReferenceFreq / 2, 0, 120, dUnitsFactor, iDecimal);
                    // Here the minimum fault duration, 3, is nonzero.
                    this.FaultDuration = new ValidTimeRange(dReferenceFreq / 2, 3, 100, dUnitsFactor, iDecimal);
                    this.CBTripTime = new ValidTimeRange(0, 0, 60, dUnitsFactor, iDecimal);
                    this.TimeBetweenShots = new ValidTimeRange(dReferenceFreq / 2.0, 0, 120, dUnitsFactor, iDecimal);
                    break;

                case EPSTestStepType.Directional:
                    // Directional leaves Multiplier at its zero default.
                    this.PrefaultDuration = new ValidTimeRange(dReferenceFreq * 1, 0, 120, dUnitsFactor, iDecimal);
                    this.FaultDuration = new ValidTimeRange(dReferenceFreq / 2.0, 0, 100000, dUnitsFactor, iDecimal);
                    this.CBTripTime = new ValidTimeRange(0, 0, 60, dUnitsFactor, iDecimal);
                    this.TimeBetweenShots = new ValidTimeRange(dReferenceFreq * 1, 0, 6000, dUnitsFactor, iDecimal);
                    break;

                case EPSTestStepType.ImpedanceTime:
                case EPSTestStepType.ImpedanceMTA:
                case EPSTestStepType.ImpedanceChar:
                    // These types replace the frequency-based factor with the converter's own
                    // units factor, so the raw values are in seconds.
                    dUnitsFactor = TimeUnitsConverter.Instance.UnitsFactor(eUnitsTime);
                    this.PrefaultDuration = new ValidTimeRange(0.7, 0.02, 120, dUnitsFactor, iDecimal);
                    this.FaultDuration = new ValidTimeRange(3.0, 0.05, 20, dUnitsFactor, iDecimal);
                    this.Multiplier = new ValidTimeRange(1.1, 0.0, 10.0, 1.0, 2);
                    this.CBTripTime = new ValidTimeRange(0, 0, 1, dUnitsFactor, iDecimal);
                    this.TimeBetweenShots = new ValidTimeRange(0.2, 0, 10, dUnitsFactor, iDecimal);
                    break;

                case EPSTestStepType.VoltageChar:
                case EPSTestStepType.FrequencyChar:
                case EPSTestStepType.VoltsPerHzChar:
#pragma warning disable 0429
                    // As with the impedance types, the frequency-based factor from above is
                    // replaced here.
                    dUnitsFactor = TimeUnitsConverter.Instance.UnitsFactor(eUnitsTime);
                    this.PrefaultDuration = new ValidTimeRange(0.5, 0, 60, dUnitsFactor, iDecimal);
                    // The 2147 upper bound is kept as written.
                    this.FaultDuration = new ValidTimeRange(60.0, 0, 2147, dUnitsFactor, iDecimal);
                    this.Multiplier = new ValidTimeRange(1.5, 0.0, 5.0, 1.0, 2);
                    this.CBTripTime = new ValidTimeRange(0.1, 0, 60, dUnitsFactor, iDecimal);
                    this.TimeBetweenShots = new ValidTimeRange(3.0, 0, 600, dUnitsFactor, iDecimal);
                    break;
#pragma warning restore 0429

            } // switch

        } // ValidTestTimingRange


        #region Properties

        /// <summary>
        /// These are read-only and set only in the constructor; any one not set for the step type
        /// stays at Min = Max = Default = 0.
        /// </summary>
        public ValidTimeRange PrefaultDuration { get; }

        public ValidTimeRange FaultDuration { get; }

        public ValidTimeRange Multiplier { get; }

        public ValidTimeRange CBTripTime { get; }

        public ValidTimeRange TimeBetweenShots { get; }

        #endregion Properties


        /// <summary>
        /// The limits are stored already converted to display units and rounded; they are not
        /// converted back.
        /// </summary>
        public struct ValidTimeRange
        {
            #region constr.

            /// <summary>
            /// Means of converting test coordinates of samples, cycles, or seconds/time into time based upon a frequency.
            /// </summary>
            /// <param name="dDefault">Default value. Coordinates in samples, cycles or seconds/time </param>
            /// <param name="dMin">minimum value (assumes inclusive).</param>
            /// <param name="dMax">maximum value (assumes inclusive)</param>
            /// <param name="dUnitFactor">The incomming coordinates factor.</param>
            /// <param name="iDecimal">The number of decimal places to return; limited by requested resolution.</param>
            internal ValidTimeRange(double dDefault, double dMin, double dMax, double dUnitFactor, int iDecimal)
            {
                // Rounding is applied after scaling, e.g. 0.02 s times 1000 gives 20 with zero
                // decimals.
                this.Min = Math.Round(dMin * dUnitFactor, iDecimal);
                this.Max = Math.Round(dMax * dUnitFactor, iDecimal);
                this.Default = Math.Round(dDefault * dUnitFactor, iDecimal);
            }

            #endregion constr.

            #region fields

            public double Min;
            public double Max;
            public double Default;

            #endregion fields
        }
    }
}
