/*
 * Builds the relay-side and test-side worksheet entries for pickup tests. FillRelayWorksheet adds
 * the element's tolerances and target values. FillTestWorksheet first writes an expected pickup
 * formula and then writes tolerance bands around it. The expected formula is picked by protection
 * function (current, frequency or voltage) and by the group's setting unit, and is built by one of
 * three builders: plain value, percent or per-unit. Every step reads the shared CurrentWizElement,
 * Group and TestMethodType. The symbol lookups therefore depend on SetupDefaults having set the
 * method type.
 */
using System;
using Obsaro.F6.Model.Wizard;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model.Wizard.WizTests
{
    /// <summary>
    /// Abstract base class for Pickup tests (both under/overfrequency and under/overvoltage)
    /// </summary>
    public abstract class WizPickupTests : WizOverUnderQtyTest
    {
        #region Template methods

        /// <summary>
        /// Sets the method type to Pickup; every tolerance lookup and GetSymbol call below is keyed
        /// on this value.
        /// </summary>
        protected override void SetupDefaults()
        {
            TestMethodType = EWizMethodType.Pickup;
        }

        /// <summary>
        /// Add types and tolerances to the CURRENTELEMENT worksheet
        /// </summary>
        protected override void FillRelayWorksheet()
        {
            // Adds the positive/negative percentage tolerances and the absolute measurement
            // tolerance stored for the Pickup method type.
            AddElementPosNegTolerances(TestMethodType);
            AddElementAbsMeasurementTolerance(TestMethodType);

            //Time tolerance for typical tests is now specified under "Test Analog", so Frequency TOT tests don't have the tolerance, so check for that test
            if (((CurrentWizElement.PickupInfo.Sense == EWizSense.Trip) && WizardHelper.IsInverseElementType(CurrentWizElement) == false)
                || GRTMacroType == EProtestGRT.INDPUI)
                {
                // The time tolerance is added when the pickup sense is Trip on a non-inverse
                // element, or when the macro type is INDPUI regardless of sense.
                AddElementAbsTimeTolerance();
            }

			//PN and VN are special: The setting does not have a multiplier, but it should be displayed in the
			//typical test tolerance section. When these control functions issue their fault signal, 
			//the target setting is approximately 4 times the actual setting (4.035). 
			if (CurrentWizElement.TestInfo != null)
			{
				// These two values are the symbols that every expected-value formula on the test
				// worksheet multiplies together, so they are written only when TestInfo exists.
				AddToWorksheet(CurrentWizElement.TestInfo.TargetSettingMultiplier, string.Empty);
				AddToWorksheet(CurrentWizElement.TestInfo.TargetSetting, GetRelayUnit());
			}
        }

        /// <summary>
        /// Set up the PICKUP_TEST worksheet
        /// </summary>
        protected override void FillTestWorksheet()
        {
            WizElementTestInfoBase oTestInfo = CurrentWizElement.TestInfo;
            // Without TestInfo the test worksheet gets nothing at all: no expected value and no
            // tolerance band.
            if (oTestInfo == null)
                return;

            WizToleranceInfo oTolInfo = GetToleranceInfo(TestMethodType);
            string sFormula = string.Empty;

            // Writes the Sym_Expected entry that the TolMax and TolMin formulas below refer to by
            // symbol; in cases where no branch writes it, those formulas still name Sym_Expected.
            PickupExpectedFormula(oTestInfo);

            // Add special symbol only on the test worksheet
            AddAbsoluteMinimumFormulaSymbol();

            Worksheet oTestWS = TestWorksheet;
            // The percentage tolerances are truncated to two decimals, for example 4.999 becomes
            // 4.99.
            sFormula = String.Format("Rounddown({0},2)", oTolInfo.MeasurementTolerance.NegPercent.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
            WizardHelper.AddToWorksheet(oTestWS, Sym_TolNeg, String.Empty, sFormula, DefaultToleranceUnit, true);
            sFormula = String.Format("Rounddown({0},2)", oTolInfo.MeasurementTolerance.PosPercent.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
            WizardHelper.AddToWorksheet(oTestWS, Sym_TolPos, String.Empty, sFormula, DefaultToleranceUnit, true);
            // The upper limit uses whichever deviation is larger, the percentage or the absolute
            // one; with Expected 100, TolPos 5 and TolAM 2 it gives 100+Max(5,2)=105, but with
            // Expected 10 it gives 10+Max(0.5,2)=12.
            sFormula = String.Format("{0}+Max({0}*{1}/100,{2})", Sym_Expected, Sym_TolPos, Sym_TolAM);
            WizardHelper.AddToWorksheet(oTestWS, Sym_TolMax, String.Empty, sFormula, DefaultAmplitudeUnit, true);
            // This mirrors the upper limit using TolNeg, so Expected 100 with TolNeg 5 and TolAM 2
            // gives 95.
            sFormula = String.Format("{0}-Max({0}*{1}/100,{2})", Sym_Expected, Sym_TolNeg, Sym_TolAM);
            WizardHelper.AddToWorksheet(oTestWS, Sym_TolMin, String.Empty, sFormula, DefaultAmplitudeUnit, true);

            // Need to set the prefault/prefault as this is where the voltage or current would be injected
            AddNegativeSequenceFaultMultiplier();
        }

        #endregion

        #region internal methods

        protected void PickupExpectedFormula(WizElementTestInfoBase oTestInfo)
        {
            string sFormula = string.Empty;
            // The CT/VT label comes from the input configuration and the nominal-quantity label,
            // and serves as the base quantity in the percent and per-unit formulas; the
            // plain-value formula does not use it.
            string sCTVTLabel = WizardHelper.GetCTVTLabel(Group.InputConfig, GetNominalQuantityLabel());

            SetExpectedFormulaBasedOnProtectionFunction(sCTVTLabel, oTestInfo);

        }

        private void SetExpectedFormulaBasedOnProtectionFunction(string sCtVtSymbol
            , WizElementTestInfoBase oTestInfo)
        {
        	string formula = string.Empty;
        	string sUnit = string.Empty;
        	// If the number of sources is unavailable, no expected value is written.
        	NumberOfSources sncp = GetNumberOfSources();
        	if (sncp == null)
        		return;

        	// The source count only affects voltage formulas, where it decides whether a division
        	// by Sqrt(3) is applied.
        	int nSources = sncp.SourcesCount;
			// Every branch uses the amplitude unit, including the frequency branches.
			sUnit = DefaultAmplitudeUnit;
        	// Current is checked first, then frequency, then voltage; the first match returns, and
        	// a function matching none leaves the expected value unwritten.
        	if (WizardHelper.IsProtectionFunctionCurrent(ProtectionFunction))
        	{
        		switch (Group.SettingUnitsC)
        		{
        			// A Disabled unit writes no expected value.
        			case EWizTestUnitsC.Disabled:
        			break;
        			case EWizTestUnitsC.A:
        				formula = GetExpectedFormulaValue(oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			case EWizTestUnitsC.Percent:
        				formula = GetExpectedFormulaPercent(sCtVtSymbol, oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			case EWizTestUnitsC.PU:
        				formula = GetExpectedFormulaPU(sCtVtSymbol, oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			default:
        				break;
        		}
        		return;
        	}

        	if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
        	{
        		switch (Group.SettingUnitsF)
        		{
        			// A Disabled frequency unit also leaves the expected value unwritten.
        			case EWizTestUnitsF.Disabled:
        				break;
        			case EWizTestUnitsF.Hz:
        				formula = GetExpectedFormulaValue(oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			case EWizTestUnitsF.Percent:
        				formula = GetExpectedFormulaPercent(sCtVtSymbol, oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			case EWizTestUnitsF.PU:
        				formula = GetExpectedFormulaPU(sCtVtSymbol, oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			default:
        				break;
        		}
        		return;
        	}

        	if (WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction))
        	{
        		switch (Group.SettingUnitsV)
        		{
        			// A Disabled voltage unit likewise writes nothing.
        			case EWizTestUnitsV.Disabled:
        				break;
        			// VLL and VLN both go to the plain-value builder, which tells them apart
        			// itself using the unit and the source count.
        			case EWizTestUnitsV.VLL:
        				formula = GetExpectedFormulaValue(oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			case EWizTestUnitsV.VLN:
        				formula = GetExpectedFormulaValue(oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			case EWizTestUnitsV.Percent:
        				formula = GetExpectedFormulaPercent(sCtVtSymbol, oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			case EWizTestUnitsV.PU:
        				formula = GetExpectedFormulaPU(sCtVtSymbol, oTestInfo, nSources);
        				SetExpectedWorksheet(formula, sUnit);
        				break;
        			default:
        				break;
        		}
        		return;
        	}
        }

        /// <summary>
        /// Every expected-value branch funnels through here, so Sym_Expected is written at most
        /// once per FillTestWorksheet call.
        /// </summary>
        private void SetExpectedWorksheet(string sFormula, string sUnit)
        {
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Expected, String.Empty
                , sFormula, sUnit, true);
        }

        private string GetExpectedFormulaPU(string sCtVtSymbol, WizElementTestInfoBase oTestInfo, int nSources)
        {
        	string sFormula = string.Empty;
        	// The per-unit value is the base quantity times the multiplier times the setting,
        	// rounded to three decimals.
        	if (WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction))
        	{
        		// By operator precedence this reads (line-line and one source) or line-neutral, so
        		// line-neutral skips the Sqrt(3) division for any source count.
        		if ((Group.VoltageInputConfig.Orientation == EVoltOrientation.LineLine)
					&& (nSources == 1)
					|| (Group.VoltageInputConfig.Orientation == EVoltOrientation.LineNeutral))
        			{
					sFormula = String.Format("Round({0}*{1}*{2},3)", sCtVtSymbol, oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
				}
        		else
        		{
					// Line-line with more than one source is converted to a line-neutral value;
					// base 120, multiplier 1 and setting 0.9 give Round(108/1.732,3)=62.354.
					sFormula = String.Format("Round({0}*{1}*{2}/Sqrt(3),3)", sCtVtSymbol, oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
				}
			}
        	else if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
        	{
				// Frequency uses the nominal frequency property as its base instead of the CT/VT
				// label; for example 60*1*0.98 gives 58.8.
				sFormula = String.Format("Round({0}*{1}*{2},3)", 
					Model.NominalFrequency.PropertyID, 
					oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), 
					oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
			}
        	else
        	{
				// Current and any other function use the CT/VT label as the base without a Sqrt(3)
				// conversion.
				sFormula = String.Format("Round({0}*{1}*{2},3)", sCtVtSymbol, oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
			}

        	return sFormula;
        }

        private string GetExpectedFormulaPercent(string sCtVtSymbol, WizElementTestInfoBase oTestInfo, int nSources)
        {
        	string sFormula = string.Empty;
        	if (WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction))
        	{
        		// The same precedence applies here as in the per-unit builder: (line-line and one
        		// source) or line-neutral.
        		if ((Group.VoltageInputConfig.Orientation == EVoltOrientation.LineLine)
					&& (nSources == 1)
					|| (Group.VoltageInputConfig.Orientation == EVoltOrientation.LineNeutral))
        		{
					sFormula = String.Format("Round({0}*{1}*{2}/100,3)", sCtVtSymbol, oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
				}
        		else
        		{
					// Multiplying by 0.01 matches the /100 above; base 120, multiplier 1 and
					// setting 90 give 108/1.732=62.354.
					sFormula = String.Format("Round({0}*{1}*{2}*0.01/Sqrt(3),3)", sCtVtSymbol, oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
				}
			}
        	else if (WizardHelper.IsProtectionFunctionFrequency(ProtectionFunction))
        	{
				// The percent of nominal frequency is scaled by the multiplier; for example
				// 60*1*98/100 gives 58.8.
				sFormula = String.Format("Round({0}*{1}*{2}/100,3)", 
					Model.NominalFrequency.PropertyID, 
					oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), 
					oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
			}
        	else
        	{

				// Current and other functions take the setting as a percent of the CT/VT label.
				sFormula = String.Format("Round({0}*{1}*{2}/100,3)", sCtVtSymbol, oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
			}

        	return sFormula;
        }

        /// <summary>
        /// Here the setting is already in primary units, so no base quantity is applied, only the
        /// multiplier and an optional Sqrt(3).
        /// </summary>
        private string GetExpectedFormulaValue(WizElementTestInfoBase oTestInfo, int nSources)
        {
        	string sFormula = string.Empty;
        	if (WizardHelper.IsProtectionFunctionVoltage(ProtectionFunction))
        	{
        		// This parses as (one source and VLL) or VLN; from the caller, only VLL with a
        		// source count other than one reaches the Sqrt(3) branch.
        		if ((nSources == 1) && (Group.SettingUnitsV == EWizTestUnitsV.VLL) || (Group.SettingUnitsV == EWizTestUnitsV.VLN))
				{
					sFormula = String.Format("Round({0}*{1},3)", oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
				}
        		else
        		{
					// For example, multiplier 1 and setting 115 give Round(115/Sqrt(3),3)=66.395.
					sFormula = String.Format("Round({0}*{1}/Sqrt(3),3)", oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
				}
			}
        	else
        	{
				// For current and frequency, the expected value is simply the multiplier times the
				// setting, rounded to three decimals.
				sFormula = String.Format("Round({0}*{1},3)", oTestInfo.TargetSettingMultiplier.GetSymbol(CurrentWizElement.ElementID, TestMethodType), oTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID, TestMethodType));
			}

        	return sFormula;
        }
       #endregion
    }
}
