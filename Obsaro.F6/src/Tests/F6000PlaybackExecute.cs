/*
 * Plays a test's waveforms on an F6000 as a transient playback and gathers the results. It
 * generates the test signals at a fixed sample rate and configures the instrument. It then runs a
 * download session in which each analog source and each digital wired output is checked against
 * the instrument with a checksum, and its samples are sent in chunks only when that check returns
 * an error. After that it sends one detailed configuration for timers, sources and logic outputs,
 * the record setup and the state table, starts the run (at once or at a time picked in a dialog),
 * and polls until the instrument is idle before reading timer and record results. The steps must
 * keep this order, the abort flag is checked between them, and any protocol error reply throws
 * through CheckError.
 */
using System;
using System.Collections.Generic;


using System.Windows.Forms;

using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.UI;

namespace Obsaro.F6.Tests
{
    /// <summary>
    /// Holds only static members, and the private constructor stops instances from being made.
    /// </summary>
    public class F6000PlaybackExecute
    {
        /// <summary>
        /// Has the same signature as NotifyCountdownDisplay, so BeginInvoke can re-enter that
        /// method on the UI thread.
        /// </summary>
        private delegate void NotifyCountdownDisplayDelegate(
            ICountdownDisplay oDisplay,
            TimeSpan oInstrTime,
            TimeSpan oGoAtTime);
        
        /// <summary>
        /// Largest number of 16-bit values put in one fill message; the digital chunk of 7920
        /// samples packs into exactly 495 words as well (7920 / 16 = 495).
        /// </summary>
        private const int MAXIMUM_FILL_SAMPLES = 495;
        /// <summary>
        /// Samples per second used to generate the signals, to find the state end samples, and as
        /// both the playback sample rate and the filter frequency.
        /// </summary>
        private const int SAMPLE_RATE = 10000;

        /// <summary>
        /// Do not instantiate.
        /// </summary>
        private F6000PlaybackExecute()
        {
        }

