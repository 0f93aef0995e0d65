/*
 * Builds the command sequence for a response-time test that runs one timed macro per action state
 * and reports each measured time through a caller-supplied callback. BuildSequence prepares the
 * test, appends one BuildMacro result per action index and ends by turning the output off. Each
 * macro creates its own LocalTestPointResult. Its ValidateGoNoGo handler on the "Main macro"
 * packet records the completion code, and its VerifyAndProcessTimerValue handler on the timer-read
 * packet later combines that code with the returned timer value. The handlers therefore depend on
 * the go/no-go packet's output being processed before the timer packet's output.
 */
namespace Obsaro.F2K.Driver.Sequencers {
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
	using EActionType = Obsaro.F2K.Driver.Enumerations.EActionType;
	using Source = Obsaro.F2K.Driver.Model.Source;
	using State = Obsaro.F2K.Driver.Model.State;



	internal class ResponseTestMultipleSequencer : BaseSequencer {
		/// <summary>
		/// Receives the zero-based test point index, the timer value in seconds (0 when no sense
		/// occurred) and whether the point completed normally or timed out.
		/// </summary>
		internal delegate void AddResultDelegate(int testpoint, double timerValue, EResultOperation result);

		/// <summary>
		/// Throws when the test has no action states, after the preparation steps have already been
		/// appended. Every other case yields one macro per action state, in the order
		/// GetActionStates returns them.
		/// </summary>
		internal Sequence BuildSequence(Test test, AddResultDelegate resultsProcessor) {
			Sequence sequence = new Sequence();
			sequence.Append(PrepareForTestV2(test, false, true, true));

			State prefault = test.GetPrefaultState();
			List<State> actions = test.GetActionStates().ToList();
			State reset = test.GetResetState();

			if (actions.Count() == 0) {
				throw new ArgumentNullException("No actions defined for test.");
			}

			// Only the index is passed on, because BuildMacro re-reads the action state by
			// position. GetActionStates must therefore return the same order on every call.
			int testpoint = 0;
			foreach (State state in actions) {
				sequence.Append(BuildMacro(test, testpoint, resultsProcessor));
				testpoint++;
			}

			sequence.Append(TurnOutputOff(test));

			return sequence;
		}

		/// <summary>
		/// Returns a short sequence: a five-cycle delay synchronised to the reference zero
		/// crossing, then a timer value request. VerifyAndProcessTimerValue of the given test point
		/// is attached as the handler for that output.
		/// </summary>
		private Sequence GetTimerValue(LocalTestPointResult localTestPointResult) {
			Sequence result = new Sequence();

			var cycles = new Message<Delay>(ELogicalNames.Computer, ELogicalNames.All, MessageGroup.M64) { Data = { Cycles = 5, CycleType = ECycleTypes.ReferenceZeroCrossing } };
			var tvr = new Message<TimerValueRequest>(ELogicalNames.Computer, ELogicalNames.SmartSource, MessageGroup.M64);
			var stm = new Message<SetTimerMode>(ELogicalNames.Computer, ELogicalNames.SmartSource, MessageGroup.M64) { Data = { TimerMode = ETimerModes.SenseSetUsingDelayAndDuration } };
			var cr = new Message<CompleteRequest>(ELogicalNames.Computer, ELogicalNames.SmartSource, MessageGroup.M64);

			result.AddMessage(cycles, "Request timer value", 1000, "SMCO000CSD1004", localTestPointResult.VerifyAndProcessTimerValue);
			result.AddMessage(tvr);

			return result;
		}

		/// <summary>
		/// Holds the per-test-point state shared by the two packet handlers of one macro, so that
		/// results from different test points never mix.
		/// </summary>
		private class LocalTestPointResult {
			internal AddResultDelegate AddTestPointResult;

			internal int TestPoint { get; set; }
			internal int TimerValue { get; set; }
			internal ECompletionStatusCodes TestCompletionCode { get; set; }

