/*
 * Converts a smooth frequency-ramp response test from the F6 model into an F2K test. It fills the
 * offset, action, extended, prefault and reset states in that order, then derives the common base
 * frequency from the sources of all of them. Convert drives the flow: the action state is built
 * here, and the other states through the shared base and search-base converters. In the action
 * state, each frequency-varying source gets ramp settings. Its raw delta, the F6 delta times 100,
 * is rounded to a step of 50, 100, 1000 or 10000 with a step duration scaled from the ratio. The
 * double-smooth form gets a second ramp built the same way.
 */
using System;
using System.Linq;
using Obsaro.F6.Model;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using FMath = System.Math;
using EActionType = Obsaro.F2K.Driver.Enumerations.EActionType;

namespace Obsaro.F2K.Driver.Converters.Tests
{
    internal static class ResponseTestRampSmoothConverter
    {
        /// <summary>
        /// Written into Ramp.StepDuration first for each frequency-varying source; the delta
        /// quantization further down the loop then writes its own computed StepDuration over it.
        /// </summary>
        private const int cStepsPerSecond = 200;
        /// <summary>
        /// Fixed ramp step count for frequency-varying sources; 32767 is short.MaxValue, the same
        /// bound the double-smooth Wait value is checked against.
        /// </summary>
        private const int cNumberOfStep = 32767;

        /// <summary>
        /// Builds the F2K test for the given configuration and returns it. States are added in a
        /// fixed order: offset, action, extended, prefault, reset. HarmonicsHelper runs last so
        /// that it sees the sources of every state. ReferenceFrequency is set before the action
        /// state is loaded, because the action state converts the sense delay to cycles from its
        /// parent's ReferenceFrequency.
        /// </summary>
        internal static Driver.Model.Test Convert(this ResponseTestRampSmooth f6Test, Model.Instrument.Configuration configuration)
        {
            var f2kTest = new Model.Test(configuration);

            f2kTest.Source = f6Test.ParentTest;

            ResponseTestBaseConverter.LoadBattery(f2kTest, f6Test.ParentTest);
            f2kTest.ReferenceFrequency = f6Test.ParentTest.RelayNominalFrequency.ToF2KFrequency();

            ResponseTestBaseConverter.LoadOffsetStateFrom(f2kTest.AddOffsetState(), f6Test.ParentTest);
            LoadActionStateFrom(f2kTest.AddActionState(), f6Test);
            ResponseTestBaseConverter.LoadExtendedStateFrom(f2kTest.AddExtendedState(), f6Test.ParentTest);
            ResponseTestSearchBaseConverter.LoadPrefaultStateFrom(f2kTest.AddPrefaultState(), f6Test);
            ResponseTestSearchBaseConverter.LoadResetStateFrom(f2kTest.AddResetState(), f6Test);

            // Uses |= so that a true flag already set while loading the action state survives when
            // the macro is not in Constants.FrequencyMacros.
            f2kTest.IsFrequencyVaryingTest |= Constants.FrequencyMacros.Contains
                (f6Test.ParentTest.ProtestMacro.ToString());
            // Must stay after all states are loaded, since AllSourcesAcrossStates is read here
            // together with the final IsFrequencyVaryingTest flag.
            f2kTest.CommonBaseFrequency = Helpers.HarmonicsHelper.CalculateFrequencyAndHarmonics(
                f2kTest.AllSourcesAcrossStates, f2kTest.IsFrequencyVaryingTest);

            return f2kTest;
        }

