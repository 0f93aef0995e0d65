// Stand-in for Syncfusion.Windows.Forms.Diagram (Essential Diagram): the nodes of a diagram. A node has a name, a
// pin point (its centre) and a size, edit and hit-test settings, labels and a central port that connector ends
// attach to; it draws itself on the diagram's view.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Syncfusion.Windows.Forms.Diagram
{
	/// <summary>
	/// Models diagram nodes drawn with GDI+: each node keeps a pin point (its centre) and a size,
	/// and BoundingRectangle is derived from them. Draw does nothing for a hidden node; otherwise
	/// it draws the shape, then each non-empty label centred below the bounds. A connector holds
	/// two EndPoints, and an end attached to a Port reports the pin point of that port's node.
	/// TryConnect first detaches the end from any earlier port, and Disconnect leaves the end where
	/// that node was. LineConnector works out its bounds, pin point and size from its points, and
	/// moving it shifts only its unattached ends; OrthogonalConnector adds a corner at the head's X
	/// and the tail's Y, and Group draws its children shifted to its top-left corner. Clone gives
	/// the copy no parent, a new port, its own edit style and labels that keep only text, offsets
	/// and bold; a cloned connector gets new, unattached ends at the current positions.
	/// </summary>
	public enum HandleEditMode
	{
		None,
		Resize,
		Rotate,
		Vertex
	}

	public class EditStyle
	{
		public bool AllowDelete { get; set; } = true;
		public bool AllowChangeHeight { get; set; } = true;
		public bool AllowChangeWidth { get; set; } = true;
		public bool AllowRotate { get; set; } = true;
		public bool AllowVertexEdit { get; set; } = true;
		public bool AllowSelect { get; set; } = true;
		public bool AllowMoveX { get; set; } = true;
		public bool AllowMoveY { get; set; } = true;
		public bool Enabled { get; set; } = true;
		public HandleEditMode DefaultHandleEditMode { get; set; } = HandleEditMode.Resize;

		internal EditStyle Clone()
		{
			return (EditStyle)MemberwiseClone();
		}
	}

	public class FillStyle
	{
		public Color Color { get; set; } = Color.White;
	}

	public class FontStyle
	{
		public bool Bold { get; set; }
		public float Size { get; set; } = 8F;
		public Color Color { get; set; } = Color.Black;
	}

	/// <summary>A text shown beside its node, offset from the node's pin point.</summary>
	public class Label
	{
		public Label(Node oContainer, string sText)
		{
			Container = oContainer;
			Text = sText;
		}

		public Node Container { get; internal set; }
		public string Text { get; set; }
		public float OffsetX { get; set; }
		public float OffsetY { get; set; }
		public FontStyle FontStyle { get; } = new FontStyle();
	}

	public class LabelCollection : List<Label>
	{
	}

	/// <summary>The end of a connector; once connected to a port its position is that of the port's node.</summary>
	public class EndPoint
	{
		private PointF m_oPosition;

		internal EndPoint(Node oOwner, PointF oPosition)
		{
			Owner = oOwner;
			m_oPosition = oPosition;
		}

		public Node Owner { get; internal set; }
		public Port Port { get; internal set; }

		public PointF Position
		{
			get { return Port != null ? Port.Container.PinPoint : m_oPosition; }
			set { m_oPosition = value; }
		}
	}

	public class Port
	{
		private readonly List<EndPoint> m_cConnections = new List<EndPoint>();

		internal Port(Node oContainer)
		{
			Container = oContainer;
		}

		public Node Container { get; internal set; }

		public List<EndPoint> Connections
		{
			get { return m_cConnections; }
		}

		public bool TryConnect(EndPoint oEndPoint)
		{
			if (oEndPoint == null || m_cConnections.Contains(oEndPoint))
				return false;
			if (oEndPoint.Port != null)
				oEndPoint.Port.Disconnect(oEndPoint);
			m_cConnections.Add(oEndPoint);
			oEndPoint.Port = this;
			return true;
		}

		public void Disconnect(EndPoint oEndPoint)
		{
			if (m_cConnections.Remove(oEndPoint))
			{
				// the end stays where the node was when it lets go
				oEndPoint.Position = Container.PinPoint;
				oEndPoint.Port = null;
			}
		}
	}

	public abstract class Node : ICloneable
	{
		private PointF m_oPinPoint;
		private SizeF m_oSize;

		protected Node()
		{
			CentralPort = new Port(this);
		}

		public string Name { get; set; } = string.Empty;
		public bool Visible { get; set; } = true;
		public int ZOrder { get; set; }
		public float LineHitTestPadding { get; set; } = 2F;
		public EditStyle EditStyle { get; private set; } = new EditStyle();
		public LineStyle LineStyle { get; private set; } = new LineStyle();
		public FillStyle FillStyle { get; private set; } = new FillStyle();
		public LabelCollection Labels { get; private set; } = new LabelCollection();
		public Port CentralPort { get; private set; }
		public object Parent { get; internal set; }

		public virtual PointF PinPoint
		{
			get { return m_oPinPoint; }
			set { m_oPinPoint = value; }
		}

		public virtual SizeF Size
		{
			get { return m_oSize; }
			set { m_oSize = value; }
		}

		public virtual RectangleF BoundingRectangle
		{
			get
			{
				SizeF oSize = Size;
				PointF oPin = PinPoint;
				return new RectangleF(oPin.X - oSize.Width / 2, oPin.Y - oSize.Height / 2, oSize.Width, oSize.Height);
			}
		}

		public virtual object Clone()
		{
			Node oClone = (Node)MemberwiseClone();
			oClone.CentralPort = new Port(oClone);
			oClone.EditStyle = EditStyle.Clone();
			oClone.Labels = new LabelCollection();
			foreach (Label oLabel in Labels)
			{
				Label oCopy = new Label(oClone, oLabel.Text) { OffsetX = oLabel.OffsetX, OffsetY = oLabel.OffsetY };
				oCopy.FontStyle.Bold = oLabel.FontStyle.Bold;
				oClone.Labels.Add(oCopy);
			}
			oClone.Parent = null;
			return oClone;
		}

		/// <summary>True when the point lies on the node, within its hit-test padding.</summary>
		internal virtual bool HitTest(PointF oPoint)
		{
			RectangleF oBounds = BoundingRectangle;
			oBounds.Inflate(LineHitTestPadding, LineHitTestPadding);
			return oBounds.Contains(oPoint);
		}

		internal void Draw(Graphics g)
		{
			if (!Visible)
				return;
			DrawShape(g);
			DrawLabels(g);
		}

		protected abstract void DrawShape(Graphics g);

		protected Pen CreatePen()
		{
			Pen oPen = new Pen(LineStyle.LineColor, LineStyle.LineWidth);
			if (LineStyle.DashPattern != null && LineStyle.DashPattern.Length > 0)
				oPen.DashPattern = LineStyle.DashPattern;
			return oPen;
		}

		protected virtual void DrawLabels(Graphics g)
		{
			RectangleF oBounds = BoundingRectangle;
			foreach (Label oLabel in Labels)
			{
				if (string.IsNullOrEmpty(oLabel.Text))
					continue;
				using (Font oFont = new Font(SystemFonts.DefaultFont.FontFamily, oLabel.FontStyle.Size, oLabel.FontStyle.Bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular))
				using (Brush oBrush = new SolidBrush(oLabel.FontStyle.Color))
				{
					SizeF oText = g.MeasureString(oLabel.Text, oFont);
					// centred under the node, moved by the label's offset
					float x = oBounds.X + (oBounds.Width - oText.Width) / 2 + oLabel.OffsetX;
					float y = oBounds.Bottom + 2 + oLabel.OffsetY;
					g.DrawString(oLabel.Text, oFont, oBrush, x, y);
				}
			}
		}
	}

	/// <summary>A node drawn from a path: the base of the shapes.</summary>
	public abstract class PathNode : Node
	{
	}

	public class Ellipse : PathNode
	{
		public Ellipse(float x, float y, float width, float height)
		{
			Size = new SizeF(width, height);
			PinPoint = new PointF(x + width / 2, y + height / 2);
		}

		protected override void DrawShape(Graphics g)
		{
			RectangleF oBounds = BoundingRectangle;
			using (Brush oBrush = new SolidBrush(FillStyle.Color))
				g.FillEllipse(oBrush, oBounds);
			using (Pen oPen = CreatePen())
				g.DrawEllipse(oPen, oBounds.X, oBounds.Y, oBounds.Width, oBounds.Height);
		}
	}

	/// <summary>A node made of others; its children are placed relative to its top-left corner.</summary>
	public class Group : Node
	{
		private readonly List<Node> m_cChildren = new List<Node>();

		public int ChildCount
		{
			get { return m_cChildren.Count; }
		}

		public Node GetChild(int ix)
		{
			return m_cChildren[ix];
		}

		public void AppendChild(Node oChild)
		{
			oChild.Parent = this;
			m_cChildren.Add(oChild);
		}

		protected override void DrawShape(Graphics g)
		{
			RectangleF oBounds = BoundingRectangle;
			GraphicsState oState = g.Save();
			g.TranslateTransform(oBounds.X, oBounds.Y);
			foreach (Node oChild in m_cChildren)
				oChild.Draw(g);
			g.Restore(oState);
		}
	}

	public class TextNode : Node
	{
		public TextNode(string sText, RectangleF oBounds)
		{
			Text = sText;
			Size = oBounds.Size;
			PinPoint = new PointF(oBounds.X + oBounds.Width / 2, oBounds.Y + oBounds.Height / 2);
		}

		public string Text { get; set; }

		protected override void DrawShape(Graphics g)
		{
			using (Brush oBrush = new SolidBrush(LineStyle.LineColor))
				g.DrawString(Text ?? string.Empty, SystemFonts.DefaultFont, oBrush, BoundingRectangle);
		}
	}

	/// <summary>A straight link between two ends; an end connected to a port follows the port's node.</summary>
	public class LineConnector : Node
	{
		public LineConnector(PointF oTail, PointF oHead)
		{
			TailEndPoint = new EndPoint(this, oTail);
			HeadEndPoint = new EndPoint(this, oHead);
		}

		public EndPoint TailEndPoint { get; private set; }
		public EndPoint HeadEndPoint { get; private set; }

		/// <summary>The points the link passes through, tail first.</summary>
		protected virtual PointF[] GetPoints()
		{
			return new PointF[] { TailEndPoint.Position, HeadEndPoint.Position };
		}

		public override RectangleF BoundingRectangle
		{
			get
			{
				PointF[] aPoints = GetPoints();
				float fLeft = float.MaxValue, fTop = float.MaxValue, fRight = float.MinValue, fBottom = float.MinValue;
				foreach (PointF oPoint in aPoints)
				{
					fLeft = Math.Min(fLeft, oPoint.X);
					fRight = Math.Max(fRight, oPoint.X);
					fTop = Math.Min(fTop, oPoint.Y);
					fBottom = Math.Max(fBottom, oPoint.Y);
				}
				return RectangleF.FromLTRB(fLeft, fTop, fRight, fBottom);
			}
		}

		public override PointF PinPoint
		{
			get
			{
				RectangleF oBounds = BoundingRectangle;
				return new PointF(oBounds.X + oBounds.Width / 2, oBounds.Y + oBounds.Height / 2);
			}
			set
			{
				// moves the free ends by the shift of the centre
				PointF oPin = PinPoint;
				float dx = value.X - oPin.X, dy = value.Y - oPin.Y;
				foreach (EndPoint oEnd in new EndPoint[] { TailEndPoint, HeadEndPoint })
				{
					if (oEnd.Port == null)
						oEnd.Position = new PointF(oEnd.Position.X + dx, oEnd.Position.Y + dy);
				}
			}
		}

		public override SizeF Size
		{
			get { return BoundingRectangle.Size; }
			set { }
		}

		public override object Clone()
		{
			LineConnector oClone = (LineConnector)base.Clone();
			oClone.TailEndPoint = new EndPoint(oClone, TailEndPoint.Position);
			oClone.HeadEndPoint = new EndPoint(oClone, HeadEndPoint.Position);
			return oClone;
		}

		internal override bool HitTest(PointF oPoint)
		{
			PointF[] aPoints = GetPoints();
			for (int i = 1; i < aPoints.Length; i++)
			{
				if (DistanceToSegment(oPoint, aPoints[i - 1], aPoints[i]) <= LineHitTestPadding + LineStyle.LineWidth / 2)
					return true;
			}
			return false;
		}

		private static float DistanceToSegment(PointF p, PointF a, PointF b)
		{
			float dx = b.X - a.X, dy = b.Y - a.Y;
			float fLen2 = dx * dx + dy * dy;
			float t = fLen2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / fLen2));
			float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
			return (float)Math.Sqrt(x * x + y * y);
		}

		protected override void DrawShape(Graphics g)
		{
			using (Pen oPen = CreatePen())
				g.DrawLines(oPen, GetPoints());
		}

		protected override void DrawLabels(Graphics g)
		{
			base.DrawLabels(g);
		}
	}

	/// <summary>A link that runs horizontally from its tail, then vertically to its head.</summary>
	public class OrthogonalConnector : LineConnector
	{
		public OrthogonalConnector(PointF oTail, PointF oHead)
			: base(oTail, oHead)
		{
		}

		protected override PointF[] GetPoints()
		{
			PointF oTail = TailEndPoint.Position, oHead = HeadEndPoint.Position;
			return new PointF[] { oTail, new PointF(oHead.X, oTail.Y), oHead };
		}
	}
}
