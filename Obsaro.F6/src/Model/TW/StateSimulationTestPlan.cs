/*
 * Holds state-simulation tests and reads and writes them as ".ssimul.xml" files. It also converts
 * tests from legacy .SS1/.SS2 files. For a legacy file, SS1FileIO or SS2FileIO reads it into a
 * temporary ProtectionSuiteTestPlan. AddImportedTests then rebuilds each StateSimulationTest there
 * as a TwStateSimulationTest: sources are reparented, states are copied, transitions and timer
 * start states are retargeted to the new states, and times are scaled to whole microseconds.
 * CreateNewTest builds a one-state test and makes it the plan's selected Test.
 */
using System;
using System.Collections.Generic;
using Obsaro.F6.LocalizedStrings;
using System.Xml.Serialization;


namespace Obsaro.F6.Model.TW
{
    /// <summary>
    /// This is used by all State Simuliation tests. 
    /// All Playback will be able to be opened in the TW to simulate relays 
    /// </summary>
    public class StateSimulationTestPlan : TestPlanBase
    {

        /// <summary>
        /// The cast throws if the selected Test is of another type; it returns null when no test is
        /// selected.
        /// </summary>
        public TwStateSimulationTest StateSimulationTest
        {
            get { return (TwStateSimulationTest)Test; }
        }

        static public string s_sSSimulExtension = ".ssimul.xml";

        /// <summary>
        /// Hiding the base list lets the serializer create TwStateSimulationTest items for this
        /// element name.
        /// </summary>
        [XmlElement("state-simulation-test", typeof(TwStateSimulationTest))]
        public new List<TestBase> Tests
        {
            get { return base.Tests; }
        }


        /// <summary>
        /// Append the extension to the file name
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string SS1AppendExtension(string filename)
        {
            // The extension is always appended, so the caller must pass the name without it;
            // "run.SS1" would become "run.SS1.SS1".
            return filename + ".SS1";
        }

        /// <summary>
        /// Append the extension to the file name
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string SS2AppendExtension(string filename)
        {
            return filename + ".SS2";
        }

        /// <summary>
        /// Reads the state simulations of a legacy .SS1 file (the name without its extension) into
        /// this plan, each carried over into a TransWin test.
        /// </summary>
        public void SS1Load(string filename, int setupInstrumentCode)
        {
            // The legacy reader fills a throwaway plan; only its state-simulation tests are
            // carried over into this plan afterwards.
            ProtectionSuiteTestPlan oImport = new ProtectionSuiteTestPlan();
            SS1FileIO.SS1Load(SS1AppendExtension(filename), oImport, new List<SSxTestRunInfo>(), setupInstrumentCode, 0);
            AddImportedTests(oImport);
        }

        /// <summary>
        /// Reads the state simulations of a legacy .SS2 file (the name without its extension) into
        /// this plan, each carried over into a TransWin test.
        /// </summary>
        public void SS2Load(string filename, int setupInstrumentCode)
        {
            ProtectionSuiteTestPlan oImport = new ProtectionSuiteTestPlan();
            SS2FileIO.SS2Load(SS2AppendExtension(filename), oImport, new List<SSxTestRunInfo>(), setupInstrumentCode, 0);
            AddImportedTests(oImport);
        }

