// Stand-in for Syncfusion.Windows.Forms.Diagram (Essential Diagram): the controller of a diagram, which keeps the
// nodes the user has selected, and the view, which holds the background and the grid.
using System.Drawing;

namespace Syncfusion.Windows.Forms.Diagram
{
	public enum ZoomType
	{
		TopLeft,
		Center
	}

	public partial class Controller
	{
		public Controller()
		{
			SelectionList = new NodeCollection();
		}

		public SizeF PasteOffset { get; set; }

		/// <summary>The selected nodes; a click on the diagram selects the node under it.</summary>
		public NodeCollection SelectionList { get; private set; }
	}

	public class Grid
	{
		public float MinPixelSpacing { get; set; } = 4F;
		public bool Visible { get; set; } = true;
		public bool SnapToGrid { get; set; } = true;
		public Color Color { get; set; } = Color.LightGray;
	}

	public class View
	{
		public Color BackgroundColor { get; set; } = Color.White;
		public Rectangle ClientRectangle { get; set; }
		public Controller Controller { get; set; }
		public Grid Grid { get; } = new Grid();
		public RectangleF ScrollVirtualBounds { get; set; }
		public ZoomType ZoomType { get; set; }
	}
}
