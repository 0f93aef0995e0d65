/*
 * Frequency-element counterparts of the amplitude inverse-time and definite-time test info, built
 * on the frequency base instead of the amplitude one. They use the same property IDs, the same
 * copy-into-field setters and the same defaults in Initialize. The inverse-time class here has no
 * directional duration or step-time properties.
 */
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// This represents a inverse time test info for frequency element.
    /// </summary>
    public class WizFrequencyElementTestInfoInverseTime : WizFrequencyElementTestInfoBase, IInverseTimeTestInfo
    {
        #region "Members"

        /// <summary>
        /// These PropertyIDs match the amplitude inverse-time fields, so symbols built from them
        /// differ between the two element kinds only by the element ID passed to GetSymbol.
        /// </summary>
        private readonly ReferenceTestInfoProperty m_oTimeCurvemultiplier = new ReferenceTestInfoProperty("TCM");
        private readonly ReferenceTestInfoProperty m_oDefiniteMinimumTimeMultiplier = new ReferenceTestInfoProperty("TMin");
        private readonly ReferenceTestInfoProperty m_oMaximumTripTime = new ReferenceTestInfoProperty("TMax");
        private readonly ReferenceTestInfoProperty m_oMaxTimeInitialCurrent = new ReferenceTestInfoProperty("TDur");

        #endregion

        #region "Properties"

        public ReferenceTestInfoProperty TimeCurveMultiplier
        {
            get
            {
                return this.m_oTimeCurvemultiplier;
            }
            set
            {
                // Copying into the readonly field keeps its TCM PropertyID even when value came
                // from XML, where PropertyID is not stored.
                this.m_oTimeCurvemultiplier.CopyFrom(value);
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

        #endregion

        #region "Constructors"

        /// <summary>
        /// Sets no defaults; without a call to Initialize, TargetSetting and the multipliers stay
        /// at 0.
        /// </summary>
        public WizFrequencyElementTestInfoInverseTime()
        {
           
        }

        /// <summary>
        /// Prepopulate with default values.
        /// </summary>
        public override void Initialize()
        {
           // The frequency base defaults come first: multiplier 1, starter duration 0.05 s, test
           // voltage 63.5 and test current 5. Then come the inverse-time target of 5 and a
           // MaxTimeInitialCurrent of 60, whose TimeUnits stays at the enum default.
           base.Initialize();

            this.TimeCurveMultiplier.Value = 1;
            TargetSetting.Value = 5;
            m_oMaxTimeInitialCurrent.Value = 60;

            this.DefiniteMinimumTime.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;

            this.MaximumTripTime.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;
        }

        #endregion
    }

    public class WizFrequencyElementTestInfoDefiniteTime : WizFrequencyElementTestInfoBase, IDefiniteTimeTestInfo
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

        public WizFrequencyElementTestInfoDefiniteTime()
        {
           
        }

        /// <summary>
        /// Prepopulate with default values.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // The same defaults as the amplitude definite-time class: target 10, a 0.5 s definite
            // delay and a multiplier of 1, applied after the frequency base values.
            TargetSetting.Value = 10;
            this.DefiniteTimeDelay.Value = .5;
            this.DTDelayMultiplier.Value = 1;
            this.DefiniteTimeDelay.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;
        }

        #endregion
    }
}
