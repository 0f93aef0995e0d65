namespace Obsaro.ETAModel
{
    /// <summary>
    /// possible names of distributed transmission-lines
    /// </summary>
    public enum eDTransLine
    {
        /// <summary>
        /// default distributed line name
        /// </summary>
        DLine1

    }
}
