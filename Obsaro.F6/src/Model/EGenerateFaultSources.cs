namespace Obsaro.F6.Model
{
    public enum EGenerateFaultSources
    {
        None = 0,
        ConfigureFaultOnly = 1,
        ConfigurePartial = 2,
        ConfigureAll = 3,
        GenerateAll = 4
    }
}
