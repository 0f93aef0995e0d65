namespace Obsaro.Forms
{
    /// <summary>
    /// The transformer and generator one-line diagrams, numbered after the five layouts of
    /// Configuration
    /// </summary>
    public enum SPSDiagram
    {
        Transformer = 5,
        Generator = 6
    }
}
