// Stand-in for the O2S PDFView4NET form field: a field's name, value and read-only flag, read
// from and written to the field's dictionary in the PDF (through PDFsharp's object model).
// Check boxes give their state name ("Yes", "Off").
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.AcroForms;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFField
    {
        private const int c_iReadOnlyFlag = 1;
        private const int c_iRadioFlag = 1 << 15;

        protected PdfAcroForm m_oAcroForm;
        protected PdfDictionary m_oField;

        internal PDFField(PdfAcroForm oAcroForm, PdfDictionary oField)
        {
            m_oAcroForm = oAcroForm;
            m_oField = oField;
        }

        internal static PDFField Create(PdfAcroForm oAcroForm, PdfDictionary oField)
        {
            string sType = oField.Elements.GetName("/FT");
            if (sType == "/Tx")
                return new PDFTextBoxField(oAcroForm, oField);
            if (sType == "/Btn" && (oField.Elements.GetInteger("/Ff") & c_iRadioFlag) != 0)
                return new PDFRadioButtonListField(oAcroForm, oField);
            return new PDFField(oAcroForm, oField);
        }

        public string Name
        {
            get { return FieldString("/T"); }
        }

        public bool ReadOnly
        {
            get { return (m_oField.Elements.GetInteger("/Ff") & c_iReadOnlyFlag) != 0; }
            set
            {
                int iFlags = m_oField.Elements.GetInteger("/Ff");
                m_oField.Elements.SetInteger("/Ff", value ? iFlags | c_iReadOnlyFlag : iFlags & ~c_iReadOnlyFlag);
            }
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

        /// <summary>
        /// The entry of the field's dictionary, an indirect one followed to its object.
        /// </summary>
        private PdfItem Item(string sKey)
        {
            PdfItem oItem = m_oField.Elements[sKey];
            PdfReference oReference = oItem as PdfReference;
            return oReference != null ? oReference.Value : oItem;
        }

        private string FieldString(string sKey)
        {
            PdfString oString = Item(sKey) as PdfString;
            return oString != null ? oString.Value : string.Empty;
        }

        protected string GetValueText()
        {
            PdfItem oValue = Item("/V");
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
            if (m_oField.Elements.GetName("/FT") == "/Btn")
            {
                // A check box is on under the name of its "on" appearance; any other value
                // turns it off.
                string sOn = OnStateName(m_oField);
                string sState = sOn != null && sValue == sOn ? sOn : "Off";
                m_oField.Elements.SetName("/V", "/" + sState);
                if (m_oField.Elements.ContainsKey("/AP"))
                    m_oField.Elements.SetName("/AS", "/" + sState);
            }
            else
            {
                m_oField.Elements.SetString("/V", sValue);
            }
            // Viewers redraw the changed fields from their values.
            m_oAcroForm.Elements.SetBoolean("/NeedAppearances", true);
        }

        /// <summary>
        /// The name of a widget's "on" appearance (the one that is not "Off"), or null.
        /// </summary>
        protected static string OnStateName(PdfDictionary oWidget)
        {
            PdfDictionary oAppearances = oWidget.Elements.GetDictionary("/AP");
            PdfDictionary oNormal = oAppearances != null ? oAppearances.Elements.GetDictionary("/N") : null;
            if (oNormal == null)
                return null;
            foreach (string sKey in oNormal.Elements.Keys)
            {
                if (sKey != "/Off")
                    return sKey.TrimStart('/');
            }
            return null;
        }
    }
}
