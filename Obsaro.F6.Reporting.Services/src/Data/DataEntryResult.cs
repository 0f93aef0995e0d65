namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Capture test results
    /// </summary>
    public class DataEntryResult : TestDataBase
    {
        /// <summary>
        /// A parameterless constructor lets rows be filled through property setters.
        /// </summary>
        public DataEntryResult() { }

        #region Properties
        /// <summary>
        /// Id de la estructura
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id del test
        /// </summary>
        public int TestId { get; set; }

        /// <summary>
        /// Test number
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Test label
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Test description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Test expected
        /// </summary>
        public string Expected { get; set; }

        /// <summary>
        /// Test actual
        /// </summary>
        public string Actual { get; set; }

        /// <summary>
        /// Test rating
        /// </summary>
        public string Rating { get; set; }
        #endregion
    }
}
