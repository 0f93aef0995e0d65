/*
 * Holds one sampled frame: sixteen digital inputs unpacked from a 16-bit word, followed by a
 * number of 16-bit analog samples that is fixed when the object is constructed.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ChannelData : ProtocolResponseFragment
    {
        public bool[] Digital;
        public Int16[] Analog;

        private int m_iNumChannels;

        public ChannelData(int iNumChannels)
        {
            m_iNumChannels = iNumChannels;
        }
        #region ProtocolResponseFragment Members

        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            Digital = new bool[16];
            UInt16 u16Digital = oSerializer.ByteDeserializeUshort("Digital");
            for(int i = 0; i < 16; ++i)
            {
                // Bit 0 maps to Digital[0] and each shift moves the next bit down; a word of
                // 0x0005 sets channels 0 and 2.
                Digital[i] = ((u16Digital & 0x0001) != 0);
                u16Digital >>= 1;
            }
            Analog = oSerializer.ByteDeserializeShortArray("Analog", m_iNumChannels);
        }

        #endregion
    }
}
