// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenusManager (Essential Tools): gives controls a PopupMenu
// as their context menu, shown on a right click.
using System.ComponentModel;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	public class PopupMenusManager : Component
	{
		public PopupMenusManager(IContainer oContainer)
		{
			if (oContainer != null)
				oContainer.Add(this);
		}

		public void SetXPContextMenu(Control oControl, PopupMenu oMenu)
		{
			oControl.MouseUp += delegate(object sender, MouseEventArgs e)
			{
				if (e.Button == MouseButtons.Right && oMenu != null)
					oMenu.Show(oControl, e.Location);
			};
		}
	}
}
