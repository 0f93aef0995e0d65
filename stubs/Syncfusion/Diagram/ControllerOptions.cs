// Stand-in for Syncfusion.Windows.Forms.Diagram (Essential Diagram): what the controller of a diagram lets the user do
// (Constraints) and the connector its connector tool draws. The stand-in's controller only selects the node clicked.
using System;

namespace Syncfusion.Windows.Forms.Diagram
{
	[Flags]
	public enum Constraints
	{
		None = 0,
		PageEditable = 1,
		Selectable = 2
	}

	public enum ConnectorTool
	{
		LineConnectorTool,
		OrgLineConnectorTool
	}

	public partial class Controller
	{
		public Constraints Constraint { get; set; } = Constraints.PageEditable | Constraints.Selectable;
		public ConnectorTool DefaultConnectorTool { get; set; }
	}
}
