/*
 * Runs one report or batch job without user interaction, driven entirely by the command line. The
 * constructor sets report helpers to run in a subprocess and hides the window for batch runs.
 * OnShown then initializes the application, opens characteristics and loads the characteristic
 * map. Next it reads and deserializes the parameters file named after the parameters tag,
 * dispatches on the context flag, deletes that file and exits.
 */
namespace Obsaro.PSReporter
{
  using System;
  using System.ComponentModel;
  using System.IO;
  using System.Windows.Forms;
  using Obsaro.F6.Model;
  using Obsaro.F6.Reporting.Services;
  using Obsaro.F6.UI;
  using Obsaro.Reporting.Services;
  using Obsaro.Util;

  /// <summary>
  /// This program is primarily intended for headless handling PowerSystemReportManager calls from F6.Desktop, F6.Explorer and possibly other processes
  /// </summary>
  public class PSReporterForm : Form
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components;

    public PSReporterForm()
    {
      this.InitializeComponent();

      
      bool runInSubprocess = true;
       ReportHelper.RunReportInSubprocess = runInSubprocess;
       ReportHelper.RunBatchInSubprocess = runInSubprocess;
      // A batch flag anywhere in the command line, in any letter case, keeps the form off the
      // taskbar and minimized.
      if ( Environment.CommandLine.Contains( ReportEngine.BATCH_CONTEXT_FLAG, StringComparison.OrdinalIgnoreCase ) )
      {
        this.ShowInTaskbar = false;
        this.WindowState = FormWindowState.Minimized;
      }
    }

    protected override void OnShown(EventArgs e)
    {
      // Hides the form exactly when the constructor took it off the taskbar, so batch runs never
      // flash a window.
      this.Visible = this.ShowInTaskbar;
      
      base.OnShown(e);

      F6Dispatcher.InitializeApp();
      F6Dispatcher.BasicOpenCharacteristics( this, null );
      CharacteristicLibrary.LoadMap( Path.Combine(Path.GetDirectoryName(Application.ExecutablePath) , "defaults\\CharacteristicMap.txt") );

      string strCommandLine = Environment.CommandLine;
      int argIdx = strCommandLine.IndexOf( ReportEngine.PARMS_ARG_TAG, StringComparison.OrdinalIgnoreCase );
      if ( argIdx >= 0 )
      {
        argIdx += ReportEngine.PARMS_ARG_TAG.Length;
        // Everything after the tag, trimmed, is taken as the file name, so the tag must come last;
        // text " C:\tmp\p.dat " after it becomes "C:\tmp\p.dat".
        string filename = strCommandLine.Substring( argIdx ).Trim();
        using ( FileStream fs = File.OpenRead( filename ) )
        {
          var oParms = F6ReportParameters.Serializer.Deserialize( fs );

          // The report flag is tested first, so a command line carrying both flags takes the
          // report path; with neither flag the file is read and nothing runs.
          if ( strCommandLine.Contains( ReportEngine.REPORT_CONTEXT_FLAG, StringComparison.OrdinalIgnoreCase ) )
          {
            this.ExecutReportContext( oParms );
          }
          else if ( strCommandLine.Contains( ReportEngine.BATCH_CONTEXT_FLAG, StringComparison.OrdinalIgnoreCase ) )
          {
            this.ExecuteBatchContext( oParms );
          }
        }
        // Deleted only after the stream is closed; an exception during deserialization or the run
        // leaves the file in place.
        File.Delete( filename );
      }

      // Reached whether or not a parameters tag was found, so a bare launch just initializes and
      // quits.
      Application.Exit();
    }

    private void ExecutReportContext( ReportParameters oParms )
    {
      ReportHelper.RenderReportAdv( oParms, this );
      // Only file-backed sources are deleted; other source kinds are left as they are.
      if ( oParms.DeleteSourceOnCompletion )
      {
        foreach ( var source in oParms.Sources )
        {
          if ( source is ReportFileSource )
          {
            File.Delete( ( (ReportFileSource)source ).Filename );
          }
        }
      }
    }

    private void ExecuteBatchContext( ReportParameters oParms )
    {
      oParms.OwnerForm = this;
      ReportEngine rptEngine = new ReportEngine();
      ReportProgressDialog.BeginHeadlessWriter();
      rptEngine.RunReport( oParms );
      Application.Exit();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if ( disposing && ( components != null ) )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // PSReporterForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size( 822, 375 );
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.Name = "PSReporterForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "PS Reporter";
      this.ResumeLayout( false );
    }
  }
}
