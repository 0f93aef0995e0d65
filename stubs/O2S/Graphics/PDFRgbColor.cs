// Stand-in for the O2S PDFView4NET RGB colour.
using System.Drawing;

namespace O2S.Components.PDFView4NET.Graphics
{
    public class PDFRgbColor : PDFColor
    {
        private Color m_oColor;

        public PDFRgbColor(Color oColor)
        {
            m_oColor = oColor;
        }

        public override Color ToGdiColor()
        {
            return m_oColor;
        }
    }
}
