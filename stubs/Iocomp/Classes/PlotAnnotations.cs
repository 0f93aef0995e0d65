// Stand-in for the Iocomp plot library's annotations: text, lines and arcs placed in axis units.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Iocomp.Classes
{
    public abstract class PlotAnnotationBase : PlotObject
    {
        // Pixel bounds from the last paint, for HitTest.
        internal RectangleF m_oLastBounds;

        public double X { get; set; }
        public double Y { get; set; }
        public string XAxisName { get; set; }
        public string YAxisName { get; set; }
        public PlotPen Pen { get; } = new PlotPen();

        /// <summary>True when the mouse event lies on the annotation as last drawn.</summary>
        public bool HitTest(MouseEventArgs e)
        {
            RectangleF oBounds = m_oLastBounds;
            oBounds.Inflate(3, 3);
            return oBounds.Contains(e.X, e.Y);
        }

        internal abstract void Draw(Graphics g, PlotAxis oXAxis, PlotAxis oYAxis);
    }

    public abstract class PlotAnnotationOutlineBase : PlotAnnotationBase
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public class PlotAnnotationLine : PlotAnnotationOutlineBase
    {
        public double Point1X { get { return X; } set { X = value; } }
        public double Point1Y { get { return Y; } set { Y = value; } }
        public double Point2X { get { return X + Width; } set { Width = value - X; } }
        public double Point2Y { get { return Y + Height; } set { Height = value - Y; } }

        internal override void Draw(Graphics g, PlotAxis oXAxis, PlotAxis oYAxis)
        {
            PointF o1 = new PointF(oXAxis.ValueToPixels(Point1X), oYAxis.ValueToPixels(Point1Y));
            PointF o2 = new PointF(oXAxis.ValueToPixels(Point2X), oYAxis.ValueToPixels(Point2Y));
            m_oLastBounds = RectangleF.FromLTRB(Math.Min(o1.X, o2.X), Math.Min(o1.Y, o2.Y), Math.Max(o1.X, o2.X), Math.Max(o1.Y, o2.Y));
            if (Pen.Draws)
                using (Pen oPen = Pen.CreatePen())
                    g.DrawLine(oPen, o1, o2);
        }
    }

    /// <summary>An arc of the ellipse in the box X, Y, Width, Height; angles in degrees.</summary>
    public class PlotAnnotationArc : PlotAnnotationOutlineBase
    {
        public double StartAngle { get; set; }
        public double SweepAngle { get; set; } = 360;

        internal override void Draw(Graphics g, PlotAxis oXAxis, PlotAxis oYAxis)
        {
            // X and Y are the centre, Width and Height the full size of the ellipse.
            float fX1 = oXAxis.ValueToPixels(X - Width / 2), fX2 = oXAxis.ValueToPixels(X + Width / 2);
            float fY1 = oYAxis.ValueToPixels(Y - Height / 2), fY2 = oYAxis.ValueToPixels(Y + Height / 2);
            m_oLastBounds = RectangleF.FromLTRB(Math.Min(fX1, fX2), Math.Min(fY1, fY2), Math.Max(fX1, fX2), Math.Max(fY1, fY2));
            if (m_oLastBounds.Width < 1 || m_oLastBounds.Height < 1 || !Pen.Draws)
                return;
            using (Pen oPen = Pen.CreatePen())
                g.DrawArc(oPen, m_oLastBounds, (float)-StartAngle, (float)-SweepAngle);
        }
    }

    public class PlotAnnotationText : PlotAnnotationBase
    {
        public string Text { get; set; } = string.Empty;
        public Font Font { get; set; } = new Font("Tahoma", 8.25F);
        public Color ForeColor { get; set; } = Color.Black;

        /// <summary>Text of a fixed size keeps its font size however the plot is scaled.</summary>
        public bool FixedSize { get; set; }

        internal override void Draw(Graphics g, PlotAxis oXAxis, PlotAxis oYAxis)
        {
            SizeF oSize = g.MeasureString(Text ?? string.Empty, Font);
            m_oLastBounds = new RectangleF(oXAxis.ValueToPixels(X), oYAxis.ValueToPixels(Y) - oSize.Height, oSize.Width, oSize.Height);
            using (Brush oBrush = new SolidBrush(ForeColor))
                g.DrawString(Text ?? string.Empty, Font, oBrush, m_oLastBounds.Location);
        }
    }

    public class PlotAnnotationBaseCollection : List<PlotAnnotationBase>
    {
    }
}
