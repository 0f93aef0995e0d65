namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the control panel tab control.
    /// </summary>
    public enum EControlPanelTabs
    {
          /// <summary>
          /// CombinedIO is the zero default when no tab is chosen.
          /// </summary>
          CombinedIO
        , SymmetricCalc
        , Metering
    }
}
