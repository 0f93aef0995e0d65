namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Capture settings for the transducer plan
    /// </summary>
    public class TransducerTestSettings : TestDataBase
    {
        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// TestId
        /// </summary>
        public int TestId { get; set; }

        /// <summary>
        /// Phase Angle
        /// </summary>
        public string PhaseAngle { get; set; }
        /// <summary>
        /// powerFactor
        /// </summary>
        public string PowerFactor { get; set; }
        /// <summary>
        /// LeadLag
        /// </summary>
        public string LeadLag { get; set; }
        /// <summary>
        /// HoldSourceConstantWhenPFChanges
        /// </summary>
        public string HoldSourceConstantWhenPFChanges { get; set; }
        /// <summary>
        /// ActionSource
        /// </summary>
        public string ActionSource { get; set; }
        /// <summary>
        /// FixedSource
        /// </summary>
        public string FixedSource { get; set; }
        /// <summary>
        /// PulsesToSkip
        /// </summary>
        public string PulsesToSkip { get; set; }
        /// <summary>
        /// PulsesToTest
        /// </summary>
        public string PulsesToTest { get; set; }
        /// <summary>
        /// SamplingRate
        /// </summary>
        public string SamplingRate { get; set; }
    }
}
