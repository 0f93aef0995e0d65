// Stand-in for Syncfusion.Windows.Forms.Tools.FlowLayoutMode (Essential Tools): the direction a FlowLayout fills.
namespace Syncfusion.Windows.Forms.Tools
{
	public enum FlowLayoutMode
	{
		Horizontal,
		TopDown,
		Vertical
	}
}
