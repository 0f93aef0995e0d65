using Obsaro.Infrastructure;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.UI;
using CysaRo.LocalizedStrings;
using Obsaro.UI.Shared;
using Obsaro.Util;
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// Entry points that route a report to its output, collect a file name when the output is a file,
  /// and show either a progress dialog or a separate reporter process.
  /// </summary>
  public static class ReportHelper
  {
    /// <summary>
    /// Set from the parameters by every entry point before rendering, so other code reads the time
    /// units of the report currently in progress.
    /// </summary>
    public static EDisplayUnitsTime CurrentReportTimeUnits;

    public static bool RunReportInSubprocess { get; set; }
    public static bool RunBatchInSubprocess { get; set; }

    /// <summary>
    /// Generic outside of batch entry point.
    /// </summary>
    /// <param name="eOutput"></param>
    /// <param name="oParms"></param>
    /// <param name="oOwner"></param>
    [Obsolete("use: RenderReport", true)]
    public static void BasicRenderReport(EReportOutput eOutput, ReportParameters oParms, Form oOwner)
    {

    }

    /// <summary>
    /// Generic outside of batch entry point.
    /// </summary>
    /// <param name="eOutput"></param>
    /// <param name="oParms"></param>
    /// <param name="oOwner"></param>
    public static void RenderReport(EReportOutput eOutput, ReportParameters oParms, Form oOwner)
    {
      // This must be set before the dialog is created, so anything the dialog renders sees this
      // report's time units.
      CurrentReportTimeUnits = oParms.ReportTimeUnits;

      // This replaces any earlier output object. The type follows eOutput, not
      // oParms.ReportOutput.
      oParms.Output = GetOutput(eOutput);

      // A cancelled or failed file prompt returns false, and no dialog is shown.
      if (GetFilenameIfNeeded(eOutput, oParms, oOwner))
      {
        SimpleReportDialog dlg = new SimpleReportDialog(oParms, eOutput);

        if (eOutput == EReportOutput.Preview)
        {
          dlg.WindowState = FormWindowState.Maximized;
        }

        dlg.Owner = oOwner;
        dlg.Icon = oOwner.Icon;

        // ShowDialog blocks until the dialog closes, so the wait cursor covers the whole modal run
        // and is reset afterwards.
        oOwner.Cursor = Cursors.WaitCursor;
        dlg.ShowDialog(oOwner);
        oOwner.Cursor = Cursors.Default;

        dlg.Dispose();
      }
    }

    /// <summary>
    /// This function is retained for purposes of backward compatability with old exe's.
    /// </summary>
    /// <param name="oParms"></param>
    /// <param name="oOwner"></param>
    [Obsolete("use: RenderReportAdv", true)]
    public static void BasicRenderReportExternal(ReportParameters oParms, Form oOwner, bool bAutoTimeProgress)
    {
    }

    /// <summary>
    /// Generic for child reports, entry point outside of batch.
    /// </summary>
    /// <param name="oParms"></param>
    /// <param name="oOwner"></param>
    public static void RenderReportAdv(ReportParameters oParms, Form oOwner)
    {
      // The output kind comes from the parameters here, unlike the public RenderReport that takes
      // it as an argument.
      EReportOutput eOutput = oParms.ReportOutput;

      oParms.Output = GetOutput(eOutput);

      if (GetFilenameIfNeeded(eOutput, oParms, oOwner))
      {
        // A null literal cannot convert to an enum, so this binds to the private overload and not
        // to the public RenderReport.
        RenderReport(null, oParms, oOwner);
      }
    }

    /// <summary>
    /// Generic for child reports, entry point from inside a batch.
    /// </summary>
    /// <param name="oData"></param>
    /// <param name="oParms"></param>
    /// <param name="oOwner"></param>
    public static void RenderAsExternalReport(ReportDataBase oData, ReportParameters oParms, Form oOwner)
    {
      // oData is passed straight through, so no file prompt happens here. oParms.Output must
      // already be set, and for file output its Filename must be filled in.
      RenderReport(oData, oParms, oOwner);
    }

    /// <summary>
    /// Generic.
    /// </summary>
    /// <param name="oData"></param>
    /// <param name="oParms"></param>
    /// <param name="oOwner"></param>
    private static void RenderReport(ReportDataBase oData, ReportParameters oParms, Form oOwner)
    {
      CurrentReportTimeUnits = oParms.ReportTimeUnits;
      var eAction = oParms.ReportOutput;
      // For any output other than printer or preview, oParms.Output must be a ReportOutputToFile,
      // otherwise this cast throws.
      string name = (eAction == EReportOutput.Printer)
        ? SR.Reports_WritingToPrinter
        : (eAction == EReportOutput.Preview)
        ? SR.Reports_WritingPreview
        : SR.Reports_WritingTo(((ReportOutputToFile)oParms.Output).Filename);

      oOwner.Cursor = Cursors.WaitCursor;

      // The owner is stored on the parameters so later rendering steps can reach the form, for
      // example to marshal a preview onto its thread.
      oParms.OwnerForm = oOwner;

      using (var oDlg = new ReportProgressDialog(name, oData, oParms))
      {
        // A MainFormBase owner keeps the dialog's default position. Other owners get the dialog
        // centred on them when it fits, and on the screen when it does not.
        if (!(oOwner is MainFormBase))
        {
          if (oOwner.Width < oDlg.Width || oOwner.ClientRectangle.Height < oDlg.Height)
          {
            oDlg.StartPosition = FormStartPosition.CenterScreen;
          }
          else
          {
            oDlg.StartPosition = FormStartPosition.Manual;
            oDlg.Left = oOwner.Left + (oOwner.Width - oDlg.Width) / 2;
            // Centring uses the client area's height, so the title bar is left out of the offset.
            // Example: owner Top 100, client Top 0, client height 600 and dialog height 200 give
            // Top 300.
            oDlg.Top = oOwner.Top + oOwner.ClientRectangle.Top + (oOwner.ClientRectangle.Height - oDlg.Height) / 2;
          }
        }

        oDlg.ShowDialog(oOwner);
      }

      oOwner.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Writes the parameters and data to files in a new temporary directory, runs the reporter
    /// executable, blocks the calling thread until it exits, and then deletes the files and the
    /// directory.
    /// </summary>
    public static void LaunchReporterAndWait(string sExternalReporter, ReportParameters oParms, Form oOwner)
    {
      string sParmsFile = string.Empty;
      string sDataFile = String.Empty;
      try
      {
        if (!PrepareForExternalReportProcess(oParms, oOwner, out sParmsFile, out sDataFile))
          return;

        // The builder may leave either path empty. In that case nothing is launched, but the
        // finally block still runs.
        if (sParmsFile.Length == 0 || sDataFile.Length == 0)
          return;

        // The reporter sits beside the program, or else beside this DLL.
        var sExe = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), sExternalReporter);
        if (!File.Exists(sExe))
          sExe = Path.Combine(Path.GetDirectoryName(typeof(ReportHelper).Assembly.Location), sExternalReporter);

        StringBuilder args = new StringBuilder();

        // This is a case-insensitive check of the whole command line, so the product flag is
        // passed on to the child only when this process received it.
        if (Environment.CommandLine.ToUpper().Contains(ReportEngine.PRODUCT_BELRAVEL))
          args.Append(ReportEngine.PRODUCT_BELRAVEL);

        // The reporter takes everything after the parameters tag as the file name, so that tag comes last.
        args.Append(ReportEngine.REPORT_CONTEXT_FLAG
          + ReportEngine.DATA_ARG_TAG
          + sDataFile);
        // The UI culture is passed so the child process renders in the same language.
        args.Append(ReportEngine.LOCALE_TAG + Thread.CurrentThread.CurrentUICulture.Name);
        args.Append(ReportEngine.PARMS_ARG_TAG + sParmsFile);

        var info = new System.Diagnostics.ProcessStartInfo(sExe, args.ToString());

        var eProc = new Process() { StartInfo = info };
        eProc.Start();
        eProc.WaitForExit();
      }
      catch (Exception ex)
      {
        // Any failure to launch, including a missing executable, is shown to the user and not
        // rethrown.
        TellPrintError(ex.Message);
      }
      finally
      {
        // The directory is taken from whichever file path exists before the files are deleted. It
        // is expected to be the temporary directory made in PrepareForExternalReportProcess.
        var dir = !string.IsNullOrWhiteSpace(sParmsFile) ? Path.GetDirectoryName(sParmsFile) :
          (!string.IsNullOrWhiteSpace(sDataFile) ? Path.GetDirectoryName(sDataFile) : string.Empty);

        if (!string.IsNullOrWhiteSpace(sDataFile)) File.Delete(sDataFile);
        if (!string.IsNullOrWhiteSpace(sParmsFile)) File.Delete(sParmsFile);

        // Directory.Delete without recursion throws if any other file is still in the directory.
        if (!string.IsNullOrEmpty(dir)) Directory.Delete(dir);
      }
    }

    /// <summary>
    /// Returns false only when the user cancels or the file prompt fails. When it returns true, the
    /// out paths are whatever the builder set.
    /// </summary>
    private static bool PrepareForExternalReportProcess(ReportParameters oParms, Form oOwner,
      out string sParamFile, out string sDataFile)
    {
      sParamFile = string.Empty;
      sDataFile = string.Empty;

      CurrentReportTimeUnits = oParms.ReportTimeUnits;
      EReportOutput eAction = oParms.ReportOutput;

      oParms.Output = GetOutput(eAction);

      if (!GetFilenameIfNeeded(eAction, oParms, oOwner))
        return false;

      // A fresh, randomly named directory is created for each launch, so concurrent launches do
      // not share files.
      var sDir = GetTemporaryDirectory();

      var builder = oParms.Type.GetBuilder();

      builder.PrepareForExternalReportProcess(oParms, sDir, out sParamFile, out sDataFile);

      return true;
    }


    /// <summary>
    /// Generic.
    /// </summary>
    /// <param name="eAction"></param>
    /// <param name="oParms"></param>
    /// <param name="oOwner"></param>
    /// <returns></returns>
    private static bool GetFilenameIfNeeded(EReportOutput eAction, ReportParameters oParms, IWin32Window oOwner)
    {
      // Only file outputs need a name. Screen and printer outputs always succeed here.
      if (oParms.Output is ReportOutputToFile)
      {
        string filename = GetFilename(eAction, oParms, oOwner);
        // Both null and empty mean the user cancelled or deleting an existing file failed.
        if (string.IsNullOrEmpty(filename)) return false;
        ((ReportOutputToFile)oParms.Output).Filename = filename;
      }

      return true;
    }

    /// <summary>
    /// This method will prompt the user for an output file name (if required for the selected output destination).
    /// If a file name is appropriate and if the file already exists the old file will be deleted.
    /// </summary>
    /// <param name="eAction"></param>
    /// <param name="oParms"></param>
    /// <param name="oOwner"></param>
    /// <returns></returns>
    private static string GetFilename(EReportOutput eAction, ReportParameters oParms, IWin32Window oOwner)
    {
      var result = DialogResult.None;
      // Word output with several batches writes one file per batch, so the old batch files are
      // cleaned up instead of the single chosen name.
      bool bIsWord = (eAction == EReportOutput.Word);

      // The title can span lines, so newlines become spaces before the text is turned into a valid
      // default file name.
      string sDefaultFileName = FileHelper.MakeValidFileName(
        oParms.Style.TitleText.Replace('\n', ' '));

      string sDlgTitle = string.Empty;
      switch (eAction)
      {
        case EReportOutput.Excel:
          sDlgTitle = SR.Report_XlsFileDlgTitle;
          break;
        case EReportOutput.Pdf:
          sDlgTitle = SR.Report_PdfFileDlgTitle;
          break;
        case EReportOutput.Word:
          sDlgTitle = SR.Report_WordFileDlgTitle;
          break;
        case EReportOutput.Html:
          sDlgTitle = SR.Report_HtmlFileDlgTitle;
          break;
      }

      using (var dlg = new System.Windows.Forms.SaveFileDialog
      {
        Filter = ((ReportOutputToFile)oParms.Output).Filter,
        Title = sDlgTitle,
        RestoreDirectory = false,
        CheckPathExists = true,
        ValidateNames = true,
        OverwritePrompt = true,
        AddExtension = true,
        FileName = sDefaultFileName
      })
      {
        result = dlg.ShowDialog(oOwner);
        // After the dialog closes, this variable holds the chosen path, not the default name.
        sDefaultFileName = dlg.FileName; /* yes, I know it is weird to reset this */
      }

      if (result == DialogResult.OK)
      {
        // This must run before BatchCount is read, so the Word batch decision below uses a current
        // count.
        oParms.Type.EnsureBatchCount(oParms);

        if (bIsWord && oParms.BatchCount > 1)
        {
          CheckDeletePreviousWordBatchFiles(sDefaultFileName);
        }
        else if (File.Exists(sDefaultFileName))
        {
          // The dialog already asked before overwriting. Deleting here ensures the renderer starts
          // from no file.
          try { File.Delete(sDefaultFileName); }
          catch (Exception ex)
          {
            MessageBox.Show(oOwner,
                            SR.Report_FailedDelete(ex.Message),
                            SR.Error,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            return null;
          }
        }
        return sDefaultFileName;
      }
      else
        return null;
    }

    /// <summary>
    /// Generic.
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    private static ReportOutput GetOutput(EReportOutput eType)
    {
      // Every file output created here carries its own Filter, which the save dialog uses.
      switch (eType)
      {
        case EReportOutput.Preview: return new ReportOutputToScreen();
        case EReportOutput.Printer: return new ReportOutputToPrinter();
        case EReportOutput.Excel: return new ReportOutputToExcel();
        case EReportOutput.Pdf: return new ReportOutputToPdf();
        case EReportOutput.Word: return new ReportOutputToWord();
        case EReportOutput.Html: return new ReportOutputToHtml();
      }
      // Any unlisted value falls back to the screen.
      return new ReportOutputToScreen();
    }

    /// <summary>
    /// Generic.
    /// </summary>
    /// <param name="sPath"></param>
    private static void CheckDeletePreviousWordBatchFiles(string sPath)
    {
      // Index -1 is passed to get the name pattern handed to Directory.GetFiles. Files that cannot
      // be deleted are skipped silently.
      var wordFile = ReportEngine.GetWordBatchFilename(Path.GetFileName(sPath), -1);
      foreach (string sDocPath in Directory.GetFiles(Path.GetDirectoryName(sPath), wordFile))
      {
        try { File.Delete(sDocPath); }
        catch { }
      }
    }

    /// <summary>
    /// Used in reports that use SQL Server Reporting Services to generate Preview, TIFF (Printer), or PDF.
    /// </summary>
    /// <returns></returns>
    public static string CreateStandardDeviceInfo()
    {
      // The paper size comes from the default printer's page settings, while the margins always
      // come from StandardMargins. Without a printer, Letter (8.5in by 11in) is used.
      PaperSize size;
      try
      {
        size = new PageSettings().PaperSize;
      }
      catch (InvalidPrinterException)
      {
        size = new PaperSize("Letter", 850, 1100);
      }

      // The invariant culture keeps a dot as the decimal separator whatever the UI culture is.
      return string.Format(CultureInfo.InvariantCulture,
        "<DeviceInfo><OutputFormat>emf</OutputFormat><StartPage>0</StartPage><EndPage>0</EndPage>" +
        "<MarginTop>{0}</MarginTop>" +
        "<MarginLeft>{1}</MarginLeft>" +
        "<MarginRight>{2}</MarginRight>" +
        "<MarginBottom>{3}</MarginBottom>" +
        "<PageHeight>{4}</PageHeight>" +
        "<PageWidth>{5}</PageWidth></DeviceInfo>",
        ToInches(ReportHelper.StandardMargins.Top),
        ToInches(ReportHelper.StandardMargins.Left),
        ToInches(ReportHelper.StandardMargins.Right),
        ToInches(ReportHelper.StandardMargins.Bottom),
        ToInches(size.Height),
        ToInches(size.Width));
    }

    /// <summary>
    /// Generic public error method (since this is the current standard way to tell the user something failed during reporting.
    /// </summary>
    /// <param name="sErrorMsg"></param>
    public static void TellPrintError(string sErrorMsg)
    {
      // The dialog is owned by whatever form is active, which may be null, so it can be called
      // from code that has no owner form.
      MessageBox.Show(Form.ActiveForm,
        SR.Report_PrintFailed(sErrorMsg), SR.Information,
        MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    /// <summary>
    /// Converts a pagesettings value in hundreths of an inch to an inch string.
    /// </summary>
    /// <param name="hundrethsOfInch"></param>
    /// <returns></returns>
    private static string ToInches(int hundrethsOfInch)
    {
      // Example: 27 hundredths gives "0.27in", and 1100 gives "11in".
      double inches = hundrethsOfInch / 100.0;
      return inches.ToString(CultureInfo.InvariantCulture) + "in";
    }

    /// <summary>
    /// Creates a randomly named directory in the temporary folder.
    /// 
    /// Returns the path to the randomly created directory.
    /// </summary>
    public static string GetTemporaryDirectory()
    {
      // GetRandomFileName gives a random name with no file created, which then becomes the new
      // directory.
      string tempDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(tempDirectory);

      return tempDirectory;
    }

    /// <summary>
    /// Hundredths of an inch in Margins order (left, right, top, bottom): 0.5in left, 0.27in right,
    /// 0.5in top and bottom. This is a mutable public static field shared by every report.
    /// </summary>
    public static System.Drawing.Printing.Margins StandardMargins = new Margins(50, 27, 50, 50);
  }
}
