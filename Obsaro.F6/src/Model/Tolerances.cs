/*
 * Defines tolerance bands around an expected value and the pass or fail check against them. Each
 * subclass supplies Min, Max and Delta from its Plus and Minus holders. Evaluate compares a
 * measurement with those limits. TolerancesAbsolute stores plus and minus amounts in value or time
 * units. TolerancesPercentOfValue inherits that storage but reads the numbers as percentages of a
 * value from an IValueProvider, which must be set before its limits are used. ConvertToleranceType
 * converts between the four kinds by building a new object from the old numbers, the expected
 * value and the provider.
 */
using System.Xml.Serialization;
using Obsaro.F6.Util;
using Obsaro.Infrastructure;
using Obsaro.FormulaEngine;
using System;
using Obsaro.Units;

namespace Obsaro.F6.Model
{
    public abstract class Tolerances : IFormulaOwner, ICloneable
    {
        [XmlIgnore]
        public abstract string Units { get; set; }

        /// <summary>
        /// The + and - range, as each kind of tolerance holds it.
        /// </summary>
        [XmlIgnore]
        public abstract FormulaHolder<double> Plus { get; set; }

        [XmlIgnore]
        public abstract FormulaHolder<double> Minus { get; set; }

        /// <summary>
        /// Each get returns a new empty holder and each set is discarded, so any "absolute-minimum"
        /// element in XML is read and then thrown away.
        /// </summary>
        [XmlElement("absolute-minimum")]
        public FormulaHolder<double> OBS_AbsMin
        {
            get { return new FormulaHolder<double>(); }
            set { }
        }

        /// <summary>
        /// Both limits are inclusive, so a measurement equal to Min or Max passes. A NaN
        /// measurement makes both comparisons false and so returns Pass.
        /// </summary>
        public EPassFail Evaluate(double dMeasured, double dExpected)
        {
            if ((dMeasured < Min(dExpected)) || dMeasured > Max(dExpected))
                return EPassFail.Fail;

            return EPassFail.Pass;
        }

        public abstract double Min(double dExpected);
        public abstract double Max(double dExpected);
        public abstract double Delta(double dMeasured, double dExpected);
        public abstract ETolerance ToleranceType { get; }
        public abstract double ToleranceMinus { get; }
        public abstract double TolerancePlus { get; }

        public virtual void ConvertToTime()
        {
        }
        public abstract PriSecConverter PSConverter { set; }
        public abstract void CopyPlusToMinus();
        public abstract void CopyFrom(Tolerances tolerance);
        public virtual void SetContext(FormulaContext oContext)
        {
            m_oContext = oContext;
        }

        protected FormulaContext m_oContext;

        /// <summary>
        /// Returns the same object when the kind does not change, and also for any pair of kinds
        /// not listed. Otherwise a new object is built, and the old one is only read. dValue is the
        /// expected value; for example, Percent 5 with an expected value of 200 becomes Absolute
        /// 10. Converting from PercentOfValue to Absolute, or from Absolute to PercentOfValue,
        /// ignores dValue. bIsTimeUnits is used only for Absolute and MinMax targets.
        /// </summary>
        public static Tolerances ConvertToleranceType(Tolerances oTolerance, ETolerance eNewToleranceType, bool bIsTimeUnits, double dValue, TolerancesPercentOfValue.IValueProvider oValueProvider)
        {
            ETolerance eType = oTolerance.ToleranceType;
            if(eType != eNewToleranceType)
            {
                //Convert to new type
                switch (eNewToleranceType)
                {
                    case ETolerance.Absolute:
                        switch (eType)
                        {
                            case ETolerance.Percent:
                                oTolerance = new TolerancesAbsolute((TolerancesPercent)oTolerance, dValue, bIsTimeUnits);
                                break;
                            case ETolerance.MinMax:
                                oTolerance = new TolerancesAbsolute((TolerancesMinMax)oTolerance, dValue, bIsTimeUnits);
                                break;
                            case ETolerance.PercentOfValue:
                                oTolerance = new TolerancesAbsolute((TolerancesPercentOfValue)oTolerance, dValue, bIsTimeUnits);
                                break;
                        }
                        break;
                    case ETolerance.Percent:
                        switch (eType)
                        {
                            case ETolerance.Absolute:
                                oTolerance = new TolerancesPercent((TolerancesAbsolute)oTolerance, dValue);
                                break;
                            case ETolerance.MinMax:
                                oTolerance = new TolerancesPercent((TolerancesMinMax)oTolerance, dValue);
                                break;
                            case ETolerance.PercentOfValue:
                                oTolerance = new TolerancesPercent((TolerancesPercentOfValue)oTolerance, dValue);
                                break;
                        }
                        break;
                    case ETolerance.MinMax:
                        switch (eType)
                        {
                            case ETolerance.Percent:
                                oTolerance = new TolerancesMinMax((TolerancesPercent)oTolerance, dValue, bIsTimeUnits);
                                break;
                            case ETolerance.Absolute:
                                oTolerance = new TolerancesMinMax((TolerancesAbsolute)oTolerance, dValue, bIsTimeUnits);
                                break;
                            case ETolerance.PercentOfValue:
                                oTolerance = new TolerancesMinMax((TolerancesPercentOfValue)oTolerance, dValue, bIsTimeUnits);
                                break;
                        }
                        break;
                    case ETolerance.PercentOfValue:
                        switch (eType)
                        {
                            case ETolerance.Percent:
                                oTolerance = new TolerancesPercentOfValue((TolerancesPercent)oTolerance, dValue, oValueProvider);
                                break;
                            case ETolerance.Absolute:
                                oTolerance = new TolerancesPercentOfValue((TolerancesAbsolute)oTolerance, oValueProvider);
                                break;
                            case ETolerance.MinMax:
                                oTolerance = new TolerancesPercentOfValue((TolerancesMinMax)oTolerance, dValue, oValueProvider);
                                break;
                        }
                        break;
                }
            }
            return oTolerance;
        }

