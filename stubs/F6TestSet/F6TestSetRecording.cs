// Stand-in for the F6 test set's recorder (the AIM option, TransWin's recordings): it reports the
// sources of its front panel, takes the channels and sample count a host arms it with, and hands
// the recording back in blocks. Nothing is wired to its inputs and no source is on while it only
// records, so every sample reads 0.
using System;
using System.IO;
using System.Text;

namespace F6TestSet
{
    public partial class F6TestSetServer
    {
        private const byte AimGetResults = 85;
        private const byte AimSetChannels = 86;
        private const byte AimGetSourceInfo = 88;

        private const int AimFramesPerReply = 100;

        private readonly object m_oRecorderLock = new object();
        private int m_icRecordedSamples;
        private int m_icRecordedAnalog;
        private int m_ixNextRecorded;

        /// <summary>
        /// The sources of the set's front panel, as its recorder names them (12 at most).
        /// </summary>
        public string[] SourceNames { get; set; } = { "VA", "VB", "VC", "IA", "IB", "IC" };

        /// <summary>
        /// The options the hardware-present reply reports (0: none).
        /// </summary>
        public uint HardwareCapability { get; set; }

        /// <summary>
        /// The sample count of the last recording armed (0 before any).
        /// </summary>
        public int RecordingSamples
        {
            get { return m_icRecordedSamples; }
        }

        private byte[] RecordingBody(byte bCommand, byte[] abBody)
        {
            lock (m_oRecorderLock)
            {
                switch (bCommand)
                {
                    // 12 sources: name (4), range (4, in millionths: 300 V or A), AC (0) or DC (1)
                    case AimGetSourceInfo:
                        {
                            MemoryStream o = new MemoryStream();
                            for (int i = 0; i < 12; i++)
                            {
                                string sName = i < SourceNames.Length ? SourceNames[i] : string.Empty;
                                o.Write(Encoding.ASCII.GetBytes(sName.PadRight(4).Substring(0, 4)), 0, 4);
                                Put(o, sName.Length > 0 ? 300 * 1000 * 1000 : 0, 4);
                                Put(o, 0, 2);
                            }
                            return o.ToArray();
                        }
                    // ..., analog mask (2), 12 source names (4 each), decimation, logic in, dry
                    // and out masks (2 each), sample count (4)
                    case AimSetChannels:
                        {
                            int n = abBody.Length;
                            int icAnalog = 0;
                            long lMask = Get(abBody, n - 62, 2);
                            for (int i = 0; i < 16; i++)
                            {
                                icAnalog += (int)((lMask >> i) & 1);
                            }
                            for (int i = 0; i < 12; i++)
                            {
                                if (Label(abBody, n - 60 + 4 * i).Length > 0)
                                {
                                    icAnalog++;
                                }
                            }
                            m_icRecordedAnalog = icAnalog;
                            m_icRecordedSamples = (int)Get(abBody, n - 4, 4);
                            m_ixNextRecorded = 0;
                            return new byte[2];
                        }
                    // time (2 + 2), first sample (4), error (2), more pending (2), frames (2),
                    // frame size (2), the frames: digital word and the analog values
                    case AimGetResults:
                        {
                            int icFrames = Math.Min(AimFramesPerReply, m_icRecordedSamples - m_ixNextRecorded);
                            MemoryStream o = new MemoryStream();
                            TimeSpan oNow = DateTime.Now.TimeOfDay;
                            Put(o, oNow.Hours, 2);
                            Put(o, oNow.Minutes * 100 + oNow.Seconds, 2);
                            Put(o, m_ixNextRecorded, 4);
                            Put(o, 0, 2);
                            Put(o, (m_ixNextRecorded + icFrames < m_icRecordedSamples) ? 1 : 0, 2);
                            Put(o, icFrames, 2);
                            Put(o, 1 + m_icRecordedAnalog, 2);
                            o.Write(new byte[icFrames * 2 * (1 + m_icRecordedAnalog)], 0, icFrames * 2 * (1 + m_icRecordedAnalog));
                            m_ixNextRecorded += icFrames;
                            return o.ToArray();
                        }
                }
            }
            return null;
        }
    }
}
