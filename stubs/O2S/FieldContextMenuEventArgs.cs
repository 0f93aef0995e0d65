// Stand-in for the O2S PDFView4NET FieldContextMenuEventArgs: the widget right-clicked and the
// mouse position in the page view's client coordinates.
using System;
using System.Drawing;
using O2S.Components.PDFView4NET.Forms;

namespace O2S.Components.PDFView4NET
{
    public class FieldContextMenuEventArgs : EventArgs
    {
        private PDFFieldWidget m_oFieldWidget;
        private Point m_oMousePosition;

        public FieldContextMenuEventArgs(PDFFieldWidget oFieldWidget, Point oMousePosition)
        {
            m_oFieldWidget = oFieldWidget;
            m_oMousePosition = oMousePosition;
        }

        public PDFFieldWidget FieldWidget
        {
            get { return m_oFieldWidget; }
        }

        public Point MousePosition
        {
            get { return m_oMousePosition; }
        }
    }
}
