/*
 * Stores one analog channel as integer samples plus the scaling that turns them into engineering
 * values: raw × Scale + Offset, then × Secondary / Primary when the samples were recorded on the
 * primary side, and × UnitsScale × TestScaling for test values. The scaling and samples serialize
 * as XML, while derived maxima are written out but recomputed instead of being read back. Range
 * edits (delete, copy, move, open) build a new sample array and refresh the cached min/max
 * indices. SetRangeDC and SetRangeAC call Rescale first, so the values they write fit the signed
 * 16-bit raw range.
 */
using System;
using System.Xml.Serialization;
using Obsaro.F6;
using NationalInstruments.Analysis.SignalGeneration;

namespace  Obsaro.F6.Model.Comtrade
{
	/// <summary>
	/// Also serves as an IWaveformProvider, returning itself as the channel and "COMTRADE" as its
	/// type.
	/// </summary>
	public class AnalogChannel : ComtradeChannelBase, IWaveformProvider
	{
		#region Swiss Knife private functions and event handlers

		// the constructor
		public AnalogChannel()
		{
		}

		#endregion

		#region Structures, Classes, Local Parameters, and Enumerations

		#endregion

		#region member variables

        #region serializable member variables

        private int					m_iSampleRangeMaximum;
        private int					m_iSampleRangeMinimum;
        /// <summary>
        /// Raw sample extremes that the Signal* properties turn into scaled maxima and minima;
        /// Rescale only widens this range, so it always covers values forced into it.
        /// </summary>
        private int					m_iRawMaximum;
        private int					m_iRawMinimum;
        /// <summary>
        /// One raw integer per sample; AllocateSamplePartitions makes ResampledData refer to this
        /// same array.
        /// </summary>
        private int[]				m_aiData;//set of analog samples, one per sample

        private double				m_dPrimary;
        private double				m_dSecondary;
        private double				m_dTestScaling;
        private double				m_dScale;
        private double				m_dOffset;
        private double				m_dSkew;
        private string				m_sUnits;
        private EChannelPS			m_eChannelPS;
        private EUnits				m_eUnits;
 

        #endregion

        #region local non-serializable member variables

        /// <summary>
        /// Cached positions of the largest and smallest sample. A value of -1 means not computed
        /// yet, so the SampleIndex getters call RecalculateMinMaxIndices on first use; Rescale sets
        /// both back to -1 after it changes the data.
        /// </summary>
        private int					m_ixSampleMin	= -1;
        private int					m_ixSampleMax	= -1;

        #endregion

        #endregion

        #region Private & Protected functions

        #endregion

        #region Public methods

		#endregion

        #region Properties

        #region serializable properties

        // analog scaling
        [XmlAttribute("primary")]
        public double Primary
        {
            get { return m_dPrimary; }
            set { m_dPrimary = value; }
        }

        [XmlAttribute("secondary")]
        public double Secondary
        {
            get { return m_dSecondary; }
            set { m_dSecondary = value; }
        }

        [XmlAttribute("test-scaling")]
        public double TestScaling
        {
            get { return m_dTestScaling; }
            set { m_dTestScaling = value; }
        }

        [XmlAttribute("test-maximum")]
        public double TestMaximum
        {
            // Largest secondary magnitude in test units; e.g. SecondaryMaximum 120 with kV
            // (UnitsScale 1000) and TestScaling 0.001 gives |120 × 1000 × 0.001| = 120.
            // GetTestValue divides by it.
            get { return Math.Abs(this.SecondaryMaximum * this.UnitsScale * this.TestScaling); }
            // The empty setter lets XmlSerializer, which needs a read/write property, write the
            // attribute while any loaded value is dropped.
            set { }		// ignore when loading from XML
        }

        [XmlAttribute("units")]
        public EUnits Units
        {
            get { return m_eUnits; }
            set { m_eUnits = value; }
        }

        [XmlAttribute("units-text")]
        public string UnitsLabel
        {
            get { return m_sUnits; }
            set { m_sUnits = value; }
        }

