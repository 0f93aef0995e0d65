using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Obsaro.F6.Util
{
    /// <summary>
    /// Launches files through the Windows shell so the program registered for each file's type
    /// handles it; each method returns an error message, or an empty string when the start
    /// succeeded.
    /// </summary>
    public class ProcessHelper
    {
        public static string HandleOpenWithAction(List<string> cPaths)
        {
            string sError = string.Empty;

            string sFullPath = string.Empty;
            // Several paths are launched one at a time; a single path is used as the FileName.
            if (cPaths.Count > 1)
            {
                foreach (string sPath in cPaths)
                {
                    string sPathError = HandleOpenWithAction(new List<string> { sPath });
                    if (sPathError.Length > 0)
                        sError = sPathError;
                }
                return sError;
            }
            foreach (string sPath in cPaths)
            {
                sFullPath += sPath;
            }

            Process p = new Process();

            p.EnableRaisingEvents = true;
            p.StartInfo.FileName = sFullPath; // The path to the file
            // The open verb fails with Win32Exception when no program is registered for the file
            // type, and that is what triggers the fallback below.
            p.StartInfo.Verb = "open"; // The first option should be the default program
            p.StartInfo.WindowStyle = ProcessWindowStyle.Normal; // Open the window like a normal program
            // Verbs only take effect through ShellExecute, so this must stay true for the open,
            // openas, print and printto verbs to work.
            p.StartInfo.UseShellExecute = true;
            try
            {
                p.Start(); // open it
            }
            catch (Win32Exception)
            {
                try
                {
                    // Retrying with openas shows the Windows "Open with" dialog; any failure at
                    // this point is turned into the returned message instead of being thrown.
                    p.StartInfo.Verb = "openas"; // Allow user to explicitly choose a program
                    p.Start();
                }
                catch (Exception x)
                {
                    sError = x.Message;
                }
            }

            return sError;
        }

        /// <summary>
        /// Same as the overload above, but the handler is attached before Start so it fires when
        /// the launched program exits.
        /// </summary>
        public static string HandleOpenWithAction(List<string> cPaths, EventHandler oExitHandler)
        {
            string sError = string.Empty;

            string sFullPath = string.Empty;
            if (cPaths.Count > 1)
            {
                foreach (string sPath in cPaths)
                {
                    string sPathError = HandleOpenWithAction(new List<string> { sPath }, oExitHandler);
                    if (sPathError.Length > 0)
                        sError = sPathError;
                }
                return sError;
            }
            foreach (string sPath in cPaths)
            {
                sFullPath += sPath;
            }

            Process p = new Process();

            p.EnableRaisingEvents = true;
            p.StartInfo.FileName = sFullPath; // The path to the file
            p.StartInfo.Verb = "open"; // The first option should be the default program
            p.StartInfo.WindowStyle = ProcessWindowStyle.Normal; // Open the window like a normal program
            p.StartInfo.UseShellExecute = true;
            // EnableRaisingEvents is set above; without it Exited would never be raised.
            p.Exited += oExitHandler;
            try
            {
                p.Start(); // open it
            }
            catch (Win32Exception)
            {
                try
                {
                    p.StartInfo.Verb = "openas"; // Allow user to explicitly choose a program
                    p.Start();
                }
                catch (Exception x)
                {
                    sError = x.Message;
                }
            }

            return sError;
        }

        public static string HandlePrintWithAction(List<string> cPaths)
        {
            string sError = string.Empty;

            string sFullPath = string.Empty;
            if (cPaths.Count > 1)
            {
                foreach (string sPath in cPaths)
                {
                    string sPathError = HandlePrintWithAction(new List<string> { sPath });
                    if (sPathError.Length > 0)
                        sError = sPathError;
                }
                return sError;
            }
            foreach (string sPath in cPaths)
            {
                sFullPath += sPath;
            }

            Process p = new Process();

            p.EnableRaisingEvents = true;
            p.StartInfo.FileName = sFullPath; // The path to the file
            p.StartInfo.Verb = "print"; // Print with the default program
            p.StartInfo.WindowStyle = ProcessWindowStyle.Normal; // Open the window like a normal program
            p.StartInfo.UseShellExecute = true;
            try
            {
                p.Start(); // print it
            }
            catch (Win32Exception)
            {
                try
                {
                    // printto is the shell's fallback print verb; any failure here becomes the
                    // returned message.
                    p.StartInfo.Verb = "printto";
                    p.Start();
                }
                catch (Exception x)
                {
                    sError = x.Message;
                }
            }

            return sError;
        }
    }
}
