// Stand-in for the F6 test set's transient playback (TransWin's playback runs): it keeps the
// waveforms a host downloads (label, values and checksum; a verify of a waveform it holds unchanged
// answers no error, else "not present" so the host sends it), takes the detailed configuration's
// sample rate and the states of the input report, and plays the states' samples in real time from
// the run command: the monitor reports running and the samples played until all are played or the
// run is aborted. Nothing is wired to its inputs, so no timer operates. Samples streamed to it
// (a harmonic step's) are all accepted and counted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace F6TestSet
{
    public partial class F6TestSetServer
    {
        private const byte TransientDownloadSessionStart = 46;
        private const byte TransientDownloadSessionEnd = 47;
        private const byte TransientWaveformStart = 48;
        private const byte TransientWaveformFill = 49;
        private const byte TransientWaveformEnd = 50;
        private const byte TransientWaveformVerify = 52;
        private const byte TransientDetailedConfiguration = 53;
        private const byte TransientRunTransient = 54;
        private const byte TransientMonitorStatus = 55;
        private const byte TransientGetTimers = 56;
        private const byte TransientAbortTransientRun = 57;
        private const byte TransientStartInputReport = 82;
        private const byte TransientInputReportState = 83;
        private const byte TransientEndInputReport = 84;
        private const byte TransientGetTimersExtended = 99;
        private const byte TransientStreamData = 126;

        private const short TrNotPresent = 5;
        private const short GoAt = 1;

        private class Waveform
        {
            public ushort[] Values;
            public uint CheckSum;
        }

        private readonly Dictionary<string, Waveform> m_cWaveforms = new Dictionary<string, Waveform>();
        private string m_sLoadingLabel;
        private Waveform m_oLoading;
        private uint m_uiSampleRate;
        private readonly List<uint> m_cTransientStateSamples = new List<uint>();
        private DateTime m_oTransientStart;
        private bool m_bTransientRunning;

        /// <summary>
        /// The waveforms the set holds, by source label.
        /// </summary>
        public IDictionary<string, ushort[]> Waveforms
        {
            get
            {
                Dictionary<string, ushort[]> c = new Dictionary<string, ushort[]>();
                lock (m_cWaveforms)
                {
                    foreach (KeyValuePair<string, Waveform> o in m_cWaveforms)
                    {
                        c[o.Key] = o.Value.Values;
                    }
                }
                return c;
            }
        }

        /// <summary>
        /// The transient runs started so far.
        /// </summary>
        public int TransientRunsStarted { get; private set; }

        /// <summary>
        /// The sample frames streamed to the set so far.
        /// </summary>
        public long StreamedSamples { get; private set; }

        private byte[] TransientBody(byte bCommand, byte[] abBody)
        {
            lock (m_cWaveforms)
            {
                switch (bCommand)
                {
                    case TransientDownloadSessionStart:
                    case TransientDownloadSessionEnd:
                    case TransientEndInputReport:
                        return new byte[2];
                    // total values (4), type (2), test name (64), label (4), checksum (4)
                    case TransientWaveformVerify:
                        {
                            Waveform o;
                            bool bHeld = m_cWaveforms.TryGetValue(Label(abBody, 70), out o)
                                && o.Values.Length == Get(abBody, 0, 4) && o.CheckSum == (uint)Get(abBody, 74, 4);
                            return Short(bHeld ? 0 : TrNotPresent);
                        }
                    // total values (4), type (2), test name (64), label (4)
                    case TransientWaveformStart:
                        m_sLoadingLabel = Label(abBody, 70);
                        m_oLoading = new Waveform { Values = new ushort[Get(abBody, 0, 4)] };
                        return new byte[2];
                    // number of values (4), start (4), the values (2 each)
                    case TransientWaveformFill:
                        if (m_oLoading != null)
                        {
                            int icValues = (int)Get(abBody, 0, 4);
                            int ixStart = (int)Get(abBody, 4, 4);
                            for (int i = 0; i < icValues && ixStart + i < m_oLoading.Values.Length; i++)
                            {
                                m_oLoading.Values[ixStart + i] = (ushort)Get(abBody, 8 + 2 * i, 2);
                            }
                        }
                        return new byte[2];
                    // checksum (4), last value + 1 (4)
                    case TransientWaveformEnd:
                        if (m_oLoading != null)
                        {
                            m_oLoading.CheckSum = (uint)Get(abBody, 0, 4);
                            m_cWaveforms[m_sLoadingLabel] = m_oLoading;
                            m_oLoading = null;
                        }
                        return new byte[2];
                    // test name (64), battery amplitude and state (2 + 2), start sample (4),
                    // samples to run (4), mode (2), sample rate (4), ...
                    case TransientDetailedConfiguration:
                        m_uiSampleRate = (uint)Get(abBody, 78, 4);
                        return new byte[2];
                    case TransientStartInputReport:
                        m_cTransientStateSamples.Clear();
                        m_bTransientRunning = false;
                        return new byte[0];
                    // start sample (4), number of samples (4), ...
                    case TransientInputReportState:
                        m_cTransientStateSamples.Add((uint)Get(abBody, 4, 4));
                        return new byte[2];
                    // run control (2): 1 runs at the time of day (UTC) that follows, hours,
                    // minutes, seconds (2 each); else now
                    case TransientRunTransient:
                        m_oTransientStart = DateTime.Now;
                        if (Get(abBody, 0, 2) == GoAt)
                        {
                            TimeSpan oAt = new TimeSpan((int)Get(abBody, 2, 2), (int)Get(abBody, 4, 2), (int)Get(abBody, 6, 2));
                            m_oTransientStart += DateTime.UtcNow.Date.Add(oAt) - DateTime.UtcNow;
                        }
                        m_bTransientRunning = true;
                        TransientRunsStarted++;
                        return new byte[2];
                    case TransientAbortTransientRun:
                        m_bTransientRunning = false;
                        return new byte[2];
                    case TransientMonitorStatus:
                        return MonitorStatus();
                    case TransientGetTimers:
                    case TransientGetTimersExtended:
                        return new byte[2];     // no timer operated
                    // flush, done, logic and analog outputs, samples (2 each), the samples;
                    // accepted (2), no overflow (2)
                    case TransientStreamData:
                        StreamedSamples += Get(abBody, 8, 2);
                        return new byte[4];
                }
            }
            return null;
        }

        /// <summary>
        /// Run status, samples played, time run (µs), logic outputs and inputs, no source errors.
        /// </summary>
        private byte[] MonitorStatus()
        {
            long lTotal = 0;
            foreach (uint ui in m_cTransientStateSamples)
            {
                lTotal += ui;
            }
            long lElapsed = (long)((DateTime.Now - m_oTransientStart).TotalMilliseconds * 1000);
            // before a timed start: armed, nothing played yet
            lElapsed = Math.Max(0, lElapsed);
            long lPlayed = Math.Min(lTotal, lElapsed * (m_uiSampleRate == 0 ? 10000 : m_uiSampleRate) / 1000000);
            if (lPlayed >= lTotal)
            {
                m_bTransientRunning = false;
            }

            MemoryStream o = new MemoryStream();
            Put(o, m_bTransientRunning ? Running : Idle, 2);
            Put(o, lPlayed, 4);
            Put(o, lElapsed, 8);
            Put(o, 0, 2);
            Put(o, 0, 2);
            Put(o, 0, 2);
            return o.ToArray();
        }

        private static string Label(byte[] ab, int iOffset)
        {
            return iOffset + 4 <= ab.Length ? Encoding.ASCII.GetString(ab, iOffset, 4).TrimEnd(' ', '\0') : string.Empty;
        }

        private static byte[] Short(int i)
        {
            return new byte[] { (byte)(i >> 8), (byte)i };
        }
    }
}
