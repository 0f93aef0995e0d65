namespace Obsaro.F6.Model
{
    /// <summary>
    /// What an external program step does with the program's error file.
    /// </summary>
    public enum EExternErrorHandlingOption
    {
        DoNothing = 0,
    } // enum EExternErrorHandlingOption
}
