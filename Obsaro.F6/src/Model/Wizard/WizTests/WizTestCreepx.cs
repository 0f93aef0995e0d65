/*
 * Sets up a manual ramp pickup or drop-off test for overcurrent, voltage and frequency elements.
 * FillTestParameters stores only symbol names in the ramp's offset, offset time, limit and step
 * fields, and FillTestWorksheet writes the worksheet entries that define those symbols. The step
 * comes from the width of the tolerance band, and the offset and limit formulas are built from
 * that step, so the worksheet formulas refer to each other by name. The private helpers pick a
 * formula by protection function, by pickup or drop-off, and for some functions by inverse or
 * definite-time element. A function outside their cases gets an empty formula.
 */
namespace Obsaro.F6.Model.Wizard.WizTests
{
    /// <summary>
    /// Pickup test that uses a manual ramp stepping slowly across the tolerance band, covering
    /// current, voltage and frequency functions.
    /// </summary>
    public class WizTestCreepx : WizPickupTests
    {

        #region ' protected '

        protected override void FillRelayWorksheet()
        {
            base.FillRelayWorksheet();

            // Unlike the binary-search test, the starter duration is recorded for every element
            // and assumes test info is present.
            AddToWorksheet(CurrentWizElement.TestInfo.StarterDuration, GetTimeUnits(CurrentWizElement.TestInfo.StarterDuration.TimeUnits));
        }

        /// <summary>
        /// Only offset duration takes the model's time units, since the other three fields are
        /// amplitudes. There are no pulse, wait or ramp-time fields here, unlike the binary-search
        /// test. The cast throws InvalidCastException unless PsTest is a GenericResponseTest
        /// holding a ResponseTestRampManual.
        /// </summary>
        protected override void FillTestParameters()
        {
            ResponseTestRampManual ResponseTest = (ResponseTestRampManual)((GenericResponseTest)PsTest).ResponseTest;

            ResponseTest.OffsetValue.InvariantFormula = Sym_Offset;
            ResponseTest.OffsetDuration.InvariantFormula = Sym_OffsetTime;
            ResponseTest.OffsetDuration.FormulaUnits = this.Model.TimeUnits;
            ResponseTest.LimitValue.InvariantFormula = Sym_Limit;
            ResponseTest.DeltaValue.InvariantFormula = Sym_Delta;
        }

        /// <summary>
        /// The expected value is set through the inherited SetGRTExpectedValue, and the cast throws
        /// in the same way as in FillTestParameters.
        /// </summary>
        protected override void FillTestPoints()
        {
            ResponseTestRampManual responseTest = (ResponseTestRampManual)(((GenericResponseTest)PsTest).ResponseTest);

            SetGRTExpectedValue(responseTest.ExpectedValue);
        }

        protected override void FillTestWorksheet()
        {
            WizElementTestInfoBase testInfo = this.CurrentWizElement.TestInfo;

            // An element without test info gets no test worksheet entries at all, not even those
            // from the base fill, because the return comes first.
            if (testInfo == null) return;

            // Amplitude is added before the base fill; the order is kept as shown.
            AddAmplitude();

            base.FillTestWorksheet();

            string formula = string.Empty;

            AddFreqPrefaultToTestWorksheet();

            // The resolution constant is fetched once and passed to each amplitude helper, so
            // offset, limit and step all round to the same number of digits.
            string res = GetResolutionConstant();
            Worksheet worksheet = this.TestWorksheet;

            // Tolerance total is the width of the band; the step is one fifteenth of it, so the
            // band is crossed in about 15 steps.
            formula = string.Format("{0}-{1}", Sym_TolMax, Sym_TolMin);
            // For example, tolerances of 0.95 and 1.05 give a total of 0.1, and at 3 digits the
            // step is Roundup(0.1/15,3)=0.007.
            WizardHelper.AddToWorksheet(worksheet, Sym_TolTotal, string.Empty, formula, DefaultAmplitudeUnit, true);

            formula = GetOffsetFormula(res, testInfo);
            // Offset sits four steps outside the tolerance band and limit three steps past the far
            // side, so the ramp starts clear of pickup and ends beyond it.
            WizardHelper.AddToWorksheet(worksheet, Sym_Offset, 0, formula, DefaultAmplitudeUnit);

            formula = GetLimitFormula(res, testInfo);
            WizardHelper.AddToWorksheet(worksheet, Sym_Limit, string.Empty, formula, DefaultAmplitudeUnit, true);

            formula = GetDeltaFormula(res, testInfo);
            WizardHelper.AddToWorksheet(worksheet, Sym_Delta, string.Empty, formula, DefaultAmplitudeUnit, true);

            if (WizardHelper.IsProtectionFunctionCurrent(ProtectionFunction))
            {
                // Only current functions set resolution: 2 decimals when the upper tolerance plus
                // a step exceeds 15, otherwise 3.
                formula = string.Format("if (Roundup({0}+{1}/15,2)>15,2,3)", Sym_TolMax, Sym_TolTotal);
                WizardHelper.AddToWorksheet(worksheet, Sym_Res, string.Empty, formula, string.Empty, true);
            }

            // For frequency functions the prefault time reuses the offset-time symbol.
            if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
            {
                WizardHelper.AddToWorksheet(worksheet, Sym_PrefaultTime, string.Empty, Sym_OffsetTime, DefaultTimeUnit, true);
            }

            // Offset time is written here after being written once already inside
            // GetOffsetTimeFormula for most cases; the later entry is the one left in the
            // worksheet.
            formula = GetOffsetTimeFormula(res, testInfo);
            WizardHelper.AddToWorksheet(worksheet, Sym_OffsetTime, string.Empty, formula, DefaultTimeUnit, true);

            AddRatedVoltage();
        }

