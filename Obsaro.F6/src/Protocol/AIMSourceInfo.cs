/*
 * Parses one AIM source entry in this order: a four-character name, a 32-bit range, and an AC/DC
 * setting read as a 16-bit enum.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class AIMSourceInfo : ProtocolResponseFragment
    {
        public String Name;
        public UInt32 Range;
        public EPtRangeAcDc AcDc;

        public override void ByteDeserialize(ByteSerializer oSerializer)
        {
            Name = oSerializer.ByteDeserializeString("Name", 4);
            Range = oSerializer.ByteDeserializeUint("Range");
            AcDc = oSerializer.ByteDeserializeShortEnum<EPtRangeAcDc>("AcDc");
        }
    }
}
