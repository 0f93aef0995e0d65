// Stand-in for the O2S PDFView4NET AfterAnnotationResizeEventArgs: raised after the user has
// resized a field widget in the page view.
using System;

namespace O2S.Components.PDFView4NET
{
    public class AfterAnnotationResizeEventArgs : EventArgs
    {
    }
}
