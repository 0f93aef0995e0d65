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

      // The dialog hosting this control has done its job once the report is out.
      oParameters.OwnerForm = ParentForm;
      new ReportEngine().RunReport(oParameters);
      if (ParentForm != null)
        ParentForm.Close();
    }
  }
}
