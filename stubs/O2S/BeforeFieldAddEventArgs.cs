// Stand-in for the O2S PDFView4NET BeforeFieldAddEventArgs: raised before the page view adds a
// field drawn by the user.
using System;

namespace O2S.Components.PDFView4NET
{
    public class BeforeFieldAddEventArgs : EventArgs
    {
    }
}
