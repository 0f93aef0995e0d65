// Stand-in for Syncfusion.Windows.Forms.Tools.TreeViewAdv (Essential Tools): its AfterSelect event, a plain
// EventHandler raised once the selected node changed (the handlers read SelectedNode).
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public partial class TreeViewAdv
	{
		public new event EventHandler AfterSelect;

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			// the tree showing its nodes anew keeps the selection: no change to tell
			if(!m_bRebuilding && AfterSelect != null)
				AfterSelect(this, EventArgs.Empty);
		}
	}
}
