using Obsaro.UI.OuterTabPanels;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// The main window's Details tab, and the base of the outer panels that show the details of
    /// one test step (its inner tabs added by each subclass in BuildUI).
    /// </summary>
    public class DetailsOuterPanelBase : PSOuterTabPanelBase
    {
        /// <summary>
        /// Initializes a new instance of the DetailsOuterPanelBase.
        /// </summary>
        public DetailsOuterPanelBase()
        {
        }
    }
}
