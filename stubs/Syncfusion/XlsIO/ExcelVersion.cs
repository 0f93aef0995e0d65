// Stand-in for Syncfusion.XlsIO's ExcelVersion: the file format a workbook is saved in.
namespace Syncfusion.XlsIO
{
	public enum ExcelVersion
	{
		Excel97to2003,
		Excel2010
	}
}
