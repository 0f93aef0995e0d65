// Stand-in for Syncfusion.Windows.Forms.Tools.Theme (Essential Tools): the look a wizard draws its parts in.
namespace Syncfusion.Windows.Forms.Tools
{
	public enum Theme
	{
		Default
	}
}
