// Stand-in for the O2S PDFView4NET radio button group: the selected button is the group's value,
// the name of that button's "on" appearance; "Off" or no value means none is checked.
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFRadioButtonListField : PDFField
    {
        internal PDFRadioButtonListField(PdfAcroForm oAcroForm, PdfAcroField oField)
            : base(oAcroForm, oField)
        {
        }

        public bool Checked
        {
            get
            {
                string sValue = GetValueText();
                return sValue.Length > 0 && sValue != "Off";
            }
        }

        public string SelectedValue
        {
            get { return Checked ? GetValueText() : string.Empty; }
            set { SetValueText(value); }
        }

        protected override void SetValueText(string sValue)
        {
            string sState = string.IsNullOrEmpty(sValue) ? "Off" : sValue;
            m_oField.Elements.SetName("/V", "/" + sState);
            // Each button shows its "on" appearance only when it carries the selected name.
            PdfArray aKids = m_oField.Elements.GetArray("/Kids");
            if (aKids != null)
            {
                for (int i = 0; i < aKids.Elements.Count; i++)
                {
                    PdfDictionary oKid = aKids.Elements.GetDictionary(i);
                    PdfDictionary oAppearances = oKid != null ? oKid.Elements.GetDictionary("/AP") : null;
                    PdfDictionary oNormal = oAppearances != null ? oAppearances.Elements.GetDictionary("/N") : null;
                    if (oNormal == null)
                        continue;
                    oKid.Elements.SetName("/AS", oNormal.Elements.ContainsKey("/" + sState) ? "/" + sState : "/Off");
                }
            }
        }
    }
}
