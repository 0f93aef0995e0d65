// Stand-in for the O2S PDFView4NET radio button: one button (widget) of a radio button group, with the value the
// group takes when it is selected (the name of its "on" appearance).
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFRadioButtonItem : PDFFieldWidget
    {
        internal PDFRadioButtonItem(PDFField oField, PdfDictionary oWidget)
            : base(oField, oWidget)
        {
        }

        /// <summary>The group's value when this button is selected; null when the button has no "on" appearance.</summary>
        public string ExportValue
        {
            get { return PDFField.OnStateName(Dictionary); }
        }
    }
}
