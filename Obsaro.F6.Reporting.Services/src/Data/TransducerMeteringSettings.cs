namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Captures the heding settings info forthe transducer tests
    /// </summary>
    public class TransducerMeteringSettings : TestDataBase
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// TestID
        /// </summary>
        public int TestId { get; set; }

        /// <summary>
        /// InputMinimum value
        /// </summary>
        public string InputMinimum { get; set; }

        /// <summary>
        /// InputMaximum value
        /// </summary>
        public string InputMaximum { get; set; }

        /// <summary>
        /// Respone Time value
        /// </summary>
        public string ResponseTime { get; set; }
        /// <summary>
        /// SettleTime value
        /// </summary>
        public string SettleTime { get; set; }
        /// <summary>
        /// AnalogueOutput value
        /// </summary>
        public string AnalogOutput { get; set; }
        /// <summary>
        /// Minimum value
        /// </summary>
        public string Minimum { get; set; }
        /// <summary>
        /// Maximum value
        /// </summary>
        public string Maximum { get; set; }
        /// <summary>
        /// Digital type
        /// </summary>
        public string DigitalType { get; set; }
        /// <summary>
        /// Scale Factor
        /// </summary>
        public string ScaleFactor { get; set; }
        /// <summary>
        /// Scale Units
        /// </summary>
        public string ScaleUnits { get; set; }
        /// <summary>
        /// PriSec Display
        /// </summary>
        public string PriSecDisplay { get; set; }
    }
}
