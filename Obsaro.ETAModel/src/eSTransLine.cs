namespace Obsaro.ETAModel
{
    /// <summary>
    /// possible names of standard transmission-lines
    /// </summary>
    public enum eSTransLine
    {
        /// <summary>
        /// default standard line name
        /// </summary>
        SLine1,
        /// <summary>
        /// SLine2 is the name of second line
        /// </summary>
        SLine2,
        /// <summary>
        /// TGF-line connected to TwoWinding transformer
        /// </summary>
        TGF
    }
}
