/*
 * Writes timestamped trace lines under one fixed category; the shorter overloads pass null for the
 * missing arguments into the three-argument overload.
 */
using System;
using System.Diagnostics;

namespace Obsaro.F2K.Driver.Helpers
{
    static class TraceHelper
    {

        internal static void Trace(string action)
        {
            Trace(action, null, null);
        }

        internal static void Trace(string action, string details)
        {
            Trace(action, details, null);
        }

        /// <summary>
        /// Details are formatted only when args is non-null, so Trace(action, details) leaves
        /// braces in the text as they are.
        /// </summary>
        internal static void Trace(string action, string details, params object[] args)
        {
            const string format = "{0} - {1} # {2}";

            if (details != null && args != null)
                details = string.Format(details, args);

            // The class is fully qualified because the Trace methods declared here hide the Trace
            // class name.
            System.Diagnostics.Trace.WriteLine(
                string.Format(format, DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss:ffff tt"), action, details),
                "Obsaro.F2K.Driver.F2KDriver"
            );
        }

    }
}
