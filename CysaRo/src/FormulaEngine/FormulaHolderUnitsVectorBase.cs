/*
 * Holders for the two components of a vector formula, one class per component: X and Y for
 * Cartesian form, R and Theta (in degrees) for polar form. Each holder keeps its own value in the
 * inherited display value, reached through RawValue. It finds its sibling only through the owning
 * vector's FormulaHolder1 and FormulaHolder2 slots. When the vector's DisplayMode differs from a
 * holder's own mode, DisplayValue goes through ConvertedDisplayValue. The first slot then shows
 * magnitude or X and the second shows angle or Y, and writing either one rewrites both components
 * of the pair.
 */
using System;
using Obsaro.Infrastructure;
using Obsaro.Units;

namespace Obsaro.FormulaEngine
{
    /// <summary>
    /// T1 is the vector's unit type and T2 is the unit type this component stores in; they differ
    /// only for the angle holder, which stores rotation units.
    /// </summary>
    public abstract class FormulaHolderUnitsVectorBase<T1, T2> : FormulaHolderUnits<T2>, IFormulaHolderVector
    {
        //------------------------------------------------------------------------
        public FormulaHolderUnitsVectorBase()
        {
        }

        //------------------------------------------------------------------------
        public FormulaHolderUnitsVectorBase(VectorFormula<T1> oVector,
                                            string sName,
                                            T2 eStoredUnits)
            : base(sName, eStoredUnits)
        {
            m_oVector = oVector;
        }

        /// <summary>
        /// The owning vector, whose two slots are how a holder finds its sibling; it stays null
        /// after the parameterless constructor, so members that read it need the other constructor.
        /// </summary>
        protected VectorFormula<T1> m_oVector;

        //------------------------------------------------------------------------
        internal double RawValue
        {
            // Goes to the inherited DisplayValue directly, bypassing the mode switch in the
            // override below, so the conversions read and write this holder's own value without
            // recursing.
            get { return base.DisplayValue; }
            set { base.DisplayValue = value; }
        }

        //------------------------------------------------------------------------
        public bool IsLeftSideFormula
        {
            // A reference comparison with the vector's slots, so a holder counts as a side only
            // while it is the object currently stored there.
            get { return this == m_oVector.FormulaHolder1; }
        }

        //------------------------------------------------------------------------
        public bool IsRightSideFormula
        {
            get { return this == m_oVector.FormulaHolder2; }
        }

        //------------------------------------------------------------------------
        protected abstract EVectorMode CurrentMode { get; }

        //------------------------------------------------------------------------
        public override double DisplayValue
        {
            get
            {
                // A mismatch means the vector is shown in the other coordinate system, so the
                // value passes through ConvertedDisplayValue, whose setter changes both components
                // of the pair.
                if (m_oVector.DisplayMode != CurrentMode)
                {
                    return ConvertedDisplayValue;
                }
                else
                {
                    return RawValue;
                }
            }
            set
            {
                if (m_oVector.DisplayMode != CurrentMode)
                {
                    ConvertedDisplayValue = value;
                }
                else
                {
                    RawValue = value;
                }
            }
        }

        //------------------------------------------------------------------------
        public abstract double ConvertedDisplayValue { get; set; }

        //------------------------------------------------------------------------
        public VectorFormulaBase ParentVector
        {
            get
            {
                // ChangeFormulaMode puts fresh holders in both slots, so a holder discarded by a
                // mode switch belongs to neither slot and ends up here.
                if (!IsLeftSideFormula && !IsRightSideFormula)
                {
                    throw new Exception("Vector hookup error");
                }

                return m_oVector;
            }
        }
    }

    //========================================================================
    public class FormulaHolderUnitsVectorX<T> : FormulaHolderUnitsVectorBase<T, T>
    {
        //------------------------------------------------------------------------
        public FormulaHolderUnitsVectorX()
        {
        }

        //------------------------------------------------------------------------
        internal FormulaHolderUnitsVectorX(VectorFormula<T> oVector,
                                           string sName,
                                           T eStoredUnits)
            : base(oVector, sName, eStoredUnits)
        {
        }

        //------------------------------------------------------------------------
        protected override EVectorMode CurrentMode
        {
            get { return EVectorMode.Cartesian; }
        }

        //------------------------------------------------------------------------
        private double X
        {
            get { return RawValue; }
            set { RawValue = value; }
        }

        //------------------------------------------------------------------------
        private double Y
        {
            // Assumes the second slot holds the matching Y holder; any other type there makes the
            // cast throw.
            get { return ((FormulaHolderUnitsVectorY<T>)m_oVector.FormulaHolder2).RawValue; }
            set { ((FormulaHolderUnitsVectorY<T>)m_oVector.FormulaHolder2).RawValue = value; }
        }

        //------------------------------------------------------------------------
        public override double ConvertedDisplayValue
        {
            // Magnitude of the Cartesian pair, shown in the X slot when the vector displays polar:
            // X=3, Y=4 gives 5.
            get { return Math.Sqrt(X * X + Y * Y); }
            set
            {
                // The current angle is kept and only the length changes: from X=3, Y=4, setting 10
                // gives X=6, Y=8. With X=Y=0, Atan2 returns 0, so the whole length lands on X.
                double dTheta = Math.Atan2(Y, X);
                X = value * Math.Cos(dTheta);
                Y = value * Math.Sin(dTheta);
            }
        }
    }

