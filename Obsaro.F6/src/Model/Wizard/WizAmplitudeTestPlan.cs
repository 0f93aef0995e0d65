/*
 * Builds formula text for amplitude-type time protection elements by overriding two hooks of
 * WizTimeFunctionTestPlanBase. For inverse-time elements it writes minimum-time and
 * maximum-trip-time formulas into a characteristic element. It also returns a time-dial formula:
 * the curve multiplier for inverse elements, or a delay times multiplier with a tolerance fallback
 * for definite-time ones. Delay and limit symbols go through WizardHelper.GetSymbolByTimeUnits, so
 * they are expressed in the model's TimeUnits.
 */
using Obsaro;
using Obsaro.Infrastructure;
using Obsaro.F6.Model;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// Base class for all Amplitude protection functions
    /// </summary>
    abstract public class WizAmplitudeTestPlan : WizTimeFunctionTestPlanBase
    {
        public WizAmplitudeTestPlan(WizardModel oModel, Relay oRelay, EWizProtectionFunction eWizProtectionFunction)
            : base(oModel, oRelay, eWizProtectionFunction)
        {
        }

        /// <summary>
        /// Set the min time and trip time for new charactirictic element
        /// </summary>
        protected override void SetMinTimeAndTripTimeInCharacteristicElement(WizElementBase oElement, TimeCharacteristicElement oCharacteristicElement)
        {
            // The cast expects inverse-time test info; any other TestInfo type throws
            // InvalidCastException here.
            WizAmplitudeElementTestInfoInverseTime oElementTestInfo = (WizAmplitudeElementTestInfoInverseTime)oElement.TestInfo;

            // The symbol is converted to Model.TimeUnits, which is why FormulaUnits below is set
            // to the model's units rather than the property's own.
            string strFreqSymbol = WizardHelper.GetSymbolByTimeUnits(oElementTestInfo.DefiniteMinimumTime, oElement, Model.NominalFrequency.PropertyID, Model.TimeUnits);
            oCharacteristicElement.DefiniteMinimumTime.InvariantFormula = strFreqSymbol;
            oCharacteristicElement.DefiniteMinimumTime.FormulaUnits = this.Model.TimeUnits;

            // The maximum trip time gets the same conversion and the same model units.
            strFreqSymbol = WizardHelper.GetSymbolByTimeUnits(oElementTestInfo.MaximumTripTime, oElement, Model.NominalFrequency.PropertyID, Model.TimeUnits);

            oCharacteristicElement.MaximumTripTime.InvariantFormula = strFreqSymbol;
            oCharacteristicElement.MaximumTripTime.FormulaUnits = this.Model.TimeUnits;
        }

        protected override string GetTimeDialFormula(WizGroupBase oGrp, WizElementTestInfoBase oTestInfo, WizElementBase oElement)
        {
            string strTimeDialFormula = string.Empty;

            // Inverse elements use the curve multiplier rounded to three decimals; every other
            // element is treated as definite-time and must carry definite-time test info, or the
            // casts below throw.
            if (WizardHelper.IsInverseElementType(oElement))
            {
                strTimeDialFormula = string.Format("Round({0},3)", ((WizAmplitudeElementTestInfoInverseTime)oTestInfo).TimeCurveMultiplier.GetSymbol(oElement.ElementID));
            }
            else
            {
                ReferenceTestInfoProperty definiteTimeDelay = ((WizAmplitudeElementTestInfoDefiniteTime)oTestInfo).DefiniteTimeDelay;
                ReferenceTestInfoProperty multiplier = ((WizAmplitudeElementTestInfoDefiniteTime)oTestInfo).DTDelayMultiplier;

                string strResultDefiniteTimeDelaySymbol = WizardHelper.GetSymbolByTimeUnits(definiteTimeDelay, oElement, Model.NominalFrequency.PropertyID, Model.TimeUnits);

                WizToleranceElement oToleranceElement = WizardHelper.GetWizMethodInfo(oGrp, oElement, EWizMethodType.Timed, true).GetTolerance(Model);

                // A zero delay falls back to the tolerance AbsoluteMin, converted from seconds to
                // model units; otherwise the delay is scaled. Example: delay 0.2 and multiplier
                // 1.5 give Round(1.5*0.2,3) = 0.3.
                strTimeDialFormula = string.Format("Round(If({0}=0,{1},{2}*{0}),3)",
                    strResultDefiniteTimeDelaySymbol,
                    WizardHelper.GetSymbolByTimeUnits(oToleranceElement.AbsoluteMin.GetSymbol(oElement.ElementID, EWizMethodType.Timed), Model.NominalFrequency.PropertyID, EDisplayUnitsTime.Seconds, Model.TimeUnits),
                    multiplier.GetSymbol(oElement.ElementID));

            }

            return strTimeDialFormula;
        }
    }
}
