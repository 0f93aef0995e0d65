/*
 * Reads the GPS time of day as an hour short followed by one short that packs minutes and seconds,
 * then combines them into a TimeSpan.
 */
using System;

using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class GpsGetTimeOfDay : F6ProtocolBase
    {
        public TimeSpan TimeOfDay;

        protected override EF6CommandNumber CommandNumber
        {
            get { return EF6CommandNumber.GpsGetTimeOfDay; }
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            int iHours = oSerializer.ByteDeserializeShort("Hour");
            short sMinutesSeconds = oSerializer.ByteDeserializeShort("MinutesAndSeconds");
            // Decimal packing: a packed value of 1234 gives 12 minutes and 34 seconds.
            int iMinutes = sMinutesSeconds / 100;
            int iSeconds = sMinutesSeconds % 100;
            TimeOfDay = new TimeSpan( iHours, iMinutes, iSeconds );
        }
    }
}
