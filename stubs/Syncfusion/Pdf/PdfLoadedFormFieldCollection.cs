// Stand-in for Syncfusion.Pdf.Parsing.PdfLoadedFormFieldCollection (Essential PDF): the terminal fields of a
// loaded form, in the order of the form's field tree; text fields are PdfLoadedTextBoxField.
using System.Collections.Generic;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Pdf.Parsing
{
	public class PdfLoadedFormFieldCollection
	{
		private List<PdfLoadedField> m_cFields = new List<PdfLoadedField>();

		internal PdfLoadedFormFieldCollection(PdfAcroForm oAcroForm)
		{
			Collect(oAcroForm, oAcroForm.Elements.GetArray("/Fields"), null);
		}

		public int Count
		{
			get { return m_cFields.Count; }
		}

		public PdfField this[int iIndex]
		{
			get { return m_cFields[iIndex]; }
		}

		internal List<PdfLoadedField> List
		{
			get { return m_cFields; }
		}

		private void Collect(PdfAcroForm oAcroForm, PdfArray aFields, string sInheritedType)
		{
			if (aFields == null)
				return;
			foreach (PdfItem oItem in aFields.Elements)
			{
				PdfDictionary oField = PdfLoadedField.Follow(oItem) as PdfDictionary;
				if (oField == null)
					continue;
				string sType = oField.Elements.ContainsKey("/FT") ? oField.Elements.GetName("/FT") : sInheritedType;
				PdfArray aKids = PdfLoadedField.Item(oField, "/Kids") as PdfArray;
				if (aKids != null && HasNamedKid(aKids))
				{
					Collect(oAcroForm, aKids, sType);
					continue;
				}
				// Only text fields get a class of their own here; Syncfusion also has check box,
				// combo box, list box, radio button, button and signature field classes.
				if (sType == "/Tx")
					m_cFields.Add(new PdfLoadedTextBoxField(oAcroForm, oField, aFields));
				else
					m_cFields.Add(new PdfLoadedField(oAcroForm, oField, aFields));
			}
		}

		private static bool HasNamedKid(PdfArray aKids)
		{
			foreach (PdfItem oKid in aKids.Elements)
			{
				PdfDictionary oDictionary = PdfLoadedField.Follow(oKid) as PdfDictionary;
				if (oDictionary != null && oDictionary.Elements.ContainsKey("/T"))
					return true;
			}
			return false;
		}
	}
}
