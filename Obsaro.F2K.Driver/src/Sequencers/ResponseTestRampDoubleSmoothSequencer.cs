/*
 * Builds the command sequence for a ramp test that runs two frequency ramps back to back on the
 * smart source. BuildSequence checks the action state and then chains these steps in order: test
 * preparation, the macro from BuildMacro, the extended state, the reset state and output off.
 * BuildMacro emits optional prefault and offset steps, then two packets that each start one ramp
 * request. After each packet, HandleFirstRampOut or HandleSecondRampOut inspects the collected
 * replies and decides whether the sequence goes on or fails. One abort message and one
 * value-request message are built once and added to both packets.
 */
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F2K.IO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obsaro.F2K.Driver.Sequencers
{
    /// <summary>
    /// This sequencer is used for managed ramp tests and includes the following overrides:
    /// - PrepareForTest
    /// - BuildMacro
    /// - BuildExtendedState
    /// - BuildResetState
    /// - TurnOutputOff
    /// - HandleFirstRampOut
    /// - HandleSecondRampOut
    /// </summary>
    class ResponseTestRampDoubleSmoothSequencer : BaseSequencer
    {
        #region Constructor

        internal ResponseTestRampDoubleSmoothSequencer()
        {
        }

        #endregion Constructor

        #region Internal Methods

        /// <summary>
        /// Throws ArgumentNullException when the test has no action state and
        /// ArgumentOutOfRangeException when the action has no sources. A null prefault state is
        /// allowed, because BuildMacro treats it as undefined.
        /// </summary>
        internal Sequence BuildSequence(Test test)
        {
            Sequence sequenceToReturn = new Sequence();

            State action = test.GetActionState();
            State prefaultState = test.GetPrefaultState();
            State resetState = test.GetResetState();
            State extendedState = test.GetExtendedState();

            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            if (action.Sources.Count == 0)
            {
                throw new ArgumentOutOfRangeException("action.Sources", "No sources defined for action.");
            }

            // PrepareForTest receives true here; the manual sequencer passes false for the same
            // argument.
            sequenceToReturn.Append(PrepareForTest(test, true));

            sequenceToReturn.Append(BuildMacro(test));
            sequenceToReturn.Append(BuildExtendedState(extendedState));

            sequenceToReturn.Append(BuildResetState(resetState));
            sequenceToReturn.Append(TurnOutputOff(test));

            return sequenceToReturn;
        }

        #endregion Internal Methods

        #region Private Methods

        private Sequence BuildMacro(Test test)
        {
            State prefaultState = test.GetPrefaultState();
            State action = test.GetActionState();

            Sequence sequence = new Sequence();

            Boolean offsetDefined = action.OffsetDefined;
            // A prefault state counts only when it is present and has a positive duration, so a
            // zero-length prefault adds no steps and no timeout.
            bool prefaultStateDefined = prefaultState != null && prefaultState.Duration > 0;
            // Becomes true once a prefault or offset step has been emitted, and then stops the
            // first ramp packet from adding its own power-on.
            Boolean powerOnInPrefaultAndOffsetState = false;

            Source primarySource = action.GetPrimarySource();

            Message<TestCompletionCode> testCompletionCode = new Message<TestCompletionCode>(ELogicalNames.SmartSource, ELogicalNames.Computer, EMessageTypes.Notification);
            testCompletionCode.Data.StatusCode = ECompletionStatusCodes.Sense;

            // The packet timeout in milliseconds is the action duration plus 3000, plus the
            // prefault duration and 2000 when a prefault is defined, plus the offset duration and
            // 2000 when an offset is defined. For example, action 5000, prefault 1000 and offset
            // 500 give 5000+3000+1000+2000+500+2000 = 13500.
            int totalTestDuration = action.Duration + 3000;// Plus three sec.

            if (prefaultStateDefined)
            {
                totalTestDuration += prefaultState.Duration + 2000;
            }

            if (action.OffsetDefined)
            {
                totalTestDuration += action.OffsetDuration + 2000;
            }

            // Build new Ramp To 45 States
            AppendSense(sequence, action);

            sequence.AddCompleteRequest(ELogicalNames.Master);// to ensure master is PoweredOn before continue, no sync is needed

            #region Write Prefault Logic
            if (prefaultStateDefined)
            {
                sequence.Append(BuildPrefaultState(test));
                powerOnInPrefaultAndOffsetState = true;
            }
            #endregion Write Prefault Logic

            #region Write Offset Logic
            if (offsetDefined)
            {
                // The flag tells BuildOffsetState whether the prefault step ran before it.
                sequence.Append(BuildOffsetState(test, powerOnInPrefaultAndOffsetState, false));
                powerOnInPrefaultAndOffsetState = true;
            }
            #endregion Write Offset Logic

            #region First Ramp
            // The ramp photograph should be split into its pieces in order to perform checks during the ramp
            // so that an early abort can be performed. The notification NOTF0010 does not do that since it is
            // actually the first part of the telegram.

            /*PowerOn In PrefaultAndOffset provide very bad results for VMax smart source */
            sequence.StartNewPacket("Start first ramp", totalTestDuration, (cob, s) => !s.StartsWith("SMCO000CSD1016") && !s.StartsWith("SMCO0006SD0004FS"), HandleFirstRampOut);
            // The first packet is limited to totalTestDuration and opens with a complete request
            // to the smart source. Its raw-data predicate stays true while the reply starts with
            // neither listed prefix, and the output it collects goes to HandleFirstRampOut.
            sequence.AddCompleteRequest(ELogicalNames.SmartSource);
            #region Output logic for ramp
            AppendLogicalOutput(sequence, action);
            if (!powerOnInPrefaultAndOffsetState)
            {
                /*PowerOn In PrefaultAndOffset provide very bad results for VMax smart source */
                AppendPowerOn(sequence, action);
            }

            #endregion Output logic for ramp

            // This same abort object is added again at the start of the second packet. With the
            // IfSense condition it acts only when the sense event occurs, and it then switches
            // system output off and flushes the queue.
            Message<Abort> abort = new Message<Abort>(ELogicalNames.SmartSource);
            abort.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
            // Ramp was aborted stopping when the expected event happened. Turn amplifier Off
            abort.Data.Condition = EAbortConditions.IfSense;
            sequence.AddMessage(abort);


            AppendSense(sequence, action);

            // Set the timer mode BEFORE starting the ramp.
            Message<SetTimerMode> setTimerMode = new Message<SetTimerMode>(ELogicalNames.SmartSource);
            setTimerMode.Data.TimerMode = ETimerModes.SenseRamp;
            sequence.AddMessage(setTimerMode);

            // Configure and start the ramp
            Message<PulsedFrequency32RampRequest> rampRequest = new Message<PulsedFrequency32RampRequest>(ELogicalNames.SmartSource);
            // The step duration and the frequency limit are both divided by the primary source's
            // harmonic setting. For example, a step duration of 300 with harmonic 3 gives a
            // MaxDuration of 100. The quotient is cast to Int16.
            rampRequest.Data.MaxDuration = (Int16)(primarySource.Ramp.StepDuration / primarySource.Settings.Harmonic);
            rampRequest.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            rampRequest.Data.FrequencyOffset = primarySource.Ramp.TimerStart;
            // The maximum on-time at the ramp limit is converted to device cycles using the
            // reference frequency reached through the source's Parent.Parent, and the result is
            // cast to ushort.
            rampRequest.Data.WaitAtOffset = (ushort)primarySource.Ramp.MaxOnTimeAtRampLimit.ToF2KCycles(primarySource.Parent.Parent.ReferenceFrequency);
            rampRequest.Data.FrequencyStep = primarySource.Ramp.AmplitudeDelta;
            rampRequest.Data.NumberOfSteps = primarySource.Ramp.NumberOfSteps.Value;
            rampRequest.Data.FrequencyLimit = primarySource.Ramp.AmplitudeLimit / primarySource.Settings.Harmonic;
            rampRequest.Data.InitialStep = primarySource.Ramp.InitialStep;

            sequence.AddMessage(rampRequest);

            // !!!!!!!!! Do not send a CompleteRequest/Synchronize at this point it will delete the Abort condition

            // Set the external event to End
            Message<SetExternalEvent> setEvent = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
            // The end event is the opposite edge of the sense event. Open-to-close becomes
            // close-to-open, and every other event becomes open-to-close.
            if (action.Sense.Event == EExternalEvents.ContactOpenToClose)
            {
                setEvent.Data.ExternalEvent = EExternalEvents.ContactCloseToOpen;
            }
            else
            {
                setEvent.Data.ExternalEvent = EExternalEvents.ContactOpenToClose;
            }
            sequence.AddMessage(setEvent);

            // Get the amplitude when the internal ramp ends
            Message<Frequency32ValueRequest> measureValueRequest = new Message<Frequency32ValueRequest>(ELogicalNames.SmartSource);
            // The same request object is added again at the end of the second packet, and
            // HandleSecondRampOut throws if no such message appears in that packet's output.
            sequence.AddMessage(measureValueRequest);
            #endregion First Ramp

            // Wait til the SmartSource finishes the ramp started in RampToFLL or while we wait for sense in RampToFLL

            Message<Delay> waitForSecondRamp = new Message<Delay>(ELogicalNames.All);
            // The delay is addressed to all logical units and counts reference zero crossings,
            // taking its count from the ramp's WaitForSecondRamp setting, before the second packet
            // starts.
            waitForSecondRamp.Data.Cycles = primarySource.Ramp.WaitForSecondRamp;
            waitForSecondRamp.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
            sequence.AddMessage(waitForSecondRamp);

            #region Second Ramp
            // The second packet uses the same timeout and adds a third prefix to its predicate. It
            // re-adds the shared abort first, so the sense abort is armed again before the second
            // ramp request.
            sequence.StartNewPacket("Start second ramp", totalTestDuration, (cob, s) => !s.StartsWith("SMCO000CSD1016") && !s.StartsWith("SMCO0006SD0004FS") && !s.StartsWith("MACO0006SD0004SE"), HandleSecondRampOut);
            sequence.AddMessage(abort);
            // Configure and start the ramp
            Message<PulsedFrequency32RampRequest> rampRequestSecondRamp = new Message<PulsedFrequency32RampRequest>(ELogicalNames.SmartSource);
            rampRequestSecondRamp.Data.MaxDuration = (Int16)(primarySource.Ramp.StepDuration / primarySource.Settings.Harmonic);
            rampRequestSecondRamp.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            rampRequestSecondRamp.Data.FrequencyOffset = primarySource.Ramp.TimerStart;
            rampRequestSecondRamp.Data.WaitAtOffset = (ushort)primarySource.Ramp.MaxOnTimeAtRampLimit.ToF2KCycles(primarySource.Parent.Parent.ReferenceFrequency);
            // Only the step and the limit differ from the first ramp. They come from
            // SecondAmplitudeDelta and SecondAmplitudeLimit, and the limit is again divided by the
            // harmonic.
            rampRequestSecondRamp.Data.FrequencyStep = primarySource.Ramp.SecondAmplitudeDelta;
            rampRequestSecondRamp.Data.NumberOfSteps = primarySource.Ramp.NumberOfSteps.Value;
            rampRequestSecondRamp.Data.FrequencyLimit = primarySource.Ramp.SecondAmplitudeLimit / primarySource.Settings.Harmonic;
            rampRequestSecondRamp.Data.InitialStep = primarySource.Ramp.InitialStep;

            sequence.AddMessage(rampRequestSecondRamp);

            // !!!!!!!!! Do not send a CompleteRequest/Synchronize at this point it will delete the Abort condition

            AppendSense(sequence, action);
            sequence.AddMessage(measureValueRequest);
            #endregion Second Ramp

            // Send CompleteRequest/Synchronize
            sequence.AddCompleteRequest(ELogicalNames.SmartSource);

            return sequence;
        }

        #region Inner Sequence Methods for Response Time Sequence

        /// <summary>
        /// Returns Fail only when the first TestCompletionCode message in the output reports
        /// NoSense, and Continue for any other status. Empty output, or output without a completion
        /// code, throws instead of returning a result.
        /// </summary>
        protected PacketOutputNextAction HandleFirstRampOut(List<MessageBase> output)
        {
            if (output.Count == 0)
            {
                throw new Exception("No output after ramp start.");
            }

            // Takes the first output message that casts to a TestCompletionCode message and skips
            // all others. FirstOrDefault yields null when none matches.
            Message<TestCompletionCode> testCompletionCode = output.Select(item => { return new { item, cast = (item as Message<TestCompletionCode>) }; }).Where(a => a.cast != null).Select(a => a.cast).FirstOrDefault();

            if (testCompletionCode == null)
            {
                throw new Exception("No TestCompletionCode after ramp start.");
            }

            if (testCompletionCode.Data.StatusCode == ECompletionStatusCodes.NoSense)
            {
                return PacketOutputNextAction.Fail;
            }

            return PacketOutputNextAction.Continue;
        }

        /// <summary>
        /// Never returns Fail and does not look at the completion status. It only requires that
        /// both a completion code and a frequency value message exist in the output, and it throws
        /// when either is absent.
        /// </summary>
        protected PacketOutputNextAction HandleSecondRampOut(List<MessageBase> output)
        {
            if (output.Count == 0)
            {
                throw new Exception("No output after ramp start.");
            }

            Message<TestCompletionCode> testCompletionCode = output.Select(item => { return new { item, cast = (item as Message<TestCompletionCode>) }; }).Where(a => a.cast != null).Select(a => a.cast).FirstOrDefault();
            if (testCompletionCode == null)
            {
                throw new Exception("No TestCompletionCode after ramp start.");
            }

            Message<Frequency32ValueRequest> amplitudeForCTDetermination = output.Select(item => { return new { item, amp = (item as Message<Frequency32ValueRequest>) }; }).Where(a => a.amp != null).Select(a => a.amp).FirstOrDefault();
            if (amplitudeForCTDetermination == null)
            {
                throw new Exception("No amplitude value available after ramp test.");
            }

            return PacketOutputNextAction.Continue;
        }

        #endregion Inner Sequence Methods for Response Time Sequence

        #endregion Private Methods
    }
}
