// Stand-in for the O2S PDFView4NET text box field.
using PdfSharp.Pdf;

namespace O2S.Components.PDFView4NET.Forms
{
    public class PDFTextBoxField : PDFField
    {
        internal PDFTextBoxField(PDFForm oForm, PdfDictionary oField)
            : base(oForm, oField)
        {
        }

        /// <summary>The field's text (its value).</summary>
        public string Text
        {
            get { return GetValueText(); }
            set { SetValueText(value ?? string.Empty); }
        }
    }
}
