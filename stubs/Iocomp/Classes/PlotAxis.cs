// Stand-in for the Iocomp plot library's axes: value range, scale display, title, grid lines, docking and value/pixel mapping.
using System;
using System.Drawing;
using Iocomp.Types;

namespace Iocomp.Classes
{
    public class PlotGridLines
    {
        public bool Visible { get; set; }
        public PlotPen Major { get; } = new PlotPen { Color = Color.LightGray, Style = PlotPenStyle.Dot };
        public PlotPen Minor { get; } = new PlotPen { Color = Color.Gainsboro, Style = PlotPenStyle.Dot, Visible = false };
    }

    public class PlotAxisTracking
    {
        public bool Enabled { get; set; } = true;
        public PlotTrackingStyle Style { get; set; } = PlotTrackingStyle.ExpandCollapse;
    }

    public abstract class PlotAxis : PlotObject
    {
        private readonly ScaleRange m_oScaleRange = new ScaleRange();
        private ScaleType m_eScaleType = ScaleType.Linear;

        // Pixel extent along the axis, set by the plot's layout: start is the pixel of Min.
        internal float m_fPixelMin;
        internal float m_fPixelMax;
        internal Rectangle m_oBounds;

        protected PlotAxis()
        {
            m_oScaleRange.Changed += (s, e) => Invalidate();
        }

        public ScaleRange ScaleRange { get { return m_oScaleRange; } }
        public double Min { get { return m_oScaleRange.Min; } set { m_oScaleRange.Min = value; } }
        public double Span { get { return m_oScaleRange.Span; } set { m_oScaleRange.Span = value; } }
        public double Max { get { return m_oScaleRange.Max; } set { m_oScaleRange.Max = value; } }

        public ScaleType ScaleType
        {
            get { return m_eScaleType; }
            set { m_eScaleType = value; Invalidate(); }
        }

        public ScaleDisplayLinear ScaleDisplay { get; } = new ScaleDisplayLinear();

        /// <summary>The number format of the scale's labels.</summary>
        public TextFormatDouble TextFormatting { get { return ScaleDisplay.TextFormatting; } }
        public PlotTitle Title { get; } = new PlotTitle();
        public PlotGridLines GridLines { get; } = new PlotGridLines();
        public PlotAxisTracking Tracking { get; } = new PlotAxisTracking();
        public AlignmentQuadSide DockSide { get; set; }
        public int DockOrder { get; set; }
        public double DockMargin { get; set; }
        public bool DockForceStacking { get; set; }

        /// <summary>Raised when the right mouse button is pressed over the axis.</summary>
        public event System.Windows.Forms.MouseEventHandler MouseRight;

        internal void OnMouseRight(System.Windows.Forms.MouseEventArgs e)
        {
            if (MouseRight != null)
                MouseRight(this, e);
        }

        /// <summary>Start and stop of the axis along the data view, as fractions (0..1).</summary>
        public double DockStart { get; set; } = 0.0;
        public double DockStop { get; set; } = 1.0;

        public new string TitleText
        {
            get { return Title.Text; }
            set { Title.Text = value; }
        }

        internal abstract bool IsVertical { get; }

        /// <summary>Fraction (0..1) of the way from Min to Max.</summary>
        public double ValueToPercent(double dfValue)
        {
            if (m_eScaleType == ScaleType.Logarithmic && Min > 0 && Max > 0)
            {
                if (dfValue <= 0)
                    return double.NegativeInfinity;
                return (Math.Log10(dfValue) - Math.Log10(Min)) / (Math.Log10(Max) - Math.Log10(Min));
            }
            return Span == 0 ? 0 : (dfValue - Min) / Span;
        }

        internal double PercentToValue(double dfPercent)
        {
            if (m_eScaleType == ScaleType.Logarithmic && Min > 0 && Max > 0)
                return Math.Pow(10, Math.Log10(Min) + dfPercent * (Math.Log10(Max) - Math.Log10(Min)));
            return Min + dfPercent * Span;
        }

        public int ValueToPixels(double dfValue)
        {
            double dfPercent = ValueToPercent(dfValue);
            double dfPixel = m_fPixelMin + dfPercent * (m_fPixelMax - m_fPixelMin);
            return (int)Math.Round(Math.Max(-1e6, Math.Min(1e6, dfPixel)));
        }

        /// <summary>The axis value under the mouse.</summary>
        public double GetMouseValue(System.Windows.Forms.MouseEventArgs e)
        {
            return PixelsToValue(IsVertical ? e.Y : e.X);
        }

        public double PixelsToValue(int iPixel)
        {
            if (m_fPixelMax == m_fPixelMin)
                return Min;
            return PercentToValue((iPixel - m_fPixelMin) / (double)(m_fPixelMax - m_fPixelMin));
        }
    }

    public class PlotXAxis : PlotAxis
    {
        public PlotXAxis()
        {
            DockSide = AlignmentQuadSide.Bottom;
        }

        internal override bool IsVertical { get { return false; } }
    }

    public class PlotYAxis : PlotAxis
    {
        public PlotYAxis()
        {
            DockSide = AlignmentQuadSide.Left;
            Title.TextRotation = PlotAutoRotation.Rotated90;
        }

        internal override bool IsVertical { get { return true; } }
    }
}
