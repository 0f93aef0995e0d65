namespace Obsaro.F6.Model
{
    public enum EPtStates
    {
        Failed = 0,
        CountingUpPT = 1,
        SenseCheck = 2
    }
}
