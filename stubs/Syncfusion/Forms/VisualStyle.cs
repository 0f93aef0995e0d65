// Stand-in for Syncfusion.Windows.Forms (Essential Studio): the names of the looks a control can take; the stand-in
// draws every look the same way.
namespace Syncfusion.Windows.Forms
{
	public enum VisualStyle
	{
		Default,
		Office2003,
		Office2007,
		Office2010,
		Metro
	}

	public enum Office2007Theme
	{
		Blue,
		Silver,
		Black,
		Managed
	}

	public enum ButtonAppearance
	{
		Classic,
		Office2003,
		Office2007,
		Metro,
		Flat
	}
}
