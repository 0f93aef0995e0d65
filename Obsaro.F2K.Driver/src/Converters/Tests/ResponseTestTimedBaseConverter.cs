/*
 * Fills the prefault and reset states of a timed response test from its parent test's settings.
 * Both methods follow the same pattern. When the matching duration is positive, they set the
 * state's duration and action type. They then add one source per SourceInfo entry, pairing
 * SourceInfo and Sources by index and copying logical outputs, amplitude, phase, frequency and the
 * DC flag. When the duration is zero or less, no duration, action or sources are set here.
 */
#region using

using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using F6 = Obsaro.F6;

#endregion

namespace Obsaro.F2K.Driver.Converters.Tests
{
    internal static class ResponseTestTimedBaseConverter
    {
        internal static void LoadPrefaultStateFrom(this State prefaultState, F6.Model.ResponseTestTimedBase source)
        {
            if (source.ParentTest.PrefaultDuration.CurrentValue > 0)
            {
                prefaultState.Duration = source.ParentTest.PrefaultDuration.ToMilliseconds();
                var primarySource = source.GetPrimarySource( prefaultState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);
                prefaultState.Action = ActionTypesConverter.ToActionType(source.ActionType);

                for (int i = 0; i < source.ParentTest.SourceInfo.Count; i++)
                {
                    var stateInfo = source.ParentTest.SourceInfo[i].PrefaultInfo;
                    string name = source.ParentTest.Sources[i].ChannelID;
                    var f6Source = source.ParentTest.Sources[i];

                    // The source is named by converting the channel ID string to a logical name,
                    // and its logical outputs are then taken from the parent test for the prefault
                    // phase.
                    var newSource = prefaultState.AddNewSource(LogicalNamesConverter.FromString(name));
                    ResponseTestBaseConverter.LoadLogicalOutputs(newSource, source.ParentTest, F6.Model.EResponseTestState.Prefault);
                    // Amplitude goes into either the current setting or the voltage setting, never
                    // both, depending on whether the F6 source is any kind of current source.
                    if (source.ParentTest.Sources[i].IsAnyCurrentSource)
                    {
                        newSource.Settings.Current = stateInfo.Amplitude.ToF2KCurrent();
                    }
                    else
                    {
                        newSource.Settings.Voltage = stateInfo.Amplitude.ToF2KVoltage();
                    }
                    newSource.Settings.Phase = stateInfo.Phase.ToF2KPhase();
                    newSource.Settings.Frequency = stateInfo.Frequency.ToF2KFrequency();
                    newSource.IsDirectCurrent = f6Source.IsDCSource;
                }
            }
            else
            {
                prefaultState = null;
            }
        }

        internal static void LoadResetStateFrom(this State resetState, F6.Model.ResponseTestTimedBase source)
        {
            // Same rule as for the prefault state: only a positive reset duration produces a
            // populated state.
            if (source.ParentTest.ResetDuration.CurrentValue > 0)
            {
                resetState.Duration = source.ParentTest.ResetDuration.ToMilliseconds();
                var primarySource = source.GetPrimarySource( resetState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);
                resetState.Action = ActionTypesConverter.ToActionType(source.ActionType);

                for (int i = 0; i < source.ParentTest.SourceInfo.Count; i++)
                {
                    // Amplitude, phase and frequency come from each source's ResetInfo instead of
                    // its PrefaultInfo.
                    var stateInfo = source.ParentTest.SourceInfo[i].ResetInfo;
                    string name = source.ParentTest.Sources[i].ChannelID;
                    var f6Source = source.ParentTest.Sources[i];

                    var newSource = resetState.AddNewSource(LogicalNamesConverter.FromString(name));
                    // Logical outputs are looked up for the reset phase, so reset can set outputs
                    // differently from prefault.
                    ResponseTestBaseConverter.LoadLogicalOutputs(newSource, source.ParentTest, F6.Model.EResponseTestState.Reset);
                    if (source.ParentTest.Sources[i].IsAnyCurrentSource)
                    {
                        newSource.Settings.Current = stateInfo.Amplitude.ToF2KCurrent();
                    }
                    else
                    {
                        newSource.Settings.Voltage = stateInfo.Amplitude.ToF2KVoltage();
                    }
                    newSource.Settings.Phase = stateInfo.Phase.ToF2KPhase();
                    newSource.Settings.Frequency = stateInfo.Frequency.ToF2KFrequency();
                    newSource.IsDirectCurrent = f6Source.IsDCSource;
                }
            }
            else
            {
                resetState = null;
            }
        }

    }
}
