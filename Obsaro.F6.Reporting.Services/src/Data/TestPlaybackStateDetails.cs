/*
 * Report record for one state of a playback test, tied to its test by TestId and StateId. Each
 * detail is stored as preformatted text, covering the state's first and last samples, its
 * duration, its looping, the transition it makes and its timer.
 */
namespace Obsaro.F6.Reporting.Services.Data
{
    public class TestPlaybackStateDetails : TestDataBase
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public int StateId { get; set; }

        public string Label { get; set; }
        public string FirstSample { get; set; }
        public string FirstSampleTimestamp { get; set; }
        public string LastSample { get; set; }
        public string LastSampleTimestamp { get; set; }
        public string Duration { get; set; }

        public string LoopCount { get; set; }
        public string LoopTotalDuration { get; set; }

        public string TransitionTrigger { get; set; }
        public string TransitionEvent { get; set; }
        public string TransitionTo { get; set; }
        public string TransitionMode { get; set; }

        public string TimerLabel { get; set; }
        public string TimerDescription { get; set; }
        public string TimerStartAtSample { get; set; }
        public string TimerInput { get; set; }
        public string TimerCondition { get; set; }
    }
}
