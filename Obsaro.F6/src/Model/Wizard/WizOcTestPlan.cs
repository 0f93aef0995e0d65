/*
 * Builds overcurrent test plans from the amplitude formula logic, supplying only the group setup
 * that decides which overcurrent groups get tests.
 */
using Obsaro;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// OC Test Plan used by Basic Wizard
    /// </summary>
    public class WizOcTestPlan : WizAmplitudeTestPlan
    {

        /// <summary>
        /// Constructor
        /// </summary>
        public WizOcTestPlan(WizardModel oModel, Relay oRelay, EWizProtectionFunction eWizProtectionFunction)
            : base(oModel, oRelay, eWizProtectionFunction)
        {
        }

        protected override void InitializeGroup()
        {
			foreach (WizGroupBase oGrp in this.Model.OcGroups.Values)
            {
                // Disabled overcurrent groups are skipped, so BuildTests creates nothing for them.
                if (oGrp.Enabled)
                {
                    this.BuildTests(oGrp);
                }
            }
        }

    }
}
