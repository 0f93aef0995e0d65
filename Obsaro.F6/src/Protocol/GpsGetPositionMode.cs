/*
 * Requests the GPS position mode. The reply is read as two shorts in fixed order, the position
 * mode and then the number of satellites, and this class adds no request fields.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GpsGetPositionMode : F6ProtocolBase
    {
        public short PositionMode;
        public short NumberOfSatellites;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GpsGetPositionMode; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            PositionMode = oSerializer.ByteDeserializeShort("PositionMode");
            NumberOfSatellites = oSerializer.ByteDeserializeShort("NumberOfSatellites");
        }
    }
}
