namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Class of data needed for the PTCT report
    /// </summary>
    public class PTCTData : TestDataBase
    {
        /// <summary>
        /// One signal row of a PTCT test; values are strings and are grouped by TestId.
        /// </summary>
        public int Id { get; set; }
        public int TestId { get; set; }
        public string Signal { get; set; }
        public string Amplitude { get; set; }
        public string Phase { get; set; }
        public string Frequency { get; set; }
    }
}
