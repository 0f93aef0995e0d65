/*
 * Describes one state of a playback test as flat text fields, grouped into state, transition and
 * timer details. It is tied to its test through TestId and also carries a StateId. Every field
 * other than the three ids is a string, so numbers and timestamps arrive already formatted.
 */
namespace Obsaro.Reporting.Services.Data
{
    public class TestPlaybackStateDetails
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public int StateId { get; set; }

        // State Information
        public string Label { get; set; }
        public string FirstSample { get; set; }
        public string FirstSampleTimestamp { get; set; }
        public string LastSample { get; set; }
        public string LastSampleTimestamp { get; set; }
        public string Duration { get; set; }
        /// <summary>
        /// The loop count and total loop duration are text, so any arithmetic on them needs parsing
        /// first.
        /// </summary>
        public string LoopCount { get; set; }
        public string LoopTotalDuration { get; set; }

        // Transition Information
        public string TransitionTrigger { get; set; }
        public string TransitionEvent { get; set; }
        public string TransitionTo { get; set; }
        public string TransitionMode { get; set; }

        // Timer Information
        public string TimerLabel { get; set; }
        public string TimerDescription { get; set; }
        public string TimerStartAtSample { get; set; }
        public string TimerInput { get; set; }
        public string TimerCondition { get; set; }
    }
}