        [XmlAttribute("scale")]
        public double Scale
        {
            get { return m_dScale; }
            set { m_dScale = value; }
        }

        [XmlAttribute("offset")]
        public double Offset
        {
            get { return m_dOffset; }
            set { m_dOffset = value; }
        }

        [XmlAttribute("skew")]
        public double Skew
        {
            get { return m_dSkew; }
            set { m_dSkew = value; }
        }

        [XmlAttribute("sample-range-maximum")]
        public int SampleRangeMaximum
        {
            get { return m_iSampleRangeMaximum; }
            set { m_iSampleRangeMaximum = value; }
        }

        [XmlAttribute("sample-range-minimum")]
        public int SampleRangeMinimum
        {
            get { return m_iSampleRangeMinimum; }
            set { m_iSampleRangeMinimum = value; }
        }

        [XmlAttribute("raw-maximum")]
        public int RawMaximum
        {
            get { return m_iRawMaximum; }
            set { m_iRawMaximum = value; }
        }

        [XmlAttribute("raw-minimum")]
        public int RawMinimum
        {
            get { return m_iRawMinimum; }
            set { m_iRawMinimum = value; }
        }

        // need only write out the primary max/min - loaded values ignored because they do not maintain integrity
        [XmlAttribute("channel-maximum-primary")]
        public double PrimaryMaximum
        {
            // Converts the secondary peak to the primary side: SecondaryMaximum 110 with Primary
            // 11000 and Secondary 110 gives 110 × 11000 / 110 = 11000.
            get { return Math.Abs(this.SecondaryMaximum * this.Primary / this.Secondary); }
            set { } // just ignore loaded values
        }
                
        // are the samples primary or secondary values
        [XmlAttribute("channel-ps")]
        public EChannelPS ChannelPS
        {
            get { return m_eChannelPS; }
            set { m_eChannelPS = value; }
        }

        // need only write out the secondary max/min - loaded values ignored because they do not maintain integrity
        [XmlAttribute("channel-maximum-secondary")]
        public double SecondaryMaximum
        {
            // Peak magnitude of either polarity: a minimum of -150 and a maximum of 120 give 150.
            get { return Math.Max(Math.Abs(this.SignalMinimumSecondary), Math.Abs(this.SignalMaximumSecondary)); }
            set { } // just ignore loaded values
        }

        [XmlAttribute("sample-index-maximum")]
        public int SampleIndexMax
        {
            get 
            {
                // Computes lazily, because the cache is -1 after construction and after Rescale.
                if (m_ixSampleMax < 0)
                    this.RecalculateMinMaxIndices();
                return m_ixSampleMax;
            }
            set
            {
            }
        }

        [XmlAttribute("sample-index-minimum")]
        public int SampleIndexMin
        {
            get
            {
                if (m_ixSampleMin < 0)
                    this.RecalculateMinMaxIndices();
                return m_ixSampleMin;
            }
            set
            {
            }
        }

        // just the data, ma'am - no attributes
        [XmlElement("a")]
        public int[] Data
        {
            // Returns the live array, so writes through it change the channel but do not refresh
            // the cached min/max indices.
            get { return this.m_aiData; }
            set { m_aiData = value; }
        }

        #endregion

        #region local nonserialized properties

        /// <summary>
        /// Samples read by GetRawValue. AllocateSamplePartitions points this at Data, and
        /// Comtrade.Resample replaces it with interpolated samples or with Data itself.
        /// </summary>
        [XmlIgnore]
        public int[] ResampledData { get; set; }

        #endregion