        /// <summary>
        /// Playback the PlaybackTest test using the F6000.
        /// </summary>
        /// <param name="instrument">The F6000 instrument.</param>
        /// <param name="test">The test to be played.</param>
        public static void F6000Playback(FInstrument instrument,
            TwPlaybackTest test, ICountdownDisplay oDisplay)
        {
            // Configure the F6000 based on the test.  This will just
            // establish the number of sources and timers.
            test.SignalGenerator.GenerateAllSignals(SAMPLE_RATE, test.Comtrade.GetStateEndSamples(test, SAMPLE_RATE));
            // Runs after the signals are generated, so the sources and timers are set up from data
            // that already exists.
            F6000AutoConfigure.ConfigureInstrument(instrument, test, false); // Don't force channels...
            // An abort during configuration ends playback before any download session is opened.
            if (instrument.RequestAbortTest) return;

            // Becomes true once any signal's data is actually sent, and decides whether the
            // download session end message goes out.
            bool bHasWaveFormData = false;

            // Send transient download start message.
            TransientDownloadSessionStart oDownloadStart =
                new TransientDownloadSessionStart();
            // The session start is always sent, even when every signal later turns out not to need
            // a download.
            oDownloadStart.Execute(instrument.Channel);
            CheckError(oDownloadStart.Error);

            // Send A and V waveform data.
            int nCurrentSignal = 0;
            // One sample count from the COMTRADE header is used for every analog and digital
            // signal below.
            int nSampleCount = test.Comtrade.ComtradeHeader.SampleCount;

            // First the analog waveforms...
            foreach(Source src in test.Sources)
            {
                // On abort the loop stops, but the code still reaches the session end and the
                // later abort checks.
                if (instrument.RequestAbortTest) break;
                
                IWaveformProvider oProvider = src.WaveformProvider;

                // Sources with no waveform provider get no signal number and no download.
                if (oProvider != null)
                {
                    // Signal numbers are counted across analog and then digital signals, so the
                    // first digital signal follows the last analog one.
                    instrument.CurrentPlaybackSignal = ++nCurrentSignal;
                    // Calculate the checksum.
                    int chk_sum = 0;
                    // Sums the raw test values in a signed int and casts to uint, so an
                    // overflowing sum wraps instead of failing; the same sum goes into the verify
                    // and end messages.
                    for (int ii = 0; ii < nSampleCount; ++ii)
                        chk_sum += oProvider.GetTestValue(ii);

                    // Verify the signal.
                    TransientWaveformVerify oVerify =
                        new TransientWaveformVerify();
                    oVerify.TotalNumberOfValues = (uint)nSampleCount;
                    oVerify.TypeOfWaveform = EWaveform.Analog;
                    oVerify.TestName = "Obsaro";
                    // The label is looked up through src.Index in test.Sources, not read from src
                    // directly.
                    oVerify.SourceLabel = test.Sources[src.Index].ChannelID;
                    oVerify.CheckSum = (uint)chk_sum;
                    oVerify.Execute(instrument.Channel);
                    // A nonzero verify reply leads to a full download of this signal, with its
                    // flag set, while a zero reply sends nothing for it.
                    if (oVerify.Error != 0)
                    {
                        bHasWaveFormData = true;

                        // Send transient waveform start message.
                        TransientWaveformStart oStart =
                            new TransientWaveformStart();
                        oStart.TotalNumberOfSamples = (uint)nSampleCount;
                        oStart.TypeOfWaveform = EWaveform.Analog;
                        oStart.SourceLabel = test.Sources[src.Index].ChannelID;
                        oStart.TestName = "Obsaro";
                        oStart.Execute(instrument.Channel);
                        CheckError(oStart.Error);
                
                        // Send waveform data.
                        for(int nSample = 0; nSample < nSampleCount;)
                        {
                            // Aborting here leaves the rest of the signal unsent, though the end
                            // message below is still sent.
                            if (instrument.RequestAbortTest) break;

                            int numValues = Math.Min(MAXIMUM_FILL_SAMPLES,
                                                     nSampleCount - nSample);
                            TransientWaveformFill oFill =
                                new TransientWaveformFill();
                            oFill.NumberOfValues = (uint)numValues;
                            oFill.StartSampleNumber = (uint)nSample;
                            oFill.Samples = new ushort[numValues];
                            for(int ii = 0; ii < numValues; ++ii)
                                oFill.Samples[ii] =
                                        (ushort)oProvider.GetTestValue(nSample++);
                            oFill.Execute(instrument.Channel);
                            CheckError(oFill.Error);

                            // Reports progress after each chunk as the number of samples sent so
                            // far.
                            instrument.CurrentPlaybackSample = nSample;
                        }

                        // Send waveform end message.
                        TransientWaveformEnd oEnd =
                            new TransientWaveformEnd();
                        oEnd.CheckSum = (uint)chk_sum;
                        oEnd.LastSampleNumberPlusOne = (uint)nSampleCount;
                        oEnd.Execute(instrument.Channel);
                        // The end reply is not checked once an abort is requested, so a half-sent
                        // signal doesn't throw.
                        if (!instrument.RequestAbortTest)
                            CheckError(oEnd.Error);
                    }
                    else
                        CheckError(oVerify.Error);
                }
            }

            // Next the digital waveforms...
            foreach(WiredOutput wrOut in test.DefaultWiredOutputs)
            {
                if (instrument.RequestAbortTest) break;
                
                // Only wired outputs with a COMTRADE digital channel are downloaded, whether or
                // not they are enabled.
                DigitalChannel oDigital = wrOut.ComtradeChannel;

                if (oDigital != null)
                {
                    instrument.CurrentPlaybackSignal = ++nCurrentSignal;
                    // Since there are 16 PLC outputs, we can encode 16 samples
                    // per word.
                    // Calculate the checksum.
                    int chk_sum = 0;
                    // Packs 16 boolean samples into each word, sums those words as the checksum,
                    // and leaves the last word's unused low bits at zero.
                    for(int nSample = 0; nSample < nSampleCount; )
                    {
                        int nValue = 0;
                        // Starts one bit above the top so that the first shift gives 0x8000, which
                        // puts the earliest sample in the most significant bit; samples true,
                        // false, true then all false give 0xA000.
                        int bitmask = 0x10000;
                        for(int ii = 0; ii < 16 && nSample < nSampleCount; ++ii)
                        {
                            bitmask = bitmask >> 1;
                            if (oDigital.Data[nSample++])
                                nValue |= bitmask;
                        } // for

                        chk_sum += nValue;
                    } // for

                    // Verify the signal.
                    TransientWaveformVerify oVerify =
                        new TransientWaveformVerify();

                    // Counts words, not samples, rounding up: for example, 1000 samples need 63
                    // words.
                    int nValues = (int)Math.Ceiling(nSampleCount / 16.0);
                    oVerify.TotalNumberOfValues = (uint)nValues;
                    oVerify.TypeOfWaveform = EWaveform.Digital;
                    oVerify.TestName = "Obsaro";
                    oVerify.SourceLabel = wrOut.ChannelID;
                    oVerify.CheckSum = (uint)chk_sum;
                    oVerify.Execute(instrument.Channel);
                    if (oVerify.Error != 0)
                    {
                        bHasWaveFormData = true;

                        // Send transient waveform start message.
                        TransientWaveformStart oStart =
                            new TransientWaveformStart();
                        oStart.TotalNumberOfSamples = (uint)nValues;
                        oStart.TypeOfWaveform = EWaveform.Digital;
                        oStart.SourceLabel = wrOut.ChannelID;
                        oStart.TestName = "Obsaro";
                        oStart.Execute(instrument.Channel);
                        CheckError(oStart.Error);
                
                        // Send waveform data.
                        for(int nSample = 0; nSample < nSampleCount;)
                        {
                            if (instrument.RequestAbortTest) break;

                            // Chunks of 7920 samples are a multiple of 16, so each chunk but the
                            // last starts on a word boundary and nSample / 16 below is that
                            // chunk's exact word index.
                            int numSamples = Math.Min(7920,
                                                     nSampleCount - nSample);
                            // Rounds up so that a last partial chunk still gets a word for its
                            // leftover samples.
                            int numValues = (int)Math.Ceiling(numSamples / 16.0);
                            int nMaxSample = nSample + numSamples;

                            TransientWaveformFill oFill =
                                new TransientWaveformFill();
                            oFill.NumberOfValues = (uint)numValues;
                            oFill.StartSampleNumber = (uint)nSample / 16;
                            oFill.Samples = new ushort[numValues];
                            int nValue = 0;
                            // Uses the same bit order as the checksum loop, so the sent words
                            // match what was summed.
                            while(nSample < nMaxSample) {
                                int dwValue = 0;
                                int bitmask = 0x10000;
                                for(int ii = 0; ii < 16 && nSample < nMaxSample; ++ii) {
                                    bitmask = bitmask >> 1;
                                    if (oDigital.Data[nSample++])
                                        dwValue |= bitmask;
                                } // for
                                oFill.Samples[nValue++] = (ushort)dwValue;
                            } // while
                            oFill.Execute(instrument.Channel);
                            CheckError(oFill.Error);

                            // Progress for digital signals is given in samples, not in words sent.
                            instrument.CurrentPlaybackSample = nSample;
                        }

                        // Send waveform end message.
                        TransientWaveformEnd oEnd =
                            new TransientWaveformEnd();
                        oEnd.CheckSum = (uint)chk_sum;
                        // For digital signals the end index is the word count, matching the total
                        // given in the start message.
                        oEnd.LastSampleNumberPlusOne = (uint)nValues;
                        oEnd.Execute(instrument.Channel);
                        if (!instrument.RequestAbortTest)
                            CheckError(oEnd.Error);
                    }
                    else
                        CheckError(oVerify.Error);
                }
            }

            // The session end is sent only if at least one signal was downloaded, and its reply is
            // ignored during an abort.
            if (bHasWaveFormData)
            {
                // Send transient download end message.
                TransientDownloadSessionEnd oDownloadEnd =
                    new TransientDownloadSessionEnd();
                oDownloadEnd.Execute(instrument.Channel);
                if (!instrument.RequestAbortTest)
                    CheckError(oDownloadEnd.Error);
            }

            if (instrument.RequestAbortTest) return;

            // Setup the Timers, Sources and Digital Outputs...
            TransientDetailedConfiguration oDetailedConfiguration =
                    new TransientDetailedConfiguration();
            oDetailedConfiguration.TestName = "Obsaro";
            oDetailedConfiguration.BatteryAmplitude = EBatteryAmplitude.Inherit;
            oDetailedConfiguration.BatteryState = EBatteryState.Inherit;
            oDetailedConfiguration.StartSample = 0;
            oDetailedConfiguration.NumberOfSamplesToRun = 0;
            // Only Continuous maps to continuous mode, and every other playback run mode plays one
            // time.
            switch (test.PlaybackRunMode) {
            case EPlaybackRunMode.Continuous:
                oDetailedConfiguration.TrMode = ETrMode.Continuous;
                break;
            default:
                oDetailedConfiguration.TrMode = ETrMode.OneTime;
                break;
            } // switch
            oDetailedConfiguration.SampleRate = SAMPLE_RATE;
            oDetailedConfiguration.FilterFrequency = SAMPLE_RATE;
            oDetailedConfiguration.FilterType = EFilterType.None;

            var oTimers = test.Timers;
            // Timers with no trigger are left out of the configuration; the others take their
            // label and sense contact from the trigger.
            foreach(PlaybackTimer itm in oTimers)
            {
                if (itm.Trigger != null) {
                    TrTimerCfg oTmrCfg = new TrTimerCfg();
                    oTmrCfg.TimerLabel = itm.Trigger.ChannelID;
                    oTmrCfg.SenseContact = itm.Trigger.DetermineSenseContact(itm.Event);
                    // The timer start is sent as one less than the test's StartSample, as is done
                    // for each state's start sample below.
                    oTmrCfg.StartSample = (uint)(itm.StartSample - 1);
                    oTmrCfg.TimerEnableState = (ushort)test.SampleToState(itm.StartSample);
                    oDetailedConfiguration.Timers.Add(oTmrCfg);
                }
            }
		    // Set all SourceCfg entries - Bench and Source, for each SignalGenerator 
		    foreach (Source src in test.Sources)
		    {
			    IWaveformProvider iwfp = src.WaveformProvider;
			    if (iwfp != null)
			    {
				    TrDetailedSrcCfg oSrcCfg = new TrDetailedSrcCfg();
				    oSrcCfg.FrontPanelLabel = test.Sources[src.Index].ChannelID;
				    // Takes the provider's test maximum times √2/2, scaled by 1e6 and rounded to
				    // an int, as the range; for example, a maximum of 100 gives 70,710,678.
				    oSrcCfg.Range = (int)Math.Round(Math.Sqrt(2) / 2 * iwfp.TestMaximum * 1e6);
				    // The amplitude is set to the full range value.
				    oSrcCfg.Amplitude = oSrcCfg.Range;
				    oSrcCfg.RangeAcDc = EPtRangeAcDc.AC; // AC source inside Transient Playback
				    oDetailedConfiguration.SourceConfigurations.Add(oSrcCfg);
			    }
		    }

            // Generate TrLogicOutputStates based on TwPlaybackTest.WiredOutputs
            oDetailedConfiguration.LogicOutStates.Clear();
            // Only enabled wired outputs get a logic output state, and IsInvert sets its mode.
            for(int ii = 0; ii < test.DefaultWiredOutputs.Count; ++ii)
            {
                WiredOutput wrOut = test.DefaultWiredOutputs[ii];
                if (wrOut.Enabled) {
                    TrLogicOutState oLogicOutState = new TrLogicOutState();
                    oLogicOutState.LogicOutLabel = wrOut.ChannelID;
                    oLogicOutState.Mode = wrOut.IsInvert;
                    oDetailedConfiguration.LogicOutStates.Add(oLogicOutState);
                }
            }
            // Timers, sources and logic outputs all go out in this single message, after the
            // waveform download.
            oDetailedConfiguration.Execute(instrument.Channel);
            CheckError(oDetailedConfiguration.Error);

            if (instrument.RequestAbortTest) return;

            // Record setup follows the detailed configuration and comes before the state table is
            // sent.
            F6000RecordExecute.Setup(instrument, test);

            if (instrument.RequestAbortTest) return;

            // Send transient state information.
            TransientStartInputReport oSrt = new TransientStartInputReport();
            // Gives the count of active states, which is used both as the declared state count and
            // to spot the last active state.
            int nStates = PlaybackState.IndexToActiveIndex(test, test.States.Count);
            // The start message's reply is not checked here, unlike the per-state messages.
            oSrt.NumberOfStates = (ushort)nStates;
            oSrt.Execute(instrument.Channel);
            int ii_state = 0;
            foreach(PlaybackState state in test.States)
            {
                // Inactive states are skipped and take no index, so NextState counts only active
                // states.
                if (state.IsActive) {
                    // Establish next state; the last state exits the loop.
                    if (++ii_state == nStates)
                        ii_state = -4;

                    TransientInputReportState oTransientState =
                        new TransientInputReportState();
                    oTransientState.StartSample = state.StartSample - 1;
                    // The end sample is inclusive, so a state from sample 1 to 1000 plays 1000
                    // samples.
                    oTransientState.NumberOfSamples = (uint)(state.EndSample -
                        state.StartSample + 1);
                    oTransientState.NextState = (short)ii_state;
                    oTransientState.LoopCount = (uint)state.TransitionLoopCount;
                    oTransientState.TransitionState = -1;
                    oTransientState.SenseCheckState = -1;
                    // With states not included, every state plays once and has no transition,
                    // whatever its loop count.
                    if (!test.IncludeStates)
                        oTransientState.LoopCount = 1;
                    else if (state.Transitions.Count > 0 && state.Transitions[0] != null)
                    {
                        // Only the first transition of a state is sent, and a null first entry
                        // leaves the state without one.
                        StateTransition transition = state.Transitions[0];

                        oTransientState.TransitionLabel =
                            transition.Trigger.ChannelID;
                        // The transition target is the same next-state index, so a transition on
                        // the last active state also uses -4.
                        oTransientState.TransitionState = (short)ii_state;
                        oTransientState.TransitionMode =
                            state.TransitionMode == EPBTransitionMode.SenseEndLoop ?
                                ETransientTransitionMode.EndLoop : ETransientTransitionMode.Immediate;
                        oTransientState.TransitionContact =
                            transition.Trigger.DetermineSenseContact(transition.Event);
                    }
                    oTransientState.Execute(instrument.Channel);
                    CheckError(oTransientState.Error);
                }
            }
            TransientEndInputReport oEndInputReport =
                new TransientEndInputReport();
            oEndInputReport.Execute(instrument.Channel);
            CheckError(oEndInputReport.Error);

            if (instrument.RequestAbortTest) return;

            // Run the test until completion.
            TransientRunTransient oRun = new TransientRunTransient();
            EPtRunControl eRunControl = EPtRunControl.Immediate;
            // GoAt and PresetUntil have their own run controls, and every other run mode keeps
            // Immediate.
            switch(test.RunMode) {
            case ERunMode.GoAt:
                eRunControl = EPtRunControl.GoAt;
                break;
            case ERunMode.PresetUntil:
                eRunControl = EPtRunControl.PresetUntil;
                break;
            } // switch
            // Any mode other than Immediate, LiveHardware included, opens the time dialog, even
            // though LiveHardware keeps Immediate run control.
            if (test.RunMode != ERunMode.Immediate) {
                // Get Go at time.
                GoAtDialog odlg =
                    new GoAtDialog(test.RunMode, instrument);
                // The dialog's times are read before it is disposed, since they come from the
                // dialog object.
                DialogResult eResult = odlg.ShowDialog();
                TimeSpan oGoAtTime = odlg.GoAtTime;
                TimeSpan oInstrumentTime = odlg.InstrumentTime;
                odlg.Dispose();
                // Cancelling returns without starting the run, after the download and
                // configuration have already been sent.
                if (eResult == DialogResult.Cancel)
                    return;

                // The countdown starts from the instrument time and go-at time chosen in the
                // dialog.
                NotifyCountdownDisplay(oDisplay, oInstrumentTime, oGoAtTime);
                oRun.TimeOfDay = oGoAtTime;
                // The chosen go-at time also sets the test's time stamp.
                test.SetTimeStampFromGoAtTime(oGoAtTime);
            } // if goat or preset
            oRun.RunControl = eRunControl;
            oRun.Execute(instrument.Channel);
            CheckError(oRun.Error);

            TransientMonitorStatus oMonitor =
                    new TransientMonitorStatus();

            // The running state holds only while the monitor loop below polls and goes back to
            // Idle after it.
            instrument.CurrentInstrumentState = FInstrument.InstrumentState.TestRunning;
            
            // Wait for the test to complete.
            do
            {
                // On abort a transient abort message is sent and polling stops at once, without
                // waiting for the instrument to go idle.
                if (instrument.RequestAbortTest) {
                    TransientAbort oAbort = new TransientAbort();
                    oAbort.Execute(instrument.Channel);
                    break;  
                } // if

                // Polls every 500 ms until the run status reports Idle.
                System.Threading.Thread.Sleep(500);
                oMonitor.Execute(instrument.Channel);

                // Keep track off any source errors...
                foreach(PtSrcError oSourceError in oMonitor.SourceErrors) {

                    // Source errors are stored as localized text, and each distinct text is kept
                    // once across polls.
                    string strDescription = SR.FInstrument6000SourceError(oSourceError.FrontPanelLabel);
                    if (!instrument.SourceErrors.Contains(strDescription))
                        instrument.SourceErrors.Add(strDescription);
                }   
            } while (oMonitor.RunStatus != EPtRunStatus.Idle);

            instrument.CurrentInstrumentState = FInstrument.InstrumentState.Idle;
            if (instrument.RequestAbortTest) return;

            // Timer results are fetched only when the test has timers.
            if (oTimers != null && oTimers.Count > 0)
            {
                // Get the timer results.
                PtTimerResult[] timers;

                ProtestGetTimers oGetter;
                // Which message type is used depends on the instrument's extended timer setting,
                // and the same setting chooses the cast that reads the results below.
                if (instrument.UseExtendedTimerMessages)
                    oGetter = new TransientGetTimersExtended();
                else
                    oGetter = new TransientGetTimers();
                // This reply's error value is not checked before the results are read.
                oGetter.Execute(instrument.Channel);

                // Add NO_OPERATION results for all PlaybackTimers
                // not reported by the F6000:
                test.AddNoOperationResultToTimers();

                if (instrument.UseExtendedTimerMessages) 
                    timers = ((TransientGetTimersExtended)oGetter).TimerResults; 
                else
                    timers = ((TransientGetTimers)oGetter).TimerResults;

                foreach (PtTimerResult timer in timers) {
                    // Each reported result is matched to a test timer, with the flag set to true
                    // only when extended messages are not in use.
                    PlaybackTimer oTimer = test.FindTimer(timer,
                        !instrument.UseExtendedTimerMessages);
                    oTimer.AddResultToTimer(timer);
                }
            }

            if (instrument.RequestAbortTest) return;

            // Record results are read last and only when no abort has been requested.
            F6000RecordExecute.GetResults(instrument, test);
        }