        /// <summary>
        /// A shallow copy; subclasses replace shared holder references with clones.
        /// </summary>
        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class TolerancesAbsolute : Tolerances
    {
        /// <summary>
        /// These hold either FormulaHolderPriSec or FormulaHolderTime. They stay null after the
        /// parameterless constructor until XML or a setter fills them.
        /// </summary>
        protected FormulaHolder<double> m_oPlus;
        protected FormulaHolder<double> m_oMinus;

        public override PriSecConverter PSConverter
        {
            // The converter is applied only when Plus is a FormulaHolderPriSec, and Minus is then
            // assumed to be the same kind. Time holders are left unchanged.
            set { if (m_oPlus is FormulaHolderPriSec) { (m_oPlus as FormulaHolderPriSec).PSConverter = value;
                                                        (m_oMinus as FormulaHolderPriSec).PSConverter = value; } }
        }

        [XmlIgnore]
        public override ETolerance ToleranceType
        {
            get { return ETolerance.Absolute; }
        }

        [XmlIgnore]
        public override double TolerancePlus
        {
            get { return m_oPlus.CurrentValue; }
        }

        [XmlIgnore]
        public override double ToleranceMinus
        {
            get { return m_oMinus.CurrentValue; }
        }

        /// <summary>
        /// The XML element name chooses the concrete type: "plus" reads as FormulaHolderPriSec and
        /// "time-plus" as FormulaHolderTime. The same rule applies to Minus.
        /// </summary>
        [XmlElement("plus", Type = typeof(FormulaHolderPriSec))]
        [XmlElement("time-plus", Type = typeof(FormulaHolderTime))]
        public override FormulaHolder<double> Plus
        {
            get { return m_oPlus; }
            set {  m_oPlus = value;}
        }

        [XmlElement("minus", Type = typeof(FormulaHolderPriSec))]
        [XmlElement("time-minus", Type = typeof(FormulaHolderTime))]
        public override FormulaHolder<double> Minus
        {
            get { return m_oMinus; }
            set {  m_oMinus = value; }
        }

        public override void CopyPlusToMinus()
        {
            // Copies only the current number; any formula on Minus is not updated by this line.
            m_oMinus.CurrentValue = m_oPlus.CurrentValue;
        }

        public override void CopyFrom(Tolerances oSource)
        {
            // A source that is not a TolerancesAbsolute throws InvalidCastException. Values are
            // copied into this object's own holders.
            TolerancesAbsolute oTola = (TolerancesAbsolute)oSource;
            Plus.CopyFrom(oTola.Plus);
            Minus.CopyFrom(oTola.Minus);
        }

        public TolerancesAbsolute()
        {
        }

        /// <summary>
        /// Time tolerances are shown in seconds, and all other tolerances in SI units.
        /// </summary>
        public TolerancesAbsolute(bool bIsTimeUnits)
        {
            if (bIsTimeUnits)
            {
                m_oPlus = new FormulaHolderTime(LocalizedStrings.SR.Plus, EDisplayUnitsTime.Seconds);
                m_oMinus = new FormulaHolderTime(LocalizedStrings.SR.Minus, EDisplayUnitsTime.Seconds);
            }
            else
            {
                m_oPlus = new FormulaHolderPriSec(LocalizedStrings.SR.Plus, EDisplayUnitsPriSec.SI);
                m_oMinus = new FormulaHolderPriSec(LocalizedStrings.SR.Minus, EDisplayUnitsPriSec.SI);
            }
        }

        public TolerancesAbsolute(TolerancesPercent oTolerance, double dExpectedValue, bool bIsTimeUnits)
            : this(bIsTimeUnits)
        {
            if (oTolerance != null)
            {
                // Percentages apply to the magnitude of the expected value and are rounded to 4
                // decimals. An expected value of -50 with a minus of 2 gives 1.
                Minus.CurrentValue = Math.Round(Math.Abs(dExpectedValue) * oTolerance.Minus.CurrentValue * 0.01, 4);
                Plus.CurrentValue = Math.Round(Math.Abs(dExpectedValue) * oTolerance.Plus.CurrentValue * 0.01, 4);
            }
        }

        public TolerancesAbsolute(TolerancesMinMax oTolerance, double dExpectedValue, bool bIsTimeUnits)
            : this(bIsTimeUnits)
        {
            if (oTolerance != null)
            {
                // Stores the distances from the expected value to the limits. With an expected
                // value of 10 and limits 9.5 and 11, minus is 0.5 and plus is 1. An expected value
                // outside the limits gives a negative amount.
                Minus.CurrentValue = Math.Round(dExpectedValue - oTolerance.Minus.CurrentValue, 4);
                Plus.CurrentValue = Math.Round(oTolerance.Plus.CurrentValue - dExpectedValue, 4);
            }
        }

        public TolerancesAbsolute(TolerancesPercentOfValue oTolerance, double dExpectedValue, bool bIsTimeUnits)
            : this(bIsTimeUnits)
        {
            if (oTolerance != null)
            {
                // Only the provider value scales the percentages. Example: Minus 5 %, provider 4
                // gives 5 × 0.01 × 4 = 0.2.
                Minus.CurrentValue = Math.Round(oTolerance.Minus.CurrentValue * 0.01 * oTolerance.ValueProvider.ValueForPercentTolerance, 4);
                Plus.CurrentValue = Math.Round(oTolerance.Plus.CurrentValue * 0.01 * oTolerance.ValueProvider.ValueForPercentTolerance, 4);
            }
        }

        public override void ConvertToTime()
        {
            // The old holder is kept in a local variable first, because UpdateProperty replaces
            // the field through ref. The new time holder, already in the stored context, then
            // copies the old content.
            FormulaHolder<double> oValue = Plus;
            FormulaContextSupport.UpdateProperty(ref m_oPlus, new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds), m_oContext);
            Plus.CopyFrom(oValue);

            oValue = Minus;
            FormulaContextSupport.UpdateProperty(ref m_oMinus, new FormulaHolderTime(string.Empty, EDisplayUnitsTime.Seconds), m_oContext);
            Minus.CopyFrom(oValue);
        }