        public double SignalMaximumSecondary
        {
            get
            {
                // Scales the raw extreme to a value, then brings primary-recorded channels down to
                // secondary: raw 32767 × 0.01 + 0 = 327.67, and with Primary 1000 and Secondary 1
                // that becomes 0.32767.
                double dMaximum = this.RawMaximum * this.Scale + this.Offset;

                if (this.m_eChannelPS == EChannelPS.Primary)
                    dMaximum = dMaximum * this.Secondary / this.Primary;

                return dMaximum;
            }
        }
        public double SignalMinimumSecondary
        {
            get
            {
                double dMinimum = this.RawMinimum * this.Scale + this.Offset;
                if (this.m_eChannelPS == EChannelPS.Primary)
                    dMinimum = dMinimum * this.Secondary / this.Primary;

                return dMinimum;
            }
        }
        public double SignalMaximumPrimary
        {
            get
            {
                // Reverses the ratio that SignalMaximumSecondary applied, so a primary-recorded
                // channel gets back raw × Scale + Offset.
                return this.SignalMaximumSecondary * this.Primary / this.Secondary;
            }
        }
        public double SignalMinimumPrimary
        {
            get
            {
                return this.SignalMinimumSecondary * this.Primary / this.Secondary;
            }
        }
        public double SignalMaximumTest
        {
            get
            {
                // A negative TestScaling flips the sign, so the secondary minimum is used here to
                // keep this result the larger of the two test values.
                return (this.TestScaling > 0 ? this.SignalMaximumSecondary : this.SignalMinimumSecondary) * this.UnitsScale * this.TestScaling;
            }
        }
        public double SignalMinimumTest
        {
            get
            {
                return (this.TestScaling > 0 ? this.SignalMinimumSecondary : this.SignalMaximumSecondary) * this.UnitsScale * this.TestScaling;
            }
        }

         
        private void RecalculateMinMaxIndices()
        {
            // Starting at the opposite int extremes makes the first sample set both indices; the
            // strict comparisons keep the earliest index among equal values, and an empty array
            // leaves both cached indices unchanged.
            int iMaximum = Int32.MinValue;
            int iMinimum = Int32.MaxValue;

            for (int ixSample = 0; ixSample < this.m_aiData.Length; ixSample++)
            {
                int iSample = this.m_aiData[ixSample];
                if (iSample > iMaximum)
                {
                    iMaximum = iSample;
                    this.m_ixSampleMax = ixSample;
                }
                if (iSample < iMinimum)
                {
                    iMinimum = iSample;
                    this.m_ixSampleMin = ixSample;
                }
            }
        }

        public void AddSample(int iValue, int ixSample)
        {
            // Overwrites one slot of an already allocated array; the index must be below its
            // length, and the cached min/max indices are not updated.
            this.m_aiData[ixSample] = iValue;
        }

        public int GetSample(int ixSample)
        {
            return this.m_aiData[ixSample];
        }
		
		
		

        private int ShiftBits(byte byteToShift, int numberOfBits)
        {
            return byteToShift << numberOfBits;
        }

		public void AllocateSamplePartitions(int icSamples)
		{
			// Sizes the channel to icSamples zeroed samples and makes ResampledData share that
			// array, so both read the same values until a resample replaces one of them.
			m_aiData = new int[icSamples];
			ResampledData = m_aiData;
		}

        #region Units

        public bool IsVoltage
        {
            get 
            { 
                // Only these four units count as voltage; every other unit falls to the default
                // branch.
                switch (this.m_eUnits)
                {
                    case EUnits.V:
                    case EUnits.kV:
                    case EUnits.MV:
                    case EUnits.milliV:
                        return true;
                    default:
                        return false;
                }
            }
        }

        public bool IsCurrent
        {
            get
            {
                // Any unit that is neither a voltage nor Custom counts as current, including plain
                // A.
                return !this.IsVoltage && this.m_eUnits != EUnits.Custom;
            }
        }

        public bool IsCustom
        {
            get
            {
                return this.m_eUnits == EUnits.Custom;
            }
        }

        public double UnitsScale
        {
            get
            {
                // Multiplier to the base unit: 2.5 kV × 1e3 = 2500 V, and 40 mA × 1e-3 = 0.04 A.
                // V, A and Custom fall through to 1.
                switch (this.m_eUnits)
                {
                    case EUnits.milliV:
                        return 1e-3;
                    case EUnits.kV:
                        return 1e+3;
                    case EUnits.MV:
                        return 1e+6;
                    case EUnits.milliA:
                        return 1e-3;
                    case EUnits.kA:
                        return 1e+3;
                    case EUnits.MA:
                        return 1e+6;
                    default:
                        return 1;
                }
            }
        }

