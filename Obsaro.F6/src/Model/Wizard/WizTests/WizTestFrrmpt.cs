/*
 * Builds a frequency ramp timing test. FillTestWorksheet writes named formula symbols to the test
 * worksheet: ramp rate, prefault, offset, start, limit, frequency and time tolerances, expected
 * time, on-time and durations. FillTestParameters and FillTestPoints then bind the smooth timed
 * ramp response test to those symbol names. The worksheet symbols are the only link between the
 * two sides, so every Sym_ name bound in FillTestParameters must also be written by
 * FillTestWorksheet. Several formulas refer to other symbols, such as offset to Sym_Start and
 * Sym_FreqTolPos, so the values are resolved from the worksheet rather than computed here.
 */
using CysaRo;

namespace Obsaro.F6.Model.Wizard.WizTests
{
    /// <summary>
    /// Class for testing FRRMPT tests
    /// </summary>
    public class WizTestFrrmpt : WizTimeTests
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WizTestFrrmpt"/> class.
        /// </summary>
        public WizTestFrrmpt()
        {
        }

        protected override void FillRelayWorksheet()
        {
            base.FillRelayWorksheet();
            // Extends the base relay entries with the element's pickup positive, negative and
            // absolute measurement tolerances.
            AddElementPosNegTolerances(EWizMethodType.Pickup);
            AddElementAbsMeasurementTolerance(EWizMethodType.Pickup);
        }

        protected override void FillTestParameters()
        {
            // The direct casts require PsTest to be a GenericResponseTest whose ResponseTest is a
            // ResponseTestRampTimedSmooth; any other type throws InvalidCastException.
            ResponseTestRampTimedSmooth oRampSmooth = (ResponseTestRampTimedSmooth)((GenericResponseTest)PsTest).ResponseTest;
            oRampSmooth.OffsetValue.InvariantFormula = Sym_Offset;
            oRampSmooth.OffsetDuration.InvariantFormula = Sym_OffsetTime;
            // Only the two durations take the model's time units; the frequency values keep the
            // units given to their worksheet symbols.
            oRampSmooth.OffsetDuration.FormulaUnits = Model.TimeUnits;
            oRampSmooth.DeltaValue.InvariantFormula = Sym_Delta;
            oRampSmooth.LimitValue.InvariantFormula = Sym_Limit;
            oRampSmooth.TimerStartValue.InvariantFormula = Sym_Start;
            oRampSmooth.MaxOnTime.InvariantFormula = Sym_OnTime;
            oRampSmooth.MaxOnTime.FormulaUnits = Model.TimeUnits;
        }

        protected override void FillTestPoints()
        {
            //add the GRT expected value
            ResponseTestRampTimedSmooth oRampSmooth = (ResponseTestRampTimedSmooth)((GenericResponseTest)PsTest).ResponseTest;
            // The generic response expected value is set first, then the wizard test points are
            // copied into the ramp's single test point.
            SetGRTExpectedValue(oRampSmooth.ExpectedValue);
            
            TestPoint oPoint = oRampSmooth.TestPoint;
            SetTestExpectedFromWizardTestPoints(oPoint);
        }

        protected override void FillTestWorksheet()
        {
            WizElementTestInfoBase oElementInfo = CurrentWizElement.TestInfo;
            // Without element test info the method returns before writing any symbol, so none of
            // the symbols bound in FillTestParameters get a formula.
            if (oElementInfo == null)
            {
                return;
            }

            // GetExpectedFormula returns an empty formula when this is null, but GetTolNegFormula
            // and GetTolPosFormula read its Sense directly and need a non-null value.
            WizMethodInfoBase oMethodInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, TestMethodType, false);
            WizToleranceInfo oWizTolesranceInfo = GetToleranceInfo(TestMethodType);

            Worksheet oWS = TestWorksheet;
            string sResolution = GetResolutionConstant();
            string sFormula = string.Empty;

            // Ramp
            sFormula = "0.15";
            // The ramp rate is fixed at 0.15 Hz/s, and AdjustForNegativeRampType receives the
            // drop-off flag so it can change the rate for a drop-off ramp.
            sFormula = AdjustForNegativeRampType(sFormula, oElementInfo.IsRampDropOffTest);
            WizardHelper.AddToWorksheet(oWS, Sym_Delta, 0, sFormula, LocalizedStrings.SR.Wiz_HertzPerSec);


