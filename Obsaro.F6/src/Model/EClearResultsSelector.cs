namespace Obsaro.F6.Model
{
    public enum EClearResultsSelector
    {
        All = 0,
        KeepLatest = 1,
        KeeepLatestPass = 2,
        Normal = 3
    }
}
