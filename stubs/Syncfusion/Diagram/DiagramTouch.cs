// Stand-in for Syncfusion.Windows.Forms.Diagram.Controls.Diagram (Essential Diagram): its data binding and touch
// mode, which the suite's diagrams set from the designer and leave off.
namespace Syncfusion.Windows.Forms.Diagram.Controls
{
	public partial class Diagram
	{
		public Syncfusion.Windows.Forms.Diagram.Binding Binding { get; set; }
		public bool EnableTouchMode { get; set; }
	}
}
