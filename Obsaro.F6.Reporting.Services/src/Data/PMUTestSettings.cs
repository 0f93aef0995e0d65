using System;

namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Capture settings for the PMU plan
    /// </summary>
    public class PMUTestSettings : TestDataBase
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
        /// Pretest Time
        /// </summary>
        public string PretestTime { get; set; }
        /// <summary>
        /// Test Time
        /// </summary>
        public string TestTime { get; set; }
        /// <summary>
        /// ResponseTime
        /// </summary>
        public string ResponseTime { get; set; }
        /// <summary>
        /// ToleranceConstraint
        /// </summary>
        public string ToleranceConstraint { get; set; }
        /// <summary>
        /// Range Constraint
        /// </summary>
        public string RangeConstraint { get; set; }
        /// <summary>
        /// StartingPhase
        /// </summary>
        public string StartingPhase { get; set; }
        /// <summary>
        /// EndingPhase
        /// </summary>
        public string EndingPhase { get; set; }
        /// <summary>
        /// Number Of Steps
        /// </summary>
        public string NumberOfSteps { get; set; }
    }
}
