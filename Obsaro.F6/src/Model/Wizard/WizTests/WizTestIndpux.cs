/*
 * Builds the worksheet symbols and parameters for a ResponseTestRampIndPickup test of one wizard
 * element. FillTestWorksheet writes the initial and start values and the step, resolution,
 * initial-time and ramp-time formulas. FillTestParameters binds the response test's fields to
 * those symbols, giving both ramp segments the same step and ramp time. Inverse elements take the
 * initial time from their maximum time at initial current, and others from twice the definite time
 * delay.
 */
namespace Obsaro.F6.Model.Wizard.WizTests
{
    public class WizTestIndpux : WizPickupTests
    {

        #region ' protected '

        /// <summary>
        /// Inverse elements also get their maximum-time-at-initial-current setting, which
        /// InitialTime rounds in FillTestWorksheet. The cast throws if TestInfo does not implement
        /// IInverseTimeTestInfo.
        /// </summary>
        protected override void FillRelayWorksheet()
        {
            base.FillRelayWorksheet();

            if (WizardHelper.IsInverseElementType(CurrentWizElement))
            {
                IInverseTimeTestInfo inverseTestInfo = (IInverseTimeTestInfo)CurrentWizElement.TestInfo;
                AddTestInfoReferencePropertyToRelayWorksheet(inverseTestInfo.MaxTimeInitialCurrent);
            }
        }

        protected override void FillTestParameters()
        {
            ResponseTestRampIndPickup ResponseTest = (ResponseTestRampIndPickup)((GenericResponseTest)this.PsTest).ResponseTest;

            ResponseTest.TapValue.InvariantFormula = Sym_Expected;
            ResponseTest.OffsetValue.InvariantFormula = Sym_Initial;
            ResponseTest.MaxTimeOfInitial.InvariantFormula = Sym_InitialTime;
            ResponseTest.MaxTimeOfInitial.FormulaUnits = this.Model.TimeUnits;
            ResponseTest.LimitValue.InvariantFormula = Sym_Start;
            ResponseTest.DeltaValue.InvariantFormula = Sym_Delta;
            ResponseTest.DeltaTime.InvariantFormula = Sym_Ramp;
            ResponseTest.DeltaTime.FormulaUnits = this.Model.TimeUnits;

            ResponseTest.DeltaValue2.InvariantFormula = Sym_Delta;
            ResponseTest.DeltaTime2.InvariantFormula = Sym_Ramp;
            ResponseTest.DeltaTime2.FormulaUnits = this.Model.TimeUnits;
        }

        protected override void FillTestPoints()
        {
            ResponseTestRampIndPickup responseTest = (ResponseTestRampIndPickup)(((GenericResponseTest)this.PsTest).ResponseTest);

            this.SetGRTExpectedValue(responseTest.ExpectedValue);
        }

        protected override void FillTestWorksheet()
        {
            WizElementTestInfoBase testInfo = this.CurrentWizElement.TestInfo;

            if (testInfo == null) return;
           
            WizToleranceInfo toleranceInfo = GetToleranceInfo(TestMethodType);


            base.FillTestWorksheet();

            string formula = string.Empty;

            Worksheet worksheet = this.TestWorksheet;
            // Initial and start are fixed numbers, not formulas: 1.1 and 110 for voltage
            // functions, 2 and 130 otherwise.
            WizardHelper.AddToWorksheet(worksheet, Sym_Initial, WizardHelper.IsProtectionFunctionVoltage(this.ProtectionFunction) ? 1.1 : 2, string.Empty, DefaultAmplitudeUnit);
            WizardHelper.AddToWorksheet(worksheet, Sym_Start, WizardHelper.IsProtectionFunctionVoltage(this.ProtectionFunction) ? 110 : 130, string.Empty, DefaultAmplitudeUnit);

            // The step is the summed tolerance band as a percent of expected, divided by 15. An
            // expected value of 5 with TolPos and TolNeg of 5 gives 0.01*5*10/15≈0.0333, rounded
            // up to the resolution constant.
            formula = string.Format("Roundup(0.01*{0}*({1}+{2})/15,{3})",
                Sym_Expected, Sym_TolPos, Sym_TolNeg, GetResolutionConstant());
            formula = AdjustForNegativeRampType(formula, testInfo.IsRampDropOffTest);

            WizardHelper.AddToWorksheet(worksheet, Sym_Delta, string.Empty, formula, DefaultAmplitudeUnit, true);

            // The resolution is added for every function and uses a strict comparison. An expected
            // value of 8 gives 16, so 2; 7.5 gives exactly 15, so 3.
            formula = string.Format("if (Roundup({0}*2,2)>15,2,3)", Sym_Expected);
            WizardHelper.AddToWorksheet(worksheet, Sym_Res, string.Empty, formula, string.Empty, true);

            if (WizardHelper.IsInverseElementType(CurrentWizElement))
            {
                IInverseTimeTestInfo inverseiTestInfo = (IInverseTimeTestInfo)CurrentWizElement.TestInfo;
                formula = string.Format("Round({0},3)", GetSymbolByTimeUnits(inverseiTestInfo.MaxTimeInitialCurrent, CurrentWizElement));

            }
            else
            {
                formula = string.Format("Round({0},3)", GetDtocDurationFormula(testInfo));
            }

            WizardHelper.AddToWorksheet(worksheet, Sym_InitialTime, string.Empty, formula, DefaultTimeUnit, true);

            // The time-unit value and roundup are passed as arguments and used in the formula.
            formula = string.Format("Roundup({0}*Max(1.2,Min(3,1+{1}/({0}*50))),{2})",
                GetAbsMinByTimeUnit(toleranceInfo.TimeTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed)),
                GetValueByTimeUnits(5), GetTimeRoundupValue());
            
            // The ramp time scales the timed absolute minimum by a factor floored at 1.2 and
            // capped at 3. A minimum of 0.04 gives 1+5/2=3.5, capped to 3, so 0.12.
            WizardHelper.AddToWorksheet(worksheet, Sym_Ramp, string.Empty, formula, DefaultTimeUnit, true);

            AddRatedVoltage();
        }

        /// <summary>
        /// Returns twice the delay with a floor of GetValueByTimeUnits(0.5). A delay of 0.1 gives
        /// Max(0.2,0.5)=0.5, and a delay of 1 gives 2. It returns an empty string when the element
        /// has no definite time delay property.
        /// </summary>
        private string GetDtocDurationFormula(WizElementTestInfoBase oTestInfo)
        {
            string formula = string.Empty;

            ReferenceTestInfoProperty refTestInfoProperty = ((IDefiniteTimeTestInfo)CurrentWizElement.TestInfo).DefiniteTimeDelay;

            if (refTestInfoProperty != null)
            {
                formula = string.Format("Max(2*{0},{1})", refTestInfoProperty.GetSymbol(CurrentWizElement.ElementID), GetValueByTimeUnits(0.5));
            }

            return formula;
        }

        #endregion

    }
}
