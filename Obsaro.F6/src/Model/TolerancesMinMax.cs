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
    /// Class TolerancesMinMax.
    /// </summary>
    public class TolerancesMinMax : Tolerances
    {
        /// <summary>
        /// Maximum tolerance field holder.
        /// </summary>
        private FormulaHolder<double> m_oMax = null;
        /// <summary>
        /// Minimum tolerance field holder.
        /// </summary>
        private FormulaHolder<double> m_oMin = null;

        /// <summary>
        /// DO NOT USE.  This is just here so we can have a single property for the UI to set for all the tolerance types.
        /// 
        /// The MinMax units editing view uses the same view as a PriSec value.
        /// 
        /// Since they share the same conversion type, we will always use PriSec for this tolerance type.
        /// </summary>
        public override PriSecConverter PSConverter
        {
            set
            {
                // Only PriSec holders take a converter; time-unit holders ignore it. Min is cast
                // on the assumption that it has the same holder type as Max.
                if (m_oMax is FormulaHolderPriSec)
                {
                    ((FormulaHolderPriSec)m_oMax).PSConverter = value;
                    ((FormulaHolderPriSec)m_oMin).PSConverter = value;
                }
            }
        }

        /// <summary>
        /// The ToleranceType property is used for all general operation where we do not care  which derived class type it has.
        /// This helps to return the the tolerance type.
        /// </summary>
        [XmlIgnore]
        public override ETolerance ToleranceType
        {
            get { return ETolerance.MinMax; }
        }
        /// <summary>
        /// The TolerancePlus property is used for all general operation where we do not care which derived class type it has.
        /// This helps to return the Positive tolerance .
        /// </summary>
        [XmlIgnore]
        public override double TolerancePlus
        {
            // Returns the absolute upper bound, not a delta.
            get { return m_oMax.CurrentValue; }
        }
        /// <summary>
        /// The ToleranceMinus property is used for all general operation where we do not care which derived class type it has.
        /// This helps to return the Negative tolerance .
        /// </summary>
        [XmlIgnore]
        public override double ToleranceMinus
        {
            get { return m_oMin.CurrentValue; }
        }
        /// <summary>
        /// The + range of the tolerance
        /// </summary>
        [XmlElement("max", typeof(FormulaHolderPriSec))]
        [XmlElement("time-max", typeof(FormulaHolderTime))]
        public override FormulaHolder<double> Plus
        {
            get { return m_oMax; }
            // Replaces the holder reference, unlike the percent class, so the XML element name
            // chooses the holder type.
            set { m_oMax = value; }
        }
        /// <summary>
        /// The - range of the tolerance
        /// </summary>
        [XmlElement("min", typeof(FormulaHolderPriSec))]
        [XmlElement("time-min", typeof(FormulaHolderTime))]
        public override FormulaHolder<double> Minus
        {
            get { return m_oMin; }
            set { m_oMin = value; }
        }
        /// <summary>
        /// This function is used in the UI code to assign the value of Plus to Minus.
        /// 
        /// This will always be an exact copy.
        /// </summary>
        public override void CopyPlusToMinus()
        {
            // Only the current value is copied, so Min keeps its own name and any other holder
            // attributes.
            m_oMin.CurrentValue = m_oMax.CurrentValue;
        }
        /// <summary>
        /// Copies the values and attributes from one instance to another.
        /// </summary>
        /// <param name="oSource">Instance we are copying from</param>
        public override void CopyFrom(Tolerances oSource)
        {
            // The cast throws if the source is a different tolerance type, so callers must pass a
            // matching TolerancesMinMax.
            TolerancesMinMax oMinMax = (TolerancesMinMax)oSource;
            Plus.CopyFrom(oMinMax.Plus);
            Minus.CopyFrom(oMinMax.Minus);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TolerancesMinMax"/> class.
        /// 
        /// Required for serialization.
        /// </summary>
        public TolerancesMinMax()
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="TolerancesMinMax"/> class with the given Units type
        /// 
        /// </summary>
        public TolerancesMinMax(bool bIsTimeUnits)
        {
            // Max and Min must be created here; the parameterless constructor leaves them null
            // until XML deserialization sets them.
            if (bIsTimeUnits)
            {
                m_oMax = new FormulaHolderTime(SR.Plus, EDisplayUnitsTime.Cycles);
                m_oMin = new FormulaHolderTime(SR.Minus, EDisplayUnitsTime.Cycles);
            }
            else
            {
                m_oMax = new FormulaHolderPriSec(SR.Plus, EDisplayUnitsPriSec.Primary);
                m_oMin = new FormulaHolderPriSec(SR.Minus, EDisplayUnitsPriSec.Primary);
            }
        }


        /// <summary>
        /// Overrides the current min max tolerances by copying the values from the percent tolerance 
        ///    contained in the passed in settings and adding the dExpectedValue.
        /// 
        /// This contains the percent that the other tolerance type represent based on a expected values 
        ///    (includes the minDelta that was calculated).
        /// </summary>
        /// <param name="oTolerance">Source tolerances instance.</param>
        /// <param name="dExpectedValue">The value that the tolerance is based on.</param>
        /// <param name="bIsTimeUnits">Time units incidate.</param>
        public TolerancesMinMax(TolerancesPercent oTolerance, double dExpectedValue, bool bIsTimeUnits)
            : this(bIsTimeUnits)
        {
            if (oTolerance != null)
            {
                // Bounds are the percents of the magnitude of the expected value, taken around
                // the signed value; for example expected -50 with 10 percent gives min -55 and
                // max -45.
                Minus.CurrentValue = Math.Round(dExpectedValue - Math.Abs(dExpectedValue) * oTolerance.Minus.CurrentValue * 0.01, 4);
                Plus.CurrentValue = Math.Round(dExpectedValue + Math.Abs(dExpectedValue) * oTolerance.Plus.CurrentValue * 0.01, 4);
            }
        }

        /// <summary>
        /// Overrides the current min max tolerances by copying the values from the absolute tolerance 
        ///    contained in the passed in settings and adding the dExpectedValue.
        /// 
        /// This contains the percent that the other tolerance type represent based on a expected values 
        ///    (includes the minDelta that was calculated).
        /// </summary>
        /// <param name="oTolerance">Source tolerances instance.</param>
        /// <param name="dExpectedValue">The value that the tolerance is based on.</param>
        /// <param name="bIsTimeUnits">Time units incidate.</param>
        public TolerancesMinMax(TolerancesAbsolute oTolerance, double dExpectedValue, bool bIsTimeUnits)
            : this(bIsTimeUnits)
        {
            if (oTolerance != null)
            {
                // The signed expected value is used here, as in the percent conversion; for
                // example expected 10 with minus 1 and plus 2 gives 9 to 12.
                Minus.CurrentValue = Math.Round((dExpectedValue - oTolerance.Minus.CurrentValue), 4);
                Plus.CurrentValue = Math.Round((dExpectedValue + oTolerance.Plus.CurrentValue), 4);
            }
        }

        /// <summary>
        /// Overrides the current min max tolerances by copying the values from the percent tolerance 
        ///    contained in the passed in settings and adding the dExpectedValue.
        /// 
        /// This contains the percent that the other tolerance type represent based on a expected values 
        ///    (includes the minDelta that was calculated).
        /// </summary>
        /// <param name="oTolerance">Source tolerances instance.</param>
        /// <param name="dExpectedValue">The value that the tolerance is based on.</param>
        /// <param name="bIsTimeUnits">Time units incidate.</param>
        public TolerancesMinMax(TolerancesPercentOfValue oTolerance, double dExpectedValue, bool bIsTimeUnits)
            : this(bIsTimeUnits)
        {
            if (oTolerance != null)
            {
                // The deltas are percents of the provider's reference value; for example 2 percent
                // of 200 around an expected value of 50 gives 46 to 54.
                Minus.CurrentValue = Math.Round(dExpectedValue - (oTolerance.Minus.CurrentValue * oTolerance.ValueProvider.ValueForPercentTolerance / 100.0), 4);
                Plus.CurrentValue = Math.Round(dExpectedValue + (oTolerance.Plus.CurrentValue * oTolerance.ValueProvider.ValueForPercentTolerance / 100.0), 4);
            }
        }
        /// <summary>
        /// Convert to time.
        /// </summary>
        public override void ConvertToTime()
        {
            // To avoid re-det we need to persis the type first then set the property
            FormulaHolder<double> oOld = m_oMax;
            // The new holder must be registered with the context before values are copied in, or
            // the copy would go into a holder that is not linked to the context.
            FormulaHolder<double> oNew = new FormulaHolderTime("",EDisplayUnitsTime.Cycles);
            FormulaContextSupport.UpdateProperty(ref m_oMax, oNew, m_oContext);
            m_oMax.CopyFrom(oOld);
            oOld = m_oMin;
            oNew = new FormulaHolderTime("",EDisplayUnitsTime.Cycles);
            FormulaContextSupport.UpdateProperty(ref m_oMin, oNew, m_oContext);
            m_oMin.CopyFrom(oOld);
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
                // Units are read from Max only; the setter keeps Min in step.
                return m_oMax.Units;
            }

            set
            {
                m_oMax.Units = value;
                m_oMin.Units = value;
            }
        }

        /// <summary>
        /// This function returns the value of the MIN depending on the absolute tolerance.
        /// </summary>
        /// <param name="dExpected"></param>
        /// <returns></returns>
        public override double Min(double dExpected)
        {
            // Bounds are absolute, so the expected value is ignored.
            return m_oMin.CurrentValue;
        }
        /// <summary>
        /// This function returns the value of the MAX depending on the absolute tolerance.
        /// </summary>
        /// <param name="dExpected"></param>
        /// <returns></returns>
        public override double Max(double dExpected)
        {
            return m_oMax.CurrentValue;
        }
        /// <summary>
        /// This function returns the value of the Delta depending on the absolute tolerance.
        /// </summary>
        /// <param name="dMeasured"></param>
        /// <param name="dExpected"></param>
        /// <returns></returns>
        public override double Delta(double dMeasured, double dExpected)
        {
            // The deviation is a plain signed difference in the tolerance's own units.
            return dMeasured - dExpected;
        }

        /// <summary>
        /// Sets the context for the current holder instance and all formula based holders
        /// they contain.
        /// </summary>
        /// <param name="oContext">The context to set as the current context for all the holders.</param>
        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);

            m_oMax.SetContext(oContext);
            m_oMin.SetContext(oContext);
        }

        /// <summary>
        /// Clones this object.
        /// </summary>
        /// <returns>A clone of this object.  The clone can be modified without 
        /// causing any modifications to this object.</returns>
        public override object Clone()
        {
            TolerancesMinMax oClone = (TolerancesMinMax)base.Clone();

            // The holders may be FormulaHolderPriSec or FormulaHolderTime, for example after
            // ConvertToTime.
            oClone.m_oMax = (FormulaHolder<double>)m_oMax.Clone();
            oClone.m_oMin = (FormulaHolder<double>)m_oMin.Clone();

            return oClone;
        }


    }
}