        /// <summary>
        /// Permits the UI to get updated data from the Instrument.
        /// </summary>
        /// <param name="oDisplay">ICountdownDisplay instance.</param>
        /// <param name="oInstrTime">Instrument time.</param>
        /// <param name="oGoAtTime">GoAt time.</param>
        private static void NotifyCountdownDisplay(
            ICountdownDisplay oDisplay,
            TimeSpan oInstrTime,
            TimeSpan oGoAtTime)
        {
            // The display must be a Control for this cast. Off the UI thread, BeginInvoke queues
            // this same method on the UI thread without waiting, and there InvokeRequired is
            // false, so the countdown starts.
            if (((Control)oDisplay).InvokeRequired)
                ((Control)oDisplay).BeginInvoke(new NotifyCountdownDisplayDelegate(NotifyCountdownDisplay),
                    new object[] { oDisplay, oInstrTime, oGoAtTime });
            else
                oDisplay.StartCountdownProgress(oInstrTime, oGoAtTime);
        }

        /// <summary>
        /// Test that the transient response is ETrError.None.
        /// </summary>
        /// <param name="eTransientError">The transient error
        /// to check.</param>
        private static void CheckError(ETrError eTransientError)
        {
            // Turns any transient error other than NoError into an exception whose localized
            // message includes the enum value's name, which ends playback.
            if (eTransientError != ETrError.NoError)
                throw new Exception(SR.TransientResponseError(
                    eTransientError.ToString()));
 
        }

        /// <summary>
        /// Test that the transient response is ETrConfigError.None.
        /// </summary>
        /// <param name="eTransientError">The transient error
        /// to check.</param>
        private static void CheckError(ETrConfigError eTransientError)
        {
            // Does the same check for configuration error replies, which use a separate enum.
            if (eTransientError != ETrConfigError.NoError)
                throw new Exception(SR.TransientResponseError(
                    eTransientError.ToString()));
        }
    }
}
