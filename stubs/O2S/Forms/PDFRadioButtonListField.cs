// Stand-in for the O2S PDFView4NET radio button group: the selected button is the group's value,
// the name of that button's "on" appearance; "Off" or no value means none is checked.
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFRadioButtonListField : PDFField
    {
        internal PDFRadioButtonListField(PDFForm oForm, PdfDictionary oField)
            : base(oForm, oField)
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
            for (int i = 0; aKids != null && i < aKids.Elements.Count; i++)
            {
                PdfDictionary oKid = aKids.Elements.GetDictionary(i);
                if (oKid != null && OnStateName(oKid) != null)
                    oKid.Elements.SetName("/AS", OnStateName(oKid) == sState ? "/" + sState : "/Off");
            }
            m_oForm.AcroForm.Elements.SetBoolean("/NeedAppearances", true);
            m_oForm.NotifyChanged();
        }
    }
}
