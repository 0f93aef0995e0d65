// Stand-in for a PMU (phasor measurement unit, a device): console host of PmuDeviceServer on
// 127.0.0.1 at the TCP port and with the device ID given, until Enter is pressed (or the process
// is ended). Usage: PmuDevice PORT DEVICEID [FRAMES-PER-SECOND] [--50hz]
using System;
using System.Threading;

namespace PmuDevice
{
    public static class Program
    {
        public static int Main(string[] asArgs)
        {
            if (asArgs.Length < 2)
            {
                Console.Error.WriteLine("usage: PmuDevice PORT DEVICEID [FRAMES-PER-SECOND] [--50hz]");
                return 2;
            }
            using (PmuDeviceServer oDevice = new PmuDeviceServer(int.Parse(asArgs[0]), ushort.Parse(asArgs[1])))
            {
                if (asArgs.Length > 2 && !asArgs[2].StartsWith("--"))
                {
                    oDevice.DataRate = short.Parse(asArgs[2]);
                }
                if (Array.IndexOf(asArgs, "--50hz") >= 0)
                {
                    oDevice.NominalFrequency = 50;
                }
                oDevice.Start();
                Console.WriteLine("PMU stand-in on 127.0.0.1: TCP {0}, device ID {1}, {2} frames/s, {3} Hz", oDevice.Port, oDevice.DeviceID, oDevice.DataRate, oDevice.NominalFrequency);
                if (Console.IsInputRedirected)
                {
                    Thread.Sleep(Timeout.Infinite);
                }
                Console.ReadLine();
            }
            return 0;
        }
    }
}
