/*
 * Builds the command sequence for a generic response test in which each test point runs a search
 * request and then a pulsed amplitude ramp on the source addressed as SmartSource. BuildSequence
 * runs the shared preparation first. Then, for each enabled action state, it appends a macro, the
 * extended state, the reset state and an output-off step. The test's ProtestMacro setting decides
 * whether BuildMacro or BuildMacro2 builds the macro. Each macro has a "Run ramp" packet whose
 * recorded output goes to a LocalTestPointResult, which reports a trip or a measured amplitude
 * through the caller's AddResultDelegate. The primary action source is given the PF, SC or
 * SmartSource synonym in turn, so that messages sent to those logical names reach it at the right
 * moment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F2K.IO;
using Obsaro.F6.Model;
using Source = Obsaro.F2K.Driver.Model.Source;
using State = Obsaro.F2K.Driver.Model.State;
using EActionType = Obsaro.F2K.Driver.Enumerations.EActionType;

namespace Obsaro.F2K.Driver.Sequencers
{
	class ResponseTestBinarySearchSequencer : BaseSequencer
	{
		internal ResponseTestBinarySearchSequencer()
		{

		}

		/// <summary>
		/// Called once per enabled test point. The index counts every action state, disabled ones
		/// included, so it matches the state's position in GetActionStates. A trip reports 0 with
		/// Trip; otherwise the ramp amplitude is reported with Normal.
		/// </summary>
		internal delegate void AddResultDelegate(int testpointIndex, double dActionResult, EResultOperation eResult);

		/// <summary>
		/// Only builds the Sequence; nothing is sent here. The delegate is called later from the
		/// "Run ramp" packet's output handler, when that packet's output is processed.
		/// </summary>
		internal Sequence BuildSequence(Test test, AddResultDelegate addResultDelegate)
		{
			var result = new Sequence();

			// Test-wide preparation is appended once, before any test point, so every macro below
			// starts from the same prepared state.
			result.Append(PrepareForTestV2(test, false, true, true));


			var actionStateCount = test.GetActionStates().Count();

			// With exactly one action state, GetActionState supplies it and its result is reported
			// as index 0. Any other count goes through the loop, and zero action states leaves a
			// sequence holding only the preparation steps.
			if (actionStateCount == 1)
			{
				var prefaultState = test.GetPrefaultState();
				var actionState = test.GetActionState();
				var resetState = test.GetResetState();
				var extended = test.GetExtendedState();

				var localResult = new LocalTestPointResult(0, addResultDelegate);

				// The two zero-cross/angle ProtestMacro values select BuildMacro2, and every other
				// value selects BuildMacro. The cast throws InvalidCastException if test.Source is
				// not a GenericResponseTest.
				if (((GenericResponseTest)test.Source).ProtestMacro == EProtestGRT.StartingOnZeroCrossOrAngleFairlyAccurate ||
					((GenericResponseTest)test.Source).ProtestMacro == EProtestGRT.StartingOnVoltageZeroOrAngleFairlyAccurate)
					result.Append(BuildMacro2(test, actionState, localResult));
				else
					result.Append(BuildMacro(test, actionState, localResult));

				// Extended state, reset state and output off follow each macro, so a test point
				// always finishes with its own reset before the next one starts.
				result.Append(BuildExtendedState(extended));
				result.Append(BuildResetState(resetState));
				result.Append(TurnOutputOff(test));
			}
			else
			{
				var actionTestPoints = test.GetActionStates();
				var index = 0;

				foreach (var actionState in actionTestPoints)
				{
					test.GetPrefaultState();
					var resetState = test.GetResetState();
					var extended = test.GetExtendedState();

					// Is this test point turned off ?
					if (actionState.Enabled == false)
					{
						// The index still advances for a skipped point. For states [A enabled, B
						// disabled, C enabled], results arrive at indexes 0 and 2.
						index ++;
						continue;
					}

					// Each test point gets its own result holder, so the handler reports against
					// the index captured here and not against whatever index the loop reaches
					// later.
					var localResult = new LocalTestPointResult(index, addResultDelegate);

					if (((GenericResponseTest)test.Source).ProtestMacro == EProtestGRT.StartingOnZeroCrossOrAngleFairlyAccurate ||
						((GenericResponseTest)test.Source).ProtestMacro == EProtestGRT.StartingOnVoltageZeroOrAngleFairlyAccurate)
						result.Append(BuildMacro2(test, actionState, localResult));
					else
						result.Append(BuildMacro(test, actionState, localResult));
					result.Append(BuildExtendedState(extended));
					result.Append(BuildResetState(resetState));
					result.Append(TurnOutputOff(test));
					index++;
				}
			}

			return result;
		}


		/// <summary>
		/// Builds one test point in packets: prefault and offset through BuildPrefaultAndOffset,
		/// then "Prepare to Run ramp" (logical outputs, optional output on), then "Run ramp". The
		/// "Run ramp" packet holds the abort, the synonym changes, the non-action settings, the
		/// search, the ramp, output off and the final amplitude query.
		/// </summary>
		private Sequence BuildMacro(Test test, State actionState, LocalTestPointResult testPointResult)
		{
			var prefaultState = test.GetPrefaultState();
			test.GetResetState();

			var result = new Sequence();

			var offsetDefined = actionState.OffsetDefined;
			// A prefault state whose Duration is 0 or less is treated as if there were none.
			var prefaultDefined = (prefaultState != null && prefaultState.Duration > 0);
			var powerIsEnabled = false;

			// Fetch the primary action source.
			var primary = actionState.GetPrimarySource();

			var dValueToAdd = 0;

			// powerIsEnabled is passed by reference, and BuildPrefaultAndOffset sets it once it
			// has turned the output on.
			BuildPrefaultAndOffset(test, actionState, result, offsetDefined, prefaultDefined, ref powerIsEnabled, primary);
			// These settings apply to whichever packet is current after the prefault and offset
			// steps have been appended.
			result.CurrentPacket.TimeToWaitForOutput = 0;
			result.AddCompleteRequest(ELogicalNames.Master);
			result.CurrentPacket.SourceError += OnSourceError;

			result.StartNewPacket("Prepare to Run ramp", 0);
			// Logical outputs of the action state are set in their own packet, before the ramp
			// packet starts.
			AppendLogicalOutput(result, actionState);

			// Turn the output on if neither a prefault nor an offset state did so.
			if (powerIsEnabled == false)
			{
				var aLocalMessage1 = new Message<SetSystemOutput>(ELogicalNames.Master);
				aLocalMessage1.Data.OutputState = EOutputStates.On;
				result.AddMessage(aLocalMessage1);

				var aLocalMessage2a = new Message<SetSourceState>(ELogicalNames.Preset);
				aLocalMessage2a.Data.SourceState = ESourceStates.On;
				result.AddMessage(aLocalMessage2a);

				var aLocalMessage3a = new Message<SetSourceState>(ELogicalNames.PD);
				aLocalMessage3a.Data.SourceState = ESourceStates.On;
				result.AddMessage(aLocalMessage3a);
			}

			result.AddCompleteRequest(primary.Name);
			result.CurrentPacket.SourceError += OnSourceError;

			// The filter returns false for any line starting with one of the three prefixes, the
			// third built from the primary source's name, and true for everything else; the list
			// argument is not used. The packet's output goes to ProcessResultsForTestPoint, and
			// source errors are ignored on this packet.
			result.StartNewPacket("Run ramp", dValueToAdd, new ProcessRawOutput((List<string> cob, string s) =>
			   {
				   bool bIs1015 = s.StartsWith("SMCO000CSD1015");
				   bool bIs0004 = s.StartsWith("SMCO0006SD0004FS");

				   bool bIsPrimary0004 = s.StartsWith(primary.Name.ToString() + "CO0006SD0004FS");

				   return !bIs1015 && !bIs0004 && !bIsPrimary0004;
			   }), testPointResult.ProcessResultsForTestPoint).IgnoreSourceErrors = true;

			// The abort is queued ahead of the search and ramp with the IfSense condition.
			// ProcessResultsForTestPoint looks for AbortStatus messages in this packet's output to
			// decide on a trip.
			var aLocalMessage = new Message<Abort>(ELogicalNames.SmartSource);
			aLocalMessage.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
			aLocalMessage.Data.Condition = EAbortConditions.IfSense;
			result.AddMessage(aLocalMessage);

			result.AddCompleteRequest(ELogicalNames.SmartSource);

			// change the SC source to the tested source.
			var aLocalMessage2 = new Message<SetSynonym>(primary.Name);
			aLocalMessage2.Data.Synonym = ELogicalNames.SC;
			result.AddMessage(aLocalMessage2);

			result.AddCompleteRequest(primary.Name);

			// Non-action sources get their Settings amplitude and phase, with a null phase sent as
			// 0, while the primary source carries the SC synonym.
			foreach (var nonActionSource in actionState.GetNonActionSources())
			{
				var message1 = new Message<SetAmplitude32>(nonActionSource.Name);

				message1.Data.Amplitude = nonActionSource.Settings.Amplitude;
				result.AddMessage(message1);

				var message2 = new Message<SetPhase>(nonActionSource.Name);
				message2.Data.Phase = nonActionSource.Settings.Phase ?? 0;
				result.AddMessage(message2);
			}

			// Action sources get only a phase here, from Settings or 0 when it is null. No
			// amplitude is sent for them, because the search and ramp drive the primary's
			// amplitude.
			if (((GenericResponseTest)test.Source).ProtestMacro != EProtestGRT.StartingAtOffsetAndCancelAfterOffsetAmplitudes &&
				((GenericResponseTest)test.Source).ProtestMacro != EProtestGRT.StartingAtOffsetAndCancelAfterCancelOffsetAmplitudes)
			{
				foreach (var actionSource in actionState.GetActionSources())
				{
					// Relative phase
					var message2 = new Message<SetPhase>(actionSource.Name);
					message2.Data.Phase = (actionSource.Settings.Phase ?? 0);
					result.AddMessage(message2);
				}
			}
			else
			{
				foreach (var actionSource in actionState.GetActionSources())
				{
					var message2 = new Message<SetPhase>(actionSource.Name);
					message2.Data.Phase = (actionSource.Settings.Phase ?? 0);
					result.AddMessage(message2);
				}
			}


			// change to the smart source as the tested source.
			var aLocalMessage3 = new Message<SetSynonym>(primary.Name);
			aLocalMessage3.Data.Synonym = ELogicalNames.SmartSource;
			result.AddMessage(aLocalMessage3);

			result.AddCompleteRequest(primary.Name);

			#region Build Search Distance

			// Search parameters come from primary.Search. The wait is DelayBetweenSteps converted
			// to cycles at the ReferenceFrequency of the primary's grandparent. The search ignores
			// the error signal, while the ramp below uses AllErrorsSenseAndAborting.
			var message_sod = new Message<Search32Request>(ELogicalNames.SmartSource);
			message_sod.Data.MaxDuration = primary.Search.PulseDurationInCycles;
			message_sod.Data.TestMode = ETestModes.IgnoreErrorSignal;
			message_sod.Data.AmplitudeLimit = primary.Search.AmplitudeLimit;
			message_sod.Data.AmplitudeConvergence = primary.Search.AmplitudeConvergence;
			message_sod.Data.Offset = primary.Search.AmplitudeOffset;
			message_sod.Data.WaitAtOffset = primary.Search.DelayBetweenSteps.ToF2KCycles(primary.Parent.Parent.ReferenceFrequency);
			message_sod.Data.EndSearch = primary.Search.EndSearch;
			message_sod.Data.DeltaAtEnd = primary.Search.DeltaAtEnd;
			message_sod.Data.Resolution = primary.Search.Resolution;

			result.AddMessage(message_sod);
			// The completion request for SmartSource comes between the search request and the ramp
			// request.
			result.AddCompleteRequest(ELogicalNames.SmartSource);


			var message = new Message<PulsedAmplitude32RampRequest>(ELogicalNames.SmartSource);

			// When DeltaTimeInCycles is 0, the ramp uses PulseDurationInCycles and the converted
			// delay. Otherwise DeltaTimeInCycles becomes MaxDuration with no wait at offset; for
			// example, 5 gives MaxDuration 5 and WaitAtOffset 0.
			if (primary.Search.DeltaTimeInCycles == 0)
			{
				message.Data.MaxDuration = primary.Search.PulseDurationInCycles;
				message.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
				message.Data.AmplitudeOffset = primary.Search.AmplitudeOffset;
				message.Data.WaitAtOffset = primary.Search.DelayBetweenSteps.ToF2KCycles(primary.Parent.Parent.ReferenceFrequency);

				message.Data.AmplitudeStep = primary.Search.AmplitudeDelta;
				message.Data.NumberOfSteps = 15;
				message.Data.AmplitudeLimit = primary.Search.AmplitudeLimit;
				message.Data.InitialStep = EInitialRampSteps.StartWithWaitingStepLength;
			}
			else
			{
				message.Data.MaxDuration = primary.Search.DeltaTimeInCycles;
				message.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
				message.Data.AmplitudeOffset = primary.Search.AmplitudeOffset;
				message.Data.WaitAtOffset = 0;
				message.Data.AmplitudeStep = primary.Search.AmplitudeDelta;
				message.Data.NumberOfSteps = 15;
				message.Data.AmplitudeLimit = primary.Search.AmplitudeLimit;
				message.Data.InitialStep = EInitialRampSteps.StartWithWaitingStepLength;
			}
			result.AddMessage(message);

			#endregion

			// Stop event.
			var message_off = new Message<SetSystemOutput>(ELogicalNames.Master);
			message_off.Data.OutputState = EOutputStates.Off;
			result.AddMessage(message_off);

			// The amplitude query is queued last. ProcessResultsForTestPoint takes the first
			// Amplitude32ValueRequest message in the output as the measured value.
			var message_end = new Message<Amplitude32ValueRequest>(ELogicalNames.SmartSource);
			result.AddMessage(message_end);

			return result;
		}

		/// <summary>
		/// Builds one test point for the zero-cross/angle ProtestMacro values. It branches on
		/// whether prefault and offset are defined, and each of the four branches ends in
		/// AppendRunSearch. The branches differ in where the output is switched on, where
		/// amplifiers are synchronized, which delays run and which state supplies the amplitudes.
		/// </summary>
		private Sequence BuildMacro2(Test test, State actionState, LocalTestPointResult testPointResult)
		{
			var prefaultState = test.GetPrefaultState();
			var offsetState = test.GetOffsetState();
			test.GetResetState();

			var result = new Sequence();

			var offsetDefined = actionState.OffsetDefined;
			// As in BuildMacro, a prefault counts only when it exists and its Duration is
			// positive.
			var prefaultDefined = (prefaultState != null && prefaultState.Duration > 0);

			// Fetch the primary action source.
			var primary = actionState.GetPrimarySource();

			// The Setup packet ignores source errors. It enables the sources, sets the SmartSource
			// timer mode and sense event, and sets zero crossing to the system reference before
			// any branch runs.
			result.StartNewPacket("Setup", 0);
			result.CurrentPacket.IgnoreSourceErrors = true;

			// These need to be ON for all overlays

			result.AddSetSourceStateEnabled(ELogicalNames.Preset);
			result.AddSetSourceStateEnabled(ELogicalNames.SmartSource);
			result.AddSetSourceStateEnabled(ELogicalNames.StupidSource);

			var aLocalMessage4 = new Message<SetTimerMode>(ELogicalNames.SmartSource);
			aLocalMessage4.Data.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;
			result.AddMessage(aLocalMessage4);

			var aLocalMessage5 = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
			aLocalMessage5.Data.ExternalEvent = actionState.Sense.Event;
			result.AddMessage(aLocalMessage5);

			result.AddCompleteRequest(ELogicalNames.SmartSource);

			var aLocalMessage6 = new Message<SetZeroCrossing>(ELogicalNames.Master);
			aLocalMessage6.Data.ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference;
			result.AddMessage(aLocalMessage6);

			// Prefault and offset: the primary plays PF while the prefault runs with the output on
			// for the prefault duration. Then the action state's offset amplitudes are set, and
			// the primary becomes SmartSource before the ramp packet.
			if (prefaultDefined == true && offsetDefined == true)
			{
				result.StartNewPacket("Setup 2", 0);
				result.CurrentPacket.IgnoreSourceErrors = true;

				var aLocalMessage1 = new Message<Synchronize>(ELogicalNames.All);
				aLocalMessage1.Data.SynchronizationType = ESynchronizationType.Amplifier;
				result.AddMessage(aLocalMessage1);

				var aLocalMessage7 = new Message<SetSynonym>(primary.Name);
				aLocalMessage7.Data.Synonym = ELogicalNames.PF;
				result.AddMessage(aLocalMessage7);

				result.AddCompleteRequest(primary.Name);

				result.StartNewPacket("Prefault", 0);
				result.CurrentPacket.IgnoreSourceErrors = true;
				AppendLogicalOutput(result, prefaultState);
				AppendAmplitudePhaseAndFrequency(result, prefaultState, true, false);

				result.AddSetSystemOutputOn(ELogicalNames.Master);
				// Set PGF ON
				result.AddSetSourceStateOn(ELogicalNames.Preset);
				result.AddSetSourceStateOn(ELogicalNames.PD);

				// This is wait time requested after prefault
				result.AddDelay(ELogicalNames.All, prefaultState.DurationInCycles);

				// Restore test amplitudes.
				AppendAmplitudeAndPhase(result, actionState, true, true);

				var aLocalMessage2 = new Message<SetSynonym>(primary.Name);
				aLocalMessage2.Data.Synonym = ELogicalNames.SmartSource;
				result.AddMessage(aLocalMessage2);

				result.AddCompleteRequest(primary.Name);

				// This ramp packet uses the same line filter as BuildMacro, but source errors go
				// to OnSourceError instead of being ignored.
				result.StartNewPacket("Run ramp", 0, new ProcessRawOutput((List<string> cob, string s) =>
				{
					bool bIs1015 = s.StartsWith("SMCO000CSD1015");
					bool bIs0004 = s.StartsWith("SMCO0006SD0004FS");

					bool bIsPrimary0004 = s.StartsWith(primary.Name.ToString() + "CO0006SD0004FS");

					return !bIs1015 && !bIs0004 && !bIsPrimary0004;
				}), testPointResult.ProcessResultsForTestPoint);
				result.CurrentPacket.SourceError += OnSourceError;

				result.AddCompleteRequest(primary.Name);

				// The offset wait is added only when its length in cycles is positive; a length of
				// 0 adds no delay.
				if (offsetDefined == true && offsetState.DurationInCycles > 0)
					result.AddDelay(ELogicalNames.All, offsetState.DurationInCycles);

				var aLocalMessage = new Message<Abort>(ELogicalNames.SmartSource);
				aLocalMessage.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
				aLocalMessage.Data.Condition = EAbortConditions.IfSense;
				result.AddMessage(aLocalMessage);

				result.AddCompleteRequest(ELogicalNames.SmartSource);

				this.AppendRunSearch(result, primary, actionState);
			}
			else if (prefaultDefined == true && offsetDefined == false)
			{
				// Prefault only: the same steps as the branch above, without the offset delay
				// after the ramp packet starts.
				result.StartNewPacket("Setup 2", 0);
				result.CurrentPacket.IgnoreSourceErrors = true;

				var aLocalMessage1 = new Message<Synchronize>(ELogicalNames.All);
				aLocalMessage1.Data.SynchronizationType = ESynchronizationType.Amplifier;
				result.AddMessage(aLocalMessage1);

				var aLocalMessage7 = new Message<SetSynonym>(primary.Name);
				aLocalMessage7.Data.Synonym = ELogicalNames.PF;
				result.AddMessage(aLocalMessage7);

				result.AddCompleteRequest(primary.Name);

				result.StartNewPacket("Prefault", 0);
				result.CurrentPacket.IgnoreSourceErrors = true;
				AppendLogicalOutput(result, prefaultState);
				AppendAmplitudePhaseAndFrequency(result, prefaultState, true, false);

				// Turn on the system output
				// Set PGF ON
				result.AddSetSystemOutputOn(ELogicalNames.Master);
				result.AddSetSourceStateOn(ELogicalNames.Preset);
				result.AddSetSourceStateOn(ELogicalNames.PD);

				result.AddDelay(ELogicalNames.All, prefaultState.DurationInCycles);

				// Restore test amplitudes.
				AppendAmplitudeAndPhase(result, actionState, true, true);

				var aLocalMessage2 = new Message<SetSynonym>(primary.Name);
				aLocalMessage2.Data.Synonym = ELogicalNames.SmartSource;
				result.AddMessage(aLocalMessage2);

				result.AddCompleteRequest(primary.Name);

				result.StartNewPacket("Run ramp", 0, new ProcessRawOutput((List<string> cob, string s) =>
				{
					bool bIs1015 = s.StartsWith("SMCO000CSD1015");
					bool bIs0004 = s.StartsWith("SMCO0006SD0004FS");

					bool bIsPrimary0004 = s.StartsWith(primary.Name.ToString() + "CO0006SD0004FS");

					return !bIs1015 && !bIs0004 && !bIsPrimary0004;
				}), testPointResult.ProcessResultsForTestPoint);
				result.CurrentPacket.SourceError += OnSourceError;

				result.AddCompleteRequest(primary.Name);

				var aLocalMessage = new Message<Abort>(ELogicalNames.SmartSource);
				aLocalMessage.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
				aLocalMessage.Data.Condition = EAbortConditions.IfSense;
				result.AddMessage(aLocalMessage);

				result.AddCompleteRequest(ELogicalNames.SmartSource);

				this.AppendRunSearch(result, primary, actionState);
			}
			else if (prefaultDefined == false && offsetDefined == true)
			{
				// Offset only: offset amplitudes are set with the output still off.
				// Synchronization, output on and the offset delay are queued inside the "Run ramp"
				// packet, before the abort is armed.
				var aLocalMessage1 = new Message<SetSynonym>(primary.Name);
				aLocalMessage1.Data.Synonym = ELogicalNames.PF;
				result.AddMessage(aLocalMessage1);

				result.AddCompleteRequest(primary.Name);

				result.StartNewPacket("Setup 2 / Set offset amplitudes", 0);
				result.CurrentPacket.IgnoreSourceErrors = true;

				AppendLogicalOutput(result, offsetState);
				AppendAmplitudeAndPhase(result, actionState, true, true);

				var aLocalMessage2 = new Message<SetSynonym>(primary.Name);
				aLocalMessage2.Data.Synonym = ELogicalNames.SmartSource;
				result.AddMessage(aLocalMessage2);

				// This branch requests completion from Master rather than from the primary source.
				result.AddCompleteRequest(ELogicalNames.Master);

				result.StartNewPacket("Run ramp", 0, new ProcessRawOutput((List<string> cob, string s) =>
				{
					bool bIs1015 = s.StartsWith("SMCO000CSD1015");
					bool bIs0004 = s.StartsWith("SMCO0006SD0004FS");

					bool bIsPrimary0004 = s.StartsWith(primary.Name.ToString() + "CO0006SD0004FS");

					return !bIs1015 && !bIs0004 && !bIsPrimary0004;
				}), testPointResult.ProcessResultsForTestPoint);
				result.CurrentPacket.SourceError += OnSourceError;

				var aLocalMessage4a = new Message<Synchronize>(ELogicalNames.All);
				aLocalMessage4a.Data.SynchronizationType = ESynchronizationType.Amplifier;
				result.AddMessage(aLocalMessage4a);

				result.AddCompleteRequest(primary.Name);

				// Turn on the system output
				// Set PGF ON
				result.AddSetSystemOutputOn(ELogicalNames.Master);
				result.AddSetSourceStateOn(ELogicalNames.Preset);
				result.AddSetSourceStateOn(ELogicalNames.PD);

				if (offsetDefined == true && offsetState.DurationInCycles > 0)
					result.AddDelay(ELogicalNames.All, offsetState.DurationInCycles);

				var aLocalMessage = new Message<Abort>(ELogicalNames.SmartSource);
				aLocalMessage.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
				aLocalMessage.Data.Condition = EAbortConditions.IfSense;
				result.AddMessage(aLocalMessage);

				result.AddCompleteRequest(ELogicalNames.SmartSource);

				// While the primary carries SC, a DeltaPhase of 0 is sent to it, and it is then
				// switched back to SmartSource for the search.
				var aLocalMessage3 = new Message<SetSynonym>(primary.Name);
				aLocalMessage3.Data.Synonym = ELogicalNames.SC;
				result.AddMessage(aLocalMessage3);

				var aLocalMessage8 = new Message<DeltaPhase>(primary.Name);
				aLocalMessage8.Data.Phase = 0;
				result.AddMessage(aLocalMessage8);

				var aLocalMessage9 = new Message<SetSynonym>(primary.Name);
				aLocalMessage9.Data.Synonym = ELogicalNames.SmartSource;
				result.AddMessage(aLocalMessage9);

				this.AppendRunSearch(result, primary, actionState);
			}
			else
			{
				// none of the above cases so we assume the test is from a pure fault.
				var aLocalMessage1 = new Message<SetSynonym>(primary.Name);
				aLocalMessage1.Data.Synonym = ELogicalNames.PF;
				result.AddMessage(aLocalMessage1);

				// Neither prefault nor offset: the action state itself supplies the logical
				// outputs, amplitudes, phases and frequency. The output is switched on inside the
				// ramp packet, as in the offset-only branch.
				result.AddCompleteRequest(primary.Name);

				result.StartNewPacket("Setup 2", 0);
				result.CurrentPacket.IgnoreSourceErrors = true;

				AppendLogicalOutput(result, actionState);
				AppendAmplitudePhaseAndFrequency(result, actionState, true, false);

				var aLocalMessage2 = new Message<SetSynonym>(primary.Name);
				aLocalMessage2.Data.Synonym = ELogicalNames.SmartSource;
				result.AddMessage(aLocalMessage2);

				result.AddCompleteRequest(ELogicalNames.Master);

				result.StartNewPacket("Run ramp", 0, new ProcessRawOutput((List<string> cob, string s) =>
				{
					bool bIs1015 = s.StartsWith("SMCO000CSD1015");
					bool bIs0004 = s.StartsWith("SMCO0006SD0004FS");

					bool bIsPrimary0004 = s.StartsWith(primary.Name.ToString() + "CO0006SD0004FS");

					return !bIs1015 && !bIs0004 && !bIsPrimary0004;
				}), testPointResult.ProcessResultsForTestPoint);
				result.CurrentPacket.SourceError += OnSourceError;

				var aLocalMessage4a = new Message<Synchronize>(ELogicalNames.All);
				aLocalMessage4a.Data.SynchronizationType = ESynchronizationType.Amplifier;
				result.AddMessage(aLocalMessage4a);

				result.AddCompleteRequest(primary.Name);

				result.AddSetSystemOutputOn(ELogicalNames.Master);
				result.AddSetSourceStateOn(ELogicalNames.Preset);
				result.AddSetSourceStateOn(ELogicalNames.PD);

				var aLocalMessage3 = new Message<Abort>(ELogicalNames.SmartSource);
				aLocalMessage3.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
				aLocalMessage3.Data.Condition = EAbortConditions.IfSense;
				result.AddMessage(aLocalMessage3);

				result.AddCompleteRequest(ELogicalNames.SmartSource);

				var aLocalMessage7 = new Message<SetSynonym>(primary.Name);
				aLocalMessage7.Data.Synonym = ELogicalNames.SC;
				result.AddMessage(aLocalMessage7);

				var aLocalMessage8 = new Message<DeltaPhase>(primary.Name);
				aLocalMessage8.Data.Phase = 0;
				result.AddMessage(aLocalMessage8);

				var aLocalMessage9 = new Message<SetSynonym>(primary.Name);
				aLocalMessage9.Data.Synonym = ELogicalNames.SmartSource;
				result.AddMessage(aLocalMessage9);

				this.AppendRunSearch(result, primary, actionState);
			}

			return result;
		}

		/// <summary>
		/// Appends the same search and ramp requests as BuildMacro, then output off and the
		/// amplitude query. With more than one action source, a further "Release PF source" packet
		/// returns the primary source to the PF synonym.
		/// </summary>
		protected void AppendRunSearch(Sequence result, Source primary, State actionState)
		{
			var message_sod = new Message<Search32Request>(ELogicalNames.SmartSource);
			message_sod.Data.MaxDuration = primary.Search.PulseDurationInCycles;
			message_sod.Data.TestMode = ETestModes.IgnoreErrorSignal;
			message_sod.Data.AmplitudeLimit = primary.Search.AmplitudeLimit;
			message_sod.Data.AmplitudeConvergence = primary.Search.AmplitudeConvergence;
			message_sod.Data.Offset = primary.Search.AmplitudeOffset;
			message_sod.Data.WaitAtOffset = primary.Search.DelayBetweenSteps.ToF2KCycles(primary.Parent.Parent.ReferenceFrequency);
			message_sod.Data.EndSearch = primary.Search.EndSearch;
			message_sod.Data.DeltaAtEnd = primary.Search.DeltaAtEnd;
			message_sod.Data.Resolution = primary.Search.Resolution;

			result.AddMessage(message_sod);
			result.AddCompleteRequest(ELogicalNames.SmartSource);

			var message = new Message<PulsedAmplitude32RampRequest>(ELogicalNames.SmartSource);

			if (primary.Search.DeltaTimeInCycles == 0)
			{
				message.Data.MaxDuration = primary.Search.PulseDurationInCycles;
				message.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
				message.Data.AmplitudeOffset = primary.Search.AmplitudeOffset;
				message.Data.WaitAtOffset = primary.Search.DelayBetweenSteps.ToF2KCycles(primary.Parent.Parent.ReferenceFrequency);

				message.Data.AmplitudeStep = primary.Search.AmplitudeDelta;
				message.Data.NumberOfSteps = 15;
				message.Data.AmplitudeLimit = primary.Search.AmplitudeLimit;
				message.Data.InitialStep = EInitialRampSteps.StartWithWaitingStepLength;
			}
			else
			{
				message.Data.MaxDuration = primary.Search.DeltaTimeInCycles;
				message.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
				message.Data.AmplitudeOffset = primary.Search.AmplitudeOffset;
				message.Data.WaitAtOffset = 0;

				message.Data.AmplitudeStep = primary.Search.AmplitudeDelta;
				message.Data.NumberOfSteps = 15;
				message.Data.AmplitudeLimit = primary.Search.AmplitudeLimit;
				message.Data.InitialStep = EInitialRampSteps.StartWithWaitingStepLength;
			}

			result.AddMessage(message);

			// Stop event.
			var message_off = new Message<SetSystemOutput>(ELogicalNames.Master);
			message_off.Data.OutputState = EOutputStates.Off;
			result.AddMessage(message_off);

			var message_end = new Message<Amplitude32ValueRequest>(ELogicalNames.SmartSource);
			result.AddMessage(message_end);

			// With a single action source the primary keeps the SmartSource synonym after the
			// search.
			if (actionState.GetActionSources().Count() > 1)
			{
				result.StartNewPacket("Release PF source", 1000);
				var sourcePF = new Message<SetSynonym>(primary.Name);
				sourcePF.Data.Synonym = ELogicalNames.PF;
				result.AddMessage(sourcePF);

				result.AddCompleteRequest(primary.Name);
			}
		}

		/// <summary>
		/// Action sources get their Offset amplitude, and their phase falls back from Offset to
		/// Settings to 0. For example, Offset.Phase null with Settings.Phase 30 sends 30, and both
		/// null sends 0. Non-action sources get their Settings values.
		/// </summary>
		protected void AppendAmplitudeAndPhase(Sequence result, State state,
			bool doNonAction = true, bool doAction = true)
		{
			if (doAction)
				foreach (var source in state.GetActionSources())
				{
					var message = new Message<SetAmplitude32>(source.Name);

					message.Data.Amplitude = source.Offset.Amplitude;
					result.AddMessage(message);

					var message2 = new Message<SetPhase>(source.Name);
					message2.Data.Phase = (source.Offset.Phase ?? source.Settings.Phase ?? 0);
					result.AddMessage(message2);
				}

			if (doNonAction)
				foreach (var source in state.GetNonActionSources())
				{
					var message = new Message<SetAmplitude32>(source.Name);

					message.Data.Amplitude = source.Settings.Amplitude;
					result.AddMessage(message);

					var message2 = new Message<SetPhase>(source.Name);
					message2.Data.Phase = source.Settings.Phase ?? 0;
					result.AddMessage(message2);
				}
		}

		#region Helpers

		/// <summary>
		/// Class for holding information for the ramp as it's processed
		/// </summary>
		private class LocalTestPointResult
		{
			/// <summary>
			/// Callback that receives this test point's result; it is set once in the constructor.
			/// </summary>
			internal AddResultDelegate AddResult;
			/// <summary>
			/// Position of the test point in GetActionStates, passed back with every result.
			/// </summary>
			internal int TestPointIndex;

			internal LocalTestPointResult(int testpointIndex, AddResultDelegate addResult)
			{
				this.AddResult = addResult;
				this.TestPointIndex = testpointIndex;
			}

			/// <summary>
			/// Handles the output recorded after the start of a binary search
			/// </summary>
			/// <param name="output"></param>
			/// <returns></returns>
			internal PacketOutputNextAction ProcessResultsForTestPoint(List<MessageBase> output)
			{
				// Empty output is an error rather than a missing result, so the test point is
				// never silently skipped.
				if (output.Count == 0)
					throw new System.Exception("No output recorded after start of binary search.");

				// Collects the AbortReason of every AbortStatus message in the output and ignores
				// all other message types.
				var aborted = (from item in output
							   select new
							   {
								   Item = item,
								   Abort = item as Message<AbortStatus>,
							   }).Where(a => a.Abort != null).Select(a => a.Abort.Data.AbortReason);


				// Only the UnittestCycleOffset reason produces a Trip. Aborts with other reasons
				// fall through to the amplitude path below.
				if ((aborted.Count() > 0) && (aborted.Contains(EAbortReasons.UnittestCycleOffset)))
				{
					// a circuit breaker trip is actually a positive test result
					this.AddResult(this.TestPointIndex, 0d, EResultOperation.Trip);
				}
				else
				{
					// Takes the first Amplitude32ValueRequest message. Its absence throws, so a
					// ramp that ends without one never reports a value.
					var ampValue = (from item in output
									select new
									{
										Item = item,
										amp = item as Message<Amplitude32ValueRequest>,
									}).Where(a => a.amp != null).Select(a => a.amp).FirstOrDefault();

					if (ampValue == null)
						throw new System.Exception("No amplitude value available after ramp test.");

					// The raw amplitude is divided by 10000, so a raw value of 12345 is reported
					// as 1.2345.
					this.AddResult(this.TestPointIndex, (double)ampValue.Data.Amplitude / 10000f, EResultOperation.Normal);
				}
				// Processing continues after either result; the handler never stops the sequence
				// itself.
				return PacketOutputNextAction.Continue;
			}
		}


		/// <summary>
		/// Replies ending in the given suffix are passed over. Any other error text is handed to
		/// Sequence.ConvertErrorToException.
		/// </summary>
		private void OnSourceError(object sender, EventArgs<string> e)
		{
			if (e.Value.EndsWith("CO000CSD0000000F0000") == false)
				Sequence.ConvertErrorToException(e.Value);
		}

		/// <summary>
		/// Queues amplifier synchronization, enables the three sources, and sets the SmartSource
		/// timer mode and sense event, then the zero-crossing reference. When a prefault or offset
		/// exists, the primary is switched to SC around those states and back to SmartSource
		/// afterwards. powerIsEnabled is set to true by the branch that turns the output on.
		/// </summary>
		private void BuildPrefaultAndOffset(Test test, State actionState, Sequence result, bool offsetDefined,
				bool prefaultDefined, ref bool powerIsEnabled, Source primary)
		{
			var aLocalMessage = new Message<Synchronize>(ELogicalNames.All);
			aLocalMessage.Data.SynchronizationType = ESynchronizationType.Amplifier;
			result.AddMessage(aLocalMessage);

			var aLocalMessage1 = new Message<SetSourceState>(ELogicalNames.Preset);
			aLocalMessage1.Data.SourceState = ESourceStates.Enabled;
			result.AddMessage(aLocalMessage1);

			var aLocalMessage2 = new Message<SetSourceState>(ELogicalNames.SmartSource);
			aLocalMessage2.Data.SourceState = ESourceStates.Enabled;
			result.AddMessage(aLocalMessage2);

			var aLocalMessage3 = new Message<SetSourceState>(ELogicalNames.StupidSource);
			aLocalMessage3.Data.SourceState = ESourceStates.Enabled;
			result.AddMessage(aLocalMessage3);

			var aLocalMessage4 = new Message<SetTimerMode>(ELogicalNames.SmartSource);
			aLocalMessage4.Data.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;
			result.AddMessage(aLocalMessage4);

			var aLocalMessage5 = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
			aLocalMessage5.Data.ExternalEvent = actionState.Sense.Event;
			result.AddMessage(aLocalMessage5);

			result.AddCompleteRequest(ELogicalNames.SmartSource);

			var aLocalMessage6 = new Message<SetZeroCrossing>(ELogicalNames.Master);
			aLocalMessage6.Data.ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference;
			result.AddMessage(aLocalMessage6);

			if (prefaultDefined == true || offsetDefined == true)
			{
				var aLocalMessage7 = new Message<SetSynonym>(primary.Name);
				aLocalMessage7.Data.Synonym = ELogicalNames.SC;
				result.AddMessage(aLocalMessage7);

				result.AddCompleteRequest(primary.Name);
			}

			if (prefaultDefined == true)
			{
				// The frequency flag passed to BuildPrefaultState is true only when the action
				// type is Frequency.
				result.Append(BuildPrefaultState(test, false, actionState.Action == EActionType.Frequency, false, false));
				powerIsEnabled = true;
			}

			if (offsetDefined == true)
			{
				// BuildOffsetState2 is told whether the prefault has already turned the power on.
				result.Append(BuildOffsetState2(test, powerIsEnabled, false));
				// This applies to whichever packet is current after the offset state has been
				// appended.
				result.CurrentPacket.IgnoreSourceErrors = true;

				powerIsEnabled = true;
			}

			// With neither prefault nor offset, the output is switched on here for All, so that
			// the ramp starts with the output on.
			if (powerIsEnabled == false)
			{
				var aLocalMessage8 = new Message<SetSystemOutput>(ELogicalNames.All);
				aLocalMessage8.Data.OutputState = EOutputStates.On;
				result.AddMessage(aLocalMessage8);

				powerIsEnabled = true;
			}

			// The primary returns to SmartSource only if the SC switch above was made, and under
			// the same condition.
			if (prefaultDefined == true || offsetDefined == true)
			{
				var aLocalMessage9 = new Message<SetSynonym>(primary.Name);
				aLocalMessage9.Data.Synonym = ELogicalNames.SmartSource;
				result.AddMessage(aLocalMessage9);

				result.AddCompleteRequest(primary.Name);
			}
		}

		#endregion
	}
}
