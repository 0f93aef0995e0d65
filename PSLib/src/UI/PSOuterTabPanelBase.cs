using System;
using System.Windows.Forms;
using Obsaro.UI.OuterTabPanels;
using Obsaro.Util;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.UI
{
    /// <summary>
    /// Protection Study Lib. Base class for controls implementing tab pages.
    /// </summary>
    public class PSOuterTabPanelBase : OuterTabPanelBase
    {
        /// <summary>
        /// Can be set to true with PrebuildUI
        /// </summary>
        public bool IsBuiltUI { get; protected set; }

        /// <summary>
        /// Should be only called from tabPages or PSTabPanelBase
        /// OnActivated and only of IsBuiltUI is false.
        /// </summary>
        public void PrebuildUI()
        {
            // Runs the same build as first activation, so a later OnActivating sees IsBuiltUI true
            // and does not build again.
            BuildUI();
        }

        /// <summary>
        /// Emulates OnLoad.
        /// </summary>
        protected virtual void BuildUI()
        {
            // Overrides must call this base, or IsBuiltUI stays false and every activation
            // rebuilds the page.
            IsBuiltUI = true;
        }

        /// <summary>
        /// Tie asychronous methods to OnActivating, and needed by inner subclass.
        /// </summary>
        /// <param name="ixNewSelectedIndex">New tab selected index (as seen inside subclass)</param>
        /// <returns>Whether or not subclass can activate it.</returns>
        public override bool OnActivating(int ixNewSelectedIndex)
        {
            //We override this to call BuildUI for the first time
            if (!IsBuiltUI)
            {
                // Built before the base call so the subclass sees a finished page when it decides
                // whether to activate.
                BuildUI();
                // Tab enabling and titles may depend on the freshly built page, so they are
                // refreshed only when the top form is a PSMainForm.
                if (TopLevelControl is PSMainForm)
                {
                    ((PSMainForm) TopLevelControl).AdjustTabsEnabledAndDynamicTitles();
                }
            }

            return base.OnActivating(ixNewSelectedIndex);
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PSOuterTabPanelBase()
        {
            m_oInnerTabControl.ImageList = GeneralImagesHelper.IkkaCheckmarkImageList;
        }

        /// <summary>
        /// Assumes Dispatcher is a PSDispatcher; any other type makes the cast throw.
        /// </summary>
        protected void hintButton_Clicked(object oSender, EventArgs e)
        {
            ((PSDispatcher)Dispatcher).PSMainForm.HintButton_Clicked(oSender, e);
        }
    }
}
