/*
 * Builds the ordered message sequences that drive an instrument's sources through one test: the
 * setup before a test (PrepareForTest or PrepareForTestV2), then optional prefault, offset, reset
 * and extended states, battery control and turning output off. Each builder creates a Sequence,
 * opens labelled packets on it and appends typed messages addressed to a source name or to a
 * synonym such as Master, Preset or All. The setup helpers are chained in a fixed order, because
 * later steps address the Master, Preset and SmartSource synonyms that earlier steps assign.
 * Several state builders return null when their state has nothing to play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Collections;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F6.Model;
using Source = Obsaro.F2K.Driver.Model.Source;
using State = Obsaro.F2K.Driver.Model.State;
using EActionType = Obsaro.F2K.Driver.Enumerations.EActionType;

namespace Obsaro.F2K.Driver.Sequencers
{
	/// <summary>
	/// Holds no fields; every builder reads only the Test or State objects it is given, so each
	/// call produces an independent Sequence that the caller appends or sends.
	/// </summary>
	internal class BaseSequencer
    {
        #region Building

        /// <summary>
        /// Runs the setup steps one after another into a single sequence. The order is
        /// load-bearing: the Master synonym is assigned first, so later messages addressed to
        /// Master reach the primary source. The amplitude range search runs before the base
        /// frequency for frequency-varying tests and after the smart source otherwise. Power is
        /// switched on last, and only when enablePower is true.
        /// </summary>
        protected Sequence PrepareForTest(Test test, bool enablePower = true)
        {
            // A test with no action state falls back to its first state, so every later step has a
            // state to read sources from.
            var actionState = test.GetActionState();
            var firstState = test.GetFirstState();

            // From here on, actionState is the action state when there is one and the first state
            // otherwise.
            if (actionState == null) actionState = firstState;
            var result = new Sequence();

            //steps five (no six), this is only true if the source for the test does not come from the state simulation m_testSequence collection control.
            //I do this because I do not want to mess with the way that it manages multiple sources.
            if (!(test.Source is StateSimulationTest))
                result.Append(SetMaster(actionState));

            //step five part two, this turns all sources off and resets the timer.
            if ((test.Source is GenericResponseTest) && (((GenericResponseTest)test.Source).ResponseTest is ResponseTestMultiple))
                result.Append(ResetSourcesAndTimer());

            //step seven.  
            result.Append(ResetPhase(actionState));

            //step seventeen. This is only needed when not using the state simulation test configuration to build the test.
            if (!(test.Source is StateSimulationTest))
                result.Append(SetPresetSynonym(actionState));

            // Frequency-varying tests choose amplitude ranges and load the real amplitudes and
            // phases up front. All other tests zero amplitude and phase here and run the range
            // search further down.
            if (test.IsFrequencyVaryingTest)
            {
                // find amplitude step comes before base frequency
                result.Append(FindAmplitude(test, actionState)); //step nine (autoranging)                
                // Loads each source's configured amplitude, and its phase or 0 when none is set,
                // straight after the range search.
                result.Append(SetPhaseAndAmplitude(actionState));
            }
            else
            {
                // Zeroes amplitude and phase on every source of the action state, so nothing is
                // output until the real values are loaded later.
                result.Append(SetPhaseAndAmplitudeToZero(actionState)); //step nine (autoranging)
            }
            // set base frequency
            result.Append(SetBaseFrequency(actionState, 0));
            // Harmonics come from the first state, not the action state, so a test whose action
            // state differs from its first state loads the first state's harmonics.
            result.Append(SetHarmonic(firstState)); // to avoid sync problems when calling preset source 
            // Turns external events and timers off and loads the sense delay and duration before
            // any source is given a timer mode.
            result.Append(SetSenseDelayDurationAndTurnTimerOff(actionState));
            //Steps twenty-one through twenty-three.
            if (!(test.Source is StateSimulationTest))
                result.Append(SetSmartSource(actionState));


            // Second placement of the range search, used only when the earlier branch zeroed the
            // amplitudes.
            if (!test.IsFrequencyVaryingTest)
                result.Append(FindAmplitude(test, actionState)); //step 22 (recommended). 

            //Step twenty-six:
            result.Append(SetBatteryOn(test));
            // Picks the Master logic output mode from whether the action state uses logical
            // outputs.
            result.Append(SetLogicOutput(actionState));

            // Arms a trip-stop timer on every source that has one and sets zero crossing to the
            // system reference.
            result.Append(EnableSourcesTimerAndSense(test));
            //step twenty-seven third part: Enable power.
            if (enablePower)
                result.Append(EnablePower(actionState));

            // The caller receives the whole chain; nothing is sent from here.
            return result;
        }

        /// <summary>
        /// A variant of PrepareForTest with a different synonym setup. It does not assign the
        /// Master synonym, so the Master synonym stays as it was before this sequence runs. The
        /// preset step also names the non-primary sources Preset, a DFDT breaker macro can seed the
        /// base frequency, and after the smart source every non-primary action source is named
        /// StupidSource. setSmartSource can skip the smart source step.
        /// </summary>
        protected Sequence PrepareForTestV2(Test test, bool enablePower = true, bool setStupidSource = true, bool setSmartSource = true) //v2
        {
            // Same fallback as PrepareForTest: with no action state, the first state is used for
            // every step below.
            var actionState = test.GetActionState();
            var firstState = test.GetFirstState();

            // actionState is never null past this line as long as the first state exists.
            if (actionState == null) actionState = firstState;
            var result = new Sequence();

            //step five part two, this turns all sources off and resets the timer.
            if ((test.Source is GenericResponseTest) && (((GenericResponseTest)test.Source).ResponseTest is ResponseTestMultiple))
                result.Append(ResetSourcesAndTimer());

            //step seven.  
            result.Append(ResetPhase(actionState));

            //step seventeen. This is only needed when not using the state simulation test configuration to build the test.
            if (!(test.Source is StateSimulationTest))
                result.Append(SetPresetSynonymV2(actionState));

            // The same split as PrepareForTest: ranging and real amplitudes first for
            // frequency-varying tests, zeroed amplitudes otherwise.
            if (test.IsFrequencyVaryingTest)
            {
                // find amplitude step comes before base frequency
                result.Append(FindAmplitude(test, actionState)); //step nine (autoranging)                
                // Amplitude and phase come from each source's settings, and a missing phase is
                // sent as 0.
                result.Append(SetPhaseAndAmplitude(actionState));
            }
            else
            {
                // Amplitudes are zeroed here and ranged further down, after the synonyms are
                // assigned.
                result.Append(SetPhaseAndAmplitudeToZero(actionState)); //step nine (autoranging)
            }
            // set base frequency
            int specifiedFrequency = test.Source is GenericResponseTest && ((GenericResponseTest)test.Source).ProtestMacro == EProtestGRT.Protest_DFDT_Breaker ? actionState.GetPrimarySource().Offset.Frequency : 0;
            // specifiedFrequency only matters in the multi-source, frequency-varying branch of
            // SetBaseFrequency; the single-source branch ignores it.
            result.Append(SetBaseFrequency(actionState, specifiedFrequency));
            // As in PrepareForTest, harmonics are taken from the first state before any source is
            // preset.
            result.Append(SetHarmonic(firstState)); // to avoid sync problems when calling preset source 
            // Sense delay and duration come from the action state's Sense settings.
            result.Append(SetSenseDelayDurationAndTurnTimerOff(actionState));
            //Steps twenty-one through twenty-three.
            if (!(test.Source is StateSimulationTest))
            {
                // SmartSource is assigned to the primary source before the remaining action
                // sources receive the StupidSource synonym.
                if (setSmartSource)
                    result.Append(SetSmartSource(actionState));
                // SetStupidSources returns null when the action state has no non-primary action
                // source, so this Append can receive null.
                result.Append(SetStupidSources(actionState));
            }

            // Range search for tests that are not frequency-varying, placed after the synonyms
            // exist.
            if (!test.IsFrequencyVaryingTest)
                result.Append(FindAmplitude(test, actionState)); //step 22 (recommended). 

            //Step twenty-six:
            /*1*/
            result.Append(SetBatteryOn(test));

            /*2*/
            result.Append(SetLogicOutput(actionState));

            /*3*/
            result.Append(EnableSourcesTimerAndSense(test));

            /*4*/
            //step twenty-seven third part: Enable power.
            if (enablePower)
                result.Append(EnablePower(actionState));

            // The four numbered steps above always run in the order battery, logic output, timers
            // and sense, then power.
            return result;
        }

        /// <summary>
        /// Plays the prefault state with power assumed off, frequency set, harmonics left alone,
        /// and sources enabled before power-on.
        /// </summary>
        protected Sequence BuildPrefaultState(Test test)
        {
            return BuildPrefaultState(test, false, true, false, true);
        }

        /// <summary>
        /// Returns null when the test has no prefault state or its Duration is not positive.
        /// Otherwise it builds one packet that loads logic outputs, amplitude, phase and optionally
        /// frequency and harmonic. When power is not yet on, it enables the sources and switches
        /// Master output on. It then waits DurationInCycles on all sources and ends with a
        /// completion request.
        /// </summary>
        protected Sequence BuildPrefaultState(Test test, bool powerIsEnabled, bool setFrequency = true, bool setHarmonic = false, bool setSourcesEnabledBeforePowerOn = true)
        {
            var prefaultState = test.GetPrefaultState();
            // The action state is needed only for its primary source name, which the completion
            // request after power-on is addressed to.
            var actionState = test.GetActionState() ?? test.GetFirstState();
            // The early return comes before any message is built, so a missing or zero-length
            // prefault adds nothing.
            if (prefaultState == null || prefaultState.Duration <= 0) return null;
            var result = new Sequence();
            // The packet number is the prefault Duration plus 2000. For example, a Duration of
            // 3000 gives 5000.
            result.StartNewPacket("Entering prefault", prefaultState.Duration + 2000);
            // Logic outputs are loaded before the analog values so they match the state as soon as
            // the state starts playing.
            AppendLogicalOutput(result, prefaultState);
            AppendAmplitudePhaseAndFrequency(result, prefaultState, setFrequency, setHarmonic);
            // When the caller has already powered the outputs, the enable and power-on steps are
            // skipped and only the delay runs.
            if (!powerIsEnabled)
            {
                // Sources are put in the Enabled state, not On, before the Master system output is
                // switched on.
                if (setSourcesEnabledBeforePowerOn)
                {
                    foreach (var source in prefaultState.Sources)
                        result.AddSetSourceStateEnabled(source.Name);
                }
                // Only the Master system output is switched on here, unlike BuildOffsetState,
                // which addresses All.
                var message = new Message<SetSystemOutput>(ELogicalNames.Master);
                message.Data.OutputState = EOutputStates.On;
                result.AddMessage(message);
                // Waits for the action state's primary source to report completion before the
                // prefault delay starts.
                result.AddCompleteRequest(actionState.GetPrimarySource().Name);
            }
            // DurationInCycles sets how long the prefault values are held on every source.
            result.AddDelay(ELogicalNames.All, prefaultState.DurationInCycles);
            result.AddCompleteRequest(ELogicalNames.All);
            return result;
        }

        /// <summary>
        /// Appends amplitude and phase for every source of the state, then either a harmonic
        /// (direct-current sources) or an optional frequency and harmonic (alternating-current
        /// sources). Each source's Phase must have a value, because Nullable.Value throws when it
        /// is empty.
        /// </summary>
        protected void AppendAmplitudePhaseAndFrequency(Sequence result, State state, bool setFrequency = true, bool setHarmonic = false)
        {
            foreach (var source in state.Sources)
            {
                //set amplitude
                var setAmplitudeMessage = new Message<SetAmplitude32>(source.Name);
                // Uses the 32-bit amplitude message with the configured amplitude.
                setAmplitudeMessage.Data.Amplitude = source.Settings.Amplitude;
                result.AddMessage(setAmplitudeMessage);

                //set phase
                var setPhaseMessage = new Message<SetPhase>(source.Name);
                // Reads Phase.Value without a fallback, unlike SetPhaseAndAmplitude, which sends 0
                // for a missing phase.
                setPhaseMessage.Data.Phase = source.Settings.Phase.Value;
                result.AddMessage(setPhaseMessage);

                // Direct-current sources always get a harmonic message and never a frequency
                // message, whatever setFrequency and setHarmonic say.
                if (source.IsDirectCurrent)
                {
                    var setHarmonicMessage = new Message<SetHarmonic>(source.Name);
                    // Keeps the configured harmonic only when it is zero or negative and sends 0
                    // otherwise. For example, 3 becomes 0 while -1 stays -1.
                    setHarmonicMessage.Data.Harmonic = source.Settings.Harmonic <= 0 ? (short)source.Settings.Harmonic : (short)0;
                    result.AddMessage(setHarmonicMessage);
                }
                else
                {
                    // Alternating-current sources take the calculated frequency of their settings
                    // when setFrequency is true.
                    if (setFrequency)
                    {
                        var setFrequencyMessage = new Message<SetFrequency32>(source.Name);
                        setFrequencyMessage.Data.Frequency = source.Settings.CalculatedFrequency;
                        result.AddMessage(setFrequencyMessage);
                    }

                    // The harmonic for alternating-current sources is sent only on request and is
                    // cast to short without a range check.
                    if (setHarmonic)
                    {
                        var setHarmonicMessage = new Message<SetHarmonic>(source.Name);
                        setHarmonicMessage.Data.Harmonic = (short)source.Settings.Harmonic;
                        result.AddMessage(setHarmonicMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the offset state with power assumed off and no forced build.
        /// </summary>
        protected Sequence BuildOffsetState(Test test)
        {
            return BuildOffsetState(test, false);
        }

        /// <summary>
        /// Reads the action and offset states from the test. Unlike BuildPrefaultState, there is no
        /// fallback to the first state, so the test must have an action state.
        /// </summary>
        protected Sequence BuildOffsetState(Test test, bool powerIsEnabled, bool buildStateEvenIfDurationIsZero = false)
        {
            var action = test.GetActionState();
            var offset = test.GetOffsetState();
            return BuildOffsetState(action, offset, powerIsEnabled, buildStateEvenIfDurationIsZero);
        }

        /// <summary>
        /// Returns null when the action state defines no offset, unless
        /// buildStateEvenIfDurationIsZero forces it. What goes to the action sources depends on the
        /// action type: amplitude or voltage, phase, or frequency. Non-action sources get their
        /// settings unless the test varies frequency. Sources are enabled and all outputs powered
        /// when power is not yet on. The offset delay is added only when it is longer than zero
        /// cycles.
        /// </summary>
        protected Sequence BuildOffsetState(State actionState, State offsetState, bool powerIsEnabled, bool buildStateEvenIfDurationIsZero = false)
        {
            var offsetDefined = actionState.OffsetDefined;
            var test = actionState.GetPrimarySource();
            // A forced build still produces the packet, the messages and the power step even when
            // the offset defines nothing.
            if (!offsetDefined && !buildStateEvenIfDurationIsZero) return null;
            var result = new Sequence();
            // The offset packet always carries the fixed number 10, not a value derived from the
            // offset duration.
            result.StartNewPacket("Entering offset", 10);

            // Logic outputs come from the offset state, while the amplitude, phase and frequency
            // values below come from the action state's sources.
            AppendLogicalOutput(result, offsetState);

            // For amplitude and voltage actions, each action source takes its offset amplitude. It
            // takes its offset phase when set and its configured phase otherwise.
            if (actionState.Action == EActionType.Amplitude || actionState.Action == EActionType.Voltage)
            {
                foreach (Source source in actionState.GetActionSources())
                {
                    var setAmplitude = new Message<SetAmplitude32>(source.Name);
                    setAmplitude.Data.Amplitude = source.Offset.Amplitude;
                    result.AddMessage(setAmplitude);
                    var setPhase = new Message<SetPhase>(source.Name);
                    // The fallback reads Settings.Phase.Value, so a source with neither an offset
                    // phase nor a configured phase throws here.
                    setPhase.Data.Phase = source.Offset.Phase.HasValue ? source.Offset.Phase.Value : source.Settings.Phase.Value;
                    result.AddMessage(setPhase);
                }
            }

            // For phase actions, each action source takes its offset phase, which must be set,
            // together with its configured amplitude.
            if (actionState.Action == EActionType.Phase)
            {
                foreach (Source source in actionState.GetActionSources())
                {
                    var setPhase = new Message<SetPhase>(source.Name);
                    setPhase.Data.Phase = source.Offset.Phase.Value;
                    result.AddMessage(setPhase);
                    var setAmplitude = new Message<SetAmplitude32>(source.Name);
                    setAmplitude.Data.Amplitude = source.Settings.Amplitude;
                    result.AddMessage(setAmplitude);
                }
            }

            // For frequency actions, only the frequency changes, and it comes from the calculated
            // frequency of the source's OffsetState settings.
            if (actionState.Action == EActionType.Frequency)
            {
                foreach (Source source in actionState.GetActionSources())
                {
                    var setFrequency = new Message<SetFrequency32>(source.Name);
                    setFrequency.Data.Frequency = source.OffsetState.Settings.CalculatedFrequency;
                    result.AddMessage(setFrequency);
                }
            }

            // Non-action sources are reloaded with their configured amplitude and phase only when
            // the test does not vary frequency.
            if (!actionState.Parent.IsFrequencyVaryingTest)
            {
                foreach (Source source in actionState.GetNonActionSources())
                {
                    //recommended on March 24 2005
                    var setAmplitude = new Message<SetAmplitude32>(source.Name);
                    setAmplitude.Data.Amplitude = source.Settings.Amplitude;
                    result.AddMessage(setAmplitude);
                    var setPhase = new Message<SetPhase>(source.Name);
                    setPhase.Data.Phase = source.Settings.Phase.Value;
                    result.AddMessage(setPhase);
                }
            }

            // Enables action sources first and non-action sources second, both in the Enabled
            // state rather than On, then switches system output on for All.
            if (!powerIsEnabled)
            {
                var actionSource = actionState.Parent.Source;
                foreach (Source source in actionState.GetActionSources())
                {
                    var enabledMessage = new Message<SetSourceState>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                    enabledMessage.Data.SourceState = ESourceStates.Enabled;
                    result.AddMessage(enabledMessage);
                }
                foreach (Source source in actionState.GetNonActionSources())
                {
                    var enabledMessage = new Message<SetSourceState>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                    enabledMessage.Data.SourceState = ESourceStates.Enabled;
                    result.AddMessage(enabledMessage);
                }
                {
                    var powerMessage = new Message<SetSystemOutput>(ELogicalNames.All);
                    powerMessage.Data.OutputState = EOutputStates.On;
                    result.AddMessage(powerMessage);
                }
            }
            // A zero-cycle offset, which is possible with a forced build, adds no delay message,
            // so the packet ends right after the power step.
            if (offsetState.DurationInCycles > 0)
                result.AddDelay(ELogicalNames.All, offsetState.DurationInCycles);
            return result;
        }

        /// <summary>
        /// Builds the same offset messages as BuildOffsetState from the test's action and offset
        /// states. The power-on path is different: it synchronizes the amplifiers, switches Master
        /// output on, turns the Preset and PD synonyms On, and waits for completion from All.
        /// </summary>
        protected Sequence BuildOffsetState2(Test test, bool powerIsEnabled, bool buildStateEvenIfDurationIsZero = false)
        {
            //Prefault
            var prefaultstate = test.GetPrefaultState();
            var action = test.GetActionState();
            var offset = test.GetOffsetState();
            var offsetDefined = action.OffsetDefined;
            var Test = action.GetPrimarySource();
            // Same rule as BuildOffsetState: without an offset, only a forced build produces a
            // sequence.
            if (!offsetDefined && !buildStateEvenIfDurationIsZero) return null;

            var result = new Sequence();
            result.StartNewPacket("Entering offset", 10);

            // Logic outputs follow the offset state, as in BuildOffsetState.
            AppendLogicalOutput(result, offset);
            // The amplitude and voltage handling matches BuildOffsetState: offset amplitude, and
            // offset phase with the configured phase as fallback.
            if (action.Action == EActionType.Amplitude || action.Action == EActionType.Voltage)
            {
                foreach (Source source in action.GetActionSources())
                {
                    var setAmplitude = new Message<SetAmplitude32>(source.Name);
                    setAmplitude.Data.Amplitude = source.Offset.Amplitude;
                    result.AddMessage(setAmplitude);
                    var setPhase = new Message<SetPhase>(source.Name);
                    setPhase.Data.Phase = source.Offset.Phase.HasValue ? source.Offset.Phase.Value : source.Settings.Phase.Value;
                    result.AddMessage(setPhase);
                }
            }

            // For phase actions the offset phase must have a value; the configured amplitude is
            // sent with it.
            if (action.Action == EActionType.Phase)
            {
                foreach (Source source in action.GetActionSources())
                {
                    var setPhase = new Message<SetPhase>(source.Name);
                    setPhase.Data.Phase = source.Offset.Phase.Value;
                    result.AddMessage(setPhase);
                    var setAmplitude = new Message<SetAmplitude32>(source.Name);
                    setAmplitude.Data.Amplitude = source.Settings.Amplitude;
                    result.AddMessage(setAmplitude);
                }
            }

            // Frequency actions again read the calculated frequency from each action source's
            // OffsetState.
            if (action.Action == EActionType.Frequency)
            {
                foreach (Source source in action.GetActionSources())
                {
                    var setFrequency = new Message<SetFrequency32>(source.Name);
                    setFrequency.Data.Frequency = source.OffsetState.Settings.CalculatedFrequency;
                    result.AddMessage(setFrequency);
                }
            }

            // Non-action sources are held at their settings only outside frequency-varying tests.
            if (!action.Parent.IsFrequencyVaryingTest)
            {
                foreach (Source source in action.GetNonActionSources())
                {
                    //recommended on March 24 2005
                    var setAmplitude = new Message<SetAmplitude32>(source.Name);
                    setAmplitude.Data.Amplitude = source.Settings.Amplitude;
                    result.AddMessage(setAmplitude);
                    var setPhase = new Message<SetPhase>(source.Name);
                    setPhase.Data.Phase = source.Settings.Phase.Value;
                    result.AddMessage(setPhase);
                }
            }

            // The amplifiers are synchronized before output is switched on. The sources named
            // Preset and PD by earlier setup steps are then turned On instead of only Enabled, and
            // completion from All is awaited.
            if (!powerIsEnabled)
            {
                var syncamp = new Message<Synchronize>(ELogicalNames.All);
                syncamp.Data.SynchronizationType = ESynchronizationType.Amplifier;
                result.AddMessage(syncamp);
                //Turn master on 
                result.AddSetSystemOutputOn(ELogicalNames.Master);
                result.AddSetSourceStateOn(ELogicalNames.Preset);
                result.AddSetSourceStateOn(ELogicalNames.PD);
                result.AddCompleteRequest(ELogicalNames.All);
            }
            // The delay is skipped for a zero-cycle offset.
            if (offset.DurationInCycles > 0)
                result.AddDelay(ELogicalNames.All, offset.DurationInCycles);
            return result;
        }

        /// <summary>
        /// Builds one labelled timer request from Computer to the named source, with the number
        /// 1000. The fourth argument is formed by prefixing the target's symbol from
        /// LogicalNamesConverter to a fixed text.
        /// </summary>
        protected Sequence GetTimerValue(ELogicalNames name)
        {
            Sequence result = new Sequence();
            Message<TimerValueRequest> message = new Message<TimerValueRequest>(ELogicalNames.Computer, name, EMessageTypes.Action);
            result.AddMessage(
                message,
                "Request timer value",
                1000,
                LogicalNamesConverter.ToSymbol(name) + "CO000CSD1004");

            return result;
        }

        /// <summary>
        /// Opens a packet, waits 3 cycles on all sources, then sends the timer request with the
        /// single-name constructor, without the fixed text that GetTimerValue passes.
        /// </summary>
        protected Sequence GetTimerValue2(ELogicalNames name)
        {
            Sequence result = new Sequence();
            result.StartNewPacket("Request Timer Value", 1000);
            result.AddDelay(ELogicalNames.All, 3);
            var message = new Message<TimerValueRequest>(name);
            result.AddMessage(message);
            return result;
        }

        /// <summary>
        /// Returns null for a missing state or a zero Duration. A positive Duration gives a packet
        /// that loads the state's values and logic outputs, waits for completion, holds for
        /// DurationInCycles and waits again. A negative Duration passes the first check but fails
        /// the second, so it yields an empty, non-null sequence.
        /// </summary>
        protected Sequence BuildResetState(State resetState)
        {
            if (resetState == null || resetState.Duration == 0) return null;

            var result = new Sequence();

            if (resetState != null && resetState.Duration > 0)
            {
                // The packet number is Duration plus 2500. For example, 1000 gives 3500.
                result.StartNewPacket("Reset State", resetState.Duration + 2500);
                // The default arguments apply: frequency is set and harmonics are not.
                AppendAmplitudePhaseAndFrequency(result, resetState);
                AppendLogicalOutput(result, resetState);
                // The first completion request makes the new values settle before the timed hold
                // begins.
                result.AddCompleteRequest(ELogicalNames.All);
                result.AddDelay(ELogicalNames.All, resetState.DurationInCycles);
                result.AddCompleteRequest(ELogicalNames.All);
            }
            return result;
        }

        /// <summary>
        /// Picks the hold time from Duration when the state is itself an extended state, and from
        /// ExtendedDuration when that is set. Otherwise the hold time stays 0, which returns null.
        /// Only logic outputs are reloaded, followed by a timed delay and a completion request.
        /// </summary>
        protected Sequence BuildExtendedState(State state)
        {
            var duration = 0;
            if (state != null && state.IsExtendedState)
                duration = state.Duration;
            else if (state != null)
            {
                if (state.ExtendedDuration != null)
                {
                    duration = state.ExtendedDuration.Value;
                }

            }
            // A null state or a zero hold time adds nothing.
            if (state == null || duration == 0) return null;

            var result = new Sequence();
            // The packet number is the hold time plus 500.
            result.StartNewPacket("Extended State", duration + 500);

            AppendLogicalOutput(result, state);

            // This AddDelay overload also takes the test's reference frequency along with the
            // duration, unlike the cycle-count delays elsewhere.
            result.AddDelay(ELogicalNames.All, duration, state.Parent.ReferenceFrequency);
            result.AddCompleteRequest(ELogicalNames.All);
            return result;
        }

        /// <summary>
        /// Switches Master output off, switches the battery off only when it was both turned on at
        /// the start and marked to turn off at the end, returns all logic outputs to SourceFollow,
        /// and waits for completion from All.
        /// </summary>
        protected Sequence TurnOutputOff(Test test)
        {
            var result = new Sequence();

            var masterMessage = new Message<SetSystemOutput>(ELogicalNames.Master);
            masterMessage.Data.OutputState = EOutputStates.Off;
            result.AddMessage(
                masterMessage,
                "Turn output off",
                500);

            // A battery that was not switched on by the test, or that should stay on after it, is
            // left running.
            if (test.Battery.TurnOnAtStartOfTest && test.Battery.TurnOffAtEndOfTest)
            {
                var batteryMessage = new Message<SetSystemOutput>(ELogicalNames.Battery);
                batteryMessage.Data.OutputState = EOutputStates.Off;
                result.AddMessage(
                    batteryMessage,
                    "Turn output off",
                    500);
            }
            {
                // Putting every source's logic outputs back in SourceFollow mode undoes the
                // ReferenceZeroSet mode that SetLogicOutput may have chosen.
                Message<SetLogicOutputMode> message = new Message<SetLogicOutputMode>(ELogicalNames.All);
                message.Data.LogicOutputMode = ELogicalOutputModes.SourceFollow;
                result.AddMessage(message);
            }
            {
                result.AddCompleteRequest(ELogicalNames.All);
            }
            return result;
        }

        /// <summary>
        /// Returns zero, one or two ReplaceLogicOutput messages for the source, one for each logic
        /// output it uses. Each message touches only its own mask bit, so the other output keeps
        /// its value. A used output must have a value, because .Value is read.
        /// </summary>
        protected IEnumerable<Message<ReplaceLogicOutput>> BuildLogicOutputSetting(Source source)
        {
            List<Message<ReplaceLogicOutput>> message = new List<Message<ReplaceLogicOutput>>();

            if (source.LogicalOutput.OutputOneIsUsed)
            {
                Message<ReplaceLogicOutput> message1 = new Message<ReplaceLogicOutput>(source.Name);
                message1.Data.NumberOfOutputBits = 2;
                message1.Data.OutputMask = IntegerMask.One;
                // A true output is sent as that output's on-mask, a false one as Off.
                message1.Data.OutputState = source.LogicalOutput.OutputOne.Value ? IntegerMask.OneOn : IntegerMask.Off;
                message.Add(message1);
            }

            if (source.LogicalOutput.OutputTwoIsUsed)
            {
                Message<ReplaceLogicOutput> message2 = new Message<ReplaceLogicOutput>(source.Name);
                message2.Data.NumberOfOutputBits = 2;
                message2.Data.OutputMask = IntegerMask.Two;
                message2.Data.OutputState = source.LogicalOutput.OutputTwo.Value ? IntegerMask.TwoOn : IntegerMask.Off;
                message.Add(message2);
            }

            return message;
        }

        /// <summary>
        /// Concatenates the per-source messages in list order, so an empty list gives an empty
        /// result.
        /// </summary>
        protected IEnumerable<Message<ReplaceLogicOutput>> BuildLogicOutputSetting(List<Source> sources)
        {
            List<Message<ReplaceLogicOutput>> message = new List<Message<ReplaceLogicOutput>>();

            foreach (Source source in sources)
            {
                message.AddRange(BuildLogicOutputSetting(source));
            }

            return message;
        }

        /// <summary>
        /// Does nothing unless the test turns the battery on at the start with a positive voltage.
        /// It reads whether the battery is already on and its present amplitude from the first
        /// instrument of the current configuration, then hands these to the static overload. When
        /// it does nothing, it returns an empty sequence rather than null.
        /// </summary>
        protected Sequence SetBatteryOn(Test test)
        {
            Sequence result = new Sequence();
            if (test.Battery.TurnOnAtStartOfTest && test.Battery.Voltage != null && test.Battery.Voltage.Value > 0)
            {
                // The voltage is cast to short without a range check, so it must fit in a short.
                var voltage = (short)test.Battery.Voltage.Value;
                var batteryIsOnAlready = test.CurrentConfiguration.Instruments[0].BatteryIsTurnedOn;
                var batteryCurrentAmplitude = test.CurrentConfiguration.Instruments[0].BatteryAmplitude;

                result = SetBatteryOn(voltage, batteryIsOnAlready, batteryCurrentAmplitude);
            }
            return result;
        }

        /// <summary>
        /// Three cases. A battery that is already on at the requested voltage gives an empty
        /// sequence. One that is on at another voltage is switched off in its own packet, then
        /// reloaded and switched on in a second packet. One that is off gets a single packet that
        /// sets the amplitude only when it differs and then switches it on. For example, on at 24
        /// with 48 requested gives off, set 48, on.
        /// </summary>
        internal static Sequence SetBatteryOn(short voltage, bool batteryIsOnAlready, short batteryCurrentAmplitude)
        {
            var result = new Sequence();

            // The same completion message instance is added after each battery step.
            var batteryDone = new Message<CompleteRequest>(ELogicalNames.Battery);
            if (batteryIsOnAlready)
            {
                // Changing the amplitude of a running battery goes through an off step first, in
                // its own packet with the number 3000.
                if (batteryCurrentAmplitude != voltage)
                {
                    result.StartNewPacket("Disable battery before changing amplitude.", 3000);
                    var setBatterySourceState1 = new Message<SetSourceState>(ELogicalNames.Battery);
                    setBatterySourceState1.Data.SourceState = ESourceStates.Off;
                    result.AddMessage(setBatterySourceState1);
                    result.AddMessage(batteryDone);
                    result.StartNewPacket("Enable battery.", 1000);
                    var message = new Message<SetBatteryAmplitude>(ELogicalNames.Battery);
                    message.Data.Amplitude = voltage;
                    result.AddMessage(message);

                    var setBatterySourceState2 = new Message<SetSourceState>(ELogicalNames.Battery);
                    setBatterySourceState2.Data.SourceState = ESourceStates.On;
                    result.AddMessage(setBatterySourceState2);
                    result.AddMessage(batteryDone);
                }
            }
            else
            {
                result.StartNewPacket("Enable battery.", 1000);
                // An off battery whose stored amplitude already matches is switched on without
                // resending the amplitude.
                if (batteryCurrentAmplitude != voltage)
                {
                    var message = new Message<SetBatteryAmplitude>(ELogicalNames.Battery);
                    message.Data.Amplitude = voltage;
                    result.AddMessage(message);
                }
                var setBatterySourceState2 = new Message<SetSourceState>(ELogicalNames.Battery);
                setBatterySourceState2.Data.SourceState = ESourceStates.On;
                result.AddMessage(setBatterySourceState2);
                result.AddMessage(batteryDone);
            }
            return result;

        }

        /// <summary>
        /// One packet with the number 3000 that switches the battery off and waits for it to report
        /// completion, the same as the first half of the voltage change in SetBatteryOn.
        /// </summary>
        internal static Sequence SetBatteryOff()
        {
            var result = new Sequence();

            var batteryDone = new Message<CompleteRequest>(ELogicalNames.Battery);
            result.StartNewPacket("Disable battery.", 3000);
            var setBatterySourceState1 = new Message<SetSourceState>(ELogicalNames.Battery);
            setBatterySourceState1.Data.SourceState = ESourceStates.Off;
            result.AddMessage(setBatterySourceState1);
            result.AddMessage(batteryDone);

            return result;
        }

        /// <summary>
        /// Sets the Master logic output mode to ReferenceZeroSet when the state uses logical
        /// outputs and to SourceFollow otherwise, then waits for completion from All.
        /// </summary>
        private Sequence SetLogicOutput(State state)
        {
            var result = new Sequence();
            result.StartNewPacket("Set logic output mode", 500);
            if (state.UsesLogicalOutputs)
            {
                var setLogicOutputMode = new Message<SetLogicOutputMode>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Action);
                setLogicOutputMode.Data.LogicOutputMode = ELogicalOutputModes.ReferenceZeroSet;
                result.AddMessage(setLogicOutputMode);
            }
            else
            {
                var setLogicOutputMode = new Message<SetLogicOutputMode>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Action);
                setLogicOutputMode.Data.LogicOutputMode = ELogicalOutputModes.SourceFollow;
                result.AddMessage(setLogicOutputMode);
            }
            var completing = new Message<CompleteRequest>(ELogicalNames.All);
            result.AddMessage(completing);
            return result;
        }

        /// <summary>
        /// Appends, for each source of the state, the same one or two logic output messages that
        /// BuildLogicOutputSetting returns. Every used output must have a value.
        /// </summary>
        protected void AppendLogicalOutput(Sequence result, State state)
        {
            foreach (var source in state.Sources)
            {
                if (source.LogicalOutput.OutputOneIsUsed)
                {
                    var message = new Message<ReplaceLogicOutput>(source.Name);
                    message.Data.NumberOfOutputBits = 2;
                    message.Data.OutputMask = IntegerMask.One;
                    message.Data.OutputState = source.LogicalOutput.OutputOne.Value ? IntegerMask.OneOn : IntegerMask.Off;
                    result.AddMessage(message);
                }

                if (source.LogicalOutput.OutputTwoIsUsed)
                {
                    var message = new Message<ReplaceLogicOutput>(source.Name);
                    message.Data.NumberOfOutputBits = 2;
                    message.Data.OutputMask = IntegerMask.Two;
                    message.Data.OutputState = source.LogicalOutput.OutputTwo.Value ? IntegerMask.TwoOn : IntegerMask.Off;
                    result.AddMessage(message);
                }
            }
        }

        /// <summary>
        /// Points the Master's external event at the action state's sense event.
        /// </summary>
        protected void AppendSense(Sequence result, State actionState)
        {
            var setSource = new Message<SetExternalEvent>(ELogicalNames.Master);
            setSource.Data.ExternalEvent = actionState.Sense.Event;
            result.AddMessage(setSource);
        }

        /// <summary>
        /// Turns every source of the state On, one message each, without synchronizing or waiting.
        /// EnablePower adds those steps.
        /// </summary>
        protected void AppendPowerOn(Sequence result, State state)
        {
            foreach (var source in state.Sources)
            {
                var message = new Message<SetSourceState>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                message.Data.SourceState = ESourceStates.On;
                result.AddMessage(message);
            }
        }

        /// <summary>
        /// Puts every source of the state in the Enabled state, one message each.
        /// </summary>
        protected void AppendPowerEnabled(Sequence result, State state)
        {
            foreach (var source in state.Sources)
            {
                var message = new Message<SetSourceState>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                message.Data.SourceState = ESourceStates.Enabled;
                result.AddMessage(message);
            }
        }

        /// <summary>
        /// Action sources are put in the Enabled state and all other sources are turned On, in
        /// source order.
        /// </summary>
        protected void AppendPower(Sequence result, State state)
        {
            foreach (var source in state.Sources)
            {
                var message = new Message<SetSourceState>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                message.Data.SourceState = source.IsActionSource ? ESourceStates.Enabled : ESourceStates.On;
                result.AddMessage(message);
            }
        }

        /// <summary>
        /// For each source, asks the source to choose an amplitude range for the largest amplitude
        /// it will need anywhere in the test, and reloads the primary source's configured amplitude
        /// after that. When no positive amplitude exists, the most negative one is used instead. A
        /// source whose values are all zero gets no range message. The packet ends with a
        /// completion request to Master.
        /// </summary>
        private Sequence FindAmplitude(Test test, State state)
        {
            var result = new Sequence();
            result.StartNewPacket("Find amplitude", 1000);
            foreach (var source in state.Sources)
            {
                // The limit is gathered over every state of the test, not only the state passed
                // in, so later states are covered by the same range.
                var amplitudeLimit = GetMaxAmplitude(test, source.Name);
                if (amplitudeLimit > 0)
                {
                    var message = new Message<FindAmplitude32Range>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                    message.Data.Amplitude = amplitudeLimit;
                    result.AddMessage(message);
                    // Only the primary source gets its amplitude reloaded right after the range
                    // search.
                    if (source.IsPrimarySource)
                    {
                        var setAmplitude = new Message<SetAmplitude32>(source.Name);
                        setAmplitude.Data.Amplitude = source.Settings.Amplitude;
                        result.AddMessage(setAmplitude);
                    }
                }
                else
                {
                    // Reached when the largest value is zero or negative. For example, candidates
                    // 0, -10, 0 and -20 give a maximum of 0, so the minimum -20 is sent instead.
                    amplitudeLimit = GetMinAmplitude(test, source.Name);
                    if (amplitudeLimit < 0)
                    {
                        var message = new Message<FindAmplitude32Range>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                        message.Data.Amplitude = amplitudeLimit;
                        result.AddMessage(message);
                        if (source.IsPrimarySource)
                        {
                            var setAmplitude = new Message<SetAmplitude32>(source.Name);
                            setAmplitude.Data.Amplitude = source.Settings.Amplitude;
                            result.AddMessage(setAmplitude);
                        }
                    }
                }
            }
            //may need this when using sync io card
            var message2 = new Message<CompleteRequest>(ELogicalNames.Master);
            result.AddMessage(message2);
            return result;
        }

        /// <summary>
        /// Takes, over every state that contains the source, the largest of its action amplitude,
        /// offset amplitude, search limit and ramp limit. States with a frequency action count only
        /// the action amplitude and use 0 for the other three. Enumerable.Max throws on an empty
        /// sequence, so the source name must appear in at least one state of the test.
        /// </summary>
        private static int GetMaxAmplitude(Test test, ELogicalNames sourceName)
        {
            return (from s in test.States
                    from source in s.Sources
                    where source.Name == sourceName
                    let actionAmp = source.Settings.Amplitude
                    let offsetAmp = s.Action == EActionType.Frequency ? 0 : source.Offset.Amplitude
                    let searchAmp = s.Action == EActionType.Frequency ? 0 : source.Search.AmplitudeLimit
                    let rampAmp = s.Action == EActionType.Frequency ? 0 : source.Ramp.AmplitudeLimit
                    let biggest = (new[] { actionAmp, offsetAmp, searchAmp, rampAmp }).Max()
                    select biggest).Max();
        }

        /// <summary>
        /// The mirror of GetMaxAmplitude with Min. It has the same zeroing for frequency actions
        /// and also throws when no state contains the source.
        /// </summary>
        private static int GetMinAmplitude(Test test, ELogicalNames sourceName)
        {
            return (from s in test.States
                    from source in s.Sources
                    where source.Name == sourceName
                    let actionAmp = source.Settings.Amplitude
                    let offsetAmp = s.Action == EActionType.Frequency ? 0 : source.Offset.Amplitude
                    let searchAmp = s.Action == EActionType.Frequency ? 0 : source.Search.AmplitudeLimit
                    let rampAmp = s.Action == EActionType.Frequency ? 0 : source.Ramp.AmplitudeLimit
                    let biggest = (new[] { actionAmp, offsetAmp, searchAmp, rampAmp }).Min()
                    select biggest).Min();
        }

        /// <summary>
        /// One packet with the number 5000: every source of the state On, amplifiers synchronized
        /// across All, then a completion request to All.
        /// </summary>
        protected Sequence EnablePower(State state)
        {
            Sequence sequence = new Sequence();

            sequence.StartNewPacket("Enable power", 5000);

            AppendPowerOn(sequence, state);

            {
                var message = new Message<Synchronize>(ELogicalNames.All);
                message.Data.SynchronizationType = ESynchronizationType.Amplifier;
                sequence.AddMessage(message);
            }

            sequence.AddCompleteRequest(ELogicalNames.All);

            return sequence;
        }

        /// <summary>
        /// Does the same as the other EnablePower overload but appends to the caller's sequence,
        /// opening the packet only when startNewPacker is true, and returns that same sequence.
        /// </summary>
        protected Sequence EnablePower(State state, Sequence result, bool startNewPacker)
        {
            if (startNewPacker)
                result.StartNewPacket("Enable power", 5000);
            foreach (var source in state.Sources)
            {
                var message = new Message<SetSourceState>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                message.Data.SourceState = ESourceStates.On;
                result.AddMessage(message);
            }

            var message2 = new Message<Synchronize>(ELogicalNames.All);
            message2.Data.SynchronizationType = ESynchronizationType.Amplifier;
            result.AddMessage(message2);

            var message3 = new Message<CompleteRequest>(ELogicalNames.All);
            result.AddMessage(message3);
            return result;
        }

        /// <summary>
        /// Each source reported by AllSourcesWithTimers gets trip-stop timer mode and the external
        /// event that stops its timer, which must be set. Master then synchronizes zero crossings
        /// to the system reference.
        /// </summary>
        private Sequence EnableSourcesTimerAndSense(Test test)
        {
            Sequence result = new Sequence();
            result.StartNewPacket("Enable Sources, Timer and Sense", 500);
            foreach (Source source in test.AllSourcesWithTimers)
            {
                var setMessage = new Message<SetTimerMode>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                setMessage.Data.TimerMode = ETimerModes.TripStop;
                result.AddMessage(setMessage);

                var setExternalEvent = new Message<SetExternalEvent>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                setExternalEvent.Data.ExternalEvent = source.Timer.EventToStopTimer.Value;
                result.AddMessage(setExternalEvent);
            }
            var setMessage2 = new Message<SetZeroCrossing>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Action);
            setMessage2.Data.ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference;
            result.AddMessage(setMessage2);
            return result;
        }

        /// <summary>
        /// Loads each source's configured amplitude and phase, with a missing phase sent as 0, then
        /// waits for completion from Master.
        /// </summary>
        private Sequence SetPhaseAndAmplitude(State state)
        {
            var result = new Sequence();
            result.StartNewPacket("Set Phase and Amplitude.", 1000);
            foreach (var source in state.Sources)
            {
                var setAmplitude = new Message<SetAmplitude32>(source.Name);
                setAmplitude.Data.Amplitude = source.Settings.Amplitude;
                result.AddMessage(setAmplitude);

                var setPhase = new Message<SetPhase>(source.Name);
                setPhase.Data.Phase = source.Settings.Phase ?? 0;
                result.AddMessage(setPhase);
            }
            result.AddCompleteRequest(ELogicalNames.Master);
            return result;
        }

        /// <summary>
        /// Sends zero amplitude and zero phase to every source of the state. It uses the plain
        /// SetAmplitude message rather than SetAmplitude32.
        /// </summary>
        private Sequence SetPhaseAndAmplitudeToZero(State state)
        {
            var result = new Sequence();
            result.StartNewPacket("Set Phase and Amplitude to Zero.", 1000);
            foreach (var source in state.Sources)
            {
                var setAmplitude = new Message<SetAmplitude>(source.Name);
                setAmplitude.Data.Amplitude = 0;
                result.AddMessage(setAmplitude);

                var setPhase = new Message<SetPhase>(source.Name);
                setPhase.Data.Phase = 0;
                result.AddMessage(setPhase);
            }
            result.AddCompleteRequest(ELogicalNames.Master);
            return result;
        }

        /// <summary>
        /// Gives the StupidSource synonym to each action source that is not the primary source. It
        /// returns null, not an empty sequence, when there is no such source.
        /// </summary>
        private Sequence SetStupidSources(State state)
        {
            var stupidSources = state
                                 .GetActionSources()
                                 .Where(x => x.IsPrimarySource == false)
                                 .ToList();
            if (!stupidSources.Any())
                return null;

            var result = new Sequence();
            result.StartNewPacket("Set Stupid Sources.", 1000);

            // The filter is evaluated a second time here, so it must return the same sources as
            // the emptiness check above.
            foreach (var stupidSource in state
                                 .GetActionSources()
                                 .Where(x => x.IsPrimarySource == false))
            {
                var setSynonym = new Message<SetSynonym>(stupidSource.Name);
                setSynonym.Data.Synonym = ELogicalNames.StupidSource;
                result.AddMessage(setSynonym);
            }
            result.AddCompleteRequest(ELogicalNames.Master);
            return result;
        }

        /// <summary>
        /// The state's primary source gets the SmartSource synonym, followed by a completion
        /// request to Master.
        /// </summary>
        private Sequence SetSmartSource(State firstState)
        {
            var result = new Sequence();
            var smartSource = firstState.GetPrimarySource();
            result.StartNewPacket("Set SmartSource.", 1000);
            var setSynonym = new Message<SetSynonym>(ELogicalNames.Computer, smartSource.Name, EMessageTypes.Action);
            setSynonym.Data.Synonym = ELogicalNames.SmartSource;
            result.AddMessage(setSynonym);

            result.AddCompleteRequest(ELogicalNames.Master);
            return result;
        }

        /// <summary>
        /// Addressed to All: external events off, the sense delay and duration from the state,
        /// timers off, then a 5-cycle wait on reference zero crossings before completion from
        /// Master. The label and the number 1200 are attached to the first message.
        /// </summary>
        private Sequence SetSenseDelayDurationAndTurnTimerOff(State firstState)
        {
            var result = new Sequence();

            var turnOffMessage = new Message<SetExternalEvent>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            turnOffMessage.Data.ExternalEvent = EExternalEvents.Off;

            var setSenseDelayMessage = new Message<SetSenseDelay>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            setSenseDelayMessage.Data.Delay = firstState.Sense.Delay;

            var setSenseDurationMessage = new Message<SetSenseDuration>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            setSenseDurationMessage.Data.Duration = firstState.Sense.Duration;

            var setTimerModeMessage = new Message<SetTimerMode>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            setTimerModeMessage.Data.TimerMode = ETimerModes.Off;

            var delayMessage = new Message<Delay>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            delayMessage.Data.Cycles = 5;
            delayMessage.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;

            var completeMessage = new Message<CompleteRequest>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Action);

            result.AddMessage(turnOffMessage, "Set Sense Delay and Duration, Turn timer off.", 1200);
            result.AddMessage(setSenseDelayMessage);
            result.AddMessage(setSenseDurationMessage);
            result.AddMessage(setTimerModeMessage);
            result.AddMessage(delayMessage);
            result.AddMessage(completeMessage);
            return result;
        }

        /// <summary>
        /// One branch is used when the test does not vary frequency or the action state has exactly
        /// one source. There the Master clock runs from the satellite sine when allowed, and
        /// variable frequency otherwise, at CommonBaseFrequency. Multi-source, frequency-varying
        /// tests pick clock drivers per source from the source on Master's action type. They then
        /// set the Master frequency to specifiedFrequency, or to CommonBaseFrequency when that is
        /// 0. Both branches end with completion from Master.
        /// </summary>
        private Sequence SetBaseFrequency(State actionState, int specifiedFrequency = 0)
        {
            var result = new Sequence();
            // In this branch specifiedFrequency is ignored even when it is nonzero.
            if (!actionState.Parent.IsFrequencyVaryingTest || actionState.Sources.Count == 1)
            {
                var setClockModeMessage = new Message<SetClockDriver>(ELogicalNames.Master);
                setClockModeMessage.Data.ClockDriver = actionState.Parent.CanUseSatelliteClock ? EClockDrivers.SatelliteSine : EClockDrivers.VariableFrequency;

                var setFrequencyMessage = new Message<SetFrequency32>(ELogicalNames.Master);
                setFrequencyMessage.Data.Frequency = actionState.CommonBaseFrequency;

                result.AddMessage(setClockModeMessage, "Set Base Frequency", 500);
                result.AddMessage(setFrequencyMessage);
            }
            else
            {
                #region Multiple Action Sources

                // FirstSourceOnMaster comes from the test's current configuration and may name a
                // source that is absent from this state.
                ELogicalNames masterSourceName = actionState.Parent.CurrentConfiguration.FirstSourceOnMaster;
                Source source = actionState.GetSource(masterSourceName);
                // An absent source on Master, or one that is itself an action source or the system
                // multiplier, keeps Master on variable frequency and clocks each action or
                // action-multiplier source separately.
                if (source == null
                    || source.Action.Type == Source.ESourceAction.SystemMultiplier
                    || source.Action.Type == Source.ESourceAction.Action)
                {
                    var setClockModeMessage = new Message<SetClockDriver>(ELogicalNames.Master);
                    setClockModeMessage.Data.ClockDriver = EClockDrivers.VariableFrequency;

                    result.AddMessage(setClockModeMessage, "Set Base Frequency", 500);

                    foreach (var item in actionState.Sources)
                    {
                        if (item.Action.Type == Source.ESourceAction.Action
                            || item.Action.Type == Source.ESourceAction.ActionMultiplier)
                        {
                            var setSourceClockModeMessage = new Message<SetClockDriver>(item.Name);
                            // With UsesFX those action sources run from the crystal; otherwise
                            // they run on variable frequency.
                            setSourceClockModeMessage.Data.ClockDriver = actionState.Parent.UsesFX
                                ? EClockDrivers.Crystal
                                : EClockDrivers.VariableFrequency;
                            result.AddMessage(setSourceClockModeMessage);
                        }
                    }

                    // Added after the loop, so the primary source ends on variable frequency even
                    // if the loop just set it to crystal.
                    setClockModeMessage = new Message<SetClockDriver>(actionState.GetPrimarySource().Name);
                    setClockModeMessage.Data.ClockDriver = EClockDrivers.VariableFrequency;
                    result.AddMessage(setClockModeMessage);
                }
                else
                {
                    // Here the source on Master does not drive the action, so Master takes the
                    // crystal under UsesFX while the action sources run on variable frequency.
                    var setClockModeMessage = new Message<SetClockDriver>(ELogicalNames.Master);
                    setClockModeMessage.Data.ClockDriver = actionState.Parent.UsesFX
                        ? EClockDrivers.Crystal
                        : EClockDrivers.VariableFrequency;

                    result.AddMessage(setClockModeMessage, "Set Base Frequency", 500);

                    foreach (var item in actionState.Sources)
                    {
                        if (item.Action.Type == Source.ESourceAction.Action
                            || item.Action.Type == Source.ESourceAction.ActionMultiplier)
                        {
                            var setSourceClockModeMessage = new Message<SetClockDriver>(item.Name);
                            setSourceClockModeMessage.Data.ClockDriver = EClockDrivers.VariableFrequency;
                            result.AddMessage(setSourceClockModeMessage);
                        }
                    }
                }

                #endregion

                var setFrequencyMessage = new Message<SetFrequency32>(ELogicalNames.Master);
                // For example, with specifiedFrequency 0 the Master gets CommonBaseFrequency; with
                // a nonzero value it gets that value.
                setFrequencyMessage.Data.Frequency = specifiedFrequency != 0 ? specifiedFrequency : actionState.CommonBaseFrequency;
                result.AddMessage(setFrequencyMessage);
            }
            result.AddCompleteRequest(ELogicalNames.Master);
            return result;
        }

        /// <summary>
        /// Addressed to All unless noted: communications synchronization, Master zero crossing to
        /// the system reference, every source Off, timers reset and then switched off, and
        /// completion from Master, all in one packet with the number 400.
        /// </summary>
        private Sequence ResetSourcesAndTimer()
        {
            var result = new Sequence();

            var bestGuessSyncIO = new Message<Synchronize>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            bestGuessSyncIO.Data.SynchronizationType = ESynchronizationType.Communications;

            var masterMessage = new Message<SetZeroCrossing>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Action);
            masterMessage.Data.ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference;

            var updateSources = new Message<SetSourceState>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            updateSources.Data.SourceState = ESourceStates.Off;

            var resetTimer = new Message<ResetTimer>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);

            var stopTimers = new Message<SetTimerMode>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            stopTimers.Data.TimerMode = ETimerModes.Off;

            var completeMessage = new Message<CompleteRequest>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Action);

            result.AddMessage(bestGuessSyncIO, "Reset Sources And Timer", 400);
            result.AddMessage(masterMessage);
            result.AddMessage(updateSources);
            result.AddMessage(resetTimer);
            result.AddMessage(stopTimers);
            result.AddMessage(completeMessage);

            return result;
        }

        /// <summary>
        /// Gives the primary source the Master synonym, then sends the completion request to
        /// Master, which it can only reach once the synonym is assigned.
        /// </summary>
        private Sequence SetMaster(State firstState)
        {
            var result = new Sequence();

            var smartSource = firstState.GetPrimarySource();
            var setSynonym = new Message<SetSynonym>(ELogicalNames.Computer, smartSource.Name, EMessageTypes.Action);
            setSynonym.Data.Synonym = ELogicalNames.Master;
            result.AddMessage(setSynonym, "Set Master Synonym", 500);

            var completeMessage = new Message<CompleteRequest>(ELogicalNames.Master);
            result.AddMessage(completeMessage);

            return result;
        }

        /// <summary>
        /// Gives the primary source the Preset synonym and waits for completion from Master.
        /// </summary>
        private Sequence SetPresetSynonym(State firstState)
        {
            var result = new Sequence();

            var presetSynonymSource = firstState.GetPrimarySource();
            var setSynonym = new Message<SetSynonym>(ELogicalNames.Computer, presetSynonymSource.Name, EMessageTypes.Action);
            setSynonym.Data.Synonym = ELogicalNames.Preset;
            result.AddMessage(setSynonym, "Set Preset Synonym", 200);

            var completeMessage = new Message<CompleteRequest>(ELogicalNames.Master);
            result.AddMessage(completeMessage);
            return result;
        }

        /// <summary>
        /// Gives the Preset synonym to the primary source and also to every non-primary source of
        /// the state, action or not, then waits for completion from Master.
        /// </summary>
        private Sequence SetPresetSynonymV2(State firstState)
        {
            var result = new Sequence();

            var presetSynonymSource = firstState.GetPrimarySource();
            var setSynonym = new Message<SetSynonym>(ELogicalNames.Computer, presetSynonymSource.Name, EMessageTypes.Action);
            setSynonym.Data.Synonym = ELogicalNames.Preset;
            result.AddMessage(setSynonym, "Set Preset Synonym", 200);

            //set the stupid sources to preset.
            foreach (var stupids in firstState.Sources.Where(x => x.IsPrimarySource == false))
            {
                setSynonym = new Message<SetSynonym>(stupids.Name);
                setSynonym.Data.Synonym = ELogicalNames.Preset;
                result.AddMessage(setSynonym);
            }

            var completeMessage = new Message<CompleteRequest>(ELogicalNames.Master);
            result.AddMessage(completeMessage);

            return result;
        }

        /// <summary>
        /// Waits one reference zero crossing on all sources so they are aligned, sets phase 0 on
        /// every source of the state, then waits for completion from Master.
        /// </summary>
        private Sequence ResetPhase(State firstState)
        {
            var result = new Sequence();

            var syncMessage = new Message<Delay>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            syncMessage.Data.Cycles = 1;
            syncMessage.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
            result.AddMessage(syncMessage, "Reset phase on all sources", 1500);

            foreach (var source in firstState.Sources)
            {
                var setMessage = new Message<SetPhase>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                setMessage.Data.Phase = 0;
                result.AddMessage(setMessage);
            }

            var completeMessage = new Message<CompleteRequest>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Action);
            result.AddMessage(completeMessage);

            return result;
        }

        /// <summary>
        /// Waits five reference zero crossings, then sends every source of the state its configured
        /// harmonic cast to short. Direct-current sources are included with no clamping, unlike
        /// AppendAmplitudePhaseAndFrequency. Ends with completion from Master.
        /// </summary>
        private Sequence SetHarmonic(State firstState)
        {
            var result = new Sequence();

            var syncMessage = new Message<Delay>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Action);
            syncMessage.Data.Cycles = 5;
            syncMessage.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
            result.AddMessage(syncMessage, "Set Harmonic on all sources", 1500);

            foreach (var source in firstState.Sources)
            {
                var setMessage = new Message<SetHarmonic>(ELogicalNames.Computer, source.Name, EMessageTypes.Action);
                setMessage.Data.Harmonic = (short)source.Settings.Harmonic;
                result.AddMessage(setMessage);
            }

            var completeMessage = new Message<CompleteRequest>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Action);
            result.AddMessage(completeMessage);

            return result;
        }

        #endregion
    }
}
