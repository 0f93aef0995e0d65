namespace Obsaro.Infrastructure
{
    /// <summary>
    /// Enum for data entry status
    /// </summary>
    public enum EDataEntryStatus
    {
        /// <summary>
        /// Required data is missing
        /// </summary>
        Incomplete,

        /// <summary>
        /// Not all input values are required
        /// </summary>
        AutoComplete,
        
        /// <summary>
        /// All values are specified as required
        /// </summary>
        AllComplete,
        // the names 027's panels use
        IncompleteRequiredData,
        IncompleteData = Incomplete,
        OK = AllComplete
    } // EDataEntryStatus
} // Obsaro.Infrastructure
