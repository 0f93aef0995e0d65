/*
 * Builds sample test plans for a relay, filling each test with set values, test points, triggers,
 * timers and sometimes recorded runs. Both public methods follow the same order: create the plan,
 * attach the relay, insert it through the relay's IOHelper, set label and schedule, then add tests
 * one by one. Each generic response test gets its macro or mode first, then source values, then a
 * sense input, then default recording, then type-specific settings. The private helpers fill test
 * points and source values and add the sense input that the public methods reuse for each test.
 */
using System;
using System.Windows.Forms;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Has only static members and keeps no state, so each call builds an independent plan.
	/// </summary>
	public class TestProtectionSuiteFactory
	{
		#region -------------- Public methods: ---------------
		/// <summary>
		/// Makes a test plan for ProtectionSuite test plans.
		/// </summary>
		public static ProtectionSuiteTestPlan MakeAllMacros(int ixPlan, Relay oRelay, string sName)
		{
			// The relay is assigned before the plan is inserted, so the plan already refers to its
			// relay when IOHelper receives it.
			ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
			oPlan.Relay = oRelay;

			// A null return from InsertTestPlan only shows a message box; the method still goes on
			// to fill and return the plan.
			if (oRelay.IOHelper.InsertTestPlan(ixPlan, oPlan) == null)
			{
				MessageBox.Show("Error creating test plan " + sName);
			}

			oPlan.Label = sName;
			oPlan.NextTestDate = new DateTime(2009, 05, 05);
			oPlan.TestInterval_mo = 2;

			GenericResponseTest oTest;

			// Adds one test for each eligible member of EProtestGRT, using the member name as its
			// label.
			foreach (EProtestGRT eGRT in Enum.GetValues(typeof(EProtestGRT)))
			{
				// Skips None, CUSTOM and every member whose name starts with "R"; any other member
				// added to the enum gets a test here automatically.
				if (eGRT != EProtestGRT.None && eGRT != EProtestGRT.CUSTOM && !eGRT.ToString().StartsWith("R"))
				{
					oTest = new GenericResponseTest();
					oPlan.AddNewTest(oTest);
					oTest.ProtestMacro = eGRT;
					oTest.Label = eGRT.ToString();
					oTest.SetEmptySourceValues();
					SetSenseInput(oTest);
					oTest.SetupDefaultRecording();
				}
			}

			// Marks only the first test as run now; this throws if the loop above added no test.
			oPlan.Tests[0].TimestampLastRun = DateTime.Now;

			return oPlan;
		}

		/// <summary>
		/// Makes a test plan for ProtectionSuite test plans.
		/// </summary>
		public static ProtectionSuiteTestPlan MakeTestPlan(int ixPlan, Relay oRelay, string sName)
		{
			ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
			oPlan.Relay = oRelay;

			if (oRelay.IOHelper.InsertTestPlan(ixPlan, oPlan) == null)
			{
				MessageBox.Show("Error creating test plan " + sName);
			}

			oPlan.Label = sName;
			oPlan.NextTestDate = new DateTime(2009, 04, 15);
			oPlan.TestInterval_mo = 6;

			#region -------------- Control Panel Test: ---------------
			{
				// Control Panel test,
				ControlPanelStep oCPT = ControlPanelStep.CreateNewTest() as ControlPanelStep;
				oPlan.AddNewTest(oCPT);

				// Sources must be initialized before SourceInfos is indexed below, and the loop
				// assumes at least six entries.
				oCPT.InitializeSources(InstrumentConfiguration.Default6150Configuration);

				for (int ixSource = 0; ixSource < 6; ixSource++)
				{
					ControlPanelSourceStateInfo oSource = oCPT.SourceInfos[ixSource];
					// Sources 0 to 2 get amplitude 69 and sources 3 to 5 get amplitude 5.
					oSource.Amplitude.CurrentValue = (ixSource < 3 ? 69 : 5);
					// The phase repeats per group of three: indices 0, 1, 2 give 0, 120, 240
					// degrees, and so do indices 3, 4, 5.
					oSource.Phase.CurrentValue = (ixSource % 3) * 120.0;
					oSource.Frequency.CurrentValue = 60;

					// Only odd indices 1, 3 and 5 are included in the ramp set.
					oSource.IncludeInRampSet = (ixSource % 2) > 0;
				}

				oCPT.SourceInfos[0].SourceOn = true;
				oCPT.SourceInfos[1].SourceEnabled = true;
				oCPT.StepDelta.CurrentValue = 0.1;
				oCPT.RampRate.CurrentValue = 0.8;

				CPSimpleTrigger oSimpTrigger = oCPT.AddNewSimpleTrigger(oCPT.WiredInputs[0]);
				CPComplexTrigger oComplexTrigger = oCPT.AddNewComplexTrigger();
				// Group 1 holds inputs 0 and 1, and group 2 holds inputs 2 and 3, both negated.
				oComplexTrigger.LogicOperator = Protocol.ELogicOperator.OrAndOr;
				oComplexTrigger.LogicGroup1.Add(new CPInputTrigger(oCPT.WiredInputs[0]));
				oComplexTrigger.LogicGroup1.Add(new CPInputTrigger(oCPT.WiredInputs[1]));
				oComplexTrigger.LogicGroup2.Add(new CPInputTrigger(oCPT.WiredInputs[2]));
				oComplexTrigger.LogicGroup2.Add(new CPInputTrigger(oCPT.WiredInputs[3]));
				oComplexTrigger.LogicGroup2[0].Negate = true;
				oComplexTrigger.LogicGroup2[1].Negate = true;

				oSimpTrigger = oCPT.AddNewSimpleTrigger(oCPT.WiredInputs[1]);
				oSimpTrigger.Trigger.Negate = true;

				// Adds two timers: timer 0 starts on Sources[2] and stops on Triggers[1], and
				// timer 1 starts on Sources[3] and stops on Triggers[2].
				for (int i = 0; i < 2; i++)
				{
					CPTimer oTimer = new CPTimer();
					oCPT.Timers.Add(oTimer);
					oTimer.StartEvent = new CPSourceEvent(oCPT.Sources[i + 2]);
					oTimer.StopEvent = new CPTriggerEvent(oCPT.Triggers[i + 1]);
					oTimer.Expected.Operation = EResultExpected.None;
				}
			}
			#endregion

			#region -------------- Differential Test: ---------------
			{
				GenericResponseTest oTest;
				TolerancesPercent oTol;

				// Diferential Test
				oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				oTest.ProtestMacro = EProtestGRT.PLOTII;
				oTest.Label = "Differential";
				oTest.SetEmptySourceValues();
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();

				oTest.SourceInfo[3].AmplitudeAction = EAmplitudeAction.Preset;
				oTest.SourceInfo[4].AmplitudeAction = EAmplitudeAction.Action;
				oTest.SourceInfo[4].ActionInfo.Phase.CurrentValue = 180;

				// Relies on ResponseTest being a ResponseTestDifferential once the PLOTII macro is
				// set; otherwise oDiff is null and the next line throws.
				ResponseTestDifferential oDiff = oTest.ResponseTest as ResponseTestDifferential;

				oDiff.OffsetValue.CurrentValue = 100;
				oDiff.OffsetDuration.CurrentValue = 10;
				oDiff.LimitValue.CurrentValue = 26.0;
				oDiff.PulseDuration.CurrentValue = 10.0;
				oDiff.Wait.CurrentValue = 20.0;
				oDiff.DeltaValue.CurrentValue = 0.1;
				oDiff.DeltaTime.CurrentValue = 10;
				oTest.ResetDuration.CurrentValue = 1;

				oDiff.PresetTap.CurrentValue = 5.0;
				oDiff.ActionTap.CurrentValue = 5.0;

				oDiff.XAxisFormula = "Ia";
				oDiff.YAxisFormula = "Ip/Tp";
				oDiff.FormulaLabel = "BDD (IOP Method 2 - Ia, Ip in phase)";

				double[] aAa1 = new double[] { 1, 2, 4, 5, 6, 7, 10, 15 };

				// Adds eight test points whose expected value is Ia + 1.6, so Ia 4 expects 5.6.
				foreach (double dfIa in aAa1)
				{
					double dfValue = (double)dfIa;

					TestPoint oTestPoint = new TestPoint(oDiff.ActionTypeUnits);
					oDiff.InsertTestPointAt(oTestPoint, -1);
					oTol = oTestPoint.Expected.Tolerance as TolerancesPercent;
					// Sets the same percentage band on both sides: Ia 1 and 2 get 5, Ia 4 to 7 get
					// 10, Ia 10 gets 15 and Ia 15 gets 25.
					oTol.Minus.CurrentValue = (dfValue <= 2.0 ? 5 : dfValue < 10 ? 10 : (dfValue == 10) ? 15 : 25);
					oTol.Plus.CurrentValue = oTol.Minus.CurrentValue;

					oTestPoint.Value.CurrentValue = dfValue;
					oTestPoint.Expected.Value.CurrentValue = dfValue + 1.6; ;
					oTestPoint.Expected.Operation = EResultExpected.Value;
				}
			}
			#endregion

			#region -------------- State Simulation: ---------------
			{
				// StateSimulation Test
				StateSimulationTest oStateTest = new StateSimulationTest();
				oPlan.AddNewTest(oStateTest);
				oStateTest.TimestampLastRun = DateTime.Now;
				// Three states get maximum durations of 1.0, 1.5 and 2.0.
				int nStates = 3;

				for (int i = 0, n = nStates; i < n; i++)
				{
					StateSimulationState oState = new StateSimulationState();
					oState.Label = Obsaro.F6.LocalizedStrings.SR.StateN(i + 1);
					oState.MaxDurationTime.CurrentValue = 1.0 + i * .5;
					oStateTest.States.Add(oState);
				}

				// Recording is set up only after all states exist.
				oStateTest.SetupDefaultRecording();

				PSStateSimulTimer T1 = new PSStateSimulTimer();
				// The timer is given its parent test before it is added to the test's timer list.
				T1.ParentTest = oStateTest;
				oStateTest.Timers.Add(T1);

				WiredInput oWiredInput = oStateTest.AddNewWiredInput();
				oWiredInput.ChannelID = "LN1";
				oWiredInput.Label = oWiredInput.ChannelID;
				oWiredInput.InputType = EWiredInput.Contact;

				T1.Label = "Timer 1";
				// The timer starts with the second state, index 1.
				T1.StartState = oStateTest.States[1];
				T1.Trigger = oWiredInput;
				T1.Event = ETriggerEvent.OffOpen_OnClose;
				T1.Expected.Operation = EResultExpected.Value;
				T1.Expected.Value.CurrentValue = 0.5;

				// Runs after the states are added, because the helper fills the source values of
				// each state in oTest.States.
				SetDummySourceValues(oStateTest);
				
				// Builds one recorded run in which the timer measured 0.49 against the expected
				// 0.5.
				TestRun oRun = new TestRun();
				oRun.TimeStamp_utc = DateTime.UtcNow;

				TestPointResult oPointResult = new TestPointResult();
				oRun.TestPointResults.Add(oPointResult);

				ResultValueInfo oValueInfo = new ResultValueInfo();
				oValueInfo.Operation = EResultOperation.Operation;
				oValueInfo.Actual = 0.49;
				oValueInfo.Expected = 0.5;
				// Evaluates 0.49 against T1.Expected, the value 0.5 set above.
				oValueInfo.Evaluate(T1.Expected, false);

				// The evaluated value is stored under TimerResults, not PrimaryResult, before the
				// run is added to the history.
				oPointResult.TimerResults.Add(oValueInfo);
				oStateTest.AddTestRunToHistory(oRun);

			}

			#endregion

			#region -------------- Generic Response Test: ---------------
			{
				GenericResponseTest oTest;

				oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				oTest.ProtestMacro = EProtestGRT.ZPXBOV;
				oTest.Label = "Westinghouse KD-4";
				oTest.SetEmptySourceValues();
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();
				oTest.SourceInfo[0].AmplitudeAction = EAmplitudeAction.Action;
				oTest.SourceInfo[1].AmplitudeAction = EAmplitudeAction.Action;
				oTest.SourceInfo[1].ActionInfo.Phase.CurrentValue = -120.0;
				oTest.SourceInfo[2].ActionInfo.Amplitude.CurrentValue = 70.0;
				oTest.SourceInfo[2].ActionInfo.Phase.CurrentValue = -240.0;
				oTest.SourceInfo[3].ActionInfo.Amplitude.CurrentValue = 5.5;
				oTest.SourceInfo[4].ActionInfo.Phase.CurrentValue = 180.0;
				oTest.SourceInfo[4].ActionInfo.Amplitude.CurrentValue = 5.5;

				// Set some reasonable test values:
				ResponseTestBinarySearch oSearchTest = oTest.ResponseTest as ResponseTestBinarySearch;
				oSearchTest.DeltaTime.CurrentValue = 30;
				oSearchTest.DeltaValue.CurrentValue = -0.1;
				oSearchTest.OffsetDuration.CurrentValue = 60.0;
				oSearchTest.OffsetValue.CurrentValue = 70.0;
				oSearchTest.Wait.CurrentValue = 30.0;
				oSearchTest.PulseDuration.CurrentValue = 10;
				oSearchTest.ImpedanceInfo.FaultValue.CurrentValue = 5.5;
				oSearchTest.ImpedanceInfo.PhaseCompAngle.CurrentValue = -30.0;
				oSearchTest.ImpedanceInfo.FaultEquation = F6Shared.Localizer.EnumString(typeof(EFaultEquation), EFaultEquation.Root3V_2I);

				oSearchTest.ImpedanceInfo.RelayFunctionName = "Imp2";
				oSearchTest.ImpedanceInfo.FaultName = "";
				oSearchTest.ImpedanceInfo.ZoneName = "Mho";

				double[] aExpect = new double[] { 5.4, 5.6, 5.8, 6.0, 6.1, 6.1, 6.2, 6.2, 6.1, 5.9, 5.7 };
				// Runs for 45, 50 and so on up to 95, which is eleven points, one for each entry
				// of aExpect.
				for (int nSSLp = 45, nSSLpMax = 100; nSSLp < nSSLpMax; nSSLp += 5)
				{
					TestPoint oTestPoint = new TestPoint(oSearchTest.ActionTypeUnits);
					oSearchTest.InsertTestPointAt(oTestPoint, -1);
					TolerancesPercent oTol = oTestPoint.Expected.Tolerance as TolerancesPercent;
					oTol.Minus.CurrentValue = 5;
					oTol.Plus.CurrentValue = 5;

					oTestPoint.Value.CurrentValue = nSSLp;
					// Indexes aExpect with the count of ImpedanceInfo.TestPoints minus one after
					// the insert; if that list started empty, the point at 45 expects 5.4 × 0.6 =
					// 3.24.
					oTestPoint.Expected.Value.CurrentValue = aExpect[oSearchTest.ImpedanceInfo.TestPoints.Count - 1] * 0.6;
					oTestPoint.Expected.Operation = EResultExpected.Value;
				}
			}

			// LRAMPI ramp test:
			{
				GenericResponseTest oTest;
				ResponseTestRampStepped oRampTest;

				oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				oTest.ProtestMacro = EProtestGRT.LRAMPI;
				oTest.Label = "ABB LRAMPI";
				oTest.SetEmptySourceValues();
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();
				oTest.SourceInfo[3].AmplitudeAction = EAmplitudeAction.Action;
				oRampTest = oTest.ResponseTest as ResponseTestRampStepped;
				oRampTest.DeltaTime.CurrentValue = 3;
				oRampTest.DeltaValue.CurrentValue = 0.05;
				oRampTest.LimitValue.CurrentValue = 6.0;
				oRampTest.OffsetValue.CurrentValue = 3.0;
				oRampTest.OffsetDuration.CurrentValue = 100;
				oRampTest.ExpectedValue.Value.CurrentValue = 5.0;
				oRampTest.ExpectedValue.Operation = EResultExpected.Value;

				// The band is asymmetric, 7 percent below and 5 percent above, so an expected
				// value of 5.0 accepts about 4.65 to 5.25.
				TolerancesPercent oTol = (TolerancesPercent)oRampTest.ExpectedValue.Tolerance;
				oTol.Minus.CurrentValue = 7.0;
				oTol.Plus.CurrentValue = 5.0;

				// A couple of fake test runs:
				TestRun oRun = new TestRun();
				oRun.TimeStamp_utc = new DateTime(2009, 1, 1, 9, 11, 0);
				TestPointResult oPointResult = new TestPointResult();
				// Fetches the same ramp object again; the stored results use its ExpectedValue as
				// the reference.
				oRampTest = oTest.ResponseTest as ResponseTestRampStepped;
				oPointResult.PrimaryResult = new ResultValueInfo();
				// Records a result of 5.0 against the expected 5.0 with its tolerance.
				oPointResult.PrimaryResult.Set(EResultOperation.Operation, 5.0, oRampTest.ExpectedValue, false);

				oRun.TestPointResults.Add(oPointResult);
				oTest.AddTestRunToHistory(oRun);

				// Again w/ different offset:
				oRampTest.OffsetValue.CurrentValue = 4.0;
				oRun = new TestRun();
				oRun.TimeStamp_utc = new DateTime(2009, 7, 1, 8, 30, 0);
				oPointResult = new TestPointResult();
				oPointResult.PrimaryResult = new ResultValueInfo();
				// Records a result of 1.0, well outside the band around 5.0, so the history holds
				// two differing outcomes.
				oPointResult.PrimaryResult.Set(EResultOperation.Operation, 1.0, oRampTest.ExpectedValue, false);
				oRun.TestPointResults.Add(oPointResult);
				oTest.AddTestRunToHistory(oRun);

				// And reset to default value:
				oRampTest.OffsetValue.CurrentValue = 5.0;
			}

			// ABB TOCPLT test:
			{
				GenericResponseTest oTest;
				ResponseTestMultiple oMult;

				// So, make a test:
				// It is composed of a number of test points.
				oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				oTest.ProtestMacro = EProtestGRT.TOCPLT;
				oTest.Label = "ABB TOCPLT";
				oTest.SetEmptySourceValues();
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();
				oTest.SourceInfo[3].AmplitudeAction = EAmplitudeAction.Action;
				oMult = oTest.ResponseTest as ResponseTestMultiple;
				// Adds five points; the first expects 0.000 and so becomes a Boolean check in
				// MakeTestPoint, while the others expect times with +20 and −10 percent
				// tolerances.
				MakeTestPoint(oMult, 3.0, 0.000, 20, 10);
				MakeTestPoint(oMult, 3.5, 4.493, 20, 10);
				MakeTestPoint(oMult, 4.0, 2.540, 20, 10);
				MakeTestPoint(oMult, 4.5, 1.759, 20, 10);
				MakeTestPoint(oMult, 5.0, 1.316, 20, 10);

				oMult.MaxOnTime.CurrentValue = 6;
				oTest.ResetDuration.CurrentValue = 3;
			}
			#endregion

			#region -------------- LRAMPV: ---------------
			{
				GenericResponseTest oTest;

				// ----------- V Ramped ----------
				// ABB LRAMPV
				oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				oTest.ProtestMacro = EProtestGRT.LRAMPV;
				oTest.Label = "LRAMPV Test";
				// Uses the dummy source values instead of SetEmptySourceValues, so every source
				// gets a nonzero prefault and action state.
				SetDummySourceValues(oTest);
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();
				oTest.SourceInfo[0].AmplitudeAction = EAmplitudeAction.Action;
				ResponseTestRampStepped oRampTest = oTest.ResponseTest as ResponseTestRampStepped;
				oRampTest.DeltaTime.CurrentValue = 30;
				// The negative step ramps the voltage down by 1 from the offset of 120 toward the
				// limit of 60.
				oRampTest.DeltaValue.CurrentValue = -1;
				oRampTest.LimitValue.CurrentValue = 60;
				oRampTest.OffsetValue.CurrentValue = 120;
				oRampTest.OffsetDuration.CurrentValue = 60;
				oTest.PrefaultDuration.CurrentValue = 1;

				// ----------- I Ramped ----------
				oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				oTest.ProtestMacro = EProtestGRT.LRAMPI;
				oTest.Label = "LRAMPI Test";
				SetDummySourceValues(oTest);
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();
				oTest.SourceInfo[3].AmplitudeAction = EAmplitudeAction.Action;
				oRampTest = oTest.ResponseTest as ResponseTestRampStepped;
				oRampTest.DeltaTime.CurrentValue = 60;
				oRampTest.DeltaValue.CurrentValue = 0.5;
				oRampTest.LimitValue.CurrentValue = 6;
				oRampTest.OffsetValue.CurrentValue = 2.0;
				oRampTest.OffsetDuration.CurrentValue = 60;
			}
			#endregion

			#region -------------- Voltage Response (Single) -------
			{
				GenericResponseTest oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				// The mode is set before ActionType and before the cast to ResponseTestSingle,
				// which relies on Single mode giving that type.
				oTest.TestMode = ETestMode.Single;
				oTest.ResponseTest.ActionType = EActionType.Voltage;
				ResponseTestSingle oSingle = (oTest.ResponseTest as ResponseTestSingle);
				// Expects only an operation, not a measured value, within a maximum on-time of 2.
				oSingle.TestPoint.Expected.Operation = EResultExpected.Operation;
				oSingle.MaxOnTime.CurrentValue = 2;
				oTest.Label = "Voltage Response";
				SetDummySourceValues(oTest);
				oTest.SourceInfo[0].AmplitudeAction = EAmplitudeAction.Action;
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();
			}
			#endregion

			#region -------------- Ramp Test Modes: ---------------
			{
				GenericResponseTest oTest;

				oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				oTest.TestMode = ETestMode.Ramp;
				oTest.ResponseTest.ActionType = EActionType.Freq;
				// The frequency ramp may vary any source, while the phase ramp below may vary only
				// current sources.
				oTest.ResponseTest.CanVarySource = ECanVarySource.Any;
				oTest.Label = "Frequency Ramp";
				SetDummySourceValues(oTest);
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();

				oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				oTest.TestMode = ETestMode.Ramp;
				oTest.ResponseTest.ActionType = EActionType.Phase;
				oTest.ResponseTest.CanVarySource = ECanVarySource.Current;
				oTest.Label = "Phase Ramp";
				SetDummySourceValues(oTest);
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();

				// Directional ramped test (macro DRAMPI)
				oTest = new GenericResponseTest();
				oPlan.AddNewTest(oTest);
				oTest.ProtestMacro = EProtestGRT.DRAMPI;
				oTest.Label = "DRAMPI";
				SetDummySourceValues(oTest);
				SetSenseInput(oTest);
				oTest.SetupDefaultRecording();
			}
			#endregion

			#region -------------- Battery, Document, Extern steps: ---------------
			{
				// Adds three battery steps at 100, 125 and 0 volts, with a documents step and an
				// external program step between them.
				BatteryStep oBat = new BatteryStep();
				oBat.BatteryVoltage = 100.0;
				oPlan.AddNewTest(oBat);

				DocumentsStep oDoc = new DocumentsStep();
				oPlan.AddNewTest(oDoc);

				BatteryStep oBat2 = new BatteryStep();
				oBat2.BatteryVoltage = 125.0;
				oPlan.AddNewTest(oBat2);

				ExternStep oExe = new ExternStep();
				oExe.ExePath = "Notepad.exe";
				// Autorun does not continue past the external step.
				oExe.ContinueAutorun = false;
				oPlan.AddNewTest(oExe);

				BatteryStep oBat3 = new BatteryStep();
				oBat3.BatteryVoltage = 0.0;
				oPlan.AddNewTest(oBat3);

				// Autorun step:
				oPlan.AutorunStartBinding.Enabled = true;
				oPlan.AutorunStartBinding.Function = "TestNotes (1)";
				oPlan.AutorunDoneBinding.Enabled = false;
				oPlan.AutorunDoneBinding.Function = "PlayBeeps (2)";
			}
			#endregion
			return oPlan;
		}
		#endregion

		#region -------------- Local methods: ---------------

		/// <summary>
		/// Appends a point with the given value and expected value; an expected value of exactly
		/// 0.0 makes it a Boolean check, and any other value makes it a value check with the given
		/// plus and minus percentages.
		/// </summary>
		private static void MakeTestPoint(ResponseTestMultiple oMult, double dValue, double dExpected, double dPlus, double dMinus)
		{
			TestPoint oPoint = new TestPoint(oMult.ActionTypeUnits);
			oMult.InsertTestPointAt(oPoint, -1);
			oPoint.Value.CurrentValue = dValue;
			oPoint.Expected.Value.CurrentValue = dExpected;
			oPoint.Expected.Operation = dExpected == 0.0 ? EResultExpected.Boolean : EResultExpected.Value;
			TolerancesPercent oTol = (TolerancesPercent)oPoint.Expected.Tolerance;
			oTol.Plus.CurrentValue = dPlus;
			oTol.Minus.CurrentValue = dMinus;
		}

		/// <summary>
		/// Sources are initialized first because the loop reads oTest.SourceInfo, filled by that
		/// call.
		/// </summary>
		private static void SetDummySourceValues(GenericResponseTest oTest)
		{
			oTest.InitializeSources(InstrumentConfiguration.Default6150Configuration);
			oTest.InitializeChannelColors();
			oTest.CyclesReferenceFrequency = TestPlanBase.SessionPreferences.CyclesReferenceFrequency;

			int nAmp = 1;
			 
			foreach (SourceInfo oSource in oTest.SourceInfo)
			{
				// Sources 1 to 3 get 0, 120 and 240 degrees, and sources 4 to 6 get 60, 180 and
				// 300 degrees.
				int nAngle = nAmp <= 3 ? (nAmp - 1) * 120 : 60 + ((nAmp - 4) * 120);

				oSource.PrefaultInfo.Amplitude.CurrentValue = nAmp;
				oSource.PrefaultInfo.Phase.CurrentValue = nAngle;
				oSource.PrefaultInfo.Frequency.CurrentValue = 60;
				// The action amplitude is twice the prefault amplitude: source 3 goes from 3 to 6.
				oSource.ActionInfo.Amplitude.CurrentValue = nAmp * 2;
				oSource.ActionInfo.Phase.CurrentValue = nAngle;
				oSource.ActionInfo.Frequency.CurrentValue = 60;
				nAmp++;
			}

		}

		/// <summary>
		/// Unlike the overload above, the amplitude counter is shared across all states, while the
		/// angle counter restarts for each state.
		/// </summary>
		private static void SetDummySourceValues(StateSimulationTest oTest)
		{
			oTest.InitializeSources(InstrumentConfiguration.Default6150Configuration);
			oTest.InitializeChannelColors();
			oTest.CyclesReferenceFrequency = TestPlanBase.SessionPreferences.CyclesReferenceFrequency;

			int nAmp = 1;
			int nSrc;

			foreach (StateSimulationState oState in oTest.States)
			{
				nSrc = 1;
				foreach (SourceStateInfo oSource in oState.SourceStateInfos)
				{
					int nAngle = nSrc <= 3 ? (nSrc - 1) * 120 : 60 + ((nSrc - 4) * 120);

					oSource.Amplitude.CurrentValue = nAmp;
					oSource.Phase.CurrentValue = nAngle;
					oSource.Frequency.CurrentValue = 60;
					nSrc++;
					nAmp++;
					// The amplitude wraps from 5 back to 1, so six sources in two states get 1, 2,
					// 3, 4, 1, 2 and then 3, 4, 1, 2, 3, 4.
					if (5 == nAmp)
					{
						nAmp = 1;
					}
				}
			}
		}

		/// <summary>
		/// Each call adds a new wired input to the test and makes it the trigger of SenseInput1, so
		/// calling it twice leaves an extra, unused input.
		/// </summary>
		private static void SetSenseInput(GenericResponseTest oTest)
		{
			WiredInput oInput = oTest.AddNewWiredInput();
			oTest.SenseInput1.Trigger = oInput;
		}

		#endregion

	}
}