        [XmlIgnore]
        public override string Units
        {
            // Units are read from Plus only, and the setter keeps both holders on the same units.
            get { return m_oPlus.Units; }
            set
            {
                m_oPlus.Units = value;    
                m_oMinus.Units = value;
            }
        }

        public override double Min(double dExpected)
        {
            double dMinus = ToleranceMinus;
            // A minus of double.MinValue is treated as 0, so the lower limit equals the expected
            // value. Otherwise, 10 with a minus of 0.5 gives 9.5.
            if (dMinus == double.MinValue)
            {
                dMinus = 0d;
            }

            return dExpected - dMinus;
        }

        public override double Max(double dExpected)
        {
            double dPlus = TolerancePlus;

            // The same double.MinValue rule applies: the upper limit then equals the expected
            // value.
            if (dPlus == double.MinValue)
            {
                dPlus = 0d;
            }

            return dExpected + dPlus;
        }

        public override double Delta(double dMeasured, double dExpected)
        {
            // A signed difference in value units, positive when the measurement is above the
            // expected value.
            return dMeasured - dExpected;
        }

        public override void SetContext(FormulaContext oContext)
        {
            // The context is stored for a later ConvertToTime and passed to both holders, which
            // must already exist.
            base.SetContext(oContext);
            m_oPlus.SetContext(oContext);
            m_oMinus.SetContext(oContext);
        }


        public override object Clone()
        {
            // Clones the holders so that the copy does not share formula state with the original.
            TolerancesAbsolute oRet = (TolerancesAbsolute)base.Clone();
            oRet.m_oPlus = (FormulaHolder<double>)m_oPlus.Clone();
            oRet.m_oMinus = (FormulaHolder<double>)m_oMinus.Clone();
            return oRet;
        }
    }

    public class TolerancesPercentOfValue : TolerancesAbsolute
    {
        /// <summary>
        /// Not serialized and not checked for null; Min, Max and Delta read it directly, so it must
        /// be set before they are used.
        /// </summary>
        [XmlIgnore]
        public IValueProvider ValueProvider { get; set; }

        [XmlIgnore]
        public override ETolerance ToleranceType
        {
            get { return ETolerance.PercentOfValue; }
        }

        public TolerancesPercentOfValue()
        {
        }

