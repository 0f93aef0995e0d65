/*
 * Holds the Y component of a Cartesian vector. When the vector displays in polar mode, it shows
 * and accepts the angle in degrees instead, and it rewrites X and Y to keep the current magnitude.
 */
using System;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.FormulaEngine
{
    public class FormulaHolderVectorY : FormulaHolderVectorBase
    {
        internal FormulaHolderVectorY(VectorFormula oVector, string sName, EDisplayUnitsPriSec eStoredUnits)
                : base(oVector, sName, eStoredUnits)
        {
        }

        protected override EVectorMode CurrentMode
        {
            get { return EVectorMode.Cartesian; }
        }

        private double Y
        {
            get { return UnconvertedDisplayValue; }
            set { UnconvertedDisplayValue = value; }
        }

        private double X
        {
            get { return ((FormulaHolderVectorX)m_oVector.FormulaHolder1).UnconvertedDisplayValue; }
            set { ((FormulaHolderVectorX)m_oVector.FormulaHolder1).UnconvertedDisplayValue = value; }
        }

        protected override double ConvertedDisplayValue
        {
            // For example, X=1 and Y=1 display as 45°.
            get { return Math.Atan2(Y, X) * 180 / Math.PI;  }
            set
            {
                // Angle has been entered, retain magnitude
                var dMagnitude = Math.Sqrt(X * X + Y * Y);
                var dThetaRad = value * Math.PI / 180;
                X = dMagnitude * Math.Cos(dThetaRad);
                Y = dMagnitude * Math.Sin(dThetaRad);
            }
        }
    }
}
