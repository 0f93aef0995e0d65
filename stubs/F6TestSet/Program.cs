// Stand-in for the F6 test set (a device): console host of F6TestSetServer on 127.0.0.1,
// master on UDP 3339 and slave on 3340, until Enter is pressed (or the process is ended).
// "--aim" gives the master the recorder option (F6820) in its hardware capability; "--gps" its
// satellite receiver (PMU tests start their waveforms at a time of day on it).
using System;
using System.Threading;

namespace F6TestSet
{
    public static class Program
    {
        public static int Main(string[] asArgs)
        {
            using (F6TestSetServer oMaster = new F6TestSetServer(F6TestSetServer.MasterPort))
            using (F6TestSetServer oSlave = new F6TestSetServer(F6TestSetServer.SlavePort))
            {
                if (Array.IndexOf(asArgs, "--aim") >= 0)
                {
                    oMaster.HardwareCapability = 0x00004000;   // F6820, the recorder
                }
                oMaster.GpsReceiver = Array.IndexOf(asArgs, "--gps") >= 0;
                oMaster.Start();
                oSlave.Start();
                Console.WriteLine("F6 test set stand-in on 127.0.0.1: master UDP {0}, slave UDP {1}", oMaster.Port, oSlave.Port);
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
