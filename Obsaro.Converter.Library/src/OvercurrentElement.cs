namespace Obsaro.Converter.Library
{
    /// <summary>
    /// Element code of an overcurrent element row (I&gt; to I&gt;&gt;&gt;&gt;&gt;).
    /// </summary>
    public enum OvercurrentElement
    {
        Overcurrent1 = 0,
        Overcurrent2 = 1,
        Overcurrent3 = 2,
        Overcurrent4 = 3,
        Overcurrent5 = 4
    }
}
