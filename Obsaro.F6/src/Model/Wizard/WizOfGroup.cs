/*
 * Defines the wizard groups for overfrequency, underfrequency, overvoltage, undervoltage and
 * overcurrent elements. Each group holds one source-configuration enum and exposes it through two
 * integer views, Type1 and Type2, which are offset from the enum value. Each group also creates a
 * group-level combined timed method info with no element, and AddElement appends new elements of
 * the group's kind bound to the group. IsFaultPhaseAllowed filters fault phases by the configured
 * sources, and ValueType names the quantity the group measures. The overcurrent group switches
 * between current-only and voltage-plus-current configurations according to its directional and
 * functional-operation flags.
 */
using System;
using System.Xml.Serialization;
using System.Xml;

using Obsaro.F6.Model.PSM;

using EWizLocalizer = Obsaro.Util.EnumLocalizer;

namespace Obsaro.F6.Model.Wizard
{
    public class WizOfGroup : WizFrequencyGroupBase
    {
        public WizOfGroup()
            : base()
        { }

        public WizOfGroup(EWizGroup eGroup)
            : base(eGroup)
        {
            // Passes no element, so this timed info is tied only to the group, unlike the
            // per-element infos.
            CombinedTimedInfo = new WizOfMethodInfo(EWizMethodType.Timed, this, null);
        }

        public override void AddElement(EWizElementType eType)
        {
            // Appends without any duplicate check, so each call adds one more element of the given
            // type bound to this group.
            Elements.Add(new WizOfElement(eType, this));
        }
    }

    public class WizUfGroup : WizFrequencyGroupBase
    {
        public WizUfGroup()
            : base()
        { }

        public WizUfGroup(EWizGroup eGroup)
            : base(eGroup)
        {
            CombinedTimedInfo = new WizUfMethodInfo(EWizMethodType.Timed, this, null);
        }

        public override void AddElement(EWizElementType eType)
        {
            Elements.Add(new WizUfElement(eType, this));
        }
    }

    public abstract class WizFrequencyGroupBase : WizGroupBase
    {
        /// <summary>
        /// Both integer views below read and write this one property, so they always describe the
        /// same stored value.
        /// </summary>
        public EWizFreqSrcConfig SourceConfig { get; set; }

        [XmlIgnore]
        public override int SourceConfigType1_int
        {
            get { return (int)SourceConfig; }
            set { SourceConfig = (EWizFreqSrcConfig)value; }
        }
        [XmlIgnore]
        public override int SourceConfigType2_int
        {
            get { return (int)SourceConfig - 3; } // type2 has only 3 choices: I1==0, I12==1, I123==2
            // For example, setting Type2_int to 1 stores enum value 4. After that, Type1_int reads
            // 4 and Type2_int reads 1 again.
            set { SourceConfig = (EWizFreqSrcConfig)(value + 3); }
        }

        public string CombinedTimingID
        {
            // Casts the shared localizer to EnumLocalizer, so an InvalidCastException results if
            // F6Shared.Localizer is some other type.
            get { return ((EWizLocalizer)F6Shared.Localizer).EnumString(typeof(EWizGroup), Group, "CMB"); }
        }

        public WizFrequencyGroupBase()
            : base()
        { }

        public WizFrequencyGroupBase(EWizGroup eGroup)
            : base(eGroup)
        {
            // Only the constructor that takes a group sets this default. The parameterless
            // constructor leaves the enum's zero value.
            this.SourceConfig = EWizFreqSrcConfig.I1;
        }

        /// <summary>
        /// One source allows only phase A, two sources allow A, B and AB, and three sources allow
        /// every phase except N, AN, BN and CN. Any configuration not listed falls back to phase A
        /// only.
        /// </summary>
        public override bool IsFaultPhaseAllowed(EWizFaultPhase ePhase)
        {
            switch (SourceConfig)
            {
                case EWizFreqSrcConfig.I1:
                case EWizFreqSrcConfig.VI1:
                case EWizFreqSrcConfig.V1:
                    return ePhase == EWizFaultPhase.A;

                case EWizFreqSrcConfig.I12:
                case EWizFreqSrcConfig.VI12:
                case EWizFreqSrcConfig.V12:
                    return (ePhase == EWizFaultPhase.A || ePhase == EWizFaultPhase.B || ePhase == EWizFaultPhase.AB);

                case EWizFreqSrcConfig.I123:
                case EWizFreqSrcConfig.VI123:
                case EWizFreqSrcConfig.V123:
                    return (ePhase != EWizFaultPhase.N && ePhase != EWizFaultPhase.AN && 
                        ePhase != EWizFaultPhase.BN && ePhase != EWizFaultPhase.CN);
            }

            return ePhase == EWizFaultPhase.A;
        }

        public override EValueType ValueType
        {
            get { return EValueType.Frequency; }
        }
    }

    public class WizOvGroup : WizGroupBase
    {
        public EWizVSrcConfig SourceConfig { get; set; }

