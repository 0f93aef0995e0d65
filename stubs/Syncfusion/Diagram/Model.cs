// Stand-in for Syncfusion.Windows.Forms.Diagram (Essential Diagram): the document model of a diagram, a component
// that holds the page size, scale and the default background, line and shadow styles, and the nodes drawn on it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Diagram
{
	public enum PathGradientBrushStyle
	{
		Ellipse,
		Rectangle,
		RectangleCenter
	}

	public class BrushStyle
	{
		public PathGradientBrushStyle PathBrushStyle { get; set; }
		public Color Color { get; set; } = Color.White;
	}

	public class LineStyle
	{
		public float[] DashPattern { get; set; }
		public Color LineColor { get; set; } = Color.Black;
		public float LineWidth { get; set; } = 1F;
	}

	public class ShadowStyle
	{
		public Color Color { get; set; }
		public int ColorAlphaFactor { get; set; } = 255;
		public Color ForeColor { get; set; }
		public int ForeColorAlphaFactor { get; set; } = 255;
	}

	public class PageScale : MeasureSize
	{
		public float Height { get; set; } = 1F;
		public float Width { get; set; } = 1F;
	}

	public class PageSize
	{
		public float Height { get; set; }
		public float Width { get; set; }
	}

	public class Model : Component, ISupportInitialize
	{
		private bool m_bInitializing;

		public Model()
		{
		}

		public Model(IContainer oContainer)
		{
			if (oContainer != null)
			{
				oContainer.Add(this);
			}
		}

		public global::AlignmentType AlignmentType { get; set; }
		public BrushStyle BackgroundStyle { get; } = new BrushStyle();
		public PageScale DocumentScale { get; } = new PageScale();
		public PageSize DocumentSize { get; } = new PageSize();
		public LineStyle LineStyle { get; } = new LineStyle();
		public ShadowStyle ShadowStyle { get; } = new ShadowStyle();
		public Padding Padding { get; set; }

		/// <summary>The size of the document in logical units; setting it sets DocumentSize too.</summary>
		public SizeF LogicalSize
		{
			get { return new SizeF(DocumentSize.Width, DocumentSize.Height); }
			set
			{
				DocumentSize.Width = value.Width;
				DocumentSize.Height = value.Height;
			}
		}

		/// <summary>The nodes of the diagram, in the order they were added.</summary>
		public NodeCollection Nodes { get; } = new NodeCollection();

		/// <summary>Raised when a node is added or removed.</summary>
		public event System.EventHandler Changed;

		public void AppendChild(Node oNode)
		{
			oNode.Parent = this;
			Nodes.Add(oNode);
			Changed?.Invoke(this, System.EventArgs.Empty);
		}

		public void RemoveChild(Node oNode)
		{
			if (Nodes.Remove(oNode))
			{
				oNode.Parent = null;
				Changed?.Invoke(this, System.EventArgs.Empty);
			}
		}

		public void Clear()
		{
			Nodes.Clear();
			Changed?.Invoke(this, System.EventArgs.Empty);
		}

		public bool IsInitializing
		{
			get { return m_bInitializing; }
		}

		public void BeginInit()
		{
			m_bInitializing = true;
		}

		public void EndInit()
		{
			m_bInitializing = false;
		}
	}
}
