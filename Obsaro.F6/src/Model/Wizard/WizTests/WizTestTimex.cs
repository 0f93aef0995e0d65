/*
 * Builds the worksheet rows, test parameters and expected value for a single-point timed test of a
 * current, voltage or frequency protection element. FillTestWorksheet writes named rows whose
 * formulas are strings for the formula engine. The private helpers compose those strings from
 * setting symbols, rounding digits and other row names such as Pickup, Sym_Expected and
 * Sym_TolPos. FillTestParameters then points the single response test at those row names, and
 * FillTestPoints sets the expected result of its one test point. The sTargetQuantity field is the
 * only state kept here: FillTestWorksheet sets it and FillTestParameters reads it.
 */
namespace Obsaro.F6.Model.Wizard.WizTests
{
    using System;
    using Obsaro.F6.Model;
    using Obsaro.F6.Model.Wizard;
    using Obsaro.Infrastructure;
    using Obsaro.Units;
    using Obsaro.F6.LocalizedStrings;
    using Infrastructure;
    using Obsaro.FormulaEngine;

    public class WizTestTimex : WizTimeTests
    {
        /// <summary>
        /// Name of the worksheet row that holds the test quantity, which is the current, voltage or
        /// frequency symbol. It stays empty until FillTestWorksheet runs, so the TestValue formula
        /// set in FillTestParameters is empty if that method runs first.
        /// </summary>
        string sTargetQuantity = string.Empty;

        public WizTestTimex() : base() { }

        protected override void FillRelayWorksheet()
        {
            base.FillRelayWorksheet();
        }

        /// <summary>
        /// Binds the single response test's offset, test value and maximum on-time to worksheet row
        /// names rather than numbers, so they follow whatever FillTestWorksheet put in those rows.
        /// The two durations are given the model's time units.
        /// </summary>
        protected override void FillTestParameters()
        {
            ResponseTestSingle response = (ResponseTestSingle)((GenericResponseTest)PsTest).ResponseTest;
            response.OffsetValue.InvariantFormula = Sym_Offset;
            response.OffsetDuration.InvariantFormula = Sym_OffsetTime;
            response.OffsetDuration.FormulaUnits = this.Model.TimeUnits;
            response.TestValue.InvariantFormula = this.sTargetQuantity;
            response.MaxOnTime.InvariantFormula = Sym_OnTime;
            response.MaxOnTime.FormulaUnits = this.Model.TimeUnits;
        }

        /// <summary>
        /// SetGRTExpectedValue sets the expected result of the response's single test point before
        /// the base class fills that same TestPoint from the wizard test points.
        /// </summary>
        protected override void FillTestPoints()
        {
            ResponseTestSingle response = (ResponseTestSingle)((GenericResponseTest)PsTest).ResponseTest;

            this.SetGRTExpectedValue(response.TestPoint.Expected);

            TestPoint testPoint = response.TestPoint;

            base.SetTestExpectedFromWizardTestPoints(testPoint);
        }

        /// <summary>
        /// Adds the rows in a fixed sequence, because later formulas refer to earlier rows by name.
        /// For example, the target formula uses Pickup in multiple-of-setting mode, and the on-time
        /// formula uses Sym_Expected and Sym_TolPos. Nothing is added when the current element has
        /// no test info.
        /// </summary>
        protected override void FillTestWorksheet()
        {
            WizElementTestInfoBase oTestInfo = this.CurrentWizElement.TestInfo;
            if (oTestInfo == null) { return; }
            WizMethodInfoBase oMethInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, TestMethodType, false);
            WizToleranceInfo oTolInfo = GetToleranceInfo(TestMethodType);
            string sFormula = string.Empty;

            Worksheet oSheet = TestWorksheet;

            // The first row is named after either the multiplier symbol or the test value symbol,
            // depending on whether the method uses multiples of setting. Its value is a number
            // from GetTestValue, not a formula.
            WizardHelper.AddToWorksheet(oSheet, oMethInfo.UseMultipleOfSetting ? GetTestMultiplierSymbol() : GetTestValueSymbol(), GetTestValue(), string.Empty, string.Empty);
            // The absolute minimum symbol is converted to the time unit and stored before
            // AddAbsoluteMinimumFormulaSymbol writes it, so this assignment has to come first.
            this.AbsoluteMinimumFormulaSymbol = GetAbsMinByTimeUnit(oTolInfo.TimeTolerance.AbsoluteMin.GetSymbol(this.CurrentWizElement.ElementID, TestMethodType));

