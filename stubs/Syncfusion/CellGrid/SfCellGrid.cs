// Stand-in for Syncfusion's CellGrid namespace (the spreadsheet grid): 013's CalWorkbook names the namespace in a
// using and uses none of its types, so it declares only the grid's type, with no members.
namespace Syncfusion.Windows.Forms.CellGrid
{
	internal class SfCellGrid
	{
	}
}
