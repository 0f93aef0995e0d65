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

namespace Obsaro.F2K.Driver.Sequencers
{
	internal class ResponseTestRampTimedSmoothSequencer : BaseSequencer
	{
		internal ResponseTestRampTimedSmoothSequencer()
		{
		}

		internal Sequence BuildSequence(Test test)
		{
			var sequence = new Sequence();
			const bool displayOffState = true;

			var action = test.GetActionState();
			var prefault = test.GetPrefaultState(); // Okay to be null
			var reset = test.GetResetState();
			var extended = test.GetExtendedState();

			// action must exist with at least one source, because BuildMacro reads its primary
			// source and ramp settings.
			if (action == null)
				throw new ArgumentNullException("action");

			if (action.Sources.Count == 0)
				throw new ArgumentOutOfRangeException("action.Sources", "No sources defined for action.");

			// Order matters: the macro must run before the reset state and the final output-off.
			sequence.Append(PrepareForTest(test, displayOffState));
			sequence.Append(BuildMacro(test));
			sequence.Append(BuildExtendedState(extended));
			sequence.Append(BuildResetState(reset));
			sequence.Append(TurnOutputOff(test));

			return sequence;
		}

		/// <summary>
		/// Builds a timed smooth ramp.  This is accomplished by:
		///  (0) Send initial timing state
		///  (1) (Optionally) Apply prefault (if passed in as non-null)
		///  (2) (Optionally) Apply timers as an offset
		///  (*) Response to event at offset start
		///  (3) Setup timed smooth ramp
		///  (4) Start ramp
		///  (5) Wait until ramp has completed
		///  (6) Send 0/3000/0/3000.
		///
		/// </summary>
		private Sequence BuildMacro(Test test)
		{
			var prefault = test.GetPrefaultState();
			var action = test.GetActionState();
			var sequence = new Sequence();
			var actionDelayDefined = action.OffsetDefined;
			// A prefault with zero or negative duration is treated as absent.
			var hasPrefault = prefault != null && prefault.Duration > 0;
			var firstPacketSent = false;

			var source = action.GetPrimarySource();

			var rampingCompletedMessage = new Message<TestCompletionCode>(ELogicalNames.SmartSource, ELogicalNames.Computer, EMessageTypes.AbortAndRampComplete);
			rampingCompletedMessage.Data.StatusCode = ECompletionStatusCodes.Sense;

			// 2 seconds is an arbitrary amount - a delay is built into the protocol
			// 3 seconds is an arbitrary amount - this protects against excessively
			// long ramp durations which insereally shouldn't be sent
			var maximumExpectedTestDuration = action.Duration + 3000 + (hasPrefault ? (prefault.Duration + 2000) : 0) + (action.OffsetDefined ? (action.OffsetDuration + 2000) : 0);

			if (hasPrefault)
			{
				sequence.Append(BuildPrefaultState(test));
				firstPacketSent = true;
			}

			if (actionDelayDefined)
			{
				sequence.Append(BuildOffsetState(test, firstPacketSent, false));
				var setupExternalMessage = new Message<SetExternalEvent>(ELogicalNames.Master);
				setupExternalMessage.Data.ExternalEvent = action.Sense.Event;
				sequence.AddMessage(setupExternalMessage);
				firstPacketSent = true;
			}

			// The response filter drops replies starting with the two listed prefixes; everything
			// else reaches HandleRampOut. The packet timeout is maximumExpectedTestDuration, e.g.
			// a 5000 ms ramp with a 1000 ms prefault and no offset allows 5000 + 3000 + 1000 +
			// 2000 = 11000 ms.
			sequence.StartNewPacket("Run ramp",
									maximumExpectedTestDuration,
									(cob, s) => !s.StartsWith("SMCO000CSD1016") && !s.StartsWith("SMCO0006SD0004FS"),
									HandleRampOut);

			AppendLogicalOutput(sequence, action);

			// Power-on is sent only when neither prefault nor offset state ran first, since those
			// states already start the outputs.
			if (!firstPacketSent)
			{
				AppendPowerOn(sequence, action);
			}
			// Make sure all outputs get turned off (the first function does this by usingAbortType.SystemOutputOffAndFlushQueue)
			var stopMessage = new Message<Abort>(ELogicalNames.SmartSource);
			stopMessage.Data.AbortType = EAbortTypes.SystemOutputOffAndFlushQueue;
			stopMessage.Data.Condition = EAbortConditions.IfSense;
			sequence.AddMessage(stopMessage);

			sequence.AddCompleteRequest(ELogicalNames.SmartSource);

			// Setting the channel to activate on trip stop means that subsequent SetSource requests will turn off the output
			// of the modules after a trip - we need to respond to input hardware before doing so!
			var setTripMessage = new Message<SetTimerMode>(ELogicalNames.SmartSource);
			setTripMessage.Data.TimerMode = ETimerModes.TripStop;
			sequence.AddMessage(setTripMessage);

			// When the test is a ResponseTestRampTimedSmooth the external event is not set here;
			// it is set only in the offset step above, if an offset is defined.
			if(!(((GenericResponseTest)test.Source).ResponseTest is ResponseTestRampTimedSmooth))
			{
				var setupExternalMessage = new Message<SetExternalEvent>(ELogicalNames.Master);
				setupExternalMessage.Data.ExternalEvent = action.Sense.Event;
				sequence.AddMessage(setupExternalMessage);
			}

			// Be sure all responders are ready for the test begin to start
			var syncMessage = new Message<Synchronize>(ELogicalNames.All);
			syncMessage.Data.SynchronizationType = ESynchronizationType.Communications;
			sequence.AddMessage(syncMessage);

			var rampMessage = new Message<PulsedFrequency32RampRequest>(ELogicalNames.SmartSource);
			rampMessage.Data.MaxDuration = source.Ramp.StepDuration;
			rampMessage.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
			rampMessage.Data.FrequencyOffset = source.Ramp.TimerStart;
			// The ramp's wait at the limit is sent as a cycle count derived from the test's
			// reference frequency and truncated to ushort, so long waits wrap rather than fail.
			rampMessage.Data.WaitAtOffset = (ushort)source.Ramp.MaxOnTimeAtRampLimit.ToF2KCycles(source.Parent.Parent.ReferenceFrequency);
			rampMessage.Data.FrequencyStep = source.Ramp.AmplitudeDelta;
			rampMessage.Data.NumberOfSteps = source.Ramp.NumberOfSteps.Value;
			rampMessage.Data.FrequencyLimit = source.Ramp.AmplitudeLimit;
			rampMessage.Data.InitialStep = source.Ramp.InitialStep;
			sequence.AddMessage(rampMessage);

			// A slower way to pick up "RampComplete" - you can get this directly from the tripcount when
			// using a timed ramp.

			if (((GenericResponseTest)test.Source).ResponseTest is ResponseTestRampTimedSmooth)
			{
				// Set the channel to activate on sense set, to say the ramp did indeed operate as expected
				var setSenseMessage = new Message<SetTimerMode>(ELogicalNames.SmartSource);
				setSenseMessage.Data.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;
				sequence.AddMessage(setSenseMessage);
			}
			
			var getTimerMessage = new Message<TimerValueRequest>(ELogicalNames.SmartSource);
			sequence.AddMessage(getTimerMessage);

			var amplitudeMessage = new Message<Frequency32ValueRequest>(ELogicalNames.SmartSource);
			sequence.AddMessage(amplitudeMessage);

			return sequence;
		}

		protected PacketOutputNextAction HandleRampOut(List<MessageBase> output)
		{
			if (output.Count == 0)
				throw new Exception("No output after ramp start.");

			// Only the first TestCompletionCode in the output is inspected; later ones are
			// ignored.
			var completionCode = (from item in output let code = item as Message<TestCompletionCode> where code != null select code).FirstOrDefault();
			if(completionCode == null)
				throw new Exception("No TestCompletionCode after ramp start.");

			// The frequency read-back must be present for the ramp packet to count as complete.
			var amplitudeMessage = (from item in output let amp = item as Message<Frequency32ValueRequest> where amp != null select amp).FirstOrDefault();
			if (amplitudeMessage == null)
				throw new Exception("No amplitude value available after ramp test.");

			return PacketOutputNextAction.Continue;
		}
	}
}
