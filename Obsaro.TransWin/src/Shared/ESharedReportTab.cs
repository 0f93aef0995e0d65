/*
 * Declares two report-tab values: Designer is 0 and PassFail is 1.
 */
namespace Obsaro.TransWin.Shared
{
public enum ESharedReportTab
{
	Designer,
	PassFail,
}

}
