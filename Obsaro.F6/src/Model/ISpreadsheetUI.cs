/*
 * A pair of calls placed around a test run: preparation before, cleanup after.
 */
namespace Obsaro.F6.Model
{
    public interface ISpreadsheetUI
    {
        void PrepareUIForTestRun();
        void CleanupAfterTestRun();
    }
}
