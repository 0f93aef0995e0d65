// Stand-in for the O2S PDFView4NET standard (Type 1) font: a face of the standard 14 fonts, in
// bold and/or italic, under its PDF base font name.
namespace O2S.Components.PDFView4NET.Graphics.Fonts
{
    public class PDFFont : PDFFontBase
    {
        private PDFFontFace m_eFace;

        public PDFFont(PDFFontFace eFace, double dSize)
        {
            m_eFace = eFace;
            Size = dSize;
        }

        public PDFFontFace Face
        {
            get { return m_eFace; }
        }

        /// <summary>The standard base font name, e.g. Helvetica-BoldOblique or Times-Italic.</summary>
        internal string BaseFont
        {
            get
            {
                if (m_eFace == PDFFontFace.TimesRoman)
                    return Bold ? (Italic ? "Times-BoldItalic" : "Times-Bold") : (Italic ? "Times-Italic" : "Times-Roman");
                string sName = m_eFace == PDFFontFace.CourierNew ? "Courier" : "Helvetica";
                if (!Bold && !Italic)
                    return sName;
                return sName + "-" + (Bold ? "Bold" : string.Empty) + (Italic ? "Oblique" : string.Empty);
            }
        }

        internal static PDFFont FromBaseFont(string sBaseFont, double dSize)
        {
            PDFFontFace eFace = PDFFontFace.Helvetica;
            if (sBaseFont.StartsWith("Cour"))
                eFace = PDFFontFace.CourierNew;
            else if (sBaseFont.StartsWith("Times") || sBaseFont.StartsWith("TiRo"))
                eFace = PDFFontFace.TimesRoman;
            PDFFont oFont = new PDFFont(eFace, dSize);
            oFont.Bold = sBaseFont.Contains("Bold");
            oFont.Italic = sBaseFont.Contains("Italic") || sBaseFont.Contains("Oblique");
            return oFont;
        }
    }
}
