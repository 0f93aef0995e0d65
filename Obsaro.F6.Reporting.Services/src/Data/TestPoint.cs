namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Captures a test point
    /// </summary>
    public class TestPoint : TestDataBase
    {
        /// <summary>
        /// A parameterless constructor lets points be filled through property setters.
        /// </summary>
        public TestPoint() { }

        #region Properties
        /// <summary>
        /// Id of the point
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id of the test
        /// </summary>
        public int TestId { get; set; }

        /// <summary>
        /// Point expected value
        /// </summary>
        public string Expected { get; set; }

        /// <summary>
        /// Point tolerance
        /// </summary>
        public string PostiveDeviationAllowed { get; set; }

        /// <summary>
        /// Point tolerance
        /// </summary>
        public string NegativeDeviationAllowed { get; set; }

        /// <summary>
        /// Point label
        /// </summary>
        public string Label { get; set; }
        #endregion
    }
}
