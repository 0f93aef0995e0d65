namespace Obsaro.F6.Model
{
    public enum EEventBinding
    {
        OpenedPlan = 0,
        ClosedPlan = 1,
        AutorunStart = 2,
        AutorunDone = 3,
        TestStart = 4,
        TestDone = 5,
        OpenedRelay = 6,
        ClosedRelay = 7,
        UserScriptSettingsButton = 8,
        OnStartFileDownload = 9,
        OnEndFileDownload = 10,
        OnStartContinuousMode = 11,
        OnStartTest = 12,
        OnTestDataDownloaded = 13
    }
}
