// Stand-in for Syncfusion.Windows.Forms.Tools.MinMaxValidation (Essential Tools): when a number box checks its
// value against MinValue and MaxValue.
namespace Syncfusion.Windows.Forms.Tools
{
	public enum MinMaxValidation
	{
		None,
		Validate,
		SelectOnValidation
	}
}
