namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of the main tabs of the characteristics editor.
    /// </summary>
    public enum ECharMainTabs
    {
          /// <summary>
          /// General is the zero default.
          /// </summary>
          General
        , TimeCharacteristics
    }
}
