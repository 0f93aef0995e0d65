using System.Collections.Generic;
using Microsoft.Reporting.WinForms;
using Obsaro.Reporting.Services;
using Obsaro.Reporting.Services.Builders;

namespace Obsaro.Tests.Reporting
{
  /// <summary>One result row of the pass/fail report, named as its data set's fields.</summary>
  public class PassFailRow
  {
    public string RelayName { get; set; }
    public string TestPlanName { get; set; }
    public string TestName { get; set; }
    public string TestResultLabel { get; set; }
    public string TestResultExpected { get; set; }
    public string TestResultActual { get; set; }
    public string TestTestStatus { get; set; }
  }

  /// <summary>
  /// A report type over Reports\SimplePassFail.rdlc: one row per source, the source's name as relay name.
  /// </summary>
  public class PassFailReportType : ReportType
  {
    public int Size = 10;
    public bool WaitForCancel;

    public override ReportBuilder GetBuilder() { return new PassFailBuilder { WaitForCancel = WaitForCancel }; }
    public override string GetReportFilename() { return @"Reports\SimplePassFail.rdlc"; }
    public override ReportContents GetContents() { return new ReportContents(); }
    public override int BatchSize { get { return Size; } }
  }

  public class PassFailBuilder : ReportBuilder
  {
    /// <summary>Holds the build (up to 10 s) until the user cancels the report.</summary>
    public bool WaitForCancel;

    public override void Build(LocalReport oLocalReport, ReportDataBase oData, ReportParameters parameters)
    {
      base.Build(oLocalReport, oData, parameters);
      for (int i = 0; WaitForCancel && !ReportProgressDialog.IsCanceled && i < 1000; i++)
        System.Threading.Thread.Sleep(10);
      m_oLocalReport.ReportPath = BuildRdlc(parameters);
      m_oLocalReport.SetParameters(new[] { new ReportParameter("TitleText", parameters.Style.TitleText) });
      var cRows = new List<PassFailRow>();
      foreach (ReportSource oSource in parameters.Sources)
        cRows.Add(new PassFailRow { RelayName = oSource.Name, TestPlanName = "Plan 1", TestName = "Pickup 50P", TestResultLabel = "Trip", TestResultExpected = "1.000", TestResultActual = "1.012", TestTestStatus = "Pass" });
      m_oLocalReport.DataSources.Add(new ReportDataSource("Obsaro_Reporting_Services_Data_SingleTableReportData", cRows));
    }
  }
}
