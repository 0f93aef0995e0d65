/*
 * Holds a wizard's settings model and reads and writes it as XML: nominal voltage, current and
 * frequency, voltage orientation, tolerance defaults, current and voltage input configurations,
 * and five dictionaries of groups keyed by EWizGroup. Initialize fills each dictionary from the
 * static group arrays, creates one current and one voltage input configuration and points the
 * groups at them. The Apply methods later push the wizard-level nominal values and orientation
 * into those configurations. Each group dictionary and its XML list come from one
 * DictionaryValueSerializer, so the serializer sees lists while callers work with dictionaries.
 * Both load methods run PostProcessDeserialization before returning, so parent links are set
 * before callers use the model. WizDefaultTolerances, WizToleranceInfo and WizToleranceElement
 * nest as defaults, and their Clone methods copy each level so a caller can hold its own editable
 * copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using Obsaro.Util;

namespace Obsaro.F6.Model.Wizard
{
    public class WizardModel
    {
        #region Static

        /// <summary>
        /// One serializer instance is shared by every model, and all the file and string load and
        /// save methods go through it.
        /// </summary>
        public static XMLModelSerializer<WizardModel> Serializer = new XMLModelSerializer<WizardModel>();

        /// <summary>
        /// These arrays decide which groups Initialize creates in each dictionary, so adding a
        /// value here adds a group there. Ground appears only for overcurrent, and both frequency
        /// kinds get just the single Frequency group.
        /// </summary>
        public static readonly EWizGroup[] OverCurrentGroups = { EWizGroup.Phase, EWizGroup.Ground, EWizGroup.NeutralGround, EWizGroup.ResidualGround, EWizGroup.NegSequence };

        public static readonly EWizGroup[] OverVoltageGroups = { EWizGroup.Phase, EWizGroup.NeutralGround, EWizGroup.ResidualGround, EWizGroup.NegSequence };

        public static readonly EWizGroup[] UnderVoltageGroups = { EWizGroup.Phase, EWizGroup.NeutralGround, EWizGroup.ResidualGround, EWizGroup.NegSequence };

        public static readonly EWizGroup[] OverFrequencyGroups = { EWizGroup.Frequency };

        public static readonly EWizGroup[] UnderFrequencyGroups = { EWizGroup.Frequency };

        #endregion Static

        #region Private

        private readonly WizPropertyBase m_oNominalVoltage = new WizPropertyBase("Vn");

        private readonly WizPropertyBase m_oNominalCurrent = new WizPropertyBase("In");

        private readonly WizPropertyBase m_oNominalFrequency = new WizPropertyBase("Freq");

        /// <summary>
        /// Defaults to line-line, and Initialize sets the same value again.
        /// </summary>
        private EVoltOrientation m_eVoltageOrientation = EVoltOrientation.LineLine;

        /// <summary>
        /// Each DictionaryValueSerializer exposes a Dictionary view, used by code, and a List view,
        /// used by XML serialization through the XML_ properties below.
        /// </summary>
        private readonly DictionaryValueSerializer<EWizGroup, WizOcGroup> m_oOcGroups = new DictionaryValueSerializer<EWizGroup, WizOcGroup>();

        private readonly DictionaryValueSerializer<EWizGroup, WizOvGroup> m_oOvGroups = new DictionaryValueSerializer<EWizGroup, WizOvGroup>();

        private readonly DictionaryValueSerializer<EWizGroup, WizUvGroup> m_oUvGroups = new DictionaryValueSerializer<EWizGroup, WizUvGroup>();

        private readonly DictionaryValueSerializer<EWizGroup, WizOfGroup> m_oOfGroups = new DictionaryValueSerializer<EWizGroup, WizOfGroup>();

        private readonly DictionaryValueSerializer<EWizGroup, WizUfGroup> m_oUfGroups = new DictionaryValueSerializer<EWizGroup, WizUfGroup>();

        #endregion Private

        #region Public

        /// <summary>
        /// The setter copies the incoming values into the existing readonly field object rather
        /// than replacing it, so a reference taken earlier from the getter still points at the
        /// model's own object.
        /// </summary>
        public WizPropertyBase NominalVoltage
        {
            get { return m_oNominalVoltage; }
            set { m_oNominalVoltage.CopyFrom(value); }
        }

        public WizPropertyBase NominalCurrent
        {
            get { return m_oNominalCurrent; }
            set { m_oNominalCurrent.CopyFrom(value); }
        }

        public WizPropertyBase NominalFrequency
        {
            get { return m_oNominalFrequency; }
            set { m_oNominalFrequency.CopyFrom(value); }
        }

        public EVoltOrientation VoltageOrientation
        {
            get { return m_eVoltageOrientation; }
            set { m_eVoltageOrientation = value; }
        }

        /// <summary>
        /// Created in the constructor, so a new model never starts with it null.
        /// </summary>
        public WizDefaultTolerances DefaultTolerances { get; set; }

        /// <summary>
        /// CreateDemoModel turns on only IncludeOcElements among these flags and leaves
        /// IncludeOcFunctionalOperation untouched.
        /// </summary>
        public bool IncludeOcElements { get; set; }

        public bool IncludeOcDirectional { get; set; }

        public bool IncludeOcFunctionalOperation { get; set; }

        public bool IncludeOvElements { get; set; }

        public bool IncludeUvElements { get; set; }

        public bool IncludeOfElements { get; set; }

        public bool IncludeUfElements { get; set; }

        /// <summary>
        /// Marked XmlIgnore because XmlSerializer cannot write Dictionary types; the same groups
        /// are persisted through the matching XML_ list property.
        /// </summary>
        [XmlIgnore]
        public Dictionary<EWizGroup, WizOcGroup> OcGroups { get { return m_oOcGroups.Dictionary; } }

        [XmlIgnore]
        public Dictionary<EWizGroup, WizOvGroup> OvGroups { get { return m_oOvGroups.Dictionary; } }

        [XmlIgnore]
        public Dictionary<EWizGroup, WizUvGroup> UvGroups { get { return m_oUvGroups.Dictionary; } }

        [XmlIgnore]
        public Dictionary<EWizGroup, WizOfGroup> OfGroups { get { return m_oOfGroups.Dictionary; } }

        [XmlIgnore]
        public Dictionary<EWizGroup, WizUfGroup> UfGroups { get { return m_oUfGroups.Dictionary; } }

        /// <summary>
        /// Not persisted, so after loading a model from XML this list starts empty.
        /// </summary>
        [XmlIgnore]
        public List<string> SettingReferences { get; set; } = new List<string>();

        /// <summary>
        /// Getter-only: XmlSerializer fills a getter-only list property by adding items to the
        /// existing list, so loaded groups land in the serializer's backing list.
        /// </summary>
        [XmlArray("OcGroups")]
        [XmlArrayItem("OcGroup")]
        public List<WizOcGroup> XML_OcGroups { get { return m_oOcGroups.List; } }

        [XmlArray("OvGroups")]
        [XmlArrayItem("OvGroup")]
        public List<WizOvGroup> XML_OvGroups { get { return m_oOvGroups.List; } }

        [XmlArray("UvGroups")]
        [XmlArrayItem("UvGroup")]
        public List<WizUvGroup> XML_UvGroups { get { return m_oUvGroups.List; } }

        [XmlArray("OfGroups")]
        [XmlArrayItem("OfGroup")]
        public List<WizOfGroup> XML_OfGroups { get { return m_oOfGroups.List; } }

        [XmlArray("UfGroups")]
        [XmlArrayItem("UfGroup")]
        public List<WizUfGroup> XML_UfGroups { get { return m_oUfGroups.List; } }

        /// <summary>
        /// Groups refer to entries of this list by reference, which is why RemoveCTVTInfo has to
        /// re-point them when an entry is removed.
        /// </summary>
        public List<InputConfigInfo> InputConfigs { get; set; }

        public LocalPlotSettings PlotSettings { get; set; }

        public EDisplayUnitsTime TimeUnits { get; set; }

        public string ChangedByUserName { get; set; }

        #endregion Public

        #region WizardModel

        /// <summary>
        /// Only allocates the configuration list and tolerance defaults; groups and nominal values
        /// stay unset until Initialize or deserialization fills them.
        /// </summary>
        public WizardModel()
        {
            InputConfigs = new List<InputConfigInfo>();
            DefaultTolerances = new WizDefaultTolerances();
        }

        /// <summary>
        /// Each call appends a new current and voltage configuration, so calling it twice leaves
        /// CT1 and VT1 in InputConfigs while the groups point at CT2 and VT2.
        /// </summary>
        public void Initialize()
        {
            NominalCurrent.Value = 5;
            NominalVoltage.Value = 120;
            NominalFrequency.Value = 60;
            VoltageOrientation = EVoltOrientation.LineLine;
            TimeUnits = EDisplayUnitsTime.Seconds;

            // Indexer assignment replaces any existing group for that key instead of throwing as
            // Add would.
            foreach (var eGroup in OverCurrentGroups)
            {
                OcGroups[eGroup] = new WizOcGroup(eGroup);
            }
            foreach (var eGroup in OverVoltageGroups)
            {
                OvGroups[eGroup] = new WizOvGroup(eGroup);
            }
            foreach (var eGroup in UnderVoltageGroups)
            {
                UvGroups[eGroup] = new WizUvGroup(eGroup);
            }
            foreach (var eGroup in OverFrequencyGroups)
            {
                OfGroups[eGroup] = new WizOfGroup(eGroup);
            }
            foreach (var eGroup in UnderFrequencyGroups)
            {
                UfGroups[eGroup] = new WizUfGroup(eGroup);
            }

            // On an empty model these are named CT1 and VT1 by NewCTVTName.
            var oCurrentInputConfig = AddNewCurrentInputConfig();
            var oVoltageInputConfig = AddNewVoltageInputConfig();
            // All groups share these two objects, so a later change to one configuration is seen
            // by every group pointing at it.
            foreach (var oOcGroup in OcGroups.Values)
            {
                oOcGroup.CurrentInputConfig = oCurrentInputConfig;
                oOcGroup.VoltageInputConfig = oVoltageInputConfig;
            }
            // Voltage groups get only a voltage configuration here; their current configuration is
            // not assigned by this method.
            foreach (var oOvGroup in OvGroups.Values)
            {
                oOvGroup.VoltageInputConfig = oVoltageInputConfig;
            }
            foreach (var oUvGrp in UvGroups.Values)
            {
                oUvGrp.VoltageInputConfig = oVoltageInputConfig;
            }
            foreach (var oOfGroup in OfGroups.Values)
            {
                oOfGroup.CurrentInputConfig = oCurrentInputConfig;
                oOfGroup.VoltageInputConfig = oVoltageInputConfig;
            }
            foreach (var oUfGroup in UfGroups.Values)
            {
                oUfGroup.CurrentInputConfig = oCurrentInputConfig;
                oUfGroup.VoltageInputConfig = oVoltageInputConfig;
            }
        }

        /// <summary>
        /// Expects groups to exist already, for example after Initialize; on an empty model the
        /// loops do nothing. Each group ends with exactly one inverse-time and one definite-time
        /// element.
        /// </summary>
        public void CreateDemoModel()
        {
            IncludeOcElements = true;
            IncludeOcDirectional = false;
            IncludeOvElements = false;
            IncludeOfElements = false;
            IncludeUvElements = false;
            IncludeUfElements = false;

            foreach (var oOcGrp in OcGroups.Values)
            {
                // Negative-sequence groups are disabled and the others enabled; the frequency
                // groups below are always enabled.
                oOcGrp.Enabled = (oOcGrp.Group != EWizGroup.NegSequence);
                // A new list is assigned before AddElement so any earlier elements are discarded
                // and the two demo elements are the only ones.
                oOcGrp.Elements = new List<WizElementBase>();
                
                oOcGrp.AddElement(EWizElementType.InverseTime);
                oOcGrp.AddElement(EWizElementType.DefiniteTime);
            }

            foreach (var oOvGrp in OvGroups.Values)
            {
                oOvGrp.Enabled = (oOvGrp.Group != EWizGroup.NegSequence);
                oOvGrp.Elements = new List<WizElementBase>();
                
                oOvGrp.AddElement(EWizElementType.InverseTime);
                oOvGrp.AddElement(EWizElementType.DefiniteTime);
            }

            foreach (var oUvGrp in UvGroups.Values)
            {
                oUvGrp.Enabled = (oUvGrp.Group != EWizGroup.NegSequence);
                oUvGrp.Elements = new List<WizElementBase>();
                
                oUvGrp.AddElement(EWizElementType.InverseTime);
                oUvGrp.AddElement(EWizElementType.DefiniteTime);
            }

            foreach (var oOfGrp in OfGroups.Values)
            {
                oOfGrp.Enabled = true;
                oOfGrp.Elements = new List<WizElementBase>();
                
                oOfGrp.AddElement(EWizElementType.InverseTime);
                oOfGrp.AddElement(EWizElementType.DefiniteTime);
            }

            foreach (var oUfGrp in UfGroups.Values)
            {
                oUfGrp.Enabled = true;
                oUfGrp.Elements = new List<WizElementBase>();
                
                oUfGrp.AddElement(EWizElementType.InverseTime);
                oUfGrp.AddElement(EWizElementType.DefiniteTime);
            }
        }

        public string SerializeToString()
        {
            return Serializer.SerializeToRawString(this);
        }

        public static WizardModel DeSerializeFromString(string sXML)
        {
            var oRet = Serializer.DeserializeFromString(sXML);
            // Must run before the model is handed out, otherwise groups, elements and their
            // pickup, timed, directional and functional info lack their parent links.
            oRet.PostProcessDeserialization();
            return oRet;
        }

        public bool Serialize(string sFilePath)
        {
            return Serializer.Serialize(this, sFilePath);
        }

        public static WizardModel DeSerialize(string sFilePath)
        {
            var oRet = Serializer.Deserialize(sFilePath);
            oRet.PostProcessDeserialization();
            return oRet;
        }

        // Restores the parent links of groups and elements after deserialization
        private void PostProcessDeserialization()
        {
            // Walks the XML lists, which the serializer filled, and the array of
            // IEnumerable<WizGroupBase> lets one loop handle all five group types.
            var oListsOfGroups = new IEnumerable<WizGroupBase>[] { m_oOcGroups.List, m_oUvGroups.List, m_oOvGroups.List, m_oUfGroups.List, m_oOfGroups.List };
            foreach (var oGrpList in oListsOfGroups)
            {
                foreach (var childGrp in oGrpList)
                {
                    // The group's combined timed info is linked first, then each element and its
                    // own info objects get both an element parent and a group parent.
                    childGrp.CombinedTimedInfo.ParentGroup = childGrp;
                    foreach (var childElm in childGrp.Elements)
                    {
                        childElm.ParentGroup = childGrp;
                        childElm.PickupInfo.ParentElement = childElm;
                        childElm.TimedInfo.ParentElement = childElm;
                        childElm.PickupInfo.ParentGroup = childGrp;
                        childElm.TimedInfo.ParentGroup = childGrp;
                        if (childElm is WizOcElement)
                        {
                            var oOcElm = (WizOcElement)childElm;
                            // Directional and functional info may be absent on an overcurrent
                            // element, so each is linked only when present.
                            if (oOcElm.DirectionalInfo != null)
                            {
                                oOcElm.DirectionalInfo.ParentElement = childElm;
                                oOcElm.DirectionalInfo.ParentGroup = childGrp;
                            }

                            if (oOcElm.FunctionalInfo != null)
                            {
                                oOcElm.FunctionalInfo.ParentElement = childElm;
                                oOcElm.FunctionalInfo.ParentGroup = childGrp;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the next free VT name, for example VT2 when VT1 exists, and passes this model to
        /// the new configuration.
        /// </summary>
        public InputConfigInfo AddNewVoltageInputConfig()
        {
            var oRet = new InputConfigInfo(NewCTVTName(ECtVtPuUnits.V), ECtVtPuUnits.V, this);
            InputConfigs.Add(oRet);
            return oRet;
        }

        public InputConfigInfo AddNewCurrentInputConfig()
        {
            var oRet = new InputConfigInfo(NewCTVTName(ECtVtPuUnits.A), ECtVtPuUnits.A, this);
            InputConfigs.Add(oRet);
            return oRet;
        }

        /// <summary>
        /// Does nothing when this is the only configuration of its unit type, so the last one of a
        /// type cannot be removed this way. Otherwise every group that used it is re-pointed to the
        /// first remaining configuration of the same units.
        /// </summary>
        public void RemoveCTVTInfo(InputConfigInfo oInfo)
        {
            if (InputConfigCountByType(oInfo.Units) > 1)
            {
                InputConfigs.Remove(oInfo);
                // Looked up after Remove, and since more than one configuration of this type
                // existed, the result is not null.
                var oFirstOfThisType = FindFirstByType(oInfo.Units);
                // Every group kind that referenced the removed configuration is re-pointed here.
                foreach (var oAppInfo in OcGroups.Values.Concat<WizGroupBase>(OvGroups.Values).Concat(UvGroups.Values).Concat(OfGroups.Values).Concat(UfGroups.Values))
                {
                    // Oc Grp
                    if (oAppInfo.CurrentInputConfig == oInfo)
                    {
                        oAppInfo.CurrentInputConfig = oFirstOfThisType;
                    }
                    else if (oAppInfo.VoltageInputConfig == oInfo)
                    {
                        // Reached only when the current link did not match; a configuration has a
                        // single Units value, so it is expected in at most one of the two links.
                        oAppInfo.VoltageInputConfig = oFirstOfThisType;
                    }
                }
            }
        }

        /// <summary>
        /// Pushes the wizard VoltageOrientation into each group's voltage configuration and
        /// converts its setting units; a configuration shared by several groups is simply set again
        /// for each of them.
        /// </summary>
        public void ApplyWizardDefaultsToVoltageConfigurations()
        {
            foreach (var oOcGroup in OcGroups.Values)
            {
                ApplyVoltageConfiguration(oOcGroup);
            }
            foreach (var oOvGroup in OvGroups.Values)
            {
                ApplyVoltageConfiguration(oOvGroup);
            }
            foreach (var oUvGroup in UvGroups.Values)
            {
                ApplyVoltageConfiguration(oUvGroup);
            }
            foreach (var oOfGroup in OfGroups.Values)
            {
                ApplyVoltageConfiguration(oOfGroup);
            }
            foreach (var oUfGroup in UfGroups.Values)
            {
                ApplyVoltageConfiguration(oUfGroup);
            }
        }

        /// <summary>
        /// Copies NominalCurrent.Value into each group's current configuration, and groups whose
        /// current configuration is null are skipped.
        /// </summary>
        public void ApplyWizardDefaultsToCurrentConfigurations()
        {
            foreach (var oOcGroup in OcGroups.Values)
            {
                ApplyCurrentConfiguration(oOcGroup);
            }
            foreach (var oOvGroup in OvGroups.Values)
            {
                ApplyCurrentConfiguration(oOvGroup);
            }
            foreach (var oUvGroup in UvGroups.Values)
            {
                ApplyCurrentConfiguration(oUvGroup);
            }
            foreach (var oOfGroup in OfGroups.Values)
            {
                ApplyCurrentConfiguration(oOfGroup);
            }
            foreach (var oUfGroup in UfGroups.Values)
            {
                ApplyCurrentConfiguration(oUfGroup);
            }
        }

        /// <summary>
        /// Same walk as the two Apply methods above, copying NominalVoltage.Value; nominal
        /// frequency is not pushed by any of the three.
        /// </summary>
        public void ApplyWizardNominalToVoltageConfigurations()
        {
            foreach (var oOcGroup in OcGroups.Values)
            {
                ApplyVoltageNominalValue(oOcGroup);
            }
            foreach (var oOvGroup in OvGroups.Values)
            {
                ApplyVoltageNominalValue(oOvGroup);
            }
            foreach (var oUvGroup in UvGroups.Values)
            {
                ApplyVoltageNominalValue(oUvGroup);
            }
            foreach (var oOfGroup in OfGroups.Values)
            {
                ApplyVoltageNominalValue(oOfGroup);
            }
            foreach (var oUfGroup in UfGroups.Values)
            {
                ApplyVoltageNominalValue(oUfGroup);
            }
        }

        private void ApplyVoltageConfiguration(WizGroupBase oGroup)
        {
            if (oGroup.VoltageInputConfig != null)
            {
                oGroup.VoltageInputConfig.Orientation = VoltageOrientation;
            }
            // Setting units follow the wizard orientation: VLL becomes VLN when switching to
            // line-neutral, and VLN becomes VLL when switching to line-line.
            if (oGroup.SettingUnitsV == EWizTestUnitsV.VLL && VoltageOrientation == EVoltOrientation.LineNeutral)
            {
                // Units other than VLL and VLN are never changed, whatever the orientation; a
                // group already matching the orientation is left as it is.
                oGroup.SettingUnitsV = EWizTestUnitsV.VLN;
            }
            else if (oGroup.SettingUnitsV == EWizTestUnitsV.VLN && VoltageOrientation == EVoltOrientation.LineLine)
            {
                oGroup.SettingUnitsV = EWizTestUnitsV.VLL;
            }
        }

        private void ApplyCurrentConfiguration(WizGroupBase oGroup)
        {
            if (oGroup.CurrentInputConfig != null)
            {
                oGroup.CurrentInputConfig.NominalValue = NominalCurrent.Value;
            }
        }

        private void ApplyVoltageNominalValue(WizGroupBase oGroup)
        {
            if (oGroup.VoltageInputConfig != null)
            {
                oGroup.VoltageInputConfig.NominalValue = NominalVoltage.Value;
            }
        }

        /// <summary>
        /// Builds "C" or "V", then "T", then a counter from 1, and returns the first name not
        /// already in InputConfigs, so gaps are reused: with only CT2 present it returns CT1, with
        /// CT1 and CT2 it returns CT3.
        /// </summary>
        private string NewCTVTName(ECtVtPuUnits eUnits)
        {
            var iCount = 1;
            string sRet;
            do
            {
                sRet = ((eUnits == ECtVtPuUnits.A) ? "C" : "V") + "T" + (iCount++);
            } while (IsNameInUse(sRet));
            return sRet;
        }

        /// <summary>
        /// Exact, case-sensitive match against configurations of both unit types, though the C or V
        /// prefix already keeps the two kinds of name apart.
        /// </summary>
        public bool IsNameInUse(string sTest)
        {
            foreach (var oInfo in InputConfigs)
            {
                if (oInfo.Name == sTest)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts by Units only; RemoveCTVTInfo relies on it to refuse removing the last
        /// configuration of a type.
        /// </summary>
        public int InputConfigCountByType(ECtVtPuUnits eUnits)
        {
            var iRet = 0;
            foreach (var oInfo in InputConfigs)
            {
                if (oInfo.Units == eUnits)
                {
                    iRet++;
                }
            }
            return iRet;
        }

        /// <summary>
        /// Returns the earliest match in list order, or null when no configuration of that type
        /// exists.
        /// </summary>
        private InputConfigInfo FindFirstByType(ECtVtPuUnits eUnits)
        {
            foreach (var oInfo in InputConfigs)
            {
                if (oInfo.Units == eUnits)
                {
                    return oInfo;
                }
            }
            return null;
        }

        /// <summary>
        /// The comparison ignores case, so "ABC" and "abc" count as the same reference, and a null
        /// or empty argument is never reported as used.
        /// </summary>
        public bool IsSettingReferenceUsed(string sReferenceString)
        {
            foreach (var sRefString in SettingReferences)
            {
                if (!string.IsNullOrEmpty(sReferenceString) && sRefString.Equals(sReferenceString, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Other strings are added at most once ignoring case, while a null or empty string passes
        /// the check and is appended on every call.
        /// </summary>
        public void AddToSettingReferences(string sReferenceString)
        {
            if (!IsSettingReferenceUsed(sReferenceString))
            {
                SettingReferences.Add(sReferenceString);
            }
        }

        #endregion WizardModel
    }

    /// <summary>
    /// WizardModel's constructor creates one of these, holding a tolerance set for each measured
    /// quantity and an angle tolerance of 0 percent with 2 degrees absolute shown as Absolute.
    /// </summary>
    public class WizDefaultTolerances
    {
        #region Property

        public WizToleranceInfo CurrentTolerance { get; set; }

        public WizToleranceInfo VoltageTolerance { get; set; }

        public WizToleranceInfo FrequencyTolerance { get; set; }

        public WizToleranceInfo ImpedanceTolerance { get; set; }

        public WizToleranceElement AngleTolerance { get; set; }

        #endregion Property

        /// <summary>
        /// Builds a new array on each read, holding the four info objects but not AngleTolerance,
        /// which is a bare element rather than an info.
        /// </summary>
        public WizToleranceInfo[] ToleranceInfos
        {
            get { return new[] { CurrentTolerance, VoltageTolerance, FrequencyTolerance, ImpedanceTolerance }; }
        }

        #region WizDefaultTolerances

        public WizDefaultTolerances()
        {
            CurrentTolerance = new WizToleranceInfo(EWizTolerance.Current);
            VoltageTolerance = new WizToleranceInfo(EWizTolerance.Voltage);
            FrequencyTolerance = new WizToleranceInfo(EWizTolerance.Frequency);
            ImpedanceTolerance = new WizToleranceInfo(EWizTolerance.Impedance);
            AngleTolerance = new WizToleranceElement(0, 2, "°", ETolerance.Absolute);
        }

        /// <summary>
        /// Returns the shared default instance itself, so editing the result changes the defaults;
        /// a type outside the four cases gives null.
        /// </summary>
        public WizToleranceInfo GetDefaultTolerance(EWizTolerance eType)
        {
            switch (eType)
            {
                case EWizTolerance.Current:
                    return CurrentTolerance;
                case EWizTolerance.Voltage:
                    return VoltageTolerance;
                case EWizTolerance.Frequency:
                    return FrequencyTolerance;
                case EWizTolerance.Impedance:
                    return ImpedanceTolerance;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Gives the caller a deep copy to adjust without touching the defaults; null passes
        /// through for types without a default.
        /// </summary>
        public WizToleranceInfo CopyFromDefaultTolerance(EWizTolerance eType)
        {
            var oRet = GetDefaultTolerance(eType);
            if (oRet != null)
            {
                oRet = (WizToleranceInfo)oRet.Clone();
            }
            return oRet;
        }

        #endregion WizDefaultTolerances
    }

    public class WizToleranceInfo : ICloneable
    {
        #region Property

        public EWizTolerance ToleranceType { get; set; }

        public WizToleranceElement MeasurementTolerance { get; set; }

        public WizToleranceElement TimeTolerance { get; set; }

        #endregion Property

        #region WizToleranceInfo

        /// <summary>
        /// XmlSerializer needs a parameterless constructor; this one leaves both tolerance elements
        /// null until the XML fills them.
        /// </summary>
        public WizToleranceInfo()
        {
        }

        /// <summary>
        /// Chooses unit and default percentage per type: 5 for current and voltage, 1 for frequency
        /// and 10 for impedance; a type outside these cases keeps empty units and 0.
        /// </summary>
        public WizToleranceInfo(EWizTolerance eType)
        {
            var sUnit = "";
            double dfDefault = 0;
            ToleranceType = eType;
            switch (eType)
            {
                case EWizTolerance.Current:
                    sUnit = "A";
                    dfDefault = 5;
                    break;
                case EWizTolerance.Voltage:
                    sUnit = "V";
                    dfDefault = 5;
                    break;
                case EWizTolerance.Frequency:
                    sUnit = "Hz";
                    dfDefault = 1;
                    break;
                case EWizTolerance.Impedance:
                    {
                        sUnit = "Ω";
                        dfDefault = 10;
                        break;
                    }
            }
            // Measurement tolerance uses the chosen percentage on both sides with an absolute
            // minimum of 0.01, shown as percent; time tolerance is always 10 percent with a 0.02 s
            // minimum.
            MeasurementTolerance = new WizToleranceElement(dfDefault, 1/100d, sUnit, ETolerance.Percent);
            TimeTolerance = new WizToleranceElement(10, 0.02, "s", ETolerance.Percent);
        }

        /// <summary>
        /// MemberwiseClone copies the element references, so both are replaced with their own
        /// clones; ToleranceType is an enum value and needs no further copying.
        /// </summary>
        public object Clone()
        {
            var oRet = (WizToleranceInfo)MemberwiseClone();
            oRet.MeasurementTolerance = (WizToleranceElement)MeasurementTolerance.Clone();
            oRet.TimeTolerance = (WizToleranceElement)TimeTolerance.Clone();
            return oRet;
        }

        #endregion WizToleranceInfo
    }

    public class WizToleranceElement : ICloneable
    {
        #region Private

        /// <summary>
        /// Not readonly because Clone has to assign fresh instances to these fields directly.
        /// </summary>
        private WizPropertyBase m_oNegPercent = new WizPropertyBase("TolNeg") { PropertyIdVariesByMethodType = true };

        private WizPropertyBase m_oPosPercent = new WizPropertyBase("TolPos") { PropertyIdVariesByMethodType = true };

        private WizPropertyBase m_oAbsoluteMin = new WizPropertyBase("TolAM") { PropertyIdVariesByMethodType = true };

        #endregion Private

        #region Public

        public string Units { get; set; }

        public WizPropertyBase NegPercent
        {
            get { return m_oNegPercent; }
            set { m_oNegPercent.CopyFrom(value); }
        }

        public WizPropertyBase PosPercent
        {
            get { return m_oPosPercent; }
            set { m_oPosPercent.CopyFrom(value); }
        }

        public WizPropertyBase AbsoluteMin
        {
            get { return m_oAbsoluteMin; }
            set { m_oAbsoluteMin.CopyFrom(value); }
        }

        public ETolerance DisplayInTestsAs { get; set; }

        #endregion Public

        #region WizToleranceElement

        public WizToleranceElement()
        {
        }

        /// <summary>
        /// Sets the negative and positive percentages to the same value; for example (5, 0.01, "A",
        /// Percent) gives -5 and +5 percent with absolute minimum 0.01.
        /// </summary>
        public WizToleranceElement(double dfPercent, double dAbs, string sUnits, ETolerance eTol)
        {
            Units = sUnits;
            NegPercent.Value = dfPercent;
            PosPercent.Value = dfPercent;
            AbsoluteMin.Value = dAbs;
            DisplayInTestsAs = eTol;
        }

        /// <summary>
        /// After MemberwiseClone the copy shares the original property objects, so the fields are
        /// assigned directly: going through the setters would call CopyFrom on those shared objects
        /// and change the original too.
        /// </summary>
        public object Clone()
        {
            var oRet = (WizToleranceElement)MemberwiseClone();
            oRet.m_oNegPercent = (WizPropertyBase)NegPercent.Clone();
            oRet.m_oPosPercent = (WizPropertyBase)PosPercent.Clone();
            oRet.m_oAbsoluteMin = (WizPropertyBase)AbsoluteMin.Clone();
            return oRet;
        }

        #endregion WizToleranceElement
    }
}
