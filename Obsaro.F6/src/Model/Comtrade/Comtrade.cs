/*
 * Holds one recording: its header, lists of digital and analog channels, test messages and
 * optional per-sample time stamps, all exposed as XML elements for serialization. The time of a
 * sample comes from the header's sample rates or, when the header has no rate, from TimeStamps ×
 * TimeStampMultiplier, in microseconds. Resample uses Duration to size new arrays and fills each
 * channel's ResampledData, interpolating analog channels linearly and choosing the nearest sample
 * for digital ones. SetSampleRate then commits those arrays as Data and replaces the rate list
 * with one fixed rate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.Preferences;

namespace Obsaro.F6.Model.Comtrade
{
	public class Comtrade : BusinessBase
	{

		#region Swiss Knife private functions and event handlers

		#region Structures, Classes, Local Parameters, and Enumerations
		public const int STANDARD_SAMPLE_RATE = 10000;
		#endregion

		#region Classes, Structures, and Enumerations

		#endregion

		#region Private & Protected Local Member Variables


		#region serializable member variables "model" data members

        /// <summary>
        /// The header also sets the sample count used to size new channels and the rate segments
        /// that the resampling walks through.
        /// </summary>
        private ComtradeHeader					m_oComtradeHeader = new ComtradeHeader();
        private List<DigitalChannel>			m_cDigitalChannels = new List<DigitalChannel>();
        private List<AnalogChannel>				m_cAnalogChannels = new List<AnalogChannel>();
		private TestMessageCollection			m_cTestMessages = new TestMessageCollection();

        #endregion

		#region local non-serializable member variables(w/ public accessor)
        /// <summary>
        /// Raw per-sample times, where index n − 1 belongs to 1-based sample n. They are used only
        /// when no fixed rate applies, and SetSampleRate clears them.
        /// </summary>
        private int[] m_aiTimeStamps;
		#endregion

		#endregion

		// the constructor
		public Comtrade()
		{
		}

		#endregion

		#region Properties

		#region Serialized Comtrade

		#region ComtradeRecord Header properties
		[XmlElement("header")]
		public ComtradeHeader ComtradeHeader
		{
			get { return this.m_oComtradeHeader; }
			set { this.m_oComtradeHeader = value; }
		}


		#endregion

		#region ComtradeRecord Properties

        // Digital Channels - an array of on/off channels
        [XmlElement("digital-channels")]
        public List<DigitalChannel> DigitalChannels
        {
            get { return this.m_cDigitalChannels; }
            // Copies into the existing list instead of replacing it, so the list object this
            // record owns and passes to Children stays the same; the other list setters do the
            // same.
            set 
            {
                this.m_cDigitalChannels.Clear();
                this.m_cDigitalChannels.AddRange(value);
            }
        }

        // Analog Channels - each channel is a series of sample values
        [XmlElement("analog-channels")]
        public List<AnalogChannel> AnalogChannels
        {
            get { return this.m_cAnalogChannels; }
            set 
            {
                this.m_cAnalogChannels.Clear();
                this.m_cAnalogChannels.AddRange(value);
            }
        }

        // recording includes the test messages
        [XmlElement("test-message")]
        public TestMessageCollection TestMessages
        {
            get { return this.m_cTestMessages; }
            set
            {
                this.m_cTestMessages.Clear();
                this.m_cTestMessages.AddRange(value);
            }
        }

        [XmlElement("time-stamps")]
        public int[] TimeStamps
        {
            get { return this.m_aiTimeStamps; }
            set { this.m_aiTimeStamps = value; }
        }


		#endregion

		#region ancillary non-serialized stuff
        [XmlIgnore]
        public List<ComtradeChannelBase> Channels
        {
            get
            {
                // Builds a new list on each call, digital channels first and then analog, so
                // adding to or removing from it does not change the record.
                List<ComtradeChannelBase> cChannelType = new List<ComtradeChannelBase>();
                foreach (var digital in this.m_cDigitalChannels) cChannelType.Add(digital);
                foreach (var analog in this.m_cAnalogChannels) cChannelType.Add(analog);
                return cChannelType;
            }
        }

        public int Count 
        { 
            get 
            { 
                return this.m_cAnalogChannels.Count + this.m_cDigitalChannels.Count; 
            } 
        }


		#endregion

		#endregion
		


        [XmlIgnore]
        public override object[] Children
        {
            // Passes the header, both channel lists and the test message collection to AddChildren
            // along with the base children.
            get { return AddChildren(base.Children, new object[] { this.m_oComtradeHeader, this.m_cDigitalChannels, this.m_cAnalogChannels, this.m_cTestMessages }); }
        }

		#endregion

        #region Public methods

        public DigitalChannel[] GetDigitalChannels(bool bOnlyIncludeChannelsInUse)
        {
            ArrayList cChannels = new ArrayList();
            foreach (DigitalChannel channel in m_cDigitalChannels)
            {
                if (!bOnlyIncludeChannelsInUse || channel.InUse)
                {
                    cChannels.Add(channel);
                }
            }
            return (DigitalChannel[])cChannels.ToArray(typeof(DigitalChannel));
        }
        public AnalogChannel[] GetVoltageChannels(bool bOnlyIncludeChannelsInUse)
        {
            ArrayList cChannels = new ArrayList();
            foreach (AnalogChannel channel in m_cAnalogChannels)
            {
                // Only voltage channels pass; Custom-unit channels fail both IsVoltage and
                // IsCurrent, so they appear only in GetAnalogChannels.
                if (channel.IsVoltage)
                {
                    if (!bOnlyIncludeChannelsInUse || channel.InUse)
                    {
                        cChannels.Add(channel);
                    }
                }
            }
            return (AnalogChannel[])cChannels.ToArray(typeof(AnalogChannel));
        }
        public AnalogChannel[] GetCurrentChannels(bool bOnlyIncludeChannelsInUse)
        {
            ArrayList cChannels = new ArrayList();
            foreach (AnalogChannel channel in m_cAnalogChannels)
            {
                if (channel.IsCurrent)
                {
                    if (!bOnlyIncludeChannelsInUse || channel.InUse)
                    {
                        cChannels.Add(channel);
                    }
                }
            }
            return (AnalogChannel[])cChannels.ToArray(typeof(AnalogChannel));
        }

        public AnalogChannel[] GetAnalogChannels(bool bOnlyIncludeChannelsInUse)
        {
            ArrayList cChannels = new ArrayList();
            foreach (AnalogChannel channel in m_cAnalogChannels)
            {
                if (!bOnlyIncludeChannelsInUse || channel.InUse)
                {
                    cChannels.Add(channel);
                }
            }
            return (AnalogChannel[])cChannels.ToArray(typeof(AnalogChannel));
        }

        public AnalogChannel AddNewAnalogChannel(IPlaybackTest oTest, EUnits eUnits)
        {
            AnalogChannel oChannel = new AnalogChannel();
            oChannel.ChannelID = this.UniqueAnalogChannelID;
            oChannel.Label = oChannel.ChannelID;
            oChannel.Offset = 0;
            oChannel.Skew = 0;
            // A tiny scale makes the first SetRangeDC or SetRangeAC overflow the 16-bit raw range
            // and run Rescale, which chooses a scale fitting the first values written.
            oChannel.Scale = 0.0000000001;
            oChannel.InUse = true;
            oChannel.Units = eUnits;
            oChannel.UnitsLabel = Obsaro.F6.F6Shared.Localizer.EnumString(typeof(EUnits), eUnits);
            oChannel.ChannelPhase = string.Empty;
            oChannel.CircuitComponent = string.Empty;
            oChannel.DefaultColor = System.Drawing.Color.Black;
            oChannel.UseCustomColor = true;
            oChannel.Primary = 1;
            oChannel.Secondary = 1;
            oChannel.TestScaling = 1;
            oChannel.ChannelPS = EChannelPS.Secondary;
            // Sized to the header's sample count, so the new channel lines up with the existing
            // ones; its ResampledData shares the same array.
            oChannel.AllocateSamplePartitions(ComtradeHeader.SampleCount);
            m_cAnalogChannels.Add(oChannel);
            oTest.InitializeChannelColor(oChannel);
            return oChannel;
        }

        public DigitalChannel AddNewDigitalChannel(IPlaybackTest oTest)
        {
            DigitalChannel oChannel = new DigitalChannel();
            oChannel.ChannelID = this.UniqueDigitalChannelID;
            oChannel.Label = oChannel.ChannelID;
            oChannel.InUse = true;
            oChannel.DefaultColor = System.Drawing.Color.Black;
            oChannel.UseCustomColor = true;
            oChannel.ChannelPhase = string.Empty;
            oChannel.CircuitComponent = string.Empty;
            oChannel.NormalState = ENormalState.Zero;
            oChannel.AllocateSamplePartitions(ComtradeHeader.SampleCount);
            m_cDigitalChannels.Add(oChannel);
            oTest.InitializeChannelColor(oChannel);
            return oChannel;
        }

        public AnalogChannel FindAnalogChannelByName(string sName)
        {
            foreach (var  channel in this.AnalogChannels) 
            {
                // Returns the first channel whose Label matches exactly, comparing
                // case-sensitively, or null when none does; the other Find methods work the same
                // way.
                if (channel.Label == sName)
                    return channel as AnalogChannel;
            }
            return null;
        }

        public AnalogChannel FindAnalogChannelByNameAndPhase(string sName, string sPhase)
        {
            foreach (AnalogChannel channel in this.AnalogChannels)
            {
                if (channel.Label == sName && channel.ChannelPhase == sPhase)
                    return channel as AnalogChannel;
            }
            return null;
        }

        public DigitalChannel FindDigitalChannelByName(string sName)
        {
            foreach (var channel in this.DigitalChannels)
            {
                if (channel.Label == sName)
                    return channel as DigitalChannel;
            }
            return null;
        }

        public double Duration
        {
            get 
            {
                // With no fixed rate, the duration is the scaled time stamp of the last sample,
                // for which GetScaledTimeStamp reads index Length − 1. An empty or missing time
                // stamp array gives 0.
                if (this.ComtradeHeader.MaxSampleRate == 0)
                {
                    if (this.TimeStamps == null || this.TimeStamps.Length == 0)
                        return 0;
                    return this.GetScaledTimeStamp(this.TimeStamps.Length); 
                }
                else
                {
			        return this.ComtradeHeader.TotalDuration;
                }
            }
        }
        public int GetSampleCount(uint iSampleRate)
        {
            // round (don't truncate) to the nearest sample at fixed rate
            return (int)Math.Round(this.Duration / 1e6 * iSampleRate); 
        }
        public int Resample(uint iSampleRate)
        {
            int samples = GetSampleCount(iSampleRate);
            bool bSingleRate = IsSingleRate(iSampleRate);
            foreach (AnalogChannel channel in AnalogChannels)
            {
                // When the record already has exactly this single rate, the channel's own array is
                // reused without copying, so Data and ResampledData are the same object.
                if (bSingleRate)
                    channel.ResampledData = channel.Data;
                else
                    channel.ResampledData = ResampleAnalog(channel, iSampleRate, samples);
            }
            foreach (DigitalChannel channel in DigitalChannels)
            {
                if (bSingleRate)
                    channel.ResampledData = channel.Data;
                else
                    channel.ResampledData = ResampleDigital(channel, iSampleRate, samples);
            }
            return samples;
        }
        public bool IsSingleRate(uint iSampleRate)
        {
            // True only when the header lists exactly one rate segment and its maximum rate equals
            // the requested rate.
            return (ComtradeHeader.ComtradeSampleRates.Count == 1 && ComtradeHeader.MaxSampleRate == (int)iSampleRate);
        }
        public void SetSampleRate(uint iSampleRate)
        {
            int iSamples = Resample(iSampleRate);
            foreach (AnalogChannel oChannel in AnalogChannels)
                oChannel.Data = oChannel.ResampledData;
            foreach (DigitalChannel oChannel in DigitalChannels)
                oChannel.Data = oChannel.ResampledData;
            // Samples are now evenly spaced at iSampleRate, so the time stamps are dropped and one
            // rate segment ending at the last new sample replaces all previous segments.
            this.TimeStamps = null;
            ComtradeHeader.ComtradeSampleRates.Clear();
            ComtradeSampleRate oRate = new ComtradeSampleRate();
            oRate.EndSample = iSamples;
            oRate.Rate = iSampleRate;
            oRate.ParentHeader = ComtradeHeader;
            ComtradeHeader.ComtradeSampleRates.Add(oRate);
        }

        /// <summary>
        /// Gives the record one rate whose samples lie iSampleInterval microseconds apart (see SetSampleRate).
        /// </summary>
        public void SetSampleInterval(int iSampleInterval)
        {
            // Example: an interval of 100 µs gives a rate of 1e6 / 100 = 10000.
            SetSampleRate((uint)Math.Round(1e6 / iSampleInterval));
        }

        /// <summary>
        /// The time of a sample (1-based) in microseconds: from the timestamps when the header gives no rate.
        /// </summary>
        public double GetTimeStamp(int iSampleNumber)
        {
            return (ComtradeHeader.MaxSampleRate == 0) ? GetScaledTimeStamp(iSampleNumber) : ComtradeHeader.GetTrueTimeStamp(iSampleNumber);
        }

        private double GetTimeStamp(ComtradeSampleRate oRate, int iSampleNumber)
        {
            // A segment with rate 0 takes its time from the stored time stamps; otherwise the
            // header computes the time from its rates.
            if (oRate.Rate == 0)
                return GetScaledTimeStamp(iSampleNumber);
            else
                return ComtradeHeader.GetTrueTimeStamp(iSampleNumber);
        }
        private double GetScaledTimeStamp(int iSampleNumber)
        {
            // iSampleNumber is 1-based, so the array is read at iSampleNumber − 1; it must be at
            // least 1 and not more than the array length.
            return this.TimeStamps[iSampleNumber - 1] * ComtradeHeader.TimeStampMultiplier;
        }

        // returns an array of ints for the interpolated signal
        public int[] ResampleAnalog(AnalogChannel oChannel, uint iSampleRate, int icSamples)
        {
            // get a pointer to the old data
            int[] aiSamples = oChannel.Data;
            // create a place to put the new samples 
            int[] aiNewSamples = new int[icSamples];
            // set up variables
            int icComtradeSamples = ComtradeHeader.SampleCount;
            // Walks the original samples as consecutive pairs while keeping the current rate
            // segment, whose EndSample marks where the next segment starts.
            int iRateIndex = 0;
            ComtradeSampleRate oRate = ComtradeHeader.ComtradeSampleRates[0];
            double dTime0 = GetTimeStamp(oRate, 1);
            // The output times are k × 1e6 / iSampleRate for k = 1, 2, …, so the first new sample
            // lies one new period after time zero.
            double dNewTimeStamp = 1e6 / iSampleRate;
            int icNewSamples = 0;
            int iLast = 0;
            for (int ixComtradeSample0 = 1; ixComtradeSample0 < icComtradeSamples; ixComtradeSample0++)
            {
                double dTime1 = GetTimeStamp(oRate, ixComtradeSample0 + 1);
                // The time of the pair's second sample has already been taken from the old segment
                // before the segment advances here.
                if (ixComtradeSample0 == oRate.EndSample)
                {
                    oRate = ComtradeHeader.ComtradeSampleRates[++iRateIndex];
                }
                int iSample0 = aiSamples[ixComtradeSample0 - 1];
                int iSample1 = aiSamples[ixComtradeSample0];

                double dDelta = dTime1 - dTime0;
                // Emits every output time that falls in (dTime0, dTime1] by linear interpolation;
                // e.g. values 0 and 100 at 0 and 200 µs resampled at 10000/s give 50 at 100 µs and
                // 100 at 200 µs.
                while (dNewTimeStamp <= dTime1)
                {
                    iLast = (int)Math.Round(iSample0 + (iSample1 - iSample0) * (dNewTimeStamp - dTime0) / dDelta);
                    // The guard keeps writes inside the array when the original recording runs
                    // slightly past the rounded sample count.
                    if (icNewSamples < icSamples)
                        aiNewSamples[icNewSamples++] = iLast;
                    dNewTimeStamp = (icNewSamples + 1) * 1e6 / iSampleRate;
                }
                dTime0 = dTime1;
            }
            // Pads the remaining output with the last interpolated value, which is 0 when none was
            // produced.
            while (icNewSamples < icSamples)
                aiNewSamples[icNewSamples++] = iLast;

            return aiNewSamples;
        }

        // returns an array of bools for the resampled signal
        public bool[] ResampleDigital(DigitalChannel oChannel, uint iSampleRate, int icSamples)
        {
            // get a pointer to the old data
            bool[] abSamples = oChannel.Data;
            // create a place to put the new samples 
            bool[] abNewSamples = new bool[icSamples];
            // set up variables
            int icComtradeSamples = ComtradeHeader.SampleCount;
            int iRateIndex = 0;
            ComtradeSampleRate oRate = ComtradeHeader.ComtradeSampleRates[0];
            double dTime0 = GetTimeStamp(oRate, 1);
            double dNewTimeStamp = 1e6 / iSampleRate;
            int icNewSamples = 0;
            bool bLast = false;
            for (int ixComtradeSample0 = 1; ixComtradeSample0 < icComtradeSamples; ixComtradeSample0++)
            {
                double dTime1 = GetTimeStamp(oRate, ixComtradeSample0 + 1);
                if (ixComtradeSample0 == oRate.EndSample)
                {
                    oRate = ComtradeHeader.ComtradeSampleRates[++iRateIndex];
                }
                bool bSample0 = abSamples[ixComtradeSample0 - 1];
                bool bSample1 = abSamples[ixComtradeSample0];
                // The strict comparison leaves an output time equal to dTime1 to the next pair,
                // where it is at distance 0 from that pair's first sample and takes its state.
                while (dNewTimeStamp < dTime1)
                {
                    // Takes the nearest original state; when both are equally far, the later
                    // sample wins.
                    if (dNewTimeStamp - dTime0 < dTime1 - dNewTimeStamp)
                        bLast = bSample0;
                    else
                        bLast = bSample1;
                    if (icNewSamples < icSamples)
                        abNewSamples[icNewSamples++] = bLast;
                    dNewTimeStamp = (icNewSamples + 1) * 1e6 / iSampleRate;
                }
                dTime0 = dTime1;
            }
            while (icNewSamples < icSamples)
                abNewSamples[icNewSamples++] = bLast;

            return abNewSamples;
        }


        private string UniqueAnalogChannelID
        {
            get
            {
                // Tries IDs 1 through Count + 1. Count channels can hold at most Count of these
                // IDs, so at least one is always free and the empty-string fallback is not
                // reached; e.g. Analog1 and Analog3 in use gives Analog2.
                for (int i = 1; i < AnalogChannels.Count + 2; i++)
                {
                    string sID = "Analog" + i;
                    if (!IsAnalogIDUsed(sID))
                        return sID;
                }
                return string.Empty;
            }
        }
        private string UniqueDigitalChannelID
        {
            get
            {
                for (int i = 1; i < DigitalChannels.Count + 2; i++)
                {
                    string sID = "Digital" + i;
                    if (!IsDigitalIDUsed(sID))
                        return sID;
                }
                return string.Empty;
            }
        }
        private bool IsAnalogIDUsed(string sID)
        {
            foreach (AnalogChannel channel in AnalogChannels)
            {
                if (channel.ChannelID == sID)
                    return true;
            }
            return false;
        }
        private bool IsDigitalIDUsed(string sID)
        {
            foreach (DigitalChannel channel in DigitalChannels)
            {
                if (channel.ChannelID == sID)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the fixed header fields and sets the header's link back to this record.
        /// </summary>
        internal void InitHeader(int iFrequency)
        {
            this.m_oComtradeHeader.StationName = "Obsaro";
            this.m_oComtradeHeader.RecordingDevice = "1";
            this.m_oComtradeHeader.ParentComtrade = this;
            this.m_oComtradeHeader.ComtradeVersion = 1999;
            this.m_oComtradeHeader.LineFrequency = iFrequency;
        }

        public int[] GetStateEndSamples(IPlaybackTest oTest, double dSampleRate)
        {
            int icStates = oTest.States.Count;
            int[] aiEndSamples = new int[icStates];
            for (int ixState = 0; ixState < icStates; ixState++)
            {
                PlaybackState oState = (PlaybackState)oTest.States[ixState];
                int iEnd = 0;
                // States with no positive end sample keep 0 in the result.
                if (oState.EndSample > 0)
                {
                    // this is interpolated to account for different interval sample rates (old playback files essentially) in the state intervals
                    iEnd = (int)Math.Round(
                        this.GetTimeStamp(this.ComtradeHeader.ComtradeSampleRates[0], oState.EndSample) * dSampleRate / 1e6);
                }
                if (iEnd > 0)
                    aiEndSamples[ixState] = iEnd;
            }
            return aiEndSamples;
        }

		#endregion
	}
}
