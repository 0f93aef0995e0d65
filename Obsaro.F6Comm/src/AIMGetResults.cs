/*
 * Requests recorded results and decodes one reply. The reply holds a time stamp, a sample number,
 * an error code, a more-pending flag, then a count and a frame size that control the loop over
 * ChannelData entries. Each ChannelData is built with its analog channel count before it reads its
 * own bytes.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AIMGetResults : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AimGetResults; }
        }

        public TimeSpan TimeStamp;
        public int SampleNum;
        public EAIMError Error;
        public bool MoreResultsPending;
        public ChannelData[] ChannelData;

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            int iHours = oSerializer.ByteDeserializeShort("Hours");
            short iMinutesAndSeconds = oSerializer.ByteDeserializeShort("MinutesAndSeconds");
            // Minutes and seconds share one short as decimal MMSS. For example, hours 1 and 1234
            // give 1:12:34.
            TimeStamp = new TimeSpan(iHours, iMinutesAndSeconds / 100, iMinutesAndSeconds % 100);
            SampleNum = oSerializer.ByteDeserializeInt("SampleNum");
            Error = oSerializer.ByteDeserializeShortEnum<EAIMError>("Error");
            MoreResultsPending = oSerializer.ByteDeserializeBool("MoreResultsPending");

            // These two counts must be read before the loop, because they size the array and every
            // frame.
            ushort iNumberOfResults = oSerializer.ByteDeserializeUshort("NumberOfResults");
            ushort iFrameSize = oSerializer.ByteDeserializeUshort("FrameSize");

            this.ChannelData = new ChannelData[iNumberOfResults];
            for (int i = 0; i < iNumberOfResults; i++)
            {
                oSerializer.LogDeserialize("AIM Result [{0}]:", i);
                // Each frame reads one digital ushort and then FrameSize-1 analog shorts. A frame
                // size of 9 therefore yields 8 analog samples.
                this.ChannelData[i] = new ChannelData(iFrameSize - 1);
                this.ChannelData[i].ByteDeserialize(oSerializer);
            }
        }
    }

    public class ChannelData : ProtocolResponseFragment
    {
        public bool[] Digital;
        public short[] Analog;
        /// <summary>
        /// Number of analog shorts read per frame. It is fixed by the constructor, so the instance
        /// must exist before ByteDeserialize runs.
        /// </summary>
        private readonly int m_iNumChannels;

        public ChannelData(int iNumChannels)
        {
            m_iNumChannels = iNumChannels;
        }

        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            Digital = new bool[16];
            ushort iDigital = oSerializer.ByteDeserializeUshort("Digital");
            for (int i = 0; i < 16; i++)
            {
                // Bit i of the word becomes Digital[i], least significant bit first. For example,
                // 0x0005 sets channels 0 and 2.
                Digital[i] = (iDigital & 1) != 0;
                iDigital >>= 1;
            }
            Analog = oSerializer.ByteDeserializeShortArray("Analog", m_iNumChannels);
        }
    }
}
