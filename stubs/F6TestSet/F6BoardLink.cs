// Stand-in for the F6 test set's board service link (a device), the one the FPGA programmer uses:
// requests are a 2-byte big-endian opcode, the arguments and a 4-byte sequence number, with no
// checksum; replies echo the opcode, then the data and the sequence number. The set holds boards
// (hardware mask bit = slot), each with an ID EEPROM holding its part number, a revision register
// and a JTAG port driving a chain of two devices: the board's FPGA (16-bit instruction register,
// its configuration flash programmed page by page) and a second device left in bypass (10 bits).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace F6TestSet
{
    public class F6BoardLink
    {
        private const byte Ping = 0x03;
        private const byte RegWrite = 0x10;
        private const byte RegRead = 0x11;
        private const byte EepromRead = 0x27;
        private const byte HardwareMask = 0x29;
        private const byte Service = 0x3F;
        private const byte SVFPGARev = 0x75;

        private const uint REV_REG = 0x00;
        private const uint JTAG_CTRL_REG = 0x10;
        private const uint JTAG_DATA_REG = 0x12;

        /// <summary>
        /// One board: its part number, FPGA revision and the JTAG chain behind its port.
        /// </summary>
        public class Board
        {
            public string PartNumber;
            public int Revision;
            public readonly JtagChain Chain = new JtagChain();
        }

        private readonly Dictionary<int, Board> m_oBoards = new Dictionary<int, Board>();

        /// <summary>
        /// The boards fitted by slot (the board ports' address is slot * 0x1000).
        /// </summary>
        public Dictionary<int, Board> Boards
        {
            get { return m_oBoards; }
        }

        public uint FirmwareVersion { get; set; } = 0x00053C00;

        /// <summary>
        /// True for a request of this link: an opcode it serves with its fixed request size.
        /// </summary>
        public static bool IsLinkRequest(byte[] abFrame)
        {
            if (abFrame.Length < 6 || abFrame[0] != 0)
            {
                return false;
            }
            int iArgs = abFrame.Length - 6;
            switch (abFrame[1])
            {
                case Ping: return iArgs == 0;
                case RegWrite: return iArgs == 12;
                case RegRead: return iArgs == 8;
                case EepromRead: return iArgs == 8;
                case HardwareMask: return iArgs == 2;
                case Service: return iArgs == 8 || iArgs == 12 || iArgs == 4;
                case SVFPGARev: return iArgs == 34;
            }
            return false;
        }

        private static uint GetUInt(byte[] ab, int i)
        {
            return (uint)((ab[i] << 24) | (ab[i + 1] << 16) | (ab[i + 2] << 8) | ab[i + 3]);
        }

        private static byte[] BigEndian(uint ui)
        {
            return new byte[] { (byte)(ui >> 24), (byte)(ui >> 16), (byte)(ui >> 8), (byte)ui };
        }

        /// <summary>
        /// The reply frame to a request of this link; null when the set does not answer (a reset).
        /// </summary>
        public byte[] Answer(byte[] abFrame)
        {
            byte usOpcode = abFrame[1];
            byte[] abArgs = new byte[abFrame.Length - 6];
            Array.Copy(abFrame, 2, abArgs, 0, abArgs.Length);
            byte[] abData;
            lock (m_oBoards)
            {
                abData = Data(usOpcode, abArgs);
            }
            if (abData == null)
            {
                return null;
            }
            byte[] abReply = new byte[2 + abData.Length + 4];
            abReply[1] = usOpcode;
            Array.Copy(abData, 0, abReply, 2, abData.Length);
            Array.Copy(abFrame, abFrame.Length - 4, abReply, abReply.Length - 4, 4);
            return abReply;
        }

        private Board BoardAt(uint uiAddress)
        {
            Board oBoard;
            m_oBoards.TryGetValue((int)(uiAddress >> 12), out oBoard);
            return oBoard;
        }

        private byte[] Data(byte usOpcode, byte[] abArgs)
        {
            switch (usOpcode)
            {
                case HardwareMask:
                    {
                        uint uiMask = 0x80000000;
                        foreach (int iSlot in m_oBoards.Keys)
                        {
                            uiMask |= 1u << iSlot;
                        }
                        byte[] ab = new byte[20];
                        Array.Copy(BigEndian(uiMask), 0, ab, 0, 4);
                        Array.Copy(BigEndian(FirmwareVersion), 0, ab, 16, 4);
                        return ab;
                    }
                case EepromRead:
                    {
                        // words of two characters, the first one in the low byte
                        Board oBoard = BoardAt(GetUInt(abArgs, 0));
                        int iLocation = (abArgs[4] << 8) | abArgs[5];
                        int iWords = (abArgs[6] << 8) | abArgs[7];
                        byte[] abText = Encoding.ASCII.GetBytes(oBoard == null ? "" : oBoard.PartNumber);
                        byte[] ab = new byte[iWords * 2];
                        for (int i = 0; i < iWords * 2; i++)
                        {
                            int iChar = iLocation * 2 + (i ^ 1);
                            ab[i] = iChar < abText.Length ? abText[iChar] : (byte)0;
                        }
                        return ab;
                    }
                case RegWrite:
                    {
                        uint uiAddress = GetUInt(abArgs, 0);
                        uint uiValue = GetUInt(abArgs, 8);
                        Board oBoard = BoardAt(uiAddress);
                        if (oBoard != null)
                        {
                            if ((uiAddress & 0xFFF) == JTAG_CTRL_REG)
                            {
                                oBoard.Chain.WriteControl((ushort)uiValue);
                            }
                            else if ((uiAddress & 0xFFF) == JTAG_DATA_REG)
                            {
                                oBoard.Chain.WriteData((ushort)uiValue);
                            }
                        }
                        return new byte[0];
                    }
                case RegRead:
                    {
                        uint uiAddress = GetUInt(abArgs, 0);
                        Board oBoard = BoardAt(uiAddress);
                        uint uiValue = 0;
                        if (oBoard != null)
                        {
                            switch (uiAddress & 0xFFF)
                            {
                                case REV_REG: uiValue = (uint)oBoard.Revision; break;
                                case JTAG_CTRL_REG: uiValue = oBoard.Chain.ReadControl(); break;
                                case JTAG_DATA_REG: uiValue = oBoard.Chain.ReadData(); break;
                            }
                        }
                        return BigEndian(uiValue);
                    }
                case SVFPGARev:
                    {
                        Board oBoard = m_oBoards.Values.FirstOrDefault(b => b.PartNumber == "F6SV");
                        byte[] ab = new byte[8];
                        int iRev = oBoard == null ? 0 : oBoard.Revision;
                        ab[6] = (byte)(iRev >> 8);
                        ab[7] = (byte)iRev;
                        return ab;
                    }
                case Service:
                    // DEADBEEF resets the processor, which then answers nothing
                    if (abArgs.Length >= 4 && GetUInt(abArgs, 0) == 0xDEADBEEF)
                    {
                        return null;
                    }
                    return new byte[4];
                case Ping:
                    return new byte[0];
            }
            return new byte[0];
        }
    }

    /// <summary>
    /// A JTAG port (control register: bit 1 TMS, 2 TCK, 3 TDI, 4 enable, 5 last shift leaves the
    /// shift state, 7 shift engine, 8-15 shift count; data register: bits shifted in from bit 0,
    /// bits shifted out gathered from the top) and its chain: TDI, the FPGA, the bypassed device,
    /// TDO. The FPGA's capture status is 0x11 (ready), 0x31 once a page was written over data not
    /// erased.
    /// </summary>
    public class JtagChain
    {
        private enum State { Reset, Idle, SelectDR, CaptureDR, ShiftDR, Exit1DR, PauseDR, Exit2DR, UpdateDR, SelectIR, CaptureIR, ShiftIR, Exit1IR, PauseIR, Exit2IR, UpdateIR }

        private const int OtherIRLength = 10;

        private ushort m_usControl;
        private ushort m_usData;
        private State m_eState = State.Reset;
        private uint m_uiInstruction;
        private bool m_bError;
        // shift registers, index 0 nearest TDO
        private List<bool> m_oShift = new List<bool>();
        private bool m_bTdo;

        private readonly List<byte> m_oPage = new List<byte>();
        private uint m_uiPageAddress;

        /// <summary>
        /// The FPGA's configuration flash (address to byte; missing bytes are erased).
        /// </summary>
        public readonly SortedDictionary<uint, byte> Flash = new SortedDictionary<uint, byte>();

        public ushort ReadControl()
        {
            return (ushort)(m_usControl & 0xFFFE | (m_bTdo ? 1 : 0));
        }

        public ushort ReadData()
        {
            return m_usData;
        }

        public void WriteControl(ushort usValue)
        {
            bool bRising = (m_usControl & 0x04) == 0 && (usValue & 0x04) != 0;
            m_usControl = usValue;
            if (bRising)
            {
                Clock((usValue & 0x02) != 0, (usValue & 0x08) != 0);
            }
        }

        /// <summary>
        /// With the shift engine on, clocks the count's bits of the value through the chain.
        /// </summary>
        public void WriteData(ushort usValue)
        {
            if ((m_usControl & 0x80) == 0)
            {
                m_usData = usValue;
                return;
            }
            int iCount = m_usControl >> 8;
            uint uiOut = 0;
            for (int i = 0; i < iCount; i++)
            {
                bool bLast = i == iCount - 1;
                bool bTdo = Clock(bLast && (m_usControl & 0x20) != 0, ((usValue >> i) & 1) != 0);
                uiOut = (uiOut >> 1) | (bTdo ? 0x8000u : 0);
            }
            m_usData = (ushort)uiOut;
        }

        /// <summary>
        /// One rising TCK edge: a shift state shifts, then the TAP moves on TMS. Gives TDO.
        /// </summary>
        private bool Clock(bool bTms, bool bTdi)
        {
            if (m_eState == State.ShiftIR)
            {
                m_bTdo = m_oShift.Count > 0 && m_oShift[0];
                if (m_oShift.Count > 0)
                {
                    m_oShift.RemoveAt(0);
                }
                m_oShift.Add(bTdi);
            }
            else if (m_eState == State.ShiftDR)
            {
                // the data registers capture zeros; all bits shifted in are kept
                m_bTdo = false;
                m_oShift.Add(bTdi);
            }
            State eNext = Next(m_eState, bTms);
            if (eNext == State.CaptureIR)
            {
                // the bypassed device's capture (01) below the FPGA's status
                m_oShift = Bits(0x1, OtherIRLength).Concat(Bits(m_bError ? 0x31u : 0x11u, 16)).ToList();
            }
            else if (eNext == State.CaptureDR)
            {
                m_oShift = new List<bool>();
            }
            else if (eNext == State.UpdateIR)
            {
                m_uiInstruction = Value(m_oShift.Skip(m_oShift.Count - 16));
                Execute();
            }
            else if (eNext == State.UpdateDR)
            {
                // the first bit shifted ends in the bypassed device; the FPGA holds the rest
                Update(m_oShift.Skip(1).ToList());
            }
            else if (eNext == State.Reset)
            {
                m_uiInstruction = 0;
            }
            m_eState = eNext;
            return m_bTdo;
        }

        private static IEnumerable<bool> Bits(uint uiValue, int iLength)
        {
            for (int i = 0; i < iLength; i++)
            {
                yield return ((uiValue >> i) & 1) != 0;
            }
        }

        private static uint Value(IEnumerable<bool> oBits)
        {
            uint ui = 0;
            int i = 0;
            foreach (bool b in oBits)
            {
                if (b && i < 32)
                {
                    ui |= 1u << i;
                }
                i++;
            }
            return ui;
        }

        /// <summary>
        /// Data for the instruction: 0xED a 256-bit page (its bytes from bit 0 up), 0xEB the page
        /// address (24 bits), 0xEC an erase.
        /// </summary>
        private void Update(List<bool> oBits)
        {
            switch (m_uiInstruction)
            {
                case 0xED:
                    m_oPage.Clear();
                    for (int i = 0; i + 8 <= oBits.Count; i += 8)
                    {
                        m_oPage.Add((byte)Value(oBits.Skip(i).Take(8)));
                    }
                    break;
                case 0xEB:
                    m_uiPageAddress = Value(oBits.Take(24));
                    break;
                case 0xEC:
                    Flash.Clear();
                    m_bError = false;
                    break;
            }
        }

        /// <summary>
        /// 0xEA runs the operation loaded: a page loaded is written at the page address, which
        /// then moves on by the page.
        /// </summary>
        private void Execute()
        {
            if (m_uiInstruction != 0xEA || m_oPage.Count == 0)
            {
                return;
            }
            for (int i = 0; i < m_oPage.Count; i++)
            {
                if (Flash.ContainsKey(m_uiPageAddress + (uint)i))
                {
                    m_bError = true;
                }
                Flash[m_uiPageAddress + (uint)i] = m_oPage[i];
            }
            m_uiPageAddress += (uint)m_oPage.Count;
            m_oPage.Clear();
        }

        private static State Next(State e, bool bTms)
        {
            switch (e)
            {
                case State.Reset: return bTms ? State.Reset : State.Idle;
                case State.Idle: return bTms ? State.SelectDR : State.Idle;
                case State.SelectDR: return bTms ? State.SelectIR : State.CaptureDR;
                case State.CaptureDR: return bTms ? State.Exit1DR : State.ShiftDR;
                case State.ShiftDR: return bTms ? State.Exit1DR : State.ShiftDR;
                case State.Exit1DR: return bTms ? State.UpdateDR : State.PauseDR;
                case State.PauseDR: return bTms ? State.Exit2DR : State.PauseDR;
                case State.Exit2DR: return bTms ? State.UpdateDR : State.ShiftDR;
                case State.UpdateDR: return bTms ? State.SelectDR : State.Idle;
                case State.SelectIR: return bTms ? State.Reset : State.CaptureIR;
                case State.CaptureIR: return bTms ? State.Exit1IR : State.ShiftIR;
                case State.ShiftIR: return bTms ? State.Exit1IR : State.ShiftIR;
                case State.Exit1IR: return bTms ? State.UpdateIR : State.PauseIR;
                case State.PauseIR: return bTms ? State.Exit2IR : State.PauseIR;
                case State.Exit2IR: return bTms ? State.UpdateIR : State.ShiftIR;
                case State.UpdateIR: return bTms ? State.SelectDR : State.Idle;
            }
            return State.Reset;
        }
    }
}
