// Stand-in for Syncfusion.Windows.Forms.ButtonAdv (Essential Studio): the Windows Forms button; the appearance and
// button type are kept, it draws as a plain button.
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Syncfusion.Windows.Forms
{
	public class ButtonAdv : Button
	{
		public ButtonAppearance Appearance { get; set; }
		public ButtonTypes ButtonType { get; set; }
	}
}
