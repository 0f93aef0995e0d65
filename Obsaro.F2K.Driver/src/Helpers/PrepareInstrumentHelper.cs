/*
 * Builds the message sequences that bring the instrument into a known state and read back its
 * configuration. InitializeInstrument, Abort, TakeControl and ResetSourcesAndTimer return a
 * Sequence without running it, so the caller decides when to send it. SetMasterInstrument and
 * DetermineCurrentConfiguration run their own sequences. The private Validate methods are handed
 * to AddMessage as reply checks: each throws an F2KDriverException when the expected reply type is
 * missing, and otherwise returns Continue. DetermineCurrentConfiguration starts from
 * InitializeInstrument and then issues further requests depending on which boards the instrument
 * reports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Exceptions;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Model.Instrument;
using Obsaro.F2K.Driver.Model.Sequencing;

namespace Obsaro.F2K.Driver.Helpers
{
    /// <summary>
    /// Stateless: every method builds its messages afresh, so calls do not depend on one another
    /// except where DetermineCurrentConfiguration appends InitializeInstrument.
    /// </summary>
    internal static class PrepareInstrumentHelper
    {
        #region ValidateInitialize

        /// <summary>
        /// Reply check for the initialize request; it throws when the reply list is empty or holds
        /// no CompleteRequest message.
        /// </summary>
        static PacketOutputNextAction ValidateInitialize(List<MessageBase> output)
        {
            // An empty list is reported as "does not respond", kept apart from the wrong-reply
            // case below. A null list is not checked here, unlike ValidateBatteryStatusRequest.
            if (output.Count < 1)
                throw F2KDriverException.InitializationUnsuccesfulInstrumentDoesNotRespond;
            // Counts the replies that cast to Message<CompleteRequest>. Any number from one
            // upwards passes; replies of other types are ignored rather than rejected.
            if (output.Select(msg => new { msg, request = msg as Message<CompleteRequest> }).Where(a => (a.request != null)).Select(a => a.request).ToList().Count < 1)
                throw F2KDriverException.InitializationUnsuccesfulUnexpectedResponseFromInstrument;
            return PacketOutputNextAction.Continue;
        }

        /// <summary>
        /// Builds the sequence that initializes the instrument.
        /// </summary>
        internal static Sequence InitializeInstrument()
        {
            Sequence sequence = new Sequence();
            Message<CompleteRequest> initialRequest = new Message<CompleteRequest>(
                ELogicalNames.Computer,
                ELogicalNames.Master,
                EMessageTypes.Request);
            // The validator is attached to this message only, so ValidateInitialize decides
            // whether the sequence continues after it.
            sequence.AddMessage(
                initialRequest,
                "Initialize instrument.",
                1000,
                ValidateInitialize);
            return sequence;
        }

        #endregion

        #region SetMasterInstrument

        /// <summary>
        /// Unlike most builders here, this method runs its sequence at once and returns nothing, so
        /// the caller never sees the replies.
        /// </summary>
        internal static void SetMasterInstrument(ELogicalNames name)
        {
            Sequence sequence = new Sequence();
            Message<SelectMaster> setMaster =
                new Message<SelectMaster>(ELogicalNames.Computer, name, EMessageTypes.Request);
            // The field takes the converter's symbol for On, not the enum value itself.
            setMaster.Data.BusMasterState = OutputStatesConverter.ToSymbol(EOutputStates.On);
            sequence.AddMessage(setMaster, "Select Master Instrument.", 1000);
            sequence.Run();
        }

        #endregion

        #region ValidateGetConfiguration

        /// <summary>
        /// Passes only if at least one reply is a SystemConfigurationRequest message; an empty list
        /// and a list without one both raise the same exception.
        /// </summary>
        static PacketOutputNextAction ValidateGetConfiguration(List<MessageBase> output)
        {
            if (output.Count < 1)
                throw F2KDriverException.UnableToObtainConfigurationInformationFromInstrument;
            if (output.Select(msg => new { msg, m = msg as Message<SystemConfigurationRequest> })
                      .Where(a => (a.m != null)).Select(a => a.m).FirstOrDefault() == null)
                throw F2KDriverException.UnableToObtainConfigurationInformationFromInstrument;
            return PacketOutputNextAction.Continue;
        }

        /// <summary>
        /// Same pattern as ValidateGetConfiguration, but it also treats a null reply list as
        /// failure and uses the battery-specific exception.
        /// </summary>
        static PacketOutputNextAction ValidateBatteryStatusRequest(List<MessageBase> output)
        {
            if (output == null || output.Count < 1)
                throw F2KDriverException.UnableToObtainConfigurationInformationFromBattery;
            if (output.Select(msg => new { msg, m = msg as Message<BatteryStatusRequest> })
                      .Where(a => (a.m != null)).Select(a => a.m).FirstOrDefault() == null)
                throw F2KDriverException.UnableToObtainConfigurationInformationFromBattery;
            return PacketOutputNextAction.Continue;
        }

        #endregion
        /// <summary>
        /// Runs initialize plus system-configuration requests, builds a Configuration from the
        /// reply, and then optionally queries the battery, satellite time and waveform test setup,
        /// depending on flags of the instruments it found.
        /// </summary>
        internal static Configuration DetermineCurrentConfiguration()
        {
            Configuration configuration;

            Sequence sequence = new Sequence();
            // The initialize messages come first, so a failed initialization throws before the
            // configuration request is sent.
            sequence.Append(InitializeInstrument());
            Message<CompleteRequest> completeRequest = new Message<CompleteRequest>(ELogicalNames.ControllerInCharge);
            Message<SystemConfigurationRequest> sysConfigRequest = new Message<SystemConfigurationRequest>(
                ELogicalNames.Computer, 
                ELogicalNames.ControllerInCharge, 
                EMessageTypes.Request);
            sequence.AddMessage(
                sysConfigRequest,
                "Get System Configuration.",
                10000,
                ValidateGetConfiguration);
            // A CompleteRequest follows the configuration request, with no description or
            // validator of its own.
            sequence.AddMessage(completeRequest);
            {
                // Takes the first SystemConfigurationRequest among all replies of the run. Replies
                // from the initialize step are skipped by the type filter.
                SystemConfigurationRequest systemConfiguration =
                    sequence.Run().Select(msg => new { msg, m = msg as Message<SystemConfigurationRequest> })
                                  .Where(a => (a.m != null)).Select(a => a.m).FirstOrDefault().Data;

                configuration = new Configuration(
                    systemConfiguration.DeviceNumber,
                    systemConfiguration.RevisionNumber,
                    systemConfiguration.LogicalNameForEachSource,
                    systemConfiguration.Options);
                // Starts at index 1, so Boxes[0] is not passed to F2KInstrument.Create; only the
                // top-level reply fields go to the Configuration constructor. With three boxes,
                // indexes 1 and 2 are added.
                for (int boxIndex = 1; boxIndex < systemConfiguration.Boxes.Count(); boxIndex++)
                {
                    SystemConfigurationRequest.Box box = systemConfiguration.Boxes[boxIndex];
                    configuration.Instruments.Add(F2KInstrument.Create(
                        box.DeviceNumber,
                        box.RevisionNumber,
                        box.LogicalNameForEachSource,
                        box.Options));
                }

                #region Battery
                // Only Instruments[0] decides whether the battery is queried, which requires
                // Instruments to hold at least one entry at this point.
                if (configuration.Instruments[0].BatteryPresent)
                {
                    BatteryStatusRequest batteryStatusRequest;

                    Message<BatteryStatusRequest> batteryRequest = new Message<BatteryStatusRequest>(
                        ELogicalNames.Computer,
                        ELogicalNames.Battery,
                        EMessageTypes.Request);
                    // These messages are added to the sequence that has already been run once,
                    // unlike the satellite and waveform sections, which each start a new Sequence.
                    sequence.AddMessage(
                        batteryRequest,
                        "Get Battery Status.",
                        500,
                        ValidateBatteryStatusRequest);
                    sequence.AddMessage(completeRequest);
                    batteryStatusRequest =
                        sequence.Run().Select(msg => new { msg, m = msg as Message<BatteryStatusRequest> })
                                      .Where(a => (a.m != null)).Select(a => a.m).FirstOrDefault().Data;
                    // Only the first instrument receives the battery state and amplitude.
                    configuration.Instruments[0].BatteryState = batteryStatusRequest.State;
                    configuration.Instruments[0].BatteryAmplitude = batteryStatusRequest.Amplitude;
                }
                #endregion

                #region Satellite
                // Any instrument with a satellite board is enough to set HasSatelliteOption and
                // request the time of day from the master.
                if (configuration.Instruments.Any(x => x.SatelliteBoardPresent))
                {
                    configuration.HasSatelliteOption = true;
                    sequence = new Sequence();
                    Message<SatelliteRequestTimeOfDay> satelliteTimeRequest =
                        new Message<SatelliteRequestTimeOfDay>(
                            ELogicalNames.Computer, ELogicalNames.Master);
                    sequence.AddMessage(satelliteTimeRequest, "Satellite request", 2000);
                    Message<SatelliteRequestTimeOfDay> satelliteTimeResponse =
                        sequence.Run().Select(msg => new { msg, m = msg as Message<SatelliteRequestTimeOfDay> })
                                      .Where(a => (a.m != null)).Select(a => a.m).FirstOrDefault();
                    // A missing reply and an Hours value of 99 are handled the same way:
                    // SatelliteTime is set to null instead of a time.
                    if (satelliteTimeResponse != null && satelliteTimeResponse.Data.Hours != 99)
                    {
                        DateTime today = DateTime.Today;
                        // The date comes from the local clock's DateTime.Today, combined with the
                        // reported time and marked as UTC. For example, Hours 14, Minutes 5,
                        // Seconds 30 gives today at 14:05:30 with Kind Utc. Hours above 23 (other
                        // than 99), or minutes or seconds above 59, make the DateTime constructor
                        // throw ArgumentOutOfRangeException.
                        DateTime time = new DateTime(today.Year, today.Month, today.Day,
                            satelliteTimeResponse.Data.Hours,
                            satelliteTimeResponse.Data.Minutes,
                            satelliteTimeResponse.Data.Seconds,
                            DateTimeKind.Utc);
                        configuration.SatelliteTime = time;
                    }
                    else
                    {
                        configuration.SatelliteTime = null;
                    }
                }
                #endregion

                #region Waveform
                // As with the battery, only Instruments[0] decides whether the waveform test
                // configuration is read.
                if (configuration.Instruments[0].WaveformBoardPresent)
                {
                    sequence = new Sequence();
                    Message<TestConfigurationRequest> testConfigRequest =
                            new Message<TestConfigurationRequest>(
                            ELogicalNames.Computer, ELogicalNames.ControllerInCharge);
                    sequence.AddMessage(testConfigRequest, "Test configuration request", 2000);
                    Message<ListOfTestsLoadedRequest> listLoadedTestsRequest =
                        new Message<ListOfTestsLoadedRequest>(
                            ELogicalNames.Computer, ELogicalNames.ControllerInCharge);
                    sequence.AddMessage(listLoadedTestsRequest, "Loaded tests request", 2000);
                    // AddCompleteRequest appends the closing complete request here, where the
                    // other sections build it by hand.
                    sequence.AddCompleteRequest(ELogicalNames.ControllerInCharge);
                    List<MessageBase> messages = sequence.Run();
                    // Single throws InvalidOperationException if the run returns no
                    // TestConfigurationRequest reply or more than one.
                    Message<TestConfigurationRequest> response = messages.Select(msg => 
                        new {msg, m = msg as Message<TestConfigurationRequest>})
                        .Where(a => (a.m != null)).Select(a => a.m).Single();
                    configuration.BoxInformation = response.Data.BoxInformation;

                    var loadedTests = messages.Select(msg => 
                        new {msg, m = msg as Message<ListOfTestsLoadedRequest>}).Where
                        (a => a.m != null).Select(a => a.m).ToList();
                }
                #endregion
            }
            return configuration;
        }

        /// <summary>
        /// Abort the Instruments.
        /// </summary>
        internal static Sequence Abort()
        {
            // The returned sequence sends an abort to every logical unit and then a complete
            // request to the master.
            Sequence sequence = new Sequence();

            Message<CompleteRequest> completeRequest = new Message<CompleteRequest>(ELogicalNames.Computer,
                ELogicalNames.Master, EMessageTypes.Request);
            Message<Abort> abort = new Message<Abort>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Command);
            abort.Data.Condition = EAbortConditions.Always;
            // The abort settings are fixed here (condition Always, type NotBatteryAndFlushQueue);
            // callers cannot choose them.
            abort.Data.AbortType = EAbortTypes.NotBatteryAndFlushQueue;
            // Only the abort message gets a description and the value 50; the complete request
            // after it is added with neither.
            sequence.AddMessage(abort, "Abort.", 50);
            sequence.AddMessage(completeRequest);

            return sequence;
        }

        #region TakeControl

        /// <summary>
        /// Switches all units to RemoteProtectionSuite mode, reinitializes them, waits, and closes
        /// with a complete request to the master, in that order.
        /// </summary>
        internal static Sequence TakeControl()
        {
            Sequence sequence = new Sequence();

            // Uses the one-argument constructor, naming only the destination, unlike the
            // three-argument form used in Abort.
            Message<CompleteRequest> completeRequest = new Message<CompleteRequest>(ELogicalNames.Master);
            Message<SetSystemMode> setSystemMode = new Message<SetSystemMode>(ELogicalNames.All);
            setSystemMode.Data.Mode = ESystemModes.RemoteProtectionSuite;

            Message<Reinitialize> reinitialize = new Message<Reinitialize>(
                ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Command);
            // The delay lasts 60 cycles counted on reference zero crossings, and is placed after
            // the reinitialize command.
            Message<Delay> delay = new Message<Delay>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Request);
            delay.Data.Cycles = 60;
            delay.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
            
            // Only the first message carries a description and a number (1200); the remaining
            // messages are added bare.
            sequence.AddMessage(setSystemMode, "Take control: Set System Mode to RM.", 1200);
            sequence.AddMessage(reinitialize);
            sequence.AddMessage(delay);
            sequence.AddMessage(completeRequest);

            return sequence;
        }

        #endregion

        #region ResetSourcesAndTimer

        /// <summary>
        /// Returns a sequence that synchronizes communications, selects the local source for
        /// zero-crossing sync on the master, turns all sources off, resets the timers and switches
        /// timer mode off.
        /// </summary>
        internal static Sequence ResetSourcesAndTimer()
        {
            Sequence sequence = new Sequence();

            Message<Synchronize> synchronize =
                new Message<Synchronize>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Request);
            synchronize.Data.SynchronizationType = ESynchronizationType.Communications;
            Message<SetZeroCrossing> setZeroCrossing =
                new Message<SetZeroCrossing>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Request);
            setZeroCrossing.Data.ZeroCrossingSynchronization = EZeroCrossingSynchronization.LocalSource;
            Message<SetSourceState> setSourceState =
                new Message<SetSourceState>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Request);
            setSourceState.Data.SourceState = ESourceStates.Off;
            Message<ResetTimer> resetTimer =
                new Message<ResetTimer>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Request);
            Message<SetTimerMode> setTimerMode =
                new Message<SetTimerMode>(ELogicalNames.Computer, ELogicalNames.All, EMessageTypes.Request);
            setTimerMode.Data.TimerMode = ETimerModes.Off;
            Message<CompleteRequest> completeRequest =
                new Message<CompleteRequest>(ELogicalNames.Computer, ELogicalNames.Master, EMessageTypes.Request);

            // As in TakeControl, only the first message gets a description and a number (400).
            sequence.AddMessage(synchronize, "Reset Sources And Timer", 400);
            sequence.AddMessage(setZeroCrossing);
            sequence.AddMessage(setSourceState);
            sequence.AddMessage(resetTimer);
            sequence.AddMessage(setTimerMode);
            // Each returned sequence in this class ends with a CompleteRequest, the message type
            // that ValidateInitialize looks for among replies.
            sequence.AddMessage(completeRequest);

            return sequence;
        }

        #endregion
    }
}
