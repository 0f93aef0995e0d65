/*
 * Builds the worksheets and parameters for a binary-search pickup or drop-off test of one wizard
 * element. FillTestWorksheet writes symbol formulas for offset, limit, step, resolution, pulse,
 * wait, operate time, ramp time and ramp type. It picks each formula from the protection function,
 * the drop-off flag, whether the element is inverse, and its sense, and the private Get...Formula
 * helpers return those strings. FillTestParameters then binds the ResponseTestBinarySearch fields
 * to the same symbol names, so the two methods must agree on them, and FillTestPoints copies its
 * expected value.
 */
namespace Obsaro.F6.Model.Wizard.WizTests
{
    public class WizTestBsrhox : WizPickupTests
    {

        #region ' protected '

        /// <summary>
        /// Adds the element's timing settings after the base entries, and only when the element has
        /// test info. Start-sense elements add the starter duration. Other non-inverse elements add
        /// the definite time delay, and the cast throws if TestInfo does not implement
        /// IDefiniteTimeTestInfo. Inverse elements that are not start-sense add neither. Every
        /// element with test info then gets its reset time.
        /// </summary>
        protected override void FillRelayWorksheet()
        {
            base.FillRelayWorksheet();
            if (CurrentWizElement.TestInfo != null)
            {
                if (CurrentWizElement.PickupInfo.Sense == EWizSense.Start)
                {
                    AddToWorksheet(CurrentWizElement.TestInfo.StarterDuration, GetTimeUnits(CurrentWizElement.TestInfo.StarterDuration.TimeUnits));
                }
                else if (!WizardHelper.IsInverseElementType(CurrentWizElement)) //DT
                {
                    IDefiniteTimeTestInfo dtTestInfo = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;
                    AddTestInfoReferencePropertyToRelayWorksheet(dtTestInfo.DefiniteTimeDelay);
                }
                AddToWorksheet(CurrentWizElement.TestInfo.ResetTime, GetTimeUnits(CurrentWizElement.TestInfo.ResetTime.TimeUnits));
            }
        }

        /// <summary>
        /// Each field gets a symbol as its invariant formula, so its value comes from the formulas
        /// FillTestWorksheet writes. Only the time fields take the model's time units. The cast
        /// throws InvalidCastException unless PsTest is a GenericResponseTest holding a
        /// ResponseTestBinarySearch.
        /// </summary>
        protected override void FillTestParameters()
        {
            ResponseTestBinarySearch ResponseTest = (ResponseTestBinarySearch)((GenericResponseTest)PsTest).ResponseTest;

            ResponseTest.OffsetValue.InvariantFormula = Sym_Offset;
            ResponseTest.OffsetDuration.InvariantFormula = Sym_OffsetTime;
            ResponseTest.OffsetDuration.FormulaUnits = this.Model.TimeUnits;
            ResponseTest.LimitValue.InvariantFormula = Sym_Limit;
            ResponseTest.PulseDuration.InvariantFormula = Sym_Pulse;
            ResponseTest.PulseDuration.FormulaUnits = this.Model.TimeUnits;
            ResponseTest.Wait.InvariantFormula = Sym_WaitTime;
            ResponseTest.Wait.FormulaUnits = this.Model.TimeUnits;
            ResponseTest.DeltaValue.InvariantFormula = Sym_Delta;
            ResponseTest.DeltaTime.InvariantFormula = Sym_Ramp;
            ResponseTest.DeltaTime.FormulaUnits = this.Model.TimeUnits;
        }

        protected override void FillTestPoints()
        {
            // Uses the same cast as FillTestParameters and passes that test's expected value to
            // SetGRTExpectedValue.
            ResponseTestBinarySearch responesTest = (ResponseTestBinarySearch)((GenericResponseTest)PsTest).ResponseTest;
            SetGRTExpectedValue(responesTest.ExpectedValue);
        }
        
