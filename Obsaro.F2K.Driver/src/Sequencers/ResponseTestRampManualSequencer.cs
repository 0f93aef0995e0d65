/*
 * Builds the command sequences for a ramp test whose output value the operator changes while the
 * test runs. BuildBeginOfSequence covers preparation, prefault, offset and sense setup.
 * StartManualRamp starts a go request with no time limit, ChangeTestValue flushes the queue and
 * restarts with a new frequency or amplitude, and BuildEndOfSequence restores the extended and
 * reset states and switches output off. Every long wait is bounded by a raw-data predicate that
 * also checks a cancellation delegate supplied by the caller.
 */
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using System;

namespace Obsaro.F2K.Driver.Sequencers
{
    /// <summary>
    /// This sequencer is used for manually controlled ramp tests, where the operator changes
    /// the output value while the test is running.
    /// </summary>
    internal class ResponseTestRampManualSequencer : BaseSequencer
    {
        #region Delegates

        /// <summary>
        /// Checked inside every wait predicate in this class; once it returns true, the predicate
        /// is false and the wait ends.
        /// </summary>
        internal delegate Boolean IsTestCancelledByUser();

        #endregion Delegates

        #region Internal Methods
        internal Sequence StartManualRamp(Test test, double value, IsTestCancelledByUser isCancelled)
        {
            State action = test.GetActionState();
            Sequence sequenceToReturn = new Sequence();

            // One hour in milliseconds (60 × 60 × 1000), the longest time the go request may wait
            // for its reply.
            int startRampWaitTime = 3600000;
            /*
             * these sources are used for CT determine, this should be after the 
             * system ratio corrected system nominal data is set
             */
            foreach (Source item in action.GetActionSources())
            {
                // Every action source except the primary one is given the StupidSource synonym
                // before the logical output is set.
                if (!item.IsPrimarySource)
                {
                    Message<SetSynonym> stupidSource = new Message<SetSynonym>(item.Name);
                    stupidSource.Data.Synonym = ELogicalNames.StupidSource;
                    sequenceToReturn.AddMessage(stupidSource);
                }
            }

            AppendLogicalOutput(sequenceToReturn, action);

            Message<GoNoGoRequest> goMessage = new Message<GoNoGoRequest>(ELogicalNames.SmartSource);
            goMessage.Data.MaxDuration = 0;//0 means infinity

            goMessage.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            // The wait lasts up to startRampWaitTime. Its predicate stays true while the raw text
            // does not start with the listed prefix and the user has not cancelled.
            sequenceToReturn.AddMessage(goMessage, "Start manual ramp.", startRampWaitTime, (cob, s) => !s.StartsWith("SMCO0006SD0002SE") && !isCancelled.Invoke());


            // After the go request returns, an abort sent to all units with the Always condition
            // flushes the queue.
            Message<Abort> abort = new Message<Abort>(ELogicalNames.All);
            abort.Data.AbortType = EAbortTypes.FlushQueue;
            abort.Data.Condition = EAbortConditions.Always;
            sequenceToReturn.AddMessage(abort);


            return sequenceToReturn;
        }

        /// <summary>
        /// Flushes the queue, waits for the smart source to complete, then writes value as a
        /// frequency when the action type is Frequency and as an amplitude otherwise. It then
        /// issues a new go request with no time limit and finally sets the master's system output
        /// off.
        /// </summary>
        internal Sequence ChangeTestValue(Test test, int value, IsTestCancelledByUser isCancelled)
        {
            Sequence sequence = new Sequence();
            int endOfRampWaitTime = 3600000;

            Message<Abort> abort = new Message<Abort>(ELogicalNames.All);
            abort.Header.MessageType = EMessageTypes.InstantCommand;//don't sync
            abort.Data.AbortType = EAbortTypes.FlushQueue;
            abort.Data.Condition = EAbortConditions.Always;
            // Sent as an instant command so that it is not synchronised. The wait is limited to
            // 1000 and ends when the raw text ends with the listed suffix or when the user
            // cancels.
            sequence.AddMessage(abort, "Change value based on user input - 1.", waitFor: 1000, processRawData: (cob, s) => !s.EndsWith("CO0006SD0002AB") && !isCancelled.Invoke());

            Message<CompleteRequest> completeRequest = new Message<CompleteRequest>(ELogicalNames.SmartSource);
            // The complete request may wait up to one hour, the same limit used for starting the
            // ramp.
            sequence.AddMessage(completeRequest, "Change value based on user input - 2.", endOfRampWaitTime, (cob, s) => !s.EndsWith("CO0006SD0002SE") && !isCancelled.Invoke());

            State action = test.GetActionState();
            Source source = action.GetPrimarySource();
            if (action.Action == EActionType.Frequency)
            {
                Message<SetFrequency32> setFrequency = new Message<SetFrequency32>(ELogicalNames.SmartSource);
                setFrequency.Data.Frequency = value;
                sequence.AddMessage(setFrequency);
            }
            else
            {
                Message<SetAmplitude32> setAmplitude = new Message<SetAmplitude32>(ELogicalNames.SmartSource);
                setAmplitude.Data.Amplitude = value;
                sequence.AddMessage(setAmplitude);
            }

            Message<GoNoGoRequest> goMessage = new Message<GoNoGoRequest>(ELogicalNames.SmartSource);
            goMessage.Data.MaxDuration = 0;//0 means infinity
            goMessage.Data.TestMode = ETestModes.AllErrorsSenseAndAborting;
            sequence.AddMessage(goMessage);

            Message<SetSystemOutput> systemOutput = new Message<SetSystemOutput>(ELogicalNames.Master);
            systemOutput.Data.OutputState = EOutputStates.Off;
            sequence.AddMessage(systemOutput);

            return sequence;
        }


