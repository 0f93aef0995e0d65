/*
 * A two-component vector value whose components are formula holders, readable in Cartesian form
 * (X, Y) or polar form (R, Theta) whichever form the formulas use. VectorFormulaBase holds the two
 * holder slots and three modes. FormulaMode picks which holder classes fill the slots, DisplayMode
 * picks how those holders present their values, and StoredMode is a serialized setting that the
 * four-argument constructor uses to start all three. VectorFormula<T> builds the holders, rebuilds
 * both whenever FormulaMode changes and hands them the vector's context. Backup saves mode,
 * formulas and values so that Restore can put them back and the Old and New properties can compare
 * before and after.
 */
using System;
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using Obsaro.Util;
using Obsaro.Units;

namespace Obsaro.FormulaEngine
{
    //========================================================================
    public abstract class VectorFormulaBase : IFormulaOwner
    {
        //------------------------------------------------------------------------
        protected VectorFormulaBase()
        {
        }

        protected EVectorMode m_eDisplayMode;
        protected EVectorMode m_eStoredMode;
        /// <summary>
        /// FormulaMode records which holder classes occupy the slots, X/Y or R/Theta;
        /// ChangeFormulaMode keeps it in step with them.
        /// </summary>
        protected EVectorMode m_eFormulaMode;

        /// <summary>
        /// Slot 1 holds X or R and slot 2 holds Y or Theta; the holders reach each other through
        /// these fields.
        /// </summary>
        protected FormulaHolderUnitsBase m_oFormulaHolder1;
        protected FormulaHolderUnitsBase m_oFormulaHolder2;

        protected FormulaContext m_oContext;

        //------------------------------------------------------------------------
        protected abstract void ChangeFormulaMode(EVectorMode eMode);

        #region Runtime
        //------------------------------------------------------------------------
        [XmlIgnore]
        public bool HasFormula
        {
            get { return m_oFormulaHolder1.HasFormula || m_oFormulaHolder2.HasFormula; }
        }

        //------------------------------------------------------------------------
        [XmlIgnore]
        public EVectorMode DisplayMode
        {
            get { return m_eDisplayMode; }
            set { m_eDisplayMode = value; }
        }

        //------------------------------------------------------------------------
        [XmlIgnore]
        public FormulaHolderUnitsBase FormulaHolder1
        {
            get { return m_oFormulaHolder1; }
        }

        //------------------------------------------------------------------------
        [XmlIgnore]
        public FormulaHolderUnitsBase FormulaHolder2
        {
            get { return m_oFormulaHolder2; }
        }

        //------------------------------------------------------------------------
        [XmlIgnore]
        public double X
        {
            get
            {
                // In polar mode X and Y are derived from R and Theta, which read the holders
                // directly, so there is no loop: R=2 with holder 2 at 60 degrees gives X=1 and Y
                // about 1.732.
                if (m_eFormulaMode == EVectorMode.Polar)
                {
                    return (R * Math.Cos(Theta));
                }
                else
                {
                    return m_oFormulaHolder1.CurrentValue;
                }
            }
        }

        //------------------------------------------------------------------------
        [XmlIgnore]
        public double Y
        {
            get
            {
                if (m_eFormulaMode == EVectorMode.Polar)
                {
                    return R * Math.Sin(Theta);
                }
                else
                {
                    return m_oFormulaHolder2.CurrentValue;
                }
            }
        }

        //------------------------------------------------------------------------
        [XmlIgnore]
        public double R
        {
            get
            {
                // In Cartesian mode R is derived from the stored X and Y, so X=3, Y=4 gives 5.
                if (m_eFormulaMode == EVectorMode.Cartesian)
                {
                    return Math.Sqrt(X * X + Y * Y);
                }
                else
                {
                    return m_oFormulaHolder1.CurrentValue;
                }
            }
        }

        //------------------------------------------------------------------------
        [XmlIgnore]
        public double Theta
        {
            get
            {
                if (m_eFormulaMode == EVectorMode.Cartesian)
                {
                    // Theta is always in radians here: from Atan2 in Cartesian mode, or the stored
                    // degrees scaled by pi/180 in polar mode.
                    return Math.Atan2(Y, X);
                }
                else
                {
                    return m_oFormulaHolder2.CurrentValue * Math.PI / 180.0;
                }
            }
        }

        //------------------------------------------------------------------------
        public Complex ComplexValue
        {
            // Built from X and Y, so it is Cartesian in either formula mode.
            get { return new Complex(X, Y); }
        }
        #endregion

        #region XML
        //------------------------------------------------------------------------
        [XmlAttribute("stored-mode")]
        public EVectorMode StoredMode
        {
            get { return m_eStoredMode; }
            set { m_eStoredMode = value; }
        }

        //------------------------------------------------------------------------
        [XmlAttribute("formula-mode")]
        public EVectorMode FormulaMode
        {
            get { return m_eFormulaMode; }
            set
            {
                // Assigning the current mode does nothing, so the holders and their formulas are
                // replaced only on a real change.
                if (m_eFormulaMode != value)
                {
                    ChangeFormulaMode(value);
                }
            }
        }

