/*
 * Imports a line-based ASCII simulation file into a ProtectionSuiteTestPlan, creating one
 * StateSimulationTest for each simulation the file declares. SS2Load reads the file header once.
 * For each simulation it then reads a fixed header, the source records, the state records (one
 * parameter block per source) and the timer records into plain structs. The reads must follow the
 * file's order, because each FileHelper.FileGetString call consumes the next entry.
 * FillTestFromImport then maps those structs onto the test's sources, wired outputs, states,
 * transitions and timers, and stores the TestRun it builds in the SSxTestRunInfo that the caller
 * receives. Each numeric field goes through a small ImportSS2 helper that converts it via the
 * test's TestMessages, and the collected messages are attached to the test as a Notebook.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Obsaro.Util;
using Obsaro.F6.LocalizedStrings;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Pairs an imported test with the TestRun that FillTimers builds for it. SS2Load adds the
    /// instance to the caller's list before the simulation is read, so TestRun stays null until
    /// FillTimers runs for that simulation.
    /// </summary>
    public class SSxTestRunInfo
    {
        public TestRun TestRun;
        public HistorizedTestBase Test;

        public SSxTestRunInfo(HistorizedTestBase oTest)
        {
            Test = oTest;
        }
    }

    /// <summary>
    /// Has only static members; the nested structs mirror the file layout and are filled in SS2Load
    /// before being mapped onto model objects.
    /// </summary>
    public sealed class SS2FileIO : FileIOBase
    {
        private SS2FileIO() { }  //prevent from instatiation - Static type

        // wrapper to just get a count of inner tests
        public static int CountInnerTests(string filename)
        {
            // Reads only as far as the simulation count: the version line, the file name line,
            // then the count. Any exception during these reads yields 0, and the finally block
            // closes the stream on both paths. The returned value is the parsed count without the
            // LimitCount bound that SS2Load applies.
            var infile = new StreamReader(filename, Encoding.ASCII);
            // A throwaway test supplies the TestMessages object that the parse helpers need; it is
            // never inserted into a plan.
            var dummyTest = new StateSimulationTest();
            try
            {
                ImportSS2Version(infile, dummyTest);
                FileHelper.FileGetString(infile);                   //we don't care about the file name
                return ImportSS2SimulationCount(infile, dummyTest);
            }
            catch
            {
                return 0;
            }
            finally
            {
                infile.Close();
            }
        }

        #region overall metadata
        /// <summary>
        /// File-level header, read once before the per-simulation loop.
        /// </summary>
        internal struct Ssimul2Info
        {
            internal int version;
            internal string fileName;
            internal int simulationCount;
        }
        #endregion

        #region everything for a single simulation
        /// <summary>
        /// One simulation's data as read from the file; its arrays are sized from the count fields
        /// after LimitCount has bounded them.
        /// </summary>
        internal struct Ssimul2Simulation
        {
            internal string simulationName;
            internal string zeroCrossing;
            internal double batteryVoltage;
            internal double senseDelay;
            internal double senseDuration;
            internal string alternateChannelID;
            internal string alternateClockDriver;
            internal string mainClockDriver;
            internal double baseFrequency;
            /// <summary>
            /// sourceCount sizes both the source array and every state's SS2sourceParam array, so
            /// parameter j of a state belongs to source j.
            /// </summary>
            internal int sourceCount;
            internal int stateCount;
            internal int TimerCount;
            internal int TimerUnitIndex;

            internal Ssimul2Source[] source;
            internal Ssimul2State[] state;
            internal Ssimul2Timer[] Timer;
        }
        #endregion

        #region individual structs

        internal struct Ssimul2Source
        {
            internal string ChannelID;
            internal int harmonic;
            internal double sourceFrequency;
            internal string logic1Name;
            internal string logic2Name;
            internal int colorValue;
        }

        /// <summary>
        /// There is one of these per source per state; the draw states come from integers mapped
        /// through GetLogicOutDrawState.
        /// </summary>
        internal struct Ssimul2SourceParameter
        {
            internal double amplitude;
            internal double phase;
            internal ELogicOut logic1DrawState;
            internal ELogicOut logic2DrawState;

        }

        internal struct Ssimul2State
        {
            internal string stateName;
            internal string stateType;
            internal double duration;
            /// <summary>
            /// Read from the file only when stateType is PULSE; otherwise it keeps the struct
            /// default of 0.
            /// </summary>
            internal double delay;
            internal double alternateFrequency;
            internal double systemFrequency;
            internal int LRmSec;
            internal string triggerName;
            internal string TriggerEvent;
            internal Ssimul2SourceParameter[] SS2sourceParam;

        }

        internal struct Ssimul2Timer
        {
            /// <summary>
            /// Index into the test's States list; FillTimers uses it only when it falls inside that
            /// list's range.
            /// </summary>
            internal int stateNumber;
            internal string ChannelID;
            internal string triggerType;
            internal string unit;
            internal double expected;
            internal double tolerance;
            /// <summary>
            /// Zero here means the file held NoOp or a zero reading; the status logic in SS2Load
            /// treats both as no operation.
            /// </summary>
            internal double actualValue;
            internal double error;
            internal string resultStatus;
        }
        #endregion

        /// <summary>
        /// Appends one test per simulation in the file to oTestPlan, starting at ixPosition and
        /// advancing one slot for each, and adds a matching SSxTestRunInfo to cTestRunInfos.
        /// setupInstrumentCode is passed through to FillTestFromImport.
        /// </summary>
        public static void SS2Load(string filename, ProtectionSuiteTestPlan oTestPlan, List<SSxTestRunInfo> cTestRunInfos, int setupInstrumentCode, int ixPosition)
        {
            /* Open a stream and create an empty import test */
            var infile = new StreamReader(filename, Encoding.ASCII);
            // This test is created before the header is read, so conversion messages from the
            // header lines land in the first simulation's TestMessages and from there in its
            // notebook.
            var dummyTest = new StateSimulationTest();
            // The stream length serves as the upper bound for every count read below; for example,
            // a count of 5000 in a 1200-byte file becomes 1200.
            long fileLength = infile.BaseStream.Length;

            // read the .ss2file m oetadata one time, then loop the tests contained within the file
            Ssimul2Info sss2 = new Ssimul2Info();
            // The header order is fixed: version line, file name line, simulation count line.
            sss2.version = ImportSS2Version(infile, dummyTest);
            sss2.fileName = FileHelper.FileGetString(infile);
            sss2.simulationCount = LimitCount(ImportSS2SimulationCount(infile, dummyTest), fileLength);

            // build a simulation test for each test case
            string filenameBase = Path.GetFileNameWithoutExtension(filename);
            for (int t = 0; t < sss2.simulationCount; t++)
            {
                // dummyTest is set to null at the end of each pass, so every pass after the first
                // gets a fresh test instead of overwriting the one already inserted into the plan.
                if (dummyTest == null)
                {
                    dummyTest = new StateSimulationTest();
                }
                SSxTestRunInfo TestRunInfo = new SSxTestRunInfo(dummyTest);
                cTestRunInfos.Add(TestRunInfo);
                // The test is inserted before its contents are read; its label and all content are
                // filled into this same object afterwards.
                oTestPlan.InsertNewTest(dummyTest, ixPosition++);

                // import simulation test
                Ssimul2Simulation sss2sim = new Ssimul2Simulation();
                // These reads must stay in this order, since each one consumes the next line of
                // the stream.
                sss2sim.simulationName = FileHelper.FileGetString(infile);
                sss2sim.zeroCrossing = FileHelper.FileGetString(infile);
                sss2sim.batteryVoltage = ImportSS2BatteryVoltage(infile, dummyTest);
                sss2sim.senseDelay = ImportSS2SenseDelay(infile, dummyTest);
                sss2sim.senseDuration = ImportSS2SenseDuration(infile, dummyTest);
                sss2sim.alternateChannelID = FileHelper.FileGetString(infile);
                sss2sim.alternateClockDriver = FileHelper.FileGetString(infile);
                sss2sim.mainClockDriver = FileHelper.FileGetString(infile);
                sss2sim.baseFrequency = ImportSS2BaseFrequency(infile, dummyTest);
                sss2sim.sourceCount = LimitCount(ImportSS2SourceCount(infile, dummyTest), fileLength);
                // States are bounded by the file length divided by the source count, because each
                // state carries one parameter block per source. With a 10000-byte file and 4
                // sources, at most 2500 states are accepted. Math.Max keeps the divisor at 1 when
                // there are no sources.
                sss2sim.stateCount = LimitCount(ImportSS2StateCount(infile, dummyTest), fileLength / Math.Max(sss2sim.sourceCount, 1));

                sss2sim.TimerCount = LimitCount(ImportSS2TimerCount(infile, dummyTest), fileLength);

                sss2sim.TimerUnitIndex = ImportSS2TimerUnitIndex(infile, dummyTest);

                // append test count index to label
                string baseName = filenameBase;
                // Only multi-simulation files get the simulation name appended after the file base
                // name and a colon. UniqueNameTestCopy then makes the label distinct within the
                // plan.
                if (sss2.simulationCount > 1)
                {
                    baseName = string.Format("{0}: {1}", filenameBase, sss2sim.simulationName);
                }
                dummyTest.Label = oTestPlan.UniqueNameTestCopy(baseName);

                // sources
                sss2sim.source = new Ssimul2Source[sss2sim.sourceCount];
                // Each source record is six lines: channel ID, harmonic, frequency, two logic
                // names and the color value.
                for (int s = 0; s < sss2sim.sourceCount; s++)
                {
                    sss2sim.source[s].ChannelID = FileHelper.FileGetString(infile);
                    sss2sim.source[s].harmonic = ImportSS2Harmonic(infile, dummyTest);
                    sss2sim.source[s].sourceFrequency = ImportSS2SourceFrequency(infile, dummyTest);
                    sss2sim.source[s].logic1Name = FileHelper.FileGetString(infile);
                    sss2sim.source[s].logic2Name = FileHelper.FileGetString(infile);
                    sss2sim.source[s].colorValue = ImportSS2ColorValue(infile, dummyTest);
                }

                // states
                sss2sim.state = new Ssimul2State[sss2sim.stateCount];
                for (int i = 0; i < sss2sim.stateCount; i++)
                {
                    // A state record holds the name, type, duration, an optional delay, two
                    // frequencies, the LR value, the trigger name and the trigger event. It is
                    // followed by one four-line parameter block per source.
                    sss2sim.state[i].stateName = FileHelper.FileGetString(infile);
                    sss2sim.state[i].stateType = FileHelper.FileGetString(infile);
                    sss2sim.state[i].duration = ImportSS2StateDuration(infile, dummyTest);
                    // The delay line is read only for PULSE states, so for any other type the next
                    // read takes the alternate frequency line directly.
                    if (sss2sim.state[i].stateType == "PULSE") { sss2sim.state[i].delay = ImportSS2StateDelay(infile, dummyTest); }
                    sss2sim.state[i].alternateFrequency = ImportSS2StateAlternateFrequency(infile, dummyTest);
                    sss2sim.state[i].systemFrequency = ImportSS2StateSystemFrequency(infile, dummyTest);
                    sss2sim.state[i].LRmSec = ImportSS2LRmSec(infile, dummyTest);
                    sss2sim.state[i].triggerName = FileHelper.FileGetString(infile);
                    sss2sim.state[i].TriggerEvent = FileHelper.FileGetString(infile);
                    sss2sim.state[i].SS2sourceParam = new Ssimul2SourceParameter[sss2sim.sourceCount];
                    for (int j = 0; j < sss2sim.sourceCount; j++)
                    {
                        sss2sim.state[i].SS2sourceParam[j].amplitude = ImportSS2SourceAmplitude(infile, dummyTest);
                        sss2sim.state[i].SS2sourceParam[j].phase = ImportSS2SourcePhase(infile, dummyTest);
                        // The draw-state lines are read as strings here and parsed by helpers that
                        // take the text rather than the stream.
                        int stateDrawState = ImportSS2Logic1DrawState(FileHelper.FileGetString(infile), dummyTest);
                        sss2sim.state[i].SS2sourceParam[j].logic1DrawState = GetLogicOutDrawState(stateDrawState);
                        stateDrawState = ImportSS2Logic2DrawState(FileHelper.FileGetString(infile), dummyTest);
                        sss2sim.state[i].SS2sourceParam[j].logic2DrawState = GetLogicOutDrawState(stateDrawState);
                    }
                }

                // timers
                sss2sim.Timer = new Ssimul2Timer[sss2sim.TimerCount];
                for (int k = 0; k < sss2sim.TimerCount; k++)
                {
                    // Each timer record is nine lines. The error and status lines are read to keep
                    // the stream aligned, even though both values are recalculated below.
                    sss2sim.Timer[k].stateNumber = ImportSS2TimerStateNumber(infile, dummyTest);
                    sss2sim.Timer[k].ChannelID = FileHelper.FileGetString(infile);
                    sss2sim.Timer[k].triggerType = FileHelper.FileGetString(infile);
                    sss2sim.Timer[k].unit = FileHelper.FileGetString(infile);
                    sss2sim.Timer[k].expected = ImportSS2TimerExpectedTime(infile, dummyTest);
                    sss2sim.Timer[k].tolerance = ImportSS2TimerTolerance(infile, dummyTest);
                    sss2sim.Timer[k].actualValue = ImportSS2ActualValue(infile, dummyTest);
                    sss2sim.Timer[k].error = FileHelper.StringToDouble(FileHelper.FileGetString(infile));
                    sss2sim.Timer[k].resultStatus = FileHelper.FileGetString(infile);

                    // calc error and status mimic sim10                  
                    double diff = sss2sim.Timer[k].expected - sss2sim.Timer[k].actualValue;
                    sss2sim.Timer[k].error = Math.Abs(diff);
                    if (sss2sim.Timer[k].actualValue == 0)
                    {
                        sss2sim.Timer[k].resultStatus = "NoOp";  // NoOp
                        sss2sim.Timer[k].error = 0.0;
                    }
                    else if (sss2sim.Timer[k].actualValue != 0)
                    {
                        if (Math.Abs(diff) < sss2sim.Timer[k].tolerance)
                        {
                            sss2sim.Timer[k].resultStatus = "Pass";
                        }
                        else
                        {
                            sss2sim.Timer[k].resultStatus = "Fail";
                        }
                    }
                }

                // Maps the structs onto the test and stores the new TestRun in TestRunInfo, which
                // is already in cTestRunInfos.
                FillTestFromImport(dummyTest, sss2sim, TestRunInfo, setupInstrumentCode);
                
                // Messages collected while converting this simulation's fields are kept with the
                // test as a notebook entry; an empty history adds nothing.
                var messageHistory = dummyTest.TestMessages.GetAllTestMessage();
                if (messageHistory.Length > 0)
                {
                    var norLog = new Notebook();
                    norLog.Text = messageHistory;
                    dummyTest.Notebooks.Add(norLog);
                }
                dummyTest = null;   // prevent reuse
            }  // end of inner loop for N tests in file

            infile.Close();
        }

        // a count can never exceed the number of entries the file is able to hold
        private static int LimitCount(int count, long available)
        {
            // Negative counts become 0, so array sizes are never negative, and anything above
            // available is clipped to it. The cast cannot overflow because that branch runs only
            // when available is below count, which is an int. Examples: LimitCount(7, 3) is 3,
            // LimitCount(-2, 100) is 0, LimitCount(5, 100) is 5.
            if (count < 0)
            {
                return 0;
            }
            return count > available ? (int)available : count;
        }

        /// <summary>
        /// Order matters: sources and logic outputs must exist before the states refer to them by
        /// index, and states must exist before FillTimers looks up StartState by stateNumber.
        /// </summary>
        private static void FillTestFromImport(StateSimulationTest oTest, Ssimul2Simulation oImportData, SSxTestRunInfo oTestRunInfo, int setupInstrumentCode)
        {
            FillBasicTestInfo(oTest, oImportData, setupInstrumentCode);
            FillSourcesOutputsAndStates(oTest, oImportData);
            FillTimers(oTest, oImportData, oTestRunInfo);
            FixupSSimLabels(oTest);
        }

        /// <summary>
        /// Copies the imported battery voltage onto the test.
        /// </summary>
        private static void FillBasicTestInfo(StateSimulationTest oTest, Ssimul2Simulation oImportTest, int setupInstrumentCode)
        {
            oTest.SetBatteryVoltage(oImportTest.batteryVoltage);
        }
       
        private static void FillSourcesOutputsAndStates(StateSimulationTest oTest, Ssimul2Simulation oImport)
        {
            /* Sources and "Outputs" are quite similar, but there are two separate lists in each test */
            for (int i = 0; i < oImport.source.Length; i++)
            {
                // The converted ID is written back into the source array, which oImport shares
                // with the caller, so the L2 loop and the state loop below both see the converted
                // ID.
                oImport.source[i].ChannelID = ConvertSpecialF2CurrentChannelIDs(oImport.source[i].ChannelID);
                var importedSource = oImport.source[i];
                string id = importedSource.ChannelID;

                //Create new source if this is a pair of current        
                if (id.Length < 3)           
                {
                    // Only IDs shorter than three characters become Source objects; longer IDs get
                    // wired outputs only. Each new source starts at the test's relay nominal
                    // frequency.
                    Source oSource = new Source();
                    oSource.ParentTest = oTest;
                    oSource.ChannelID = importedSource.ChannelID;
                    oSource.CommonFrequency.CurrentValue = oTest.RelayNominalFrequency;                    
                    oTest.Sources.Add(oSource);
                }

                // wired outputs names counter measure for channels ending in L1 and L2 which can have a collision
                string newAliasTitle = string.Empty;               
                // An ID longer than three characters that ends in L1 is named from its first two
                // characters, so ABCL1 becomes AB_L1. Other IDs combine the ID with logic1Name, so
                // IA with the name X gives IA_X.
                if (id.Length > 3 && id.EndsWith("L1"))
                {
                    newAliasTitle = id.Substring(0,2) + "_L1";
                }
                else
                {
                    newAliasTitle = string.Format("{0}_{1}", importedSource.ChannelID, importedSource.logic1Name);
                }

                // One first-logic output is added per source, in source order.
                AddNewLogicOut(oTest, newAliasTitle); 
            }

            // repeat now for the L2 channels             
            foreach (Ssimul2Source s in oImport.source)
            {
                string id = s.ChannelID;
                string newAliasTitle = string.Empty;
                
                // The same naming rule applies to L2. This pass runs after every L1 output has
                // been added, so the second-logic outputs follow all the first-logic ones.
                if (id.Length > 3 && id.EndsWith("L2"))
                {
                    newAliasTitle = id.Substring(0, 2) + "_L2";
                }
                else
                {
                    newAliasTitle = string.Format("{0}_{1}", s.ChannelID, s.logic2Name);
                }
                AddNewLogicOut(oTest, newAliasTitle); 
            }

            /* StateSimulationStates are lot more complicated. They have their source parameters, 
             * but also Wired Outputs and Transitions
             */
            for (int stateIndex = 0; stateIndex < oImport.state.Length; stateIndex++)
            {
                Ssimul2State oImportState = oImport.state[stateIndex];

                StateSimulationState oState = new StateSimulationState();
                // Each state is inserted at its file position, so index stateIndex in oTest.States
                // matches the stateNumber values that timers use.
                oTest.InsertStateAt(stateIndex, oState);
                oState.Label = oImportState.stateName;
                // Duration is divided by the base frequency, so 30 with a base of 60 gives 0.5.
                // The LR value is divided by 1000, so 250 gives 0.25.
                oState.MaxDurationTime.CurrentValue = oImportState.duration / oImport.baseFrequency;
                oState.LRTime.CurrentValue = oImportState.LRmSec / 1000.0;

                int createdSourceIndex = 0;
                for (int i = 0; i < oImport.source.Length; i++)
                {
                    Ssimul2SourceParameter oImportSourceParam = oImportState.SS2sourceParam[i];
                    var importedSource = oImport.source[i];

                    if (importedSource.ChannelID.Length < 3)
                    {
                        var oSourceState = new SourceStateInfo();
                        // The frequency is the base frequency times the harmonic; for example, 60
                        // times 3 gives 180.
                        oSourceState.Frequency.CurrentValue = oImport.baseFrequency * importedSource.harmonic;
                        oSourceState.Amplitude.CurrentValue = oImportSourceParam.amplitude;
                        oSourceState.Phase.CurrentValue = oImportSourceParam.phase;
                        // Sources holds only the created sources, so it is indexed by a separate
                        // counter that advances only for IDs shorter than three characters.
                        oSourceState.Source = oTest.Sources[createdSourceIndex++];
                        oState.SourceStateInfos.Add((SourceStateInfo)oSourceState);
                    }                    

                    /* Even though most of the source stuff is skipped, 
                     * LogicOuts still generate in normal numbers */
                    oState.LogicOutValues.Add(oImportSourceParam.logic1DrawState);
                    // A Closed first-logic draw state in any state enables the default wired
                    // output at that source's index; nothing here disables it again.
                    if (oImportSourceParam.logic1DrawState == ELogicOut.Closed)
                    {
                        oTest.DefaultWiredOutputs[i].Enabled = true;
                    }
                }
                for (int i = 0; i < oImport.source.Length; i++)
                {
                    Ssimul2SourceParameter oImportSourceParam = oImportState.SS2sourceParam[i];
                    oState.LogicOutValues.Add(oImportSourceParam.logic2DrawState);
                    if (oImportSourceParam.logic2DrawState == ELogicOut.Closed)
                    {
                        // The index is offset by the source count so the second-logic entries come
                        // after the first-logic ones, matching the order in which LogicOutValues
                        // is filled.
                        oTest.DefaultWiredOutputs[i + oImport.source.Length].Enabled = true;
                    }
                }              

                // look at Trigger to make a STS
                if (oImportState.triggerName.Length > 0 || oImportState.TriggerEvent.Length > 0)
                {
                    // A transition is built when either trigger field is non-empty. Its delay is
                    // the state's delay divided by the relay nominal frequency, which gives 0 for
                    // non-PULSE states.
                    var wiredIn = GetBasicWiredInput(oTest, oImportState.triggerName, oImportState.TriggerEvent);
                    var triggerEvent = GetTriggerEvent(oImportState.TriggerEvent);

                    var newTransition = new StateTransition();                    
                    newTransition.ParentState = oState;
                    newTransition.Trigger = wiredIn;
                    newTransition.Event = triggerEvent;
                    newTransition.TransitionDelaySec.CurrentValue = oImportState.delay / oTest.RelayNominalFrequency;
                    oState.Transitions.Add(newTransition);
                }
            }           
        }

        /* Timers are the Hard part */
        private static void FillTimers(StateSimulationTest oTest, Ssimul2Simulation oImport, SSxTestRunInfo oTestRunInfo)
        {

            //   Make a TestRun
            var TestRun = new TestRun();
            // All timer results for this simulation go into this single TestPointResult, reached
            // below as index 0.
            var TestPointResult = new TestPointResult();
            TestPointResult.NoPrimaryResult(false);                 
            TestRun.TestPointResults.Add(TestPointResult);

            // store the TestRun in the run info
            oTestRunInfo.TestRun = TestRun;

            foreach (Ssimul2Timer oImportTimer in oImport.Timer)
            {
                // Skipped timers mean oTest.Timers and the result list can hold fewer entries than
                // the file's timer count.
                if (oImportTimer.ChannelID != null && oImportTimer.ChannelID.Length >= 1)
                {  //Disabled timers in an SS2 file we just don't import

                    var wiredIn = GetBasicWiredInput(oTest, oImportTimer.ChannelID, oImportTimer.triggerType);
                    var triggerEvent = GetTriggerEvent(oImportTimer.triggerType);

                    /* Time to make a Saved Timer */
                    var oTimer = new PSStateSimulTimer();
                    oTimer.ParentTest = oTest;
                    oTimer.Label = oImportTimer.ChannelID;
                    oTimer.Trigger = wiredIn;
                    oTimer.Event = triggerEvent;
                    // The expected time and the tolerance are both divided by 1E6, so 45000
                    // becomes 0.045. The tolerance is applied equally on the minus and plus sides.
                    oTimer.Expected.Value.CurrentValue = oImportTimer.expected / 1E6;
                    var oTolerance = new TolerancesAbsolute(true);
                    oTolerance.Minus.CurrentValue = oTolerance.Plus.CurrentValue = oImportTimer.tolerance / 1E6;
                    oTimer.Expected.Tolerance = oTolerance;

                    // An out-of-range state number leaves StartState unset instead of raising an
                    // error.
                    if (oImportTimer.stateNumber >= 0 && oImportTimer.stateNumber < oTest.States.Count)
                    {
                        oTimer.StartState = oTest.States[oImportTimer.stateNumber];
                    }

                    oTest.Timers.Add(oTimer);
                    var oResultInfoTimer = new ResultInfoTimer();
                    // Uses the status and actual value as recalculated in SS2Load, not the values
                    // read from the file.
                    EResultOperation operation = GetResultType(oImportTimer.resultStatus, oImportTimer.actualValue);
                    oResultInfoTimer.SetTimer(operation, oImportTimer.actualValue, oTimer);                    
                    TestRun.TestPointResults[0].TimerResults.Add(oResultInfoTimer);
                }
            }
        }

        /// <summary>
        /// Skips the first four characters of the version line and converts the rest.
        /// </summary>
        private static int ImportSS2Version(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr.Substring(4),
                5,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2VersionInvalid(TempStr),
                test.Id,
                "SS2Version");
        }

        /// <summary>
        /// Like every ImportSS2 helper, reads one line and converts it through the test's
        /// TestMessages. It passes a numeric argument, a localized message built from the raw text,
        /// the declaring type, the test Id and a field name. This one returns an int, which SS2Load
        /// stores in a double field.
        /// </summary>
        private static int ImportSS2BatteryVoltage(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                48,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2BatteryVoltageInvalid(TempStr),
                test.Id,
                "SS2BatteryVoltage");
        }
        
        private static int ImportSS2SenseDelay(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2SenseDelayInvalid(TempStr),
                test.Id,
                "SS2SenseDelay");
        }

        private static int ImportSS2SenseDuration(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2SenseDurationInvalid(TempStr),
                test.Id,
                "SS2SenseDuration");
        }

        /// <summary>
        /// The base frequency later divides every state duration, so it feeds each MaxDurationTime.
        /// </summary>
        private static double ImportSS2BaseFrequency(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                60,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, 
                SR.SS2BaseFrequencyInvalid(TempStr),
                test.Id,
                "SS2BaseFrequency");
        }

        /// <summary>
        /// SS2Load bounds the result with LimitCount against the file length, and the result also
        /// divides the bound for the state count.
        /// </summary>
        private static int ImportSS2SourceCount(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, 
                SR.SS2SourceCountInvalid(TempStr),
                test.Id,
                "SS2SourceCount");
        }

        /// <summary>
        /// SS2Load bounds the result by the file length divided by the source count.
        /// </summary>
        private static int ImportSS2StateCount(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                1,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2StateCountInvalid(TempStr),
                test.Id,
                "SS2StateCount");
        }

        /// <summary>
        /// Multiplied by the base frequency to give each source state's frequency.
        /// </summary>
        private static int ImportSS2Harmonic(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                1,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2HarmonicInvalid(TempStr),
                test.Id,
                "SS2Harmonic");
        }

        private static double ImportSS2SourceAmplitude(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, 
                SR.SS2AmplitudeInvalid(TempStr),
                test.Id,
                "SS2Amplitude");
        }

        private static double ImportSS2SourcePhase(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2PhaseInvalid(TempStr),
                test.Id,
                "SS2Phase");
        }

        /// <summary>
        /// Divided by the base frequency in FillSourcesOutputsAndStates.
        /// </summary>
        private static double ImportSS2StateDuration(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2StateDurationInvalid(TempStr),
                test.Id,
                "SS2StateDuration");
        }

        /// <summary>
        /// Called only for PULSE states.
        /// </summary>
        private static double ImportSS2StateDelay(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2StateDelayInvalid(TempStr),
                test.Id,
                "SS2StateDelay");
        }

        private static double ImportSS2StateAlternateFrequency(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                60,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2AlternateFrequencyInvalid(TempStr),
                test.Id,
                "SS2AlternateFrequency");
        }

        private static double ImportSS2StateSystemFrequency(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                60,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2SystemFrequencyInvalid(TempStr),
                test.Id,
                "SS2SystemFrequency");
        }

        private static int ImportSS2TimerUnitIndex(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                1,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2TimerUnitIndexInvalid(TempStr),
                test.Id,
                "SS2TimerUnitIndex");
        }

        /// <summary>
        /// Matched against oTest.States indices in FillTimers.
        /// </summary>
        private static int ImportSS2TimerStateNumber(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2TimerStateNumberInvalid(TempStr),
                test.Id,
                "SS2TimerStateNumber");
        }

        /// <summary>
        /// Both callers read this line right after the file name line.
        /// </summary>
        private static int ImportSS2SimulationCount(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                1,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, 
                SR.SS2SimulationCountInvalid(TempStr),
                test.Id,
                "SS2SimulationCount");
        }

        /// <summary>
        /// Takes a line that has already been read, unlike the stream-based helpers; the resulting
        /// integer then goes through GetLogicOutDrawState.
        /// </summary>
        private static int ImportSS2Logic1DrawState(string configLine, TestBase test)
        {
            return test.TestMessages.TryStringToInt(configLine,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, 
                SR.SS2Logic1DrawStateInvalid(configLine),
                test.Id,
                "SS2Logic1DrawState");
        }

        private static int ImportSS2Logic2DrawState(string configLine, TestBase test)
        {
            return test.TestMessages.TryStringToInt(configLine,
                1,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, 
                SR.SS2Logic2DrawStateInvalid(configLine),
                test.Id,
                "SS2Logic2DrawState");

        }

        /// <summary>
        /// Divided by 1E6 in FillTimers and compared against the actual value in SS2Load.
        /// </summary>
        private static double ImportSS2TimerExpectedTime(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2TimerExpectedTimeInvalid(TempStr),
                test.Id,
                "SS2TimerExpectedTime");
        }

        private static double ImportSS2TimerTolerance(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2TimerToleranceInvalid(TempStr),
                test.Id,
                "SS2TimerTolerance");
        }

        private static double ImportSS2SourceFrequency(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(TempStr,
                60,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2SourceFrequencyInvalid(TempStr),
                test.Id,
                "SS2SourceFrequency");
        }

        /// <summary>
        /// Divided by 1000 when it is set as the state's LRTime.
        /// </summary>
        private static int ImportSS2LRmSec(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                1,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2LRmSecInvalid(TempStr),
                test.Id,
                "SS2LRmSec");
        }

        /// <summary>
        /// The literal NoOp maps to 0, which the status logic in SS2Load turns back into a NoOp
        /// result; any other text is converted as an int.
        /// </summary>
        private static int ImportSS2ActualValue(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            if (TempStr == "NoOp")
            {
                return 0;
            }
            else
            {
                return test.TestMessages.TryStringToInt(TempStr,
                    1,
                    System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                    SR.SS2ActualValueInvalid(TempStr),
                    test.Id,
                    "SS2ActualValue");
            }
        }

        /// <summary>
        /// SS2Load bounds the result with LimitCount before sizing the Timer array.
        /// </summary>
        private static int ImportSS2TimerCount(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                1,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2TimerCountInvalid(TempStr),
                test.Id,
                "SS2TimerCount");
        }

        /// <summary>
        /// The last line of each source record; it must stay after the two logic names to keep the
        /// stream aligned.
        /// </summary>
        private static int ImportSS2ColorValue(StreamReader inStream, TestBase test)
        {
            string TempStr = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(TempStr,
                0,
                System.Reflection.MethodBase.GetCurrentMethod().DeclaringType,
                SR.SS2ColorValueInvalid(TempStr),
                test.Id,
                "SS2ColorValue");
        }
    }
}
