using System;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.UI.Grid;
using S = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI.Wizard
{
    public class WizardPointsPlot : Obsaro.F6.UI.GRTPointsPlot
    {
        private WizardDialogAdv WizardDlg { get; set; }
        /// <summary>
        /// Forwards to the owning wizard; without one, the change is dropped.
        /// </summary>
        protected override void NotifyModelChanged(bool bResyncCallingPanel)
        {
            if (WizardDlg != null)
            {
                WizardDlg.OnModelChanged(bResyncCallingPanel);
            }
        }

        /// <summary>
        /// A page's tabs made again while the page is hidden (Mono makes their controls at once)
        /// build their plot unseen, which UpdateAll skips: it is drawn when it shows.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && CanPlotShow)
                UpdateAll();
        }
    }
}
