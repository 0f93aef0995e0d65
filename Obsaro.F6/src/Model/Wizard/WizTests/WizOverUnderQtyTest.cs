using System;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model.Wizard.WizTests
{
	/// <summary>
	/// Abstract over and under quantity test.
	/// </summary>
	public abstract class WizOverUnderQtyTest : WizTestBase
	{

		#region Properties

		/// <summary>
		/// Gets whether the Protection Function is an Underfrequency or an Undervoltage.
		/// </summary>
		protected bool IsProtectionFunctionUnderQtyType
		{
			get
			{
				if (ProtectionFunction == EWizProtectionFunction.Underfrequency || ProtectionFunction == EWizProtectionFunction.Undervoltage)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets whether a time characteristic is selected.
		/// </summary>
		protected bool IsTimeCharacteristic
		{
			get
			{
				GenericResponseTest test = (GenericResponseTest)PsTest;
				if (test.ProtestMacro == EProtestGRT.TIMEI ||
					test.ProtestMacro == EProtestGRT.TOCPLT ||
					test.ProtestMacro == EProtestGRT.TIMEV ||
					test.ProtestMacro == EProtestGRT.TOVPLT ||
					test.ProtestMacro == EProtestGRT.TIMEF ||
					test.ProtestMacro == EProtestGRT.TFRPLT||
					test.ProtestMacro == EProtestGRT.FRRMPT)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets whether the Group is a negative sequence group.
		/// </summary>
		protected bool IsNegativeSequenceGroup
		{
			get
			{
				if (Group.Group == EWizGroup.NegSequence)
				{
					return true;
				}

				return false;
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public WizOverUnderQtyTest()
		{
		}

		#endregion

		#region Methods

		#region Protected Methods

		/// <summary>
		/// Sets Generic Response Test expected value.
		/// </summary>
		/// <param name="oExpectedValue">Expected value.</param>
		protected void SetGRTExpectedValue(ExpectedValue oExpectedValue)
		{
			// Lookup is made with the last argument false; when it yields null, the expected value
			// and tolerances are left exactly as they were.
			WizMethodInfoBase oMethodInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, TestMethodType, false);
			if (oMethodInfo == null)
			{
				return;
			}
			oExpectedValue.Operation = EResultExpected.Value;
            // The expected formula is written for every method that is not single-point time, and
            // for single-point time only when no characteristic is selected. With a
            // characteristic, the expected value is left to that characteristic.
            if ((!IsCharacteristicSelected && IsSinglePointTime(oMethodInfo)) || !IsSinglePointTime(oMethodInfo))
            {
                oExpectedValue.Value.InvariantFormula = Sym_Expected;	
            }

			//Set the tolerance
			WizElementTestInfoBase oTestInfo = CurrentWizElement.TestInfo;
			// Magnitude tests read the measurement tolerance and every other method reads the time
			// tolerance, so the tolerance type set below follows the method.
			WizToleranceInfo oToleranceInfo = GetToleranceInfo(TestMethodType);
			WizToleranceElement oTolerance = GetToleranceElement(TestMethodType, oToleranceInfo);

			GenericResponseTest test = (GenericResponseTest)PsTest;
			// Each branch casts the tolerance to the class that matches the display type. The
			// expected value's tolerance object has to be of that class already, or the cast
			// throws.
			if (oTolerance.DisplayInTestsAs == ETolerance.Percent)
			{
				test.ToleranceType = ETolerance.Percent;

				((TolerancesPercent)oExpectedValue.Tolerance).Plus.InvariantFormula = Sym_TolPos;
				((TolerancesPercent)oExpectedValue.Tolerance).Minus.InvariantFormula = Sym_TolNeg;
				// Only the percent branch binds the absolute-minimum symbol onto the test. The
				// absolute branch builds it into the plus formula instead.
				test.AbsMinTolerance.InvariantFormula = Sym_TolAM;
			}
			else if (oTolerance.DisplayInTestsAs == ETolerance.Absolute)
			{
				test.ToleranceType = ETolerance.Absolute;

				((TolerancesAbsolute)oExpectedValue.Tolerance).Plus.InvariantFormula = GetAbsoluteTolerancePlusFormula(oTestInfo, oMethodInfo);
				((TolerancesAbsolute)oExpectedValue.Tolerance).Minus.InvariantFormula = GetAbsoluteToleranceMinusFormula(oTestInfo, oMethodInfo);
			}
			else if (oTolerance.DisplayInTestsAs == ETolerance.MinMax)
			{
				test.ToleranceType = ETolerance.MinMax;

				((TolerancesMinMax)oExpectedValue.Tolerance).Plus.InvariantFormula = String.Format("{0}+{1}", Sym_Expected, GetAbsoluteTolerancePlusFormula(oTestInfo, oMethodInfo));
				((TolerancesMinMax)oExpectedValue.Tolerance).Minus.InvariantFormula = String.Format("{0}-{1}", Sym_Expected, GetAbsoluteToleranceMinusFormula(oTestInfo, oMethodInfo));
			}

			// This runs after the tolerance type and formulas are set, so the test picks up all of
			// them together.
			test.UpdateTolerance();
		}

		/// <summary>
		/// Gets the absolute tolerance minus formula.
		/// </summary>
		/// <param name="oTestInfo">Wiz element test info.</param>
		/// <param name="oMethodInfo">Wiz method info.</param>
		/// <returns>Absolute tolerance minus formula.</returns>
		private string GetAbsoluteToleranceMinusFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo)
		{
			string sFormula = string.Empty;

			// A null test info gives an empty formula, not an exception.
			if (oTestInfo == null)
			{
				return sFormula;
			}

			// This turns a percent into an absolute amount of the expected value. For example,
			// Sym_TolNeg 5 with expected 20 gives 1.
			sFormula = String.Format("{0}/100*{1}",Sym_TolNeg, GetExpectedSymbol(oMethodInfo));

			return sFormula;
		}

		/// <summary>
		/// Gets the absolute tolerance plus formula.
		/// </summary>
		/// <param name="oTestInfo">Wiz element test info.</param>
		/// <param name="oMethodInfo">Wiz method info.</param>
		/// <returns>Absolute tolerance plus formula.</returns>
		private string GetAbsoluteTolerancePlusFormula(WizElementTestInfoBase oTestInfo, WizMethodInfoBase oMethodInfo)
		{
			string sFormula = string.Empty;
			if(oTestInfo == null)
			{
				return sFormula;
			}
			string sSetting = string.Empty;
			string sExpected = GetExpectedSymbol(oMethodInfo);
			// Magnitude and inverse elements take their reference from the target setting.
			// Definite-time elements use the delay setting, and the cast assumes their test info
			// implements IDefiniteTimeTestInfo.
			if (oMethodInfo.Method == EWizMethodType.Pickup || (WizardHelper.IsInverseElementType(CurrentWizElement)))
			{
				sSetting = oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID);
			}
			else
			{
				IDefiniteTimeTestInfo oDefiniteTestInfo = (IDefiniteTimeTestInfo) CurrentWizElement.TestInfo;
				sSetting = GetSymbolByTimeUnits(oDefiniteTestInfo.DefiniteTimeDelay, CurrentWizElement);
			}
			// A zero setting gives zero plus tolerance. Otherwise the plus tolerance is the larger
			// of the percent part and the absolute minimum. For example, 5 % of 0.2 is 0.01, so an
			// absolute minimum of 0.02 wins.
			sFormula = String.Format("IF ({0}=0,0,(Max({1}/100*{2},{3})))", sSetting,Sym_TolPos, sExpected,Sym_TolAM);

			return sFormula;
		}

		/// <summary>
		/// Initialize the test relay function name.
		/// </summary>
		protected override void InitializeTestRelayFunctionName()
		{
			// Only timed tests use a characteristic, so other methods leave
			// IsCharacteristicSelected unchanged.
			if (TestMethodType != EWizMethodType.Timed)
			{
				return;
			}

			// IsCharacteristicSelected is set here and later read by SetGRTExpectedValue, so this
			// method has to run first.
			if (CurrentWizElement.TestInfo.CharacteristicProp.Characteristic == null)
			{
				IsCharacteristicSelected = false;
				return;
			}

			IsCharacteristicSelected = true;

			if (IsGRT && IsTimeCharacteristic)
			{
				ResponseTestBase rTest = ((GenericResponseTest)PsTest).ResponseTest;
				ResponseTestTimeCharacteristicInfo tInfo = rTest.TestTimeCharacteristicInfo;
				tInfo.RelayFunctionName = RelayFunctionName;
				tInfo.FaultName = FaultName;
				// The characteristic context is pushed before the resync, so the resync sees the
				// names, the index and the under/over flag together.
				tInfo.ElementIndex = 0;
				tInfo.IsUnder = ProtectionFunction == EWizProtectionFunction.Underfrequency || ProtectionFunction == EWizProtectionFunction.Undervoltage;
				rTest.ResyncCharacteristicContext();
			}
		}

		/// <summary>
		/// Adds an element's positive and negative percent tolerances to the relay
		/// worksheet, which will be operation based.
		/// </summary>
		/// <param name="eMethodType">Method type.</param>
		protected void AddElementPosNegTolerances(EWizMethodType eMethodType)
		{
			// The last argument true differs from SetGRTExpectedValue. The result is dereferenced
			// at once with no null check.
			WizMethodInfoBase oMethod = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, eMethodType, true);
			WizToleranceInfo oToleranceInfo = oMethod.GetToleranceInfo(Model);
			WizToleranceElement oTolerance = GetToleranceElement(eMethodType, oToleranceInfo);

			WizardHelper.AddToWorksheet(PsRelay.GetSharedRelayWorksheet(RelayWorksheetIndex),
				oTolerance.NegPercent.GetSymbol(CurrentWizElement.ElementID, eMethodType),
				oTolerance.NegPercent.Value, string.Empty, DefaultToleranceUnit);

			WizardHelper.AddToWorksheet(PsRelay.GetSharedRelayWorksheet(RelayWorksheetIndex),
				oTolerance.PosPercent.GetSymbol(CurrentWizElement.ElementID, eMethodType),
				oTolerance.PosPercent.Value, string.Empty, DefaultToleranceUnit);
		}

		/// <summary>
		/// Gets the tolerance element.
		/// </summary>
		/// <param name="eMethodType">Method type.</param>
        /// <param name="oToleranceInfo">WizToleranceInfo object</param>
		/// <returns>>Method tolerance.</returns>
		private static WizToleranceElement GetToleranceElement(EWizMethodType eMethodType, WizToleranceInfo oToleranceInfo)
		{
			WizToleranceElement oTolerance;

			if (eMethodType != EWizMethodType.Pickup)
			{
				oTolerance = oToleranceInfo.TimeTolerance;
			}
			else
			{
				oTolerance = oToleranceInfo.MeasurementTolerance;
			}
			return oTolerance;
		}

		/// <summary>
		/// Gets the symbol for the expected quantity based on the method info given.
		/// </summary>
		/// <param name="oMethodInfo">Method info.</param>
		/// <returns>Symbol for the expected quantity.</returns>
		private static string GetExpectedSymbol(WizMethodInfoBase oMethodInfo)
		{
			if (oMethodInfo.Method != EWizMethodType.Pickup)
			{
				return "CurrentExpectedValue";
			}
			return "MaxExpectedValue";
		}

		/// <summary>
		/// Adds an element's absolute minimum measurement tolerance to the relay
		/// worksheet, which will be operation based.
		/// </summary>
		/// <param name="eMethodType">Method type.</param>
		protected void AddElementAbsMeasurementTolerance(EWizMethodType eMethodType)
		{
			WizMethodInfoBase oMethod = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, eMethodType, true);
			WizToleranceInfo oToleranceInfo = oMethod.GetToleranceInfo(Model);
			WizToleranceElement oTolerance = oToleranceInfo.MeasurementTolerance;

			// This symbol is stored so that AddAbsoluteMinimumFormulaSymbol can later point
			// Sym_TolAM at it, so this method has to run before that one.
			AbsoluteMinimumFormulaSymbol = oTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, eMethodType);
			WizardHelper.AddToWorksheet(PsRelay.GetSharedRelayWorksheet(RelayWorksheetIndex),
				AbsoluteMinimumFormulaSymbol,
				oTolerance.AbsoluteMin.Value, string.Empty, WizardHelper.TranslateToleranceUnits(oTolerance.Units));
		}

		/// <summary>
		/// Adds an element's absolute minimum time tolerance to the relay
		/// worksheet, which will be operation based.
		/// </summary>
		protected void AddElementAbsTimeTolerance()
		{
			WizToleranceInfo oToleranceInfo = GetToleranceInfo(TestMethodType);

			AddToWorksheet(PsRelay.GetSharedRelayWorksheet(RelayWorksheetIndex), oToleranceInfo.TimeTolerance.AbsoluteMin,
				EWizMethodType.Timed, WizardHelper.TranslateToleranceUnits(oToleranceInfo.TimeTolerance.Units));
		}

		/// <summary>
		/// Adds an Incremental Element's absolute minimum angle tolerance to the relay
		/// worksheet, which will be operation based.
		/// </summary>
		/// <param name="oWizOcElement">Wiz element.</param>
		/// <param name="eMethodType">Method type.</param>
		protected void AddElementAngleTolerance(WizOcElement oWizOcElement, EWizMethodType eMethodType)
		{
			WizToleranceElement oWizAngleTolerance = null;
			string sAngleSymbol = null;
			GetAngleTolerance(eMethodType, out oWizAngleTolerance, out sAngleSymbol);
			WizardHelper.AddToWorksheet(PsRelay.GetSharedRelayWorksheet(RelayWorksheetIndex), sAngleSymbol, oWizAngleTolerance.AbsoluteMin.Value,
			                            string.Empty,
			                            WizardHelper.TranslateToleranceUnits(oWizAngleTolerance.Units));
		}

		/// <summary>
		/// Gets the wiz angle tolerance and symbol.
		/// </summary>
		/// <param name="eMethodType">Method type.</param>
		/// <param name="oWizAngleTolerance">Angle tolerance.</param>
		/// <param name="sAngleSymbol">Angle symbol.</param>
		protected void GetAngleTolerance(EWizMethodType eMethodType, out WizToleranceElement oWizAngleTolerance,
										 out string sAngleSymbol)
		{
			WizMethodInfoBase oMethodInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, eMethodType, true);
			oWizAngleTolerance = oMethodInfo.GetAngleTolerance(Model);
			sAngleSymbol = oWizAngleTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, eMethodType);
		}

		/// <summary>
		/// Adds reference test info property to the relay worksheet.
		/// </summary>
		/// <param name="oProperty">Reference test info property.</param>
		protected void AddTestInfoReferencePropertyToRelayWorksheet(ReferenceTestInfoProperty oProperty)
		{
			// A null property is skipped without writing anything.
			if (oProperty != null)
			{
				AddToWorksheet(oProperty, GetTimeUnits(oProperty.TimeUnits));
			}
		}

		/// <summary>
		/// Gets the Nominal Quantity property id for pickup sensing.
		/// </summary>
		/// <returns>Nominal Quantity property id for pickup sensing.</returns>
		protected string GetNominalQuantityLabel()
		{
			return WizardHelper.GetNominalQuantityPropertyId(Model, Group);
		}

		/// <summary>
		/// Adjusts the ramp soak time for a negative ramp type.
		/// </summary>
		/// <param name="sFormula">Formula to adjust.</param>
		/// <param name="isRampDropOffTest">If Wiz element it is Ramp DropOff Test</param>
		/// <returns>Adjusted formula ramp soak time for a negative ramp type.</returns>
		protected string AdjustForNegativeRampType(string sFormula, bool isRampDropOffTest)
		{
			// Drop-off ramps are negated for every function except the under functions. Pickup ramps are
			// negated only for the under functions. So an undervoltage drop-off and an overvoltage
			// pickup both ramp upward.
			if (isRampDropOffTest && !IsProtectionFunctionUnderQtyType)
			{
				sFormula = "-1*" + sFormula;
			}
			if(!isRampDropOffTest)
			{
				if (ProtectionFunction == EWizProtectionFunction.Undervoltage || ProtectionFunction == EWizProtectionFunction.Underfrequency)
				{
					sFormula = "-1*" + sFormula;
				}
			}
			return sFormula;
		}

		/// <summary>
		/// Gets the setting units.
		/// </summary>
		/// <returns>Setting units.</returns>
		protected string GetRelayUnit()
		{
			string sUnit = string.Empty;

			// A function that matches no group, or a unit with no case, gives an empty string.
			if (WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction))
			{
				switch (Group.SettingUnitsV)
				{
					case EWizTestUnitsV.VLN:
						sUnit = SR.WizSettingUnits_VLN;
						break;
					case EWizTestUnitsV.VLL:
						sUnit = SR.WizSettingUnits_VLL;
						break;
					case EWizTestUnitsV.PU:
						sUnit = SR.WizSettingUnits_PU;
						break;
					case EWizTestUnitsV.Percent:
						sUnit = SR.WizSettingUnits_Percent;
						break;
				}
			}
			else if (WizardHelper.IsProtectionFunctionCurrent(ProtectionFunction))
			{
				switch (Group.SettingUnitsC)
				{
					case EWizTestUnitsC.A:
						sUnit = SR.WizSettingUnits_I;
						break;
					case EWizTestUnitsC.PU:
						sUnit = SR.WizSettingUnits_PU;
						break;
					case EWizTestUnitsC.Percent:
						sUnit = SR.WizSettingUnits_Percent;
						break;
				}
			}
			else if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
			{
				switch (Group.SettingUnitsF)
				{
					case EWizTestUnitsF.Hz:
						sUnit = SR.WizSettingUnits_F;
						break;
					case EWizTestUnitsF.PU:
						sUnit = SR.WizSettingUnits_PU;
						break;
					case EWizTestUnitsF.Percent:
						sUnit = SR.WizSettingUnits_Percent;
						break;

				}
			}
			return sUnit;
		}


		/// <summary>
		/// Gets the absolute minimum unit.
		/// </summary>
		/// <returns></returns>
		protected string GetAbsoluteMinimumUnit()
		{
			string sPropUnit = string.Empty;
			// Overcurrent is the only current function mapped; any other function gives an empty
			// unit.
			switch (ProtectionFunction)
			{
				case EWizProtectionFunction.Overvoltage:
				case EWizProtectionFunction.Undervoltage:
					sPropUnit = SR.WizardUnit_Volts;
					break;
				case EWizProtectionFunction.Overfrequency:
				case EWizProtectionFunction.Underfrequency:
					sPropUnit = SR.WizardUnit_Hertz;
					break;
				case EWizProtectionFunction.Overcurrent:
					sPropUnit = SR.WizardUnit_Amps;
					break;
			}
			return sPropUnit;
		}

		/// <summary>
		/// Add the absolute minimum formula symbol.
		/// </summary>
		protected void AddAbsoluteMinimumFormulaSymbol()
		{
			WizardHelper.AddToWorksheet(TestWorksheet, Sym_TolAM, string.Empty, AbsoluteMinimumFormulaSymbol,
							   GetAbsoluteMinimumUnit(), true);
		}

		/// <summary>
		/// Adds the negative sequence fault multiplier.
		/// </summary>
		protected void AddNegativeSequenceFaultMultiplier()
		{
			// Only negative-sequence groups with a known fault type and amplitude test info get a
			// multiplier. Every other case returns without writing to the worksheet.
			if (!IsNegativeSequenceGroup)
			{
				return;
			}

			EWizNegSeqFaultType eNegSequenceFaultType = WizardHelper.GetNegSequenceFaultType(Fault);
			if (eNegSequenceFaultType == EWizNegSeqFaultType.None)
			{
				return;
			}

			WizElementTestInfoBase oTestInfo = CurrentWizElement.TestInfo;
			if (oTestInfo == null)
			{
				return;
			}

			WizAmplitudeElementTestInfoBase oAmpTestInfo = null;
			if (WizardHelper.IsProtectionFunctionAmplitude(ProtectionFunction))
			{
				oAmpTestInfo = (WizAmplitudeElementTestInfoBase)oTestInfo;
			}

			if (oAmpTestInfo == null)
			{
				return;
			}

			bool is3x2 = oAmpTestInfo.Is3x2;
			String strMultiplyer = String.Empty;
			// The 3x2 flag divides each multiplier by 3. For example, single-phase gives 3 or 1,
			// and three-phase gives 1 or 1/3.
			switch (eNegSequenceFaultType)
			{
				case EWizNegSeqFaultType.Single:
					strMultiplyer = is3x2 ? "1" : "3";
					break;
				case EWizNegSeqFaultType.PhaseToPhase:
					strMultiplyer = is3x2 ? "Sqrt(3)/3" : "Sqrt(3)";
					break;
				case EWizNegSeqFaultType.ThreePhase:
					strMultiplyer = is3x2 ? "1/3" : "1";
					break;
			}
			WizardHelper.AddToWorksheet(TestWorksheet, oTestInfo.NegSeqFaultTypeMultiplier.GetSymbol(CurrentWizElement.ElementID),
				string.Empty, strMultiplyer, string.Empty, true);
		}

        /// <summary>
        /// Add RatedVoltage formula.
        /// </summary>
        protected void AddRatedVoltage()
        {
            if (!WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction))
            {
                return;
            }

            if (Group.VoltageInputConfig != null)
            {
                string sValue = string.Empty;
                if (WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction))
                {
                    //round(nnn/sqrt(3),2) where
                    //nnn is the Wiz Nominal Quantity
                    string sLabelCTVT = WizardHelper.GetCTVTLabel(Group.InputConfig, GetNominalQuantityLabel());
                    // This converts the nominal line-to-line value to line-to-neutral. For
                    // example, 120/Sqrt(3) rounds to 69.28.
                    sValue = String.Format("Round({0}/Sqrt(3),2)", sLabelCTVT);
                }

                WizardHelper.AddToWorksheet(TestWorksheet, Sym_RatedVoltage,
                                       string.Empty, sValue, DefaultAmplitudeUnit, true);
            }
        }

		/// <summary>
		/// Adds the Frequency Prefault to Test Worksheet.
		/// </summary>
		protected void AddFreqPrefaultToTestWorksheet()
		{
			if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
			{
				// The prefault is the nominal frequency rounded to two decimals, and it is written
				// only for frequency functions.
				string sValue = String.Format("Round({0},2)", Model.NominalFrequency.PropertyID);
				WizardHelper.AddToWorksheet(TestWorksheet, Sym_Prefault, 0.0, sValue, DefaultAmplitudeUnit);
			}
		}

		/// <summary>
		/// Only the three single-point time macros count here. The plotted and ramp variants do
		/// not.
		/// </summary>
		protected bool IsSinglePointTime(WizMethodInfoBase oMethodInfo)
		{
			 if(oMethodInfo.RawTest == EWizardTest.TIMEI ||
				oMethodInfo.RawTest == EWizardTest.TIMEV ||
				oMethodInfo.RawTest == EWizardTest.TIMEF)
			 {
				return true;
			 }
			 return false;
		}
		
		/// <summary>
		/// Non-current functions always round to 2 decimals. Current functions use the worksheet's
		/// Sym_Res value, which is 2 or 3.
		/// </summary>
		protected string GetResolutionConstant()
		{
			if (!WizardHelper.IsProtectionFunctionCurrent(ProtectionFunction))
			{
				return "2";
			}
			return Sym_Res;
		}
		#endregion

		#endregion
	}
}
