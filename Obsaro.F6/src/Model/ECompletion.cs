namespace Obsaro.F6.Model
{
    public enum ECompletion
    {
        None = 0,
        AutoPassFail = 1,
        Prompt = 2,
        ExitCode = 3,
        ExternManual = 4
    }
}
