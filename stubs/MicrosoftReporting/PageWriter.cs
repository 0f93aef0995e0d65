// Part of the Microsoft.Reporting.WinForms stand-in: lays the rendered blocks out on pages of the size and margins
// the device info asks for, draws them with System.Drawing, and writes PNG pages or a PDF (PDFsharp) of them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace Microsoft.Reporting.WinForms
{
  /// <summary>
  /// Sizes in hundredths of an inch.
  /// </summary>
  internal class PageSetup
  {
    public int Width = 850, Height = 1100, Left = 50, Right = 50, Top = 50, Bottom = 50;

    public static PageSetup FromDeviceInfo(string sDeviceInfo)
    {
      var oPage = new PageSetup();
      if (string.IsNullOrEmpty(sDeviceInfo))
        return oPage;
      XElement oInfo = XElement.Parse(sDeviceInfo);
      oPage.Width = Read(oInfo, "PageWidth", oPage.Width);
      oPage.Height = Read(oInfo, "PageHeight", oPage.Height);
      oPage.Left = Read(oInfo, "MarginLeft", oPage.Left);
      oPage.Right = Read(oInfo, "MarginRight", oPage.Right);
      oPage.Top = Read(oInfo, "MarginTop", oPage.Top);
      oPage.Bottom = Read(oInfo, "MarginBottom", oPage.Bottom);
      return oPage;
    }

    /// <summary>
    /// Values such as "8.5in", "2cm" or "20mm".
    /// </summary>
    private static int Read(XElement oInfo, string sName, int iDefault)
    {
      string s = (string)oInfo.Element(sName);
      if (string.IsNullOrEmpty(s))
        return iDefault;
      double dFactor = 100;
      if (s.EndsWith("cm")) dFactor = 100 / 2.54;
      else if (s.EndsWith("mm")) dFactor = 10 / 2.54;
      double d;
      if (!double.TryParse(s.TrimEnd('i', 'n', 'c', 'm'), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
        return iDefault;
      return (int)Math.Round(d * dFactor);
    }
  }

  internal static class PageWriter
  {
    // One pixel per hundredth of an inch.
    private const float DPI = 100f;

    public static List<byte[]> RenderPng(List<RenderedBlock> cBlocks, PageSetup oPage)
    {
      var cPages = new List<byte[]>();
      foreach (Bitmap oBitmap in DrawPages(cBlocks, oPage))
        using (oBitmap)
        using (var oStream = new MemoryStream())
        {
          oBitmap.Save(oStream, ImageFormat.Png);
          cPages.Add(oStream.ToArray());
        }
      return cPages;
    }

    public static void WritePdf(List<RenderedBlock> cBlocks, PageSetup oPage, string sTitle, Stream oOut)
    {
      using (var oDoc = new PdfDocument())
      {
        oDoc.Info.Title = sTitle ?? string.Empty;
        // Each PDF page is a PNG bitmap at 100 pixels per inch stretched over the page, so its
        // text cannot be selected or searched; the library's PDF renderer writes text as text.
        foreach (byte[] abPng in RenderPng(cBlocks, oPage))
        {
          PdfPage oPdfPage = oDoc.AddPage();
          oPdfPage.Width = XUnit.FromInch(oPage.Width / 100.0);
          oPdfPage.Height = XUnit.FromInch(oPage.Height / 100.0);
          using (XGraphics gfx = XGraphics.FromPdfPage(oPdfPage))
          using (var oPng = new MemoryStream(abPng))
          using (XImage oImage = XImage.FromStream(oPng))
            gfx.DrawImage(oImage, 0, 0, oPdfPage.Width.Point, oPdfPage.Height.Point);
        }
        oDoc.Save(oOut, false);
      }
    }

    /// <summary>
    /// Text is drawn in a generic sans-serif font at fixed sizes and tables as equal-width
    /// gray-bordered cells, ignoring the report's own fonts, column widths and styles, which the
    /// library's image and PDF renderers reproduce.
    /// </summary>
    private static IEnumerable<Bitmap> DrawPages(List<RenderedBlock> cBlocks, PageSetup oPage)
    {
      var cPages = new List<Bitmap>();
      using (var oFont = new Font(FontFamily.GenericSansSerif, 9f))
      using (var oBold = new Font(FontFamily.GenericSansSerif, 11f, FontStyle.Bold))
      {
        Bitmap oBitmap = null;
        Graphics g = null;
        float y = 0;
        float fWidth = oPage.Width - oPage.Left - oPage.Right;
        float fBottom = oPage.Height - oPage.Bottom;

        Action newPage = () =>
        {
          if (g != null) g.Dispose();
          oBitmap = new Bitmap(oPage.Width, oPage.Height);
          oBitmap.SetResolution(DPI, DPI);
          cPages.Add(oBitmap);
          g = Graphics.FromImage(oBitmap);
          g.PageUnit = GraphicsUnit.Pixel;
          g.Clear(Color.White);
          y = oPage.Top;
        };
        newPage();

        // Draws one line of cells (a text block is a line of one cell); a line that does not fit starts a page.
        Action<string[], Font, bool> drawLine = (asCells, oLineFont, bGrid) =>
        {
          float fCell = fWidth / Math.Max(1, asCells.Length);
          float fHeight = asCells.Select(c => g.MeasureString(c ?? string.Empty, oLineFont, (int)fCell - 4).Height).DefaultIfEmpty(0).Max() + 4;
          if (y + fHeight > fBottom && y > oPage.Top)
            newPage();
          for (int i = 0; i < asCells.Length; i++)
          {
            var oRect = new RectangleF(oPage.Left + i * fCell, y, fCell, fHeight);
            if (bGrid)
              g.DrawRectangle(Pens.Gray, oRect.X, oRect.Y, oRect.Width, oRect.Height);
            g.DrawString(asCells[i] ?? string.Empty, oLineFont, Brushes.Black, new RectangleF(oRect.X + 2, oRect.Y + 2, oRect.Width - 4, oRect.Height - 4));
          }
          y += fHeight;
        };

        foreach (RenderedBlock oBlock in cBlocks)
        {
          if (oBlock is TextBlock)
            drawLine(new[] { ((TextBlock)oBlock).Text }, ((TextBlock)oBlock).IsHeading ? oBold : oFont, false);
          else if (oBlock is TableBlock)
          {
            var oTable = (TableBlock)oBlock;
            if (oTable.Rows.Count == 0)
              continue;
            foreach (string[] asRow in oTable.HeaderRows)
              drawLine(asRow, oBold, true);
            foreach (string[] asRow in oTable.Rows)
              drawLine(asRow, oFont, true);
            y += 6;
          }
          else if (oBlock is ImageBlock)
          {
            using (var oStream = new MemoryStream(((ImageBlock)oBlock).Data))
            using (Image oImage = Image.FromStream(oStream))
            {
              float fScale = Math.Min(1f, fWidth / oImage.Width);
              float fHeight = oImage.Height * fScale;
              if (y + fHeight > fBottom && y > oPage.Top)
                newPage();
              g.DrawImage(oImage, oPage.Left, y, oImage.Width * fScale, fHeight);
              y += fHeight + 4;
            }
          }
        }
        if (g != null) g.Dispose();
      }
      return cPages;
    }
  }
}