        /// <summary>
        /// For example, a lower tolerance of 0.95 with a step of 0.01 gives an offset of
        /// 0.95-0.04=0.91 for an over-function pickup test.
        /// </summary>
        private string GetOffsetFormula(string sRes, WizElementTestInfoBase oTestInfo)
        {
            string formula = string.Empty;

            // A pickup test starts below the lower tolerance for over-functions and above the
            // upper tolerance for under-functions, so the ramp starts on the side where the
            // element has not picked up.
            if (!oTestInfo.IsRampDropOffTest)
            {
                switch (ProtectionFunction)
                {
                    // Over-functions round the offset down and under-functions round it up, so
                    // rounding never moves the offset closer than four steps to the band.
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                    case EWizProtectionFunction.Overfrequency:
                        formula = string.Format("Rounddown({0}-{1}*(1+3),{2})",
                            Sym_TolMin, Sym_Delta, sRes);
                        break;
                    case EWizProtectionFunction.Undervoltage:
                    case EWizProtectionFunction.Underfrequency:
                        formula = string.Format("Roundup({0}+{1}*(1+3),{2})",
                            Sym_TolMax, Sym_Delta, sRes);
                        break;

                }
            }
            else //drop off
            {
                switch (ProtectionFunction)
                {
                    // An inverse overcurrent drop-off reuses the pickup offset and limit. A
                    // definite-time one starts four steps above the upper tolerance and ends three
                    // steps below the lower one; its step stays positive, as GetDeltaFormula
                    // shows.
                    case EWizProtectionFunction.Overcurrent:
                        {
                            if (WizardHelper.IsInverseElementType(CurrentWizElement))
                            {
                                formula = string.Format("Rounddown({0}-{1}*(1+3),{2})",
                                    Sym_TolMin, Sym_Delta, sRes);
                            }
                            else
                            {
                                formula = string.Format("Rounddown({0}+{1}*(1+3),{2})",
                                    Sym_TolMax, Sym_Delta, sRes);
                            }

                            break;
                        }
                    // Over-function drop-off stays inside the band. With tolerances 0.95 to 1.05
                    // and a step of 0.007, the offset is 1.05-0.028=1.022 and the limit is
                    // 0.95+0.021=0.971, before rounding.
                    case EWizProtectionFunction.Overvoltage:
                    case EWizProtectionFunction.Overfrequency:
                        formula = string.Format("Roundup({0}-{1}*(1+3),{2})",
                            Sym_TolMax, Sym_Delta, sRes);
                        break;

                    // Under-function drop-off runs from four steps below the lower tolerance to
                    // three steps above the upper one, with the step made negative in
                    // GetDeltaFormula.
                    case EWizProtectionFunction.Undervoltage:
                    case EWizProtectionFunction.Underfrequency:
                        formula = string.Format("Rounddown({0}-{1}*(1+3),{2})",
                            Sym_TolMin, Sym_Delta, sRes);
                        break;
                }
            }

            return formula;
        }

        /// <summary>
        /// Limits sit three steps from a tolerance edge and pair with GetOffsetFormula case by
        /// case. The two methods must change together so that, in every case, the offset stays on
        /// the opposite side of its limit. Overvoltage drop-off still keeps this, because seven
        /// steps of about a fifteenth each are narrower than the band.
        /// </summary>
        private string GetLimitFormula(string sRes, WizElementTestInfoBase oTestInfo)
        {
            string formula = string.Empty;

            if (!oTestInfo.IsRampDropOffTest)
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                    case EWizProtectionFunction.Overfrequency:
                        formula = string.Format("Roundup({0}+{1}*3,{2})",
                            Sym_TolMax, Sym_Delta, sRes);
                        break;

                    case EWizProtectionFunction.Undervoltage:
                    case EWizProtectionFunction.Underfrequency:
                        formula = string.Format("Rounddown({0}-{1}*3,{2})",
                            Sym_TolMin, Sym_Delta, sRes);
                        break;
                }
            }
            else //drop off
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                        if (WizardHelper.IsInverseElementType(CurrentWizElement))
                        {
                            formula = string.Format("Roundup({0}+{1}*3,{2})",
                                Sym_TolMax, Sym_Delta, sRes);
                        }
                        else
                        {
                            formula = string.Format("Roundup({0}-{1}*3,{2})",
                                Sym_TolMin, Sym_Delta, sRes);
                        }

