// Stand-in for the Iocomp plot library's data channels: traces, bars, and their data points, drawn with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Iocomp.Types;

namespace Iocomp.Classes
{
    public class PlotDataPoint
    {
        public double X { get; set; }
        public double Y { get; set; }
        public bool Empty { get; set; }
        public bool Null { get; set; }

        private PlotPen m_oTrace;
        internal PlotPen m_oChannelTrace;

        /// <summary>
        /// Pen for the segment that starts at this point: the channel's own until one is set; a
        /// set pen is used when the channel draws custom point attributes.
        /// </summary>
        public PlotPen Trace
        {
            get { return m_oTrace ?? m_oChannelTrace; }
            set { m_oTrace = value; }
        }

        internal bool HasOwnTrace { get { return m_oTrace != null; } }
    }

    public abstract class PlotChannelBase : PlotObject
    {
        private readonly List<PlotDataPoint> m_cPoints = new List<PlotDataPoint>();
        private PlotXAxis m_oXAxis;
        private PlotYAxis m_oYAxis;
        private Color m_oColor = Color.Red;

        public string XAxisName { get; set; }
        public string YAxisName { get; set; }
        public string LegendName { get; set; }
        public bool VisibleInLegend { get; set; } = true;

        /// <summary>Raised when the user clicks on the channel's trace.</summary>
        public event EventHandler Click;

        internal void OnClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
        public bool SendXAxisTrackingData { get; set; } = true;
        public bool SendYAxisTrackingData { get; set; } = true;
        public PlotClippingStyle ClippingStyle { get; set; } = PlotClippingStyle.Scale;
        public PlotFill Fill { get; } = new PlotFill { Visible = false };

        public virtual Color Color
        {
            get { return m_oColor; }
            set { m_oColor = value; Invalidate(); }
        }

        public PlotXAxis XAxis
        {
            get { return m_oXAxis ?? (Plot == null ? null : Plot.XAxes.Find(XAxisName)); }
            set { m_oXAxis = value; XAxisName = value == null ? null : value.Name; }
        }

        public PlotYAxis YAxis
        {
            get { return m_oYAxis ?? (Plot == null ? null : Plot.YAxes.Find(YAxisName)); }
            set { m_oYAxis = value; YAxisName = value == null ? null : value.Name; }
        }

        public int Count { get { return m_cPoints.Count; } }

        public int Capacity
        {
            get { return m_cPoints.Capacity; }
            set { if (value >= m_cPoints.Count) m_cPoints.Capacity = value; }
        }

        public PlotDataPoint this[int ix] { get { return m_cPoints[ix]; } }

        /// <summary>The extent of the points that hold a value.</summary>
        public double XMin { get { return Extent(o => o.X, true); } }
        public double XMax { get { return Extent(o => o.X, false); } }
        public double YMin { get { return Extent(o => o.Y, true); } }
        public double YMax { get { return Extent(o => o.Y, false); } }

        private double Extent(Func<PlotDataPoint, double> fnValue, bool bMin)
        {
            double dfResult = bMin ? double.MaxValue : double.MinValue;
            foreach (PlotDataPoint oPoint in m_cPoints)
            {
                if (oPoint.Empty || oPoint.Null)
                    continue;
                dfResult = bMin ? Math.Min(dfResult, fnValue(oPoint)) : Math.Max(dfResult, fnValue(oPoint));
            }
            return dfResult;
        }

        public void RemoveAt(int ix)
        {
            m_cPoints.RemoveAt(ix);
            Invalidate();
        }

        public void Clear()
        {
            m_cPoints.Clear();
            Invalidate();
        }

        public int AddXY(double dfX, double dfY)
        {
            m_cPoints.Add(new PlotDataPoint { X = dfX, Y = dfY, m_oChannelTrace = ChannelTrace });
            Invalidate();
            return m_cPoints.Count - 1;
        }

        /// <summary>A point with an X position and no value: the trace shows a gap there.</summary>
        public int AddEmpty(double dfX)
        {
            m_cPoints.Add(new PlotDataPoint { X = dfX, Empty = true });
            return m_cPoints.Count - 1;
        }

        /// <summary>Ends the current segment at X; nothing is drawn from it on.</summary>
        public int AddNull(double dfX)
        {
            m_cPoints.Add(new PlotDataPoint { X = dfX, Null = true });
            return m_cPoints.Count - 1;
        }

