/*
 * Builds the command sequence for a transient playback test from the test's first state. It first
 * powers the battery, downloads each source's waveforms in 238-coefficient chunks, and then, for
 * satellite-timed (IsGoAt) tests, adds a packet whose completion handler fetches the run time.
 * After that it switches the instrument to transient mode, resets and then sets up filters, timers
 * and amplitudes, plays the waveform between the phase and start registers with output on, and
 * turns the sources off. Timer values are requested at the end when any source has a timer. The
 * primary source supplies the sample rate, the play range and the playback delay for every source.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Obsaro.F2K.Driver.Converters;
using Obsaro.F2K.Driver.Enumerations;
using Obsaro.F2K.Driver.Helpers;
using Obsaro.F2K.Driver.Messages;
using Obsaro.F2K.Driver.Model;
using Obsaro.F2K.Driver.Model.Sequencing;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using ReportProgress = Obsaro.F2K.Driver.Model.ReportProgress;
using Source = Obsaro.F2K.Driver.Model.Source;
using State = Obsaro.F2K.Driver.Model.State;

namespace Obsaro.F2K.Driver.Sequencers
{
    /// <summary>
    /// Transient Playback Test.
    /// </summary>
    internal class TransientPlaybackSequencer : BaseSequencer
    {
        /// <summary>
        /// Offset added to the zero-based start coefficient when the TWG phase and start registers
        /// are written. For example, FirstCoefficientToPlay 1 gives 0 + 4096 = 4096.
        /// </summary>
        internal const int cTWGMemoryPage = 4096;

        internal TransientPlaybackSequencer()
        {
        }

        /// <summary>
        /// Appends messages to a new Sequence in strict order, grouped into named packets by
        /// StartNewPacket and the packetName arguments, and returns it. The reporter is attached to
        /// the download and enable packets for progress. The runner is only used inside the
        /// satellite handler, which runs when that packet completes and not while the sequence is
        /// built.
        /// </summary>
        internal Obsaro.F2K.Driver.Model.Sequencing.Sequence BuildSequence(Obsaro.F2K.Driver.Model.Test test, ReportProgress reporter, TestRunner runner)
        {
            // One variable is reused for all four Delay messages; each use creates a fresh message
            // before adding it.
            Obsaro.F2K.Driver.Messages.Message<Delay> delayMessage = null;
            // Created at the start and queued, so that the satellite packet's completion handler
            // can write the start time into it while the sequence runs. It is only appended to the
            // sequence later, in the IsGoAt branch that sets baseband modulation.
            Obsaro.F2K.Driver.Messages.Message<SetSatelliteParameters> satelliteParams = new Obsaro.F2K.Driver.Messages.Message<SetSatelliteParameters>(ELogicalNames.All);
            satelliteParams.Header.MessageType = EMessageTypes.QueuedCommand;

            Obsaro.F2K.Driver.Model.Sequencing.Sequence result = new Obsaro.F2K.Driver.Model.Sequencing.Sequence();

            // Sums the longest transient duration of each state, e.g. states whose largest
            // durations are 200 and 300 give 500. Max throws if a state has no sources. The result
            // is only used to size the wait on the final delay packet.
            int MaxDuration = test.States.Sum(x => x.Sources.Max(s => s.Transient.Duration));


            // The battery command comes first, before any packet of this test.
            result.Append(SetBatteryOn(test));

            // Only the first state is played back. States beyond it only matter for MaxDuration
            // and the final timer readout.
            State state = test.States[0];
            // The primary source alone supplies the sample rate, the play range, the register
            // offsets and the playback delay length.
            var source = state.GetPrimarySource();

            result.StartNewPacket("Begin transient playback.", 1); //start of the sequence

            // Counts every non-empty sample found, including main waveforms whose download is
            // skipped. The count is passed to the download progress information.
            int waveformCount = 0;
            foreach (Source source1 in state.Sources)
            {
                if (source1.Transient.Sample != null && source1.Transient.Sample.Length > 0)
                {
                    waveformCount++;
                    // Only download sample if waveform checksum and sample checksum don't match
                    var boxInformation = test.CurrentConfiguration.BoxInformation.Where(b => b.LogicalNames.Contains(LogicalNamesConverter.ToSymbol(source1.Name))).Single();
                    // The source's position in the box's logical name list chooses the checksum.
                    // Index 0 reads Source1WaveformChecksum, and any other index reads
                    // Source2WaveformChecksum.
                    bool isFirstSource = boxInformation.LogicalNames.IndexOf(LogicalNamesConverter.ToSymbol(source1.Name)) == 0;
                    int waveformChecksum = 0;
                    if (isFirstSource) waveformChecksum = boxInformation.Source1WaveformChecksum;
                    else waveformChecksum = boxInformation.Source2WaveformChecksum;

                    // Equal checksums mean the box already holds this waveform, so nothing is sent
                    // for it.
                    if (source1.Transient.Checksum != waveformChecksum)
                    {
                        // Each download follows the same three steps: waveform parameters carrying
                        // the sample count, the chunked coefficient packets, then DownloadComplete
                        // with a 500 wait.
                        int sampleCount = source1.Transient.Sample.Length;
                        Obsaro.F2K.Driver.Messages.Message<SetWaveformParameters> swfp = new Obsaro.F2K.Driver.Messages.Message<SetWaveformParameters>(source1.Name);
                        swfp.Data.TransientTestId = LogicalNamesConverter.ToSymbol(source1.Name) + " - TWG";
                        swfp.Data.SampleCount = sampleCount;
                        result.AddMessage(swfp, packetName: "Setting waveform parameters.", timeToWaitForOutput: 0);

                        AppendDownloadSample(result, source1.Name, source1.Transient.Sample, reporter, waveformCount);

                        Obsaro.F2K.Driver.Messages.Message<Obsaro.F2K.Driver.Messages.DownloadComplete> download = new Obsaro.F2K.Driver.Messages.Message<DownloadComplete>(source1.Name);
                        result.AddMessage(download, "Download complete.", 500, "CO0004SD5002");
                    }
                }

                // The logical output samples are downloaded whenever they are present and
                // non-empty; no checksum is compared for them.
                if (source1.Transient.Output1Sample != null && source1.Transient.Output1Sample.Length > 0)
                {
                    waveformCount++;
                    int sampleCount = source1.Transient.Output1Sample.Length;
                    Obsaro.F2K.Driver.Messages.Message<SetWaveformParameters> swfp = new Obsaro.F2K.Driver.Messages.Message<SetWaveformParameters>(source1.Name);
                    swfp.Data.TransientTestId = LogicalNamesConverter.ToSymbol(source1.Name) + " - Logical Output 1 - TWG";
                    swfp.Data.SampleCount = sampleCount;
                    result.AddMessage(swfp, packetName: "Setting waveform parameters.", timeToWaitForOutput: 0);

                    AppendDownloadSample(result, source1.Name, source1.Transient.Output1Sample, reporter, waveformCount);

                    Obsaro.F2K.Driver.Messages.Message<Obsaro.F2K.Driver.Messages.DownloadComplete> download = new Obsaro.F2K.Driver.Messages.Message<DownloadComplete>(source1.Name);
                    result.AddMessage(download, "Download complete.", 500, "CO0004SD5002");
                }

                if (source1.Transient.Output2Sample != null && source1.Transient.Output2Sample.Length > 0)
                {
                    waveformCount++;
                    int sampleCount = source1.Transient.Output2Sample.Length;
                    Obsaro.F2K.Driver.Messages.Message<SetWaveformParameters> swfp = new Obsaro.F2K.Driver.Messages.Message<SetWaveformParameters>(source1.Name);
                    swfp.Data.TransientTestId = LogicalNamesConverter.ToSymbol(source1.Name) + " - Logical Output 2 - TWG";
                    swfp.Data.SampleCount = sampleCount;
                    result.AddMessage(swfp, packetName: "Setting waveform parameters.", timeToWaitForOutput: 0);

                    AppendDownloadSample(result, source1.Name, source1.Transient.Output2Sample, reporter, waveformCount);

                    Obsaro.F2K.Driver.Messages.Message<Obsaro.F2K.Driver.Messages.DownloadComplete> download = new Obsaro.F2K.Driver.Messages.Message<DownloadComplete>(source1.Name);
                    result.AddMessage(download, "Download complete.", 500, "CO0004SD5002");
                }


            }

            // Satellite-timed tests clean up the instrument, then add a packet whose handler runs
            // HandleSatelliteSync on completion. The chosen RunTime is copied to the test and
            // becomes the start time of satelliteParams. The handler throws when no run time was
            // selected, so the sequence cannot reach the satellite commands without one.
            if (test.IsGoAt)
            {
                result.Append(Obsaro.F2K.Driver.Helpers.CleanupInstrumentHelper.Cleanup(test, false));
                Packet sync = result.StartNewPacket("Handle satellite.", 1);
                sync.OnCompleted = new ReportProgress((a) => {
                    PlaybackTestBase t = test.Source as PlaybackTestBase;
                    t.HandleSatelliteSync(runner);
                    if (t.RunTime.HasValue)
                    {
                        test.RunTime = t.RunTime;
                        satelliteParams.Data.SetStart(test.RunTime.Value);
                    }

                    else
                        throw new Exception(message: "No run time value selected.");
                });
                result.AddCompleteRequest(ELogicalNames.Master);
            }

            // The reporter receives the "executing test" progress entry when this packet
            // completes, after all downloads are done.
            Packet enablePacket = result.StartNewPacket("Enable transient mode.", 5000);
            enablePacket.OnCompleted = reporter;
            enablePacket.CompletionInfo = new ProgressInformation("Download complete, executing test.");
            Obsaro.F2K.Driver.Messages.Message<Reinitialize> reinitializeMessage = new Obsaro.F2K.Driver.Messages.Message<Reinitialize>(ELogicalNames.Computer, ELogicalNames.All);
            result.AddMessage(reinitializeMessage);
            // Delay of 60 after reinitialization, before the system mode is changed.
            result.AddDelay(ELogicalNames.All, 60);

            Obsaro.F2K.Driver.Messages.Message<SetSystemMode> systemModeMessage = new Obsaro.F2K.Driver.Messages.Message<SetSystemMode>(ELogicalNames.All);
            systemModeMessage.Data.Mode = Obsaro.F2K.Driver.Enumerations.ESystemModes.Transient;
            result.AddMessage(systemModeMessage);

            if (test.IsGoAt)
            {
                // Satellite tests drive the clock from the satellite in transient mode; other
                // tests keep the clock driver unchanged.
                Obsaro.F2K.Driver.Messages.Message<Obsaro.F2K.Driver.Messages.SetClockDriver> setClockMessage = new Obsaro.F2K.Driver.Messages.Message<Obsaro.F2K.Driver.Messages.SetClockDriver>(ELogicalNames.All);
                setClockMessage.Data.ClockDriver = EClockDrivers.SatelliteTransient;
                result.AddMessage(setClockMessage);
            }

            result.AddCompleteRequest(ELogicalNames.Master);

            // The TWG lowpass filter is turned off; the bandwidth value 10000 is still sent.
            Obsaro.F2K.Driver.Messages.Message<SetTWGLowpassFilterBandwith> lowpassMessage = new Obsaro.F2K.Driver.Messages.Message<SetTWGLowpassFilterBandwith>(ELogicalNames.All);
            lowpassMessage.Data.FilterEnabled = 0;
            lowpassMessage.Data.FilterBandwidth = 10000;
            result.AddMessage(lowpassMessage, packetName: "Set filter bandwidth.", timeToWaitForOutput: 5);
            result.AddCompleteRequest(ELogicalNames.Master);

            // Amplitude, timer mode and external event are reset for all sources first. The
            // per-source timer settings below come after this reset so that it does not overwrite
            // them.
            Obsaro.F2K.Driver.Messages.Message<SetZeroCrossing> zeroCrossingMessage = new Obsaro.F2K.Driver.Messages.Message<SetZeroCrossing>(ELogicalNames.All);
            zeroCrossingMessage.Data.ZeroCrossingSynchronization = EZeroCrossingSynchronization.SystemReference;
            result.AddMessage(zeroCrossingMessage, packetName: "Setup timers.", timeToWaitForOutput: 5);

            Obsaro.F2K.Driver.Messages.Message<SetAmplitude32> amplitudeMessage = new Obsaro.F2K.Driver.Messages.Message<SetAmplitude32>(ELogicalNames.All);
            amplitudeMessage.Data.Amplitude = 0;
            result.AddMessage(amplitudeMessage);

            Obsaro.F2K.Driver.Messages.Message<SetTimerMode> timerModeMessage = new Obsaro.F2K.Driver.Messages.Message<SetTimerMode>(ELogicalNames.All);
            timerModeMessage.Data.TimerMode = ETimerModes.Off;
            result.AddMessage(timerModeMessage);

            Obsaro.F2K.Driver.Messages.Message<SetExternalEvent> externalEventMessage = new Obsaro.F2K.Driver.Messages.Message<SetExternalEvent>(ELogicalNames.All);
            externalEventMessage.Data.ExternalEvent = EExternalEvents.Off;
            result.AddMessage(externalEventMessage);

            // Only sources with an enabled timer get trip-stop mode, their stop event and a start
            // sample.
            foreach (Source source1 in state.Sources)
            {
                if (source1.Timer.TimerEnabled)
                {
                    timerModeMessage = new Obsaro.F2K.Driver.Messages.Message<SetTimerMode>(source1.Name);
                    timerModeMessage.Data.TimerMode = ETimerModes.TripStop;
                    result.AddMessage(timerModeMessage);

                    externalEventMessage = new Obsaro.F2K.Driver.Messages.Message<SetExternalEvent>(source1.Name);
                    externalEventMessage.Data.ExternalEvent = source1.Timer.EventToStopTimer.Value;
                    result.AddMessage(externalEventMessage);

                    Obsaro.F2K.Driver.Messages.Message<SetTimerStartSample> setTimerMessage = new Obsaro.F2K.Driver.Messages.Message<SetTimerStartSample>(source1.Name);
                    // An explicit StartIndex takes precedence over FirstCoefficientToPlay. For
                    // example, a null StartIndex with FirstCoefficientToPlay 10 gives 10.
                    setTimerMessage.Data.StartSample = (source1.Timer.StartIndex != null ? (int)source1.Timer.StartIndex : source1.Transient.FirstCoefficientToPlay);
                    result.AddMessage(setTimerMessage);
                }
            }
            result.AddCompleteRequest(ELogicalNames.Master);

            // Each source gets a range search for its MaxAmplitude and then that amplitude, in its
            // own packet that waits up to 1000 and ends with a complete request.
            foreach (Source source1 in state.Sources)
            {
                Obsaro.F2K.Driver.Messages.Message<FindAmplitude32Range> findAmplitudeRange = new Obsaro.F2K.Driver.Messages.Message<FindAmplitude32Range>(source1.Name);
                findAmplitudeRange.Data.Amplitude = source1.Transient.MaxAmplitude;
                result.AddMessage(findAmplitudeRange, packetName: "Setting amplitude for " + LogicalNamesConverter.ToSymbol(source1.Name), timeToWaitForOutput: 1000);

                amplitudeMessage = new Obsaro.F2K.Driver.Messages.Message<SetAmplitude32>(source1.Name);
                amplitudeMessage.Data.Amplitude = source1.Transient.MaxAmplitude;
                result.AddMessage(amplitudeMessage);
                result.AddCompleteRequest(ELogicalNames.Master);
            }

            // The rate is sent to the master only, taken from the primary source.
            Obsaro.F2K.Driver.Messages.Message<SetSampleRate> sampleRateMessage = new Obsaro.F2K.Driver.Messages.Message<SetSampleRate>(ELogicalNames.Master);
            sampleRateMessage.Data.SampleRate = source.Transient.Rate;
            result.AddMessage(sampleRateMessage, packetName: "Set start and end of sample.", timeToWaitForOutput: 5);

            Obsaro.F2K.Driver.Messages.Message<SetSourcingParameters> SetSourcingParameters = new Obsaro.F2K.Driver.Messages.Message<SetSourcingParameters>(ELogicalNames.All);
            // StartSample is one below FirstCoefficientToPlay, e.g. 1 gives 0. LastSample is
            // passed unchanged.
            SetSourcingParameters.Data.StartSample = source.Transient.FirstCoefficientToPlay - 1;
            SetSourcingParameters.Data.LastSample = source.Transient.LastCoefficientToPlay;
            result.AddMessage(SetSourcingParameters);
            result.AddCompleteRequest(ELogicalNames.Master);

            // From here to the sources-off command, everything runs in a single packet with no
            // output wait.
            result.StartNewPacket("Enable sources and start timer(s), run test and disable sources.", 0);

            foreach (Source source1 in state.Sources)
            {
                Obsaro.F2K.Driver.Messages.Message<SetSourceState> setSourceState = new Obsaro.F2K.Driver.Messages.Message<SetSourceState>(source1.Name);
                setSourceState.Data.SourceState = ESourceStates.Enabled;
                result.AddMessage(setSourceState);
            }

            // Tests that are not satellite-timed synchronize here in transient mode. Satellite
            // tests synchronize later, after the output is switched on.
            if (!test.IsGoAt)
            {
                Obsaro.F2K.Driver.Messages.Message<Synchronize> syncing = new Obsaro.F2K.Driver.Messages.Message<Synchronize>(ELogicalNames.All);
                syncing.Data.SynchronizationType = ESynchronizationType.Transient;
                result.AddMessage(syncing);
            }

            delayMessage = new Obsaro.F2K.Driver.Messages.Message<Delay>(ELogicalNames.All);
            // Delay, in reference zero crossings, sized from the primary sample's length in
            // seconds: rounded away from zero, plus one, times two. For example, 10000 samples at
            // rate 5000 gives 2, then 3, then 6 cycles. Convert.ToInt16 throws OverflowException
            // above 32767.
            delayMessage.Data.Cycles = Convert.ToInt16((Math.Round((double)(source.Transient.Sample.Length / (double)source.Transient.Rate), 0, MidpointRounding.AwayFromZero) + 1) * 2);
            delayMessage.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
            result.AddMessage(delayMessage);

            foreach (Source source1 in state.Sources)
            {
                if (source1.Timer.TimerEnabled)
                {
                    // Timers are armed to start at the next local zero, after the delay and before
                    // the output is switched on.
                    Obsaro.F2K.Driver.Messages.Message<SetTimerStart> setStart = new Obsaro.F2K.Driver.Messages.Message<SetTimerStart>(source1.Name);
                    setStart.Data.StartCondition = ETimerStartConditions.NextLocalZero;
                    result.AddMessage(setStart);
                }
            }

            if (test.IsGoAt)
            {
                // The start time was written into this message by the satellite packet's handler,
                // which completes before this packet.
                satelliteParams.Data.ModulationMode = (short)EModulationModes.Baseband;
                result.AddMessage(satelliteParams);
            }

            // The phase register gets the same value as the start register below: the zero-based
            // start plus cTWGMemoryPage.
            Obsaro.F2K.Driver.Messages.Message<SetTWGPhaseRegister> setPhaseMessage = new Obsaro.F2K.Driver.Messages.Message<SetTWGPhaseRegister>(ELogicalNames.All);
            setPhaseMessage.Data.PhaseSample = source.Transient.FirstCoefficientToPlay - 1 + TransientPlaybackSequencer.cTWGMemoryPage;
            result.AddMessage(setPhaseMessage);

            Obsaro.F2K.Driver.Messages.Message<SetSystemOutput> setSystemOutput = new Obsaro.F2K.Driver.Messages.Message<SetSystemOutput>(ELogicalNames.Master);
            setSystemOutput.Data.OutputState = EOutputStates.On;
            result.AddMessage(setSystemOutput);

            // Between output on and the start register, one zero-crossing delay is used without a
            // satellite, and a satellite synchronize with one.
            if (!test.IsGoAt)
            {
                delayMessage = new Obsaro.F2K.Driver.Messages.Message<Delay>(ELogicalNames.All);
                delayMessage.Data.Cycles = 1;
                delayMessage.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
                result.AddMessage(delayMessage); 
            }
            else
            {
                Obsaro.F2K.Driver.Messages.Message<Synchronize> synching = new Obsaro.F2K.Driver.Messages.Message<Synchronize>(ELogicalNames.All);
                synching.Data.SynchronizationType = ESynchronizationType.Satellite;
                result.AddMessage(synching);
            }

            Obsaro.F2K.Driver.Messages.Message<SetTWGStartRegister> setStartMessage = new Obsaro.F2K.Driver.Messages.Message<SetTWGStartRegister>(ELogicalNames.All);
            setStartMessage.Data.StartSample = source.Transient.FirstCoefficientToPlay - 1 + TransientPlaybackSequencer.cTWGMemoryPage;
            result.AddMessage(setStartMessage);

            // Output off, one more zero-crossing delay, then all sources off, all before the
            // complete request ends this packet.
            Obsaro.F2K.Driver.Messages.Message<SetSystemOutput> setSystemOutputState = new Obsaro.F2K.Driver.Messages.Message<SetSystemOutput>(ELogicalNames.Master);
            setSystemOutputState.Data.OutputState = EOutputStates.Off;
            result.AddMessage(setSystemOutputState);

            delayMessage = new Obsaro.F2K.Driver.Messages.Message<Delay>(ELogicalNames.All);
            delayMessage.Data.Cycles = 1;
            delayMessage.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
            result.AddMessage(delayMessage);

            Obsaro.F2K.Driver.Messages.Message<SetSourceState> setSourceStata = new Obsaro.F2K.Driver.Messages.Message<SetSourceState>(ELogicalNames.All);
            setSourceStata.Data.SourceState = ESourceStates.Off;
            result.AddMessage(setSourceStata);
            result.AddCompleteRequest(ELogicalNames.Master);

            delayMessage = new Obsaro.F2K.Driver.Messages.Message<Delay>(ELogicalNames.All);
            delayMessage.Data.Cycles = 3;
            delayMessage.Data.CycleType = ECycleTypes.ReferenceZeroCrossing;
            // The wait for this packet is the summed maximum duration plus 1000, e.g. 500 + 1000 =
            // 1500.
            result.AddMessage(delayMessage, packetName: "Done with transient playback Simulation.", timeToWaitForOutput: MaxDuration + 1000);
            result.AddCompleteRequest(ELogicalNames.Master);

            // Collects timer-enabled sources from every state, in state order, to decide whether a
            // readout packet is added.
            var timerEnabled = (from s in test.States
                                from source1 in s.Sources
                                let t = source1.Timer
                                where t.TimerEnabled
                                select source1).ToList();

            if (timerEnabled.Any())
            {
                result.StartNewPacket("Retrieve timer values.", 1000);
                foreach (var source1 in timerEnabled)
                {
                    Obsaro.F2K.Driver.Messages.Message<TimerValueRequest> timerValueMessage = new Obsaro.F2K.Driver.Messages.Message<TimerValueRequest>(source1.Name);
                    result.AddMessage(timerValueMessage);
                }
                // The closing complete request goes in its own packet, named "Done retrieving
                // timer values.", with a 1000 wait.
                Obsaro.F2K.Driver.Messages.Message<CompleteRequest> completeRequest = new Obsaro.F2K.Driver.Messages.Message<CompleteRequest>(ELogicalNames.Master);
                result.AddMessage(completeRequest, packetName: "Done retrieving timer values.", timeToWaitForOutput: 1000);
            }

            return result;
        }

        /// <summary>
        /// Splits a sample into DownloadTransientWaveformBinary messages of at most 238
        /// coefficients, each in its own packet named by chunk index. Every packet reports progress
        /// through the reporter when it completes.
        /// </summary>
        private static void AppendDownloadSample(Obsaro.F2K.Driver.Model.Sequencing.Sequence result, ELogicalNames name, short[] sample, ReportProgress reporter, int waveformCount)
        {
            int length = sample.Length;
            Obsaro.F2K.Driver.Model.Sequencing.Packet downloadTransientWaveformBinaryPacket = null;
            int chunkSize = 238; //Number of shorts per message

            // For 500 coefficients this gives 500 / 238 + 1 = 3 messages, starting at 0, 238 and
            // 476, with lengths 238, 238 and 24.
            int messageCount = length / chunkSize + 1;
            for (int i = 0; i < messageCount; i++)
            {
                int start = i * chunkSize;
                Obsaro.F2K.Driver.Messages.Message<DownloadTransientWaveformBinary> downloadMessage = new Obsaro.F2K.Driver.Messages.Message<DownloadTransientWaveformBinary>(name);

                int chunkLength;
                // Only the last chunk is shorter, holding whatever remains after the full chunks.
                if ((start + chunkSize) > length) chunkLength = length - start;
                else chunkLength = chunkSize;
                downloadMessage.Data.NumberOfCoefficients = (short)chunkLength;
                downloadMessage.Data.WaveformType = (short)Obsaro.F2K.Driver.Enumerations.EWaveformTypes.TransientWaveshape;
                downloadMessage.Data.StartCoefficient = start;
                // Skip and Take copy exactly this chunk's coefficients into a new array.
                downloadMessage.Data.Coefficients = sample.Skip(start).Take(chunkLength).ToArray();

                // The flag is set on the packet that is still current before the next one starts.
                // That is the waveform parameters packet for chunk 0, or the previous chunk's
                // packet after that. The new packet starts with the flag off until the next chunk,
                // if any, sets it.
                result.CurrentPacket.SendEndOfTransmission = true;
                downloadTransientWaveformBinaryPacket = result.StartNewPacket("Sending waveform packet: " + i.ToString(), 0);
                // The reporter is added to the handler rather than assigned, unlike the enable
                // packet.
                downloadTransientWaveformBinaryPacket.OnCompleted += reporter;
                // The progress position is the number of coefficients sent so far, e.g. 238, 476
                // and then 500 for a 500-coefficient sample.
                downloadTransientWaveformBinaryPacket.CompletionInfo = new ProgressInformation("Downloading waveform to " + LogicalNamesConverter.ToSymbol(name) + ".", waveformCount, start + chunkLength, ProgressInformation.EStatus.Info);
                downloadTransientWaveformBinaryPacket.SendEndOfTransmission = false;

                result.AddMessage(downloadMessage);
            }
        }

    }
}
