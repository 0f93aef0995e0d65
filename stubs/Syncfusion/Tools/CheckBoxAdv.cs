// Stand-in for Syncfusion.Windows.Forms.Tools.CheckBoxAdv (Essential Tools): the Windows Forms check box; the gradient,
// border and shadow colours are kept but it draws as a plain check box.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class CheckBoxAdv : CheckBox, ISupportInitialize
	{
		public Color BorderColor { get; set; }
		public Color GradientEnd { get; set; }
		public Color GradientStart { get; set; }
		public Color HotBorderColor { get; set; }
		public Color MetroColor { get; set; }
		public Size ImageCheckBoxSize { get; set; }
		public Color ShadowColor { get; set; }
		public Point ShadowOffset { get; set; }
		public bool StretchImage { get; set; }
		public bool ThemesEnabled { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}
	}
}
