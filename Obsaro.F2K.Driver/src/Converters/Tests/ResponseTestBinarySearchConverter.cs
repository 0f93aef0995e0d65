/*
 * Converts a binary-search response test into an instrument test by adding states in a fixed
 * order: prefault, offset, one or more action states, extended and reset. Action states are filled
 * source by source from the parent test, taking amplitude, phase and search-step values either
 * from the shared action settings or from one test point. The reference frequency is set before
 * any state because sense delay is converted to cycles against it, and the common base frequency
 * is computed last over the sources of every state.
 */
namespace Obsaro.F2K.Driver.Converters.Tests
{
	using System;

	using Enumerations;

	using F6.Model;

	using FormulaEngine;

	using F6 = F6.Model;

	using Helpers;
	using EActionType = Obsaro.F2K.Driver.Enumerations.EActionType;

	internal static class ResponseTestBinarySearchConverter
	{
		#region Methods

		internal static Model.Test Convert(
			this ResponseTestBinarySearch f6Test, Model.Instrument.Configuration configuration)
		{
			var f2kTest = new Model.Test(configuration)
			                  {
			                  	Source = f6Test.ParentTest,
			                  };
			f2kTest.LoadBattery(f6Test.ParentTest);
			f2kTest.ReferenceFrequency = f6Test.ParentTest.RelayNominalFrequency.ToF2KFrequency();
			f2kTest.AddPrefaultState().LoadPrefaultStateFrom(f6Test);
			f2kTest.AddOffsetState().LoadOffsetStateFrom(f6Test.ParentTest);
			// One protocol point yields a single action state with index -1, where varied
			// amplitude and phase sources keep their action settings. More than one point, or
			// either listed macro, builds one state per entry of MultipleTestPoints, so three
			// entries give three action states.
			if (f6Test.NumProtocolPoints == 1 &&
			    f6Test.ParentTest.ProtestMacro != EProtestGRT.UFBloadbank &&
			    f6Test.ParentTest.ProtestMacro != EProtestGRT.OFCurveCheck)
			{
				f2kTest.AddActionState().LoadActionStateFrom(f6Test, testPointIndex: -1);
			}
			else
			{
				int numProtocolPoints = f6Test.MultipleTestPoints.Count;
				for (int i = 0; i < numProtocolPoints; i++)
				{
					f2kTest.AddActionState().LoadActionStateFrom(f6Test, testPointIndex: i);
				}
			}

			f2kTest.AddExtendedState().LoadExtendedStateFrom(f6Test.ParentTest);
			f2kTest.AddResetState().LoadResetStateFrom(f6Test);
			f2kTest.IsFrequencyVaryingTest = Constants.FrequencyMacros.Contains(f6Test.ParentTest.ProtestMacro.ToString());
			f2kTest.CommonBaseFrequency = HarmonicsHelper.CalculateFrequencyAndHarmonics(
				f2kTest.AllSourcesAcrossStates, f2kTest.IsFrequencyVaryingTest);
			return f2kTest;
		}

