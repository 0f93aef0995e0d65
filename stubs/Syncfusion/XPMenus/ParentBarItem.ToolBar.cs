// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem (Essential Tools) on a tool bar: a drop-down
// button that lists the item's items when opened; in the Metro style the button takes the MetroColor while open.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	public partial class ParentBarItem
	{
		public Color MetroColor { get; set; }
		public VisualStyle Style { get; set; }

		internal override ToolStripItem CreateToolBarItem()
		{
			ToolStripDropDownButton oButton = new ToolStripDropDownButton(Text);
			oButton.Enabled = Enabled;
			Image oImage = ShownImage;
			if(oImage != null)
				oButton.Image = oImage;
			// a placeholder keeps the arrow live until the items are filled in
			oButton.DropDownItems.Add(new ToolStripMenuItem());
			oButton.DropDownOpening += delegate
			{
				oButton.DropDownItems.Clear();
				Fill(oButton.DropDownItems);
			};
			oButton.DropDownOpened += delegate
			{
				if(Style == VisualStyle.Metro && !MetroColor.IsEmpty)
					oButton.BackColor = MetroColor;
			};
			oButton.DropDownClosed += delegate { oButton.ResetBackColor(); };
			return oButton;
		}
	}
}
