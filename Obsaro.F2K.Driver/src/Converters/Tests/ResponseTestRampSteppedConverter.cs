/*
 * Converts an F6 stepped ramp response test into an F2K test by adding states in a fixed order:
 * prefault, offset, one or more action states, extended and reset, before computing the common
 * base frequency. Each action state gets one source per SourceInfo entry. Action sources get
 * settings and basic ramp values first, and the double-stepped, pickup, frequency and phase
 * loaders then overwrite or build on those values. Non-action sources get only static settings.
 * The test's IsFrequencyVaryingTest flag is shared state: LoadBasicRampInfo may set it, and
 * Convert combines it with the macro check at the end.
 */
using System;
using System.Linq;
using Obsaro.F2K.Driver.Model;
using Obsaro.F6.Model;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Converters.Tests;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.Units;

namespace Obsaro.F2K.Driver.Converters.Tests
{
    using Constants = Obsaro.F2K.Driver.Constants;
    using Helpers = Obsaro.F2K.Driver.Helpers;
    using F6 = Obsaro.F6.Model;
    using F2K = Obsaro.F2K.Driver.Model;
    using Formula = Obsaro.FormulaEngine.FormulaHolder<double>;
    using Enumerations = Obsaro.F2K.Driver.Enumerations;

    internal static class ResponseTestRampSteppedConverter
    {
        internal static F2K.Test Convert(this F6.ResponseTestRampStepped f6Test, F2K.Instrument.Configuration configuration)
        {
            // Source must be assigned here because LoadBasicRampInfo and LoadFrequencyRampInfo
            // cast the test's Source to GenericResponseTest. ReferenceFrequency must also be set
            // before any action state, because sense delays and double-stepped waits are converted
            // to cycles with it.
            var test = new F2K.Test(configuration);
            test.Source = f6Test.ParentTest;

            ResponseTestBaseConverter.LoadBattery(test, f6Test.ParentTest);
            test.ReferenceFrequency = f6Test.ParentTest.RelayNominalFrequency.ToF2KFrequency();

            ResponseTestSearchBaseConverter.LoadPrefaultStateFrom(test.AddPrefaultState(), f6Test);
            ResponseTestBaseConverter.LoadOffsetStateFrom(test.AddOffsetState(), f6Test.ParentTest);

            // A single action state is built with index -1 when there is one protocol point or the
            // test is an angle ramp. The -1 index enables the frequency and phase ramp branches in
            // LoadSource. Otherwise one state is built per MultipleTestPoints entry, so an empty
            // list adds no action state at all.
            if (f6Test.NumProtocolPoints == 1 || f6Test is F6.ResponseTestRampAngle)
            {
                LoadActionStateFrom(test.AddActionState(), f6Test, -1);
            }
            else
            {
                for (int i = 0, maxCount = f6Test.MultipleTestPoints.Count; i < maxCount; i++)
                {
                    LoadActionStateFrom(test.AddActionState(), f6Test, i);
                }
            }

            ResponseTestBaseConverter.LoadExtendedStateFrom(test.AddExtendedState(), f6Test.ParentTest);
            ResponseTestSearchBaseConverter.LoadResetStateFrom(test.AddResetState(), f6Test);

            // A frequency action may already have set this to true while the action states were
            // processed, so the macro-based flag is combined with it. CommonBaseFrequency then depends on the final flag.
            test.IsFrequencyVaryingTest |= Constants.FrequencyMacros.Contains(f6Test.ParentTest.ProtestMacro.ToString());
            test.CommonBaseFrequency = HarmonicsHelper.CalculateFrequencyAndHarmonics(test.AllSourcesAcrossStates, test.IsFrequencyVaryingTest);

            return test;
        }

