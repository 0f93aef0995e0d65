/*
 * Defines the wizard elements for overfrequency, underfrequency, overvoltage, undervoltage and
 * overcurrent protection. Each parameterised constructor follows one order. It decides inverse or
 * definite time from the element type, then creates the pickup and timed method infos bound to the
 * parent group and the element. Next it creates and initialises a test-info object of the
 * frequency or amplitude kind, and finally it assigns a time characteristic found through PsLib.
 * The overcurrent element also adds directional and functional-operation method infos and copies
 * the group's directional flag. TimeFunction reports the fixed characteristic family of each
 * class.
 */
using System.Xml.Serialization;

using Obsaro.F6.Model.PSM;

using EWizLocalizer = Obsaro.Util.EnumLocalizer;

namespace Obsaro.F6.Model.Wizard
{
    public class WizOfElement : WizElementBase
    {
        /// <summary>
        /// Sets nothing, so PickupInfo, TimedInfo and TestInfo stay unset until filled from
        /// elsewhere, such as by XmlSerializer, which needs a parameterless constructor.
        /// </summary>
        public WizOfElement()
        { }
        
        public WizOfElement(EWizElementType eType, WizOfGroup oParentGroup)
            : base(eType, oParentGroup)
        {
            // Only InverseTime counts as timed. Every other element type gets the definite-time
            // test info and the "DT" characteristic.
            bool fIsTime = (eType == EWizElementType.InverseTime);

            PickupInfo = new WizOfMethodInfo(EWizMethodType.Pickup, oParentGroup, this);
            TimedInfo = new WizOfMethodInfo(EWizMethodType.Timed, oParentGroup, this);

            // Frequency elements use the frequency test-info types. The voltage and current
            // classes below use the amplitude types instead.
            TestInfo = fIsTime ? new WizFrequencyElementTestInfoInverseTime() as WizElementTestInfoBase :
                                new WizFrequencyElementTestInfoDefiniteTime() as WizElementTestInfoBase;
            TestInfo.Initialize();

            // The inverse choice is found by name and the definite-time one by lookup key, both
            // within the "COMMON" set of the OverFrequency family.
            TestInfo.CharacteristicProp.Characteristic = fIsTime ? 
                PsLib.FindCharacteristicByName<TimeCharacteristic>(ECharacteristic.OverFrequency, "Overfrequency Inverse", "COMMON") : 
                PsLib.FindCharacteristicByLookup<TimeCharacteristic>(ECharacteristic.OverFrequency, "DT", "COMMON");
        }

        /// <summary>
        /// Inverse-time elements get the "TOF" prefix and all other types "DTOF". The element
        /// number and the group's root id follow, so an inverse-time element 1 gives "TOF1" plus
        /// the root id. The same pattern holds for every element class in this file.
        /// </summary>
        public override string ElementID
        {
            get { return ((int)ElementType == (int)EWizElementType.InverseTime ? "TOF" : "DTOF") + ElementNumber + ParentGroup.RootID; }
        }

        public override ECharacteristic TimeFunction
        {
            get { return ECharacteristic.OverFrequency; }
        }
    }

    public class WizUfElement : WizElementBase
    {
        public WizUfElement()
        { }

        public WizUfElement(EWizElementType eType, WizUfGroup oParentGroup)
            : base(eType, oParentGroup)
        {
            bool fIsTime = (eType == EWizElementType.InverseTime);

            PickupInfo = new WizUfMethodInfo(EWizMethodType.Pickup, oParentGroup, this);
            TimedInfo = new WizUfMethodInfo(EWizMethodType.Timed, oParentGroup, this);
            TestInfo = fIsTime ? new WizFrequencyElementTestInfoInverseTime() as WizElementTestInfoBase :
                                new WizFrequencyElementTestInfoDefiniteTime() as WizElementTestInfoBase;
            TestInfo.Initialize();

            // Follows the overfrequency element step for step, using the UnderFrequency family and
            // its own inverse characteristic name.
            TestInfo.CharacteristicProp.Characteristic = fIsTime ? 
                PsLib.FindCharacteristicByName<TimeCharacteristic>(ECharacteristic.UnderFrequency, "Underfrequency Inverse", "COMMON") : 
                PsLib.FindCharacteristicByLookup<TimeCharacteristic>(ECharacteristic.UnderFrequency, "DT", "COMMON");
        }

        public override string ElementID
        {
            get { return ((int)ElementType == (int)EWizElementType.InverseTime ? "TUF" : "DTUF") + ElementNumber + ParentGroup.RootID; }
        }

        public override ECharacteristic TimeFunction
        {
            get { return ECharacteristic.UnderFrequency; }
        }
    }

    public class WizOvElement : WizElementBase
    {
        public WizOvElement()
        { }

        public WizOvElement(EWizElementType eType, WizOvGroup oParentGroup)
            : base(eType, oParentGroup)
        {
            bool fIsTime = (eType == EWizElementType.InverseTime);

            PickupInfo = new WizOvMethodInfo(EWizMethodType.Pickup, oParentGroup, this);
            TimedInfo = new WizOvMethodInfo(EWizMethodType.Timed, oParentGroup, this);
            
            TestInfo = fIsTime ? new WizAmplitudeElementTestInfoInverseTime() as WizElementTestInfoBase :
                                new WizAmplitudeElementTestInfoDefiniteTime() as WizElementTestInfoBase;
            TestInfo.Initialize();

            // Uses the same pair of searches as the frequency elements, here in the OverVoltage
            // family.
            TestInfo.CharacteristicProp.Characteristic = fIsTime ?
                PsLib.FindCharacteristicByName<TimeCharacteristic>(ECharacteristic.OverVoltage, "Overvoltage Inverse", "COMMON") :
                PsLib.FindCharacteristicByLookup<TimeCharacteristic>(ECharacteristic.OverVoltage, "DT", "COMMON");
        }

