/*
 * Declares ten test-plan tab values, numbered 0 to 9 in the order written.
 */
namespace Obsaro.TransWin.Playback
{
	public enum ETestPlanTab
	{
		Comtrade,
		Sources,
        WiredOutputs,
        WiredInputs,
        Timers,
        States,
        Generator,
        Swing,
        Signals,
        Notes
	}
}
