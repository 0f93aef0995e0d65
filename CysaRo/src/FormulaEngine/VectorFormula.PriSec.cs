/*
 * Two-component formula whose holders are either X/Y or R/Theta, chosen by FormulaMode. Changing
 * the mode rebuilds both holders in ChangeFormulaMode, which carries over display units,
 * converters and display values. DisplayMode is separate: it only picks how the holders present
 * values, converting through each other. X, Y, R, ThetaRad and ThetaDeg derive from the holders'
 * current values whatever the mode. Backup and Restore snapshot the mode, formulas and current
 * values, and NewValue1/NewValue2 report in the backed-up mode for comparison with
 * OldValue1/OldValue2.
 */
using System;
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.Util;

namespace Obsaro.FormulaEngine
{
    public class VectorFormula : VectorFormulaBase, IFormulaOwner
    {
        /// <summary>
        /// Fixed converter for a polar angle: ratio 1, degree units and three decimals. It replaces
        /// PSConverter on the second holder in polar mode.
        /// </summary>
        private static readonly PriSecConverter s_oDegreeConverter
            = new PriSecConverter(new NoRatioProvider { Units = "°" }) { Decimals = 3};

        [XmlIgnore]
        public PriSecConverter PSConverter
        {
            // Set-only. The converter is stored so ChangeFormulaMode can reapply it to replacement
            // holders, then pushed to both current holders.
            set
            {
                m_oConverter = value;
                UpdateConverter();
            }
        }

        [XmlIgnore]
        public bool SuppressUnits
        {
            get { return m_oConverter.SuppressUnits; }
        }

        public EDisplayUnitsPriSec DisplayUnits
        {
            get { return m_eDisplayUnits; }
            // Applied to both holders. ChangeFormulaMode reads this before rebuilding and sets it
            // again afterwards, so the new holders get the same units.
            set
            {
                m_eDisplayUnits = value;
                m_oFormulaHolder1.DisplayUnits = value;
                m_oFormulaHolder2.DisplayUnits = value;
            }
        }

        [XmlIgnore]
        public string Name { get; }

        [XmlIgnore]
        public bool HasFormula
        {
            get { return m_oFormulaHolder1.HasFormula || m_oFormulaHolder2.HasFormula; }
        }

        /// <summary>
        /// Only changes how holders present values. It does not rebuild holders, unlike
        /// FormulaMode.
        /// </summary>
        [XmlIgnore]
        public EVectorMode DisplayMode { get { return m_eDisplayMode; } set { m_eDisplayMode = value; } }

        EVectorMode m_eFormulaMode;

        /// <summary>
        /// Assigned only by the named constructor (Secondary). The parameterless constructor leaves
        /// the enum default. The Theta holder ignores it and always uses Secondary.
        /// </summary>
        private readonly EDisplayUnitsPriSec m_eStoredUnits;
        private EDisplayUnitsPriSec m_eDisplayUnits;

        FormulaHolderPriSec m_oFormulaHolder1;

        [XmlIgnore]
        public FormulaHolderPriSec FormulaHolder1
        {
            get { return m_oFormulaHolder1; }
        }

        private FormulaContext m_oContext;

        FormulaHolderPriSec m_oFormulaHolder2;

        [XmlIgnore]
        public FormulaHolderPriSec FormulaHolder2
        {
            get { return m_oFormulaHolder2; }
        }

        [XmlIgnore]
        public double X
        {
            // In polar mode this is computed, for example R=2 and 60° give X=1.
            get
            {
                if (m_eFormulaMode == EVectorMode.Polar)
                {
                    return R * Math.Cos(ThetaRad);
                }
                return m_oFormulaHolder1.CurrentValue;
            }
        }

        [XmlIgnore]
        public double Y
        {
            get
            {
                if (m_eFormulaMode == EVectorMode.Polar)
                {
                    return R * Math.Sin(ThetaRad);
                }
                return m_oFormulaHolder2.CurrentValue;
            }
        }

        [XmlIgnore]
        public double R
        {
            get
            {
                // X and Y read the holders directly in Cartesian mode, so this does not recurse.
                if (m_eFormulaMode == EVectorMode.Cartesian)
                {
                    return Math.Sqrt(X * X + Y * Y);
                }
                return m_oFormulaHolder1.CurrentValue;
            }
        }

