// Stand-in for the O2S PDFView4NET form field: a field's name, value, tooltip, flags and widgets,
// read from and written to the field's dictionary in the PDF (through PDFsharp's object model).
// Check boxes give their state name ("Yes", "Off").
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFField
    {
        private const int c_iReadOnlyFlag = 1;
        private const int c_iNoExportFlag = 4;
        private const int c_iRadioFlag = 1 << 15;
        private const int c_iPushButtonFlag = 1 << 16;
        private const int c_iComboFlag = 1 << 17;

        protected PDFForm m_oForm;
        protected PdfDictionary m_oField;
        private PDFFieldWidgetCollection m_cWidgets;

        internal PDFField(PDFForm oForm, PdfDictionary oField)
        {
            m_oForm = oForm;
            m_oField = oField;
        }

        internal static PDFField Create(PDFForm oForm, PdfDictionary oField)
        {
            switch (TypeOf(oField))
            {
                case PDFFieldType.TextBox:
                    return new PDFTextBoxField(oForm, oField);
                case PDFFieldType.RadioButton:
                    return new PDFRadioButtonListField(oForm, oField);
                case PDFFieldType.CheckBox:
                    return new PDFCheckBoxField(oForm, oField);
                case PDFFieldType.ListBox:
                    return new PDFListBoxField(oForm, oField);
                case PDFFieldType.DropDownList:
                    return new PDFDropDownListField(oForm, oField);
            }
            return new PDFField(oForm, oField);
        }

        internal static PDFFieldType TypeOf(PdfDictionary oField)
        {
            string sType = oField.Elements.GetName("/FT");
            int iFlags = oField.Elements.GetInteger("/Ff");
            switch (sType)
            {
                case "/Tx":
                    return PDFFieldType.TextBox;
                case "/Btn":
                    if ((iFlags & c_iRadioFlag) != 0)
                        return PDFFieldType.RadioButton;
                    return (iFlags & c_iPushButtonFlag) != 0 ? PDFFieldType.PushButton : PDFFieldType.CheckBox;
                case "/Ch":
                    return (iFlags & c_iComboFlag) != 0 ? PDFFieldType.DropDownList : PDFFieldType.ListBox;
                case "/Sig":
                    return PDFFieldType.DigitalSignature;
            }
            return PDFFieldType.NoType;
        }

        internal virtual void Rebind(PdfDictionary oField)
        {
            m_oField = oField;
            if (m_cWidgets != null)
                m_cWidgets.Rebind();
        }

        internal PdfDictionary Dictionary
        {
            get { return m_oField; }
        }

        public PDFFieldType Type
        {
            get { return TypeOf(m_oField); }
        }

        public PDFForm Form
        {
            get { return m_oForm; }
        }

        public string Name
        {
            get { return FieldString("/T"); }
            set { m_oField.Elements.SetString("/T", value); }
        }

        /// <summary>The field's alternate name (/TU), shown as its tooltip.</summary>
        public string Tooltip
        {
            get { return FieldString("/TU"); }
            set
            {
                if (string.IsNullOrEmpty(value))
                    m_oField.Elements.Remove("/TU");
                else
                    m_oField.Elements.SetString("/TU", value);
            }
        }

        public bool ReadOnly
        {
            get { return GetFlag(c_iReadOnlyFlag); }
            set { SetFlag(c_iReadOnlyFlag, value); }
        }

        public bool NoExport
        {
            get { return GetFlag(c_iNoExportFlag); }
            set { SetFlag(c_iNoExportFlag, value); }
        }

        public PDFFieldWidgetCollection Widgets
        {
            get
            {
                if (m_cWidgets == null)
                    m_cWidgets = new PDFFieldWidgetCollection(this);
                return m_cWidgets;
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

        protected bool GetFlag(int iFlag)
        {
            return (m_oField.Elements.GetInteger("/Ff") & iFlag) != 0;
        }

        protected void SetFlag(int iFlag, bool bOn)
        {
            int iFlags = m_oField.Elements.GetInteger("/Ff");
            m_oField.Elements.SetInteger("/Ff", bOn ? iFlags | iFlag : iFlags & ~iFlag);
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
            m_oForm.AcroForm.Elements.SetBoolean("/NeedAppearances", true);
            m_oForm.NotifyChanged();
        }

        /// <summary>
        /// The name of a widget's "on" appearance (the one that is not "Off"), or null.
        /// </summary>
        internal static string OnStateName(PdfDictionary oWidget)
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
