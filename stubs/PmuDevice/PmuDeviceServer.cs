// Stand-in for a PMU (phasor measurement unit, a device): listens on TCP 127.0.0.1 and answers
// the command frames a client sends (data off/on, header, configuration 1 and 2) with the header,
// configuration and data frames. Every frame: SYNC (0xAA, frame type in bits 4-6, version 1),
// FRAMESIZE, IDCODE, SOC (seconds since 1970 UTC), FRACSEC (ticks of the time base), the body and
// a CRC-CCITT (from 0xFFFF) of all bytes before it; fields big-endian. The device reports six
// phasors (VA, VB, VC, IA, IB, IC) as floats in polar form, frequency and its rate of change as
// floats, no analogs and no digitals: a balanced set at nominal magnitude and frequency, time
// stamped from its clock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace PmuDevice
{
    public class PmuDeviceServer : IDisposable
    {
        private const int TimeBase = 1000000;
        private const int CommandLength = 18;
        private const ushort TurnOffData = 1;
        private const ushort TurnOnData = 2;
        private const ushort SendHeader = 3;
        private const ushort SendConfig1 = 4;
        private const ushort SendConfig2 = 5;
        private const int FrameData = 0;
        private const int FrameHeader = 1;
        private const int FrameConfig1 = 2;
        private const int FrameConfig2 = 3;
        // frequency, analogs and phasors as floats, phasors polar
        private const ushort Format = 0x000F;
        private static readonly DateTime s_oEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly string[] s_asPhasors = { "VA", "VB", "VC", "IA", "IB", "IC" };
        // phases A, B, C in radians (-pi..pi)
        private static readonly double[] s_adAngles = { 0.0, -2.0 * Math.PI / 3.0, 2.0 * Math.PI / 3.0 };

        private readonly TcpListener m_oListener;
        private readonly Thread m_oThread;
        private volatile bool m_bStop;
        private readonly List<Socket> m_cClients = new List<Socket>();

        /// <summary>
        /// Listens on 127.0.0.1 at the given port (0 takes any free port, see Port) as the device
        /// with the given ID code.
        /// </summary>
        public PmuDeviceServer(int iPort, ushort usDeviceID)
        {
            DeviceID = usDeviceID;
            m_oListener = new TcpListener(IPAddress.Loopback, iPort);
            m_oListener.Start();
            Port = ((IPEndPoint)m_oListener.LocalEndpoint).Port;
            m_oThread = new Thread(Accept) { IsBackground = true, Name = "PmuDevice:" + Port };
        }

        public int Port { get; private set; }

        public ushort DeviceID { get; private set; }

        /// <summary>
        /// Data frames per second.
        /// </summary>
        public short DataRate { get; set; } = 30;

        /// <summary>
        /// 60 or 50 Hz.
        /// </summary>
        public int NominalFrequency { get; set; } = 60;

        /// <summary>
        /// The magnitudes of the voltage (V) and current (A) phasors.
        /// </summary>
        public float Volts { get; set; } = 69.28f;
        public float Amps { get; set; } = 5.0f;

        public string StationName { get; set; } = "PMU STAND-IN";

        public void Start()
        {
            m_oThread.Start();
        }

        public void Stop()
        {
            m_bStop = true;
            m_oListener.Stop();
            lock (m_cClients)
            {
                foreach (Socket o in m_cClients)
                {
                    o.Close();
                }
            }
        }

        public void Dispose()
        {
            Stop();
        }

        private void Accept()
        {
            while (!m_bStop)
            {
                Socket oClient;
                try
                {
                    oClient = m_oListener.AcceptSocket();
                }
                catch (Exception)
                {
                    return;
                }
                lock (m_cClients)
                {
                    m_cClients.Add(oClient);
                }
                new Thread(() => Serve(oClient)) { IsBackground = true, Name = "PmuDevice client" }.Start();
            }
        }

        /// <summary>
        /// Reads the client's commands and, while data is on, sends a data frame at each multiple
        /// of 1/DataRate of a second on the clock.
        /// </summary>
        private void Serve(Socket oClient)
        {
            List<byte> cReceived = new List<byte>();
            byte[] abBuffer = new byte[1024];
            bool bDataOn = false;
            long lFrame = 0;
            try
            {
                while (!m_bStop)
                {
                    int iWait_us = 200000;
                    if (bDataOn)
                    {
                        iWait_us = (int)Math.Max(0, (FrameTime(lFrame) - Now()) * 1E6);
                    }
                    if (oClient.Poll(iWait_us, SelectMode.SelectRead))
                    {
                        int iRead = oClient.Receive(abBuffer);
                        if (iRead == 0)
                        {
                            break;
                        }
                        for (int i = 0; i < iRead; i++)
                        {
                            cReceived.Add(abBuffer[i]);
                        }
                        ushort usCommand;
                        while (NextCommand(cReceived, out usCommand))
                        {
                            switch (usCommand)
                            {
                                case TurnOffData:
                                    bDataOn = false;
                                    break;
                                case TurnOnData:
                                    bDataOn = true;
                                    lFrame = (long)Math.Ceiling(Now() * DataRate);
                                    break;
                                case SendHeader:
                                    Send(oClient, Frame(FrameHeader, Now(), Encoding.ASCII.GetBytes(StationName)));
                                    break;
                                case SendConfig1:
                                case SendConfig2:
                                    Send(oClient, Frame(usCommand == SendConfig1 ? FrameConfig1 : FrameConfig2, Now(), Configuration()));
                                    break;
                            }
                        }
                    }
                    if (bDataOn && Now() >= FrameTime(lFrame))
                    {
                        Send(oClient, Frame(FrameData, FrameTime(lFrame), Data()));
                        lFrame++;
                    }
                }
            }
            catch (Exception)
            {
                // the client went away
            }
            lock (m_cClients)
            {
                m_cClients.Remove(oClient);
            }
            oClient.Close();
        }

        private double FrameTime(long lFrame)
        {
            return (double)lFrame / DataRate;
        }

        private static double Now()
        {
            return (DateTime.UtcNow - s_oEpoch).TotalSeconds;
        }

        /// <summary>
        /// Takes the next whole command frame off the bytes received; bytes before a SYNC, frames
        /// with a bad size or checksum and frames for another device are dropped.
        /// </summary>
        private bool NextCommand(List<byte> cReceived, out ushort usCommand)
        {
            usCommand = 0;
            while (true)
            {
                int ixSync = cReceived.IndexOf(0xAA);
                if (ixSync < 0)
                {
                    cReceived.Clear();
                    return false;
                }
                cReceived.RemoveRange(0, ixSync);
                if (cReceived.Count < 4)
                {
                    return false;
                }
                int iSize = (cReceived[2] << 8) | cReceived[3];
                if (iSize != CommandLength)
                {
                    cReceived.RemoveAt(0);
                    continue;
                }
                if (cReceived.Count < iSize)
                {
                    return false;
                }
                byte[] abFrame = cReceived.GetRange(0, iSize).ToArray();
                cReceived.RemoveRange(0, iSize);
                ushort usCheck = (ushort)((abFrame[iSize - 2] << 8) | abFrame[iSize - 1]);
                ushort usID = (ushort)((abFrame[4] << 8) | abFrame[5]);
                if (Crc(abFrame, iSize - 2) != usCheck || usID != DeviceID)
                {
                    continue;
                }
                usCommand = (ushort)((abFrame[14] << 8) | abFrame[15]);
                return true;
            }
        }

        private byte[] Configuration()
        {
            MemoryStream o = new MemoryStream();
            Put(o, TimeBase, 4);
            Put(o, 1, 2);                               // one device
            PutText(o, StationName);
            Put(o, DeviceID, 2);
            Put(o, Format, 2);
            Put(o, s_asPhasors.Length, 2);
            Put(o, 0, 2);                               // analogs
            Put(o, 0, 2);                               // digital words
            foreach (string s in s_asPhasors)
            {
                PutText(o, s);
            }
            foreach (string s in s_asPhasors)
            {
                // unit (0 voltage, 1 current) and a scale of 1 in 10^-5 units
                Put(o, ((s[0] == 'I' ? 1L : 0L) << 24) | 100000, 4);
            }
            Put(o, NominalFrequency == 50 ? 1 : 0, 2);  // FNOM
            Put(o, 0, 2);                               // CFGCNT
            Put(o, DataRate, 2);
            return o.ToArray();
        }

        private byte[] Data()
        {
            MemoryStream o = new MemoryStream();
            Put(o, 0x8000, 2);                          // STAT: data valid
            for (int i = 0; i < s_asPhasors.Length; i++)
            {
                PutFloat(o, i < 3 ? Volts : Amps);
                PutFloat(o, (float)s_adAngles[i % 3]);
            }
            PutFloat(o, NominalFrequency);              // FREQ
            PutFloat(o, 0f);                            // DFREQ
            return o.ToArray();
        }

        /// <summary>
        /// The frame of the given type and time with the body given and its checksum.
        /// </summary>
        private byte[] Frame(int iType, double dTime, byte[] abBody)
        {
            long lSeconds = (long)Math.Floor(dTime);
            long lTicks = Math.Min(TimeBase - 1, (long)Math.Round((dTime - lSeconds) * TimeBase));
            MemoryStream o = new MemoryStream();
            Put(o, 0xAA00 | (iType << 4) | 1, 2);
            Put(o, 14 + abBody.Length + 2, 2);
            Put(o, DeviceID, 2);
            Put(o, lSeconds, 4);
            Put(o, lTicks, 4);                          // time quality flags 0: locked
            o.Write(abBody, 0, abBody.Length);
            byte[] abFrame = o.ToArray();
            Put(o, Crc(abFrame, abFrame.Length), 2);
            return o.ToArray();
        }

        private static void Send(Socket oClient, byte[] abFrame)
        {
            oClient.Send(abFrame);
        }

        private static void Put(Stream o, long lValue, int iBytes)
        {
            for (int i = iBytes - 1; i >= 0; i--)
            {
                o.WriteByte((byte)(lValue >> (8 * i)));
            }
        }

        private static void PutFloat(Stream o, float f)
        {
            byte[] ab = BitConverter.GetBytes(f);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(ab);
            }
            o.Write(ab, 0, 4);
        }

        private static void PutText(Stream o, string s)
        {
            byte[] ab = Encoding.ASCII.GetBytes(s.PadRight(16).Substring(0, 16));
            o.Write(ab, 0, 16);
        }

        /// <summary>
        /// CRC-CCITT: polynomial 0x1021, most significant bit first, from 0xFFFF.
        /// </summary>
        private static ushort Crc(byte[] ab, int iLength)
        {
            ushort usCrc = 0xFFFF;
            for (int i = 0; i < iLength; i++)
            {
                usCrc ^= (ushort)(ab[i] << 8);
                for (int j = 0; j < 8; j++)
                {
                    usCrc = (usCrc & 0x8000) != 0 ? (ushort)((usCrc << 1) ^ 0x1021) : (ushort)(usCrc << 1);
                }
            }
            return usCrc;
        }
    }
}
