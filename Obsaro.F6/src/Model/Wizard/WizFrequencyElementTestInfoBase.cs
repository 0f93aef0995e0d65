/*
 * Adds a test voltage and a test current, with their unit choices, to the element base for
 * frequency elements, and supplies their defaults in Initialize.
 */
namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// This represents a frequency element test info.
    /// </summary>
    public abstract class WizFrequencyElementTestInfoBase : WizElementTestInfoBase
    {
        #region "Members"

        private readonly ReferenceTestInfoProperty m_oTestVoltage = new ReferenceTestInfoProperty("TestV");
        /// <summary>
        /// The field is declared as ReferenceTestInfoCharacteristic, so IsStringValue starts true,
        /// but it is exposed as ReferenceTestInfoProperty. The TestCurrent setter therefore binds
        /// to the ReferenceTestInfoProperty overload of CopyFrom and copies no Characteristic.
        /// </summary>
        private readonly ReferenceTestInfoCharacteristic m_oTestCurrent = new ReferenceTestInfoCharacteristic("TestC");

        #endregion

        #region "Properties"

        public ReferenceTestInfoProperty TestVoltage
        {
            get
            {
                return this.m_oTestVoltage;
            }
            set
            {
                this.m_oTestVoltage.CopyFrom(value);
            }
        }

        public ReferenceTestInfoProperty TestCurrent
        {
            get
            {
                return this.m_oTestCurrent;
            }
            set
            {
                this.m_oTestCurrent.CopyFrom(value);
            }
        }

        #region Test Setting Units

        /// <summary>
        /// Test setting voltage units used for Test Voltage
        /// </summary>
        public EWizTestUnitsV TestVoltageUnits { get; set; }

        /// <summary>
        /// Test setting current units used for Test Current
        /// </summary>
        public EWizTestUnitsC TestCurrentUnits { get; set; }

        #endregion

        #endregion

        #region "Methods"

        public override void Initialize()
        {
            // The element base sets nothing. TestVoltageUnits and TestCurrentUnits are not set
            // here, so 63.5 and 5 are read in whatever units those enums default to.
            base.Initialize();

            TargetSettingMultiplier.Value = 1;
            StarterDuration.Value = .05;

            TestVoltage.Value = 63.5;
            TestCurrent.Value = 5;

            AdditionalTime.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;
            StarterDuration.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;
            ResetTime.TimeUnits = WizElementTestInfoBase.s_oDefaultTimeUnits;
        }

        #endregion
    }
}
