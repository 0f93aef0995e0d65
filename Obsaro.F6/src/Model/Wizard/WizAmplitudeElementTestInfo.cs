/*
 * Holds the inverse-time and definite-time test settings for an amplitude element, each adding its
 * own timing properties to the amplitude base. Every property wraps a readonly field built with a
 * fixed PropertyID, and its setter copies the incoming values into that field rather than
 * replacing it. Because PropertyID is XmlIgnore, this keeps the ID through both assignment and XML
 * loading. Defaults come from Initialize, which runs the base chain first and then sets the
 * class's own values; the constructors set nothing.
 */
using System.Xml.Serialization;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// This represents a amplitude inverse time.
    /// </summary>
    public class WizAmplitudeElementTestInfoInverseTime : WizAmplitudeElementTestInfoBase, IInverseTimeTestInfo 
    {
        #region "Members"

        /// <summary>
        /// These strings become PropertyID, which GetSymbol appends to an element ID; since the
        /// fields are readonly and the setters only copy values, each ID stays fixed for the life
        /// of the object.
        /// </summary>
        private readonly ReferenceTestInfoProperty m_oTimeCurveMultiplier = new ReferenceTestInfoProperty("TCM");
        private readonly ReferenceTestInfoProperty m_oDefiniteMinimumTimeMultiplier = new ReferenceTestInfoProperty("TMin");
        private readonly ReferenceTestInfoProperty m_oMaximumTripTime = new ReferenceTestInfoProperty("TMax");
        private readonly ReferenceTestInfoProperty m_oMaxTimeInitialCurrent = new ReferenceTestInfoProperty("TDur");

        private readonly ReferenceTestInfoProperty m_oDirCharDurationAtLineAngle = new ReferenceTestInfoProperty("DirDurLA");
        private readonly ReferenceTestInfoProperty m_oDirCharacteristicDeltaStepTime = new ReferenceTestInfoProperty("DirFT");

        #endregion

        #region "Properties"

        public ReferenceTestInfoProperty TimeCurveMultiplier
        {
            get
            {
                return this.m_oTimeCurveMultiplier;
            }
            set
            {
                // Copies Value, TimeUnits, Comment, SettingName and SettingUniqueId from value
                // into the existing field; a null value throws when CopyFrom reads it. The other
                // setters in this document follow the same pattern.
                this.m_oTimeCurveMultiplier.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty DefiniteMinimumTime
        {
            get
            {
                return this.m_oDefiniteMinimumTimeMultiplier;
            }

            set
            {
                this.m_oDefiniteMinimumTimeMultiplier.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty MaximumTripTime
        {
            get
            {
                return this.m_oMaximumTripTime;
            }

            set
            {
                this.m_oMaximumTripTime.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty MaxTimeInitialCurrent
        {
            get
            {
                return this.m_oMaxTimeInitialCurrent;
            }
            set
            {
                this.m_oMaxTimeInitialCurrent.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty DirCharDurationAtLineAngle
        {
            get
            {
                return this.m_oDirCharDurationAtLineAngle;
            }

            set
            {
                this.m_oDirCharDurationAtLineAngle.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty DirCharacteristicDeltaStepTime
        {
            get
            {
                return this.m_oDirCharacteristicDeltaStepTime;
            }

            set
            {
                this.m_oDirCharacteristicDeltaStepTime.CopyFrom(value);
            }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// Leaves every property at zero and at enum defaults; the defaults arrive only when
        /// Initialize is called, so an instance built by this constructor, as XmlSerializer does,
        /// keeps what is loaded.
        /// </summary>
        public WizAmplitudeElementTestInfoInverseTime()
        {
            
        }

        /// <summary>
        /// Prepopulate with default values.
        /// </summary>
        public override void Initialize()
        {
            // The base defaults run first, so TargetSettingMultiplier is 1, StarterDuration is
            // 0.05 and the directional angles are already set before the inverse-time values
            // below.
            base.Initialize();

            this.TimeCurveMultiplier.Value = 1;
            TargetSetting.Value = 5;
            // This goes through the field rather than the property, with the same effect because
            // the getter returns that field. Its TimeUnits keeps the enum default, while the next
            // two properties get seconds and their Value stays 0.
            m_oMaxTimeInitialCurrent.Value = 60;

            this.DefiniteMinimumTime.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;

            this.MaximumTripTime.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;

            this.DirCharDurationAtLineAngle.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;

            this.DirCharacteristicDeltaStepTime.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;
        }


        #endregion

    }

    /// <summary>
    /// This represents a amplitude definite time.
    /// </summary>
    public class WizAmplitudeElementTestInfoDefiniteTime : WizAmplitudeElementTestInfoBase, IDefiniteTimeTestInfo
    {
        #region "Members"

        private readonly ReferenceTestInfoProperty m_oDefiniteTimeDelay = new ReferenceTestInfoProperty("TD");
        private readonly ReferenceTestInfoProperty m_oDTDelayMultiplier = new ReferenceTestInfoProperty("TM");

        #endregion

        #region Properties

        public ReferenceTestInfoProperty DefiniteTimeDelay
        {
            get
            {
                return this.m_oDefiniteTimeDelay;
            }
            set
            {
                this.m_oDefiniteTimeDelay.CopyFrom(value);
            }
        }
        public ReferenceTestInfoProperty DTDelayMultiplier
        {
            get
            {
                return this.m_oDTDelayMultiplier;
            }
            set
            {
                this.m_oDTDelayMultiplier.CopyFrom(value);
            }
        }

        #endregion

        #region "Constructors"

        public WizAmplitudeElementTestInfoDefiniteTime()
        {
           
        }

        /// <summary>
        /// Prepopulate with default values.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // After the base defaults, the definite-time variant starts from TargetSetting 10, a
            // 0.5 delay in seconds and a delay multiplier of 1; the inverse-time variant uses
            // TargetSetting 5 instead.
            TargetSetting.Value = 10;
            this.DefiniteTimeDelay.Value = .5;
            this.DTDelayMultiplier.Value = 1;
            this.DefiniteTimeDelay.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;
        }

        #endregion

    }
}
