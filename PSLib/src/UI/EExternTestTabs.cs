namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// A list of innr tab captions that can appear on a variant part of a multi-variant tab control on all tabs
    /// when an external test has been selected.
    /// </summary>
    public enum EExternTestTabs
    {
          /// <summary>
          /// Input, Output and Error line up by name with EExternIO, but their numeric values
          /// differ by one because Details comes first.
          /// </summary>
          Details
        // ... External test specific inner tabs
        , Input
        , Output
        , Error
    }
}