            this.AddAbsoluteMinimumFormulaSymbol();
            this.AddAmplitude();

            // Pickup is a fixed row name that GetTargetFormula and GetResFormula also write into
            // their formulas. Renaming it here alone would break those references.
            WizardHelper.AddToWorksheet(oSheet, "Pickup", 0, GetPickupFormula(oTestInfo), this.DefaultAmplitudeUnit);

            // Picks the row name for the test quantity; any function that is neither current nor
            // voltage is taken as frequency. The name is kept in the field for FillTestParameters.
            if (WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction))
            {
                this.sTargetQuantity = Sym_Current;
            }
            else if (WizardHelper.IsProtectionFunctionVoltage(this.ProtectionFunction))
            {
                this.sTargetQuantity = Sym_Voltage;
            }
            else
            {
                this.sTargetQuantity = Sym_Frequency;
            }

            // In multiple-of-setting mode the target row is labelled with the Xtap unit text
            // instead of the amplitude unit.
            WizardHelper.AddToWorksheet(oSheet, this.sTargetQuantity, 0, GetTargetFormula(), oMethInfo.UseMultipleOfSetting ? SR.RTOPanel_Xtap : this.DefaultAmplitudeUnit);

            if (WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
            {
                sFormula = string.Format("Round({0},2)", this.Model.NominalFrequency.PropertyID);
                WizardHelper.AddToWorksheet(oSheet, Sym_Prefault, 0, sFormula, this.DefaultAmplitudeUnit);
            }

            WizardHelper.AddToWorksheet(oSheet, Sym_Offset, string.Empty, GetOffsetFormula(oTestInfo, oMethInfo), this.DefaultAmplitudeUnit, true);

            if (WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction))
            {
                // Only current tests get a resolution row; its formula picks 2 or 3 decimal places
                // from the size of the test quantity.
                WizardHelper.AddToWorksheet(oSheet, Sym_Res, 0, GetResFormula(), string.Empty);
            }

            WizardHelper.AddToWorksheet(oSheet, Sym_Expected, 0, GetExpectedFormula(oTestInfo, oMethInfo), this.DefaultTimeUnit);
            WizardHelper.AddToWorksheet(oSheet, Sym_TolNeg, 0, GetTolNegFormula(oTestInfo), this.DefaultToleranceUnit);
            WizardHelper.AddToWorksheet(oSheet, Sym_TolPos, 0, GetTolPosFormula(oTestInfo), this.DefaultToleranceUnit);
            WizardHelper.AddToWorksheet(oSheet, Sym_OnTime, 0, GetOntimeFormula(oTestInfo, oMethInfo), this.DefaultTimeUnit);

