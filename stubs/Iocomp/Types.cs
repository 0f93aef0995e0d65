// Stand-in for the Iocomp plot library's enumerations (Iocomp.Types); no registry serves Iocomp.
namespace Iocomp.Types
{
    public enum PlotPenStyle { Solid, Dash, Dot, DashDot, DashDotDot, Clear }

    public enum PlotMarkerStyle { Circle, Square, Rectangle, Diamond, Plus, X, XMark45, Star, Star4, Star5, TriangleUp, TriangleDown }

    public enum ScaleGeneratorStyle { Auto, Automatic = Auto, Fixed, Manual, Custom, List, LogDecade, TextOnly, Uniform }

    public enum ScaleType { Linear, Logarithmic, Log10 = Logarithmic, Log = Logarithmic }

    public enum PlotTrackingStyle { None, ExpandCollapse, Values }

    public enum PlotDockStyleAll { Top, Bottom, Left, Right, TopLeft, DockRight }

    public enum PlotDockAutoSizeAlignment { Near, Center, Far }

    public enum PlotClippingStyle { None, Soft, Scale, Axis, ExcludeAxes }

    public enum BorderStyleControl { None, Raised, Sunken }

    public enum AlignmentQuadSide { Left, Top, Right, Bottom, InsideBottomRight, OutsideBottomRight, OutsideTopLeft }

    public enum PlotDataCursorMultipleStyle { Simple, ValueX, ValueY, ValueXY, Cross }

    public enum PlotAutoRotation { Auto, Fixed0, Rotated90, Rotated270 }

    public enum PrecisionStyle { FixedDecimalPoints, Fixed, Decimals, Significant, EnsureMinimum, ZeroStrip, DecimalRound, Exponant }

    public enum RotationQuad { X000, X090, X180, X270 }

    public enum TextRotation { Fixed0, Fixed90, Fixed180, Fixed270 }

    public enum TextFormatDoubleStyle { Number, Exponent, Engineering }
}
