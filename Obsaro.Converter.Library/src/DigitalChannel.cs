/*
 * Reads a digital channel: the shared ChannelBase read, then a 32-bit normal state that follows
 * the samples in the stream.
 */
using System;
using System.IO;

using Obsaro.ProTesT.Common;

namespace Obsaro.Converter.Library
{
    /// <summary>
    /// This is the digital/signal channel class.  
    /// It derives from ChannelBase class.
    /// </summary>
    public class DigitalChannel : ChannelBase
    {
        private int _normalState = -1;
        public int NormalState
        {
            get { return _normalState; }
        }
        public DigitalChannel(int channelNumber,
            EPWinChannelType channelType,
            ObsaroSampleRates obsaroSampleRates)
            : base(channelNumber, channelType, obsaroSampleRates)
        {
        }
        public override void ReadChannelInfo(BinaryReader br)
        {
            base.ReadChannelInfo(br);

            _normalState = br.ReadInt32();
        }

        /// <summary>
        /// One Int16 per 16 buffer positions. ChannelBufferSize is always a multiple of 32, so the
        /// division is exact; e.g. 224 gives 14 reads.
        /// </summary>
        public override int GetDataCount()
        {
            return SampleRates.ChannelBufferSize / 16;
        }
    }
}