        /// <summary>
        /// The imported tests give their sources, wired inputs and outputs and configuration to the
        /// TransWin tests; states and timers are carried over with their times in microseconds (the
        /// reverse of TestBase.ConvertTwStates/ConvertTwSSimTimers). The first test becomes the
        /// selected one.
        /// </summary>
        private void AddImportedTests(ProtectionSuiteTestPlan oImport)
        {
            // Tests are appended after any tests already in this plan.
            foreach (TestBase oImported in oImport.Tests)
            {
                StateSimulationTest oSSim = oImported as StateSimulationTest;
                // Imported tests of any other kind are skipped without notice.
                if (oSSim == null)
                    continue;

                TwStateSimulationTest oTest = new TwStateSimulationTest();
                oTest.Label = oSSim.Label;
                oTest.ParentPlan = this;
                oTest.Configuration = oSSim.Configuration;
                // Only the current value is kept; any formula behind the battery voltage is not
                // carried over.
                oTest.BatteryVoltage = oSSim.BatteryVoltage.CurrentValue;
                foreach (Source oSource in oSSim.Sources)
                {
                    // Source objects are moved, not copied: they now point to the new test, and
                    // the imported plan is discarded.
                    oSource.ParentTest = oTest;
                    oTest.Sources.Add(oSource);
                }
                // a legacy file names no configuration: it is built from the sources, as for a plan
                // read without one (TestBase.PostProcessDeserialization)
                if (oTest.Configuration == null)
                {
                    // This runs after the sources are added, because the configuration is built
                    // from oTest.Sources and the ranges are then set up against the test.
                    oTest.Configuration = InstrumentConfiguration.BuildFromSources(oTest.Sources, 3, false, null);
                    oTest.Configuration.SetupRangesAndRatings(oTest);
                }
                foreach (WiredInput oInput in oSSim.WiredInputs)
                    oTest.WiredInputs.Add(oInput);
                foreach (WiredOutput oOutput in oSSim.DefaultWiredOutputs)
                    oTest.DefaultWiredOutputs.Add(oOutput);

                // Maps each imported state to its new state. Transitions and timer start states
                // still refer to the old objects and are redirected through this map.
                Dictionary<State, State> cStates = new Dictionary<State, State>();
                foreach (StateSimulationState oState in oSSim.States)
                {
                    TwStateSimulationState oTwState = new TwStateSimulationState();
                    oTwState.Label = oState.Label;
                    oTwState.PSMState = oState.PSMState;
                    oTwState.ParentTest = oTest;
                    // The transition list is shared by reference. Its NextState links still point
                    // to old states until the loop below rewires them.
                    oTwState.Transitions = oState.Transitions;
                    oTwState.LogicOutValues = oState.LogicOutValues;
                    // Times are scaled by 1,000,000 and rounded to whole units. For example,
                    // 0.0333334 becomes 33333.
                    oTwState.LRTime = (long)Math.Round(oState.LRTime.CurrentValue * 1000000.0);
                    oTwState.MaxDurationTime = (long)Math.Round(oState.MaxDurationTime.CurrentValue * 1000000.0);
                    // Source values are copied as plain numbers in the same order as the imported
                    // source infos, so the list lines up with the source order.
                    foreach (SourceStateInfo oInfo in oState.SourceStateInfos)
                    {
                        TwSourceStateValues oValues = new TwSourceStateValues();
                        oValues.Amplitude = oInfo.Amplitude.CurrentValue;
                        oValues.Phase = oInfo.Phase.CurrentValue;
                        oValues.Frequency = oInfo.Frequency.CurrentValue;
                        oTwState.SourceStateValues.Add(oValues);
                    }
                    cStates[oState] = oTwState;
                    oTest.States.Add(oTwState);
                }
                // A second pass is needed because a transition may point forward to a state that
                // did not exist yet while the first loop ran.
                foreach (State oState in oTest.States)
                {
                    foreach (StateTransition oTransition in oState.Transitions)
                    {
                        oTransition.ParentState = oState;
                        // A target outside the map (or null) is left unchanged.
                        if (oTransition.NextState != null && cStates.ContainsKey(oTransition.NextState))
                            oTransition.NextState = cStates[oTransition.NextState];
                    }
                }

                foreach (TimerBase oTimer in oSSim.Timers)
                {
                    // Only PSStateSimulTimer timers are converted; others are dropped.
                    PSStateSimulTimer oOld = oTimer as PSStateSimulTimer;
                    if (oOld == null)
                        continue;
                    TWStateSimulationTimer oNew = new TWStateSimulationTimer();
                    oNew.Id = oOld.Id;
                    oNew.Label = oOld.Label;
                    oNew.Event = oOld.Event;
                    oNew.Trigger = oOld.Trigger;
                    // A start state that was not imported becomes null rather than keeping a link
                    // into the discarded plan.
                    oNew.StartState = (oOld.StartState != null && cStates.ContainsKey(oOld.StartState)) ? cStates[oOld.StartState] : null;
                    // Value maps to Timed; any operation not listed falls to None.
                    switch (oOld.Expected.Operation)
                    {
                        case EResultExpected.Value: oNew.ExpectedOperation = ETwResultExpected.Timed; break;
                        case EResultExpected.Operation: oNew.ExpectedOperation = ETwResultExpected.Operation; break;
                        case EResultExpected.NoOperation: oNew.ExpectedOperation = ETwResultExpected.NoOperation; break;
                        case EResultExpected.NoStart: oNew.ExpectedOperation = ETwResultExpected.NoStart; break;
                        default: oNew.ExpectedOperation = ETwResultExpected.None; break;
                    }
                    oNew.ExpectedTime = (long)Math.Round(oOld.Expected.Value.CurrentValue * 1000000.0);
                    TolerancesPercent oPercent = oOld.Expected.Tolerance as TolerancesPercent;
                    TolerancesAbsolute oAbsolute = oOld.Expected.Tolerance as TolerancesAbsolute;
                    // The percent bounds are scaled but stay double, while the absolute ones below
                    // are rounded to long. If the tolerance is neither type, the new timer's
                    // tolerance is left unset.
                    if (oPercent != null)
                    {
                        TwTolerancePercent oTolerance = new TwTolerancePercent();
                        oTolerance.MinusTolerance = oPercent.Minus.CurrentValue * 1000000.0;
                        oTolerance.PlusTolerance = oPercent.Plus.CurrentValue * 1000000.0;
                        oNew.Tolerance = oTolerance;
                    }
                    else if (oAbsolute != null)
                    {
                        TwToleranceAbsolute oTolerance = new TwToleranceAbsolute();
                        oTolerance.MinusTolerance = (long)Math.Round(oAbsolute.Minus.CurrentValue * 1000000.0);
                        oTolerance.PlusTolerance = (long)Math.Round(oAbsolute.Plus.CurrentValue * 1000000.0);
                        oNew.Tolerance = oTolerance;
                    }
                    oTest.Timers.Add(oNew);
                }

                Tests.Add(oTest);
            }
            // The first imported test is selected only if the plan had no selected test, so an
            // existing selection is kept.
            if (Test == null && Tests.Count > 0)
                Test = Tests[0];
        }

