// Stand-in for Syncfusion.Windows.Forms.Tools.SplitterPanelAdv (Essential Tools): one side of a SplitContainerAdv,
// a SplitPanelAdv filled with a BrushInfo.
namespace Syncfusion.Windows.Forms.Tools
{
	public class SplitterPanelAdv : SplitPanelAdv
	{
	}
}