        [XmlIgnore]
        public override int SourceConfigType1_int
        {
            get { return (int)SourceConfig; }
            set { SourceConfig = (EWizVSrcConfig)value; }
        }
        [XmlIgnore]
        public override int SourceConfigType2_int
        {
            get { return (int)SourceConfig - 3; }
            set { SourceConfig = (EWizVSrcConfig)(value + 3); }
        }

        public string CombinedTimingID
        {
            get { return ((EWizLocalizer)F6Shared.Localizer).EnumString(typeof(EWizGroup), Group, "CMB"); }
        }

        public WizOvGroup()
            : base()
        { }

        public WizOvGroup(EWizGroup eGroup)
            : base(eGroup)
        {
            CombinedTimedInfo = new WizOvMethodInfo(EWizMethodType.Timed, this, null);
            // Neutral-ground groups start with V123N, which has no case in IsFaultPhaseAllowed and
            // so permits every fault phase.
            this.SourceConfig = (eGroup == EWizGroup.NeutralGround) ? EWizVSrcConfig.V123N : EWizVSrcConfig.V123;
        }

        public override void AddElement(EWizElementType eType)
        {
            Elements.Add(new WizOvElement(eType, this));
        }

        /// <summary>
        /// Unlike the frequency groups, an unlisted configuration such as V123N returns true for
        /// any phase, while VN allows only N.
        /// </summary>
        public override bool IsFaultPhaseAllowed(EWizFaultPhase ePhase)
        {
            switch (SourceConfig)
            {
                case EWizVSrcConfig.V1:
                    return ePhase == EWizFaultPhase.A;

                case EWizVSrcConfig.V12:
                    return (ePhase == EWizFaultPhase.A || ePhase == EWizFaultPhase.B || ePhase == EWizFaultPhase.AB);

                case EWizVSrcConfig.V123:
                    return (ePhase != EWizFaultPhase.N && ePhase != EWizFaultPhase.AN &&
                        ePhase != EWizFaultPhase.BN && ePhase != EWizFaultPhase.CN);

                case EWizVSrcConfig.VN:
                    return ePhase == EWizFaultPhase.N;
            }

            return true;
        }

        public override EValueType ValueType
        {
            get { return EValueType.Voltage; }
        }
    }

    public class WizUvGroup : WizGroupBase
    {
        public EWizVSrcConfig SourceConfig { get; set; }

        [XmlIgnore]
        public override int SourceConfigType1_int
        {
            get { return (int)SourceConfig; }
            set { SourceConfig = (EWizVSrcConfig)value; }
        }
        [XmlIgnore]
        public override int SourceConfigType2_int
        {
            get { return (int)SourceConfig - 3; }
            set { SourceConfig = (EWizVSrcConfig)(value + 3); }
        }

        public string CombinedTimingID
        {
            get { return ((EWizLocalizer)F6Shared.Localizer).EnumString(typeof(EWizGroup), Group, "CMB"); }
        }

        public WizUvGroup()
            : base()
        { }

        public WizUvGroup(EWizGroup eGroup)
            : base(eGroup)
        {
            CombinedTimedInfo = new WizUvMethodInfo(EWizMethodType.Timed, this, null);
            // Uses the same default rule as the overvoltage group, so IsFaultPhaseAllowed below
            // treats a neutral-ground group the same way.
            this.SourceConfig = (eGroup == EWizGroup.NeutralGround) ? EWizVSrcConfig.V123N : EWizVSrcConfig.V123;
        }

        public override void AddElement(EWizElementType eType)
        {
            Elements.Add(new WizUvElement(eType, this));
        }

        public override bool IsFaultPhaseAllowed(EWizFaultPhase ePhase)
        {
            switch (SourceConfig)
            {
                case EWizVSrcConfig.V1:
                    return ePhase == EWizFaultPhase.A;

                case EWizVSrcConfig.V12:
                    return (ePhase == EWizFaultPhase.A || ePhase == EWizFaultPhase.B || ePhase == EWizFaultPhase.AB);

                case EWizVSrcConfig.V123:
                    return (ePhase != EWizFaultPhase.N && ePhase != EWizFaultPhase.AN &&
                        ePhase != EWizFaultPhase.BN && ePhase != EWizFaultPhase.CN);

                case EWizVSrcConfig.VN:
                    return ePhase == EWizFaultPhase.N;
            }

            return true;
        }

        public override EValueType ValueType
        {
            get { return EValueType.Voltage; }
        }
    }

    public class WizOcGroup : WizGroupBase
    {
        public EWizOcSrcConfig SourceConfig { get; set; }

