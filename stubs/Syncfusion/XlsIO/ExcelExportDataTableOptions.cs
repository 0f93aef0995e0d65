// Stand-in for Syncfusion.XlsIO's ExcelExportDataTableOptions: how IWorksheet.ExportDataTable reads the cells.
using System;

namespace Syncfusion.XlsIO
{
	[Flags]
	public enum ExcelExportDataTableOptions
	{
		ComputedFormulaValues = 2
	}
}
