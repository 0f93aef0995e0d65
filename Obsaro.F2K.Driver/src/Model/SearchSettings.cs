/*
 * Holds the search parameters of one source and derives its convergence, end delta, resolution and
 * end direction from AmplitudeDelta alone. The two cycle properties pass the stored durations
 * through an extension helper with the reference frequency of the test. They reach that test by
 * walking Source, then State, then Test, so the source must already sit in a state inside a test
 * before they are read.
 */
using System;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;

namespace Obsaro.F2K.Driver.Model
{
    internal class SearchSettings
    {
        internal SearchSettings(Source parent)
        {
            Parent = parent;
        }

        internal Source Parent { get; private set; }
        internal int AmplitudeOffset 
        { 
            get 
            {
                return Parent.Offset.Amplitude;
            } 
        }
        internal short PulseDuration { get; set; }
        internal short PulseDurationInCycles
        {
            get { return PulseDuration.ToF2KCycles(Parent.Parent.Parent.ReferenceFrequency); }
        }
        internal short DeltaTime { get; set; }
        internal short DeltaTimeInCycles
        {
            get { return DeltaTime.ToF2KCycles(Parent.Parent.Parent.ReferenceFrequency); }
        }
        internal ushort? DelayBetweenSteps { get; set; }
        internal int AmplitudeDelta { get; set; }
        internal int AmplitudeLimit { get; set; }
        /// <summary>
        /// Worked example with AmplitudeDelta = -5: AmplitudeConvergence is 15, DeltaAtEnd is 10
        /// and Resolution is 5. DeltaAtEnd always has the opposite sign to the step.
        /// </summary>
        internal int AmplitudeConvergence { get { return Math.Abs(AmplitudeDelta * 3); } }
        internal int DeltaAtEnd { get { return AmplitudeDelta * -2; } }
        internal int Resolution { get { return Math.Abs(AmplitudeDelta); } }

        /// <summary>
        /// A positive step gives LowSearchAmplitude and a negative one gives HighSearchAmplitude.
        /// Zero has no direction and throws, so AmplitudeDelta must be set before this is read.
        /// </summary>
        internal EEndSearch EndSearch
        {
            get
            {
                if (AmplitudeDelta == 0)
                    throw new InvalidOperationException("EndSearch cannot be determined if SearchSettings.AmplitudeDelta is 0.");

                if (AmplitudeDelta > 0)
                    return EEndSearch.LowSearchAmplitude;
                return EEndSearch.HighSearchAmplitude;
            }
        }
    }
}
