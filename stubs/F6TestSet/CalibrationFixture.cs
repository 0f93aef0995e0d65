// Stand-in for the calibration fixture (a device on a serial line): a pseudo-terminal whose slave is the fixture's
// port. It reads the fixture's command lines (two-character code, parameters, CR LF) and answers those of the logic
// timing: "05t,a,b" drives all eight logic inputs of the F6 set wired to it for t x 10 ms, "0D" resets its timer
// and "*CLS" clears its error queue; and its clock: "90MM,dd,yy,HH,mm" sets it, "91" reads it, "92" stamps it as the
// calibration date and "93" reads that date (each read is five lines: month, day, two-digit year, hour, minute).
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

        // the fixture's clock runs this far from the machine's
        private TimeSpan m_oClockOffset = TimeSpan.Zero;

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

        /// <summary>
        /// The fixture's clock.
        /// </summary>
        public DateTime Now { get { return DateTime.Now + m_oClockOffset; } }

        /// <summary>
        /// When the fixture itself was last calibrated (stamped by "92"); a new fixture was calibrated when made.
        /// </summary>
        public DateTime CalibrationDate { get; set; } = DateTime.Now;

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
            else if (sCode == "90" && asParams.Length == 5)
            {
                DateTime oSet = new DateTime(2000 + int.Parse(asParams[2]), int.Parse(asParams[0]), int.Parse(asParams[1]),
                                             int.Parse(asParams[3]), int.Parse(asParams[4]), 0);
                m_oClockOffset = oSet - DateTime.Now;
            }
            else if (sCode == "91")
            {
                Answer(Now);
            }
            else if (sCode == "92")
            {
                CalibrationDate = Now;
            }
            else if (sCode == "93")
            {
                Answer(CalibrationDate);
            }
        }

        private void Answer(DateTime oTime)
        {
            string sLines = string.Join("\r\n", oTime.ToString("MM"), oTime.ToString("dd"), oTime.ToString("yy"), oTime.ToString("HH"), oTime.ToString("mm")) + "\r\n";
            byte[] ab = Encoding.ASCII.GetBytes(sLines);
            write(m_iMaster, ab, (UIntPtr)ab.Length);
        }
    }
}
