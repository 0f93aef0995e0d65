/*
 * Builds a state-simulation overcurrent test, directional or not, from the current wizard element.
 * The abstract base writes the element's pickup current and directional settings to the shared
 * relay worksheet. The concrete class writes timing, tolerance and fault-vector formulas to the
 * test worksheet, then builds three states (pre fault, fault, post fault) whose source amplitudes,
 * phases and durations refer to those worksheet symbols. Sources must exist before the states are
 * built, because each state gets one source entry per source in source order, and later steps
 * index those entries by source index. The method type passed to the constructor selects the
 * directional or functional path in each fill step.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.LocalizedStrings;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model.Wizard.WizTests
{
    /// <summary>
    /// Shared base for the directional and non-directional functional tests; it fills the relay
    /// worksheet and turns the element's first timed entry into a test point.
    /// </summary>
    public abstract class WizOcDirectionalFunctionalTest : WizOverUnderQtyTest
    {
        /// <summary>
        /// Empty override, so this class sets no defaults of its own and does not call the base
        /// implementation.
        /// </summary>
        protected override void SetupDefaults()
        {

        }
        /// <summary>
        /// Writes relay-side values that the test worksheet formulas later reference by symbol: the
        /// pickup current always when a timed point exists, then either the directional settings or
        /// just the delta step time for inverse elements.
        /// </summary>
        protected override void FillRelayWorksheet()
        {
            // Stays null unless the current element is an overcurrent element; the directional
            // check below reads it directly.
            WizOcElement oWizOcElement = null;
            if (CurrentWizElement is WizOcElement)
                oWizOcElement = (WizOcElement)CurrentWizElement;

            // Angle tolerance is added only for elements flagged as directional, independent of
            // whether this test runs in directional mode.
            if (oWizOcElement.IsElementDirectional)
                AddElementAngleTolerance(oWizOcElement, TestMethodType);


            Worksheet oRelayWorksheet = PsRelay.GetSharedRelayWorksheet(RelayWorksheetIndex);

            // Direct cast, so a test info of another type throws here; only a null test info
            // reaches the null check further down.
            var oAmplitudeTestInfo = (WizAmplitudeElementTestInfoBase)CurrentWizElement.TestInfo;

            // Push to the worksheet
            TestPoint oTimedTestPoint = GetTimedTestPoint();
            // With no timed entries there is no pickup to write, and the fault-current label is
            // then absent from the relay worksheet.
            if (oTimedTestPoint != null)
            {
                double pickupVal = oTimedTestPoint.Value.CurrentValue;
                // The label is the element ID followed by the fault-current suffix;
                // GetFaultCurrentFormula builds the same text so the test worksheet's
                // fault-current cell points at this value.
                string ctVTLabel = string.Format("{0}{1}", CurrentWizElement.ElementID, Sym_FaultCurrentID);
                WizardHelper.AddToWorksheet(oRelayWorksheet, ctVTLabel, pickupVal, string.Empty, SR.WizardUnit_Amps);
            }

            // deal with voltage supervised stuff
            if (TestMethodType == EWizMethodType.Directional)
            {
                // Leaves after the pickup has been written, so a null test info skips only the
                // directional entries.
                if (oAmplitudeTestInfo == null) return;

                // The fault voltage is described in phase-to-neutral volts.
                string strAngleDescription = SR.WizVoltsPhN;
                string strValue = oAmplitudeTestInfo.DirFaultVoltage.GetSymbol(CurrentWizElement.ElementID);
                double fValue = oAmplitudeTestInfo.DirFaultVoltage.Value;

                WizardHelper.AddToWorksheet(oRelayWorksheet, strValue, fValue, string.Empty, strAngleDescription);

                // Each directional setting is written under its own element-specific symbol so the
                // directional formulas can refer to it by name.
                string strValue2 = oAmplitudeTestInfo.DirAngleValue.GetSymbol(CurrentWizElement.ElementID);
                double fValue2 = oAmplitudeTestInfo.DirAngleValue.Value;

                WizardHelper.AddToWorksheet(oRelayWorksheet, strValue2, fValue2, string.Empty, SR.WizardUnit_Degrees);

                // Added July 14, 2003 to deal with equipment that uses a polarizing direction offset
                string strValue3 = oAmplitudeTestInfo.DirPolarizingOffsetAngle.GetSymbol(CurrentWizElement.ElementID);
                double fValue3 = oAmplitudeTestInfo.DirPolarizingOffsetAngle.Value;
                WizardHelper.AddToWorksheet(oRelayWorksheet, strValue3, fValue3, string.Empty, SR.WizardUnit_Degrees);

                // Added Apr 20,2005 to deal with restraint values
                string strValue4 = oAmplitudeTestInfo.DirCloseAngle.GetSymbol(CurrentWizElement.ElementID);
                double fValue4 = oAmplitudeTestInfo.DirCloseAngle.Value;
                WizardHelper.AddToWorksheet(oRelayWorksheet, strValue4, fValue4, string.Empty, SR.WizardUnit_Degrees);

                // characteristic duration at line angle
                if (WizardHelper.IsInverseElementType(CurrentWizElement))
                {
                    // Inverse elements carry the extra time-characteristic values, so the test
                    // info is cast to the inverse-time type here.
                    var oTestInfo = (WizAmplitudeElementTestInfoInverseTime)oAmplitudeTestInfo;
                    string strValue5 = oTestInfo.DirCharDurationAtLineAngle.GetSymbol(CurrentWizElement.ElementID);
                    double fValue5 = oTestInfo.DirCharDurationAtLineAngle.Value;
                    WizardHelper.AddToWorksheet(oRelayWorksheet, strValue5, fValue5, string.Empty, string.Empty);

                    // The delta step time is skipped in directional mode when IsGRT is set; in the
                    // non-directional branch it is always written for inverse elements.
                    if (!IsGRT)
                    {
                        // delta step time
                        AddDeltaStepTime(oRelayWorksheet, oAmplitudeTestInfo);
                    }
                }
            }
            else
            {
                // Non-directional tests only need the delta step time, and only for inverse
                // elements, since GetExpectedFormula and GetPulseFormula reference it.
                if (WizardHelper.IsInverseElementType(CurrentWizElement))
                {
                    AddDeltaStepTime(oRelayWorksheet, oAmplitudeTestInfo);
                }
            }
        }
        /// <summary>
        /// Writes the inverse characteristic delta step time under its element symbol; the caller
        /// must pass an inverse-time test info or the cast throws.
        /// </summary>
        private void AddDeltaStepTime(Worksheet oRelayWorksheet, WizAmplitudeElementTestInfoBase oAmplitudeTestInfo)
        {
            var oTestInfo = (WizAmplitudeElementTestInfoInverseTime)oAmplitudeTestInfo;
            string strValue = oTestInfo.DirCharacteristicDeltaStepTime.GetSymbol(CurrentWizElement.ElementID);
            double dValue = oTestInfo.DirCharacteristicDeltaStepTime.Value;

            WizardHelper.AddToWorksheet(oRelayWorksheet, strValue, dValue, string.Empty, string.Empty);
        }

        /// <summary>
        /// Builds a test point from the first timed entry. It returns null when there are no timed
        /// entries, so callers must check the result.
        /// </summary>
        protected TestPoint GetTimedTestPoint()
        {
            // Created before the null checks, and discarded when null is returned.
            var oTestPoint = new TestPoint(false);

            WizMethodInfoBase oTimedInfo = CurrentWizElement.TimedInfo;

            if (oTimedInfo == null || oTimedInfo.TestPoints.Count == 0)
                return null;

            // Only the first timed entry is used; any further entries are ignored by this test.
            WizTestPoint oWizTestPoint = oTimedInfo.TestPoints[0];

            double dExpValue = oWizTestPoint.Value;

            // When the entry is a multiple of setting, it is scaled by the element setting at
            // nominal frequency; for example 2 times a 5 A setting gives 10 A as the test current.
            if (oTimedInfo.UseMultipleOfSetting)
                dExpValue = dExpValue * CurrentWizElement.GetSettingValue(Model.NominalFrequency.Value);

            oTestPoint.Value.CurrentValue = dExpValue;
            // The expected operate time comes straight from the entry, unscaled.
            oTestPoint.Expected.Value.CurrentValue = oWizTestPoint.ExpectedTime;

            return oTestPoint;
        }
    }

    #region WizTestSsim
    /// <summary>
    /// State-simulation test with three fixed states; in directional mode it also drives phase
    /// voltages and current angles from worksheet formulas built for AB, BC or CA faults.
    /// </summary>
    public class WizTestSsim : WizOcDirectionalFunctionalTest
    {
        /// <summary>
        /// State indices used throughout: CreateDefaultSSimulStates inserts the states in exactly
        /// this order, and the populate methods refuse to run unless there are exactly three.
        /// </summary>
        const int icPrefault = 0;
        const int icFault = 1;
        const int icPostfault = 2;

        /// <summary>
        /// The method type chosen here decides between the directional and functional branches in
        /// every fill step.
        /// </summary>
        public WizTestSsim(EWizMethodType eWizMethodType)
        {
            TestMethodType = eWizMethodType;
        }
        #region Create Test

        /// <summary>
        /// Adds nothing to the shared relay worksheet behaviour.
        /// </summary>
        protected override void FillRelayWorksheet()
        {
            base.FillRelayWorksheet();
        }
        /// <summary>
        /// No test parameters are set for this test.
        /// </summary>
        protected override void FillTestParameters()
        {
        }
        /// <summary>
        /// Symbols are added in dependency order: the tolerance formulas divide by the expected
        /// value, the prefault duration refers to the reset symbol, and the source states refer to
        /// all of them.
        /// </summary>
        protected override void FillTestWorksheet()
        {
            // Add the timer formulas
            string strFormula = GetExpectedFormula();
            // GetExpectedFormula also writes this same entry itself before returning the formula.
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Expected, string.Empty, strFormula, DefaultTimeUnit, true);

            strFormula = GetTolNegFormula();
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_TolNeg, string.Empty, strFormula, DefaultToleranceUnit, true);

            strFormula = GetTolPosFormula();
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_TolPos, string.Empty, strFormula, DefaultToleranceUnit, true);

            strFormula = GetOffsetTimeFormula();
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_OffsetTime, string.Empty, strFormula, DefaultTimeUnit, true);

            strFormula = GetOffsetFormula();
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Offset, string.Empty, strFormula, DefaultAmplitudeUnit, true);

            strFormula = GetPulseFormula();
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Pulse, string.Empty, strFormula, DefaultTimeUnit, true);

            strFormula = GetResetFormula();
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Reset, string.Empty, strFormula, DefaultTimeUnit, true);

            strFormula = GetFaultCurrentFormula();
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultCurrent, string.Empty, strFormula, DefaultAmplitudeUnit, true);


            // The directional vector formulas are only needed when the source states are populated
            // by the directional path.
            if (TestMethodType == EWizMethodType.Directional)
                AddDirectionalFormulas();
        }

        /// <summary>
        /// The order matters: sources first, then the configuration built from them, then ranges,
        /// then states, which take one entry per existing source, and only then the amplitude and
        /// phase formulas that index those entries.
        /// </summary>
        protected override void FillSourceInformation()
        {
            // Define the default sources that we can use
            CreateDefaultSourcesForTest();

            // Turn them into a configuration
            PsTest.Configuration = InstrumentConfiguration.BuildFromSources(PsTest.Sources, 3, false, null);

            // Make sure Instrument Tester Sources have their Amplitude and Phase Ranges
            // updated to the current setting in preferences.
            PsTest.Configuration.SetupRangesAndRatings(PsTest);

            // Define the default states for the test
            CreateDefaultSSimulStates();

            // Every source frequency is tied to the model's nominal frequency property by formula,
            // so it follows later changes to that property.
            for (int iSource = 0; iSource < PsTest.Sources.Count; iSource++)
                PsTest.Sources[iSource].CommonFrequency.InvariantFormula = Model.NominalFrequency.PropertyID;

            // Fill the source information with actual values
            if (TestMethodType == EWizMethodType.Directional)
                PopulateDirectionalSourceStateInfo();
            else // non directional
                PopulateFunctionalSourceStateInfo();
        }

        /// <summary>
        /// Attaches the operate sense to the fault state at index 1, so the transition fires only
        /// while fault current is applied.
        /// </summary>
        protected override void FillSenseInformation()
        {
            // Since the wired input will always be LN1 for this test
            // it is okay to create the Sense Here

            var oState = ((StateSimulationState)PsTest.States[1]);

            var oTransition = new StateTransition();
            oTransition.ParentState = oState;
            // The transition fires when the input goes from open to closed.
            oTransition.Event = ETriggerEvent.OffOpen_OnClose;

            var oTrigger = new WiredInput();
            oTrigger.ChannelID = "LN1";
            oTrigger.Label = "LN1";

            oTransition.Trigger = oTrigger;
            oState.Transitions.Add(oTransition);
        }

        /// <summary>
        /// Adds one timer that starts in the fault state and uses that state's trigger, with
        /// percent tolerances bound to the worksheet tolerance symbols.
        /// </summary>
        protected override void FillTestPoints()
        {
            TestPoint oTestPoint = GetTimedTestPoint();
            // The timer label comes from the sense setting of the method info looked up for this
            // test type.
            WizMethodInfoBase oWizMethodInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, TestMethodType, true);

            var oState = ((StateSimulationState)PsTest.States[1]);
            // Add the Timer that will watch for a Transition when going from one state to the next

            var oTimer = new PSStateSimulTimer();

            oTimer.ParentTest = PsTest;
            oTimer.StartState = oState;
            oTimer.Trigger = oState.Trigger;
            oTimer.Label = oWizMethodInfo.Sense.ToString();

            // Without a timed test point the expected time is left at its default; the tolerance
            // formulas are bound either way.
            if (oTestPoint != null)
                oTimer.Expected.Value.CurrentValue = oTestPoint.Expected.Value.CurrentValue;
            ((TolerancesPercent)oTimer.Expected.Tolerance).Minus.Formula = Sym_TolNeg;
            ((TolerancesPercent)oTimer.Expected.Tolerance).Plus.Formula = Sym_TolPos;

            PsTest.Timers.Add(oTimer);
        }
        #endregion Create Test

        #region Worksheet Formulae Helpers

        /// <summary>
        /// Inverse elements use the delta step time as the expected operate time, definite-time
        /// elements use their delay converted to the time units, both rounded to four decimals.
        /// </summary>
        private string GetExpectedFormula()
        {
            string strFormula = string.Empty;
            if (WizardHelper.IsInverseElementType(CurrentWizElement))
            {
                var oTestInfo = (WizAmplitudeElementTestInfoInverseTime)CurrentWizElement.TestInfo;
                strFormula = string.Format("Round({0},4)", oTestInfo.DirCharacteristicDeltaStepTime.GetSymbol(CurrentWizElement.ElementID));
            }
            else
            {
                var oTestInfo = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;
                string sValOfTimeInput = GetSymbolByTimeUnits(oTestInfo.DefiniteTimeDelay, CurrentWizElement);
                strFormula = string.Format("Round({0},4)", sValOfTimeInput);
            }

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Expected, string.Empty, strFormula, DefaultTimeUnit, true);
            return strFormula;
        }

        /// <summary>
        /// Minus tolerance in percent: the larger of the absolute minimum expressed as a percent of
        /// the expected time and the configured negative percent, rounded down to two decimals;
        /// with a 0.02 minimum, 0.2 expected and 5 percent this gives Max(10, 5) = 10.
        /// </summary>
        private string GetTolNegFormula()
        {
            WizMethodInfoBase oTimedInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, TestMethodType, true);
            // Returns an empty formula when no method info exists for this test type.
            if (oTimedInfo == null) return string.Empty;

            WizToleranceInfo oToleranceInfo = GetToleranceInfo(TestMethodType);

            return string.Format("Rounddown(Max(({0}/{1})*100,{2}),2)",
               oToleranceInfo.TimeTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed),
               Sym_Expected,
               oToleranceInfo.TimeTolerance.NegPercent.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed));

        }

        /// <summary>
        /// Same shape as the minus tolerance but with the positive percent; with a 0.02 minimum,
        /// 0.5 expected and 5 percent it gives Max(4, 5) = 5.
        /// </summary>
        private string GetTolPosFormula()
        {
            WizMethodInfoBase oTimedInfo = WizardHelper.GetWizMethodInfo(Group, CurrentWizElement, TestMethodType, true);
            if (oTimedInfo == null) return string.Empty;

            WizToleranceInfo oToleranceInfo = GetToleranceInfo(TestMethodType);

            return string.Format("Rounddown(Max(({0}/{1})*100,{2}),2)",
               oToleranceInfo.TimeTolerance.AbsoluteMin.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed),
               Sym_Expected,
               oToleranceInfo.TimeTolerance.PosPercent.GetSymbol(CurrentWizElement.ElementID, EWizMethodType.Timed));
        }

        /// <summary>
        /// The prefault state lasts as long as the post-fault reset state, since both durations end
        /// up on the reset symbol.
        /// </summary>
        private string GetOffsetTimeFormula()
        {
            return Sym_Reset;
        }

        /// <summary>
        /// Prefault current is half the target setting, multiplied by the rated CT label when
        /// settings are per unit or percent so the result is in secondary amps.
        /// </summary>
        private string GetOffsetFormula()
        {
            string strFormula = "";

            // Need to use RATED VALUES
            string strCTVTLabel = WizardHelper.GetCTVTLabel(Group.CurrentInputConfig, Model.NominalCurrent.PropertyID);

            // Use half the target setting
            WizElementTestInfoBase oBaseTestInfo = CurrentWizElement.TestInfo;

            if (Group.SettingUnitsC == EWizTestUnitsC.PU ||
               Group.SettingUnitsC == EWizTestUnitsC.Percent)
            {
                // For example a 1.0 setting with a 5 A rated label gives 0.5*1.0*5 = 2.5 A.
                strFormula = string.Format("0.5*{0}*{1}", oBaseTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID), strCTVTLabel);
            }
            else
            {
                strFormula = string.Format("0.5*{0}", oBaseTestInfo.TargetSetting.GetSymbol(CurrentWizElement.ElementID));
            }

            return strFormula;
        }

        /// <summary>
        /// Time of operation for first phase applied of the fault current.
        /// </summary>
        /// <returns></returns>
        private string GetPulseFormula()
        {
            // Both branches apply one rule to the element's base time T with a second value K: T
            // times a factor clamped between 1.1 and 3; with K at 5, T = 1 gives 1+5/50 = 1.1 and
            // a pulse of 1.1, while T = 0.02 gives 1+5/1 = 6, clamped to 3, and a pulse of 0.06.
            string strFormula = string.Empty;

            if (WizardHelper.IsInverseElementType(CurrentWizElement))
            {
                var oTestInfo = (WizAmplitudeElementTestInfoInverseTime)CurrentWizElement.TestInfo;

                strFormula = string.Format(
                   // 50 and 3 are arbitrary numbers to determine a bounded value
                   // between 1.1 and 3.0 of time to delta time ratio.

                   // This formula guarantees a good reset time between the delta
                   // time and the expected values and provides a working margin for slower relays
                   "Roundup({0}*Max(1.1,Min(3,1+{1}/({0}*50))), 2)", oTestInfo.DirCharacteristicDeltaStepTime.GetSymbol(CurrentWizElement.ElementID),
                            GetValueByTimeUnits(5.0));
            }
            else
            {
                // Definite-time elements use their time delay as T, converted to the test time
                // units, instead of the delta step time.
                var oTestInfo = (IDefiniteTimeTestInfo)CurrentWizElement.TestInfo;

                // Pulse time of fault current required to determine time of operation
                strFormula = string.Format("Roundup({0}*Max(1.1,Min(3,1+{1}/({0}*50))),2)",
               // feed the definite time formula into the pulse formula (Dec 31,03, fixes hold up bug
               // in wrong angle testing)
               GetSymbolByTimeUnits(oTestInfo.DefiniteTimeDelay, CurrentWizElement),
                            GetValueByTimeUnits(5.0));
            }

            return strFormula;
        }

        /// <summary>
        /// Time of Operation for last phase of the reset current
        /// </summary>
        private string GetResetFormula()
        {
            // Post-fault duration is 1.2 times the reset time, with a floor value, rounded up to
            // three decimals; a reset of 0.5 gives Max(0.6, floor), and an empty or zero reset
            // falls back to the floor.
            var strFormula = string.Empty;

            strFormula = string.Format("Roundup(Max(1.2*Max({0}),{1}), 3)", GetSymbolByTimeUnits(CurrentWizElement.TestInfo.ResetTime, CurrentWizElement),
            // Worst case value of .3 sec in case the reset time hasn't
            // been entered by the user.
                        GetValueByTimeUnits(.3));

            return strFormula;
        }

        /// <summary>
        /// Produces the label written by FillRelayWorksheet, so the test worksheet fault current is
        /// the relay worksheet pickup value.
        /// </summary>
        private string GetFaultCurrentFormula()
        {
            var strFormula = string.Empty;
            strFormula = string.Format("{0}{1}", CurrentWizElement.ElementID, Sym_FaultCurrentID);
            return strFormula;
        }

        /// <summary>
        /// Builds the directional fault vectors as chained worksheet formulas, each keyed on the
        /// fault type cell, so changing that one cell from AB to BC or CA reshapes every voltage
        /// and current angle and magnitude.
        /// </summary>
        private void AddDirectionalFormulas()
        {
            string strFormula = string.Empty;
            var oAmplitudeTestInfo = (WizAmplitudeElementTestInfoBase)CurrentWizElement.TestInfo;

            // Add the Fault Voltage Magnitude ...
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultVoltage, string.Empty, oAmplitudeTestInfo.DirFaultVoltage
            .GetSymbol(CurrentWizElement.ElementID, TestMethodType), "$volts (V) Ph-N", true);

            // Add the rated Voltage
            AddRatedVoltageFormula();

            // Determine the angle of Lag between Fault A I and Fault A Voltage
            // This does not include to compensate for the
            // maximum torque angle ...
            strFormula = string.Format("{0}-{1}", oAmplitudeTestInfo.DirPolarizingOffsetAngle.GetSymbol(CurrentWizElement.ElementID),
               oAmplitudeTestInfo.DirAngleValue.GetSymbol(CurrentWizElement.ElementID));
            // the line must rotate in the opposite direction by the
            // amount of phase shift designed into the relay for
            // correct directional operation

            // angle for faulted phase is computed: theta_A = theta_LL - theta_V
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultAngle, string.Empty, strFormula, SR.WizardUnit_Degrees, true);

            // Setup the Fault Type
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_Fault_Type, "AB", string.Empty, "\"AB\", \"BC\" or \"CA\"", true);

            // Define the formulas to correctly create the types of faults.
            // Uses an offset of 120 deg for AB and B-120 deg for CA

            // computation of non-faulted phase
            strFormula = string.Format("IF({0}=\"AB\",120,IF({0}=\"CA\", -120,0))", Sym_Fault_Type);
            // Unfaulted phase is computed: phi_NF = phi_(LN or QM) + 0, 120, -120

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_UnFaultedPhase, string.Empty, strFormula, SR.WizardUnit_Degrees, true);

            // determines angle offset (phi_offset) between faulted and un-faulted phases, Note: does not include reach angle
            strFormula = string.Format("Round(Atan({0}/{1})*180/PI(),1)", Sym_FaultVoltage, Sym_RatedVoltage);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_OffsetPhase, string.Empty, strFormula, SR.WizardUnit_Degrees, true);

            // determines fault voltage phase to neutral from theta_offset (above) and fault voltage
            strFormula = string.Format("Round(({0}/2)/(Sin({1}*PI()/180)),2)", Sym_FaultVoltage, Sym_OffsetPhase);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_PhNFaultVoltage, string.Empty, strFormula, "volt (V) Ph-N", true);

            // Phase angles of faulted voltages
            strFormula = string.Format("IF({0}=\"BC\",{1},IF({0}=\"AB\",{1}+180+{2},{1}+180-{2}))", Sym_Fault_Type, Sym_UnFaultedPhase, Sym_OffsetPhase);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultVAang, string.Empty, strFormula, SR.WizardUnit_Degrees, true);

            // Phase angles of faulted voltages
            strFormula = string.Format("IF({0}=\"CA\",{1},IF({0}=\"BC\",{1}+180+{2},{1}+180-{2}))", Sym_Fault_Type, Sym_UnFaultedPhase, Sym_OffsetPhase);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultVBang, string.Empty, strFormula, SR.WizardUnit_Degrees, true);

            // Phase angles of faulted voltages
            strFormula = string.Format("IF({0}=\"AB\",{1},IF({0}=\"CA\",{1}+180+{2},{1}+180-{2}))", Sym_Fault_Type, Sym_UnFaultedPhase, Sym_OffsetPhase);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultVCang, string.Empty, strFormula, SR.WizardUnit_Degrees, true);

            // Add the correct angles depending on the fault type ...
            strFormula = string.Format("IF({0}=\"BC\",0,IF({0}=\"AB\",{1}+30,{1}-30))", Sym_Fault_Type, Sym_FaultAngle);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultIAang, string.Empty, strFormula, SR.WizardUnit_Degrees, true);

            // Add the correct angles depending on the fault type ...
            strFormula = string.Format("IF({0}=\"CA\",0,IF({0}=\"BC\",{1}-90,{1}-150))", Sym_Fault_Type, Sym_FaultAngle);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultIBang, string.Empty, strFormula, SR.WizardUnit_Degrees, true);

            // Add the correct angles depending on the fault type ...
            strFormula = string.Format("IF({0}=\"AB\",0,IF({0}=\"CA\",{1}+150,{1}+90))", Sym_Fault_Type, Sym_FaultAngle);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultICang, string.Empty, strFormula, SR.WizardUnit_Degrees, true);

            // Add the correct voltage depending on the fault type ...
            strFormula = string.Format("IF({0}=\"BC\",{1},{2})", Sym_Fault_Type, Sym_RatedVoltage, Sym_PhNFaultVoltage);

            // Magnitudes follow the same selection: the unfaulted phase gets the rated voltage and
            // the two faulted phases get the computed phase-to-neutral fault voltage.
            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultVAmag, string.Empty, strFormula, "volts (V) Ph-N", true);

            // Add the correct voltage depending on the fault type ...
            strFormula = string.Format("IF({0}=\"CA\",{1},{2})", Sym_Fault_Type, Sym_RatedVoltage, Sym_PhNFaultVoltage);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultVBmag, string.Empty, strFormula, "volts (V) Ph-N", true);

            // Add the correct voltage depending on the fault type ...
            strFormula = string.Format("IF({0}=\"AB\",{1},{2})", Sym_Fault_Type, Sym_RatedVoltage, Sym_PhNFaultVoltage);

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_FaultVCmag, string.Empty, strFormula, "volts (V) Ph-N", true);
        }

        /// <summary>
        /// Writes the rated phase-to-neutral voltage; per-unit or percent settings use the rated VT
        /// label, system settings use the model's nominal voltage and orientation.
        /// </summary>
        private void AddRatedVoltageFormula()
        {
            string strFormula = string.Empty;

            // Need to use RATED VALUES
            string strCTVTLabel = WizardHelper.GetCTVTLabel(Group.VoltageInputConfig, Model.NominalVoltage.PropertyID);

            string strVoltageValue = string.Empty;
            string strUnit = string.Empty;
            // Per-unit and percent settings keep line-neutral unless the checks below override it.
            var oOrientation = EVoltOrientation.LineNeutral;

            if (Group.SettingUnitsV == EWizTestUnitsV.PU ||
            Group.SettingUnitsV == EWizTestUnitsV.Percent)
            {
                strVoltageValue = strCTVTLabel;
            }
            else // System Value(s)
            {
                strVoltageValue = this.Model.NominalVoltage.Value.ToString();
                oOrientation = Model.VoltageOrientation;
            }

            // This is handled by TestVersion 40+ In this case, the Settings are VLN, but the system
            // orientation is vLL
            if (Group.SettingUnitsV == EWizTestUnitsV.VLL)
                oOrientation = EVoltOrientation.LineLine; // System Value(s)

            if (Group.SettingUnitsV == EWizTestUnitsV.VLN)
                oOrientation = EVoltOrientation.LineNeutral;

            // Display the rated voltage in the proper ln or ll
            // based on what was selected in workspace preferences.
            switch (oOrientation)
            {
                case EVoltOrientation.LineNeutral:
                    strFormula = string.Format("Round({0}, 2)", strVoltageValue);
                    strUnit = "$volts (V) Ph-N";
                    break;
                case EVoltOrientation.LineLine:
                    // Line-line values are divided by sqrt(3); for example 120 becomes 69.28.
                    strFormula = string.Format("Round({0}/sqrt(3),2)", strVoltageValue);
                    strUnit = "$volts (V) Ph-Ph";
                    break;
            }

            WizardHelper.AddToWorksheet(TestWorksheet, Sym_RatedVoltage, string.Empty, strFormula, strUnit, true);
        }
        #endregion Worksheet Formulae Helpers

        #region Source Creation

        /// <summary>
        /// Rebuilds the three states from scratch and gives each state one source entry per source
        /// in source order, so entry n of every state belongs to source n.
        /// </summary>
        private void CreateDefaultSSimulStates()
        {
            // Clear the Source State Information List
            while (PsTest.States.Count > 0)
                PsTest.States.RemoveAt(0);

            // Create State static states ...
            var oPrefaultState = new StateSimulationState();
            PsTest.InsertStateAt(0, oPrefaultState);

            oPrefaultState.Label = "$Pre Fault";
            oPrefaultState.ParentTest = PsTest;

            var oFaultState = new StateSimulationState();
            PsTest.InsertStateAt(1, oFaultState);
            oFaultState.Label = "$Fault";
            oFaultState.ParentTest = PsTest;

            var oPostfaultState = new StateSimulationState();
            PsTest.InsertStateAt(2, oPostfaultState);
            oPostfaultState.Label = "$Post Fault";
            oPostfaultState.ParentTest = PsTest;

            int nSourceCount = PsTest.Sources.Count;

            SourceStateInfo oSourceStateInfo = null;
            for (int j = 0; j < nSourceCount; j++)
            {
                Source eSource = PsTest.Sources[j];

                // Each state gets its own entry object, so settings made in one state do not reach
                // another.
                oSourceStateInfo = new SourceStateInfo();
                oSourceStateInfo.Source = eSource;

                oPrefaultState.SourceStateInfos.Add(oSourceStateInfo);

                oSourceStateInfo = new SourceStateInfo();
                oSourceStateInfo.Source = eSource;

                oFaultState.SourceStateInfos.Add(oSourceStateInfo);

                oSourceStateInfo = new SourceStateInfo();
                oSourceStateInfo.Source = eSource;

                oPostfaultState.SourceStateInfos.Add(oSourceStateInfo);
            }
        }

        /// <summary>
        /// Non-directional path: sets durations and applies fault current to the sources that the
        /// fault type selects, offset from the first current source index.
        /// </summary>
        private void PopulateFunctionalSourceStateInfo()
        {
            var nSourceCount = PsTest.Sources.Count;
            var nStateCount = PsTest.States.Count;

            int iISourceStart = FirstCurrentSourceIndex();
            int i;

            // Does nothing unless exactly the three states built by CreateDefaultSSimulStates are
            // present.
            if (nStateCount != icPostfault + 1)
                return;

            SetStateDuration();

            switch (Fault)
            {
                case EWizFaultPhase.A:
                    SetISourcesInSourceStateInfo(icFault, iISourceStart);
                    break;
                case EWizFaultPhase.B:
                    SetISourcesInSourceStateInfo(icFault, iISourceStart + 1);
                    break;
                case EWizFaultPhase.C:
                    SetISourcesInSourceStateInfo(icFault, iISourceStart + 2);
                    break;
                case EWizFaultPhase.N:
                    // Neutral uses the fourth current source, or the first when the test has only
                    // one source.
                    i = iISourceStart + (nSourceCount == 1 ? 0 : 3);
                    SetISourcesInSourceStateInfo(icFault, i);
                    break;
                case EWizFaultPhase.AB:
                    SetISourcesInSourceStateInfo(icFault, iISourceStart, iISourceStart + 1);
                    break;
                case EWizFaultPhase.BC:
                    SetISourcesInSourceStateInfo(icFault, iISourceStart + 1, iISourceStart + 2);
                    break;
                case EWizFaultPhase.CA:
                    // CA lists C before A, so in the two-source phase rule A gets the 180 shift.
                    SetISourcesInSourceStateInfo(icFault, iISourceStart + 2, iISourceStart + 0);
                    break;
                case EWizFaultPhase.AN:
                    SetISourcesInSourceStateInfo(icFault, iISourceStart + 0, iISourceStart + 3);
                    break;
                case EWizFaultPhase.BN:
                    SetISourcesInSourceStateInfo(icFault, iISourceStart + 1, iISourceStart + 3);
                    break;
                case EWizFaultPhase.CN:
                    SetISourcesInSourceStateInfo(icFault, iISourceStart + 2, iISourceStart + 3);
                    break;
                case EWizFaultPhase.ABC:
                    // Three-phase faults also drive the prefault state, there with the offset
                    // current, so the balanced set is present before the fault.
                    SetISourcesInSourceStateInfo(icPrefault, iISourceStart + 0, iISourceStart + 1, iISourceStart + 2);
                    SetISourcesInSourceStateInfo(icFault, iISourceStart + 0, iISourceStart + 1, iISourceStart + 2);
                    break;
                case EWizFaultPhase.ACB:
                    // ACB applies the balanced angles to A, C, B in that order, so C gets 240 and
                    // B 120, reversing the rotation.
                    SetISourcesInSourceStateInfo(icPrefault, iISourceStart + 0, iISourceStart + 2, iISourceStart + 1);
                    SetISourcesInSourceStateInfo(icFault, iISourceStart + 0, iISourceStart + 2, iISourceStart + 1);
                    break;
            }
        }

        /// <summary>
        /// Prefault lasts the offset time, fault the pulse time and post fault the reset time, each
        /// taken from the worksheet by symbol.
        /// </summary>
        private void SetStateDuration()
        {
            ((StateSimulationState)PsTest.States[icPrefault]).MaxDurationTime.InvariantFormula = Sym_OffsetTime;
            ((StateSimulationState)PsTest.States[icFault]).MaxDurationTime.InvariantFormula = Sym_Pulse;
            ((StateSimulationState)PsTest.States[icPostfault]).MaxDurationTime.InvariantFormula = Sym_Reset;
        }

        /// <summary>
        /// Indices refer to source entries in the given state; the fault state gets the fault
        /// current, the prefault state the offset current, and the post-fault state keeps its
        /// amplitude, while every listed entry gets its phase set.
        /// </summary>
        private void SetISourcesInSourceStateInfo(int iState, params int[] SourceIndices)
        {
            int nLength = SourceIndices.Length;
            var oState = ((StateSimulationState)PsTest.States[iState]);

            SourceStateInfo oSourceStateInfo = null;

            for (int i = 0; i < nLength; i++)
            {
                int nId = SourceIndices[i];
                oSourceStateInfo = oState.SourceStateInfos[nId];

                if (iState == icFault)
                    oSourceStateInfo.Amplitude.InvariantFormula = Sym_FaultCurrent;
                else if (iState == icPrefault)
                    oSourceStateInfo.Amplitude.InvariantFormula = Sym_Offset;

                SetPhaseValuesBasedOnFault(SourceIndices, nLength, oSourceStateInfo, i);
            }
        }

        /// <summary>
        /// Sets only phases for the listed entries of a state, leaving amplitudes unchanged.
        /// </summary>
        private void SetVSourcesPhaseInSourceSateInfo(int iState, params int[] SourceIndices)
        {
            int nLength = SourceIndices.Length;
            var oState = ((StateSimulationState)PsTest.States[iState]);

            SourceStateInfo oSourceStateInfo = null;

            for (int i = 0; i < nLength; i++)
            {
                int nId = SourceIndices[i];
                oSourceStateInfo = oState.SourceStateInfos[nId];

                SetPhaseValuesBasedOnFault(SourceIndices, nLength, oSourceStateInfo, i);
            }
        }

        /// <summary>
        /// Phase depends on how many sources share the fault and the entry's position in the list:
        /// one source gets 0; with two, only the last gets 180 and the first keeps its existing
        /// phase; with three, positions get 0, 240 and 120.
        /// </summary>
        private static void SetPhaseValuesBasedOnFault(int[] SourceIndices, int nLength, SourceStateInfo oSourceStateInfo, int i)
        {
            switch (nLength)
            {
                case 1:
                    oSourceStateInfo.Phase.CurrentValue = 0.0;
                    break;
                case 2:
                    if (i == (nLength - 1))
                        oSourceStateInfo.Phase.CurrentValue = 180.0;
                    break;
                case 3:
                    {
                        if (i == 1)
                            oSourceStateInfo.Phase.CurrentValue = 240.0;
                        else if (i == 2)
                            oSourceStateInfo.Phase.CurrentValue = 120.0;
                        else
                            oSourceStateInfo.Phase.CurrentValue = 0.0;
                    }
                    break;
            }
        }

        /// <summary>
        /// Directional path: sets durations, then the two healthy states, then the fault state; it
        /// needs exactly three states.
        /// </summary>
        private void PopulateDirectionalSourceStateInfo()
        {
            var nStateCount = PsTest.States.Count;

            if (nStateCount != icPostfault + 1)
                return;

            SetStateDuration();
            SetValuesForNonFaultState(icPrefault);
            SetValuesForNonFaultState(icPostfault);
            SetValuesForFaultState();
        }

        /// <summary>
        /// Healthy states get rated voltage on every voltage source and the offset current on
        /// current sources, except that post-fault current amplitudes are left unset.
        /// </summary>
        private void SetValuesForNonFaultState(int iState)
        {
            var oState = ((StateSimulationState)PsTest.States[iState]);

            foreach (SourceStateInfo oSsi in oState.SourceStateInfos)
            {
                if (Source.GetSourceType(oSsi.Source.ChannelID) == ESource.Voltage)
                    oSsi.Amplitude.InvariantFormula = Sym_RatedVoltage;
                else
                {
                    if (iState != icPostfault)
                        oSsi.Amplitude.InvariantFormula = Sym_Offset;
                }
            }

            // Phase tables assigned in entry order: the first for a VI12 configuration, the second
            // for VI123; other configurations keep their existing phases.
            double[] d1Phi = { 0.0, 180.0, 0.0, 180.0 };
            double[] d1Phi2 = { 0.0, -120.0, +120.0, 0.0, -120.0, +120.0 };

            string eSourceConfig = GetSourceConfiguration();

            // Starts at -1 because the index is pre-incremented, so the first entry reads element
            // 0.
            int nCount = -1;
            switch (eSourceConfig)
            {
                case "VI12":
                    nCount = -1;
                    foreach (SourceStateInfo oSsi in oState.SourceStateInfos)
                        oSsi.Phase.CurrentValue = d1Phi[++nCount];
                    break;
                case "VI123":
                    nCount = -1;
                    foreach (SourceStateInfo oSsi in oState.SourceStateInfos)
                        oSsi.Phase.CurrentValue = d1Phi2[++nCount];
                    break;
            }
        }

        /// <summary>
        /// Sets all voltage phasors and current angles first, then puts the fault current amplitude
        /// on the sources selected by the fault type; unselected current sources keep no amplitude
        /// formula in the fault state.
        /// </summary>
        private void SetValuesForFaultState()
        {
            var oState = ((StateSimulationState)PsTest.States[icFault]);

            int ixOffset = FirstCurrentSourceIndex();

            // Do voltage-phase shift first
            SetAmplitudeAndPhaseForFaultState(oState, ixOffset);

            switch (Fault)
            {
                case EWizFaultPhase.A:
                    SetFaultCurrentAmplitude(ixOffset);
                    break;
                case EWizFaultPhase.B:
                    SetFaultCurrentAmplitude(ixOffset + 1);
                    break;
                case EWizFaultPhase.C:
                    SetFaultCurrentAmplitude(ixOffset + 2);
                    break;
                case EWizFaultPhase.N:
                    // Unlike the functional path, neutral always uses the fourth current source
                    // here.
                    SetFaultCurrentAmplitude(ixOffset + 3);
                    break;
                case EWizFaultPhase.AB:
                    SetFaultCurrentAmplitude(ixOffset, ixOffset + 1);
                    break;
                case EWizFaultPhase.BC:
                    SetFaultCurrentAmplitude(ixOffset + 1, ixOffset + 2);
                    break;
                case EWizFaultPhase.CA:
                    SetFaultCurrentAmplitude(ixOffset + 2, ixOffset);
                    break;
                case EWizFaultPhase.AN:
                    SetFaultCurrentAmplitude(ixOffset, ixOffset + 3);
                    break;
                case EWizFaultPhase.BN:
                    SetFaultCurrentAmplitude(ixOffset + 1, ixOffset + 3);
                    break;
                case EWizFaultPhase.CN:
                    SetFaultCurrentAmplitude(ixOffset + 2, ixOffset + 3);
                    break;
                case EWizFaultPhase.ABC:
                    SetFaultCurrentAmplitude(ixOffset, ixOffset + 1, ixOffset + 2);
                    break;
                case EWizFaultPhase.ACB:
                    SetFaultCurrentAmplitude(ixOffset, ixOffset + 2, ixOffset + 1);
                    break;
            }
        }

        /// <summary>
        /// Voltage entries are taken as the first three source entries and current entries as
        /// starting at the given offset; each is set only if the configuration has that many
        /// voltage or current sources.
        /// </summary>
        private SourceStateInfo SetAmplitudeAndPhaseForFaultState(StateSimulationState oSsimulState, int ixOffset)
        {
            SourceStateInfo oSsi = null;

            int nVs = PsTest.Configuration.VoltageSourceCount;
            int nCs = PsTest.Configuration.CurrentSourceCount;

            if (nVs > 0)
            {
                oSsi = oSsimulState.SourceStateInfos[0];
                oSsi.Amplitude.InvariantFormula = Sym_FaultVAmag;
                oSsi.Phase.InvariantFormula = Sym_FaultVAang;
            }

            if (nVs > 1)
            {
                oSsi = oSsimulState.SourceStateInfos[1];
                oSsi.Amplitude.InvariantFormula = Sym_FaultVBmag;
                oSsi.Phase.InvariantFormula = Sym_FaultVBang;
            }

            if (nVs > 2)
            {
                oSsi = oSsimulState.SourceStateInfos[2];
                oSsi.Amplitude.InvariantFormula = Sym_FaultVCmag;
                oSsi.Phase.InvariantFormula = Sym_FaultVCang;
            }

            if (nCs > 0)
            {
                oSsi = oSsimulState.SourceStateInfos[ixOffset];
                oSsi.Phase.InvariantFormula = Sym_FaultIAang;
            }

            if (nCs > 1)
            {
                oSsi = oSsimulState.SourceStateInfos[ixOffset + 1];
                oSsi.Phase.InvariantFormula = Sym_FaultIBang;
            }

            if (nCs > 2)
            {
                oSsi = oSsimulState.SourceStateInfos[ixOffset + 2];
                oSsi.Phase.InvariantFormula = Sym_FaultICang;
            }

            // Returns the last entry touched, or null when the configuration has no sources.
            return oSsi;
        }

        /// <summary>
        /// Writes the fault current symbol onto the listed source entries of the fault state,
        /// leaving their phases as already set.
        /// </summary>
        private void SetFaultCurrentAmplitude(params int[] SourceIndices)
        {
            int nLength = SourceIndices.Length;
            var oState = ((StateSimulationState)PsTest.States[icFault]);

            for (int i = 0; i < nLength; i++)
            {
                int nSourceId = SourceIndices[i];
                oState.SourceStateInfos[nSourceId].Amplitude.InvariantFormula = Sym_FaultCurrent;
            }
        }
        #endregion Source Creation
    }
    #endregion WizTestSsim

}
