/*
 * Holds the ramp parameters of one source: a first ramp and an optional second ramp, each with
 * deltas, limits, step durations and step counts, where nullable fields mean the value was not
 * given. AmplitudeOffset is the only derived member, and it reads through the owning source.
 */
using Obsaro.F2K.Driver.Enumerations;

namespace Obsaro.F2K.Driver.Model
{
    internal class RampSettings
    {
        internal RampSettings(Source parent)
        {
            Parent = parent;
        }

        internal Source Parent { get; private set; }
        internal int? FrequencyAmplitudeOffset { get; set; }
        /// <summary>
        /// Returns FrequencyAmplitudeOffset when it is set; otherwise it falls back to the parent
        /// source's Offset.Amplitude. A null override defers to the offset settings, while an
        /// explicit 0 is a real override. Without an override a parent is required.
        /// </summary>
        internal int AmplitudeOffset
        {
            get
            {
                if (FrequencyAmplitudeOffset != null)
                    return (int)FrequencyAmplitudeOffset;

                return Parent.Offset.Amplitude;
            }
        }
        internal int InitialValue { get; set; }
        internal short StepDuration { get; set; }
        internal ushort? DelayBetweenSteps { get; set; }
        internal int AmplitudeDelta { get; set; }
        internal short? NumberOfSteps { get; set; }
        internal int AmplitudeLimit { get; set; }
        public int TimerStart { get; set; }
        public int MaxOnTimeAtRampLimit { get; set; }
        internal EInitialRampSteps InitialStep { get; set; }
        internal int SecondAmplitudeDelta { get; set; }
        internal int SecondAmplitudeLimit { get; set; }
        internal short WaitForSecondRamp { get; set; }
        internal short? SecondNumberOfSteps { get; set; }
        internal int SecondStepDuration { get; set; }
    }
}
