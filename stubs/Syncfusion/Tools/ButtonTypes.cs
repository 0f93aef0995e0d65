// Stand-in for Syncfusion.Windows.Forms.Tools.ButtonTypes (Essential Tools): what a button shows or does.
namespace Syncfusion.Windows.Forms.Tools
{
	public enum ButtonTypes
	{
		Normal,
		Up,
		Down,
		Toggle,
		Drop
	}
}
