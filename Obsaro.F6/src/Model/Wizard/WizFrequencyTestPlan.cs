/*
 * Builds formula text for frequency-type time protection elements through the same two hooks of
 * WizTimeFunctionTestPlanBase. Inverse-time minimum and maximum trip times are copied as raw
 * element symbols, each tagged with its own property's TimeUnits instead of being converted to the
 * model's units. The time dial is the curve multiplier for inverse elements, or a definite delay
 * times multiplier with a tolerance fallback.
 */
using Obsaro;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;

namespace Obsaro.F6.Model.Wizard
{
    abstract public class WizFrequencyTestPlan : WizTimeFunctionTestPlanBase
    {
        public WizFrequencyTestPlan(WizardModel oModel, Relay oRelay, EWizProtectionFunction eWizProtectionFunction)
            : base(oModel, oRelay, eWizProtectionFunction)
		{
        }

        /// <summary>
        /// Set the min time and trip time for new charactirictic element
        /// </summary>
        protected override void SetMinTimeAndTripTimeInCharacteristicElement(WizElementBase oElement, TimeCharacteristicElement oCharacteristicElement)
        {
            // Each cast here expects inverse-time frequency test info; another TestInfo type
            // throws InvalidCastException.
            string strDefiniteMinimunTimeSymbol = ((WizFrequencyElementTestInfoInverseTime)oElement.TestInfo).DefiniteMinimumTime.GetSymbol(oElement.ElementID);
            oCharacteristicElement.DefiniteMinimumTime.InvariantFormula = strDefiniteMinimunTimeSymbol;
            // Because the symbol is not converted, its units must come from the source property,
            // not from Model.TimeUnits.
            oCharacteristicElement.DefiniteMinimumTime.FormulaUnits = ((WizFrequencyElementTestInfoInverseTime)oElement.TestInfo).DefiniteMinimumTime.TimeUnits;
            string strMaximumTripTimeSymbol = ((WizFrequencyElementTestInfoInverseTime)oElement.TestInfo).MaximumTripTime.GetSymbol(oElement.ElementID);
            oCharacteristicElement.MaximumTripTime.InvariantFormula = strMaximumTripTimeSymbol;
            oCharacteristicElement.MaximumTripTime.FormulaUnits = ((WizFrequencyElementTestInfoInverseTime)oElement.TestInfo).MaximumTripTime.TimeUnits;
        }

        protected override string GetTimeDialFormula(WizGroupBase oGrp, WizElementTestInfoBase oTestInfo, WizElementBase oElement)
        {
            string strTimeDialFormula = string.Empty;

            // Inverse elements return the curve multiplier rounded to three decimals; all others
            // are read as definite-time info.
            if (WizardHelper.IsInverseElementType(oElement))
            {
                strTimeDialFormula = string.Format("Round({0},3)", ((WizFrequencyElementTestInfoInverseTime)oTestInfo).TimeCurveMultiplier.GetSymbol(oElement.ElementID));
            }
            else
            {
                ReferenceTestInfoProperty definiteTimeDelay = ((WizFrequencyElementTestInfoDefiniteTime)oTestInfo).DefiniteTimeDelay;
                ReferenceTestInfoProperty multiplier = ((WizFrequencyElementTestInfoDefiniteTime)oTestInfo).DTDelayMultiplier;

                // Unlike the inverse branch above, the definite delay is converted to the model's
                // TimeUnits.
                string strResultDefiniteTimeDelaySymbol = WizardHelper.GetSymbolByTimeUnits(definiteTimeDelay, oElement, Model.NominalFrequency.PropertyID, Model.TimeUnits);

                WizToleranceElement oToleranceElement = WizardHelper.GetWizMethodInfo(oGrp, oElement, EWizMethodType.Timed, true).GetTolerance(Model);

                // A delay of 0 falls back to the Timed tolerance AbsoluteMin, converted from
                // seconds; otherwise the formula is multiplier times delay. Example: delay 0.4
                // with multiplier 2 gives Round(2*0.4,3) = 0.8.
                strTimeDialFormula = string.Format("Round(If({0}=0,{1},{2}*{0}),3)",
                    strResultDefiniteTimeDelaySymbol,
                    WizardHelper.GetSymbolByTimeUnits(oToleranceElement.AbsoluteMin.GetSymbol(oElement.ElementID, EWizMethodType.Timed), Model.NominalFrequency.PropertyID, EDisplayUnitsTime.Seconds, Model.TimeUnits),
                    multiplier.GetSymbol(oElement.ElementID));

            }

            return strTimeDialFormula;
        }
    }
}
