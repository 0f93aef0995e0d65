namespace Obsaro.F6.Model
{
    /// <summary>
    /// What an external program step does with the program's input file.
    /// </summary>
    public enum EExternInputHandlingOption
    {
        DoNothing = 0,
        Text = 1
    } // enum EExternInputHandlingOption
}