        private static F2K.State LoadActionStateFrom(this F2K.State actionState, F6.ResponseTestRampStepped f6Test, int testPointIndex)
        {
            // Only acts as a flag. It is 1 when an offset duration is configured and 0 otherwise.
            var offsetDurationCycles = f6Test.OffsetDuration.CurrentValue > 0 ? 1 : 0;
            var hasExtendedInfo = f6Test.ParentTest.ExtendDuration.CurrentValue > 0;

            actionState.Sense.Event = f6Test.ParentTest.SenseInput1.Event.ToExternalEvents();
            actionState.Sense.Label = LogicalNamesConverter.TryParse(f6Test.ParentTest.SenseInput1.Trigger == null ? null : f6Test.ParentTest.SenseInput1.Trigger.Label);
            actionState.Sense.Delay = (short)f6Test.ParentTest.SenseDelay.ToF2KCycles(actionState.Parent.ReferenceFrequency);
            actionState.Sense.Duration = (short)f6Test.ParentTest.SenseDuration.ToMilliseconds();
            // OffsetDuration is left at its default when no offset is configured. LoadSource reads
            // it later to decide whether an offset is defined, so this assignment must come before
            // the source loop.
            if (offsetDurationCycles != 0)
            {
                actionState.OffsetDuration = f6Test.OffsetDuration.ToMilliseconds();
            }
            if (hasExtendedInfo)
            {
                actionState.ExtendedDuration = (short)f6Test.ParentTest.ExtendDuration.ToMilliseconds();
            }

            // Throws before any source is added if the primary source is not among the master's
            // sources.
            var f6Source = f6Test.GetPrimarySource(actionState.Parent.CurrentConfiguration.ListOfSourcesOnMaster)
                            ?? throw F2KDriverException.ActionSourceNotOnMaster;
            // Action must be set before the sources are loaded, because LoadBasicRampInfo chooses
            // which offset to fill from it.
            actionState.Action = f6Test.ActionType.ToActionType();

            // SourceInfo and Sources are indexed in parallel, so entry i of each must describe the
            // same channel, and Sources must be at least as long as SourceInfo.
            for (var infoIndex = 0; infoIndex < f6Test.ParentTest.SourceInfo.Count; infoIndex++)
            {
                var sourceInfo = f6Test.ParentTest.SourceInfo[infoIndex];
                var source = sourceInfo.ActionInfo;
                var f6source = f6Test.ParentTest.Sources[infoIndex];

                // Here f6source is the source at the current index and f6Source is the primary
                // source; they arrive in LoadSource as source and primary.
                actionState.LoadSource(f6Test, sourceInfo, source, f6source, f6Source, testPointIndex);
            }

            return actionState;
        }

