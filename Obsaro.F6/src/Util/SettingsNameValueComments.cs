namespace Obsaro.F6.Util
{
    /// <summary>
    /// Holds the Protest/TICS settings separated by: Name, Value and Comment
    /// </summary>
    public class SettingsNameValueComments
    {
        /// <summary>
        /// Each property starts as an empty string, so a new entry never holds null until a caller
        /// sets null on purpose.
        /// </summary>
        public string Name { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
        public string Comment { get; set; } = string.Empty;
    }
}
