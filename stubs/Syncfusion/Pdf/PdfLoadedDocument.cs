// Stand-in for Syncfusion.Pdf.Parsing.PdfLoadedDocument (Essential PDF): an existing PDF opened from a
// stream, its pages and form, saved to a file with its flattened fields drawn into the pages. The PDF work
// is done by PDFsharp.
using System.IO;
using PdfSharp.Pdf.IO;

namespace Syncfusion.Pdf.Parsing
{
	public class PdfLoadedDocument
	{
		private PdfSharp.Pdf.PdfDocument m_oDocument;
		private PdfLoadedForm m_oForm;
		private PdfLoadedPageCollection m_cPages;

		public PdfLoadedDocument(Stream oStream)
		{
			MemoryStream oFile = new MemoryStream();
			oStream.CopyTo(oFile);
			oFile.Position = 0;
			m_oDocument = PdfReader.Open(oFile, PdfDocumentOpenMode.Modify);
			m_oForm = m_oDocument.AcroForm != null ? new PdfLoadedForm(m_oDocument.AcroForm) : null;
			m_cPages = new PdfLoadedPageCollection(m_oDocument);
		}

		public PdfLoadedForm Form
		{
			get { return m_oForm; }
		}

		public PdfLoadedPageCollection Pages
		{
			get { return m_cPages; }
		}

		public void Save(string sPath)
		{
			m_cPages.Flush();
			if (m_oForm != null)
				m_oForm.FlattenFields();
			m_oDocument.Save(sPath);
		}

		public void Close(bool bCompletely)
		{
			m_cPages.Flush();
			m_oDocument.Dispose();
		}
	}
}
