// Stand-in for the Iocomp plot control (Iocomp.Instrumentation.Plotting.Plot): a Windows Forms control that lays out
// its axes, labels and legend, and paints grid lines, channels, limit lines, annotations and data cursors with GDI+.
// Limit lines and cursors that the user may edit are dragged with the left mouse button.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Iocomp.Classes;
using Iocomp.Types;

namespace Iocomp.Instrumentation.Plotting
{
    public class PlotBorder
    {
        public int Margin { get; set; }
        public BorderStyleControl Style { get; set; } = BorderStyleControl.None;
        public int ThicknessDesired { get; set; }
    }

    /// <summary>The plot toolbar's commands that the suite calls.</summary>
    public class PlotToolBarAdapter
    {
        private readonly Plot m_oPlot;

        internal PlotToolBarAdapter(Plot oPlot)
        {
            m_oPlot = oPlot;
        }

        /// <summary>Puts a picture of the plot on the clipboard.</summary>
        public void DoButtonClickCopyPicture()
        {
            using (Bitmap oBitmap = m_oPlot.GetBitmap())
                Clipboard.SetImage(oBitmap);
        }
    }

    public class Plot : Control
    {
        private int m_icLoading;
        private Rectangle m_oDataRect;
        private PlotObject m_oDragItem;
        private RotationQuad m_eRotation = RotationQuad.X000;

        public Plot()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.White;
            Channels = new PlotObjectCollection<PlotChannelBase>(this);
            XAxes = new PlotObjectCollection<PlotXAxis>(this);
            YAxes = new PlotObjectCollection<PlotYAxis>(this);
            Limits = new PlotObjectCollection<PlotLimitBase>(this);
            Labels = new PlotObjectCollection<PlotLabelBase>(this);
            Legends = new PlotObjectCollection<PlotLegend>(this);
            DataCursors = new PlotObjectCollection<PlotDataCursorXY>(this);
            DataViews = new PlotObjectCollection<PlotDataView>(this);
            Annotations = new PlotObjectCollection<PlotAnnotationBase>(this);
        }

        public PlotObjectCollection<PlotChannelBase> Channels { get; private set; }
        public PlotObjectCollection<PlotXAxis> XAxes { get; private set; }
        public PlotObjectCollection<PlotYAxis> YAxes { get; private set; }
        public PlotObjectCollection<PlotLimitBase> Limits { get; private set; }
        public PlotObjectCollection<PlotLabelBase> Labels { get; private set; }
        public PlotObjectCollection<PlotLegend> Legends { get; private set; }
        public PlotObjectCollection<PlotDataCursorXY> DataCursors { get; private set; }
        public PlotObjectCollection<PlotDataView> DataViews { get; private set; }
        public PlotObjectCollection<PlotAnnotationBase> Annotations { get; private set; }
        public PlotBorder Border { get; } = new PlotBorder();
        public PlotToolBarAdapter ToolBarAdapter { get { return new PlotToolBarAdapter(this); } }

        /// <summary>
        /// Turns the whole plot: X090 draws it a quarter turn clockwise, so the X axis runs down
        /// the left side.
        /// </summary>
        public RotationQuad Rotation
        {
            get { return m_eRotation; }
            set { m_eRotation = value; Invalidate(); }
        }
        public Color DefaultGridLineColor { get; set; } = Color.LightGray;

        /// <summary>The data area in client pixels as of the last layout.</summary>
        public Rectangle DataViewBounds { get { return m_oDataRect; } }

        public void LoadingBegin()
        {
            m_icLoading++;
        }

        public void LoadingEnd()
        {
            if (m_icLoading > 0)
                m_icLoading--;
            Invalidate();
        }

        public void BeginUpdate()
        {
            LoadingBegin();
        }

        public void EndUpdate()
        {
            LoadingEnd();
        }

