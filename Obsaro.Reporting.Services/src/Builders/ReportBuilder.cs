using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Reporting.WinForms;
using Obsaro.Reporting.Services.Extensions;

namespace Obsaro.Reporting.Services.Builders
{
  /// <summary>
  /// Fills a LocalReport (or a ReportViewer's) from the report parameters: definition path, report parameters
  /// and data sources. Subclasses do the work in Build after calling the base.
  /// </summary>
  public abstract class ReportBuilder
  {
    protected LocalReport m_oLocalReport;
    protected ReportDataBase m_oData;

    /// <summary>
    /// The handler the builder attaches to SubreportProcessing, if any.
    /// </summary>
    public SubreportProcessingEventHandler SubreportEventHandler { get; set; }

    public virtual void Build(LocalReport oLocalReport, ReportDataBase oData, ReportParameters parameters)
    {
      m_oLocalReport = oLocalReport;
      m_oData = oData;
    }

    public virtual void Build(ReportViewer oViewer, ReportDataBase oData, ReportParameters parameters)
    {
      Build(oViewer.LocalReport, oData, parameters);
    }

    /// <summary>
    /// The rows the older builders hand to the report as its data source.
    /// </summary>
    protected object Data { get; set; }

    /// <summary>
    /// The older builders (Data.ReportParameters) fill a viewer's report; this base sets its definition only.
    /// </summary>
    internal virtual void Build(ReportViewer oViewer, Obsaro.Reporting.Services.Data.ReportParameters parameters)
    {
      oViewer.LocalReport.ReportPath = BuildRdlc(parameters);
    }

    /// <summary>
    /// The path of the report definition of the older parameters' report type, beside the application.
    /// </summary>
    protected string BuildRdlc(Obsaro.Reporting.Services.Data.ReportParameters parameters)
    {
      return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, parameters.ReportType.GetFilename());
    }

    /// <summary>
    /// The path of the report definition of the parameters' report type, beside the application.
    /// </summary>
    protected string BuildRdlc(ReportParameters parameters)
    {
      return Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, parameters.Type.GetReportFilename());
    }

    /// <summary>
    /// The style parameters (title, header, footer, fonts, logo) and one Hide... parameter per content choice.
    /// </summary>
    protected virtual List<ReportParameter> CreateRdlcReportParameters(ReportParameters parameters)
    {
      List<ReportParameter> cResult = parameters.Style.AsReportParameters().ToList();
      cResult.AddRange(parameters.Contents.AsReportParameters());
      return cResult;
    }

    /// <summary>
    /// Writes the parameters and the list of sources into sDir for a reporter process. Parameters that do not
    /// serialize themselves leave both paths empty.
    /// </summary>
    public virtual void PrepareForExternalReportProcess(ReportParameters oParms, string sDir, out string sParamFile, out string sDataFile)
    {
      sParamFile = string.Empty;
      sDataFile = string.Empty;

      string sParms = Path.Combine(sDir, "ReportParameters.xml");
      if (!oParms.Serialize(sParms))
        return;
      sParamFile = sParms;

      sDataFile = Path.Combine(sDir, "ReportSources.xml");
      var oSerializer = new XmlSerializer(typeof(ReportSources), new[] { typeof(ReportFileSource), typeof(ReportIndexedFileSource) });
      using (var oStream = File.Create(sDataFile))
        oSerializer.Serialize(oStream, oParms.Sources);
    }
  }
}
