/*
 * Declares three preference-tab values, numbered 0 to 2 in the order written.
 */
namespace Obsaro.TransWin.Shared
{
	public enum ESharedPrefTab
	{
		Units,
		Plotting,
		General
	}
}
