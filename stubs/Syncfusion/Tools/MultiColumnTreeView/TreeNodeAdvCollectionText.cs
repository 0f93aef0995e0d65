// Stand-in for Syncfusion.Windows.Forms.Tools.MultiColumnTreeView (Essential Tools): adding a node by its text,
// as the suite's relay automation panel builds its settings tree.
namespace Syncfusion.Windows.Forms.Tools.MultiColumnTreeView
{
	public partial class TreeNodeAdvCollection
	{
		/// <summary>Adds a new node showing sText at the end of the collection and returns it.</summary>
		public TreeNodeAdv Add(string sText)
		{
			TreeNodeAdv oNode = new TreeNodeAdv(sText);
			Add(oNode);
			return oNode;
		}
	}
}
