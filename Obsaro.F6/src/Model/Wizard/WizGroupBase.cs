/*
 * Represents one protection group, such as phase or one of the ground kinds, holding its elements,
 * its combined timed-test info, its unit choices and its current and voltage input configs. Group
 * drives most derived values: the IKeyHolder key, the root ID string, the fault type and the zero-
 * and negative-sequence flags. Together with the abstract ValueType, it also decides which input
 * config applies. Concrete groups supply ValueType, the source config values, fault-phase checks
 * and element creation. GetWizTimedMethodInfo decides whether an element's timed test uses its own
 * info or the group's shared info.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Obsaro.Util;
using Obsaro.Infrastructure;

namespace Obsaro.F6.Model.Wizard
{
    /// <summary>
    /// This represents a group of protection settings.
    /// </summary>
    public abstract class WizGroupBase : IKeyHolder<EWizGroup>
    {
        #region "Properties"

        public int BaseElementNumber
        {
            get;
            set;
        }

        public bool Enabled
        {
            get;
            set;
        }

        public bool IsTimeTestsCombined
        {
            get;
            set;
        }

        public string CombinedTimeTestLabel
        {
            get;
            set;
        }

        public EWizGroup Group
        {
            get;
            set;
        }

        public EWizTestUnitsV VSettings
        {
            get;
            set;
        }

        public EWizTestUnitsC ISettings
        {
            get;
            set;
        }

        public EWizTestUnitsF FSettings
        {
            get;
            set;
        }

        [XmlIgnore]
        public abstract int SourceConfigType1_int
        {
            get;
            set;
        }

        [XmlIgnore]
        public abstract int SourceConfigType2_int
        {
            get;
            set;
        }

        /// <summary>
        /// Left out of XML because each concrete group computes its value type rather than storing
        /// it.
        /// </summary>
        [XmlIgnore]
        public abstract EValueType ValueType
        {
            get;
        }

        /// <summary>
        /// XmlSerializer names this element after the runtime type, so the five method info kinds
        /// load back as the right subclass; a null value writes no element.
        /// </summary>
        [XmlElement(ElementName = "OcCombinedTimedInfo", Type = typeof(WizOcMethodInfo))]
        [XmlElement(ElementName = "OvCombinedTimedInfo", Type = typeof(WizOvMethodInfo))]
        [XmlElement(ElementName = "UvCombinedTimedInfo", Type = typeof(WizUvMethodInfo))]
        [XmlElement(ElementName = "OfCombinedTimedInfo", Type = typeof(WizOfMethodInfo))]
        [XmlElement(ElementName = "UfCombinedTimedInfo", Type = typeof(WizUfMethodInfo))]
        public WizMethodInfoBase CombinedTimedInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Each list item is named after its runtime type, which lets loading rebuild the matching
        /// element subclass.
        /// </summary>
        [XmlArray(ElementName="Elements")]
        [XmlArrayItem("WizOcElement", typeof(WizOcElement))]
        [XmlArrayItem("WizOvElement", typeof(WizOvElement))]
        [XmlArrayItem("WizUvElement", typeof(WizUvElement))]
        [XmlArrayItem("WizOfElement", typeof(WizOfElement))]
        [XmlArrayItem("WizUfElement", typeof(WizUfElement))]
        public List<WizElementBase> Elements
        {
            get;
            set;
        }

        public InputConfigInfo CurrentInputConfig
        {
            get;
            set;
        }

        public InputConfigInfo VoltageInputConfig
        {
            get;
            set;
        }

        /// <summary>
        /// Added alias property since serialized property is "VSettings"
        /// and serialized class also contains serialized property "Values" 
        /// which is of type Collection<ValueInfo> which causes serialization problems
        /// since both will result in the same name when serialized, eventhough they are different types.
        /// </summary>
        public EWizTestUnitsV SettingUnitsV
        {
            // This alias reads and writes VSettings itself, so both names always hold one value;
            // the same holds for SettingUnitsC and SettingUnitsF.
            get { return VSettings; }
            set { VSettings = value; }
        }

        /// <summary>
        /// Added alias property since serialized property is "ISettings"
        /// and serialized class also contains serialized property "Values" 
        /// which is of type Collection<ValueInfo> which causes serialization problems
        /// since both will result in the same name when serialized, eventhough they are different types.
        /// </summary>
        public EWizTestUnitsC SettingUnitsC
        {
            get { return ISettings; }
            set { ISettings = value; }
        }

        /// <summary>
        /// Added alias property since serialized property is "FSettings"
        /// and serialized class also contains serialized property "Values" 
        /// which is of type Collection<ValueInfo> which causes serialization problems
        /// since both will result in the same name when serialized, eventhough they are different types.
        /// </summary>
        public EWizTestUnitsF SettingUnitsF
        {
            get { return FSettings; }
            set { FSettings = value; }
        }

        [XmlIgnore]
        public InputConfigInfo InputConfig
        {
            get
            {
                // Current gives CurrentInputConfig and Voltage gives VoltageInputConfig; any other
                // value type returns null.
                switch (ValueType)
                {
                    case EValueType.Current:
                        return CurrentInputConfig;

                    case EValueType.Voltage:
                        return VoltageInputConfig;
                }

                return null;
            }
        }

        public bool IsZeroSeq
        {
            get
            {
                // Ground, ResidualGround and NeutralGround count as zero sequence; NegSequence is
                // reported by IsNegSeq instead, and Phase by neither.
                return (Group == EWizGroup.Ground) || (Group == EWizGroup.ResidualGround) || (Group == EWizGroup.NeutralGround);
            }
        }

        public bool IsNegSeq
        {
            get
            {
                return (Group == EWizGroup.NegSequence);
            }
        }

        public EWizGroup Key
        {
            get
            {
                return this.Group;
            }
        }

        #endregion
        #region "Constructors"
        public WizGroupBase()
        {
            // Both constructors start from an empty list, so Elements is non-null unless it is
            // later assigned null.
            this.Elements = new List<WizElementBase>();

        }

        public WizGroupBase(EWizGroup eGroup) : this()
        {
            this.Group = eGroup;
            // The label is computed once from the group passed in; setting Group afterwards does
            // not refresh it, while RootID and FaultType follow the new Group.
            this.CombinedTimeTestLabel = F6Shared.Localizer.EnumString(typeof(EWizGroup), this.Group, "CMB");
            this.BaseElementNumber = 1;
            // Only voltage and current units get defaults here; FSettings keeps its enum default.
            // The parameterless constructor sets none of these, so Group, BaseElementNumber and
            // the units stay at their defaults.
            VSettings = EWizTestUnitsV.VLN;
            ISettings = EWizTestUnitsC.A;   
        }

        #endregion
        #region "Methods"

        public string RootID
        {
            get
            {
                // Maps each of the five known groups to its prefix; any other group falls back to
                // Ph, the same as Phase.
                switch (this.Group)
                {
                    case EWizGroup.Phase:
                        return "Ph";
                        
                    case EWizGroup.Ground:
                        return "Gnd";

                    case EWizGroup.NegSequence:
                        return "NSeq";

                    case EWizGroup.NeutralGround:
                        return "NGnd";

                    case EWizGroup.ResidualGround:
                        return "RGnd";
                }

                return "Ph";
            }
        }
        public EFaultType FaultType
        {
            get
            {
                // Phase and NegSequence map to Multiphase and the three ground groups map to
                // PhaseToNeutral; any other group falls back to Multiphase.
                switch (this.Group)
                {
                    case EWizGroup.Phase:
                        return EFaultType.Multiphase;

                    case EWizGroup.Ground:
                        return EFaultType.PhaseToNeutral;

                    case EWizGroup.NegSequence:
                        return EFaultType.Multiphase;

                    case EWizGroup.NeutralGround:
                        return EFaultType.PhaseToNeutral;

                    case EWizGroup.ResidualGround:
                        return EFaultType.PhaseToNeutral;
                }

                return EFaultType.Multiphase;
            }
        }

        public WizMethodInfoBase GetWizTimedMethodInfo(WizElementBase oElement)
        {
            // When timed tests are combined, every element shares CombinedTimedInfo and oElement
            // is not read, so a null element is accepted there. Otherwise the element's own
            // TimedInfo is returned, and a null element throws.
            if (!IsTimeTestsCombined)
            {
                return oElement.TimedInfo;
            }
            else
            {
                return CombinedTimedInfo;
            }
        }

        #endregion

        public abstract bool IsFaultPhaseAllowed(EWizFaultPhase ePhase);

        public abstract void AddElement(EWizElementType eType);

    }
}
