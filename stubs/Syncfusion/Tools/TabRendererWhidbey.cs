// Stand-in for Syncfusion.Windows.Forms.Tools (Essential Tools): the Whidbey tab look a TabControlAdv's TabStyle
// names; the stand-in tab control draws every style the same way.
namespace Syncfusion.Windows.Forms.Tools
{
	public class TabRendererWhidbey
	{
	}
}
