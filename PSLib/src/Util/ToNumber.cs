namespace Obsaro.PSLib.Util
{
    /// <summary>
    /// Converts the one-based row and column numbers the panels name their grid parts by.
    /// </summary>
    public static class ToNumber
    {
        /// <summary>
        /// The zero-based index of a one-based number.
        /// </summary>
        public static int ZeroBased(int iOneBased)
        {
            return iOneBased - 1;
        }
    }
}
