namespace Obsaro.ETAModel
{
    /// <summary>
    /// Possible Transmission-Lines 
    /// </summary>
    public enum eTransLineType
    {
        /// <summary>
        /// not multi-terminal SingleLine type line
        /// </summary>
        SingleLine  = 0,
        /// <summary>
        /// LineWithTap is type of three-terminal line with tap between the ends
        /// </summary>
        LineWithTap,
        /// <summary>
        /// TapLine is type of three-terminal line built as Tap
        /// </summary>
        TapLine,
        /// <summary>
        /// CoupledLine_1 is a typical coupled line
        /// </summary>
        CoupledLine1,
        /// <summary>
        /// CoupledLine_2 is a typical coupled line
        /// </summary>
        CoupledLine2

    }
}
