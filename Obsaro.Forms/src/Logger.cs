using log4net;
using System.Reflection;

namespace Obsaro.Forms
{
    /// <summary>
    /// Represents the class object to log the messages for debugging and it also
    /// represents the stacktrace to debug the error messages.
    /// </summary>
    public sealed class Logger
    {
        /// <summary>
        /// No instances. All members share one log4net logger, created by the static field
        /// initializer, so it is named after Logger and not after the calling class.
        /// </summary>
        private Logger() { }

        /// <summary>
        /// Logs the debug messages for debugging the code.
        /// </summary>
        /// <param name="strDebugMessage"></param>
        internal static void Debug(string strDebugMessage)
        {
            // Level filtering is done by the log4net configuration; messages below the configured
            // level are dropped.
            _log.Debug(strDebugMessage);
        }

        /// <summary>
        /// Logs basic information
        /// </summary>
        /// <param name="strInfoMessage"></param>
        internal static void Info(string strInfoMessage) { _log.Info(strInfoMessage); }

        /// <summary>
        /// Logs the non-critical information for halting the application.
        /// </summary>
        /// <param name="strWarnMessage"></param>
        internal static void Warn(string strWarnMessage) { _log.Warn(strWarnMessage); }

        /// <summary>
        /// Logs the errors that occurs while running the application.
        /// </summary>
        /// <param name="strErrorMessage"></param>
        internal static void Error(string strErrorMessage) { _log.Error(strErrorMessage); }

        /// <summary>
        /// Logs the Fatal error messages that arising from handled and unhandled exceptions while running the application.
        /// </summary>
        /// <param name="strFatalMessage"></param>
        internal static void Fatal(string strFatalMessage) { _log.Fatal(strFatalMessage); }

        /// <summary>
        /// Represents the logmanager to log the messages.
        /// </summary>
        private static readonly log4net.ILog _log =
            log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
