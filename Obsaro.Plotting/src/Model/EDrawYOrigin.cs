namespace Obsaro.Plotting.Model
{
    /// <summary>
    /// When a region draws a line at Y = 0: never, or whenever zero lies inside its Y range.
    /// </summary>
    public enum EDrawYOrigin
    {
        Never,
        Always
    }
}
