namespace Obsaro.Converter.Library
{
    /// <summary>
    /// AutoRun code of an F6Test test row; zero leaves the test out of the autorun.
    /// </summary>
    public enum EAutorunType
    {
        None = 0
    }
}
