// Stand-in for Microsoft.Reporting.WinForms.SubreportProcessingEventArgs: raised once per sub-report instance so
// that the host adds the data sources the sub-report declares.
using System;
using System.Collections.Generic;

namespace Microsoft.Reporting.WinForms
{
  public delegate void SubreportProcessingEventHandler(object sender, SubreportProcessingEventArgs e);

  public class SubreportProcessingEventArgs : EventArgs
  {
    internal SubreportProcessingEventArgs(string reportPath, ReportParameterInfoCollection parameters, IList<string> dataSourceNames)
    {
      ReportPath = reportPath;
      Parameters = parameters;
      DataSourceNames = dataSourceNames;
      DataSources = new ReportDataSourceCollection();
    }

    public string ReportPath { get; private set; }

    public ReportParameterInfoCollection Parameters { get; private set; }

    public IList<string> DataSourceNames { get; private set; }

    public ReportDataSourceCollection DataSources { get; private set; }
  }
}