        [XmlIgnore]
        public override int SourceConfigType1_int
        {
            // The offset depends on the flags. With IsDirectional or IsFunctionalOperation set,
            // writing 2 stores enum value 7; with neither set, it stores 2.
            get { return SourceConfigurationIncludesVoltage ? (int)SourceConfig - 5 : (int)SourceConfig; }
            set { SourceConfig = (EWizOcSrcConfig)(SourceConfigurationIncludesVoltage ? value + 5 : value); }
        }
        [XmlIgnore]
        public override int SourceConfigType2_int
        {
            // Type2 uses offsets 8 and 3. With a voltage flag set, writing 0 stores 8; with
            // neither flag, it stores 3. Changing either flag later changes what both views return
            // without touching SourceConfig.
            get { return SourceConfigurationIncludesVoltage ? (int)SourceConfig - 8 : (int)SourceConfig - 3; }
            set { SourceConfig = (EWizOcSrcConfig)(SourceConfigurationIncludesVoltage ? value + 8 : value + 3); }
        }

        public string CombinedTimingID
        {
            get { return ((EWizLocalizer)F6Shared.Localizer).EnumString(typeof(EWizGroup), Group, "CMB"); }
        }

        [XmlAttribute("IsDirectional")]
        public bool IsDirectional { get; set; }

        [XmlAttribute("IsFunctionalOperation")]
        public bool IsFunctionalOperation { get; set; }

        public bool IsForward { get; set; }

        public bool IsReverse { get; set; }

        /// <summary>
        /// True when either IsDirectional or IsFunctionalOperation is set. It selects the offsets
        /// used by both integer views and the default chosen by InitializeSourceConfig.
        /// </summary>
        public Boolean SourceConfigurationIncludesVoltage
        {
            get
            {
                if(IsDirectional || IsFunctionalOperation)
                    return true;
                else
                    return false;
            }
        }

        public WizOcGroup()
            : base()
        { }

        public WizOcGroup(EWizGroup eGroup)
            : base(eGroup)
        {
            CombinedTimedInfo = new WizOcMethodInfo(EWizMethodType.Timed, this, null);

            // Picks the default from the group and the two flags as they stand at this point in
            // construction.
            InitializeSourceConfig(eGroup);
        }

        public override void AddElement(EWizElementType eType)
        {
            Elements.Add(new WizOcElement(eType, this));
        }

        /// <summary>
        /// The switch handles only the listed configurations. Any other value, such as I123N or
        /// VI123N from InitializeSourceConfig, falls through to the group checks after it.
        /// </summary>
        public override bool IsFaultPhaseAllowed(EWizFaultPhase ePhase)
        {
            switch (SourceConfig)
            {
                case EWizOcSrcConfig.I1:
                case EWizOcSrcConfig.VI1:
                    return ePhase == EWizFaultPhase.A;

                case EWizOcSrcConfig.I12:
                case EWizOcSrcConfig.VI12:
                    // regardless of group, if I12 or VI12, 
                    // then the only possible faults are A, B, or AB
                    return (ePhase == EWizFaultPhase.A || ePhase == EWizFaultPhase.B || ePhase == EWizFaultPhase.AB);

                case EWizOcSrcConfig.I123:
                case EWizOcSrcConfig.VI123:
                    // do not allow the ground fault
                    return (ePhase != EWizFaultPhase.N && ePhase != EWizFaultPhase.AN &&
                        ePhase != EWizFaultPhase.BN && ePhase != EWizFaultPhase.CN);

                case EWizOcSrcConfig.IN:
                case EWizOcSrcConfig.VN:
                    return ePhase == EWizFaultPhase.N;
            }

            // Ground and neutral-ground groups reject the phase-to-phase and three-phase faults
            // AB, BC, CA, ABC and ACB, but allow N and the single-phase faults. For example, a
            // Ground group on I123N allows AN and rejects AB. All other groups allow everything
            // except N.
            if (Group == EWizGroup.Ground)
                return ePhase != EWizFaultPhase.AB && ePhase != EWizFaultPhase.BC &&
                    ePhase != EWizFaultPhase.CA && ePhase != EWizFaultPhase.ABC && ePhase != EWizFaultPhase.ACB;
            else if (Group == EWizGroup.NeutralGround)
                return ePhase != EWizFaultPhase.AB && ePhase != EWizFaultPhase.BC &&
                    ePhase != EWizFaultPhase.CA && ePhase != EWizFaultPhase.ABC && ePhase != EWizFaultPhase.ACB;
            else
                return ePhase != EWizFaultPhase.N;
        }

        public override EValueType ValueType
        {
            get { return EValueType.Current; }
        }

        /// <summary>
        /// Ground and neutral-ground groups get the configuration that includes N, and other groups
        /// get the three-phase one; the VI form is chosen when either flag is set. Calling it again
        /// after the flags change picks again, so a non-ground group with IsDirectional set moves
        /// to VI123.
        /// </summary>
        public void InitializeSourceConfig(EWizGroup eGroup)
        {
            if (SourceConfigurationIncludesVoltage)
                SourceConfig = (eGroup == EWizGroup.Ground || eGroup == EWizGroup.NeutralGround) ? EWizOcSrcConfig.VI123N : EWizOcSrcConfig.VI123;
            else
                SourceConfig = (eGroup == EWizGroup.Ground || eGroup == EWizGroup.NeutralGround) ? EWizOcSrcConfig.I123N : EWizOcSrcConfig.I123;

        }
    }
}