        internal Sequence BuildBeginOfSequence(Test test, IsTestCancelledByUser isCancelled)
        {
            Sequence sequence = new Sequence();

            sequence.Append(PrepareForTest(test, false));
            State action = test.GetActionState();
            State prefaultState = test.GetPrefaultState();
            State resetState = test.GetResetState();
            State extendedState = test.GetExtendedState();


            // Checked only after PrepareForTest has been appended. The exceptions match those of
            // the double-smooth sequencer: null action, or an action with no sources.
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }

            if (action.Sources.Count == 0)
            {
                throw new ArgumentOutOfRangeException("action.Sources", "No sources defined for action.");
            }


            sequence.Append(BuildPrefaultAndOffset(test, isCancelled));

            return sequence;
        }

        /// <summary>
        /// When the test has neither a reset nor an extended state, an empty sequence is returned,
        /// and this method then sends no abort and no output-off.
        /// </summary>
        internal Sequence BuildEndOfSequence(Test test, IsTestCancelledByUser isCancelled)
        {
            Sequence sequence = new Sequence();

            State resetState = test.GetResetState();
            State extendedState = test.GetExtendedState();

            Message<Abort> abort = new Message<Abort>(ELogicalNames.All);
            abort.Header.MessageType = EMessageTypes.InstantCommand;//don't sync
            abort.Data.AbortType = EAbortTypes.FlushQueue;
            abort.Data.Condition = EAbortConditions.Always;
            if (resetState != null || extendedState != null)
            {
                // The abort wait is limited to 1000 and ends on the listed reply suffix or on user
                // cancellation, before the extended and reset states are appended.
                sequence.AddMessage(abort, "End of Sequence", waitFor: 1000, processRawData: (cob, s) => !s.EndsWith("CO0006SD0002AB") && !isCancelled.Invoke());

                sequence.Append(BuildExtendedState(extendedState));

                sequence.Append(BuildResetState(resetState));

                sequence.Append(TurnOutputOff(test));
            }

            return sequence;
        }

        #endregion Internal Methods

        #region Private Methods

        /// <summary>
        /// The offset state is always built here, even when no offset is defined, which differs
        /// from the double-smooth macro. The flag passed to it is true only when the prefault step
        /// ran.
        /// </summary>
        private Sequence BuildPrefaultAndOffset(Test test, IsTestCancelledByUser isCancelled)
        {
            //unify prefault (if any) with the rest of the sequence
            State prefaultState = test.GetPrefaultState();
            State action = test.GetActionState();
            State resetState = test.GetResetState();
            Sequence sequence = new Sequence();

            bool offsetDefined = action.OffsetDefined;
            bool prefaultStateDefined = prefaultState != null && prefaultState.Duration > 0;
            bool resetStateDefined = resetState != null && resetState.Duration > 0;
            bool prefaultPreparedForTest = false;
            var offsetDuration = action.OffsetDuration;
            // prefault is defined
            if (prefaultStateDefined)
            {
                sequence.Append(BuildPrefaultState(test, prefaultPreparedForTest, false, true, true));
                prefaultPreparedForTest = true;
            }
            //offset
            sequence.Append(BuildOffsetState(test, prefaultPreparedForTest, true));
            prefaultPreparedForTest = true;

            //ensure amplifiers have correct settings
            Message<Synchronize> synchronizeMessage = new Message<Synchronize>(ELogicalNames.All);
            synchronizeMessage.Data.SynchronizationType = ESynchronizationType.Amplifier;
            // Waits up to 5000 milliseconds for amplifier synchronisation across all units before
            // the sense event is set.
            sequence.AddMessage(synchronizeMessage, "Synchronize", 5000);//5 seconds

            Message<SetTimerMode> timerModeMessage = new Message<SetTimerMode>(ELogicalNames.SmartSource);
            timerModeMessage.Data.TimerMode = ETimerModes.SenseSetUsingDelayAndDuration;

            Message<SetExternalEvent> setEvent = new Message<SetExternalEvent>(ELogicalNames.SmartSource);
            // Arms the action's own sense event, whereas the double-smooth ramp arms the opposite
            // edge.
            setEvent.Data.ExternalEvent = action.Sense.Event;
            sequence.AddMessage(setEvent);

            sequence.AddCompleteRequest(ELogicalNames.Master);// to ensure master is PoweredOn before continue, no sync is needed


            return sequence;
        }

        #endregion Private Methods
    }
}
