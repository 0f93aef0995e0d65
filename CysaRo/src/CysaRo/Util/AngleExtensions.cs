namespace CysaRo.Util
{
    public static class AngleExtensions
    {
        /// <summary>
        /// Brings an angle in degrees into (-180, 180], as Complex.Polar.Deg.Normalize does.
        /// </summary>
        public static double Normalize(this double dAngle)
        {
            return Obsaro.Util.Complex.Polar.Deg.Normalize(dAngle);
        }
    }
}
