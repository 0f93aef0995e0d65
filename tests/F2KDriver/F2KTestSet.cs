using System;
using System.Linq;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.Serialization;
using Obsaro.F2K.IO;

namespace Obsaro.Tests.F2KDriver
{
    /// <summary>
    /// Runs the F2K test set stand-in (stubs/F2KTestSet/f2k_testset.py) on a pseudo-terminal and
    /// opens the serial ports that F2KInstrument makes for it.
    /// </summary>
    internal sealed class F2KTestSet : IDisposable
    {
        private readonly Process m_oProcess;
        private readonly string m_sPreviousComPort;
        private readonly string[] m_asUserConfigs;
        private readonly PortOpener m_oPortOpener;

        public string PortName { get; private set; }

        public F2KTestSet(params string[] asArguments)
        {
            // Setting the driver's port saves it in the user's settings: they are put back after.
            m_sPreviousComPort = F2KInstrument.GetComPort();
            m_asUserConfigs = FindUserConfigs();
            string sScript = FindScript();
            m_oProcess = Process.Start(new ProcessStartInfo("python3", "\"" + sScript + "\" " + string.Join(" ", asArguments))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            PortName = m_oProcess.StandardOutput.ReadLine();
            if (string.IsNullOrEmpty(PortName))
            {
                throw new InvalidOperationException("The F2K test set stand-in did not start.");
            }
            m_oPortOpener = new PortOpener(PortName);
            Trace.Listeners.Add(m_oPortOpener);
        }

        /// <summary>
        /// Opens each serial port that F2KInstrument makes for PortName as soon as it is made (it
        /// traces the making). Mono's SerialPort.Open sets DTR by an ioctl that a Linux pty
        /// refuses, so the rest of Mono's open is done here: the slave is opened and set up by
        /// Mono's own native calls and the stream handed to the port; F2KInstrument then finds it
        /// open and uses it, and closes it on ReleaseComPort.
        /// </summary>
        private sealed class PortOpener : TraceListener
        {
            private readonly string m_sPortName;

            public PortOpener(string sPortName)
            {
                m_sPortName = sPortName;
            }

            public override void Write(string sMessage)
            {
            }

            public override void WriteLine(string sMessage)
            {
                if (sMessage.EndsWith("InitializePort # Instrument initialized on port: " + m_sPortName))
                {
                    Open((SerialPort)typeof(F2KInstrument).GetField("_port", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null));
                }
            }

            private void Open(SerialPort oPort)
            {
                const BindingFlags eFlags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
                Type oStreamType = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
                object oStream = FormatterServices.GetUninitializedObject(oStreamType);
                typeof(Stream).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(oStream, null);
                int nSlave = (int)oStreamType.GetMethod("open_serial", eFlags).Invoke(null, new object[] { m_sPortName });
                bool bSet = (bool)oStreamType.GetMethod("set_attributes", eFlags).Invoke(null,
                    new object[] { nSlave, oPort.BaudRate, oPort.Parity, oPort.DataBits, oPort.StopBits, oPort.Handshake });
                if (nSlave < 0 || !bSet)
                {
                    throw new InvalidOperationException("Cannot open " + m_sPortName);
                }
                oStreamType.GetField("fd", eFlags).SetValue(oStream, nSlave);
                oStreamType.GetField("read_timeout", eFlags).SetValue(oStream, oPort.ReadTimeout);
                oStreamType.GetField("write_timeout", eFlags).SetValue(oStream, oPort.WriteTimeout);
                typeof(SerialPort).GetField("stream", eFlags).SetValue(oPort, oStream);
                typeof(SerialPort).GetField("is_open", eFlags).SetValue(oPort, true);
            }
        }

        public void Dispose()
        {
            Trace.Listeners.Remove(m_oPortOpener);
            F2KInstrument.ReleaseComPort();
            F2KInstrument.SetComPort(m_sPreviousComPort);
            string sRoot = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            foreach (string sUserConfig in FindUserConfigs().Except(m_asUserConfigs))
            {
                File.Delete(sUserConfig);
                for (string sFolder = Path.GetDirectoryName(sUserConfig); sFolder != sRoot && !Directory.EnumerateFileSystemEntries(sFolder).Any(); sFolder = Path.GetDirectoryName(sFolder))
                {
                    Directory.Delete(sFolder);
                }
            }
            if (!m_oProcess.HasExited)
            {
                m_oProcess.Kill();
            }
            m_oProcess.WaitForExit();
            m_oProcess.Dispose();
        }

        private static string[] FindUserConfigs()
        {
            string sRoot = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            return Directory.Exists(sRoot) ? Directory.GetFiles(sRoot, "user.config", SearchOption.AllDirectories) : new string[0];
        }

        private static string FindScript()
        {
            string sFolder = Path.GetDirectoryName(typeof(F2KTestSet).Assembly.Location);
            while (sFolder != null)
            {
                string sScript = Path.Combine(sFolder, "stubs", "F2KTestSet", "f2k_testset.py");
                if (File.Exists(sScript))
                {
                    return sScript;
                }
                sFolder = Path.GetDirectoryName(sFolder);
            }
            throw new FileNotFoundException("stubs/F2KTestSet/f2k_testset.py");
        }
    }
}
