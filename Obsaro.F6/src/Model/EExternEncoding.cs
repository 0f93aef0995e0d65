namespace Obsaro.F6.Model
{
    /// <summary>
    /// Text encoding of an external program step's input or output file.
    /// </summary>
    public enum EExternEncoding
    {
        ANSI = 0
    }
}
