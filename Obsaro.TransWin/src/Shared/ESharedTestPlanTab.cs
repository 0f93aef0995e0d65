/*
 * Declares ten shared test-plan tab values, numbered 0 to 9 as written.
 */
namespace Obsaro.TransWin.Shared
{
	public enum ESharedTestPlanTab
	{
		Sources,
		States,
		Timers,
		WiredInputs,
		Plots, 
		Notes,
		Recording,
		ComtradePlots,
        ComtradeChannels,
        PSM,
	}
}
