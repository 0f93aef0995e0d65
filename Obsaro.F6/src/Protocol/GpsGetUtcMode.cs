/*
 * Requests the GPS UTC settings and reads three shorts in order. The first is decoded as
 * EGpsSatelliteMode, the second is the UTC offset and the third is the time zone offset. This
 * class adds no request fields.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GpsGetUtcMode : F6ProtocolBase
    {
        public EGpsSatelliteMode UtcMode;
        public short UtcOffset;
        public short TimeZoneOffset;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GpsGetUtcMode; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            UtcMode = oSerializer.ByteDeserializeShortEnum<EGpsSatelliteMode>("GpsUtcMode");
            UtcOffset = oSerializer.ByteDeserializeShort("GpsUtcOffset");
            TimeZoneOffset = oSerializer.ByteDeserializeShort("GpsTimeZoneOffset");
        }
    }
}
