// Stand-in for the O2S PDFView4NET document: loads a PDF, exposes its form fields and saves it
// back, the PDF work being done by PDFsharp.
using System.IO;
using O2S.Components.PDFView4NET.Forms;
using PdfSharp.Pdf.IO;

namespace O2S.Components.PDFView4NET
{
    public class PDFDocument
    {
        private PdfSharp.Pdf.PdfDocument m_oDocument;
        private PDFForm m_oForm;

        /// <summary>The document's form, or null when it has none.</summary>
        public PDFForm Form
        {
            get { return m_oForm; }
        }

        public void Load(string sPath)
        {
            using (FileStream oStream = File.OpenRead(sPath))
            {
                Load(oStream);
            }
        }

        public void Load(Stream oStream)
        {
            m_oDocument = PdfReader.Open(oStream, PdfDocumentOpenMode.Modify);
            m_oForm = m_oDocument.AcroForm != null ? new PDFForm(m_oDocument.AcroForm) : null;
        }

        public void Save(Stream oStream)
        {
            m_oDocument.Save(oStream, false);
        }
    }
}
