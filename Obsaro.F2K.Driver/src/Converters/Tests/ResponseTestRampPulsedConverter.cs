using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.FormulaEngine;

namespace Obsaro.F2K.Driver.Converters.Tests
{
    using F6 = Obsaro.F6.Model;

    /// <summary>A converter of ResponseTestRampPulsed from/to other representations.</summary>
    internal static class ResponseTestRampPulsedConverter
    {
        /// <summary>Converts the test to f2ks format.</summary>
        /// <param name="f6Test">Test to convert.</param>
        /// <param name="configuration">The configuration the test is going to be loaded for.</param>
        /// <returns>Test that was created based on the test passed in.</returns>
        internal static Test Convert(this F6.ResponseTestRampPulsed f6Test, Configuration configuration)
        {
            var test = new Test(configuration)
            {
                Source = f6Test.ParentTest
            };

            // load sources
            ResponseTestBaseConverter.LoadBattery(test, f6Test.ParentTest);

            // load test settings
            test.ReferenceFrequency = f6Test.ParentTest.RelayNominalFrequency.ToF2KFrequency();

            // prefault state
            test.AddPrefaultState().LoadPrefaultStateFrom(f6Test);

            // extended fault state
            test.AddExtendedState().LoadExtendedStateFrom(f6Test.ParentTest);

            // offset fault state
            test.AddOffsetState().LoadOffsetStateFrom(f6Test.ParentTest);

            // load the action states
            if (f6Test.NumProtocolPoints == 1)
            {
                // A single protocol point uses -1 as the test point index, so the action state
                // takes its values from the test itself instead of from MultipleTestPoints.
                test.AddActionState().LoadActionStateFrom(f6Test, -1);
            }
            else
            {
                // One action state is added per test point, in list order, between the offset
                // state and the reset state.
                for (int i = 0, n = f6Test.MultipleTestPoints.Count; i < n; i++)
                {
                    test.AddActionState().LoadActionStateFrom(f6Test, i);
                }
            }

            // reset state
            test.AddResetState().LoadResetStateFrom(f6Test);

            // find out if we have harmonics
            test.IsFrequencyVaryingTest |=
                Constants.FrequencyMacros.Contains(f6Test.ParentTest.ProtestMacro.ToString());

            // calculate the common frequency for the test
            test.CommonBaseFrequency = HarmonicsHelper.CalculateFrequencyAndHarmonics(test.AllSourcesAcrossStates,
                test.IsFrequencyVaryingTest);

            return test;
        }