        public override string ElementID
        {
            get { return ((int)ElementType == (int)EWizElementType.InverseTime ? "TOV" : "DTOV") + ElementNumber + ParentGroup.RootID; }
        }

        public override ECharacteristic TimeFunction
        {
            get { return ECharacteristic.OverVoltage; }
        }
    }

    public class WizUvElement : WizElementBase
    {
        public WizUvElement()
        { }

        public WizUvElement(EWizElementType eType, WizUvGroup oParentGroup)
            : base(eType, oParentGroup)
        {
            bool fIsTime = (eType == EWizElementType.InverseTime);

            PickupInfo = new WizUvMethodInfo(EWizMethodType.Pickup, oParentGroup, this);
            TimedInfo = new WizUvMethodInfo(EWizMethodType.Timed, oParentGroup, this);

            TestInfo = fIsTime ? new WizAmplitudeElementTestInfoInverseTime() as WizElementTestInfoBase :
                                new WizAmplitudeElementTestInfoDefiniteTime() as WizElementTestInfoBase;
            TestInfo.Initialize();

            TestInfo.CharacteristicProp.Characteristic = fIsTime ?
                PsLib.FindCharacteristicByName<TimeCharacteristic>(ECharacteristic.UnderVoltage, "Undervoltage Inverse", "COMMON") :
                PsLib.FindCharacteristicByLookup<TimeCharacteristic>(ECharacteristic.UnderVoltage, "DT", "COMMON");
        }

        public override string ElementID
        {
            get { return ((int)ElementType == (int)EWizElementType.InverseTime ? "TUV" : "DTUV") + ElementNumber + ParentGroup.RootID; }
        }

        public override ECharacteristic TimeFunction
        {
            get { return ECharacteristic.UnderVoltage; }
        }
    }

    public class WizOcElement : WizElementBase
    {
        /// <summary>
        /// Set from the parent group's IsDirectional only when the element is built. Changing the
        /// group flag later does not update elements that already exist.
        /// </summary>
        [XmlElement("directional-selected")]
        public bool IsElementDirectional { get; set; }

        /// <summary>
        /// The XML element name comes from this attribute string, so changing the string changes
        /// which saved data loads into this property.
        /// </summary>
        [XmlElement("OcDirectonalInfo", typeof(WizOcMethodInfo))]
        public WizMethodInfoBase DirectionalInfo { get; set; }

        [XmlElement("OcFunctionalInfo", typeof(WizOcMethodInfo))]
        public WizMethodInfoBase FunctionalInfo { get; set; }

        /// <summary>
        /// Falls back to ElementID when the directional label is null, empty or whitespace, so a
        /// label of "  " yields "DTOC" or "TOC" plus the number and root id. Throws
        /// NullReferenceException if DirectionalInfo was never set, as after the parameterless
        /// constructor with no deserialised data.
        /// </summary>
        public string DirectionalLabelOrId
        {
            get
            {
                return string.IsNullOrWhiteSpace(DirectionalInfo.Label) ? this.ElementID : DirectionalInfo.Label;
            }
        }
        /// <summary>
        /// Applies the same fallback as DirectionalLabelOrId to the functional-operation label,
        /// with the same null requirement on FunctionalInfo.
        /// </summary>
        public string FunctionalLabelOrId
        {
            get
            {
                return string.IsNullOrWhiteSpace(FunctionalInfo.Label) ? this.ElementID : FunctionalInfo.Label;
            }
        }
        public WizOcElement()
        { }

        public WizOcElement(EWizElementType eType, WizOcGroup oParentGroup)
            : base(eType, oParentGroup)
        {
            bool fIsTime = (eType == EWizElementType.InverseTime);

            // All four method infos share this group and this element and differ only in method
            // type.
            PickupInfo = new WizOcMethodInfo(EWizMethodType.Pickup, (WizOcGroup)ParentGroup, this);
            TimedInfo = new WizOcMethodInfo(EWizMethodType.Timed, (WizOcGroup)ParentGroup, this);
            DirectionalInfo = new WizOcMethodInfo(EWizMethodType.Directional, (WizOcGroup)ParentGroup, this);
            FunctionalInfo = new WizOcMethodInfo(EWizMethodType.FunctionalOperation, (WizOcGroup)ParentGroup, this);

            TestInfo = fIsTime ? new WizAmplitudeElementTestInfoInverseTime() as WizElementTestInfoBase :
                                new WizAmplitudeElementTestInfoDefiniteTime() as WizElementTestInfoBase;
            TestInfo.Initialize();

            // Unlike the other element classes, both branches use FindCharacteristicByLookup, so
            // "ANSI, Inverse" is matched as a lookup key rather than as a name.
            TestInfo.CharacteristicProp.Characteristic = fIsTime ?
                PsLib.FindCharacteristicByLookup<TimeCharacteristic>(ECharacteristic.Overcurrent, "ANSI, Inverse", "COMMON") :
                PsLib.FindCharacteristicByLookup<TimeCharacteristic>(ECharacteristic.Overcurrent, "DT", "COMMON");

            // Reads the group flag at construction time. The group's IsDirectional must therefore
            // be set before AddElement if the element is to start out directional.
            IsElementDirectional = oParentGroup.IsDirectional;
        }

        public override string ElementID
        {
            get { return ((int)ElementType == (int)EWizElementType.InverseTime ? "TOC" : "DTOC") + ElementNumber + ParentGroup.RootID; }
        }

        public override ECharacteristic TimeFunction
        {
            get { return ECharacteristic.Overcurrent; }
        }
    }
}
