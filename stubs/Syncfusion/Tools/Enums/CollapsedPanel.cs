// Stand-in for Syncfusion.Windows.Forms.Tools.Enums.CollapsedPanel (Essential Tools): the side of a split container
// that is collapsed, leaving the other side the whole container.
namespace Syncfusion.Windows.Forms.Tools.Enums
{
	public enum CollapsedPanel
	{
		None,
		Panel1,
		Panel2
	}
}
