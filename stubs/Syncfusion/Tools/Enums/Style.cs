// Stand-in for Syncfusion.Windows.Forms.Tools.Enums.Style (Essential Tools): the looks of a split container; the
// stand-in draws them all alike.
namespace Syncfusion.Windows.Forms.Tools.Enums
{
	public enum Style
	{
		Standard,
		Office2003,
		Style5,
		Metro,
		Office2016Colorful,
		// names 027 gives
		Enterprise, Office2007, Office2007Blue, Office2010, Standard2010, Style10, Style7, VS2005
	}
}
