using System;
using System.Windows.Forms;

namespace AlreDor
{
    /// <summary>
    /// Entry point; the process exit code is the value last passed to ExitApplication.
    /// </summary>
    static class Program
    {
        //
        // Global variables.
        //
        private static int s_iExitCode;

        ///Calling ExitApplication rather than Application.Exit will cause the ProxyExitCode to be returned.
        ///
        public static void ExitApplication(int iExitCode)
        {
            // The code is stored before Exit so that Main returns it once Run ends; if the form
            // closes any other way, Main returns 0.
            s_iExitCode = iExitCode;
            Application.Exit();
        }

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static Int32 Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new AlreDor());
            return (s_iExitCode);
        }
    }
}
