/*
 * Builds a command sequence for a stepped ramp response test and turns the device's replies into
 * per-test-point results. BuildSequence starts with test preparation. For each action state it
 * appends a macro, then the extended state, the reset state and output off. The macro configures
 * timer and sense, optionally runs prefault and offset states, and sets initial amplitudes and
 * phases when there is no offset. It then issues a pulsed frequency, phase or amplitude ramp
 * followed by a value request. Each macro's "Run ramp" packet passes its output to a
 * LocalTestPointResult tied to that test point's index, which reports through the caller's
 * AddResultDelegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F2K.IO;

namespace Obsaro.F2K.Driver.Sequencers
{
    internal class ResponseTestRampSteppedSequencer : BaseSequencer
    {
        /// <summary>
        /// Receives the zero-based test point index, a value (0 for abort and below-sensitivity
        /// outcomes, otherwise the scaled reading) and the kind of result.
        /// </summary>
        internal delegate void AddResultDelegate(int testpointIndex, double dActionResult, F6.Model.EResultOperation eResult);

        internal ResponseTestRampSteppedSequencer()
            : base()
        {
        }

        /// <summary>
        /// Test point indexes follow the enumeration order of GetActionStates. The single-state
        /// branch instead builds from GetActionState and always uses index 0.
        /// </summary>
        internal Sequence BuildSequence(Test test, AddResultDelegate addResultDelegate)
        {
            var sequence = new Sequence();

            sequence.Append(this.PrepareForTest(test, false));

            // With zero action states the else branch loops zero times, so the sequence holds only
            // the preparation step.
            if (test.GetActionStates().Count() == 1)
            {
                // Normal steady state ramps
                var prefaultState = test.GetPrefaultState();
                var actionState = test.GetActionState();
                var resetState = test.GetResetState();
                var extendedState = test.GetExtendedState();
                var localResults = new LocalTestPointResult(test, 0, addResultDelegate);

                // The macro comes first, then extended and reset states, then output off, so every
                // test point ends with output off before the next macro begins.
                sequence.Append(this.BuildMacro(test, actionState, localResults));
                sequence.Append(this.BuildExtendedState(extendedState));
                sequence.Append(this.BuildResetState(resetState));
                sequence.Append(this.TurnOutputOff(test));
            }
            else
            {
                var states = test.GetActionStates();
                var testPointIndex = 0;
                foreach (var state in states)
                {
                    // Multiple testpoints are specified
                    var prefaultState = test.GetPrefaultState();
                    var resetState = test.GetResetState();
                    var extendedState = test.GetExtendedState();
                    // Each state gets its own result handler, so replies from one ramp packet are
                    // reported under that state's index.
                    var localResults = new LocalTestPointResult(test, testPointIndex, addResultDelegate);

                    sequence.Append(this.BuildMacro(test, state, localResults));
                    sequence.Append(this.BuildExtendedState(extendedState));
                    sequence.Append(this.BuildResetState(resetState));
                    sequence.Append(this.TurnOutputOff(test));
                    // Incremented after the state's packets are appended, so the first state is 0,
                    // the second 1, and so on.
                    ++testPointIndex;
                }
            }

            return sequence;
        }

        /// <summary>
        /// Returns the packets for one ramp: timer and sense setup, optional prefault and offset,
        /// initial output values, then the ramp packet whose output goes to
        /// testPointResult.ProcessResultsForTestPoint.
        /// </summary>
        private Sequence BuildMacro(Test test, State actionState, LocalTestPointResult testPointResult)
        {
            var prefaultState = test.GetPrefaultState();

            var sequence = new Sequence();
            var hasOffsetState = actionState.OffsetDefined;
            // A prefault with zero or negative duration is treated as absent, so no prefault
            // packets are built and it adds nothing to the wait time.
            var hasPrefaultState = prefaultState != null && prefaultState.Duration > 0;
            var prefaultStateStarted = false;
            var primarySource = actionState.GetPrimarySource();

            // Scales durations when the common base frequency is below the reference frequency,
            // e.g. reference 60 and base 50 give 60/50 = 1.2. Otherwise, including a base of 0,
            // the factor is 1.0.
            var freqoutCorrection = (test.CommonBaseFrequency > 0 && test.CommonBaseFrequency < test.ReferenceFrequency)
                ? (double)test.ReferenceFrequency / (double)test.CommonBaseFrequency
                : 1.0;

            var masterName = new Message<CompleteRequest>(ELogicalNames.Master);
            var resourceName = new Message<CompleteRequest>(primarySource.Name);

            // Wait time for the run packet. Example with factor 1.2: action duration 5000 gives
            // 6000 + 3000 = 9000. A prefault of 1000 adds 1200 + 2000, giving 12200. An offset
            // adds its scaled duration plus 2000 more.
            var commandTimeMs = (int)(actionState.Duration * freqoutCorrection) + 3000;
            if (hasPrefaultState)
            {
                commandTimeMs += (int)(prefaultState.Duration * freqoutCorrection) + 2000;
            }
            if (hasOffsetState)
            {
                commandTimeMs += (int)(actionState.OffsetDuration * freqoutCorrection) + 2000;
            }

            var synchronize = new Message<Synchronize>(ELogicalNames.All);
            synchronize.Data.SynchronizationType = ESynchronizationType.Amplifier;

            // The first timer mode, together with the sense delay taken from the action's sense
            // settings, is sent before sense and power settings. It is replaced by SenseRamp just
            // before the ramp request.
            var timerModeMsg = new Message<SetTimerMode>(ELogicalNames.SmartSource);
            timerModeMsg.Data.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;
            sequence.AddMessage(timerModeMsg);

            var delayMsg = new Message<SetSenseDelay>(ELogicalNames.SmartSource);
            delayMsg.Data.Delay = actionState.Sense.Delay;
            sequence.AddMessage(delayMsg);

            this.AppendSense(sequence, actionState);
            this.AppendPowerEnabled(sequence, actionState);

            // Records whether a prefault or offset state has already been run, so AppendPowerOn
            // further down is added only when neither ran.
            if (hasPrefaultState)
            {
                sequence.Append(this.BuildPrefaultState(test));
                prefaultStateStarted = true;
            }
            if (hasOffsetState)
            {
                // Receives whether the prefault already ran. After it, the flag is true even when
                // there was no prefault.
                sequence.Append(this.BuildOffsetState(actionState, test.GetOffsetState(), prefaultStateStarted, false));
                prefaultStateStarted = true;
            }

            this.AppendLogicalOutput(sequence, actionState);

            // This packet is built only without an offset state. It waits up to 10 and stops
            // waiting on a completion code. Amplitudes for action and non-action sources are sent
            // first, then all phases, then a complete request to Master.
            if (!hasOffsetState)
            {
                // Initial ramp values
                sequence.StartNewPacket("Setting Amplitude and Phase", 10).UseCompletionCodeToStopWaitingForOutput = true;
                foreach (var otherResource in actionState.GetActionSources())
                {
                    var fixedOutput = new Message<SetAmplitude32>(otherResource.Name);
                    fixedOutput.Data.Amplitude = otherResource.Settings.Amplitude;
                    sequence.AddMessage(fixedOutput);
                }

                foreach (var otherResource in actionState.GetNonActionSources())
                {
                    var fixedOutput = new Message<SetAmplitude32>(otherResource.Name);
                    fixedOutput.Data.Amplitude = otherResource.Settings.Amplitude;
                    sequence.AddMessage(fixedOutput);
                }

                // The primary source carries the PF synonym while the phases are sent and is
                // switched back to SmartSource afterwards, so later SmartSource messages reach it
                // again.
                var mySynonym = new Message<SetSynonym>(primarySource.Name);
                mySynonym.Data.Synonym = ELogicalNames.PF;
                sequence.AddMessage(mySynonym);

                foreach (var otherResource in actionState.GetActionSources())
                {
                    var phaseMessage = new Message<SetPhase>(otherResource.Name);
                    // Every source needs a phase here, because reading Value on an empty nullable
                    // throws InvalidOperationException.
                    phaseMessage.Data.Phase = otherResource.Settings.Phase.Value;
                    sequence.AddMessage(phaseMessage);
                }

                foreach (var otherResource in actionState.GetNonActionSources())
                {
                    var phaseMessage = new Message<SetPhase>(otherResource.Name);
                    phaseMessage.Data.Phase = otherResource.Settings.Phase.Value;
                    sequence.AddMessage(phaseMessage);
                }

                mySynonym = new Message<SetSynonym>(primarySource.Name);
                mySynonym.Data.Synonym = ELogicalNames.SmartSource;
                sequence.AddMessage(mySynonym);

                sequence.AddCompleteRequest(ELogicalNames.Master);
            }

            // The predicate returns false for output lines beginning with any of the listed
            // prefixes or containing the listed fragment, and true otherwise. The packet's
            // collected output is then handed to the test point's result handler.
            sequence.StartNewPacket("Run ramp", commandTimeMs,
                (cob, s) =>
                {
                    return !s.StartsWith("SMCO000CSD1015")
                           && !s.StartsWith("SMCO000CSD1016")
                           && !s.StartsWith("SMCO0008SD1006")
                           && !s.Contains("CO0006SD0004SE")
                           && !s.StartsWith("SMCO0006SD0004FS");
                },
                testPointResult.ProcessResultsForTestPoint);

            if (!prefaultStateStarted)
            {
                this.AppendPowerOn(sequence, actionState);
            }

            // Abort on sense with output off and queue flush. It is queued, with a complete
            // request, before the timer switches to SenseRamp and before the ramp request.
            var abortEventMsg = new Message<Abort>(ELogicalNames.SmartSource);
            abortEventMsg.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
            abortEventMsg.Data.Condition = EAbortConditions.IfSense;
            sequence.AddMessage(abortEventMsg);

            var completeRequestMsg = new Message<CompleteRequest>(ELogicalNames.SmartSource);
            sequence.AddMessage(completeRequestMsg);

            var timerMsg = new Message<SetTimerMode>(ELogicalNames.SmartSource);
            timerMsg.Data.TimerMode = ETimerModes.SenseRamp;
            sequence.AddMessage(timerMsg);

            // Three ramp kinds: frequency, phase, and anything else treated as amplitude. Each
            // ends with the matching value request that ProcessResultsForTestPoint later reads.
            if (actionState.Action == EActionType.Frequency)
            {
                foreach (var source in actionState.GetActionSources())
                {
                    if (source.IsPrimarySource)
                    {
                        var ramp = new Message<PulsedFrequency32RampRequest>(ELogicalNames.SmartSource);
                        ramp.Data.MaxDuration = primarySource.Ramp.StepDuration;
                        ramp.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
                        // A null frequency offset is sent as 0.
                        ramp.Data.FrequencyOffset = primarySource.Ramp.FrequencyAmplitudeOffset ?? 0;
                        ramp.Data.WaitAtOffset = 0;
                        ramp.Data.FrequencyStep = primarySource.Ramp.AmplitudeDelta;
                        // One more than the configured step count, e.g. 10 steps give 11. A null
                        // count gives 32766 + 1 = 32767, the largest value a short holds.
                        ramp.Data.NumberOfSteps = (short)((source.Ramp.NumberOfSteps ?? 32766) + 1);
                        ramp.Data.FrequencyLimit = primarySource.Ramp.AmplitudeLimit;
                        ramp.Data.InitialStep = primarySource.Ramp.InitialStep;
                        sequence.AddMessage(ramp);
                    }
                    else
                    {
                        // Non-primary action sources are given the StupidSource synonym, in the
                        // order GetActionSources yields them relative to the primary's ramp.
                        var mySynonym = new Message<SetSynonym>(source.Name);
                        mySynonym.Data.Synonym = ELogicalNames.StupidSource;
                        sequence.AddMessage(mySynonym);
                    }
                }

                var request = new Message<Frequency32ValueRequest>(ELogicalNames.SmartSource);
                sequence.AddMessage(request);
            }
            else if (actionState.Action == EActionType.Phase)
            {
                // The phase ramp is kept aside and added after the loop, so all StupidSource
                // synonyms come before it whatever the source order. Without a primary action
                // source, no ramp is sent but the value request still is.
                Message<PulsedPhaseRampRequest> ramp = null;
                foreach (var source in actionState.GetActionSources())
                {
                    if (source.IsPrimarySource)
                    {
                        ramp = new Message<PulsedPhaseRampRequest>(ELogicalNames.SmartSource);
                        // The step duration is converted with ToF2KCycles using the reference
                        // frequency reached through the source's parent's parent.
                        ramp.Data.MaxDuration = source.Ramp.StepDuration.ToF2KCycles(source.Parent.Parent.ReferenceFrequency);
                        ramp.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
                        ramp.Data.PhaseOffset = 0;
                        ramp.Data.WaitAtOffset = 0;
                        // Step and limit are cast to ushort, so they keep their value only within
                        // 0 to 65535.
                        ramp.Data.PhaseStep = (ushort)source.Ramp.AmplitudeDelta;
                        ramp.Data.NumberOfSteps = (short)((source.Ramp.NumberOfSteps ?? 32766) + 1);
                        ramp.Data.PhaseLimit = (ushort)source.Ramp.AmplitudeLimit;
                        ramp.Data.InitialStep = source.Ramp.InitialStep;
                    }
                    else
                    {
                        var mySynonym = new Message<SetSynonym>(source.Name);
                        mySynonym.Data.Synonym = ELogicalNames.StupidSource;
                        sequence.AddMessage(mySynonym);
                    }
                }

                if (ramp != null)
                {
                    sequence.AddMessage(ramp);
                }

                var request = new Message<PhaseValueRequest>(ELogicalNames.SmartSource);
                sequence.AddMessage(request);
            }
            else
            {
                // Two passes: every non-primary action source first gets its offset amplitude and
                // the StupidSource synonym, then the primary gets its offset amplitude and ramp.
                // This holds regardless of enumeration order.
                foreach (var source in actionState.GetActionSources())
                {
                    if (!source.IsPrimarySource)
                    {
                        var setAmp = new Message<SetAmplitude32>(source.Name);
                        setAmp.Data.Amplitude = source.Ramp.AmplitudeOffset;
                        sequence.AddMessage(setAmp);

                        var mySynonym = new Message<SetSynonym>(source.Name);
                        mySynonym.Data.Synonym = ELogicalNames.StupidSource;
                        sequence.AddMessage(mySynonym);
                    }
                }

                foreach (var source in actionState.GetActionSources())
                {
                    if (source.IsPrimarySource)
                    {
                        var setAmp = new Message<SetAmplitude32>(source.Name);
                        setAmp.Data.Amplitude = source.Ramp.AmplitudeOffset;
                        sequence.AddMessage(setAmp);

                        // Unlike the frequency and phase ramps, this request is addressed to the
                        // primary source's own name rather than SmartSource.
                        var ramp = new Message<PulsedAmplitude32RampRequest>(source.Name);
                        ramp.Data.MaxDuration = source.Ramp.StepDuration.ToF2KCycles(source.Parent.Parent.ReferenceFrequency);
                        ramp.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
                        ramp.Data.AmplitudeOffset = source.Ramp.AmplitudeOffset;
                        ramp.Data.WaitAtOffset = 0;
                        ramp.Data.AmplitudeStep = source.Ramp.AmplitudeDelta;
                        ramp.Data.NumberOfSteps = (short)((source.Ramp.NumberOfSteps ?? 32766) + 1);
                        ramp.Data.AmplitudeLimit = source.Ramp.AmplitudeLimit;
                        ramp.Data.InitialStep = source.Ramp.InitialStep;
                        sequence.AddMessage(ramp);
                    }
                }

                var request = new Message<Amplitude32ValueRequest>(ELogicalNames.SmartSource);
                sequence.AddMessage(request);
            }

            return sequence;
        }

        /// <summary>
        /// Binds a test, a test point index and the result callback, so a packet callback that only
        /// receives output can report under the right index.
        /// </summary>
        private class LocalTestPointResult
        {
            internal Test CurrentTest;
            internal AddResultDelegate AddResult;
            internal int TestPointIndex;

            internal LocalTestPointResult(Test test, int testpointIndex, AddResultDelegate addResult)
            {
                this.CurrentTest = test;
                this.AddResult = addResult;
                this.TestPointIndex = testpointIndex;
            }

            /// <summary>
            /// Reports OpenBoundry when any AbortStatus in the output carries NoPickup. It returns
            /// Continue in every case, including empty output.
            /// </summary>
            internal PacketOutputNextAction CheckForAbort(List<MessageBase> output)
            {
                if (!output.Any())
                {
                    return PacketOutputNextAction.Continue;
                }

                var abortReasons = output
                    .Select(item => new { item, match = item as Message<AbortStatus> })
                    .Where(t => t.match != null)
                    .Select(t => t.match.Data.AbortReason)
                    .ToList();

                if (abortReasons.Any() && abortReasons.Contains(EAbortReasons.NoPickup))
                {
                    this.AddResult(this.TestPointIndex, 0, F6.Model.EResultOperation.OpenBoundry);
                }

                return PacketOutputNextAction.Continue;
            }

            /// <summary>
            /// Precedence: any AbortStatus decides the result, with NoPickup giving OpenBoundry and
            /// otherwise NoSense giving BelowSensitivity; other abort reasons report nothing.
            /// Without aborts, the last TestCompletionCode decides, and if there is none nothing is
            /// reported. Empty output throws.
            /// </summary>
            internal PacketOutputNextAction ProcessResultsForTestPoint(List<MessageBase> output)
            {
                if (output.Count == 0)
                {
                    throw new Exception("No output recorded after start of binary search.");
                }

                var abortReasons = output
                    .Select(item => new { item, match = item as Message<AbortStatus> })
                    .Where(t => t.match != null)
                    .Select(t => t.match.Data.AbortReason)
                    .ToList();

                if (abortReasons.Any())
                {
                    if (abortReasons.Contains(EAbortReasons.NoPickup))
                    {
                        this.AddResult(this.TestPointIndex, 0, F6.Model.EResultOperation.OpenBoundry);
                    }
                    else if (abortReasons.Contains(EAbortReasons.NoSense))
                    {
                        this.AddResult(this.TestPointIndex, 0, F6.Model.EResultOperation.BelowSensitivity);
                    }
                }
                else
                {
                    // When several completion codes arrive, only the last one counts.
                    var testCompletion = output
                        .Select(a => new { a, match = a as Message<TestCompletionCode> })
                        .Where(a => a.match != null)
                        .Select(a => a.match)
                        .LastOrDefault();

                    if (testCompletion != null)
                    {
                        // NoSense reports BelowSensitivity with value 0. Any other status reads
                        // the value message that matches the ramp kind built in BuildMacro.
                        if (testCompletion.Data.StatusCode == ECompletionStatusCodes.NoSense)
                        {
                            this.AddResult(this.TestPointIndex, 0, F6.Model.EResultOperation.BelowSensitivity);
                        }
                        else if (this.CurrentTest.GetActionState().Action == EActionType.Frequency)
                        {
                            // Only the first value reply is used. If it is missing, an exception
                            // is thrown rather than a result being reported.
                            var itemResult = output
                                .Select(a => new { a, amp = a as Message<Frequency32ValueRequest> })
                                .Where(a => a.amp != null)
                                .Select(a => a.amp)
                                .FirstOrDefault();

                            if (itemResult == null)
                            {
                                throw new Exception("No amplitude value available after ramp test.");
                            }

                            // The raw value is divided by 1000, e.g. 50000 becomes 50.0.
                            this.AddResult(this.TestPointIndex, itemResult.Data.Frequency / 1000d, F6.Model.EResultOperation.Outside);
                        }
                        else if (this.CurrentTest.GetActionState().Action == EActionType.Phase)
                        {
                            var itemResult = output
                                .Select(a => new { a, amp = a as Message<PhaseValueRequest> })
                                .Where(a => a.amp != null)
                                .Select(a => a.amp)
                                .FirstOrDefault();

                            if (itemResult == null)
                            {
                                throw new Exception("No amplitude value available after ramp test.");
                            }

                            // The raw value is divided by 10, e.g. 1234 becomes 123.4.
                            this.AddResult(this.TestPointIndex, itemResult.Data.Phase / 10d, F6.Model.EResultOperation.Outside);
                        }
                        else
                        {
                            var itemResult = output
                                .Select(a => new { a, amp = a as Message<Amplitude32ValueRequest> })
                                .Where(a => a.amp != null)
                                .Select(a => a.amp)
                                .FirstOrDefault();

                            if (itemResult == null)
                            {
                                throw new Exception("No amplitude value available after ramp test.");
                            }

                            // The raw value is divided by 10000, e.g. 12345 becomes 1.2345.
                            this.AddResult(this.TestPointIndex, itemResult.Data.Amplitude / 10000d, F6.Model.EResultOperation.Outside);
                        }
                    }
                }

                // Continue is returned after every outcome that does not throw, including when
                // nothing was reported.
                return PacketOutputNextAction.Continue;
            }
        }
    }
}
