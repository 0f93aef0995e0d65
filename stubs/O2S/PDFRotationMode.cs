// Stand-in for the O2S PDFView4NET rotation, in degrees.
namespace O2S.Components.PDFView4NET
{
    public enum PDFRotationMode
    {
        Rotate0Degrees = 0,
        Rotate90Degrees = 90,
        Rotate180Degrees = 180,
        Rotate270Degrees = 270
    }
}
