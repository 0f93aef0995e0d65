// Stand-in for the Iocomp plot library's limit lines, data cursor, labels, legend and data view.
using System;
using System.Drawing;
using Iocomp.Types;

namespace Iocomp.Classes
{
    public abstract class PlotLimitBase : PlotObject
    {
        public PlotPen Line { get; } = new PlotPen { Color = Color.Gray };
        public string XAxisName { get; set; }
        public string YAxisName { get; set; }
        public PlotClippingStyle ClippingStyle { get; set; } = PlotClippingStyle.Scale;

        public Color Color
        {
            get { return Line.Color; }
            set { Line.Color = value; Invalidate(); }
        }

        /// <summary>Raised when the user drags the line to a new place.</summary>
        public event EventHandler PositionChangedByUser;

        internal void OnPositionChangedByUser()
        {
            if (PositionChangedByUser != null)
                PositionChangedByUser(this, EventArgs.Empty);
        }
    }

    /// <summary>A vertical line at an X value.</summary>
    public class PlotLimitLineX : PlotLimitBase
    {
        private double m_dfXReference;

        public virtual double XReference
        {
            get { return m_dfXReference; }
            set { m_dfXReference = value; Invalidate(); }
        }
    }

    /// <summary>A horizontal line at a Y value.</summary>
    public class PlotLimitLineY : PlotLimitBase
    {
        private double m_dfYReference;

        public double YReference
        {
            get { return m_dfYReference; }
            set { m_dfYReference = value; Invalidate(); }
        }
    }

    public class PlotDataCursorPointer
    {
        public double Position { get; set; }
    }

    public class PlotDataCursorHint
    {
        public bool Visible { get; set; } = true;
        public Font Font { get; set; } = new Font("Tahoma", 7.2F);
        public PlotFill Fill { get; } = new PlotFill { Visible = true };
    }

    public class PlotDataCursorMenuItems
    {
        public bool ShowDeltaX { get; set; } = true;
        public bool ShowDeltaY { get; set; } = true;
        public bool ShowInverseDeltaX { get; set; } = true;
    }

    /// <summary>A cross-hair cursor: Pointer1 holds the X value, Pointer2 the Y value.</summary>
    public class PlotDataCursorXY : PlotObject
    {
        public PlotDataCursorMultipleStyle Style { get; set; } = PlotDataCursorMultipleStyle.ValueXY;
        public PlotPen Line { get; } = new PlotPen { Color = Color.DarkOrchid };
        public PlotDataCursorPointer Pointer1 { get; } = new PlotDataCursorPointer();
        public PlotDataCursorPointer Pointer2 { get; } = new PlotDataCursorPointer();
        public PlotDataCursorHint Hint { get; } = new PlotDataCursorHint();
        public PlotDataCursorMenuItems StyleMenuItems { get; } = new PlotDataCursorMenuItems();
        public string XAxisName { get; set; }
        public string YAxisName { get; set; }

        public Color Color
        {
            get { return Line.Color; }
            set { Line.Color = value; }
        }
    }

    public abstract class PlotLabelBase : PlotObject
    {
        private string[] m_asLines = new string[0];

        public PlotDockStyleAll DockStyle { get; set; } = PlotDockStyleAll.Top;
        public int DockOrder { get; set; }
        public double DockMargin { get; set; }
        public Font Font { get; set; } = new Font("Tahoma", 8.25F);
        public Color ForeColor { get; set; } = Color.Black;

        /// <summary>Start and stop along the side the label docks to, as fractions (0..1).</summary>
        public double DockStart { get; set; } = 0.0;
        public double DockStop { get; set; } = 1.0;

        public string Text
        {
            get { return string.Join(Environment.NewLine, m_asLines); }
            set { m_asLines = string.IsNullOrEmpty(value) ? new string[0] : value.Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.None); Invalidate(); }
        }

        public string[] TextLines
        {
            get { return m_asLines; }
            set { m_asLines = value ?? new string[0]; Invalidate(); }
        }
    }

    public class PlotLabelBasic : PlotLabelBase
    {
    }

    public class PlotLegend : PlotObject
    {
        public PlotDockAutoSizeAlignment DockAutoSizeAlignment { get; set; } = PlotDockAutoSizeAlignment.Near;
        public PlotDockStyleAll DockStyle { get; set; } = PlotDockStyleAll.DockRight;
        public AlignmentQuadSide DockSide { get; set; } = AlignmentQuadSide.Right;
        public Font Font { get; set; } = new Font("Tahoma", 8.25F);
    }

    public class PlotDataView : PlotObject
    {
        public PlotFill FillInside { get; } = new PlotFill { Visible = true };
        public PlotFill FillOutside { get; } = new PlotFill { Visible = false };
        public PlotPen Border { get; } = new PlotPen { Color = Color.Gray };
        public bool AxesControlEnabled { get; set; } = true;
        public System.Windows.Forms.Cursor CursorSelectMode { get; set; } = System.Windows.Forms.Cursors.Default;

        /// <summary>The data area in the plot's client pixels as of the last paint.</summary>
        public Rectangle BoundsClip { get { return Plot == null ? Rectangle.Empty : Plot.DataViewBounds; } }

        /// <summary>Mouse events over the data area, in the plot's client pixels.</summary>
        public event System.Windows.Forms.MouseEventHandler MouseLeft;
        public event System.Windows.Forms.MouseEventHandler MouseRight;
        public event System.Windows.Forms.MouseEventHandler MouseMove;
        public event System.Windows.Forms.MouseEventHandler MouseUp;

        internal void OnMouse(System.Windows.Forms.MouseEventArgs e, bool bDown, bool bUp)
        {
            System.Windows.Forms.MouseEventHandler oHandler;
            if (bDown)
                oHandler = e.Button == System.Windows.Forms.MouseButtons.Right ? MouseRight : MouseLeft;
            else
                oHandler = bUp ? MouseUp : MouseMove;
            if (oHandler != null)
                oHandler(this, e);
        }

        /// <summary>Raised before a zoom box drawn by the user is applied.</summary>
        public event Iocomp.Delegates.PlotDataViewZoomBoxEventHandler BeforeZoomBox;
    }
}
