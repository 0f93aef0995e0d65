/*
 * Reads one binary signal file into station header values, a shared sample-rate description and a
 * list of analog and digital channel objects. ReadTransSignalData opens the file given to the
 * constructor, reads the header strings and integers, and lets ObsaroSampleRates read the rate
 * table. Then, for each channel, it reads a type code, creates the matching ChannelBase subclass
 * and hands it the same BinaryReader so it consumes its own block. The rate table is read before
 * any channel because channels size their sample reads from the shared ObsaroSampleRates instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This is the PtComtradeData class.  
    /// This will read the trans comtrade signal files,
    /// and put data of the various channel types into channels (ie. analog, signal)
    /// </summary>
    public class PtComtradeData
    {
        #region Private Members
        private int _stationId = 0;
        private int _lineFrequency = 0;
        private int _numberOfChannels = 0;

        private string _transComtradeFile = string.Empty;
        private string _stationName = string.Empty;

        private DateTime _firstDataTime = DateTime.MinValue;
        private DateTime _triggerTime = DateTime.MinValue;

        /// <summary>
        /// Calling ReadTransSignalData more than once appends to this list rather than replacing
        /// it, since nothing clears it before reading.
        /// </summary>
        private List<ChannelBase> _channelList = new List<ChannelBase>();

        /// <summary>
        /// One instance is passed by reference to every channel, so assigning a new SampleRates
        /// after a read does not change the rates those channels already hold.
        /// </summary>
        private ObsaroSampleRates _sampleRates = new ObsaroSampleRates();
        #endregion
        /// <summary>
        /// This is the constructor for the PtComtradeData class.
        /// </summary>
        /// <param name="transFile"></param>
        public PtComtradeData(string transFile)
        {
            _transComtradeFile = transFile;
        }

        #region Public Class Members
        public List<ChannelBase> Channels
        {
            get { return _channelList; }
            // Copies the items into the existing list, so later changes to the caller's list do
            // not show here; a null value throws from AddRange after the list has already been
            // cleared.
            set
            {
                _channelList.Clear();
                _channelList.AddRange(value);
            }
        }

        public int StationId
        {
            get { return _stationId; }
            set { _stationId = value; }
        }

        public string StationName
        {
            get { return _stationName; }
            set { _stationName = value; }
        }

        public int LineFrequency
        {
            get { return _lineFrequency; }
            set { _lineFrequency = value; }
        }

        public DateTime FirstDataTime
        {
            get { return _firstDataTime; }
            set { _firstDataTime = value; }
        }

        public DateTime TriggerDataTime
        {
            get { return _triggerTime; }
            set { _triggerTime = value; }
        }

        public ObsaroSampleRates SampleRates
        {
            get { return _sampleRates; }
            set { _sampleRates = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// This code will loop through each channel, pass it a binary reader, and
        /// and read the channels info including data, the channels will then either
        /// be analog or digital.
        /// </summary>
        public void ReadTransSignalData()
        {
            ChannelBase nextChannel = null;
            EPWinChannelType channelType = EPWinChannelType.NotSupported;
            FileStream fs = null;

            try
            {
                //this FileMode.open will throw an exception if the file
                //does not exist...THAT IS IMPORTANT!
                fs = new FileStream(_transComtradeFile, FileMode.Open, FileAccess.Read);

                if (fs != null)
                {
                    BinaryReader br = new BinaryReader(fs);

                    if (br != null)
                    {
                        // The first string is read only to move the reader past it; its value is
                        // overwritten before use.
                        string unknownString = br.ReadString();
                        _stationName = br.ReadString();
                        _stationId = br.ReadInt32();
                        _lineFrequency = br.ReadInt32();

                        // Parsing with the invariant culture keeps the result independent of
                        // regional settings. An empty string leaves the field at
                        // DateTime.MinValue, and a malformed one throws FormatException out of
                        // this method.
                        unknownString = br.ReadString();
                        CultureInfo culture = CultureInfo.InvariantCulture;
                        if (unknownString.Length > 0)
                        {
                            _firstDataTime = DateTime.Parse(unknownString, culture);
                        }
 
                        unknownString = br.ReadString();
                        if (unknownString.Length > 0)
                        {
                            _triggerTime = DateTime.Parse(unknownString, culture);
                        }
                        _sampleRates.ReadRates(br);
                        Int32 i = 0;
                        _numberOfChannels = br.ReadInt32();
                        for (i = 0; i < _numberOfChannels; i++)
                        {
                            // Each channel block starts with a 32-bit type code;
                            // ChannelBase.ReadSamples later reads another type code of its own
                            // inside the block.
                            channelType = ConverterHelper.GetChannelType(br.ReadInt32());
                            switch (channelType)
                            {
                                case EPWinChannelType.Analog:
                                    {
                                        // The number i + 1 is only a starting value:
                                        // ChannelBase.ReadChannelInfo replaces it with the index
                                        // stored in the channel block.
                                        nextChannel = new AnalogChannel(i + 1, channelType, _sampleRates);
                                        break;
                                    }
                                case EPWinChannelType.Signal:
                                    {
                                        nextChannel = new DigitalChannel(i + 1, channelType, _sampleRates);
                                        break;
                                    }
                                default:
                                    {
                                        nextChannel = null;
                                        break;
                                    }
                            }
                            if (nextChannel != null)
                            {
                                // The channel is added before its data is read, so if reading
                                // throws, the list keeps a partly filled channel.
                                _channelList.Add(nextChannel);
                                nextChannel.ReadChannelInfo(br);
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Closing the stream in finally releases the file also when the header or a
                // channel read throws; the BinaryReader shares this stream and is not used
                // afterwards.
                if (fs != null)
                {
                    fs.Close();
                }
            }
        }

        #endregion
    }
}
