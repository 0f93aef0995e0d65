// Stand-in for Syncfusion.Windows.Forms.Diagram.MeasureSize (Essential Diagram): a named size, the base of the page
// scale of a diagram's model.
namespace Syncfusion.Windows.Forms.Diagram
{
	public class MeasureSize
	{
		public string DisplayName { get; set; }
	}
}
