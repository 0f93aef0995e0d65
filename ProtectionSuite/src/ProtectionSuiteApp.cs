using System;
using System.Reflection;
using System.Windows.Forms;
using log4net;

using Obsaro.PSLib.UI;

namespace Obsaro.PSLib
{
	/// <summary>
	/// Main class for ProtectionSuite
	/// </summary>
	public class ProtectionSuiteApp
	{
		private static readonly ILog s_oLog = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// The main entry point for the program.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Must run before any window is created, or controls keep the classic look.
			Application.EnableVisualStyles();

			s_oLog.Debug("ProtectionSuite Started");
			try
			{
				if (!ProtSuite.SetupLocale(false))
					return;

				ProtSuite.SingletonInstance.Start();
			}
			catch (Exception e)
			{
				s_oLog.Debug("Exception caught in Main", e);
			}
			ProtSuite.SingletonInstance.SavePreferences();
		}
	}
}
