namespace Obsaro.F2K.Driver.Sequencers
{
    using System;
    using System.Linq;

    using Messages;

    using Model;
    using Model.Sequencing;

    using Driver.Collections;
    using Driver.Converters;
    using Driver.Enumerations;
    using Driver.Helpers;

    /// <summary>
    /// Creates sequences to simulate states.
    /// </summary>
    internal class StateSimulationSequencer : BaseSequencer
    {
        #region Constructors and Destructors

        /// <summary>
        /// The ResponseNotifier.ResponseDelegate which will be called when a state changes.
        /// </summary>
        private ResponseNotifier.ResponseDelegate _responseNotifierDelegate;

        /// <summary>
        /// Initializes a new instance of the <see cref="StateSimulationSequencer"/> class.
        /// </summary>
        internal StateSimulationSequencer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StateSimulationSequencer"/> class.
        /// </summary>
        /// <param name="notificationDelegate">The ResponseNotifier.ResponseDelegate which will be called when a state changes.</param>
        internal StateSimulationSequencer(ResponseNotifier.ResponseDelegate notificationDelegate)
        {
            _responseNotifierDelegate = notificationDelegate;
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
            // The notifier is shared state and is reset for each new sequence, so leftover
            // requests from an earlier build do not fire.
            ResponseNotifier.Reset();

            // The first state must exist; an empty state list throws here.
            State current = test.States[0];

            Sequence result = new Sequence();

            result.Append(PrepareForTest(test, false));

            // check if source has logic outputs - if so set to be reference zero set ..
            foreach (var message in current.Sources.Where(source => source.LogicalOutput.OutputOneIsUsed || source.LogicalOutput.OutputTwoIsUsed).Select(source => new Message<SetLogicOutputMode>(source.Name)))
            {
                message.Data.LogicOutputMode = ELogicalOutputModes.ReferenceZeroSet;
                result.AddMessage(message);
            }

            // Initialize source amplitude to zero.
            int alarmCounter = 0;

            // Every source starts at amplitude zero, so AppendState later only has to send values
            // that changed.
            foreach (var source in current.Sources)
            {
                var setMessage = new Message<SetAmplitude32>(source.Name);
                setMessage.Data.Amplitude = 0;

                result.AddMessage(setMessage);
            }

            // Go-at: the first state is not sent ahead of time, so the loop starts at state 0 once
            // the satellite sync completes.
            if (test.IsGoAt && test.RunTime != null)
            {
                result.StartNewPacket("Prepare for Go At", 10);

                this.AppendPowerOn(result, current);

                // Asynchronous reset.
                Message<Synchronize> message = new Message<Synchronize>(ELogicalNames.All);
                message.Data.SynchronizationType = ESynchronizationType.Amplifier;
                result.AddMessage(message);

                // Take care of asynchronous amp reset delay.
                result.AddDelay(ELogicalNames.Master, 600);

                // Set start date of the satellite to the specified date and time.
                var setSatelliteParameter = new Message<SetSatelliteParameters>(ELogicalNames.Computer, ELogicalNames.Master);
                setSatelliteParameter.Data.SetStart((DateTime)test.RunTime);

                // Every modulation must me disabled for a go at.
                setSatelliteParameter.Data.ModulationMode = (short)EModulationModes.Off;

                // Make sure the amplitude enable line hasn't gone low while setting the parameters.
                result.AddMessage(setSatelliteParameter, "Wait for satellite", 86400000);

                result.AddCompleteRequest(ELogicalNames.Master);
                
                // Synchronize with satellite.
                var messageSync = new Message<Synchronize>(ELogicalNames.Master);
                messageSync.Data.SynchronizationType = ESynchronizationType.Satellite;
                result.AddMessage(messageSync, "Sync and start transmitting settings for first and second state", 86400000);
            }
            else if (test.IsPresetUntil && test.RunTime != null)
            {
                this.AppendPowerOn(result, current);
                
                Message<Synchronize> message = new Message<Synchronize>(ELogicalNames.All);
                message.Data.SynchronizationType = ESynchronizationType.Amplifier;
                result.AddMessage(message);

                AppendState(current, result, true);

                // Add in the 300 ms delay from theory of operation.
                result.AddDelay(ELogicalNames.Master, 300);
                alarmCounter = 1;

                // Set start date of the satellite to the specified date and time.
                var setSatelliteParameter = new Message<SetSatelliteParameters>(ELogicalNames.Computer, ELogicalNames.Master);
                setSatelliteParameter.Data.SetStart((DateTime)test.RunTime);

                // Every modulation must me disabled for a go at.
                setSatelliteParameter.Data.ModulationMode = (short)EModulationModes.Off;

                // Make sure the amplitude enable line hasn't gone low while setting the parameters.
                result.AddMessage(setSatelliteParameter, "Wait for satellite", 86400000);

                Message<Synchronize> messageSync = new Message<Synchronize>(ELogicalNames.Master);
                messageSync.Data.SynchronizationType = ESynchronizationType.Satellite;
                result.AddMessage(messageSync);

                result.AddCompleteRequest(ELogicalNames.Master);
            }
            else
            {
                // A timeout of -1 is passed for this packet.
                result.StartNewPacket("Power on and Sync", -1);

                this.AppendPowerOn(result, current);

                Message<Synchronize> message = new Message<Synchronize>(ELogicalNames.All);
                message.Data.SynchronizationType = ESynchronizationType.Amplifier;
                result.AddMessage(message);

                // Messages to the SS which are followed by DSP messages must not come in immediately.
                var delayMessage = new Message<Delay>(ELogicalNames.All);
                delayMessage.Data.Cycles = 300;
                delayMessage.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
                result.AddMessage(delayMessage);
            }

            // Transmit settings for first state as early as possible ..
            for (int i = alarmCounter; i < test.States.Count; i++)
            {
                // A completion request is registered for each state index, so the delegate is
                // called as each state is reached.
                if (this._responseNotifierDelegate != null)
                {
                    ResponseNotifier.AddCompleteRequest(result, ELogicalNames.Master, this._responseNotifierDelegate, i);
                }

                current = test.States[i];
                
                if (i == 0 && !test.IsGoAt)
                {
                    result.StartNewPacket(
                        "Begin transmitting settings for first and second state.", 86400000);
                }

                AppendState(current, result);

                alarmCounter++;

                // The state duration is turned into instrument cycles using the common base
                // frequency of the test.
                int cycles = current.Duration.ToF2KCycles(current.Parent.CommonBaseFrequency);

                // This delay holds the state for its duration before the next state's settings are
                // applied.
                result.AddDelay(ELogicalNames.All, cycles);

                // After the last state, output and sources are switched off, and the packet waits
                // 0 for output before the completion request.
                if (i == (test.States.Count - 1))
                {
                    var setOutputOff = new Message<SetSystemOutput>(ELogicalNames.Master);
                    setOutputOff.Data.OutputState = EOutputStates.Off;
                    result.AddMessage(setOutputOff);

                    var setSourcesOff = new Message<SetSourceState>(ELogicalNames.All);
                    setSourcesOff.Data.SourceState = ESourceStates.Off;
                    result.AddMessage(setSourcesOff);

                    result.CurrentPacket.TimeToWaitForOutput = 0;

                    result.AddCompleteRequest(ELogicalNames.Master);
                }
                else if (alarmCounter - 2 == 0)
                {
                    // The full packet is set to wait -1 for output, and the next packet's timeout
                    // is the next state's duration.
                    result.CurrentPacket.TimeToWaitForOutput = -1;

                    result.StartNewPacket(
                        "Start new packet for next (two) state(s): " + test.States[i + 1].Name,
                        test.States[i + 1].Duration);
                    alarmCounter = 0;
                }
            }

            var sourcesWithTimers = test.AllSourcesWithTimers;

            // Each timer value is read in its own packet with a 500 timeout, and its output must
            // match the symbol plus the fixed suffix.
            if (sourcesWithTimers.Count() > 0)
            {
                foreach (var source in sourcesWithTimers)
                {
                    result.StartNewPacket(
                        string.Format(
                            "Get timer {0} value", LogicalNamesConverter.ToSymbol(source.Name)), 500);
                    Message<TimerValueRequest> messageTimerRequest =
                        new Message<TimerValueRequest>(source.Name);
                    result.AddMessage(messageTimerRequest);
                    result.CurrentPacket.ExpectedOutput =
                        LogicalNamesConverter.ToSymbol(source.Name) + "CO000CSD1004";
                }
            }

            return result;
        }

