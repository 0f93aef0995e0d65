/*
 * Sets up a pulsed ramp test for a pickup or drop-off by writing formulas into the relay and test
 * worksheets. It then binds the fields of the ramp response test to those worksheet symbols.
 * FillTestWorksheet derives the ramp: the tolerance band, the step, a start and end value three
 * steps outside the band, and the pulse, wait and, for definite-time trip elements, operate times.
 * FillTestParameters points the ramp's fields at the same symbols, and FillTestPoints sets the
 * expected value and tolerance. Each formula picks its shape from the protection function, the
 * drop-off flag, the inverse element type and the pickup sense.
 */
using System;

namespace Obsaro.F6.Model.Wizard.WizTests
{
	/// <summary>
	/// Ramp pulsed test.
	/// </summary>
	public class WizTestPrampx : WizPickupTests
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public WizTestPrampx()
		{
		}

		/// <summary>
		/// Method to fill the relay worksheet.
		/// </summary>
		protected override void FillRelayWorksheet()
		{
			// The base entries are written first; this override only adds the timing properties
			// that the pulse and wait formulas below refer to.
			base.FillRelayWorksheet();

			if (CurrentWizElement.TestInfo != null)
			{
				//Starter Duration
				if (CurrentWizElement.PickupInfo.Sense == EWizSense.Start)
				{
					// In Start sense, the starter duration is the time the pulse formulas are
					// built on.
					AddToWorksheet(CurrentWizElement.TestInfo.StarterDuration, GetTimeUnits(CurrentWizElement.TestInfo.StarterDuration.TimeUnits));
				}
					//Else add this property only in Operation Sense mode and when is not inverse element
				else if (!WizardHelper.IsInverseElementType(CurrentWizElement))
				{
					// For a non-inverse element outside Start sense, the test info is cast to
					// IDefiniteTimeTestInfo. The helper called next skips a null delay.
					IDefiniteTimeTestInfo definite = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;
					AddTestInfoReferencePropertyToRelayWorksheet(definite.DefiniteTimeDelay);
				}

				//Reset Time
				AddToWorksheet(CurrentWizElement.TestInfo.ResetTime, GetTimeUnits(CurrentWizElement.TestInfo.ResetTime.TimeUnits));
			}
		}

		/// <summary>
		/// Fills the test parameters for the pickup test.
		/// </summary>
		protected override void FillTestParameters()
		{
			// The cast only succeeds when the generic response test holds a pulsed ramp.
			ResponseTestRampPulsed oResponseTestRampPulsed = (ResponseTestRampPulsed)((GenericResponseTest)PsTest).ResponseTest;
			// Each field takes a worksheet symbol rather than a number, so its value comes from
			// the formulas written in FillTestWorksheet. The duration fields also get the model's
			// time units.
			oResponseTestRampPulsed.OffsetValue.InvariantFormula = Sym_Offset;
			oResponseTestRampPulsed.OffsetDuration.InvariantFormula = Sym_OffsetTime;
			oResponseTestRampPulsed.OffsetDuration.FormulaUnits = Model.TimeUnits;

			oResponseTestRampPulsed.InitialValue.InvariantFormula = Sym_Initial;
			oResponseTestRampPulsed.PulseDuration.InvariantFormula = Sym_Pulse;
			oResponseTestRampPulsed.PulseDuration.FormulaUnits = Model.TimeUnits;

			oResponseTestRampPulsed.Wait.InvariantFormula = Sym_WaitTime;
			oResponseTestRampPulsed.Wait.FormulaUnits = Model.TimeUnits;
			oResponseTestRampPulsed.DeltaValue.InvariantFormula = Sym_Delta;
			oResponseTestRampPulsed.LimitValue.InvariantFormula = Sym_Limit;
		}

		/// <summary>
		/// Fills the test points for the pickup test.
		/// </summary>
		protected override void FillTestPoints()
		{
			ResponseTestRampPulsed oResponseTestRampPulsed = (ResponseTestRampPulsed)((GenericResponseTest)PsTest).ResponseTest;
			// Tolerance and expected-value wiring is shared with the other over/under tests. It
			// leaves the expected value untouched if no method info is found.
			SetGRTExpectedValue(oResponseTestRampPulsed.ExpectedValue);
		}

