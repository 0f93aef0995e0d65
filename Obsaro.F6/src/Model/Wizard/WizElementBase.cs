namespace Obsaro.F6.Model.Wizard
{
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Base class for element characteristic data
    /// </summary>
    public abstract class WizElementBase
    {
        #region Properties
  
        /// <summary>
        /// Excluded from XML, so a deserialized element has a null parent until one is assigned.
        /// ElementNumber and GetSettingValue need it set.
        /// </summary>
        [XmlIgnore]
        public WizGroupBase ParentGroup { get; set; }

        public EWizElementType ElementType { get; set; }

        public bool IsInitialized { get; set; }

        /// <summary>
        /// Gets or sets the pickup info for either Amplitude or Time, attributes returned based on element values 
        /// </summary>
        [XmlElement(typeof(WizOcMethodInfo), ElementName = "OcPickupInfo")]
        [XmlElement(typeof(WizOvMethodInfo), ElementName = "OvPickupInfo")]
        [XmlElement(typeof(WizUvMethodInfo), ElementName = "UvPickupInfo")]
        [XmlElement(typeof(WizOfMethodInfo), ElementName = "OfPickupInfo")]
        [XmlElement(typeof(WizUfMethodInfo), ElementName = "UfPickupInfo")]
        public WizMethodInfoBase PickupInfo { get; set; }

        /// <summary>
        /// Gets or sets the timing info for either Amplitude or Time
        /// </summary>
        [XmlElement(typeof(WizOcMethodInfo), ElementName = "OcTimedInfo")]
        [XmlElement(typeof(WizOvMethodInfo), ElementName = "OvTimedInfo")]
        [XmlElement(typeof(WizUvMethodInfo), ElementName = "UvTimedInfo")]
        [XmlElement(typeof(WizOfMethodInfo), ElementName = "OfTimedInfo")]
        [XmlElement(typeof(WizUfMethodInfo), ElementName = "UfTimedInfo")]
        public WizMethodInfoBase TimedInfo { get; set; }

        /// <summary>
        /// Gets or sets the Test Info for either Amplitude or Time
        /// </summary>
        [XmlElement(typeof(WizAmplitudeElementTestInfoInverseTime), ElementName = "AmpTestInfoInverse")]
        [XmlElement(typeof(WizFrequencyElementTestInfoInverseTime), ElementName = "FreqTestInfoInverse")]
        [XmlElement(typeof(WizAmplitudeElementTestInfoDefiniteTime), ElementName = "AmpTestInfoDefinite")]
        [XmlElement(typeof(WizFrequencyElementTestInfoDefiniteTime), ElementName = "FreqTestInfoDefinite")]
        public WizElementTestInfoBase TestInfo { get; set; }

        /// <summary>
        /// Gets or sets the local Amplitude or Frequency element "settings" tolerance info
        /// </summary>
        [XmlElement("local-tolerance")]
        public WizToleranceInfo LocalToleranceInfo { get; set; }

        /// <summary>
        /// Gets or sets the local angle element "settings" tolerance info
        /// </summary>
        public WizToleranceElement LocalAngleTolerance { get; set; }

        #region For Serialization
        public abstract string ElementID { get; }

        /// <summary>
        /// Every element reads the same library held statically on DeviceFunctionBase.
        /// </summary>
        protected CharacteristicLibrary PsLib
        {
            get { return DeviceFunctionBase.CharacteristicsLibrary; }
        }

        public abstract ECharacteristic TimeFunction { get; }

        [XmlIgnore]
        public TimeCharacteristicElement CharacteristicElement { get; set; }

        #endregion

        #endregion

        #region Constructors
        public WizElementBase()
        {
            this.Initialize();
        }

        public WizElementBase(
            EWizElementType eType,
            WizGroupBase oParentGroup
            ) : this()
        {
            this.ElementType = eType;
            this.ParentGroup = oParentGroup;
            this.Initialize();
        }
        #endregion

        #region Instance Properties
        /// <summary>
        /// The number is the group's base plus this element's position in the group. For example,
        /// base 50 and index 2 give 52.
        /// </summary>
        public int ElementNumber { get { return this.ParentGroup.BaseElementNumber + this.ParentGroup.Elements.IndexOf(this); } }

        /// <summary>
        /// Gets a valid string targeted for use as a label in reports, etc., either user-defined or element ID
        /// </summary>
        public string PickupLabelOrId
        {
            get
            {
                // An empty or whitespace-only label falls back to ElementID. PickupInfo must be
                // non-null.
                if (!string.IsNullOrWhiteSpace(this.PickupInfo.Label))
                    return this.PickupInfo.Label;
                else
                    return this.ElementID;
            }
        }

        /// <summary>
        /// Gets a valid string targeted for use as a label in reports, etc., either user-defined or element ID
        /// </summary>
        public string TimingLabelOrId
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.TimedInfo.Label))
                    return this.TimedInfo.Label;
                else
                    return this.ElementID;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the element has a characteristic associated that should drive the test.
        /// </summary>
        public bool HasCharacteristic
        {
            // TestInfo and its CharacteristicProp must be non-null. The result depends only on
            // whether a characteristic is assigned.
            get { return this.TestInfo.CharacteristicProp.Characteristic != null; }
        }
        #endregion

        #region Instance Methods

        /// <summary>
        /// Does local initializations performed upon construction or deserialization by a parameterless or one-parameter constructor.
        /// </summary>
            private void Initialize()
            {
                // XmlSerializer assigns stored properties after the constructor runs, so a saved
                // IsInitialized value replaces this false.
                this.IsInitialized = false;
            }

        /// <summary>
        /// Converts the stored target into an absolute test value. Frequency groups scale by dFreq
        /// and other groups by the input's nominal value. Examples: 0.95 PU on a nominal of 120
        /// gives 114, and 90 Percent of 50 Hz gives 45. Any other unit returns the target
        /// unchanged.
        /// </summary>
        public double GetSettingValue(double dFreq)
        {
            double dTargetValue = this.TestInfo.TargetSetting.Value;
            double dBase;

            // dFreq is used only for frequency groups and is ignored otherwise.
            if (this.ParentGroup.ValueType == Wizard.EValueType.Frequency)
            {
                dBase = dFreq;
            }
            else
            {
                dBase = this.ParentGroup.InputConfig.NominalValue;
            }
            switch (this.ParentGroup.SettingUnitsF)
            {
                case EWizTestUnitsF.PU:
                    dTargetValue = dTargetValue * dBase;
                    break;
                case EWizTestUnitsF.Percent:
                    dTargetValue = dTargetValue * (dBase / 100);
                    break;
            }
            return (dTargetValue);
        }
        #endregion
    }
}