        /// <summary>
        /// Percentages do not change when the expected value becomes a time, so the holders keep
        /// their unit type.
        /// </summary>
        public override void ConvertToTime()
        {
        }

        public TolerancesPercentOfValue(TolerancesPercent oTolerance, double dExpectedValue, IValueProvider oProvider)
            : base(false)
        {
            ValueProvider = oProvider;
            if (oTolerance != null)
            {
                // Rescales percent-of-expected to percent-of-provider, rounded to 2 decimals. An
                // expected value of 200 at 5 % with a provider value of 400 gives 2.5. If the
                // provider is missing or zero, or the expected value is zero, the percentages are
                // copied unchanged.
                if (ValueProvider != null && dExpectedValue != 0 && ValueProvider.ValueForPercentTolerance != 0)
                {
                    Minus.CurrentValue = Math.Round(Math.Abs(dExpectedValue) * oTolerance.Minus.CurrentValue / ValueProvider.ValueForPercentTolerance, 2);
                    Plus.CurrentValue = Math.Round(Math.Abs(dExpectedValue) * oTolerance.Plus.CurrentValue / ValueProvider.ValueForPercentTolerance, 2);
                }
                else
                {
                    Minus.CurrentValue = oTolerance.Minus.CurrentValue;
                    Plus.CurrentValue = oTolerance.Plus.CurrentValue;
                }
            }
        }

        public TolerancesPercentOfValue(TolerancesMinMax oTolerance, double dExpectedValue, IValueProvider oProvider)
            : base(false)
        {
            ValueProvider = oProvider;
            if (oTolerance != null && ValueProvider != null && ValueProvider.ValueForPercentTolerance != 0)
            {
                // Limits become percentages of the provider value. With an expected value of 10, a
                // lower limit of 9 and a provider value of 20, minus is 5. If the check fails, the
                // holders keep the values set by base(false).
                Minus.CurrentValue = Math.Round((dExpectedValue - oTolerance.Minus.CurrentValue) / ValueProvider.ValueForPercentTolerance * 100, 2);
                Plus.CurrentValue = Math.Round((oTolerance.Plus.CurrentValue - dExpectedValue) / ValueProvider.ValueForPercentTolerance * 100, 2);
            }
        }

        public TolerancesPercentOfValue(TolerancesAbsolute oTolerance, IValueProvider oProvider)
            : base(false)
        {
            ValueProvider = oProvider;
            if (oTolerance != null && ValueProvider != null && ValueProvider.ValueForPercentTolerance != 0)
            {
                // An absolute amount of 0.5 with a provider value of 10 becomes 5 %.
                Minus.CurrentValue = Math.Round(oTolerance.Minus.CurrentValue / ValueProvider.ValueForPercentTolerance * 100, 2);
                Plus.CurrentValue = Math.Round(oTolerance.Plus.CurrentValue / ValueProvider.ValueForPercentTolerance * 100, 2);
            }
        }

        public override string Units
        {
            // Always reports "%", and the setter does nothing, so the holders' own units are left
            // unchanged.
            get { return "%"; }
            set
            {
            }
        }

        public override double Min(double dExpected)
        {
            double dMinus = ToleranceMinus;

            if (dMinus == double.MinValue)
            {
                dMinus = 0d;
            }
            else
            {
                // Turns the stored percentage into an amount: a minus of 10 with a provider value
                // of 50 is 5, so an expected value of 100 gives a lower limit of 95.
                dMinus = dMinus * 0.01 * ValueProvider.ValueForPercentTolerance;
            }

            return dExpected - dMinus;

        }

        public override double Max(double dExpected)
        {
            double dPlus = TolerancePlus;

            if (dPlus == double.MinValue)
            {
                dPlus = 0d;
            }
            else
            {
                // The same scaling is used for the upper limit, and double.MinValue again counts
                // as 0.
                dPlus = dPlus * 0.01 * ValueProvider.ValueForPercentTolerance;
            }

            return dExpected + dPlus;
        }

        public override double Delta(double dMeasured, double dExpected)
        {
            double dFactor = ValueProvider.ValueForPercentTolerance;

            // Gives the deviation as a percentage of the provider value: a measurement of 103
            // against 100 with a provider value of 50 gives 6. A provider value of 0 gives an
            // infinite or NaN result.
            return base.Delta(dMeasured, dExpected) / dFactor * 100.0;
        }

        public override object Clone()
        {
            TolerancesPercentOfValue oRet = (TolerancesPercentOfValue)base.Clone();
            // The copy shares the same provider object as the original.
            oRet.ValueProvider = ValueProvider;
            return oRet;
        }

        /// <summary>
        /// Supplies the reference value that all percentages in this class are taken of.
        /// </summary>
        public interface IValueProvider
        {
            double ValueForPercentTolerance { get; }
        }
    }
}
