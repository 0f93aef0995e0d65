using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;

namespace Obsaro.Tests.F2KIO
{
    /// <summary>
    /// A pseudo-terminal pair: the code under test talks through SlavePath as its serial port, the
    /// test plays the instrument on the master side.
    /// </summary>
    internal sealed class PseudoTerminal : IDisposable
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)] private static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] private static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] private static extern int poll(ref PollFd fds, uint nfds, int timeout);

        private const int O_RDWR = 2, O_NOCTTY = 0x100;
        private const short POLLIN = 1;
        private readonly int m_nMaster;

        public string SlavePath { get; private set; }

        public PseudoTerminal()
        {
            m_nMaster = posix_openpt(O_RDWR | O_NOCTTY);
            if (m_nMaster < 0 || grantpt(m_nMaster) != 0 || unlockpt(m_nMaster) != 0)
            {
                throw new InvalidOperationException("No pseudo-terminal: errno " + Marshal.GetLastWin32Error());
            }
            SlavePath = Marshal.PtrToStringAnsi(ptsname(m_nMaster));
        }

        /// <summary>
        /// Opens oPort on the slave side. Mono's SerialPort.Open sets DTR by an ioctl that a Linux
        /// pty refuses (ENOTTY), so this does the rest of Mono's open itself: the slave is opened
        /// and set to the port's baud rate, framing and handshake by Mono's own native calls, and
        /// the stream is handed to the port. All reads and writes then go through the port as usual.
        /// </summary>
        public void Attach(SerialPort oPort)
        {
            const BindingFlags eFlags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            Type oStreamType = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
            object oStream = FormatterServices.GetUninitializedObject(oStreamType);
            typeof(Stream).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(oStream, null);
            int nSlave = (int)oStreamType.GetMethod("open_serial", eFlags).Invoke(null, new object[] { SlavePath });
            bool bSet = (bool)oStreamType.GetMethod("set_attributes", eFlags).Invoke(null,
                new object[] { nSlave, oPort.BaudRate, oPort.Parity, oPort.DataBits, oPort.StopBits, oPort.Handshake });
            if (nSlave < 0 || !bSet)
            {
                throw new InvalidOperationException("Cannot open " + SlavePath);
            }
            oStreamType.GetField("fd", eFlags).SetValue(oStream, nSlave);
            oStreamType.GetField("read_timeout", eFlags).SetValue(oStream, oPort.ReadTimeout);
            oStreamType.GetField("write_timeout", eFlags).SetValue(oStream, oPort.WriteTimeout);
            typeof(SerialPort).GetField("stream", eFlags).SetValue(oPort, oStream);
            typeof(SerialPort).GetField("is_open", eFlags).SetValue(oPort, true);
        }

        public void Write(string sText)
        {
            byte[] abData = Encoding.ASCII.GetBytes(sText);
            write(m_nMaster, abData, (IntPtr)abData.Length);
        }

        /// <summary>
        /// Reads until nCount bytes have come or nothing more comes within the timeout.
        /// </summary>
        public byte[] Read(int nCount, int nTimeoutMs)
        {
            List<byte> lData = new List<byte>();
            byte[] abBuffer = new byte[1024];
            DateTime oDeadline = DateTime.Now.AddMilliseconds(nTimeoutMs);
            while (lData.Count < nCount && DateTime.Now < oDeadline)
            {
                PollFd oPoll = new PollFd { fd = m_nMaster, events = POLLIN };
                if (poll(ref oPoll, 1, 50) > 0)
                {
                    int nRead = (int)read(m_nMaster, abBuffer, (IntPtr)Math.Min(abBuffer.Length, nCount - lData.Count));
                    for (int i = 0; i < nRead; i++)
                    {
                        lData.Add(abBuffer[i]);
                    }
                }
            }
            return lData.ToArray();
        }

        public void Dispose()
        {
            close(m_nMaster);
        }
    }
}
