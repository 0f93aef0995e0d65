namespace Obsaro.ETAModel
{
    /// <summary>
    /// Possible faulted elements
    /// </summary>
    public enum ETgfFaultElement
    {
        /// <summary>
        /// Feeder A
        /// </summary>
        FeederA = 0,

        /// <summary>
        /// Feeder B
        /// </summary>
        FeederB = 1,

        /// <summary>
        /// HV Bus
        /// </summary>
        Bus3 = 2,

        /// <summary>
        /// LV Bus
        /// </summary>
        Bus4 = 3,

        /// <summary>
        /// CT Bus
        /// </summary>
        Bus5 = 4,

        /// <summary>
        /// PT Bus
        /// </summary>
        Bus6 = 5
    }
}