        /// <summary>
        /// Returns before the base call when the element has no test info, so nothing at all is
        /// written then. The tolerance info is read up front but is only used for the operate-time
        /// formula.
        /// </summary>
        protected override void FillTestWorksheet()
        {
            WizElementTestInfoBase testInfo = this.CurrentWizElement.TestInfo;

            if (testInfo == null) return;

            WizToleranceInfo toleranceInfo = GetToleranceInfo(TestMethodType);

            base.FillTestWorksheet();

            string formula = string.Empty;

            Worksheet worksheet = this.TestWorksheet;

            // The offset and limit helpers swap which of the two is zero and which is 1.1 times
            // the maximum tolerance, depending on the protection function and the drop-off flag.
            WizardHelper.AddToWorksheet(worksheet, Sym_Offset, string.Empty, GetOffsetFormula(testInfo), DefaultAmplitudeUnit, true);
            WizardHelper.AddToWorksheet(worksheet, Sym_Limit, string.Empty, GetLimitFormula(testInfo), DefaultAmplitudeUnit, true);
            
            // The step is half a percent of the expected value, at least 0.001, rounded up to the
            // resolution constant. An expected value of 5 gives Max(0.001,0.025)=0.025, while 0.1
            // gives 0.0005 and so falls to the 0.001 floor.
            formula = string.Format("Roundup(Max(0.001,{0}*0.005),{1})", Sym_Expected, GetResolutionConstant());
            formula = AdjustForNegativeRampType(formula, testInfo.IsRampDropOffTest);
            WizardHelper.AddToWorksheet(worksheet, Sym_Delta, string.Empty, formula, DefaultAmplitudeUnit, true);

            if (!WizardHelper.IsProtectionFunctionVoltage(this.ProtectionFunction))
            {
                // For non-voltage functions only, the resolution is 2 or 3. A TolMax of 14 gives
                // 15.4, which is at least 15, so 2; a TolMax of 10 gives 11, so 3.
                formula = string.Format("if (Roundup(1.1*{0},2)>=15,2,3)", Sym_TolMax);
                WizardHelper.AddToWorksheet(worksheet, Sym_Res, string.Empty, formula, string.Empty, true);
            }

            //Test Duration
            WizardHelper.AddToWorksheet(worksheet, Sym_OffsetTime, string.Empty, Sym_WaitTime, DefaultTimeUnit, true);

            // The offset time just added is the wait-time symbol itself, so both follow whatever
            // GetWaitTimeFormula returns.
            string strformula =  GetPulseFormula(testInfo);
            WizardHelper.AddToWorksheet(worksheet, Sym_Pulse, string.Empty, strformula, DefaultTimeUnit, true);

            strformula = GetWaitTimeFormula(testInfo);
            WizardHelper.AddToWorksheet(worksheet, Sym_WaitTime, string.Empty, strformula, DefaultTimeUnit, true);

            // The operate time exists only for non-inverse trip-sense elements, the same case in
            // which the pulse formula refers to it. It is the larger of the timed absolute minimum
            // and the definite time delay, so a minimum of 0.04 and a delay of 0.1 give 0.1.
            if (!WizardHelper.IsInverseElementType(CurrentWizElement))
            {
                if (CurrentWizElement.PickupInfo.Sense == EWizSense.Trip)
                {
                    ReferenceTestInfoProperty referenceTime = ((IDefiniteTimeTestInfo)CurrentWizElement.TestInfo).DefiniteTimeDelay;

                    strformula = string.Format("Round(Max({0},{1}),{2})",
                        GetAbsMinByTimeUnit(toleranceInfo.TimeTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed)),
                        GetSymbolByTimeUnits(referenceTime, CurrentWizElement),
                        GetOptimeRoundupValue());

                    WizardHelper.AddToWorksheet(worksheet, Sym_OpTime, string.Empty, strformula, DefaultTimeUnit, true);
                }
            }

            // The ramp time is 0 when the RampType symbol reads Pulsed and equals Pulse otherwise.
            // RampType is added next from the binary-search ramp type, which needs the test info
            // to be a WizAmplitudeElementTestInfoBase.
            strformula = "If(RampType=\"Pulsed\",0,Pulse)";
            WizardHelper.AddToWorksheet(worksheet, Sym_Ramp, string.Empty, strformula, DefaultTimeUnit, true);

            WizardHelper.AddToWorksheet(worksheet, Sym_RampType, ((WizAmplitudeElementTestInfoBase)testInfo).BinarySrchRampType.ToString(), string.Empty, string.Empty, true);
            
            AddRatedVoltage();
        }