        /// <summary>Converts the test to f2ks format.</summary>
        /// <param name="actionState">Action state to load.</param>
        /// <param name="f6Test">Original F6 test to load from.</param>
        /// <param name="testPointIndex">Zero-based index of the current test point.</param>
        /// <returns>Action state that was created based on the test passed in.</returns>
        private static State LoadActionStateFrom(this State actionState, F6.ResponseTestRampPulsed f6Test, int testPointIndex)
        {
            bool offsetDefined = f6Test.OffsetDuration.CurrentValue > 0;
            bool extendedDefined = f6Test.ParentTest.ExtendDuration.CurrentValue > 0;
            double amplitudeDelta = f6Test.GetDeltaValue(testPointIndex);
            // Truncates toward zero, so a range that is not a whole multiple of the delta drops
            // the last partial step. For example, initial 1.0, limit 2.0 and delta 0.3 give 3
            // steps, not 3.33. A zero delta makes the division infinite, and a delta whose sign is
            // opposite to the range makes the count negative.
            int numberOfSteps = (int)((f6Test.LimitValue.CurrentValue - f6Test.InitialValue.CurrentValue) /
                                      amplitudeDelta);
            // Each step is given its pulse length, the wait and a fixed 500 ms margin. For
            // example, 10 steps with a 100 ms pulse and a 200 ms wait give 10 × 800 = 8000 ms.
            int stateDuration = numberOfSteps * (f6Test.PulseDuration.ToMilliseconds() +
                f6Test.Wait.ToMilliseconds() + 500);

            // duration
            actionState.Duration = stateDuration;

            // sense
            actionState.Sense.Event =
                f6Test.ParentTest.SenseInput1.Event.ToExternalEvents();
            actionState.Sense.Label = LogicalNamesConverter.TryParse(
                f6Test.ParentTest.SenseInput1.Trigger != null
                    ? f6Test.ParentTest.SenseInput1.Trigger.Label
                    : null);
            // The sense delay and duration are narrowed to short, so values outside its range wrap
            // around.
            actionState.Sense.Delay = (short)f6Test.ParentTest.SenseDelay.ToF2KCycles(actionState.Parent.ReferenceFrequency);
            actionState.Sense.Duration = (short)f6Test.ParentTest.SenseDuration.ToMilliseconds();

            // offset
            if (offsetDefined)
            {
                actionState.OffsetDuration = f6Test.OffsetDuration.ToMilliseconds();
            }

            // extended
            if (extendedDefined)
            {
                // ExtendedDuration is narrowed to short, unlike OffsetDuration, which is kept as
                // an int.
                actionState.ExtendedDuration = (short)f6Test.ParentTest.ExtendDuration.ToMilliseconds();
            }

            // The primary source has to be on the master unit of the current configuration.
            // Otherwise the action state cannot be built, and conversion stops with an exception.
            F6.Source primarySource = f6Test.GetPrimarySource(actionState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);
            if (primarySource == null)
            {
                throw F2KDriverException.ActionSourceNotOnMaster;
            }

            // action
            actionState.Action = f6Test.ActionType.ToActionType();

            // SourceInfo and Sources are read with the same index, so both lists must line up and
            // hold the same number of entries.
            for (int i = 0; i < f6Test.ParentTest.SourceInfo.Count; i++)
            {
                // source information
                F6.SourceInfo sourceInfo = f6Test.ParentTest.SourceInfo[i];

                // action state information
                var sourceStateInfo = sourceInfo.ActionInfo;

                // source
                F6.Source currentSource = f6Test.ParentTest.Sources[i];

                double amplitude;
                // An index of -1 marks the single-point case from Convert, where there is no entry
                // in MultipleTestPoints to read.
                if (testPointIndex == -1)
                {
                    amplitude = IsActionSource(actionState, sourceInfo) && f6Test != null
                        ? f6Test.OffsetValue.CurrentValue
                        : sourceStateInfo.Amplitude.CurrentValue;
                }
                else
                {
                    if (IsActionSource(actionState, sourceInfo))
                    {
                        // for frequency change we have only 1 parameter - offset amplitude
                        amplitude = f6Test != null ? f6Test.OffsetValue.CurrentValue : f6Test.GetActionAmplitudeForTestPoint(testPointIndex);
                    }
                    else
                    {
                        amplitude = sourceStateInfo.Amplitude.CurrentValue;
                    }
                }

                var offsetValue = f6Test.OffsetValue;
                int offsetDurationInMs = f6Test.OffsetDuration.ToMilliseconds();
                var initialValue = f6Test.InitialValue;
                // Cast to short to match the ramp step duration, so any pulse longer than 32767 ms
                // wraps around.
                var pulseDurationInMs = (short) f6Test.PulseDuration.ToMilliseconds();
                // Cast to ushort, so a wait above 65535 ms wraps around.
                var delayBetweenSteps = (ushort) f6Test.Wait.ToMilliseconds();
                var limitingValue = f6Test.LimitValue;
                // For a phase-varying source the angle is looked up with testPointIndex, which is
                // -1 in the single-point case.
                double phase = f6Test.IsPhaseVaryingSource(currentSource.Index)
                    ? f6Test.GetActionPhaseAngleForTestPoint(testPointIndex)
                    : sourceStateInfo.Phase.CurrentValue;
                var frequency = sourceStateInfo.Frequency;
                // Compared by reference, so only the same object returned by GetPrimarySource is
                // marked as primary.
                bool isPrimarySource = currentSource == primarySource;

                // The offset duration and the defined flag are always passed in, but
                // LoadRampSource only reads the flag. The duration for the state is set on the
                // action state above.
                actionState.LoadRampSource(amplitude, offsetValue, offsetDurationInMs, offsetDefined, initialValue,
                    pulseDurationInMs, delayBetweenSteps, amplitudeDelta, limitingValue, (short) numberOfSteps, phase,
                        frequency, isPrimarySource, f6Test.ParentTest, sourceInfo, sourceStateInfo, currentSource);
            }

            return actionState;
        }

