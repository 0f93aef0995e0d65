using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Runtime.Serialization;

namespace Obsaro.Tests.Calibration
{
    /// <summary>
    /// Opens the serial port of the calibration fixture stand-in (a pseudo-terminal) as the wizard hands F6080IO an
    /// open port. Mono's SerialPort.Open sets DTR by an ioctl that a Linux pty refuses, so the rest of Mono's open is
    /// done here: the slave is opened and set up by Mono's own native calls and the stream handed to the port.
    /// </summary>
    internal static class CalibrationFixturePort
    {
        public static SerialPort Open(string sPortName)
        {
            SerialPort oPort = new SerialPort(sPortName, 19200, Parity.None, 8, StopBits.One) { Handshake = Handshake.None, NewLine = "\r\n", ReadTimeout = 1000 };
            const BindingFlags eFlags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            Type oStreamType = typeof(SerialPort).Assembly.GetType("System.IO.Ports.SerialPortStream");
            object oStream = FormatterServices.GetUninitializedObject(oStreamType);
            typeof(Stream).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null).Invoke(oStream, null);
            int nSlave = (int)oStreamType.GetMethod("open_serial", eFlags).Invoke(null, new object[] { sPortName });
            bool bSet = (bool)oStreamType.GetMethod("set_attributes", eFlags).Invoke(null,
                new object[] { nSlave, oPort.BaudRate, oPort.Parity, oPort.DataBits, oPort.StopBits, oPort.Handshake });
            if (nSlave < 0 || !bSet)
            {
                throw new InvalidOperationException("Cannot open " + sPortName);
            }
            oStreamType.GetField("fd", eFlags).SetValue(oStream, nSlave);
            oStreamType.GetField("read_timeout", eFlags).SetValue(oStream, oPort.ReadTimeout);
            oStreamType.GetField("write_timeout", eFlags).SetValue(oStream, oPort.WriteTimeout);
            typeof(SerialPort).GetField("stream", eFlags).SetValue(oPort, oStream);
            typeof(SerialPort).GetField("is_open", eFlags).SetValue(oPort, true);
            return oPort;
        }
    }
}