        [XmlIgnore]
        public double ThetaRad
        {
            get
            {
                if (m_eFormulaMode == EVectorMode.Cartesian)
                {
                    return Math.Atan2(Y, X);
                }
                // The polar angle holder stores degrees; this converts them to radians.
                return m_oFormulaHolder2.CurrentValue * Math.PI / 180;
            }
        }

        [XmlIgnore]
        public double ThetaDeg
        {
            get
            {
                if (m_eFormulaMode == EVectorMode.Cartesian)
                {
                    // Atan2 keeps the result in (-180, 180].
                    return Math.Atan2(Y, X) * 180 / Math.PI;
                }
                return m_oFormulaHolder2.CurrentValue;
            }
        }

        public Complex ComplexValue
        {
            // Always Cartesian components, computed through X and Y in either mode.
            get { return new Complex(X, Y); }
        }

        public VectorFormula()
        {
            // Holders start as X/Y. Name stays null, so the holder names are just "[X]" and "[Y]".
            ChangeFormulaMode(EVectorMode.Cartesian);
        }

        [XmlAttribute("formula-mode")]
        public EVectorMode FormulaMode
        {
            get { return m_eFormulaMode; }
            set
            {
                // Setting the current mode again is a no-op, so the existing holders and their
                // formulas stay in place.
                if (m_eFormulaMode != value)
                {
                    ChangeFormulaMode(value);
                }
            }
        }

        public VectorFormula(string sName)
        {
            Name = sName;

            // A new vector defaults to Angle
            DisplayMode = EVectorMode.Polar;
            // Must be set before ChangeFormulaMode, which passes it to the new holders.
            m_eStoredUnits = EDisplayUnitsPriSec.Secondary;

            // Both holders are still null here, so their display values start from 0.0.
            ChangeFormulaMode(DisplayMode);
        }

        [XmlAttribute("formula-1")]
        public string Formula1
        {
            get { return m_oFormulaHolder1.Formula; }
            set { m_oFormulaHolder1.Formula = value; }
        }

        [XmlAttribute("formula-2")]
        public string Formula2
        {
            get { return m_oFormulaHolder2.Formula; }
            set { m_oFormulaHolder2.Formula = value; }
        }

        [XmlAttribute("formula-1-current-value")]
        public double CurrentValue1
        {
            get { return m_oFormulaHolder1.CurrentValue; }
            set { m_oFormulaHolder1.CurrentValue = value; }
        }

        [XmlAttribute("formula-2-current-value")]
        public double CurrentValue2
        {
            get { return m_oFormulaHolder2.CurrentValue; }
            set { m_oFormulaHolder2.CurrentValue = value; }
        }

        public void SetCurrentValue1AndClearFormula(double dValue)
        {
            m_oFormulaHolder1.SetCurrentValueAndClearFormula(dValue);
        }

        public void SetCurrentValue2AndClearFormula(double dValue)
        {
            m_oFormulaHolder2.SetCurrentValueAndClearFormula(dValue);
        }

        /// <summary>
        /// Sets both formula holder current values to new values and clears their formulas.
        /// </summary>
        /// <param name="eMode">The <see cref="EVectorMode"/> to use when setting the values.</param>
        /// <param name="dValue1">Magnitude -or- X</param>
        /// <param name="dValue2">Angle -or- Y</param>
        public void SetCurrentValueAndClearFormula(EVectorMode eMode, double dValue1, double dValue2)
        {
            // The mode is switched first so the values land on holders of that mode; for example,
            // Polar, 2, 90 stores R=2 and Theta=90°.
            FormulaMode = eMode;
            m_oFormulaHolder1.SetCurrentValueAndClearFormula(dValue1);
            m_oFormulaHolder2.SetCurrentValueAndClearFormula(dValue2);
        }

        private void UpdateConverter()
        {
            // The first holder always uses PSConverter. The second uses it only in Cartesian mode
            // and the degree converter in polar mode.
            m_oFormulaHolder1.PSConverter = m_oConverter;
            // Second field for angle
            m_oFormulaHolder2.PSConverter = m_eFormulaMode == EVectorMode.Cartesian ? m_oConverter : s_oDegreeConverter;
        }