        //------------------------------------------------------------------------
        [XmlAttribute("formula-1")]
        public string Formula1
        {
            // Formula text lives in whichever holders fill the slots now, so these serialized
            // values follow the current formula mode.
            get { return m_oFormulaHolder1.Formula; }
            set { m_oFormulaHolder1.Formula = value; }
        }

        //------------------------------------------------------------------------
        [XmlAttribute("formula-2")]
        public string Formula2
        {
            get { return m_oFormulaHolder2.Formula; }
            set { m_oFormulaHolder2.Formula = value; }
        }

        //------------------------------------------------------------------------
        [XmlAttribute("formula-1-current-value")]
        public double CurrentValue1
        {
            get { return m_oFormulaHolder1.CurrentValue; }
            set { m_oFormulaHolder1.CurrentValue = value; }
        }

        //------------------------------------------------------------------------
        [XmlAttribute("formula-2-current-value")]
        public double CurrentValue2
        {
            get { return m_oFormulaHolder2.CurrentValue; }
            set { m_oFormulaHolder2.CurrentValue = value; }
        }
        #endregion

        //------------------------------------------------------------------------
        #region Update support
        public void SetCurrentValue1AndClearFormula(double dValue)
        {
            m_oFormulaHolder1.SetCurrentValueAndClearFormula(dValue);
        }

        public void SetCurrentValue2AndClearFormula(double dValue)
        {
            m_oFormulaHolder2.SetCurrentValueAndClearFormula(dValue);
        }

        public void SetCurrentValueAndClearFormula(EVectorMode eMode, double dValue1, double dValue2)
        {
            // The mode is set first so the two values go into holders of that mode as stored
            // values, not display values: Polar, 5, 53.13 stores R=5 and Theta 53.13 degrees.
            FormulaMode = eMode;

            m_oFormulaHolder1.SetCurrentValueAndClearFormula(dValue1);
            m_oFormulaHolder2.SetCurrentValueAndClearFormula(dValue2);
        }
        #endregion

        #region Backup and Restore
        //------------------------------------------------------------------------
        private EVectorMode m_eSaveFormulaMode;

        private string m_sSaveFormula1;
        private string m_sSaveFormula2;

        private double m_dSaveValue1;
        private double m_dSaveValue2;

        //------------------------------------------------------------------------
        public void Backup()
        {
            // Until Backup runs, the saved fields and the Old values hold type defaults.
            m_eSaveFormulaMode = FormulaMode;

            m_sSaveFormula1 = Formula1;
            m_sSaveFormula2 = Formula2;

            m_dSaveValue1 = CurrentValue1;
            m_dSaveValue2 = CurrentValue2;
        }

        //------------------------------------------------------------------------
        public void Restore()
        {
            // The mode goes back first because a mode change puts new holders in the slots, and
            // formulas or values written before it would be lost with the old holders.
            FormulaMode = m_eSaveFormulaMode;

            Formula1 = m_sSaveFormula1;
            Formula2 = m_sSaveFormula2;

            CurrentValue1 = m_dSaveValue1;
            CurrentValue2 = m_dSaveValue2;
        }
        #endregion

        #region Old and New
        //------------------------------------------------------------------------
        public double OldValue1
        {
            get { return m_dSaveValue1; }
        }

        //------------------------------------------------------------------------
        public double OldValue2
        {
            get { return m_dSaveValue2; }
        }

        //------------------------------------------------------------------------
        public double NewValue1
        {
            get
            {
                // New values are reported in the mode saved by Backup so they pair up with
                // OldValue1 and OldValue2; the polar angle comes back in degrees, like the saved
                // value.
                if (m_eSaveFormulaMode == EVectorMode.Cartesian)
                {
                    return X;
                }
                else
                {
                    return R;
                }
            }
        }

        //------------------------------------------------------------------------
        public double NewValue2
        {
            get
            {
                if (m_eSaveFormulaMode == EVectorMode.Cartesian)
                {
                    return Y;
                }
                else if (m_eFormulaMode == EVectorMode.Polar)
                {
                    return m_oFormulaHolder2.CurrentValue;
                }
                else
                {
                    return Theta * 180.0 / Math.PI;
                }
            }
        }
        #endregion

        //------------------------------------------------------------------------
        #region IFormulaOwner Members

        public void SetContext(FormulaContext oContext)
        {
            // Kept so that holders built later by ChangeFormulaMode receive the same context.
            m_oContext = oContext;
            FormulaContextSupport.SetContexts(oContext, m_oFormulaHolder1, m_oFormulaHolder2);
        }

        #endregion
    }

    //========================================================================
    public class VectorFormula<T> : VectorFormulaBase
    {
        //------------------------------------------------------------------------
        public VectorFormula()
        {
            // Even the parameterless constructor builds X and Y holders, so the slots are never
            // empty; with no name set they are named just "[X]" and "[Y]".
            ChangeFormulaMode(EVectorMode.Cartesian);
        }