        public double GetRawValue(int ixSample)
        {
            // Test-scaled value of one sample taken from ResampledData: (raw × Scale + Offset) ×
            // ScaleFactor(TestScale).
            return ((this.ResampledData[ixSample]) * this.Scale + this.Offset) * ScaleFactor(EPlotScaling.TestScale);
        }

        public Int16 GetTestValue(int ixSample)
        {
            // Maps ±TestMaximum onto ±Int16.MaxValue: a value equal to TestMaximum gives 32767,
            // and half of it gives 16384 after rounding.
            return (Int16)Math.Round(Int16.MaxValue / this.TestMaximum * GetRawValue(ixSample));
        }

        public double ScaleFactor(EPlotScaling eScaling)
        {
            // First brings primary-recorded samples to secondary, then applies the requested
            // scaling. A primary channel asked for Primary gets (S/P)·(P/S) = 1; a secondary
            // channel with P 1000, S 1 gets 1000; TestScale multiplies in UnitsScale ×
            // TestScaling.
            double factor = 1.0;
            if (this.ChannelPS == EChannelPS.Primary)
                factor *= this.Secondary / this.Primary;

            switch (eScaling)
            {
                case EPlotScaling.Primary:
                    factor *= this.Primary / this.Secondary;
                    break;
                case EPlotScaling.TestScale:
                    factor *= this.UnitsScale * this.TestScaling;
                    break;
            }
            return factor;
        }

        #endregion

        #region ANALYSIS operations

        /// <summary>
        /// Delete all samples from ixStart up to but not including ixEnd
        /// </summary>
        /// <remarks>ixEnd and ixStart are inside boundaries; ixStart may be zero and ixEnd may be equal to SampleCount; but those are the limits, if they exceed then unexpected output</remarks>
        /// <param name="ixStart"></param>
        /// <param name="ixEnd"></param>
        public override void DeleteRange(int ixStart, int ixEnd)
        {
            // Half-open removal: with 10 samples and range [3,6), the new array has 7 samples, 0–2
            // are copied as they are, and old 6–9 land at 3–6.
            var aiData = new int[this.m_aiData.Length - (ixEnd - ixStart)];
            Array.Copy(this.m_aiData, aiData, ixStart);
            Array.Copy(m_aiData, ixEnd, aiData, ixStart, this.m_aiData.Length - ixEnd);
            this.m_aiData = aiData;
            this.RecalculateMinMaxIndices();
        }

        public override void CopyRange(int ixStart, int ixEnd, int ixDestination, int icRepeat)
        {
            // Inserts icRepeat copies of [ixStart, ixEnd) before ixDestination; e.g. 10 samples,
            // [2,4), destination 5, repeat 3 gives 16 samples: old 0–4, the copies at 5, 7 and 9,
            // and old 5–9 at 11–15.
            int icCopySamples = ixEnd - ixStart;
            int icCopyTailSamples = this.m_aiData.Length - ixDestination;

            var aiData = new int[this.m_aiData.Length + (icCopySamples * icRepeat)];
            var aiDataCopy = new int[icCopySamples];
            var aiDataCopyTail = new int[icCopyTailSamples];
            
            // The source range and the tail are copied out first because the new array is filled
            // from position ixDestination onward.
            Array.Copy(this.m_aiData, ixStart, aiDataCopy, 0, icCopySamples);                       // copy the copy area to aiDataCopy
            Array.Copy(this.m_aiData, ixDestination, aiDataCopyTail, 0, icCopyTailSamples);          // copy the from ixDestination to end to aiDataCopyTail

            Array.Copy(this.m_aiData, aiData, ixDestination);                                       // copy the up to ixDestination 

            for (var i = 0; i < icRepeat; i++)
            {
                Array.Copy(aiDataCopy, 0, aiData, ixDestination + i * icCopySamples, icCopySamples);
            }

            // now copy in the tail
            Array.Copy(aiDataCopyTail, 0, aiData, ixDestination + icRepeat * icCopySamples, icCopyTailSamples);

            this.m_aiData = aiData;
            this.RecalculateMinMaxIndices();
        }