        /// <summary>
        /// Fills the action state from the F6 test and returns the same state. Sense input, offset
        /// and extended durations are set first. The method then adds one F2K source per F6
        /// SourceInfo entry, pairing SourceInfo[i] with Sources[i] by index. Each source gets
        /// amplitude, phase and frequency settings, plus ramp settings if its frequency varies. It
        /// also gets an action type and multiplier mapped from the per-source action settings.
        /// </summary>
        private static Model.State LoadActionStateFrom(this Model.State actionState, ResponseTestRampSmooth f6Test)
        {
            // A duration counts as present only when strictly positive; zero or negative leaves
            // OffsetDuration and ExtendedDuration unset here.
            bool hasOffset = f6Test.OffsetDuration.CurrentValue > 0;
            bool hasExtended = f6Test.ParentTest.ExtendDuration.CurrentValue > 0;

            // Default sense setup; a frequency-varying source later replaces Event and Label with
            // the F6 test's own SenseInput1 event.
            actionState.Sense.Event = EExternalEvents.ContactOpenToClose;
            // A missing trigger passes null to TryParse instead of dereferencing it.
            actionState.Sense.Label = LogicalNamesConverter.TryParse(f6Test.ParentTest.SenseInput1.Trigger != null
                                                                     ? f6Test.ParentTest.SenseInput1.Trigger.Label
                                                                     : null);
            // Delay is in cycles at the parent's reference frequency, while Duration is in
            // milliseconds; both are narrowed to short.
            actionState.Sense.Delay = (short)f6Test.ParentTest.SenseDelay.ToF2KCycles(actionState.Parent.ReferenceFrequency);
            actionState.Sense.Duration = (short)f6Test.ParentTest.SenseDuration.ToMilliseconds();

            if (hasOffset)
            {
                actionState.OffsetDuration = f6Test.OffsetDuration.ToMilliseconds();
            }

            if (hasExtended)
            {
                actionState.ExtendedDuration = (short)f6Test.ParentTest.ExtendDuration.ToMilliseconds();
            }

            // The primary source is looked up only among the sources on the master unit; if it is
            // not there, conversion stops with ActionSourceNotOnMaster before any source is added.
            var testPrimarySource = f6Test.GetPrimarySource(actionState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);
            if (testPrimarySource == null)
            {
                throw Exceptions.F2KDriverException.ActionSourceNotOnMaster;
            }

            actionState.Action = f6Test.ActionType.ToActionType();

            // The index i selects both SourceInfo and Sources, so Sources must have at least as
            // many entries as SourceInfo.
            for (int i = 0; i < f6Test.ParentTest.SourceInfo.Count; i++)
            {
                var sourceInfo = f6Test.ParentTest.SourceInfo[i];
                var sourceActionInfo = sourceInfo.ActionInfo;
                var source = f6Test.ParentTest.Sources[i];
                var f2kSource = actionState.AddNewSource(source.ChannelID.FromString());
                ResponseTestBaseConverter.LoadLogicalOutputs(f2kSource, f6Test.ParentTest, EResponseTestState.Action);

                // Only the frequency-varying source is marked as the action source and given ramp
                // settings; other sources keep plain settings.
                if (f6Test.IsFrequencyVaryingSource(source.Index))
                {
                    f2kSource.IsActionSource = true;
                    // The ramp starts at OffsetValue (FrequencyAmplitudeOffset) and runs toward
                    // LimitValue, starting with the amplitude itself as the first step.
                    f2kSource.Ramp.AmplitudeLimit = f6Test.LimitValue.ToF2KFrequency();
                    f2kSource.Ramp.DelayBetweenSteps = 0;
                    f2kSource.Ramp.InitialStep = EInitialRampSteps.StartWithAmplitude;
                    f2kSource.Ramp.NumberOfSteps = cNumberOfStep;
                    f2kSource.Ramp.StepDuration = cStepsPerSecond;
                    f2kSource.Ramp.FrequencyAmplitudeOffset = f6Test.OffsetValue.ToF2KFrequency();
                    // Sets the offset state's duration from OffsetDuration for each
                    // frequency-varying source, even when hasOffset is false.
                    f2kSource.Parent.Parent.GetOffsetState().Duration = f6Test.OffsetDuration.ToMilliseconds();

                    // First written unrounded, cast to int; the quantization blocks below replace
                    // it with a step of 50, 100, 1000 or 10000 carrying the sign of the raw delta.
                    var sPDelta = GetF2KSmoothFrequencyRampDelta(f6Test.DeltaValue);
                    f2kSource.Ramp.AmplitudeDelta = (int)sPDelta;
                    // Action time in seconds is the ramp span divided by the rate. For example,
                    // with converted offset 60, limit 59 and delta 0.5, duration is 2, and
                    // actionState.Duration becomes 3000.
                    var duration = FMath.Abs((f6Test.LimitValue.ToF2KFrequency() - f6Test.OffsetValue.ToF2KFrequency()) / f6Test.DeltaValue.ToF2KFrequency());
                    actionState.Duration = (duration * 1000) + 1000; // For now give 1 second of added time for the action duration, since a ramp will have jumps when the slope stops.

                    // Timed smooth ramps also drive the sense timer and cap how long the output
                    // may stay at the ramp limit.
                    var timedSmoothF6Test = f6Test as ResponseTestRampTimedSmooth;
                    if (timedSmoothF6Test != null)
                    {
                        f2kSource.Parent.Parent.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;
                        f2kSource.Ramp.TimerStart = timedSmoothF6Test.TimerStartValue.ToF2KFrequency();
                        f2kSource.Ramp.MaxOnTimeAtRampLimit = timedSmoothF6Test.MaxOnTime.ToMilliseconds();

                        // The magnitude picks the step: above 1000 gives 10000, above 100 gives
                        // 1000, above 50 gives 100, otherwise 50. The sign of sPDelta is then
                        // reapplied. For example, F6 delta -0.8 gives -80, which becomes -100.
                        var S_PDelta = FMath.Abs(sPDelta);
                        if (S_PDelta > 1000)
                        {
                            f2kSource.Ramp.AmplitudeDelta = 10000;
                        }
                        else if (S_PDelta > 100)
                        {
                            f2kSource.Ramp.AmplitudeDelta = 1000;
                        }
                        else if (S_PDelta > 50)
                        {
                            f2kSource.Ramp.AmplitudeDelta = 100;
                        }
                        else
                        {
                            f2kSource.Ramp.AmplitudeDelta = 50;
                        }
                        if (sPDelta < 0)
                        {
                            f2kSource.Ramp.AmplitudeDelta = f2kSource.Ramp.AmplitudeDelta * -1;
                        }

                        // The step duration is 1000 times the raw magnitude over the chosen step.
                        // For a raw magnitude of 80 and a step of 100, that is 800. For 250 and a
                        // step of 1000, it is 250. A zero delta gives a step of 50 and a duration
                        // of 0.
                        f2kSource.Ramp.StepDuration = (short)(1000 * S_PDelta / FMath.Abs(f2kSource.Ramp.AmplitudeDelta));
                    }

                    // Applies the same rounding and step-duration rule to the first ramp. For
                    // example, F6 delta 0.5 gives raw 50, which is not above 50, so the step is 50
                    // and StepDuration is 1000.
                    var f6Test1Ramp = f6Test as ResponseTestRampSmooth;
                    if (f6Test1Ramp != null)
                    {
                        double s_pDelta = FMath.Abs(sPDelta);
                        if (s_pDelta > 1000)
                        {
                            f2kSource.Ramp.AmplitudeDelta = 10000;
                        }
                        else if (s_pDelta > 100)
                        {
                            f2kSource.Ramp.AmplitudeDelta = 1000;
                        }
                        else if (s_pDelta > 50)
                        {
                            f2kSource.Ramp.AmplitudeDelta = 100;
                        }
                        else
                        {
                            f2kSource.Ramp.AmplitudeDelta = 50;
                        }
                        if (sPDelta < 0)
                        {
                            f2kSource.Ramp.AmplitudeDelta = f2kSource.Ramp.AmplitudeDelta * -1;
                        }
                        f2kSource.Ramp.StepDuration = (short)(1000 * s_pDelta / FMath.Abs(f2kSource.Ramp.AmplitudeDelta));
                    }

                    // Double-smooth tests add a second ramp toward LimitValue2 whose delta is
                    // rounded by the same thresholds, then wait before the second ramp starts.
                    var doubleSmoothF6Test = f6Test as ResponseTestRampDoubleSmooth;
                    if (doubleSmoothF6Test != null)
                    {
                        f2kSource.Ramp.SecondAmplitudeLimit = doubleSmoothF6Test.LimitValue2.ToF2KFrequency();
                        var secondSPDelta = GetF2KSmoothFrequencyRampDelta(doubleSmoothF6Test.DeltaValue2);
                        f2kSource.Ramp.SecondAmplitudeDelta = (int)secondSPDelta;

                        double secondSPDeltaAbs = FMath.Abs(secondSPDelta);
                        if (secondSPDeltaAbs > 1000)
                        {
                            f2kSource.Ramp.SecondAmplitudeDelta = 10000;
                        }
                        else if (secondSPDeltaAbs > 100)
                        {
                            f2kSource.Ramp.SecondAmplitudeDelta = 1000;
                        }
                        else if (secondSPDeltaAbs > 50)
                        {
                            f2kSource.Ramp.SecondAmplitudeDelta = 100;
                        }
                        else
                        {
                            f2kSource.Ramp.SecondAmplitudeDelta = 50;
                        }
                        if (secondSPDelta < 0)
                        {
                            f2kSource.Ramp.SecondAmplitudeDelta = f2kSource.Ramp.SecondAmplitudeDelta * -1;
                        }

                        f2kSource.Ramp.SecondStepDuration = (short)(1000 * secondSPDeltaAbs / FMath.Abs(f2kSource.Ramp.SecondAmplitudeDelta));

                        // Wait is stored as short, so values above 32767 are rejected rather than
                        // truncated; no lower bound is checked here.
                        if (doubleSmoothF6Test.Wait.CurrentValue > 32767)
                        {
                            throw new ArgumentOutOfRangeException("ResponseTestRampDoubleSmooth.Wait", "Value for 'Wait' out of range.");
                        }
                        f2kSource.Ramp.WaitForSecondRamp = (short)doubleSmoothF6Test.Wait.CurrentValue;
                    }

                    // Replaces the ContactOpenToClose default set above with the event configured
                    // on the F6 test.
                    actionState.Sense.Event = f6Test.ParentTest.SenseInput1.Event.ToExternalEvents();
                    actionState.Sense.Label = LogicalNamesConverter.TryParse(f6Test.ParentTest.SenseInput1.Trigger != null
                                                                             ? f6Test.ParentTest.SenseInput1.Trigger.Label
                                                                             : null);
                }

                // Current sources take the action amplitude as current and all others as voltage;
                // only one of the two settings is written.
                if (source.IsAnyCurrentSource)
                {
                    f2kSource.Settings.Current = sourceActionInfo.Amplitude.ToF2KCurrent();
                }
                else
                {
                    f2kSource.Settings.Voltage = sourceActionInfo.Amplitude.ToF2KVoltage();
                }

                f2kSource.Settings.Phase = sourceActionInfo.Phase.ToF2KPhase();
                // Every source starts at the F6 offset frequency; a DC source then overrides it
                // with 0 below.
                f2kSource.Settings.Frequency = f6Test.OffsetValue.ToF2KFrequency();

                if (source == testPrimarySource)
                {
                    f2kSource.IsPrimarySource = true;
                }

                if (source.IsDCSource)
                {
                    f2kSource.IsDirectCurrent = true;
                    f2kSource.Settings.Frequency = 0;
                }

                // With an offset present, the offset value is also written into the Offset field
                // matching the action type. Both branches then map the per-source action setting
                // to an F2K action type and multiplier in the same way.
                if (hasOffset)
                {
                    switch (actionState.Action)
                    {
                        case EActionType.Current:
                            f2kSource.Offset.Current = f6Test.OffsetValue.ToF2KCurrent();

                            // An AmplitudeAction value other than None or Multiply leaves
                            // Action.Type and Multiplier as AddNewSource created them.
                            if (sourceInfo.AmplitudeAction == EAmplitudeAction.None)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                            }
                            else if (sourceInfo.AmplitudeAction == EAmplitudeAction.Multiply)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.ActionMultiplier;
                                f2kSource.Action.Multiplier = sourceInfo.ActionInfo.Amplitude.CurrentValue;
                            }
                            break;

                        case EActionType.Frequency:
                            // Marks the whole test as frequency varying; Convert keeps this
                            // flag when it adds the macro-based one after this call returns.
                            f2kSource.Parent.Parent.IsFrequencyVaryingTest = true;
                            f2kSource.Offset.Frequency = f6Test.OffsetValue.ToF2KFrequency();
                            // A FrequencyAction outside these four cases leaves Action untouched.
                            // The multiplier cases copy the source's own action frequency value,
                            // and the others fix the multiplier at 1.0.
                            switch (sourceInfo.FrequencyAction)
                            {
                                case EFrequencyAction.Reference:
                                    f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                                    f2kSource.Action.Multiplier = 1.0;
                                    break;

                                case EFrequencyAction.MultiplyByReference:
                                    f2kSource.Action.Type = Model.Source.ESourceAction.ActionMultiplier;
                                    f2kSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
                                    break;

                                case EFrequencyAction.System:
                                    f2kSource.Action.Type = Model.Source.ESourceAction.System;
                                    f2kSource.Action.Multiplier = 1.0;
                                    break;

                                case EFrequencyAction.MultiplyBySystem:
                                    f2kSource.Action.Type = Model.Source.ESourceAction.SystemMultiplier;
                                    f2kSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
                                    break;
                            }



                            break;

                        case EActionType.Phase:
                            f2kSource.Offset.Phase = f6Test.OffsetValue.ToF2KPhase();

                            if (sourceInfo.PhaseAction == EPhaseAction.None)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                            }
                            else if (sourceInfo.PhaseAction == EPhaseAction.Add)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                            }
                            break;

