namespace Obsaro.PSLib
{
    /// <summary>
    /// The set of actions the database tree names through its AS alias; it calls none of them yet.
    /// </summary>
    public static class ActionSet
    {
    }
}
