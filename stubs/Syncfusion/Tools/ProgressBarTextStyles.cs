// Stand-in for Syncfusion.Windows.Forms.Tools.ProgressBarTextStyles (Essential Tools): what ProgressBarAdv writes on the bar.
namespace Syncfusion.Windows.Forms.Tools
{
	public enum ProgressBarTextStyles
	{
		Percentage,
		Value,
		Custom
	}
}
