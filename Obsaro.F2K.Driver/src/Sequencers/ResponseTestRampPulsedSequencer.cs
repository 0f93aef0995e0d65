using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F2K.IO;

namespace Obsaro.F2K.Driver.Sequencers {
	internal class ResponseTestRampPulsedSequencer : BaseSequencer {
		#region Public Properties

		internal delegate void AddResultDelegate(int testpointIndex, double dActionResult, Obsaro.F6.Model.EResultOperation eResult);

		#endregion

		#region Local Testpoint Result

		/// <summary>
		/// Binds a test point index to the result callback so packet-output handlers can report for
		/// the right point. Each point gets its own instance with an index counted from 0.
		/// </summary>
		private class LocalTestPointResult {
			internal AddResultDelegate AddResult;
			internal int TestPointIndex;

			internal LocalTestPointResult(int testpointIndex, AddResultDelegate addResult) {
				this.AddResult = addResult;
				this.TestPointIndex = testpointIndex;
			}

			internal Obsaro.F2K.Driver.Model.Sequencing.PacketOutputNextAction CheckForAbort(List<Obsaro.F2K.Driver.Messages.MessageBase> output) {
				// Whatever the output holds, this always returns Continue; an abort only adds a
				// GreaterThan result when the amplitude hit its limit.
				if (!output.Any()) return Obsaro.F2K.Driver.Model.Sequencing.PacketOutputNextAction.Continue;
				var abortReason = output.Select(item => new { Message = item, AbortStat = item as Message<AbortStatus> })
					.Where(t => t.AbortStat != null).Select(t => t.AbortStat.Data.AbortReason).ToList();
				if ((abortReason.Any() && abortReason.Contains(EAbortReasons.AmplitudeAtLimit))) {
					AddResult(TestPointIndex, 0.0, Obsaro.F6.Model.EResultOperation.GreaterThan);
				}
				return Obsaro.F2K.Driver.Model.Sequencing.PacketOutputNextAction.Continue;
			}

			internal Obsaro.F2K.Driver.Model.Sequencing.PacketOutputNextAction ProcessResultsForTestPoint(List<Obsaro.F2K.Driver.Messages.MessageBase> output) {
				// An empty output means the ramp packet produced nothing to judge, so it is
				// treated as a failure rather than as a missing result.
				if (output.Count == 0) throw new Exception("No output recorded after start of binary search.");
				var abortReason = output.Select(item => new { Message = item, AbortStat = item as Message<AbortStatus> })
					.Where(t => t.AbortStat != null).Select(t => t.AbortStat.Data.AbortReason).ToList();
				// Abort reasons take precedence over any Sense code or amplitude in the same
				// output. AmplitudeAtLimit is checked before NotEnoughOutputVoltage, so when both
				// appear the point is reported as GreaterThan. Any other abort reason records no
				// result for this point.
				if (abortReason.Any()) {
					if (abortReason.Contains(EAbortReasons.AmplitudeAtLimit)) {
						AddResult(TestPointIndex, 0.0, Obsaro.F6.Model.EResultOperation.GreaterThan);
					} else if (abortReason.Contains(EAbortReasons.NotEnoughOutputVoltage)) {
						// This means not enough ramp range, so fire event with 0.0 data and operator of less than.
						AddResult(TestPointIndex, 0.0, Obsaro.F6.Model.EResultOperation.LessThan);
					}
				} else {
					// With no abort, a Sense completion code is what separates a relay that
					// operated from a ramp that ran out of range.
					long senseCount = output.Select(item => new { Message = item, Tcc = item as Message<TestCompletionCode> })
						.Where(a => (a.Tcc != null && a.Tcc.Data.StatusCode == Obsaro.F2K.Driver.Enumerations.ECompletionStatusCodes.Sense))
						.Select(a => a.Tcc).Count();
					if (senseCount > 0) {
						Message<Amplitude32ValueRequest> amp = output.Select(item => new { Message = item, Amp = item as Message<Amplitude32ValueRequest> })
							.Where(a => a.Amp != null).Select(a => a.Amp).FirstOrDefault();
						if (amp == null) throw new Exception("No amplitude value available after ramp test.");
						// Amplitude arrives in units of 1/10000, so a raw 123456 is reported as
						// 12.3456. Only the first amplitude reply is used; a Sense completion code
						// must also be present, otherwise the point is reported as LessThan with
						// 0.0.
						AddResult(TestPointIndex, (amp.Data.Amplitude / 10000.0), Obsaro.F6.Model.EResultOperation.Normal);
					} else {
						// This means not enough ramp range, so fire event with 0.0 data and operator of less than.
						AddResult(TestPointIndex, 0.0, Obsaro.F6.Model.EResultOperation.LessThan);
					}
				}
				return Obsaro.F2K.Driver.Model.Sequencing.PacketOutputNextAction.Continue;
			}
		}
		#endregion 

