/*
 * Declares four save actions, numbered 0 to 3 in the order written.
 */
namespace Obsaro.TransWin.Shared
{
    public enum ESave
    {
        Save,
        SaveAs,
        SavePlanAsComtrade,
        SaveRecordingAsComtrade,
    }

}