            //Abs Min Tolerance Symbol
            AbsoluteMinimumFormulaSymbol = GetAbsMinByTimeUnit(oWizTolesranceInfo.TimeTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
            AddAbsoluteMinimumFormulaSymbol();
  

            AddAmplitude();

            //Parameters
            //Prefault Frequency
            sFormula = string.Format("Round({0},2)", Model.NominalFrequency.PropertyID);
            WizardHelper.AddToWorksheet(oWS, Sym_Prefault, 0, sFormula, LocalizedStrings.SR.WizHertz);

            // Offset
            sFormula = GetOffsetFormula(sResolution, oElementInfo);
            WizardHelper.AddToWorksheet(oWS, Sym_Offset, 0, sFormula, LocalizedStrings.SR.WizHertz);

            // Start
            sFormula = GetStartFormula(oElementInfo);
            WizardHelper.AddToWorksheet(oWS, Sym_Start, 0, sFormula, LocalizedStrings.SR.WizHertz);

            // Limit
            sFormula = GetLimitFormula(sResolution, oElementInfo);
            WizardHelper.AddToWorksheet(oWS, Sym_Limit, 0, sFormula, LocalizedStrings.SR.WizHertz);

            // Freq Tolerance Negative           
            sFormula = GetFreqTolNegFormula(oElementInfo, oMethodInfo, oWizTolesranceInfo);
            WizardHelper.AddToWorksheet(oWS, Sym_FreqTolNeg, 0, sFormula, DefaultToleranceUnit);

            // Freq Tolerance Positive
            sFormula = GetFreqTolPosFormula(oElementInfo, oMethodInfo, oWizTolesranceInfo);
            WizardHelper.AddToWorksheet(oWS, Sym_FreqTolPos, 0, sFormula, DefaultToleranceUnit);

            // Expected Output
            sFormula = GetExpectedFormula(oElementInfo, oMethodInfo);
            WizardHelper.AddToWorksheet(oWS, Sym_Expected, 0, sFormula, DefaultTimeUnit);

            // Tol Neg
            sFormula = GetTolNegFormula(oElementInfo, oMethodInfo, oWizTolesranceInfo);
            WizardHelper.AddToWorksheet(oWS, Sym_TolNeg, 0, sFormula, DefaultToleranceUnit);

            // Tol Pos
            sFormula = GetTolPosFormula(oElementInfo, oMethodInfo, oWizTolesranceInfo);
            WizardHelper.AddToWorksheet(oWS, Sym_TolPos, 0, sFormula, DefaultToleranceUnit);

            // OnTime Formula
            sFormula = GetOnTimeFormula(oElementInfo, oMethodInfo, oWizTolesranceInfo);
            WizardHelper.AddToWorksheet(oWS, Sym_OnTime, 0, sFormula, DefaultTimeUnit);

            // Prefault time is the reset time R times max(1.1, min(4, 1+5/(25R))), floored at 0.3.
            // With times in seconds, R=0.1 gives factor 3 and 0.3, R=1 gives factor 1.2 and 1.2,
            // and R=0.01 is capped at factor 4 and then floored to 0.3.
            sFormula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})", GetSymbolByTimeUnits(oElementInfo.ResetTime, CurrentWizElement),GetValueByTimeUnits(5),GetValueByTimeUnits(0.3), GetTimeRoundupValue());
            WizardHelper.AddToWorksheet(oWS, Sym_PrefaultTime, 0, sFormula, DefaultTimeUnit);
            
            // Offset Time
            sFormula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})", GetSymbolByTimeUnits(oElementInfo.ResetTime, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
            WizardHelper.AddToWorksheet(oWS, Sym_OffsetTime, 0, sFormula, DefaultTimeUnit);

        }


        private string GetStartFormula(WizElementTestInfoBase oTestInfo)
        {
            // Start is expressed in hertz. In PU, nominal 60 and setting 1.02 give 61.2. In
            // percent, setting 102 gives 60*102/100 = 61.2. Any other unit uses the setting
            // directly.
            string sFormula = string.Empty;
            switch (Group.FSettings)
            {
                case EWizTestUnitsF.PU:
                    sFormula = string.Format("Round({0}*{1}, 2)", Model.NominalFrequency.PropertyID, oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID));
                    break;
                case EWizTestUnitsF.Percent:
                    sFormula = string.Format("Round({0}*{1}/100, 2)", Model.NominalFrequency.PropertyID, oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID));
                    break;
                default:
                    sFormula = string.Format("Round({0},2)", oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID));
                    break;

            }
            return sFormula;
        }
        private string GetOffsetFormula(string sRes, WizElementTestInfoBase oTestInfo)
        {
            string sFormula = string.Empty;
            // Drop-off tests, and protection functions other than over- or underfrequency, leave
            // the offset formula empty.
            if (!oTestInfo.IsRampDropOffTest)
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overfrequency:
                        sFormula = string.Format("Round({0},{1})", Model.NominalFrequency.PropertyID, sRes);
                        break;
                    case EWizProtectionFunction.Underfrequency:
                        sFormula = string.Format("Rounddown((({0}+{1})*1.05),{2})", Sym_Start, Sym_FreqTolPos, sRes);
                        break;
                }
            }
            return sFormula;
        }
        private string GetLimitFormula(string sRes, WizElementTestInfoBase oTestInfo)
        {
            string sFormula = string.Empty;
            // The limit stays empty for drop-off tests and for functions other than over- or
            // underfrequency, just like the offset.
            if (!oTestInfo.IsRampDropOffTest)
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overfrequency:
                        // The over and under limits both treat the tolerance as a percent: the
                        // overfrequency limit divides the positive tolerance by 100, and the
                        // underfrequency limit divides the negative tolerance by 100.
                        sFormula = string.Format("Roundup(({0}*(1+{1}/100)*1.05),{2})", Sym_Start, Sym_FreqTolPos, sRes);
                        break;
                    case EWizProtectionFunction.Underfrequency:
                        sFormula = string.Format("Rounddown(({0}*(1-{1}/100)*0.95),{2})", Sym_Start, Sym_FreqTolNeg, sRes);
                        break;
                }
            }
            return sFormula;
        }


        private string GetExpectedFormula(WizElementTestInfoBase oTestInfo,WizMethodInfoBase oMethodInfo)
        {

            string sFormula = string.Empty;
            if (oMethodInfo == null)
            {
                return string.Empty;
            }

            // For a trip, a selected characteristic uses MaxTimeValue. A definite element without
            // a characteristic uses the definite-time formula. An inverse element without a
            // characteristic, or a sense other than Trip or Start, leaves the formula empty.
            if (oMethodInfo.Sense == EWizSense.Trip)
            {
                if (IsCharacteristicSelected)
                {
                    //inverse element
                    sFormula = string.Format("Round(MaxTimeValue,3)");
                }
                else if (!IsCharacteristicSelected && !WizardHelper.IsInverseElementType(CurrentWizElement))
                {
                    //definite element           
                    sFormula = GetDefiniteTimeNoCharacteristicExpectedFormula(oTestInfo);
                }

            }
            else if (oMethodInfo.Sense == EWizSense.Start)
            {
                // A start sense expects the starter duration, converted to the model's time units
                // and rounded to milliseconds.
                sFormula = string.Format("Round({0},3)", GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement));
            }
            return sFormula;
        }

        private string GetTolNegFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo, WizToleranceInfo oWizToleranceInfo)
        {
            string sFormula = string.Empty;
            // Start tests and inverse elements reuse the starter duration as the negative
            // tolerance. Definite elements use the timed negative percent instead, which becomes
            // 100 when a characteristic is selected and the definite delay is zero.
            if (oMethodInfo.Sense == EWizSense.Start || WizardHelper.IsInverseElementType(CurrentWizElement))
            {
                sFormula = string.Format("Round({0},3)", GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement));
            }
            else if (!WizardHelper.IsInverseElementType(CurrentWizElement))
            {
                // The cast requires the element's test info to implement IDefiniteTimeTestInfo
                // whenever the element is not inverse.
                IDefiniteTimeTestInfo oDefiniteTimeInfo = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;
                if (IsCharacteristicSelected)
                {
                    sFormula = string.Format("Rounddown(If({0}=0,100,{1}),3)",
                           GetSymbolByTimeUnits(oDefiniteTimeInfo.DefiniteTimeDelay, CurrentWizElement), oWizToleranceInfo.TimeTolerance.NegPercent.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed));

                }
                else
                {
                    sFormula = string.Format("Rounddown({0},3)", oWizToleranceInfo.TimeTolerance.NegPercent.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed));
                }
            }

            return sFormula;
        }

        private string GetTolPosFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo, WizToleranceInfo oWizToleranceInfo)
        {
            string sFormula = string.Empty;
            if (oMethodInfo.Sense == EWizSense.Start || WizardHelper.IsInverseElementType(CurrentWizElement))
            {
                // Start tests and inverse elements get no positive tolerance.
                sFormula = "0";
            }
            else if (!WizardHelper.IsInverseElementType(CurrentWizElement))
            {
                IDefiniteTimeTestInfo oDefiniteTimeInfo = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;
                if (IsCharacteristicSelected)
                {
                    // The definite case takes the larger of the timed positive percent and the
                    // absolute minimum measurement tolerance. With a characteristic selected and a
                    // zero definite delay, it becomes 0.
                    sFormula = string.Format("Rounddown(If({0}=0,0,Max({1},{2})),3)",
                    GetSymbolByTimeUnits(oDefiniteTimeInfo.DefiniteTimeDelay, CurrentWizElement), oWizToleranceInfo.TimeTolerance.PosPercent.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed), GetAbsMinByTimeUnit(oWizToleranceInfo.MeasurementTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed)));
                }
                else
                {
                    sFormula = string.Format("Rounddown(Max({0},{1}),3)", oWizToleranceInfo.TimeTolerance.PosPercent.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed), GetAbsMinByTimeUnit(oWizToleranceInfo.MeasurementTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed)));
                }
            }
            return sFormula;
        }

        private string GetFreqTolNegFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo, WizToleranceInfo oWizToleranceInfo)
        {
            string sFormula = string.Empty;
            // Only overfrequency and underfrequency produce a formula; any other function leaves
            // the symbol empty.
            switch (ProtectionFunction)
            {
                case EWizProtectionFunction.Overfrequency:
                case EWizProtectionFunction.Underfrequency:
                    sFormula = string.Format("Rounddown({0},2)", Model.DefaultTolerances.CurrentTolerance.TimeTolerance.NegPercent.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Pickup));
                    break;
            }

            return sFormula;
        }

        private string GetFreqTolPosFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo, WizToleranceInfo oWizToleranceInfo)
        {
            string sFormula = string.Empty;
            switch (ProtectionFunction)
            {
                case EWizProtectionFunction.Overfrequency:
                case EWizProtectionFunction.Underfrequency:
                    // The absolute minimum is converted to a percent of the start value before it
                    // is compared with the percent tolerance. For example, 0.01 Hz at start 50
                    // gives 0.02%, so a positive percent of 0.5 wins.
                    sFormula = string.Format("Rounddown(Max(({0}/{1})*100,{2}),2)", Model.DefaultTolerances.CurrentTolerance.MeasurementTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Pickup), Sym_Start, Model.DefaultTolerances.CurrentTolerance.TimeTolerance.PosPercent.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Pickup));
                    break;
            }

            return sFormula;
        }

        private string GetOnTimeFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo, WizToleranceInfo oWizToleranceInfo)
        {
            string sFormula = string.Empty;
            // The expected time is first raised by Sym_TolPos percent, then multiplied by a factor
            // between 1.1 and 3. For example, expected 2 and TolPos 5 give 2.1; 1+5/(2.1*50) ≈
            // 1.048 is raised to 1.1, so the on-time is 2.31.
            sFormula = string.Format("Round(({0}*(1+{1}/100))*Max(1.1,Min(3,1+{2}/(({0}*(1+{1}/100))*50))),2)",Sym_Expected, Sym_TolPos, GetValueByTimeUnits(5));

            return sFormula;
        }     
    }
}
