/*
 * Flat data row for one harmonic entry of a test, with order, magnitude, initial percentage,
 * enable flag, offset and delta all held as strings.
 */
namespace Obsaro.F6.Reporting.Services.Data
{
    public class HarmonicPoint : TestDataBase
    {
        public int Id { get; set; }
        public int TestId { get; set; }
        public string Harmonic { get; set; }
        public string Order { get; set; }
        public string Magnitude { get; set; }
        public string InitialPct { get; set; }
        public string Enabled { get; set; }
        public string Offset { get; set; }
        public string Delta { get; set; }
    }
}
