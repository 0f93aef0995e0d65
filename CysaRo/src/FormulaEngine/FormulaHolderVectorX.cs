/*
 * Holds the X component of a Cartesian vector. When the vector displays in polar mode, it shows
 * and accepts the magnitude instead, and it writes both X and the Y holder's value.
 */
using System;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.FormulaEngine
{
    public class FormulaHolderVectorX : FormulaHolderVectorBase
    {
        internal FormulaHolderVectorX(VectorFormula oVector, string sName, EDisplayUnitsPriSec eStoredUnits)
                : base(oVector, sName, eStoredUnits)
        {
        }

        protected override EVectorMode CurrentMode
        {
            get { return EVectorMode.Cartesian; }
        }

        private double X
        {
            get { return UnconvertedDisplayValue; }
            set { UnconvertedDisplayValue = value; }
        }

        private double Y
        {
            get { return ((FormulaHolderVectorY)m_oVector.FormulaHolder2).UnconvertedDisplayValue; }
            set { ((FormulaHolderVectorY)m_oVector.FormulaHolder2).UnconvertedDisplayValue = value; }
        }

        protected override double ConvertedDisplayValue
        {
            // For example, X=3 and Y=4 display as a magnitude of 5.
            get { return Math.Sqrt(X * X + Y * Y); }
            set
            {
                // R has been entered, retain angle
                var dTheta = Math.Atan2(Y, X);
                X = value * Math.Cos(dTheta);
                Y = value * Math.Sin(dTheta);
            }
        }
    }
}