        public void ReCalcLayout()
        {
            using (Graphics g = CreateGraphics())
                Layout(g, ClientRectangle);
            Invalidate();
        }

        public void UpdateAll()
        {
            Refresh();
        }

        public void ClearAllData()
        {
            foreach (PlotChannelBase oChannel in Channels)
                oChannel.Clear();
        }

        public Metafile GetMetaFile()
        {
            using (Graphics gRef = CreateGraphics())
            {
                IntPtr hdc = gRef.GetHdc();
                Metafile oMeta;
                try
                {
                    oMeta = new Metafile(hdc, new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height)), MetafileFrameUnit.Pixel);
                }
                finally
                {
                    gRef.ReleaseHdc(hdc);
                }
                using (Graphics g = Graphics.FromImage(oMeta))
                    PaintPlot(g, new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height)));
                return oMeta;
            }
        }

        /// <summary>Draws the whole plot into a bitmap of the control's size.</summary>
        public Bitmap GetBitmap()
        {
            bool bTurned = m_eRotation == RotationQuad.X090 || m_eRotation == RotationQuad.X270;
            int iWidth = Math.Max(1, bTurned ? Height : Width), iHeight = Math.Max(1, bTurned ? Width : Height);
            Bitmap oBitmap = new Bitmap(iWidth, iHeight);
            using (Graphics g = Graphics.FromImage(oBitmap))
                PaintPlot(g, new Rectangle(0, 0, iWidth, iHeight));
            switch (m_eRotation)
            {
                case RotationQuad.X090: oBitmap.RotateFlip(RotateFlipType.Rotate90FlipNone); break;
                case RotationQuad.X180: oBitmap.RotateFlip(RotateFlipType.Rotate180FlipNone); break;
                case RotationQuad.X270: oBitmap.RotateFlip(RotateFlipType.Rotate270FlipNone); break;
            }
            return oBitmap;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (m_icLoading > 0)
                return;
            if (m_eRotation == RotationQuad.X000)
            {
                PaintPlot(e.Graphics, ClientRectangle);
                return;
            }
            using (Bitmap oBitmap = GetBitmap())
                e.Graphics.DrawImage(oBitmap, 0, 0);
        }

        #region Layout

        private const int GAP = 4;

        private float AxisThickness(Graphics g, PlotAxis oAxis)
        {
            if (!oAxis.Visible)
                return 0;
            float fThick = 0;
            if (oAxis.ScaleDisplay.Visible)
            {
                fThick += oAxis.ScaleDisplay.TickMajor.Length + 2;
                Font oFont = oAxis.ScaleDisplay.TickMajor.Font;
                if (oAxis.IsVertical)
                {
                    object oMinWidth = oAxis.ScaleDisplay.TextWidthMinValue;
                    string sWidest = oMinWidth is string ? (string)oMinWidth : new string('0', oMinWidth == null ? 0 : Convert.ToInt32(oMinWidth));
                    foreach (ScaleTickBase oTick in oAxis.ScaleDisplay.GenerateTicks(oAxis.Min, oAxis.Max, oAxis.ScaleType, 200))
                    {
                        ScaleTickLabel oLabel = oTick as ScaleTickLabel;
                        if (oLabel != null && oLabel.Text != null && oLabel.Text.Length > sWidest.Length)
                            sWidest = oLabel.Text;
                    }
                    fThick += g.MeasureString(sWidest.Length > 0 ? sWidest : "0", oFont).Width;
                }
                else
                    fThick += oFont.GetHeight(g);
            }
            if (oAxis.Title.Visible && !string.IsNullOrEmpty(oAxis.Title.Text))
                fThick += oAxis.Title.Font.GetHeight(g) + 2;
            return fThick + GAP;
        }

        private float LegendWidth(Graphics g)
        {
            PlotLegend oLegend = Legends.Count > 0 ? Legends[0] : null;
            if (oLegend == null || !oLegend.Visible)
                return 0;
            float fWidth = 0;
            foreach (PlotChannelBase oChannel in LegendChannels())
                fWidth = Math.Max(fWidth, g.MeasureString(oChannel.TitleText ?? oChannel.Name ?? string.Empty, oLegend.Font).Width);
            return fWidth > 0 ? fWidth + 24 : 0;
        }

        private IEnumerable<PlotChannelBase> LegendChannels()
        {
            return Channels.Where(o => o.Visible && o.VisibleInLegend);
        }

        /// <summary>
        /// Top labels go above everything, the legend on the right, left labels and Y axes on the
        /// left, X axes below; the rest is the data view. Y axes share one column and are placed
        /// along it by their DockStart and DockStop fractions.
        /// </summary>
        private void Layout(Graphics g, Rectangle oBounds)
        {
            Rectangle oRest = oBounds;
            oRest.Inflate(-GAP, -GAP);

            foreach (PlotLabelBase oLabel in Labels.Where(o => o.Visible && (o.DockStyle == PlotDockStyleAll.Top || o.DockStyle == PlotDockStyleAll.TopLeft)))
            {
                int iHeight = (int)Math.Ceiling(oLabel.Font.GetHeight(g) * Math.Max(1, oLabel.TextLines.Length));
                oRest.Y += iHeight;
                oRest.Height -= iHeight;
            }

            int iLegend = (int)Math.Ceiling(LegendWidth(g));
            oRest.Width -= iLegend;

            float fLeftLabels = 0;
            foreach (PlotLabelBase oLabel in Labels.Where(o => o.Visible && o.DockStyle == PlotDockStyleAll.Left))
                fLeftLabels = Math.Max(fLeftLabels, oLabel.Font.GetHeight(g) * Math.Max(1, oLabel.TextLines.Length) + GAP);

            float fYAxes = 0;
            foreach (PlotYAxis oAxis in YAxes)
                fYAxes = Math.Max(fYAxes, AxisThickness(g, oAxis));

            float fXAxes = 0;
            foreach (PlotXAxis oAxis in XAxes.OrderBy(o => o.DockOrder))
                fXAxes += AxisThickness(g, oAxis);

            int iLeft = (int)Math.Ceiling(fLeftLabels + fYAxes);
            m_oDataRect = new Rectangle(oRest.Left + iLeft, oRest.Top, Math.Max(10, oRest.Width - iLeft - GAP), Math.Max(10, oRest.Height - (int)Math.Ceiling(fXAxes)));

            foreach (PlotYAxis oAxis in YAxes)
            {
                float fTop = m_oDataRect.Top + (float)(oAxis.DockStart * m_oDataRect.Height);
                float fBottom = m_oDataRect.Top + (float)(oAxis.DockStop * m_oDataRect.Height);
                oAxis.m_fPixelMin = fBottom;
                oAxis.m_fPixelMax = fTop;
                oAxis.m_oBounds = Rectangle.Round(RectangleF.FromLTRB(m_oDataRect.Left - fYAxes, fTop, m_oDataRect.Left, fBottom));
            }

            float fY = m_oDataRect.Bottom;
            foreach (PlotXAxis oAxis in XAxes.OrderBy(o => o.DockOrder))
            {
                float fThick = AxisThickness(g, oAxis);
                oAxis.m_fPixelMin = m_oDataRect.Left + (float)(oAxis.DockStart * m_oDataRect.Width);
                oAxis.m_fPixelMax = m_oDataRect.Left + (float)(oAxis.DockStop * m_oDataRect.Width);
                oAxis.m_oBounds = Rectangle.Round(RectangleF.FromLTRB(oAxis.m_fPixelMin, fY, oAxis.m_fPixelMax, fY + fThick));
                fY += fThick;
            }
        }

        #endregion

        #region Painting

        private void PaintPlot(Graphics g, Rectangle oBounds)
        {
            g.SmoothingMode = SmoothingMode.None;
            using (Brush oBack = new SolidBrush(BackColor))
                g.FillRectangle(oBack, oBounds);

            Layout(g, oBounds);

            PlotDataView oView = DataViews.Count > 0 ? DataViews[0] : null;
            Color oInside = oView != null && oView.FillInside.Visible ? oView.FillInside.Brush.SolidColor : Color.White;
            using (Brush oBrush = new SolidBrush(oInside))
                g.FillRectangle(oBrush, m_oDataRect);

            PaintLabels(g, oBounds);

            foreach (PlotXAxis oAxis in XAxes)
                PaintAxis(g, oAxis);
            foreach (PlotYAxis oAxis in YAxes)
                PaintAxis(g, oAxis);

            // Items lower in Layer draw first.
            List<KeyValuePair<int, Action>> cDraws = new List<KeyValuePair<int, Action>>();
            foreach (PlotChannelBase oChannel in Channels)
            {
                PlotChannelBase oItem = oChannel;
                if (oItem.Visible)
                    cDraws.Add(new KeyValuePair<int, Action>(oItem.Layer, () => PaintChannel(g, oItem)));
            }
            foreach (PlotLimitBase oLimit in Limits)
            {
                PlotLimitBase oItem = oLimit;
                if (oItem.Visible)
                    cDraws.Add(new KeyValuePair<int, Action>(oItem.Layer, () => PaintLimit(g, oItem)));
            }
            foreach (PlotAnnotationBase oAnnotation in Annotations)
            {
                PlotAnnotationBase oItem = oAnnotation;
                if (oItem.Visible)
                    cDraws.Add(new KeyValuePair<int, Action>(oItem.Layer, () => PaintAnnotation(g, oItem)));
            }
            foreach (KeyValuePair<int, Action> oDraw in cDraws.OrderBy(o => o.Key))
                oDraw.Value();

            foreach (PlotDataCursorXY oCursor in DataCursors)
            {
                if (oCursor.Visible)
                    PaintCursor(g, oCursor);
            }

            if (oView != null && oView.Border.Draws)
                using (Pen oPen = oView.Border.CreatePen())
                    g.DrawRectangle(oPen, m_oDataRect);

            PaintLegend(g);

            if (Border.Style != BorderStyleControl.None)
                ControlPaint.DrawBorder3D(g, oBounds, Border.Style == BorderStyleControl.Raised ? Border3DStyle.Raised : Border3DStyle.Sunken);
        }

        private void PaintLabels(Graphics g, Rectangle oBounds)
        {
            float fTop = oBounds.Top + GAP;
            float fLeft = oBounds.Left + GAP;
            foreach (PlotLabelBase oLabel in Labels)
            {
                if (!oLabel.Visible || oLabel.TextLines.Length == 0)
                    continue;
                float fLine = oLabel.Font.GetHeight(g);
                using (Brush oBrush = new SolidBrush(oLabel.ForeColor))
                {
                    if (oLabel.DockStyle == PlotDockStyleAll.Left)
                    {
                        // Rotated text, centred along its stretch of the left side.
                        float fTopY = m_oDataRect.Top + (float)(oLabel.DockStart * m_oDataRect.Height);
                        float fBottomY = m_oDataRect.Top + (float)(oLabel.DockStop * m_oDataRect.Height);
                        GraphicsState oState = g.Save();
                        g.TranslateTransform(fLeft, (fTopY + fBottomY) / 2);
                        g.RotateTransform(-90);
                        for (int i = 0; i < oLabel.TextLines.Length; i++)
                        {
                            string sLine = oLabel.TextLines[i] ?? string.Empty;
                            float fWidth = g.MeasureString(sLine, oLabel.Font).Width;
                            g.DrawString(sLine, oLabel.Font, oBrush, -fWidth / 2, i * fLine);
                        }
                        g.Restore(oState);
                    }
                    else if (oLabel.DockStyle == PlotDockStyleAll.Top || oLabel.DockStyle == PlotDockStyleAll.TopLeft)
                    {
                        foreach (string sLine in oLabel.TextLines)
                        {
                            float fWidth = g.MeasureString(sLine ?? string.Empty, oLabel.Font).Width;
                            float fX = oLabel.DockStyle == PlotDockStyleAll.TopLeft ? fLeft : m_oDataRect.Left + (m_oDataRect.Width - fWidth) / 2;
                            g.DrawString(sLine ?? string.Empty, oLabel.Font, oBrush, fX, fTop);
                            fTop += fLine;
                        }
                    }
                }
            }
        }

        private void PaintAxis(Graphics g, PlotAxis oAxis)
        {
            if (!oAxis.Visible && !oAxis.GridLines.Visible)
                return;

            bool bVertical = oAxis.IsVertical;
            Rectangle oBox = oAxis.m_oBounds;
            float fLength = Math.Abs(oAxis.m_fPixelMax - oAxis.m_fPixelMin);
            List<ScaleTickBase> cTicks = oAxis.ScaleDisplay.GenerateTicks(oAxis.Min, oAxis.Max, oAxis.ScaleType, fLength);
            ScaleDisplayLinear oScale = oAxis.ScaleDisplay;

            if (oAxis.GridLines.Visible)
            {
                foreach (ScaleTickBase oTick in cTicks)
                {
                    PlotPen oGridPen = oTick is ScaleTickLabel ? oAxis.GridLines.Major : oAxis.GridLines.Minor;
                    if (!oTick.Visible || !oGridPen.Draws || !InRange(oAxis, oTick.Value))
                        continue;
                    float fPos = oAxis.ValueToPixels(oTick.Value);
                    using (Pen oPen = oGridPen.CreatePen())
                    {
                        if (bVertical)
                            g.DrawLine(oPen, m_oDataRect.Left, fPos, m_oDataRect.Right, fPos);
                        else
                            g.DrawLine(oPen, fPos, m_oDataRect.Top, fPos, m_oDataRect.Bottom);
                    }
                }
            }

            if (!oAxis.Visible)
                return;

            using (Pen oAxisPen = new Pen(ForeColor))
            using (Brush oText = new SolidBrush(ForeColor))
            {
                if (bVertical)
                    g.DrawLine(oAxisPen, oBox.Right, oAxis.m_fPixelMax, oBox.Right, oAxis.m_fPixelMin);
                else
                    g.DrawLine(oAxisPen, oAxis.m_fPixelMin, oBox.Top, oAxis.m_fPixelMax, oBox.Top);

                if (oScale.Visible)
                {
                    Font oFont = oScale.TickMajor.Font;
                    foreach (ScaleTickBase oTick in cTicks)
                    {
                        if (!oTick.Visible || !InRange(oAxis, oTick.Value))
                            continue;
                        float fPos = oAxis.ValueToPixels(oTick.Value);
                        int iLen = oTick is ScaleTickLabel ? oScale.TickMajor.Length : oScale.TickMinor.Length;
                        if (bVertical)
                            g.DrawLine(oAxisPen, oBox.Right - iLen, fPos, oBox.Right, fPos);
                        else
                            g.DrawLine(oAxisPen, fPos, oBox.Top, fPos, oBox.Top + iLen);

                        ScaleTickLabel oLabel = oTick as ScaleTickLabel;
                        if (oLabel == null || string.IsNullOrEmpty(oLabel.Text))
                            continue;
                        SizeF oSize = g.MeasureString(oLabel.Text, oFont);
                        using (Brush oLabelBrush = new SolidBrush(oLabel.ForeColor))
                        {
                            if (bVertical)
                            {
                                float fY = Math.Max(oAxis.m_fPixelMax, Math.Min(oAxis.m_fPixelMin - oSize.Height, fPos - oSize.Height / 2));
                                g.DrawString(oLabel.Text, oFont, oLabelBrush, oBox.Right - oScale.TickMajor.Length - 2 - oSize.Width, fY);
                            }
                            else
                                g.DrawString(oLabel.Text, oFont, oLabelBrush, fPos - oSize.Width / 2, oBox.Top + oScale.TickMajor.Length + 1);
                        }
                    }
                }

                if (oAxis.Title.Visible && !string.IsNullOrEmpty(oAxis.Title.Text))
                {
                    Font oFont = oAxis.Title.Font;
                    SizeF oSize = g.MeasureString(oAxis.Title.Text, oFont);
                    using (Brush oTitleBrush = new SolidBrush(oAxis.Title.ForeColor))
                    {
                        if (bVertical)
                        {
                            GraphicsState oState = g.Save();
                            g.TranslateTransform(oBox.Left, (oAxis.m_fPixelMin + oAxis.m_fPixelMax) / 2);
                            g.RotateTransform(-90);
                            g.DrawString(oAxis.Title.Text, oFont, oTitleBrush, -oSize.Width / 2, 0);
                            g.Restore(oState);
                        }
                        else
                            g.DrawString(oAxis.Title.Text, oFont, oTitleBrush, (oAxis.m_fPixelMin + oAxis.m_fPixelMax - oSize.Width) / 2, oBox.Bottom - oSize.Height - GAP);
                    }
                }
            }
        }

        private static bool InRange(PlotAxis oAxis, double dfValue)
        {
            double dfEps = Math.Abs(oAxis.Span) * 1e-9;
            return dfValue >= Math.Min(oAxis.Min, oAxis.Max) - dfEps && dfValue <= Math.Max(oAxis.Min, oAxis.Max) + dfEps;
        }

        /// <summary>The clip area of an item: the data view across, its Y axis's stretch down.</summary>
        private RectangleF ClipFor(PlotYAxis oYAxis)
        {
            if (oYAxis == null)
                return m_oDataRect;
            return RectangleF.FromLTRB(m_oDataRect.Left, oYAxis.m_fPixelMax, m_oDataRect.Right, oYAxis.m_fPixelMin + 1);
        }

        private void PaintChannel(Graphics g, PlotChannelBase oChannel)
        {
            PlotXAxis oXAxis = oChannel.XAxis;
            PlotYAxis oYAxis = oChannel.YAxis;
            if (oXAxis == null || oYAxis == null)
                return;
            GraphicsState oState = g.Save();
            if (oChannel.ClippingStyle != PlotClippingStyle.None)
                g.SetClip(ClipFor(oYAxis));
            oChannel.Draw(g, oXAxis, oYAxis);
            g.Restore(oState);
        }

        private void PaintLimit(Graphics g, PlotLimitBase oLimit)
        {
            if (!oLimit.Line.Draws)
                return;
            using (Pen oPen = oLimit.Line.CreatePen())
            {
                PlotLimitLineX oLineX = oLimit as PlotLimitLineX;
                if (oLineX != null)
                {
                    PlotXAxis oXAxis = XAxes.Find(oLimit.XAxisName);
                    if (oXAxis == null || !InRange(oXAxis, oLineX.XReference))
                        return;
                    float fX = oXAxis.ValueToPixels(oLineX.XReference);
                    g.DrawLine(oPen, fX, m_oDataRect.Top, fX, m_oDataRect.Bottom);
                    return;
                }
                PlotLimitLineY oLineY = (PlotLimitLineY)oLimit;
                PlotYAxis oYAxis = YAxes.Find(oLimit.YAxisName);
                if (oYAxis == null || !InRange(oYAxis, oLineY.YReference))
                    return;
                float fY = oYAxis.ValueToPixels(oLineY.YReference);
                g.DrawLine(oPen, m_oDataRect.Left, fY, m_oDataRect.Right, fY);
            }
        }

        private void PaintAnnotation(Graphics g, PlotAnnotationBase oAnnotation)
        {
            PlotXAxis oXAxis = XAxes.Find(oAnnotation.XAxisName);
            PlotYAxis oYAxis = YAxes.Find(oAnnotation.YAxisName);
            if (oXAxis == null || oYAxis == null)
                return;
            GraphicsState oState = g.Save();
            g.SetClip(m_oDataRect);
            oAnnotation.Draw(g, oXAxis, oYAxis);
            g.Restore(oState);
        }

        private void PaintCursor(Graphics g, PlotDataCursorXY oCursor)
        {
            PlotXAxis oXAxis = XAxes.Find(oCursor.XAxisName);
            PlotYAxis oYAxis = YAxes.Find(oCursor.YAxisName);
            if (oXAxis == null || oYAxis == null || !oCursor.Line.Draws)
                return;
            float fX = oXAxis.ValueToPixels(oCursor.Pointer1.Position);
            float fY = oYAxis.ValueToPixels(oCursor.Pointer2.Position);
            bool bX = oCursor.Style != PlotDataCursorMultipleStyle.ValueY;
            bool bY = oCursor.Style != PlotDataCursorMultipleStyle.ValueX && oCursor.Style != PlotDataCursorMultipleStyle.Simple;
            using (Pen oPen = oCursor.Line.CreatePen())
            {
                if (bX && fX >= m_oDataRect.Left && fX <= m_oDataRect.Right)
                    g.DrawLine(oPen, fX, m_oDataRect.Top, fX, m_oDataRect.Bottom);
                if (bY && fY >= m_oDataRect.Top && fY <= m_oDataRect.Bottom)
                    g.DrawLine(oPen, m_oDataRect.Left, fY, m_oDataRect.Right, fY);
            }
            if (oCursor.Hint.Visible)
            {
                string sHint = bY ? string.Format("{0:0.###}, {1:0.###}", oCursor.Pointer1.Position, oCursor.Pointer2.Position) : string.Format("{0:0.###}", oCursor.Pointer1.Position);
                SizeF oSize = g.MeasureString(sHint, oCursor.Hint.Font);
                RectangleF oBox = new RectangleF(fX + 3, m_oDataRect.Top + 2, oSize.Width, oSize.Height);
                g.FillRectangle(Brushes.LightYellow, oBox);
                using (Brush oBrush = new SolidBrush(oCursor.Hint.Fill.Pen.Color))
                    g.DrawString(sHint, oCursor.Hint.Font, oBrush, oBox.Location);
            }
        }

        private void PaintLegend(Graphics g)
        {
            PlotLegend oLegend = Legends.Count > 0 ? Legends[0] : null;
            float fWidth = LegendWidth(g);
            if (oLegend == null || fWidth <= 0)
                return;
            float fLine = oLegend.Font.GetHeight(g) + 2;
            List<PlotChannelBase> cChannels = LegendChannels().ToList();
            float fX = m_oDataRect.Right + GAP * 2;
            float fY = oLegend.DockAutoSizeAlignment == PlotDockAutoSizeAlignment.Center
                ? m_oDataRect.Top + (m_oDataRect.Height - fLine * cChannels.Count) / 2
                : m_oDataRect.Top;
            using (Brush oText = new SolidBrush(ForeColor))
            {
                foreach (PlotChannelBase oChannel in cChannels)
                {
                    using (Brush oSwatch = new SolidBrush(oChannel.Color))
                        g.FillRectangle(oSwatch, fX, fY + fLine / 2 - 2, 14, 4);
                    g.DrawString(oChannel.TitleText ?? oChannel.Name ?? string.Empty, oLegend.Font, oText, fX + 18, fY);
                    fY += fLine;
                }
            }
        }

        #endregion

        #region Mouse

        /// <summary>The editable limit line or cursor within 4 pixels of the point, or null.</summary>
        private PlotObject HitDraggable(Point oPoint)
        {
            foreach (PlotLimitBase oLimit in Limits.Reverse())
            {
                PlotLimitLineX oLineX = oLimit as PlotLimitLineX;
                if (oLineX == null || !oLineX.Visible || !oLineX.Enabled || !oLineX.UserCanEdit)
                    continue;
                PlotXAxis oXAxis = XAxes.Find(oLineX.XAxisName);
                if (oXAxis != null && Math.Abs(oXAxis.ValueToPixels(oLineX.XReference) - oPoint.X) <= 4)
                    return oLineX;
            }
            foreach (PlotDataCursorXY oCursor in DataCursors)
            {
                if (!oCursor.Visible || !oCursor.Enabled || !oCursor.UserCanEdit)
                    continue;
                PlotXAxis oXAxis = XAxes.Find(oCursor.XAxisName);
                if (oXAxis != null && Math.Abs(oXAxis.ValueToPixels(oCursor.Pointer1.Position) - oPoint.X) <= 4)
                    return oCursor;
            }
            return null;
        }

        /// <summary>The channel with a point within 4 pixels, or null.</summary>
        private PlotChannelBase HitChannel(Point oPoint)
        {
            foreach (PlotChannelBase oChannel in Channels.Reverse())
            {
                PlotXAxis oXAxis = oChannel.XAxis;
                PlotYAxis oYAxis = oChannel.YAxis;
                if (!oChannel.Visible || oXAxis == null || oYAxis == null)
                    continue;
                foreach (PlotDataPoint oData in oChannel.Points)
                {
                    if (!oData.Empty && !oData.Null && Math.Abs(oXAxis.ValueToPixels(oData.X) - oPoint.X) <= 4 && Math.Abs(oYAxis.ValueToPixels(oData.Y) - oPoint.Y) <= 4)
                        return oChannel;
                }
            }
            return null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (m_oDataRect.Contains(e.Location))
            {
                if (e.Button == MouseButtons.Left)
                {
                    m_oDragItem = HitDraggable(e.Location);
                    if (m_oDragItem == null)
                    {
                        PlotChannelBase oChannel = HitChannel(e.Location);
                        if (oChannel != null)
                            oChannel.OnClick();
                    }
                }
                if (DataViews.Count > 0)
                    DataViews[0].OnMouse(e, true, false);
                return;
            }
            if (e.Button != MouseButtons.Right)
                return;
            foreach (PlotAxis oAxis in XAxes.Cast<PlotAxis>().Concat(YAxes))
            {
                if (oAxis.Visible && oAxis.m_oBounds.Contains(e.Location))
                {
                    oAxis.OnMouseRight(e);
                    return;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (DataViews.Count > 0 && m_oDataRect.Contains(e.Location))
                DataViews[0].OnMouse(e, false, false);
            if (m_oDragItem == null)
            {
                Cursor = HitDraggable(e.Location) != null ? Cursors.VSplit : Cursors.Default;
                return;
            }
            int iX = Math.Max(m_oDataRect.Left, Math.Min(m_oDataRect.Right, e.X));
            PlotLimitLineX oLineX = m_oDragItem as PlotLimitLineX;
            if (oLineX != null)
            {
                oLineX.XReference = XAxes.Find(oLineX.XAxisName).PixelsToValue(iX);
                oLineX.OnPositionChangedByUser();
            }
            else
            {
                PlotDataCursorXY oCursor = (PlotDataCursorXY)m_oDragItem;
                oCursor.Pointer1.Position = XAxes.Find(oCursor.XAxisName).PixelsToValue(iX);
                oCursor.Pointer2.Position = YAxes.Find(oCursor.YAxisName).PixelsToValue(e.Y);
            }
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (DataViews.Count > 0 && m_oDataRect.Contains(e.Location))
                DataViews[0].OnMouse(e, false, true);
            m_oDragItem = null;
        }

        #endregion
    }
}
