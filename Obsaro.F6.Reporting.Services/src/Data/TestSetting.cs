/*
 * Report record for one source setting of a test, linked by TestId, with high, low, amplitude,
 * phase, frequency and duration kept as text.
 */
namespace Obsaro.F6.Reporting.Services.Data
{
    public class TestSetting: TestDataBase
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
