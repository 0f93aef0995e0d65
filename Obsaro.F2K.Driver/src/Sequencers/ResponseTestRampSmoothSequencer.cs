/*
 * Builds the command sequence for a smooth frequency ramp on the smart source and checks the reply
 * to it. BuildSequence checks the action state, then appends, in order, test preparation, the ramp
 * macro, the extended state, the reset state and output-off. BuildMacro runs the prefault and
 * offset states when they are defined, and otherwise sets the action-source frequencies. It then
 * opens a "Start ramp" packet whose filtered output goes to HandleRampOut. HandleRampOut accepts
 * that output only if it holds both a completion code and a frequency value.
 */
namespace Obsaro.F2K.Driver.Sequencers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Obsaro.F2K.IO;

    using Messages;

    using Model;
    using Model.Sequencing;

    using Driver.Converters;
    using Driver.Enumerations;
    using Driver.Helpers;

    /// <summary>
    /// Creates sequences to execute smooth ramp tests.
    /// </summary>
    internal class ResponseTestRampSmoothSequencer : BaseSequencer
    {
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponseTestRampSmoothSequencer"/> class.
        /// </summary>
        internal ResponseTestRampSmoothSequencer()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds the sequence.
        /// </summary>
        /// <param name="test">The test.</param>
        /// <returns>The sequence.</returns>
        internal Sequence BuildSequence(Test test)
        {
            Sequence result = new Sequence();

            State action = test.GetActionState();
            State extended = test.GetExtendedState();
            State prefault = test.GetPrefaultState();
            State reset = test.GetResetState();

            // BuildMacro reads the action state's sources, offset and ramp settings, so a missing
            // action state is rejected before any packet is built.
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            // BuildMacro takes the primary source's ramp settings, so an action with no sources is
            // refused here.
            if (action.Sources.Count == 0)
            {
                throw new ArgumentOutOfRangeException("action.Sources", "No sources defined for action.");
            }

            // The order of these appends is the order of execution. Output-off comes last, after
            // the extended and reset states have run.
            result.Append(PrepareForTest(test, true));

            result.Append(BuildMacro(test));

            result.Append(BuildExtendedState(extended));

            result.Append(BuildResetState(reset));

            result.Append(TurnOutputOff(test));

            return result;
        }

        /// <summary>
        /// Builds the ramp macro.
        /// </summary>
        /// <param name="test">The test.</param>
        /// <returns>The sequence.</returns>
        private Sequence BuildMacro(Test test)
        {
            State prefault = test.GetPrefaultState();
            State action = test.GetActionState();

            const ELogicalNames RampSource = ELogicalNames.SmartSource;

            Sequence result = new Sequence();

            bool offsetDefined = action.OffsetDefined;
            bool prefaultDefined = prefault != null && prefault.Duration > 0;
            bool powerOn = false;

            Source source = action.GetPrimarySource();

            // Packet wait time: the action duration plus 3000, plus the prefault duration and 2000
            // if a prefault runs, plus the offset duration and 2000 if an offset runs. For
            // example, action 5000, prefault 1000 and offset 500 give 8000 + 3000 + 2500 = 13500.
            int totalDuration = action.Duration + 3000;

            if (prefaultDefined)
            {
                totalDuration += prefault.Duration + 2000;
            }

            if (action.OffsetDefined)
            {
                totalDuration += action.OffsetDuration + 2000;
            }

            AppendSense(result, action);

            if (prefaultDefined)
            {
                result.Append(BuildPrefaultState(test));

                // Records that power is already on, so the ramp packet skips AppendPowerOn.
                powerOn = true;
            }

            if (offsetDefined)
            {
                // Receives whether the prefault state already ran before the offset state.
                result.Append(BuildOffsetState(test, powerOn, false));

                powerOn = true;
            }
            else
            {
                // make sure every source required is on ..
                result.StartNewPacket("Setting sources", 10);

                IEnumerable<Source> actionSources = action.GetActionSources();

                foreach (Source actionSource in actionSources)
                {
                    // For tests that do not vary frequency, this packet adds no messages.
                    if (test.IsFrequencyVaryingTest)
                    {
                        // Only sources that act or act as a multiplier are set; the value is
                        // divided by the harmonic of each action source.
                        if (actionSource.Action.Type == Source.ESourceAction.Action || actionSource.Action.Type == Source.ESourceAction.ActionMultiplier)
                        {
                            var frequencySetMessage = new Message<SetFrequency32>(actionSource.Name);
                            // For example, an amplitude offset of 100 on harmonic 2 sets 50.
                            frequencySetMessage.Data.Frequency = actionSource.Ramp.AmplitudeOffset / actionSource.Settings.Harmonic;

                            result.AddMessage(frequencySetMessage);
                        }
                    }
                }
            }

            // The predicate returns false for lines that start with either prefix and true for all
            // other lines. HandleRampOut then validates the packet's output.
            result.StartNewPacket("Start ramp", totalDuration, new ProcessRawOutput((rawOutput, line) => !line.StartsWith("SMCO000CSD1016") && !line.StartsWith("SMCO0006SD0004FS")), HandleRampOut);
            AppendLogicalOutput(result, action);

            if (!powerOn)
            {
                AppendPowerOn(result, action);
            }

            AppendSense(result, action);

            // Queued before the ramp starts. If the sense condition occurs, the source turns
            // output off and flushes its queue.
            var messageAbort = new Message<Abort>(RampSource);
            messageAbort.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
            messageAbort.Data.Condition = EAbortConditions.IfSense;
            result.AddMessage(messageAbort);

            result.AddCompleteRequest(RampSource);

            Message<SetTimerMode> messageSetTimerMode = new Message<SetTimerMode>(RampSource);
            messageSetTimerMode.Data.TimerMode = ETimerModes.SenseRamp;
            result.AddMessage(messageSetTimerMode);

            var messageRampRequest = new Message<PulsedFrequency32RampRequest>(RampSource);

            // Step duration scaled by the harmonic. For example, 200 on harmonic 2 gives 100,
            // which is then narrowed to short.
            messageRampRequest.Data.MaxDuration = (short)(source.Ramp.StepDuration / source.Settings.Harmonic);
            messageRampRequest.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            messageRampRequest.Data.FrequencyOffset = source.Ramp.TimerStart;
            // The time held at the ramp limit, converted to cycles using the reference frequency
            // of the source's grandparent.
            messageRampRequest.Data.WaitAtOffset = (ushort)source.Ramp.MaxOnTimeAtRampLimit.ToF2KCycles(source.Parent.Parent.ReferenceFrequency);
            messageRampRequest.Data.FrequencyStep = source.Ramp.AmplitudeDelta;
            // When no step count is set, the ramp uses short.MaxValue, which is 32767 steps.
            messageRampRequest.Data.NumberOfSteps = source.Ramp.NumberOfSteps ?? short.MaxValue;
            // The limit is divided by the harmonic, in the same way as the start frequencies set
            // above.
            messageRampRequest.Data.FrequencyLimit = source.Ramp.AmplitudeLimit / source.Settings.Harmonic;
            messageRampRequest.Data.InitialStep = source.Ramp.InitialStep;
            result.AddMessage(messageRampRequest);

            // HandleRampOut requires this request's reply; without it the packet fails.
            var messageFrequencyRequest = new Message<Frequency32ValueRequest>(RampSource);
            result.AddMessage(messageFrequencyRequest);

            // Output is switched off here only when no extended or reset state follows. Otherwise
            // those states run first, and BuildSequence turns output off at the end.
            if (!action.Parent.HasExtendedOrResetState)
            {
                var messageSetSystemOutput = new Message<SetSystemOutput>(ELogicalNames.Master);
                messageSetSystemOutput.Data.OutputState = EOutputStates.Off;
                result.AddMessage(messageSetSystemOutput);
            }

            return result;
        }

        /// <summary>
        /// Handles the output after giving commands to start the ramp.
        /// </summary>
        /// <param name="output">The output.</param>
        /// <returns>
        /// The next action for the packet.
        /// </returns>
        protected PacketOutputNextAction HandleRampOut(List<MessageBase> output)
        {
            // An empty output means the ramp never answered, so the packet fails.
            if (output.Count == 0)
            {
                throw new Exception("No output after ramp start.");
            }

            // Each message is cast, and the first TestCompletionCode found is kept. Only whether
            // one exists matters.
            if ((from a in (from item in output select new { item, comp = item as Message<TestCompletionCode> }) where a.comp != null select a.comp).FirstOrDefault() == null)
            {
                throw new Exception("No TestCompletionCode after ramp start.");
            }

            // The same check is made for the frequency value reply requested at the end of the
            // ramp.
            if ((from a in (from item in output select new { item, amp = item as Message<Frequency32ValueRequest> }) where a.amp != null select a.amp).FirstOrDefault() == null)
            {
                throw new Exception("No amplitude value available after ramp test.");
            }

            // Continue is returned only after both required replies are present.
            return PacketOutputNextAction.Continue;
        }

        #endregion
    }
}
