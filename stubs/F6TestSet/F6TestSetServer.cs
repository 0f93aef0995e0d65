// Stand-in for the F6 test set (a device): answers the F6 UDP protocol on 127.0.0.1.
// Request frame: 0x00, payload (command byte, body), negated-sum checksum, 4-byte big-endian
// message number. Reply: error byte, command byte, reply body, the message number echoed.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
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

        private readonly UdpClient m_oSocket;
        private readonly Thread m_oThread;
        private volatile bool m_bStop;
        private byte[] m_abIpSettings;

        /// <summary>
        /// Listens on 127.0.0.1 at the given port; 0 takes any free port (see Port).
        /// </summary>
        public F6TestSetServer(int iPort)
        {
            m_oSocket = new UdpClient(new IPEndPoint(IPAddress.Loopback, iPort));
            m_oSocket.Client.ReceiveTimeout = 200;
            Port = ((IPEndPoint)m_oSocket.Client.LocalEndPoint).Port;
            // Until an IPSet arrives the set reports the address it listens on.
            m_abIpSettings = new byte[] { 127, 0, 0, 1, 255, 0, 0, 0 };
            m_oThread = new Thread(Run) { IsBackground = true, Name = "F6TestSet:" + Port };
        }

        public int Port { get; private set; }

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
            }
            return CalibrationBody(bCommand, abBody) ?? new byte[0];
        }
    }
}
