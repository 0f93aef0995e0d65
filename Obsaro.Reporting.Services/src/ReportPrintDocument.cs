/*
 * Turns a local report into a printable document. The constructor renders every page up front as
 * an image stream into a page collection. Each PrintPage event then draws one stored page. Preview
 * shows the same pages in a dialog whose Print button prints this document, raising progress
 * events before and after the dialog.
 */
using Obsaro.Reporting.Services.Data;
using CysaRo.LocalizedStrings;
using Microsoft.Reporting.WinForms;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Obsaro.Reporting.Services
{
  internal class ReportPrintDocument : PrintDocument
  {
    /// <summary>
    /// Index of the next page to print. OnBeginPrint resets it so that every print job, including
    /// repeated prints from the preview, starts at page 0.
    /// </summary>
    private int m_ixCurrentPage;
    private ReportPageCollection m_cPages = new ReportPageCollection();

    public int PageCount { get { return m_cPages.PageCount; } }

    public ReportPrintDocument(LocalReport oLocalReport)
      : base()
    {
      RenderAllLocalReportPages(oLocalReport);
    }

    public void Preview(string sTitle, Form oOwnerForm)
    {
      // Invoke runs Preview again on the form's own thread, where the dialog must be created. The
      // calling thread blocks until the preview closes.
      if (oOwnerForm.InvokeRequired)
      {
        oOwnerForm.Invoke(new PreviewDelegate(Preview), sTitle, oOwnerForm);
      }
      else
      {
        using (var dlg = new ReportPreviewDialog(sTitle, m_cPages))
        {
          // Printing from the preview reuses the already rendered pages instead of rendering the
          // report again.
          dlg.ButtonPrint.Click += PreviewDlgPrint_Click;

          ReportProgressDialog.ReportProgress(EReportProgress.StartPreview);
          dlg.ShowDialog(oOwnerForm);
          ReportProgressDialog.ReportProgress(EReportProgress.EndPreview);

          dlg.ButtonPrint.Click -= PreviewDlgPrint_Click;
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);

      if (disposing)
      {
        m_cPages.Dispose();
      }
    }

    protected override void OnBeginPrint(PrintEventArgs e)
    {
      base.OnBeginPrint(e);

      m_ixCurrentPage = 0;
    }

    protected override void OnPrintPage(PrintPageEventArgs e)
    {
      base.OnPrintPage(e);

      using (Stream stream = m_cPages.GetPage(m_ixCurrentPage))
      {
        stream.Position = 0;
        using (Image image = Image.FromStream(stream))
        {
          // The page graphics origin sits at the printer's hard margins. Subtracting those margins
          // moves the drawing back to the physical paper corner, so the full-page image covers the
          // whole sheet.
          Rectangle rect = new Rectangle(
            e.PageBounds.Left - (int)e.PageSettings.HardMarginX,
            e.PageBounds.Top - (int)e.PageSettings.HardMarginY,
            e.PageBounds.Width,
            e.PageBounds.Height);

          e.Graphics.FillRectangle(Brushes.White, rect);
          e.Graphics.DrawImage(image, rect);
          m_ixCurrentPage++;
          // With 3 pages, the third call raises the index to 3, HasMorePages becomes false and the
          // job ends.
          e.HasMorePages = (m_ixCurrentPage < this.PageCount);
        }
      }
    }

    private void RenderAllLocalReportPages(LocalReport localReport)
    {
      Warning[] warnings;
      // Each stream holds one page image.
      localReport.Render("IMAGE",  // IMPORTANT LOCAL REPORT: Only "IMAGE" works here. For printing a general report, this is the ONLY output format that works.
        ReportHelper.CreateStandardDeviceInfo(),
        LocalReportCreateStreamCallback,
        out warnings);

      // Cut off extra page generated at end. (?)
      if (m_cPages.PageCount > 0)
      {
        // The callback closes a page only when the next one begins, so the final page is still
        // open here and is closed now.
        m_cPages.Close(m_cPages.PageCount - 1);
      }
    }

    private Stream LocalReportCreateStreamCallback(string name,
                                                   string extension,
                                                   Encoding encoding,
                                                   string mimeType,
                                                   bool willSeek)
    {
      // Render asks for one stream per page; closing the previous stream first marks that page as
      // complete before the new one is added.
      if (m_cPages.PageCount > 0)
      {
        m_cPages.Close(m_cPages.PageCount - 1);
      }

      return m_cPages.Add();
    }

    delegate void PreviewDelegate(string sTitle, Form oOwnerForm);

    private void PreviewDlgPrint_Click(object oSender, EventArgs e)
    {
      try
      {
        this.Print();
      }
      catch (Exception ex)
      {
        ReportHelper.TellPrintError(ex.Message);
      }
    }
  }
}
