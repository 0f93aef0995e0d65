/*
 * Starts the reporter process. It sets the UI culture from a per-user registry setting, then runs
 * a form whose first showing does all the work and then ends the message loop.
 */
namespace Obsaro.PSReporter
{
  using System;
  using System.Windows.Forms;

  internal static class PSReporterApp
  {
    private static log4net.ILog s_oLog = log4net.LogManager.GetLogger( System.Reflection.MethodBase.GetCurrentMethod().DeclaringType );

    /// <summary>
    /// The main entry point for the application.
    /// </summary>

    [STAThread]
    private static void Main()
    {
      // Falls back to "en" when LanguageCulture is absent; an unknown culture name makes the
      // CultureInfo constructor throw before any window appears.
      string curCulture = (string)Application.UserAppDataRegistry.GetValue( "LanguageCulture", "en" );
      System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo( curCulture, true );
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault( false );
      Application.Run( new PSReporterForm() );
    }
  }
}