        public override void OpenRange(int ixStart, int icSamples)
        {
            // Inserts icSamples zero-valued samples at ixStart, moving the rest right; e.g. 10
            // samples opened by 4 at 3 gives 14 samples, with zeros at 3–6 and old 3–9 at 7–13.
            var aiData = new int[this.m_aiData.Length + icSamples];

            Array.Copy(m_aiData, aiData, ixStart);      // the leading part is always the same
            Array.Copy(m_aiData, ixStart, aiData, ixStart + icSamples, this.m_aiData.Length - ixStart);

            this.m_aiData = aiData;
            this.RecalculateMinMaxIndices();
        }

        public override void MoveRange(int ixStart, int ixEnd, int ixDestination, int icRepeat)
        {
            // A destination inside the moved range with one repeat leaves the data as it is. With
            // more repeats the destination becomes ixEnd, which the next step shifts back to
            // ixStart, so the copies land back-to-back where the original was.
            if (ixDestination >= ixStart && ixDestination < ixEnd)
            {
                if (icRepeat == 1)
                {
                    return;     // the drop is where it was, nothing to do
                }
                else
                {
                    ixDestination = ixEnd;  // force copies rather than multiple moves (which would come out mixed) the original is deleted
                }
            }

            int icMoveSamples = ixEnd - ixStart;

            // copying before destination would shift the destination down, account for that here
            if (ixDestination >= ixEnd)
            {
                // Indexes after the range drop by its length once it is deleted; e.g. moving [2,4)
                // to 7 gives destination 5 in the shortened array.
                ixDestination -= icMoveSamples;
            }

            // The final length adds icRepeat − 1 ranges because the original is removed and
            // icRepeat copies are inserted; repeat 1 keeps the length unchanged.
            var aiData = new int[this.m_aiData.Length + icMoveSamples * (icRepeat - 1)];    // note (-1) because one is the original and doesn't duplicate!
            var aiDataCopy = new int[icMoveSamples];
            Array.Copy(this.m_aiData, ixStart, aiDataCopy, 0, icMoveSamples);                       // copy the copy area to aiDataCopy

            // now delete the original
            this.DeleteRange(ixStart, ixEnd);

            // DeleteRange has already replaced m_aiData with the shorter array, so the head, the
            // tail and the destination all refer to it.
            int icCopyTailSamples = this.m_aiData.Length - ixDestination;

            var aiDataCopyTail = new int[icCopyTailSamples];
            Array.Copy(this.m_aiData, ixDestination, aiDataCopyTail, 0, icCopyTailSamples);          // copy the from ixDestination to end to aiDataCopyTail

            Array.Copy(this.m_aiData, aiData, ixDestination);                                       // copy the up to ixDestination 

            for (var i = 0; i < icRepeat; i++)
            {
                Array.Copy(aiDataCopy, 0, aiData, ixDestination + i * icMoveSamples, icMoveSamples);
            }

            // now copy in the tail
            Array.Copy(aiDataCopyTail, 0, aiData, ixDestination + icRepeat * icMoveSamples, icCopyTailSamples);

            this.m_aiData = aiData;
            this.RecalculateMinMaxIndices();
        }

        public void SetRangeDC(int ixStart, int ixEnd, double dValue)
        {
            // Rescale runs first so the target value can be stored in the 16-bit raw range; the
            // encoding below then uses the possibly new Scale and Offset.
            this.Rescale(dValue, dValue);
            for (var i = ixStart; i < ixEnd; i++)
            {
                m_aiData[i] = (int)Math.Round((dValue - m_dOffset) / m_dScale);
            }
        }

