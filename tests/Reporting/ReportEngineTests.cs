using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Obsaro.Reporting.Services;
using Obsaro.Reporting.Services.UI;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Obsaro.Tests.Reporting
{
  public class ReportEngineTests : IDisposable
  {
    private readonly string m_sDir = Path.Combine(Path.GetTempPath(), "report-engine-" + Guid.NewGuid().ToString("N"));

    public ReportEngineTests()
    {
      Directory.CreateDirectory(m_sDir);
    }

    public void Dispose()
    {
      Directory.Delete(m_sDir, true);
    }

    private static ReportParameters MakeParameters(EReportOutput eOutput, ReportOutput oOutput, params string[] asRelays)
    {
      var oParms = new ReportParameters { Type = new PassFailReportType(), ReportOutput = eOutput, Output = oOutput };
      oParms.Style.TitleText = "Substation 7 pass/fail";
      foreach (string s in asRelays)
        oParms.Sources.Add(new ReportFileSource { Name = s, Filename = s + ".psx" });
      return oParms;
    }

    private static string ZipPart(string sFile, string sPart)
    {
      using (ZipArchive oZip = ZipFile.OpenRead(sFile))
      using (var oReader = new StreamReader(oZip.GetEntry(sPart).Open()))
        return oReader.ReadToEnd();
    }

    [Theory]
    [InlineData(EReportOutput.Pdf, "r.pdf")]
    [InlineData(EReportOutput.Excel, "r.xlsx")]
    [InlineData(EReportOutput.Word, "r.docx")]
    [InlineData(EReportOutput.Html, "r.html")]
    public void RenderAsExternalReport_WritesTheFileOutput(EReportOutput eOutput, string sName)
    {
      string sFile = Path.Combine(m_sDir, sName);
      ReportOutput oOutput = eOutput == EReportOutput.Pdf ? new ReportOutputToPdf(sFile)
        : eOutput == EReportOutput.Excel ? new ReportOutputToExcel(sFile)
        : eOutput == EReportOutput.Word ? (ReportOutput)new ReportOutputToWord(sFile) : new ReportOutputToHtml(sFile);
      ReportParameters oParms = MakeParameters(eOutput, oOutput, "SEL-351 Feeder 4", "GE F60 Bus");

      using (var oOwner = new Form())
      {
        oOwner.Show();
        ReportHelper.RenderAsExternalReport(null, oParms, oOwner);
      }

      Assert.True(File.Exists(sFile));
      switch (eOutput)
      {
        case EReportOutput.Pdf:
          Assert.Equal(1, PdfReader.Open(sFile, PdfDocumentOpenMode.Import).PageCount);
          break;
        case EReportOutput.Excel:
          string sSheet = ZipPart(sFile, "xl/worksheets/sheet1.xml");
          Assert.Contains("Substation 7 pass/fail", sSheet);
          Assert.Contains("GE F60 Bus", sSheet);
          break;
        case EReportOutput.Word:
          Assert.Contains("SEL-351 Feeder 4", ZipPart(sFile, "word/document.xml"));
          break;
        default:
          string sHtml = File.ReadAllText(sFile);
          Assert.Contains("<td>GE F60 Bus</td>", sHtml);
          Assert.Contains("<th>Expected</th>", sHtml);
          break;
      }
    }

    [Fact]
    public void ProgressDialog_CancelStopsTheReportBeforeItIsWritten()
    {
      string sFile = Path.Combine(m_sDir, "r.pdf");
      ReportParameters oParms = MakeParameters(EReportOutput.Pdf, new ReportOutputToPdf(sFile), "SEL-351 Feeder 4");
      ((PassFailReportType)oParms.Type).WaitForCancel = true;

      using (var oOwner = new Form())
      using (var oTimer = new Timer { Interval = 200 })
      {
        // Clicks Cancel on the progress dialog as soon as it shows.
        oTimer.Tick += (s, e) =>
        {
          foreach (Form f in Application.OpenForms)
            if (f is ReportProgressDialog)
            {
              oTimer.Stop();
              ((Button)f.Controls.Find("btnCancel", true)[0]).PerformClick();
              return;
            }
        };
        oOwner.Show();
        oTimer.Start();
        ReportHelper.RenderAsExternalReport(null, oParms, oOwner);
      }

      Assert.False(File.Exists(sFile));
      Assert.False(ReportProgressDialog.IsCanceled);
    }

    [Fact]
    public void RunReport_WordOfSeveralBatchesWritesAFilePerBatch()
    {
      string sFile = Path.Combine(m_sDir, "r.docx");
      ReportParameters oParms = MakeParameters(EReportOutput.Word, new ReportOutputToWord(sFile), "A", "B", "C");
      ((PassFailReportType)oParms.Type).Size = 2;

      new ReportEngine().RunReport(oParms);

      Assert.Equal(2, oParms.BatchCount);
      string[] asFiles = Directory.GetFiles(m_sDir, ReportEngine.GetWordBatchFilename("r.docx", -1)).Select(Path.GetFileName).OrderBy(s => s).ToArray();
      Assert.Equal(new[] { ReportEngine.GetWordBatchFilename("r.docx", 0), ReportEngine.GetWordBatchFilename("r.docx", 1) }, asFiles);
    }

    [Theory]
    [InlineData(0, 10, 1, false)]
    [InlineData(10, 10, 1, false)]
    [InlineData(11, 10, 2, true)]
    [InlineData(5, 2, 3, true)]
    public void EnsureBatchCount_GivesOneBatchPerBatchSizeSources(int iSources, int iSize, int iBatches, bool bBatched)
    {
      ReportParameters oParms = MakeParameters(EReportOutput.Pdf, new ReportOutputToPdf(), Enumerable.Range(0, iSources).Select(i => "R" + i).ToArray());
      ((PassFailReportType)oParms.Type).Size = iSize;

      oParms.Type.EnsureBatchCount(oParms);

      Assert.Equal(iBatches, oParms.BatchCount);
      Assert.Equal(bBatched, oParms.Type.IsBatchedReport);
    }

    [Fact]
    public void SimpleReportDialog_ShowsTheReportOnScreen()
    {
      ReportParameters oParms = MakeParameters(EReportOutput.Screen, new ReportOutputToScreen(), "SEL-351 Feeder 4");
      using (var oDlg = new SimpleReportDialog(oParms, EReportOutput.Screen))
      {
        oDlg.Show();
        Application.DoEvents();
        var oViewer = FindViewer(oDlg);
        Assert.Equal("Substation 7 pass/fail", oDlg.Text);
        Assert.Equal(1, oViewer.PageCount);
        oDlg.Close();
      }
    }

    private static Microsoft.Reporting.WinForms.ReportViewer FindViewer(Control oParent)
    {
      foreach (Control c in oParent.Controls)
      {
        var oViewer = c as Microsoft.Reporting.WinForms.ReportViewer ?? FindViewer(c);
        if (oViewer != null)
          return oViewer;
      }
      return null;
    }

    [Theory]
    [InlineData(true, true, "False")]
    [InlineData(false, true, "True")]
    [InlineData(true, false, "True")]
    public void ReportContents_HidesAnItemWhoseCategoryIsExcluded(bool bCategory, bool bItem, string sHidden)
    {
      var oContents = new ReportContents();
      oContents.Add(new ReportContent { Category = "TopLevel", ParameterName = "IncludeTest", IsIncluded = bCategory });
      oContents.Add(new ReportContent { Category = "Test", ParameterName = "IncludeTestNotes", IsIncluded = bItem });

      var oParameter = oContents.AsReportParameters().Single(p => p.Name == "HideTestNotes");

      Assert.Equal(sHidden, oParameter.Values[0]);
    }
  }
}
