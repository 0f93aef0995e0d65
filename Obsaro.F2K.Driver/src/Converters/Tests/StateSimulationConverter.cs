/*
 * Converts a state simulation test from the F6 model into an instrument Test with one state per F6
 * state. BuildStates creates each state and its sources, setting amplitude, phase, frequency,
 * logical outputs and timer stop events. Convert then copies the test-level timing flags and
 * rejects tests in which a non-DC source uses more than one frequency across states. Next it
 * computes the common base frequency from every source in every state. That frequency, together
 * with the go-at or preset-until flags, decides whether the satellite clock may be used.
 */
#region using

using System;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F6.Validation;
using Obsaro.F6.Validation.Messages;
using F6 = Obsaro.F6;

#endregion

namespace Obsaro.F2K.Driver.Converters.Tests
{
    internal static class StateSimulationConverter
    {
        internal static Test Convert(this F6.Model.StateSimulationTest f6Test, Configuration configuration)
        {
            // An empty state list is rejected before any instrument state is built.
            if (f6Test.States.Count == 0)
                throw new ArgumentOutOfRangeException("No states defined for test.");

            Test instrumentTest = BuildStates(f6Test, configuration);
            instrumentTest.Source = f6Test;
            instrumentTest.ReferenceFrequency = f6Test.RelayNominalFrequency.ToF2KFrequency();
            instrumentTest.IsPresetUntil = f6Test.IsPresetUntil;
            instrumentTest.IsGoAt = f6Test.IsGoAt;
            instrumentTest.RunTime = f6Test.RunTime;
            instrumentTest.IsFrequencyVaryingTest = false;

            // Groups the non-DC sources from all states by name and counts the distinct
            // frequencies for each name. For example, a source set to two different frequencies in
            // two states gives a count of 2, and the test is rejected.
            if (instrumentTest.AllSourcesAcrossStates.Where(s => !s.IsDirectCurrent).GroupBy(x => x.Name).ToDictionary(x => x.Key, y => y.ToList().Select(f => f.Settings.Frequency).Distinct().Count())
                .Where(x => x.Value > 1).Any())
            {
                throw new ValidationException(new ValidationMessage(EValidationMessages.OnlyOneFrequencyByReferenceIsAllowed).Message);
            }

            instrumentTest.CommonBaseFrequency = HarmonicsHelper.CalculateFrequencyAndHarmonics(instrumentTest.AllSourcesAcrossStates, instrumentTest.IsFrequencyVaryingTest);
            // The satellite clock is enabled only for this exact base frequency and only when
            // IsGoAt or IsPresetUntil is also set; otherwise CanUseSatelliteClock keeps its
            // existing value.
            if (instrumentTest.CommonBaseFrequency == 6000000)
            {
                if (instrumentTest.IsGoAt ||
                    instrumentTest.IsPresetUntil)
                {
                    instrumentTest.CanUseSatelliteClock = true;
                }
            }
            return instrumentTest;
        }

        private static Test BuildStates(F6.Model.StateSimulationTest f6Test, Configuration configuration)
        {
            Test instrumentTest = new Test(configuration);

            instrumentTest.LoadBattery(f6Test);
            instrumentTest.ReferenceFrequency = f6Test.RelayNominalFrequency.ToF2KFrequency();

            foreach (var state in f6Test.States)
            {
                var psState = (F6.Model.StateSimulationState) state;
                var newState = instrumentTest.AddNewState(psState.Label);
                newState.Duration = psState.MaxDurationTime.ToMilliseconds();

                if (psState.Transitions != null &&
                    psState.Transitions.Count > 0)
                {
                    // Only the first transition supplies the sense event, and the sense delay and
                    // duration are set to zero.
                    var transition = psState.Transitions[0];
                    newState.Sense.Event = transition.Event.ToExternalEvents();
                    newState.Sense.Delay = 0;
                    newState.Sense.Duration = 0;
                }

                var primarySource = f6Test.GetPrimarySource();
                if (primarySource == null)
                    throw Exceptions.F2KDriverException.UnableToDeterminePrimarySource;

                foreach (var source in f6Test.Sources)
                {
                    var name = source.ChannelID.ToString().FromString();
                    var sourceToAdd = newState.AddNewSource(name);

                    if (source == primarySource) 
                        sourceToAdd.IsPrimarySource = true;

                    // Per-state amplitude, phase and frequency are picked by the source's Index,
                    // not by its position in Sources.
                    var stateInfo = psState.SourceStateInfos[source.Index];
                    if (source.IsAnyCurrentSource)
                        sourceToAdd.Settings.Current = stateInfo.Amplitude.ToF2KCurrent();
                    else
                        sourceToAdd.Settings.Voltage = stateInfo.Amplitude.ToF2KVoltage();

                    sourceToAdd.Settings.Phase = stateInfo.Phase.ToF2KPhase();
                    sourceToAdd.IsDirectCurrent = source.IsDCSource;

                    // DC sources always get frequency 0, while AC sources take either the source's
                    // common frequency or the per-state one, depending on
                    // UseCommonFrequencyInAllStates.
                    if (sourceToAdd.IsDirectCurrent)
                    {
                        sourceToAdd.Settings.Frequency = 0;
                    }
                    else
                    { 
                        sourceToAdd.Settings.Frequency = f6Test.UseCommonFrequencyInAllStates ? source.CommonFrequency.ToF2KFrequency() : stateInfo.Frequency.ToF2KFrequency();
                    }

                    // Only default wired outputs mapped to this source are applied. A value of
                    // None leaves the output unchanged, and only output IDs 1 and 2 are mapped.
                    foreach (var wo in f6Test.DefaultWiredOutputs.Where(wo => wo.GetF2kSourceName() == name.ToSymbol()))
                    {
                        var val = f6Test.GetStateWiredOutputValue(psState.Index, wo.Index, F6.Model.EFaultType.AllFaults);
                        if (val != F6.Model.ELogicOut.None)
                        {
                            if (wo.GetF2kLogicalOutputId() == 1)
                            {
                                sourceToAdd.LogicalOutput.OutputOne = val.ToBool();
                            }
                            if (wo.GetF2kLogicalOutputId() == 2)
                            {
                                sourceToAdd.LogicalOutput.OutputTwo = val.ToBool();
                            }
                        }
                    }

                    // Only simulation timers that start in this state and belong to this source
                    // set its stop event; if several match, the last one wins.
                    foreach (var t in  f6Test.Timers.Select(t => new {t = t, sst = t as F6.Model.PSStateSimulTimer}).Where(a => a.sst != null &&
                                                                                                                          a.sst.StartState == psState &&
                                                                                                                          a.sst.GetF2kSourceName() == name.ToSymbol()).Select(a => a.sst).ToList())
                    {
                        sourceToAdd.Timer.EventToStopTimer = t.Event.ToExternalEvents();
                    }
                }
            }

            return instrumentTest;
        }
    }
}
