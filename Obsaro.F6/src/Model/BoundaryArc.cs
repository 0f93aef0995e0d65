namespace Obsaro.F6.Model
    {
    /// <summary>
    /// A circle boundary used as an arc: it runs counter-clockwise from StartAngle to EndAngle.
    /// </summary>
    public class BoundaryArc : BoundaryCircle
        {
        }
    }
