// Stand-in for Syncfusion.Windows.Forms.Tools.MinMaxValidation (Essential Tools): when a number box checks its
// value against MinValue and MaxValue.
namespace Syncfusion.Windows.Forms.Tools
{
	public enum MinMaxValidation
	{
		None,
		Validate,
		SelectOnValidation,
		// each key press is refused that would put the value above MaxValue (MinValue is checked on leaving)
		KeyPress
	}
}