            if (WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
            {
                // The reset time R is multiplied by a factor clamped to 1.1 through 4, here
                // 1+5/(25R), and the result is at least 0.3; the 5 and 0.3 are passed through
                // GetValueByTimeUnits. For R=0.1 the factor is 1+5/2.5=3, giving 0.3. For R=1 the
                // factor is 1.2, giving 1.2. For R=0.02 the factor clamps to 4, giving 0.08, which
                // the floor lifts to 0.3.
                sFormula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})", GetSymbolByTimeUnits(oTestInfo.ResetTime, this.CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
                WizardHelper.AddToWorksheet(oSheet, Sym_PrefaultTime, 0, sFormula, this.DefaultTimeUnit);
            }

            // The offset time is added for every function type and is computed exactly as the
            // frequency prefault time above.
            sFormula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})", GetSymbolByTimeUnits(oTestInfo.ResetTime, this.CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
            WizardHelper.AddToWorksheet(oSheet, Sym_OffsetTime, 0, sFormula, this.DefaultTimeUnit);

            this.AddNegativeSequenceFaultMultiplier();
            this.AddRatedVoltage();
        }

        #region Private Test Worksheet Helper Methods

        /// <summary>
        /// Retrieves the test point value to use during T0xP tests
        /// </summary>
        /// <returns>
        /// Returns the first test point value, or a default value when none is set.
        /// </returns>
        private double GetTestValue()
        {
            // The default is 1, or 0.9 for underfrequency. It is returned when there is no method
            // info, there are no test points, or the first point is effectively zero.
            double dTestValue = 1;
            if (this.ProtectionFunction == EWizProtectionFunction.Underfrequency) { dTestValue = 0.9; }

            WizMethodInfoBase oMethInfo = WizardHelper.GetWizMethodInfo(this.Group, this.CurrentWizElement, this.TestMethodType, false);
            if (oMethInfo == null) { return dTestValue; }
            if (oMethInfo.TestPoints.Count == 0) { return dTestValue; }
            WizTestPoint oTestPoint = oMethInfo.TestPoints[0];
            // Any first value with magnitude below 0.00001 counts as unset, so 0.000001 falls back
            // to the default. Only the first of several points is ever read.
            if (Math.Abs(oTestPoint.Value) - 0 < 0.00001) { return dTestValue; }
            return oTestPoint.Value;
        }

        /// <summary>
        /// Chooses the pickup formula from the setting units of the function's kind, passing 3
        /// rounding digits for current and 2 for voltage and frequency. A Disabled unit, an
        /// unlisted unit, or a function outside the three kinds gives an empty formula.
        /// </summary>
        private string GetPickupFormula(WizElementTestInfoBase oTestInfo)
        {
            string sFormula = string.Empty;

            // This label is the base symbol that per-unit and percent settings are multiplied by;
            // frequency ignores it and uses the model's nominal frequency instead.
            string sLabel = WizardHelper.GetCTVTLabel(Group.InputConfig, GetNominalQuantityLabel());

            string sConst = WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction) ? "3" : "2";

            if (WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction))
            {
                switch (Group.SettingUnitsV)
                {
                    case EWizTestUnitsV.VLL:
                        {
                            // Line-to-line voltage settings are converted to a per-phase value,
                            // while line-to-neutral settings are used directly.
                            sFormula = GetPickupFormulaValueForLL(oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsV.VLN:
                        {
                            sFormula = GetPickupFormulaValue(oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsV.PU:
                        {
                            sFormula = GetPickupFormulaPU(sLabel, oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsV.Percent:
                        {
                            sFormula = GetPickupFormulaPercent(sLabel, oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsV.Disabled:
                        {
                            sFormula = string.Empty;
                            break;
                        }
                }
            }

            if (WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction))
            {
                switch (Group.SettingUnitsC)
                {
                    case EWizTestUnitsC.A:
                        {
                            sFormula = GetPickupFormulaValue(oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsC.PU:
                        {
                            sFormula = GetPickupFormulaPU(sLabel, oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsC.Percent:
                        {
                            sFormula = GetPickupFormulaPercent(sLabel, oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsC.Disabled:
                        {
                            sFormula = string.Empty;
                            break;
                        }
                }
            }

            if (WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
            {
                switch (Group.SettingUnitsF)
                {
                    case EWizTestUnitsF.Hz:
                        {
                            sFormula = GetPickupFormulaValue(oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsF.PU:
                        {
                            sFormula = GetPickupFormulaPU(sLabel, oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsF.Percent:
                        {
                            sFormula = GetPickupFormulaPercent(sLabel, oTestInfo, sConst);
                            break;
                        }
                    case EWizTestUnitsF.Disabled:
                        {
                            sFormula = string.Empty;
                            break;
                        }
                }
            }

            return sFormula;
        }

        /// <summary>
        /// Per-unit pickup is base times setting, rounded to the given digits; for frequency the
        /// base is the nominal frequency property. With a base of 5 and a setting of 1.2 the
        /// formula evaluates to Round(6,3)=6.
        /// </summary>
        private string GetPickupFormulaPU(string sCtVtSymbol, WizElementTestInfoBase oTestInfo, string sResConst)
        {
            if (WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
            {
                return string.Format("Round({0}*{1},{2})", Model.NominalFrequency.PropertyID, oTestInfo.TargetSetting.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType), sResConst);
            }
            else
            {
                return string.Format("Round({0}*{1},{2})", sCtVtSymbol, oTestInfo.TargetSetting.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType), sResConst);
            }
        }

        /// <summary>
        /// Works like the per-unit form, but the setting is a percentage and is divided by 100; a
        /// base of 5 with a setting of 120 gives 6.
        /// </summary>
        private string GetPickupFormulaPercent(string sCtVtSymbol, WizElementTestInfoBase oTestInfo, string sResConst)
        {
            if (WizardHelper.IsProtectionFunctionFrequency(this.ProtectionFunction))
            {
                return string.Format("Round({0}*{1}/100,{2})", Model.NominalFrequency.PropertyID, oTestInfo.TargetSetting.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType), sResConst);
            }
            else
            {
                return string.Format("Round({0}*{1}/100,{2})", sCtVtSymbol, oTestInfo.TargetSetting.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType), sResConst);
            }
        }

        /// <summary>
        /// Settings already in absolute units are only rounded. The symbol is fetched without the
        /// test method type, unlike in the per-unit and percent forms.
        /// </summary>
        private string GetPickupFormulaValue(WizElementTestInfoBase oTestInfo, string sResConst)
        {
            return string.Format("Round({0},{1})", oTestInfo.TargetSetting.GetSymbol(this.CurrentWizElement.ElementID), sResConst);
        }

        /// <summary>
        /// Divides the line-to-line setting by sqrt(3), scales it by the voltage test multiplier
        /// and rounds up. A setting of 110 with multiplier 1 gives 63.508..., which rounds up to
        /// 63.51 with 2 digits.
        /// </summary>
        private string GetPickupFormulaValueForLL(WizElementTestInfoBase oTestInfo, string sResConst)
        {
            return string.Format("Roundup({0} * ({1}/sqrt(3)),{2})", Sym_VoltageTestMultiplier, oTestInfo.TargetSetting.GetSymbol(this.CurrentWizElement.ElementID), sResConst);
        }

        /// <summary>
        /// The offset equals the target quantity for ramp drop-off tests with start sense. It does
        /// the same for ramp drop-off trip tests of non-inverse elements with no characteristic
        /// selected. Otherwise the offset is a resting level: 0 for current, the rated voltage row
        /// for voltage, and nominal frequency rounded to the resolution constant for anything else.
        /// </summary>
        private string GetOffsetFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo)
        {
            string sFormula = string.Empty;

            if (oTestInfo.IsRampDropOffTest && oMethodInfo.Sense == EWizSense.Start)
            {
                sFormula = GetTargetFormula();
            }
            else if (!WizardHelper.IsInverseElementType(this.CurrentWizElement) && oTestInfo.IsRampDropOffTest && !this.IsCharacteristicSelected && oMethodInfo.Sense == EWizSense.Trip)
            {
                sFormula = GetTargetFormula();
            }
            else if (WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction))
            {
                sFormula = "0";
            }
            else if (WizardHelper.IsProtectionFunctionVoltage(this.ProtectionFunction))
            {
                sFormula = Sym_RatedVoltage;
            }
            else
            {
                sFormula = string.Format("Round({0},{1})", this.Model.NominalFrequency.PropertyID, GetResolutionConstant());
            }

            return sFormula;
        }

        /// <summary>
        /// In multiple-of-setting mode the target is the multiplier times the Pickup row; otherwise
        /// it is the test value symbol. Either is rounded up to the resolution constant, so
        /// multiplier 2 and Pickup 5 give 10. An empty string is returned when there is no method
        /// info.
        /// </summary>
        private string GetTargetFormula()
        {
            string sFormula = string.Empty;

            WizMethodInfoBase oMethodInfo = WizardHelper.GetWizMethodInfo(this.Group, this.CurrentWizElement, this.TestMethodType, false);
            if (oMethodInfo == null) { return string.Empty; }

            if (oMethodInfo.UseMultipleOfSetting)
            {
                sFormula = string.Format("Roundup({0}*{1},{2})", GetTestMultiplierSymbol(), "Pickup", GetResolutionConstant());
            }
            else
            {
                sFormula = string.Format("Roundup({0},{1})", GetTestValueSymbol(), GetResolutionConstant());
            }

            return sFormula;
        }

        /// <summary>
        /// Selects 2 decimal places when the target, rounded up to 2 digits, is 15 or more, and 3
        /// otherwise. A 3x multiplier on a pickup of 5 reaches 15 and selects 2.
        /// </summary>
        private string GetResFormula()
        {
            string sFormula = string.Empty;

            WizMethodInfoBase oMethodInfo = WizardHelper.GetWizMethodInfo(this.Group, this.CurrentWizElement, this.TestMethodType, false);
            if (oMethodInfo == null) { return string.Empty; }

            if (oMethodInfo.UseMultipleOfSetting)
            {
                sFormula = string.Format("if(Roundup({0}*{1},2)>=15,2,3)", GetTestMultiplierSymbol(), "Pickup");
            }
            else
            {
                sFormula = string.Format("if(Roundup({0},2)>=15,2,3)", GetTestValueSymbol());
            }

            return sFormula;
        }

        /// <summary>
        /// The method info is fetched with true here and in GetTolPosFormula, but with false
        /// elsewhere. The negative percent symbol is always taken for the Timed method type,
        /// whatever TestMethodType is. Senses other than Trip and Start give an empty formula.
        /// </summary>
        private string GetTolNegFormula(WizElementTestInfoBase oTestInfo)
        {
            string sFormula = string.Empty;

            WizMethodInfoBase oMethodInfo = WizardHelper.GetWizMethodInfo(this.Group, this.CurrentWizElement, this.TestMethodType, true);
            if (oMethodInfo == null) { return string.Empty; }
            WizToleranceInfo oTolInfo = GetToleranceInfo(this.TestMethodType);

            if (oMethodInfo.Sense == EWizSense.Trip)
            {
                // For a non-inverse element with a characteristic, a zero definite delay makes the
                // negative tolerance 100 instead of the set percent. The cast requires such an
                // element's test info to implement IDefiniteTimeTestInfo.
                if (!WizardHelper.IsInverseElementType(this.CurrentWizElement) && IsCharacteristicSelected)
                {
                    IDefiniteTimeTestInfo oDefTimeInfo = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;
                    sFormula = string.Format("Rounddown(If({0}=0,100,{1}),3)", GetSymbolByTimeUnits(oDefTimeInfo.DefiniteTimeDelay, CurrentWizElement), oTolInfo.TimeTolerance.NegPercent.GetSymbol(this.CurrentWizElement.ElementID, EWizMethodType.Timed));
                }
                else
                {
                    // Inverse elements round to 2 digits; non-inverse elements without a
                    // characteristic round to 3.
                    sFormula = string.Format("Rounddown({0},{1})", oTolInfo.TimeTolerance.NegPercent.GetSymbol(this.CurrentWizElement.ElementID, EWizMethodType.Timed), WizardHelper.IsInverseElementType(CurrentWizElement) ? "2" : "3");
                }
            }
            else if (oMethodInfo.Sense == EWizSense.Start)
            {
                // Start tests of current use a fixed 100; other functions use the starter duration
                // itself as the negative tolerance.
                if (WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction))
                {
                    sFormula = "Rounddown(100,2)";
                }
                else
                {
                    sFormula = string.Format("Round({0},3)", GetSymbolByTimeUnits(oTestInfo.StarterDuration, this.CurrentWizElement));
                }
            }

            return sFormula;
        }

        /// <summary>
        /// For trip tests of non-inverse elements, a zero definite delay gives a positive tolerance
        /// of 0 when the function is current or a characteristic is selected. Current rounds to 2
        /// digits and everything else to 3, and start tests always get 0. Unlike the negative side,
        /// the symbol is fetched for TestMethodType.
        /// </summary>
        private string GetTolPosFormula(WizElementTestInfoBase oTestInfo)
        {
            string sFormula = string.Empty;

            WizMethodInfoBase oMethodInfo = WizardHelper.GetWizMethodInfo(this.Group, this.CurrentWizElement, this.TestMethodType, true);
            if (oMethodInfo == null) { return string.Empty; }
            WizToleranceInfo oTolInfo = GetToleranceInfo(this.TestMethodType);

            if (oMethodInfo.Sense == EWizSense.Trip)
            {
                if (!WizardHelper.IsInverseElementType(this.CurrentWizElement))
                {
                    IDefiniteTimeTestInfo oDefTimeInfo = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;
                    if (WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction))
                    {
                        sFormula = string.Format("Rounddown(If({0}=0,0,{1}),2)", GetSymbolByTimeUnits(oDefTimeInfo.DefiniteTimeDelay, CurrentWizElement), oTolInfo.TimeTolerance.PosPercent.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType));
                    }
                    else if (IsCharacteristicSelected)
                    {
                        sFormula = string.Format("Rounddown(If({0}=0,0,{1}),3)", GetSymbolByTimeUnits(oDefTimeInfo.DefiniteTimeDelay, CurrentWizElement), oTolInfo.TimeTolerance.PosPercent.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType));
                    }
                    else
                    {
                        sFormula = string.Format("Rounddown({0},3)", oTolInfo.TimeTolerance.PosPercent.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType));
                    }
                }
                else
                {
                    if (WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction))
                    {
                        sFormula = string.Format("Rounddown({0},2)", oTolInfo.TimeTolerance.PosPercent.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType));
                    }
                    else
                    {
                        sFormula = string.Format("Rounddown({0},3)", oTolInfo.TimeTolerance.PosPercent.GetSymbol(this.CurrentWizElement.ElementID, this.TestMethodType));
                    }
                }
            }
            else if (oMethodInfo.Sense == EWizSense.Start)
            {
                sFormula = "0";
            }

            return sFormula;
        }

        /// <summary>
        /// On-time is a base time T times a factor clamped to 1.1 through 3, here 1+5/(50T), with 5
        /// passed through GetValueByTimeUnits. Start tests and frequency trip tests use T =
        /// Sym_Expected + Sym_TolPos, so T=0.1 gives a factor of 2 and a result of 0.2, while T=1
        /// gives 1.1. Current and voltage trip tests use MaxTimeValue*(1+TolPos/100) as T, treating
        /// the positive tolerance as a percent.
        /// </summary>
        private string GetOntimeFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo)
        {
            string sFormula = string.Empty;

            if (oMethodInfo.Sense == EWizSense.Start)
            {
                sFormula = string.Format("Round(({0}+{1})*Max(1.1,Min(3,1+{2}/(({0}+{1})*50))),{3})", Sym_Expected, Sym_TolPos, GetValueByTimeUnits(5), GetTimeRoundupValue());
            }
            else
            {
                if (WizardHelper.IsProtectionFunctionCurrent(this.ProtectionFunction) || WizardHelper.IsProtectionFunctionVoltage(this.ProtectionFunction))
                {
                    sFormula = string.Format("Round((MaxTimeValue*(1+{1}/100))*Max(1.1,Min(3,1+{2}/((MaxTimeValue*(1+{1}/100))*50))),{3})", Sym_Expected, Sym_TolPos, GetValueByTimeUnits(5), GetTimeRoundupValue());
                }
                else
                {
                    sFormula = string.Format("Round(({0}+{1})*Max(1.1,Min(3,1+{2}/(({0}+{1})*50))),{3})", Sym_Expected, Sym_TolPos, GetValueByTimeUnits(5), GetTimeRoundupValue());
                }
            }

            return sFormula;
        }

        /// <summary>
        /// Maps the function to its multiplier row name and returns an empty string for any other
        /// function.
        /// </summary>
        private string GetTestMultiplierSymbol()
        {
            switch (ProtectionFunction)
            {
                case EWizProtectionFunction.Overcurrent:
                    {
                        return Sym_CurrentTestMultiplier;
                    }
                case EWizProtectionFunction.Overvoltage:
                case EWizProtectionFunction.Undervoltage:
                    {
                        return Sym_VoltageTestMultiplier;
                    }
                case EWizProtectionFunction.Overfrequency:
                case EWizProtectionFunction.Underfrequency:
                    {
                        return Sym_FreqTestMultiplier;
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Maps the function to its test-value row name in the same way, again returning an empty
        /// string for other functions.
        /// </summary>
        private string GetTestValueSymbol()
        {
            switch (ProtectionFunction)
            {
                case EWizProtectionFunction.Overcurrent:
                    {
                        return Sym_CurrentTestValue;
                    }
                case EWizProtectionFunction.Overvoltage:
                case EWizProtectionFunction.Undervoltage:
                    {
                        return Sym_VoltageTestValue;
                    }
                case EWizProtectionFunction.Overfrequency:
                case EWizProtectionFunction.Underfrequency:
                    {
                        return Sym_FreqTestValue;
                    }
                default:
                    {
                        return string.Empty;
                    }
            }
        }

        /// <summary>
        /// Trip tests read MaxTimeValue rounded to 3 digits when a characteristic is selected or
        /// the element is inverse. The else-if branch covers exactly the remaining non-inverse,
        /// no-characteristic case. Start tests expect the starter duration, and null method info or
        /// another sense gives an empty string.
        /// </summary>
        private string GetExpectedFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo)
        {
            string sFormula = string.Empty;
            if (oMethodInfo == null) { return string.Empty; }

            if (oMethodInfo.Sense == EWizSense.Trip)
            {
                if (IsCharacteristicSelected || WizardHelper.IsInverseElementType(CurrentWizElement))
                {
                    sFormula = string.Format("Round(MaxTimeValue,3)");
                }
                else if (!IsCharacteristicSelected && !WizardHelper.IsInverseElementType(CurrentWizElement))
                {
                    sFormula = GetDefiniteTimeNoCharacteristicExpectedFormula(oTestInfo);
                }
            }
            else if (oMethodInfo.Sense == EWizSense.Start)
            {
                sFormula = string.Format("Round({0},3)", GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement));
            }

            return sFormula;
        }

        #endregion
    }
}
