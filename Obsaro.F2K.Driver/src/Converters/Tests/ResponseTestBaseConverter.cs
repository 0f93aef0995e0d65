/*
 * Converts an F6 protection-suite response test into F2K driver states and the sources inside
 * them, plus the test's battery settings. LoadOffsetStateFrom and LoadExtendedStateFrom each take
 * a State and a GenericResponseTest, add one source per SourceInfo entry, and return the same
 * State so calls can be chained. LoadActionSource instead adds one source per call, and the caller
 * supplies the test value and the offset. These three builders call LoadLogicalOutputs with their
 * own EResponseTestState so the source's logical outputs follow the wired outputs for that state.
 * IsActionSource and IsPresetSource only read a SourceInfo to classify it.
 */
using System;
using System.Linq;

using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Model;

using Obsaro.F6.Model;
using Obsaro.FormulaEngine;
using Source = Obsaro.F2K.Driver.Model.Source;
using State = Obsaro.F2K.Driver.Model.State;
using EActionType = Obsaro.F2K.Driver.Enumerations.EActionType;

namespace Obsaro.F2K.Driver.Converters.Tests
{
	#region Using Directives

	#endregion

	internal static class ResponseTestBaseConverter
	{
		#region Methods

		/// <summary>
		/// Returns true when the state's action varies the quantity this SourceInfo marks as
		/// moving. For Voltage and Current actions that means any amplitude action except Fixed,
		/// and the same amplitude test is used for both. For a Frequency action it means any
		/// frequency action except None and SystemMultiplier, and for a Phase action any phase
		/// action except Fixed. Every other combination returns false.
		/// </summary>
		internal static bool IsActionSource(this State actionState, SourceInfo sourceInfo)
		{
			if (actionState.Action == EActionType.Voltage &&
				sourceInfo.AmplitudeAction != EAmplitudeAction.Fixed)
			{
				return true;
			}
			if (actionState.Action == EActionType.Current &&
				sourceInfo.AmplitudeAction != EAmplitudeAction.Fixed)
			{
				return true;
			}
			if (actionState.Action == EActionType.Frequency &&
				sourceInfo.FrequencyAction != EFrequencyAction.None && sourceInfo.FrequencyAction != EFrequencyAction.SystemMultiplier)
			{
				return true;
			}
			if (actionState.Action == EActionType.Phase &&
				sourceInfo.PhaseAction != EPhaseAction.Fixed)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// True only for the Preset and PresetSum amplitude actions; every other amplitude action,
		/// Fixed included, gives false.
		/// </summary>
		internal static bool IsPresetSource(SourceInfo sourceInfo)
		{
			return ((sourceInfo.AmplitudeAction == EAmplitudeAction.Preset) ||
					(sourceInfo.AmplitudeAction == EAmplitudeAction.PresetSum));
		}

		/// <summary>
		/// Copies the battery switch flags directly, and stores the battery voltage as an integer
		/// in hundredths of a volt.
		/// </summary>
		internal static void LoadBattery(this Test test, ProtectionSuiteTestBase f6Test)
		{
			test.Battery.TurnOffAtAbort = f6Test.BatteryOffAtTestAbort;
			test.Battery.TurnOnAtStartOfTest = f6Test.BatteryEnabled;

			// OF6 uses a value of -1 with invalid batteries, we'll assume 48.00V for the time being.
			if (f6Test.BatteryVoltage.CurrentValue < 0)
			{
				test.Battery.Voltage = 4800;
			}
			else
			{
				// The cast truncates toward zero, so 55.5 V becomes 5550 and 12.345 V becomes
				// 1234.
				test.Battery.Voltage = (Int32)(f6Test.BatteryVoltage.CurrentValue * 100);
			}
		}

		/// <summary>
		/// Does nothing unless ExtendDuration is positive; otherwise the state comes back with no
		/// sources and an unchanged duration. Sources[i] is read for each index of SourceInfo, so
		/// both lists are assumed to be parallel and Sources must be at least as long. Only
		/// frequency and the DC flag are set on each source; amplitude and phase are left at the
		/// Source defaults. Logical outputs are taken from the RampAngle response-test state.
		/// </summary>
		internal static State LoadExtendedStateFrom(this State extendedState, GenericResponseTest test)
		{
			if (test.ExtendDuration.CurrentValue > 0)
			{
				// translate the offset duration into milliseconds.
				extendedState.Duration = test.ExtendDuration.ToMilliseconds();
				for (var i = 0; i < test.SourceInfo.Count; i++)
				{
					// add the primary source of the extended state.
					var f6Source = test.Sources[i];
					var symbol = f6Source.ChannelID;
					var primarySource = extendedState.AddNewSource(LogicalNamesConverter.FromString(symbol));

					// load the logical outputs to turn on or off the required cloc.
					primarySource.LoadLogicalOutputs(test, EResponseTestState.RampAngle);

					// load the frequency associated with the extended state
					var sourceStateInfo = test.SourceInfo[i].ActionInfo;
					primarySource.Settings.Frequency = sourceStateInfo.Frequency.ToF2KFrequency();
					primarySource.IsDirectCurrent = f6Source.IsDCSource;
				}
			}
			return extendedState;
		}

		/// <summary>
		/// Builds the state that runs before the action. It is populated when the offset duration
		/// is positive, or when the macro is in the listed set, in which case it is filled with a
		/// zero duration. Sources and SourceInfo are indexed in parallel, as in
		/// LoadExtendedStateFrom.
		/// </summary>
		internal static State LoadOffsetStateFrom(this State offsetState, GenericResponseTest test)
		{
			if (test.ResponseTest.OffsetDuration.CurrentValue > 0 ||
				State.MacrosWhereOffsetIsRelevantEvenIfDurationIsZero.Contains(test.ProtestMacro))
			{
				// translate the offset duration into milliseconds.
				offsetState.Duration = test.ResponseTest.OffsetDuration.ToMilliseconds();
				// load the action type of the test
				offsetState.Action = test.ResponseTest.ActionType.ToActionType();

				for (var i = 0; i < test.SourceInfo.Count; i++)
				{
					var f6Source = test.Sources[i];
					var symbol = f6Source.ChannelID;
					var f2KSource = offsetState.AddNewSource(LogicalNamesConverter.FromString(symbol));

					// load the logical outputs to turn on or off the required cloc.
					f2KSource.LoadLogicalOutputs(test, EResponseTestState.Offset);

					// This is a primary source (there are not action sources) so we can just load the 
					// associated source info.
					var sourceInfo = test.SourceInfo[i];
					var sourceStateInfo = sourceInfo.ActionInfo;

					// load amplitude
					if (f6Source.IsVoltageSource)
					{
						// if the test is ramp and pulsed and the amplitude action is ramp or pulsed
						// use the offset value as the amplitude for this offset state.
						if (test.ResponseTest is ResponseTestRampPulsed && (
							sourceInfo.AmplitudeAction == EAmplitudeAction.Action ||
							sourceInfo.AmplitudeAction == EAmplitudeAction.Pulsed))
						{
							// For a ramp-pulsed test whose amplitude action is Action or Pulsed,
							// the test-wide OffsetValue replaces this source's own amplitude.
							// Every other case keeps the state amplitude.
							f2KSource.Settings.Voltage = test.ResponseTest.OffsetValue.CurrentValue.ToF2KVoltage();
						}
						// otherwise use the amplitude of the state
						else
						{
							f2KSource.Settings.Voltage = sourceStateInfo.Amplitude.ToF2KVoltage();
						}
					}
					else
					{
						// if the test is ramp and pulsed and the amplitude action is ramp or pulsed
						// use the offset value as the amplitude for this offset state.
						if (test.ResponseTest is ResponseTestRampPulsed && (
							sourceInfo.AmplitudeAction == EAmplitudeAction.Action ||
							sourceInfo.AmplitudeAction == EAmplitudeAction.Pulsed))
						{
							// Any source that is not a voltage source is treated as a current
							// source here, with the same OffsetValue rule as the voltage branch.
							f2KSource.Settings.Current = test.ResponseTest.OffsetValue.CurrentValue.ToF2KCurrent();
						}
						// otherwise use the amplitude of the state
						else
						{
							f2KSource.Settings.Current = sourceStateInfo.Amplitude.ToF2KCurrent();
						}
					}

					// load phase
					f2KSource.Settings.Phase = sourceStateInfo.Phase.ToF2KPhase();
					// test is an angle or synchro check so add the offset to the original state magnitude
					if (test.ResponseTest is ResponseTestAsynch)
					{
						// Asynch tests shift the phase of every source whose phase action is not
						// Fixed by the initial phase offset. The sum is cast to short, so values
						// outside the short range wrap around.
						var responseTestAsynch = (ResponseTestAsynch)test.ResponseTest;
						if (sourceInfo.PhaseAction != EPhaseAction.Fixed)
						{
							f2KSource.Settings.Phase = (short)(f2KSource.Settings.Phase + responseTestAsynch.InitialPhaseOffset.ToF2KPhase());
						}
					}

					// load frequency
					f2KSource.Settings.Frequency = sourceStateInfo.Frequency.ToF2KFrequency();
					// For a frequency action, the offset value overrides the state frequency and
					// the source action type is mapped from the frequency action. Enum values not
					// listed in the switch leave Action untouched.
					if (offsetState.Action == EActionType.Frequency)
					{
						f2KSource.Settings.Frequency = test.ResponseTest.OffsetValue.ToF2KFrequency();
						switch (sourceInfo.FrequencyAction)
						{
							case EFrequencyAction.Fixed:
								f2KSource.Action.Type = Source.ESourceAction.Action;
								f2KSource.Action.Multiplier = 1;
								break;
							case EFrequencyAction.System:
								f2KSource.Action.Type = Source.ESourceAction.ActionMultiplier;
								// The System case pairs the ActionMultiplier type with the state
								// frequency's raw value as the multiplier. SystemMultiplier below
								// uses the same value.
								f2KSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
								break;
							case EFrequencyAction.None:
								f2KSource.Action.Type = Source.ESourceAction.System;
								f2KSource.Action.Multiplier = 1;
								break;
							case EFrequencyAction.SystemMultiplier:
								f2KSource.Action.Type = Source.ESourceAction.SystemMultiplier;
								f2KSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
								break;
						}
					}

					// Unlike LoadSettings and LoadActionSource, this method does not zero the
					// frequency for DC sources.
					f2KSource.IsDirectCurrent = f6Source.IsDCSource;
				}
			}

			return offsetState;
		}

		/// <summary>
		/// Sets OutputOne and OutputTwo from the wired outputs that map to this source. Nothing
		/// happens unless the state is one of the test's active response-test states. The position
		/// of the state in that list becomes the state index used to look up the stored value.
		/// </summary>
		internal static void LoadLogicalOutputs(this Source s, GenericResponseTest grt, EResponseTestState state)
		{
			// Logical outputs are only available on States where the states are active (cloc active)
			if (grt.ActiveResponseTestStates.Contains(state))
			{
				// get the wired outputs associated with this source.
				var wos = grt.DefaultWiredOutputs.Where(wo => wo.GetF2kSourceName() == LogicalNamesConverter.ToSymbol(s.Name));
				// we get the state index so that we can get the wired output value in the test base
				var index = grt.ActiveResponseTestStates.IndexOf(state);

				foreach (var wo in wos)
				{
					// Values are read for EFaultType.AllFaults only. If several wired outputs
					// target the same output id, the last one enumerated wins.
					var logicOut = grt.GetStateWiredOutputValue(index, wo.Index, EFaultType.AllFaults);
					// if the logical output is none, we have nothing to set.
					if (logicOut != ELogicOut.None)
					{
						// Only logical output ids 1 and 2 are handled; wired outputs with any
						// other id are ignored.
						if (wo.GetF2kLogicalOutputId(1) == 1)
						{
							s.LogicalOutput.OutputOne = logicOut.ToBool();
						}
						if (wo.GetF2kLogicalOutputId(1) == 2)
						{
							s.LogicalOutput.OutputTwo = logicOut.ToBool();
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the same amplitude, phase and frequency to both Settings and Offset, so the
		/// offset starts equal to the setting. Only the current or the voltage field is written,
		/// depending on isCurrentSource.
		/// </summary>
		internal static void LoadSettings(
			this Source s,
			Boolean isCurrentSource,
			FormulaHolder<Double> amplitude,
			FormulaHolder<Double> phase,
			FormulaHolder<Double> frequency,
			Boolean isDirectCurrentSource)
		{
			// Load settings.
			if (isCurrentSource)
			{
				s.Settings.Current = amplitude.ToF2KCurrent();
				s.Offset.Current = amplitude.ToF2KCurrent();
			}
			else
			{
				s.Settings.Voltage = amplitude.ToF2KVoltage();
				s.Offset.Voltage = amplitude.ToF2KVoltage();
			}
			s.Settings.Phase = phase.ToF2KPhase();
			s.Offset.Phase = phase.ToF2KPhase();
			s.Settings.Frequency = frequency.ToF2KFrequency();
			s.Offset.Frequency = frequency.ToF2KFrequency();

			s.IsDirectCurrent = isDirectCurrentSource;
			// A DC source gets a setting frequency of 0, but its Offset.Frequency keeps the
			// converted value.
			if (s.IsDirectCurrent) { s.Settings.Frequency = 0; }
		}

		/// <summary>
		/// Adds one source named after the channel ID to the action state and loads the
		/// Action-state logical outputs. It seeds Settings and Offset from sourceStateInfo, then
		/// overrides the quantity the action varies when the source qualifies as an action source.
		/// Current sources are checked before voltage sources. Any other source type throws, and
		/// the new source has already been added to actionState by that point.
		/// </summary>
		internal static void LoadActionSource(
			this State actionState,
			Double testValue,
			FormulaHolder<Double> offsetValue,
			bool offsetDefined,
			Obsaro.F6.Model.Source primarySource,
			GenericResponseTest parentTest,
			SourceInfo sourceInfo,
			SourceStateInfo sourceStateInfo,
			Obsaro.F6.Model.Source source)
		{
			var symbol = source.ChannelID;
			var logicalSymbol = LogicalNamesConverter.FromString(symbol);
			var newSource = actionState.AddNewSource(logicalSymbol);

			newSource.LoadLogicalOutputs(parentTest, EResponseTestState.Action);

			if (source.IsAnyCurrentSource)
			{
				newSource.Settings.Current = sourceStateInfo.Amplitude.ToF2KCurrent();
				newSource.Settings.Phase = sourceStateInfo.Phase.ToF2KPhase();
				newSource.Settings.Frequency = sourceStateInfo.Frequency.ToF2KFrequency();
				newSource.Offset.Current = sourceStateInfo.Amplitude.ToF2KCurrent();
				newSource.Offset.Phase = sourceStateInfo.Phase.ToF2KPhase();
				newSource.Offset.Frequency = sourceStateInfo.Frequency.ToF2KFrequency();
				newSource.IsDirectCurrent = source.IsDCSource;
				if (newSource.IsDirectCurrent) { newSource.Settings.Frequency = 0; }
				// IsPrimarySource is set only when source equals primarySource; otherwise it keeps
				// its default.
				if (source == primarySource) { newSource.IsPrimarySource = true; }
				// This is the same rule as IsActionSource, except that a current source never
				// qualifies under a Voltage action.
				if ((actionState.Action == EActionType.Current && sourceInfo.AmplitudeAction != EAmplitudeAction.Fixed)
				   || (actionState.Action == EActionType.Frequency && sourceInfo.FrequencyAction != EFrequencyAction.None
						&& sourceInfo.FrequencyAction != EFrequencyAction.SystemMultiplier)
				   || (actionState.Action == EActionType.Phase && sourceInfo.PhaseAction != EPhaseAction.Fixed))
				{
					newSource.IsActionSource = true;
					switch (actionState.Action)
					{
						case EActionType.Current:
							switch (sourceInfo.AmplitudeAction)
							{
								case EAmplitudeAction.Action:
									newSource.Settings.Current = testValue.ToF2KCurrent();
									break;
								case EAmplitudeAction.ActionMultiplier:
									// The test value is scaled by the state amplitude. For
									// example, a state amplitude of 0.5 and a test value
									// converting to 2000 gives 1000, and the cast truncates any
									// fraction.
									newSource.Settings.Current = (Int32)(testValue.ToF2KCurrent() * sourceStateInfo.Amplitude.CurrentValue);
									break;
								default:
									// Any amplitude action other than Action and ActionMultiplier
									// throws, including Preset, PresetSum and Pulsed.
									throw new NotImplementedException("This type of amplitude action is not implemented.");
							}
							break;
						case EActionType.Frequency:
							// Flags the object two Parent levels above the source as a
							// frequency-varying test. Both Settings.Frequency and Offset.Frequency
							// then take the test and offset values, replacing the seeded state
							// frequency and the DC zero.
							newSource.Parent.Parent.IsFrequencyVaryingTest = true;
							newSource.Settings.Frequency = testValue.ToF2KFrequency();
							newSource.Offset.Frequency = offsetValue.ToF2KFrequency();
							// Uses the same frequency-action-to-source-action mapping as
							// LoadOffsetStateFrom.
							switch (sourceInfo.FrequencyAction)
							{
								case EFrequencyAction.Fixed:
									newSource.Action.Type = Source.ESourceAction.Action;
									newSource.Action.Multiplier = 1;
									break;
								case EFrequencyAction.System:
									newSource.Action.Type = Source.ESourceAction.ActionMultiplier;
									newSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
									break;
								case EFrequencyAction.None:
									newSource.Action.Type = Source.ESourceAction.System;
									newSource.Action.Multiplier = 1;
									break;
								case EFrequencyAction.SystemMultiplier:
									newSource.Action.Type = Source.ESourceAction.SystemMultiplier;
									newSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
									break;
							}
							break;
						case EActionType.Phase:
							switch (sourceInfo.PhaseAction)
							{
								case EPhaseAction.Ramp:
									// A Ramp phase starts at 0, so outside ramp-angle tests it
									// ends up equal to the test value alone. A System phase keeps
									// the state phase and adds the test value: a state phase
									// converting to 1200 plus a test value converting to 300 gives
									// 1500.
									newSource.Settings.Phase = 0;
									break;
								case EPhaseAction.System:
									newSource.Settings.Phase = sourceStateInfo.Phase.ToF2KPhase();
									break;
								default:
									throw new NotImplementedException("This type of phase action is not implemented.");
							}
							// Ramp-angle tests skip the addition, so a Ramp phase stays at 0 and a
							// System phase stays at the state phase.
							if (!(parentTest.ResponseTest is ResponseTestRampAngle))
							{
								newSource.Settings.Phase += testValue.ToF2KPhase();
							}
							break;
					}
				}

				// When an offset is defined, only the quantity the action varies is overwritten.
				// Current and phase offsets are written only when the matching action is not
				// Fixed, while a frequency offset is always written and also sets the
				// frequency-varying flag. Under a Voltage action, a current source's
				// Offset.Voltage is written when its amplitude action is not Fixed.
				if (offsetDefined)
				{
					switch (actionState.Action)
					{
						case EActionType.Current:
							if (sourceInfo.AmplitudeAction != EAmplitudeAction.Fixed)
							{
								newSource.Offset.Current = offsetValue.ToF2KCurrent();
							}
							break;
						case EActionType.Frequency:
							newSource.Parent.Parent.IsFrequencyVaryingTest = true;
							newSource.Offset.Frequency = offsetValue.ToF2KFrequency();
							break;
						case EActionType.Phase:
							if (sourceInfo.PhaseAction != EPhaseAction.Fixed)
							{
								newSource.Offset.Phase = offsetValue.ToF2KPhase();
							}
							break;
						case EActionType.Voltage:
							if (sourceInfo.AmplitudeAction != EAmplitudeAction.Fixed)
							{
								newSource.Offset.Voltage = offsetValue.ToF2KVoltage();
							}
							break;
					}
				}
			}
			else if (source.IsVoltageSource)
			{
				newSource.Settings.Voltage = sourceStateInfo.Amplitude.ToF2KVoltage();
				newSource.Settings.Phase = sourceStateInfo.Phase.ToF2KPhase();
				newSource.Settings.Frequency = sourceStateInfo.Frequency.ToF2KFrequency();
				newSource.Offset.Voltage = sourceStateInfo.Amplitude.ToF2KVoltage();
				newSource.Offset.Phase = sourceStateInfo.Phase.ToF2KPhase();
				newSource.Offset.Frequency = sourceStateInfo.Frequency.ToF2KFrequency();
				newSource.IsDirectCurrent = source.IsDCSource;
				if (newSource.IsDirectCurrent) { newSource.Settings.Frequency = 0; }
				if (source == primarySource) { newSource.IsPrimarySource = true; }
				// This is the voltage counterpart of the rule above: a voltage source never
				// qualifies under a Current action.
				if ((actionState.Action == EActionType.Voltage && sourceInfo.AmplitudeAction != EAmplitudeAction.Fixed)
				   || (actionState.Action == EActionType.Frequency && sourceInfo.FrequencyAction != EFrequencyAction.None
						&& sourceInfo.FrequencyAction != EFrequencyAction.SystemMultiplier)
				   || (actionState.Action == EActionType.Phase && sourceInfo.PhaseAction != EPhaseAction.Fixed))
				{
					newSource.IsActionSource = true;
					switch (actionState.Action)
					{
						case EActionType.Voltage:
							switch (sourceInfo.AmplitudeAction)
							{
								case EAmplitudeAction.Action:
									newSource.Settings.Voltage = testValue.ToF2KVoltage();
									break;
								case EAmplitudeAction.ActionMultiplier:
									// Same scaling as the current branch: the converted test value
									// is multiplied by the state amplitude and truncated.
									newSource.Settings.Voltage = (Int32)(testValue.ToF2KVoltage() * sourceStateInfo.Amplitude.CurrentValue);
									break;
								default:
									throw new NotImplementedException("This type of amplitude action is not implemented.");
							}
							break;
						case EActionType.Frequency:
							newSource.Parent.Parent.IsFrequencyVaryingTest = true;
							newSource.Settings.Frequency = testValue.ToF2KFrequency();
							newSource.Offset.Frequency = offsetValue.ToF2KFrequency();
							switch (sourceInfo.FrequencyAction)
							{
								case EFrequencyAction.Fixed:
									newSource.Action.Type = Source.ESourceAction.Action;
									newSource.Action.Multiplier = 1;
									break;
								case EFrequencyAction.System:
									newSource.Action.Type = Source.ESourceAction.ActionMultiplier;
									newSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
									break;
								case EFrequencyAction.None:
									newSource.Action.Type = Source.ESourceAction.System;
									newSource.Action.Multiplier = 1;
									break;
								case EFrequencyAction.SystemMultiplier:
									newSource.Action.Type = Source.ESourceAction.SystemMultiplier;
									newSource.Action.Multiplier = sourceInfo.ActionInfo.Frequency.CurrentValue;
									break;
							}
							break;
						case EActionType.Phase:
							// Same phase rule as the current branch, including the skip for
							// ramp-angle tests.
							switch (sourceInfo.PhaseAction)
							{
								case EPhaseAction.Ramp:
									newSource.Settings.Phase = 0;
									break;
								case EPhaseAction.System:
									newSource.Settings.Phase = sourceStateInfo.Phase.ToF2KPhase();
									break;
								default:
									throw new NotImplementedException("This type of phase action is not implemented.");
							}
							if (!(parentTest.ResponseTest is ResponseTestRampAngle))
							{
								newSource.Settings.Phase += testValue.ToF2KPhase();
							}
							break;
					}
				}

				// For voltage sources, Current and Voltage offsets are written without checking
				// the amplitude action. The phase offset instead depends on the IsActionSource
				// flag computed above, not on PhaseAction directly.
				if (offsetDefined)
				{
					switch (actionState.Action)
					{
						case EActionType.Current:
							newSource.Offset.Current = offsetValue.ToF2KCurrent();
							break;
						case EActionType.Frequency:
							newSource.Parent.Parent.IsFrequencyVaryingTest = true;
							newSource.Offset.Frequency = offsetValue.ToF2KFrequency();
							break;
						case EActionType.Phase:
							// I do believe we shouldn't care whether this is an action source or not -- why would we 
							// ignore the phase action if the source is not an action source and thus wouldn't adjust
							// its phase during the ramp?  Better to assume if a phase action is defined that this is an action
							// source. Besides, without this every ramp phase I've done erroneously added the test phase to the
							// offset at the start of the test on voltage sources specifically
							if (newSource.IsActionSource)
							{
								newSource.Offset.Phase = offsetValue.ToF2KPhase();
							}
							break;
						case EActionType.Voltage:
							newSource.Offset.Voltage = offsetValue.ToF2KVoltage();
							break;
					}
				}
			}
			else
			{
				// Reached for a source that is neither IsAnyCurrentSource nor IsVoltageSource.
				throw new NotImplementedException("Source type not implemented yet.");
			}
		}

		#endregion
	}
}
