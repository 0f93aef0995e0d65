/*
 * Decodes one AIM results reply into a timestamp, a sample number, an error code, a more-pending
 * flag and an array of per-sample channel frames. Fields are read in wire order. The result count
 * and frame size read from the header decide how many ChannelData frames follow and how many
 * analog values each one holds.
 */
using System;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AIMGetResults : F6ProtocolBase
    {
        public TimeSpan TimeStamp;
        public Int32 SampleNum;
        public EAIMError Error;
        public bool MoreResultsPending;
        public ChannelData[] ChannelData;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AimGetResults; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            int iHours = oSerializer.ByteDeserializeShort("Hours");
            short iMinutesAndSeconds = oSerializer.ByteDeserializeShort("MinutesAndSeconds");
            // MinutesAndSeconds packs minutes and seconds as decimal digits, so a value of 1234
            // gives 12 minutes 34 seconds.
            TimeStamp = new TimeSpan(iHours, iMinutesAndSeconds / 100, iMinutesAndSeconds % 100);
            SampleNum = oSerializer.ByteDeserializeInt("SampleNum");
            Error = oSerializer.ByteDeserializeShortEnum<EAIMError>("Error");
            MoreResultsPending = oSerializer.ByteDeserializeBool("MoreResultsPending");
            UInt16 iNumberOfResults = oSerializer.ByteDeserializeUshort("NumberOfResults");
            UInt16 iFrameSize = oSerializer.ByteDeserializeUshort("FrameSize");

            // A result count of zero leaves ChannelData as an empty array, and no frames are read.
            ChannelData = new ChannelData[iNumberOfResults];
            for(int i = 0; i < iNumberOfResults; ++i)
            {
                oSerializer.LogDeserialize("AIM Result [{0}]:", i);
                // ChannelData reads one digital word plus the count it is given, so passing
                // FrameSize - 1 makes each frame exactly FrameSize 16-bit words; a FrameSize of 9
                // yields 8 analog values.
                ChannelData[i] = new ChannelData(iFrameSize - 1);
                ChannelData[i].ByteDeserialize(oSerializer);
            }
        }
    }
}
