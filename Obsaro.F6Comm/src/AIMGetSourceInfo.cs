/*
 * Fetches source descriptions as a fixed block of 12 AIMSourceInfo records. Each record reads a
 * 4-length name, a uint range and a short AC/DC enum, in that order.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AIMGetSourceInfo : F6ProtocolBase
    {
        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.AimGetSourceInfo; }
        }

        public AIMSourceInfo[] SourceInformation;

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            // The count is always 12, whatever the device has configured.
            SourceInformation = oSerializer.ByteDeserializeArray<AIMSourceInfo>("SourceInformation", 12);
        }
    }

    public class AIMSourceInfo : ProtocolResponseFragment
    {
        public string Name;
        public uint Range;
        public EPtRangeAcDc AcDc;

        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            Name = oSerializer.ByteDeserializeString("Name",4);
            Range = oSerializer.ByteDeserializeUint("Range");
            AcDc = oSerializer.ByteDeserializeShortEnum<EPtRangeAcDc>("AcDc");
        }
    }
}
