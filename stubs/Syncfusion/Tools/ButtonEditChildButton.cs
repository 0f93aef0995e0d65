// Stand-in for Syncfusion.Windows.Forms.Tools.ButtonEditChildButton (Essential Tools): a button on the right of a
// ButtonEdit, PreferredWidth wide.
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class ButtonEditChildButton : Button
	{
		private int m_iPreferredWidth = 18;

		public ButtonTypes ButtonType { get; set; }

		public int PreferredWidth
		{
			get { return m_iPreferredWidth; }
			set
			{
				m_iPreferredWidth = value;
				if(Parent != null)
					Parent.PerformLayout();
			}
		}
	}
}
