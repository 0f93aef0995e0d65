using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Obsaro.Reporting.Services.Builders;

namespace Obsaro.Reporting.Services.Controls
{
  /// <summary>
  /// Shows a report in a report viewer; for any output other than the screen it runs the report to that output.
  /// </summary>
  public class ObsaroReportControl : UserControl
  {
    private ReportViewer reportViewer;
    private bool m_bRunning;

    public ObsaroReportControl()
    {
      reportViewer = new ReportViewer();
      reportViewer.Dock = DockStyle.Fill;
      reportViewer.Name = "reportViewer";
      Controls.Add(reportViewer);
    }

    public void InitializeReport(ReportParameters oParameters, EReportOutput eOutput)
    {
      ReportHelper.CurrentReportTimeUnits = oParameters.ReportTimeUnits;
      if (eOutput == EReportOutput.Screen)
      {
        ReportBuilder oBuilder = oParameters.Type.GetBuilder();
        oBuilder.Build(reportViewer, null, oParameters);
        reportViewer.RefreshReport();
        return;
      }

      // The hosting dialog is activated again when a message or preview shown meanwhile closes; the report
      // runs once, and the dialog has done its job once the report is out.
      if (m_bRunning)
        return;
      m_bRunning = true;
      oParameters.OwnerForm = ParentForm;
      new ReportEngine().RunReport(oParameters);
      if (ParentForm != null)
        ParentForm.Close();
    }
    /// <summary>
    /// The older generation: the builder of the parameters' report type fills the viewer from the parameters'
    /// sources; a print or export action then runs on the built report. Returns whether the report stays on the
    /// screen (a display, or bShowReport).
    /// </summary>
    public bool InitializeReport(Data.ReportParameters oParameters, bool bShowReport)
    {
      ReportBuilder oBuilder = BuilderFactory.GetReportBuilder(oParameters);
      oBuilder.Build(reportViewer, oParameters);
      reportViewer.LocalReport.DisplayName = oParameters.Layout.TitleText;

      switch (oParameters.Action.Action)
      {
        case Data.ReportParameters.EReportAction.Print:
          using (ReportPrintDocument oDoc = new ReportPrintDocument(reportViewer.LocalReport))
          {
            try
            {
              oDoc.Print();
            }
            catch (Exception ex)
            {
              ReportHelper.TellPrintError(ex.Message);
            }
          }
          break;

        case Data.ReportParameters.EReportAction.ExportToExcel:
          ExportReport("EXCELOPENXML", "Excel (*.xlsx)|*.xlsx", oParameters.Layout.TitleText);
          break;

        case Data.ReportParameters.EReportAction.ExportToPDF:
          ExportReport("PDF", "PDF (*.pdf)|*.pdf", oParameters.Layout.TitleText);
          break;
      }

      if (oParameters.Action.Action != Data.ReportParameters.EReportAction.Display && !bShowReport)
        return false;
      reportViewer.RefreshReport();
      return true;
    }

    private void ExportReport(string sFormat, string sFilter, string sName)
    {
      string sFile;
      using (SaveFileDialog oDialog = new SaveFileDialog())
      {
        oDialog.Filter = sFilter;
        oDialog.AddExtension = true;
        oDialog.OverwritePrompt = true;
        oDialog.FileName = string.IsNullOrEmpty(sName) ? "Report" : sName;
        if (oDialog.ShowDialog(ParentForm) != DialogResult.OK)
          return;
        sFile = oDialog.FileName;
      }

      using (FileStream oStream = new FileStream(sFile, FileMode.Create, FileAccess.ReadWrite))
      {
        Warning[] aoWarnings;
        reportViewer.LocalReport.Render(sFormat, ReportHelper.CreateStandardDeviceInfo(), (name, ext, enc, mime, seek) => oStream, out aoWarnings);
        foreach (Warning oWarning in aoWarnings)
          TraceHelper.Trace("ObsaroReportControl.ExportReport", oWarning.Message);
      }
    }
  }
}
