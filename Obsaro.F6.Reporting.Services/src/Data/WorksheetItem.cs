namespace Obsaro.F6.Reporting.Services.Data
{
    /// <summary>
    /// Class to capture the Worksheet Item
    /// </summary>
    public class WorksheetItem
    {
        /// <summary>
        /// Symbol
        /// </summary>
        public string Symbol { get; set; }

        /// <summary>
        /// Value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Formula
        /// </summary>
        public string Formula { get; set; }

        /// <summary>
        /// Comment
        /// </summary>
        public string Comment { get; set; }
    }
}
