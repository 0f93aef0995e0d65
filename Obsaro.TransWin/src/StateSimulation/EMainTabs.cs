/*
 * Declares a single value, Report, which is 0 as the default.
 */
namespace Obsaro.TransWin.StateSimulation
{
	public enum EMainTabs
	{
		Report,
	}
}
