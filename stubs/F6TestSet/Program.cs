// Stand-in for the F6 test set (a device): console host of F6TestSetServer on 127.0.0.1,
// master on UDP 3339 and slave on 3340, until Enter is pressed (or the process is ended).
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
