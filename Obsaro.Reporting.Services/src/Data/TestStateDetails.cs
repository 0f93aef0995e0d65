/*
 * Holds one source's values in one state of a test, plus that state's transition and timer fields,
 * all kept as display strings.
 */
using Obsaro.Reporting.Services.Converters;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services.Data
{
    public class TestStateDetails
    {
        public int Id { get; set; }
        /// <summary>
        /// Subreport filtering picks rows for a test by matching this field to the subreport's
        /// TestId parameter; StateId is an integer kept separately from it.
        /// </summary>
        public int TestId { get; set; }
        public int StateId { get; set; }
        public string Source { get; set; }
        public string Label { get; set; }
        public string Amplitude { get; set; }
        public string Phase { get; set; }
        public string Frequency { get; set; }
        public string MaxDuration { get; set; }
        public string TimeConstantLR { get; set; }
        public string TransitionTrigger { get; set; }
        public string TransitionEvent { get; set; }
        public string TransitionTo { get; set; }
        public string TransitionDelay { get; set; }
        public string TimerLabel { get; set; }
        public string TimerDescription { get; set; }
        public string TimerInput { get; set; }
        public string TimerCondition { get; set; }
    }
}
