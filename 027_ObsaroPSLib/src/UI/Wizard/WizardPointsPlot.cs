/*
 * Points plot whose model-change notifications go to the wizard dialog's OnModelChanged and are
 * dropped when no dialog is set.
 */
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;
using Obsaro.UI.Grid;
using S = CysaRo.LocalizedStrings.SR;

namespace Obsaro.PSLib.UI.Wizard
{
    public class WizardPointsPlot : Obsaro.F6.UI.GRTPointsPlot
    {
        private WizardDialogAdv WizardDlg { get; set; }
        protected override void NotifyModelChanged(bool bResyncCallingPanel)
        {
            if (WizardDlg != null)
            {
                WizardDlg.OnModelChanged(bResyncCallingPanel);
            }
        }
    }
}
