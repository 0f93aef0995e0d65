// Stand-in for Syncfusion.Windows.Forms.ButtonAdvBorderStyle (Essential Studio): the border a ButtonAdv draws.
namespace Syncfusion.Windows.Forms
{
	public enum ButtonAdvBorderStyle
	{
		Default,
		Custom,
		Inset
	}
}
