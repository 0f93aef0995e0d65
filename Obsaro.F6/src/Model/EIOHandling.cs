namespace Obsaro.F6.Model
{
    /// <summary>
    /// What an external program step does with one of the program's files (input, output or error).
    /// </summary>
    public enum EIOHandling
    {
        None = 0,
        Text = 1,
        StandardIO,
        FileAppendData,
        ProgramWritesData
    } // enum EIOHandling
}
