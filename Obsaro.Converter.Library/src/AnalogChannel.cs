/*
 * Describes one analog channel read from a binary stream. After the shared ChannelBase read of
 * number, name and samples, it reads units, scale, offset, skew, and Primary and Secondary values.
 * Its uncompressed sample read is sized to the full channel buffer of the shared sample-rate
 * object.
 */
using System;
using System.IO;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This is the analog specified channel object.
    /// It derives from ChannelBase classes
    /// </summary>
    public class AnalogChannel : ChannelBase
    {
        private string _units = string.Empty;
        public string Units
        {
            get { return _units; }
        }

        private double _scale = 0.0;
        public double Scale
        {
            get { return _scale; }
        }

        private double _offset = 0.0;
        public double Offset
        {
            get { return _offset; }
        }

        private double _skew = 0.0;
        public double Skew
        {
            get { return _skew; }
        }

        private double _primary = 0.0;
        public double Primary
        {
            get { return _primary; }
        }

        private double _secondary = 0.0;
        public double Secondary
        {
            get { return _secondary; }
        }
        public AnalogChannel(int channelNumber,
            EPWinChannelType channelType,
            ObsaroSampleRates obsaroSampleRates) : base(channelNumber, channelType, obsaroSampleRates)
        {
        }

        public override void ReadChannelInfo(BinaryReader br)
        {
            base.ReadChannelInfo(br);

            _units = br.ReadString();
            _scale = br.ReadDouble();
            _offset = br.ReadDouble();
            _skew = br.ReadDouble();
            // Primary and Secondary are stored in the stream as 32-bit integers and only widened
            // to double here, so a fractional value cannot come from the file.
            _primary = br.ReadInt32();
            _secondary = br.ReadInt32();
        }

        /// <summary>
        /// One 16-bit sample per buffer position, e.g. a 224-entry buffer makes ReadSamples read
        /// 224 Int16 values.
        /// </summary>
        public override int GetDataCount()
        {
            return SampleRates.ChannelBufferSize;
        }
    }
}
