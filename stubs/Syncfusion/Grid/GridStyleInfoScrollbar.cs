// Stand-in for Syncfusion.Windows.Forms.Grid.GridStyleInfo (Essential Grid): whether a cell's text editor shows a
// vertical scroll bar. The stand-in's editor is one line, which shows none either way.
namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridStyleInfo
	{
		public bool VerticalScrollbar { get { return Get("VerticalScrollbar", false); } set { Set("VerticalScrollbar", value); } }
	}
}