        private static void LoadSource(this F2K.State actionState, F6.ResponseTestRampStepped f6Test, F6.SourceInfo sourceInfo, F6.SourceStateInfo sourceStateInfo, F6.Source source, F6.Source primary, int testPointIndex)
        {
            // Current sources take the current conversions throughout; every other source is
            // converted as voltage.
            var isImpactFactorSource = source.IsAnyCurrentSource;
            var offsetDurationDefined = actionState.OffsetDuration > 0;

            var actionSource = actionState.AddNewSource(LogicalNamesConverter.FromString(source.ChannelID));
            if (source == primary)
            {
                actionSource.IsPrimarySource = true;
            }
            // set wait state outputs
            ResponseTestBaseConverter.LoadLogicalOutputs(actionSource, f6Test.ParentTest, F6.EResponseTestState.WaitForOperation);

            if (ResponseTestBaseConverter.IsActionSource(actionState, sourceInfo))
            {
                actionSource.IsActionSource = true;

                var amplitude = sourceStateInfo.Amplitude;
                var amplitudeOffset = f6Test.OffsetValue;

                Formula phase;
                // The static phase is used when the source's phase does not vary or only one state
                // is built; an undefined phase action gives 0. Otherwise the test point's angle is
                // taken, and for a Relative source its own phase is added. For example, a test
                // point angle of 30 and a source phase of 10 give 40.
                if (!f6Test.IsPhaseVaryingSource(source.Index) || testPointIndex == -1)
                {
                    phase = sourceInfo.PhaseAction != EPhaseAction.NotDefined ? sourceStateInfo.Phase : new Formula { CurrentValue = 0.0 };
                }
                else
                {
                    phase = new Formula();
                    phase.CurrentValue = f6Test.GetActionPhaseAngleForTestPoint(testPointIndex);

                    if (sourceInfo.PhaseAction == EPhaseAction.Relative)
                    {
                        phase.CurrentValue += sourceStateInfo.Phase.CurrentValue;
                    }
                }

                var frequency = sourceStateInfo.Frequency;

                actionSource.LoadSettings(isImpactFactorSource, amplitude, phase, frequency, source.IsDCSource);

                var limit = f6Test.LimitValue;
                var delta = f6Test.GetDeltaValue(testPointIndex);
                var deltaDuration = f6Test.DeltaTime.ToMilliseconds();
                int numberOfSteps;
                // A zero delta gives zero steps, which also avoids dividing by zero.
                if (delta == 0)
                {
                    numberOfSteps = 0;
                }
                else if (f6Test is F6.ResponseTestRampAngle)
                {
                    // An angle ramp counts steps from the limit alone. Other ramps count the
                    // distance from the offset to the limit. For example, offset 10, limit 4 and
                    // delta 0.5 give 12 steps, while delta 0.7 gives 8.57, truncated to 8.
                    numberOfSteps = (int)(limit.CurrentValue / delta);
                }
                else
                {
                    numberOfSteps = (int)((f6Test.OffsetValue.CurrentValue - limit.CurrentValue) / delta);
                }
                // The sign of the delta only gives the ramp direction, so the count is made
                // positive: delta -0.5 yields -12 and then 12.
                numberOfSteps = Math.Abs(numberOfSteps);

                // calculate the total for actionState.Duration
                actionState.Duration = (numberOfSteps * deltaDuration) + f6Test.OffsetDuration.ToMilliseconds();

                // Runs before the optional loaders below, which rely on the ramp and settings
                // values it writes and may overwrite them.
                actionSource.LoadBasicRampInfo(isImpactFactorSource, offsetDurationDefined, actionState.Action, amplitude, amplitudeOffset, deltaDuration, numberOfSteps, limit, delta);
                if (f6Test is F6.ResponseTestRampDoubleStepped doubleStepped)
                {
                    var limit2 = doubleStepped.LimitValue2;
                    var delta2 = doubleStepped.DeltaValue2;
                    var wait = doubleStepped.Wait;
                    var stepDuration = doubleStepped.DeltaTime2.ToMilliseconds();
                    actionSource.LoadDoubleSteppedRampInfo(isImpactFactorSource, limit, limit2, delta2, stepDuration, wait);
                }

                if (f6Test is F6.ResponseTestRampIndPickup pickup)
                {
                    var tap = pickup.TapValue.CurrentValue;
                    var delta2 = pickup.DeltaValue2;
                    var secondStepDuration = pickup.DeltaTime2;
                    actionSource.LoadPickupRampInfo(isImpactFactorSource, amplitudeOffset, limit, tap, delta2, secondStepDuration);
                }

                // Only a single-state test ramps frequency. The limit and delta are written again
                // in frequency units over the values that LoadBasicRampInfo wrote.
                if (f6Test.IsFrequencyVaryingSource(source.Index) && testPointIndex == -1)
                {
                    var frequencyOffset = f6Test.OffsetValue.ToF2KFrequency();
                    actionSource.LoadFrequencyRampInfo(deltaDuration, limit, delta, frequencyOffset);
                }

                if (f6Test.IsPhaseVaryingSource(source.Index) && testPointIndex == -1)
                {
                    var angle = f6Test as F6.ResponseTestRampAngle;
                    // The offset duration in milliseconds becomes the wait before the second phase
                    // ramp, counted in cycles at the relay's nominal frequency.
                    var wait = (short)actionState.OffsetDuration.ToF2KCycles(f6Test.ParentTest.RelayNominalFrequency.ToF2KFrequency());
                    var phaseOffset = f6Test.OffsetValue.ToF2KPhase();
                    actionSource.LoadPhaseRampInfo(limit, delta, angle, wait, phaseOffset);
                }
            }
            else
            {
                var amplitude = sourceStateInfo.Amplitude;
                // A new Formula is built here, so the addition below does not change
                // sourceStateInfo.Phase.
                var phase = sourceInfo.PhaseAction != EPhaseAction.NotDefined ? new Formula { CurrentValue = sourceStateInfo.Phase.CurrentValue } : new Formula { CurrentValue = 0.0 };
                // Sources with no phase action or a relative one follow the test point's angle.
                // Absolute sources keep their own phase.
                if (sourceInfo.PhaseAction == EPhaseAction.NotDefined || sourceInfo.PhaseAction == EPhaseAction.Relative)
                {
                    phase.CurrentValue += f6Test.GetActionPhaseAngleForTestPoint(testPointIndex);
                }

                var frequency = sourceStateInfo.Frequency;

                actionSource.LoadSettings(isImpactFactorSource, amplitude, phase, frequency, source.IsDCSource);
            }
        }

        /// <summary>
        /// The phase offset is added to the limit, so the ramp runs relative to the offset. For an
        /// angle ramp this sets up an out-and-back sweep: the first limit is also shifted by the
        /// current phase setting, which must have a value. The second ramp returns by the same step
        /// count with a negated delta and starts after wait cycles. With converted offset 0, phase
        /// 30 and limit 20, the first limit is 50 and the second limit is 10.
        /// </summary>
        private static void LoadPhaseRampInfo(this F2K.Source s, Formula limit, double delta, F6.ResponseTestRampAngle angle, short wait, short phaseOffset)
        {
            s.Ramp.AmplitudeLimit = limit.ToF2KPhase() + phaseOffset;
            s.Ramp.AmplitudeDelta = delta.ToF2KPhase();

            if (angle != null)
            {
                s.Ramp.AmplitudeLimit += s.Settings.Phase.Value;
                s.Ramp.SecondAmplitudeLimit = (phaseOffset + s.Settings.Phase.Value) - limit.ToF2KPhase();
                s.Ramp.SecondAmplitudeDelta = 0 - delta.ToF2KPhase();
                s.Ramp.SecondNumberOfSteps = s.Ramp.NumberOfSteps;

                s.Ramp.WaitForSecondRamp = wait;
            }
            else
            {
                // Other phase ramps move the phase setting itself by the offset; a null phase
                // stays null.
                s.Settings.Phase = (short?)(s.Settings.Phase + phaseOffset);
            }
        }

