// Stand-in for Syncfusion.Windows.Forms.OfficeScrollBars and Office2010ColorScheme (Essential Studio): the
// look of a control's scroll bars; the stand-in's controls keep the standard scroll bars.
namespace Syncfusion.Windows.Forms
{
	public enum OfficeScrollBars
	{
		None,
		Office2007
	}

	public enum Office2010ColorScheme
	{
		Blue,
		Black
	}
}
