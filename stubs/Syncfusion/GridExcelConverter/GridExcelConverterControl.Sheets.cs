// Stand-in for Syncfusion.GridExcelConverter (Essential Grid): a whole grid model copied to a worksheet and a
// worksheet to a grid model: each cell's formula, number or text, and whether its font is bold.
using System.Globalization;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.XlsIO;

namespace Syncfusion.GridExcelConverter
{
	public partial class GridExcelConverterControl
	{
		/// <summary>Writes the model's cells (row and column headers left out) to the sheet from A1 on.</summary>
		public void GridToExcel(GridModel oModel, IWorksheet oSheet)
		{
			for(int ixRow = 1; ixRow <= oModel.RowCount; ixRow++)
				for(int ixCol = 1; ixCol <= oModel.ColCount; ixCol++)
				{
					GridStyleInfo oSI = oModel[ixRow, ixCol];
					string sText = oSI.Text;
					if(string.IsNullOrEmpty(sText))
						continue;
					IRange oRange = oSheet[ixRow, ixCol];
					double dValue;
					if(sText.StartsWith("=") && sText.Length > 1 && TrySetFormula(oRange, sText))
					{
					}
					else if(double.TryParse(sText, NumberStyles.Float, CultureInfo.CurrentCulture, out dValue))
						oRange.Number = dValue;
					else
						oRange.Text = sText;
					if(oSI.Font.Bold)
						oRange.CellStyle.Font.Bold = true;
				}
		}

		/// <summary>Sizes the model to the sheet's used range (from A1) and fills its cells from the sheet's.</summary>
		public void ExcelToGrid(IWorksheet oSheet, GridModel oModel)
		{
			IRange oUsed = oSheet.UsedRange;
			oModel.RowCount = oUsed.LastRow;
			oModel.ColCount = oUsed.LastColumn;
			for(int ixRow = 1; ixRow <= oUsed.LastRow; ixRow++)
				for(int ixCol = 1; ixCol <= oUsed.LastColumn; ixCol++)
				{
					IRange oRange = oSheet[ixRow, ixCol];
					string sFormula = oRange.Formula;
					GridStyleInfo oSI = oModel[ixRow, ixCol];
					oSI.Text = sFormula.Length > 0 ? sFormula : oRange.Text;
					if(oRange.CellStyle.Font.Bold)
						oSI.Font.Bold = true;
				}
		}

		// a formula the workbook cannot read is written as text
		private static bool TrySetFormula(IRange oRange, string sFormula)
		{
			try
			{
				oRange.Formula = sFormula;
				return true;
			}
			catch(System.Exception)
			{
				return false;
			}
		}
	}
}
