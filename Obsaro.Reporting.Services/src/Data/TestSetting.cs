/*
 * Holds one source's settings for a test, with the normal, prefault, action and reset values all
 * kept as preformatted strings.
 */
namespace Obsaro.Reporting.Services.Data
{
    internal class TestSetting
    {
        public int Id { get; set; }
        /// <summary>
        /// Matched against the TestId subreport parameter to pick the settings of one test.
        /// </summary>
        public int TestId { get; set; }
        public string Source { get; set; }
        public string High { get; set; }
        public string Low { get; set; }
        public string Amplitude { get; set; }
        public string Phase { get; set; }
        public string Frequency { get; set; }
        public string Duration { get; set; }
        public string Type { get; set; }
        public string ActionAmplitude { get; set; }
        public string ActionFrequency { get; set; }
        public string ActionPhase { get; set; }
        public string PrefaultAmplitude { get; set; }
        public string PrefaultFrequency { get; set; }
        public string PrefaultPhase { get; set; }
        public string ResetAmplitude { get; set; }
        public string ResetFrequency { get; set; }
        public string ResetPhase { get; set; }
    }
}
