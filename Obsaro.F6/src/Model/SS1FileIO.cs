/*
 * Reads a line-based ASCII simulation file and turns each simulation block in it into a
 * StateSimulationTest, which is inserted into a test plan along with a run-info record that holds
 * the imported timer results. SS1Load reads the version line and then hands the file name to one
 * of two loaders. Each loader opens its own reader and walks the file strictly in order: header
 * first, then for each simulation its settings, sources, logic outputs, states and timers. Each
 * loader fills the private structs below as an intermediate copy and then calls
 * FillTestFromImport, which maps them onto the test model in a fixed order. Every parsed field
 * goes through a small Import helper that hands the text, a default value and an error message to
 * the test's TestMessages parser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;

using Obsaro.F6.LocalizedStrings;
using Obsaro.Util;
using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
	/// <summary>
	/// All members are static, and the stream position is the only state the read steps share.
	/// Every read must therefore stay in file order, because adding or dropping one read shifts
	/// every later field.
	/// </summary>
	public sealed class SS1FileIO : FileIOBase
	{
        /// <summary>
        /// A text line that ends the file early. The pre-version-5 loader stops reading simulations
        /// or timers when this line appears in place of a simulation name or a timer channel ID.
        /// ImportSS1ChannelID passes it through without validation so that check can still see it.
        /// </summary>
        private const string FILE_END_MARKER = "**XX**F";

		/// <summary>
		/// Private so the class cannot be instantiated from outside; it is used only through its
		/// static members.
		/// </summary>
		private SS1FileIO()
		{
		}

		#region Structures

		// Data structures for the different SS1 import data.
        internal struct SsimulInfo
        {
            /// <summary>
            /// Parsed from the first line once its first four characters are dropped. Values below
            /// 5 select the older loader, and within that loader the values 1 and 3 switch on extra
            /// fields.
            /// </summary>
            internal int version;
            /// <summary>
            /// Upper bound for the simulation loop; the pre-version-5 loader can stop sooner on the
            /// end marker.
            /// </summary>
            internal int simulationCount;
            internal string fileName;
        }

        internal struct SsimulSimulation
        {
            internal string simulationName;
            internal string zeroCrossing;
            internal int batteryVoltage;
            internal int senseDelay;
            internal int senseDuration;
            internal string alternateChannelID;
            internal string alternateClockDriver;
            internal string mainClockDriver;
            internal double baseFrequency;
            /// <summary>
            /// Sizes both the source array and every state's sourceParam array, so the two always
            /// have matching lengths within one simulation.
            /// </summary>
            internal int sourceCount;
            /// <summary>
            /// Read only in the version 5 format. It sizes logicOutput and each state's
            /// logicOutParam, and FillSourcesOutputsAndStates creates this many wired outputs.
            /// </summary>
            internal int logicOutputCount;
            internal int stateCount;
            /// <summary>
            /// Read only in version 5; the older format always uses a fixed three timer slots.
            /// </summary>
            internal int TimerCount;
            internal SsimulSource[] source;
            internal SsimulState[] state;
            internal SsimulTimer[] Timer;
            internal SsimulLogicOutput[] logicOutput;
        }

        internal struct SsimulSource
        {
            /// <summary>
            /// Channel IDs shorter than three characters become sources. Longer ones become logic
            /// outputs in the older format and are skipped in version 5.
            /// </summary>
            internal string ChannelID;
            /// <summary>
            /// Multiplied by the base frequency to give the source's frequency in each state, e.g.
            /// 60 * 3 = 180.
            /// </summary>
            internal int harmonic;
        }

        internal struct SsimulLogicOutput
        {
            internal string logicOutputName;
            /// <summary>
            /// Only its first character matters: 'Y' marks the matching wired output as inverted.
            /// </summary>
            internal string invert;
        }

        // Data for one state.
        internal struct SsimulState
        {
            internal string stateName;
            /// <summary>
            /// In the older loader, only the value "PULSE" makes it read a state delay line.
            /// Version 5 does not read this field.
            /// </summary>
            internal string stateType;
            /// <summary>
            /// Divided by the simulation's base frequency to give the state's maximum duration.
            /// </summary>
            internal double duration;
            internal double delay;
            internal double alternateFrequency;
            internal double systemFrequency;
            /// <summary>
            /// Read in version 5 so the stream stays in step, but the state's LR time is set to 0
            /// regardless.
            /// </summary>
            internal double LRmSec;
            internal string triggerName;
            /// <summary>
            /// Stays null in the older format, and that is what keeps that format from creating
            /// state transitions.
            /// </summary>
            internal string triggerEvent;
            /// <summary>
            /// Indexed in the same order as SsimulSimulation.source.
            /// </summary>
            internal SsimulSourceParameter[] sourceParam;
            internal SsimulLogicOutputParameter[] logicOutParam;
        }

        internal struct SsimulSourceParameter
        {
            internal double amplitude;
            internal double phase;
        }

        internal struct SsimulLogicOutputParameter
        {
            internal int logicOutputValue;
        }

        // Data for one Timer.
        internal struct SsimulTimer
        {
            /// <summary>
            /// Index into the test's states for the timer's start state; values out of range leave
            /// the start state unset.
            /// </summary>
            internal int stateNumber;
            internal string ChannelID;
            /// <summary>
            /// type1 to type3 choose the trigger only when triggerType is blank, which is always
            /// the case in the older format.
            /// </summary>
            internal string type1;
            internal string type2;
            internal string type3;
            internal string triggerType;
            internal double delay;
            internal double duration;
            /// <summary>
            /// The expected time and both tolerances are multiplied by 1000 when copied onto the
            /// timer.
            /// </summary>
            internal double expectedTime;
            internal double plusTolerance;
            internal double minusTolerance;
            internal string toleranceUnits;
            /// <summary>
            /// Zero means no result, and the loaders then force TimerResult to "NoOp".
            /// </summary>
            internal double resultValue;
            internal string dateOfTest;
            internal string timeOfTest;
            internal string dateOfSatelliteTest;
            internal string timeOfSatelliteTest;
            internal string unit;
            internal double resultError;
            /// <summary>
            /// The loaders always recompute this from resultValue, resultError and minusTolerance,
            /// so any text read into it from a version 5 file is overwritten.
            /// </summary>
            internal string TimerResult;
        }

        #endregion

        /// <summary>
        /// Counts the number of simulation tests contained in the .ss1 file
        /// </summary>
        /// <param name="filename">.ss1 file to check</param>
        /// <returns>The number of simulation tests in the state simulation test.</returns>
        public static int CountInnerTests(string filename)
        {
            // Reads only the header: the version line, the file name line that every version above
            // 0 carries, then the simulation count.
            StreamReader inStream = new StreamReader(filename, Encoding.ASCII);
            // Gives the Import helpers a test to record messages on; it is thrown away afterwards.
            StateSimulationTest dummyTest = new StateSimulationTest();
			try
			{
				int version = ImportSS1Version(inStream, dummyTest);
				// Version 0 has no file name line, as in the older loader, so for that version the
				// count follows the version line directly.
				if (version > 0) //all versions of SS1 have 2 lines
				{
					string junkLine = FileHelper.FileGetString(inStream);	// discard label
				}
				return ImportSS1SimulationCount(inStream, dummyTest);
			}
			catch
			{
				// Any exception thrown while reading the header, such as from a version line
				// shorter than four characters, gives 0. The reader itself is opened before the
				// try, so a failure to open still propagates.
				return 0;
			}
			finally
			{
				// Closes the reader whether the count was read or an exception was swallowed.
				inStream.Close();
			}
        }

        public static void SS1Load(
            string filename,
            ProtectionSuiteTestPlan oTestPlan,
            List<SSxTestRunInfo> cTestRunInfos,
            int setupInstrumentCode,
            int ixPosition)
        {
            // This reader only peeks at the version; each loader reopens the file by name and
            // reads it from the start.
            StreamReader inStream = new StreamReader(filename, Encoding.ASCII);
            // This object becomes the first simulation's test. The loaders receive the reference
            // by value and null only their own copy, so the label fallback below applies to that
            // first test.
            StateSimulationTest oTest = new StateSimulationTest();
            int version = ImportSS1Version(inStream, oTest);
            // Versions 0 to 4 go to the older loader. Version 5 and above, and any value produced
            // through the parse default of 5, go to the version 5 loader.
            if ( version < 5 )
            {
                SS1LoadPrevVersion(filename, oTestPlan, oTest, cTestRunInfos, setupInstrumentCode, ixPosition);
            }
            else
            {
                SS1LoadVersion5(filename, oTestPlan, oTest, cTestRunInfos, setupInstrumentCode, ixPosition);
            }

            // If the first simulation's name line was blank or whitespace, the label becomes the
            // file name without its extension, e.g. "relay.ss1" gives "relay".
            if ( string.IsNullOrWhiteSpace(oTest.Label) )
            {
                oTest.Label = Path.GetFileNameWithoutExtension(filename);
            }

            inStream.Close();
            inStream = null;

        }

        #region Previous version SS1 load
        /// <summary>
        /// Process pre-version 5 simulation test file
        /// </summary>
        /// <param name="filename">File to read</param>
        /// <param name="oTest">Existing state simulation test</param>
        private static void SS1LoadPrevVersion(
            string filename, 
            ProtectionSuiteTestPlan oTestPlan, 
            StateSimulationTest oTest, 
            List<SSxTestRunInfo> cTestRunInfos, 
            int setupInstrumentCode, 
            int ixPosition)
        {
            // Reused as the loop index for sources, states and timers.
            int j;
            SsimulInfo ssimulInfo = new SsimulInfo();

            StreamReader inStream = new StreamReader(filename, Encoding.ASCII);
            // Read again because this reader starts at the top of the file; the version decides
            // which optional fields below are present.
            ssimulInfo.version = ImportSS1Version(inStream, oTest);

            // Versions 1 and up have a file name line; version 0 goes straight to the simulation
            // count.
            if (ssimulInfo.version >= 1)
            {
                ssimulInfo.fileName = FileHelper.FileGetString(inStream);
            }

            ssimulInfo.simulationCount = ImportSS1SimulationCount(inStream, oTest);

            for (int i = 0; i < ssimulInfo.simulationCount; i++)
            {
                // Each simulation block starts with its name line. The end marker here ends the
                // loop early, even if fewer blocks than the declared count have been read.
                string simulationName = FileHelper.FileGetString(inStream);

                if (simulationName == FILE_END_MARKER)
                { 
                    break; 
                }

                // The first pass uses the test passed in from SS1Load. Later passes start with
                // null, set at the bottom of the loop, and get a fresh test.
                if (oTest == null)
                {
                    oTest = new StateSimulationTest();
                }

                // The run info and the plan entry are added before the block is parsed, so if a
                // later read throws, the test is already in the plan. ixPosition is a local copy,
                // so consecutive simulations land at consecutive positions after the caller's
                // starting index.
                SSxTestRunInfo oTestRunInfo = new SSxTestRunInfo(oTest);
                cTestRunInfos.Add(oTestRunInfo);

                // Add the new test to the test plan
                oTestPlan.InsertNewTest(oTest, ixPosition++);

                SsimulSimulation ssimulSimulation = new SsimulSimulation();
                ssimulSimulation.simulationName = simulationName;

                // Version 1 adds zero crossing, battery voltage, sense delay and sense duration,
                // in that order. Version 3 also adds the alternate channel line and the two clock
                // driver lines.
                if (ssimulInfo.version >= 1)
                {
                    ssimulSimulation.zeroCrossing = FileHelper.FileGetString(inStream);
                    ssimulSimulation.batteryVoltage = ImportSS1BatteryVoltage(inStream, oTest);
                    ssimulSimulation.senseDelay = ImportSS1SenseDelay(inStream, oTest);
                    ssimulSimulation.senseDuration = ImportSS1SenseDuration(inStream, oTest);
                    if (ssimulInfo.version >= 3)
                    {
                        ssimulSimulation.alternateChannelID = FileHelper.FileGetString(inStream);
                        ssimulSimulation.alternateClockDriver = FileHelper.FileGetString(inStream);
                        ssimulSimulation.mainClockDriver = FileHelper.FileGetString(inStream);
                    }
                }

                // Base frequency, source count and state count are present in every version and
                // always come in this order.
                ssimulSimulation.baseFrequency = ImportSS1BaseFrequency(inStream, oTest);
                ssimulSimulation.sourceCount = ImportSS1SourceCount(inStream, oTest);
                ssimulSimulation.stateCount = ImportSS1StateCount(inStream, oTest);
                // Sources are listed before states because each state then lists one amplitude and
                // phase pair per source, in the same order.
                ssimulSimulation.source = new SsimulSource[ssimulSimulation.sourceCount];

                for (j = 0; j < ssimulSimulation.sourceCount; j++)
                {
                    ssimulSimulation.source[j].ChannelID = FileHelper.FileGetString(inStream);
                    ssimulSimulation.source[j].harmonic = ImportSS1Harmonic(inStream, oTest);
                }

                ssimulSimulation.state = new SsimulState[ssimulSimulation.stateCount];

                // For each state: name, type, an amplitude and phase per source, duration, an
                // optional delay, and for version 1 and up the alternate and system frequencies.
                for (j = 0; j < ssimulSimulation.stateCount; j++)
                {
                    ssimulSimulation.state[j].stateName = FileHelper.FileGetString(inStream);
                    ssimulSimulation.state[j].stateType = FileHelper.FileGetString(inStream);
                    ssimulSimulation.state[j].sourceParam = new SsimulSourceParameter[ssimulSimulation.sourceCount];

                    for (int a = 0; a < ssimulSimulation.sourceCount; a++)
                    {
                        ssimulSimulation.state[j].sourceParam[a].amplitude = ImportSS1SourceAmplitude(inStream, oTest);
                        ssimulSimulation.state[j].sourceParam[a].phase = ImportSS1SourcePhase(inStream, oTest);

                    }

                    ssimulSimulation.state[j].duration = ImportSS1StateDuration(inStream, oTest);

                    // The delay line exists only for PULSE states; for any other type, delay stays
                    // 0.0.
                    if (ssimulSimulation.state[j].stateType == "PULSE")
                    {
                        ssimulSimulation.state[j].delay = ImportSS1StateDelay(inStream, oTest);
                    }

                    if (ssimulInfo.version >= 1)
                    {
                        ssimulSimulation.state[j].alternateFrequency = ImportSS1StateAlternateFrequency(inStream, oTest);
                        ssimulSimulation.state[j].systemFrequency = ImportSS1StateSystemFrequency(inStream, oTest);
                    }
                }

                if (ssimulInfo.version >= 1)
                {
                    // The older format always reserves three timer slots. Slots after an early end
                    // marker keep a null ChannelID and are skipped by FillTimers.
                    int mits = 3;
                    ssimulSimulation.Timer = new SsimulTimer[mits];

                    for (j = 0; j < mits; j++)
                    {
                        // In this format the state number line comes before the channel ID;
                        // version 5 reverses the two.
                        ssimulSimulation.Timer[j].stateNumber = ImportSS1StateNumber(inStream, oTest);
                        string sourceName = ImportSS1ChannelID(inStream, oTest);
                        // An end marker in the channel ID position stops timer reading. The state
                        // number just read stays in this slot, but the slot is still skipped later
                        // because its ChannelID is null.
                        if (sourceName == FILE_END_MARKER)
                        {
                            break;
                        }
                        ssimulSimulation.Timer[j].ChannelID = sourceName;
                        ssimulSimulation.Timer[j].type1 = FileHelper.FileGetString(inStream);
                        ssimulSimulation.Timer[j].type2 = FileHelper.FileGetString(inStream);

                        if (ssimulInfo.version >= 3)
                        {
                            ssimulSimulation.Timer[j].type3 = FileHelper.FileGetString(inStream);

                            // Version 3 and up packs the result into one space-separated line: the
                            // value first, then optional date and time tokens. A value token that
                            // does not parse goes through ImportSS1TimerPart with 0 as its
                            // default.
                            string v5line = FileHelper.FileGetString(inStream);
                            string[] v5parts = v5line.Split(' ');

                            ssimulSimulation.Timer[j].resultValue = ImportSS1TimerPart(v5parts[0], oTest);
                            // With four or more tokens, token 1 is the date and tokens 2 and 3
                            // form the time, with token 3 left-padded to three characters. For
                            // example, "0.045", "D", "10:11:12", "PM" give resultValue 0.045 and
                            // time "10:11:12 PM". With six or more tokens, the satellite date
                            // comes from token 3 and the satellite time from tokens 4 and 5.
                            if (v5parts.Length > 3)
                            {
                                ssimulSimulation.Timer[j].dateOfTest = v5parts[1];
                                ssimulSimulation.Timer[j].timeOfTest = v5parts[2] + v5parts[3].PadLeft(3);
                            }
                            if (v5parts.Length > 5)
                            {
                                ssimulSimulation.Timer[j].dateOfSatelliteTest = v5parts[3];
                                ssimulSimulation.Timer[j].timeOfSatelliteTest = v5parts[4] + v5parts[5].PadLeft(3);
                            }

                            ssimulSimulation.Timer[j].unit = FileHelper.FileGetString(inStream);
                        }
                        // Versions below 3 never read a result, so resultValue stays 0.0 and every
                        // timer becomes "NoOp". This format never reads resultError or
                        // minusTolerance either, so both are 0.0, and any nonzero result compares
                        // 0.0 <= 0.0 and becomes "Pass".
                        if (ssimulSimulation.Timer[j].resultValue == 0.0)
                        {
                            ssimulSimulation.Timer[j].TimerResult = "NoOp";
                            ssimulSimulation.Timer[j].resultError = 0.0;
                        }
                        else if (ssimulSimulation.Timer[j].resultValue != 0.0)
                        {
                            if (ssimulSimulation.Timer[j].resultError <= ssimulSimulation.Timer[j].minusTolerance)
                            {
                                ssimulSimulation.Timer[j].TimerResult = "Pass";
                            }
                            else
                            {
                                ssimulSimulation.Timer[j].TimerResult = "Fail";
                            }
                        }
                    }
                }

                // false tells the fill step to turn long channel IDs into logic outputs instead of
                // skipping them.
                FillTestFromImport(oTest, ssimulSimulation, oTestRunInfo, setupInstrumentCode, false);

                // Any test messages collected for this test are copied into a notebook on it, but
                // only when at least one exists.
                string allMsgs = oTest.TestMessages.GetAllTestMessage();
                if (allMsgs.Length > 0)
                {
                    Notebook oNote = new Notebook();
                    oNote.Text = allMsgs;
                    oTest.Notebooks.Add(oNote);
                }
                // Makes the next pass create a new test rather than refill this one.
                oTest = null;
            }

            inStream.Close();
        }

        #endregion

        #region V5 SS1 load

        /// <summary>
        /// Reads the version 5 layout, in which every field is always present and the counts for
        /// logic outputs and timers come from the file.
        /// </summary>
        private static void SS1LoadVersion5(
            string filename,
            ProtectionSuiteTestPlan oTestPlan,
            StateSimulationTest oTest,
            List<SSxTestRunInfo> cTestRunInfos,
            int setupInstrumentCode,
            int ixPosition)
        {
            string tempString;

            var ssimulInfo = new SsimulInfo();
            // One struct is reused for all simulations. Every field used later is reassigned and
            // every array reallocated for each block, so nothing carries over from one simulation
            // to the next.
            var ssimulSimulation = new SsimulSimulation();

            StreamReader inStream = new StreamReader(filename, Encoding.ASCII);

            // The version line is read here only to move past it; the file name line follows.
            ssimulInfo.version = ImportSS1Version(inStream, oTest);
            ssimulInfo.fileName = FileHelper.FileGetString(inStream);
            ssimulInfo.simulationCount = ImportSS1SimulationCount(inStream, oTest);

            // No end marker is checked here, so the loop reads exactly simulationCount blocks.
            for (int i = 0; i < ssimulInfo.simulationCount; i++)
            {
                if (oTest == null)
                {
                    oTest = new StateSimulationTest();
                }

                SSxTestRunInfo oTestRunInfo = new SSxTestRunInfo(oTest);
                cTestRunInfos.Add(oTestRunInfo);

                // Add the new test to the test plan
                oTestPlan.InsertNewTest(oTest, ixPosition++);

                ssimulSimulation.simulationName = FileHelper.FileGetString(inStream);
                ssimulSimulation.zeroCrossing = FileHelper.FileGetString(inStream);
                ssimulSimulation.batteryVoltage = ImportSS1BatteryVoltage(inStream, oTest);
                ssimulSimulation.senseDelay = ImportSS1SenseDelay(inStream, oTest);
                ssimulSimulation.senseDuration = ImportSS1SenseDuration(inStream, oTest);
                ssimulSimulation.alternateChannelID = FileHelper.FileGetString(inStream);
                ssimulSimulation.alternateClockDriver = FileHelper.FileGetString(inStream);
                ssimulSimulation.mainClockDriver = FileHelper.FileGetString(inStream);
                ssimulSimulation.baseFrequency = ImportSS1BaseFrequency(inStream, oTest);
                // Version 5 stores a single alternate frequency per simulation. It is read here,
                // between the base frequency and the counts, and copied into every state below.
                double stateAlternativeFrequency = ImportSS1StateAlternateFrequency(inStream, oTest);
                // The four counts come in this fixed order and size every array that follows.
                ssimulSimulation.sourceCount = ImportSS1SourceCount(inStream, oTest);
                ssimulSimulation.logicOutputCount = ImportSS1LogicOutputCount(inStream, oTest);
                ssimulSimulation.stateCount = ImportSS1StateCount(inStream, oTest);
                ssimulSimulation.TimerCount = ImportSS1TimerCount(inStream, oTest);
                ssimulSimulation.source = new SsimulSource[ssimulSimulation.sourceCount];

                for (int isrc = 0; isrc < ssimulSimulation.sourceCount; isrc++)
                {
                    ssimulSimulation.source[isrc].ChannelID = FileHelper.FileGetString(inStream);
                    ssimulSimulation.source[isrc].harmonic = ImportSS1Harmonic(inStream, oTest);
                }

                // Logic output definitions, each a name and an invert flag, come after the sources
                // and before the states.
                ssimulSimulation.logicOutput = new SsimulLogicOutput[ssimulSimulation.logicOutputCount];
                for (int iLogicOut = 0; iLogicOut < ssimulSimulation.logicOutputCount; iLogicOut++)
                {
                    ssimulSimulation.logicOutput[iLogicOut].logicOutputName = FileHelper.FileGetString(inStream);
                    ssimulSimulation.logicOutput[iLogicOut].invert = FileHelper.FileGetString(inStream);
                }
                
                ssimulSimulation.state = new SsimulState[ssimulSimulation.stateCount];

                for (int isxstate = 0; isxstate < ssimulSimulation.stateCount; isxstate++)
                {
                    ssimulSimulation.state[isxstate].stateName = FileHelper.FileGetString(inStream);
                    // Within a state: name, an amplitude and phase per source, one value per logic
                    // output, then duration, delay, LR time, trigger name and trigger event.
                    ssimulSimulation.state[isxstate].sourceParam = new SsimulSourceParameter[ssimulSimulation.sourceCount];

                    for (int isrc = 0; isrc < ssimulSimulation.sourceCount; isrc++)
                    {
                        ssimulSimulation.state[isxstate].sourceParam[isrc].amplitude = ImportSS1SourceAmplitude(inStream, oTest);
                        ssimulSimulation.state[isxstate].sourceParam[isrc].phase = ImportSS1SourcePhase(inStream, oTest);
                    }

                    ssimulSimulation.state[isxstate].logicOutParam = new SsimulLogicOutputParameter[ssimulSimulation.logicOutputCount];
                    for (int iLogicOut = 0; iLogicOut < ssimulSimulation.logicOutputCount; iLogicOut++)
                    {
                        ssimulSimulation.state[isxstate].logicOutParam[iLogicOut].logicOutputValue = ImportSS1LogicOutputValue(inStream, oTest);
                    }

                    ssimulSimulation.state[isxstate].duration = ImportSS1StateDuration(inStream, oTest);
                    ssimulSimulation.state[isxstate].delay = ImportSS1StateDelay(inStream, oTest);
                    // Every state gets the one alternate frequency read at the simulation level.
                    ssimulSimulation.state[isxstate].alternateFrequency = stateAlternativeFrequency;
                    ssimulSimulation.state[isxstate].LRmSec = ImportSS1LRmSec(inStream, oTest);
                    ssimulSimulation.state[isxstate].triggerName = FileHelper.FileGetString(inStream);
                    ssimulSimulation.state[isxstate].triggerEvent = FileHelper.FileGetString(inStream);
                }

                // A TimerCount of 0 gives an empty array, and FillTimers then adds no timers.
                ssimulSimulation.Timer = new SsimulTimer[ssimulSimulation.TimerCount];

                for (int iMits = 0; iMits < ssimulSimulation.TimerCount; iMits++)
                {
                    // The channel ID is read raw here, without the ImportSS1ChannelID checks.
                    ssimulSimulation.Timer[iMits].ChannelID = FileHelper.FileGetString(inStream);
                    ssimulSimulation.Timer[iMits].stateNumber = ImportSS1StateNumber(inStream, oTest);
                    ssimulSimulation.Timer[iMits].triggerType = FileHelper.FileGetString(inStream);
                    ssimulSimulation.Timer[iMits].delay = ImportSS1TimerDelay(inStream, oTest);
                    ssimulSimulation.Timer[iMits].duration = ImportSS1TimerDuration(inStream, oTest);
                    ssimulSimulation.Timer[iMits].expectedTime = ImportSS1TimerExpectedTime(inStream, oTest);
                    ssimulSimulation.Timer[iMits].plusTolerance = ImportSS1TimerPlusTolerance(inStream, oTest);
                    ssimulSimulation.Timer[iMits].minusTolerance = ImportSS1TimerMinusTolerance(inStream, oTest);
                    ssimulSimulation.Timer[iMits].toleranceUnits = FileHelper.FileGetString(inStream);
                    // The result line may be blank. In that case resultValue and the date and time
                    // fields keep their defaults (0.0 and null), which makes the timer "NoOp".
                    tempString = FileHelper.FileGetString(inStream);
                    if (tempString.Length > 0)
                    {
                        string[] tempParts = tempString.Split(' ');
                        ssimulSimulation.Timer[iMits].resultValue = ImportSS1TimerPart(tempParts[0], oTest);
                        // In this format the time tokens are taken singly. Three or more tokens
                        // give the date at 1 and the time at 2; five or more also give the
                        // satellite date at 3 and time at 4. For example, "0.045 D T" sets the
                        // result, date and time but no satellite fields.
                        if (tempParts.Length > 2)
                        {
                            ssimulSimulation.Timer[iMits].dateOfTest = tempParts[1];
                            ssimulSimulation.Timer[iMits].timeOfTest = tempParts[2];
                        }
                        if (tempParts.Length > 4)
                        {
                            ssimulSimulation.Timer[iMits].dateOfSatelliteTest = tempParts[3];
                            ssimulSimulation.Timer[iMits].timeOfSatelliteTest = tempParts[4];
                        }
                    }
                    ssimulSimulation.Timer[iMits].unit = FileHelper.FileGetString(inStream);
                    ssimulSimulation.Timer[iMits].resultError = ImportSS1ResultError(inStream, oTest);
                    // This text is read to move the stream forward; the block below replaces it in
                    // every case.
                    ssimulSimulation.Timer[iMits].TimerResult =FileHelper.FileGetString(inStream);

                    // For example, resultValue 0.05, resultError 0.002 and minusTolerance 0.003
                    // give "Pass", since 0.002 <= 0.003, while a resultError of 0.004 gives
                    // "Fail". A resultValue of 0.0 gives "NoOp" and clears resultError.
                    if (ssimulSimulation.Timer[iMits].resultValue == 0.0)
                    {
                        ssimulSimulation.Timer[iMits].TimerResult = "NoOp";
                        ssimulSimulation.Timer[iMits].resultError = 0.0;
                    }
                    else if (ssimulSimulation.Timer[iMits].resultError <= ssimulSimulation.Timer[iMits].minusTolerance)
                    {
                        ssimulSimulation.Timer[iMits].TimerResult = "Pass";
                    }
                    else
                    {
                        ssimulSimulation.Timer[iMits].TimerResult = "Fail";
                    }
                }

                // true makes the fill step skip long channel IDs and build wired outputs from the
                // logic output section instead.
                FillTestFromImport(oTest, ssimulSimulation, oTestRunInfo, setupInstrumentCode, true);

                oTest = null;
            }

            inStream.Close();
        }

        #endregion

        #region Convert to new format from data structures

        /// <summary>
        /// Sources and states are created before FillTimers, which looks up each timer's start
        /// state by index in the test's states. FixupSSimLabels runs last, over the finished test.
        /// </summary>
        private static void FillTestFromImport(
            StateSimulationTest oTest, 
            SsimulSimulation oImportData,
            SSxTestRunInfo oTestRunInfo, 
            int setupInstrumentCode,
            bool bIsVersion5)
        {
            // Basic test information                             
            FillBasicTestInfo(oTest, oImportData, setupInstrumentCode);

            // Sources, states and state information
            FillSourcesOutputsAndStates(oTest, oImportData, bIsVersion5);
            
            // Timers
            FillTimers(oTest, oImportData, oTestRunInfo);

            // Fix any old sourcenames.
            FileIOBase.FixupSSimLabels(oTest);
        }

        /// <summary>
        /// Fill basic information to SSimTest from imported SS1 data
        /// </summary>
        /// <param name="oTest">The state simulation test to fill in</param>
        /// <param name="oSim">The imported state simulaion test</param>
        /// <param name="setupInstrumentCode">The instrument type setup from the user</param>
        private static void FillBasicTestInfo(StateSimulationTest oTest, SsimulSimulation oSim, int setupInstrumentCode)
        {
            // The label comes from the simulation name line, and SS1Load later replaces a blank
            // label only for the first test. The battery voltage is converted from the file's
            // integer to a double.
            oTest.Label = oSim.simulationName;
            oTest.SetBatteryVoltage(Convert.ToDouble(oSim.batteryVoltage));
        }

        /// <summary>
        /// Fills the sources, outputs (for pre version 5) and states of the SSimTest
        /// </summary>
        /// <param name="oTest">The test to fill</param>
        /// <param name="oImport">The imported simulaiton test</param>
        /// <param name="bIsVersion5">True if imported version is version 5 or higher</param>
        private static void FillSourcesOutputsAndStates(StateSimulationTest oTest, SsimulSimulation oImport, bool bIsVersion5)
        {
            // Setup sources and previous version wired outputs (logic outputs).
            for (int iSrc = 0; iSrc < oImport.source.Length; iSrc++)
            {
                //fix up the label, because the old simulation files used arbitrary naming
                oImport.source[iSrc].ChannelID = FileIOBase.ConvertSpecialF2CurrentChannelIDs(oImport.source[iSrc].ChannelID);

                // The converted ID was written back into the import array. The state loop below
                // reads that same array, because the struct copy still refers to it, so both loops
                // classify each channel by the converted ID.
                string setName = oImport.source[iSrc].ChannelID;
                // IDs under three characters become sources at the relay nominal frequency. In the
                // older format, longer IDs become logic outputs named with an underscore after the
                // second character, e.g. "XYZ1" becomes "XY_Z1"; in version 5 they are dropped.
                if (setName.Length < 3)
                {
                    Source oSrc = new Source();
                    oSrc.ParentTest = oTest;
                    oSrc.ChannelID = setName;
                    oSrc.CommonFrequency.CurrentValue = oTest.RelayNominalFrequency;
                    oTest.Sources.Add(oSrc);
                }
                else if (!bIsVersion5)
                {
                    // Create a wired output 
                    FileIOBase.AddNewLogicOut(oTest, setName.Substring(0, 2) + "_" + setName.Substring(2));
                }
            }

            // Setup logic outputs for version 5 imports
            if (bIsVersion5 )
            {
                // Setup the logic outputs
                for (int iOut = 0; iOut < oImport.logicOutputCount; iOut++)
                {
                    // Version 5 adds one logic output per declared count, each with an empty name;
                    // the names read from the file are not passed here.
                    FileIOBase.AddNewLogicOut(oTest, string.Empty);
                }
            }

            // Setup the states
            for (int iSxState = 0; iSxState < oImport.state.Length; iSxState++)
            {
                SsimulState oState = oImport.state[iSxState];
                StateSimulationState oNewState = new StateSimulationState();
                // Each state is inserted at its file index, so file order is kept; timer state
                // numbers later index into this order.
                oTest.InsertStateAt(iSxState, oNewState);

                // Set state values
                oNewState.Label = oState.stateName;
                // The maximum duration below is duration divided by base frequency, e.g. 30 / 60 =
                // 0.5. Because this is double division, a base frequency of 0 gives Infinity or
                // NaN rather than an exception. LR time is always set to 0.
                int iTestSrc = 0;
                ((FormulaHolder<double>)oNewState.MaxDurationTime).CurrentValue = oState.duration / oImport.baseFrequency;
                ((FormulaHolder<double>)oNewState.LRTime).CurrentValue = 0;
                
                for (int iSrc = 0; iSrc < oImport.source.Length; iSrc++)
                {
                    SsimulSourceParameter oSourceParam = oState.sourceParam[iSrc];
                    SsimulSource oSrc = oImport.source[iSrc];
                    // The same three-character test as in the first loop decides whether this
                    // amplitude and phase pair drives a source state or a logic value, so sources
                    // and parameters stay in step.
                    if (oSrc.ChannelID.Length < 3)
                    {
                        // Add the source state for Amp, Freq and Angle
                        SourceStateInfo oSouStateInfo = new SourceStateInfo();
                        // Sources holds only the short channel IDs, so a separate count of
                        // those is used as the index.
                        oSouStateInfo.Source = oTest.Sources[iTestSrc++];
                        // For example, a base of 50 and a harmonic of 3 give 150.
                        oSouStateInfo.Frequency.CurrentValue = oImport.baseFrequency * oSrc.harmonic;
                        ((FormulaHolder<double>)oSouStateInfo.Amplitude).CurrentValue = oSourceParam.amplitude;
                        oSouStateInfo.Phase.CurrentValue = oSourceParam.phase;
                        oNewState.SourceStateInfos.Add(oSouStateInfo);
                    }
                    else if (!bIsVersion5)
                    {
                        // Older files store a logic output's setting as a source amplitude:
                        // anything above 0 closes it, and 0 or negative leaves it open. The
                        // running count of values in this state serves as the wired output index,
                        // so the n-th long channel ID maps to the n-th wired output.
                        ELogicOut val = oSourceParam.amplitude > 0 ? ELogicOut.Closed : ELogicOut.Open;
                        oNewState.LogicOutValues.Add(val);
                        if (val == ELogicOut.Closed)
                        {
                            // A wired output is enabled as soon as any state closes it and is
                            // never disabled here.
                            oTest.DefaultWiredOutputs[oNewState.LogicOutValues.Count - 1].Enabled = true;
                        }
                    }
                }

                // Set all wired outputs
                if (bIsVersion5)
                {
                    // The same index is used on logicOutParam and logicOutput, which are sized by
                    // logicOutputCount, so the wired outputs must not outnumber that count.
                    for (int iOut = 0; iOut < oTest.DefaultWiredOutputs.Count; iOut++)
                    {
                        // Find the wired output value
                        int setValue = oState.logicOutParam[iOut].logicOutputValue;

                        // Set the invert
                        var invert = oImport.logicOutput[iOut].invert.Length > 0 && oImport.logicOutput[iOut].invert[0] == 'Y';
                        // Rewritten for each state, always with the same value from the logic
                        // output definition.
                        oTest.DefaultWiredOutputs[iOut].IsInvert = invert;
                        
                        // Set the logical value
                        ELogicOut val = (setValue == 1) ? ELogicOut.Closed : ELogicOut.Open;
                        // Only 1 closes the output; 0, a blank line (read as 0) and any other
                        // number leave it open.
                        oNewState.LogicOutValues.Add(val);
                        if (val == ELogicOut.Closed)
                        {
                            oTest.DefaultWiredOutputs[iOut].Enabled = true;
                        }
                    }
                }
                
                // triggerEvent stays null in the older format, so only version 5 files create
                // transitions.
                if (oState.triggerEvent != null)
                {
                    // Either a trigger name or a trigger event is enough; if both are empty the
                    // state has no transition.
                    if (oState.triggerName.Length > 0 || oState.triggerEvent.Length > 0)
                    {
                        WiredInput oTrigger = GetBasicWiredInput(oTest, oState.triggerName, oState.triggerEvent);
                        ETriggerEvent oEvent = GetTriggerEvent(oState.triggerEvent);

                        // Set the transition information (move on to next state)
                        StateTransition oTran = new StateTransition();
                        // The transition delay below is delay divided by base frequency, e.g. 6 /
                        // 60 = 0.1.
                        oTran.ParentState = oNewState;
                        oTran.Trigger = oTrigger;
                        oTran.Event = oEvent;
                        ((FormulaHolder<double>)oTran.TransitionDelaySec).CurrentValue = oState.delay / oImport.baseFrequency;

                        oNewState.Transitions.Add(oTran);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one TestRun with a single TestPointResult that collects a result for each timer
        /// created, and attaches it to the run info the loader already added to its list.
        /// </summary>
        private static void FillTimers(StateSimulationTest oTest, SsimulSimulation oImport, SSxTestRunInfo oTestRunInfo)
        {
            TestRun oTestRun = new TestRun();
            TestPointResult oTPResult = new TestPointResult();
            oTPResult.NoPrimaryResult(false);
            oTestRun.TestPointResults.Add(oTPResult);
            oTestRunInfo.TestRun = oTestRun;

            // Iterating over an array of structs yields copies, so nothing here changes the import
            // data.
            foreach (SsimulTimer iTimer in oImport.Timer)
            {
                // A slot with a null ChannelID (after an end marker) or an empty one (an invalid
                // ID cleared by ImportSS1ChannelID) produces no timer and no result.
                if (null != iTimer.ChannelID && iTimer.ChannelID.Length >= 1)
                {
                    WiredInput oInput;
                    ETriggerEvent oTriggerEvent;

                    // A blank triggerType, which is always the case in the older format, selects
                    // the three type fields; version 5 uses its single trigger type.
                    if (string.IsNullOrWhiteSpace(iTimer.triggerType))
                    {
                        oInput = GetBasicWiredInput(oTest, iTimer.ChannelID, iTimer.type1, iTimer.type2, iTimer.type3);
                        oTriggerEvent = GetTriggerEvent(iTimer.type1, iTimer.type2, iTimer.type3);
                    }
                    else
                    {
                        oInput = GetBasicWiredInput(oTest, iTimer.ChannelID, iTimer.triggerType);
                        oTriggerEvent = GetTriggerEvent(iTimer.triggerType);
                    }
                    PSStateSimulTimer oStateSimulTimer = new PSStateSimulTimer();

                    oStateSimulTimer.ParentTest = oTest;
                    oStateSimulTimer.Label = iTimer.ChannelID;
                    oStateSimulTimer.Trigger = oInput;
                    oStateSimulTimer.Event = oTriggerEvent;
                    // Times are multiplied by 1000, e.g. an expected time of 0.045 with tolerances
                    // of 0.005 becomes 45 with tolerances of 5.
                    oStateSimulTimer.Expected.Value.CurrentValue = 1000 * iTimer.expectedTime;

                    TolerancesAbsolute oExpectedTolerance = new TolerancesAbsolute(true);
                    oExpectedTolerance.Minus.CurrentValue = 1000 * iTimer.minusTolerance;
                    oExpectedTolerance.Plus.CurrentValue = 1000 * iTimer.plusTolerance;
                    oStateSimulTimer.Expected.Tolerance = oExpectedTolerance;

                    // A state number outside 0 to States.Count - 1 leaves the start state unset,
                    // with no message. The state number helper passes 1 as its default.
                    if (iTimer.stateNumber >= 0 && iTimer.stateNumber < oTest.States.Count)
                    {
                        oStateSimulTimer.StartState = (StateSimulationState)oTest.States[iTimer.stateNumber];
                    }

                    oTest.Timers.Add(oStateSimulTimer);

                    ResultInfoTimer oResultInfoTimer = new ResultInfoTimer();

                    // Convert Old Result type to new result type.
                    EResultOperation oResultType = GetResultType(iTimer.TimerResult, iTimer.resultValue);

                    // Stores the result type from GetResultType together with the resultValue as
                    // read and the new timer. Each result is appended to the single test point
                    // created above.
                    oResultInfoTimer.SetTimer(oResultType, iTimer.resultValue, oStateSimulTimer);
                    oTestRun.TestPointResults[0].TimerResults.Add(oResultInfoTimer);
                }
            }
        }

        #endregion

        #region Log and Handle StreamReader parsing errors

        /// <summary>
        /// Import the SS1 file version number
        /// default = 5
        /// </summary>
        private static int ImportSS1Version(StreamReader inStream, TestBase test)
        {
            // The first four characters of the version line are dropped and the rest is parsed
            // with 5 as the default. A line shorter than four characters makes Substring throw
            // ArgumentOutOfRangeException, and a line of exactly four leaves an empty string to
            // parse.
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value.Substring(4), 
                5, 
                MethodBase.GetCurrentMethod().DeclaringType, 
                SR.SS1VersionInvalid(value), 
                test.Id, 
                "SS1Version");
        }

        /// <summary>
        /// Import the SS1 Battery Voltage
        /// default = 48
        /// </summary>
        private static int ImportSS1BatteryVoltage(StreamReader inStream, TestBase test)
        {
            // Each Import helper below follows this pattern: read one line, then pass it to the
            // test's TestMessages parser along with a default value, the declaring type, a message
            // built from the raw text, the test's Id and a field name. Battery voltage passes 48
            // as its default.
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value, 
                defaultValue: 48, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1BatteryVoltageInvalid(value), 
                testId: test.Id, 
                fieldName: "SS1BatteryVoltage");
        }

        /// <summary>
        /// Import the SS1 Battery Sense Delay
        /// default = 0
        /// </summary>
        private static int ImportSS1SenseDelay(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value,
                defaultValue: 0,
                callingType: MethodBase.GetCurrentMethod().DeclaringType,
                parseError: SR.SS1SenseDelayInvalid(value),
                testId: test.Id,
                fieldName: "SS1SenseDelay");
        }

        /// <summary>
        /// Import the SS1 Battery Sense Duration 
        /// default = 0
        /// </summary>
        private static int ImportSS1SenseDuration(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value,
                defaultValue: 0,
                callingType: MethodBase.GetCurrentMethod().DeclaringType,
                parseError: SR.SS1SenseDurationInvalid(value),
                testId: test.Id,
                fieldName: "SS1SenseDuration");
        }

        /// <summary>
        /// Import the SS1 simulation base frequency value. 
        /// default to 60.0
        /// </summary>
        private static double ImportSS1BaseFrequency(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 60.0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1BaseFrequencyInvalid(value), 
                testId: test.Id,
                fieldName: "SS1BaseFrequency");
        }

        /// <summary>
        /// Import the number of SS1 sources used in simulation test
        /// default is 0. 
        /// </summary>
        private static int ImportSS1SourceCount(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1SourceCountInvalid(value), 
                testId: test.Id,
                fieldName: "SS1SourceCount");
        }

        /// <summary>
        /// Import the name of the SS1 channel ID
        /// default value is EMPTY_STRING
        /// </summary>
        /// <returns>The Imported Channel ID. If the ChannelID is not valid EMPTY_STRING</returns>
        private static string ImportSS1ChannelID(StreamReader inStream, TestBase test)
        {
            // Empty lines and the end marker are returned unchecked so callers can tell them apart
            // from real IDs. Anything that fails IsValidChannelID is reported as an information
            // message and replaced by an empty string, which FillTimers then skips.
            string retVal = FileHelper.FileGetString(inStream);
            if (retVal == string.Empty || retVal == FILE_END_MARKER)
            {
            	return retVal;
            }
            if (!IsValidChannelID(retVal))
            {
                string ErrorMsg = SR.SS1SourceNameInvalid(retVal);
                test.TestMessages.AddInformationMessage(ErrorMsg, test.Id, "ChannelID");
                retVal = string.Empty;
            }
            return retVal;
        }

        /// <summary>
        /// Import the number of SS1 states in simulation test
        /// default = 1
        /// </summary>
        private static int ImportSS1StateCount(StreamReader inStream, TestBase test)
        {
            // State count passes 1 as its default, not 0.
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value, 
                defaultValue: 1, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1StateCountInvalid(value), 
                testId: test.Id,
                fieldName: "SS1StateCount");
        }

        /// <summary>
        /// default = 1
        /// </summary>
        private static int ImportSS1Harmonic(StreamReader inStream, TestBase test)
        {
            // With the default harmonic of 1, a source's frequency equals the base frequency.
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value, 
                defaultValue: 1, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1HarmonicInvalid(value), 
                testId: test.Id,
                fieldName: "SS1Harmonic");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static double ImportSS1SourceAmplitude(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1AmplitudeInvalid(value), 
                testId: test.Id,
                fieldName: "SS1Amplitude");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static double ImportSS1SourcePhase(StreamReader inStream, TestBase test)
        {
           string value =  FileHelper.FileGetString(inStream);
           return test.TestMessages.TryStringToDouble(
                value,
                defaultValue: 0,
                callingType: MethodBase.GetCurrentMethod().DeclaringType,
                parseError: SR.SS1PhaseInvalid(value),
                testId: test.Id,
                fieldName: "SS1Phase");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static double ImportSS1StateDuration(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1StateDurationInvalid(value), 
                testId: test.Id,
                fieldName: "SS1StateDuration");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static double ImportSS1StateDelay(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1StateDelayInvalid(value), 
                testId: test.Id,
                fieldName: "SS1StateDelay");
        }

        /// <summary>
        /// default = 60
        /// </summary>
        private static double ImportSS1StateAlternateFrequency(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 60, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1AlternateFrequencyInvalid(value), 
                testId: test.Id,
                fieldName: "SS1AlternateFrequency");
        }

        /// <summary>
        /// default = 60
        /// </summary>
        private static double ImportSS1StateSystemFrequency(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value,
                defaultValue: 60,
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1SystemFrequencyInvalid(value), 
                testId: test.Id,
                fieldName: "SS1SystemFrequency");
        }

        /// <summary>
        /// default = 1
        /// </summary>
        private static int ImportSS1StateNumber(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value, 
                defaultValue: 1, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1StateNumberInvalid(value), 
                testId: test.Id,
                fieldName: "SS1StateNumber");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static double ImportSS1TimerPart(string inString, TestBase test)
        {
            // Takes a token that has already been split rather than reading a line, because the
            // result value shares its line with date and time tokens.
            return test.TestMessages.TryStringToDouble(
                inString, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1TimerInvalid(inString), 
                testId: test.Id,
                fieldName: "SS1Timer");
        }

        /// <summary>
        /// default = 1
        /// </summary>
        private static int ImportSS1SimulationCount(StreamReader inStream, TestBase test)
        {   
            // Passes 1 as its default; CountInnerTests returns whatever this yields.
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value, 
                defaultValue: 1, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1SimulationCountInvalid(value), 
                testId: test.Id,
                fieldName: "SS1SimulationCount");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static double ImportSS1TimerDelay(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1TimerDelayInvalid(value), 
                testId: test.Id,
                fieldName: "SS1TimerDelay");
        }

        /// <summary>
        /// default = 1
        /// </summary>
        private static double ImportSS1TimerDuration(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 1, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1TimerDurationInvalid(value), 
                testId: test.Id,
                fieldName: "SS1TimerDuration");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static double ImportSS1TimerExpectedTime(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1TimerExpectedTimeInvalid(value), 
                testId: test.Id,
                fieldName: "SS1TimerExpectedTime");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static double ImportSS1TimerPlusTolerance(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1TimerPlusToleranceInvalid(value), 
                testId: test.Id,
                fieldName: "SS1TimerPlusTolerance");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static double ImportSS1TimerMinusTolerance(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1TimerMinusToleranceInvalid(value), 
                testId: test.Id,
                fieldName: "SS1TimerMinusTolerance");
        }

        /// <summary>
        /// default = 1
        /// </summary>
        private static double ImportSS1LRmSec(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 1, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1LRmSecInvalid(value), 
                testId: test.Id,
                fieldName: "SS1LRmSec");
        }

        /// <summary>
        /// default = 1
        /// </summary>
        private static int ImportSS1LogicOutputCount(StreamReader inStream, TestBase test)
        {
            // Passes 1 as its default, like ImportSS1TimerCount. Whatever this returns is the
            // number of logic output entries the loader reads next.
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value, 
                defaultValue: 1,
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1LogicOutputCountInvalid(value), 
                testId: test.Id,
                fieldName: "SS1LogicOutputCount");
        }

        /// <summary>
        /// default = 1
        /// </summary>
        private static int ImportSS1TimerCount(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToInt(
                value, 
                defaultValue: 1, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1TimerCountInvalid(value), 
                testId: test.Id,
                fieldName: "SS1TimerCount");
        }

        /// <summary>
        /// default = 0
        /// </summary>
        private static int ImportSS1LogicOutputValue(StreamReader inStream, TestBase test)
        {
            string value = FileHelper.FileGetString(inStream);
            // A blank value returns 0 directly, before the parser, so a blank line never reaches
            // the parse-error path and reads as open.
            if (value.Length < 1)
            { 
                return 0; 
            }

            return test.TestMessages.TryStringToInt(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1LogicOutputValueInvalid(value), 
                testId: test.Id,
                fieldName: "SS1LogicOutputValue");
        }

        /// <summary>
        /// Import the SS1 timer result error
        /// default = 0
        /// </summary>
        private static double ImportSS1ResultError(StreamReader inStream, TestBase test)
        {
            // This error value is compared with minusTolerance in the version 5 loader to choose
            // "Pass" or "Fail".
            string value = FileHelper.FileGetString(inStream);
            return test.TestMessages.TryStringToDouble(
                value, 
                defaultValue: 0, 
                callingType: MethodBase.GetCurrentMethod().DeclaringType, 
                parseError: SR.SS1ResultErrorInvalid(value), 
                testId: test.Id,
                fieldName: "SS1ResultError");
        }
       
        /// <summary>
        /// Check if the given channel ID is a valid State simluation name. 
        /// </summary>
        /// <param name="ChannelID"></param>
        /// <returns>True if the ChannelsID is some type of valid Name. ! NOTE: Just checks type. Does not Check Content</returns>
        private static bool IsValidChannelID(string ChannelID)
        {
            // Channel ID must have atleast one channel type and the channel type must be valid. 
            if (ChannelID.Length < 2){ return false; }

            // Only the first character is compared, and against whole tokens, so only
            // single-character tokens in SR.VoltageAndCurrentTypes can match; the rest of the ID
            // is not checked. Because of the length check above, a one-character ID is rejected
            // even when its character matches.
            foreach(string validStart in SR.VoltageAndCurrentTypes.Split('|'))
            {
                if (Convert.ToString(ChannelID[0]) == validStart)
                    return true;
            }

            return false;
        }
      

        #endregion
    }
}
