/*
 * Two values, WiredOutputs 0 and Details 1, distinct from Playback.ETestPlanTab.
 */
namespace Obsaro.TransWin.StateSimulation
{
	public enum ETestPlanTab
	{
		WiredOutputs,
        Details
	}
}
