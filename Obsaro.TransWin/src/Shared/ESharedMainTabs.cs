/*
 * Keys MainForm passes to AddOuterTabPanel for four shared tabs, valued 0 to 3.
 */
namespace Obsaro.TransWin.Shared
{
public enum ESharedMainTabs
{
	TestPlan,
	TestResults,
	Reports,
	Preferences,
}

}