        public void AddDataArray(double[] adfX, double[] adfY)
        {
            for (int i = 0; i < adfX.Length; i++)
                m_cPoints.Add(new PlotDataPoint { X = adfX[i], Y = adfY[i] });
            Invalidate();
        }

        /// <summary>Index of the point whose X is nearest the value, or -1 with no points.</summary>
        public int CalculateXValueNearestIndex(double dfX)
        {
            int ixBest = -1;
            double dfBest = double.MaxValue;
            for (int i = 0; i < m_cPoints.Count; i++)
            {
                double dfDist = Math.Abs(m_cPoints[i].X - dfX);
                if (dfDist < dfBest)
                {
                    dfBest = dfDist;
                    ixBest = i;
                }
            }
            return ixBest;
        }

        internal List<PlotDataPoint> Points { get { return m_cPoints; } }

        internal virtual PlotPen ChannelTrace { get { return null; } }

        internal abstract void Draw(Graphics g, PlotXAxis oXAxis, PlotYAxis oYAxis);
    }

    public class PlotChannelTrace : PlotChannelBase
    {
        public PlotPen Trace { get; } = new PlotPen { Thickness = 1, Color = Color.Red };
        public PlotMarker Markers { get; } = new PlotMarker();
        public bool DrawCustomDataPointAttributes { get; set; }

        /// <summary>Above this many points the markers are not drawn; 0 draws them always.</summary>
        public int MarkersTurnOffLimit { get; set; }

        /// <summary>The channel's colour is its trace's and its markers' colour.</summary>
        public override Color Color
        {
            get { return base.Color; }
            set
            {
                base.Color = value;
                Trace.Color = value;
                Markers.Fill.Pen.Color = value;
                Markers.Fill.Brush.SolidColor = value;
            }
        }

        internal override PlotPen ChannelTrace { get { return Trace; } }

        internal override void Draw(Graphics g, PlotXAxis oXAxis, PlotYAxis oYAxis)
        {
            List<PlotDataPoint> cPoints = Points;
            if (cPoints.Count == 0)
                return;

            if (Trace.Draws)
            {
                using (Pen oPen = Trace.CreatePen())
                {
                    List<PointF> cRun = new List<PointF>();
                    for (int i = 0; i < cPoints.Count; i++)
                    {
                        PlotDataPoint oPoint = cPoints[i];
                        if (oPoint.Empty || oPoint.Null)
                        {
                            DrawRun(g, oPen, cRun);
                            cRun.Clear();
                            continue;
                        }
                        PointF oPixel = new PointF(oXAxis.ValueToPixels(oPoint.X), oYAxis.ValueToPixels(oPoint.Y));
                        if (DrawCustomDataPointAttributes && oPoint.HasOwnTrace && i + 1 < cPoints.Count && !cPoints[i + 1].Empty)
                        {
                            // The point's own pen draws the segment to the next point.
                            DrawRun(g, oPen, cRun);
                            cRun.Clear();
                            PlotDataPoint oNext = cPoints[i + 1];
                            double dfNextY = oNext.Null ? oPoint.Y : oNext.Y;
                            using (Pen oPointPen = oPoint.Trace.CreatePen())
                                g.DrawLine(oPointPen, oPixel, new PointF(oXAxis.ValueToPixels(oNext.X), oYAxis.ValueToPixels(dfNextY)));
                        }
                        cRun.Add(oPixel);
                    }
                    DrawRun(g, oPen, cRun);
                }
            }

            if (Markers.Visible && (MarkersTurnOffLimit <= 0 || cPoints.Count <= MarkersTurnOffLimit))
            {
                foreach (PlotDataPoint oPoint in cPoints)
                {
                    if (oPoint.Empty || oPoint.Null)
                        continue;
                    Markers.Draw(g, oXAxis.ValueToPixels(oPoint.X), oYAxis.ValueToPixels(oPoint.Y));
                }
            }
        }

