/*
 * Builds a one-page fillable PDF in memory, loads it into a PdfStep holding one data entry item,
 * and checks three cases of whether a form text field's text passes for the item's data type.
 * Volts holds a number, Remark holds plain text, and each is checked as Double or Text.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using O2S.Components.PDFView4NET;
using Obsaro.F6.Model;
using Xunit;

namespace Obsaro.Tests.F6Model
{
    public class PdfStepTests
    {
        [Theory]
        [InlineData("Volts", EDataEntryData.Double, true)]
        [InlineData("Remark", EDataEntryData.Double, false)]
        [InlineData("Remark", EDataEntryData.Text, true)]
        public void ATextFieldOfANumericItemMustHoldANumber(string sField, EDataEntryData eType, bool bValid)
        {
            PdfStep oStep = new PdfStep();
            oStep.Document = new PDFDocument();
            oStep.Document.Load(new MemoryStream(MakeForm(new Dictionary<string, string> { { "Volts", "12.5" }, { "Remark", "looks fine" } })));
            oStep.AddItem(new DataEntryItem { Label = sField, DataType = eType });

            // 12.5 parses as a number, so Volts passes as Double. Remark's text does not, so it
            // passes only as Text.
            Assert.Equal(bValid, oStep.ValidateTextBoxField(oStep.FindPdfFieldByName(sField)));
        }

        /// <summary>
        /// A one-page PDF whose form holds a text field per entry, filled with its value.
        /// </summary>
        private static byte[] MakeForm(Dictionary<string, string> cFields)
        {
            List<string> cObjects = new List<string>();
            List<string> cRefs = new List<string>();
            foreach (KeyValuePair<string, string> kv in cFields)
            {
                // Each field is a widget annotation whose /P points at the page, which is object
                // 3.
                cObjects.Add(string.Format("<< /Type /Annot /Subtype /Widget /FT /Tx /T ({0}) /V ({1}) /Rect [50 700 200 720] /P 3 0 R >>", kv.Key, kv.Value));
                // Field objects come after catalog, pages and page, so the k-th field added
                // becomes object k + 3.
                cRefs.Add((cObjects.Count + 3) + " 0 R");
            }
            string sRefs = string.Join(" ", cRefs);
            // The three structural objects are inserted first, so they become objects 1 to 3 as
            // the references already built assume.
            cObjects.InsertRange(0, new[]
            {
                "<< /Type /Catalog /Pages 2 0 R /AcroForm << /Fields [" + sRefs + "] >> >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Annots [" + sRefs + "] >>",
            });

            StringBuilder oPdf = new StringBuilder("%PDF-1.4\n");
            List<int> cOffsets = new List<int>();
            for (int i = 0; i < cObjects.Count; i++)
            {
                // Each object's offset is recorded before it is written, for the cross-reference
                // table.
                cOffsets.Add(oPdf.Length);
                oPdf.AppendFormat("{0} 0 obj\n{1}\nendobj\n", i + 1, cObjects[i]);
            }
            int iXref = oPdf.Length;
            // Entry 0 is the free-list head that PDF requires; the size counts it, hence Count +
            // 1.
            oPdf.AppendFormat("xref\n0 {0}\n0000000000 65535 f \n", cObjects.Count + 1);
            foreach (int iOffset in cOffsets)
                oPdf.AppendFormat("{0:D10} 00000 n \n", iOffset);
            // startxref holds the offset of the xref keyword, so a reader can locate the table.
            oPdf.AppendFormat("trailer\n<< /Size {0} /Root 1 0 R >>\nstartxref\n{1}\n%%EOF\n", cObjects.Count + 1, iXref);
            return Encoding.ASCII.GetBytes(oPdf.ToString());
        }
    }
}
