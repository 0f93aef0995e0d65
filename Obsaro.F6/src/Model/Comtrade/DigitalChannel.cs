using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Comtrade
{
    /// <summary>
    /// Digital channel whose samples are held as a bool array. Range arguments are half-open:
    /// ixStart is included and ixEnd is excluded.
    /// </summary>
    public class DigitalChannel : ComtradeChannelBase
    {
        ENormalState m_eNormalState;
        private string _LogicOutputName = string.Empty;
        private bool _IsInverted;
        bool m_bRecordingEnabled;
        bool[] m_abData;

        /// <summary>
        /// normal state
        /// </summary>
        [XmlAttribute("normal-state")]
        public ENormalState NormalState
        {
            get { return m_eNormalState; }
            set { m_eNormalState = value; }
        }

        /// <summary>
        /// output COMTRADE inverted
        /// </summary>
        [XmlAttribute("output-inverted")]
        public bool IsInverted
        {
            get { return this._IsInverted; }
            set { this._IsInverted = value; }
        }

        /// <summary>
        /// Logic output name
        /// </summary>
        [XmlAttribute("output-channel-id")]
        public string LogicOutputName    
        {
            get { return this._LogicOutputName; }
            set { this._LogicOutputName = value; }
        }

        /// <summary>
        /// Whether or not to record this channel
        /// </summary>
        [XmlAttribute("recording-enabled")]
        public bool RecordingEnabled
        {
            get { return this.m_bRecordingEnabled; }
            set { this.m_bRecordingEnabled = value; }
        }


        /// <summary>
        /// Data array
        /// </summary>
        [XmlIgnore]
        public bool[] Data
        {
            get { return this.m_abData; }
            set { m_abData = value; }
        }

        /// <summary>
        /// resampled data
        /// </summary>
        [XmlIgnore]
        public bool[] ResampledData { get; set; }

        /// <summary>
        /// Compressed data
        /// </summary>
        [XmlElement("d")]
        public int[] CompressedData
        {
            // The samples are serialized run-length encoded as element "d", and decoded straight
            // back into Data when read.
            get
            {
                return this.DigitalRunLengthEncode(this.m_abData);
            }

            set
            {
                this.m_abData = this.DigitalRunLengthDecode(value);
            }
        }

        /// <summary>
        /// add a sample
        /// </summary>
        /// <param name="bValue">sample value</param>
        /// <param name="ixSample">sample number</param>
        public void AddSample(bool bValue, int ixSample)
        {
            this.m_abData[ixSample] = bValue;
        }

        /// <summary>
        /// Get a sample
        /// </summary>
        /// <param name="ixSample">sample number</param>
        /// <returns>the sample value</returns>
        public bool GetSample(int ixSample)
        {
            return this.m_abData[ixSample];
        }

        /// <summary>
        /// allocate memory to array
        /// </summary>
        /// <param name="icSamples"></param>
        public void AllocateSamplePartitions(int icSamples)
        {
            // ResampledData points to the same array as Data. Later edits that replace m_abData
            // leave ResampledData on the old array.
            this.m_abData = new bool[icSamples];
            this.ResampledData = this.m_abData;
        }

        /// <summary>
        /// Delete a range of samples
        /// </summary>
        /// <param name="ixStart">The starting sample</param>
        /// <param name="ixEnd">The ending sample</param>
        public override void DeleteRange(int ixStart, int ixEnd)
        {
            int cSamples = ixEnd - ixStart;
            bool[] abAllocNew = new bool[this.m_abData.Length - cSamples];
            Array.Copy(this.m_abData, abAllocNew, ixStart);
            Array.Copy(this.m_abData, ixEnd, abAllocNew, ixStart, this.m_abData.Length - ixEnd);
            this.m_abData = abAllocNew;
        }

        /// <summary>
        /// Copy a range of samples to a new location
        /// </summary>
        /// <param name="ixStart">the starting sample</param>
        /// <param name="ixEnd">the ending sample</param>
        /// <param name="ixDestination">the destination sample</param>
        /// <param name="icRepeat">the number of times to repeat this operation</param>
        public override void CopyRange(int ixStart, int ixEnd, int ixDestination, int icRepeat)
        {
            int cSamplesRange = ixEnd - ixStart;
            int cRemainder = this.m_abData.Length - ixDestination;
            bool[] abAllocNew = new bool[this.m_abData.Length + cSamplesRange * icRepeat];
            bool[] abVarCopyRange = new bool[cSamplesRange];
            bool[] abVarRemainder = new bool[cRemainder];

            // The range and the tail are copied out before anything is written, so an overlapping
            // source and destination still read the original values.
            Array.Copy(this.m_abData, ixStart, abVarCopyRange, 0, cSamplesRange);
            Array.Copy(this.m_abData, ixDestination, abVarRemainder, 0, cRemainder);
            Array.Copy(this.m_abData, abAllocNew, ixDestination);
            for (int i = 0; i < icRepeat; ++i)
            {
                Array.Copy(abVarCopyRange, 0, abAllocNew, ixDestination + i * cSamplesRange, cSamplesRange);
            }

            Array.Copy(abVarRemainder, 0, abAllocNew, ixDestination + (icRepeat * cSamplesRange), cRemainder);
            this.m_abData = abAllocNew;
        }

        /// <summary>
        /// Open a sample range by insertion without deleting anything.  This function lengthens the array by "icSamples".
        /// </summary>
        /// <param name="ixStart"></param>
        /// <param name="icSamples"></param>
        public override void OpenRange(int ixStart, int icSamples)
        {
            bool[] abAllocNew = new bool[this.m_abData.Length + icSamples];
            Array.Copy(this.m_abData, abAllocNew, ixStart);
            Array.Copy(this.m_abData, ixStart, abAllocNew, ixStart + icSamples, this.m_abData.Length - ixStart); 
            this.m_abData = abAllocNew;
        }

        /// <summary>
        /// Move a range of samples to a new location
        /// </summary>
        /// <param name="ixStart">the starting sample</param>
        /// <param name="ixEnd">the ending sample</param>
        /// <param name="ixDestination">the destination sample</param>
        /// <param name="icRepeat">the number of times to repeat this operation</param>
        public override void MoveRange(int ixStart, int ixEnd, int ixDestination, int icRepeat)
        {
            // When the destination lies inside the range, a single move does nothing. For more
            // repeats, the destination is set to just after the range.
            if (ixDestination >= ixStart && ixDestination < ixEnd)
            {
                if (icRepeat == 1)
                {
                    return;  // Insertion point within the range is not allowed.
                }

                ixDestination = ixEnd;  // Special case:  Additional paste of the copy buffer directly after itself.
            }

            int cSamplesRange = ixEnd - ixStart;
            // The destination is given in pre-delete coordinates, so it is shifted left by the
            // range length once the range is removed.
            if (ixDestination >= ixEnd)
            {
                ixDestination -= cSamplesRange;
            }

            // The range is removed once and inserted icRepeat times, so the length grows by the
            // range length times (icRepeat - 1). The buffer is sized before the delete, using the
            // original length.
            bool[] abAllocNew = new bool[this.m_abData.Length + cSamplesRange * (icRepeat - 1)];
            bool[] abVarCopyRange = new bool[cSamplesRange];

            Array.Copy(this.m_abData, ixStart, abVarCopyRange, 0, cSamplesRange);

            // After DeleteRange, m_abData is the shortened array, and the remainder and prefix
            // below are taken from it.
            this.DeleteRange(ixStart, ixEnd);

            int cRemainder = this.m_abData.Length - ixDestination;
            bool[] abVarRemainder = new bool[cRemainder];
            Array.Copy(this.m_abData, ixDestination, abVarRemainder, 0, cRemainder);

            Array.Copy(this.m_abData, abAllocNew, ixDestination);

            for (int i = 0; i < icRepeat; ++i)
            {
                Array.Copy(abVarCopyRange, 0, abAllocNew, ixDestination + i * cSamplesRange, cSamplesRange);
            }

            Array.Copy(abVarRemainder, 0, abAllocNew, ixDestination + (icRepeat * cSamplesRange), cRemainder);
            this.m_abData = abAllocNew;
        }

        /// <summary>
        /// Set a sample range to 0 or 1
        /// </summary>
        /// <param name="ixStart">The starting sample</param>
        /// <param name="ixEnd">The ending sample</param>
        /// <param name="bValue">The sample value to set: 1 or 0</param>
        public void SetRange(int ixStart, int ixEnd, bool bValue)
        {
            for (int i = ixStart; i < ixEnd; ++i)
            {
                this.m_abData[i] = bValue;
            }
        }

        /// <summary>
        /// Toggle a sample range
        /// </summary>
        /// <param name="ixStart">The starting sample</param>
        /// <param name="ixEnd">The ending sample</param>
        public void ToggleRange(int ixStart, int ixEnd)
        {
            for (int i = ixStart; i < ixEnd; ++i)
            {
                this.m_abData[i] = !this.m_abData[i];
            }
        }
    }
}