        /// <summary>
        /// Draws a run of connected points. Long runs are reduced to the low and high pixel of each
        /// pixel column, which draws the same picture.
        /// </summary>
        private static void DrawRun(Graphics g, Pen oPen, List<PointF> cRun)
        {
            if (cRun.Count == 1)
            {
                g.FillRectangle(new SolidBrush(oPen.Color), cRun[0].X, cRun[0].Y, 1, 1);
                return;
            }
            if (cRun.Count < 2)
                return;

            List<PointF> cDraw = cRun;
            if (cRun.Count > 2000)
            {
                cDraw = new List<PointF>();
                int ix = 0;
                while (ix < cRun.Count)
                {
                    int iColumn = (int)cRun[ix].X;
                    PointF oFirst = cRun[ix], oLow = cRun[ix], oHigh = cRun[ix], oLast = cRun[ix];
                    while (ix < cRun.Count && (int)cRun[ix].X == iColumn)
                    {
                        if (cRun[ix].Y < oLow.Y) oLow = cRun[ix];
                        if (cRun[ix].Y > oHigh.Y) oHigh = cRun[ix];
                        oLast = cRun[ix];
                        ix++;
                    }
                    cDraw.Add(oFirst);
                    cDraw.Add(oLow);
                    cDraw.Add(oHigh);
                    cDraw.Add(oLast);
                }
            }
            g.DrawLines(oPen, cDraw.ToArray());
        }
    }

    public class PlotChannelTraceXY : PlotChannelTrace
    {
    }

    /// <summary>A trace drawn as steps: each value holds until the next point.</summary>
    public class PlotChannelDifferential : PlotChannelTrace
    {
        internal override void Draw(Graphics g, PlotXAxis oXAxis, PlotYAxis oYAxis)
        {
            List<PlotDataPoint> cPoints = Points;
            using (Pen oPen = Trace.CreatePen())
            {
                for (int i = 0; i + 1 < cPoints.Count; i++)
                {
                    PlotDataPoint oPoint = cPoints[i];
                    if (oPoint.Empty || oPoint.Null)
                        continue;
                    float fY = oYAxis.ValueToPixels(oPoint.Y);
                    float fX1 = oXAxis.ValueToPixels(oPoint.X);
                    float fX2 = oXAxis.ValueToPixels(cPoints[i + 1].X);
                    g.DrawLine(oPen, fX1, fY, fX2, fY);
                    if (!cPoints[i + 1].Empty && !cPoints[i + 1].Null)
                        g.DrawLine(oPen, fX2, fY, fX2, oYAxis.ValueToPixels(cPoints[i + 1].Y));
                }
            }
        }
    }

    /// <summary>A trace through its points, smoothed by a cardinal spline.</summary>
    public class PlotChannelCubicSpline : PlotChannelTrace
    {
        internal override void Draw(Graphics g, PlotXAxis oXAxis, PlotYAxis oYAxis)
        {
            List<PointF> cPixels = new List<PointF>();
            foreach (PlotDataPoint oPoint in Points)
            {
                if (!oPoint.Empty && !oPoint.Null)
                    cPixels.Add(new PointF(oXAxis.ValueToPixels(oPoint.X), oYAxis.ValueToPixels(oPoint.Y)));
            }
            if (cPixels.Count < 2)
                return;
            using (Pen oPen = Trace.CreatePen())
                g.DrawCurve(oPen, cPixels.ToArray());
        }
    }

    /// <summary>Bars from the Y axis's zero (or its minimum) up to each value; Width is in X units.</summary>
    public class PlotChannelBar : PlotChannelBase
    {
        public double Width { get; set; } = 1;

        internal override void Draw(Graphics g, PlotXAxis oXAxis, PlotYAxis oYAxis)
        {
            double dfBase = (oYAxis.Min <= 0 && oYAxis.Max >= 0) ? 0 : oYAxis.Min;
            float fBase = oYAxis.ValueToPixels(dfBase);
            using (Brush oBrush = new SolidBrush(Fill.Visible ? Fill.Brush.SolidColor : Color))
            using (Pen oPen = new Pen(Color))
            {
                foreach (PlotDataPoint oPoint in Points)
                {
                    if (oPoint.Empty || oPoint.Null)
                        continue;
                    float fLeft = oXAxis.ValueToPixels(oPoint.X - Width / 2);
                    float fRight = oXAxis.ValueToPixels(oPoint.X + Width / 2);
                    float fTop = oYAxis.ValueToPixels(oPoint.Y);
                    RectangleF oBar = RectangleF.FromLTRB(Math.Min(fLeft, fRight), Math.Min(fTop, fBase), Math.Max(fLeft, fRight), Math.Max(fTop, fBase));
                    oBar.Width = Math.Max(1, oBar.Width);
                    g.FillRectangle(oBrush, oBar);
                    g.DrawRectangle(oPen, oBar.X, oBar.Y, oBar.Width, oBar.Height);
                }
            }
        }
    }
}
