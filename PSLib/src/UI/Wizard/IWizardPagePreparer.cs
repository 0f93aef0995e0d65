using Obsaro.F6.Model.Wizard;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// This interface is used on a wizard page to prepare the page before it is shown.
    /// </summary>
    internal interface IWizardPagePreparer
    {
        /// <summary>
        /// Called before the page is shown, with the wizard model it reads from.
        /// </summary>
        bool PreparePage(WizardModel oModel);
    }
}
