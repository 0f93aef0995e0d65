using System;
using System.Xml;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class F6tTolerances.
    /// </summary>
    public class F6tTolerances : TolerancesMinMax
    {


        /// <summary>
        /// Gets or sets the value type of the minimum.
        /// </summary>
        /// <value>The value type of the minimum.</value>
        [XmlAttribute("min-type")]
        public EToleranceValueType MinType { get; set; }
        /// <summary>
        /// Gets or sets the value type of the maximum.
        /// </summary>
        /// <value>The value type of the maximum.</value>
        [XmlAttribute("max-type")]
        public EToleranceValueType MaxType { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="F6tTolerances"/> class.
        /// 
        /// Required for serialization.
        /// </summary>
        public F6tTolerances()
        {
            // Both bound kinds default to Value.
            this.MinType = EToleranceValueType.Value;
            this.MaxType = EToleranceValueType.Value;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="F6tTolerances"/> class with the given Units type
        /// 
        /// </summary>
        public F6tTolerances(bool bIsTimeUnits)
            : base(bIsTimeUnits)
        {
            this.MinType = EToleranceValueType.Value;
            this.MaxType = EToleranceValueType.Value;
        }
        /// <summary>
        /// Overrides the current F6T tolerances based on the PERCENT and with a ABSOLUTE minimum value.
        /// 
        /// This contains the percent that the other tolerance type represent based on a expected values 
        ///    (includes the minDelta that was calculated).
        /// </summary>
        /// <param name="oTolerance">Source tolerances instance.</param>
        /// <param name="dExpectedValue">The value that the percentage is based on.</param>
        /// <param name="bIsTimeUnits">Time units incidate.</param>
        public F6tTolerances(TolerancesPercent oTolerance, double dExpectedValue, bool bIsTimeUnits)
            : base(oTolerance, dExpectedValue, bIsTimeUnits)
        {
            this.MinType = EToleranceValueType.Value;
            this.MaxType = EToleranceValueType.Value;
        }

        /// <summary>
        /// Calculates the percentage min and max for a value.  If that value is smaller than the absolute minimum, then we 
        /// use the absolute minimum.
        /// </summary>
        /// <param name="oTolerance">Source tolerances instance.</param>
        /// <param name="dExpectedValue">The value that the percentage is based on.</param>
        /// <param name="AbsoluteMinimum">The absolute minimum value for the min/max</param>
        /// <param name="bIsTimeUnits">Time units incidate.</param>
        public F6tTolerances(TolerancesPercent oTolerance, double dExpectedValue, double AbsoluteMinimum, bool bIsTimeUnits)
            : this(bIsTimeUnits)
        {
            if (oTolerance != null)
            {
                double minDelta = Math.Round(Math.Abs(dExpectedValue) * oTolerance.Minus.CurrentValue * 0.01, 4);
                double maxDelta = Math.Round(Math.Abs(dExpectedValue) * oTolerance.Plus.CurrentValue * 0.01, 4);
                // The wider of the percent delta and AbsoluteMinimum is used; for example expected
                // 10, 2 percent, with a minimum of 0.5 gives 9.5 to 10.5 because 0.2 is less than
                // 0.5.
                this.Minus.CurrentValue = AbsoluteMinimum < minDelta ? Math.Abs(dExpectedValue) - minDelta : Math.Abs(dExpectedValue) - AbsoluteMinimum;
                this.Plus.CurrentValue = AbsoluteMinimum < maxDelta ? Math.Abs(dExpectedValue) + maxDelta : Math.Abs(dExpectedValue) + AbsoluteMinimum;
                // Bounds are clamped to 0 when AbsoluteMinimum exceeds the magnitude of the
                // expected value.
                if (this.Minus.CurrentValue < 0) this.Minus.CurrentValue = 0;
                if (this.Plus.CurrentValue < 0) this.Plus.CurrentValue = 0;
            }
        }



        /// <summary>
        ///  This returns the percentage value of something
        ///  using the absolute minimum if below that value.
        /// </summary>
        /// <param name="oTolerance"></param>
        /// <param name="dExpectedValue"></param>
        /// <param name="AbsoluteMinimum"></param>
        /// <returns></returns>
        public double PercentageValue(TolerancesPercent oTolerance, double dExpectedValue, double AbsoluteMinimum)
        {
            double dValue = 0;
            if (oTolerance != null)
            {
                // Only the Minus percent is used, so an asymmetric Plus has no effect on the
                // result.
                double dDelta = Math.Round(Math.Abs(dExpectedValue) * oTolerance.Minus.CurrentValue * 0.01, 4);
                dValue = AbsoluteMinimum < dDelta ? dDelta : AbsoluteMinimum;
            }
            return dValue;
        }
    }
}
