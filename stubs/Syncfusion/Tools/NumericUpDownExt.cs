// Stand-in for Syncfusion.Windows.Forms.Tools.NumericUpDownExt (Essential Tools): a numeric up-down box.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class NumericUpDownExt : NumericUpDown
	{
	}
}
