/*
 * Builds sample protection test plans for a relay, each filled with preset tests, triggers,
 * timers, signals and recorded result history. Every public MakeTestPlan method first calls
 * MakePlan, which creates the plan, attaches the relay, inserts it into the relay at the given
 * index and labels it. It then adds tests with AddNewTest or InsertNewTest and configures them.
 * Many setters run only after a test has joined the plan, and several steps read collections that
 * an earlier step filled: states before dummy source values, generated signals before they are
 * assigned to sources. The private helpers fill in repeated pieces such as source amplitudes,
 * sense inputs, tolerance-bearing test points and fake station battery readings.
 */
using System;
using System.Windows.Forms;
using Obsaro.F6.Protocol;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// Holds only static methods; nothing is kept between calls, so every plan is built from the
	/// relay and arguments passed in.
	/// </summary>
	public class PSTestPlanFactory
	{
		#region Public Static Methods

		/// <summary>
		/// Adds one generic response test per EProtestGRT macro except NONE, CUSTOM and any whose
		/// name starts with "R". Each test is labelled with its macro name.
		/// </summary>
		public static ProtectionSuiteTestPlan MakeTestPlanAllMacros(int ixPlan, Relay oRelay, string sName)
		{
			ProtectionSuiteTestPlan oPlan = MakePlan(ixPlan, oRelay, sName);
			// Sets a manual regulatory category with a two-month interval; the demo plan below
			// uses the same category with six months.
			oPlan.RegulatoryCategoryCode = "Manual";
			oPlan.UserTestInterval_mo = 2;
			// Enum.GetValues returns the macros in order of their underlying values, so the tests
			// appear in the plan in that order.
			foreach (EProtestGRT eMacro in Enum.GetValues(typeof(EProtestGRT)))
			{
				if ((eMacro != EProtestGRT.NONE) && (eMacro != EProtestGRT.CUSTOM) && (!eMacro.ToString().StartsWith("R")))
				{
					Obsaro.F6.Model.GenericResponseTest oTest = new GenericResponseTest();
					oTest.ProtestMacro = eMacro;
					// The test joins the plan before its label, source values, sense input and
					// recording are set up, which matches the order used for every generic test in
					// this class.
					oPlan.AddNewTest(oTest);
					oTest.Label = eMacro.ToString();
					oTest.SetDummySourceValues();
					SetSenseInput(oTest);
					oTest.SetupDefaultRecording();
				}
			}
			return oPlan;
		}

		/// <summary>
		/// Builds a single data-entry step with five items: an exclusive Pass/Warning/Fail choice,
		/// a text-only heading item, and three numeric entries.
		/// </summary>
		public static ProtectionSuiteTestPlan MakeTestPlanDataEntry(int ixPlan, Relay oRelay, string sName)
		{
			ProtectionSuiteTestPlan oPlan = MakePlan(ixPlan, oRelay, sName);

			Obsaro.F6.Model.DataEntryStep oTest = new DataEntryStep();

			DataEntryItem oItem = new DataEntryItem();
			oItem.Label = "Step 1";
			oItem.Text = "Visual Inspection:  Does the battery have excessive corrosion or is there any sign of an acid leak or battery case failure?";
			oItem.DataType = EDataEntryData.ExclusiveList;
			oItem.Choices = "Pass,Warning,Fail";
			oTest.AddItem(oItem);

			oItem = new DataEntryItem();
			oItem.Label = "Step 2";
			oItem.Text = "Battery Acid:  Using hydrometer, sample the acid density in any 3 cells and record values below";
			// DataType None gives an item that holds only text, used here as a heading for the
			// three readings that follow.
			oItem.DataType = EDataEntryData.None;
			oTest.AddItem(oItem);
			// Produces "Step 3" to "Step 5" with sample numbers 1 to 3; the label offset of 3
			// keeps numbering after the two fixed items.
			for (int ixItem = 0; ixItem < 3; ++ixItem)
			{
				oItem = new DataEntryItem();
				oItem.Label = "Step " + (3 + ixItem).ToString();
				oItem.Text = "Record acid density, sample #" + (1 + ixItem).ToString();
				oItem.DataType = EDataEntryData.Double;
				oTest.AddItem(oItem);
			}

			// The rating is left to a manual prompt, since no item carries an expected value to
			// judge against.
			oTest.RatingPrompt = EDataEntryRatingPrompt.ManualPrompt;

			oPlan.AddNewTest(oTest);
			oTest.Label = "Station Battery Inspection";
			oTest.Text = "Inspect Station Battery - 100 Sample Road";

			return oPlan;
		}

		/// <summary>
		/// Inserts the PMU test group at position 0, using the relay's default PMU response time in
		/// seconds as each test's default response time.
		/// </summary>
		public static ProtectionSuiteTestPlan MakeTestPlanPMU(int ixPlan, Relay oRelay, string sName)
		{
			ProtectionSuiteTestPlan oPlan = MakePlan(ixPlan, oRelay, sName);
			AddPMUGroupToPlan(oPlan, 0, "TESTUSER", oRelay.PMUInfo.DefaultResponseTime.CurrentValueInSeconds);
			return oPlan;
		}

		/// <summary>
		/// Adds one PMU test per EPmuTest value except PhasePlusAmplitudeBandwidth. ixPosition is
		/// advanced only when a test is added, so the tests occupy consecutive positions starting
		/// at the value passed in, e.g. starting at 0 they fill 0, 1, 2 and so on.
		/// </summary>
		public static void AddPMUGroupToPlan(ProtectionSuiteTestPlan oPlan, int ixPosition, string sUserName, double dfDefaultResponseTime)
		{
			foreach (EPmuTest eTest in Enum.GetValues(typeof(EPmuTest)))
			{
				if (eTest != EPmuTest.PhasePlusAmplitudeBandwidth)
				{
					PmuTestBase oTest = PmuTestBase.MakePMUTest(eTest, oPlan.Relay, dfDefaultResponseTime);
					// Only the OutOfBand test gets an autorun condition: it is included in autorun
					// when PMUDeviceClass is not "P".
					if (eTest == EPmuTest.OutOfBand)
						oTest.IncludeInAutorun.Formula = "PMUDeviceClass <> \"P\"";
					if (oTest != null)
						AddPMUTest(ixPosition++, oTest, oPlan, sUserName);
				}
			}
		}

		/// <summary>
		/// Builds a plan holding one watt transducer test.
		/// </summary>
		public static ProtectionSuiteTestPlan MakeTestPlanTransducer(int ixPlan, Relay oRelay, string sName)
		{
			ProtectionSuiteTestPlan oPlan = MakePlan(ixPlan, oRelay, sName);

			AddTransducerTest(oRelay, oPlan);
			// Replaces the "DefaultRelayBatteryVoltage" formula that MakePlan set with a fixed 125
			// V.
			oPlan.DefaultBatteryVoltage.SetCurrentValueAndClearFormula(125.0);
			return oPlan;
		}

		/// <summary>
		/// Builds a wide-ranging plan: a control panel step, a signal-generator playback test,
		/// several generic response tests with results history, a state simulation test, and
		/// assorted battery, document, spreadsheet and external steps. The order of AddNewTest
		/// calls is the order of the tests in the plan.
		/// </summary>
		public static ProtectionSuiteTestPlan MakeTestPlanDemo(int ixPlan, Relay oRelay, string sName)
		{
			ProtectionSuiteTestPlan oPlan = MakePlan(ixPlan, oRelay, sName);
			oPlan.RegulatoryCategoryCode = "Manual";
			oPlan.UserTestInterval_mo = 6;

			// add a formula worksheet parameter to help unit test localization
			oPlan.Worksheet.AppendInvariantEntry("z", "x + y", null, null);

			// The step is added to the plan before its sources and inputs are initialized; the
			// source and trigger setup below indexes SourceInfos, Sources and WiredInputs, which
			// are filled by those two calls.
			ControlPanelStep oStep1 = ControlPanelStep.CreateNewTest(oRelay, null);
			oPlan.AddNewTest(oStep1);
			oStep1.InitializeSources(InstrumentConfiguration.Default6150Configuration);
			oStep1.InitializeInputsAndOutputs(null);
			// Six sources: indexes 0 to 2 get amplitude 69 and 3 to 5 get amplitude 5; phase is ix
			// % 3 * 120, giving 0, 120, 240 for each group; only odd indexes (1, 3, 5) join the
			// ramp set.
			for (int ix = 0; ix < 6; ++ix)
			{
				ControlPanelSourceStateInfo oSourceInfo = oStep1.SourceInfos[ix];
				oSourceInfo.Amplitude.CurrentValue = (ix < 3) ? 69.0 : 5.0;
				oSourceInfo.Phase.CurrentValue = ix % 3 * 120.0;
				oSourceInfo.Frequency.CurrentValue = 60.0;
				oSourceInfo.IncludeInRampSet = (ix % 2) > 0;
			}
			oStep1.SourceInfos[0].SourceOn = true;
			oStep1.SourceInfos[1].SourceEnabled = true;
			oStep1.StepDelta.CurrentValue = 0.1;
			oStep1.RampRate.CurrentValue = 0.8;

			// Three triggers are created in order: a simple trigger on wired input 0, a complex
			// trigger, and a negated simple trigger on wired input 1.
			CPSimpleTrigger oSimple = oStep1.AddNewSimpleTrigger(oStep1.WiredInputs[0]);
			oSimple.Label = "Trigger 1";

			CPComplexTrigger oComplex = oStep1.AddNewComplexTrigger();
			oComplex.Label = "Trigger 2";
			// Group 1 holds inputs 0 and 1 as they are, group 2 holds inputs 2 and 3 both negated,
			// and the two groups are combined by the OrAndOr operator.
			oComplex.LogicOperator = ELogicOperator.OrAndOr;
			oComplex.LogicGroup1.Add(new CPInputTrigger(oStep1.WiredInputs[0]));
			oComplex.LogicGroup1.Add(new CPInputTrigger(oStep1.WiredInputs[1]));
			oComplex.LogicGroup2.Add(new CPInputTrigger(oStep1.WiredInputs[2]));
			oComplex.LogicGroup2.Add(new CPInputTrigger(oStep1.WiredInputs[3]));
			oComplex.LogicGroup2[0].Negate = true;
			oComplex.LogicGroup2[1].Negate = true;

			oSimple = oStep1.AddNewSimpleTrigger(oStep1.WiredInputs[1]);
			oSimple.Label = "Trigger 3";
			oSimple.Trigger.Negate = true;

			// Two timers, each started by a source event and stopped by a trigger event: timer 0
			// uses Sources[2] and Triggers[1], timer 1 uses Sources[3] and Triggers[2]. No
			// expected result is set, so the timers only measure.
			for (int ix = 0; ix < 2; ++ix)
			{
				CPTimer oTimer = new CPTimer();
				oStep1.Timers.Add(oTimer);
				oTimer.StartEvent = new CPSourceEvent(oStep1.Sources[ix + 2]);
				oTimer.StopEvent = new CPTriggerEvent(oStep1.Triggers[ix + 1]);
				oTimer.Expected.Operation = EResultExpected.None;
			}

			TransientPlaybackTest oTest7 = new TransientPlaybackTest();
			oPlan.AddNewTest(oTest7);
			// Swing must be enabled and its signals initialized before SwingComponents[0] is read
			// further down.
			oTest7.SignalGenerator.SwingEnabled = true;
			oTest7.SignalGenerator.InitSwingSignals();
			oTest7.Label = "SigGen Test";

			// Two back-to-back states split the samples: 1 to 25000 and 25001 to 50000, each
			// looping once.
			PlaybackState oState2 = new PlaybackState();
			oState2.StartSample = 1;
			oState2.EndSample = 25000;
			oState2.Label = "State 1";
			oState2.TransitionLoopCount = 1;
			oTest7.InsertStateAt(0, oState2);

			oState2 = new PlaybackState();
			oState2.StartSample = 25001;
			oState2.EndSample = 50000;
			oState2.Label = "State 2";
			oState2.TransitionLoopCount = 1;
			oTest7.InsertStateAt(1, oState2);

			// Matches the last sample of State 2, and sizes the COMTRADE time stamp array below.
			int MAX_SAMPLE = 50000;
			oTest7.SetupDefaultRecording();

			// Signal 0 is 60 Hz at phase 0 and amplitude 50, with harmonic 1 at 100 percent and
			// harmonic 9 at 10 percent; signal 1 repeats this at phase 120.
			oTest7.SignalGenerator.InsertNewGeneratedSignal(0);
			GeneratedSignal oSignal = oTest7.SignalGenerator.GeneratedSignals[0];
			GenStateInfo oHarm = oSignal.HarmonicComponents[1];
			oHarm.Frequency.CurrentValue = 60;
			oHarm.Phase.CurrentValue = 0;
			oHarm.Amplitude.CurrentValue = 50;
			HarmonicInfo oHarmonic = new HarmonicInfo();
			oHarmonic.Harmonic.CurrentValue = 1;
			oHarmonic.Percent.CurrentValue = 100;
			oHarm.Harmonics.Add(oHarmonic);
			oHarmonic = new HarmonicInfo();
			oHarmonic.Harmonic.CurrentValue = 9;
			oHarmonic.Percent.CurrentValue = 10;
			oHarm.Harmonics.Add(oHarmonic);

			oTest7.SignalGenerator.InsertNewGeneratedSignal(1);
			oSignal = oTest7.SignalGenerator.GeneratedSignals[1];
			oHarm = oSignal.HarmonicComponents[1];
			oHarm.Frequency.CurrentValue = 60;
			oHarm.Phase.CurrentValue = 120;
			oHarm.Amplitude.CurrentValue = 50;
			oHarmonic = new HarmonicInfo();
			oHarmonic.Harmonic.CurrentValue = 1;
			oHarmonic.Percent.CurrentValue = 100;
			oHarm.Harmonics.Add(oHarmonic);
			oHarmonic = new HarmonicInfo();
			oHarmonic.Harmonic.CurrentValue = 9;
			oHarmonic.Percent.CurrentValue = 10;
			oHarm.Harmonics.Add(oHarmonic);

			oSignal.HarmonicComponents.Add(oHarm);
			// The exponential aperiodic component on signal 1 is tied to the first playback state;
			// the one on signal 2 is tied to the second.
			AperiodicInfo oAperiodic = new AperiodicInfo();
			oAperiodic.PeakAmplitude.CurrentValue = 30;
			oAperiodic.StartState = (PlaybackState)oTest7.States[0];
			oAperiodic.StartDelay.CurrentValue = 50;
			oAperiodic.DecayType = EPulseEdgeType.Exponential;
			oAperiodic.PeakDuration.CurrentValue = 20;
			oAperiodic.DecayTime.CurrentValue = 100;
			oAperiodic.ClipTime.CurrentValue = 100;
			oSignal.AperiodicComponents.Add(oAperiodic);

			oTest7.SignalGenerator.InsertNewGeneratedSignal(2);
			GeneratedSignal oSignal2 = oTest7.SignalGenerator.GeneratedSignals[2];
			// Signal 2 takes its baseline from a formula over [NewSignal1] and [NewSignal2] and
			// adds its own aperiodic component on top.
			oSignal2.BaselineFormula = "[NewSignal1] + [NewSignal2]";
			oHarm = oSignal2.HarmonicComponents[1];
			oAperiodic = new AperiodicInfo();
			oAperiodic.PeakAmplitude.CurrentValue = 30;
			oAperiodic.StartState = (PlaybackState)oTest7.States[1];
			oAperiodic.StartDelay.CurrentValue = 50;
			oAperiodic.DecayType = EPulseEdgeType.Exponential;
			oAperiodic.PeakDuration.CurrentValue = 20;
			oAperiodic.DecayTime.CurrentValue = 100;
			oAperiodic.ClipTime.CurrentValue = 100;
			oSignal2.AperiodicComponents.Add(oAperiodic);
			
			// A fourth generated signal is inserted, and the swing model is set with source 1 at
			// 63.51 V 60 Hz and source 2 at 60 V 59 Hz, a 1 Hz difference; all three impedances
			// and the ramp rate are 1.0.
			oTest7.SignalGenerator.InsertNewGeneratedSignal(3);
			SwingModel oSwing = oTest7.SignalGenerator.SwingComponents[0];
			oSwing.EnableInState = true;
			oSwing.Source1Voltage.Amplitude.CurrentValue = 63.51;
			oSwing.Source1Voltage.Frequency.CurrentValue = 60;
			oSwing.Source2Voltage.Amplitude.CurrentValue = 60;
			oSwing.Source2Voltage.Frequency.CurrentValue = 59;
			oSwing.Source1Impedance.CurrentValue1 = 1.0;
			oSwing.Source2Impedance.CurrentValue1 = 1.0;
			oSwing.LineImpedance.CurrentValue1 = 1.0;
			oSwing.RampRate.CurrentValue = 1.0;

			// Only the last of the 50000 time stamps is set, to 49999 * 100 = 4999900; the rest
			// stay 0 as the array is new. At 10000 samples per second, 50000 samples span 5
			// seconds.
			oTest7.Comtrade.ComtradeHeader.TimeStampMultiplier = 1.0;
			oTest7.Comtrade.TimeStamps = new int[MAX_SAMPLE];
			oTest7.Comtrade.TimeStamps[MAX_SAMPLE - 1] = (MAX_SAMPLE - 1) * 100;
			oTest7.Comtrade.SetSampleRate(10000);
			oTest7.InitializeChannelColors(); // important - need to refresh channel colors after adding a new generated signal

			// Sources are initialized after the generated signals exist, then sampled-value
			// sources from the relay's first SV source set are inserted, and sources 0 to 3 are
			// driven by generated signals 0 to 3.
			oTest7.InitializeSources(InstrumentConfiguration.Default6150Configuration);
			SVSourceSet oSet = oRelay.SVSourceSets[0];
			oTest7.InsertNewSVSourceAt(oSet, 4, 6);
			oTest7.InsertNewSVSourceAt(oSet, 0, 7);
			oTest7.Sources[0].WaveformProvider = oTest7.SignalGenerator.GeneratedSignals[0];
			oTest7.Sources[1].WaveformProvider = oTest7.SignalGenerator.GeneratedSignals[1];
			oTest7.Sources[2].WaveformProvider = oTest7.SignalGenerator.GeneratedSignals[2];
			oTest7.Sources[3].WaveformProvider = oTest7.SignalGenerator.GeneratedSignals[3];
			
			// A differential test using the PLOTII macro: source 3 is preset and source 4 acts at
			// 180 degrees.
			Obsaro.F6.Model.GenericResponseTest oTest1 = new GenericResponseTest();
			oTest1.ProtestMacro = EProtestGRT.PLOTII;
			oPlan.AddNewTest(oTest1);
			oTest1.Label = "Differential";
			oTest1.SetDummySourceValues();
			SetSenseInput(oTest1);
			oTest1.SetupDefaultRecording();
			oTest1.SourceInfo[3].AmplitudeAction = EAmplitudeAction.Preset;
			oTest1.SourceInfo[4].AmplitudeAction = EAmplitudeAction.Action;
			oTest1.SourceInfo[4].ActionInfo.Phase.CurrentValue = 180.0;
			// This cast and the ones for later macros assume the macro has set up a
			// ResponseTestBinarySearch; any other type throws InvalidCastException here.
			ResponseTestBinarySearch oSearch1 = (ResponseTestBinarySearch)oTest1.ResponseTest;
			DifferentialInfo oDiffInfo = oSearch1.DifferentialInfo;
			oSearch1.OffsetValue.CurrentValue = 100.0;
			oSearch1.OffsetDuration.CurrentValue = 10;
			oSearch1.LimitValue.CurrentValue = 26;
			oSearch1.PulseDuration.CurrentValue = 10.0;
			oSearch1.Wait.CurrentValue = 20.0;
			oSearch1.DeltaValue.CurrentValue = 0.1;
			oSearch1.DeltaTime.CurrentValue = 10.0;
			oTest1.ResetDuration.CurrentValue = 1.0;
			oDiffInfo.PresetTap.CurrentValue = 5.0;
			oDiffInfo.ActionTap.CurrentValue = 5.0;
			oDiffInfo.InvariantXAxisFormula = "Ia";
			oDiffInfo.InvariantYAxisFormula = "Ip/Tp";
			oDiffInfo.FormulaLabel = "BDD (IOP Method 2 - Ia, Ip in phase)";

			// Each point expects its value plus 1.6, e.g. 5.0 expects 6.6. Tolerance on both sides
			// is 5 for values up to 2, 10 below 10, 15 at exactly 10 and 25 above, so 1 and 2 get
			// 5, 4 to 7 get 10, 10 gets 15 and 15 gets 25.
			foreach (double fValue in new double[] { 1.0, 2.0, 4.0, 5.0, 6.0, 7.0, 10.0, 15.0 })
			{
				TestPoint oPoint = new TestPoint(false);
				oSearch1.InsertTestPointAt(oPoint, -1);
				// The cast assumes a new TestPoint carries a percent tolerance; another tolerance
				// type would throw here.
				TolerancesPercent oTol = (TolerancesPercent)oPoint.Expected.Tolerance;
				oTol.Minus.CurrentValue = (fValue <= 2.0) ? 5 : ((fValue < 10.0) ? 10 : ((fValue == 10.0) ? 15 : 25));
				oTol.Plus.CurrentValue = oTol.Minus.CurrentValue;
				oPoint.Value.CurrentValue = fValue;
				oPoint.Expected.Value.CurrentValue = fValue + 1.6;
				oPoint.Expected.Operation = EResultExpected.Value;
			}

			Obsaro.F6.Model.StateSimulationTest oTest2 = new Obsaro.F6.Model.StateSimulationTest();
			oPlan.AddNewTest(oTest2);
			{
				// Three states labelled through SR.StateN, with maximum durations 0.1, 0.15 and
				// 0.2.
				int cState = 3;
				for (int ix = 0; ix < cState; ++ix)
				{
					StateSimulationState oState = new StateSimulationState();
					oState.Label = SR.StateN(ix + 1);
					oState.MaxDurationTime.CurrentValue = 0.1 + ix * 0.05;
					oTest2.States.Add(oState);
				}
			}
			oTest2.SetupDefaultRecording();
			// The timer starts in the second state and stops on the contact input "LN1", expecting
			// 0.5.
			PSStateSimulTimer oTimer3 = new PSStateSimulTimer();
			oTimer3.ParentTest = oTest2;
			oTest2.Timers.Add(oTimer3);
			WiredInput oInput = oTest2.AddNewWiredInput();
			oInput.ChannelID = "LN1";
			oInput.Label = oInput.ChannelID;
			oInput.InputType = EWiredInput.Contact;
			oTimer3.Label = "Timer 1";
			oTimer3.StartState = oTest2.States[1];
			oTimer3.Trigger = oInput;
			oTimer3.Event = ETriggerEvent.OffOpen_OnClose;
			oTimer3.Expected.Operation = EResultExpected.Value;
			oTimer3.Expected.Value.CurrentValue = 0.5;
			// Must run after the states are added, because it walks every state's source infos to
			// set their values.
			SetDummySourceValues(oTest2, oRelay);

			Obsaro.F6.Model.TestRun oRun;
			Obsaro.F6.Model.TestPointResult oPoint1;
			Obsaro.F6.Model.ResultInfoTimer oInfo;

			// Two history runs for the timer: one seven days before now measuring 0.54 against
			// 0.55 expected, and one now measuring 0.49 against 0.5.
			oRun = new TestRun();
			oRun.TimeStamp_utc = DateTime.UtcNow.AddDays(-7.0);
			oPoint1 = new TestPointResult();
			oPoint1.NoPrimaryResult(false);
			oRun.TestPointResults.Add(oPoint1);
			oInfo = new ResultInfoTimer();
			oInfo.Expected = 0.55;
			oInfo.ToleranceType = ETolerance.Percent; 
			// Recalc is called before SetTimer on each result, with both arguments 0.0.
			oInfo.Recalc(0.0, 0.0);
			oInfo.SetTimer(EResultOperation.Operation, 0.54, oTimer3);
			oPoint1.TimerResults.Add(oInfo);
			oTest2.AddTestRunToHistory(oRun);
			oRun = new TestRun();
			oRun.TimeStamp_utc = DateTime.UtcNow;
			oPoint1 = new TestPointResult();
			oPoint1.NoPrimaryResult(false);
			oRun.TestPointResults.Add(oPoint1);
			oInfo = new ResultInfoTimer();
			oInfo.Operation = EResultOperation.Operation;
			oInfo.Expected = 0.5;
			oInfo.ToleranceType = ETolerance.Percent;
			oInfo.Recalc(0.0, 0.0);
			oInfo.SetTimer(EResultOperation.Operation, 0.49, oTimer3);
			oPoint1.TimerResults.Add(oInfo);
			oTest2.AddTestRunToHistory(oRun);

			// An impedance test using the ZPXBOV macro; sources 0 and 1 act, source 1 at -120
			// degrees, and sources 3 and 4 act at 5.5 with source 4 at 180 degrees.
			Obsaro.F6.Model.GenericResponseTest oTest3 = new GenericResponseTest();
			oTest3.ProtestMacro = EProtestGRT.ZPXBOV;
			oPlan.AddNewTest(oTest3);
			oTest3.Label = "Westinghouse KD-4";
			oTest3.SetDummySourceValues();
			SetSenseInput(oTest3);
			oTest3.SetupDefaultRecording();
			oTest3.SourceInfo[0].AmplitudeAction = EAmplitudeAction.Action;
			oTest3.SourceInfo[1].AmplitudeAction = EAmplitudeAction.Action;
			oTest3.SourceInfo[1].ActionInfo.Phase.CurrentValue = -120.0;
			oTest3.SourceInfo[2].ActionInfo.Amplitude.CurrentValue = 70.0;
			oTest3.SourceInfo[2].ActionInfo.Phase.CurrentValue = -240.0;
			oTest3.SourceInfo[3].ActionInfo.Amplitude.CurrentValue = 5.5;
			oTest3.SourceInfo[4].ActionInfo.Phase.CurrentValue = 180.0;
			oTest3.SourceInfo[4].ActionInfo.Amplitude.CurrentValue = 5.5;
			ResponseTestBinarySearch oImped1 = (ResponseTestBinarySearch)oTest3.ResponseTest;
			oImped1.DeltaTime.CurrentValue = 30.0;
			oImped1.DeltaValue.CurrentValue = -0.1;
			oImped1.OffsetDuration.CurrentValue = 60.0;
			oImped1.OffsetValue.CurrentValue = 70.0;
			oImped1.Wait.CurrentValue = 30.0;
			oImped1.PulseDuration.CurrentValue = 10.0;
			oImped1.ImpedanceInfo.FaultValue.CurrentValue = 5.5;
			oImped1.ImpedanceInfo.PhaseCompAngle.CurrentValue = -30.0;
			oImped1.ImpedanceInfo.FaultEquationSelector = EFaultEquation.Root3V_2I;
			oImped1.ImpedanceInfo.RelayFunctionName = "Imp2";
			oImped1.ImpedanceInfo.FaultName = "";
			oImped1.ImpedanceInfo.ZoneName = "Mho";

			// Eleven expected reaches, one per angle in the loop below.
			double[] rgAngles1 = new double[] { 5.4, 5.6, 5.8, 6.0, 6.1, 6.1, 6.2, 6.2, 6.1, 5.9, 5.7 };

			// Angles 45 to 95 in steps of 5 give eleven points, matching the eleven entries of
			// rgAngles1.
			for (int angle9 = 45; angle9 < 100; angle9 += 5)
			{
				TestPoint oPoint = new TestPoint(false);
				oImped1.InsertTestPointAt(oPoint, -1);
				TolerancesPercent oTol = (TolerancesPercent)oPoint.Expected.Tolerance;
				oTol.Minus.CurrentValue = 5.0;
				oTol.Plus.CurrentValue = 5.0;
				oPoint.Value.CurrentValue = angle9;
				// The index comes from ImpedanceInfo.TestPoints.Count - 1 read after the insert;
				// with one point added per pass, angle 45 takes 5.4 * 0.6 = 3.24 and angle 95
				// takes 5.7 * 0.6 = 3.42.
				oPoint.Expected.Value.CurrentValue = (rgAngles1[oImped1.ImpedanceInfo.TestPoints.Count - 1]) * 0.6;
				oPoint.Expected.Operation = EResultExpected.Value;
			}

			// A stepped ramp test on source 3: starting at an offset of 3 and stepping by 0.05
			// every 3.0 up to a limit of 6.0, expecting 5.0 with tolerances of 7 minus and 5 plus.
			Obsaro.F6.Model.GenericResponseTest oTest4 = new GenericResponseTest();
			oTest4.ProtestMacro = EProtestGRT.LRAMPI;
			oPlan.AddNewTest(oTest4);
			oTest4.Label = "ABB LRAMPI";
			oTest4.SetDummySourceValues();
			SetSenseInput(oTest4);
			oTest4.SetupDefaultRecording();
			oTest4.SourceInfo[3].AmplitudeAction = EAmplitudeAction.Action;
			ResponseTestRampStepped oRamp1 = (ResponseTestRampStepped)oTest4.ResponseTest;
			oRamp1.DeltaTime.CurrentValue = 3.0;
			oRamp1.DeltaValue.CurrentValue = 0.05;
			oRamp1.LimitValue.CurrentValue = 6.0;
			oRamp1.OffsetValue.CurrentValue = 3;
			oRamp1.OffsetDuration.CurrentValue = 100;
			oRamp1.ExpectedValue.Value.CurrentValue = 5.0;
			oRamp1.ExpectedValue.Operation = EResultExpected.Value;
			TolerancesPercent oTol1 = (TolerancesPercent)oRamp1.ExpectedValue.Tolerance;
			oTol1.Minus.CurrentValue = 7.0;
			oTol1.Plus.CurrentValue = 5.0;

			// setup some test runs to record results
			oRun = new TestRun();
			oRun.TimeStamp_utc = new DateTime(2009, 1, 1, 9, 11, 0);
			oPoint1 = new TestPointResult();
			oRamp1 = (ResponseTestRampStepped)oTest4.ResponseTest; // just to make sure these didn't get tweaked
			// The first run records an operation at 5.0, the expected value, against the ramp's
			// expected value.
			oPoint1.PrimaryResult = new ResultInfoValue();
			((ResultInfoValue)oPoint1.PrimaryResult).Set(EResultOperation.Operation, 5.0, oRamp1.ExpectedValue, 0.0, 0.0, false);
			oRun.TestPointResults.Add(oPoint1);
			oTest4.AddTestRunToHistory(oRun);

			// Between runs each source's action phase is raised by 10 and the offset changed, so
			// after the third run the sources sit 30 degrees above where they started and the
			// offset ends at 5.
			foreach (SourceInfo oInfo1 in oTest4.SourceInfo)
				oInfo1.ActionInfo.Phase.CurrentValue += 10.0;
			oRamp1.OffsetValue.CurrentValue = 4;
			oRun = new TestRun();
			oRun.TimeStamp_utc = new DateTime(2009, 1, 1, 10, 11, 0);
			oPoint1 = new TestPointResult();
			oRamp1 = (ResponseTestRampStepped)oTest4.ResponseTest;
			oPoint1.PrimaryResult = new ResultInfoValue();
			// The second run's result is marked as a warning before Set is called with a measured
			// 1.0.
			oPoint1.PrimaryResult.Severity = ESeverity.Warning;
			((ResultInfoValue)oPoint1.PrimaryResult).Set(EResultOperation.Operation, 1.0, oRamp1.ExpectedValue, 0.0, 0.0, false);
			oRun.TestPointResults.Add(oPoint1);
			oTest4.AddTestRunToHistory(oRun);

			foreach (SourceInfo oInfo2 in oTest4.SourceInfo)
				oInfo2.ActionInfo.Phase.CurrentValue += 10.0;
			oRamp1.OffsetValue.CurrentValue = 4;
			oRun = new TestRun();
			oRun.TimeStamp_utc = new DateTime(2009, 7, 1, 8, 30, 0);
			oPoint1 = new TestPointResult();
			oPoint1.PrimaryResult = new ResultInfoValue();
			((ResultInfoValue)oPoint1.PrimaryResult).Set(EResultOperation.Operation, 1.0, oRamp1.ExpectedValue, 0.0, 0.0, false);
			oRun.TestPointResults.Add(oPoint1);
			oTest4.AddTestRunToHistory(oRun);

			foreach (SourceInfo oInfo3 in oTest4.SourceInfo)
				oInfo3.ActionInfo.Phase.CurrentValue += 10.0;
			oRamp1.OffsetValue.CurrentValue = 5;

			// A time-overcurrent test using the TOCPLT macro with five points from 3.0 to 5.0; the
			// first has expected 0.0, so MakeTestPoint turns it into an operate-only point.
			Obsaro.F6.Model.GenericResponseTest oTest5 = new GenericResponseTest();
			oTest5.ProtestMacro = EProtestGRT.TOCPLT;
			oPlan.AddNewTest(oTest5);
			oTest5.Label = "ABB TOCPLT";
			oTest5.SetDummySourceValues();
			SetSenseInput(oTest5);
			oTest5.SetupDefaultRecording();
			oTest5.SourceInfo[3].AmplitudeAction = EAmplitudeAction.Action;
			ResponseTestMultiple oMult = (ResponseTestMultiple)oTest5.ResponseTest;
			MakeTestPoint(oMult, 3.0, 0.0, 20, 10);
			MakeTestPoint(oMult, 3.5, 4.493, 20, 10);
			MakeTestPoint(oMult, 4.0, 2.54, 20, 10);
			MakeTestPoint(oMult, 4.5, 1.759, 20, 10);
			MakeTestPoint(oMult, 5.0, 1.316, 20, 10);
			oMult.MaxOnTime.CurrentValue = 6.0;
			oMult.TimeDial.CurrentValue = "NOTE";
			oTest5.ResetDuration.CurrentValue = 3.0;

			// Unlike the earlier tests, these use the private SetDummySourceValues helper rather
			// than the test's own method.
			Obsaro.F6.Model.GenericResponseTest oTest7b = new GenericResponseTest();
			oTest7b.ProtestMacro = EProtestGRT.LRAMPV;
			oPlan.AddNewTest(oTest7b);
			oTest7b.Label = "LRAMPV Test";
			SetDummySourceValues(oTest7b);
			SetSenseInput(oTest7b);
			oTest7b.SetupDefaultRecording();
			oTest7b.SourceInfo[0].AmplitudeAction = EAmplitudeAction.Action;
			// A falling voltage ramp: it starts at 120.0 and steps by -1.0 every 30.0 toward the
			// limit of 60.0, after 1.0 of prefault.
			oRamp1 = (ResponseTestRampStepped)oTest7b.ResponseTest;
			oRamp1.DeltaTime.CurrentValue = 30.0;
			oRamp1.DeltaValue.CurrentValue = -1.0;
			oRamp1.LimitValue.CurrentValue = 60.0;
			oRamp1.OffsetValue.CurrentValue = 120.0;
			oRamp1.OffsetDuration.CurrentValue = 60.0;
			oTest7b.PrefaultDuration.CurrentValue = 1.0;

			Obsaro.F6.Model.GenericResponseTest oTest7c = new GenericResponseTest();
			oTest7c.ProtestMacro = EProtestGRT.LRAMPI;
			oPlan.AddNewTest(oTest7c);
			oTest7c.Label = "LRAMPI Test";
			SetDummySourceValues(oTest7c);
			SetSenseInput(oTest7c);
			oTest7c.SetupDefaultRecording();
			oTest7c.SourceInfo[3].AmplitudeAction = EAmplitudeAction.Action;
			// A rising current ramp on source 3 from 2.0 in steps of 0.5 every 60.0 up to 6.0.
			oRamp1 = (ResponseTestRampStepped)oTest7c.ResponseTest;
			oRamp1.DeltaTime.CurrentValue = 60.0;
			oRamp1.DeltaValue.CurrentValue = 0.5;
			oRamp1.LimitValue.CurrentValue = 6.0;
			oRamp1.OffsetValue.CurrentValue = 2.0;
			oRamp1.OffsetDuration.CurrentValue = 60.0;

			Obsaro.F6.Model.GenericResponseTest oTest1a = new GenericResponseTest();
			// The test mode is set before the test joins the plan; the cast below assumes Single
			// mode gives a ResponseTestSingle.
			oTest1a.TestMode = ETestMode.Single;
			oPlan.AddNewTest(oTest1a);
			oTest1a.ResponseTest.ActionType = EActionType.Voltage;
			ResponseTestSingle oSingle1 = (ResponseTestSingle)oTest1a.ResponseTest;
			// A single-shot voltage test that only checks for operation, allowed up to 2.0 of on
			// time.
			oSingle1.TestPoint.Expected.Operation = EResultExpected.Operation;
			oSingle1.MaxOnTime.CurrentValue = 2.0;
			oTest1a.Label = "Voltage Response";
			SetDummySourceValues(oTest1a);
			oTest1a.SourceInfo[0].AmplitudeAction = EAmplitudeAction.Action;
			SetSenseInput(oTest1a);
			oTest1a.SetupDefaultRecording();

			// Frequency and phase ramps are set by TestMode and ActionType rather than by a macro;
			// the frequency ramp may vary any source, the phase ramp only current sources.
			Obsaro.F6.Model.GenericResponseTest oTest2a = new GenericResponseTest();
			oTest2a.TestMode = ETestMode.Ramp;
			oTest2a.ResponseTest.ActionType = EActionType.Freq;
			oPlan.AddNewTest(oTest2a);
			oTest2a.ResponseTest.CanVarySource = ECanVarySource.Any;
			oTest2a.Label = "Frequency Ramp";
			SetDummySourceValues(oTest2a);
			SetSenseInput(oTest2a);
			oTest2a.SetupDefaultRecording();

			Obsaro.F6.Model.GenericResponseTest oTest3a = new GenericResponseTest();
			oTest3a.TestMode = ETestMode.Ramp;
			oTest3a.ResponseTest.ActionType = EActionType.Phase;
			oPlan.AddNewTest(oTest3a);
			oTest3a.ResponseTest.CanVarySource = ECanVarySource.Current;
			oTest3a.Label = "Phase Ramp";
			SetDummySourceValues(oTest3a);
			SetSenseInput(oTest3a);
			oTest3a.SetupDefaultRecording();

			Obsaro.F6.Model.GenericResponseTest oTest4a = new GenericResponseTest();
			oTest4a.ProtestMacro = EProtestGRT.DRAMPI;
			oPlan.AddNewTest(oTest4a);
			oTest4a.Label = "DRAMPI";
			SetDummySourceValues(oTest4a);
			SetSenseInput(oTest4a);
			oTest4a.SetupDefaultRecording();

			Obsaro.F6.Model.DataEntryStep oTest5a = new DataEntryStep();
			oPlan.AddNewTest(oTest5a);
			oTest5a.Label = "Data Entry";

			// Three battery steps: one at 100 V, one at 125 V and one left at its default.
			Obsaro.F6.Model.BatteryStep oTest6a = new BatteryStep();
			oTest6a.BatteryVoltage.CurrentValue = 100.0;
			oPlan.AddNewTest(oTest6a);

			Obsaro.F6.Model.DocumentsStep oTest8 = new DocumentsStep();
			oPlan.AddNewTest(oTest8);

			Obsaro.F6.Model.SpreadsheetStep oTest9 = new SpreadsheetStep();
			oPlan.AddNewTest(oTest9);

			Obsaro.F6.Model.BatteryStep oTest10 = new BatteryStep();
			oTest10.BatteryVoltage.CurrentValue = 125.0;
			oPlan.AddNewTest(oTest10);

			Obsaro.F6.Model.ExternStep oTest11 = new ExternStep();
			oTest11.ExePath = "Notepad.exe";
			// The external step runs the given executable, and autorun does not continue past it.
			oTest11.ContinueAutorun = false;
			oPlan.AddNewTest(oTest11);

			Obsaro.F6.Model.BatteryStep oTest12 = new BatteryStep();
			oPlan.AddNewTest(oTest12);

			// The start binding is enabled and the done binding is disabled, though both carry a
			// function string.
			oPlan.AutorunStartBinding.Enabled = true;
			oPlan.AutorunStartBinding.Function = "TestNotes (1)";
			oPlan.AutorunDoneBinding.Enabled = false;
			oPlan.AutorunDoneBinding.Function = "PlayBeeps (2)";

			return oPlan;
		}

		/// <summary>
		/// Marks the relay as a station battery with 60 cells, cell 2 jumpered, strap 3 special and
		/// jar 1 replaced, then adds a station battery test with two fake results.
		/// </summary>
		public static ProtectionSuiteTestPlan MakeTestPlanBatteryDemo(int ixPlan, Relay oRelay, string sName)
		{
			ProtectionSuiteTestPlan oPlan = MakePlan(ixPlan, oRelay, sName);
			
			oRelay.IsStationBattery = true;
			oRelay.OverallRegulatoryCategoryCode = EBuiltinTBMCategory.Battery.ToString();
			oRelay.OldNameplates.Relay.InServiceDate_utc = new DateTime(2014,3,1);
			StationBatteryInfo oInfo = oRelay.StationBattery;
			// Must not exceed 60: MakeStationBatteryResult reads one entry per cell from its
			// 60-entry tables.
			oInfo.CountCells = 60;
			oInfo.JumperedCells.Add(2);
			oInfo.SpecialStraps.Add(3);
			JarReplacement oJar = new JarReplacement();
			oJar.JarNumber = 1;
			oJar.ReplacementDate_utc = new DateTime(2014, 6, 1);
			oInfo.JarReplacements.Add(oJar);
			
			// add an empty station battery test - don't need units cloned
			StationBatteryTest oTest = new StationBatteryTest(true);
			oPlan.AddNewTest(oTest);
			
			// add two sets of fake results
			oTest.AddTestRunToHistory(MakeStationBatteryResult(oInfo, oTest, 0));
			oTest.AddTestRunToHistory(MakeStationBatteryResult(oInfo, oTest, 1));

			return oPlan;
		}

		/// <summary>
		/// Builds one fake run whose readings depend on ixResult. For ixResult 0 the random offsets
		/// are zero and the table values are used as they are; for 1 each cell's values are shifted
		/// by random amounts. The year of the time stamp advances by ixResult.
		/// </summary>
		private static TestRun MakeStationBatteryResult(StationBatteryInfo oBattery, StationBatteryTest oTest, int ixResult)
		{
			TestRun oRun = new TestRun();
			oRun.TimeStamp_utc = new DateTime(2014+ixResult, 1, 1, 9, 11, 0);
			TestPointResult oPoint = new TestPointResult();
			ResultInfoStationBattery oPrimary = new ResultInfoStationBattery(oTest, oBattery);
			
			// Charger, float, ripple and ground readings are the same for every result.
			oPrimary.Charger_volts = 133.3;
			oPrimary.Charger_amps = 2.78;
			oPrimary.DCFloat_volts = 133.0;
			oPrimary.DCFloat_amps = 2.7;
			oPrimary.ACRipple_mV = 4.8;
			oPrimary.ACRipple_mA = 0.4;
			oPrimary.PositiveGround_volts = 64;
			oPrimary.NegativeGround_volts = 67;

			// add example results
			double[] rgVoltages = new double[] { 2.23, 2.24, 2.28, 2.27, 2.27, 2.24, 2.28, 2.24, 2.23, 2.27, 2.28, 2.28, 2.24, 2.27, 2.27, 2.27, 2.22, 2.23, 2.26, 2.22, 2.23, 2.23, 2.24, 2.23, 2.23, 2.26, 2.27, 2.22, 2.27, 2.27, 2.22, 2.23, 2.22, 2.24, 2.22, 2.27, 2.23, 2.23, 2.23, 2.26, 2.23, 2.23, 2.23, 2.22, 2.27, 2.24, 2.28, 2.28, 2.29, 2.24, 2.23, 2.29, 2.23, 2.29, 2.25, 2.29, 2.24, 2.29, 2.24, 2.29 };
			double[] rgConductances = new double[] { 3951, 4008, 4079, 4052, 3974, 3996, 3960, 4042, 4021, 3976, 3993, 3999, 3940, 4027, 4011, 3855, 4026, 4017, 3980, 3964, 4039, 3942, 3930, 4042, 3996, 3970, 4046, 4012, 3998, 3987, 4033, 4017, 3999, 3945, 4064, 4034, 4037, 4026, 3911, 3951, 3976, 4033, 3963, 3995, 3974, 4051, 3977, 3989, 3948, 3965, 4006, 4011, 3993, 3960, 4002, 4017, 3993, 4103, 3928, 4065 };
			double[] rgStraps = new double[] { 15, 18, 18, 19, 19, 17, 19, 21, 17, 17, 17, 20, 16, 15, 0, 16, 18, 21, 19, 21, 20, 16, 16, 19, 15, 20, 18, 19, 17, 151, 15, 18, 17, 16, 18, 23, 16, 16, 16, 17, 16, 18, 17, 17, 3, 18, 19, 20, 18, 16, 16, 18, 17, 17, 16, 19, 17, 27, 15, 2 };
			double[] rgSG = new double[] { 1.219, 1.219, 1.219, 1.224, 1.224, 1.219, 1.219, 1.219, 1.224, 1.219, 1.219 };
			int[] rgReadings = new int[] { 1, 6, 12, 18, 24, 30, 36, 42, 48, 54, 60 };
			Random oRand = new Random();

			// UnitNumber is the zero-based cell index.
			for (int ixBattery=0; ixBattery<oBattery.CountCells; ++ixBattery)
			{
				BatteryResult oBatt = new BatteryResult();

				oBatt.UnitNumber = ixBattery;
				// Random.Next(0) returns 0, so ixResult 0 leaves the tables unchanged. For
				// ixResult 1, Next(1000) gives 0 to 999, lowering voltage by up to 0.999, adding
				// up to 99.9 to the conductance before taking its reciprocal, and adding up to
				// 9.99 to the strap value.
				oBatt.Voltage = rgVoltages[ixBattery] - ((double)oRand.Next(1000 * ixResult)) / 1000.0;
				oBatt.InternalResistance_microOhms = 1.0 / (rgConductances[ixBattery] + ((double)oRand.Next(1000 * ixResult)) / 10.0);
				oBatt.StrapResistance1_microOhms = rgStraps[ixBattery] + ((double)oRand.Next(1000 * ixResult)) / 100.0;
				// Conductance is corrected against the primary result's readings as each cell is
				// added.
				oBatt.TemperatureCorrectConductance(oPrimary);
				oPrimary.Results.Add(oBatt);
			}
			// Specific gravity is read on 11 cells only; rgReadings holds one-based cell numbers,
			// so cell 1 maps to Results[0] and cell 60 to Results[59], each paired with the rgSG
			// entry at the same position.
			for (int ix=0; ix<rgReadings.Length; ++ix)
			{
				BatteryResult oBatt = oPrimary.Results[rgReadings[ix] - 1];
				oBatt.SpecificGravity = rgSG[ix];
				oBatt.TemperatureCorrectSpecificGravity(oPrimary);
			}

			oPoint.PrimaryResult = oPrimary;
			oRun.TestPointResults.Add(oPoint);
			return oRun;
		}
		#endregion

		#region Private Static Methods
		/// <summary>
		/// The battery-voltage formula is set before the plan is inserted into the relay. If
		/// InsertTestPlan returns null a message box is shown, but the plan is still labelled and
		/// returned.
		/// </summary>
		private static ProtectionSuiteTestPlan MakePlan(int ixPlan, Relay oRelay, string sName)
		{
			ProtectionSuiteTestPlan oPlan = new ProtectionSuiteTestPlan();
			oPlan.Relay = oRelay;
			oPlan.DefaultBatteryVoltage.Formula =  "DefaultRelayBatteryVoltage";
			if (oRelay.IOHelper.InsertTestPlan(oPlan, ixPlan) == null)
				MessageBox.Show("Error creating test plan " + sName);
			oPlan.Label = sName;
			return(oPlan);
		}

		private static void AddTransducerTest(Relay oRelay, ProtectionSuiteTestPlan oPlan)
		{
			// The cast assumes CreateTest returns an analog transducer test for the watt function.
			Obsaro.F6.Model.TransducerTestAnalog oTest1 = (TransducerTestAnalog)TransducerTestBase.CreateTest(oRelay, ETransducerFunction.Watt);

			oTest1.PhaseAngle.CurrentValue = 0.0;

			// make a few test points
			for (double dValue=0.0; dValue<=1500.0; dValue += 300.0)
			{
				TransducerTestPoint oPoint = new TransducerTestPoint();
				oTest1.TestPoints.Add(oPoint);
				oPoint.Value.CurrentValue = dValue;
				oPoint.Expected.Value.CurrentValue = dValue / 1500.0;
				oPoint.Expected.Operation = EResultExpected.Value;
			}
			// adjust characteristic to match the range we've added
			oTest1.MeteringInfo.InputRange.Minimum.CurrentValue = 0.0;
			oTest1.MeteringInfo.InputRange.Maximum.CurrentValue = 1500.0;
			// this step is normally done for you based on test point wizard input
			oTest1.AdjustCharacteristic();
			// The test joins the plan after its characteristic is adjusted and before its sources
			// are configured.
			oPlan.AddNewTest(oTest1);
			oTest1.ConfigureSources(true);
		}

		/// <summary>
		/// Sets 1.0 pretest and 5.0 test time, inserts the test at the given position, then labels
		/// it with the localized name of its PMU test type. ApplyCustomConfiguration(3, 3), change
		/// info for sUserName and default recording follow the insertion.
		/// </summary>
		public static void AddPMUTest(int ixPosition, PmuTestBase oTest, ProtectionSuiteTestPlan oPlan, string sUserName)
		{
			oTest.PretestTime.CurrentValue = 1.0;
			oTest.TestTime.CurrentValue = 5.0;
			oPlan.InsertNewTest(oTest, ixPosition);
			oTest.Label = F6Shared.Localizer.EnumString(typeof(EPmuTest), oTest.PmuTestType);
			oTest.ApplyCustomConfiguration(3, 3);
			oTest.SetChangeInfoForNewTest(sUserName);
			oTest.SetupDefaultRecording();
		}

		/// <summary>
		/// Appends a point at the end; an expected value of exactly 0.0 makes it an operate-only
		/// point, any other value a timed value check. dPlus and dMinus are the two sides of its
		/// tolerance.
		/// </summary>
		private static void MakeTestPoint(ResponseTestMultiple oMult, double dValue, double dExpected, double dPlus, double dMinus)
		{
			TestPoint oPoint = new TestPoint(false);
			oMult.InsertTestPointAt(oPoint, -1);
			oPoint.Value.CurrentValue = dValue;
			oPoint.Expected.Value.CurrentValue = dExpected;
			oPoint.Expected.Operation = (dExpected == 0.0) ? EResultExpected.Operation : EResultExpected.Value;
			TolerancesPercent oTol = (TolerancesPercent)oPoint.Expected.Tolerance;
			oTol.Plus.CurrentValue = dPlus;
			oTol.Minus.CurrentValue = dMinus;
		}

		/// <summary>
		/// Initializes sources with the default instrument configuration and channel colors, then
		/// numbers sources from 1. Prefault amplitude is the source number and action amplitude is
		/// twice it, both at 60 Hz.
		/// </summary>
		private static void SetDummySourceValues(GenericResponseTest oTest)
		{
			oTest.InitializeSources(InstrumentConfiguration.Default6150Configuration);
			oTest.InitializeChannelColors();
			int ixSource = 1;
			foreach (Obsaro.F6.Model.SourceInfo oInfo in oTest.SourceInfo)
			{
				// Sources 1 to 3 get phases 0, 120 and 240; sources 4 to 6 get 60, 180 and 300.
				int defPhase = ixSource <= 3 ? (120 * (ixSource - 1)) : (60 + 120 * (ixSource - 4));
				oInfo.PrefaultInfo.Amplitude.CurrentValue = ixSource;
				oInfo.PrefaultInfo.Phase.CurrentValue = defPhase;
				oInfo.PrefaultInfo.Frequency.CurrentValue = 60;
				oInfo.ActionInfo.Amplitude.CurrentValue = 2 * ixSource;
				oInfo.ActionInfo.Phase.CurrentValue = defPhase;
				oInfo.ActionInfo.Frequency.CurrentValue = 60;
				++ixSource;
			}
		}

		/// <summary>
		/// Adds four sampled-value sources, three from the relay's first SV source set and one from
		/// its third, then sets every state's source values.
		/// </summary>
		private static void SetDummySourceValues(StateSimulationTest oTest, Relay oRelay)
		{
			oTest.InitializeSources(InstrumentConfiguration.Default6150Configuration);
			SVSourceSet oSet1 = oRelay.SVSourceSets[0];
			SVSourceSet oSet3 = oRelay.SVSourceSets[2];
			oTest.InsertNewSVSourceAt(oSet1, 0, 6);
			oTest.InsertNewSVSourceAt(oSet1, 1, 7);
			oTest.InsertNewSVSourceAt(oSet1, 2, 8);
			oTest.InsertNewSVSourceAt(oSet3, 4, 9);
			oTest.InitializeChannelColors();

			int ixSource = 1;
			foreach (StateSimulationState oState in oTest.States)
			{
				int ixSourceReport = 1;
				foreach (SourceStateInfo oInfo in oState.SourceStateInfos)
				{
					// Voltage sources use 120 degrees per position from 0; other sources use 60 +
					// 120 * (position - 4). The % 360 keeps the result below 360 in magnitude, and
					// C# keeps the sign of the left operand.
					int defPhase = oTest.Sources[ixSourceReport - 1].IsVoltageSource ? (120 * (ixSourceReport - 1)) : (60 + 120 * (ixSourceReport - 4));
					oInfo.Amplitude.CurrentValue = ixSource;
					oInfo.Phase.CurrentValue = defPhase % 360;
					oInfo.Frequency.CurrentValue = 60;
					++ixSourceReport;
					// The amplitude counter runs 1 to 6 and wraps back to 1, continuing across
					// states instead of restarting for each one.
					++ixSource;
					if (ixSource == 7)
						ixSource = 1;
				}
			}
		}

		/// <summary>
		/// Each call adds a new wired input to the test and makes it the trigger of SenseInput1.
		/// </summary>
		private static void SetSenseInput(GenericResponseTest oTest)
		{
			WiredInput oInput1 = oTest.AddNewWiredInput();
			oTest.SenseInput1.Trigger = oInput1;
		}
		#endregion

	}
}
