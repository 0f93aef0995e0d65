namespace Obsaro.PSLib.Util
{
    /// <summary>
    /// Represents information about a context menu event on a PDF field
    /// </summary>
    class ContextMenuEventInfo
    {
        /// <summary>
        /// Plain data holder; none of the three numbers is checked or limited.
        /// </summary>
        public int StateNum { get; set; }
        public int FieldNum { get; set; }
        public int SourceNum { get; set; }
    }
}
