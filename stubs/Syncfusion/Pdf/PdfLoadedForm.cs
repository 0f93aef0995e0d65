// Stand-in for Syncfusion.Pdf.Parsing.PdfLoadedForm (Essential PDF): the interactive form of a loaded document.
using PdfSharp.Pdf.AcroForms;

namespace Syncfusion.Pdf.Parsing
{
	public class PdfLoadedForm
	{
		private PdfAcroForm m_oAcroForm;
		private PdfLoadedFormFieldCollection m_cFields;

		internal PdfLoadedForm(PdfAcroForm oAcroForm)
		{
			m_oAcroForm = oAcroForm;
			m_cFields = new PdfLoadedFormFieldCollection(oAcroForm);
		}

		public PdfLoadedFormFieldCollection Fields
		{
			get { return m_cFields; }
		}

		internal void FlattenFields()
		{
			foreach (PdfLoadedField oField in m_cFields.List)
			{
				if (oField.Flatten)
					oField.DoFlatten();
			}
		}
	}
}
