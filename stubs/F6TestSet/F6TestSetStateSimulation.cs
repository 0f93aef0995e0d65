// Stand-in for the F6 test set's state simulation runs (the input report): it keeps the states a
// host sends (their duration in microseconds, L/R factor and the state each goes on to), runs
// them in real time from the run command, and reports the running state and the end of the run to the
// connection checks. Nothing is wired to its inputs, so no sensed transition happens and no timer
// operates: the timers read back (those the detailed configuration names, then its own sense)
// stopped with the run and measured nothing.
using System;
using System.Collections.Generic;
using System.IO;

namespace F6TestSet
{
    public partial class F6TestSetServer
    {
        private const byte ProtestDetailedConfiguration = 27;
        private const byte ProtestStartInputReport = 28;
        private const byte ProtestInputReportState = 29;
        private const byte ProtestEndInputReport = 30;
        private const byte ProtestRunInputReport = 31;
        private const byte ProtestConnectionCheck = 32;
        private const byte ProtestGetTimers = 33;
        private const byte ProtestGetMeasurements = 34;
        private const byte ProtestAbort = 36;
        private const byte ProtestExtendedBasicConfiguration = 77;
        private const byte ProtestGetTimersExtended = 98;

        // next-state codes of a state: go on to the following state, or end the run
        private const short NextInSequence = -8;
        private const short EndOfRun = -4;

        // run status codes
        private const short Running = 1;
        private const short Idle = 2;

        // timer status: stopped with the run, not operated
        private const short TimerStopped = 2;

        private readonly List<long> m_cStateDurations = new List<long>();
        private readonly List<short> m_cNextStates = new List<short>();
        private readonly List<long> m_cStateLRFactors = new List<long>();
        // the timers of the last detailed configuration (sense source 4, enable state 2, contact 2)
        // and its own sense source (4)
        private readonly List<byte[]> m_cTimers = new List<byte[]>();
        private byte[] m_abSense = new byte[0];
        private DateTime m_oRunStart;
        private bool m_bRunStarted;
        private bool m_bRunAborted;

        /// <summary>
        /// The states of the last input report, as sent: each one's duration in microseconds.
        /// </summary>
        public IList<long> StateDurations
        {
            get { return m_cStateDurations; }
        }

        /// <summary>
        /// The states of the last input report: each one's L/R decay factor (0 for none).
        /// </summary>
        public IList<long> StateLRFactors
        {
            get { return m_cStateLRFactors; }
        }

        /// <summary>
        /// The state runs started so far.
        /// </summary>
        public int RunsStarted { get; private set; }

        private byte[] StateSimulationBody(byte bCommand, byte[] abBody)
        {
            lock (m_cStateDurations)
            {
                switch (bCommand)
                {
                    // terminals unchanged, protocol revision 2, configuration valid
                    case ProtestExtendedBasicConfiguration:
                        return new byte[] { 0, 0, 0, 2, 0, 1 };
                    // no error, no source in error, no frequency limits or harmonic, no source replies;
                    // the sense source sits after frequencies (4 + 4), battery, logic outputs and
                    // contact (2 each), the timers after sense delay and duration (8 each)
                    case ProtestDetailedConfiguration:
                        m_abSense = Bytes(abBody, 16, 4);
                        m_cTimers.Clear();
                        for (int i = 0; i < Get(abBody, 36, 2); i++)
                            m_cTimers.Add(Bytes(abBody, 38 + 8 * i, 8));
                        return new byte[2 + 4 + 12 + 2 + 2];
                    case ProtestStartInputReport:
                        m_cStateDurations.Clear();
                        m_cNextStates.Clear();
                        m_cStateLRFactors.Clear();
                        m_bRunStarted = false;
                        return new byte[0];
                    // duration (8), next state (2), the rest of the state; it ends with the L/R
                    // factor and scale (4 each), sense source (4) and contact (2)
                    case ProtestInputReportState:
                        m_cStateDurations.Add(Get(abBody, 0, 8));
                        m_cNextStates.Add((short)Get(abBody, 8, 2));
                        m_cStateLRFactors.Add(Get(abBody, abBody.Length - 14, 4));
                        return new byte[2];
                    case ProtestEndInputReport:
                        return new byte[2];
                    case ProtestRunInputReport:
                        m_oRunStart = DateTime.Now;
                        m_bRunStarted = true;
                        m_bRunAborted = false;
                        RunsStarted++;
                        return new byte[2];
                    case ProtestAbort:
                        m_bRunAborted = true;
                        return new byte[0];
                    case ProtestConnectionCheck:
                        return ConnectionCheck();
                    case ProtestGetTimers:
                    case ProtestGetTimersExtended:
                        return TimerRecords(bCommand == ProtestGetTimersExtended);
                    // timer value (8) and status (2): none ran; no action record (count 2), but
                    // the one record (label 4, initial and final value 4 + 4, duration 8, sense 2)
                    // the protocol always sends
                    case ProtestGetMeasurements:
                        return new byte[8 + 2 + 2 + 22];
                }
            }
            return null;
        }

        /// <summary>
        /// One record per timer configured, then one for the configuration's sense when it names
        /// one: sense source (with enable state and contact when extended), time 0, stopped.
        /// </summary>
        private byte[] TimerRecords(bool bExtended)
        {
            List<byte[]> cTimers = new List<byte[]>(m_cTimers);
            if (Array.Exists(m_abSense, b => b != ' ' && b != 0))
                cTimers.Add(Bytes(m_abSense, 0, 8));
            MemoryStream o = new MemoryStream();
            Put(o, cTimers.Count, 2);
            foreach (byte[] ab in cTimers)
            {
                o.Write(ab, 0, bExtended ? 8 : 4);
                Put(o, 0, 8);
                Put(o, TimerStopped, 2);
            }
            return o.ToArray();
        }

        private static byte[] Bytes(byte[] ab, int iOffset, int icBytes)
        {
            byte[] abPart = new byte[icBytes];
            Array.Copy(ab, iOffset, abPart, 0, Math.Min(icBytes, ab.Length - iOffset));
            return abPart;
        }

        /// <summary>
        /// Walks the states from the run start to now: run status, time run (ms), current state and
        /// no source errors. A run that has ended reports the end state (the one after the last).
        /// </summary>
        private byte[] ConnectionCheck()
        {
            long lElapsed = (long)((DateTime.Now - m_oRunStart).TotalMilliseconds * 1000);
            int ixState = 0;
            long lStateStart = 0;
            bool bEnded = !m_bRunStarted || m_bRunAborted || m_cStateDurations.Count == 0;
            // a run looping back on its states ends after a while all the same
            for (int i = 0; !bEnded && i < 10000; i++)
            {
                if (lStateStart + m_cStateDurations[ixState] > lElapsed)
                {
                    break;
                }
                lStateStart += m_cStateDurations[ixState];
                short iNext = m_cNextStates[ixState];
                if (iNext == EndOfRun)
                {
                    bEnded = true;
                }
                else
                {
                    ixState = (iNext == NextInSequence || iNext < 0) ? ixState + 1 : iNext;
                    bEnded = ixState >= m_cStateDurations.Count;
                }
            }

            MemoryStream o = new MemoryStream();
            Put(o, bEnded ? Idle : Running, 2);
            Put(o, lElapsed / 1000, 4);
            Put(o, bEnded ? m_cStateDurations.Count : ixState, 2);
            Put(o, 0, 2);
            return o.ToArray();
        }
    }
}
