namespace Obsaro.F6.Model
{
    /// <summary>
    /// Envelope search configuration.
    /// </summary>
    public enum EBinarySearchMode : int
    {
        /// <summary>
        /// No envelope search.
        /// </summary>
        None = 0,
        /// <summary>
        /// Using one player as reference.
        /// </summary>
        Single = 1,
        /// <summary>
        /// Using two players as reference.
        /// </summary>
        Differential = 2,
    } // enum EBinarySearchMode
}