        /// <summary>
        /// Appends the specified state to the command that will be sent.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <param name="result">The result.</param>
        /// <param name="includeTimers">if set to <c>true</c> [include timers].</param>
        private static void AppendState(State state, Sequence result, bool includeTimers = true)
        {
            // Set source amp, phase and frequency
            foreach (var source in state.Sources)
            {
                if (source.AmplitudeHasChangedSincePreviousState())
                {
                    Message<SetAmplitude32> messageSetSourceAmplitude = new Message<SetAmplitude32>(source.Name);
                    messageSetSourceAmplitude.Data.Amplitude = source.Settings.Amplitude;

                    result.AddMessage(messageSetSourceAmplitude);
                }

                if (source.PhaseHasChangedSincePreviousState())
                {
                    Message<SetPhase> messagePhase = new Message<SetPhase>(source.Name);
                    messagePhase.Data.Phase = source.Settings.Phase.Value;

                    result.AddMessage(messagePhase);
                }

                // Frequency is not sent for direct-current sources.
                if (!source.IsDirectCurrent)
                {
                    if (source.FrequencyHasChangedSincePreviousState())
                    {
                        Message<SetFrequency32> messageFrequency = new Message<SetFrequency32>(source.Name);
                        messageFrequency.Data.Frequency = source.Settings.CalculatedFrequency;

                        result.AddMessage(messageFrequency);
                    }
                }

                if (source.LogicalOutput.OutputOneIsUsed)
                {
                    Message<ReplaceLogicOutput> lom = new Message<ReplaceLogicOutput>(source.Name);

                    // Each logic output is replaced on its own by its mask, so setting output one
                    // does not disturb output two.
                    lom.Data.NumberOfOutputBits = 2;
                    lom.Data.OutputMask = IntegerMask.One;
                    lom.Data.OutputState = source.LogicalOutput.OutputOne.Value
                        ? IntegerMask.OneOn
                        : IntegerMask.Off;

                    result.AddMessage(lom);
                }

                if (source.LogicalOutput.OutputTwoIsUsed)
                {
                    Message<ReplaceLogicOutput> lom = new Message<ReplaceLogicOutput>(source.Name);

                    lom.Data.NumberOfOutputBits = 2;
                    lom.Data.OutputMask = IntegerMask.Two;
                    lom.Data.OutputState = source.LogicalOutput.OutputTwo.Value
                        ? IntegerMask.TwoOn
                        : IntegerMask.Off;

                    result.AddMessage(lom);
                }
            }

            // Set source timers (same for all ..)
            foreach (var source in state.Sources.Where(source => source.Timer.TimerEnabled && includeTimers))
            {
                Message<SetTimerStart> messageSetTimerStart = new Message<SetTimerStart>(source.Name);
                messageSetTimerStart.Data.StartCondition = ETimerStartConditions.NextReferenceZero;
                result.AddMessage(messageSetTimerStart);
            }
        }

        #endregion
    }
}