                        break;
                    case EWizProtectionFunction.Overvoltage:
                    case EWizProtectionFunction.Overfrequency:
                        formula = string.Format("Rounddown({0}+{1}*3,{2})",
                            Sym_TolMin, Sym_Delta, sRes);
                        break;

                    case EWizProtectionFunction.Undervoltage:
                    case EWizProtectionFunction.Underfrequency:
                        formula = string.Format("Roundup({0}+{1}*3,{2})",
                            Sym_TolMax, Sym_Delta, sRes);
                        break;
                }
            }

            return formula;
        }

        /// <summary>
        /// Drop-off tests make the step negative for every function except overcurrent, whose
        /// drop-off offsets and limits set the ramp direction themselves.
        /// </summary>
        private string GetDeltaFormula(string sRes, WizElementTestInfoBase oTestInfo)
        {
            string formula = string.Empty;

            // Rounding up keeps the step above zero for any band of positive width, so the ramp
            // always advances. A band of zero width gives a zero step.
            formula = string.Format("Roundup({0}/15,{1})", Sym_TolTotal, sRes);

            if (oTestInfo.IsRampDropOffTest)
            {
                if (ProtectionFunction != EWizProtectionFunction.Overcurrent)
                {
                    formula = AdjustForNegativeRampType(formula, oTestInfo.IsRampDropOffTest);
                }
            }

            return formula;
        }

        /// <summary>
        /// The factor runs from 1.1 to 4, with a floor of 0.3 s. With 5 in seconds, a 1 s reset
        /// time gives a factor of 1+5/25=1.2 and 1.2 s. A 0.05 s reset time hits the factor cap of
        /// 4, giving 0.2 s, which is raised to 0.3 s.
        /// </summary>
        private string GetOffsetTimeFormula(string sRes, WizElementTestInfoBase oTestInfo)
        {
            string formula = string.Empty;
            // Most branches write the Sym_OffsetTime entry straight into this worksheet, so
            // calling the method changes the worksheet as well as returning the formula.
            Worksheet worksheet = this.TestWorksheet;


            if (!oTestInfo.IsRampDropOffTest)
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                    case EWizProtectionFunction.Undervoltage:
                    case EWizProtectionFunction.Overfrequency:
                    case EWizProtectionFunction.Underfrequency:
                        formula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
                              GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
                        WizardHelper.AddToWorksheet(worksheet, Sym_OffsetTime, string.Empty, formula, DefaultTimeUnit, true);
                        break;
                }
            }
            else //drop off
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                        {
                            if (WizardHelper.IsInverseElementType(CurrentWizElement))
                            {
                                formula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
                              GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
                                WizardHelper.AddToWorksheet(worksheet, Sym_OffsetTime, string.Empty, formula, DefaultTimeUnit, true);
                            }
                            else
                            {
                                // A definite-time drop-off bases offset time on the definite time
                                // delay instead of the reset time. The cast throws
                                // InvalidCastException if the test info does not implement
                                // IDefiniteTimeTestInfo. This branch does not write to the
                                // worksheet itself.
                                IDefiniteTimeTestInfo defTest = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;

                                formula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
                              GetSymbolByTimeUnits(defTest.DefiniteTimeDelay, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
                            }
                            break;
                        }
                    case EWizProtectionFunction.Overfrequency:
                    case EWizProtectionFunction.Underfrequency:
                        {
                            formula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
                              GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
                            WizardHelper.AddToWorksheet(worksheet, Sym_OffsetTime, string.Empty, formula, DefaultTimeUnit, true);
                            break;
                        }
                    // For undervoltage drop-off the round digits come from the amplitude
                    // resolution constant, not the time roundup value.
                    case EWizProtectionFunction.Undervoltage:
                        {

                            // This uses the starter duration with a factor from 1.1 to 3 and no
                            // floor. For example, with 5 in seconds, a 0.1 s starter duration
                            // gives Min(3,1+5/5)=2 and 0.2 s.
                            formula = string.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",
                                GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement), sRes, GetValueByTimeUnits(5));
                            break;
                        }
                }
            }
            // An empty string is returned for any function not listed in the switches, and
            // FillTestWorksheet still writes it as the offset-time formula.
            return formula;
        }

        #endregion

    }
}
