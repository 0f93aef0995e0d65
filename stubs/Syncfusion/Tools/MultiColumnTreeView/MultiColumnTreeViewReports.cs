// Stand-in for Syncfusion.Windows.Forms.Tools.MultiColumnTreeView (Essential Tools), the members the suite's report
// selector uses: a node collection read as an ArrayList, a node's CheckStateChanged event, EndUpdate(bool).
using System;
using System.Collections;

namespace Syncfusion.Windows.Forms.Tools.MultiColumnTreeView
{
	public partial class TreeNodeAdvCollection
	{
		/// <summary>The nodes, in order, as a list of their own (the collection itself is not changed through it).</summary>
		public static explicit operator ArrayList(TreeNodeAdvCollection cNodes)
		{
			return new ArrayList(cNodes.m_cNodes);
		}
	}

	public partial class TreeNodeAdv
	{
		public event EventHandler CheckStateChanged;
	}

	public partial class MultiColumnTreeView
	{
		/// <summary>Ends an update; the nodes are shown anew (bPerformLayout: the stand-in always lays them out).</summary>
		public void EndUpdate(bool bPerformLayout)
		{
			EndUpdate();
		}
	}
}