		/// <summary>
		/// Fills the test worksheet for the pickup test.
		/// </summary>
		protected override void FillTestWorksheet()
		{
			WizElementTestInfoBase oTestInfo = CurrentWizElement.TestInfo;
			if (oTestInfo == null)
			{
				// Without test info nothing is added, not even the base entries, because every
				// formula below reads from it.
				return;
			}

			// The tolerance info is fetched here for the absolute minimum time used in the operate
			// time formula further down.
			WizToleranceInfo oToleranceInfo = GetToleranceInfo(TestMethodType);

			base.FillTestWorksheet();

			string sFormula = string.Empty;
			Worksheet oWorksheet = TestWorksheet;

			// The total tolerance band; for example, a minimum of 9.5 and a maximum of 10.5 give
			// 1.0.
			sFormula = String.Format("{0}-{1}", Sym_TolMax, Sym_TolMin);
			WizardHelper.AddToWorksheet(oWorksheet, Sym_TolTotal, string.Empty, sFormula, DefaultAmplitudeUnit, true);

			sFormula = GetOffsetFormula(oTestInfo);
			WizardHelper.AddToWorksheet(oWorksheet, Sym_Offset, string.Empty, sFormula, DefaultAmplitudeUnit, true);

			sFormula = GetInitialFormula(oTestInfo);
			WizardHelper.AddToWorksheet(oWorksheet, Sym_Initial, 0.0, sFormula, DefaultAmplitudeUnit);

			sFormula = GetLimitFormula(oTestInfo);
			WizardHelper.AddToWorksheet(oWorksheet, Sym_Limit, string.Empty, sFormula, DefaultAmplitudeUnit, true);

			// The ramp step is one fifteenth of the band. With the band of 1.0 and a voltage
			// function, the resolution is "2", so the step is Roundup(0.0667,2) = 0.07.
			// AdjustForNegativeRampType then negates it for undervoltage pickups and for drop-offs
			// of other functions.
			sFormula = String.Format("Roundup({0}/15,{1})", Sym_TolTotal, GetResolutionConstant());
			sFormula = AdjustForNegativeRampType(sFormula, oTestInfo.IsRampDropOffTest);
			WizardHelper.AddToWorksheet(oWorksheet, Sym_Delta, string.Empty, sFormula, DefaultAmplitudeUnit, true);

			// The resolution is only read when GetResolutionConstant returns it, which happens for
			// current functions. For example, a maximum of 10.5 and a band of 1.0 give 10.7, below
			// 15, so 3 decimals are used. A maximum of 20 gives 2 decimals.
			sFormula = String.Format("if (Roundup({0}+3*{1}/15,2)>=15,2,3)", Sym_TolMax, Sym_TolTotal);
			WizardHelper.AddToWorksheet(oWorksheet, Sym_Res, string.Empty, sFormula, string.Empty, true);

			// The offset lasts as long as the wait between pulses.
			WizardHelper.AddToWorksheet(oWorksheet, Sym_OffsetTime, string.Empty, Sym_WaitTime, DefaultTimeUnit, true);

			sFormula = GetPulseFormula(oTestInfo);
			WizardHelper.AddToWorksheet(oWorksheet, Sym_Pulse, string.Empty, sFormula, DefaultTimeUnit, true);

			sFormula = GetWaitTimeFormula(oTestInfo);
			WizardHelper.AddToWorksheet(oWorksheet, Sym_WaitTime, string.Empty, sFormula, DefaultTimeUnit, true);

			// The operate time is only defined for non-inverse elements in Trip sense, which are
			// the same cases in which the pulse and wait formulas use it. It is the larger of the
			// absolute minimum time tolerance and the definite delay, rounded.
			if (!WizardHelper.IsInverseElementType(CurrentWizElement) && CurrentWizElement.PickupInfo.Sense == EWizSense.Trip)
			{
				IDefiniteTimeTestInfo oDefiniteTestInfo = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;
				sFormula = String.Format("Round(Max({0},{1}),{2})",  GetAbsMinByTimeUnit(oToleranceInfo.TimeTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed)),
					GetSymbolByTimeUnits(oDefiniteTestInfo.DefiniteTimeDelay, CurrentWizElement), GetOptimeRoundupValue());
				WizardHelper.AddToWorksheet(oWorksheet, Sym_OpTime, string.Empty, sFormula, DefaultTimeUnit, true);
			}
            
