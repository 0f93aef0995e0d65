/*
 * Runs F6 protection tests on F2K instruments. A static factory picks a driver from the configured
 * device numbers. Each Run overload follows the same path: keep the runner, load the
 * configuration, possibly move the master role, convert the F6 test into a Model.Test, validate it
 * against a macro name, then build a Sequence that starts with an instrument reset and run it.
 * Results go back into the F6 test, and failures are reported through the TestRunner. The manual
 * ramp overload adds a polling loop fed by user creep actions, which arrive through an event into
 * a nested state object kept in a static field and shared under a lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.Communications;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Converters.Tests;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F2K.Driver.Sequencers;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Validation;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using Obsaro.F6.UI;
using Obsaro.Infrastructure;
using Obsaro.Units;
using EActionType = Obsaro.F2K.Driver.Enumerations.EActionType;
using State = Obsaro.F2K.Driver.Model.State;

namespace Obsaro.F2K.Driver
{
    /// <summary>
    /// The members marked virtual (configuration loading, battery, reset, cleanup) are the points a
    /// derived driver can override. The Run overloads are not virtual, so every driver shares their
    /// control flow and exception mapping.
    /// </summary>
    internal class DriverBase
    {
        /// <summary>
        /// Backing field read by the cancellation lambda each time it is invoked, so a sequence
        /// always checks the runner that is current at that moment, not the one current when the
        /// lambda was made.
        /// </summary>
        private TestRunner _runner;
        private Sequence _currentSequence;
        /// <summary>
        /// Static, so it is shared by every DriverBase instance. It is set by the manual ramp Run
        /// and is also the object both the polling loop and HandleCreepAction lock on.
        /// </summary>
        private static CreepState CurrentCreepState;

        #region Properties
        /// <summary>
        /// Filled only by LoadCurrentConfiguration. It is read by EnsureActionSourceOnMaster and
        /// passed to the converters, so it must be loaded before either runs.
        /// </summary>
        public Configuration CurrentConfiguration { get; protected set; }

        internal TestRunner Runner
        {
            get
            {
                return _runner;
            }
            // Assigning a runner rewires the current sequence's cancellation check. Together with
            // the CurrentSequence setter, this keeps the callback hooked up whichever of the two
            // is assigned first.
            private set
            {
                _runner = value;
                if (CurrentSequence != null)
                {
                    CurrentSequence.IsTestCancelledByUser = () => _runner.CancellationPending;
                }
            }
        }

        /// <summary>
        /// Progress callback given to the transient playback sequencer. It copies waveform and
        /// coefficient positions onto the runner, maps the sequencer status to a runner progress
        /// level and forwards the message and state.
        /// </summary>
        private void UpdateProgress(ProgressInformation info)
        {
            Runner.CurrentPoint = info.CurrentWaveform;
            Runner.CurrentSample = info.CurrentCoefficient;

            // Any status not listed in the switch (for example plain running) stays at Running.
            ETestProgress progressLevel = ETestProgress.Running;
            switch (info.Status)
            {
                case ProgressInformation.EStatus.Done:
                    progressLevel = ETestProgress.Done;
                    break;

                case ProgressInformation.EStatus.Error:
                    progressLevel = ETestProgress.Error;
                    break;

                case ProgressInformation.EStatus.WaveformUpload:
                    progressLevel = ETestProgress.Download;
                    break;
            }

            // The error flag is derived separately from the level, so NotifyStatus receives both
            // the Error level and a true flag for the same case.
            bool isError = info.Status == ProgressInformation.EStatus.Error;

            Runner.NotifyStatus(Runner.CurrentTest, progressLevel, info.Message, info.CurrentWaveform, info.CurrentState, isError);
        }

        private void UpdateDownloadProgress(int currentPoint, int currentSample)
        {
            Runner.CurrentPoint = 0;
            Runner.CurrentSample = 0;
        }

        #endregion Properties

        #region Properties
        internal Sequence CurrentSequence
        {
            get { return _currentSequence; }
            // The value must not be null once a runner exists, because the cancellation callback
            // is assigned onto it. Every Run overload assigns a fresh Sequence after setting
            // Runner, so the new sequence gets the callback.
            set
            {
                _currentSequence = value;
                if (_runner != null)
                    _currentSequence.IsTestCancelledByUser = () => _runner.CancellationPending;
            }
        }
        #endregion Properties
        #region Constructors

        /// <summary>
        /// Starts with an empty sequence while _runner is still null. The callback is attached
        /// later, when a Run overload sets Runner.
        /// </summary>
        internal DriverBase()
        {
            CurrentSequence = new Sequence();
        }
        #endregion Constructors

        #region Methods

        /// <summary>
        /// Returns null when any configured device number is outside the supported set. It also
        /// returns null when the configuration lists no instruments, because then none of the Any
        /// checks match.
        /// </summary>
        internal static DriverBase CreateDriver(Configuration configuration)
        {
            List<short> supportedDevices = new List<short>() { 2251, 2252, 2253 };

            // Distinct device numbers minus the supported ones. For instruments 2251, 2251 and
            // 2300 this gives {2300}, so the method returns null.
            List<short> devices = configuration.Instruments.Select(x => x.DeviceNumber).Distinct().ToList();
            List<short> difference = devices.Except(supportedDevices).ToList();

            if (difference.Any())
            {
                return null;
            }

            // The checks run in the order 2253, 2252, 2251, and the first number present in the
            // configuration decides which branch creates the driver.
            if (configuration.Instruments.Any(x => x.DeviceNumber == 2253))
            {
                return new F2253Driver();
            }
            if (configuration.Instruments.Any(x => x.DeviceNumber == 2252))
            {
                return new F2253Driver();
            }
            if (configuration.Instruments.Any(x => x.DeviceNumber == 2251))
            {
                return new F2253Driver();
            }
            return null;
        }

        /// <summary>
        /// Static variant: reads the configuration without storing it, so CurrentConfiguration on
        /// any instance is unchanged.
        /// </summary>
        internal static Configuration RetrieveCurrentConfiguration()
        {
            return PrepareInstrumentHelper.DetermineCurrentConfiguration();
        }

        /// <summary>
        /// Stores the configuration and returns it. Callers either use the return value or read
        /// CurrentConfiguration afterwards, and both refer to the same object.
        /// </summary>
        internal virtual Configuration LoadCurrentConfiguration()
        {
            CurrentConfiguration = PrepareInstrumentHelper.DetermineCurrentConfiguration();
            return CurrentConfiguration;
        }

        /// <summary>
        /// No-op in the base driver; a derived driver overrides it to act.
        /// </summary>
        internal virtual void TurnBatteryOn(int voltage)
        {
        }

        /// <summary>
        /// Built fresh on each call and appended at the front of every Run's sequence. The order is
        /// initialize, abort, take control, then reset sources and timer.
        /// </summary>
        internal virtual Sequence ResetInstrument()
        {
            Sequence sequence = new Sequence();
            sequence.Append(PrepareInstrumentHelper.InitializeInstrument());
            sequence.Append(PrepareInstrumentHelper.Abort());
            sequence.Append(PrepareInstrumentHelper.TakeControl());
            sequence.Append(PrepareInstrumentHelper.ResetSourcesAndTimer());
            return sequence;
        }

        /// <summary>
        /// Only acts in autorun mode. Otherwise the master setup chosen outside the driver is left
        /// as it is.
        /// </summary>
        internal void EnsureActionSourceOnMaster(ResponseTestBase f6Test)
        {
            if (!Runner.IsAutorun) return;
            
            // A null trigger passes null to the parser, which leads to the "no specific action
            // source" case further down.
            ELogicalNames? actionSource = LogicalNamesConverter.TryParse(f6Test.ParentTest.SenseInput1.Trigger != null ? f6Test.ParentTest.SenseInput1.Trigger.Label : null);
            // A trigger already on the master needs no change, so it is handled like an
            // unspecified source: only the primary source has to be found.
            if (actionSource == ELogicalNames.Master)
                actionSource = null; // No need to re-assert a valid configuration

            // Let's check if current configuration already has the necessary
            Obsaro.F6.Model.Source source = f6Test.GetPrimarySource(CurrentConfiguration.ListOfSourcesOnMaster);
            // The master is kept when the test's primary source is among its sources and either no
            // action source is required or the master also has it.
            if (source != null)
            {
                // Otherwise, including when the master lacks the primary source, the method goes
                // on to search the other instruments.
                if ((actionSource == null) || CurrentConfiguration.ListOfSourcesOnMaster.Contains(actionSource.Value)) // Swe use null here when there's not specified source
                    return; // Ok! This is good
            }

            // Finding out what device has the necessary action source
            foreach (F2KInstrument instrument in CurrentConfiguration.Instruments.Where(x => !x.IsMaster))
            {
                // The instrument's source names are converted to logical names so they can be
                // compared with the action source and passed to GetPrimarySource.
                List<ELogicalNames> sourceOnInstrument = instrument.Sources.Select(LogicalNamesConverter.FromString).ToList();
                source = f6Test.GetPrimarySource(sourceOnInstrument);
                if (source != null)
                {
                    if ((actionSource == null) || sourceOnInstrument.Contains(actionSource.Value)) // Swe use null here when there's not specified source
                    {
                        // The first non-master instrument that satisfies both conditions becomes
                        // master, chosen by the primary source's channel. The configuration is
                        // then reloaded so the converters see the new master. If no instrument
                        // qualifies, nothing changes.
                        PrepareInstrumentHelper.SetMasterInstrument(LogicalNamesConverter.FromString(source.ChannelID));
                        LoadCurrentConfiguration();
                        return; // Gotcha!
                    }
                }
            }
        }

        /// <summary>
        /// Older overload working on the converted test. Unlike the other overload it does not
        /// reload the configuration after switching master, and it reports the switch through its
        /// return value.
        /// </summary>
        [Obsolete("Use the version that takes ResponseTestBase test instead")]
        internal bool EnsureActionSourceOnMaster(Model.Test test)
        {
            // If not autorun then we don’t care
            if (Runner.IsAutorun)
            {
                // Collects the distinct symbols of every action source across all states of the
                // test.
                List<string> actionSources = test.States.SelectMany(state => state.Sources).Where(a => a.IsActionSource).Select(a => LogicalNamesConverter.ToSymbol(a.Name)).Distinct().ToList();
                ELogicalNames logicalName;
                // Switches only when there is at least one action source, the master has none of
                // them, and the first symbol parses as an ELogicalNames value. In every other case
                // it returns false.
                if ((actionSources.Any()) && !test.CurrentConfiguration.FindMaster().Sources.Where(ms => actionSources.Contains(ms)).Any() && Enum.TryParse(actionSources.First(), out logicalName))
                {
                    PrepareInstrumentHelper.SetMasterInstrument(logicalName);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Single-shot response test. The sequencer gets f6Test.AddResult directly and reports
        /// results into the F6 test while the sequence runs. Returns true only when the whole try
        /// block completes.
        /// </summary>
        internal bool Run(ResponseTestSingle f6Test, TestRunner runner)
        {

            Model.Test test = null;
            bool success = false;
            try
            {
                // Must come first: EnsureActionSourceOnMaster reads Runner.IsAutorun, and setting
                // the runner wires the cancellation check.
                Runner = runner;
                LoadCurrentConfiguration();
                // Runs before conversion so that a master change, and the reload it triggers, is
                // already reflected in CurrentConfiguration when the converter reads it.
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestSingleConverter.Convert(f6Test, CurrentConfiguration);
                // The rule set is chosen by the parent test's macro name in upper case.
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);
                // A new Sequence is assigned after Runner, so the setter attaches the cancellation
                // callback to it.
                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestSingleSequencer sequencer = new ResponseTestSingleSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test, f6Test.AddResult));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                CurrentSequence.Run();
                // Reached only when the sequence returns normally. Every catch below leaves
                // success false.
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                // Validation failures go to the runner with the validator's result, and no result
                // is added to the F6 test.
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                // A source failure records a NoData result so the test point is not left without
                // an entry.
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (Exception ex)
            {
                // The general catch must stay last, because C# rejects a base-type catch placed
                // before the more specific exception types.
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                // Runs on every path. When the failure happened before conversion, test is still
                // null here.
                Cleanup(test);
            }
            return success;
        }

        /// <summary>
        /// State simulation test. It never moves the master, validates under the fixed name
        /// "SSIMUL", and reads timer results after the whole sequence has run.
        /// </summary>
        internal bool Run(StateSimulationTest f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;
                Configuration config = LoadCurrentConfiguration();
                test = StateSimulationConverter.Convert(f6Test, config);
                F2KValidator.Instance.Validate(test, "SSIMUL", true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                // The sequencer calls back with each state index, which is forwarded as the
                // current state in a Running notification.
                CurrentSequence.Append(new StateSimulationSequencer(stateIndex =>
                                                {
                                                    Runner.NotifyStatus(f6Test, ETestProgress.Running, string.Empty, 0, (int)stateIndex);
                                                }).BuildSequence(test));

                Runner.NotifyStatus(f6Test, ETestProgress.Running);
                // The returned messages are kept because the timer values are read from them
                // below.
                List<MessageBase> dataAndTcc = CurrentSequence.Run();

                // Completion code is not stored at the moment.

                /* The TimerValueRequest are sent after all states are executed thus the reason for this retrieval afterward. */
                List<Message<TimerValueRequest>> timerValues = dataAndTcc.Select(msg => new { MsgBase = msg, TimerMsg = msg as Message<TimerValueRequest> })
                                                                    .Where(a => a.TimerMsg != null)
                                                                    .Select(a => a.TimerMsg).ToList();

                // With no timers there is nothing to report and the test still counts as
                // successful.
                if (f6Test.Timers.Count != 0)
                {
                    for (int i = 0; i < f6Test.Timers.Count; i++)
                    {
                        PSStateSimulTimer timer = f6Test.Timers[i] as PSStateSimulTimer;
                        if (timer != null)
                        {
                            // The index counts every entry in Timers, including ones that are not
                            // PSStateSimulTimer. If entry 0 is another type, no timer is reported
                            // as the set timer.
                            bool isSet = i == 0; // i=0 -> Initial Timer, The rest will be Transient Timers
                            // A timer is matched to the first TimerValueRequest whose sender,
                            // converted to a symbol, equals the timer's F2K source name.
                            Message<TimerValueRequest> timerMsg = timerValues.Where(r => LogicalNamesConverter.ToSymbol(r.Header.From) == timer.GetF2kSourceName()).FirstOrDefault();

                            // A missing message and a zero reading are both reported as
                            // TimeNotMeasured with value 0.
                            if (timerMsg == null || timerMsg.Data.TimerValue == 0)
                                f6Test.AddTimerResult(isSet, timer, 0, EResultOperation.TimeNotMeasured);
                            else
                            {
                                // The raw reading is divided by one million, so 2500000 gives 2.5.
                                double result = timerMsg.Data.TimerValue / 1000000.0;
                                f6Test.AddTimerResult(isSet, timer, result, timerMsg.Data.TimerValue == 10 ? EResultOperation.SenseHit : EResultOperation.Normal);
                            }
                        }
                    }
                }

                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test, vEx.Result);
            }
            catch (F2KSetupException)
            {
                // Setup failures report a source error with zero values and add no timer results.
                runner.NotifySourceError(f6Test, 0, 0); // Sends 0, 0 becasue there is no point to report....
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test, ex.Message);
            }
            catch (Exception ex)
            {
                // This overload reports ex.ToString(), which includes the exception type and stack
                // trace, where the other overloads send only ex.Message.
                runner.NotifyException(f6Test, ex.ToString());
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }

        /// <summary>
        /// Multi-point response test. Results are routed through a TestRunnerAdapter instead of
        /// straight into the F6 test.
        /// </summary>
        internal bool Run(ResponseTestMultiple f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;

                // The adapter is given the parent test, the number of test points, the runner and
                // the F6 AddResult, and its AddResult is what the sequencer calls.
                TestRunnerAdapter adapter = new TestRunnerAdapter(f6Test.ParentTest, f6Test.TestPoints.Count(), runner, f6Test.AddResult);

                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestMultipleConverter.Convert(f6Test, CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestMultipleSequencer sequencer = new ResponseTestMultipleSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test, adapter.AddResult));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                CurrentSequence.Run();
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }

        /// <summary>
        /// Virtual so a derived driver can change teardown. The base passes the converted test,
        /// possibly null, to the cleanup helper with true as the second argument.
        /// </summary>
        internal virtual void Cleanup(Model.Test test)
        {
            CleanupInstrumentHelper.Cleanup(test, true);
        }

        /// <summary>
        /// Timed smooth ramp. The result is a time, taken from the instrument timer and converted
        /// into the units of the test's expected value.
        /// </summary>
        internal bool Run(ResponseTestRampTimedSmooth f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;

                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestRampSmoothConverter.Convert(f6Test, CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestRampTimedSmoothSequencer sequencer = new ResponseTestRampTimedSmoothSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                List<MessageBase> dataAndTcc = CurrentSequence.Run();

                // Takes the first test completion code among the returned messages. Only a Normal
                // status leads to a time measurement.
                Message<TestCompletionCode> testCompletionCode = dataAndTcc.Select(item => new { MsgBase = item, TCC = item as Message<TestCompletionCode> })
                                                                    .Where(a => a.TCC != null)
                                                                    .Select(a => a.TCC)
                                                                    .FirstOrDefault();

                if (testCompletionCode.Data.StatusCode == ECompletionStatusCodes.Normal)
                {

                    /*If timer value cant be found, its because the timer's instrument didn't see the frequency to start and hence didn't send the message to its timer.*/
                    Message<TimerValueRequest> timerValueRequestMsgs = dataAndTcc.Select(item => new { MsgBase = item, TimerMsg = item as Message<TimerValueRequest> })
                                                                                       .Where(a => a.TimerMsg != null)
                                                                                       .Select(a => a.TimerMsg).FirstOrDefault();

                    if (timerValueRequestMsgs == null)
                        throw new Exception("No timer value available after ramp test.");

                    // Both the target units and the conversion factor come from the expected
                    // value, which is cast to FormulaHolderTime. The factor is asked to convert
                    // from seconds into those units.
                    EDisplayUnitsTime resultUnits = ((FormulaHolderTime)f6Test.ExpectedValue.Value).StoredUnits;
                    double resultUnitsConversion = ((FormulaHolderTime)f6Test.ExpectedValue.Value).Converter.Factor(EDisplayUnitsTime.Seconds, resultUnits);
                    // The reading is divided by 1000 to give seconds, so 1500 gives 1.5 s. With a
                    // factor of 1000 the reported result would then be 1500.
                    double time = timerValueRequestMsgs.Data.TimerValue / 1000.0;

                    double result = resultUnitsConversion * time;

                    f6Test.AddResult(result, EResultOperation.Normal);

                }
                else
                    f6Test.AddResult(0, EResultOperation.TimeNotMeasured);

                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }

        /// <summary>
        /// Double smooth ramp. Two frequency readings are expected, each paired with its own
        /// completion code, and they fill the first and second results.
        /// </summary>
        internal bool Run(ResponseTestRampDoubleSmooth f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;

                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestRampSmoothConverter.Convert(f6Test, CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestRampDoubleSmoothSequencer sequencer = new ResponseTestRampDoubleSmoothSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                List<MessageBase> dataAndTcc = CurrentSequence.Run();

                List<Message<TestCompletionCode>> testCompletionCode = dataAndTcc.Select(item => new { MsgBase = item, TCC = item as Message<TestCompletionCode> })
                                                                    .Where(a => a.TCC != null)
                                                                    .Select(a => a.TCC)
                                                                    .ToList();

                List<Message<Frequency32ValueRequest>> f32ValueRequests = dataAndTcc.Select(item => new { MsgBase = item, TimerMsg = item as Message<Frequency32ValueRequest> })
                                                                                       .Where(a => a.TimerMsg != null)
                                                                                       .Select(a => a.TimerMsg).ToList();

                // The harmonic of the first action source in the action state scales both
                // readings.
                double harmonic = test.GetActionState().GetActionSources().First().Settings.Harmonic;

                // Exactly two completion codes and two frequency messages are required. Any other
                // count marks both results as not measured.
                if ((f32ValueRequests == null) || (testCompletionCode == null) || (f32ValueRequests.Count != 2) || (testCompletionCode.Count != 2))
                {
                    f6Test.AddFirstResult(0, EResultOperation.TimeNotMeasured);
                    f6Test.AddSecondResult(0, EResultOperation.TimeNotMeasured);
                }
                else
                {
                    // When both completion codes report Sense, both readings are used. Otherwise
                    // only the first completion code decides whether the first reading counts.
                    if (testCompletionCode.Where(m => m.Data.StatusCode == ECompletionStatusCodes.Sense).Count() != 2)
                    {
                        // A first completion code that is not Normal leaves both results
                        // unmeasured, whatever the second code was.
                        if (testCompletionCode.First().Data.StatusCode != ECompletionStatusCodes.Normal)
                        {
                            f6Test.AddFirstResult(0, EResultOperation.TimeNotMeasured);
                            f6Test.AddSecondResult(0, EResultOperation.TimeNotMeasured);
                        }
                        else
                        {
                            // Only the first result is kept. For example, a frequency of 50000
                            // with harmonic 1 gives 50000 × 1 / 1000 = 50.
                            f6Test.AddFirstResult((f32ValueRequests.First().Data.Frequency * harmonic) / 1000, EResultOperation.Normal);
                            f6Test.AddSecondResult(0, EResultOperation.TimeNotMeasured);
                        }
                    }
                    else
                    {
                        // The first and last frequency messages, in the order the sequence
                        // returned them, map to the first and second results.
                        f6Test.AddFirstResult((f32ValueRequests.First().Data.Frequency * harmonic) / 1000, EResultOperation.Normal);
                        f6Test.AddSecondResult((f32ValueRequests.Last().Data.Frequency * harmonic) / 1000, EResultOperation.Normal);
                    }
                }
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }

        /// <summary>
        /// Manual creep ramp. It runs the prefault and offset stage, starts the ramp at the
        /// amplitude offset, then polls for Up, Down, OperateSet and Stop actions sent by the UI
        /// until the test ends. Unlike the other overloads, it rethrows unexpected exceptions.
        /// </summary>
        internal bool Run(ResponseTestRampManual f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;

                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestRampManualConverter.Convert(f6Test,CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestRampManualSequencer sequencer = new ResponseTestRampManualSequencer();
                // The new state object replaces the static field. From here on, the event handler
                // and the polling loop share it and lock on it.
                CurrentCreepState = new CreepState(test, sequencer, CurrentSequence, f6Test, runner);
                // The cancellation delegate is handed to the sequencer, so each stage can stop
                // when the runner's cancellation is pending.
                CurrentSequence.Append(sequencer.BuildBeginOfSequence(test, CurrentCreepState.IsCancelled));

                runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running, "Running Prefault & Offset");
                // Subscribed before the first run so the user's actions are captured from the
                // start. The finally block unsubscribes it.
                f6Test.HandleCreepActionEvent += CurrentCreepState.HandleCreepAction;

                List<MessageBase> dataAndTcc = CurrentSequence.Run();

                runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Ramp, "Running Manual Ramp", 0, 1);
                // The ramp starts at the primary source's amplitude offset, the same value
                // CreepState uses as its initial CurrentValue.
                CurrentSequence.Append(sequencer.StartManualRamp(test, test.GetActionState().GetPrimarySource().Ramp.AmplitudeOffset, CurrentCreepState.IsCancelled));
                dataAndTcc = CurrentSequence.Run();

                // Holds the last action taken from the state. After the loop it decides which
                // result is recorded.
                ECreepAction? creepAction = CurrentCreepState.CreepAction;
                while (CurrentCreepState.IsRunning == true)
                {
                    // Polls every 100 ms rather than waiting on a signal, so an action is picked
                    // up up to about 100 ms after it arrives.
                    System.Threading.Thread.Sleep(100);
                    int val = 0;
                    // Reading and clearing the pending action under the lock means each action the
                    // handler stored is consumed once. The value read with it belongs to that same
                    // action.
                    lock (CurrentCreepState)
                    {
                        if (CurrentCreepState.CreepAction != null)
                        {
                            creepAction = CurrentCreepState.CreepAction;
                            CurrentCreepState.CreepAction = null;
                            // Outside this branch val stays 0, but it is used only when an action
                            // was consumed in this pass.
                            val = CurrentCreepState.CurrentValue;
                        }
                        else
                            creepAction = null;
                    }
                    if ((creepAction != null) && (creepAction != null))
                    {
                        switch (creepAction.Value)
                        {
                            case ECreepAction.Up:
                                // Up and Down both send the already clamped value computed by the
                                // handler. The direction is decided there, not here.
                                CurrentSequence.Append(sequencer.ChangeTestValue(test, val, CurrentCreepState.IsCancelled));
                                dataAndTcc = CurrentSequence.Run();
                                // A pending cancellation ends the loop after this change has been
                                // applied.
                                CurrentCreepState.IsRunning = !CurrentCreepState.IsCancelled();
                                break;
                            case ECreepAction.Down:
                                CurrentSequence.Append(sequencer.ChangeTestValue(test, val, CurrentCreepState.IsCancelled));
                                dataAndTcc = CurrentSequence.Run();
                                CurrentCreepState.IsRunning = !CurrentCreepState.IsCancelled();
                                break;
                            // Ending the loop here does not skip the end-of-sequence stage below.
                            // The results are still collected afterwards.
                            case ECreepAction.OperateSet:
                            case ECreepAction.Stop:
                                // The test should be stop here but we let it run until the end to get the value.
                                CurrentCreepState.IsRunning = false;
                                break;
                            default:
                                break;
                        }

                    }
                    // The loop also ends when the last run returned a test completion code with
                    // Sense status, meaning the instrument reported its own stop condition.
                    if (dataAndTcc is List<MessageBase>)
                        if (dataAndTcc.Select(m => new { msg = m.UntypedData as TestCompletionCode }).Where(a => (a.msg != null) && (a.msg.StatusCode == ECompletionStatusCodes.Sense)).FirstOrDefault() != null)
                            CurrentCreepState.IsRunning = false;
                }
                // The end-of-sequence stage is built and run separately, and only when the test
                // was not cancelled.
                if (!CurrentCreepState.IsCancelled())
                {
                    sequencer.BuildEndOfSequence(test, CurrentCreepState.IsCancelled).Run();
                }
                runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running, "Retrieving Results", 0, 1);
                // No last action, or any action other than Stop, records the current value scaled
                // by the macro's divisor. Stop records TimeNotMeasured instead.
                if (!creepAction.HasValue)
                {
                    // The divisor is 100000 for the CREEPF macro and 10000 otherwise. A
                    // CurrentValue of 12345 gives 1.2345 with 10000, or 0.12345 with 100000.
                    double modifier = (f6Test.ParentTest.ProtestMacro.ToString().ToUpper() == "CREEPF") ? 100000 : 10000;
                    f6Test.AddResult(0, CurrentCreepState.CurrentValue / modifier, EResultOperation.Normal);
                }
                else
                {
                    if (creepAction.Value == ECreepAction.Stop)
                        f6Test.AddResult(0, 0, EResultOperation.TimeNotMeasured);
                    else
                    {
                        double modifier = (f6Test.ParentTest.ProtestMacro.ToString().ToUpper() == "CREEPF") ? 100000 : 10000;
                        f6Test.AddResult(0, CurrentCreepState.CurrentValue / modifier, EResultOperation.Normal);
                    }
                }
                runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Stopping, "Stopping", 0, 1);
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (Exception ex)
            {
                // Records an Unknown result, then rethrows so the caller also sees the failure.
                // The finally block still runs first.
                runner.NotifyException(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.Unknown);
                throw;
            }
            finally
            {
                // Disconnect Event
                if (CurrentCreepState != null)
                    f6Test.HandleCreepActionEvent -= CurrentCreepState.HandleCreepAction;
                Cleanup(test);
                // A Done notification with -1 for point and state is always sent, even on the
                // exception path that rethrows.
                runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Done, string.Empty, -1, -1);
            }

            return success;

        }

        /// <summary>
        /// Single smooth ramp. The result is a frequency reading scaled by the action source
        /// harmonic, recorded only when the completion status is Normal.
        /// </summary>
        internal bool Run(ResponseTestRampSmooth f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;

                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestRampSmoothConverter.Convert(f6Test, CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);
                
                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestRampSmoothSequencer sequencer = new ResponseTestRampSmoothSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                List<MessageBase> dataAndTcc = CurrentSequence.Run();

                Message<TestCompletionCode> testCompletionCode = dataAndTcc.Select(item => new { MsgBase = item, TCC = item as Message<TestCompletionCode> })
                                                                    .Where(a => a.TCC != null)
                                                                    .Select(a => a.TCC)
                                                                    .FirstOrDefault();
                if (testCompletionCode.Data.StatusCode == ECompletionStatusCodes.Normal)
                {
                    Message<Frequency32ValueRequest> f32ValueRequests = dataAndTcc.Select(item => new { MsgBase = item, TimerMsg = item as Message<Frequency32ValueRequest> })
                                                                                       .Where(a => a.TimerMsg != null)
                                                                                       .Select(a => a.TimerMsg).FirstOrDefault();

                    // A Normal completion without a frequency message throws into the general
                    // catch, so no result is added and success is false.
                    if (f32ValueRequests == null)
                        throw new Exception("No frequency value available after ramp test.");

                    double harmonic = test.GetActionState().GetActionSources().First().Settings.Harmonic;
                    // For example, a frequency of 60000 with harmonic 2 gives 60000 × 2 / 1000 =
                    // 120.
                    f6Test.AddResult((f32ValueRequests.Data.Frequency * harmonic) / 1000, EResultOperation.Normal);
                }
                else
                    f6Test.AddResult(0, EResultOperation.TimeNotMeasured);

                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }

        /// <summary>
        /// Double stepped ramp. It shares the stepped converter, and the sequencer adds results
        /// directly through f6Test.AddResult while running.
        /// </summary>
        internal bool Run(ResponseTestRampDoubleStepped f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;

                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestRampSteppedConverter.Convert(f6Test, CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestRampDoubleSteppedSequencer sequencer = new ResponseTestRampDoubleSteppedSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test, f6Test.AddResult));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                CurrentSequence.Run();
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }

        /// <summary>
        /// Stepped ramp. Same shape as the double stepped overload, with its own sequencer and the
        /// same stepped converter.
        /// </summary>
        internal bool Run(ResponseTestRampStepped f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;
                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestRampSteppedConverter.Convert(f6Test, CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestRampSteppedSequencer sequencer = new ResponseTestRampSteppedSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test, f6Test.AddResult));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                CurrentSequence.Run();
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }
        
        /// <summary>
        /// Induction pickup ramp. Conversion also goes through the stepped converter; only the
        /// sequencer differs.
        /// </summary>
        internal bool Run(ResponseTestRampIndPickup f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;
                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestRampSteppedConverter.Convert(f6Test, CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestRampIndPickupSequencer sequencer = new ResponseTestRampIndPickupSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test, f6Test.AddResult));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                CurrentSequence.Run();
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }

        /// <summary>
        /// Angle ramp. Also converted by the stepped converter, with an angle-specific sequencer
        /// adding results as it runs.
        /// </summary>
        internal bool Run(ResponseTestRampAngle f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;
                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestRampSteppedConverter.Convert(f6Test, CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestRampAngleSequencer sequencer = new ResponseTestRampAngleSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test, f6Test.AddResult));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                CurrentSequence.Run();
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }
        
        /// <summary>
        /// Pulsed ramp. It has its own converter and sequencer, and the same result and error
        /// handling as the stepped overloads.
        /// </summary>
        internal bool Run(ResponseTestRampPulsed f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;

                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestRampPulsedConverter.Convert(f6Test, CurrentConfiguration);
                F2KValidator.Instance.Validate(test, f6Test.ParentTest.ProtestMacro.ToString().ToUpper(), true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                ResponseTestRampPulsedSequencer sequencer = new ResponseTestRampPulsedSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test, f6Test.AddResult));

                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running);
                CurrentSequence.Run();
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }
        
        /// <summary>
        /// Binary search test. In repositioned mode it can resume from Runner.StartPoint, enabling
        /// only that action state.
        /// </summary>
        internal bool Run(ResponseTestBinarySearch f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;

                // The adapter is sized by NumResultPoints, and its AddResult is what the sequencer
                // calls.
                TestRunnerAdapter adapter = new TestRunnerAdapter(f6Test.ParentTest, f6Test.NumResultPoints, runner, f6Test.AddResult);

                LoadCurrentConfiguration();
                EnsureActionSourceOnMaster(f6Test);
                test = ResponseTestBinarySearchConverter.Convert(f6Test, CurrentConfiguration);

                // Done after conversion and before validation, so the validator sees which states
                // are enabled.
                if (Runner.TestRunOptions == ETestRunOptions.Repositioned)
                {
                    State[] states = test.GetActionStates().ToArray();
                    for (int index = 0; index < states.Count(); index++)
                    {
                        // For example, with four action states and StartPoint 2, states 0, 1 and 3
                        // are disabled and state 2 is enabled.
                        states[index].Enabled = (index == Runner.StartPoint);
                        // Each index before the start point adds an empty TestPointResult to the
                        // current run. With StartPoint 2, two placeholders are added, so later
                        // results line up with their point positions.
                        if (index < Runner.StartPoint)
                        {
                            // The point well be skip in TestBinaryHistTestPointRunStrategy, this is just to respect the formular in the driver.
                            TestPointResult result = new TestPointResult();
                            f6Test.ParentTest.CurrentTestRun.TestPointResults.Add(result);
                        }
                    }
                }

                string macro = f6Test.ParentTest.ProtestMacro.ToString().ToUpper();

                F2KValidator.Instance.Validate(test, macro, true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());

                ResponseTestBinarySearchSequencer sequencer = new ResponseTestBinarySearchSequencer();
                CurrentSequence.Append(sequencer.BuildSequence(test, adapter.AddResult));

                // The start point is passed as the current point so progress resumes at the
                // repositioned point.
                Runner.NotifyStatus(f6Test.ParentTest, ETestProgress.Running, string.Empty, Runner.StartPoint);
                CurrentSequence.Run();
                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test.ParentTest, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test.ParentTest, ex.Message);
                f6Test.AddResult(0, 0, EResultOperation.NoData);
            }
            catch (Exception ex)
            {
                Cleanup(test);
                runner.NotifyException(f6Test.ParentTest, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }

        /// <summary>
        /// Transient playback test. It validates under "TRANS", reports waveform progress through
        /// UpdateProgress and reads timer results after the run.
        /// </summary>
        internal bool Run(TransientPlaybackTest f6Test, TestRunner runner)
        {
            Model.Test test = null;
            bool success = false;
            try
            {
                Runner = runner;
                Configuration config = LoadCurrentConfiguration();
                test = TransientPlaybackTestConverter.Convert(f6Test, config);
                F2KValidator.Instance.Validate(test, "TRANS", true);

                CurrentSequence = new Sequence();
                CurrentSequence.Append(ResetInstrument());
                TransientPlaybackSequencer sequencer = new TransientPlaybackSequencer();
                // The sequencer gets UpdateProgress as its progress callback and the runner
                // itself, so it can update the runner's point and sample counters while waveforms
                // run.
                CurrentSequence.Append(sequencer.BuildSequence(test, UpdateProgress, runner));

                Runner.NotifyStatus(f6Test, ETestProgress.Running);
                List<MessageBase> dataAndTcc = CurrentSequence.Run();

                // Completion code is not stored at the moment.

                /* The TimerValueRequest are sent after all states are executed thus the reason for this retrieval afterward. */
                IEnumerable<Message<TimerValueRequest>> timerValues = dataAndTcc.Select(msg => new { MsgBase = msg, TimerMsg = msg as Message<TimerValueRequest> })
                                                                    .Where(a => a.TimerMsg != null)
                                                                    .Select(a => a.TimerMsg);

                // The index counts every Timers entry. Only index 0 marks the set timer, and
                // entries that are not PSPlaybackTimer are skipped without shifting the index.
                for (int i = 0; i < f6Test.Timers.Count; i++)
                {
                    PSPlaybackTimer timer = f6Test.Timers[i] as PSPlaybackTimer;
                    if (timer != null)
                    {
                        bool isSet = i == 0; // i=0 -> Initial Timer, The rest will be Transient Timers
                        // Timers are matched by their F2K channel id against each message's sender
                        // converted to a symbol. The first match wins.
                        Message<TimerValueRequest> timerMsg = timerValues.Where(r => LogicalNamesConverter.ToSymbol(r.Header.From) == timer.GetF2kChannelId()).FirstOrDefault();

                        if (timerMsg == null || timerMsg.Data.TimerValue == 0)
                            f6Test.AddTimerResult(isSet, timer, 0, EResultOperation.TimeNotMeasured);
                        else
                        {
                            // The reading is divided by one million as in the state simulation
                            // test. Every nonzero reading is recorded as Normal.
                            double result = timerMsg.Data.TimerValue / 1000000.0;
                            f6Test.AddTimerResult(isSet, timer, result, EResultOperation.Normal);
                        }
                    }
                }

                success = true;
            }
            catch (F2KTestCancelledException)
            {
                // Ignore exceptions, cancelled tests are good
            }
            catch (F2KValidationException vEx)
            {
                runner.NotifyValidationError(f6Test, vEx.Result);
            }
            catch (F2KSourceException ex)
            {
                Cleanup(test);
                runner.NotifySourceError(f6Test, ex.Message);
            }
            catch (Exception ex)
            {
                runner.NotifyException(f6Test, ex.Message);
            }
            finally
            {
                Cleanup(test);
            }
            return success;
        }
        #endregion Methods

        /// <summary>
        /// Live state of one manual creep ramp. It holds the clamped current amplitude and the last
        /// user action. The UI event thread writes it and the Run polling loop reads it.
        /// </summary>
        private class CreepState
        {
            /// <summary>
            /// Scale factor for the value returned to the UI: 10 for a frequency action, otherwise
            /// 1.
            /// </summary>
            private int Modifier;
            private ResponseTestRampManual F6Test;
            private TestRunner Runner;
            internal Sequence CurrentSequence;
            internal ResponseTestRampManualSequencer Sequencer;
            /// <summary>
            /// Starts at the ramp amplitude offset and always stays between MinValue and MaxValue,
            /// because each step clamps it.
            /// </summary>
            internal int CurrentValue;
            /// <summary>
            /// Step size added or subtracted for each Up or Down action.
            /// </summary>
            internal int Delta;
            internal int MinValue;
            internal int MaxValue;
            internal Model.Test CurrentTest;

            /// <summary>
            /// Offset, limit and delta are all read from the primary source's ramp in the action
            /// state.
            /// </summary>
            internal CreepState(Model.Test test, ResponseTestRampManualSequencer sequencer, Sequence currentSequence, ResponseTestRampManual f6Test, TestRunner runner)
            {
                int offset = test.GetActionState().GetPrimarySource().Ramp.AmplitudeOffset;
                int limit = test.GetActionState().GetPrimarySource().Ramp.AmplitudeLimit;
                int delta = test.GetActionState().GetPrimarySource().Ramp.AmplitudeDelta;
                Modifier = 1;
                // Only the first action state's action type is checked when choosing the modifier.
                if (test.GetActionStates().First().Action == EActionType.Frequency)
                {
                    Modifier = 10;
                }
                CurrentValue = offset;
                Delta = delta;
                // Minimum and maximum are ordered, so the ramp works in either direction. Offset
                // 30000 with limit 10000 gives MinValue 10000 and MaxValue 30000.
                if (offset < limit)
                {
                    MinValue = offset;
                    MaxValue = limit;
                }
                else
                {
                    MaxValue = offset;
                    MinValue = limit;
                }
                CurrentTest = test;
                Sequencer = sequencer;
                CurrentSequence = currentSequence;
                F6Test = f6Test;
                Runner = runner;
                // The state starts running, so the polling loop in Run begins straight away.
                IsRunning = true;
            }

            /// <summary>
            /// Delegate handed to the sequencer stages, reading the runner's cancellation flag at
            /// the time of the call.
            /// </summary>
            internal bool IsCancelled()
            {
                return Runner.CancellationPending;
            }

            /// <summary>
            /// Cleared by the handler on OperateSet or Stop, and by the Run loop on cancellation or
            /// a Sense completion code.
            /// </summary>
            internal bool IsRunning { get; set; }

            /// <summary>
            /// Set by the handler and cleared by the Run loop once consumed, both under the shared
            /// lock. Null means no pending action.
            /// </summary>
            internal ECreepAction? CreepAction { get; set; }

            /// <summary>
            /// Event handler for creep actions. It stores the action, moves the value one clamped
            /// step for Up or Down, and returns the scaled value. The channel argument is not used.
            /// </summary>
            internal double HandleCreepAction(ECreepAction creepAction, FChannel channel)
            {
                // Locks the static field, not this instance, so it excludes the Run loop, which
                // locks the same static reference.
                lock (CurrentCreepState)
                {
                    try
                    {
                        CreepAction = creepAction;
                        switch (creepAction)
                        {
                            case ECreepAction.Down:
                                // Down steps by Delta but never below MinValue. From 10200 with
                                // delta 500 and minimum 10000, the value becomes 10000.
                                CurrentValue = Math.Max(MinValue, CurrentValue - Delta);
                                break;
                            case ECreepAction.Up:
                                // Up steps by Delta but never above MaxValue. From 19800 with
                                // delta 500 and maximum 20000, the value becomes 20000.
                                CurrentValue = Math.Min(MaxValue, CurrentValue + Delta);
                                break;
                            case ECreepAction.OperateSet:
                            case ECreepAction.Stop:
                                // OperateSet and Stop end the run here as well as in the polling
                                // loop, so the loop stops even if it has not yet consumed the
                                // action.
                                IsRunning = false;
                                break;
                        }
                        // Sets the static AbortReceiving flag on the IO-level F2KInstrument class
                        // for every action, including Up and Down.
                        Obsaro.F2K.IO.F2KInstrument.AbortReceiving = true;
                    }
                    catch (Exception)
                    {
                    }
                    // Scaled by 10000 times Modifier. A CurrentValue of 15000 returns 1.5 with
                    // Modifier 1, or 0.15 for a frequency action.
                    return CurrentValue / (10000d * Modifier);
                }
            }
        }
    }
}
