namespace Obsaro.Licensing.Util
{
    /// <summary>
    /// Timestamp format
    /// </summary>
    public enum ETimestampFormat
    {
        /// <summary>Date only, e.g. 2005-May-27</summary>
        DateOnly
    }
}
