using System;
using System.Collections.Generic;
using System.IO;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This is the abstract base class for all channel based object.
    /// This will be the base class for analog and signal type channels.
    /// </summary>
    public abstract class ChannelBase
    {
        /// <summary>
        /// Constructor for ChannelBase
        /// </summary>
        /// <param name="channelNumber"></param>
        /// <param name="channelType"></param>
        public ChannelBase(int channelNumber,
            EPWinChannelType channelType,
            ObsaroSampleRates obsaroSampleRates)
        {
            _channelNumber = channelNumber;
            _channelType = channelType;
            _obsaroSampleRates = obsaroSampleRates;
        }

        #region Protected Methods

        /// <summary>
        /// Header channel type is specified in the file
        /// We will read bytes until we have read the correct number of values
        /// set by the specified channel type.
        /// </summary>
        /// <param name="br"></param>
        protected virtual void ReadSamples(BinaryReader br)
        {
            EPWinChannelType channelType = ConverterHelper.GetChannelType(br.ReadInt32());

            if (channelType == _channelType)
            {
                int dataCount = GetDataCount();
                int sampleByte = 0;
                for (int i = 0; i < dataCount; i++)
                {
                    sampleByte = br.ReadInt16();
                    if (sampleByte > _dataMax)
                    {
                        _dataMax = sampleByte;
                    }
                    if (sampleByte < _dataMin)
                    {
                        _dataMin = sampleByte;
                    }
                    this.ChannelData.Add(sampleByte);
                }
                return;
            }
            if (channelType == EPWinChannelType.Compressed)
            {
                // read data type out
                channelType = ConverterHelper.GetChannelType(br.ReadInt32());
                if (channelType == _channelType)
                {
                    ReadCompressed(br);
                }
            }
        }

        /// <summary>
        /// From ETAP Converter
        /// </summary>
        /// <param name="br"></param>
        private void ReadCompressed(BinaryReader br)
        {
            Int32 compressedCount = 0;
            Int32 compressSampleNumber = -1;
            Int32 valueAtSampleNumber = -1;

            CompressionData compressionData = null;
            List<CompressionData> compressedList = new List<CompressionData>();

            //readin length of compression data
            compressedCount = br.ReadInt32();

            // read the data
            for (int i = 0; i < compressedCount; i++)
            {
                compressSampleNumber = br.ReadInt32();
                valueAtSampleNumber = br.ReadInt32();

                compressionData = new CompressionData();
                compressionData.SampleNumber = compressSampleNumber;
                compressionData.ValueAtSampleNum = valueAtSampleNumber;

                compressedList.Add(compressionData);
            }

            // generate the data
            GenerateDataFromCompressedList(compressedList);
        }

        /// <summary>
        /// From ETAP Converter
        /// </summary>
        /// <param name="_compressedList"></param>
        private void GenerateDataFromCompressedList(List<CompressionData> _compressedList)
        {
            int sampleMaxSize = _obsaroSampleRates.InterpolatedNumberOfSamples;

            // used to fill the _channelData
            int startLoc = 0;
            int copyCount = 0;
            int lastValue = 0;

            if (_compressedList.Count > 0)
            {
                lastValue = _compressedList[0].ValueAtSampleNum;
            }

            // assuming it is sorted
            for (int i = 1; i < _compressedList.Count; i++)
            {
                copyCount = _compressedList[i].SampleNumber - startLoc;

                DupSamples(startLoc, copyCount, lastValue);

                startLoc = _compressedList[i].SampleNumber;
                lastValue = _compressedList[i].ValueAtSampleNum;
            }

            // file out remaining 
            copyCount = sampleMaxSize - startLoc;
            DupSamples(startLoc, copyCount, lastValue);
        }

        /// <summary>
        /// From ETAP Converter
        /// </summary>
        /// <param name="start"></param>
        /// <param name="count"></param>
        /// <param name="sample"></param>
        private void DupSamples(int start, int count, int sample)
        {
            // making sure our boundries are right
            if (start < _obsaroSampleRates.InterpolatedNumberOfSamples &&
                (start + count) <= _obsaroSampleRates.InterpolatedNumberOfSamples &&
                start >= 0)
            {
                if (sample > _dataMax)
                {
                    _dataMax = sample;
                }
                if (sample < _dataMin)
                {
                    _dataMin = sample;
                }
                for (int i = 0; i < count; i++)
                {
                    _channelData.Add(sample);
                }
            }
        }

        /// <summary>
        /// Digital channels only need to be placed into the compressed.
        /// This will be used for compressed calculation
        /// </summary>
        /// <returns></returns>
        public virtual int GetDataCount()
        {
            return 0;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Here we will read in an individual channel and retrieve the channels data and
        /// header information.  
        /// </summary>
        /// <param name="br"></param>
        public virtual void ReadChannelInfo(BinaryReader br)
        {
            Int32 chanIdx = 0;

            chanIdx = br.ReadInt32();
            _channelNumber = chanIdx;

            _signalName = br.ReadString();

            this.ReadSamples(br);
        }
        #endregion

        #region Public Class Members
        private List<int> _channelData = new List<int>();
        public List<int> ChannelData
        {
            get { return _channelData; }
            protected set
            {
                _channelData.Clear();
                _channelData.AddRange(value);
            }
        }

        private int _channelNumber = 0;
        public int ChannelNumber
        {
            get { return _channelNumber; }
        }

        private EPWinChannelType _channelType = EPWinChannelType.NotSupported;
        public EPWinChannelType ChannelType
        {
            get { return _channelType; }
        }

        private string _signalName = string.Empty;
        public string SignalName
        {
            get { return _signalName; }
        }

        private int _dataMax = 0;
        public int DataMax
        {
            get { return _dataMax; }
        }

        private int _dataMin = 0;
        public int DataMin
        {
            get { return _dataMin; }
        }
        private ObsaroSampleRates _obsaroSampleRates;
        public ObsaroSampleRates SampleRates
        {
            get { return _obsaroSampleRates; }
        }
        #endregion
    }
}
