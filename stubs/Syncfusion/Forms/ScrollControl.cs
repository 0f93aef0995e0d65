// Stand-in for Syncfusion.Windows.Forms.ScrollControl: the scrolling control the grid derives from,
// holding the scroll settings the designers set through it.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms
{
	public class ScrollControl : Control
	{
		public bool SmartSizeBox { get; set; }
		public bool VerticalThumbTrack { get; set; }
		public bool HorizontalThumbTrack { get; set; }
	}
}
