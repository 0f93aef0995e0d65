// Stand-in for Syncfusion.Windows.Forms.Tools.Enums.FixedPanel (Essential Tools): the side of a split container
// that keeps its size when the container is resized.
namespace Syncfusion.Windows.Forms.Tools.Enums
{
	public enum FixedPanel
	{
		None,
		Panel1,
		Panel2
	}
}
