// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus (Essential Tools): a bar item's tool tip, paint style and
// image transparent colour, given to the tool-strip item that shows it.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	public enum PaintStyle { Default, RaisedOuter, CheckedNormal }

	public partial class BarItem
	{
		public string Tooltip { get; set; }
		public bool ShowToolTipInPopUp { get; set; } = true;
		public PaintStyle PaintStyle { get; set; }
		public Color ImageTransparentColor { get; set; } = Color.Empty;

		/// <summary>The tool tip (in a popup only when ShowToolTipInPopUp) and the image with its transparent
		/// colour cleared; the paint style is kept, the stand-in draws every item alike.</summary>
		internal void ApplyLook(ToolStripItem oItem, bool bInPopup = true)
		{
			oItem.ToolTipText = bInPopup && !ShowToolTipInPopUp ? null : Tooltip;
			if(oItem.Image != null && !ImageTransparentColor.IsEmpty)
			{
				Bitmap oImage = new Bitmap(oItem.Image);
				oImage.MakeTransparent(ImageTransparentColor);
				oItem.Image = oImage;
			}
		}
	}
}
