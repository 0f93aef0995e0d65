/*
 * Builds the instrument message sequence for a single-point generic response test and interprets
 * the replies it produces. BuildSequence checks the action state, picks one of three macro
 * builders from the test's ProtestMacro value, and places the chosen macro between the shared
 * preparation sequence and the output-off sequence. Each builder fills packets in a fixed order:
 * timer and sense setup, optional prefault and offset states, source amplitudes, phases and
 * frequency, the main timed packet, timer readout, then the extended and reset states. One
 * LocalTestPointResult, created per sequence with index 0, is attached as the output handler of
 * the main and timer packets and reports results through the caller's delegate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F2K.IO;
using Obsaro.F6.Model;
using EActionType = Obsaro.F2K.Driver.Enumerations.EActionType;
using Source = Obsaro.F2K.Driver.Model.Source;
using State = Obsaro.F2K.Driver.Model.State;

namespace Obsaro.F2K.Driver.Sequencers
{
    /// <summary>
    /// Builds sequences and post-processers based on requirements necessary to perform a generic response test.
    /// </summary>
    internal class ResponseTestSingleSequencer : BaseSequencer
    {
        /// <summary>
        /// Callback the result handlers use to report one outcome: the test point index, a numeric
        /// value (0 for abort or fail outcomes, the scaled timer reading for ReadA) and the result
        /// operation.
        /// </summary>
        internal delegate void AddResultDelegate(int testpointIndex, double dActionResult, EResultOperation eResult);

        /// <summary>
        /// Entry point. It casts test.Source to GenericResponseTest, so any other source type
        /// throws InvalidCastException here. When it returns, the sequence starts with
        /// PrepareForTestV2 and ends with TurnOutputOff, with exactly one macro between them.
        /// </summary>
        internal Sequence BuildSequence(Test test, AddResultDelegate addResultDelegate)
        {
            var rt = (GenericResponseTest)test.Source;

            var seq = new Sequence();

            seq.Append(PrepareForTestV2(test, false, true, true));

            State prefault = test.GetPrefaultState();
            State action = test.GetActionState();
            State reset = test.GetResetState();

            // The checks run after the preparation sequence is appended but before any macro is
            // built. A null action state throws ArgumentNullException and an action with no
            // sources throws ArgumentOutOfRangeException, so no partial sequence is returned.
            if (action == null) throw new ArgumentNullException("action");

            if (action.Sources.Count == 0) throw new ArgumentOutOfRangeException("action.Sources", "No sources defined for action.");

            // A single result handler is shared by every packet of the chosen macro; the index is
            // 0 because this sequencer covers one test point.
            var testPointResult = new LocalTestPointResult(test, 0, addResultDelegate);

            // FrequencyThreshold uses the autosynchronizer macro, the three timing macros address
            // the primary source through the PF synonym, and every other value falls through to
            // the general macro.
            switch (rt.ProtestMacro)
            {
                case EProtestGRT.FrequencyThreshold:
                    seq.Append(BuildAsynchMacro(test, testPointResult));
                    break;

                case EProtestGRT.TimeDifference:
                case EProtestGRT.TimeToTrip:
                case EProtestGRT.VoltageTimeCurve:
                    seq.Append(BuildTimeMacro(test, testPointResult));
                    break;
                default:
                    seq.Append(BuildMacro(test, testPointResult));
                    break;
            }


            // Appended after the macro, so the output-off step follows the reset state whichever
            // branch ran.
            seq.Append(TurnOutputOff(test));
            return seq;
        }

        /// <summary>
        /// Builds the general macro. Each block that addresses individual sources by name is
        /// bracketed by synonymHelper.SetSynonym calls, first with source.Name and then with
        /// SmartSource. The output-on step is queued exactly once, in the first of prefault, offset
        /// or main macro that runs, and bSystemAboveFrequencyDone records that it was queued.
        /// </summary>
        private Sequence BuildMacro(Test test, LocalTestPointResult testPointResult)
        {
            State prefault = test.GetPrefaultState();
            State action = test.GetActionState();
            State reset = test.GetResetState();

            var seq = new Sequence();

            // Offset comes from the action state's own flag. Prefault and reset count only when
            // the state exists and has a positive Duration, so a zero-duration prefault is skipped
            // entirely.
            bool isOffsetUsedInTest = action.OffsetDefined;
            bool isPrefaultUsedInTest = prefault != null && prefault.Duration > 0;
            bool isResetUsedInTest = reset != null && reset.Duration > 0;
            // Becomes true once the synchronize, system-output-on, Preset and PD source-on
            // messages are queued. Only the prefault and offset blocks can set it before the main
            // macro, so it is true there exactly when one of them ran.
            bool bSystemAboveFrequencyDone = false;

            //Grab the generating source for synonym.
            Source source = action.GetPrimarySource();

            //Need a new synonym helper.
            SynonymHelper synonymHelper = new SynonymHelper(source.Name, ELogicalNames.SmartSource);

            var completionCode = new Message<TestCompletionCode>(ELogicalNames.SmartSource, ELogicalNames.Computer, (EMessageTypes)TestCompletionCode.ID);

            completionCode.Data.StatusCode = ECompletionStatusCodes.Sense;

            // Wait for complete would return 70sec by default. so had some time to play with.  not sure why we are doing all this. 
            int maxWaitForOutputTime = action.Duration + 7000;
            // The timeout for the main macro packet grows by each optional state's duration plus
            // 2000. Example: action 1000, prefault 500 and offset 300 give 1000 + 7000 = 8000,
            // then 8000 + 500 + 2000 = 10500, then 10500 + 300 + 2000 = 12800.
            if (isPrefaultUsedInTest) maxWaitForOutputTime += prefault.Duration + 2000;
            if (isOffsetUsedInTest) maxWaitForOutputTime += action.OffsetDuration + 2000;

            //prepare timer for test.
            seq.StartNewPacket("Enable sources and timer", 1000);

            //so of the following command actually do work on the unit.
            seq.AddMessage(new Message<SetTimerMode>(ELogicalNames.SmartSource) { Data = { TimerMode = ETimerModes.SenseSetUsingDelayAndDuration } });
            // The external sense event comes from action.Sense, so the action state must carry a
            // Sense object. The same timer mode and event are sent again in the next packet, after
            // the sources are enabled.
            seq.AddMessage(new Message<SetExternalEvent>(ELogicalNames.SmartSource) { Data = { ExternalEvent = action.Sense.Event } });
            // Arms an abort that turns system output off and flushes the queue if sense occurs. It
            // is queued again just before the main timed run.
            seq.AddMessage(new Message<Abort>(ELogicalNames.SmartSource) { Data = { AbortType = EAbortTypes.SystemOutputOffAndFlushQueue, Condition = EAbortConditions.IfSense } });
            // Closes the setup packet by waiting for SmartSource to report completion before the
            // next packet starts.
            seq.AddCompleteRequest(ELogicalNames.SmartSource);

            //    !!!This was originally all in one packet.  I called AddCompleteRequest to complete any outstanding packets
            // Start macro. THIS has source enabling at start as it does not use Asynch macro. 
            seq.StartNewPacket("Start macro", 50);
            // Enables Preset, SmartSource and StupidSource before any amplitude or phase is
            // written in later packets.
            seq.AddSetSourceStateEnabled(ELogicalNames.Preset);
            seq.AddSetSourceStateEnabled(ELogicalNames.SmartSource);
            seq.AddSetSourceStateEnabled(ELogicalNames.StupidSource);
            seq.AddMessage(new Message<SetTimerMode>(ELogicalNames.SmartSource) { Data = { TimerMode = ETimerModes.SenseSetUsingDelayAndDuration } });
            seq.AddMessage(new Message<SetExternalEvent>(ELogicalNames.SmartSource) { Data = { ExternalEvent = action.Sense.Event } });
            seq.AddCompleteRequest(ELogicalNames.SmartSource);

            //-------------------------------------------------------------------------------
            // pre-fault
            //-------------------------------------------------------------------------------
            const short syncDelay = 1000;
            // Built here but queued only in the Setting Phase packet, which runs when neither
            // prefault nor offset is used. ToF2KCycles converts the 1000 constant using the
            // action's reference frequency, and the delay counts reference zero crossings.
            var syncMsg = new Message<Delay>(ELogicalNames.All) { Data = { Cycles = syncDelay.ToF2KCycles(action.Parent.ReferenceFrequency), CycleType = ECycleTypes.ReferenceZeroCrossing } };
            var systemRefMsg = new Message<SetZeroCrossing>(ELogicalNames.Master) { Data = { ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference } };

            // No new packet was started, so the zero-crossing reference message and its completion
            // request join the Start macro packet.
            seq.AddMessage(systemRefMsg);
            seq.AddCompleteRequest(source.Name);

            if (isPrefaultUsedInTest)
            {
                // The prefault packet sends end of transmission. It writes every prefault source,
                // then turns output on and holds for the prefault duration before the offset or
                // later packets.
                seq.StartNewPacket("Prefault", 10).SendEndOfTransmission = true;
                AppendLogicalOutput(seq, prefault);

                // The source writes sit inside a synonym bracket: set to the primary source's name
                // before the loop, back to SmartSource afterwards.
                synonymHelper.SetSynonym(seq, source.Name);
                foreach (Source s in prefault.Sources)
                {
                    // Current sources take Settings.Current and the others take Settings.Voltage;
                    // a null value is sent as amplitude 0.
                    seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.IsCurrent ? s.Settings.Current ?? 0 : s.Settings.Voltage ?? 0 } });

                    // Phase is skipped for direct-current sources and when no phase is set.
                    if (s.Settings.Phase != null && !s.IsDirectCurrent)
                        seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Settings.Phase ?? 0 } });

                    // Frequency is written only when it differs from the reference frequency of
                    // the source's grandparent and the source is not DC. Example: with reference
                    // 50, a calculated 50.5 sends SetFrequency32 and a calculated 50 sends
                    // nothing.
                    if (s.Settings.CalculatedFrequency != s.Parent.Parent.ReferenceFrequency && !s.IsDirectCurrent)
                    {
                        seq.AddMessage(new Message<SetFrequency32>(s.Name) { Data = { Frequency = s.Settings.CalculatedFrequency } });
                    }
                }

                // System
                synonymHelper.SetSynonym(seq, ELogicalNames.SmartSource);
                // The output-on steps, also used in the main macro: synchronize amplifiers, reset
                // the timer, delay 60, wait for the primary source, then turn on the master output
                // and the Preset and PD source states.
                seq.AddMessage(new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } });
                seq.AddMessage(new Message<ResetTimer>(ELogicalNames.SmartSource));
                seq.AddDelay(ELogicalNames.All, 60);
                seq.AddCompleteRequest(source.Name);
                seq.AddSetSystemOutputOn(ELogicalNames.Master);
                seq.AddSetSourceStateOn(ELogicalNames.Preset);
                //Pd State should have no effect here since these macro's do not support PD state.
                seq.AddSetSourceStateOn(ELogicalNames.PD);
                // Marks output as already on, so the offset block and the main macro skip their
                // own output-on steps.
                bSystemAboveFrequencyDone = true;
                // Duration
                seq.AddDelay(ELogicalNames.All, prefault.Duration.ToF2KCycles(action.Parent.ReferenceFrequency));
                seq.AddCompleteRequest(ELogicalNames.Master);
            }

            //-------------------------------------------------------------------------------
            // Offset state
            //-------------------------------------------------------------------------------
            if (isOffsetUsedInTest)
            {
                // The offset packet runs after the prefault, if any, and before the main macro,
                // and it writes the offset values of the action sources.
                seq.StartNewPacket("Offset", 10).SendEndOfTransmission = true;
                AppendLogicalOutput(seq, test.GetOffsetState());
                synonymHelper.SetSynonym(seq, source.Name);

                // For a frequency-varying test only the primary source's offset frequency is sent;
                // amplitudes and phases are left as they are.
                if (test.IsFrequencyVaryingTest)
                {
                    seq.AddMessage(new Message<SetFrequency32>(source.Name) { Data = { Frequency = source.OffsetState.Settings.CalculatedFrequency } });
                }
                else
                {
                    foreach (Source s in action.Sources)
                    {
                        // Amplitude comes from each source's Offset values, with the same current
                        // or voltage choice and null-to-0 rule as the prefault.
                        seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.IsCurrent ? s.Offset.Current ?? 0 : s.Offset.Voltage ?? 0 } });

                        if (s.Offset.Phase != null && !s.IsDirectCurrent)
                            seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Offset.Phase ?? 0 } });

                        if (s == source) //Only for main source, currents should not be set
                        {
                            if (s.OffsetState.Settings.CalculatedFrequency != s.Parent.Parent.ReferenceFrequency && !s.IsDirectCurrent)
                            {
                                // Sends the offset frequency unless a prefault ran with the same
                                // frequency. Example: prefault 49.5 and offset 49.5 skip it, while
                                // prefault 50 and offset 49.5 send 49.5. With no prefault it is
                                // sent whenever it differs from the reference and the source is
                                // not DC.
                                if (!isPrefaultUsedInTest || (isPrefaultUsedInTest && s.PrefaultState.Settings.CalculatedFrequency != s.OffsetState.Settings.CalculatedFrequency))
                                {
                                    seq.AddMessage(new Message<SetFrequency32>(s.Name) { Data = { Frequency = s.OffsetState.Settings.CalculatedFrequency } });
                                }
                            }
                        }
                    }
                }
                synonymHelper.SetSynonym(seq, ELogicalNames.SmartSource);

                // Reached only when no prefault ran. This variant skips ResetTimer and the 60
                // delay, and it waits for All instead of the primary source.
                if (!bSystemAboveFrequencyDone)
                {
                    seq.AddMessage(new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } });

                    seq.AddSetSystemOutputOn(ELogicalNames.Master);
                    seq.AddSetSourceStateOn(ELogicalNames.Preset);
                    //Pd State should have no effect here since these macro's do not support PD state.
                    seq.AddSetSourceStateOn(ELogicalNames.PD);
                    seq.AddCompleteRequest(ELogicalNames.All);
                    bSystemAboveFrequencyDone = true;
                }
                // The offset duration is converted with test.ReferenceFrequency, whereas the
                // prefault duration uses action.Parent.ReferenceFrequency.
                seq.AddDelay(ELogicalNames.All, action.OffsetDuration.ToF2KCycles(test.ReferenceFrequency));
                seq.AddCompleteRequest(ELogicalNames.Master);
            }

            // Runs only when neither prefault nor offset ran, since only those blocks set the
            // flag. It writes the amplitudes of the non-action sources and the action phases in
            // one packet.
            if (!bSystemAboveFrequencyDone)
            {
                //-------------------------------------------------------------------------------
                // Setting Amplitudes dramatically
                //-------------------------------------------------------------------------------
                seq.StartNewPacket("Setting sources", 10);
                foreach (Source s in action.GetNonActionSources())
                {
                    // Non-frequency tests write every non-action source's amplitude;
                    // frequency-varying tests skip SteadyState and SystemMultiplier sources.
                    if (!test.IsFrequencyVaryingTest || (s.Action.Type != Source.ESourceAction.SteadyState && s.Action.Type != Source.ESourceAction.SystemMultiplier)) //No Support for direct current phase
                        seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.Settings.Amplitude } });
                }

                //-------------------------------------------------------------------------------
                // Setting Phase
                //-------------------------------------------------------------------------------
                synonymHelper.SetSynonym(seq, source.Name);
                foreach (Source s in action.Sources)
                {
                    // Phases are skipped when the test parent uses FX, for DC sources, and for
                    // SteadyState or SystemMultiplier sources; a null phase is sent as 0.
                    if (!action.Parent.UsesFX && !s.IsDirectCurrent && s.Action.Type != Source.ESourceAction.SteadyState && s.Action.Type != Source.ESourceAction.SystemMultiplier)
                        seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Settings.Phase ?? 0 } });
                }
                synonymHelper.SetSynonym(seq, ELogicalNames.SmartSource);
            }
            //-------------------------------------------------------------------------------
            if ((isOffsetUsedInTest || isPrefaultUsedInTest) && action.Action == EActionType.Frequency)
            {
                //-------------------------------------------------------------------------------
                //Setting frequency
                //------------------------------------------------------------------------------
                seq.StartNewPacket("Setting frequency", 10);
                // Needed only when a prefault or offset packet ran. A Frequency action then writes
                // the primary source's action frequency to SmartSource in a separate packet before
                // the main macro.
                seq.AddMessage(new Message<SetFrequency32>(ELogicalNames.SmartSource) { Data = { Frequency = action.GetPrimarySource().Settings.CalculatedFrequency } });
            }

            //-------------------------------------------------------------------------------
            // Logic output
            //-------------------------------------------------------------------------------
            seq.AddMessages(BuildLogicOutputSetting(action.Sources).ToArray());
            // The logic output messages go into whichever packet is current at this point (Setting
            // frequency, Setting sources, or the last Offset or Prefault packet), and the
            // completion request on Master closes it.
            seq.AddCompleteRequest(ELogicalNames.Master);

            if (!isOffsetUsedInTest && !isPrefaultUsedInTest)
            {
                //-------------------------------------------------------------------------------
                // Setting Phase
                //-------------------------------------------------------------------------------
                seq.StartNewPacket("Setting Phase", 10);
                // Runs only when no prefault and no offset ran, so the reference zero-crossing
                // delay built above comes before the action phases.
                seq.AddMessage(syncMsg);

                synonymHelper.SetSynonym(seq, source.Name);
                foreach (Source s in action.GetActionSources())
                {
                    // Phase is not resent for a Phase action or when the test uses FX.
                    if (action.Action != EActionType.Phase && !test.UsesFX)    // Frequency lost the amplitude and phase when reset by command
                        seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Settings.Phase ?? 0 } });
                }

                synonymHelper.SetSynonym(seq, ELogicalNames.SmartSource);
                seq.AddCompleteRequest(ELogicalNames.Master);
            }

            //-------------------------------------------------------------------------------
            seq.StartNewPacket("Main macro", maxWaitForOutputTime, (commands, dataOutput) => !dataOutput.Contains("CO0006SD0004SE"), testPointResult.ProcessResultsForTestPoint).UseCompletionCodeToStopWaitingForOutput = true;
            //-------------------------------------------------------------------------------
            foreach (Source s in action.Sources)  // if frewwquency is part of stressed V and I needed to be set and not freqwuency,
            {
                // The Main macro packet was just started with the computed timeout, a predicate
                // that is true while the output text lacks the fixed marker, and
                // ProcessResultsForTestPoint as output handler, with the completion code ending
                // the wait. Amplitudes are rewritten here only for non-Frequency actions, and only
                // for sources whose amplitude changed since the previous state.
                if (action.Action != EActionType.Frequency && s.AmplitudeHasChangedSincePreviousState())
                    seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.Settings.Amplitude } }); //set amplitude again just in case previous source had higher previous amplitude
            }

            // Under FX no phases are touched in the main macro. Otherwise only sources that have a
            // defined offset phase, are not DC and whose phase changed since the previous state
            // get their action phase resent, and the synonym bracket is skipped when none qualify.
            if (!action.Parent.UsesFX)
            {
                //-------------------------------------------------------------------------------
                //This daft block of code sets the phase BACK to the correct value after running the test! (Fine, unless running an instant retest!)
                List<Source> sourcesWithPhaseChangedSincePreviousState = action.Sources.Where(x => x.Offset.Phase != null && !x.IsDirectCurrent && x.PhaseHasChangedSincePreviousState()).ToList();

                if (sourcesWithPhaseChangedSincePreviousState.Any())
                {
                    synonymHelper.SetSynonym(seq, source.Name);
                    foreach (Source s in sourcesWithPhaseChangedSincePreviousState)
                    {
                        if (s.Offset.Phase != null && !s.IsDirectCurrent && s.PhaseHasChangedSincePreviousState() && !action.Parent.UsesFX)
                        {
                            seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Settings.Phase ?? 0 } });
                        }
                    }
                    synonymHelper.SetSynonym(seq, ELogicalNames.SmartSource);
                }
            }

            // When neither prefault nor offset ran, output is turned on here, inside the main
            // macro packet, just before the timed run.
            if (!bSystemAboveFrequencyDone)
            {
                //------------------------------------------------------------------------------
                seq.AddMessage(new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } });

                seq.AddMessage(new Message<ResetTimer>(ELogicalNames.SmartSource));
                seq.AddDelay(ELogicalNames.All, 60);
                seq.AddCompleteRequest(source.Name);

                seq.AddSetSystemOutputOn(ELogicalNames.Master);
                seq.AddSetSourceStateOn(ELogicalNames.Preset);
                //Pd State should have no effect here since these macro's do not support PD state.
                seq.AddSetSourceStateOn(ELogicalNames.PD);

                bSystemAboveFrequencyDone = true;
            }

            // Order of the timed run: arm the abort-on-sense, switch the timer to TripStop, start
            // it at the next reference zero, then send GoNoGoRequest. Output off and the source
            // re-enables follow in the same packet.
            var abortMessage = new Message<Abort>(ELogicalNames.SmartSource) { Data = { AbortType = EAbortTypes.SystemOutputOffAndFlushQueue, Condition = EAbortConditions.IfSense } };
            seq.AddMessage(abortMessage);
            seq.AddCompleteRequest(ELogicalNames.SmartSource);

            var m = new Message<SetTimerMode>(ELogicalNames.SmartSource) { Data = { TimerMode = ETimerModes.TripStop } };
            seq.AddMessage(m);

            var stsm = new Message<SetTimerStart>(ELogicalNames.SmartSource) { Data = { StartCondition = ETimerStartConditions.NextReferenceZero } };
            seq.AddMessage(stsm);

            // MaxDuration is action.TestDurationInCycles narrowed to short by an explicit cast, so
            // a value above 32767 does not survive the conversion intact. The test mode covers all
            // errors, sense and aborting.
            var gngm = new Message<GoNoGoRequest>(ELogicalNames.SmartSource) { Data = { MaxDuration = (short)action.TestDurationInCycles, TestMode = ETestModes.AllErrorsSenseAndAborting } };
            seq.AddMessage(gngm);

            var set = new Message<SetSystemOutput>(ELogicalNames.Master) { Data = { OutputState = EOutputStates.Off } };
            seq.AddMessage(set);

            // After the timed run, SmartSource and StupidSource are both set back to Enabled, and
            // completion is then awaited from Master and SmartSource.
            var sss = new Message<SetSourceState>(ELogicalNames.SmartSource) { Data = { SourceState = ESourceStates.Enabled } };
            seq.AddMessage(sss);

            sss = new Message<SetSourceState>(ELogicalNames.StupidSource) { Data = { SourceState = ESourceStates.Enabled } };
            seq.AddMessage(sss);

            // So the unit gets reset
            // now only reset tp off sourcwe and MASTER not sync.
            seq.AddCompleteRequest(ELogicalNames.Master);
            seq.AddCompleteRequest(ELogicalNames.SmartSource);

            //-------------------------------------------------------------------------------
            //Retrieve timer value, and trigger PD sense state.
            //-------------------------------------------------------------------------------
            seq.Append(GetTimerValue(ELogicalNames.SmartSource));
            // The handler is set on the packet that is current after the GetTimerValue sequence is
            // appended. Its timer reply therefore goes to VerifyAndProcessTimerValue, which throws
            // if no timer value arrives.
            seq.CurrentPacket.PacketOutputHandler = testPointResult.VerifyAndProcessTimerValue;

            //-------------------------------------------------------------------------------
            //DONT change order

            seq.Append(BuildExtendedState(action));

            // The extended state always follows the timer readout. The reset state comes after it
            // only when it exists with a positive duration.
            if (isResetUsedInTest)
            {
                seq.Append(BuildResetState(reset));
            }

            seq.AddCompleteRequest(ELogicalNames.SmartSource); //Also waits for lower three states to complete
            return seq;
        }

        // This macro deos enable the sources at start. the only real difference is HOW it is enabled.
        private Sequence BuildTimeMacro(Test test, LocalTestPointResult testPointResult)
        {
            // Same packet layout as BuildMacro, but the primary source is given the PF synonym
            // once with a SetSynonym message, and all timer, abort, action-frequency and
            // reset-timer messages go to PF. The prefault, offset and phase blocks address sources
            // by name with no synonym switching. Output-on is still queued once, tracked by
            // bSystemAboveFrequencyDone.
            State prefault = test.GetPrefaultState();
            State action = test.GetActionState();
            State reset = test.GetResetState();

            var seq = new Sequence();

            bool isOffsetUsedInTest = action.OffsetDefined;
            bool isPrefaultUsedInTest = prefault != null && prefault.Duration > 0;
            bool isResetUsedInTest = reset != null && reset.Duration > 0;
            bool bSystemAboveFrequencyDone = false;

            //Grab the generating source for synonym.
            Source source = action.GetPrimarySource();

            var completionCode = new Message<TestCompletionCode>(ELogicalNames.SmartSource, ELogicalNames.Computer, (EMessageTypes)TestCompletionCode.ID);

            completionCode.Data.StatusCode = ECompletionStatusCodes.Sense;

            //Wait for complete would return 70sec by default.
            int maxWaitForOutputTime = action.Duration + 7000;
            // Same timeout rule as BuildMacro; for example, action 2000 with no prefault or offset
            // gives 9000.
            if (isPrefaultUsedInTest) maxWaitForOutputTime += prefault.Duration + 2000;
            if (isOffsetUsedInTest) maxWaitForOutputTime += action.OffsetDuration + 2000;

            seq.StartNewPacket("Enable sources and timer", 1000);

            // The synonym is sent and completed on the primary source before the PF-addressed
            // timer mode, sense event and abort messages that follow.
            var m1 = new Message<SetSynonym>(source.Name) { Data = { Synonym = ELogicalNames.PF } };
            seq.AddMessage(m1);
            seq.AddCompleteRequest(source.Name);


            var m = new Message<SetTimerMode>(ELogicalNames.PF) { Data = { TimerMode = ETimerModes.SenseSetUsingDelayAndDuration } };
            seq.AddMessage(m);
            var sem = new Message<SetExternalEvent>(ELogicalNames.PF) { Data = { ExternalEvent = action.Sense.Event } };
            seq.AddMessage(sem);
            var abortMessage = new Message<Abort>(ELogicalNames.PF) { Data = { AbortType = EAbortTypes.SystemOutputOffAndFlushQueue, Condition = EAbortConditions.IfSense } };
            seq.AddMessage(abortMessage);
            seq.AddCompleteRequest(ELogicalNames.PF);

            //-------------------------------------------------------------------------------
            // Start macro THIS ENABLES THE SOURCES AT START.
            //-------------------------------------------------------------------------------
            seq.StartNewPacket("Start macro", 50);
            seq.AddSetSourceStateEnabled(ELogicalNames.Preset);
            // PF is enabled here, where BuildMacro enables SmartSource.
            seq.AddSetSourceStateEnabled(ELogicalNames.PF);
            seq.AddSetSourceStateEnabled(ELogicalNames.StupidSource);
            var m2 = new Message<SetTimerMode>(ELogicalNames.PF) { Data = { TimerMode = ETimerModes.SenseSetUsingDelayAndDuration } };
            seq.AddMessage(m2);

            var sem2 = new Message<SetExternalEvent>(ELogicalNames.PF) { Data = { ExternalEvent = action.Sense.Event } };
            seq.AddMessage(sem2);

            seq.AddCompleteRequest(ELogicalNames.PF);


            //-------------------------------------------------------------------------------
            //pre-fault- THIS IS THE SAME FOR BOTH
            //-------------------------------------------------------------------------------
            const short syncDelay = 1000;
            // Queued only in the Setting Phase packet, when neither prefault nor offset runs.
            var syncMsg = new Message<Delay>(ELogicalNames.All) { Data = { Cycles = syncDelay.ToF2KCycles(action.Parent.ReferenceFrequency), CycleType = ECycleTypes.ReferenceZeroCrossing } };
            var systemRefMsg = new Message<SetZeroCrossing>(ELogicalNames.Master) { Data = { ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference } };

            // Joins the Start macro packet, then waits for the primary source by name.
            seq.AddMessage(systemRefMsg);
            seq.AddCompleteRequest(source.Name);


            if (isPrefaultUsedInTest)
            {
                seq.StartNewPacket("Prefault", 10).SendEndOfTransmission = true;
                AppendLogicalOutput(seq, prefault);

                // Prefault values: current or voltage by source kind with null sent as 0, phase
                // when set and not DC, and frequency only when it differs from the reference and
                // the source is not DC.
                foreach (Source s in prefault.Sources)
                {
                    seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.IsCurrent ? s.Settings.Current ?? 0 : s.Settings.Voltage ?? 0 } });

                    if (s.Settings.Phase != null && !s.IsDirectCurrent)
                        seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Settings.Phase ?? 0 } });

                    if (s.Settings.CalculatedFrequency != s.Parent.Parent.ReferenceFrequency && !s.IsDirectCurrent)
                    {
                        seq.AddMessage(new Message<SetFrequency32>(s.Name) { Data = { Frequency = s.Settings.CalculatedFrequency } });
                    }
                }

                // System
                seq.AddMessage(new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } });
                // The timer reset goes to PF rather than SmartSource; the other output-on steps
                // match BuildMacro.
                seq.AddMessage(new Message<ResetTimer>(ELogicalNames.PF));
                seq.AddDelay(ELogicalNames.All, 60);
                seq.AddCompleteRequest(source.Name);
                seq.AddSetSystemOutputOn(ELogicalNames.Master);
                seq.AddSetSourceStateOn(ELogicalNames.Preset);
                //Pd State should have no effect here since these macro's do not support PD state.
                seq.AddSetSourceStateOn(ELogicalNames.PD);
                // Once this is set, the later output-on blocks are skipped.
                bSystemAboveFrequencyDone = true;
                // Duration
                seq.AddDelay(ELogicalNames.All, prefault.Duration.ToF2KCycles(action.Parent.ReferenceFrequency));
                seq.AddCompleteRequest(ELogicalNames.Master);
            }
            //-------------------------------------------------------------------------------
            // Offset- this iense same for both
            //-------------------------------------------------------------------------------
            if (isOffsetUsedInTest)
            {
                seq.StartNewPacket("Offset", 10).SendEndOfTransmission = true;
                AppendLogicalOutput(seq, test.GetOffsetState());
                if (test.IsFrequencyVaryingTest)
                {
                    // Frequency-varying tests send only the primary source's offset frequency.
                    seq.AddMessage(new Message<SetFrequency32>(source.Name) { Data = { Frequency = source.OffsetState.Settings.CalculatedFrequency } });
                }
                else
                {
                    foreach (Source s in action.Sources)
                    {
                        // Offset amplitudes follow the same current or voltage and null-to-0 rule
                        // as the prefault.
                        seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.IsCurrent ? s.Offset.Current ?? 0 : s.Offset.Voltage ?? 0 } });

                        if (s.Offset.Phase != null && !s.IsDirectCurrent)
                            seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Offset.Phase ?? 0 } });

                        //Only for main source, currents should not be set
                        if (s == source)
                        {
                            if (s.OffsetState.Settings.CalculatedFrequency != s.Parent.Parent.ReferenceFrequency && !s.IsDirectCurrent)
                            {
                                // Equivalent to: no prefault, or a prefault frequency that differs
                                // from the offset frequency. The prefault frequency is therefore
                                // not sent a second time.
                                if (!isPrefaultUsedInTest || (isPrefaultUsedInTest && s.PrefaultState.Settings.CalculatedFrequency != s.OffsetState.Settings.CalculatedFrequency))
                                {
                                    seq.AddMessage(new Message<SetFrequency32>(s.Name) { Data = { Frequency = s.OffsetState.Settings.CalculatedFrequency } });
                                }
                            }
                        }
                    }
                }

                // Output-on happens here only when no prefault ran. It waits on All and skips
                // ResetTimer and the 60 delay.
                if (!bSystemAboveFrequencyDone)
                {
                    seq.AddMessage(new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } });
                    seq.AddSetSystemOutputOn(ELogicalNames.Master);
                    seq.AddSetSourceStateOn(ELogicalNames.Preset);
                    //Pd State should have no effect here since these macro's do not support PD state.
                    seq.AddSetSourceStateOn(ELogicalNames.PD);
                    seq.AddCompleteRequest(ELogicalNames.All);
                    bSystemAboveFrequencyDone = true;
                }
                // Converted with test.ReferenceFrequency, unlike the prefault duration.
                seq.AddDelay(ELogicalNames.All, action.OffsetDuration.ToF2KCycles(test.ReferenceFrequency));
                seq.AddCompleteRequest(ELogicalNames.Master);
            }

            // Runs only when neither prefault nor offset ran.
            if (!bSystemAboveFrequencyDone)
            {
                //-------------------------------------------------------------------------------
                // Setting Amplitudes dramatically
                //-------------------------------------------------------------------------------
                seq.StartNewPacket("Setting sources", 10);
                foreach (Source s in action.GetNonActionSources())
                {
                    // The ActionState exists prior to the ActionState being set (including the ActionStates sources) and the only reason this has to be checked, is because it could be the PrefaultState with a Frequency ActionState. in that case that we may hit this span in the source code
                    if (!test.IsFrequencyVaryingTest || (s.Action.Type != Source.ESourceAction.SteadyState && s.Action.Type != Source.ESourceAction.SystemMultiplier)) //No Support for direct current phase
                        seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.Settings.Amplitude } });
                }

                //-------------------------------------------------------------------------------
                // Setting Phase
                //-------------------------------------------------------------------------------
                foreach (Source s in action.Sources)
                {
                    // Phase writes skip FX tests, DC sources, and SteadyState or SystemMultiplier
                    // sources.
                    if (!action.Parent.UsesFX && !s.IsDirectCurrent && s.Action.Type != Source.ESourceAction.SteadyState && s.Action.Type != Source.ESourceAction.SystemMultiplier)
                        seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Settings.Phase ?? 0 } });
                }
            }
            //-------------------------------------------------------------------------------
            if ((isOffsetUsedInTest || isPrefaultUsedInTest) && action.Action == EActionType.Frequency)
            {
                //-------------------------------------------------------------------------------
                //Frequency special case since the sources do not jump back to the non-frequency values and stay at the last frequency.
                //------------------------------------------------------------------------------
                seq.StartNewPacket("Setting frequency", 10);
                // Addressed to PF, the synonym given to the primary source at the start.
                seq.AddMessage(new Message<SetFrequency32>(ELogicalNames.PF) { Data = { Frequency = action.GetPrimarySource().Settings.CalculatedFrequency } });
            }

            //-------------------------------------------------------------------------------
            // Logic output
            //-------------------------------------------------------------------------------
            seq.AddMessages(BuildLogicOutputSetting(action.Sources).ToArray());
            // The logic outputs join the current packet before Master completes it.
            seq.AddCompleteRequest(ELogicalNames.Master);

            if (!isOffsetUsedInTest && !isPrefaultUsedInTest)
            {
                //-------------------------------------------------------------------------------
                // Setting Phase
                //-------------------------------------------------------------------------------
                seq.StartNewPacket("Setting Phase", 10);
                seq.AddMessage(syncMsg);
                // Action phases follow the zero-crossing delay, except for Phase actions or FX
                // tests.
                foreach (Source s in action.GetActionSources())
                {
                    if (action.Action != EActionType.Phase && !test.UsesFX)    // Frequency lost the amplitude and phase when reset by command
                        seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Settings.Phase ?? 0 } });
                }
                seq.AddCompleteRequest(ELogicalNames.Master);
            }

            //-------------------------------------------------------------------------------
            seq.StartNewPacket("Main macro", maxWaitForOutputTime, (commands, dataOutput) => !dataOutput.Contains("CO0006SD0004SE"), testPointResult.ProcessResultsForTestPoint).UseCompletionCodeToStopWaitingForOutput = true;
            //-------------------------------------------------------------------------------
            foreach (Source s in action.Sources)
            {
                // Only changed amplitudes are resent, and never for Frequency actions.
                if (action.Action != EActionType.Frequency && s.AmplitudeHasChangedSincePreviousState())
                    seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.Settings.Amplitude } }); //set amplitude again just in case previous source had higher previous amplitude
            }

            // The phase restore works as in BuildMacro but addresses sources by name, without
            // synonym switching.
            if (!action.Parent.UsesFX)
            {
                //-------------------------------------------------------------------------------
                //This daft block of code sets the phase BACK to the correct value after running the test! (Fine, unless running an instant retest!)
                List<Source> sourcesWithPhaseChangedSincePreviousState = action.Sources.Where(x => x.Offset.Phase != null && !x.IsDirectCurrent && x.PhaseHasChangedSincePreviousState()).ToList();

                if (sourcesWithPhaseChangedSincePreviousState.Any())
                {
                    foreach (Source s in sourcesWithPhaseChangedSincePreviousState)
                    {
                        if (s.Offset.Phase != null && !s.IsDirectCurrent && s.PhaseHasChangedSincePreviousState() && !action.Parent.UsesFX)
                        {
                            seq.AddMessage(new Message<SetPhase>(s.Name) { Data = { Phase = s.Settings.Phase ?? 0 } });
                        }
                    }
                }
            }

            // Output-on happens here when no earlier state turned output on, and the timer reset
            // goes to PF.
            if (!bSystemAboveFrequencyDone)
            {
                //------------------------------------------------------------------------------
                seq.AddMessage(new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } });

                seq.AddMessage(new Message<ResetTimer>(ELogicalNames.PF));
                seq.AddDelay(ELogicalNames.All, 60);
                seq.AddCompleteRequest(source.Name);

                seq.AddSetSystemOutputOn(ELogicalNames.Master);
                seq.AddSetSourceStateOn(ELogicalNames.Preset);
                //Pd State should have no effect here since these macro's do not support PD state.
                seq.AddSetSourceStateOn(ELogicalNames.PD);

                bSystemAboveFrequencyDone = true;
            }

            // Same timed-run order as BuildMacro, addressed to PF: abort on sense, TripStop timer,
            // start at the next reference zero, GoNoGoRequest.
            abortMessage = new Message<Abort>(ELogicalNames.PF) { Data = { AbortType = EAbortTypes.SystemOutputOffAndFlushQueue, Condition = EAbortConditions.IfSense } };
            seq.AddMessage(abortMessage);
            seq.AddCompleteRequest(ELogicalNames.PF);

            m = new Message<SetTimerMode>(ELogicalNames.PF) { Data = { TimerMode = ETimerModes.TripStop } };
            seq.AddMessage(m);

            var stsm2 = new Message<SetTimerStart>(ELogicalNames.PF) { Data = { StartCondition = ETimerStartConditions.NextReferenceZero } };
            seq.AddMessage(stsm2);

            // TestDurationInCycles is narrowed to short, as in BuildMacro.
            var gngm = new Message<GoNoGoRequest>(ELogicalNames.PF) { Data = { MaxDuration = (short)action.TestDurationInCycles, TestMode = ETestModes.AllErrorsSenseAndAborting } };
            seq.AddMessage(gngm);

            var set = new Message<SetSystemOutput>(ELogicalNames.Master) { Data = { OutputState = EOutputStates.Off } };
            seq.AddMessage(set);

            // Re-enables the primary source by name, where BuildMacro re-enables SmartSource.
            var sss = new Message<SetSourceState>(source.Name) { Data = { SourceState = ESourceStates.Enabled } };
            seq.AddMessage(sss);

            sss = new Message<SetSourceState>(ELogicalNames.StupidSource) { Data = { SourceState = ESourceStates.Enabled } };
            seq.AddMessage(sss);

            // So the unit gets reset
            // now only reset tp off sourcwe and MASTER not sync.
            seq.AddCompleteRequest(ELogicalNames.Master);
            // Completion is awaited from Master and then PF before the timer readout is appended.
            seq.AddCompleteRequest(ELogicalNames.PF);
            //-------------------------------------------------------------------------------
            // Retrieve timer value, and trigger PD sense state.
            //-------------------------------------------------------------------------------
            seq.Append(GetTimerValue(ELogicalNames.PF));
            // The timer readout from PF is checked by VerifyAndProcessTimerValue.
            seq.CurrentPacket.PacketOutputHandler = testPointResult.VerifyAndProcessTimerValue;

            seq.Append(BuildExtendedState(action));

            // The extended state always comes before the optional reset state.
            if (isResetUsedInTest)
            {
                seq.Append(BuildResetState(reset));
            }

            seq.AddCompleteRequest(ELogicalNames.PF); //Also waits for lower three states to complete
            return seq;
        }

        private Sequence BuildAsynchMacro(Test test, LocalTestPointResult testPointResult)
        {
            // Builds the autosynchronizer macro for FrequencyThreshold tests. It shares
            // BuildMacro's setup and timeout rule but builds no prefault or offset packets; the
            // offset state only supplies AutoSynchronizerTest32 parameters. Output-on therefore
            // always happens inside the main macro packet, and the timer is set to SenseRamp after
            // readout.
            State prefault = test.GetPrefaultState();
            State action = test.GetActionState();
            State reset = test.GetResetState();

            var seq = new Sequence();

            bool isOffsetUsedInTest = action.OffsetDefined;
            bool isPrefaultUsedInTest = prefault != null && prefault.Duration > 0;
            bool isResetUsedInTest = reset != null && reset.Duration > 0;
            bool bSystemAboveFrequencyDone = false;

            //Grab the generating source for synonym.
            Source source = action.GetPrimarySource();

            //Need a new synonym helper.
            SynonymHelper synonymHelper = new SynonymHelper(source.Name, ELogicalNames.SmartSource);

            var completionCode = new Message<TestCompletionCode>(ELogicalNames.SmartSource, ELogicalNames.Computer, (EMessageTypes)TestCompletionCode.ID);

            completionCode.Data.StatusCode = ECompletionStatusCodes.Sense;

            //Wait for complete would return 70sec by default.
            int maxWaitForOutputTime = action.Duration + 7000;
            // Prefault and offset durations still extend the timeout, although no prefault packet
            // is built here.
            if (isPrefaultUsedInTest) maxWaitForOutputTime += prefault.Duration + 2000;
            if (isOffsetUsedInTest) maxWaitForOutputTime += action.OffsetDuration + 2000;

            seq.StartNewPacket("Enable sources and timer", 1000);

            var m = new Message<SetTimerMode>(ELogicalNames.SmartSource) { Data = { TimerMode = ETimerModes.SenseSetUsingDelayAndDuration } };
            seq.AddMessage(m);

            var sem = new Message<SetExternalEvent>(ELogicalNames.SmartSource) { Data = { ExternalEvent = action.Sense.Event } };
            seq.AddMessage(sem);

            var abortMessage = new Message<Abort>(ELogicalNames.SmartSource) { Data = { AbortType = EAbortTypes.SystemOutputOffAndFlushQueue, Condition = EAbortConditions.IfSense } };
            seq.AddMessage(abortMessage);
            seq.AddCompleteRequest(ELogicalNames.SmartSource);


            // Start macro THIS TURNS THE SOURCES ON AT THE OUTSET. 
            seq.StartNewPacket("Start macro", 50);
            seq.AddSetSourceStateEnabled(ELogicalNames.Preset);
            seq.AddSetSourceStateEnabled(ELogicalNames.SmartSource);
            seq.AddSetSourceStateEnabled(ELogicalNames.StupidSource);

            m = new Message<SetTimerMode>(ELogicalNames.SmartSource) { Data = { TimerMode = ETimerModes.SenseSetUsingDelayAndDuration } };
            seq.AddMessage(m);

            sem = new Message<SetExternalEvent>(ELogicalNames.SmartSource) { Data = { ExternalEvent = action.Sense.Event } };
            seq.AddMessage(sem);

            seq.AddCompleteRequest(ELogicalNames.SmartSource);
            //-------------------------------------------------------------------------------


            //-------------------------------------------------------------------------------
            // pre-fault
            //-------------------------------------------------------------------------------
            const short syncDelay = 1000;
            // The sync delay is used only when there is neither an offset nor a prefault.
            var syncMsg = new Message<Delay>(ELogicalNames.All) { Data = { Cycles = syncDelay.ToF2KCycles(action.Parent.ReferenceFrequency), CycleType = ECycleTypes.ReferenceZeroCrossing } };
            var systemRefMsg = new Message<SetZeroCrossing>(ELogicalNames.Master) { Data = { ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference } };

            seq.AddMessage(systemRefMsg);
            seq.AddCompleteRequest(source.Name);


            //No Pre-Fault for this macro. 
            //------------------------------------------------------------------------------

            //-------------------------------------------------------------------------------
            // Setting Amplitudes dramatically
            //-------------------------------------------------------------------------------
            if (!bSystemAboveFrequencyDone)
            {
                // The flag is still false here, so this packet always runs. It writes non-action
                // sources with the same frequency-varying exclusions as BuildMacro.
                seq.StartNewPacket("Setting sources", 10);
                foreach (Source s in action.GetNonActionSources())
                {
                    if (!test.IsFrequencyVaryingTest || (s.Action.Type != Source.ESourceAction.SteadyState && s.Action.Type != Source.ESourceAction.SystemMultiplier)) //No Support for direct current phase
                        seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.Settings.Amplitude } });
                }
            }

            //-------------------------------------------------------------------------------
            // Logic output
            //-------------------------------------------------------------------------------
            seq.AddMessages(BuildLogicOutputSetting(action.Sources).ToArray());
            // The logic outputs join the Setting sources packet before Master completes it.
            seq.AddCompleteRequest(ELogicalNames.Master);

            // No phase writes happen here; only the zero-crossing delay is sent when neither
            // offset nor prefault is defined.
            if (!isOffsetUsedInTest && !isPrefaultUsedInTest)
            {
                //-------------------------------------------------------------------------------
                // Setting Phase
                //-------------------------------------------------------------------------------
                seq.StartNewPacket("Setting Phase", 10);
                seq.AddMessage(syncMsg);
                seq.AddCompleteRequest(ELogicalNames.Master);
            }

            //-------------------------------------------------------------------------------
            seq.StartNewPacket("Main macro", maxWaitForOutputTime, (commands, dataOutput) => !dataOutput.Contains("CO0006SD0004SE"), testPointResult.ProcessResultsForTestPoint).UseCompletionCodeToStopWaitingForOutput = true;
            //-------------------------------------------------------------------------------
            foreach (Source s in action.Sources)
            {
                // Changed amplitudes are rewritten unless the action is Frequency.
                if (action.Action != EActionType.Frequency && s.AmplitudeHasChangedSincePreviousState())
                    seq.AddMessage(new Message<SetAmplitude32>(s.Name) { Data = { Amplitude = s.Settings.Amplitude } }); //set amplitude again just in case previous source had higher previous amplitude
            }

            // Always taken, since nothing above sets the flag, so output turns on inside the main
            // macro packet.
            if (!bSystemAboveFrequencyDone)
            {
                //------------------------------------------------------------------------------
                seq.AddMessage(new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } });

                seq.AddMessage(new Message<ResetTimer>(ELogicalNames.SmartSource));
                seq.AddDelay(ELogicalNames.All, 60);
                seq.AddCompleteRequest(ELogicalNames.SmartSource);

                seq.AddSetSystemOutputOn(ELogicalNames.Master);
                seq.AddSetSourceStateOn(ELogicalNames.Preset);
                //Pd State should have no effect here since these macro's do not support PD state.
                seq.AddSetSourceStateOn(ELogicalNames.PD);

                bSystemAboveFrequencyDone = true;
            }

            abortMessage = new Message<Abort>(ELogicalNames.SmartSource) { Data = { AbortType = EAbortTypes.SystemOutputOffAndFlushQueue, Condition = EAbortConditions.IfSense } };
            seq.AddMessage(abortMessage);
            seq.AddCompleteRequest(ELogicalNames.SmartSource);

            // Autosync timer mode takes the place of the TripStop mode used by the other macros.
            var m2 = new Message<SetTimerMode>(ELogicalNames.SmartSource) { Data = { TimerMode = ETimerModes.Autosync } };
            seq.AddMessage(m2);

            // SlipPhase comes from the offset state's entry that matches the primary source by
            // name, with a null phase giving 0. GetOffsetState must return a state that contains
            // that source; otherwise FirstOrDefault yields null and the Settings access throws
            // NullReferenceException.
            short angle = test.GetOffsetState().Sources.FirstOrDefault(x => x.Name == source.Name).Settings.Phase ?? 0;

            // BaseFrequencyDuration is the offset duration in cycles at the test's reference
            // frequency, SlipFrequency is the primary source's action frequency, and MaxDuration
            // is action.DurationInCycles rather than TestDurationInCycles. Both durations are
            // narrowed to short.
            var autos = new Message<AutoSynchronizerTest32>(ELogicalNames.SmartSource) { Data = { BaseFrequencyDuration = (short)action.OffsetDuration.ToF2KCycles(test.ReferenceFrequency), SlipFrequency = source.Settings.CalculatedFrequency, SlipPhase = angle, MaxDuration = (short)action.DurationInCycles } };
            seq.AddMessage(autos);

            var set = new Message<SetSystemOutput>(ELogicalNames.Master) { Data = { OutputState = EOutputStates.Off } };
            seq.AddMessage(set);

            // A delay of 3 on All comes before completion is awaited from Master and SmartSource.
            seq.AddDelay(ELogicalNames.All, 3);
            seq.AddCompleteRequest(ELogicalNames.Master);
            seq.AddCompleteRequest(ELogicalNames.SmartSource);

            //-------------------------------------------------------------------------------
            // Retrieve timer value "CO0006SD0004SE" signifies no sence data error
            //-------------------------------------------------------------------------------
            seq.Append(GetTimerValue(ELogicalNames.SmartSource));

            // The SenseRamp timer mode is added to the packet that is current after the readout
            // sequence, and that packet's output is checked by VerifyAndProcessTimerValue.
            var m1 = new Message<SetTimerMode>(ELogicalNames.SmartSource) { Data = { TimerMode = ETimerModes.SenseRamp } };
            seq.AddMessage(m1);
            seq.CurrentPacket.PacketOutputHandler = testPointResult.VerifyAndProcessTimerValue;
            //-------------------------------------------------------------------------------
            //DONT change order
            //-------------------------------------------------------------------------------

            seq.Append(BuildExtendedState(action));

            // The extended state, then the optional reset state, in the same fixed order the other
            // macros use.
            if (isResetUsedInTest)
            {
                seq.Append(BuildResetState(reset));
            }

            seq.AddCompleteRequest(ELogicalNames.SmartSource); //Also waits for lower three states to complete
            return seq;
        }


        /// <summary>
        /// Holds the test, the test point index and the result callback, and supplies the two
        /// packet output handlers. Both handlers report through the same delegate and index, so one
        /// run may report a ReadA value from both the main macro and the timer readout.
        /// </summary>
        private class LocalTestPointResult
        {
            /// <summary>
            /// The three fields are set once in the constructor and never reassigned.
            /// </summary>
            private Test CurrentTest;
            private AddResultDelegate AddResult;
            private int TestPointIndex;

            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="test">Test Parent tests.</param>
            /// <param name="testpointIndex">index that testpoint is based on test.</param>
            /// <param name="addResult">Delegate used to report results.</param>
            internal LocalTestPointResult(Test test, int testpointIndex, AddResultDelegate addResult)
            {
                CurrentTest = test;
                AddResult = addResult;
                TestPointIndex = testpointIndex;
            }

            /// <summary>
            /// Handles the main macro output. Empty output throws, so the result is discarded. Any
            /// AbortStatus messages decide the result by priority (Interlock, then User, then
            /// anything else as FailA), each with value 0, and processing continues. Without
            /// aborts, a missing first TestCompletionCode or a NoSense status reports FailA and
            /// returns Fail; otherwise the last TimerValueRequest, if present, is scaled and
            /// reported as ReadA.
            /// </summary>
            internal PacketOutputNextAction ProcessResultsForTestPoint(List<MessageBase> output)
            {
                //throw an exception if there is no output so that we discard the result
                if (output.Count == 0) throw new Exception("No output recorded after start of test.");

                // Collects the AbortReason of every AbortStatus message in output order; the
                // as-cast yields null for other message types, and those are filtered out.
                var abortReasons = output.Select(item => new { item, msg = item as Message<AbortStatus> })
                    .Where(t => t.msg != null)
                    .Select(t => t.msg.Data.AbortReason).ToList();

                if (abortReasons.Any())
                {
                    // Interlock wins even when User or other reasons are also present; for
                    // example, reasons [User, Interlock] report InterlockA.
                    if (abortReasons.Contains(EAbortReasons.Interlock))
                    {
                        AddResult(TestPointIndex, 0, EResultOperation.InterlockA);
                    }
                    else if (abortReasons.Contains(EAbortReasons.User))
                    {
                        AddResult(TestPointIndex, 0, EResultOperation.Stop4A);
                    }
                    else
                    {
                        AddResult(TestPointIndex, 0, EResultOperation.FailA);
                    }
                }
                else
                {
                    // Only the first completion code in the output counts.
                    var testCompletion = output.Where(msg => msg as Message<TestCompletionCode> != null).Select(msg => msg as Message<TestCompletionCode>).FirstOrDefault();

                    if (testCompletion == null || testCompletion.Data.StatusCode == ECompletionStatusCodes.NoSense)
                    {
                        AddResult(TestPointIndex, 0, EResultOperation.FailA);
                        // Fail is returned only on this path; abort outcomes still return
                        // Continue.
                        return PacketOutputNextAction.Fail;
                    }

                    // The last timer value is used when several were received.
                    var lastOrDefault = output.Where(msg => msg as Message<TimerValueRequest> != null).Select(msg => msg as Message<TimerValueRequest>).LastOrDefault();

                    if (lastOrDefault != null)
                    {
                        // The raw timer value is divided by 1,000,000; for example, 2,500,000 is
                        // reported as 2.5.
                        var timerValue = lastOrDefault.Data.TimerValue / 1000000.0;

                        AddResult(TestPointIndex, timerValue, EResultOperation.ReadA);
                    }
                }

                // Reached after an abort result, after a ReadA, and when a completion code is
                // present but no timer value arrived, in which case nothing is reported.
                return PacketOutputNextAction.Continue;
            }

            /// <summary>
            /// Handles the timer readout packet. It reports the last TimerValueRequest divided by
            /// 1,000,000 as ReadA and continues, or throws when the output holds none.
            /// </summary>
            internal PacketOutputNextAction VerifyAndProcessTimerValue(List<MessageBase> output)
            {
                var lastOrDefault = output.Where(msg => msg as Message<TimerValueRequest> != null).Select(msg => msg as Message<TimerValueRequest>).LastOrDefault();
                if (lastOrDefault != null)
                {
                    var timerValue = lastOrDefault.Data.TimerValue / 1000000.0;

                    AddResult(TestPointIndex, timerValue, EResultOperation.ReadA);

                    return PacketOutputNextAction.Continue;
                }
                throw new Exception("No timer value available.");
            }
        }
    }
}
