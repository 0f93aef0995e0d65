/*
 * Reads a table of sample rates, each with the sample number where it ends. From it, it derives a
 * common interpolated rate, the number of samples the recording spans at that rate, and a channel
 * buffer size rounded up to whole blocks of 32. Every added rate recomputes all derived values, so
 * they are final only after ReadRates has read the last entry.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This is the ObsaroSampleRates class.
    /// </summary>
    public class ObsaroSampleRates
    {
        private int _numberOfRates = 0;
        public int NumberOfRates
        {
            get { return _numberOfRates; }
        }

        private List<SampleRateData> _sampleRateList = new List<SampleRateData>();
        public List<SampleRateData> SampleRateList
        {
            get { return _sampleRateList; }
        }

        private double _interpolatedSampleRate = 0;
        public double InterpolatedSampleRate
        {
            get { return _interpolatedSampleRate; }
        }

        private int _interpolatedNumberOfSamples = 0;
        public int InterpolatedNumberOfSamples
        {
            get { return _interpolatedNumberOfSamples; }
        }

        private int _channelBufferSize = 0;
        public int ChannelBufferSize
        {
            get { return _channelBufferSize; }
        }

        public ObsaroSampleRates()
        {
        }

        public void ReadRates(BinaryReader br)
        {
            double rate = 0.0;
            int endSample = 0;

            _numberOfRates = br.ReadInt32();

            // A count of zero or less adds no entries and leaves every derived value at 0.
            for (int i = 0; i < _numberOfRates; i++)
            {
                rate = br.ReadDouble();
                endSample = br.ReadInt32();
                AddSampleRate(rate, endSample);
            }
        }

        private void AddSampleRate(double rate, int sample)
        {
            SampleRateData sampleRateData = new SampleRateData();
            sampleRateData.Rate = rate;
            sampleRateData.EndSample = sample;
            _sampleRateList.Add(sampleRateData);

            // calculate
            CalculateInterpolation();
            CalculateBufferSize();
        }

        private void CalculateInterpolation()
        {
            int i = 0;
            _interpolatedSampleRate = 0;

            // The interpolated rate is the highest rate in the list, found by a linear scan
            // starting from 0.
            for (i = 0; i < _sampleRateList.Count; i++)
            {
                if (_interpolatedSampleRate < _sampleRateList[i].Rate)
                {
                    _interpolatedSampleRate = _sampleRateList[i].Rate;
                }
            }

            // calculate the rate multiplier
            for (i = 0; i < _sampleRateList.Count; i++)
            {
                // The cast truncates, so a rate that does not divide the highest one evenly loses
                // the fraction, e.g. 1000 over 300 gives 3.
                _sampleRateList[i].RateMultiplier = (int)(_interpolatedSampleRate / _sampleRateList[i].Rate);
            }

            // calculate next step
            _interpolatedNumberOfSamples = _sampleRateList[0].EndSample * _sampleRateList[0].RateMultiplier;
            // Each later segment adds its own sample span times its multiplier: rates 1000 up to
            // sample 100 and 500 up to sample 150 give multipliers 1 and 2, and 100 * 1 + 50 * 2 =
            // 200 samples.
            for (i = 1; i < _sampleRateList.Count; i++)
            {
                _interpolatedNumberOfSamples += (_sampleRateList[i].EndSample - _sampleRateList[i - 1].EndSample) * _sampleRateList[i].RateMultiplier;
            }
        }

        private void CalculateBufferSize()
        {
            // Integer division then +1 always adds a block: 200 gives (6 + 1) * 32 = 224, and an
            // exact 192 also gives 224, not 192.
            _channelBufferSize = ((_interpolatedNumberOfSamples / 32) + 1) * 32;
        }
    }

    /// <summary>
    /// From ETAP Converter
    /// </summary>
    public class SampleRateData
    {
        private double _rate;
        private int _endSample;

        /// <summary>
        /// accessor function
        /// </summary>
        public double Rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        /// <summary>
        /// accessor function
        /// </summary>
        public int EndSample
        {
            get { return _endSample; }
            set { _endSample = value; }
        }
        
        /// <summary>
        /// Set by CalculateInterpolation, not read from the stream.
        /// </summary>
        private int _rateMultiplier;

        /// <summary>
        /// accessor function
        /// </summary>
        public int RateMultiplier
        {
            get { return _rateMultiplier; }
            set { _rateMultiplier = value; }
        }
    }
}
