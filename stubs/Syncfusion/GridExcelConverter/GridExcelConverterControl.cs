// Stand-in for Syncfusion.GridExcelConverter (Essential Grid): copies cells between a grid model and a worksheet range,
// as text.
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.XlsIO;

namespace Syncfusion.GridExcelConverter
{
	public partial class GridExcelConverterControl
	{
		public void GridCellToExcel(GridModel oModel, int ixRow, int ixCol, IRange oRange)
		{
			oRange.Text = oModel[ixRow, ixCol].FormattedText;
		}

		public void ConvertExcelRangeToGrid(IRange oRange, GridModel oModel)
		{
			if(oRange.Row <= oModel.RowCount && oRange.Column <= oModel.ColCount)
				oModel[oRange.Row, oRange.Column].Text = oRange.Text;
		}
	}
}
