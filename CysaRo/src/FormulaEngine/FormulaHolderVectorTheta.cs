/*
 * Holds the angle, in degrees, of a polar vector. When the vector displays in Cartesian mode, it
 * shows and accepts Y instead, computed from the R holder's magnitude and its own angle, and it
 * rewrites both.
 */
using System;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.FormulaEngine
{
    internal class FormulaHolderVectorTheta : FormulaHolderVectorBase
    {
       internal FormulaHolderVectorTheta(VectorFormula oVector, string sName, EDisplayUnitsPriSec eStoredUnits)
                : base(oVector, sName, eStoredUnits)
        {
        }

        protected override EVectorMode CurrentMode
        {
            get { return EVectorMode.Polar; }
        }

        private double Theta
        {
            get { return UnconvertedDisplayValue; }
            set { UnconvertedDisplayValue = value; }
        }

        private double R
        {
            get { return ((FormulaHolderVectorR)m_oVector.FormulaHolder1).UnconvertedDisplayValue; }
            set { ((FormulaHolderVectorR)m_oVector.FormulaHolder1).UnconvertedDisplayValue = value; }
        }

        protected override double ConvertedDisplayValue
        {
            // For example, R=2 and Theta=30° display as Y=1.
            get { return R * Math.Sin(Theta * Math.PI / 180); }
            set
            {
                // Y has been entered, retain X
                var dX = R * Math.Cos(Theta * Math.PI / 180);
                // X is kept, so with R=2 and Theta=0° (X=2), entering Y=2 gives R≈2.828 and
                // Theta=45°; the angle falls in (-180, 180].
                R = Math.Sqrt(dX * dX + value * value);
                Theta = Math.Atan2(value, dX) * 180 / Math.PI;
            }
        }
    }
}
