/*
 * Adds the directional test settings shared by the amplitude inverse-time and definite-time test
 * info: fault voltage, angle values, a close angle with its unit, the quantity and test region,
 * plus ramp and connection flags. The reference properties use the element base's pattern of
 * copying into the field. Initialize layers the amplitude defaults over the element base before
 * the subclasses add their own.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// This represents a amplitude element's test info.
    /// </summary>
    public abstract class WizAmplitudeElementTestInfoBase : WizElementTestInfoBase
    {
        #region "Members"

        private readonly ReferenceTestInfoProperty m_oDirFaultVoltage = new ReferenceTestInfoProperty("DirFV");
        private readonly ReferenceTestInfoProperty m_oDirFaultCurrent = new ReferenceTestInfoProperty("DirFI");

        private readonly ReferenceTestInfoProperty m_oDirAngleValue = new ReferenceTestInfoProperty("DirLA");

        private readonly ReferenceTestInfoProperty m_oDirPolarizingOffsetAngle = new ReferenceTestInfoProperty("DirOA");

        private readonly ReferenceTestInfoProperty m_oDirCloseAngle = new ReferenceTestInfoProperty("DirCA");


        /// <summary>
        /// These are plain enums, so each starts at its enum's default member until Initialize or
        /// loaded data changes it; only DirCloseAngleUnit gets a default below.
        /// </summary>
        private EWizDirQuantity m_eDirQuantity;
        private EWizCloseAngleUnits m_eDirCloseAngleUnit;
        private EWizDirTestRegion m_eDirCharTestRegion;

        #endregion

        #region "Properties"

        /// <summary>
        /// Is3x0 and Is3x2 are independent flags; nothing here keeps them exclusive, and Initialize
        /// sets only Is3x0.
        /// </summary>
        public bool Is3x0
        {
            get;
            set;
        }

        public bool Is3x2
        {
            get;
            set;
        }

        public EWizBinarySrchRampType BinarySrchRampType
        {
            get;
            set;
        }

        public ReferenceTestInfoProperty DirFaultVoltage
        {
            get
            {
                return this.m_oDirFaultVoltage;
            }
            set
            {
                this.m_oDirFaultVoltage.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty DirAngleValue
        {
            get
            {
                return this.m_oDirAngleValue;
            }
            set
            {
                this.m_oDirAngleValue.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty DirPolarizingOffsetAngle
        {
            get
            {
                return this.m_oDirPolarizingOffsetAngle;
            }
            set
            {
                this.m_oDirPolarizingOffsetAngle.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty DirCloseAngle
        {
            get
            {
                return this.m_oDirCloseAngle;
            }
            set
            {
                this.m_oDirCloseAngle.CopyFrom(value);
            }
        }

        public EWizDirQuantity DirQuantity
        {
            get
            {
                return m_eDirQuantity;
            }
            set
            {
                m_eDirQuantity = value;
            }
        }

        public EWizCloseAngleUnits DirCloseAngleUnit
        {
            get
            {
                return m_eDirCloseAngleUnit;
            }
            set
            {
                m_eDirCloseAngleUnit = value;
            }
        }

        public EWizDirTestRegion DirCharTestRegion
        {
            get
            {
                return m_eDirCharTestRegion;
            }
            set
            {
                m_eDirCharTestRegion = value;
            }
        }

    #endregion

        #region "Methods"

        public override void Initialize()
        {
            // The base runs first so that element-level defaults exist before these; the amplitude
            // subclasses call this method and then set their own target and time values.
            // AdditionalTime, StarterDuration and ResetTime all get seconds, but only
            // StarterDuration gets a value (0.05 s), and the other two stay 0.
            base.Initialize();

            this.BinarySrchRampType = EWizBinarySrchRampType.Pulsed;
            TargetSettingMultiplier.Value = 1;
            StarterDuration.Value = .05;

            this.Is3x0 = true;

            AdditionalTime.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;
            StarterDuration.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;
            ResetTime.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;

            // The close angle of 90 is in degrees, set by the next line, and the polarizing offset
            // defaults to 270 with no unit field of its own.
            DirCloseAngle.Value = 90;
            this.DirCloseAngleUnit = EWizCloseAngleUnits.Deg;
            this.DirPolarizingOffsetAngle.Value = 270;
        }
       
        #endregion

    }
}
