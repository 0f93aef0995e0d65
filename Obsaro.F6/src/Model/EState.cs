namespace Obsaro.F6.Model
{
    /// <summary>
    /// Next-state codes of a protest state that lead to no state of the test.
    /// </summary>
    public enum EState
    {
        End = -4
    }
}