			/// <summary>
			/// Takes the last TimerValueRequest message in the packet output. If the recorded
			/// completion code is NoSense, it reports a timeout with time 0. Otherwise it divides
			/// the raw value by 1,000,000, so a raw 250000 is reported as 0.25.
			/// </summary>
			internal PacketOutputNextAction VerifyAndProcessTimerValue(List<MessageBase> output) {
				Message<TimerValueRequest> timerValue = (
				                                        	from m in output.Select(o => new { o, m = o as Message<TimerValueRequest> })
				                                        	where m.m != null
				                                        	select m.m
				                                        ).Last();
				if (timerValue != null) {
					// TestCompletionCode is set by ValidateGoNoGo; if that handler has not run
					// yet, this compares against the enum's default value.
					if (TestCompletionCode == ECompletionStatusCodes.NoSense) {
						AddTestPointResult(TestPoint, 0, EResultOperation.TimeOut);
					} else {
						var seconds = (double)timerValue.Data.TimerValue / 1000000;
						AddTestPointResult(TestPoint, seconds, EResultOperation.Normal);
					}
					return PacketOutputNextAction.Continue;
				}
				else {
					throw new Exception("No timer value available.");
				}
			}

			/// <summary>
			/// Throws when the output is empty or holds no TestCompletionCode message. When several
			/// are present, only the first one is stored.
			/// </summary>
			internal PacketOutputNextAction ValidateGoNoGo(List<MessageBase> output) {
				if (output.Count == 0) {
					throw new Exception("No output after go/no go");
				}
				var tcc = (
				          	from tcci in output.Select(item => new {item, tcc = item as Message<TestCompletionCode>})
				          	where tcci.tcc != null
				          	select tcci.tcc
				          ).FirstOrDefault();

				if (tcc == null) {
					throw new Exception("No TestCompletionCode after go/no go.");
				} else {
					TestCompletionCode = tcc.Data.StatusCode;
				}

				return PacketOutputNextAction.Continue;
			}
		}
		/// <summary>
		/// Returns false, which ends waiting, as soon as an output line contains the given code
		/// string; the batch argument is not consulted.
		/// </summary>
		private bool ContinueTest(List<string> currentOutputBatch, string output) {
			return (!output.Contains("SMCO0006SD0002"));
		}
		/// <summary>
		/// Emits one complete test point in this order: initial synchronisation packets, an
		/// optional prefault, an optional offset, source setup, the main go/no-go macro, then
		/// either an immediate output-off and timer read or a timer read followed by extended,
		/// reset and output-off steps.
		/// </summary>
		private Sequence BuildMacro(Test test, int testpoint, AddResultDelegate processResult) {
			State prefault = test.GetPrefaultState();
			State action = test.GetActionStates().ToArray()[testpoint];
			State reset = test.GetResetState();
			LocalTestPointResult currentTestPoint = new LocalTestPointResult();
			currentTestPoint.TestPoint = testpoint;
			currentTestPoint.AddTestPointResult = processResult;

			Sequence sequence = new Sequence();

			bool hasOffsetState = action.OffsetDefined;
			// A prefault or reset state with zero duration is treated as absent.
			bool hasPrefaultState = prefault != null && prefault.Duration > 0;
			bool hasResetState = reset != null && reset.Duration > 0;
			// Set to true by whichever stage first synchronises the amplifiers and switches
			// outputs on, so that later stages skip repeating that sequence.
			bool optionToSkipSettingSourceEnabled = false;

			Source primarySource = action.GetPrimarySource();

			var sourceSynonym = new SynonymHelper(primarySource.Name, ELogicalNames.SmartSource);

			var ackResponse = new Message<CompleteRequest>(ELogicalNames.Master);

			var acknowledgeGo = new Message<TestCompletionCode>(ELogicalNames.SmartSource, ELogicalNames.Computer, MessageGroup.Response) { Data = { StatusCode = ECompletionStatusCodes.Sense } };


			// Budget for the main macro packet, built up from the state durations. For example,
			// action 1000, prefault 500 and offset 300 give 1000+7000+500+2000+300+2000 = 12800.
			var duration = action.Duration + 7000;
			if (hasPrefaultState) {
				duration += prefault.Duration + 2000;
			}
			if (hasOffsetState) {
				duration += action.OffsetDuration + 2000;
			}

			sequence.StartNewPacket("Wait for everything to be completed", 30000);
			sequence.AddCompleteRequest(ELogicalNames.Master);

			sequence.StartNewPacket("Start macro", 50);
			sequence.CurrentPacket.SendEndOfTransmission = false;

			sequence.AddSetSourceStateEnabled(ELogicalNames.Preset);
			sequence.AddSetSourceStateEnabled(ELogicalNames.SmartSource);
			sequence.AddSetSourceStateEnabled(ELogicalNames.StupidSource);

			var setTimerMode = new Message<SetTimerMode>(ELogicalNames.SmartSource) { Data = { TimerMode = ETimerModes.SenseSetUsingDelayAndDuration } };
			sequence.AddMessage(setTimerMode);

			var setExternalEvent = new Message<SetExternalEvent>(ELogicalNames.SmartSource) { Data = { ExternalEvent = action.Sense.Event } };
			sequence.AddMessage(setExternalEvent);

			sequence.AddCompleteRequest(ELogicalNames.SmartSource);

			var setZeroCrossing = new Message<SetZeroCrossing>(ELogicalNames.Master) { Data = { ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference } };
			sequence.AddMessage(setZeroCrossing);

			sequence.StartNewPacket("start macro part 2", 10);
			sequence.CurrentPacket.UseCompletionCodeToStopWaitingForOutput = true;

			var resetTimer = new Message<ResetTimer>(ELogicalNames.SmartSource);
			sequence.AddMessage(resetTimer);

			sequence.AddDelay(ELogicalNames.All, 50);

			sequence.AddCompleteRequest(ELogicalNames.Master);

			if (hasPrefaultState) {
				// Per-source messages are addressed by source name and are sent between Revert and
				// SetSynonym, while messages to SmartSource come after SetSynonym.
				sourceSynonym.Revert(sequence);

				sequence.StartNewPacket("Prefault", -1).SendEndOfTransmission = false;
				AppendLogicalOutput(sequence, prefault);

				foreach (Source prefaultSource in prefault.Sources) {
					var setAmplitude32 = new Message<SetAmplitude32>(prefaultSource.Name) { 
						Data = { Amplitude = prefaultSource.IsCurrent ? prefaultSource.Settings.Current ?? 0 : prefaultSource.Settings.Voltage ?? 0 } 
					};
					sequence.AddMessage(setAmplitude32);

					// DC sources never get phase or frequency messages. Frequency is sent only
					// when it differs from the test's reference frequency.
					if (prefaultSource.Settings.Phase != null && !prefaultSource.IsDirectCurrent) {
						var setPhase = new Message<SetPhase>(prefaultSource.Name) { Data = { Phase = prefaultSource.Settings.Phase ?? 0 } };
						sequence.AddMessage(setPhase);
					}

					if (prefaultSource.Settings.CalculatedFrequency != prefaultSource.Parent.Parent.ReferenceFrequency && !prefaultSource.IsDirectCurrent) {
						var setFrequency32 = new Message<SetFrequency32>(prefaultSource.Name) { Data = { Frequency = prefaultSource.Settings.CalculatedFrequency } };
						sequence.AddMessage(setFrequency32);
					}
				}

				var synchronize = new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } };
				sequence.AddMessage(synchronize);

