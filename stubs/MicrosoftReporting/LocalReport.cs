// Stand-in for Microsoft.Reporting.WinForms.LocalReport: holds the report definition (.rdlc), its data sources
// and parameters, and renders what it holds to IMAGE (PNG pages), PDF, HTML, Excel (EXCELOPENXML) or Word
// (WORDOPENXML). Sub-reports are filled through the SubreportProcessing event.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
  public class LocalReport : IDisposable
  {
    private readonly ReportDataSourceCollection m_cDataSources = new ReportDataSourceCollection();
    private readonly Dictionary<string, string[]> m_cParameters = new Dictionary<string, string[]>();

    public string ReportPath { get; set; }

    public string DisplayName { get; set; }

    public bool EnableExternalImages { get; set; }

    public ReportDataSourceCollection DataSources { get { return m_cDataSources; } }

    public event SubreportProcessingEventHandler SubreportProcessing;

    /// <summary>
    /// Every name must be a parameter the report definition declares.
    /// </summary>
    public void SetParameters(IEnumerable<ReportParameter> parameters)
    {
      RdlDefinition oDef = RdlDefinition.Load(ReportPath);
      foreach (ReportParameter oParameter in parameters)
      {
        if (!oDef.ParameterDefaults.ContainsKey(oParameter.Name))
          throw new LocalProcessingException(string.Format("An attempt was made to set a report parameter '{0}' that is not defined in this report.", oParameter.Name));
        m_cParameters[oParameter.Name] = oParameter.Values.Cast<string>().ToArray();
      }
    }

    public void SetParameters(ReportParameter parameter)
    {
      SetParameters(new[] { parameter });
    }

    public ReportParameterInfoCollection GetParameters()
    {
      RdlDefinition oDef = RdlDefinition.Load(ReportPath);
      return RdlRenderer.MakeParameterInfos(oDef, m_cParameters);
    }

    public void SetBasePermissionsForSandboxAppDomain(PermissionSet permissions)
    {
      // Expressions are evaluated by this renderer itself; there is no sandbox to set up.
    }

    /// <summary>
    /// Does nothing in this stub, whereas the library's call releases the sandbox app domain it
    /// holds for evaluating report expressions.
    /// </summary>
    public void ReleaseSandboxAppDomain()
    {
    }

    public byte[] Render(string format)
    {
      string sMimeType, sEncoding, sExtension;
      string[] asStreams;
      Warning[] aoWarnings;
      return Render(format, null, out sMimeType, out sEncoding, out sExtension, out asStreams, out aoWarnings);
    }

    public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding,
      out string fileNameExtension, out string[] streams, out Warning[] warnings)
    {
      var oStreams = new List<MemoryStream>();
      string sMime = null, sExt = null;
      Render(format, deviceInfo, (name, extension, enc, mime, willSeek) =>
      {
        sMime = mime;
        sExt = extension;
        var oStream = new MemoryStream();
        oStreams.Add(oStream);
        return oStream;
      }, out warnings);
      mimeType = sMime;
      fileNameExtension = sExt;
      encoding = null;
      streams = new string[0];
      return oStreams.Count > 0 ? oStreams[0].ToArray() : new byte[0];
    }

    /// <summary>
    /// IMAGE asks the callback for one stream per page; every other format asks for one stream.
    /// </summary>
    public void Render(string format, string deviceInfo, CreateStreamCallback createStream, out Warning[] warnings)
    {
      var cWarnings = new List<Warning>();
      RdlRenderer oRenderer = new RdlRenderer(this, cWarnings);
      List<RenderedBlock> cBlocks = oRenderer.Process(ReportPath, m_cParameters, m_cDataSources);
      PageSetup oPage = PageSetup.FromDeviceInfo(deviceInfo);
      string sTitle = DisplayName ?? Path.GetFileNameWithoutExtension(ReportPath ?? "Report");

      switch ((format ?? string.Empty).ToUpperInvariant())
      {
        case "IMAGE":
          // IMAGE always gives one PNG stream per page here, and any OutputFormat in the device
          // info is ignored; the library's IMAGE extension honours OutputFormat and by default
          // writes a single multi-page TIFF.
          foreach (byte[] abPage in PageWriter.RenderPng(cBlocks, oPage))
          {
            Stream oStream = createStream(sTitle, "png", null, "image/png", false);
            oStream.Write(abPage, 0, abPage.Length);
          }
          break;
        case "PDF":
          PageWriter.WritePdf(cBlocks, oPage, sTitle, createStream(sTitle, "pdf", null, "application/pdf", false));
          break;
        case "HTML4.0":
        case "HTML5":
          OfficeWriter.WriteHtml(cBlocks, sTitle, createStream(sTitle, "html", Encoding.UTF8, "text/html", false));
          break;
        case "EXCELOPENXML":
          OfficeWriter.WriteXlsx(cBlocks, sTitle, createStream(sTitle, "xlsx", null, "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", false));
          break;
        case "WORDOPENXML":
          OfficeWriter.WriteDocx(cBlocks, createStream(sTitle, "docx", null, "application/vnd.openxmlformats-officedocument.wordprocessingml.document", false));
          break;
        default:
          throw new LocalProcessingException("The rendering extension '" + format + "' is not supported.");
      }
      warnings = cWarnings.ToArray();
    }

    internal void OnSubreportProcessing(SubreportProcessingEventArgs e)
    {
      SubreportProcessingEventHandler handler = SubreportProcessing;
      if (handler != null)
        handler(this, e);
    }

    public void Dispose()
    {
      m_cDataSources.Clear();
    }
  }

  public class LocalProcessingException : Exception
  {
    public LocalProcessingException(string message) : base(message)
    {
    }

    public LocalProcessingException(string message, Exception inner) : base(message, inner)
    {
    }
  }
}