    //========================================================================
    public class FormulaHolderUnitsVectorY<T> : FormulaHolderUnitsVectorBase<T, T>
    {
        //------------------------------------------------------------------------
        public FormulaHolderUnitsVectorY()
        {
        }

        //------------------------------------------------------------------------
        internal FormulaHolderUnitsVectorY(VectorFormula<T> oVector,
                                           string sName,
                                           T eStoredUnits)
            : base(oVector, sName, eStoredUnits)
        {
        }

        //------------------------------------------------------------------------
        protected override EVectorMode CurrentMode
        {
            get { return EVectorMode.Cartesian; }
        }

        //------------------------------------------------------------------------
        private double Y
        {
            get { return RawValue; }
            set { RawValue = value; }
        }

        //------------------------------------------------------------------------
        private double X
        {
            get { return ((FormulaHolderUnitsVectorX<T>)m_oVector.FormulaHolder1).RawValue; }
            set { ((FormulaHolderUnitsVectorX<T>)m_oVector.FormulaHolder1).RawValue = value; }
        }

        //------------------------------------------------------------------------
        public override double ConvertedDisplayValue
        {
            // Angle of the Cartesian pair in degrees, shown in the Y slot under a polar display;
            // Atan2 keeps it from -180 to 180, so X=3, Y=4 gives about 53.13.
            get { return Math.Atan2(Y, X) * 180.0 / Math.PI; }
            set
            {
                // The length is kept and only the direction changes: from X=3, Y=4, setting 90
                // gives X near 0 and Y=5.
                double dR = Math.Sqrt(X * X + Y * Y);
                double dTheta = value * Math.PI / 180.0;
                X = dR * Math.Cos(dTheta);
                Y = dR * Math.Sin(dTheta);
            }
        }
    }

    //========================================================================
    public class FormulaHolderUnitsVectorR<T> : FormulaHolderUnitsVectorBase<T, T>
    {
        //------------------------------------------------------------------------
        public FormulaHolderUnitsVectorR()
        {
        }

        //------------------------------------------------------------------------
        internal FormulaHolderUnitsVectorR(VectorFormula<T> oVector,
                                           string sName,
                                           T eStoredUnits)
            : base(oVector, sName, eStoredUnits)
        {
        }

        //------------------------------------------------------------------------
        protected override EVectorMode CurrentMode
        {
            get { return EVectorMode.Polar; }
        }

        //------------------------------------------------------------------------
        private double R
        {
            get { return RawValue; }
            set { RawValue = value; }
        }

        //------------------------------------------------------------------------
        private double Theta
        {
            // The angle slot stores degrees, which the conversions below turn into radians for the
            // trigonometric calls.
            get { return ((FormulaHolderUnitsVectorTheta<T>)m_oVector.FormulaHolder2).RawValue; }
            set { ((FormulaHolderUnitsVectorTheta<T>)m_oVector.FormulaHolder2).RawValue = value; }
        }

        //------------------------------------------------------------------------
        public override double ConvertedDisplayValue
        {
            // Cartesian X of the polar pair, shown in the R slot under a Cartesian display: R=2,
            // Theta=60 gives 1.
            get { return R * Math.Cos(Theta * Math.PI / 180.0); }
            set
            {
                // Setting X keeps the current Y and recomputes both polar values from it. From
                // R=2, Theta=60 (Y about 1.732), setting X to 1.732 gives R about 2.449 and Theta
                // 45. dY is taken before R is overwritten.
                double dTheta = Theta * Math.PI / 180.0;
                double dY = R * Math.Sin(dTheta);
                R = Math.Sqrt(value * value + dY * dY);
                Theta = Math.Atan2(dY, value) * 180.0 / Math.PI;
            }
        }
    }
    //========================================================================
    internal class FormulaHolderUnitsVectorTheta<T> : FormulaHolderUnitsVectorBase<T, EDisplayUnitsRotation>
    {
        //------------------------------------------------------------------------
        public FormulaHolderUnitsVectorTheta()
        {
        }

        //------------------------------------------------------------------------
        internal FormulaHolderUnitsVectorTheta(VectorFormula<T> oVector,
                                               string sName,
                                               EDisplayUnitsRotation eStoredUnits)
            : base(oVector, sName, eStoredUnits)
        {
        }

        //------------------------------------------------------------------------
        protected override EVectorMode CurrentMode
        {
            get { return EVectorMode.Polar; }
        }

        //------------------------------------------------------------------------
        private double Theta
        {
            get { return RawValue; }
            set { RawValue = value; }
        }

        //------------------------------------------------------------------------
        private double R
        {
            get { return ((FormulaHolderUnitsVectorR<T>)m_oVector.FormulaHolder1).RawValue; }
            set { ((FormulaHolderUnitsVectorR<T>)m_oVector.FormulaHolder1).RawValue = value; }
        }

        //------------------------------------------------------------------------
        public override double ConvertedDisplayValue
        {
            // Cartesian Y of the polar pair, shown in the Theta slot under a Cartesian display:
            // R=2, Theta=30 gives 1.
            get { return R * Math.Sin(Theta * Math.PI / 180.0); }
            set
            {
                // Setting Y keeps the current X: from R=2, Theta=0, setting Y to 2 gives R about
                // 2.828 and Theta 45.
                double dTheta = Theta * Math.PI / 180.0;
                double dX = R * Math.Cos(dTheta);
                R = Math.Sqrt(dX * dX + value * value);
                Theta = Math.Atan2(value, dX) * 180.0 / Math.PI;
            }
        }
    }
}
