using Obsaro.F6.Protocol;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class contains aspects associated with tolerance. This information is used to construct an appropriate tolerance for DTM tests (OPS and Back to Back).
    /// </summary>
    public class ToleranceSelectionInfo
    {
        /// <summary>
        /// Minimum value of characteristic
        /// </summary>
        public double MinValue { get; set; }
        /// <summary>
        /// Maximum value of characteristic
        /// </summary>
        public double MaxValue { get; set; }
        /// <summary>
        /// These members imply the type of unit (V/I) for the given characteristic
        /// </summary>
        public bool IsTransducer { get; set; }
        /// <summary>
        /// Flag to check if this is DTR Reset characteristic. 
        /// DTR reset characteristic is calculated based on magnitude of 0.97 * 0.50 in this scenario and not based on 0.97 and 0.50 values. This is because we are converting multiple ratios into single characteristic. 
        /// </summary>
        public bool IsDTRReset { get; set;}
        /// <summary>
        /// Tolerance type either absolute or percent
        /// </summary>
        public ETolerance ToleranceType { get; set; } = ETolerance.Percent;
        /// <summary>
        /// If percent type is PU or DU, tolerance type is applied.
        /// </summary>
        public ETransducerToleranceType TransducerToleranceType { get; set; }

        // These properties do not work for transducers next two.
        /// <summary>
        /// To ensure that included type is MinValue avoiding the null from ETAP AddOnType
        /// </summary>
        public bool ApplyMinValue { get; set; }
        /// <summary>
        /// To ensure that included type is MaxValue avoiding the null from ETAP AddOnType
        /// </summary>
        public bool ApplyMaxValue { get; set; }
        /// <summary>
        /// To ensure that included type is Tollerance avoiding the null from ETAP AddOnType
        /// </summary>
        public bool ApplyToleranceType { get; set; }
    }
}
