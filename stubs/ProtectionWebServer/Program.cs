// Stand-in for the ProtectionWeb server: hosts the Authentication, Device, Navigation and Notification
// services and the work-order service on 127.0.0.1 at the port given, keeping what it is sent in a folder.
using System;

namespace ProtectionWebServer
{
    public static class Program
    {
        /// <summary>
        /// ProtectionWebServer PORT FOLDER: serves http://127.0.0.1:PORT/pweb (the suite's ProtectionWeb URL)
        /// until Enter, or the end of standard input.
        /// </summary>
        public static int Main(string[] args)
        {
            int iPort;
            if (args.Length < 2 || !int.TryParse(args[0], out iPort))
            {
                Console.Error.WriteLine("usage: ProtectionWebServer PORT DATA_FOLDER");
                return 2;
            }

            using (var oServer = new PWebServer(new PWebStore(args[1]), iPort))
            {
                oServer.Open();
                Console.WriteLine("ProtectionWeb stand-in listening on " + oServer.BaseUrl);
                Console.Out.Flush();
                Console.In.ReadLine();
            }
            return 0;
        }
    }
}
