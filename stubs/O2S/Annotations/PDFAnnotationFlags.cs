// Stand-in for the O2S PDFView4NET annotation flags (the PDF /F bits).
using System;

namespace O2S.Components.PDFView4NET.Annotations
{
    [Flags]
    public enum PDFAnnotationFlags
    {
        Locked = 128
    }
}
