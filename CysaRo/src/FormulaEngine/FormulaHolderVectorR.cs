/*
 * Holds the magnitude of a polar vector. When the vector displays in Cartesian mode, it shows and
 * accepts X instead, computed from its own R and the Theta holder's angle in degrees, which it
 * writes back to as well.
 */
using System;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.FormulaEngine
{
    public class FormulaHolderVectorR : FormulaHolderVectorBase
    {
        internal FormulaHolderVectorR(VectorFormula oVector, string sName, EDisplayUnitsPriSec eStoredUnits)
                : base(oVector, sName, eStoredUnits)
        {
        }

        protected override EVectorMode CurrentMode
        {
            get { return EVectorMode.Polar; }
        }

        private double R
        {
            get { return UnconvertedDisplayValue; }
            set { UnconvertedDisplayValue = value; }
        }

        private double Theta
        {
            get { return ((FormulaHolderVectorTheta)m_oVector.FormulaHolder2).UnconvertedDisplayValue; }
            set { ((FormulaHolderVectorTheta)m_oVector.FormulaHolder2).UnconvertedDisplayValue = value; }
        }

        protected override double ConvertedDisplayValue
        {
            // For example, R=2 and Theta=60° display as X=1.
            get { return R * Math.Cos(Theta * Math.PI / 180); }
            set
            {
                // X has been entered, retain Y
                var dY = R * Math.Sin(Theta * Math.PI / 180);
                // Y is kept, so with R=2 and Theta=90° (Y=2), entering X=2 gives R≈2.828 and
                // Theta=45°; Atan2 keeps the quadrant.
                R = Math.Sqrt(value * value + dY * dY);
                Theta = Math.Atan2(dY, value) * 180 / Math.PI;
            }
        }
    }
}
