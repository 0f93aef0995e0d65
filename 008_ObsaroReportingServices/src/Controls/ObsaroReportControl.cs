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
  }
}
