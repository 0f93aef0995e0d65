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
		public ButtonAdvBorderStyle BorderStyleAdv { get; set; }
		public System.Drawing.Color ComboEditBackColor { get; set; }
		public bool UseVisualStyle { get; set; }

		/// <summary>True while the left mouse button is held down on the button.</summary>
		public bool IsMouseDown { get; set; }

		protected override void OnMouseDown(MouseEventArgs mevent)
		{
			IsMouseDown = mevent.Button == MouseButtons.Left;
			base.OnMouseDown(mevent);
		}

		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			base.OnMouseUp(mevent);
			IsMouseDown = false;
		}
	}
}
