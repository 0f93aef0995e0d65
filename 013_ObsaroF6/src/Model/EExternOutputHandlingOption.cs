namespace Obsaro.F6.Model
{
    /// <summary>
    /// What an external program step does with the program's output file.
    /// </summary>
    public enum EExternOutputHandlingOption
    {
        DoNothing = 0,
        Text = 1
    } // enum EExternOutputHandlingOption
}
