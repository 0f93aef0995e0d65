namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// An enumeration of tabs we can display on the control panel tab control.
    /// </summary>
    public enum EPmuTabs
    {
          /// <summary>
          /// Plots is the only member, so zero is the only defined value.
          /// </summary>
          Plots
    }
}
