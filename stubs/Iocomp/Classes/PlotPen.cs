// Stand-in for the Iocomp plot library's pens, brushes, fills and markers.
using System.Drawing;
using System.Drawing.Drawing2D;
using Iocomp.Types;

namespace Iocomp.Classes
{
    public class PlotPen
    {
        public Color Color { get; set; } = Color.Black;
        public double Thickness { get; set; } = 1;
        public PlotPenStyle Style { get; set; } = PlotPenStyle.Solid;
        public bool Visible { get; set; } = true;

        public PlotPen Clone()
        {
            return (PlotPen)MemberwiseClone();
        }

        internal Pen CreatePen()
        {
            return CreatePen(Color);
        }

        internal Pen CreatePen(Color oColor)
        {
            Pen oPen = new Pen(oColor, (float)System.Math.Max(1.0, Thickness));
            switch (Style)
            {
                case PlotPenStyle.Dash: oPen.DashStyle = DashStyle.Dash; break;
                case PlotPenStyle.Dot: oPen.DashStyle = DashStyle.Dot; break;
                case PlotPenStyle.DashDot: oPen.DashStyle = DashStyle.DashDot; break;
                case PlotPenStyle.DashDotDot: oPen.DashStyle = DashStyle.DashDotDot; break;
            }
            return oPen;
        }

        internal bool Draws
        {
            get { return Visible && Style != PlotPenStyle.Clear; }
        }
    }

    public class PlotBrush
    {
        public bool Visible { get; set; } = true;
        public Color SolidColor { get; set; } = Color.White;
        public Color GradientStartColor { get; set; } = Color.White;
        public Color GradientStopColor { get; set; } = Color.White;
    }

    public class PlotFill
    {
        public bool Visible { get; set; } = true;
        public PlotBrush Brush { get; } = new PlotBrush();
        public PlotPen Pen { get; } = new PlotPen();
    }

    public class PlotMarker
    {
        public bool Visible { get; set; }
        public int Size { get; set; } = 3;
        public PlotMarkerStyle Style { get; set; } = PlotMarkerStyle.Circle;
        public Color ForeColor { get; set; } = Color.Black;
        public PlotFill Fill { get; } = new PlotFill { Visible = true };

        /// <summary>Draws the marker at the pixel: outlined with the fill pen, filled with the fill brush when the fill shows.</summary>
        internal void Draw(Graphics g, float x, float y)
        {
            float r = Size;
            bool bFill = Fill.Visible && Fill.Brush.Visible;
            using (Pen oPen = new Pen(Fill.Pen.Color))
            using (Brush oBrush = new SolidBrush(Fill.Brush.SolidColor))
            {
                switch (Style)
                {
                    case PlotMarkerStyle.Square:
                        if (bFill) g.FillRectangle(oBrush, x - r, y - r, 2 * r, 2 * r);
                        else g.DrawRectangle(oPen, x - r, y - r, 2 * r, 2 * r);
                        break;
                    case PlotMarkerStyle.Diamond:
                    case PlotMarkerStyle.TriangleUp:
                    case PlotMarkerStyle.TriangleDown:
                        PointF[] aoPoints = Style == PlotMarkerStyle.Diamond
                            ? new[] { new PointF(x, y - r), new PointF(x + r, y), new PointF(x, y + r), new PointF(x - r, y) }
                            : Style == PlotMarkerStyle.TriangleUp
                                ? new[] { new PointF(x, y - r), new PointF(x + r, y + r), new PointF(x - r, y + r) }
                                : new[] { new PointF(x, y + r), new PointF(x + r, y - r), new PointF(x - r, y - r) };
                        if (bFill) g.FillPolygon(oBrush, aoPoints);
                        else g.DrawPolygon(oPen, aoPoints);
                        break;
                    case PlotMarkerStyle.Plus:
                        g.DrawLine(oPen, x - r, y, x + r, y);
                        g.DrawLine(oPen, x, y - r, x, y + r);
                        break;
                    case PlotMarkerStyle.X:
                        g.DrawLine(oPen, x - r, y - r, x + r, y + r);
                        g.DrawLine(oPen, x - r, y + r, x + r, y - r);
                        break;
                    case PlotMarkerStyle.Star:
                    case PlotMarkerStyle.Star4:
                    case PlotMarkerStyle.Star5:
                        g.DrawLine(oPen, x - r, y, x + r, y);
                        g.DrawLine(oPen, x, y - r, x, y + r);
                        g.DrawLine(oPen, x - r, y - r, x + r, y + r);
                        g.DrawLine(oPen, x - r, y + r, x + r, y - r);
                        break;
                    default:
                        if (bFill) g.FillEllipse(oBrush, x - r, y - r, 2 * r, 2 * r);
                        else g.DrawEllipse(oPen, x - r, y - r, 2 * r, 2 * r);
                        break;
                }
            }
        }
    }
}
