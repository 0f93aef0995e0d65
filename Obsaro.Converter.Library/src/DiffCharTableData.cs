namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Column indexes of an element-level differential characteristic point row; Ibias and the
    /// slope follow IdiffIs.
    /// </summary>
    public enum DiffCharTableData
    {
        IChar = 1,
        IdiffIs = 2
    }
}
