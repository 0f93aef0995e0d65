/*
 * Two test plans, one on a frequency base class and one on an amplitude base class, each pass
 * every enabled group of one model collection (OfGroups or OvGroups) to BuildTests. Disabled
 * groups add no tests.
 */
using Obsaro.F6.Model.Wizard.WizTests;
namespace Obsaro.F6.Model.Wizard
{
    public class WizOfTestPlan : WizFrequencyTestPlan
    {
        public WizOfTestPlan(WizardModel oModel, Relay oRelay, EWizProtectionFunction eWizProtectionFunction) : base(oModel,oRelay, eWizProtectionFunction)
        { }

        protected override void InitializeGroup()
        {
            // Groups are handled in the order the Values collection yields them, and that sets the
            // order their tests are built in.
            foreach (WizGroupBase oGroup in Model.OfGroups.Values)
            {
                if (oGroup.Enabled) BuildTests(oGroup);
            }
        }
    }
    public class WizOvTestPlan : WizAmplitudeTestPlan
    {
        public WizOvTestPlan(WizardModel oModel, Relay oRelay, EWizProtectionFunction eWizProtectionFunction) : base(oModel, oRelay, eWizProtectionFunction)
        { }

        protected override void InitializeGroup()
        {
            foreach (WizGroupBase oGroup in Model.OvGroups.Values)
            {
                if (oGroup.Enabled) BuildTests(oGroup);
            }
        }
    }
}
