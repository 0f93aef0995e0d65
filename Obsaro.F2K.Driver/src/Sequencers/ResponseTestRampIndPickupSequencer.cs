/*
 * Builds the command sequence for an inductive pickup ramp test on the F2K and turns that test's
 * instrument output into three results. BuildSequence prepares the test and requires exactly one
 * action state. It then appends the macro from BuildMacro, followed by the extended state, the
 * reset state and output off. BuildMacro lays the macro out as named packets that set clocks,
 * sense and sources, then runs two pulsed amplitude ramps that wait on opposite sense edges,
 * reading the amplitude after each. The run packet feeds raw lines to ProcessINDPUxOutput and
 * parsed messages to a LocalTestPointResult, which reports both amplitudes and their mean through
 * an AddResultDelegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F6.Model;
using Obsaro.F2K.IO;
using Source = Obsaro.F2K.Driver.Model.Source;
using State = Obsaro.F2K.Driver.Model.State;

namespace Obsaro.F2K.Driver.Sequencers
{
    /// <summary>
    /// Sequencer for the inductive pickup ramp test. It holds no state of its own, so one instance
    /// can build sequences for several tests.
    /// </summary>
    internal class ResponseTestRampIndPickupSequencer : BaseSequencer
    {
        internal ResponseTestRampIndPickupSequencer()
            : base()
        {
        }


        /// <summary>
        /// Returns a sequence built in a fixed order: preparation, macro, extended state, reset
        /// state, then output off. The reset and output-off steps follow the ramp, so the outputs
        /// are brought back after the measurement packets have run.
        /// </summary>
        internal Sequence BuildSequence(Test test, AddResultDelegate addResultDelegate)
        {
            Sequence sequence = new Sequence();

            // Preparation comes first because the macro packets assume the instrument has already
            // been readied for this test.
            sequence.Append(PrepareForTestV2(test, false, true, true));

            //IndPu fault cannot have multiple actions

            if (test.GetActionStates().Count() == 1)
            {
                State prefault = test.GetPrefaultState();
                State action = test.GetActionState();
                State reset = test.GetResetState();
                State extended = test.GetExtendedState();
            
                // Reached only with exactly one action state. A test with zero action states falls
                // into the same ArgumentOutOfRangeException as one with several. The test point
                // index is 0 because a single action state yields a single test point.
                LocalTestPointResult results = new LocalTestPointResult(test, 0, addResultDelegate);
                // The macro is appended before the extended and reset states so that those states
                // run only after the ramp packet has finished waiting for output.
                sequence.Append(BuildMacro(test, results));
                sequence.Append(BuildExtendedState(extended));
                sequence.Append(BuildResetState(reset));
                sequence.Append(TurnOutputOff(test));
            }
            else
                throw new ArgumentOutOfRangeException("test.GetActionStates().Count()", "Inductive Pickup tests cannot have multiple action states.");

            return sequence;
        }

        /// <summary>
        /// Builds the macro packets in order: offset and clock, sense setup, range and phases,
        /// source amplitudes and synonyms, enabling, the ramp run, and cleanup. The primary source
        /// of the action state drives both ramps, and its frequency, ramp settings and reference
        /// frequency come from that source.
        /// </summary>
        private Sequence BuildMacro(Test test, LocalTestPointResult testPointResult)
        {
            State prefault = test.GetPrefaultState();
            State action = test.GetActionState();

            Sequence macroSequence = new Sequence();

            Boolean actionHasOffset = action.OffsetDefined;
            // A null prefault state counts as having no duration, so it adds nothing to the packet
            // wait time below.
            Boolean prefaultHasDuration = prefault != null && prefault.Duration > 0;
            Source actionSource = action.GetPrimarySource();

            //Add in Smart Source sense details
            Message<SetExternalEvent> senseEvent = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
            // The SmartSource sense edge is first set to the opposite of the action's edge. The
            // action's own edge is applied later, in packet 5.
            if (action.Sense.Event == EExternalEvents.ContactOpenToClose)
                senseEvent.Data.ExternalEvent = EExternalEvents.ContactCloseToOpen;
            else
                senseEvent.Data.ExternalEvent = EExternalEvents.ContactOpenToClose;
            macroSequence.AddMessage(senseEvent);

            //Calculate the total wait time off the macro
            int packetDuration = action.Duration + 3000;
            // The run packet waits for action.Duration + 3000, plus prefault.Duration + 2000 if
            // the prefault has a duration, plus OffsetDuration + 2000 if an offset is defined. For
            // example, an action of 5000, a prefault of 1000 and an offset of 2000 give 5000 +
            // 3000 + 1000 + 2000 + 2000 + 2000 = 15000.
            if (prefaultHasDuration)
                packetDuration += prefault.Duration + 2000;
            if (actionHasOffset)
                packetDuration += action.OffsetDuration + 2000;

            // Packet 1 applies the offset state outputs and switches the master clock to a
            // variable frequency.
            macroSequence.StartNewPacket("INDPUx Macro - 1", 1000);
            //Add offset
            AppendLogicalOutput(macroSequence, test.GetOffsetState());
            //Set up SmartSource clock
            Message<SetClockDriver> clockDriver = new Message<SetClockDriver>(ELogicalNames.Master);
            clockDriver.Data.ClockDriver = EClockDrivers.VariableFrequency;
            macroSequence.AddMessage(clockDriver);
            Message<SetFrequency32> frequency32 = new Message<SetFrequency32>(ELogicalNames.Master);
            // A calculated frequency of 0 means none was set, so the test's common base frequency
            // is used in its place.
            frequency32.Data.Frequency = actionSource.Settings.CalculatedFrequency == 0 ? test.CommonBaseFrequency : actionSource.Settings.CalculatedFrequency;
            macroSequence.AddMessage(frequency32);
            macroSequence.AddCompleteRequest(ELogicalNames.Master);

            // Packet 2 clears the external events and timer modes on all sources and loads the
            // action's sense delay and duration. A delay of 60 follows before the completion
            // request.
            macroSequence.StartNewPacket("INDPUx Macro - 2", 1000);
            //Set up F2K for ramp test
            Message<SetExternalEvent> eventTrigger = new Message<SetExternalEvent>(ELogicalNames.All);
            eventTrigger.Data.ExternalEvent = EExternalEvents.Off;
            macroSequence.AddMessage(eventTrigger);
            Message<SetSenseDelay> senseDelay = new Message<SetSenseDelay>(ELogicalNames.All);
            senseDelay.Data.Delay = action.Sense.Delay;
            macroSequence.AddMessage(senseDelay);
            Message<SetSenseDuration> senseDuration = new Message<SetSenseDuration>(ELogicalNames.All);
            senseDuration.Data.Duration = action.Sense.Duration;
            macroSequence.AddMessage(senseDuration);
            Message<SetTimerMode> timerMode = new Message<SetTimerMode>(ELogicalNames.All);
            timerMode.Data.TimerMode = ETimerModes.Off;
            macroSequence.AddMessage(timerMode);

            //Add 60ms delay 
            macroSequence.AddDelay(ELogicalNames.All, 60);

            //Add close control loop commands
            macroSequence.AddCompleteRequest(ELogicalNames.Master);
            // Packet 3 selects the amplitude range for the primary source at its ramp start
            // amplitude, then sets phases.
            macroSequence.StartNewPacket("INDPUx Macro - 3", 1000);

            Message<FindAmplitude32Range> findAmp = new Message<FindAmplitude32Range>(actionSource.Name);
            findAmp.Data.Amplitude = actionSource.Ramp.AmplitudeOffset;
            macroSequence.AddMessage(findAmp);

            List<ELogicalNames> SynonymChangedSources = new List<ELogicalNames>();

            // A phase message is sent only for action sources whose offset state phase differs
            // from the previous state. Unchanged phases add no traffic.
            foreach (Source source in action.GetActionSources())
            {
                //Set the phase
                if (source.OffsetState.PhaseHasChangedSincePreviousState())
                {
                    Message<SetPhase> phase = new Message<SetPhase>(source.Name);
                    phase.Data.Phase = source.OffsetState.Settings.Phase.Value;
                    macroSequence.AddMessage(phase);
                }
            }

            // Packet 4 sets each non-action source to its plain amplitude and phase. Each action
            // source starts at its ramp offset amplitude.
            macroSequence.StartNewPacket("INDPUx Macro - 4", 1000);

            foreach (Source source in action.GetNonActionSources())
            {
                //Set the amplitude
                Message<SetAmplitude32> nonActionAmplitude = new Message<SetAmplitude32>(source.Name);
                nonActionAmplitude.Data.Amplitude = source.Settings.Amplitude;
                macroSequence.AddMessage(nonActionAmplitude);

                //Set the phase
                Message<SetPhase> nonActionPhase = new Message<SetPhase>(source.Name);
                nonActionPhase.Data.Phase = source.Settings.Phase.Value;
                macroSequence.AddMessage(nonActionPhase);
            }

            // The primary source is mapped to SmartSource and every other action source to
            // StupidSource. This lets later messages address them as groups.
            foreach (Source source in action.GetActionSources())
            {
                Message<SetAmplitude32> amplitude = new Message<SetAmplitude32>(source.Name);
                amplitude.Data.Amplitude = source.Ramp.AmplitudeOffset;
                macroSequence.AddMessage(amplitude);

                if (source == actionSource)
                {
                    //Set synonym of the action source to SmartSource
                    Message<SetSynonym> synonym = new Message<SetSynonym>(actionSource.Name);
                    synonym.Data.Synonym = ELogicalNames.SmartSource;
                    macroSequence.AddMessage(synonym);
                }
                else
                {
                    //Set synonym of the rest of the action sources to StupidSource
                    Message<SetSynonym> synonym = new Message<SetSynonym>(source.Name);
                    synonym.Data.Synonym = ELogicalNames.StupidSource;
                    macroSequence.AddMessage(synonym);

                    // Records the sources moved to StupidSource so their phases can be set again
                    // after the synonym change.
                    SynonymChangedSources.Add(source.Name);
                }
            }

            // Phases for the StupidSource members are sent after their synonym messages, taking
            // the value from each source's offset state.
            foreach (Source source in action.GetActionSources())
            {
                if (SynonymChangedSources.Contains(source.Name))
                {
                    //Set the phase
                    Message<SetPhase> nonActionPhase = new Message<SetPhase>(source.Name);
                    nonActionPhase.Data.Phase = source.OffsetState.Settings.Phase.Value;
                    macroSequence.AddMessage(nonActionPhase);
                }
            }

            macroSequence.AddCompleteRequest(ELogicalNames.Master);

            macroSequence.StartNewPacket("INDPUx Macro - 5", 1000);
            //Enable preset, SmartSource and StupidSource
            macroSequence.AddSetSourceStateEnabled(ELogicalNames.Preset);
            macroSequence.AddSetSourceStateEnabled(ELogicalNames.SmartSource);
            macroSequence.AddSetSourceStateEnabled(ELogicalNames.StupidSource);
            //Enable SmartSource
            Message<SetTimerMode> smartSourceTimer = new Message<SetTimerMode>(ELogicalNames.SmartSource);
            smartSourceTimer.Data.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;
            macroSequence.AddMessage(smartSourceTimer);
            senseEvent = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
            senseEvent.Data.ExternalEvent = action.Sense.Event;
            macroSequence.AddMessage(senseEvent);
            macroSequence.AddCompleteRequest(ELogicalNames.SmartSource);

            // The ramp packet waits for packetDuration. ProcessINDPUxOutput screens its raw output
            // lines, and the parsed messages go to the test point's result handler.
            macroSequence.StartNewPacket("INDPUx Macro - Run ramp", packetDuration, ProcessINDPUxOutput, testPointResult.ProcessResultsForTestPoint);
            // Lets a completion code end the wait before packetDuration runs out.
            macroSequence.CurrentPacket.UseCompletionCodeToStopWaitingForOutput = true;

            // The action state outputs are applied before the zero crossing, synchronization and
            // output-on messages that start the ramp.
            AppendLogicalOutput(macroSequence, action);
            macroSequence.AddCompleteRequest(ELogicalNames.SmartSource);

            //Start ramp
            //Clear UR bits
            Message<SetZeroCrossing> zc = new Message<SetZeroCrossing>(ELogicalNames.Master);
            // Zero crossing is referenced to the system, and the amplifiers are synchronized
            // before the Preset and PD groups are switched on.
            zc.Data.ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference;
            macroSequence.AddMessage(zc);
            Message<Synchronize> sync_zero = new Message<Synchronize>(ELogicalNames.Master);
            sync_zero.Data.SynchronizationType = ESynchronizationType.Amplifier;
            macroSequence.AddMessage(sync_zero);

            //Turn on output sources
            macroSequence.AddSetSourceStateOn(ELogicalNames.Preset);
            macroSequence.AddSetSourceStateOn(ELogicalNames.PD);
            Message<SetSystemOutput> systemOutput = new Message<SetSystemOutput>(ELogicalNames.Master);
            systemOutput.Data.OutputState = EOutputStates.On;
            macroSequence.AddMessage(systemOutput);

            //Close PD contact on above PU
            Message<Abort> abort = new Message<Abort>(ELogicalNames.SmartSource);
            // SmartSource turns system output off and flushes its queue if sense is already
            // present when the output comes on.
            abort.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
            abort.Data.Condition = EAbortConditions.IfSense;
            macroSequence.AddMessage(abort);
            macroSequence.AddCompleteRequest(ELogicalNames.SmartSource);

            //Pre-measure for convergence
            Message<GoNoGoRequest> goNoGo = new Message<GoNoGoRequest>(ELogicalNames.SmartSource);
            // The go/no-go time is the offset state's duration in cycles. It is narrowed to short,
            // so it must fit in 16 bits.
            goNoGo.Data.MaxDuration = (short)test.GetOffsetState().DurationInCycles;
            goNoGo.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            macroSequence.AddMessage(goNoGo);

            Message<SetAmplitude32> setup = new Message<SetAmplitude32>(ELogicalNames.SmartSource);
            // SmartSource is set to the action source's own amplitude before the ramps begin.
            setup.Data.Amplitude = actionSource.Settings.Amplitude;
            macroSequence.AddMessage(setup);
            macroSequence.AddCompleteRequest(ELogicalNames.Master);

            //Open PD contact
            macroSequence.AddDelay(ELogicalNames.SmartSource, 1);
            // After a delay of 1, the abort condition flips: output now stops if sense is absent.
            // The sense edge is inverted again for the first ramp.
            abort = new Message<Abort>(ELogicalNames.SmartSource);
            abort.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
            abort.Data.Condition = EAbortConditions.IfNotSense;
            macroSequence.AddMessage(abort);
            senseEvent = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
            if (action.Sense.Event == EExternalEvents.ContactOpenToClose)
                senseEvent.Data.ExternalEvent = EExternalEvents.ContactCloseToOpen;
            else
                senseEvent.Data.ExternalEvent = EExternalEvents.ContactOpenToClose;
            macroSequence.AddMessage(senseEvent);

            foreach (Source source in action.GetActionSources())
            {
                // Only a primary source gets the first ramp. The ramp's step duration and delta
                // come from actionSource, not from the loop variable. Any other action source is
                // reassigned to StupidSource.
                if (source.IsPrimarySource)
                {
                    //Setup pickup ramp
                    Message<PulsedAmplitude32RampRequest> measure = new Message<PulsedAmplitude32RampRequest>(ELogicalNames.SmartSource);
                    // Step duration is converted to F2K cycles at the reference frequency of the
                    // action source's grandparent.
                    measure.Data.MaxDuration = actionSource.Ramp.StepDuration.ToF2KCycles(actionSource.Parent.Parent.ReferenceFrequency);
                    measure.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
                    measure.Data.AmplitudeOffset = 0;
                    measure.Data.WaitAtOffset = 0;
                    // The first ramp uses AmplitudeDelta with NumberOfSteps 32767, the largest
                    // short value, and AmplitudeLimit 0. The Second* ramp settings are used only
                    // by the second ramp.
                    measure.Data.AmplitudeStep = actionSource.Ramp.AmplitudeDelta;
                    measure.Data.NumberOfSteps = 32767;
                    measure.Data.AmplitudeLimit = 0;
                    measure.Data.InitialStep = EInitialRampSteps.StartWithWaitingStepLength;
                    macroSequence.AddMessage(measure);
                }
                else
                {
                    //Setup none primary sources to only measure on close to open events
                    Message<SetSynonym> synonym = new Message<SetSynonym>(source.Name);
                    synonym.Data.Synonym = ELogicalNames.StupidSource;
                    macroSequence.AddMessage(synonym);
                }
            }

            // This is the first Amplitude32ValueRequest in the output, which
            // ProcessResultsForTestPoint reads as the first ramp's amplitude.
            Message<Amplitude32ValueRequest> measuredAmplitude = new Message<Amplitude32ValueRequest>(ELogicalNames.SmartSource);
            macroSequence.AddMessage(measuredAmplitude);

            // The sense edge goes back to the action's own edge for the second ramp.
            senseEvent = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
            if (action.Sense.Event == EExternalEvents.ContactOpenToClose)
                senseEvent.Data.ExternalEvent = EExternalEvents.ContactOpenToClose;
            else
                senseEvent.Data.ExternalEvent = EExternalEvents.ContactCloseToOpen;
            macroSequence.AddMessage(senseEvent);

            // The second ramp uses the Second* settings and the configured initial step.
            // SecondNumberOfSteps is a nullable value, so reading .Value throws
            // InvalidOperationException when it is unset.
            Message<PulsedAmplitude32RampRequest> ramp = new Message<PulsedAmplitude32RampRequest>(ELogicalNames.SmartSource);
            ramp.Data.MaxDuration = actionSource.Ramp.StepDuration.ToF2KCycles(actionSource.Parent.Parent.ReferenceFrequency);
            ramp.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            ramp.Data.AmplitudeOffset = 0;
            ramp.Data.WaitAtOffset = 0;
            ramp.Data.AmplitudeStep = actionSource.Ramp.SecondAmplitudeDelta;
            ramp.Data.NumberOfSteps = actionSource.Ramp.SecondNumberOfSteps.Value;
            ramp.Data.AmplitudeLimit = actionSource.Ramp.SecondAmplitudeLimit;
            ramp.Data.InitialStep = actionSource.Ramp.InitialStep;
            macroSequence.AddMessage(ramp);
            // The same request instance is added a second time. The result handler takes the last
            // amplitude reply in the output as the second ramp's value.
            macroSequence.AddMessage(measuredAmplitude);
            macroSequence.AddCompleteRequest(ELogicalNames.SmartSource);

            //Cleanup - finish programming of F2K
            macroSequence.StartNewPacket("INDPUx - cleanup", 1000);
            // The cleanup packet maps the action source back to the SC synonym once the ramps are
            // queued.
            Message<SetSynonym> replaceMeasuringSource = new Message<SetSynonym>(actionSource .Name);
            replaceMeasuringSource.Data.Synonym = ELogicalNames.SC;
            macroSequence.AddMessage(replaceMeasuringSource);
            macroSequence.AddCompleteRequest(actionSource.Name);

            return macroSequence;
        }

        //Returns false for the raw output lines that end the wait for output of the ramp packet.
        private static bool ProcessINDPUxOutput(List<string> currentOutputBatch, string line)
        {
            // Matching is by prefix only, so any text after one of these five prefixes still ends
            // the wait. Every other line, including an empty one, returns true. A null line
            // throws.
            if (line.StartsWith("SMCO0006SD0002NS") ||
                line.StartsWith("MACO0006SD0004NS") ||
                line.StartsWith("SMCO0008SD1000FFE9") ||
                line.StartsWith("SMCO0006SD0004SE") ||
                line.StartsWith("MACO0006SD0004SE"))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Carries the delegate that result values are reported through. Its method is passed to
        /// the ramp packet as the handler for that packet's parsed output.
        /// </summary>
        private class LocalTestPointResult
        {
            internal Test CurrentTest;
            /// <summary>
            /// Called three times per handled output, with indexes 0, 1 and 2 hard-coded below.
            /// </summary>
            internal AddResultDelegate AddResult;
            internal int TestPointIndex;

            /// <summary>
            /// Stores the test, index and delegate only. Nothing is sent or measured here.
            /// </summary>
            internal LocalTestPointResult(Test test, int testpointIndex, AddResultDelegate addResult)
            {
                this.CurrentTest = test;
                this.AddResult = addResult;
                this.TestPointIndex = testpointIndex;
            }

            //This method receives the overall output received during the Indpu test point
            internal PacketOutputNextAction ProcessResultsForTestPoint(List<MessageBase> output)
            {
                // An empty output list is treated as a failure and throws instead of reporting
                // results.
                if (output.Count == 0)
                    throw new Exception("No output recorded after start of binary search.");

                //If the test was aborted because the timer ran out
                if ((from a in (from item in output select new { m = item, aborted = item as Message<AbortStatus> })
                     where a.aborted != null
                     select a.aborted.Data.AbortReason).Count() > 0 &&
                     (from a in (from item in output select new { m = item, aborted = item as Message<AbortStatus> })
                      where a.aborted != null
                      select a.aborted.Data.AbortReason).Contains(EAbortReasons.TimerOut))
                {
                    // A TimerOut abort is checked before a user abort. If both appear, the result
                    // is reported as Invalid, not USA.
                    AddResult(0, 0, EResultOperation.Invalid);
                    AddResult(1, 0, EResultOperation.None);
                    AddResult(2, 0, EResultOperation.None);
                }

                //If the test was aborted by the user
                else if ((from a in (from item in output select new { m = item, aborted = item as Message<AbortStatus> })
                          where a.aborted != null
                          select a.aborted.Data.AbortReason).Count() > 0 &&
                         (from a in (from item in output select new { m = item, aborted = item as Message<AbortStatus> })
                          where a.aborted != null
                          select a.aborted.Data.AbortReason).Contains(EAbortReasons.UserAbortDetected))
                {
                    // On a user abort, index 0 carries USA, and the two single-ramp indexes carry
                    // None with value 0.
                    AddResult(0, 0, EResultOperation.USA);
                    AddResult(1, 0, EResultOperation.None);
                    AddResult(2, 0, EResultOperation.None);
                }

                else
                {
                    // Both checks start as None. They stay None when too few completion codes
                    // arrive, which makes the combined result Invalid.
                    EResultOperation operationCheckActionState = EResultOperation.None;
                    EResultOperation operationCheckResetState = EResultOperation.None;
                    Double dMeasuredValue = 0;
                    Double dMeasuredSecondValue = 0;
                    // Completion codes are kept in output order. The second code is read as the
                    // first ramp's outcome, and the third as the second ramp's.
                    List<Message<TestCompletionCode>> testCompletionCodes = (from a in (from item in output select new { m = item, tcc = item as Message<TestCompletionCode> })
                                                                             where a.tcc != null
                                                                             select a.tcc).ToList();
                    if (testCompletionCodes.Count > 1)
                    {
                        // Fewer than two codes skips both ramps, so indexes 1 and 2 report 0 with
                        // None.
                        Message<TestCompletionCode> tcc = testCompletionCodes[1];
                        if (tcc == null || tcc.Data.StatusCode == ECompletionStatusCodes.NoSense)
                            operationCheckActionState = EResultOperation.Invalid;
                        else
                        {
                            operationCheckActionState = EResultOperation.Valid;
                            Message<Amplitude32ValueRequest> valueRequest = (from a in (from item in output select new { m = item, amp = item as Message<Amplitude32ValueRequest> })
                                                                             where a.amp != null
                                                                             select a.amp).FirstOrDefault();
                            if (valueRequest == null)
                                throw new Exception("No amplitude value available after ramp test.");

                            // Raw amplitudes are divided by 10000. For example, a reply of 123456
                            // gives 12.3456.
                            dMeasuredValue = valueRequest.Data.Amplitude / 10000.0;
                        }

                        // The second ramp is evaluated only with exactly three codes. With two
                        // codes, or more than three, its check stays None.
                        if (testCompletionCodes.Count == 3)
                        {
                            tcc = (from a in (from item in output select new { m = item, tcc = item as Message<TestCompletionCode> })
                                   where a.tcc != null
                                   select a.tcc).LastOrDefault();
                            if (tcc == null || tcc.Data.StatusCode == ECompletionStatusCodes.NoSense)                            
                                operationCheckResetState = EResultOperation.Invalid;
             
                            else
                                operationCheckResetState = EResultOperation.Valid;

                            // The last amplitude reply is read only when the last completion code
                            // shows sense.
                            if (operationCheckResetState == EResultOperation.Valid)
                            {
                                Message<Amplitude32ValueRequest> valueRequest = (from a in (from item in output select new { m = item, amp = item as Message<Amplitude32ValueRequest> })
                                                                                 where a.amp != null
                                                                                 select a.amp).LastOrDefault();
                                if (valueRequest == null)
                                    throw new Exception("No amplitude value available after ramp test.");
                                dMeasuredSecondValue = valueRequest.Data.Amplitude / 10000.0;
                            }
                        }
                    }
                    // Index 0 is Valid only if both ramps are Valid, and its value is the mean of
                    // the two readings. For example, readings of 12.3 and 11.7 give 12.0. If
                    // either reading is missing, it counts as 0 in that mean.
                    EResultOperation operation = (operationCheckActionState == EResultOperation.Valid) && (operationCheckResetState == EResultOperation.Valid) ? EResultOperation.Valid : EResultOperation.Invalid;
                    AddResult(0, (dMeasuredSecondValue + dMeasuredValue) / 2, operation);
                    AddResult(1, dMeasuredValue, operationCheckActionState);
                    AddResult(2, dMeasuredSecondValue, operationCheckResetState);
                }

                // Always returns Continue, whatever the results.
                return PacketOutputNextAction.Continue;
            }
        }

        /// <summary>
        /// Receives the test point index, the measured value and its result status. The
        /// LocalTestPointResult handler calls it with indexes 0, 1 and 2.
        /// </summary>
        internal delegate void AddResultDelegate(int testpointIndex, double dActionResult, EResultOperation eResult);
    }
}
