namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Enabled digit of an F6Test test row.
    /// </summary>
    public enum EEnabledType
    {
        False = 0,
        True = 1
    }
}
