// Stand-in for Syncfusion.Windows.Forms.Tools.ComboFlatStyle (Essential Tools): the look of a ComboBoxAdv.
namespace Syncfusion.Windows.Forms.Tools
{
	public enum ComboFlatStyle
	{
		Standard,
		Flat,
		Office2003
	}
}
