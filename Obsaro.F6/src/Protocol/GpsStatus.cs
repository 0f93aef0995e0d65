/*
 * Queries GPS status. The reply is a single short decoded as ESatelliteMode into SatelliteMode,
 * and this class adds no request fields.
 */
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GpsStatus : F6ProtocolBase
    {
        public ESatelliteMode SatelliteMode;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GpsStatus; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            SatelliteMode = oSerializer.ByteDeserializeShortEnum<ESatelliteMode>("SatelliteMode");
        }
    }
}