				sequence.AddSetSystemOutputOn(ELogicalNames.Master);
				sequence.AddSetSourceStateOn(ELogicalNames.Preset);
				sequence.AddSetSourceStateOn(ELogicalNames.PD);

				sequence.AddCompleteRequest(ELogicalNames.All);
				optionToSkipSettingSourceEnabled = true;

				// The prefault duration is converted to cycles at the action's reference frequency
				// and held by a delay, so the action starts only after the prefault has run its
				// full length.
				sequence.AddDelay(ELogicalNames.All, prefault.Duration.ToF2KCycles(action.Parent.ReferenceFrequency));
				sequence.AddCompleteRequest(ELogicalNames.All);
			}
			if (hasOffsetState) {
				sequence.StartNewPacket("Offset", -1).SendEndOfTransmission = false;
				AppendLogicalOutput(sequence, test.GetOffsetState());

				sourceSynonym.Revert(sequence);

				// Frequency-varying tests change only the primary source's frequency during the
				// offset; the other branch sets amplitude and phase for every action source.
				if (test.IsFrequencyVaryingTest) {
					var setFrequency32 = new Message<SetFrequency32>(primarySource.Name) { Data = { Frequency = primarySource.OffsetState.Settings.CalculatedFrequency } };
					sequence.AddMessage(setFrequency32);
				} else {
					foreach (Source offsetSource in action.Sources) {
						var setAmplitude32 = new Message<SetAmplitude32>(offsetSource.Name) {
						    Data = { Amplitude = offsetSource.IsCurrent ? offsetSource.Offset.Current ?? 0 : offsetSource.Offset.Voltage ?? 0 }
						};
						sequence.AddMessage(setAmplitude32);

						if (offsetSource.Offset.Phase != null && !offsetSource.IsDirectCurrent) {
							var setPhase = new Message<SetPhase>(offsetSource.Name) { Data = { Phase = offsetSource.Offset.Phase ?? 0 } };
							sequence.AddMessage(setPhase);
						}

						if ((offsetSource == primarySource) && !offsetSource.IsDirectCurrent)
						{
							if (hasOffsetState && offsetSource.OffsetState.Settings.CalculatedFrequency != offsetSource.Parent.Parent.ReferenceFrequency) {
								// The offset frequency is skipped when a prefault already left the
								// primary source at the same frequency, so an identical value is
								// not sent twice.
								if (!hasPrefaultState || (hasPrefaultState && offsetSource.PrefaultState.Settings.CalculatedFrequency != offsetSource.OffsetState.Settings.CalculatedFrequency)) {
									var setFrequency32 = new Message<SetFrequency32>(offsetSource.Name) { Data = { Frequency = offsetSource.OffsetState.Settings.CalculatedFrequency } };
									sequence.AddMessage(setFrequency32);
								}
							}
						}
					}
				}

				sourceSynonym.SetSynonym(sequence, ELogicalNames.SmartSource);

				if (!optionToSkipSettingSourceEnabled) {
					var synchronize = new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } };
					sequence.AddMessage(synchronize);
					sequence.AddSetSystemOutputOn(ELogicalNames.Master);
					sequence.AddSetSourceStateOn(ELogicalNames.Preset);
					sequence.AddSetSourceStateOn(ELogicalNames.PD);
					sequence.AddCompleteRequest(ELogicalNames.All);
					optionToSkipSettingSourceEnabled = true;
				}

				// A duration that converts to zero cycles adds no delay.
				int offsetDuration = (action.OffsetDuration).ToF2KCycles(test.ReferenceFrequency); 
				if (offsetDuration > 0) {
					sequence.AddDelay(ELogicalNames.All, offsetDuration);
				}
			}

			// Reached with sources still unset only when neither the prefault nor the offset stage
			// ran.
			if (!optionToSkipSettingSourceEnabled) {
				sequence.StartNewPacket("Setting sources", 10);
				sourceSynonym.Revert(sequence);

				foreach (Source a in action.GetNonActionSources()) {
					// In frequency-varying tests, sources whose action type is Amplitude or
					// SystemMultiplier keep their current amplitude and phase.
					if (!test.IsFrequencyVaryingTest || !((a.Action.Type == Source.ESourceAction.Amplitude) || (a.Action.Type == Source.ESourceAction.SystemMultiplier))) {
						var setAmplitude32 = new Message<SetAmplitude32>(a.Name) { Data = { Amplitude = a.Settings.Amplitude } };
						sequence.AddMessage(setAmplitude32);
					}
				}

				foreach (Source a in action.Sources) {
					if ((!test.IsFrequencyVaryingTest || !((a.Action.Type == Source.ESourceAction.Amplitude) || (a.Action.Type == Source.ESourceAction.SystemMultiplier))) && (!a.IsDirectCurrent) && a.Settings.Phase != null) {
						// AC sources without a phase setting are skipped.
						var setPhase = new Message<SetPhase>(a.Name) { Data = { Phase = a.Settings.Phase.Value } };
						sequence.AddMessage(setPhase);
					}
				}
			}

			sourceSynonym.SetSynonym(sequence, ELogicalNames.SmartSource);

			// After a prefault or offset, a frequency action must move the primary source to its
			// action frequency before the main macro starts.
			if ((hasOffsetState || hasPrefaultState) && action.Action == EActionType.Frequency) {
				sequence.StartNewPacket("Setting frequency", 10);

				var setFrequency32 = new Message<SetFrequency32>(ELogicalNames.SmartSource) { Data = { Frequency = action.GetPrimarySource().Settings.CalculatedFrequency } };
				sequence.AddMessage(setFrequency32);
			}

			Message<ReplaceLogicOutput>[] logicalOutputMessages = BuildLogicOutputSetting(action.Sources).ToArray();
			sequence.AddMessages(logicalOutputMessages);

			// The packet waits up to the computed duration, stops early through ContinueTest, and
			// its output is handed to ValidateGoNoGo to record the completion code.
			sequence.StartNewPacket("Main macro", duration, ContinueTest, currentTestPoint.ValidateGoNoGo);


			// With no prefault or offset, the timer is reset here because no earlier stage has
			// done so, and a short settle delay follows.
			if (!hasPrefaultState && !hasOffsetState) {
				var resetTimer1 = new Message<ResetTimer>(ELogicalNames.SmartSource);
				sequence.AddMessage(resetTimer1);
			}

			if (!hasOffsetState && !hasPrefaultState) {
				sequence.AddDelay(ELogicalNames.All, 50);
				sequence.AddCompleteRequest(primarySource.Name);

				if (action.Action != EActionType.Phase && !test.UsesFX) {
					// A null phase counts as 0, so only sources with a non-zero phase are
					// adjusted. Phase actions and FX tests skip this step.
					List<Source> sources = action.GetActionSources().Where(x => (x.Settings.Phase ?? 0) != 0).ToList();
					if (sources.Any()) {

						sourceSynonym.Revert(sequence);

						foreach (Source source in sources) {
							var setPhase = new Message<SetPhase>(source.Name) { Data = { Phase = source.Settings.Phase ?? 0 } };
							sequence.AddMessage(setPhase);
						}
						sourceSynonym.SetSynonym(sequence, ELogicalNames.SmartSource);
					}
				}
			}

			// Queued so that a sense on the timing source turns system output off and flushes the
			// queue.
			var abort1 = new Message<Obsaro.F2K.Driver.Messages.Abort>(ELogicalNames.SmartSource) { Data = { AbortType = EAbortTypes.SystemOutputOffAndFlushQueue, Condition = EAbortConditions.IfSense } };
			sequence.AddMessage(abort1);

			sequence.AddCompleteRequest(ELogicalNames.SmartSource);

			var setTimerMode1 = new Message<SetTimerMode>(ELogicalNames.SmartSource) { Data = { TimerMode = ETimerModes.TripStop } };
			sequence.AddMessage(setTimerMode1);

			// Only sources whose amplitude changed are updated: the primary source through
			// SmartSource, and other sources only when they are not action sources.
			foreach (Source source in action.Sources) {
				if (source.AmplitudeHasChangedSincePreviousState()) {
					if (source == primarySource) {
						var setAmplitude32 = new Message<SetAmplitude32>(ELogicalNames.SmartSource) { Data = { Amplitude = source.Settings.Amplitude } };
						sequence.AddMessage(setAmplitude32);
					} else if (!source.IsActionSource) {
						var setAmplitude32 = new Message<SetAmplitude32>(source.Name) { Data = { Amplitude = source.Settings.Amplitude } };
						sequence.AddMessage(setAmplitude32);
					}
				}
			}

			List<Source> phaseChangedSource = action.Sources.Where(x => x.PhaseHasChangedSincePreviousState()).ToList();
			if (phaseChangedSource.Any()) {
				sourceSynonym.Revert(sequence);

				foreach(Source source in phaseChangedSource) {
					var setPhase = new Message<SetPhase>(source.Name) { Data = { Phase = source.Settings.Phase ?? 0 } };
					sequence.AddMessage(setPhase);
				}
				sourceSynonym.SetSynonym(sequence, ELogicalNames.SmartSource);

			}
			// Outputs are switched on here only if neither the prefault nor the offset stage did
			// it, so in every path they are on before the timer starts.
			if (!optionToSkipSettingSourceEnabled) {
				var synchronize = new Message<Synchronize>(ELogicalNames.All) { Data = { SynchronizationType = ESynchronizationType.Amplifier } };
				sequence.AddMessage(synchronize);
				sequence.AddSetSystemOutputOn(ELogicalNames.Master);
				sequence.AddSetSourceStateOn(ELogicalNames.Preset);
				sequence.AddSetSourceStateOn(ELogicalNames.PD);
				sequence.AddCompleteRequest(ELogicalNames.All);
				optionToSkipSettingSourceEnabled = true;
			}

			var setTimerStart = new Message<SetTimerStart>(ELogicalNames.SmartSource) { Data = {StartCondition = ETimerStartConditions.NextReferenceZero}};
			sequence.AddMessage(setTimerStart);
			// The duration in cycles is cast to short without a check, so values above 32767 wrap;
			// for example, 40000 becomes -25536.
			var goNoGoRequest = new Message<GoNoGoRequest>(ELogicalNames.SmartSource) { Data = { MaxDuration = (short)action.DurationInCycles, TestMode = ETestModes.AllErrorsSenseAndAborting } };
			sequence.AddMessage(goNoGoRequest);

			var setSystemOutput = new Message<SetSystemOutput>(ELogicalNames.Master) { Data = { OutputState = EOutputStates.Off } };
			sequence.AddMessage(setSystemOutput);

			// Without extended or reset states, the test point ends here, so the Preset source is
			// switched off in a separate packet.
			if (!test.HasExtendedState && !test.HasResetState) {

				sequence.AddCompleteRequest(ELogicalNames.Master);

				sequence.StartNewPacket("Set sources", 0);
				sequence.AddSetSourceStateOff(ELogicalNames.Preset);

			}

			sequence.AddSetSourceStateEnabled(ELogicalNames.SmartSource);
			sequence.AddSetSourceStateEnabled(ELogicalNames.StupidSource);

			sequence.AddCompleteRequest(ELogicalNames.Master);

			// The handler is attached to whatever packet is current after the timer request and
			// mode messages are appended, so that packet's output carries the timer value.
			if (!test.HasExtendedState && !test.HasResetState) {
				sequence.Append(TurnOutputOff(test));

				sequence.Append(GetTimerValue(primarySource.Name));
				var setTimerMode2 = new Message<SetTimerMode>(ELogicalNames.Computer, primarySource.Name, MessageGroup.M64) { Data = { TimerMode = ETimerModes.SenseSetUsingDelayAndDuration } };
				sequence.AddMessage(setTimerMode2);
				sequence.CurrentPacket.PacketOutputHandler = currentTestPoint.VerifyAndProcessTimerValue;
			}
			else {
				// The timer is read before the extended and reset states run. The reset state is
				// appended only when its duration is positive, even if test.HasResetState is true.
				sequence.Append(GetTimerValue(primarySource.Name));
				sequence.CurrentPacket.PacketOutputHandler = currentTestPoint.VerifyAndProcessTimerValue;

				sequence.Append(BuildExtendedState(action));
				if (hasResetState) {
					sequence.Append(BuildResetState(reset));
				}
				sequence.Append(TurnOutputOff(test));
			}
			return sequence;
		}
	}
}
