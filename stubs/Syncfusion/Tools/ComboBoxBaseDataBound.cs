// Stand-in for Syncfusion.Windows.Forms.Tools (Essential Tools): the data-bound combo box base, on the Windows Forms combo.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class ComboBoxBaseDataBound : ComboBox
	{
	}
}
