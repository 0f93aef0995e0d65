// Stand-in for Syncfusion.Windows.Forms.Tools.AutoLabel (Essential Tools): the Windows Forms label.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class AutoLabel : Label
	{
	}
}
