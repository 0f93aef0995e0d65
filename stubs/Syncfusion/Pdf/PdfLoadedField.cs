// Stand-in for Syncfusion.Pdf.Parsing.PdfLoadedField (Essential PDF): a field of a loaded form, held on
// its dictionary in the PDF (the raw entries, through PDFsharp's object model).
using System.Collections.Generic;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.Advanced;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Pdf.Parsing
{
	public class PdfLoadedField : PdfField
	{
		protected PdfAcroForm m_oAcroForm;
		protected PdfDictionary m_oField;
		private PdfArray m_aParent;

		internal PdfLoadedField(PdfAcroForm oAcroForm, PdfDictionary oField, PdfArray aParent)
		{
			m_oAcroForm = oAcroForm;
			m_oField = oField;
			m_aParent = aParent;
		}

		public override string Name
		{
			get
			{
				PdfString oName = Item(m_oField, "/T") as PdfString;
				return oName != null ? oName.Value : string.Empty;
			}
		}

		/// <summary>The field's widgets: its kids, or the field itself when it is its own widget.</summary>
		internal IEnumerable<PdfDictionary> Widgets
		{
			get
			{
				PdfArray aKids = Item(m_oField, "/Kids") as PdfArray;
				if (aKids == null)
				{
					yield return m_oField;
					yield break;
				}
				foreach (PdfItem oKid in aKids.Elements)
				{
					PdfDictionary oWidget = Follow(oKid) as PdfDictionary;
					if (oWidget != null)
						yield return oWidget;
				}
			}
		}

		/// <summary>Draws the field's value into the pages of its widgets, then takes the field and its widgets out.</summary>
		internal void DoFlatten()
		{
			foreach (PdfDictionary oWidget in new List<PdfDictionary>(Widgets))
			{
				PdfPage oPage = PageOf(oWidget);
				if (oPage == null)
					continue;
				DrawValue(oPage, oWidget);
				RemoveObject(oPage.Elements.GetArray("/Annots"), oWidget);
			}
			RemoveObject(m_aParent, m_oField);
		}

		/// <summary>Writes the field's value as page content at its widget.</summary>
		internal virtual void DrawValue(PdfPage oPage, PdfDictionary oWidget)
		{
		}

		private PdfPage PageOf(PdfDictionary oWidget)
		{
			PdfDocument oDocument = m_oAcroForm.Owner;
			PdfReference oPageRef = oWidget.Elements["/P"] as PdfReference;
			foreach (PdfPage oPage in oDocument.Pages)
			{
				if (oPageRef != null ? oPage.Reference == oPageRef : IndexOf(oPage.Elements.GetArray("/Annots"), oWidget) >= 0)
					return oPage;
			}
			return null;
		}

		internal static PdfItem Follow(PdfItem oItem)
		{
			PdfReference oReference = oItem as PdfReference;
			return oReference != null ? oReference.Value : oItem;
		}

		internal static PdfItem Item(PdfDictionary oDictionary, string sKey)
		{
			return Follow(oDictionary.Elements[sKey]);
		}

		private static int IndexOf(PdfArray aArray, PdfObject oObject)
		{
			for (int i = 0; aArray != null && i < aArray.Elements.Count; i++)
			{
				if (aArray.Elements[i] == oObject || Follow(aArray.Elements[i]) == oObject)
					return i;
			}
			return -1;
		}

		private static void RemoveObject(PdfArray aArray, PdfObject oObject)
		{
			int iIndex = IndexOf(aArray, oObject);
			if (iIndex >= 0)
				aArray.Elements.RemoveAt(iIndex);
		}
	}
}
