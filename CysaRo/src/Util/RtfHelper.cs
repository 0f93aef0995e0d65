using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace Obsaro.Util
{
    /// <summary>
    /// Converts notes between RTF text, Docx and PDF documents, and builds notes from plain text.
    /// The conversions carry the text paragraph by paragraph; character formatting is not kept.
    /// Binary notes are Docx unless they start as a PDF ("%PDF") or as RTF ("{\rtf").
    /// </summary>
    public static class RtfHelper
    {
        private const double c_dFontSize = 11;
        private static readonly Encoding s_oAnsi = Encoding.GetEncoding(28591);
        private static readonly XNamespace s_nsW = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        #region Conversions

        public static string PdfToRtf(byte[] abPdf)
        {
            return TextToRtf(PdfToText(abPdf));
        }

        public static string DocxToRtf(byte[] abDocx)
        {
            return TextToRtf(DocxToText(abDocx));
        }

        public static byte[] RtfToPdf(string sRtf)
        {
            return TextToPdf(RtfToText(sRtf));
        }

        public static byte[] RtfToDocx(string sRtf)
        {
            return TextToDocx(RtfToText(sRtf));
        }

        public static byte[] PdfToDocx(byte[] abPdf)
        {
            return TextToDocx(PdfToText(abPdf));
        }

        public static byte[] DocxToPdf(byte[] abDocx)
        {
            return TextToPdf(DocxToText(abDocx));
        }

        #endregion

        #region Notes from text

        /// <summary>
        /// New Docx notes holding the text, one paragraph per line.
        /// </summary>
        public static byte[] StringToNotes(string sText)
        {
            return TextToDocx(SplitLines(sText));
        }

        /// <summary>
        /// The notes with the text added as last paragraphs, in the notes' own format.
        /// </summary>
        public static byte[] AppendTextToRtf(string sText, byte[] abNotes)
        {
            List<string> cParagraphs = NotesToText(abNotes);
            cParagraphs.AddRange(SplitLines(sText));
            return TextToNotes(cParagraphs, abNotes);
        }

        /// <summary>
        /// The notes with the text added as first paragraphs, in the notes' own format.
        /// </summary>
        public static byte[] PrependTextToNotes(string sText, byte[] abNotes)
        {
            List<string> cParagraphs = SplitLines(sText);
            cParagraphs.AddRange(NotesToText(abNotes));
            return TextToNotes(cParagraphs, abNotes);
        }

        #endregion

        #region Formats

        private static bool StartsWith(byte[] abData, string sSignature)
        {
            if (abData == null || abData.Length < sSignature.Length)
                return false;
            for (int i = 0; i < sSignature.Length; i++)
            {
                if (abData[i] != sSignature[i])
                    return false;
            }
            return true;
        }

        private static List<string> NotesToText(byte[] abNotes)
        {
            if (StartsWith(abNotes, "%PDF"))
                return PdfToText(abNotes);
            if (StartsWith(abNotes, "{\\rtf"))
                return RtfToText(s_oAnsi.GetString(abNotes));
            return DocxToText(abNotes);
        }

        private static byte[] TextToNotes(List<string> cParagraphs, byte[] abFormatOf)
        {
            if (StartsWith(abFormatOf, "%PDF"))
                return TextToPdf(cParagraphs);
            if (StartsWith(abFormatOf, "{\\rtf"))
                return s_oAnsi.GetBytes(TextToRtf(cParagraphs));
            return TextToDocx(cParagraphs);
        }

        private static List<string> SplitLines(string sText)
        {
            return (sText ?? string.Empty).Replace("\r\n", "\n").Split('\n').ToList();
        }

        #endregion

        #region RTF

        private static string TextToRtf(List<string> cParagraphs)
        {
            StringBuilder oBuf = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs22 ");
            foreach (string sParagraph in cParagraphs)
            {
                foreach (char c in sParagraph)
                {
                    if (c == '\\' || c == '{' || c == '}')
                        oBuf.Append('\\').Append(c);
                    else if (c == '\t')
                        oBuf.Append("\\tab ");
                    else if (c > 127)
                        oBuf.Append("\\u").Append((int)(short)c).Append('?');
                    else
                        oBuf.Append(c);
                }
                oBuf.Append("\\par ");
            }
            oBuf.Append('}');
            return oBuf.ToString();
        }

        /// <summary>
        /// The text of an RTF document, split at \par. Destination groups (font and colour tables,
        /// pictures, "\*" groups) hold no text and are skipped.
        /// </summary>
        private static List<string> RtfToText(string sRtf)
        {
            List<string> cParagraphs = new List<string>();
            if (string.IsNullOrEmpty(sRtf))
                return cParagraphs;

            string[] asSkipped = { "fonttbl", "colortbl", "stylesheet", "info", "pict", "header", "footer", "listtable", "listoverridetable" };
            StringBuilder oLine = new StringBuilder();
            Stack<bool> cSkip = new Stack<bool>();
            bool bSkip = false;
            int iUnicodeSkip = 1;
            int ix = 0;
            while (ix < sRtf.Length)
            {
                char c = sRtf[ix];
                if (c == '{')
                {
                    cSkip.Push(bSkip);
                    ix++;
                }
                else if (c == '}')
                {
                    bSkip = cSkip.Count > 0 && cSkip.Pop();
                    ix++;
                }
                else if (c == '\\')
                {
                    ix++;
                    if (ix >= sRtf.Length)
                        break;
                    char cNext = sRtf[ix];
                    if (cNext == '\\' || cNext == '{' || cNext == '}')
                    {
                        if (!bSkip) oLine.Append(cNext);
                        ix++;
                    }
                    else if (cNext == '*')
                    {
                        bSkip = true;
                        ix++;
                    }
                    else if (cNext == '\'')
                    {
                        int iCode = Convert.ToInt32(sRtf.Substring(ix + 1, 2), 16);
                        if (!bSkip) oLine.Append(s_oAnsi.GetString(new[] { (byte)iCode }));
                        ix += 3;
                    }
                    else if (char.IsLetter(cNext))
                    {
                        int iStart = ix;
                        while (ix < sRtf.Length && char.IsLetter(sRtf[ix])) ix++;
                        string sWord = sRtf.Substring(iStart, ix - iStart);
                        int iNumStart = ix;
                        if (ix < sRtf.Length && sRtf[ix] == '-') ix++;
                        while (ix < sRtf.Length && char.IsDigit(sRtf[ix])) ix++;
                        string sNumber = sRtf.Substring(iNumStart, ix - iNumStart);
                        if (ix < sRtf.Length && sRtf[ix] == ' ') ix++;

                        if (asSkipped.Contains(sWord))
                            bSkip = true;
                        else if (bSkip)
                            continue;
                        else if (sWord == "par" || sWord == "line")
                        {
                            cParagraphs.Add(oLine.ToString());
                            oLine.Clear();
                        }
                        else if (sWord == "tab")
                            oLine.Append('\t');
                        else if (sWord == "uc" && sNumber.Length > 0)
                            iUnicodeSkip = int.Parse(sNumber);
                        else if (sWord == "u" && sNumber.Length > 0)
                        {
                            oLine.Append((char)(ushort)short.Parse(sNumber));
                            ix += iUnicodeSkip;
                        }
                    }
                    else
                    {
                        ix++;
                    }
                }
                else
                {
                    if (!bSkip && c != '\r' && c != '\n')
                        oLine.Append(c);
                    ix++;
                }
            }
            if (oLine.Length > 0)
                cParagraphs.Add(oLine.ToString());
            return cParagraphs;
        }

        #endregion

        #region Docx

        private static byte[] TextToDocx(List<string> cParagraphs)
        {
            XElement oBody = new XElement(s_nsW + "body");
            foreach (string sParagraph in cParagraphs)
            {
                oBody.Add(new XElement(s_nsW + "p",
                    new XElement(s_nsW + "r",
                        new XElement(s_nsW + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), sParagraph))));
            }
            XDocument oDocument = new XDocument(new XElement(s_nsW + "document", new XAttribute(XNamespace.Xmlns + "w", s_nsW), oBody));

            using (MemoryStream oStream = new MemoryStream())
            {
                using (ZipArchive oZip = new ZipArchive(oStream, ZipArchiveMode.Create, true))
                {
                    WriteEntry(oZip, "[Content_Types].xml",
                        "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                        "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">" +
                        "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>" +
                        "<Default Extension=\"xml\" ContentType=\"application/xml\"/>" +
                        "<Override PartName=\"/word/document.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml\"/>" +
                        "</Types>");
                    WriteEntry(oZip, "_rels/.rels",
                        "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>" +
                        "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\">" +
                        "<Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"word/document.xml\"/>" +
                        "</Relationships>");
                    WriteEntry(oZip, "word/document.xml", oDocument.Declaration + oDocument.ToString(SaveOptions.DisableFormatting));
                }
                return oStream.ToArray();
            }
        }

        private static void WriteEntry(ZipArchive oZip, string sName, string sContent)
        {
            using (StreamWriter oWriter = new StreamWriter(oZip.CreateEntry(sName).Open(), new UTF8Encoding(false)))
            {
                oWriter.Write(sContent);
            }
        }

        private static List<string> DocxToText(byte[] abDocx)
        {
            List<string> cParagraphs = new List<string>();
            if (abDocx == null || abDocx.Length == 0)
                return cParagraphs;

            using (ZipArchive oZip = new ZipArchive(new MemoryStream(abDocx), ZipArchiveMode.Read))
            {
                ZipArchiveEntry oEntry = oZip.GetEntry("word/document.xml");
                if (oEntry == null)
                    return cParagraphs;
                XDocument oDocument;
                using (Stream oStream = oEntry.Open())
                {
                    oDocument = XDocument.Load(oStream);
                }
                foreach (XElement oParagraph in oDocument.Descendants(s_nsW + "p"))
                {
                    StringBuilder oLine = new StringBuilder();
                    foreach (XElement oElement in oParagraph.Descendants())
                    {
                        if (oElement.Name == s_nsW + "t")
                            oLine.Append(oElement.Value);
                        else if (oElement.Name == s_nsW + "tab")
                            oLine.Append('\t');
                        else if (oElement.Name == s_nsW + "br")
                            oLine.Append('\n');
                    }
                    cParagraphs.AddRange(oLine.ToString().Split('\n'));
                }
            }
            return cParagraphs;
        }

        #endregion

        #region PDF

        /// <summary>
        /// An A4 document in Helvetica, lines wrapped at the right margin, pages added as needed.
        /// Characters outside Latin-1 are written as '?'.
        /// </summary>
        private static byte[] TextToPdf(List<string> cParagraphs)
        {
            const double dMargin = 50;
            PdfDocumentBuilder oBuilder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont oFont = oBuilder.AddStandard14Font(Standard14Font.Helvetica);
            PdfPageBuilder oPage = oBuilder.AddPage(PageSize.A4);
            double dWidth = oPage.PageSize.Width - 2 * dMargin;
            double dLineHeight = c_dFontSize * 1.3;
            double dY = oPage.PageSize.Height - dMargin;

            foreach (string sParagraph in cParagraphs)
            {
                string sText = new string(sParagraph.Replace('\t', ' ').Select(c => c > 255 ? '?' : c).ToArray());
                foreach (string sLine in WrapLine(sText, dWidth))
                {
                    if (dY < dMargin)
                    {
                        oPage = oBuilder.AddPage(PageSize.A4);
                        dY = oPage.PageSize.Height - dMargin;
                    }
                    if (sLine.Length > 0)
                        oPage.AddText(sLine, c_dFontSize, new PdfPoint(dMargin, dY), oFont);
                    dY -= dLineHeight;
                }
            }
            return oBuilder.Build();
        }

        /// <summary>
        /// Breaks a line at spaces so that each piece fits the width, taking a Helvetica character
        /// as half the font size wide on average.
        /// </summary>
        private static List<string> WrapLine(string sText, double dWidth)
        {
            int icMax = Math.Max(1, (int)(dWidth / (c_dFontSize * 0.5)));
            List<string> cLines = new List<string>();
            string sRest = sText;
            while (sRest.Length > icMax)
            {
                int ixBreak = sRest.LastIndexOf(' ', icMax);
                if (ixBreak <= 0)
                    ixBreak = icMax;
                cLines.Add(sRest.Substring(0, ixBreak));
                sRest = sRest.Substring(ixBreak).TrimStart(' ');
            }
            cLines.Add(sRest);
            return cLines;
        }

        public static List<string> PdfToText(byte[] abPdf)
        {
            List<string> cParagraphs = new List<string>();
            if (abPdf == null || abPdf.Length == 0)
                return cParagraphs;

            using (PdfDocument oDocument = PdfDocument.Open(abPdf))
            {
                foreach (Page oPage in oDocument.GetPages())
                {
                    cParagraphs.AddRange(ContentOrderTextExtractor.GetText(oPage).Replace("\r\n", "\n").Split('\n'));
                }
            }
            return cParagraphs;
        }

        #endregion
    }
}