		internal ResponseTestRampPulsedSequencer() { }

		/// <summary>
		/// Each action state becomes one test point, indexed in the order GetActionStates returns
		/// them. Each point is followed by its extended state, reset state and output-off, so the
		/// source is off before the next point's macro starts.
		/// </summary>
		internal Sequence BuildSequence(Test test, AddResultDelegate addResultDelegate) {
			var sequence = new Sequence();
			sequence.Append(PrepareForTest(test));
			if (test.GetActionStates().Count() == 1) {
				State prefaultState = test.GetPrefaultState();
				State actionState = test.GetActionState();
				State extendedState = test.GetExtendedState();
				State resetState = test.GetResetState();
				var testpointResult = new LocalTestPointResult(0, addResultDelegate);
				sequence.Append(BuildMacro(actionState, test, testpointResult));
				sequence.Append(BuildExtendedState(extendedState));
				sequence.Append(BuildResetState(resetState));
				sequence.Append(TurnOutputOff(test));
			} else {
				var testpointIndex = 0;
				foreach (State actionState in test.GetActionStates()) {
					State prefaultState = test.GetPrefaultState();
					State resetState = test.GetResetState();
					State extendedState = test.GetExtendedState();
					var testpointResult = new LocalTestPointResult(testpointIndex, addResultDelegate);
					sequence.Append(BuildMacro(actionState, test, testpointResult));
					sequence.Append(BuildExtendedState(extendedState));
					sequence.Append(BuildResetState(resetState));
					sequence.Append(TurnOutputOff(test));
					testpointIndex++;
				}
			}
			return sequence;
		}