		/// <summary>
		/// Fills one action state with a fixed duration, the sense input settings and the optional
		/// offset and extended durations. It then adds one instrument source per source of the
		/// parent test, pairing Sources and SourceInfo by the same index.
		/// </summary>
		private static Model.State LoadActionStateFrom(
			this Model.State actionState, F6.ResponseTestBinarySearch f6Test, int testPointIndex)
		{
			// Optional durations are copied only when strictly positive; otherwise the state keeps
			// its existing values.
			bool hasOffset = f6Test.OffsetDuration.CurrentValue > 0;
			bool hasExtendDuration = f6Test.ParentTest.ExtendDuration.CurrentValue > 0;
			actionState.Duration = NumberCycleTestDuration;
			actionState.Sense.Event = f6Test.ParentTest.SenseInput1.Event.ToExternalEvents();
			// A missing trigger passes null to TryParse rather than dereferencing Trigger.
			actionState.Sense.Label = LogicalNamesConverter.TryParse(
				f6Test.ParentTest.SenseInput1.Trigger != null ? f6Test.ParentTest.SenseInput1.Trigger.Label : null);
			actionState.Sense.Delay = (short)f6Test.ParentTest.SenseDelay.ToF2KCycles(actionState.Parent.ReferenceFrequency);
			actionState.Sense.Duration = (short)f6Test.ParentTest.SenseDuration.ToMilliseconds();
			if (hasOffset)
			{
				actionState.OffsetDuration = f6Test.OffsetDuration.ToMilliseconds();
			}

			if (hasExtendDuration)
			{
				actionState.ExtendedDuration =
					(short)f6Test.ParentTest.ExtendDuration.ToMilliseconds();
			}

			Source primarySource = f6Test.GetPrimarySource(
				actionState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);
			FormulaHolder<double> currentSettings;
			actionState.Action = f6Test.ActionType.ToActionType();
			for (int sourceIndex = 0; sourceIndex < f6Test.ParentTest.SourceInfo.Count; sourceIndex++)
			{
				SourceInfo f6SourceInfo = f6Test.ParentTest.SourceInfo[sourceIndex];
				SourceStateInfo actionSettings = f6SourceInfo.ActionInfo;
				Source f6Source = f6Test.ParentTest.Sources[sourceIndex];
				bool isAnyCurrentSource = f6Source.IsAnyCurrentSource;
				bool skip = false;
				var f2kSource = actionState.AddNewSource(LogicalNamesConverter.FromString(f6Source.ChannelID));
				f2kSource.LoadLogicalOutputs(f6Test.ParentTest, EResponseTestState.Action);
				if (actionState.IsActionSource(f6SourceInfo))
				{
					if (ResponseTestBaseConverter.IsPresetSource(f6SourceInfo))
					{
						currentSettings = actionSettings.Amplitude;
						FormulaHolderAction currentPhase = actionSettings.Phase;
						FormulaHolderAction currentFrequency = actionSettings.Frequency;
						// In a differential test the preset amplitude is replaced by the preset
						// value for this test point, and skip is set so the offset step below
						// copies this amplitude instead of using OffsetValue.
						if (f6Test.IsDifferentialTest)
						{
							skip = true;
							currentSettings = new FormulaHolder<double>()
							                     	{
							                     		CurrentValue =
							                     			f6Test.DifferentialInfo.GetPresetAmplitudeForTestPoint(
							                     				testPointIndex)
							                     	};
						}

						f2kSource.LoadSettings(
							isAnyCurrentSource,
							currentSettings,
							currentPhase,
							currentFrequency,
							f6Source.IsDCSource);
					}
					else
					{
						f2kSource.IsActionSource = true;
						// Index -1, or a source whose amplitude is not varied, keeps the action
						// amplitude; a varied source takes the test point's amplitude, stored as
						// current or voltage by source type.
						if (!f6Test.IsAmplitudeVaryingSource(f6Source.Index) || testPointIndex == -1)
						{
							var actionAmplitude = actionSettings.Amplitude;
							if (f6Source.IsAnyCurrentSource)
							{
								f2kSource.Settings.Current = (actionAmplitude).ToF2KCurrent();
							}
							else
							{
								f2kSource.Settings.Voltage = actionAmplitude.ToF2KVoltage();
							}
						}
						else
						{
							// For varied sources only differential tests set skip, which later
							// makes the offset equal the amplitude.
							skip = f6Test.IsDifferentialTest;
							double testPointValue = f6Test.GetActionAmplitudeForTestPoint(testPointIndex);
							if (f6Source.IsAnyCurrentSource)
							{
								f2kSource.Settings.Current = testPointValue.ToF2KCurrent();
							}
							else
							{
								f2kSource.Settings.Voltage = testPointValue.ToF2KVoltage();
							}
						}

						// The limit and delta use the voltage converter for current and voltage
						// sources alike; only the delta depends on the test point.
						f2kSource.Search.AmplitudeLimit = f6Test.LimitValue.ToF2KVoltage();
						f2kSource.Search.AmplitudeDelta =
							f6Test.GetDeltaValue(testPointIndex).ToF2KVoltage();
						f2kSource.Search.DelayBetweenSteps = (ushort)f6Test.Wait.ToMilliseconds();
						f2kSource.Search.DeltaTime = (short)f6Test.DeltaTime.ToMilliseconds();
						f2kSource.Search.PulseDuration = (short)f6Test.PulseDuration.ToMilliseconds();
					}

					// A phase-varying source with a real test point takes that point's angle
					// instead of the action phase.
					f2kSource.IsPhaseActionSource = f6Test.IsPhaseVaryingSource(f6Source.Index);
					if (!f6Test.IsPhaseVaryingSource(f6Source.Index) || testPointIndex == -1)
					{
						f2kSource.Settings.Phase =
							(actionSettings.Phase).ToF2KPhase();
					}
					else
					{
						//Get the corresponding test point angle
						double testPointValue = f6Test.GetActionPhaseAngleForTestPoint(testPointIndex);
						// A relative phase action adds the source's action phase to the test-point
						// angle; the loops below then wrap the result to strictly between -360 and
						// 360, e.g. 300 + 100 = 400 becomes 40, and -400 becomes -40.
						if (f6SourceInfo.PhaseAction == EPhaseAction.Relative)
						{
							testPointValue += f6SourceInfo.ActionInfo.Phase.CurrentValue;
						}

						while (testPointValue >= 360) testPointValue -= 360;
						while (testPointValue <= -360) testPointValue += 360;

						f2kSource.Settings.Phase = testPointValue.ToF2KPhase();
						f2kSource.IsPhaseActionSource = true;
					}

					f2kSource.Settings.Frequency =
						actionSettings.Frequency.ToF2KFrequency();

					f2kSource.IsDirectCurrent = f6Source.IsDCSource;
					if (f6Source == primarySource)
					{
						f2kSource.IsPrimarySource = true;
					}

					// The offset follows the varied quantity; for current or voltage actions only
					// sources of the matching kind receive OffsetValue.
					switch (actionState.Action)
					{
						case EActionType.Current:
							if (isAnyCurrentSource && !skip)
							{
								f2kSource.Offset.Current =
									f6Test.OffsetValue.ToF2KCurrent();
							}

							if (skip)
							{
								f2kSource.Offset.Current = f2kSource.Settings.Amplitude;
							}

							break;
						case EActionType.Frequency:
							// A frequency action marks the owning test as frequency-varying.
							f2kSource.Parent.Parent.IsFrequencyVaryingTest = true;
							f2kSource.Offset.Frequency = f6Test.OffsetValue.ToF2KFrequency();
							break;
						case EActionType.Phase:
							f2kSource.Offset.Phase = f6Test.OffsetValue.ToF2KPhase();
							break;
						case EActionType.Voltage:
							if (!isAnyCurrentSource && !skip)
							{
								f2kSource.Offset.Voltage = f6Test.OffsetValue.ToF2KVoltage();
							}

							if (skip)
							{
								f2kSource.Offset.Voltage = f2kSource.Settings.Amplitude;
							}

							break;
					}
				}
				else
				{
					// Sources outside the action get their action-info amplitude, phase and
					// frequency as plain settings, with no search parameters.
					var settings = actionSettings;
					currentSettings = settings.Amplitude;
					FormulaHolderAction currentPhase = settings.Phase;
					FormulaHolderAction currentFrequency = settings.Frequency;
					f2kSource.LoadSettings(
						isAnyCurrentSource,
						currentSettings,
						currentPhase,
						currentFrequency,
						f6Source.IsDCSource);
				}
			}

			return actionState;
		}
		private const int NumberCycleTestDuration = -1;
		#endregion
	}
}
