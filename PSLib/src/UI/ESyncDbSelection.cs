namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of the database synchronization directions.
    /// </summary>
    public enum ESyncDbSelection
    {
          /// <summary>
          /// None is last, so the zero default is Download rather than None.
          /// </summary>
          Download
        , Upload
        , None
    }
}
