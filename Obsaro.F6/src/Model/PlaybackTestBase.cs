/*
 * Runs a playback test on a transient-capable instrument by sending every source waveform and
 * logic-output bit pattern, configuring the run, driving it and collecting timer results. RunTest
 * goes to BasicRunPlaybackTest, which sends waveforms by streaming or by verified download, then
 * sends the detailed configuration, AIM setup and state table, starts and polls the run, and reads
 * results. Streaming keeps a sample cursor and loop counter in fields across the first call and
 * the refill calls made while polling. Cancellation and InterruptAndCollectRecordedData are
 * checked between steps and inside loops.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using log4net;

namespace Obsaro.F6.Model
{
	public abstract class PlaybackTestBase : SatelliteSyncTestBase
	{
		/// <summary>
		/// Writes to the named logger; only the streaming path logs, with one debug line per packet
		/// sent.
		/// </summary>
		private ILog m_oLog = LogManager.GetLogger("TransientStreaming");
		
		#region vars
		/// <summary>
		/// Streaming cursor: index of the next sample to send. The first streaming call resets it
		/// to zero and each later refill call continues from it, wrapping to zero when looping.
		/// </summary>
		protected int m_ixNextStreamSample;
		/// <summary>
		/// Remaining wrap-arounds for streaming. It is -1 in continuous mode, which never reaches
		/// zero because only positive values are decremented, and 0 for a single pass.
		/// </summary>
		protected int m_icLoops;
		#endregion
		
		#region constructor
		
		protected PlaybackTestBase()
		{
			
		}
		#endregion
		
		#region abstract
		/// <summary>
		/// Called before every run on both instrument branches; its return value is not used.
		/// </summary>
		public abstract int         PrepareWaveforms();

		/// <summary>
		/// A negative value is treated by the streaming loop as an open-ended length, so packets
		/// are produced until the run stops.
		/// </summary>
		public abstract int         SampleCount { get; }
		#endregion

		#region properties

		/// <summary>
		/// Holds the exclusive end sample of each entry in States, by the same index.
		/// ConfigureStates reads it when building the state table, and it is not serialized.
		/// </summary>
		[XmlIgnore]
		public int[] ResampledEndStates { get; set; }

		/// <summary>
		/// Set false at the start of each basic run. Setting it during a run stops streaming and
		/// status polling and makes RunTransTest send an abort.
		/// </summary>
		public bool InterruptAndCollectRecordedData { get; set; }
		#endregion

		/// <summary>
		/// With the default of true, each reported state runs once and state transitions are not
		/// sent.
		/// </summary>
		protected virtual bool IgnoreStates
		{
			get { return true; }
		}

		/// <summary>
		/// When true, the run is configured as Continuous and streaming loops through the samples
		/// without end.
		/// </summary>
		protected virtual bool ContinuousRunMode
		{
			get { return false; }
		}

		/// <summary>
		/// Hook called last, just before the detailed configuration is executed, so overrides can
		/// add to or change any part of the command.
		/// </summary>
		protected virtual void AdditionalDetailedConfiguration(TransientDetailedConfiguration oDetailCmd)
		{
		}

		/// <summary>
		/// Returns false when satellite sync handling fails; RunTransTest then skips status polling
		/// entirely. Otherwise it sends the run command with the runner's start mode and time of
		/// day and throws on a response error.
		/// </summary>
		protected virtual bool StartTransTest()
		{
            // ANSI supplemental
            if (!HandleSatelliteSync(m_oRunner))
                return false;

            TransientRunTransient oRunCmd = new TransientRunTransient
            {
                RunControl = m_oRunner.WhenToRun,
                TimeOfDay = m_oRunner.GoAtTime
            };

			oRunCmd.Execute(m_oInstrument.Channel);
			CheckError(oRunCmd.Error);

		    return true;
		}

		
		/// <summary>
		/// Called once per status poll while the instrument is not idle, after the status has been
		/// read.
		/// </summary>
		protected virtual void PlaybackPolling()
		{
		}


        /// <summary>
        /// Instruments of type FInstrument2253 hand the whole run to their driver. All others go
        /// through validation, basic configuration and the basic run, and any source errors left on
        /// the instrument turn the result into a failure.
        /// </summary>
        protected override bool RunTest()
        {
            bool bSuccess = false;

            if (m_oInstrument is FInstrument2253)
            {
                PrepareWaveforms();
                bSuccess = (m_oInstrument as FInstrument2253).Driver.Run(this, m_oRunner);
            }
            else
            {
                PrepareWaveforms();

                // Validation failure returns before any configuration is sent.
                if (!ValidateF6Test())
                    return false;

                SendBasicConfiguration(0);
                bSuccess = BasicRunPlaybackTest();

                // A run that otherwise succeeded still fails when the instrument has recorded
                // source errors, and the runner is told in which state.
                if (m_oInstrument.SourceErrors.Count > 0)
                {
                    bSuccess = false;
                    m_oRunner.NotifySourceError(this, 0, m_oRunner.CurrentState);
                }

                // Both the runner's and this test's current state are cleared to -1 once the run
                // is over.
                m_oRunner.CurrentState = -1;
                m_iCurrentState = -1;
            }

            return bSuccess;
        }

		/// <summary>
		/// Adds a new result entry, fetches timer results using the extended message when the
		/// instrument supports it, and gives each returned result to the timer that FindTimer
		/// matches. Results without a match are dropped. AIM results are read only if the run was
		/// not cancelled.
		/// </summary>
		protected virtual void ReadResults()
		{
			TestPointResult oResult = new TestPointResult();
			
			oResult.NoPrimaryResult(false);

			CurrentTestRun.TestPointResults.Add(oResult);

			ProtestGetTimers oTimerCmd;
			
			// The extended reply also carries each timer's start sample and sense contact, which
			// FindTimer uses to tell apart timers on the same input.
			if (m_oInstrument.UseExtendedTimerMessages)
				oTimerCmd = new TransientGetTimersExtended();
			else
				oTimerCmd = new TransientGetTimers();
			
			oTimerCmd.Execute(m_oInstrument.Channel);
			TestPointResult oR = CurrentTestRun.TestPointResults[0];

			AllocateTimerResults(oR);
			
			foreach( PtTimerResult otR in oTimerCmd.TimerResults)
			{
				PSPlaybackTimer oTimer = FindTimer(otR);

				if (oTimer != null)
					oTimer.AddResultToTimer(0, otR);
			}
            if (m_oRunner.CancellationPending)
                return;
            AIMReadResults(0);
		}

		#region helper functions

		/// <summary>
		/// BasicRunPlaybackTest, this does the following
		/// Sends all wiveforms
		/// Runs the test
		/// then reads and saves the results
		/// </summary>
		/// <returns></returns>
		private bool BasicRunPlaybackTest()
		{
			// Cleared here so an interrupt left over from a previous run cannot stop this one
			// early.
			InterruptAndCollectRecordedData = false;
			m_oRunner.Progress = ETestProgress.SendingWaveformToInstrument;

			if (UseStreaming)
			{
				StreamWaveformsToInstrument(true);
			}
			else
			{
				SendWaveformsToInstrument();
			}

			// Each step is followed by a cancellation check, so a cancelled run returns false
			// without sending any later command.
			if (m_oRunner.CancellationPending)
				return false;

			m_oRunner.CurrentPoint = 0;

			DetailedConfig();
		
			if (m_oRunner.CancellationPending)
				return false;

			AIMSetup(0, false);

			if (m_oRunner.CancellationPending)
				return false;

			ConfigureStates();
			
			if (m_oRunner.CancellationPending)
				return false;

			if (! UseStreaming)
			{
				// When using the feedOnDemand mode we don't want to overwrite the status because we don't want to switch the progress bar
				// back to 'Running' mode every time we stream a waveform to the instrument.
				m_oRunner.Progress = ETestProgress.Running;
			}

			RunTransTest();

			if (m_oRunner.CancellationPending)
				return false;

			// Results are read only after RunTransTest returns, which happens once the instrument
			// is idle, polling was cancelled or interrupted, or a source error ended polling.
			ReadResults();

			if (m_oRunner.CancellationPending)
				return false;

			return true;
		}

		/// <summary>
		/// With bInitialize true it opens a download session, resets the cursor and loop counter,
		/// streams from sample zero and then sends per-channel waveform headers and closes the
		/// session. With false it tops up at most 5000 samples past the cursor, as RunTransTest
		/// does on each poll. Each packet interleaves one value per source followed by one
		/// logic-output mask word per sample.
		/// </summary>
		private void StreamWaveformsToInstrument(bool bInitialize)
		{
			TransientStreamData oSamples = new TransientStreamData();

			if (bInitialize)
			{
				// The first packet carries a flush mode chosen from the nominal frequency: 50
				// gives Hz50 and any other value gives Hz60. Later packets use Append, and refill
				// calls start at 0.
				oSamples.Flush = (RelayNominalFrequency == 50) ? ETrStreamMode.Hz50 : ETrStreamMode.Hz60;
				new TransientDownloadSessionStart().Execute(m_oInstrument.Channel);
				m_ixNextStreamSample = 0;
				// Continuous mode stores -1 so the end-of-samples check always wraps back to zero.
				m_icLoops = ContinuousRunMode ? -1 : 0;
			}
			else
				oSamples.Flush = 0;

			oSamples.NumAnalogOut = (ushort)Sources.Count;
			oSamples.NumLogicOut = (ushort)DefaultWiredOutputs.Count;

			// All logic outputs share a single extra channel, because each is one bit in a mask
			// word.
			int icChannels = Sources.Count;
			if (DefaultWiredOutputs.Count > 0)
				icChannels++;
			// Samples per packet is the packet's short capacity divided by the channel count. If
			// that capacity were 700 and there were six sources plus logic outputs, the 7 channels
			// would give 100 samples per packet.
			int icMaxSamples = TransientStreamData.MaximumShortsPerPacket(1450) / icChannels;
			oSamples.Samples = new ushort[icMaxSamples * icChannels];

			int icTotalSamples = SampleCount;

			int ixEndSample = icTotalSamples;

			if (!bInitialize)
			{
			    // A refill sends at most 5000 samples past the cursor, capped below at the total
			    // when the length is known.
			    ixEndSample = m_ixNextStreamSample + 5000;
			}

			if ((icTotalSamples >= 0) && (ixEndSample > icTotalSamples))
				ixEndSample = icTotalSamples;

			m_oRunner.CurrentPoint = Sources.Count + DefaultWiredOutputs.Count;

			// A negative total never ends the loop by count. Because of the wrap below, continuous
			// mode with a positive total also ends only through cancellation, interruption or a
			// rejected packet.
			while ((icTotalSamples < 0) || (m_ixNextStreamSample < ixEndSample))
			{
				if (m_oRunner.CancellationPending || InterruptAndCollectRecordedData) 
					break;

				int icSamplesInThisPacket = icMaxSamples;
				// The last packet before the end is shortened to the samples left, and its buffer
				// is reallocated at that size. For example, 250 samples left with 100 per packet
				// gives packets of 100, 100 and 50.
				int cRemaining = (icTotalSamples < 0) ? icMaxSamples : icTotalSamples - m_ixNextStreamSample;
				if (cRemaining < icMaxSamples)
				{
					icSamplesInThisPacket = cRemaining;
					oSamples.Samples = new ushort[icSamplesInThisPacket * icChannels];
				}

				int ixFirstSample = m_ixNextStreamSample;

				oSamples.NumSamples = (ushort)icSamplesInThisPacket;
				
				int ix = 0;

				// ix walks the interleaved buffer, so with three sources and logic outputs each
				// sample fills four consecutive slots.
				for (int ixSample = 0; ixSample < icSamplesInThisPacket; ixSample++)
				{
					foreach (Source oSource in Sources)
					{
						IWaveformProvider oProvider = oSource.WaveformProvider;

						short value = 0;
						if (oProvider != null)
							value = oProvider.GetTestValue(m_ixNextStreamSample + ixSample);
						oSamples.Samples[ix++] = (ushort)value;
					}

					if (DefaultWiredOutputs.Count > 0)
					{
						ushort iMask = 0;
						// Output bits are assigned from the least significant upward in list
						// order: the first output is 0x0001 and the second 0x0002. An output
						// without a COMTRADE channel leaves its bit clear.
						ushort iValue = 1;
						foreach (WiredOutput wo in DefaultWiredOutputs)
						{
							if ((wo.ComtradeChannel != null) && wo.ComtradeChannel.ResampledData[ixFirstSample])
								iMask |= iValue;
							iValue <<= 1;
						}
						oSamples.Samples[ix++] = iMask;
					}

					ixFirstSample++;
				}

                // Done is set only on the packet that ends exactly at the total with no wraps
                // remaining.
                oSamples.Done = ixFirstSample == icTotalSamples && m_icLoops == 0;
				oSamples.Execute(m_oInstrument.Channel);
                m_oLog.DebugFormat("streamed {0} samples from {1} status {2}", oSamples.NumSamples, m_ixNextStreamSample, oSamples.Status);

                // A status other than Accepted stops this call without moving the cursor, so the
                // same samples are sent again on the next refill call.
                if (oSamples.Status != ETrStreamStatus.Accepted)
                    break;

				m_ixNextStreamSample = ixFirstSample;

				// the first streaming packet has the flush flag set
				oSamples.Flush = ETrStreamMode.Append;

                // On wrap-around the full-size buffer is restored, because the final short packet
                // replaced it with a smaller one.
                if (m_ixNextStreamSample == icTotalSamples && m_icLoops != 0)
                {
                    oSamples.Samples = new ushort[icMaxSamples * icChannels];
                    m_ixNextStreamSample = 0;
                    if (m_icLoops > 0)
                        m_icLoops--;
                }
			}

			m_oRunner.CurrentSample = m_ixNextStreamSample;
				
			// The per-channel headers advertise a total of zero samples, because
			// ProtocolSampleCount returns zero while streaming.
			if (bInitialize)
			{
				TransientWaveformStart oDownloadStart = new TransientWaveformStart();

				foreach (Source oSource in Sources)
				{
					oDownloadStart.TotalNumberOfSamples = ProtocolSampleCount;
					oDownloadStart.TypeOfWaveform = EWaveform.Analog;
					oDownloadStart.SourceLabel = GetEffectiveChannelID(oSource.Index, 0);
					oDownloadStart.TestName = MakeTestName();
					oDownloadStart.Execute(m_oInstrument.Channel);
				}
				
				foreach (WiredOutput wo in DefaultWiredOutputs)
				{
					oDownloadStart.TotalNumberOfSamples = ProtocolSampleCount;
					oDownloadStart.TypeOfWaveform = EWaveform.Digital;
					oDownloadStart.SourceLabel = wo.ChannelID;
					oDownloadStart.TestName = MakeTestName();
					oDownloadStart.Execute(m_oInstrument.Channel);
				}

				new TransientWaveformEnd().Execute(m_oInstrument.Channel);
				new TransientDownloadSessionEnd().Execute(m_oInstrument.Channel);
			}
		}

		/// <summary>
		/// calculate a uint representing the number of samples in each source.
		/// This overrides the normal SampleCount member which may return -1 to mean 'run until aborted'
		/// Since a uint can only represent -1 as 4 billion or something, we need to catch that case and
		/// convert it into a 0.
		/// </summary>
		/// <returns></returns>
		private uint ProtocolSampleCount
		{
			// Zero while streaming, where the length is open-ended; otherwise SampleCount cast to
			// uint.
			get { return UseStreaming ? 0 : (uint) SampleCount; }
		}

		/// <summary>
		/// For each source, then each logic output, builds the waveform and its checksum and asks
		/// the instrument to verify it by name, label and checksum. Only when verification reports
		/// an error is that waveform downloaded again. The download session is ended only if at
		/// least one waveform was downloaded.
		/// </summary>
		private void SendWaveformsToInstrument()
		{
			bool bRedownload = false;
			m_oRunner.CurrentPoint = 0;
			TransientDownloadSessionStart oDownloadStart = new TransientDownloadSessionStart();

			oDownloadStart.Execute(m_oInstrument.Channel);
			CheckError(oDownloadStart.Error);

			int iPoint = 0;
			int iSource = 0;

			int iSamples = SampleCount;

			foreach (Source oSource in Sources)
			{
				m_oRunner.CurrentSample = 0;
				m_oRunner.CurrentPoint = ++iSource;
				if (m_oRunner.CancellationPending) 
					break;

				IWaveformProvider oProvider = oSource.WaveformProvider;

				m_oRunner.CurrentPoint = ++iPoint;

				//Get values and calculate CheckSum
				int iCheckSum = 0;
				// The whole analog waveform is built up front so the checksum can go with the
				// verify request before any data is sent.
				short[] srArray = new short[iSamples];
				for (int i = 0; i < iSamples; i++)
				{
					short valInt = 0;
					if (oProvider != null)
						valInt = oProvider.GetTestValue(i);
					srArray[i] = valInt;
					// The checksum is the plain signed sum, cast to uint when sent. For example,
					// values 100 and -300 sum to -200, which is sent as 4294967096.
					iCheckSum += valInt;
				}

				//Verify
				TransientWaveformVerify oVerify = new TransientWaveformVerify();
				oVerify.TotalNumberOfValues = (uint)iSamples;
				oVerify.TypeOfWaveform = EWaveform.Analog;
				oVerify.TestName = MakeTestName();
				oVerify.SourceLabel = GetEffectiveChannelID(oSource.Index, 0);
				oVerify.CheckSum = (uint)iCheckSum;
				oVerify.Execute(m_oInstrument.Channel);

				// Any verify error, not only a mismatch, leads to a full download of this source.
				if (oVerify.Error != ETrError.NoError)
				{
					//Restart Download & downLoad
					bRedownload = true;
					TransientWaveformStart oDownloadSourceStart = new TransientWaveformStart();
					oDownloadSourceStart.TotalNumberOfSamples = (uint)iSamples;
					oDownloadSourceStart.TypeOfWaveform = EWaveform.Analog;
					oDownloadSourceStart.SourceLabel = GetEffectiveChannelID(oSource.Index, 0);
					oDownloadSourceStart.TestName = oVerify.TestName;
					oDownloadSourceStart.Execute(m_oInstrument.Channel);
					CheckError(oDownloadSourceStart.Error);

					int iSamplesSent = 0;
					// Analog data goes in fills of at most 495 values, each tagged with its start
					// index. For example, 1000 samples are sent as 495, 495 and 10.
					const int iSamplesPerPass = 495;
					while (iSamplesSent < iSamples && !m_oRunner.CancellationPending)
					{
						int iSamplesAllowed = Math.Min(iSamplesPerPass, iSamples - iSamplesSent);

						TransientWaveformFill oFill = new TransientWaveformFill();
						oFill.NumberOfValues = (uint)iSamplesAllowed;
						oFill.StartSampleNumber = (uint)iSamplesSent;
						oFill.Samples = new ushort[iSamplesAllowed];
						for (int j = 0; j < iSamplesAllowed; j++)
							oFill.Samples[j] = (ushort)srArray[iSamplesSent++];

						oFill.Execute(m_oInstrument.Channel);
						CheckError(oFill.Error);

						m_oRunner.CurrentSample = iSamplesSent;
					}
					
					TransientWaveformEnd oDownloadSourceEnd = new TransientWaveformEnd();
					oDownloadSourceEnd.CheckSum = (uint)iCheckSum;
					oDownloadSourceEnd.LastSampleNumberPlusOne = (uint)iSamples;
					oDownloadSourceEnd.Execute(m_oInstrument.Channel);
					// Errors from the closing command are ignored once cancellation is pending,
					// because the fill loop may have stopped early.
					if (!m_oRunner.CancellationPending)
						CheckError(oDownloadSourceEnd.Error);
				}
				else
				{
					CheckError(oVerify.Error);
				}
			}

			foreach (WiredOutput wo in DefaultWiredOutputs)
			{
				if (m_oRunner.CancellationPending) 
					break;

				DigitalChannel oChannel = wo.ComtradeChannel;

				m_oRunner.CurrentPoint = ++iPoint;

				// calculate check sum
				int iCheckSum = 0;
				int ixSample = 0;
				while (ixSample < iSamples)
				{
					int iWord = 0;
					// Samples are packed 16 to a word with the most significant bit first: iBit is
					// shifted before use, so the first sample is 0x8000 and the sixteenth is
					// 0x0001. A final partial word keeps its bits at the top.
					int iBit = 0x10000;
					for (int i = 0; i < 16 && ixSample < iSamples; ixSample++, i++)
					{
						iBit >>= 1;
						if ((oChannel != null) && oChannel.ResampledData[ixSample])
							iWord |= iBit;
					}
					iCheckSum += iWord;
				}

				TransientWaveformVerify oVerify = new TransientWaveformVerify();
				// Digital lengths are counted in 16-sample words, so 1000 samples become 63 words.
				int icPackets = (int)Math.Ceiling(iSamples / 16.0);
				oVerify.TotalNumberOfValues = (uint)icPackets;
				oVerify.TypeOfWaveform = EWaveform.Digital;
				oVerify.TestName = MakeTestName();
				oVerify.SourceLabel = wo.ChannelID;
				oVerify.CheckSum = (uint)iCheckSum;
				oVerify.Execute(m_oInstrument.Channel);

				if (oVerify.Error != ETrError.NoError)
				{
					//Restart Download & downLoad
					bRedownload = true;
					TransientWaveformStart oStart = new TransientWaveformStart();
					oStart.TotalNumberOfSamples = (uint)icPackets;
					oStart.TypeOfWaveform = EWaveform.Digital;
					oStart.SourceLabel = wo.ChannelID;
					oStart.TestName = MakeTestName();
					oStart.Execute(m_oInstrument.Channel);
					CheckError(oStart.Error);

					int ixSamplesSent = 0;
					// 7920 samples per pass, or 495 words. Because this is a multiple of 16, every
					// pass starts on a word boundary. For example, 10000 samples go as 495 words
					// from word 0, then 130 words from word 495.
					const int SamplesPerPass = 16 * 495;
					while (ixSamplesSent < iSamples && !m_oRunner.CancellationPending)
					{
						int cSamplesAllowed = Math.Min(SamplesPerPass, iSamples - ixSamplesSent);
						int cPackets = (int)Math.Ceiling(cSamplesAllowed / 16.0);
						int ixNextStart = ixSamplesSent + cSamplesAllowed;

						TransientWaveformFill oFill = new TransientWaveformFill();

						oFill.NumberOfValues = (uint)cPackets;
						oFill.StartSampleNumber = (uint)ixSamplesSent / 16u;
						
						oFill.Samples = new ushort[cPackets];

						int ixPack = 0;
						while (ixSamplesSent < ixNextStart)
						{
							int iWord = 0;
							int iBit = 0x10000;
							for (int i = 0; i < 16 && ixSamplesSent < ixNextStart; ixSamplesSent++, i++)
							{
								iBit >>= 1;
								if ((oChannel != null) && oChannel.ResampledData[ixSamplesSent])
									iWord |= iBit;
							}
							oFill.Samples[ixPack++] = (ushort)iWord;
						}

						oFill.Execute(m_oInstrument.Channel);
						CheckError(oFill.Error);

						m_oRunner.CurrentSample = ixSamplesSent;
					}

					TransientWaveformEnd oDownloadStop = new TransientWaveformEnd();
					oDownloadStop.CheckSum = (uint)iCheckSum;
					oDownloadStop.LastSampleNumberPlusOne = (uint)icPackets;

					oDownloadStop.Execute(m_oInstrument.Channel);
					if (!m_oRunner.CancellationPending)
						CheckError(oDownloadStop.Error);
				}
				else
				{
					CheckError(oVerify.Error);
				}
			}

			// The session opened at the start is closed only if at least one waveform was
			// downloaded again.
			if (bRedownload)
			{
				TransientDownloadSessionEnd eEnd = new TransientDownloadSessionEnd();
				eEnd.Execute(m_oInstrument.Channel);
				if (!m_oRunner.CancellationPending)
					CheckError(eEnd.Error);
			}
		}

		/// <summary>
		/// Returns a name stamped with UTC time to up to seven fractional-second digits for PMU
		/// tests or when forced downloads are set, so each call yields a different name. Otherwise
		/// it returns a fixed name.
		/// </summary>
		private string MakeTestName()
		{
			// debugging hook, in BETA it allows make subsequent requests look like new test files.  This allows
			// workarounds for when replacing a file of the same name does not work between tests.
			if (this is PmuTestBase || TestPlanBase.SessionF6Preferences.ForceWaveformDownload)
				return string.Format("Obsaro {0}", DateTime.UtcNow.ToString("yyyy/MM/dd HH:mm:ss.FFFFFFF", DateTimeFormatInfo.InvariantInfo));

			return "Obsaro";
		}

		/// <summary>
		/// Builds and sends the run configuration. This includes the one-time or continuous mode,
		/// the instrument sample rate used also as the low-pass filter frequency, a timer for each
		/// playback timer with a trigger, a range for each source, and an invert mode for each
		/// enabled logic output. Overrides can then amend it.
		/// </summary>
		private void DetailedConfig()
		{
			TransientDetailedConfiguration oConfigCmd = new TransientDetailedConfiguration();

			oConfigCmd.TestName = "Obsaro";
			oConfigCmd.BatteryAmplitude = EBatteryAmplitude.Inherit;
			oConfigCmd.BatteryState = EBatteryState.On;
			oConfigCmd.StartSample = 0;
			oConfigCmd.NumberOfSamplesToRun = 0;
			// Start sample and sample count are both left at zero here.
			if (ContinuousRunMode)
				oConfigCmd.TrMode = ETrMode.Continuous;
			else
				oConfigCmd.TrMode = ETrMode.OneTime;


			uint uiSampleRateKilohertz = InstrumentSampleRate;

 			oConfigCmd.SampleRate = uiSampleRateKilohertz;
			oConfigCmd.FilterFrequency = uiSampleRateKilohertz;
			oConfigCmd.FilterType = EFilterType.LowPass;

            // Add timer
		    foreach (PSPlaybackTimer oTimer in Timers)
		        if (oTimer.Trigger != null)
		            AddTimerToDetailedConfig(oConfigCmd, oTimer.Trigger, oTimer.Event, oTimer.StartSample);

			//Source configurations
			foreach (Source oSource in Sources)
			{
				TrDetailedSrcCfg oSrcCmd = new TrDetailedSrcCfg();
				int iSource = oSource.Index;

				oSrcCmd.FrontPanelLabel = GetEffectiveChannelID(iSource, 0);

				// The range is the amplitude factor times the source maximum, rounded. A source
				// without a waveform provider has a maximum of 0 and therefore a range of 0,
				// except for SV sources, which are raised to 1.
				int range = (int)Math.Round(GetAmplitudeFactor(iSource) * GetMaximumAmplitudeForSource(oSource.Index, 0));	// in centi-units

			    if (range == 0 && oSource.IsSVSource)			// don't convert this to a zero range
			        range = 1;

				oSrcCmd.Range = range;
				// Amplitude is set equal to the range.
				oSrcCmd.Amplitude = oSrcCmd.Range;
				oSrcCmd.RangeAcDc = EPtRangeAcDc.AC;

				oConfigCmd.SourceConfigurations.Add(oSrcCmd);
			}

			for (int i = 0; i < DefaultWiredOutputs.Count; i++)
			{
                WiredOutput wo = DefaultWiredOutputs[i];

			    // Disabled outputs get no logic-out state entry.
			    if (wo.Enabled)
			    {
                    TrLogicOutState oCmd = new TrLogicOutState();
                    oCmd.LogicOutLabel = wo.F6LogicIOChannelID;
                    oCmd.Mode = wo.IsInvert;
                    oConfigCmd.LogicOutStates.Add(oCmd);
                }
			}

		    AdditionalDetailedConfiguration(oConfigCmd);
			oConfigCmd.Execute(m_oInstrument.Channel);
			CheckError(oConfigCmd.Error);
		}

		/// <summary>
		/// we need this for the Distance test to add the zone trip timers which can be part
		/// of different test plan entities than us.
		/// </summary>
		/// <param name="oDetailCmd"> the command being built</param>
		/// <param name="oTrigger"></param>
		/// <param name="eEvent"></param>
		/// <param name="ixStartSample"></param>
		public void AddTimerToDetailedConfig(TransientDetailedConfiguration oDetailCmd, WiredInput oTrigger, ETriggerEvent eEvent, int ixStartSample)
		{
			// The start sample uses the same instrument-sample-minus-one conversion as FindTimer,
			// so the timer results can be matched back to this timer.
			TrTimerCfg oTimer = new TrTimerCfg();
			oTimer.TimerLabel = oTrigger.F6LogicIOChannelID;
			oTimer.SenseContact = oTrigger.DetermineSenseContact(eEvent);
			// the timer configurations have to be zero based with respect to the first sample
			// of the playback file (not the first sample of the state) It will report results
			// (below) in that way as well.
			oTimer.StartSample = (uint)(GetInstrumentSample(ixStartSample) - 1);
			// the user interface is presenting the state as 2-based, so convert it to 1-based
			// for the instrument.
			oTimer.TimerEnableState = (ushort)SampleToState(ixStartSample);
			oDetailCmd.Timers.Add(oTimer);
		}

		/// <summary>
		/// Sends the input report state table. Without states, or when streaming, it sends one
		/// state that covers the whole waveform and leads to the end state. Otherwise each state
		/// with a positive sample span becomes one instrument state pointing to the next, and the
		/// last reported one points to the end state (-4).
		/// </summary>
		private void ConfigureStates()
		{
			TransientStartInputReport oStartInputCmd = new TransientStartInputReport();
			if (States.Count == 0 || UseStreaming)
			{
                oStartInputCmd.NumberOfStates = 1;
                oStartInputCmd.Execute(m_oInstrument.Channel);
                // add the final state
                TransientInputReportState oState = new TransientInputReportState
                {
                    StartSample = 0,
					NumberOfSamples = ProtocolSampleCount,
					NextState = -4, // transient end state
                    LoopCount = 1,
                    TransitionState = -1,	// state = don't care
                    SenseCheckState = -1    // normal state check processing
                };
                oState.Execute(m_oInstrument.Channel);
                CheckError(oState.Error);
			}
			else
			{
                // watch out, this is the active count which subtracts out ignored or exclude from
                // meter states.  Convert to real index.
                int cReported = PlaybackState.IndexToActiveIndex(this, States.Count);
                // cReported is taken from PlaybackState.IndexToActiveIndex for the full state
                // count, and is both the number announced and the index that is turned into the
                // end state.
                oStartInputCmd.NumberOfStates = (ushort) cReported;
                oStartInputCmd.Execute(m_oInstrument.Channel);
                int ixInstrumentState = 0;
                int ixFirstSample = 0;
                // For example, with end samples 100, 100 and 250 and a reported count of 2: state
                // 0 covers 100 samples with next state 1, state 1 is skipped, and state 2 covers
                // 150 samples from 100 with next state -4.
                for (int ixState = 0; ixState < States.Count; ixState++)
                {
                    PlaybackState oState = (PlaybackState) States[ixState];
                    int ixEndSample = ResampledEndStates[ixState];
                    int cSamples = ixEndSample - ixFirstSample;

                    if (cSamples > 0)		// test state assignments can be entirely under a timer so this can be zero
                    {
                        if (++ixInstrumentState == cReported)		// go back to start
                            ixInstrumentState = -4;				// End stage
                        TransientInputReportState oII = new TransientInputReportState();
                        oII.StartSample = ixFirstSample;
                        oII.NumberOfSamples = (uint)cSamples;
                        oII.NextState = (short)ixInstrumentState;
                        oII.LoopCount = (uint)oState.TransitionLoopCount;
                        // When states are ignored the stored loop count is replaced by 1 and no
                        // transition is sent. Otherwise only the first transition of the state is
                        // used.
                        if (IgnoreStates)
                        {
                            oII.LoopCount = 1;
                        }
                        else if (oState.Transitions.Count > 0 && oState.Transitions[0] != null)
                        {
                            // The transition target is the same next index as NextState, so a
                            // sensed trigger moves on to the following state.
                            StateTransition oTransition = oState.Transitions[0];
                            oII.TransitionLabel = oTransition.Trigger.F6LogicIOChannelID;
                            oII.TransitionState = (short)ixInstrumentState;
                            oII.TransitionMode = oState.TransitionMode == EPBTransitionMode.SenseEndLoop
                                                     ? ETransientTransitionMode.EndLoop
                                                     : ETransientTransitionMode.Immediate;
                            oII.TransitionContact = oTransition.Trigger.DetermineSenseContact(oTransition.Event);
                        }
                        oII.Execute(m_oInstrument.Channel);
                        CheckError(oII.Error);
                    }
                    // The span start advances even for skipped zero-length states, so spans stay
                    // contiguous.
                    ixFirstSample = ixEndSample;
                }
            }
			
			TransientEndInputReport oEndInputCmd = new TransientEndInputReport();
			oEndInputCmd.Execute(m_oInstrument.Channel);
			CheckError(oEndInputCmd.Error);
		}

		/// <summary>
		/// Starts the run and polls status until the instrument is idle, the run is cancelled or
		/// interrupted, or a source error appears. Streaming refills the instrument on each poll;
		/// otherwise it sleeps half a second between polls. Any of the early stops sends an abort.
		/// </summary>
		private void RunTransTest()
		{
			//ANSI Supplemental, for Satellite Sync
			if( ! StartTransTest())
				return;
			m_oRunner.CurrentState = -1;
			TransientMonitorStatus oStatusCmd = new TransientMonitorStatus();
			// Polling also stops on the first status that reports source errors, after those
			// errors are recorded.
			while (oStatusCmd.RunStatus != EPtRunStatus.Idle && !m_oRunner.CancellationPending && ! InterruptAndCollectRecordedData)
			{
				if (UseStreaming)
				{
					StreamWaveformsToInstrument(false);
				}
				else
				{
					Thread.Sleep(500);
				}
				oStatusCmd.Execute(m_oInstrument.Channel);

			    // A streaming under-run aborts the test with an exception instead of returning.
			    if (oStatusCmd.RunStatus == EPtRunStatus.StreamingUnderRun)
			        throw new Exception(SR.StreamingUnderRun);

				if (oStatusCmd.RunStatus != EPtRunStatus.Idle)
					PlaybackPolling();

				// don't keep polling the unit once it's declared that there's a source error
				foreach (PtSrcError oE in oStatusCmd.SourceErrors)
					AddSourceErrorToInstrument(oE);

				if (oStatusCmd.SourceErrors.Length != 0)
					break;
			}

			// if user cancels (window slammed shut) tell instrument to stop.
			if (m_oRunner.CancellationPending || InterruptAndCollectRecordedData || oStatusCmd.SourceErrors.Length != 0)
			{
				// Sent for cancel, interrupt and source errors, but not for a normal finish or an
				// under-run exception.
				TransientAbort oAbortCmd = new TransientAbort();
				oAbortCmd.Execute(m_oInstrument.Channel);
			}
		}

		/// <summary>
		/// Every overload maps its failure value to a message and no failure to null; the string
		/// overload throws only for non-null. A true flag maps to the generic failure text, an enum
		/// other than NoError to its name, and a nonzero int to a numbered message.
		/// </summary>
		protected static void CheckError(bool bResponseError)
		{
			CheckError(bResponseError ? SR.Failed : null);
		}

		protected static void CheckError(ETrError eTransientError)
		{
			CheckError(eTransientError == ETrError.NoError ? null : eTransientError.ToString());
		}
		
		protected static void CheckError(ETrConfigError eTransientError)
		{
			CheckError(eTransientError == ETrConfigError.NoError ? null : eTransientError.ToString());
		}

		protected static void CheckError(int iResponseError)
		{
			CheckError(iResponseError == 0 ? null : SR.ErrorNumber(iResponseError));
		}

		protected static void CheckError(string sError)
		{
			if (sError != null)
				throw new Exception(SR.TransientResponseError(sError));
		}
		#endregion

		#region utilities
		/// <summary>
		/// Returns the first timer not yet matched whose trigger input matches the result's sense
		/// source. Extended results must also match the start sample, converted as in
		/// AddTimerToDetailedConfig, and the sense contact. Marking the timer as matched lets
		/// several results on one input go to successive timers in list order.
		/// </summary>
		public PSPlaybackTimer FindTimer(PtTimerResult oResults)
		{
			TrTimerResultExtended otExtended = oResults as TrTimerResultExtended;
			
			foreach (PSPlaybackTimer oTimer in Timers)
			{
				int ixSample = GetInstrumentSample(oTimer.StartSample) - 1;

				if ((oTimer.Trigger != null ) 
					&& ( oTimer.Trigger.F6LogicIOChannelID == oResults.SenseSource)
					&& ( ! oTimer.IsMatched))
				{
					if (otExtended == null
						|| (ixSample == (long)otExtended.StartSample
						&& oTimer.DetermineTimerSenseContact() == otExtended.SenseContact))
					{
						oTimer.IsMatched = true;
						return oTimer;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Converts a test sample index to the instrument's sample rate. For TransientPlaybackTest
		/// it uses the COMTRADE true timestamp scaled by the rate over 1000000, but only when the
		/// rates differ: a timestamp of 2500 with a rate of 4000 gives 10. Other tests scale from a
		/// 10000 base, so a rate of 20000 maps sample 150 to 300.
		/// </summary>
		public int GetInstrumentSample(int iSample)
		{
            int lSampleRatekHz = (int) InstrumentSampleRate;
			
            if (this is TransientPlaybackTest)
			{
				ComtradeHeader oComtradeHeader = ((TransientPlaybackTest)this).Comtrade.ComtradeHeader;

				if (lSampleRatekHz != oComtradeHeader.MaxSampleRate)
				{
					iSample = (int)Math.Round(oComtradeHeader.GetTrueTimeStamp(iSample) * lSampleRatekHz / 1000000.0);
				}
			}
			else		// everything else uses the 10kHZ sample rate as the vector
                iSample = (int) Math.Round((double)iSample * lSampleRatekHz / 10000.0);

			return iSample;
		}
		#endregion

		/// <summary>
		/// Counts only sources that have a waveform provider; the others are streamed or downloaded
		/// as zeros.
		/// </summary>
		public int EnabledSourcesCount
		{
			get
			{
				int cEnabled = 0;

				foreach (Source oSource in Sources)
					if (oSource.WaveformProvider != null)
						cEnabled++;
				return cEnabled;
			}
		}
		
		/// <summary>
		/// Counts only outputs with a COMTRADE channel; the others contribute clear bits.
		/// </summary>
		public int EnabledWiredOutputsCount
		{
			get
			{
				int cEnabled = 0;

				foreach (WiredOutput wo in DefaultWiredOutputs)
					if (wo.ComtradeChannel != null)
						cEnabled++;
				return cEnabled;
			}
		}
		
		public override double GetMaximumAmplitudeForSource(int ixSource, int ixPoint)
		{
			IWaveformProvider oProvider = Sources[ixSource].WaveformProvider;

			if (oProvider == null)
				return 0;

			// Scales the provider's test maximum by about 0.7071, so a maximum of 1000 gives
			// 707.1.
			double dScale = System.Math.Sqrt(2)/2;

			return dScale * oProvider.TestMaximum;
		}

		#region RunnableTestBase
		// A playback sends its waveforms as one transient (RunTest above), not as protocol states.

		public override string GetStateLabel(int ixState)
		{
			// Labels are one-based, so state 0 is shown as "1".
			return string.Format("{0}", ixState + 1);
		}

		public override void SetStateWiredOutputValue(int ixState, int ixOutput, ELogicOut eOutVal, EFaultType eFaultType)
		{
		}

		public override ELogicOut GetStateWiredOutputValue(int ixState, int ixOutput, EFaultType eFaultType)
		{
			return ELogicOut.Undefined;
		}

		protected override void SetDetailedConfiguration(ProtestDetailedConfiguration oConfig, int ixPoint)
		{
		}

		protected override void ConfigureState(ProtestInputReportState oStateMsg, int ixState, int ixPoint, bool bLastPoint, List<Source> cAltSources)
		{
		}
		#endregion
	}
}
