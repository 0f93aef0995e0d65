namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of the tools menu entries.
    /// </summary>
    public enum EToolsMenu
    {
        /// <summary>
        /// VectorCalc is the only entry and the zero value.
        /// </summary>
        VectorCalc
    }
}
