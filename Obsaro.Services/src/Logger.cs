/*
 * Sends messages through one shared log4net logger, and each internal method passes its text on at
 * the matching level, so only code in this assembly can log.
 */
using System.Reflection;

using log4net;
using log4net.Config;

namespace Obsaro.Services
{
	/// <summary>
	/// Log message daemon class
	/// </summary>
	public class Logger
	{
		/// <summary>
		/// This resolves to Logger itself, so every message carries this class's logger name, not
		/// the caller's.
		/// </summary>
		private static readonly ILog _log = LogManager.GetLogger
			(MethodBase.GetCurrentMethod().DeclaringType);

		internal static void Debug(string strDebugMessage)
		{
			_log.Debug(strDebugMessage);
		}

		internal static void Info(string strInfoMessage)
		{
			_log.Info(strInfoMessage);
		}

		internal static void Warn(string strWarnMessage)
		{
			_log.Warn(strWarnMessage);
		}

		internal static void Error(string strErrorMessage)
		{
			_log.Error(strErrorMessage);
		}

		internal static void Fatal(string strFatalMessage)
		{
			_log.Fatal(strFatalMessage);
		}
	}
}
