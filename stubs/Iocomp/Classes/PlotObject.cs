// Stand-in for the Iocomp plot library: the base of every item a Plot holds (axes, channels, limits, labels, cursors).
using System;
using Iocomp.Instrumentation.Plotting;

namespace Iocomp.Classes
{
    public abstract class PlotObject
    {
        private bool m_bVisible = true;

        public string Name { get; set; }
        public string TitleText { get; set; }
        public bool Enabled { get; set; } = true;
        public bool CanFocus { get; set; } = true;
        public bool UserCanEdit { get; set; } = true;
        public bool ContextMenuEnabled { get; set; } = true;
        public bool ControlKeyToggleEnabled { get; set; } = true;
        public int Layer { get; set; } = 50;

        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; Invalidate(); }
        }

        /// <summary>The plot this item was added to, or null.</summary>
        public Plot Plot { get; internal set; }

        protected void Invalidate()
        {
            if (Plot != null)
                Plot.Invalidate();
        }
    }

    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs(string sPropertyName, object oValue)
        {
            Name = sPropertyName;
            Value = oValue;
        }

        public string Name { get; private set; }
        public object Value { get; private set; }
    }

    public class PlotDataViewZoomBoxEventArgs : EventArgs
    {
        public PlotDataViewZoomBoxEventArgs(System.Drawing.Rectangle oBox)
        {
            Box = oBox;
        }

        public System.Drawing.Rectangle Box { get; private set; }
    }
}
