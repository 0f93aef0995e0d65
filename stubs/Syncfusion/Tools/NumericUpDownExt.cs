// Stand-in for Syncfusion.Windows.Forms.Tools.NumericUpDownExt (Essential Tools): the Windows Forms numeric up-down; the
// metro colour is kept but it draws as a plain up-down.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class NumericUpDownExt : NumericUpDown
	{
		public Color MetroColor { get; set; }
	}
}
