/*
 * Runs the application by setting visual styles and an exit handler, preparing the locale, running
 * the shared TransWin instance, and then saving preferences.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Reflection;
using log4net;
using log4net.Repository.Hierarchy;
using log4net.Core;

namespace Obsaro.TransWin
{
	/// <summary>
	/// Main class for TransWIN
	/// </summary>
	public class TransWinApp
	{
		private static readonly ILog s_oLog = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType );

		/// <summary>
		/// The main entry point for the program.
		/// </summary>
		[STAThread]
		static void Main()
		{			
			Application.EnableVisualStyles();
			Application.ApplicationExit += new EventHandler(Application_ApplicationExit);

			s_oLog.Debug("TransWin Started");
			try
			{
				// A false result returns from Main before Start, so preferences are not saved.
				if(!TransWin.SetupLocale(false))
					return;

				TransWin.SingletonInstance.Start(false);
			}
			catch(Exception e)
			{
				// Exceptions are only logged at Debug level, and control falls through to saving
				// preferences.
				s_oLog.Debug("Exception caught in Main", e);				
			}
			TransWin.SingletonInstance.SavePreferences();
		}

		private static void Application_ApplicationExit(object sender, EventArgs e)
		{
			Console.WriteLine("ApplicationExit event");
		}
	}
}
