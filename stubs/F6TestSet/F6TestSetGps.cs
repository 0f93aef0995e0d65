// Stand-in for the F6 test set (a device): its satellite (GPS) receiver option. With the option
// the set reports its receiver ready and the time of day of its clock (UTC); without it, no GPS.
using System;

namespace F6TestSet
{
    public partial class F6TestSetServer
    {
        private const byte GpsGetTimeOfDay = 66;
        private const byte GpsStatus = 67;
        private const byte GpsGetPositionMode = 69;
        private const short NoGpsOption = 0;
        private const short GpsReady = 4;

        /// <summary>
        /// The set has the satellite receiver option (and its receiver is ready).
        /// </summary>
        public bool GpsReceiver { get; set; }

        private byte[] GpsBody(byte bCommand)
        {
            switch (bCommand)
            {
                case GpsStatus:
                    return Short(GpsReceiver ? GpsReady : NoGpsOption);
                // hours (2), minutes * 100 + seconds (2)
                case GpsGetTimeOfDay:
                    {
                        TimeSpan oNow = DateTime.UtcNow.TimeOfDay;
                        byte[] ab = new byte[4];
                        Array.Copy(Short(oNow.Hours), 0, ab, 0, 2);
                        Array.Copy(Short(oNow.Minutes * 100 + oNow.Seconds), 0, ab, 2, 2);
                        return ab;
                    }
                // position mode (2), satellites (2)
                case GpsGetPositionMode:
                    return new byte[4];
            }
            return null;
        }
    }
}
