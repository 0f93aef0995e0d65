// Stand-in for the O2S PDFView4NET font base: size and style.
namespace O2S.Components.PDFView4NET.Graphics.Fonts
{
    public abstract class PDFFontBase
    {
        public double Size { get; set; }

        public bool Bold { get; set; }

        public bool Italic { get; set; }
    }
}
