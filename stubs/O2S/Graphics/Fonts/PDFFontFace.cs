// Stand-in for the O2S PDFView4NET standard font faces.
namespace O2S.Components.PDFView4NET.Graphics.Fonts
{
    public enum PDFFontFace
    {
        Helvetica,
        CourierNew,
        TimesRoman
    }
}