        /// <summary>
        /// Determines whether the source is the action source for the state.
        /// </summary>
        /// <param name="actionState">The action state.</param>
        /// <param name="sourceInfo">The source information.</param>
        /// <returns><c>true</c> if the source is the action source; otherwise <c>false</c>.</returns>
        private static bool IsActionSource(State actionState, F6.SourceInfo sourceInfo)
        {
            // For a frequency action, NormalFrequency is excluded as well as DoNothing. So a
            // source that only returns to nominal frequency does not count as an action source.
            return ((actionState.Action == EActionType.Voltage && sourceInfo.AmplitudeAction != F6.EAmplitudeAction.DoNothing) ||
                    (actionState.Action == EActionType.Current && sourceInfo.AmplitudeAction != F6.EAmplitudeAction.DoNothing) ||
                    (actionState.Action == EActionType.Frequency && sourceInfo.FrequencyAction != F6.EFrequencyAction.DoNothing && sourceInfo.FrequencyAction != F6.EFrequencyAction.NormalFrequency) ||
                    (actionState.Action == EActionType.Phase && sourceInfo.PhaseAction != F6.EPhaseAction.DoNothing));
        }

        /// <summary>Loads the ramp source with the data given.</summary>
        /// <param name="actionState">The action state.</param>
        /// <param name="amplitude">The amplitude.</param>
        /// <param name="offsetValue">The offset value.</param>
        /// <param name="offsetDuration">Duration of the offset in ms.</param>
        /// <param name="offsetDefined">Whether the offset is defined or not.</param>
        /// <param name="initialAmplitude">The initial amplitude.</param>
        /// <param name="pulseDuration">Duration of the pulse.</param>
        /// <param name="delayBetweenSteps">The delay between steps.</param>
        /// <param name="amplitudeDelta">The amplitude delta.</param>
        /// <param name="amplitudeLimit">The amplitude limit.</param>
        /// <param name="numberOfSteps">The number of steps.</param>
        /// <param name="phase">The phase of the signal.</param>
        /// <param name="frequency">The frequency.</param>
        /// <param name="isPrimarySource">indicates whether the source is the primary source.</param>
        /// <param name="parentTest">The reference to the test to load from.</param>
        /// <param name="sourceInfo">The other information related to the source.</param>
        /// <param name="sourceStateInfo">The other information related to the signal.</param>
        /// <param name="source">The source object.</param>
        private static void LoadRampSource(this State actionState, double amplitude, FormulaHolder<double> offsetValue,
            int offsetDuration, bool offsetDefined, FormulaHolder<double> initialAmplitude,
                short pulseDuration, ushort delayBetweenSteps, double amplitudeDelta,
                    FormulaHolder<double> amplitudeLimit, short numberOfSteps, double phase, FormulaHolder<double> frequency,
                        bool isPrimarySource, F6.GenericResponseTest parentTest, F6.SourceInfo sourceInfo,
                            F6.SourceStateInfo sourceStateInfo, F6.Source source)
        {
            // the channel id string is converted to an enum
            ELogicalNames logicalNamesChannel = LogicalNamesConverter.FromString(source.ChannelID);

            Source src = actionState.AddNewSource(logicalNamesChannel);

            // logical outputs
            src.LoadLogicalOutputs(parentTest, F6.EResponseTestState.Fault);

            // The base amplitude is written to current or voltage depending on the source kind. An
            // action source may overwrite it again in the switch below.
            if (source.IsAnyCurrentSource)
            {
                src.Settings.Current = amplitude.ToF2KCurrent();
            }
            else
            {
                src.Settings.Voltage = amplitude.ToF2KVoltage();
            }

            src.Settings.Phase = phase.ToF2KPhase();
            src.Settings.Frequency = frequency.ToF2KFrequency();
            src.IsPrimarySource = isPrimarySource;
            src.IsDirectCurrent = source.IsDCSource;

            if (IsActionSource(actionState, sourceInfo))
            {
                src.IsActionSource = true;
                // Only current and voltage actions get ramp settings. Frequency and phase action
                // sources are flagged, but their ramp values stay unset.
                switch (actionState.Action)
                {
                    case EActionType.Current:
                        switch (sourceInfo.AmplitudeAction)
                        {
                            case F6.EAmplitudeAction.Set:
                                src.Settings.Current = amplitude.ToF2KCurrent();
                                break;

                            case F6.EAmplitudeAction.Percentage:
                                // Scales the converted amplitude by the source's own amplitude
                                // value. The result is truncated to an int.
                                src.Settings.Current = (int)(amplitude.ToF2KCurrent() * sourceStateInfo.Amplitude.CurrentValue);
                                break;
                            // Any amplitude action other than Set or Percentage stops the
                            // conversion.
                            default:
                                throw new System.NotImplementedException("This type of amplitude action is not implemented.");
                        }
                        src.Ramp.AmplitudeLimit = amplitudeLimit.ToF2KCurrent();
                        src.Ramp.AmplitudeDelta = amplitudeDelta.ToF2KCurrent();
                        src.Ramp.InitialValue = initialAmplitude.ToF2KCurrent();
                        src.Ramp.DelayBetweenSteps = delayBetweenSteps;
                        // The ramp starts with the waiting step length, so each step begins with
                        // the delay before its pulse.
                        src.Ramp.InitialStep = EInitialRampSteps.StartWithWaitingStepLength;
                        src.Ramp.NumberOfSteps = numberOfSteps;
                        src.Ramp.StepDuration = pulseDuration;
                        break;

                    case EActionType.Voltage:
                        switch (sourceInfo.AmplitudeAction)
                        {
                            case F6.EAmplitudeAction.Set:
                                src.Settings.Voltage = amplitude.ToF2KVoltage();
                                break;

                            case F6.EAmplitudeAction.Percentage:
                                src.Settings.Voltage = (int)(amplitude.ToF2KVoltage() * sourceStateInfo.Amplitude.CurrentValue);
                                break;
                            default:
                                throw new System.NotImplementedException("This type of amplitude action is not implemented.");
                        }
                        src.Ramp.AmplitudeLimit = amplitudeLimit.ToF2KVoltage();
                        src.Ramp.AmplitudeDelta = amplitudeDelta.ToF2KVoltage();
                        src.Ramp.InitialValue = initialAmplitude.ToF2KVoltage();
                        src.Ramp.DelayBetweenSteps = delayBetweenSteps;
                        src.Ramp.InitialStep = EInitialRampSteps.StartWithWaitingStepLength;
                        src.Ramp.NumberOfSteps = numberOfSteps;
                        src.Ramp.StepDuration = pulseDuration;
                        break;
                }
            }

            // The offset is stored under the quantity that the action varies, not under the kind
            // of the source.
            if (offsetDefined)
            {
                switch (actionState.Action)
                {
                    case EActionType.Current:
                        src.Offset.Current = offsetValue.ToF2KCurrent();
                        break;
                    case EActionType.Frequency:
                        // A frequency offset marks the whole test as frequency varying. This sets
                        // the flag on the parent test directly, and Convert keeps it when it
                        // checks the macro.
                        src.Parent.Parent.IsFrequencyVaryingTest = true;
                        src.Offset.Frequency = offsetValue.ToF2KFrequency();
                        break;
                    case EActionType.Phase:
                        src.Offset.Phase = offsetValue.ToF2KPhase();
                        break;
                    case EActionType.Voltage:
                        src.Offset.Voltage = offsetValue.ToF2KVoltage();
                        break;
                }
            }
        }
    }
}
