// Stand-in for Syncfusion.Windows.Forms.MetroColorTable (Essential Studio): the colours of the scroll bars of a
// control drawn in the Metro style.
using System.Drawing;

namespace Syncfusion.Windows.Forms
{
	public class MetroColorTable
	{
		public Color ArrowChecked { get; set; }
		public Color ArrowCheckedBorderColor { get; set; }
		public Color ArrowInActive { get; set; }
		public Color ArrowNormal { get; set; }
		public Color ArrowNormalBackGround { get; set; }
		public Color ArrowNormalBorderColor { get; set; }
		public Color ArrowPushed { get; set; }
		public Color ArrowPushedBackGround { get; set; }
		public Color ArrowPushedBorderColor { get; set; }
		public Color ScrollerBackground { get; set; }
		public Color ThumbChecked { get; set; }
		public Color ThumbCheckedBorderColor { get; set; }
		public Color ThumbInActive { get; set; }
		public Color ThumbNormal { get; set; }
		public Color ThumbNormalBorderColor { get; set; }
		public Color ThumbPushed { get; set; }
		public Color ThumbPushedBorder { get; set; }
		public Color ThumbPushedBorderColor { get; set; }
	}
}
