using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model.Wizard;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// Methods panel for under frequency relays: the over frequency panel's grid, filled from the
    /// model's under frequency groups, elements and tests.
    /// </summary>
    public class UfElementMethodsPanel : OfElementMethodsPanel
    {
        protected override IEnumerable<WizFrequencyGroupBase> Groups
        {
            get { return WizardModel.UnderFrequencyGroups.Select(e => Model.UfGroups[e]); }
        }

        protected override EWizardTest[] AllowedPickupTests
        {
            get { return WizUfMethodInfo.AllowedPickupTests; }
        }

        protected override EWizardTest[] AllowedTimingTests
        {
            get { return WizUfMethodInfo.AllowedTimingTests; }
        }
    }
}
