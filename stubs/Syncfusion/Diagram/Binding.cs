// Stand-in for Syncfusion.Windows.Forms.Diagram.Binding (Essential Diagram): the data binding of a diagram (the nodes
// and connectors it would make from a data source). The suite's diagrams bind no data source: it holds what the
// designer sets.
using System.Collections.Generic;

namespace Syncfusion.Windows.Forms.Diagram
{
	public class Binding
	{
		public object DefaultConnector { get; set; }
		public object DefaultNode { get; set; }
		public Controls.Diagram Diagram { get; set; }
		public string Id { get; set; }
		public List<string> Label { get; set; }
		public string ParentId { get; set; }
	}
}
