using System;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class TolerancesPercent.
    /// </summary>
    public class TolerancesPercent : Tolerances
    {
        /// <summary>
        /// DO NOT USE.This only exists to make common code work for TolerancesMinMax
        /// 
        /// Percent tolerances aren't specific to any unit, so assigning units shouldn't be allowed.
        /// 
        /// </summary>
        public override PriSecConverter PSConverter
        {
            // Assigned converters are dropped on purpose, since a percentage carries no unit that
            // could be converted.
            set { }
        }
        /// <summary>
        /// Gets or sets the absolute minimum value below which a percentage cannot go.
        /// </summary>
        /// <value>The absolute minimum.</value>
        [XmlIgnore]
        public double AbsMinTolerance { get; set; }
        /// <summary>
        /// The ToleranceType property is used for all general operation where we do not care  which derived class type it has.
        /// This helps to return the the tolerance type.
        /// </summary>
        [XmlIgnore]
        public override ETolerance ToleranceType
        {
            // Reported type lets general code branch on the tolerance kind without checking the
            // derived class.
            get { return ETolerance.Percent; }
        }
        /// <summary>
        /// The TolerancePlus property is used for all general operation where we do not care which derived class type it has.
        /// This helps to return the Positive tolerance .
        /// </summary>
        [XmlIgnore]
        public override double TolerancePlus
        {
            get { return m_oPlus.CurrentValue; }
        }
        /// <summary>
        /// The ToleranceMinus property is used for all general operation where we do not care which derived class type it has.
        /// This helps to return the Negative tolerance .
        /// </summary>
        [XmlIgnore]
        public override double ToleranceMinus
        {
            get { return m_oMinus.CurrentValue; }
        }

        /// <summary>
        /// The + range of the tolerance
        /// </summary>
        [XmlElement("plus-percent")]
        public override FormulaHolder<double> Plus
        {
            get { return m_oPlus; }
            // Copies into the existing holder instead of replacing it, so the holder keeps its
            // identity and any context already set on it.
            set { m_oPlus.CopyFrom(value); }
        }
        /// <summary>
        /// The - range of the tolerance
        /// </summary>
        [XmlElement("minus-percent")]
        public override FormulaHolder<double> Minus
        {
            get { return m_oMinus; }
            set { m_oMinus.CopyFrom(value); }
        }
        /// <summary>
        /// This function is used in the UI code to assign the value of Plus to Minus.
        /// 
        /// This will always be an exact copy.
        /// </summary>
        public override void CopyPlusToMinus()
        {
            // Only the current value is copied, so Minus keeps its own name and any other holder
            // attributes.
            m_oMinus.CurrentValue = m_oPlus.CurrentValue;
        }
        /// <summary>
        /// Copies the values and attributes from one instance to another.
        /// </summary>
        /// <param name="oSource">Instance we are copying from</param>
        public override void CopyFrom(Tolerances oSource)
        {
            // The cast throws if the source is a different tolerance type, so callers must pass a
            // matching TolerancesPercent.
            TolerancesPercent oPercent = (TolerancesPercent)oSource;
            Plus.CopyFrom(oPercent.Plus);
            Minus.CopyFrom(oPercent.Minus);
        }
        /// <summary>
        /// Percent Plus field holder
        /// </summary>
        private Obsaro.FormulaEngine.FormulaHolder<double> m_oPlus = new FormulaHolder<double>(SR.PlusPercent, String.Empty); //percent shouldn't be set to formula
        /// <summary>
        /// Percent Minus field holder
        /// </summary>
        private Obsaro.FormulaEngine.FormulaHolder<double> m_oMinus = new FormulaHolder<double>(SR.MinusPercent, String.Empty); //percent shouldn't be set to formula

        /// <summary>
        /// Initializes a new instance of the <see cref="TolerancesPercent"/> class.
        /// 
        /// Required for serialization.
        /// </summary>
        public TolerancesPercent()
        {
        }

        /// <summary>
        /// Overrides the current percent tolerances by copying the values from the passed in settings.
        /// 
        /// This contains the percent that the other tolerance type represent based on a expected values 
        ///    (includes the minDelta that was calculated).
        /// </summary>
        /// <param name="oTolerance">Source tolerances instance.</param>
        /// <param name="dExpectedValue">Based on the expected result tolerance calculated the percentage.</param>
        public TolerancesPercent(TolerancesAbsolute oTolerance, double dExpectedValue)
        {
            if (oTolerance != null && dExpectedValue != 0)
            {
                // Absolute deltas become percent of the magnitude of the expected value, capped at
                // 100 and rounded to 2 places; for example a delta of 0.5 on an expected value of
                // 20 gives 2.5 percent. With a zero expected value both sides stay at their
                // defaults.
                Minus.CurrentValue = Math.Round(Math.Min(100, 100 * oTolerance.Minus.CurrentValue / Math.Abs(dExpectedValue)), 2);
                Plus.CurrentValue = Math.Round(Math.Min(100, 100 * oTolerance.Plus.CurrentValue / Math.Abs(dExpectedValue)), 2);
            }
        }

        /// <summary>
        /// Overrides the current percent tolerances by copying the values from the passed in settings.
        /// 
        /// This contains the percent that the other tolerance type represent based on a expected values 
        ///    (includes the minDelta that was calculated).
        /// </summary>
        /// <param name="oTolerance">Source tolerances instance.</param>
        /// <param name="dExpectedValue">Based on the expected result tolerance calculated the percentage.</param>
        public TolerancesPercent(TolerancesMinMax oTolerance, double dExpectedValue)
        {
            if (oTolerance != null && dExpectedValue != 0)
            {
                // Percent is measured from the min and max bounds to the expected value; for
                // example min 95 on expected 100 gives 5 percent. A bound on the wrong side of the
                // expected value yields a negative percent, and a zero expected value leaves the
                // defaults untouched.
                Minus.CurrentValue = Math.Round(Math.Min(100, 100 * (dExpectedValue - oTolerance.Minus.CurrentValue) / Math.Abs(dExpectedValue)), 2);
                Plus.CurrentValue = Math.Round(Math.Min(100, 100 * (oTolerance.Plus.CurrentValue - dExpectedValue) / Math.Abs(dExpectedValue)), 2);
            }
        }

        /// <summary>
        /// Overrides the current percent tolerances by copying the values from the passed in settings.
        /// 
        /// This contains the percent that the other tolerance type represent based on a expected values 
        ///    (includes the minDelta that was calculated).
        /// </summary>
        /// <param name="oTolerance">Source tolerances instance.</param>
        /// <param name="dExpectedValue">Based on the expected result tolerance calculated the percentage.</param>
        public TolerancesPercent(TolerancesPercentOfValue oTolerance, double dExpectedValue)
        {
            if (oTolerance != null)
            {
                if (dExpectedValue != 0)
                {
                    // The source percent is taken of the provider's reference value and
                    // re-expressed against the expected value; for example 1 percent of 200
                    // against an expected value of 50 gives 4 percent, capped at 100.
                    Minus.CurrentValue = Math.Round(Math.Min(100, oTolerance.Minus.CurrentValue * oTolerance.ValueProvider.ValueForPercentTolerance / Math.Abs(dExpectedValue)), 2);
                    Plus.CurrentValue = Math.Round(Math.Min(100, oTolerance.Plus.CurrentValue * oTolerance.ValueProvider.ValueForPercentTolerance / Math.Abs(dExpectedValue)), 2);
                }
                else
                {
                    // With a zero expected value no ratio exists, so the source percents are
                    // carried over unchanged.
                    Minus.CurrentValue = oTolerance.Minus.CurrentValue;
                    Plus.CurrentValue = oTolerance.Plus.CurrentValue;
                }
            }
        }
        /// <summary>
        /// The Units property is used for all general operation where we do not care which derived class type it has.
        /// This helps to return the Units value for all the settings.
        /// </summary>
        [XmlIgnore]
        public override string Units
        {
            get
            {
                // Always returns "%" and ignores the setter, because percent tolerances have no
                // selectable unit.
                return "%";
            }

            set
            {
                // do nothing
            }
        }

        /// <summary>
        ///  This function returns the value of the MIN depending on the percent tolerance.
        ///  It does the appropriate calculation in  the case where the expected value is 
        ///  zero or negative, since we need to do additional work.
        /// </summary>
        /// <param name="dExpected"></param>
        /// <returns></returns>
        public override double Min(double dExpected)
        {
            double dCurrentMinTolValue = m_oMinus.CurrentValue;
            // double.MinValue is treated as an unset value and counts as 0 percent.
            if (dCurrentMinTolValue == double.MinValue)
            {
                dCurrentMinTolValue = 0;
            }
            // For negative expected values the sign is flipped so the bound still lies below the
            // expected value.
            if (dExpected < 0)
            {
                dCurrentMinTolValue = dCurrentMinTolValue * (-1);
            }
            // The fraction is rounded to 4 places and widened by 0.00005; for example 5 percent on
            // 100 gives 100 * (1 - 0.05005) = 94.995.
            double dNew = dExpected * (1 - (Math.Round(dCurrentMinTolValue / 100, 4) + 0.00005));
            // The band is never narrower than AbsMinTolerance. When the floor applies, the result
            // is clamped at 0, so a positive expected value never gets a negative min.
            if (dNew > dExpected - this.AbsMinTolerance)
            {
                dNew = dExpected < 0 ? dExpected - this.AbsMinTolerance : Math.Max(0, dExpected - this.AbsMinTolerance);
            }
            return dNew;
        }
        /// <summary>
        /// This function returns the value of the MAX depending on the percent tolerance.
        /// It does the appropriate calculation in  the case where the expected value is 
        /// zero or negative, since we need to do additional work.
        /// </summary>
        /// <param name="dExpected"></param>
        /// <returns></returns>
        public override double Max(double dExpected)
        {
            // double.MinValue is treated as an unset value and counts as 0 percent.
            double dCurrentMaxTolValue = m_oPlus.CurrentValue;
            if (dCurrentMaxTolValue == double.MinValue)
            {
                dCurrentMaxTolValue = 0;
            }
            if (dExpected < 0)
            {
                dCurrentMaxTolValue = dCurrentMaxTolValue * (-1);
            }
            // The fraction is rounded to 4 places and widened by 0.00005; for example 5 percent on
            // 100 gives 105.005.
            double dNew = dExpected * (1 + (Math.Round(dCurrentMaxTolValue / 100, 4) + 0.00005));
            // The band is never narrower than AbsMinTolerance. Unlike Min, no clamping is applied
            // here.
            if (dNew < dExpected + this.AbsMinTolerance)
            {
                dNew = dExpected + this.AbsMinTolerance;
            }
            return dNew;
        }
        /// <summary>
        /// This function returns the value of the Delta depending on the Measured and Expected values.
        /// It does the appropriate calculation in  the case where the expected value is zero, since we need to do additional work.
        /// </summary>
        /// <param name="dMeasured"></param>
        /// <param name="dExpected"></param>
        /// <returns></returns>
        public override double Delta(double dMeasured, double dExpected)
        {
            // if the expected value is 0, then this is not a valid comparison - it is 0/0 
            if (dExpected == 0)
            {
                // Any reading against an expected value of 0 reports 100 percent, so callers
                // cannot tell matching and differing readings apart.
                return 100; // since they are not the same...because the initial value was 0, the percentage of difference is 0/0 
            }
            // Signed deviation as a percent of the magnitude; for example a reading of 98 against
            // an expected value of 100 gives -2.
            return 100 * (dMeasured - dExpected) / Math.Abs(dExpected);
        }

        /// <summary>
        /// Sets the context for the current holder instance and all formula based holders
        /// they contain.
        /// </summary>
        /// <param name="oContext">The context to set as the current context for all the holders.</param>
        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);

            // Both percent holders have to be given the new context as well as the base.
            Obsaro.FormulaEngine.FormulaContextSupport.SetContexts(oContext, m_oPlus, m_oMinus);
        }

        /// <summary>
        /// Clones this object.
        /// </summary>
        /// <returns>A clone of this object.  The clone can be modified without 
        /// causing any modifications to this object.</returns>
        public override object Clone()
        {
            TolerancesPercent oClone = (TolerancesPercent)base.Clone();

            // The holders are cloned so the copy does not share mutable state with the original.
            oClone.m_oPlus = (FormulaHolder<double>)m_oPlus.Clone();
            oClone.m_oMinus = (FormulaHolder<double>)m_oMinus.Clone();

            return oClone;
        }
    }
}
