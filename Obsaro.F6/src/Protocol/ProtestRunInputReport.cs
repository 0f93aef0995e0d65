/*
 * Controls an input report run. It sends RunControl and a time of day as hour, minute and second
 * shorts, and reads an Error boolean back.
 */
using System;
using Obsaro.Util;

namespace Obsaro.F6.Protocol
{
    public class ProtestRunInputReport : F6ProtocolBase
    {
        public EPtRunControl RunControl;
        public TimeSpan TimeOfDay;
        public bool Error;
        protected override EF6CommandNumber CommandNumber => EF6CommandNumber.ProtestRunInputReport;

        protected override void SerializeRequest(ByteSerializer oSerializer)
        {
            // Only the Hours, Minutes and Seconds components are sent, so a TimeSpan of
            // 1.02:03:04.500 goes out as 2, 3 and 4, and the day and milliseconds are dropped.
            oSerializer.ByteSerializeAllNamed(
                "RunControl", RunControl,
                "Hours", (short)TimeOfDay.Hours,
                "Minutes", (short)TimeOfDay.Minutes,
                "Seconds", (short)TimeOfDay.Seconds
            );
        }

        protected override void DeserializeResponse(ByteSerializer oSerializer)
        {
            Error = oSerializer.ByteDeserializeBool("Error");
        }
    }
}