                        case EActionType.Voltage:
                            f2kSource.Offset.Voltage = f6Test.OffsetValue.ToF2KVoltage();
                            if (sourceInfo.AmplitudeAction == EAmplitudeAction.None)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                            }
                            else if (sourceInfo.AmplitudeAction == EAmplitudeAction.Multiply)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.ActionMultiplier;
                                f2kSource.Action.Multiplier = sourceInfo.ActionInfo.Amplitude.CurrentValue;
                            }
                            break;
                    }
                }
                else //action is varying
                {
                    // Without an offset, only the action type and multiplier are mapped; no Offset
                    // fields are written.
                    switch (actionState.Action)
                    {
                        case EActionType.Current:
                            if (sourceInfo.AmplitudeAction == EAmplitudeAction.None)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                            }
                            else if (sourceInfo.AmplitudeAction == EAmplitudeAction.Multiply)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.ActionMultiplier;
                                f2kSource.Action.Multiplier = sourceInfo.ActionInfo.Amplitude.CurrentValue;
                            }
                            break;

                        case EActionType.Frequency:
                            f2kSource.Parent.Parent.IsFrequencyVaryingTest = true;
                            switch (sourceInfo.FrequencyAction)
                            {
                                case EFrequencyAction.Reference:
                                    f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                                    f2kSource.Action.Multiplier = 1.0;
                                    break;

                                case EFrequencyAction.MultiplyByReference:
                                    f2kSource.Action.Type = Model.Source.ESourceAction.ActionMultiplier;
                                    f2kSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
                                    break;

                                case EFrequencyAction.System:
                                    f2kSource.Action.Type = Model.Source.ESourceAction.System;
                                    f2kSource.Action.Multiplier = 1.0;
                                    break;

                                case EFrequencyAction.MultiplyBySystem:
                                    f2kSource.Action.Type = Model.Source.ESourceAction.SystemMultiplier;
                                    f2kSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
                                    break;
                            }
                            break;

                        case EActionType.Phase:

                            if (sourceInfo.PhaseAction == EPhaseAction.None)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                            }
                            else if (sourceInfo.PhaseAction == EPhaseAction.Add)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                            }
                            break;

                        case EActionType.Voltage:
                            // Two separate if checks here, since None and Multiply exclude each
                            // other; they give the same result as the else-if chain in the offset
                            // branch.
                            if (sourceInfo.AmplitudeAction == EAmplitudeAction.None)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.Action;
                            }

                            if (sourceInfo.AmplitudeAction == EAmplitudeAction.Multiply)
                            {
                                f2kSource.Action.Type = Model.Source.ESourceAction.ActionMultiplier;
                                f2kSource.Action.Multiplier = sourceInfo.ActionInfo.Amplitude.CurrentValue;
                            }
                            break;
                    }
                }
            }

            return actionState;
        }


        /// <summary>
        /// Scales an F6 frequency delta by 100 into the raw F2K ramp delta. For example, 0.5
        /// becomes 50 and -2.5 becomes -250. Callers round this value to a fixed step size.
        /// </summary>
        private static double GetF2KSmoothFrequencyRampDelta(Obsaro.FormulaEngine.FormulaHolder<double> psDelta)
        {
            return psDelta.CurrentValue * 100;
        }
    }
}
