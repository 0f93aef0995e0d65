// Stand-in for the F6 test set (a device): its transducer meter, as the control panel's metering sets it up and
// reads it. The meter takes its type, range and sample rate as sent and echoes them; nothing is wired to its input,
// so every sample it takes reads 0. A read hands back the samples taken since the last one (at most 50).
// Numbers go high byte first; a bool is two bytes, an enum a short.
using System;
using System.IO;

namespace F6TestSet
{
    public partial class F6TestSetServer
    {
        private const byte SetMeterType = 72;
        private const byte SetMeterRange = 73;
        private const byte SetMeterSampleRate = 74;
        private const byte GetMeterResult = 75;

        private const int MeterResultSlots = 50;
        private const int MeterTypeBytes = 22;      // id, mode, input mask, skip, capture, output mask, stops test, rate multiplier

        private long m_lMeterSampleRate;            // in millionths of a sample a second
        private DateTime m_dtMeterRead = DateTime.UtcNow;

        private byte[] MeteringBody(byte bCommand, byte[] abBody)
        {
            switch (bCommand)
            {
                case SetMeterType:
                    return MeterEcho(abBody, MeterTypeBytes);
                case SetMeterRange:
                    return MeterEcho(abBody, 8);
                case SetMeterSampleRate:
                    lock (m_oLock)
                    {
                        m_lMeterSampleRate = (int)Get(abBody, 4, 4);
                        m_dtMeterRead = DateTime.UtcNow;
                    }
                    return MeterEcho(abBody, 8);
                case GetMeterResult:
                    return MeterResult(abBody);
            }
            return null;
        }

        // the request's fields, then the meter's pad byte
        private static byte[] MeterEcho(byte[] abBody, int icBytes)
        {
            byte[] ab = new byte[icBytes + 1];
            Array.Copy(abBody, ab, Math.Min(icBytes, abBody.Length));
            return ab;
        }

        // meter id, short results, none pending, the count, the result area, no step change
        private byte[] MeterResult(byte[] abBody)
        {
            int icResults;
            lock (m_oLock)
            {
                DateTime dtNow = DateTime.UtcNow;
                icResults = (int)Math.Min(MeterResultSlots, (dtNow - m_dtMeterRead).TotalSeconds * m_lMeterSampleRate / 1000000.0);
                if (icResults > 0)
                {
                    m_dtMeterRead = dtNow;
                }
            }
            MemoryStream o = new MemoryStream();
            Put(o, Get(abBody, 0, 4), 4);
            Put(o, 0, 2);
            Put(o, 0, 2);
            Put(o, icResults, 2);
            o.Write(new byte[2 * MeterResultSlots], 0, 2 * MeterResultSlots);
            Put(o, 0, 2);
            Put(o, 0, 2);
            Put(o, 0, 4);
            return o.ToArray();
        }
    }
}
