// Stand-in for Syncfusion.XlsIO.ExcelOpenType (Essential XlsIO): how Workbooks.Open reads a file.
namespace Syncfusion.XlsIO
{
	public enum ExcelOpenType
	{
		Automatic
	}
}
