// Stand-in for Syncfusion.Windows.Forms.Tools.OnValidationFailed (Essential Tools): what a number box does with a
// value outside its range: keep the focus until it is mended, or go back to the last good value.
namespace Syncfusion.Windows.Forms.Tools
{
	public enum OnValidationFailed
	{
		TextBoxValidate,
		RestorePreviousValue
	}
}