        /// <summary>
        /// Pickup tests start overcurrent and overvoltage at 0 and undervoltage at
        /// Roundup(1.1*TolMax), and drop-off tests swap the two; a TolMax of 10 gives 11. Any other
        /// protection function yields an empty string.
        /// </summary>
        private string GetOffsetFormula(WizElementTestInfoBase oTestInfo)
        {
            string formula = string.Empty;

            string res = GetResolutionConstant();

            if (!oTestInfo.IsRampDropOffTest)
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                        formula = "0";
                        break;
                    case EWizProtectionFunction.Undervoltage:
                        formula = string.Format("Roundup(1.1*{0},{1})", Sym_TolMax, res);

                        break;
                }
            }
            else //drop off
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                        formula = string.Format("Roundup(1.1*{0},{1})", Sym_TolMax, res);
                        break;
                    case EWizProtectionFunction.Undervoltage:
                        formula = "0";
                        break;
                }
            }

            return formula;
        }

        /// <summary>
        /// Mirrors GetOffsetFormula. For each of the three handled functions, in both pickup and
        /// drop-off, the limit takes whichever of zero and Roundup(1.1*TolMax) the offset did not.
        /// </summary>
        private string GetLimitFormula(WizElementTestInfoBase oTestInfo)
        {
            string formula = string.Empty;

            string res = GetResolutionConstant();

            if (!oTestInfo.IsRampDropOffTest)
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                        formula = string.Format("Roundup(1.1*{0},{1})", Sym_TolMax, res);
                        break;
                    case EWizProtectionFunction.Undervoltage:
                        formula = "0";

                        break;
                }
            }
            else //drop off
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                        formula = "0";
                        break;
                    case EWizProtectionFunction.Undervoltage:
                        formula = string.Format("Roundup(1.1*{0},{1})", Sym_TolMax, res);
                        break;
                }
            }

            return formula;
        }

        /// <summary>
        /// Pickup pulses scale a base time t by Max(1.1,Min(3,1+k/(t*50))), where k is
        /// GetValueByTimeUnits(5). The base is the operate time, rounded up, for non-inverse
        /// trip-sense elements, and the starter duration, plainly rounded, otherwise. With k=5,
        /// t=0.1 gives 1+5/5=2, so 0.2, and t=1 gives 1.1.
        /// </summary>
        private string GetPulseFormula(WizElementTestInfoBase oTestInfo)
        {
            string formula = string.Empty;

            string res = GetResolutionConstant();

            if (!oTestInfo.IsRampDropOffTest)
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                    case EWizProtectionFunction.Undervoltage:
                        {
                            if (!WizardHelper.IsInverseElementType(CurrentWizElement) && CurrentWizElement.PickupInfo.Sense == EWizSense.Trip)
                            {
                                formula = string.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",
                                    Sym_OpTime, GetTimeRoundupValue(), GetValueByTimeUnits(5));
                            }
                            else
                            {
                                formula = string.Format("Round({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",
                                    GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement), GetTimeRoundupValue(), GetValueByTimeUnits(5));
                            }

                            break;
                        }
                }
            }
            else //drop off
            {
                // Drop-off pulses follow the reset time with a factor capped at 4 and a floor of
                // GetValueByTimeUnits(0.3). A reset time of 0.5 gives 1+5/12.5=1.4, so 0.7. A
                // reset time of 0.01 gives a factor of 21, capped to 4, so 0.04, which is raised
                // to 0.3. Overcurrent uses this only for non-inverse elements.
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                        if (!WizardHelper.IsInverseElementType(CurrentWizElement))
                        {
                            formula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
                                GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
                        }

                        break;
                    case EWizProtectionFunction.Overvoltage:
                    case EWizProtectionFunction.Undervoltage:
                        formula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
                            GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
                        break;
                }
            }

            return formula;
        }

        /// <summary>
        /// The result also serves as the offset time. Pickup tests wait on the reset time, with the
        /// same capped factor and 0.3 floor as drop-off pulses, for all three functions.
        /// </summary>
        private string GetWaitTimeFormula(WizElementTestInfoBase oTestInfo)
        {
            string formula = string.Empty;

            string res = GetResolutionConstant();

            if (!oTestInfo.IsRampDropOffTest)
            {
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                    case EWizProtectionFunction.Undervoltage:
                        {
                            formula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
                                GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());   
                            break;
                        }
                }
            }
            else //drop off
            {
                // In drop-off tests the wait must cover the relay operating again, so it follows
                // the operate time or starter duration, using the pulse factor of at most 3. An
                // inverse element has no operate time and waits on its reset time instead: any
                // inverse overcurrent or overvoltage one, and an inverse undervoltage one in trip
                // sense.
                switch (ProtectionFunction)
                {
                    case EWizProtectionFunction.Overcurrent:
                    case EWizProtectionFunction.Overvoltage:
                        {
                            if (WizardHelper.IsInverseElementType(CurrentWizElement))
                            {
                                formula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
                                    GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
                            }
                            else if (CurrentWizElement.PickupInfo.Sense == EWizSense.Start)
                            {
                                formula = string.Format("Round({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",
                                    GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement), GetTimeRoundupValue(), GetValueByTimeUnits(5));

                            }
                            else
                            {
                                formula = string.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",
                                    Sym_OpTime, GetTimeRoundupValue(), GetValueByTimeUnits(5));
                            }
                            break;
                        }
                    case EWizProtectionFunction.Undervoltage:
                        {
                            // Undervoltage tests sense before inverse type, so an inverse
                            // start-sense element uses its starter duration. Overcurrent and
                            // overvoltage test inverse type first, so such an element uses its
                            // reset time there.
                            if (CurrentWizElement.PickupInfo.Sense == EWizSense.Start)
                            {
                                formula = string.Format("Round({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",
                                        GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement), GetTimeRoundupValue(), GetValueByTimeUnits(5));

                            }
                            else if (WizardHelper.IsInverseElementType(CurrentWizElement))
                            {
                                formula = string.Format("Roundup(Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2}),{3})",
                                        GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement), GetValueByTimeUnits(5), GetValueByTimeUnits(0.3), GetTimeRoundupValue());
                            }
                            else
                            {
                                formula = string.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",
                                        Sym_OpTime, GetTimeRoundupValue(), GetValueByTimeUnits(5));
                            }
                            
                            break;
                        }
                }
            }

            return formula;
        }
 
        #endregion

    }
}
