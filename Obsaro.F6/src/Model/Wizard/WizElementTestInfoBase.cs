/*
 * Root of the element test info hierarchy, owning the test properties that every element type
 * shares: the target setting and its multiplier, additional, starter and reset times, a
 * negative-sequence multiplier and the time characteristic. Each is a readonly field given a fixed
 * PropertyID when built, and each setter copies into that field, so the object and its ID never
 * change while its values can be replaced. Initialize and InitializeTargetToDefault do nothing
 * here. The subclasses shown override Initialize and call the base first.
 */
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// This represents the element test info.
    /// </summary>
    public abstract class WizElementTestInfoBase
    {
        #region "Members"

        #region Local

        private readonly ReferenceTestInfoProperty m_oTargetSetting = new ReferenceTestInfoProperty("QS");
        /// <summary>
        /// Unlike the other fields here, this one sets PropertyIdVariesByMethodType, so GetSymbol
        /// with a method type inserts a letter. For element ID E1 it yields E1QM for pickup, E1TM
        /// for timed and E1AM for directional, while the plain GetSymbol gives E1M.
        /// </summary>
        private readonly ReferenceTestInfoProperty m_oTargetSettingMultiplier = new ReferenceTestInfoProperty("M") { PropertyIdVariesByMethodType = true };
        private readonly ReferenceTestInfoProperty m_oAdditionalTime = new ReferenceTestInfoProperty("TAdd");
        private readonly ReferenceTestInfoProperty m_oStarterDuration = new ReferenceTestInfoProperty("TStart");
        private readonly ReferenceTestInfoProperty m_oResetTime = new ReferenceTestInfoProperty("TReset");
        private readonly ReferenceTestInfoProperty m_oNegSeqFaultTypeMultiplier = new ReferenceTestInfoProperty("QFTM");
        /// <summary>
        /// Built as ReferenceTestInfoCharacteristic, so IsStringValue starts true and the
        /// CharacteristicProp setter also copies Characteristic.
        /// </summary>
        private readonly ReferenceTestInfoCharacteristic m_oCharacteristic = new ReferenceTestInfoCharacteristic("TCurve");

        #endregion

        #endregion

        #region "Properties"

        /// <summary>
        /// The shared default for every TimeUnits assigned in the Initialize methods here; as a
        /// static readonly field it cannot vary per instance.
        /// </summary>
        public static readonly EDisplayUnitsTime s_oDefaultTimeUnits = EDisplayUnitsTime.Seconds;

        public bool IsRampDropOffTest
        {
            get;
            set;
        }

        public ReferenceTestInfoProperty TargetSetting
        {
            get
            {
                return this.m_oTargetSetting;
            }
            set
            {
                this.m_oTargetSetting.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty TargetSettingMultiplier
        {
            get
            {
                return this.m_oTargetSettingMultiplier;
            }
            set
            {
                this.m_oTargetSettingMultiplier.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty AdditionalTime
        {
            get
            {
                return this.m_oAdditionalTime;
            }
            set
            {
                this.m_oAdditionalTime.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty StarterDuration
        {
            get
            {
                return this.m_oStarterDuration;
            }
            set
            {
                this.m_oStarterDuration.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty ResetTime
        {
            get
            {
                return this.m_oResetTime;
            }
            set
            {
                this.m_oResetTime.CopyFrom(value);
            }
        }

        /// <summary>
        /// XmlIgnore keeps this property out of saved XML, so after loading it keeps whatever value
        /// the freshly built field holds.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public ReferenceTestInfoProperty NegSeqFaultTypeMultiplier
        {
            get
            {
                return this.m_oNegSeqFaultTypeMultiplier;
            }
            set
            {
                this.m_oNegSeqFaultTypeMultiplier.CopyFrom(value);
            }
        }

        public ReferenceTestInfoCharacteristic CharacteristicProp
        {
            get
            {
                return this.m_oCharacteristic;
            }
            set
            {
                this.m_oCharacteristic.CopyFrom(value);
            }
        }

        #endregion

        #region "Methods"

        /// <summary>
        /// Prepopulate with a list of defaults.
        /// </summary>
        public virtual void Initialize()
        {
        }

        /// <summary>
        /// This is called when changing the method test type, so the default target value can change based on new pickup unit.
        /// </summary>
        public virtual void InitializeTargetToDefault()
        {
        }
        #endregion
    }
}
