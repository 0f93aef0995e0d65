// Stand-in for Syncfusion.Pdf.Parsing.PdfLoadedPageCollection (Essential PDF): the pages of a loaded document.
using System.Collections.Generic;

namespace Syncfusion.Pdf.Parsing
{
	public class PdfLoadedPageCollection
	{
		private PdfSharp.Pdf.PdfDocument m_oDocument;
		private Dictionary<int, PdfPageBase> m_oPages = new Dictionary<int, PdfPageBase>();

		internal PdfLoadedPageCollection(PdfSharp.Pdf.PdfDocument oDocument)
		{
			m_oDocument = oDocument;
		}

		public int Count
		{
			get { return m_oDocument.PageCount; }
		}

		public PdfPageBase this[int iIndex]
		{
			get
			{
				PdfPageBase oPage;
				if (!m_oPages.TryGetValue(iIndex, out oPage))
				{
					oPage = new PdfPageBase(m_oDocument.Pages[iIndex]);
					m_oPages[iIndex] = oPage;
				}
				return oPage;
			}
		}

		/// <summary>Ends the drawing on the pages, so their content goes into the file.</summary>
		internal void Flush()
		{
			foreach (PdfPageBase oPage in m_oPages.Values)
				oPage.Flush();
		}
	}
}
