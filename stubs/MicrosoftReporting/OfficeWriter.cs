// Part of the Microsoft.Reporting.WinForms stand-in: writes the rendered blocks as an HTML page, an Excel workbook
// (.xlsx, one sheet) or a Word document (.docx), the Open XML packages written as plain zip parts.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security;
using System.Text;

namespace Microsoft.Reporting.WinForms
{
  internal static class OfficeWriter
  {
    public static void WriteHtml(List<RenderedBlock> cBlocks, string sTitle, Stream oOut)
    {
      var sb = new StringBuilder();
      sb.Append("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>").Append(WebUtility.HtmlEncode(sTitle)).Append("</title></head><body>\n");
      // Only text and table blocks are written, here and in Lines and WriteDocx, so image blocks
      // never reach the HTML, .xlsx or .docx output; the library's renderers include report
      // images.
      foreach (RenderedBlock oBlock in cBlocks)
      {
        if (oBlock is TextBlock)
        {
          var t = (TextBlock)oBlock;
          sb.Append(t.IsHeading ? "<h3>" : "<p>").Append(WebUtility.HtmlEncode(t.Text)).Append(t.IsHeading ? "</h3>\n" : "</p>\n");
        }
        else if (oBlock is TableBlock && ((TableBlock)oBlock).Rows.Count > 0)
        {
          var oTable = (TableBlock)oBlock;
          sb.Append("<table border=\"1\">\n");
          foreach (string[] asRow in oTable.HeaderRows)
            AppendHtmlRow(sb, asRow, "th");
          foreach (string[] asRow in oTable.Rows)
            AppendHtmlRow(sb, asRow, "td");
          sb.Append("</table>\n");
        }
      }
      sb.Append("</body></html>\n");
      byte[] ab = Encoding.UTF8.GetBytes(sb.ToString());
      oOut.Write(ab, 0, ab.Length);
    }

    private static void AppendHtmlRow(StringBuilder sb, string[] asRow, string sTag)
    {
      sb.Append("<tr>");
      foreach (string s in asRow)
        sb.Append('<').Append(sTag).Append('>').Append(WebUtility.HtmlEncode(s)).Append("</").Append(sTag).Append('>');
      sb.Append("</tr>\n");
    }

    /// <summary>
    /// Rows of the sheet: a text block is one cell, a table its header rows and rows.
    /// </summary>
    private static List<string[]> Lines(List<RenderedBlock> cBlocks)
    {
      var cLines = new List<string[]>();
      foreach (RenderedBlock oBlock in cBlocks)
      {
        if (oBlock is TextBlock)
          cLines.Add(new[] { ((TextBlock)oBlock).Text });
        else if (oBlock is TableBlock && ((TableBlock)oBlock).Rows.Count > 0)
        {
          cLines.AddRange(((TableBlock)oBlock).HeaderRows);
          cLines.AddRange(((TableBlock)oBlock).Rows);
        }
      }
      return cLines;
    }

    /// <summary>
    /// Every cell is written as an unstyled inline string, so numbers and dates lose their type and
    /// format; the library's Excel renderer keeps the report's layout, styles and number formats.
    /// </summary>
    public static void WriteXlsx(List<RenderedBlock> cBlocks, string sTitle, Stream oOut)
    {
      var sbSheet = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
        "<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
      int iRow = 1;
      foreach (string[] asLine in Lines(cBlocks))
      {
        sbSheet.Append("<row r=\"").Append(iRow).Append("\">");
        for (int i = 0; i < asLine.Length; i++)
          sbSheet.Append("<c r=\"").Append(ColumnName(i)).Append(iRow).Append("\" t=\"inlineStr\"><is><t xml:space=\"preserve\">")
            .Append(SecurityElement.Escape(asLine[i] ?? string.Empty)).Append("</t></is></c>");
        sbSheet.Append("</row>");
        iRow++;
      }
      sbSheet.Append("</sheetData></worksheet>");

      string sSheetName = SecurityElement.Escape(string.IsNullOrEmpty(sTitle) ? "Report" : (sTitle.Length > 31 ? sTitle.Substring(0, 31) : sTitle)
        .Replace('/', ' ').Replace('\\', ' ').Replace('?', ' ').Replace('*', ' ').Replace('[', ' ').Replace(']', ' ').Replace(':', ' '));
      WriteZip(oOut, new Dictionary<string, string>
      {
        { "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
          "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
          "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>" +
          "<Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
        { "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
          "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
        { "xl/workbook.xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" " +
          "xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"" + sSheetName + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
        { "xl/_rels/workbook.xml.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
          "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
        { "xl/worksheets/sheet1.xml", sbSheet.ToString() }
      });
    }

    public static void WriteDocx(List<RenderedBlock> cBlocks, Stream oOut)
    {
      var sb = new StringBuilder("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
        "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>");
      foreach (RenderedBlock oBlock in cBlocks)
      {
        if (oBlock is TextBlock)
          AppendParagraph(sb, ((TextBlock)oBlock).Text, ((TextBlock)oBlock).IsHeading);
        else if (oBlock is TableBlock && ((TableBlock)oBlock).Rows.Count > 0)
        {
          var oTable = (TableBlock)oBlock;
          sb.Append("<w:tbl><w:tblPr><w:tblBorders><w:top w:val=\"single\"/><w:left w:val=\"single\"/><w:bottom w:val=\"single\"/><w:right w:val=\"single\"/>" +
            "<w:insideH w:val=\"single\"/><w:insideV w:val=\"single\"/></w:tblBorders></w:tblPr>");
          foreach (string[] asRow in oTable.HeaderRows)
            AppendWordRow(sb, asRow, true);
          foreach (string[] asRow in oTable.Rows)
            AppendWordRow(sb, asRow, false);
          sb.Append("</w:tbl>");
          AppendParagraph(sb, string.Empty, false);
        }
      }
      sb.Append("</w:body></w:document>");

      WriteZip(oOut, new Dictionary<string, string>
      {
        { "[Content_Types].xml", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
          "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
          "<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/></Types>" },
        { "_rels/.rels", "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?><Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
          "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/></Relationships>" },
        { "word/document.xml", sb.ToString() }
      });
    }

    private static void AppendParagraph(StringBuilder sb, string sText, bool bBold)
    {
      sb.Append("<w:p><w:r>").Append(bBold ? "<w:rPr><w:b/></w:rPr>" : string.Empty)
        .Append("<w:t xml:space=\"preserve\">").Append(SecurityElement.Escape(sText ?? string.Empty)).Append("</w:t></w:r></w:p>");
    }

    private static void AppendWordRow(StringBuilder sb, string[] asRow, bool bBold)
    {
      sb.Append("<w:tr>");
      foreach (string s in asRow)
      {
        sb.Append("<w:tc>");
        AppendParagraph(sb, s, bBold);
        sb.Append("</w:tc>");
      }
      sb.Append("</w:tr>");
    }

    private static string ColumnName(int i)
    {
      string s = string.Empty;
      for (i++; i > 0; i = (i - 1) / 26)
        s = (char)('A' + (i - 1) % 26) + s;
      return s;
    }

    private static void WriteZip(Stream oOut, Dictionary<string, string> cParts)
    {
      using (var oZip = new ZipArchive(oOut, ZipArchiveMode.Create, true))
        foreach (var kv in cParts)
          using (var oWriter = new StreamWriter(oZip.CreateEntry(kv.Key).Open(), new UTF8Encoding(false)))
            oWriter.Write(kv.Value);
    }
  }
}
