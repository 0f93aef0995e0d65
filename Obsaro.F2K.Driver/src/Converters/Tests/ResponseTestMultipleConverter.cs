/*
 * Converts a multiple-point response test into an instrument test: prefault and offset states, one
 * action state per test point, then extended and reset states. Each action state takes its
 * duration as a fixed maximum on-time or as a multiple of that point's expected time. It adds
 * sense settings and the optional durations, and hands each source to LoadActionSource with that
 * point's value. The reference frequency is set before the states because sense delay is converted
 * to cycles against it, and the base frequency is computed last over all states' sources.
 */
namespace Obsaro.F2K.Driver.Converters.Tests
{
	using System;

	using F2K.Driver.Enumerations;

	using F6 = F6.Model;

	using Helpers;

	using Model;

	using Model.Instrument;

	internal static class ResponseTestMultipleConverter
	{
		internal static Test Convert(this F6.ResponseTestMultiple f6Test, Configuration configuration)
		{
			var f2kTest = new Model.Test(configuration)
			                  {
			                  	Source = f6Test.ParentTest,
			                  };

			f2kTest.LoadBattery(f6Test.ParentTest);
			f2kTest.ReferenceFrequency = f6Test.ParentTest.RelayNominalFrequency.ToF2KFrequency();

			f2kTest.AddPrefaultState().LoadPrefaultStateFrom(f6Test);
			f2kTest.AddOffsetState().LoadOffsetStateFrom(f6Test.ParentTest);

			var numTestPoints = f6Test.TestPoints.Count;
			// There is no single-point path as in the binary-search converter; an empty list
			// yields no action states.
			for (int testPointIndex = 0; testPointIndex < numTestPoints; testPointIndex++)
			{
				f2kTest.AddActionState().LoadActionStateFrom(f6Test, testPointIndex, f2kTest);
			}

			f2kTest.AddExtendedState().LoadExtendedStateFrom(f6Test.ParentTest);
			f2kTest.AddResetState().LoadResetStateFrom(f6Test);
			f2kTest.IsFrequencyVaryingTest = Constants.FrequencyMacros.Contains(f6Test.ParentTest.ProtestMacro.ToString());
			f2kTest.CommonBaseFrequency = HarmonicsHelper.CalculateFrequencyAndHarmonics(f2kTest.AllSourcesAcrossStates, f2kTest.IsFrequencyVaryingTest);
			return f2kTest;
		}

		private static State LoadActionStateFrom(
			this State actionState, F6.ResponseTestMultiple f6Test, int testpoint, Test test)
		{
			bool hasOffset = f6Test.OffsetDuration.CurrentValue > 0;
			bool hasExtendDuration = f6Test.ParentTest.ExtendDuration.CurrentValue > 0;
			bool hasResetDuration = f6Test.ResetDuration.CurrentValue > 0;
			// A non-fixed on-time scales the point's expected time: multiplier 1.5 and 200 ms give
			// 300 ms, truncated to int. An expected value that is null or not a time throws.
			if (f6Test.MaxOnTimeQualifier == F6.EMaxOnTime.Fixed)
			{
				actionState.Duration = f6Test.MaxOnTime.ToMilliseconds();
			}
			else
			{
				var testValue = f6Test.TestPoints[testpoint].Expected.Value as Units.FormulaHolderTime;
				if (testValue != null)
				{
					actionState.Duration = (int)(f6Test.MaxOnTimeMultiplier.CurrentValue *
					                             testValue.ToMilliseconds());
				}
				else
				{
					throw new Exception("Unabled to determine test duration (MaxOnTime).");
				}
			}

			actionState.Sense.Event = f6Test.ParentTest.SenseInput1.Event.ToExternalEvents();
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
				actionState.ExtendedDuration = (short)f6Test.ParentTest.ExtendDuration.ToMilliseconds();
			}

			// The reset duration is also copied here when positive, which the binary-search action
			// state does not do.
			if (hasResetDuration)
			{
				actionState.ResetDuration = (short)f6Test.ResetDuration.ToMilliseconds();
			}

			F6.Source primarySource = f6Test.GetPrimarySource(actionState.Parent.CurrentConfiguration.ListOfSourcesOnMaster);
			actionState.Action = f6Test.ActionType.ToActionType();
			F6.GenericResponseTest testParameters = f6Test.ParentTest;
			// Sources and SourceInfo are read as parallel lists by index; every pair gets the same
			// test-point value and offset value.
			for (int sourceIndex = 0; sourceIndex < f6Test.ParentTest.SourceInfo.Count; sourceIndex++)
			{
				F6.SourceInfo f6SourceInfo = f6Test.ParentTest.SourceInfo[sourceIndex];
				F6.SourceStateInfo f6ActionInfo = f6SourceInfo.ActionInfo;
				F6.Source f6Source = f6Test.ParentTest.Sources[sourceIndex];
				actionState.LoadActionSource(
					f6Test.GetTestPointValue(testpoint),
					f6Test.OffsetValue,
					hasOffset,
					primarySource,
					testParameters,
					f6SourceInfo,
					f6ActionInfo,
					f6Source);
			}

			return actionState;
		}
	}
}