        private static void LoadFrequencyRampInfo(this F2K.Source s, int stepDuration, Formula limit, double delta, int frequencyOffset)
        {
            s.Ramp.AmplitudeLimit = limit.ToF2KFrequency();
            s.Ramp.AmplitudeDelta = delta.ToF2KFrequency();
            // For LowFrequencyOut the step duration is stored as steps per second. For example,
            // 250 ms gives 4 and 300 ms gives 3.33, rounded to 3. Other macros keep the
            // milliseconds.
            if (((GenericResponseTest)s.Parent.Parent.Source).ProtestMacro == EProtestGRT.LowFrequencyOut)
            {
                s.Ramp.StepDuration = (short)Round(1.0 / (stepDuration / 1000.0));
            }
            else
            {
                s.Ramp.StepDuration = (short)stepDuration;
            }
            // The source starts from the frequency offset, not from its configured frequency.
            s.Settings.Frequency = frequencyOffset;
        }

        private static double Round(double value)
        {
            // This rounds to the nearest integer, with halves rounded away from zero.
            // For example, 3.33 gives 3 and 3.5 gives 4.
            return Math.Round(value, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Builds a pickup ramp. The first ramp is forced downward from the setting toward the tap,
        /// and the second ramp climbs back up to the starting setting. Offsets are scaled by the
        /// tap, and the limit is read as a percentage of the tap. For example, limit 80 and tap 5
        /// start the source at 4 before unit conversion.
        /// </summary>
        private static void LoadPickupRampInfo(this F2K.Source s, bool isCurrentSource, Formula amplitudeOffset, Formula limit, double tap, Formula delta2, FormulaHolderTime secondStepDuration)
        {
            // Whatever sign the basic ramp gave the first delta, it is made negative so the first
            // ramp always descends.
            if (s.Ramp.AmplitudeDelta > 0)
            {
                s.Ramp.AmplitudeDelta = 0 - s.Ramp.AmplitudeDelta;
            }

            if (isCurrentSource)
            {
                s.Offset.Current = (int)(amplitudeOffset.ToF2KCurrent() * tap);
                s.Settings.Current = (limit.CurrentValue / 100.0 * tap).ToF2KCurrent();
                s.Ramp.AmplitudeLimit = tap.ToF2KCurrent();
            }
            else
            {
                s.Offset.Voltage = (int)(amplitudeOffset.ToF2KVoltage() * tap);
                s.Settings.Voltage = (limit.CurrentValue / 100.0 * tap).ToF2KVoltage();
                s.Ramp.AmplitudeLimit = tap.ToF2KVoltage();
            }
            // Read after Current or Voltage has been set above, so the second ramp ends at the
            // pickup starting amplitude.
            s.Ramp.SecondAmplitudeLimit = s.Settings.Amplitude;
            s.Ramp.SecondAmplitudeDelta = isCurrentSource ? delta2.ToF2KCurrent() : delta2.ToF2KVoltage();
            // The second delta is forced positive so the second ramp ascends.
            if (s.Ramp.SecondAmplitudeDelta < 0)
            {
                s.Ramp.SecondAmplitudeDelta = 0 - s.Ramp.SecondAmplitudeDelta;
            }

            // Checked before the cast below, which would otherwise wrap values above 32767 ms.
            if (secondStepDuration.ToMilliseconds() > Int16.MaxValue)
            {
                throw new ArgumentOutOfRangeException("ResponseTestRampDoubleStepped.secondStepDuration", "Value for 'secondStepDuration' out of range.");
            }

            s.Ramp.SecondStepDuration = (short)secondStepDuration.ToMilliseconds();
            // The second ramp gets the maximum step count, so its length is not fixed by a count
            // here.
            s.Ramp.SecondNumberOfSteps = Int16.MaxValue;
        }

        private static void LoadDoubleSteppedRampInfo(this F2K.Source s, bool isCurrentSource, Formula limit, Formula limit2, Formula delta2, int stepDuration, FormulaHolderTime wait)
        {
            s.Ramp.SecondAmplitudeLimit = isCurrentSource ? limit2.ToF2KCurrent() : limit2.ToF2KVoltage();
            s.Ramp.SecondAmplitudeDelta = isCurrentSource ? delta2.ToF2KCurrent() : delta2.ToF2KVoltage();

            // The range check uses the raw wait value before it is converted to cycles.
            if (wait.CurrentValue > Int16.MaxValue)
            {
                throw new ArgumentOutOfRangeException(nameof(LoadDoubleSteppedRampInfo) + ".wait", "Value for 'wait' out of range.");
            }

            s.Ramp.WaitForSecondRamp = (short)wait.ToF2KCycles(s.Parent.Parent.ReferenceFrequency);

            // The count is the truncated absolute distance between the two limits over the second
            // delta, and it stays 0 when the second delta is zero. For example, limit 10, limit2 4
            // and delta2 -2 give 3 steps.
            int secondNumberOfSteps = 0;
            if (delta2.CurrentValue != 0)
            {
                secondNumberOfSteps = (int)((limit.CurrentValue - limit2.CurrentValue) / delta2.CurrentValue);
            }
            secondNumberOfSteps = Math.Abs(secondNumberOfSteps);

            if (secondNumberOfSteps > Int16.MaxValue)
            {
                throw new ArgumentOutOfRangeException(nameof(LoadDoubleSteppedRampInfo) + ".secondNumberOfSteps", "Value for 'secondNumberOfSteps' out of range.");
            }
            s.Ramp.SecondNumberOfSteps = (short)secondNumberOfSteps;

            s.Ramp.SecondStepDuration = stepDuration;
        }

        private static void LoadBasicRampInfo(this F2K.Source s, bool isCurrentSource, bool offsetDefined, Enumerations.EActionType actionType, Formula amplitude, Formula amplitudeOffset, int stepDuration, int numberOfSteps, Formula limit, double delta)
        {
            // Checked because the step duration is cast to short further down.
            if (stepDuration > Int16.MaxValue)
            {
                throw new ArgumentOutOfRangeException(nameof(LoadBasicRampInfo) + "." + nameof(stepDuration), "Value for 'stepDuration' out of range.");
            }

            s.Ramp.DelayBetweenSteps = 0;
            s.Ramp.InitialStep = Enumerations.EInitialRampSteps.StartWithAmplitude;

            var protestGRT = ((GenericResponseTest)s.Parent.Parent.Source).ProtestMacro;

            // These three macros get the maximum step count whatever the computed count, and the
            // range check is skipped for them.
            if (protestGRT == EProtestGRT.LowFrequencyOut || protestGRT == EProtestGRT.SearchHMQ || protestGRT == EProtestGRT.SearchHMD)
            {
                s.Ramp.NumberOfSteps = Int16.MaxValue;
            }
            else
            {
                if (numberOfSteps > Int16.MaxValue)
                {
                    throw new ArgumentOutOfRangeException(nameof(LoadBasicRampInfo) + ".NumberOfSteps", "Value for 'NumberOfSteps' out of range.");
                }
                s.Ramp.NumberOfSteps = (short)numberOfSteps;
            }

            s.Ramp.AmplitudeLimit = isCurrentSource ? limit.ToF2KCurrent() : limit.ToF2KVoltage();
            s.Ramp.AmplitudeDelta = isCurrentSource ? delta.ToF2KCurrent() : delta.ToF2KVoltage();
            s.Ramp.StepDuration = (short)stepDuration;
            if (isCurrentSource)
            {
                s.Settings.Current = amplitude.ToF2KCurrent();
            }
            else
            {
                s.Settings.Voltage = amplitude.ToF2KVoltage();
            }

            // Only the offset matching the action type is written; an action type with no case
            // here leaves all offsets unchanged.
            switch (actionType)
            {
                case Enumerations.EActionType.Current:
                    s.Offset.Current = amplitudeOffset.ToF2KCurrent();
                    break;

                case Enumerations.EActionType.Frequency:
                    // This marks the whole test as frequency-varying; Convert later combines it
                    // with the macro check before computing the base frequency.
                    s.Parent.Parent.IsFrequencyVaryingTest = true;
                    s.Offset.Frequency = amplitudeOffset.ToF2KFrequency();
                    break;

                case Enumerations.EActionType.Phase:
                    s.Offset.Phase = amplitudeOffset.ToF2KPhase();
                    break;

                case Enumerations.EActionType.Voltage:
                    s.Offset.Voltage = amplitudeOffset.ToF2KVoltage();
                    break;
            }
        }
    }
}
