using System;
using log4net;
using System.Reflection;
using System.Diagnostics;

namespace Obsaro.FControl.PowerSystemModelControls
{
    /// <summary>
    /// Sealed with a private constructor, so logging only goes through the static methods below.
    /// </summary>
    public sealed class Logger
    {
        /// <summary>
        /// A single log4net logger named after this class serves every caller, and the log4net
        /// configuration decides which levels are written.
        /// </summary>
        static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        

        /// <summary>
        /// Initializes a new instance of the <see cref="Logger"/> class.
        /// </summary>
        Logger()
        {
        }

        /// <summary>
        /// Logs a Debug statement.
        /// </summary>
        /// <param name="strDebugMessage">The str debug message.</param>
        static internal void Debug(String strDebugMessage)
        {
            _log.Debug(strDebugMessage);
        }

        static internal void Info(String strInfoMessage)
        {
            _log.Info(strInfoMessage);
        }

        /// <summary>
        /// Logs a Warning.
        /// </summary>
        /// <param name="strWarnMessage">The string warn message.</param>
        static internal void Warn(String strWarnMessage)
        {
            _log.Warn(strWarnMessage);
        }

        /// <summary>
        /// Logs an error.
        /// </summary>
        /// <param name="strErrorMessage">The str error message.</param>
        static internal void Error(String strErrorMessage)
        {
            _log.Error(strErrorMessage);
        }

        /// <summary>
        /// Logs at Fatal, the most severe log4net level.
        /// </summary>
        static internal void Fatal(String strFatalMessage)
        {
            _log.Fatal(strFatalMessage);
        }
    }
}
