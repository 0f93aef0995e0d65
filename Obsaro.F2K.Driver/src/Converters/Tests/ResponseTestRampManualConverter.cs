/*
 * Converts an F6 manual ramp response test into an F2K Test by adding its states in a fixed order:
 * action, offset, extended, prefault and reset. The action state loader copies each source's
 * amplitude, phase and frequency, marks the primary source on the master and the action sources,
 * and gives those sources their ramp offset, limit and delta. For frequency actions, Convert then
 * sets every source frequency in the offset and action states to the ramp frequency offset of the
 * first source returned by GetActionSources. The frequency-varying flag and the common base
 * frequency are computed last because both depend on the sources of every state.
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F6.Model;
using Source = Obsaro.F6.Model.Source;
using State = Obsaro.F2K.Driver.Model.State;
using Test = Obsaro.F2K.Driver.Model.Test;

namespace Obsaro.F2K.Driver.Converters.Tests
{
    /// <summary>
    ///   Converter for <see cref = "ResponseTestRampManual" />.
    /// </summary>
    internal static class ResponseTestRampManualConverter
    {
        /// <summary>
        ///   Converts F6 tests to F2K.
        /// </summary>
        internal static Test Convert(this ResponseTestRampManual f6Test, Configuration configuration)
        {
            var f2KTest = new Test(configuration);

            f2KTest.Source = f6Test.ParentTest;
            // The reference frequency must be set before the action state is loaded, because
            // LoadActionStateFrom converts the sense delay into cycles using the owning test's
            // ReferenceFrequency.
            f2KTest.ReferenceFrequency = f6Test.ParentTest.RelayNominalFrequency.ToF2KFrequency();

            var actionState = f2KTest.AddActionState();
            actionState.LoadActionStateFrom(f6Test);

            var offsetState = f2KTest.AddOffsetState();
            offsetState.LoadOffsetStateFrom(f6Test.ParentTest);

            // Action is assigned inside LoadActionStateFrom, so this check only works after that
            // call.
            if (f2KTest.GetActionState().Action == F2K.Driver.Enumerations.EActionType.Frequency)
            {
                foreach (var source in offsetState.Sources)
                {
                    // First throws if GetActionSources returns an empty sequence. This call
                    // therefore needs at least one action source whenever the action is Frequency.
                    source.Settings.Frequency =  f2KTest.GetActionState().GetActionSources().First().Ramp.FrequencyAmplitudeOffset.Value;
                }

                foreach (var source in actionState.Sources)
                {
                    source.Settings.Frequency = f2KTest.GetActionState().GetActionSources().First().Ramp.FrequencyAmplitudeOffset.Value;
                }
            }


            // These states are added after the frequency overwrite above, so their sources keep
            // the frequencies their own loaders assign.
            f2KTest.AddExtendedState().LoadExtendedStateFrom(f6Test.ParentTest);
            f2KTest.AddPrefaultState().LoadPrefaultStateFrom(f6Test);
            f2KTest.AddResetState().LoadResetStateFrom(f6Test);

            // This is set here from the macro name, and it keeps the true value that the action
            // state loader writes when a frequency test uses an offset.
            f2KTest.IsFrequencyVaryingTest = f2KTest.IsFrequencyVaryingTest || Constants.FrequencyMacros.Contains(f6Test.ParentTest.ProtestMacro.ToString());
            // This reads sources from every state, so it must stay after the last state has been
            // added.
            f2KTest.CommonBaseFrequency = HarmonicsHelper.CalculateFrequencyAndHarmonics(f2KTest.AllSourcesAcrossStates, f2KTest.IsFrequencyVaryingTest);

            return f2KTest;
        }

        /// <summary>
        /// Builds the action state one source at a time, pairing SourceInfo[i] with Sources[i]. It
        /// throws before adding any source when the primary source is not among the master's
        /// sources.
        /// </summary>
        static State LoadActionStateFrom(this State actionState, ResponseTestRampManual f6Test)
        {
            // A positive duration enables the offset or extended segment. Zero or a negative value
            // disables it, and the matching duration is then written as 0.
            bool useOffset = f6Test.OffsetDuration.CurrentValue > 0;
            bool useExtended = f6Test.ParentTest.ExtendDuration.CurrentValue > 0;

			actionState.Duration = -1;
            actionState.Sense.Event = f6Test.ParentTest.SenseInput1.Event.ToExternalEvents();
            // A missing trigger passes null to TryParse instead of dereferencing Trigger.
            actionState.Sense.Label = LogicalNamesConverter.TryParse(f6Test.ParentTest.SenseInput1.Trigger == null ? null : f6Test.ParentTest.SenseInput1.Trigger.Label);
            actionState.Sense.Delay = (short)f6Test.ParentTest.SenseDelay.ToF2KCycles(actionState.Parent.ReferenceFrequency);
            actionState.Sense.Duration = (short)f6Test.ParentTest.SenseDuration.ToMilliseconds();

            if (useOffset)
            {
                actionState.OffsetDuration = f6Test.OffsetDuration.ToMilliseconds();
            }
            else
            {
                actionState.OffsetDuration = 0;
            }

            if (useExtended)
            {
                actionState.ExtendedDuration = ((short)f6Test.ParentTest.ExtendDuration.ToMilliseconds());
            }
            else
            {
                actionState.ExtendedDuration = 0;
            }

            // Exactly one source is looked up as primary, searched only among the sources the
            // configuration lists on the master.
            var primarySourceOnMaster = f6Test.GetPrimarySource(actionState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);

            if (primarySourceOnMaster == null)
            {
                throw F2KDriverException.ActionSourceNotOnMaster;
            }

            actionState.Action = f6Test.ActionType.ToActionType();

            // SourceInfo and Sources are indexed together, so the code needs them in the same
            // order and needs Sources to be at least as long as SourceInfo.
            for (int i = 0; i < f6Test.ParentTest.SourceInfo.Count; i++)
            {
                SourceInfo f6SourceInfo = f6Test.ParentTest.SourceInfo[i];
                SourceStateInfo f6ActionInfo = f6SourceInfo.ActionInfo;
                Source f6Source = f6Test.ParentTest.Sources[i];
                
                var f2KSource = actionState.AddNewSource(f6Source.ChannelID.FromString());

                // A current source gets only a current setting and any other source gets only a
                // voltage setting. The F6 amplitude is converted to the unit that fits the source.
                if (f6Source.IsAnyCurrentSource)
                {
                    f2KSource.Settings.Current = f6SourceInfo.ActionInfo.Amplitude.ToF2KCurrent();
                }
                else
                {
                    f2KSource.Settings.Voltage = f6SourceInfo.ActionInfo.Amplitude.ToF2KVoltage();
                }

                f2KSource.Settings.Phase = f6ActionInfo.Phase.ToF2KPhase();
                f2KSource.Settings.Frequency = f6ActionInfo.Frequency.ToF2KFrequency();

                f2KSource.IsDirectCurrent = f6Source.IsDCSource;

                // Current and Voltage actions both test only AmplitudeAction, not the source type,
                // so a voltage source can count as an action source in a Current test. Frequency
                // excludes both NoAction and NoActionForward. For example, a NoActionForward
                // source in a frequency test is not an action source.
                bool isActionSource = (actionState.Action == F2K.Driver.Enumerations.EActionType.Current  && f6SourceInfo.AmplitudeAction != EAmplitudeAction.NoAction)
                    || (actionState.Action == F2K.Driver.Enumerations.EActionType.Voltage  && f6SourceInfo.AmplitudeAction != EAmplitudeAction.NoAction)
                    || (actionState.Action == F2K.Driver.Enumerations.EActionType.Frequency  && (f6SourceInfo.FrequencyAction != EFrequencyAction.NoAction && f6SourceInfo.FrequencyAction != EFrequencyAction.NoActionForward))
                    || (actionState.Action == F2K.Driver.Enumerations.EActionType.Phase  && f6SourceInfo.PhaseAction != EPhaseAction.NoAction);

                if (isActionSource)
                {
                    f2KSource.IsActionSource = true;
                    if (actionState.Action == F2K.Driver.Enumerations.EActionType.Frequency)
                    {
                        // Only the two multiplier actions set Action.Type. Any other frequency
                        // action leaves the type at whatever AddNewSource gave it.
                        if (f6SourceInfo.FrequencyAction == EFrequencyAction.ActionMultiplierReverse)
                        {
                            f2KSource.Action.Type = F2K.Driver.Model.Source.ESourceAction.Action;
                        }

                        if (f6SourceInfo.FrequencyAction == EFrequencyAction.ActionMultiplierForward)
                        {
                            f2KSource.Action.Type = F2K.Driver.Model.Source.ESourceAction.ActionMultiplier;
                            // Forward multiplier sources keep the raw F6 frequency value as the
                            // multiplier, not a converted F2K frequency.
                            f2KSource.Action.Multiplier = f6SourceInfo.ActionInfo.Frequency.CurrentValue; 
                        }
                    }
                }

                // Only the primary source and action sources receive the ramp offset, limit and
                // delta. IsPrimarySource stays false for an action source that is not the primary.
                if (f6Source == primarySourceOnMaster || f2KSource.IsActionSource)
                {
                    f2KSource.IsPrimarySource = f6Source == primarySourceOnMaster;

                    if (f6Source.IsAnyCurrentSource)
                    {
                        // For frequency actions both branches write the same fields.
                        // Settings.Frequency here replaces the frequency copied a few lines above
                        // with the offset value.
                        if (actionState.Action == F2K.Driver.Enumerations.EActionType.Frequency)
                        {
                            f2KSource.Offset.Frequency = f6Test.OffsetValue.ToF2KFrequency();
                            f2KSource.Settings.Frequency = f6Test.OffsetValue.ToF2KFrequency();
                            f2KSource.Ramp.FrequencyAmplitudeOffset = f6Test.OffsetValue.ToF2KFrequency();
                            f2KSource.Ramp.AmplitudeLimit = f6Test.LimitValue.ToF2KFrequency();
                            f2KSource.Ramp.AmplitudeDelta = f6Test.DeltaValue.ToF2KFrequency();
                        }
                        else
                        {
                            // Current and voltage ramps convert offset, limit and delta with the
                            // unit of the source type, not the action type.
                            f2KSource.Offset.Current = f6Test.OffsetValue.ToF2KCurrent();
                            f2KSource.Ramp.AmplitudeLimit = f6Test.LimitValue.ToF2KCurrent();
                            f2KSource.Ramp.AmplitudeDelta = f6Test.DeltaValue.ToF2KCurrent();
                        }
                    }
                    else
                    {
                        if (actionState.Action == F2K.Driver.Enumerations.EActionType.Frequency)
                        {
                            f2KSource.Offset.Frequency = f6Test.OffsetValue.ToF2KFrequency();
                            f2KSource.Settings.Frequency = f6Test.OffsetValue.ToF2KFrequency();
                            f2KSource.Ramp.FrequencyAmplitudeOffset = f6Test.OffsetValue.ToF2KFrequency();
                            f2KSource.Ramp.AmplitudeLimit = f6Test.LimitValue.ToF2KFrequency();
                            f2KSource.Ramp.AmplitudeDelta = f6Test.DeltaValue.ToF2KFrequency();
                        }
                        else
                        {
                            f2KSource.Offset.Voltage = f6Test.OffsetValue.ToF2KVoltage();
                            f2KSource.Ramp.AmplitudeLimit = f6Test.LimitValue.ToF2KVoltage();
                            f2KSource.Ramp.AmplitudeDelta = f6Test.DeltaValue.ToF2KVoltage();
                        }
                    }
                }

                // With an offset in use, every source gets an offset in the unit of the action,
                // including sources that are neither primary nor action sources. For example, in a
                // Current test a voltage source still gets Offset.Current.
                if (useOffset)
                {
                    switch (actionState.Action)
                    {
                        case F2K.Driver.Enumerations.EActionType.Current:
                            f2KSource.Offset.Current = f6Test.OffsetValue.ToF2KCurrent();
                            break;
                        case F2K.Driver.Enumerations.EActionType.Voltage:
                            f2KSource.Offset.Voltage = f6Test.OffsetValue.ToF2KVoltage();
                            break;
                        case F2K.Driver.Enumerations.EActionType.Phase:
                            f2KSource.Offset.Phase = f6Test.OffsetValue.ToF2KPhase();
                            break;
                        case F2K.Driver.Enumerations.EActionType.Frequency:
                            // This reaches the owning test through the source's parent chain.
                            // Convert later keeps this value when applying the macro-based flag.
                            f2KSource.Parent.Parent.IsFrequencyVaryingTest = true;
                            f2KSource.Offset.Frequency = f6Test.OffsetValue.ToF2KFrequency();
                            break;
                    }
                }
            }

            return actionState;
        }
    }
}