        static public StateSimulationTestPlan XmlLoad(string filename)
        {
            // Both load and save add the extension the same way, so saving and loading under the
            // same bare name reach the same file.
            if (!filename.ToLower().EndsWith(s_sSSimulExtension))
            {
                filename += s_sSSimulExtension;
            }

            return XmlFileIO.XmlLoad(filename, typeof(StateSimulationTestPlan)) as StateSimulationTestPlan;
        }

        public override void XmlSave(string filename)
        {
            // The name is lowercased only for the check; the file keeps the caller's casing plus
            // ".ssimul.xml".
            if (!filename.ToLower().EndsWith(s_sSSimulExtension))
            {
                filename += s_sSSimulExtension;
            }

            XmlFileIO.XmlSave(filename, this);
        }

        /// <summary>
        /// Creates a new Plan with one Test.
        /// </summary>
        /// <returns></returns>

        static public StateSimulationTestPlan CreateNewTestPlan()
        {
            // The new plan starts empty, so CreateNewTest adds its only test and selects it.
            StateSimulationTestPlan plan = new StateSimulationTestPlan();
            CreateNewTest(plan);
            return plan;
        }

        /// <summary>
        /// Create a new Test to the plan and sets it to the be the active test
        /// </summary>
        /// <param name="oPlan"></param>
        static public TwStateSimulationTest CreateNewTest(StateSimulationTestPlan oPlan)
        {
            TwStateSimulationTest test = new TwStateSimulationTest();
            // The label is chosen before the test is added to the plan's list.
            test.Label = UniqueNewTestName(test, oPlan);
            test.ParentPlan = oPlan;

            // The test is added and made active before its states and sources are built.
            oPlan.Tests.Add(test);
            oPlan.Test = test;

            // Each new test starts with exactly one state, labelled "State 1" through SR.StateN.
            int nInitialStates = 1;
            for (int ixState = 0; ixState < nInitialStates; ixState++)
            {
                TwStateSimulationState state = new TwStateSimulationState();
                state.ParentTest = test;
                state.Label = SR.StateN(ixState + 1);
                test.States.Add(state);
                // round(10 * 20000.0 / 12) = round(16666.67) = 16667, stored as the state's
                // maximum duration.
                state.MaxDurationTime = (int)Math.Round(10 * 20000.0 / 12);
            }

            // Sources come from the default configuration; then the channel colours and default
            // recording are set on the test.
            test.InitializeSources(InstrumentConfiguration.Default6150Configuration);
            test.InitializeChannelColors();
            test.SetupDefaultRecording();

            return test;
        }
    }
}
