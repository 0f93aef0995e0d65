// Stand-in for the O2S PDFView4NET text box widget: adds the text alignment (/Q).
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFTextBoxWidget : PDFFieldWidget
    {
        internal PDFTextBoxWidget(PDFField oField, PdfDictionary oWidget)
            : base(oField, oWidget)
        {
        }

        public PDFFieldTextAlign Align
        {
            get
            {
                if (m_oWidget.Elements.ContainsKey("/Q"))
                    return (PDFFieldTextAlign)m_oWidget.Elements.GetInteger("/Q");
                return (PDFFieldTextAlign)Field.Dictionary.Elements.GetInteger("/Q");
            }
            set { m_oWidget.Elements.SetInteger("/Q", (int)value); Changed(); }
        }
    }
}
