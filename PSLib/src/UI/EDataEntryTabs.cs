namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of data entry tabs.
    /// </summary>
    public enum EDataEntryTabs
    {
          /// <summary>
          /// TabularData is the only member and the zero value.
          /// </summary>
          TabularData
    }
}
