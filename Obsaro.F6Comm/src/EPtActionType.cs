/*
 * Lists the test action kinds, each with an explicit integer code from 0 to 25. Because every
 * member has its own value, reordering or inserting names does not shift any existing code.
 */
namespace Obsaro.F6.Protocol {

    public enum EPtActionType {
        AmplitudePulseRamp = 0,
        AmplitudeSmoothRamp = 1,
        AmplitudeBinarySearch = 2,
        PhasePulseRamp = 3,
        PhaseSmoothRamp = 4,
        FrequencySmoothRamp = 5,
        AmplitudePulseDoubleRamp = 6,
        PhasePulseDoubleRamp = 7,
        FrequencySmoothDoubleRamp = 8,
        AmplitudeManualRamp = 9,
        PhaseManualRamp = 10,
        FrequencyManualRamp = 11,
        FrequencySmoothRampTime = 12,
        FrequencyPulseRamp = 13,
        FrequencyPulseDoubleRamp = 14,
        Transient = 15,
        AmplitudePulseTripleRamp = 16,
        PhasePulseTripleRamp = 17,
        FrequencySmoothTripleRamp = 18,
        FrequencyPulseTripleRamp = 19,
        AmplitudeFrequencyPulseRamp = 20,
        /// <summary>
        /// Codes 21 to 25 repeat the amplitude kinds at codes 0, 1, 2, 6 and 9, in that order, with
        /// a Scale prefix.
        /// </summary>
        ScaleAmplitudePulseRamp = 21,
        ScaleAmplitudeSmoothRamp = 22,
        ScaleAmplitudeBinarySearch = 23,
        ScaleAmplitudePulseDoubleRamp = 24,
        ScaleAmplitudeManualRamp = 25
    }
}
