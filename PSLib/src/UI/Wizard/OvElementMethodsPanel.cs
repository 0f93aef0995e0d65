using System.Collections.Generic;
using System.Linq;
using Obsaro.F6.Model.Wizard;

namespace Obsaro.PSLib.UI.Wizard
{
    /// <summary>
    /// Methods panel for over voltage relays: the under voltage panel's grid on the overvoltage
    /// groups, with their tests.
    /// </summary>
    public class OvElementMethodsPanel : UvElementMethodsPanel
    {
        protected override IEnumerable<WizGroupBase> Groups
        {
            get { return WizardModel.OverVoltageGroups.Select(eGrp => this.Model.OvGroups[eGrp]); }
        }

        protected override EWizardTest[] AllowedPickupTests
        {
            get { return WizOvMethodInfo.AllowedPickupTests; }
        }

        protected override EWizardTest[] AllowedTimingTests
        {
            get { return WizOvMethodInfo.AllowedTimingTests; }
        }
    }
}
