/*
 * Base for the two component holders of a VectorFormula. Each subclass names the mode, Cartesian
 * or polar, that its stored value belongs to. When the vector's DisplayMode matches that mode,
 * DisplayValue passes straight through to the stored base value. Otherwise it goes through the
 * subclass's ConvertedDisplayValue, which maps between coordinate systems by reading and writing
 * the sibling holder's stored value. ParentVector checks that this holder is still one of the
 * vector's two current holders.
 */
using System;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.FormulaEngine
{
    public abstract class FormulaHolderVectorBase : FormulaHolderPriSec, IFormulaHolderVector
    {
        protected readonly VectorFormula m_oVector;

        /// <summary>
        /// Raw value in this holder's own mode. Sibling holders read and write this instead of
        /// DisplayValue, so their conversions never pass through a second conversion.
        /// </summary>
        internal double UnconvertedDisplayValue
        {
            get { return base.DisplayValue; }
            set { base.DisplayValue = value; }
        }

        protected FormulaHolderVectorBase(VectorFormula oVector, string sName, EDisplayUnitsPriSec eStoredUnits)
                : base(sName, eStoredUnits)
        {
            m_oVector = oVector;
        }

        protected abstract EVectorMode CurrentMode { get; }

        public bool IsLeftSideFormula
        {
            // Reference comparison, so a holder that is no longer the vector's FormulaHolder1
            // reports false.
            get { return this == m_oVector.FormulaHolder1; }
        }

        public bool IsRightSideFormula
        {
            get { return this == m_oVector.FormulaHolder2; }
        }

        /// <summary>
        /// Converts the unconverted value to the one matching the <see cref="VectorFormula.DisplayMode"/>
        /// </summary>
        protected abstract double ConvertedDisplayValue { get; set; }

        public override double DisplayValue
        {
            get { return m_oVector.DisplayMode == CurrentMode ? UnconvertedDisplayValue : ConvertedDisplayValue; }
            set
            {
                if (m_oVector.DisplayMode == CurrentMode)
                {
                    UnconvertedDisplayValue = value;
                }
                else
                {
                    ConvertedDisplayValue = value;
                }
            }
        }

        public VectorFormula ParentVector
        {
            get
            {
                // Throws when the vector holds this instance on neither side, for example after
                // its holders were replaced.
                if (!IsLeftSideFormula && !IsRightSideFormula)
                {
                    throw new Exception("Vector hookup error");
                }
                return m_oVector;
            }
        }

        VectorFormulaBase IFormulaHolderVector.ParentVector
        {
            get { return ParentVector; }
        }
    }
}