        private string m_sName;

        //------------------------------------------------------------------------
        [XmlIgnore]
        public string Name
        {
            get { return m_sName; }
        }

        private T m_eStoredUnits;
        private EDisplayUnitsRotation m_eStoredAngleUnits;

        //------------------------------------------------------------------------
        public VectorFormula(string sName,
                             T eStoredUnits,
                             EDisplayUnitsRotation eStoredAngleUnits,
                             EVectorMode eStoredMode)
        {
            // All three modes start from eStoredMode. ChangeFormulaMode is called directly rather
            // than through FormulaMode, so holders are built even when eStoredMode equals the
            // field's default.
            m_sName = sName;
            m_eStoredUnits = eStoredUnits;
            m_eStoredAngleUnits = eStoredAngleUnits;
            m_eStoredMode = eStoredMode;
            m_eDisplayMode = eStoredMode;

            ChangeFormulaMode(eStoredMode);
        }

        //------------------------------------------------------------------------
        protected override void ChangeFormulaMode(EVectorMode eMode)
        {
            // Values are read through DisplayValue, in display-mode terms, and written back the
            // same way into the new holders, so the displayed pair survives the switch; 0 is used
            // when no holders exist yet.
            double dValue1 = m_oFormulaHolder1 != null ? m_oFormulaHolder1.DisplayValue : 0.0;
            double dValue2 = m_oFormulaHolder2 != null ? m_oFormulaHolder2.DisplayValue : 0.0;

            // The new holders get only a name and units, so formula text held by the old ones is
            // not carried over; UpdateProperty detaches the old holders from the context.
            if (eMode == EVectorMode.Cartesian)
            {
                FormulaContextSupport.UpdateProperty<FormulaHolderUnitsBase>(ref m_oFormulaHolder1, new FormulaHolderUnitsVectorX<T>(this, m_sName + "[X]", m_eStoredUnits), m_oContext);
                FormulaContextSupport.UpdateProperty<FormulaHolderUnitsBase>(ref m_oFormulaHolder2, new FormulaHolderUnitsVectorY<T>(this, m_sName + "[Y]", m_eStoredUnits), m_oContext);
            }
            else
            {
                FormulaContextSupport.UpdateProperty<FormulaHolderUnitsBase>(ref m_oFormulaHolder1, new FormulaHolderUnitsVectorR<T>(this, m_sName + "[R]", m_eStoredUnits), m_oContext);
                FormulaContextSupport.UpdateProperty<FormulaHolderUnitsBase>(ref m_oFormulaHolder2, new FormulaHolderUnitsVectorTheta<T>(this, m_sName + "[Theta]", m_eStoredAngleUnits), m_oContext);
            }

            // Both slots are replaced before either value is written because a converted setter
            // reads its sibling through the other slot and casts it to the new mode's type. For
            // example, with a Cartesian display and X=3, Y=4, switching to polar writes 3 and then
            // 4 through the Cartesian view, giving R=5 and Theta about 53.13.
            m_oFormulaHolder1.DisplayValue = dValue1;
            m_oFormulaHolder2.DisplayValue = dValue2;

            m_eFormulaMode = eMode;
        }
    }

    //========================================================================
    public class VectorFormulaImpedance : VectorFormula
    {
        //------------------------------------------------------------------------
        public VectorFormulaImpedance()
        {
        }

        //------------------------------------------------------------------------
        public VectorFormulaImpedance(string sName)
            : base(sName)
        {
        }

        //------------------------------------------------------------------------
        #region Runtime
        [XmlIgnore]
        public double Resistance
        {
            // Resistance and Reactance are the vector's X and Y components, whichever formula mode
            // is in use.
            get { return X; }
        }

        //------------------------------------------------------------------------
        [XmlIgnore]
        public double Reactance
        {
            get { return Y; }
        }
        #endregion
    }

    //========================================================================
    public class VectorFormulaVoltage : VectorFormula<EDisplayUnitsVoltage>
    {
        //------------------------------------------------------------------------
        public VectorFormulaVoltage()
        {
        }

        //------------------------------------------------------------------------
        public VectorFormulaVoltage(string sName)
            : base(sName,
                   EDisplayUnitsVoltage.Volts,
                   EDisplayUnitsRotation.Degrees,
                   EVectorMode.Polar)
        {
        }
    }

    //========================================================================
    public class VectorFormulaPower : VectorFormula<EDisplayUnitsPower>
    {
        //------------------------------------------------------------------------
        public VectorFormulaPower()
        {
        }

        //------------------------------------------------------------------------
        public VectorFormulaPower(string sName)
            : base(sName,
                   EDisplayUnitsPower.Watts,
                   EDisplayUnitsRotation.Degrees,
                   EVectorMode.Polar)
        {
        }
    }
}