            // This adds nothing unless the function is a voltage function and the group has a
            // voltage input config.
            AddRatedVoltage();
		}

		private string GetOffsetFormula(WizElementTestInfoBase oTestInfo)
		{
			string sFormula = string.Empty;
			// For a pickup, over functions start from zero and undervoltage starts from the
			// initial value. A drop-off swaps these. Any function not listed gets an empty
			// formula.
			if (!oTestInfo.IsRampDropOffTest)
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overvoltage:
					case EWizProtectionFunction.Overcurrent:
						sFormula = "0";
						break;
					case EWizProtectionFunction.Undervoltage:
						sFormula = Sym_Initial;
						break;
				}
			}
			else
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overvoltage:
					case EWizProtectionFunction.Overcurrent:
						sFormula = Sym_Initial;
						break;
					case EWizProtectionFunction.Undervoltage:
						sFormula = "0";
						break;
				}
			}
			return sFormula;
		}

		private string GetInitialFormula(WizElementTestInfoBase oTestInfo)
		{
			string sFormula = string.Empty;
			string sResolution = GetResolutionConstant();
			// Initial and limit lie three steps outside the band, and the sign of the step sets
			// the direction. For an overvoltage pickup with the band 9.5 to 10.5 and a step of
			// 0.07, the initial value is Rounddown(9.29) and the limit is Roundup(10.71). For an
			// undervoltage pickup the step is -0.07, so the initial value is Roundup(10.5+0.21) =
			// 10.71 and the limit is 9.29.
			if (!oTestInfo.IsRampDropOffTest)
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overvoltage:
					case EWizProtectionFunction.Overcurrent:
						sFormula = String.Format("Rounddown({0}-{1}*3,{2})", Sym_TolMin, Sym_Delta, sResolution);
						break;
					case EWizProtectionFunction.Undervoltage:
						sFormula = String.Format("Roundup({0}-{1}*3,{2})", Sym_TolMax, Sym_Delta, sResolution);
						break;
				}
			}
			else
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overcurrent:
						if (WizardHelper.IsInverseElementType(CurrentWizElement))
						{
							sFormula = String.Format("Roundup({0}-{1}*3,{2})", Sym_TolMax, Sym_Delta, sResolution);
						}
						else
						{
							sFormula = String.Format("Roundup({0}-{1}*3,{2})", Sym_TolMax, Sym_Delta, sResolution);
						}
						break;
					case EWizProtectionFunction.Overvoltage:
						sFormula = String.Format("Roundup({0}-{1}*3,{2})", Sym_TolMax, Sym_Delta, sResolution);
						break;
					case EWizProtectionFunction.Undervoltage:
						sFormula = String.Format("Rounddown({0}-{1}*3,{2})", Sym_TolMin, Sym_Delta, sResolution);
						break;
				}
			}
			return sFormula;
		}

		private string GetLimitFormula(WizElementTestInfoBase oTestInfo)
		{
			string sFormula = string.Empty;
			string sResolution = GetResolutionConstant();
			// This mirrors GetInitialFormula: the limit is taken at the opposite edge of the band,
			// rounded outward.
			if (!oTestInfo.IsRampDropOffTest)
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overvoltage:
					case EWizProtectionFunction.Overcurrent:
						sFormula = String.Format("Roundup({0}+{1}*3,{2})", Sym_TolMax, Sym_Delta, sResolution);
						break;
					case EWizProtectionFunction.Undervoltage:
						sFormula = String.Format("Rounddown({0}+{1}*3,{2})", Sym_TolMin, Sym_Delta, sResolution);
						break;
				}
			}
			else
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overcurrent:
						if (WizardHelper.IsInverseElementType(CurrentWizElement))
						{
							sFormula = String.Format("Rounddown({0}+{1}*3,{2})", Sym_TolMin, Sym_Delta, sResolution);
						}
						else
						{
							sFormula = String.Format("Rounddown({0}+{1}*3,{2})", Sym_TolMin, Sym_Delta, sResolution);
						}
						break;
					case EWizProtectionFunction.Overvoltage:
						sFormula = String.Format("Rounddown({0}+{1}*3,{2})", Sym_TolMin, Sym_Delta, sResolution);
						break;
					case EWizProtectionFunction.Undervoltage:
						sFormula = String.Format("Roundup({0}+{1}*3,{2})", Sym_TolMax, Sym_Delta, sResolution);
						break;
				}
			}
			return sFormula;
		}

		private string GetPulseFormula(WizElementTestInfoBase oTestInfo)
		{
			string sFormula = string.Empty;
			if (!oTestInfo.IsRampDropOffTest)
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overcurrent:
					case EWizProtectionFunction.Overvoltage:
					case EWizProtectionFunction.Undervoltage:
						if (!WizardHelper.IsInverseElementType(CurrentWizElement) && CurrentWizElement.PickupInfo.Sense == EWizSense.Trip)
						{
							// The pulse is the base time multiplied by 1+V/(50·base), kept between
							// 1.1 and 3, where V is GetValueByTimeUnits(5). With a base of 1 and V
							// of 5 the factor is 1.1, and with a base of 0.05 it is capped at 3.
							sFormula = String.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})", Sym_OpTime,
								GetTimeRoundupValue(), GetValueByTimeUnits(5));
						}
						else
						{
							sFormula = String.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})",
								GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement),
								GetTimeRoundupValue(), GetValueByTimeUnits(5));
						}
						break;
				}
			}
			else
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overcurrent:
						// For inverse overcurrent drop-offs, only Start sense sets a pulse; in any
						// other sense the formula stays empty.
						if (WizardHelper.IsInverseElementType(CurrentWizElement))
						{
							if (CurrentWizElement.PickupInfo.Sense == EWizSense.Start)
							{
								sFormula = String.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})", GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement),
									GetTimeRoundupValue(), GetValueByTimeUnits(5));
							}
						}
						else
						{
						    const string sMax3Sec = "Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2})";
						    // This reset-based pulse uses the factor 1+V/(25·reset), kept between
						    // 1.1 and 4, and a floor of GetValueByTimeUnits(0.3). With a reset of
						    // 0.02 and V of 5, the factor is capped at 4, giving 0.08, so the
						    // floor of 0.3 is used.
						    sFormula = String.Format("Roundup(" + sMax3Sec + "," + GetTimeRoundupValue() + ")", GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement),
								GetValueByTimeUnits(5), GetValueByTimeUnits(0.3));
						}
						break;
					case EWizProtectionFunction.Overvoltage:
					case EWizProtectionFunction.Undervoltage:
                        const string sMax3Sec2 = "Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2})";
					    sFormula = String.Format("Roundup(" + sMax3Sec2 + "," + GetTimeRoundupValue() + ")", GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement),
							GetValueByTimeUnits(5), GetValueByTimeUnits(0.3));
						break;
				}
			}
			return sFormula;
		}

		private string GetWaitTimeFormula(WizElementTestInfoBase oTestInfo)
		{
			string sFormula = string.Empty;
			string sResolution = GetResolutionConstant();
			// For a pickup, the wait between pulses always follows the reset time, for all three
			// listed functions.
			if (!oTestInfo.IsRampDropOffTest)
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overcurrent:
					case EWizProtectionFunction.Overvoltage:
					case EWizProtectionFunction.Undervoltage:
						const string sMax3Sec = "Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2})";
					    sFormula = "Roundup(" + sMax3Sec + "," + GetTimeRoundupValue() + ")";
						sFormula = String.Format(sFormula, GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement),
							GetValueByTimeUnits(5), GetValueByTimeUnits(0.3));
						break;
				}
			}
			else
			{
				switch (ProtectionFunction)
				{
					case EWizProtectionFunction.Overcurrent:
						if (WizardHelper.IsInverseElementType(CurrentWizElement))
						{
						    const string sMax3Sec = "Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2})";
					        sFormula = "Roundup(" + sMax3Sec + "," + GetTimeRoundupValue() + ")";
						    sFormula = String.Format(sFormula, GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement),
								GetValueByTimeUnits(5), GetValueByTimeUnits(0.3));
						}
						else
						{
							// A non-inverse overcurrent drop-off waits on the starter duration in
							// Start sense and on the operate time otherwise.
							if (CurrentWizElement.PickupInfo.Sense == EWizSense.Start)
							{
								sFormula = String.Format("Roundup({0}*Max(1.1,Min(3,1+{1}/({0}*50))),{2})", GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement),
									GetValueByTimeUnits(5),sResolution);
							}
							else
							{
								sFormula = String.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})", Sym_OpTime, GetTimeRoundupValue(),
									GetValueByTimeUnits(5));
							}
						}
						break;
					case EWizProtectionFunction.Overvoltage:
					case EWizProtectionFunction.Undervoltage:
                        // For voltage drop-offs, Start sense is checked before the inverse type.
                        // So an inverse element in Start sense still waits on the starter
                        // duration.
                        if (CurrentWizElement.PickupInfo.Sense == EWizSense.Start)
						{
							sFormula = String.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})", GetSymbolByTimeUnits(oTestInfo.StarterDuration, CurrentWizElement),
								GetTimeRoundupValue(), GetValueByTimeUnits(5));
						}
						else if (WizardHelper.IsInverseElementType(CurrentWizElement))
						{
							const string sMax3Sec = "Max({0}*Max(1.1,Min(4,1+{1}/({0}*25))),{2})";
							sFormula = String.Format("Roundup(" + sMax3Sec + "," + GetTimeRoundupValue() + ")", GetSymbolByTimeUnits(oTestInfo.ResetTime, CurrentWizElement),
								GetValueByTimeUnits(5), GetValueByTimeUnits(0.3));
						}
						else
						{
							sFormula = String.Format("Roundup({0}*Max(1.1,Min(3,1+{2}/({0}*50))),{1})", Sym_OpTime, GetTimeRoundupValue(),
								GetValueByTimeUnits(5));
						}
						break;
				}
			}
			return sFormula;
		}

	}
}
