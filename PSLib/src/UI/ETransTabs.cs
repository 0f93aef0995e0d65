namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the control panel tab control.
    /// </summary>
    public enum ETransTabs
    {
          /// <summary>
          /// Values follow declaration order, and Comtrade is the zero default.
          /// </summary>
          Comtrade
        , ComtradePlots
        , WaveGen
        , Swing
        , States
        , Virtual
    }
}