        protected override void ChangeFormulaMode(EVectorMode eMode)
        {
            // Captured before the holders are replaced. The holders are null on the first call
            // from a constructor, which gives 0.0.
            var dDispVal1 = m_oFormulaHolder1?.DisplayValue ?? 0.0;
            var dDispVal2 = m_oFormulaHolder2?.DisplayValue ?? 0.0;

            // Captured so the replacement holders can be given the same units below.
            var eUnits = DisplayUnits;

            if (eMode == EVectorMode.Cartesian)
            {
                // The holders share this vector's stored units, except Theta, which is always
                // Secondary.
                FormulaContextSupport.UpdateProperty(ref m_oFormulaHolder1,
                     new FormulaHolderVectorX(this, Name + "[X]", m_eStoredUnits), m_oContext);
                FormulaContextSupport.UpdateProperty(ref m_oFormulaHolder2,
                    new FormulaHolderVectorY(this, Name + "[Y]", m_eStoredUnits), m_oContext);
            }
            else
            {
                FormulaContextSupport.UpdateProperty(ref m_oFormulaHolder1,
                     new FormulaHolderVectorR(this, Name + "[R]", m_eStoredUnits), m_oContext);
                FormulaContextSupport.UpdateProperty(ref m_oFormulaHolder2,
                    new FormulaHolderVectorTheta(this, Name + "[Theta]", EDisplayUnitsPriSec.Secondary), m_oContext);
            }

            // Set before UpdateConverter, which picks the second converter from m_eFormulaMode.
            m_eFormulaMode = eMode;

            DisplayUnits = eUnits;
            UpdateConverter();

            // Holder 1 is written before holder 2 because holder 2's conversion keeps holder 1's
            // coordinate. For example, DisplayMode Cartesian showing X=3, Y=4, switched to Polar:
            // writing X=3 leaves X at 3, then writing Y=4 keeps it and yields R=5, Theta≈53.13°.
            m_oFormulaHolder1.DisplayValue = dDispVal1;
            m_oFormulaHolder2.DisplayValue = dDispVal2;

            // The base class works on its own fields for callers that hold this as a VectorFormulaBase.
            base.m_oFormulaHolder1 = m_oFormulaHolder1;
            base.m_oFormulaHolder2 = m_oFormulaHolder2;
            base.m_eFormulaMode = eMode;
        }

        /// <summary>
        /// Filled only by Backup. Restore without a prior Backup writes null formulas, zero values
        /// and the enum default mode.
        /// </summary>
        private EVectorMode m_eSaveFormulaMode;
        private string m_sSaveFormula1;
        private string m_sSaveFormula2;
        private PriSecConverter m_oConverter;

        public void Backup()
        {
            // Restore applies the mode first, then the formulas, then the values, so everything
            // lands on holders of the restored mode.
            m_eSaveFormulaMode = FormulaMode;
            m_sSaveFormula1 = Formula1;
            m_sSaveFormula2 = Formula2;

            OldValue1 = CurrentValue1;
            OldValue2 = CurrentValue2;
        }

        public void Restore()
        {
            FormulaMode = m_eSaveFormulaMode;
            Formula1 = m_sSaveFormula1;
            Formula2 = m_sSaveFormula2;
            CurrentValue1 = OldValue1;
            CurrentValue2 = OldValue2;
        }

        [XmlIgnore]
        public double OldValue1 { get; private set; }

        [XmlIgnore]
        public double OldValue2 { get; private set; }

        public double NewValue1
        {
            // Uses the backed-up mode, so after switching from polar to Cartesian this still
            // returns R, computed from X and Y.
            get { return m_eSaveFormulaMode == EVectorMode.Cartesian ? X : R; }
        }

        public double NewValue2
        {
            // In polar mode this is in degrees, matching the value stored by the angle holder.
            get { return m_eSaveFormulaMode == EVectorMode.Cartesian ? Y : ThetaDeg; }
        }

        public void SetContext(FormulaContext oContext)
        {
            // Kept so ChangeFormulaMode can hand the context to replacement holders.
            m_oContext = oContext;
            FormulaContextSupport.SetContexts(oContext, m_oFormulaHolder1, m_oFormulaHolder2);
        }

        internal string GetFormatString(bool bIsFormulaHolder1, EDisplayUnitsPriSec eDisplay)
        {
            var oConv = m_oConverter;

            // Keyed on DisplayMode, whereas UpdateConverter keys on FormulaMode, so a Cartesian
            // vector displayed in polar mode still formats its second column in degrees.
            if (DisplayMode == EVectorMode.Polar && !bIsFormulaHolder1)
            {
                oConv = s_oDegreeConverter;
            }

            return oConv.GridFormatString(eDisplay);
        }
    }
}
