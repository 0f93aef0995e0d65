using System;

namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Capture settings values for the DataEntry plan
    /// </summary>
    public class DataEntryTestSetting : TestDataBase
    {
        /// <summary>
        /// A parameterless constructor lets the report data be filled through property setters.
        /// </summary>
        public DataEntryTestSetting() { }

        #region Properties
        /// <summary>
        /// Settings are grouped by TestId when added to the report data, so Id need not be unique
        /// across tests.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id del test
        /// </summary>
        public int TestId { get; set; }

        /// <summary>
        /// Description of the test
        /// </summary>
        public string TestType { get; set; }

        /// <summary>
        /// Number of the setting
        /// </summary>
        public string Number { get; set; }

        /// <summary>
        /// Label of the setting
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// Description of the setting
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Response Type of the setting
        /// </summary>
        public string ResponseType { get; set; }

        /// <summary>
        /// Expected value of the setting
        /// </summary>
        public string Expected { get; set; }

        /// <summary>
        /// The type of the rating
        /// </summary>
        public string RatingType { get; set; }

        /// <summary>
        /// The type of tolerance about the expeceted value
        /// </summary>
        public string ToleranceType { get; set; }

        /// <summary>
        /// Plus tolerance  about the expeceted value
        /// </summary>
        public string TolerancePlus { get; set; }

        /// <summary>
        /// Minus tolerance  about the expeceted value
        /// </summary>
        public string ToleranceMinus { get; set; }
        #endregion
    }
}
