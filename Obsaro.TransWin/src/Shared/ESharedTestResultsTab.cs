/*
 * Declares three results-tab values, numbered 0 to 2 in the order written.
 */
namespace Obsaro.TransWin.Shared


{
	public enum ESharedTestResultsTab
	{
		Tabulation,
		Plots,
		Notes
	}

}
