/*
 * Round-trips notes through RtfHelper between plain text, RTF, DOCX and PDF. The tests check that
 * the PDFs start with %PDF and that paragraphs, escaped braces and non-ASCII characters survive as
 * RTF.
 */
using System.Text;
using Obsaro.Util;
using Xunit;

namespace Obsaro.Tests.Core
{
    public class RtfHelperTests
    {
        [Fact]
        public void NotesKeepTheirParagraphsThroughDocxAndPdf()
        {
            byte[] abDocx = RtfHelper.StringToNotes("Relay checked\nBreaker {open}");
            byte[] abPdf = RtfHelper.DocxToPdf(abDocx);

            Assert.Equal("%PDF", Encoding.ASCII.GetString(abPdf, 0, 4));
            // Braces come back escaped, and every line ends with \par, the last one included.
            Assert.Contains("Relay checked\\par Breaker \\{open\\}\\par", RtfHelper.PdfToRtf(abPdf));
        }

        [Fact]
        public void TextIsAddedToNotesInTheirOwnFormat()
        {
            byte[] abPdf = RtfHelper.RtfToPdf(@"{\rtf1\ansi{\fonttbl{\f0 Arial;}}\f0 middle\par}");

            // AppendTextToRtf runs first and PrependTextToNotes runs on its result, giving the
            // order first, middle, last.
            byte[] abNotes = RtfHelper.PrependTextToNotes("first", RtfHelper.AppendTextToRtf("last", abPdf));

            Assert.Equal("%PDF", Encoding.ASCII.GetString(abNotes, 0, 4));
            Assert.Contains("first\\par middle\\par last\\par", RtfHelper.PdfToRtf(abNotes));
        }

        [Fact]
        public void RtfEscapesAndSkippedGroupsAreRead()
        {
            string sRtf = @"{\rtf1\ansi{\fonttbl{\f0 Arial;}}{\*\generator x;}\f0 Caf\'e9\tab \u8364?5\par}";

            string sBack = RtfHelper.DocxToRtf(RtfHelper.RtfToDocx(sRtf));

            Assert.Contains(@"Caf\u233?\tab \u8364?5\par", sBack);
        }
    }
}
