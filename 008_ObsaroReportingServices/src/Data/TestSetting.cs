namespace Obsaro.Reporting.Services.Data
{
    /// <summary>
    /// Row type for one source setting of a test, held as display strings and linked to the test by
    /// TestId.
    /// </summary>
    internal class TestSetting
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public string Source { get; set; }
        public string High { get; set; }
        public string Low { get; set; }
        public string Amplitude { get; set; }
        public string Phase { get; set; }
        public string Frequency { get; set; }
        public string Duration { get; set; }
        public string Type { get; set; }
    }
}
