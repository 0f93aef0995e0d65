namespace Obsaro.Infrastructure
{
    /// <summary>
    /// Display units of a phase angle
    /// </summary>
    public enum EDisplayUnitsPhase
    {
        Both
    }
}
