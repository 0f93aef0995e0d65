/*
 * Builds the command sequence for a double-stepped ramp response test and reads its results back.
 * BuildSequence prepares the test, then BuildMacro adds optional prefault and offset states, a
 * first ramp, an amplitude reading, a sense-event swap, a delay, a second ramp and a second
 * reading, and BuildSequence closes with the extended state, reset state and output off. The ramp
 * packet registers LocalTestPointResult.ProcessResultsForTestPoint as its output handler. That
 * handler pairs each of two completion codes with the amplitude reading after it and reports two
 * results through the delegate, at consecutive test point indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F6.Model;
using Source = Obsaro.F2K.Driver.Model.Source;
using State = Obsaro.F2K.Driver.Model.State;

namespace Obsaro.F2K.Driver.Sequencers
{
    internal class ResponseTestRampDoubleSteppedSequencer : BaseSequencer
    {
        /// <summary>
        /// Called by the result handler once or twice per packet, at the handler's index and at the
        /// index after it; EResultOperation.None with 0.0 marks an index as having no usable value.
        /// </summary>
        internal delegate void AddResultDelegate(int testpointIndex, double dActionResult, EResultOperation eResult);

        internal ResponseTestRampDoubleSteppedSequencer()
        {
        }

        /// <summary>
        /// Any action-state count other than one, including zero, throws before the ramp is built.
        /// Only the preparation step, which BuildSequence appends first, has been added when that
        /// happens.
        /// </summary>
        internal Sequence BuildSequence(Test test, AddResultDelegate addResultDelegate)
        {
            Sequence sequence = new Sequence();

            sequence.Append(PrepareForTest(test, false));

            if (test.GetActionStates().Count() == 1)
            {
                State prefaultState = test.GetPrefaultState();
                State changingStatePulsing = test.GetActionState();
                State resetState = test.GetResetState();
                State extendedState = test.GetExtendedState();

                // Index 0 receives the first ramp's result and index 1 the second ramp's, because
                // the handler always reports at TestPointIndex and TestPointIndex + 1.
                LocalTestPointResult testPointResult = new LocalTestPointResult(test, 0, addResultDelegate);

                sequence.Append(BuildMacro(test, testPointResult));

                sequence.Append(BuildExtendedState(extendedState));
                sequence.Append(BuildResetState(resetState));
                sequence.Append(TurnOutputOff(test));
            }
            else
            {
                throw new ArgumentOutOfRangeException("test.GetActionStates().Count()", "Ramp Double Stepped tests cannot have multiple action states.");
            }

            return sequence;
        }

        /// <summary>
        /// Produces the steps for one test point: optional prefault and offset states, the two
        /// ramps with their measurements, and a final complete request on SmartSource.
        /// </summary>
        private Sequence BuildMacro(Test test, LocalTestPointResult testPointResult)
        {
            State prefaultState = test.GetPrefaultState();
            State changingStatePulsing = test.GetActionState();

            Sequence macroSequence = new Sequence();

            bool offsetDefined = changingStatePulsing.OffsetDefined;
            // A prefault state with zero or negative duration is treated as absent, the same as a
            // null state.
            bool prefaultDefined = (prefaultState != null && prefaultState.Duration > 0);
            // Records whether an earlier state has already been appended. Power-on is added only
            // when none was.
            bool hasPreviousState = false;

            var amplitudeSource = changingStatePulsing.GetPrimarySource();

            Message<CompleteRequest> breakSourceCompleteRequest = new Message<CompleteRequest>(ELogicalNames.Master);
            Message<CompleteRequest> sourceCompleteRequest = new Message<CompleteRequest>(amplitudeSource.Name);

            int totalDuration = changingStatePulsing.Duration + 3000;

            if (prefaultDefined) { totalDuration += (prefaultState.Duration + 2000); }
            if (offsetDefined) { totalDuration += (changingStatePulsing.OffsetDuration + 2000); }

            Message<Synchronize> sync = new Message<Synchronize>(ELogicalNames.All);
            sync.Data.SynchronizationType = ESynchronizationType.Amplifier;

            if (prefaultDefined)
            {
                macroSequence.Append(BuildPrefaultState(test));
                hasPreviousState = true;
            }

            if (offsetDefined)
            {
                // hasPreviousState is true here only when a prefault state was appended just
                // before.
                macroSequence.Append(BuildOffsetState(test, hasPreviousState, false));
                hasPreviousState = true;
            }

            // Ramp for trip               
            macroSequence.StartNewPacket("Run ramp", 0, "SMCO0008SD1000", testPointResult.ProcessResultsForTestPoint);

            // Set on the packet just opened by StartNewPacket. That packet's output goes to
            // ProcessResultsForTestPoint, which expects one completion code per ramp.
            macroSequence.CurrentPacket.UseCompletionCodeToStopWaitingForOutput = true;

            AppendLogicalOutput(macroSequence, changingStatePulsing);

            // With no prefault or offset state before the ramp, the outputs have not yet been
            // powered on, so power-on is added to this packet.
            if (!hasPreviousState)
            {
                AppendPowerOn(macroSequence, changingStatePulsing);
            }

            //Abort when sense occurs
            Message<Abort> abort = new Message<Abort>(ELogicalNames.SmartSource);
            abort.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
            abort.Data.Condition = EAbortConditions.IfSense;

            // Added before the timer mode, the sense event and both ramp requests, so it is
            // already in place when the first ramp is sent.
            macroSequence.AddMessage(abort);

            // The same message object is added again before the second ramp, so both ramps use the
            // same sense timer mode.
            Message<SetTimerMode> senseSetTimerMode = new Message<SetTimerMode>(ELogicalNames.SmartSource);
            senseSetTimerMode.Data.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;

            macroSequence.AddMessage(senseSetTimerMode);

            Message<SetExternalEvent> senseSetExternalEvent = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
            // The first ramp waits for the configured sense event; the second ramp waits for its
            // opposite.
            senseSetExternalEvent.Data.ExternalEvent = changingStatePulsing.Sense.Event;

            macroSequence.AddMessage(senseSetExternalEvent);

            // OrderBy gives non-primary sources key 0 and the primary source key 1, and it keeps
            // equal keys in their original order. All synonym messages therefore come before the
            // first ramp request.
            foreach (Source source in changingStatePulsing.GetActionSources().OrderBy(x => x.IsPrimarySource ? 1 : 0))
            {
                if (source.IsPrimarySource)
                {
                    Message<PulsedAmplitude32RampRequest> firstRampMsg =
                        new Message<PulsedAmplitude32RampRequest>(ELogicalNames.SmartSource);
                    firstRampMsg.Data.MaxDuration =
                        source.Ramp.StepDuration.ToF2KCycles(source.Parent.Parent.ReferenceFrequency);
                    firstRampMsg.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
                    firstRampMsg.Data.AmplitudeOffset = source.Ramp.AmplitudeOffset;
                    firstRampMsg.Data.WaitAtOffset = 0;
                    firstRampMsg.Data.AmplitudeStep = source.Ramp.AmplitudeDelta;
                    // Int16.MaxValue is the largest 16-bit count, 32767, so the step count is set
                    // as high as the field allows.
                    firstRampMsg.Data.NumberOfSteps = Int16.MaxValue;
                    firstRampMsg.Data.AmplitudeLimit = source.Ramp.AmplitudeLimit;
                    firstRampMsg.Data.InitialStep = source.Ramp.InitialStep;
                    macroSequence.AddMessage(firstRampMsg);
                }
                else
                {
                    // Each non-primary source is given the StupidSource synonym.
                    Message<SetSynonym> setSynonym = new Message<SetSynonym>(source.Name);
                    setSynonym.Data.Synonym = ELogicalNames.StupidSource;
                    macroSequence.AddMessage(setSynonym);
                }
            }

            // Get Amplitude measurement from debounce stage
            Message<Amplitude32ValueRequest> measureAmplitude = new Message<Amplitude32ValueRequest>(ELogicalNames.SmartSource);
            // This same object is added again after the second ramp. The handler takes, for each
            // completion code, the first amplitude message that appears after it in the output.
            macroSequence.AddMessage(measureAmplitude);

            Message<SetExternalEvent> resetSetExternalEvent = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
            // Any sense event other than ContactOpenToClose maps to ContactOpenToClose. For
            // example, a first ramp sensing ContactCloseToOpen makes the second ramp sense
            // ContactOpenToClose.
            if (changingStatePulsing.Sense.Event == EExternalEvents.ContactOpenToClose)
            {
                resetSetExternalEvent.Data.ExternalEvent = EExternalEvents.ContactCloseToOpen;
            }
            else
            {
                resetSetExternalEvent.Data.ExternalEvent = EExternalEvents.ContactOpenToClose;
            }
            macroSequence.AddMessage(resetSetExternalEvent);

            // Add Delay before running second ramp.
            Message<Delay> delay = new Message<Delay>(ELogicalNames.All);
            // The wait between ramps is counted in reference zero crossings and comes from the
            // primary source's ramp settings.
            delay.Data.Cycles = amplitudeSource.Ramp.WaitForSecondRamp;
            delay.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
            macroSequence.AddMessage(delay);

            macroSequence.AddMessage(senseSetTimerMode);

            var secondRampMsg = new Message<PulsedAmplitude32RampRequest>(ELogicalNames.SmartSource);
            // Unlike the first ramp, the converted second step duration is cast to short before
            // assignment.
            secondRampMsg.Data.MaxDuration =
                (short)amplitudeSource.Ramp.SecondStepDuration.ToF2KCycles(
                    amplitudeSource.Parent.Parent.ReferenceFrequency);
            secondRampMsg.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            // The second ramp uses an amplitude offset of zero, whereas the first uses the ramp's
            // AmplitudeOffset. Both use the same InitialStep.
            secondRampMsg.Data.AmplitudeOffset = 0;
            secondRampMsg.Data.WaitAtOffset = 0;
            secondRampMsg.Data.AmplitudeStep = amplitudeSource.Ramp.SecondAmplitudeDelta;
            secondRampMsg.Data.NumberOfSteps = Int16.MaxValue;
            secondRampMsg.Data.AmplitudeLimit = amplitudeSource.Ramp.SecondAmplitudeLimit;
            secondRampMsg.Data.InitialStep = amplitudeSource.Ramp.InitialStep;
            macroSequence.AddMessage(secondRampMsg);

            // Get Amplitude measurement from pick up stage
            macroSequence.AddMessage(measureAmplitude);

            // Closes the macro with a complete request addressed to SmartSource.
            macroSequence.AddCompleteRequest(ELogicalNames.SmartSource);

            return macroSequence;
        }

        /// <summary>
        /// Holds the test, the base test point index and the result delegate, so the packet
        /// callback can report results without other context.
        /// </summary>
        private class LocalTestPointResult
        {
            internal Test CurrentTest;
            internal AddResultDelegate AddResult;
            internal Int32 TestPointIndex;

            internal LocalTestPointResult(Test test, Int32 testpointIndex, AddResultDelegate addResult)
            {
                CurrentTest = test;
                AddResult = addResult;
                TestPointIndex = testpointIndex;
            }

            /// <summary>
            /// Throws on empty output. Otherwise it reports through AddResult and always returns
            /// Continue.
            /// </summary>
            internal PacketOutputNextAction ProcessResultsForTestPoint(System.Collections.Generic.List<MessageBase> output)
            {
                if (output.Count == 0)
                {
                    throw new Exception("No output recorded after start of binary search.");
                }

                // Collects the abort reason of every AbortStatus message in the output.
                var lNeverSenseReasons = output.Select(item => new { item, t = item as Message<AbortStatus> }).Where(a => a.t != null).Select(a => a.t.Data.AbortReason).ToList();
                if (lNeverSenseReasons.Any() && lNeverSenseReasons.Contains(EAbortReasons.NeverSense))
                {                    
                    // On NeverSense only TestPointIndex is reported, and TestPointIndex + 1
                    // receives no call.
                    AddResult(TestPointIndex, 0.0, EResultOperation.None);
                }
                else
                {
                    List<Message<TestCompletionCode>> completionCodes = output.OfType<Message<TestCompletionCode>>().ToList();

                    // Exactly two completion codes are needed; any other count reports None at
                    // both indexes.
                    if (completionCodes.Count == 2)
                    {
                        var firstCompletionCode = completionCodes[0];
                        // Output order is found with IndexOf. The reading taken is the first
                        // amplitude message that comes after the given completion code.
                        var firstMeasurement = output.OfType<Message<Amplitude32ValueRequest>>().FirstOrDefault(x => output.IndexOf(x) > output.IndexOf(firstCompletionCode));
                        var secondCompletionCode = completionCodes[1];
                        var secondMeasurement = output.OfType<Message<Amplitude32ValueRequest>>().FirstOrDefault(x => output.IndexOf(x) > output.IndexOf(secondCompletionCode));

                        // If either completion code has no amplitude reading after it, both
                        // indexes report None.
                        if (firstMeasurement == null || secondMeasurement == null)
                        {
                            AddResult(TestPointIndex, 0.0, EResultOperation.None);
                            AddResult(TestPointIndex + 1, 0.0, EResultOperation.None);
                        }
                        else
                        {
                            // A NoSense status on the first ramp reports None at both indexes,
                            // whatever the second ramp returned.
                            if (firstCompletionCode.Data.StatusCode == ECompletionStatusCodes.NoSense)
                            {
                                AddResult(TestPointIndex, 0.0, EResultOperation.None);
                                AddResult(TestPointIndex + 1, 0.0, EResultOperation.None);
                            }
                            else
                            {
                                // Only a status of 0 counts as success. The raw amplitude is
                                // divided by 10000, so a raw 12345 is entered as 1.2345.
                                if ((Int16)firstCompletionCode.Data.StatusCode != 0)
                                {
                                    AddResult(TestPointIndex, 0.0, EResultOperation.None);
                                }
                                else
                                {
                                    AddResult(TestPointIndex, firstMeasurement.Data.Amplitude / 10000.0, EResultOperation.Enter);
                                }

                                // The second ramp's status is checked on its own, so one index can
                                // hold a value while the other reports None.
                                if ((Int16)secondCompletionCode.Data.StatusCode != 0)
                                {
                                    AddResult(TestPointIndex + 1, 0.0, EResultOperation.None);
                                }
                                else
                                {
                                    AddResult(TestPointIndex + 1, secondMeasurement.Data.Amplitude / 10000.0, EResultOperation.Enter);
                                }
                            }
                        }
                    }
                    else
                    {
                        AddResult(TestPointIndex, 0.0, EResultOperation.None);
                        AddResult(TestPointIndex + 1, 0.0, EResultOperation.None);
                    }
                }
                return PacketOutputNextAction.Continue;
            }
        }
    }
}