        public void SetRangeAC(int ixStart, int ixEnd, double dSampleRate, double dAmplitude, double dPhase, double dFrequency)
        {
            // dAmplitude is treated as RMS: 100 RMS becomes a peak of 100 × √2 ≈ 141.42, and
            // Rescale is given ±peak.
            double dRMSToPeakFactor = Math.Sqrt(2);
            double dPeak = dAmplitude * dRMSToPeakFactor;
            this.Rescale(-dPeak, dPeak);
            int nSamples = ixEnd - ixStart;
            // A NationalInstruments signal generator produces exactly nSamples values at
            // dSampleRate from a sine built from the frequency, the peak amplitude and the phase.
            SignalGenerator oGenerator = new SignalGenerator(dSampleRate, nSamples);
            oGenerator.Signals.Add(new SineSignal(dFrequency, dRMSToPeakFactor * dAmplitude, dPhase));
            double[] dValues = oGenerator.Generate();
            for (var i = 0; i < nSamples; i++)
            {
                // Encodes each generated value into a raw sample, using the Scale and Offset that
                // Rescale left behind.
                m_aiData[ixStart + i] = (int)Math.Round((dValues[i] - m_dOffset) / m_dScale);
            }
        }

        /// <summary>
        /// Makes the range [dMin, dMax] representable. If its raw encoding would leave the Int16
        /// range, the whole channel is re-encoded so the union of the new and old ranges spans
        /// ±32767. In every case the raw extremes become that union.
        /// </summary>
        private void Rescale(double dMin, double dMax)
        {
            // these are "forced" because they are the minimums & maximums being forced upon the channels
            int ixMinForced = (int)Math.Round((dMin - m_dOffset) / m_dScale);
            int ixMaxForced = (int)Math.Round((dMax - m_dOffset) / m_dScale);
            m_ixSampleMin = -1;
            m_ixSampleMax = -1;
            // Widens the requested range with the current signal extremes, so existing data still
            // fits after any rescale.
            dMin = Math.Min(dMin, m_iRawMinimum * m_dScale + m_dOffset);
            dMax = Math.Max(dMax, m_iRawMaximum * m_dScale + m_dOffset);
            // Example: a new channel has Scale 1e-10 and raw extremes 0; forcing 5 gives raw 5e10,
            // so the new scale is (5 − 0)/32767/2 and the offset is 2.5, and the raw extremes
            // become −32767 and 32767.
            if (ixMinForced < Int16.MinValue || ixMaxForced > Int16.MaxValue)
            {
                // scale needs to be recalculated
                double dNewScale = ((dMax - dMin) / Int16.MaxValue) / 2;
                double dNewOffset = (dMax + dMin) / 2;
                // Each existing sample is decoded with the old scaling and encoded with the new
                // one, so its value is kept up to rounding.
                for (var i = 0; i < m_aiData.Length; i++)
                {
                    double dScaled = m_aiData[i] * m_dScale + m_dOffset;
                    m_aiData[i] = (int)Math.Round((dScaled - dNewOffset) / dNewScale);
                }
                m_dOffset = dNewOffset;
                m_dScale = dNewScale;
            }

            // rescale range is simply the scaled min and max of the data set
            m_iRawMinimum = (int)Math.Round((dMin - m_dOffset) / m_dScale);
            m_iRawMaximum = (int)Math.Round((dMax - m_dOffset) / m_dScale);
        }

        public string UnitsAsString()
        {
            switch (m_eUnits)
            {
                case EUnits.V: 
                    return "V";
                case EUnits.kV:
                    return "kV";
                case EUnits.MV:
                    return "MV";
                case EUnits.milliV:
                    return "mV";
                case EUnits.A:
                    return "A";
                case EUnits.kA:
                    return "kA";
                case EUnits.MA:
                    return "MA";
                case EUnits.milliA:
                    return "mA";
                case EUnits.Custom:
                    return this.m_sUnits;
            }
            // Any unit value not matched above falls back to the voltage label.
            return "V";
        }

        #endregion ANALYSIS operations
        #endregion Properties

        #region IWaveformProvider Members

        public string Type
        {
            get { return "COMTRADE"; }
        }

        public ChannelBase AsChannelBase
        {
            get { return this; }
        }

        #endregion
    }
}
