/*
 * Fills the prefault and reset states of a search-type response test. Each state is left empty
 * when its duration is not strictly positive; otherwise it gets one F2K source per SourceInfo
 * entry. Settings come from that entry's PrefaultInfo or ResetInfo, with current or voltage chosen
 * by source type.
 */
using System;
using Obsaro.F6.Model;
using Obsaro.F2K.Driver.Helpers;

namespace Obsaro.F2K.Driver.Converters.Tests
{
    internal static class ResponseTestSearchBaseConverter
    {
        /// <summary>
        /// Also sets the parent test's ReferenceFrequency from the relay nominal frequency, whether
        /// or not prefault is used.
        /// </summary>
        internal static Model.State LoadPrefaultStateFrom(this Model.State prefaultState,
            ResponseTestSearchBase f6Test)
        {
            prefaultState.Parent.ReferenceFrequency = f6Test.ParentTest.RelayNominalFrequency.ToF2KFrequency();

            // A zero or negative prefault duration skips adding sources, but the state is still
            // returned to the caller.
            if (f6Test.ParentTest.PrefaultDuration.CurrentValue > 0)
            {
                prefaultState.Duration = f6Test.ParentTest.PrefaultDuration.ToMilliseconds();

                var testPrimarySource = f6Test.GetPrimarySource(prefaultState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);

                prefaultState.Action = f6Test.ActionType.ToActionType();

                // Pairs SourceInfo[i] with Sources[i] by index, so Sources must have at least as
                // many entries as SourceInfo.
                for (int i = 0; i < f6Test.ParentTest.SourceInfo.Count; i++)
                {
                    var source = f6Test.ParentTest.Sources[i];
                    var sourceInfo = f6Test.ParentTest.SourceInfo[i].PrefaultInfo;
                    var channelId = source.ChannelID;
                    var f2kSource = prefaultState.AddNewSource(channelId.FromString());
                    ResponseTestBaseConverter.LoadLogicalOutputs(f2kSource, f6Test.ParentTest, EResponseTestState.Prefault);

                    if (f6Test.ParentTest.Sources[i].IsAnyCurrentSource)
                    {
                        f2kSource.Settings.Current = sourceInfo.Amplitude.ToF2KCurrent();
                    }
                    else
                    {
                        f2kSource.Settings.Voltage = sourceInfo.Amplitude.ToF2KVoltage();
                    }

                    f2kSource.Settings.Phase = sourceInfo.Phase.ToF2KPhase();
                    // Unlike the action state, frequency comes from the per-source prefault value
                    // and is not zeroed for DC sources; only IsDirectCurrent is set.
                    f2kSource.Settings.Frequency = sourceInfo.Frequency.ToF2KFrequency();
                    f2kSource.IsDirectCurrent = source.IsDCSource;
                }

            }

            return prefaultState;
        }

        /// <summary>
        /// Mirrors LoadPrefaultStateFrom using ResetDuration and each source's ResetInfo, without
        /// touching ReferenceFrequency.
        /// </summary>
        internal static Model.State LoadResetStateFrom(this Model.State resetState,
            ResponseTestSearchBase source)
        {
            // A zero or negative reset duration leaves the state without sources or duration.
            if (source.ParentTest.ResetDuration.CurrentValue > 0)
            {
                resetState.Duration = source.ParentTest.ResetDuration.ToMilliseconds();

                var testPrimarySource = source.GetPrimarySource(resetState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);

                resetState.Action = source.ActionType.ToActionType();

                for (int i = 0; i < source.ParentTest.SourceInfo.Count; i++)
                {
                    var sourceStateInfo = source.ParentTest.SourceInfo[i].ResetInfo;
                    var channelId = source.ParentTest.Sources[i].ChannelID;
                    var abstSource = source.ParentTest.Sources[i];
                    var f2kSource = resetState.AddNewSource(channelId.FromString());
                    ResponseTestBaseConverter.LoadLogicalOutputs(f2kSource, source.ParentTest, EResponseTestState.Reset);

                    if (source.ParentTest.Sources[i].IsAnyCurrentSource)
                    {
                        f2kSource.Settings.Current = sourceStateInfo.Amplitude.ToF2KCurrent();
                    }
                    else
                    {
                        f2kSource.Settings.Voltage = sourceStateInfo.Amplitude.ToF2KVoltage();
                    }

                    f2kSource.Settings.Phase = sourceStateInfo.Phase.ToF2KPhase();
                    f2kSource.Settings.Frequency = sourceStateInfo.Frequency.ToF2KFrequency();
                    f2kSource.IsDirectCurrent = abstSource.IsDCSource;
                }

            }

            return resetState;
        }
    }
}
