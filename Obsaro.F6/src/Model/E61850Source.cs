namespace Obsaro.F6.Model
{
    public enum E61850Source
    {
        Process = 0,
        Substituted = 1
    }
}
