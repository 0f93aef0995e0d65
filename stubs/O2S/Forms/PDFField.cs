// Stand-in for the O2S PDFView4NET form field: a field's name, value and read-only flag, read
// from and written to the PDF through PDFsharp. Check boxes give their state name ("Yes", "Off").
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFField
    {
        protected PdfAcroForm m_oAcroForm;
        protected PdfAcroField m_oField;

        internal PDFField(PdfAcroForm oAcroForm, PdfAcroField oField)
        {
            m_oAcroForm = oAcroForm;
            m_oField = oField;
        }

        internal static PDFField Create(PdfAcroForm oAcroForm, PdfAcroField oField)
        {
            if (oField is PdfTextField)
                return new PDFTextBoxField(oAcroForm, oField);
            if (oField is PdfRadioButtonField)
                return new PDFRadioButtonListField(oAcroForm, oField);
            return new PDFField(oAcroForm, oField);
        }

        public string Name
        {
            get { return m_oField.Name; }
        }

        public bool ReadOnly
        {
            get { return m_oField.ReadOnly; }
            set { m_oField.ReadOnly = value; }
        }

        /// <summary>
        /// The field's value as text: a string value as it stands, a name value without its
        /// slash, an empty string when the field has no value.
        /// </summary>
        public object Value
        {
            get { return GetValueText(); }
            set { SetValueText(value == null ? string.Empty : value.ToString()); }
        }

        protected string GetValueText()
        {
            PdfItem oValue = m_oField.Elements.GetObject("/V");
            PdfString oString = oValue as PdfString;
            if (oString != null)
                return oString.Value;
            PdfName oName = oValue as PdfName;
            if (oName != null)
                return oName.Value.TrimStart('/');
            return string.Empty;
        }

        protected virtual void SetValueText(string sValue)
        {
            PdfCheckBoxField oCheckBox = m_oField as PdfCheckBoxField;
            if (oCheckBox != null)
            {
                // Any value other than the checked state's name clears the box.
                oCheckBox.Checked = sValue == oCheckBox.CheckedName.TrimStart('/');
            }
            else
            {
                m_oField.Elements.SetString("/V", sValue);
            }
            // Viewers redraw the changed fields from their values.
            m_oAcroForm.Elements.SetBoolean("/NeedAppearances", true);
        }
    }
}
