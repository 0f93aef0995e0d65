// Stand-in for the F6 test set (a device): answers the F6 UDP protocol on 127.0.0.1.
// Request frame: 0x00, payload (command byte, body), negated-sum checksum, 4-byte big-endian
// message number. Reply: error byte, command byte, reply body, the message number echoed.
// Fields are big-endian. The set is an F6150 with the identity given by its properties; its flash
// memory and key code keep what the host writes.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace F6TestSet
{
    public partial class F6TestSetServer : IDisposable
    {
        public const int MasterPort = 3339;
        public const int SlavePort = 3340;

        private const byte ErrorFlag = 0x80;
        private const byte EchoTest = 21;
        private const byte IPGet = 24;
        private const byte IPSet = 25;
        private const byte FlashLoader = 22;
        private const byte KeyCode = 23;
        private const byte GetSystemErrors = 43;
        private const byte ProtestSetBatteryVoltage = 37;
        private const byte ClearSystemErrors = 44;
        private const byte GpsGetUtcMode = 68;
        private const byte GetMarketingIdentifier = 90;

        // flash actions
        private const short FlashVerify = 6;
        private const short FlashVersion = 8;
        private const short FlashWrite = 10;
        private const short FlashErase = 11;
        private const short KeyInfo = 1;
        private const short KeyTest = 2;
        private const short KeySet = 3;
        private const int KeyLength = 20;

        private readonly UdpClient m_oSocket;
        private readonly Thread m_oThread;
        private volatile bool m_bStop;
        private byte[] m_abIpSettings;
        // flash memory: an address not in the map is erased (0xFF)
        private readonly Dictionary<uint, byte> m_oFlash = new Dictionary<uint, byte>();
        private byte[] m_abKey = new byte[KeyLength];
        private byte[] m_abPendingKey;

        /// <summary>
        /// Listens on 127.0.0.1 at the given port; 0 takes any free port (see Port).
        /// </summary>
        public F6TestSetServer(int iPort) : this(IPAddress.Loopback, iPort)
        {
        }

        /// <summary>
        /// Listens at the given loopback address (127.x.x.x) and port.
        /// </summary>
        public F6TestSetServer(IPAddress oAddress, int iPort)
        {
            m_oSocket = new UdpClient(new IPEndPoint(oAddress, iPort));
            m_oSocket.Client.ReceiveTimeout = 200;
            Port = ((IPEndPoint)m_oSocket.Client.LocalEndPoint).Port;
            // Until an IPSet arrives the set reports the address it listens on.
            m_abIpSettings = oAddress.GetAddressBytes().Concat(new byte[] { 255, 0, 0, 0 }).ToArray();
            m_oThread = new Thread(Run) { IsBackground = true, Name = "F6TestSet:" + Port };
            // CPU, convertible amplifier in slot 1, voltage amplifier in slot 2, sampled values
            Link.Boards[0] = new F6BoardLink.Board { PartNumber = "F6CPU", Revision = 3 };
            Link.Boards[1] = new F6BoardLink.Board { PartNumber = "F6AMPC", Revision = 2 };
            Link.Boards[2] = new F6BoardLink.Board { PartNumber = "F6AMPV", Revision = 2 };
            Link.Boards[5] = new F6BoardLink.Board { PartNumber = "F6SV", Revision = 7 };
        }

        public int Port { get; private set; }

        /// <summary>
        /// The boards and their service link (the FPGA programmer's requests).
        /// </summary>
        public F6BoardLink Link { get; } = new F6BoardLink();

        /// <summary>
        /// The serial number (CPU id) the set reports.
        /// </summary>
        public int SerialNumber { get; set; } = 61501234;

        /// <summary>
        /// The marketing identifier; its trailing number is the firmware version.
        /// </summary>
        public string MarketingIdentifier { get; set; } = "F6150 5.60";

        /// <summary>
        /// The firmware package version the flash loader reports: name, version, date, time.
        /// </summary>
        public string[] PackageVersion { get; set; } = { "F6150", "5.60", "2026-01-01", "12:00:00" };

        /// <summary>
        /// The key code stored in the set (written by the key commands).
        /// </summary>
        public string Key
        {
            get { return Encoding.ASCII.GetString(m_abKey).TrimEnd('\0'); }
        }

        /// <summary>
        /// The flash bytes from an address (0xFF where erased).
        /// </summary>
        public byte[] ReadFlash(uint uiAddress, int iLength)
        {
            lock (m_oFlash)
            {
                return ReadFlashLocked(uiAddress, iLength);
            }
        }

        /// <summary>
        /// Simulates line noise: one payload byte of each request is flipped on arrival, so the
        /// checksum no longer matches.
        /// </summary>
        public bool CorruptRequests { get; set; }

        /// <summary>
        /// Added to the message number echoed in each reply (0 echoes it unchanged).
        /// </summary>
        public int EchoOffset { get; set; }

        /// <summary>
        /// Frames received so far.
        /// </summary>
        public int RequestCount { get; private set; }

        public void Start()
        {
            m_oThread.Start();
        }

        public void Stop()
        {
            m_bStop = true;
            if (m_oThread.IsAlive)
            {
                m_oThread.Join();
            }
            m_oSocket.Close();
        }

        public void Dispose()
        {
            Stop();
        }

        private void Run()
        {
            while (!m_bStop)
            {
                IPEndPoint oFrom = new IPEndPoint(IPAddress.Any, 0);
                byte[] abFrame;
                try
                {
                    abFrame = m_oSocket.Receive(ref oFrom);
                }
                catch (SocketException)
                {
                    continue;   // receive timeout: look at m_bStop again
                }
                RequestCount++;
                byte[] abReply = Answer(abFrame);
                if (abReply != null)
                {
                    m_oSocket.Send(abReply, abReply.Length, oFrom);
                }
            }
        }

        /// <summary>
        /// The reply to one request frame; null for a frame too short to carry a message number.
        /// </summary>
        public byte[] Answer(byte[] abFrame)
        {
            // The service link's requests carry no checksum; its register requests are told by
            // their size alone (these screens send no F6 memory commands).
            if (F6BoardLink.IsLinkRequest(abFrame) && (abFrame[1] == 0x10 || abFrame[1] == 0x11 || !ChecksumChecks(abFrame)))
            {
                return Link.Answer(abFrame);
            }
            if (abFrame.Length < 7)
            {
                return null;
            }
            int iPayload = abFrame.Length - 6;
            byte[] abPayload = new byte[iPayload];
            Array.Copy(abFrame, 1, abPayload, 0, iPayload);
            if (CorruptRequests)
            {
                abPayload[iPayload - 1] ^= 0x01;
            }

            byte bSum = abFrame[abFrame.Length - 5];
            foreach (byte b in abPayload)
            {
                bSum += b;
            }
            bool bGood = abFrame[0] == 0 && bSum == 0;

            byte bCommand = abPayload[0];
            List<byte> oReply = new List<byte>();
            oReply.Add(bGood ? (byte)0 : ErrorFlag);
            oReply.Add(bCommand);
            if (bGood)
            {
                oReply.AddRange(Body(bCommand, abPayload));
            }

            int iMessageNumber = ((abFrame[abFrame.Length - 4] << 24) | (abFrame[abFrame.Length - 3] << 16)
                | (abFrame[abFrame.Length - 2] << 8) | abFrame[abFrame.Length - 1]) + EchoOffset;
            oReply.Add((byte)(iMessageNumber >> 24));
            oReply.Add((byte)(iMessageNumber >> 16));
            oReply.Add((byte)(iMessageNumber >> 8));
            oReply.Add((byte)iMessageNumber);
            return oReply.ToArray();
        }

        /// <summary>
        /// The reply body of a command, made from its request; commands not listed get an empty
        /// body (a plain acknowledgement).
        /// </summary>
        private byte[] Body(byte bCommand, byte[] abPayload)
        {
            byte[] abBody = new byte[abPayload.Length - 1];
            Array.Copy(abPayload, 1, abBody, 0, abBody.Length);
            switch (bCommand)
            {
                case EchoTest:
                    return abBody;
                case IPSet:
                    m_abIpSettings = abBody;
                    return new byte[0];
                case IPGet:
                    return m_abIpSettings;
                case GetSystemErrors:
                    return new byte[8 + 2];     // no error bits, no source errors
                case GetMarketingIdentifier:
                    return Encoding.ASCII.GetBytes(MarketingIdentifier.PadRight(128));
                case ProtestSetBatteryVoltage:
                    return new byte[2];         // the battery is set: error flag (two-byte bool) clear
                case GpsGetUtcMode:
                    return new byte[6];         // no satellite receiver: mode, UTC offset and time zone 0
                case KeyCode:
                    return KeyReply(abBody);
                case FlashLoader:
                    return FlashReply(abBody);
            }
            return CalibrationBody(bCommand, abBody) ?? GpsBody(bCommand) ?? StateSimulationBody(bCommand, abBody) ?? TransientBody(bCommand, abBody) ?? RecordingBody(bCommand, abBody) ?? MeteringBody(bCommand, abBody) ?? new byte[0];
        }

        private static bool ChecksumChecks(byte[] abFrame)
        {
            byte bSum = 0;
            for (int i = 1; i < abFrame.Length - 4; i++)
            {
                bSum += abFrame[i];
            }
            return abFrame.Length >= 7 && bSum == 0;
        }

        private static uint GetUInt(byte[] ab, int i)
        {
            return (uint)((ab[i] << 24) | (ab[i + 1] << 16) | (ab[i + 2] << 8) | ab[i + 3]);
        }

        private static void Put(List<byte> o, uint ui)
        {
            o.Add((byte)(ui >> 24));
            o.Add((byte)(ui >> 16));
            o.Add((byte)(ui >> 8));
            o.Add((byte)ui);
        }

        /// <summary>
        /// Request: action, 20-byte key. Info reads the key; Test takes a key to be committed;
        /// Set commits it. Reply: capability, 40-byte CPU id (the serial number's digits), key.
        /// </summary>
        private byte[] KeyReply(byte[] abBody)
        {
            if (abBody.Length < 2 + KeyLength)
            {
                return new byte[0];
            }
            short sAction = (short)((abBody[0] << 8) | abBody[1]);
            byte[] abKey = new byte[KeyLength];
            Array.Copy(abBody, 2, abKey, 0, KeyLength);
            if (sAction == KeyTest)
            {
                m_abPendingKey = abKey;
            }
            else if (sAction == KeySet && m_abPendingKey != null)
            {
                m_abKey = m_abPendingKey;
                m_abPendingKey = null;
            }
            List<byte> o = new List<byte>();
            Put(o, 0);
            byte[] abCpuId = new byte[40];
            byte[] abDigits = Encoding.ASCII.GetBytes(SerialNumber.ToString());
            Array.Copy(abDigits, abCpuId, abDigits.Length);
            o.AddRange(abCpuId);
            o.AddRange(m_abKey);
            return o.ToArray();
        }

        /// <summary>
        /// Request: base address, length, action, data. Erase fills the area with 0xFF, write
        /// stores the data; verify answers the sum of the area's big-endian words, version the
        /// package version. Reply: address, length, action, then the action and its answer.
        /// </summary>
        private byte[] FlashReply(byte[] abBody)
        {
            if (abBody.Length < 10)
            {
                return new byte[0];
            }
            uint uiAddress = GetUInt(abBody, 0);
            uint uiLength = GetUInt(abBody, 4);
            short sAction = (short)((abBody[8] << 8) | abBody[9]);
            List<byte> oData = new List<byte>();
            oData.Add(abBody[8]);
            oData.Add(abBody[9]);
            lock (m_oFlash)
            {
                switch (sAction)
                {
                    case FlashErase:
                        for (uint i = 0; i < uiLength; i++)
                        {
                            m_oFlash.Remove(uiAddress + i);
                        }
                        break;
                    case FlashWrite:
                        for (int i = 10; i < abBody.Length && i - 10 < uiLength; i++)
                        {
                            m_oFlash[uiAddress + (uint)(i - 10)] = abBody[i];
                        }
                        break;
                    case FlashVerify:
                        byte[] abArea = ReadFlashLocked(uiAddress, (int)uiLength);
                        uint uiSum = 0;
                        for (int i = 0; i < abArea.Length; i += 4)
                        {
                            byte[] abWord = new byte[4];
                            Array.Copy(abArea, i, abWord, 0, Math.Min(4, abArea.Length - i));
                            uiSum += GetUInt(abWord, 0);
                        }
                        Put(oData, uiSum);
                        break;
                    case FlashVersion:
                        foreach (string sPart in PackageVersion)
                        {
                            byte[] abPart = new byte[9];
                            byte[] abText = Encoding.ASCII.GetBytes(sPart);
                            Array.Copy(abText, abPart, Math.Min(9, abText.Length));
                            oData.AddRange(abPart);
                        }
                        break;
                }
            }
            List<byte> o = new List<byte>();
            Put(o, uiAddress);
            Put(o, uiLength);
            o.Add(abBody[8]);
            o.Add(abBody[9]);
            o.AddRange(oData);
            return o.ToArray();
        }

        private byte[] ReadFlashLocked(uint uiAddress, int iLength)
        {
            byte[] ab = new byte[iLength];
            for (int i = 0; i < iLength; i++)
            {
                byte b;
                ab[i] = m_oFlash.TryGetValue(uiAddress + (uint)i, out b) ? b : (byte)0xFF;
            }
            return ab;
        }
    }
}
