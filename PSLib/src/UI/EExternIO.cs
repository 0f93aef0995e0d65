namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Indicates the external IO display pane in the main tab control.
    /// </summary>
    public enum EExternIO
    {
          /// <summary>
          /// Values are zero to two in this order and differ from the like-named members of
          /// EExternTestTabs.
          /// </summary>
          Input
        , Output
        , Error
    }
}
