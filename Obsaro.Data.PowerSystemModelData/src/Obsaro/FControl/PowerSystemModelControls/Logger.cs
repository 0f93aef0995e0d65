using System.Diagnostics;
using System.Reflection;
using log4net;
using log4net.Config;

namespace Obsaro.FControl.PowerSystemModelControls
{
	/// <summary>
	/// This class has a singletone instance of logger for application level log methods
	/// </summary>
	public sealed class Logger
	{
		/// <summary>
		/// The logger is named after the declaring type, so log4net configuration for this class's
		/// full name controls the level and output of every message written through these helpers.
		/// </summary>
		private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The private constructor means the class is used only through its static methods.
		/// </summary>
		private Logger()
		{
		}

		/// <summary>
		/// This method writes debug messages
		/// </summary>
		/// <param name="strDebugMessage">debug message</param>
		public static void Debug(string strDebugMessage)
		{
			_log.Debug(strDebugMessage);
		}

		/// <summary>
		/// This method writes information messages
		/// </summary>
		/// <param name="strInfoMessage">information message</param>
		public static void Info(string strInfoMessage)
		{
			_log.Info(strInfoMessage);
		}

		/// <summary>
		/// This method write Warning messages
		/// </summary>
		/// <param name="strWarnMessage">warn message</param>
		public static void Warn(string strWarnMessage)
		{
			_log.Warn(strWarnMessage);
		}

		/// <summary>
		/// This method is used to log Error messages
		/// </summary>
		/// <param name="strErrorMessage">error message</param>
		public static void Error(string strErrorMessage)
		{
			_log.Error(strErrorMessage);
		}

		/// <summary>
		/// This method logs Fatal messages
		/// </summary>
		/// <param name="strFatalMessage">fatal message</param>
		public static void Fatal(string strFatalMessage)
		{
			_log.Fatal(strFatalMessage);
		}
	}
}
