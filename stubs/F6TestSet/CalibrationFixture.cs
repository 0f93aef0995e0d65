// Stand-in for the calibration fixture (a device on a serial line): a pseudo-terminal whose slave is the fixture's
// port. It reads the fixture's command lines (two-character code, parameters, CR LF) and answers those of the logic
// timing: "05t,a,b" drives all eight logic inputs of the F6 set wired to it for t x 10 ms, "0D" resets its timer
// and "*CLS" clears its error queue. Its clock: "90MM,dd,yy,HH,mm" sets it, "91" answers it (one line each for month,
// day, year, hour and minute), "92" takes it as the calibration date and "93" answers that date (a "*** 1" error line
// while none was set).
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace F6TestSet
{
    public class CalibrationFixture : IDisposable
    {
        private const int O_RDWR = 2;
        private const int O_NOCTTY = 0x100;
        private const short POLLIN = 1;

        private readonly F6TestSetServer m_oWiredSet;
        private readonly int m_iMaster;
        private readonly Thread m_oThread;
        private volatile bool m_bStop;

        [StructLayout(LayoutKind.Sequential)]
        private struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int posix_openpt(int iFlags);
        [DllImport("libc", SetLastError = true)]
        private static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)]
        private static extern int poll([In, Out] PollFd[] aFds, uint nFds, int iTimeout);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr read(int fd, byte[] ab, UIntPtr n);
        [DllImport("libc", SetLastError = true)]
        private static extern IntPtr write(int fd, byte[] ab, UIntPtr n);
        [DllImport("libc", SetLastError = true)]
        private static extern int close(int fd);

        private TimeSpan m_oClockOffset = TimeSpan.Zero;
        private DateTime? m_dtCalibration;

        /// <summary>
        /// Opens the pseudo-terminal; the fixture's logic outputs are wired to oWiredSet's logic inputs.
        /// </summary>
        public CalibrationFixture(F6TestSetServer oWiredSet)
        {
            m_oWiredSet = oWiredSet;
            m_iMaster = posix_openpt(O_RDWR | O_NOCTTY);
            if (m_iMaster < 0 || grantpt(m_iMaster) != 0 || unlockpt(m_iMaster) != 0)
            {
                throw new InvalidOperationException("No pseudo-terminal for the calibration fixture.");
            }
            PortName = Marshal.PtrToStringAnsi(ptsname(m_iMaster));
            m_oThread = new Thread(Run) { IsBackground = true, Name = "CalibrationFixture" };
        }

        /// <summary>
        /// The serial port to open for the fixture (the pseudo-terminal's slave).
        /// </summary>
        public string PortName { get; private set; }

        /// <summary>
        /// The command lines received so far.
        /// </summary>
        public int CommandCount { get; private set; }

        public void Start()
        {
            m_oThread.Start();
        }

        public void Dispose()
        {
            m_bStop = true;
            if (m_oThread.IsAlive)
            {
                m_oThread.Join();
            }
            close(m_iMaster);
        }

        private void Run()
        {
            StringBuilder sbLine = new StringBuilder();
            byte[] ab = new byte[256];
            PollFd[] aFds = { new PollFd { fd = m_iMaster, events = POLLIN } };
            while (!m_bStop)
            {
                aFds[0].revents = 0;
                if (poll(aFds, 1, 200) <= 0 || (aFds[0].revents & POLLIN) == 0)
                {
                    // nothing yet (or the slave is not open: wait for it)
                    if (aFds[0].revents != 0)
                    {
                        Thread.Sleep(200);
                    }
                    continue;
                }
                int n = (int)read(m_iMaster, ab, (UIntPtr)ab.Length);
                for (int i = 0; i < n; i++)
                {
                    char c = (char)ab[i];
                    if (c == '\n')
                    {
                        Command(sbLine.ToString().TrimEnd('\r'));
                        sbLine.Length = 0;
                    }
                    else
                    {
                        sbLine.Append(c);
                    }
                }
            }
        }

        private void Command(string sLine)
        {
            if (sLine.Length < 2)
            {
                return;
            }
            CommandCount++;
            string sCode = sLine.Substring(0, 2);
            string[] asParams = sLine.Substring(2).Split(',');
            if (sCode == "05")
            {
                int iTime;
                if (int.TryParse(asParams[0], out iTime) && iTime > 0)
                {
                    m_oWiredSet.DriveLogicInputs(0xFF, iTime * 10);
                }
            }
            else if (sCode == "90")
            {
                DateTime dtSet;
                if (DateTime.TryParseExact(sLine.Substring(2), "MM,dd,yy,HH,mm", System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.None, out dtSet))
                {
                    m_oClockOffset = dtSet - DateTime.Now;
                }
            }
            else if (sCode == "91")
            {
                Answer(DateTime.Now + m_oClockOffset);
            }
            else if (sCode == "92")
            {
                m_dtCalibration = DateTime.Now + m_oClockOffset;
            }
            else if (sCode == "93")
            {
                if (m_dtCalibration.HasValue)
                {
                    Answer(m_dtCalibration.Value);
                }
                else
                {
                    Answer("*** 1 no calibration date");
                }
            }
        }

        private void Answer(DateTime dt)
        {
            Answer(dt.ToString("MM\r\ndd\r\nyy\r\nHH\r\nmm", System.Globalization.CultureInfo.InvariantCulture));
        }

        private void Answer(string sText)
        {
            byte[] ab = Encoding.ASCII.GetBytes(sText + "\r\n");
            write(m_iMaster, ab, (UIntPtr)ab.Length);
        }
    }
}
