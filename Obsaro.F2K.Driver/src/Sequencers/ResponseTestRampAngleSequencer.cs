/*
 * Builds a device command sequence for a response test that ramps the phase angle of one primary
 * source twice and reports where each ramp sensed. BuildSequence places the packets from
 * BuildMacro between the test preparation step and the extended-state, reset and output-off steps.
 * BuildMacro queues three setup packets and then two ramp packets, each tied to a
 * LocalTestPointResult whose ProcessResultsForTestPoint reads that packet's recorded output and
 * reports through AddResultDelegate. The two ramps share state in one direction: the index-0
 * result object holds the DeltaPhase message sent in the second ramp packet and writes its Phase
 * from the first ramp's outcome.
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F6.Model;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;

namespace Obsaro.F2K.Driver.Sequencers
{
    /// <summary>
    /// Sequencer for the two-ramp phase angle response test; its only entry point is BuildSequence,
    /// with the packet layout in BuildMacro.
    /// </summary>
    internal class ResponseTestRampAngleSequencer : BaseSequencer
    {
        #region Constructor

        internal ResponseTestRampAngleSequencer()
        {
        }

        #endregion

        #region Methods (public)

        /// <summary>
        /// Returns the whole sequence in a fixed order: preparation, the ramp macro, the extended
        /// (post-fault) state, the reset state, then output off. Only the first test point's result
        /// object is created here; BuildMacro creates the second one itself.
        /// </summary>
        internal Sequence BuildSequence(Test test, AddResultDelegate addResultDelegate)
        {
            var currentSequence = new Sequence();

            currentSequence.Append(PrepareForTest(test, false));

            // A test must have exactly one action state; zero or several action states throw
            // ArgumentOutOfRangeException before anything past preparation is appended.
            if (test.GetActionStates().Count() == 1)
            {
                var preFaultState = test.GetPrefaultState();
                var faultState = test.GetActionState();
                var resetState = test.GetResetState();
                var postFaultState = test.GetExtendedState();

                // Index 0 marks this object as the first ramp, which makes it the one that fills
                // in the second ramp's DeltaPhase.
                var localTestPointResult = new LocalTestPointResult(test, 0, addResultDelegate);
                currentSequence.Append(BuildMacro(test, localTestPointResult));
                currentSequence.Append(BuildExtendedState(postFaultState));
                currentSequence.Append(BuildResetState(resetState));
                currentSequence.Append(TurnOutputOff(test));
            }
            else
                throw new ArgumentOutOfRangeException("test.GetActionStates().Count()",
                    "Ramp Double Stepped tests cannot have multiple action states.");

            return currentSequence;
        }

        #endregion

        /// <summary>
        /// Per-ramp result handler: the callback given to a ramp packet, which turns that packet's
        /// recorded messages into one AddResult call and a next-action decision.
        /// </summary>
        private class LocalTestPointResult
        {
            internal readonly Test CurrentTest;
            internal readonly AddResultDelegate AddResult;
            /// <summary>
            /// 0 for the first ramp and 1 for the second; several branches in
            /// ProcessResultsForTestPoint act differently on index 0.
            /// </summary>
            internal readonly int TestPointIndex;
            /// <summary>
            /// Set by BuildMacro only on the index-0 object and read or written only when
            /// TestPointIndex is 0, so it stays null on the index-1 object without being touched.
            /// </summary>
            internal Message<DeltaPhase> SecondRampDelta;

            internal LocalTestPointResult(Test test, int testpointIndex, AddResultDelegate addResult)
            {
                CurrentTest = test;
                AddResult = addResult;
                TestPointIndex = testpointIndex;
            }

            /// <summary>
            /// Abort replies take precedence over completion codes. Only the abort, detected and
            /// index-0 no-sense paths return Continue; a no-sense result on the second ramp returns
            /// Fail.
            /// </summary>
            internal PacketOutputNextAction ProcessResultsForTestPoint(
                System.Collections.Generic.List<MessageBase> output)
            {
                // An empty output list throws instead of being reported as a failed test point.
                if (output.Count == 0)
                    throw new Exception("No output recorded after start of stepped ramp.");

                // Collects the abort reason of every AbortStatus message in the output, in order,
                // including repeats.
                var abortMessages = output.Select(item => new {item, g = item as Message<AbortStatus>})
                    .Where(a => a.g != null)
                    .Select(a => a.g.Data.AbortReason).ToList();
                if (abortMessages.Count() > 0) 
                {
                    // When several reasons appear, AbortedByAbortCommand wins over AbortedByStop,
                    // and any other reason is recorded as Fail; each case reports a value of 0 and
                    // the method still returns Continue.
                    if (abortMessages.Contains(EAbortReasons.AbortedByAbortCommand))
                    {
                        AddResult(TestPointIndex, 0, EResultOperation.AbortedByAbortCommand);
                    }
                    else if (abortMessages.Contains(EAbortReasons.AbortedByStop))
                    {
                        AddResult(TestPointIndex, 0, EResultOperation.AbortedByStop);
                    }
                    else
                    {
                        AddResult(TestPointIndex, 0, EResultOperation.Fail);
                    }
                }
                else
                {
                    // Get the source that we just did the angle delts to. Only do the Ramp tests on the primary sense source.
                    var sense = CurrentTest.GetActionState().GetPrimarySource();

                    // Only the last TestCompletionCode in the output is used; a missing one is
                    // treated the same as NoSense.
                    var completionMessage = output.Select(item => new {item, g = item as Message<TestCompletionCode>})
                        .Where(a => a.g != null)
                        .Select(a => a.g).LastOrDefault();
                    if (completionMessage == null || completionMessage.Data.StatusCode == ECompletionStatusCodes.NoSense)
                    {
                        // No sense. Go back to the value we started with.
                        AddResult(TestPointIndex, 0, EResultOperation.Fail);
                        // On the first ramp, a missed sense still lets the second ramp run, so its
                        // DeltaPhase is set to step back by the phase reached. Example: settings
                        // 1000, offset 300, last reported phase 1500 gives 1000 + 300 - 1500 =
                        // -200. Without a PhaseValueRequest reply, the first ramp's limit stands
                        // in for the reached phase.
                        if (TestPointIndex == 0)
                        {
                            // Add back the amount we started with.
                            var phaseResult = output.OfType<Message<PhaseValueRequest>>().LastOrDefault();
                            SecondRampDelta.Data.Phase = phaseResult != null
                                ? (short) (sense.Settings.Phase.Value + sense.Offset.Phase.Value -
                                           phaseResult.Data.Phase)
                                : (short) (sense.Settings.Phase.Value + sense.Offset.Phase.Value -
                                           sense.Ramp.AmplitudeLimit);
                        }
                        else
                            return PacketOutputNextAction.Fail;
                    }
                    else
                    {
                        // The reply to the PhaseValueRequest queued after each ramp gives the
                        // phase at which the sense happened; the last such reply is used.
                        var amplitudeResult =
                            output.Select(item => new {item, amp = item as Message<PhaseValueRequest>})
                                .Where(a => a.amp != null)
                                .Select(a => a.amp)
                                .LastOrDefault();
                        if (amplitudeResult == null)
                            throw new Exception("No amplitude value available after ramp test.");

                        // Converts the sensed phase into an offset from the source's set phase.
                        // Example: reply 1250 with a set phase of 1000 gives 250.
                        double sensed = amplitudeResult.Data.Phase;
                        sensed -= sense.Settings.Phase.Value;                    
                        // Continuing the example, an offset phase of 300 gives a second-ramp delta
                        // of 300 - 250 = 50, cast to short.
                        if (TestPointIndex == 0)
                        {
                            // Calculate the amount that remains to be stepped to get us back to where we started.
                            SecondRampDelta.Data.Phase = (short) (sense.Offset.Phase.Value - sensed);
                        }
                        // The reported value is the offset divided by 10, so 250 is reported as
                        // 25.0.
                        sensed = sensed/10.0;
                        AddResult(TestPointIndex, sensed, EResultOperation.ObservedFaultDetectedResult);
                    }
                }
                return PacketOutputNextAction.Continue;
            }
        }

        #region Nested type: AddResultDelegate

        /// <summary>
        /// Receives the test point index (0 or 1), the result value (0 for aborts and failures, the
        /// scaled sensed offset for a detection) and the kind of result.
        /// </summary>
        internal delegate void AddResultDelegate(int testpointIndex, double dActionResult, EResultOperation eResult);

        #endregion

        #region Methods (private)

        /// <summary>
        /// Queues five packets in order: offset state, smart/stupid source assignment, source
        /// enabling and timer setup, then the first and second ramps. Messages added after a
        /// StartNewPacket call belong to that packet. As its last step before returning, it stores
        /// the second ramp's DeltaPhase on testPointResult.
        /// </summary>
        private Sequence BuildMacro(Test test, LocalTestPointResult testPointResult)
        {
            var preFaultState = test.GetPrefaultState();
            var faultState = test.GetActionState();
            var offsetState = test.GetOffsetState();

            var sequence = new Sequence();

            //Get the timing in place...
            var preFaultDelay = (preFaultState != null && preFaultState.Duration > 0) ? true : false;
            var source = faultState.GetPrimarySource();
            //See if we are angle delt.
            var deltaAngle = faultState.OffsetDefined;

            // Wait time for each ramp packet is built from the state durations plus fixed margins.
            // Example: fault 1000, prefault 500 and offset duration 200 give 1000 + 3000 + 500 +
            // 2000 + 200 + 2000 = 8700. A prefault state adds its part only when it exists and has
            // a positive duration.
            int faultDuration = faultState.Duration + 3000;
            if (preFaultDelay)
            {
                faultDuration +=
                    preFaultState.Duration + 2000;
            }
            if (deltaAngle) 
            {
                faultDuration +=
                    faultState.OffsetDuration + 2000;
            }

            // Every source of the action state gets its set phase and amplitude and joins the
            // Preset group, so later commands addressed to Preset reach all of them.
            sequence.StartNewPacket("Offset state", 1000);
            AppendLogicalOutput(sequence, offsetState);

            foreach (var specificSource in faultState.Sources)
            {
                var setPhase = new Message<SetPhase>(specificSource.Name);
                setPhase.Data.Phase = specificSource.Settings.Phase.Value;
                sequence.AddMessage(setPhase);

                var setAmplitude = new Message<SetAmplitude32>(specificSource.Name);
                setAmplitude.Data.Amplitude = specificSource.Settings.Amplitude;
                sequence.AddMessage(setAmplitude);

                var setSynonym = new Message<SetSynonym>(specificSource.Name);
                setSynonym.Data.Synonym = ELogicalNames.Preset; // All on Preset
                sequence.AddMessage(setSynonym);
            }

            sequence.AddCompleteRequest(ELogicalNames.Master);

            sequence.StartNewPacket("Smart/stupid sources", 1000);
            // Among the action sources, only the primary source is made the SmartSource; every
            // other one, compared with != against the primary, is grouped as StupidSource.
            foreach (var faultSource in faultState.GetActionSources())
            {
                if (faultSource != source)
                {
                    // Setup the stupid source
                    var setSynonym = new Message<SetSynonym>(faultSource.Name);
                    setSynonym.Data.Synonym = ELogicalNames.StupidSource;
                    sequence.AddMessage(setSynonym);
                }
                else
                {
                    // Setup the smart source.
                    var setSynonym = new Message<SetSynonym>(faultSource.Name);
                    setSynonym.Data.Synonym = ELogicalNames.SmartSource;
                    sequence.AddMessage(setSynonym);
                }
            }
            sequence.AddCompleteRequest(ELogicalNames.Master);

            sequence.StartNewPacket("Enable sources and timer", 1000);
            
            //Set the ramp source up before the fault.
            var deltaPhase = new Message<DeltaPhase>(ELogicalNames.SmartSource);
            deltaPhase.Data.Phase = source.Offset.Phase.Value;
            sequence.AddMessage(deltaPhase);

            var setStatePreset = new Message<SetSourceState>(ELogicalNames.Preset);
            setStatePreset.Data.SourceState = ESourceStates.Enabled;
            sequence.AddMessage(setStatePreset);
            
            var setStateSmart = new Message<SetSourceState>(ELogicalNames.SmartSource);
            setStateSmart.Data.SourceState = ESourceStates.Enabled;
            sequence.AddMessage(setStateSmart);

            var setStateStupid = new Message<SetSourceState>(ELogicalNames.StupidSource);
            setStateStupid.Data.SourceState = ESourceStates.Enabled;
            sequence.AddMessage(setStateStupid);
            
            // The SmartSource timer is set to sense using delay and duration, with the sense event
            // taken from the fault state's Sense settings.
            var setTimer = new Message<SetTimerMode>(ELogicalNames.SmartSource);
            setTimer.Data.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;
            sequence.AddMessage(setTimer);
            
            var staticSetTimerSense = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
            staticSetTimerSense.Data.ExternalEvent = faultState.Sense.Event;
            sequence.AddMessage(staticSetTimerSense);

            sequence.AddCompleteRequest(ELogicalNames.SmartSource);

            // The first ramp packet waits up to faultDuration and reports through the index-0
            // result object. Its predicate returns false for any output line starting with the
            // fixed prefix and true for all others, and waiting also stops on a completion code.
            sequence.StartNewPacket("Run first ramp", faultDuration,
                delegate(System.Collections.Generic.List<string> cob, string s)
                {
                    return !s.StartsWith("MACO0006SD0004SE");
                }, testPointResult.ProcessResultsForTestPoint).UseCompletionCodeToStopWaitingForOutput = true;

            // This only helps when the sense isn't detected.
            sequence.AddCompleteRequest(ELogicalNames.SmartSource);
            // The fault state's logical outputs are queued inside the first ramp packet, ahead of
            // synchronisation and the ramp itself.
            AppendLogicalOutput(sequence, faultState);

            //Setup the F6 outputs - this is key to getting the next packets to work.
            var setZeroCrossing = new Message<SetZeroCrossing>(ELogicalNames.Master);
            setZeroCrossing.Data.ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference;
            sequence.AddMessage(setZeroCrossing);
            var sync = new Message<Synchronize>(ELogicalNames.All);
            sync.Data.SynchronizationType = ESynchronizationType.Amplifier;
            sequence.AddMessage(sync);
            

            var setF6State = new Message<SetSourceState>(ELogicalNames.Preset);
            setF6State.Data.SourceState = ESourceStates.On;
            sequence.AddMessage(setF6State);

            setF6State = new Message<SetSourceState>(ELogicalNames.PD);
            setF6State.Data.SourceState = ESourceStates.On;
            sequence.AddMessage(setF6State);

            sequence.AddCompleteRequest(ELogicalNames.SmartSource);

            //Moved this up before the fault in case the F6 doesn't respond quickly enough
            var setOutput = new Message<SetSystemOutput>(ELogicalNames.Master);
            setOutput.Data.OutputState = EOutputStates.On;
            sequence.AddMessage(setOutput);

            // The optional delay uses the offset state's duration in cycles and is skipped when
            // that duration is 0.
            if (offsetState.DurationInCycles != 0)
                sequence.AddDelay(ELogicalNames.SmartSource, offsetState.DurationInCycles);

            // This abort, conditional on a sense, turns system output off and flushes the queue;
            // the same message object is queued again before the second ramp.
            var abortMessage = new Message<Abort>(ELogicalNames.SmartSource);
            abortMessage.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
            abortMessage.Data.Condition = EAbortConditions.IfSense;
            sequence.AddMessage(abortMessage);

            sequence.AddCompleteRequest(ELogicalNames.SmartSource);

            //Send out the first ramp packet.
            var phaseRampPulsed = new Message<PulsedPhaseRampRequest>(ELogicalNames.SmartSource);
            // Step duration is converted to device cycles using the reference frequency of the
            // source's grandparent. The first ramp uses the first step size and limit, both cast
            // to ushort.
            phaseRampPulsed.Data.MaxDuration = FormulaHolderTimeExtensions.ToF2KCycles(source.Ramp.StepDuration,
                                                                                        source.Parent.Parent.ReferenceFrequency);
            phaseRampPulsed.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            phaseRampPulsed.Data.PhaseOffset = 0;
            phaseRampPulsed.Data.WaitAtOffset = 0;
            phaseRampPulsed.Data.PhaseStep = (ushort) source.Ramp.AmplitudeDelta;
            phaseRampPulsed.Data.NumberOfSteps = 32767;
            phaseRampPulsed.Data.PhaseLimit = (ushort) source.Ramp.AmplitudeLimit;
            phaseRampPulsed.Data.InitialStep = source.Ramp.InitialStep;
            sequence.AddMessage(phaseRampPulsed);

            //Add in the request for the amplitude to indicate where it tripped.
            var phaseValue = new Message<PhaseValueRequest>(ELogicalNames.SmartSource);
            sequence.AddMessage(phaseValue);

            sequence.AddCompleteRequest(ELogicalNames.SmartSource);

            // Second ramp handler; index 1 means it reports the second test point and never writes
            // SecondRampDelta.
            var localTestPointResult1 = new LocalTestPointResult(testPointResult.CurrentTest, 1, testPointResult.AddResult);
            sequence.StartNewPacket("Run second ramp", faultDuration,
                delegate(System.Collections.Generic.List<string> cob, string s)
                {
                    return !s.StartsWith("MACO0006SD0004SE");
                }, localTestPointResult1.ProcessResultsForTestPoint).UseCompletionCodeToStopWaitingForOutput = true;

            //Make sure no packets are sent in between the second of these packets. YOU MUST CHECK TO SEE IF THERE WERE ANY SENSES BETWEEN THESE PACKETS!!!!!!

            var synchronize = new Message<Synchronize>(ELogicalNames.All);
            synchronize.Data.SynchronizationType = ESynchronizationType.Communications;
            sequence.AddMessage(synchronize);


            // Addressed to the primary source by name rather than to SmartSource. Its Phase is
            // written only by the index-0 callback after the first ramp, so the second packet must
            // not be sent before that callback has run.
            deltaPhase = new Message<DeltaPhase>(source.Name);
            testPointResult.SecondRampDelta = deltaPhase;
            sequence.AddMessage(deltaPhase);


            if (offsetState.DurationInCycles != 0)
                sequence.AddDelay(ELogicalNames.SmartSource, offsetState.DurationInCycles);


            // The second ramp reuses the first ramp's sense-conditional abort, with the same
            // settings.
            sequence.AddMessage(abortMessage);

            phaseRampPulsed = new Message<PulsedPhaseRampRequest>(ELogicalNames.SmartSource);
            phaseRampPulsed.Data.MaxDuration = FormulaHolderTimeExtensions.ToF2KCycles(source.Ramp.StepDuration,
                                                                                        source.Parent.Parent.ReferenceFrequency);
            phaseRampPulsed.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            phaseRampPulsed.Data.PhaseOffset = 0;
            phaseRampPulsed.Data.WaitAtOffset = 0;
            // Identical to the first ramp except for the second step size and second limit.
            phaseRampPulsed.Data.PhaseStep = (ushort) source.Ramp.SecondAmplitudeDelta;
            phaseRampPulsed.Data.NumberOfSteps = 32767;
            phaseRampPulsed.Data.PhaseLimit = (ushort) source.Ramp.SecondAmplitudeLimit;
            phaseRampPulsed.Data.InitialStep = source.Ramp.InitialStep;
            sequence.AddMessage(phaseRampPulsed);

            //Turn off the system output in case we don't sense
            setOutput = new Message<SetSystemOutput>(ELogicalNames.Master);
            // Turns system output off after the second ramp so the source does not stay on when no
            // sense occurs.
            setOutput.Data.OutputState = EOutputStates.Off;
            sequence.AddMessage(setOutput);

            //Add in the request for the amplitude to indicate where it tripped.
            sequence.AddMessage(phaseValue);

            sequence.AddCompleteRequest(ELogicalNames.SmartSource);
            //** Make sure no packets directly after this one, up to the one after that as well!


            return sequence;
        }

        #endregion
    }
}
