// Stand-in for the F6 test set (a device): the commands the calibration and the control panel send. The set's
// build (boards, model, firmware) is given by its host; EEPROM words are kept per board address and read back as
// written (a blank EEPROM reads 0xFFFF); the front-panel configuration's timers measure how long their logic input
// is driven (by the calibration fixture's pulses, DriveLogicInputs), at the set's timer clock. The front panel
// keeps its sources as configured and as the panel's requests set them (values, on, enabled, ramped), the system
// output, the battery and the logic outputs' override, and reports them in its status.
// Numbers go high byte first; a bool is two bytes, an enum a short.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace F6TestSet
{
    public partial class F6TestSetServer
    {
        private const byte FrontPanelOutOfFocus = 1;
        private const byte FrontPanelConfiguration = 2;
        private const byte FrontPanelStatusRequest = 3;
        private const byte FrontPanelSourceNumericValue = 4;
        private const byte FrontPanelTurnSourceOnOrOff = 5;
        private const byte FrontPanelEnableOrDisableSource = 6;
        private const byte FrontPanelSourceRangeUpOrDown = 7;
        private const byte FrontPanelSourceFrequencyUpOrDown = 8;
        private const byte FrontPanelSourceRequest = 9;
        private const byte FrontPanelRampSetUpOrDown = 10;
        private const byte FrontPanelSystemOutputOnOrOff = 11;
        private const byte FrontPanelBatteryOnOrOff = 12;
        private const byte FrontPanelFaultRotate = 13;
        private const byte FrontPanelTimerStop = 14;
        private const byte FrontPanelTimerReset = 15;
        private const byte FrontPanelLogicOutputOverride = 125;
        private const byte WriteEeprom = 38;
        private const byte ReadEeprom = 39;
        private const byte ReadHardwarePresent = 41;

        private const int Timers = 8;
        private const int EepromWords = 256;
        private const int SourceConfigBytes = 22;   // label (4), amplitude, phase, frequency, range (4 each), AC/DC (2)
        private const int TimersOffset = 138;       // of the configuration: frequency, battery, sense, outputs, inputs, triggers
        private const short TimerNotRunning = 0;
        private const short TimerRunning = 1;
        private const short TimerRunningFinished = 2;
        private const short SourceOff = 0;
        private const short SourceOn = 1;
        private const short SourceEnabled = 2;
        private const int RampChannels = 12;

        private readonly object m_oLock = new object();
        private readonly Dictionary<uint, ushort[]> m_cEeprom = new Dictionary<uint, ushort[]>();
        private readonly bool[] m_abTimerDefined = new bool[Timers];
        private readonly long[] m_alTimerMicroseconds = new long[Timers];
        private readonly DateTime[] m_adtTimerStart = new DateTime[Timers];
        private short m_iInputMask;
        private short m_iTimingState = TimerNotRunning;
        private byte[][] m_aabSources = new byte[0][];
        private bool[] m_abSourceOn = new bool[0];
        private bool[] m_abSourceEnabled = new bool[0];
        private bool m_bSystemOutput;
        private bool m_bBatteryOn;
        private short m_iBatteryAmplitude;
        private short m_iOutputMask;
        private DateTime m_dtRampPressed;

        /// <summary>
        /// The boards fitted (the hardware-present mask): power supply, logic, analog and the six amplifiers.
        /// </summary>
        public uint HardwareMask { get; set; } = 0x01FF;

        /// <summary>
        /// The model code the set reports (F6150's by default).
        /// </summary>
        public int ModelCode { get; set; } = 1175979520;

        /// <summary>
        /// Firmware version as major, minor and revision bytes (2.10.0 by default).
        /// </summary>
        public int FirmwareVersion { get; set; } = 0x020A00;

        /// <summary>
        /// How far the set's timer clock runs off: 0.01 makes every timer read 1 % long.
        /// </summary>
        public double TimerClockError { get; set; }

        /// <summary>
        /// Drives the logic inputs in iMask for iMilliseconds (the wires from the calibration fixture): each defined
        /// timer runs while its input is driven.
        /// </summary>
        public void DriveLogicInputs(short iMask, int iMilliseconds)
        {
            lock (m_oLock)
            {
                m_iInputMask |= iMask;
                for (int i = 0; i < Timers; i++)
                {
                    if (m_abTimerDefined[i] && (iMask & (1 << i)) != 0)
                    {
                        m_adtTimerStart[i] = DateTime.UtcNow;
                        m_iTimingState = TimerRunning;
                    }
                }
            }
            Timer oRelease = null;
            oRelease = new Timer(o =>
            {
                lock (m_oLock)
                {
                    m_iInputMask &= (short)~iMask;
                    for (int i = 0; i < Timers; i++)
                    {
                        if (m_abTimerDefined[i] && (iMask & (1 << i)) != 0)
                        {
                            m_alTimerMicroseconds[i] = (long)Math.Round(iMilliseconds * 1000.0 * (1.0 + TimerClockError));
                        }
                    }
                    if (m_iTimingState == TimerRunning)
                    {
                        m_iTimingState = TimerRunningFinished;
                    }
                }
                oRelease.Dispose();
            }, null, iMilliseconds, Timeout.Infinite);
        }

        private byte[] CalibrationBody(byte bCommand, byte[] abBody)
        {
            lock (m_oLock)
            {
                switch (bCommand)
                {
                    case ReadHardwarePresent:
                        return HardwarePresent();
                    case ReadEeprom:
                        return ReadWords(abBody);
                    case WriteEeprom:
                        WriteWords(abBody);
                        return new byte[0];
                    case FrontPanelConfiguration:
                        Configure(abBody);
                        return ConfigurationReply();
                    case FrontPanelTimerReset:
                        ResetTimers();
                        return Status(false);
                    case FrontPanelTimerStop:
                        if (m_iTimingState == TimerRunning)
                        {
                            m_iTimingState = TimerRunningFinished;
                        }
                        return Status(false);
                    case FrontPanelStatusRequest:
                    case FrontPanelFaultRotate:
                        return Status(false);
                    case FrontPanelSystemOutputOnOrOff:
                        m_bSystemOutput = Get(abBody, 0, 2) != 0;
                        return Status(false);
                    case FrontPanelBatteryOnOrOff:
                        m_bBatteryOn = Get(abBody, 0, 2) != 0;
                        return Status(false);
                    case FrontPanelOutOfFocus:
                        // the panel handed back to the set's own keys: every output off
                        for (int i = 0; i < m_aabSources.Length; i++)
                        {
                            m_abSourceOn[i] = m_abSourceEnabled[i] = false;
                        }
                        m_bSystemOutput = false;
                        m_iOutputMask = 0;
                        return new byte[0];
                    case FrontPanelSourceNumericValue:
                    case FrontPanelTurnSourceOnOrOff:
                    case FrontPanelEnableOrDisableSource:
                    case FrontPanelSourceRangeUpOrDown:
                    case FrontPanelSourceFrequencyUpOrDown:
                    case FrontPanelSourceRequest:
                        return SourceReply(bCommand, abBody);
                    case FrontPanelRampSetUpOrDown:
                        return RampReply(abBody);
                    case FrontPanelLogicOutputOverride:
                        // override values, override mask; the reply is 32 bytes that must be zero
                        m_iOutputMask = (short)(Get(abBody, 0, 2) & Get(abBody, 2, 2));
                        return new byte[32];
                }
            }
            return null;
        }

        private byte[] HardwarePresent()
        {
            MemoryStream o = new MemoryStream();
            Put(o, HardwareMask, 4);
            Put(o, 0, 4);                   // page
            Put(o, ModelCode, 4);
            Put(o, HardwareCapability, 4);  // capability: the options given, none by default
            Put(o, FirmwareVersion, 4);
            Put(o, 0, 2);                   // wet logic inputs
            Put(o, 0, 2);                   // reserved
            Put(o, SerialNumber, 4);        // CPU serial number
            return o.ToArray();
        }

        private ushort[] Eeprom(uint iAddress)
        {
            ushort[] aiWords;
            if (!m_cEeprom.TryGetValue(iAddress, out aiWords))
            {
                aiWords = new ushort[EepromWords];
                for (int i = 0; i < EepromWords; i++)
                {
                    aiWords[i] = 0xFFFF;
                }
                m_cEeprom[iAddress] = aiWords;
            }
            return aiWords;
        }

        // address (4), location (2), word count (2)
        private byte[] ReadWords(byte[] abBody)
        {
            ushort[] aiWords = Eeprom((uint)Get(abBody, 0, 4));
            int iLocation = (int)Get(abBody, 4, 2);
            int icWords = (int)Get(abBody, 6, 2);
            MemoryStream o = new MemoryStream();
            for (int i = 0; i < icWords; i++)
            {
                Put(o, iLocation + i < EepromWords ? aiWords[iLocation + i] : 0xFFFF, 2);
            }
            return o.ToArray();
        }

        // address (4), location (2), word count (2), the words
        private void WriteWords(byte[] abBody)
        {
            ushort[] aiWords = Eeprom((uint)Get(abBody, 0, 4));
            int iLocation = (int)Get(abBody, 4, 2);
            for (int i = 0; 8 + 2 * i + 1 < abBody.Length && iLocation + i < EepromWords; i++)
            {
                aiWords[iLocation + i] = (ushort)Get(abBody, 8 + 2 * i, 2);
            }
        }

        /// <summary>
        /// Takes the battery, the timers' start controls and the source configurations; a timer with no start control
        /// is not defined. The configuration ends in the source names (four characters each), the reset flag, the source
        /// count and the sources, which are found from the end (the most sources that fit). A full reset turns the
        /// sources and the system output off; otherwise the sources keep their state.
        /// </summary>
        private void Configure(byte[] abBody)
        {
            m_iBatteryAmplitude = (short)Get(abBody, 4, 2);
            m_bBatteryOn = (Get(abBody, 6, 2) & 1) != 0;
            for (int i = 0; i < Timers; i++)
            {
                int iOffset = TimersOffset + 8 * i;
                m_abTimerDefined[i] = iOffset + 2 <= abBody.Length && Get(abBody, iOffset, 2) != 0;
            }
            ResetTimers();
            for (int n = 12; n >= 0; n--)
            {
                int iCount = abBody.Length - 2 - n * SourceConfigBytes;
                int icNameBytes = iCount - 2 - (TimersOffset + 8 * Timers);
                if (icNameBytes >= 0 && icNameBytes % 4 == 0 && Get(abBody, iCount, 2) == n)
                {
                    bool bKeepStates = Get(abBody, iCount - 2, 2) != 0 && n == m_aabSources.Length;
                    m_aabSources = new byte[n][];
                    if (!bKeepStates)
                    {
                        m_abSourceOn = new bool[n];
                        m_abSourceEnabled = new bool[n];
                        m_bSystemOutput = false;
                    }
                    for (int i = 0; i < n; i++)
                    {
                        m_aabSources[i] = new byte[SourceConfigBytes - 4];
                        Array.Copy(abBody, iCount + 2 + i * SourceConfigBytes + 4, m_aabSources[i], 0, SourceConfigBytes - 4);
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// A request on one source: its index, then what it sets (amplitude and phase; on; enabled). The reply is
        /// the index and the source's status. A range or frequency step leaves the source as it is.
        /// </summary>
        private byte[] SourceReply(byte bCommand, byte[] abBody)
        {
            int ixSource = (int)Get(abBody, 0, 2);
            if (ixSource < 0 || ixSource >= m_aabSources.Length)
            {
                return null;
            }
            switch (bCommand)
            {
                case FrontPanelSourceNumericValue:
                    Array.Copy(abBody, 2, m_aabSources[ixSource], 0, 8);
                    break;
                case FrontPanelTurnSourceOnOrOff:
                    m_abSourceOn[ixSource] = Get(abBody, 2, 2) != 0;
                    break;
                case FrontPanelEnableOrDisableSource:
                    m_abSourceEnabled[ixSource] = Get(abBody, 2, 2) != 0;
                    break;
            }
            MemoryStream o = new MemoryStream();
            Put(o, ixSource, 2);
            PutSourceStatus(o, ixSource);
            return o.ToArray();
        }

        /// <summary>
        /// Step (set mode: one step a press) or ramp (the rate for as long as the button is held) of the amplitude,
        /// phase or frequency of the sources in the ramp set. Request: step or rate, up, pressed, set mode, the
        /// quantity, a flag for each of 12 sources. Reply: the quantity, auto-sense (nothing is wired, so never),
        /// the quantity's value on each of 12 sources.
        /// </summary>
        private byte[] RampReply(byte[] abBody)
        {
            long lDelta = (int)Get(abBody, 0, 4) * (Get(abBody, 4, 2) != 0 ? 1 : -1);
            bool bPressed = Get(abBody, 6, 2) != 0;
            bool bSetMode = Get(abBody, 8, 2) != 0;
            int iQuantity = (int)Get(abBody, 10, 2);
            if (!bSetMode && bPressed)
            {
                m_dtRampPressed = DateTime.UtcNow;
                lDelta = 0;
            }
            else if (!bSetMode)
            {
                lDelta = (long)(lDelta * (DateTime.UtcNow - m_dtRampPressed).TotalSeconds);
            }
            else if (!bPressed)
            {
                lDelta = 0;
            }
            MemoryStream o = new MemoryStream();
            Put(o, iQuantity, 2);
            Put(o, 0, 2);
            for (int i = 0; i < RampChannels; i++)
            {
                long lValue = 0;
                if (i < m_aabSources.Length && iQuantity >= 0 && iQuantity <= 2)
                {
                    lValue = (int)Get(m_aabSources[i], 4 * iQuantity, 4);
                    if (Get(abBody, 12 + 2 * i, 2) != 0)
                    {
                        lValue += lDelta;
                        MemoryStream oValue = new MemoryStream();
                        Put(oValue, lValue, 4);
                        Array.Copy(oValue.ToArray(), 0, m_aabSources[i], 4 * iQuantity, 4);
                    }
                }
                Put(o, lValue, 4);
            }
            return o.ToArray();
        }

        // amplitude, phase, frequency, range, AC/DC as held, then the state
        private void PutSourceStatus(Stream o, int ixSource)
        {
            o.Write(m_aabSources[ixSource], 0, m_aabSources[ixSource].Length);
            Put(o, m_abSourceOn[ixSource] ? SourceOn : m_abSourceEnabled[ixSource] ? SourceEnabled : SourceOff, 2);
        }

        private void ResetTimers()
        {
            for (int i = 0; i < Timers; i++)
            {
                m_alTimerMicroseconds[i] = 0;
            }
            m_iTimingState = TimerNotRunning;
        }

        // software revision (4 x 8 characters), the status, then each source's settings and state (off)
        private byte[] ConfigurationReply()
        {
            MemoryStream o = new MemoryStream();
            foreach (string s in new[] { "F6TSTAND", "2.10", "", "" })
            {
                byte[] ab = new byte[8];
                System.Text.Encoding.ASCII.GetBytes(s).CopyTo(ab, 0);
                o.Write(ab, 0, 8);
            }
            byte[] abStatus = Status(true);
            o.Write(abStatus, 0, abStatus.Length);
            for (int i = 0; i < m_aabSources.Length; i++)
            {
                PutSourceStatus(o, i);
            }
            return o.ToArray();
        }

        // The configuration's reply carries the battery amplitude where the status has the no-op timers.
        private byte[] Status(bool bConfiguration)
        {
            MemoryStream o = new MemoryStream();
            Put(o, m_iInputMask, 2);
            Put(o, m_iOutputMask, 2);       // outputs: nothing but the override drives them
            Put(o, 0, 2);                   // source errors
            Put(o, 0, 2);                   // output errors
            Put(o, 0, 2);                   // battery error
            if (bConfiguration)
            {
                Put(o, m_iBatteryAmplitude, 2);
            }
            Put(o, m_bBatteryOn ? 1 : 0, 2); // battery on / enhanced ratings
            Put(o, m_iTimingState, 2);
            int iDefined = 0;
            for (int i = 0; i < Timers; i++)
            {
                iDefined |= m_abTimerDefined[i] ? 1 << i : 0;
            }
            Put(o, iDefined, 2);
            if (!bConfiguration)
            {
                Put(o, 0, 2);               // no-op timers
            }
            for (int i = 0; i < Timers; i++)
            {
                long l = m_alTimerMicroseconds[i];
                if (m_iTimingState == TimerRunning && (m_iInputMask & (1 << i)) != 0)
                {
                    l = (long)((DateTime.UtcNow - m_adtTimerStart[i]).TotalMilliseconds * 1000.0 * (1.0 + TimerClockError));
                }
                Put(o, l, 8);
            }
            Put(o, m_bSystemOutput ? 1 : 0, 2);
            Put(o, m_aabSources.Length, 2);
            return o.ToArray();
        }

        private static void Put(Stream o, long l, int icBytes)
        {
            for (int i = icBytes - 1; i >= 0; i--)
            {
                o.WriteByte((byte)(l >> (8 * i)));
            }
        }

        private static long Get(byte[] ab, int iOffset, int icBytes)
        {
            long l = 0;
            for (int i = 0; i < icBytes && iOffset + i < ab.Length; i++)
            {
                l = (l << 8) | ab[iOffset + i];
            }
            return l;
        }
    }
}
