using System;
using System.IO;
using System.Text;
using CysaRo.LocalizedStrings;
using Microsoft.Reporting.WinForms;
using Obsaro.Reporting.Services.Builders;

namespace Obsaro.Reporting.Services
{
  /// <summary>
  /// Runs a report batch by batch: each batch is built into a LocalReport by the report type's builder and sent
  /// to the output the parameters name. Also holds the command-line tags shared with the reporter process.
  /// </summary>
  public class ReportEngine
  {
    // Each tag starts with a space, so tags can be appended one after another to a command line.
    public const string PRODUCT_BELRAVEL = " -BELRAVEL";
    public const string REPORT_CONTEXT_FLAG = " -REPORTCONTEXT";
    public const string BATCH_CONTEXT_FLAG = " -BATCHCONTEXT";
    public const string PARMS_ARG_TAG = " -PARMS:";
    public const string DATA_ARG_TAG = " -DATA:";
    public const string LOCALE_TAG = " -LOCALE:";

    public void RunReport(ReportParameters oParms)
    {
      RunReport(oParms, null);
    }

    public void RunReport(ReportParameters oParms, ReportDataBase oData)
    {
      ReportHelper.CurrentReportTimeUnits = oParms.ReportTimeUnits;
      ReportType oType = oParms.Type;
      oType.EnsureBatchCount(oParms);
      oParms.BatchIndex = 0;
      oParms.PageOffset = 0;
      do
      {
        if (ReportProgressDialog.IsCanceled)
          break;
        ReportParameters oBatch = oType.PrepareNextBatch(oParms);
        ReportProgressDialog.ReportBatch(oParms.BatchIndex, oParms.BatchCount);
        using (LocalReport oLocalReport = new LocalReport())
        {
          ReportBuilder oBuilder = oType.GetBuilder();
          oBuilder.Build(oLocalReport, oData, oBatch);
          if (ReportProgressDialog.IsCanceled)
            break;
          oLocalReport.DisplayName = oBatch.Style.TitleText;
          RenderOutput(oLocalReport, oBatch);
        }
        oParms.BatchIndex++;
      } while (oType.IsMore);
    }

    private void RenderOutput(LocalReport oLocalReport, ReportParameters oParms)
    {
      switch (oParms.ReportOutput)
      {
        case EReportOutput.Preview:
          using (ReportPrintDocument oDoc = new ReportPrintDocument(oLocalReport))
          {
            oDoc.Preview(oParms.Style.TitleText, oParms.OwnerForm);
            oParms.PageOffset += oDoc.PageCount;
          }
          break;

        case EReportOutput.Printer:
          using (ReportPrintDocument oDoc = new ReportPrintDocument(oLocalReport))
          {
            try
            {
              oDoc.Print();
            }
            catch (Exception ex)
            {
              ReportHelper.TellPrintError(ex.Message);
            }
            oParms.PageOffset += oDoc.PageCount;
          }
          break;

        case EReportOutput.Excel:
          RenderToFile(oLocalReport, oParms, "EXCELOPENXML");
          break;

        case EReportOutput.Pdf:
          RenderToFile(oLocalReport, oParms, "PDF");
          break;

        case EReportOutput.Word:
        case EReportOutput.WORD_EMBEDIMAGE:
          RenderToFile(oLocalReport, oParms, "WORDOPENXML");
          break;

        case EReportOutput.Html:
          RenderToFile(oLocalReport, oParms, "HTML4.0");
          break;
      }
    }

    private static void RenderToFile(LocalReport oLocalReport, ReportParameters oParms, string sFormat)
    {
      string sFile = GetBatchFileName(oParms, ((ReportOutputToFile)oParms.Output).Filename);
      using (FileStream oStream = new FileStream(sFile, FileMode.Create, FileAccess.ReadWrite))
      {
        Warning[] aoWarnings;
        oLocalReport.Render(sFormat, ReportHelper.CreateStandardDeviceInfo(), (name, ext, enc, mime, seek) => oStream, out aoWarnings);
        foreach (Warning oWarning in aoWarnings)
          TraceHelper.Trace("ReportEngine.RenderToFile", oWarning.Message);
      }
    }

    /// <summary>
    /// Word output of more than one batch gets a numbered file per batch; any other output adds ".batch" to the
    /// name of every batch after the first.
    /// </summary>
    private static string GetBatchFileName(ReportParameters oParms, string sFileName)
    {
      if ((oParms.ReportOutput == EReportOutput.Word || oParms.ReportOutput == EReportOutput.WORD_EMBEDIMAGE) && oParms.BatchCount > 1)
        return GetWordBatchFilename(sFileName, oParms.BatchIndex);
      if (oParms.BatchIndex != 0)
        return sFileName + ".batch";
      return sFileName;
    }

    /// <summary>
    /// Batch numbers in the name start at 1; a negative index puts "*" in their place, giving a search
    /// pattern. For example index 0 turns "r.docx" into "r_Batch_1.docx".
    /// </summary>
    public static string GetWordBatchFilename(string sFilename, int ixBatch)
    {
      string sBatchIndex = (ixBatch < 0 ? "*" : (ixBatch + 1).ToString());
      return sFilename.Replace(".doc", string.Format("_{0}_{1}.doc", SR.Report_BatchFileNamePart, sBatchIndex));
    }
  }
}