		private Sequence BuildMacro(State actionState, Test test, LocalTestPointResult testPointResult) {
			var prefaultState = test.GetPrefaultState();
			var offsetState = test.GetOffsetState();

			var macroSequence = new Sequence();

			// Both flags are named opposite to what they test. prefaultStateDefined reads the
			// action state's offset, and offsetStateDefined reads the prefault state. They are
			// used consistently with that swap below.
			bool prefaultStateDefined = actionState.OffsetDefined;
			bool offsetStateDefined = (prefaultState != null) && (prefaultState.Duration > 0);
			var primarySource = actionState.GetPrimarySource();
			bool haveScenarios = false;

			var babyTccMessage = new Message<Obsaro.F2K.Driver.Messages.TestCompletionCode>(ELogicalNames.SmartSource, ELogicalNames.Computer, EMessageTypes.TestCompletionCode);
			babyTccMessage.Data.StatusCode = ECompletionStatusCodes.Sense;

			// timeRatio stretches durations when the common base frequency is below the reference.
			// For example, reference 60 over base 50 gives 1.2. A base of zero or one at or above
			// the reference leaves the ratio at 1.0, which also avoids dividing by zero.
			double timeRatio = ((test.CommonBaseFrequency > 0) && (test.CommonBaseFrequency < test.ReferenceFrequency))
				? ((double)(test.ReferenceFrequency) / (double)(test.CommonBaseFrequency))
				: 1.0;

			// The timeout is in milliseconds. The action duration is scaled by timeRatio, with a
			// 3000 ms margin, and each optional lead-in state adds its own scaled duration plus
			// 2000 ms. For example, a 1000 ms action with ratio 1.2 and no lead-in gives 1200 +
			// 3000 = 4200.
			int babyTimeout = (int)(actionState.Duration * timeRatio) + 3000;
			if (offsetStateDefined) babyTimeout += (int)(prefaultState.Duration * timeRatio) + 2000;
			if (prefaultStateDefined) babyTimeout += (int)(actionState.OffsetDuration * timeRatio) + 2000;

			#region Set the triggers and delays

			// TURN ON AND CONFIGURE THE SENSING FUNCTION.
			var trigger = new Message<SetTimerMode>(ELogicalNames.SmartSource);
			// Sensing is armed with a delay and an external event before any state runs, so the
			// Abort queued later can fire on sense.
			trigger.Data.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;
			macroSequence.AddMessage(trigger);

			var delayTrigger = new Message<SetSenseDelay>(ELogicalNames.SmartSource);
			delayTrigger.Data.Delay = actionState.Sense.Delay;
			macroSequence.AddMessage(delayTrigger);

			var externalTrigger = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
			externalTrigger.Data.ExternalEvent = actionState.Sense.Event;
			macroSequence.AddMessage(externalTrigger);
			#endregion

			#region Create and send state sequence (if necessary)
			if (offsetStateDefined) {
				// We must prepare for the testsequence by building and sending out the prefault state.
				macroSequence.Append(BuildPrefaultState(test));
				haveScenarios = true;
			}
			if (prefaultStateDefined && (offsetState.Duration > 0)) {
				// We must prepare for the testsequence by building and sending out the offset state.
				macroSequence.Append(BuildOffsetState(test, haveScenarios));
				haveScenarios = true;
			}

			if (haveScenarios) {
				// We need a delay so that state changes can be completed
				macroSequence.AddDelay(ELogicalNames.SmartSource, 200);
			}
			#endregion

			#region Build and send test sequence
			// Wait here until action state can assure completion.
			macroSequence.StartNewPacket("Start macro", 10000);
			macroSequence.AddCompleteRequest(ELogicalNames.SmartSource);

			// Set the magnitude, time and phase of source
			AppendAmplitudePhaseAndFrequency(macroSequence, actionState, true, false);

			// Wait for application of the state
			macroSequence.AddCompleteRequest(ELogicalNames.SmartSource);

			// Turn on the logical output of the source.
			macroSequence.StartNewPacket("Set amplitude and run ramp", babyTimeout,
				new ProcessRawOutput((cob, s) => !s.StartsWith("SMCO000CSD1015") && !s.Contains("CO0006SD0004SE") && !s.StartsWith("SMCO0006SD0004FS")),
				new Obsaro.F2K.Driver.Model.Sequencing.HandlePacketOutput(testPointResult.ProcessResultsForTestPoint));
			#endregion

			AppendLogicalOutput(macroSequence, actionState);

			// When no prefault or offset state ran, power is not yet on. It has to come up before
			// the ramp, and the delay lets it settle before sensing is armed.
			if (!haveScenarios) {
				AppendPowerOn(macroSequence, actionState);
				// We need a delay so that output can be turned on before sensing is armed.
				macroSequence.AddDelay(ELogicalNames.SmartSource, 200);
			}

			// This Abort clears the output when test has completed, its in the SmartSource instead of
			// the computer due to when it is executed.
			// Changed to SystemOutputOffAndFlushQueue (from the SystemOutputOff) due to need to stop
			// out going response on a potentially endless ramp.
			var abortMessage = new Message<Abort>(ELogicalNames.SmartSource);
			// Flushing the queue on sense stops the pulsed ramp from continuing to send output
			// after the relay has operated.
			abortMessage.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
			abortMessage.Data.Condition = EAbortConditions.IfSense;
			macroSequence.AddMessage(abortMessage);

			// ramp adjustment messages go here
			// Added because of PM652 that didn't end their ramps correctly (one source not ending).
			// In reality, could just reset the ramp here, however, this more closely mimics the REAPER that isn't
			// naturally ending the sources...
			foreach (Source source in actionState.GetActionSources()) {
				// Every source except the primary one is given a synonym, so the ramp commands
				// addressed to SmartSource drive only the primary source.
				if (source != primarySource) {
					var syn = new Message<SetSynonym>(source.Name);
					syn.Data.Synonym = ELogicalNames.StupidSource;
					macroSequence.AddMessage(syn);
				}
			}

			#region Binary Search
			// Adjust amplitude of Source by a given step until sense.
			var setAmp = new Message<SetAmplitude32>(ELogicalNames.SmartSource);
			setAmp.Data.Amplitude = primarySource.Ramp.InitialValue;
			macroSequence.AddMessage(setAmp);

			var pulsedRamp = new Message<PulsedAmplitude32RampRequest>(ELogicalNames.SmartSource);
			pulsedRamp.Data.MaxDuration = primarySource.Ramp.StepDuration.ToF2KCycles(primarySource.Parent.Parent.ReferenceFrequency);
			pulsedRamp.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
			pulsedRamp.Data.AmplitudeOffset = primarySource.OffsetState.Settings.Amplitude;
			pulsedRamp.Data.WaitAtOffset = primarySource.Ramp.DelayBetweenSteps.ToF2KCycles(primarySource.Parent.Parent.ReferenceFrequency);
			pulsedRamp.Data.AmplitudeStep = primarySource.Ramp.AmplitudeDelta;
			// The step count is set to 32767, so the ramp is ended by sense, the amplitude limit
			// or an abort rather than by running out of steps.
			pulsedRamp.Data.NumberOfSteps = 32767;
			pulsedRamp.Data.AmplitudeLimit = primarySource.Ramp.AmplitudeLimit;
			pulsedRamp.Data.InitialStep = primarySource.Ramp.InitialStep;
			macroSequence.AddMessage(pulsedRamp);

			// This amplitude query supplies the value that ProcessResultsForTestPoint reads as the
			// pickup amplitude.
			var queryAmp = new Message<Amplitude32ValueRequest>(ELogicalNames.SmartSource);
			macroSequence.AddMessage(queryAmp);

			#endregion

			#region abort any running ramps

			// The extra packet that stops the ramps is only needed when secondary sources may
			// still be running.
			if (actionState.GetActionSources().Count() > 1) {
				// More than one source available - set secondary sources to stop their ramps.
				macroSequence.StartNewPacket("Abort running ramp.", 1000);
				foreach (Source source in actionState.GetActionSources()) {
					var abortRampMessage = new Message<Abort>(ELogicalNames.Computer, source.Name);
					macroSequence.AddMessage(abortRampMessage);
				}
				macroSequence.AddCompleteRequest(primarySource.Name);
			}
			#endregion
			return macroSequence;
		}

		/// <summary>
		/// Requires a TestCompletionCode and an amplitude reply, and throws if either is absent. It
		/// returns true only when both are present.
		/// </summary>
		private bool ValidateRamp(List<MessageBase> output) {
			if (output.Count() == 0) throw new Exception("No output after ramp start.");
			var errorMessages = output.Select(item => new { Message = item, Tcc = item as Message<TestCompletionCode> })
				.Where(a => a.Tcc != null)
				.Select(a => a.Tcc);
			if (errorMessages.FirstOrDefault() == null) {
				throw new Exception("No TestCompletionCode after ramp start.");
			}
			if (!output.Select(item => new { Message = item, AmpVal = item as Message<Amplitude32ValueRequest> })
				.Where(a => a.AmpVal != null).Select(a => a.AmpVal).Any()) {
				throw new Exception("No amplitude value available after ramp test.");
			}
			return true;
		}
	}
}
