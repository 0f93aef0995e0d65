/*
 * Starts at 1, so the default value 0 names no strategy.
 */
namespace Protection.Web.Interface.Enums
{
    public enum EConcurrencyStrategy
    { 
        Abort = 1,
        UploadAndMerge = 2,
        UploadAndMergeAndNewVersionOnConflicts = 3
    }
}
