namespace Obsaro.F6.Model
{
    public enum EBindingExecutionResult
    {
        Disabled = 0,
        Invalid = 1,
        Failure = 2,
        Success = 3
    }
}
