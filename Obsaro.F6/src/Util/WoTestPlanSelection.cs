/*
 * Pairs a relay ID with a test plan ID. Equals counts two selections as the same only when both
 * Guids match, so the same relay with another plan differs.
 */
using System;

namespace Obsaro.F6.Util
{
        public class WoTestPlanSelection : IEquatable<WoTestPlanSelection>
        {
            public Guid RelayId { get; set; }
            public Guid PsxTestPlanId { get; set; }
            
            public WoTestPlanSelection(Guid oRelayId, Guid oPsxTestPlanId)
            {
                RelayId = oRelayId;
                PsxTestPlanId = oPsxTestPlanId;
            }
            public bool Equals(WoTestPlanSelection oWoTestPlan)
            {
                return this.RelayId == oWoTestPlan.RelayId && this.PsxTestPlanId == oWoTestPlan.PsxTestPlanId;
            }
        }
}
