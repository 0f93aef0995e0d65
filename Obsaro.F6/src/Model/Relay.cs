/*
 * Holds one protective device and everything attached to it: nameplates, rated values, instrument
 * transformers, functions, settings groups, scripts, worksheets and attached documents. Rated
 * values and transformer ratios are exposed to formulas through pseudo formula holders, and the
 * relay's formula context has a value-only master context for settings as its parent. A relay is
 * built either by CreateNewRelay or by XML deserialization followed by PostProcessDeserialization,
 * and both finish with InitializeObject. Legacy XML arrives through "_OBS" properties whose
 * getters return null or a default. ProcessUAF imports a UAF/CDF pair, and WriteUAF later writes
 * edits and results to an "_out" file.
 */
using Obsaro.F6.IO;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Model;
using Obsaro.F6.Model.CDF;
using Obsaro.F6.Model.UAF;
using Obsaro.F6.Scripting;
using Obsaro.F6.Util;
using Obsaro.FormulaEngine;
using Obsaro.FormulaEngine.Code;
using Obsaro.FormulaEngine.Compiler;
using Obsaro.Infrastructure;
using Obsaro.Preferences;
using Obsaro.Units;
using Obsaro.Util;
using log4net;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using F6Strings = Obsaro.F6.LocalizedStrings.SR;
using SharedLocalizedStrings = CysaRo.LocalizedStrings;

namespace Obsaro.F6.Model
{
    public class Relay : LabelledBusinessBase, ICTVTRatioHolder
    {
        /// <summary>
        /// Holds the version read from the file's "version" attribute, and starts at the current
        /// version for relays built in code; Version reports it.
        /// </summary>
        protected int m_iVersion = Relay.CURRENT_XML_VERSION;

        /// <summary>
        /// The UAF document is kept from ProcessUAF so that WriteUAF can update and rewrite the
        /// same object, so WriteUAF needs ProcessUAF to have run first.
        /// </summary>
        private uaf m_oUAF = null;
        /// <summary>
        /// Both paths are recorded by ProcessUAF: the UAF path names the output file in WriteUAF
        /// and the package path is reopened there to load test plans.
        /// </summary>
        private string m_sUAFPath = null;
        private string m_sPSXPath = null;

        public const int CURRENT_XML_VERSION = 7;
        /// <summary>
        /// Build string read from the "generated-by-build" attribute; PostProcessDeserialization
        /// compares it with a build number to decide whether old scripts need extra using
        /// directives.
        /// </summary>
        protected string m_sGeneratedBy;

        /// <summary>
        /// Rated voltage as a line-line and a line-neutral value, both computed by VoltageHolder
        /// from NominalVoltage and VoltOrientation, so they change whenever either of those is set.
        /// </summary>
        private readonly VoltageHolder m_oNominalLLVoltage;
        private readonly VoltageHolder m_oNominalLNVoltage;
        /// <summary>
        /// Formula holder that reports the phase order as text; the PhaseRotation setter refreshes
        /// its dependents.
        /// </summary>
        private readonly FormulaHolder<string> m_oSystemRotation;
        /// <summary>
        /// Filled only while legacy XML is deserialized; PostProcessDeserialization moves their
        /// contents into the settings snapshot and traveler and then sets them to null, and
        /// CreateNewRelay nulls them straight away.
        /// </summary>
        private List<Setting> m_cTempSettings = new List<Setting>();
        private List<SettingsGroup_OBS> m_cTempGroups = new List<SettingsGroup_OBS>();
        private List<PsxTraveler> m_cTempWorkOrderInfos = new List<PsxTraveler>();
        /// <summary>
        /// Nameplate formula holders, created in the constructor only when test features are
        /// included, so they stay null otherwise.
        /// </summary>
        private FormulaHolderNameplate m_oManufacturer;
        private FormulaHolderNameplate m_oModel;
        private FormulaHolderNameplate m_oFirmware;
        /// <summary>
        /// Ratio holders built by InitializeObject from the default transformers; they report the
        /// ratio value and depend on its primary and secondary.
        /// </summary>
        private FormulaHolderTransformerRatio m_oVTR;
        private FormulaHolderTransformerRatio m_oCTR;
        /// <summary>
        /// Synonym holders that give extra formula names to rated values; like the nameplate
        /// holders they exist only with test features.
        /// </summary>
        private readonly SynonymFormulaHolder<double> m_oSynVnPhN;
        private readonly SynonymFormulaHolder<double> m_oSynVnPhPh;
        private readonly SynonymFormulaHolder<double> m_oSynIn;
        private readonly SynonymFormulaHolder<double> m_oSynFn;
        /// <summary>
        /// Synonyms for the transformer ratio parts, created in InitializeObject under the same
        /// test-feature condition as the other synonyms.
        /// </summary>
        private SynonymFormulaHolder<double> m_oSynVTRPri, m_oSynVTRSec, m_oSynVTR, m_oSynCTRPri, m_oSynCTRSec, m_oSynCTR;
        private EVoltOrientation m_eVoltOrientation;
        /// <summary>
        /// VT connection read from the legacy "VT-connect" attribute; the legacy VTRatio element
        /// reads it when it builds the default voltage transformer, and XmlSerializer reads
        /// attributes before child elements, so the value is already set then.
        /// </summary>
        private EVTConnect m_eVTConnect_OBS;
        private ERotation m_ePhaseRotation;

        /// <summary>
        /// Nameplate items assigned by the most recent ProcessUAF call, rebuilt on each call and
        /// not serialized.
        /// </summary>
        [XmlIgnore]
        public List<NameplateItem> UAFNameplate;

        /// <summary>
        /// Reads the CDF and UAF files, maps UAF nameplate fields onto the primary nameplate
        /// through the CDF's "Relay" device, and copies every UAF setting into its settings group
        /// as invariant text. A file that can't be read is reported by a new exception wrapping the
        /// original one. Settings are matched by id, so a second import updates the settings the
        /// first one made instead of adding copies.
        /// </summary>
        public void ProcessUAF(string sPSXPath, string sUAFPath, string sCDFPath)
        {
            UAFNameplate = new List<NameplateItem>();

            cdf oCDF;
            Dictionary<string, Tuple<string, string>> dicCDFData;

            try
            {
                // The CDF is read first; a failure here throws before the UAF is read and before
                // any field of the relay is changed.
                oCDF = XmlSerializerHelper.DeserializeFromFile<cdf>(sCDFPath);
            }
            catch (Exception ex)
            {
                throw new Exception("$Error reading CDF", ex);
            }

            try
            {
                // The UAF is stored in the field at once, so a later failure in this method still
                // leaves it loaded while the two paths stay unchanged.
                m_oUAF = XmlSerializerHelper.DeserializeFromFile<uaf>(sUAFPath);
            }
            catch (Exception ex)
            {
                throw new Exception("$Error reading UAF", ex);
            }

            m_sUAFPath = sUAFPath;
            m_sPSXPath = sPSXPath;

            // Only the first CDF device named "Relay" is used; any other device in the CDF is
            // ignored.
            cdfDevice cDevice = oCDF.device.FirstOrDefault(
                                    delegate (cdfDevice d)
                                    {
                                        return d.name == "Relay";
                                    });

            if (cDevice == null)
            {
                throw new Exception("$CDF does not contain a \"Relay\" element.");
            }

            //Process nameplate
            dicCDFData = new Dictionary<string, Tuple<string, string>>();
            // Builds a map from CDF nameplate id to the protection-suite link value and the
            // nameplate's display name; entries whose link value is null are left out, so matching
            // UAF fields are not assigned.
            foreach (var item in cDevice.nameplate)
            {
                CDF.linkidsLink x = item.linkids.FirstOrDefault(delegate (CDF.linkidsLink l) { return l.app == "protection-suite"; });
                // A nameplate entry without a protection-suite link stops the whole import with an
                // exception, after the UAF has already been stored.
                if (x == null || dicCDFData.ContainsKey(item.id)) //if one nameplate isn't found dont bother.
                {
                    throw new Exception("$CDF Nameplate does not contain a \"protection-suite\" element.");
                }
                else if (x.Value != null)
                {
                    dicCDFData[item.id] = Tuple.Create(x.Value, item.name);
                }
            }

            // UAF nameplate fields whose id is not in the map are skipped; the others are written
            // under the protection-suite key with the CDF display name.
            foreach (var nameplateField in m_oUAF.nameplate)
            {
                //Search for the id component in dictionary so we know where to assign it.
                Tuple<string, string> cdfNameplate;
                if (dicCDFData.TryGetValue(nameplateField.id, out cdfNameplate))
                {
                    NameplateItem item = PrimaryNameplate.SetValue(cdfNameplate.Item1, nameplateField.value, cdfNameplate.Item2);
                    UAFNameplate.Add(item);
                }
            }

            //// Process settings
            if (m_oUAF.settings?.group != null)
            {
                foreach (settinggroup sg in m_oUAF.settings.group)
                {
                    // UAF test groups count from 1 and settings groups from 0, so test group 1
                    // becomes index 0 and test group 3 becomes index 2.
                    int testgroup = (int)sg.testgroup - 1;

                    foreach(settinggroupSetting uafsetting in sg.setting)
                    {
                        // The id is the protection-suite link value when the setting has one,
                        // otherwise the UAF id; WriteUAF uses the same rule, so a round trip finds
                        // the same setting again.
                        string sSettingId = uafsetting.linkids.FirstOrDefault(delegate (UAF.linkidsLink l) { return l.app == "protection-suite"; })?.Value ?? uafsetting.id;
                        if(!string.IsNullOrEmpty(sSettingId))
                        {
                            // Checked before UpdateSetting because UpdateSetting creates a missing
                            // setting, after which new and existing settings could no longer be
                            // told apart.
                            bool isNewSetting = (FindSetting(sSettingId, testgroup) == null);
                            Setting setting = UpdateSetting(sSettingId, testgroup, uafsetting.value, sSettingId, true);
                            // Only a newly created setting takes the UAF display name, so names
                            // edited in the relay survive a re-import, while the comment is
                            // overwritten every time.
                            if(isNewSetting)
                                setting.FullName = uafsetting.name;
                            setting.Comment = uafsetting.comments;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the relay's current setting values and comments into the UAF loaded by
        /// ProcessUAF, adds test results through the UAF's AddResults, and writes an output file
        /// only when a setting or result changed. The input UAF file is never overwritten; the
        /// output sits next to it under a derived name.
        /// </summary>
        public void WriteUAF(string sMergeResults = null)
        {
            // Any changed setting or any result added by AddResults sets this flag, and without it
            // no file is written.
            bool bChanged = false;

            //Update settings
            foreach (settinggroup sg in m_oUAF.settings?.group ?? Enumerable.Empty<settinggroup>())
            {
                int ixGroup = (int)sg.testgroup - 1;

                foreach(settinggroupSetting uafsetting in sg.setting)
                {
                    string sSettingId = uafsetting.linkids.FirstOrDefault(delegate (UAF.linkidsLink l) { return l.app == "protection-suite"; })?.Value ?? uafsetting.id;
                    // Settings removed from the relay since the import are not found, and their
                    // UAF entries keep their old values.
                    Setting setting = FindSetting(sSettingId, ixGroup);
                    if (setting != null)
                    {
                        // Value and comment are both rewritten when either one differs, using the
                        // invariant value that ProcessUAF imported.
                        if (uafsetting.value != setting.InvariantValue || uafsetting.comments != setting.Comment)
                        {
                            uafsetting.value = setting.InvariantValue;
                            uafsetting.comments = setting.Comment;
                            bChanged = true;
                        }
                    }
                }
            }

            // Add results to UAF
            MergeResults mr = new MergeResults(sMergeResults);
            // Unless MergeResults reports at most one, the package is reopened and every test plan
            // is loaded, so AddResults sees all plans rather than only those already loaded.
            if (!mr.AtMostOne)
            {
                IOHelper.ReopenPackage(m_sPSXPath, true);
                IOHelper.LoadAllTestPlans();
                IOHelper.ClosePackage(false);
            }

            // AddResults reports whether it changed the UAF; that also decides whether the file is
            // written.
            if (m_oUAF.AddResults(IOHelper.GetLoadedTestPlans(), mr))
            {
                bChanged = true;
            }

            // If anything changed, write new UAF
            if (bChanged)
            {
                string sOutPath;
                // Three naming rules: "Data_in.xml" becomes "Data_out.xml"; otherwise
                // "Data_IN.xml" matched without case becomes "Data_OUT.xml" (the four characters
                // of "_in." are replaced); otherwise "Data.xml" becomes "Data_OUT.xml" in the same
                // folder.
                if (m_sUAFPath.IndexOf("_in.", StringComparison.Ordinal) != -1)
                {
                    // Replace changes every occurrence of "_in." in the path, folder names
                    // included, not only the one in the file name.
                    sOutPath = m_sUAFPath.Replace("_in.", "_out.");
                }
                else
                {
                    int ix = m_sUAFPath.IndexOf("_in.", StringComparison.OrdinalIgnoreCase);
                    if (ix != -1)
                    {
                        sOutPath = m_sUAFPath.Substring(0, ix) + "_OUT." + m_sUAFPath.Substring(ix + 4);
                    }
                    else
                    {
                        FileInfo info = new FileInfo(m_sUAFPath);
                        sOutPath = info.DirectoryName + "\\" + Path.GetFileNameWithoutExtension(info.Name) + "_OUT" + info.Extension;
                    }
                }

                // A write failure is rethrown wrapped in a new exception; the UAF object in memory
                // already holds the changes.
                try
                {
                    XmlSerializerHelper.SerializeToFile(m_oUAF, sOutPath);
                }
                catch (Exception ex)
                {
                    throw new Exception("$Error writing UAF", ex);
                }
            }
        }

        [XmlAttribute("protection-web-version")]
        public string PSWebVersion { get; set; }

        /// <summary>
        /// The getter always returns the current version, so a saved file is stamped with it, while
        /// the setter keeps the version that was read so Version can report it.
        /// </summary>
        [XmlAttribute("version")]
        public int XML_Version
        {
            get { return Relay.CURRENT_XML_VERSION; }
            set { m_iVersion = value; }
        }

        [XmlIgnore]
        public int Version
        {
            get { return m_iVersion; }
        }

        [XmlAttribute("protecton-web-database-id")]
        public Guid PsWebDatabaseID { get; set; }

        /// <summary>
        /// Written as the library version of the running build; the value read from a file is kept
        /// in m_sGeneratedBy.
        /// </summary>
        [XmlAttribute("generated-by-build")]
        public string XML_GeneratedBy
        {
            get { return SerializationBase.LibraryVersion; }
            set { m_sGeneratedBy = value; }
        }

        [XmlIgnore]
        public string GeneratedBy
        {
            get { return m_sGeneratedBy; }
        }

        private readonly FormulaHolder<double> m_oDefaultBatteryVoltage = new FormulaHolder<double>();
        /// <summary>
        /// The setter copies into the existing holder, which the field keeps as the same object, so
        /// its fixed symbol, context and formula dependents stay attached.
        /// </summary>
        [XmlElement("relay-default-battery-voltage")]
        public FormulaHolder<double> DefaultBatteryVoltage
        {
            get { return m_oDefaultBatteryVoltage; }
            set { m_oDefaultBatteryVoltage.CopyFrom(value); }
        }

        [XmlIgnore]
        public double DefaultBatteryVoltageValue
        {
            get { return m_oDefaultBatteryVoltage.CurrentValue; }
        }

        [XmlElement("instrument-configuration")]
        public InstrumentConfiguration DefaultSourceConfiguration { get; set; }

        /// <summary>
        /// Not serialized, so it is 0 after deserialization; SetActiveSettingsGroup is the only
        /// place in this class that changes it.
        /// </summary>
        [XmlIgnore]
        public int ActiveSettingsGroupIndex { get; private set; }

        [XmlIgnore]
        public string Name
        {
            // Comes from the relay nameplate through the legacy adapter.
            get { return OldNameplates.Relay.Name; }
        }

        /// <summary>
        /// Serialized from Name; a label read from XML is not stored, so the label always follows
        /// the nameplate.
        /// </summary>
        [XmlAttribute("label")]
        public override string Label
        {
            get
            {
                return Name;
            }

            set
            {

            }
        }

        /// <summary>
        /// Returns the first nameplate of the given type and creates and adds one when none exists,
        /// so even reading PrimaryNameplate or ApparatusNameplate can add an entry to
        /// NewNameplates.
        /// </summary>
        public Nameplate GetNameplate(string sNameplateType)
        {
            Nameplate nameplate = NewNameplates.FirstOrDefault(n => n.NameplateType == sNameplateType);
            if (nameplate == null)
            {
                nameplate = new Nameplate() { NameplateType = sNameplateType };
                NewNameplates.Add(nameplate);
            }
            return nameplate;
        }

        [XmlArray("nameplates")]
        [XmlArrayItem("nameplate-info")]
        public List<Nameplate> NewNameplates { get; } = new List<Nameplate>();

        /// <summary>
        /// Legacy nameplate element: the getter returns null so it is never written, and the setter
        /// converts what was read into the new nameplate list.
        /// </summary>
        [XmlElement("nameplate")]
        public OBS_Nameplate OBS_Nameplates
        {
            get
            {
                return null;
            }
            set
            {
                ConvertOldNameplateToNew(value);
            }
        }

        [XmlIgnore]
        public NameplateAdapter OldNameplates;

        /// <summary>
        /// The relay part goes into the primary nameplate and the apparatus part into the
        /// "AssociatedApparatus" nameplate; the primary type depends on IsStationBattery, which as
        /// an attribute is read before this element.
        /// </summary>
        private void ConvertOldNameplateToNew(OBS_Nameplate oOldNameplate)
        {
            OBS_RelayNameplate rnp = oOldNameplate.Relay;
            RelayNameplateAdapter.ConvertOldNameplateToNew(rnp, PrimaryNameplate);

            Obsaro.IO.ApparatusNameplate anp = oOldNameplate.Apparatus;
            ApparatusNameplateAdapter.ConvertOldNameplateToNew(anp, ApparatusNameplate);
        }

        [XmlElement("nominal-frequency")]
        public FormulaHolder<double> NominalFrequency
        {
            get { return m_oNominalFreq; }
            set { m_oNominalFreq.CopyFrom(value); }
        }

        /// <summary>
        /// Besides copying the value, the setter refreshes the line-line and line-neutral holders
        /// that are derived from it.
        /// </summary>
        [XmlElement("nominal-voltage")]
        public FormulaHolderPriSec NominalVoltage
        {
            get { return m_oNominalVoltage; }
            set
            {
                m_oNominalVoltage.CopyFrom(value);
                UpdateVoltagePseudoFormulas();
            }
        }

        [XmlElement("nominal-current")]
        public FormulaHolderPriSec NominalCurrent
        {
            get { return m_oNominalCurrent; }
            set { m_oNominalCurrent.CopyFrom(value); }
        }

        [XmlElement("maximum-test-voltage")]
        public FormulaHolderPriSec MaxTestVoltage
        {
            get { return m_oMaxTestVoltage; }
            set { m_oMaxTestVoltage.CopyFrom(value); }
        }

        [XmlAttribute("max-test-volt-orientation")]
        public EVoltOrientation MaxTestVoltOrientation { get; set; }

        [XmlElement("maximum-test-current")]
        public FormulaHolderPriSec MaxTestCurrent
        {
            get { return m_oMaxTestCurrent; }
            set { m_oMaxTestCurrent.CopyFrom(value); }
        }

        /// <summary>
        /// "Battery" for a station battery, otherwise "Relay"; changing IsStationBattery therefore
        /// changes which nameplate PrimaryNameplate returns.
        /// </summary>
        [XmlIgnore]
        public string PrimaryNameplateType
        {
            get
            {
                if (!IsStationBattery) return "Relay";
                else return "Battery";
            }
        }

        [XmlIgnore]
        public Nameplate PrimaryNameplate
        {
            get
            {
                return GetNameplate(PrimaryNameplateType);
            }
        }

        [XmlIgnore]
        public Nameplate ApparatusNameplate
        {
            get
            {
                return GetNameplate("AssociatedApparatus");
            }
        }

        /// <summary>
        /// The getter returns Wye, the declared default, so XmlSerializer leaves the attribute out;
        /// the setter only keeps the value for OBS_VTRatio.
        /// </summary>
        [XmlAttribute("VT-connect")]
        [System.ComponentModel.DefaultValue(EVTConnect.Wye)]
        public EVTConnect OBS_VTConnect
        {
            get
            {
                return EVTConnect.Wye;
            }
            set { m_eVTConnect_OBS = value; }
        }

        /// <summary>
        /// Legacy ratio element: never written, because the getter returns null, and on read it
        /// puts a voltage transformer labelled "Default" into slot 0 with the legacy connection.
        /// </summary>
        [XmlElement("VTRatio")]
        public PriSecRatio OBS_VTRatio
        {
            get
            {
                return null;
            }
            set
            {
                CreateLegacyTransformer(0, new VoltageTransformer
                {
                    Ratio = value,
                    Label = "Default",
                    VTConnect = m_eVTConnect_OBS
                });
            }
        }

        /// <summary>
        /// Like the VT ratio, this builds the default current transformer in slot 1 from the legacy
        /// element.
        /// </summary>
        [XmlElement("CTRatio")]
        public PriSecRatio OBS_CTRatio
        {
            get
            {
                return null;
            }
            set
            {
                CreateLegacyTransformer(1, new CurrentTransformer
                {
                    Ratio = value,
                    Label = "Default",
                });
            }
        }

        /// <summary>
        /// The default voltage transformer is by position slot 0; the cast throws when another
        /// transformer type is stored there.
        /// </summary>
        [XmlIgnore]
        public VoltageTransformer DefaultVT
        {
            get { return (VoltageTransformer)InstrumentTransformers[0]; }
        }

        [XmlIgnore]
        public CurrentTransformer DefaultCT
        {
            get { return (CurrentTransformer)InstrumentTransformers[1]; }
        }

        [XmlIgnore]
        public PriSecRatio DefaultVTRatio
        {
            get { return DefaultVT.Ratio; }
        }

        [XmlIgnore]
        public PriSecRatio DefaultCTRatio
        {
            get { return DefaultCT.Ratio; }
        }

        /// <summary>
        /// The setter copies the incoming binding into the existing one and passes the result to
        /// FormulaContextSupport.UpdateProperty with the relay's formula context.
        /// </summary>
        [XmlElement("on-relay-opening-action")]
        public EventBinding RelayOpenedBinding
        {
            get { return m_oOnRelayOpeningBinding; }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oOnRelayOpeningBinding, value.CopyTo(m_oOnRelayOpeningBinding), FormulaContext);
            }
        }

        [XmlElement("on-relay-closing-action")]
        public EventBinding RelayClosedBinding
        {
            get { return m_oOnRelayClosingBinding; }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oOnRelayClosingBinding, value.CopyTo(m_oOnRelayClosingBinding), FormulaContext);
            }
        }

        [XmlElement("on-user-script-settings-button-action")]
        public EventBinding OnUserSettingsButtonBinding
        {
            get { return m_oOnUserSettingsButtonBinding; }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oOnUserSettingsButtonBinding, value.CopyTo(m_oOnUserSettingsButtonBinding), FormulaContext);
            }
        }

        /// <summary>
        /// Legacy single script: never written, and on read it becomes a script named "script1"
        /// appended to Scripts.
        /// </summary>
        [XmlElement("code")]
        public string Code_OBS
        {
            get
            {
                return null;
            }
            set
            {
                ScriptInfo script = new ScriptInfo("script1", value);
                Scripts.Add(script);
            }
        }

        /// <summary>
        /// Legacy phase naming is translated into the three phase symbols by FixupPhaseNaming; the
        /// getter returns ABC, the declared default, so nothing is written.
        /// </summary>
        [XmlAttribute("phase-naming")]
        [System.ComponentModel.DefaultValue(EPhaseNaming.ABC)]
        public EPhaseNaming OBS_PhaseNaming
        {
            get { return EPhaseNaming.ABC; }
            set
            {
                FixupPhaseNaming(value);
            }
        }

        /// <summary>
        /// The getter returns 0.0, the declared default, so the attribute is never written; a
        /// legacy value that is read becomes the current value of the default battery voltage
        /// holder.
        /// </summary>
        [System.Obsolete("use DefaultRelayBatteryVoltage", true)]
        [XmlAttribute("default-battery-voltage")]
        [System.ComponentModel.DefaultValue(0.0)]
        public double DefaultBatteryVoltage_OBS
        {
            get
            {
                return 0.0;
            }

            set
            {
                m_oDefaultBatteryVoltage.CurrentValue = value;
            }
        }

        /// <summary>
        /// Getter-only list that XmlSerializer fills with legacy settings; it is null after
        /// PostProcessDeserialization or CreateNewRelay.
        /// </summary>
        [XmlArray("settings")]
        [XmlArrayItem("setting")]
        public List<Setting> Settings_OBS
        {
            get { return m_cTempSettings; }
        }

        [XmlArray("settings-groups")]
        [XmlArrayItem("settings-group")]
        public List<SettingsGroup_OBS> SettingsGroups_OBS
        {
            get { return m_cTempGroups; }
        }

        [XmlArray("psx-travelers")]
        [XmlArrayItem("psx-traveler")]
        public List<PsxTraveler> OBS_PsxTravelers
        {
            get { return m_cTempWorkOrderInfos; }
        }

        /// <summary>
        /// Legacy worksheet entries; PostProcessDeserialization moves them into the default shared
        /// worksheet and then drops the holder.
        /// </summary>
        [XmlArray("worksheet")]
        [System.ComponentModel.DefaultValue(null)]
        [XmlArrayItem("entry")]
        public Worksheet Worksheet_OBS
        {
            get { return m_oTempWorksheet; }
        }
        private Worksheet m_oTempWorksheet = new Worksheet();

        [XmlElement("relay-settings")]
        public SettingsSnapshot Settings { get; set; }

        [XmlElement("psx-traveler")]
        public PsxTraveler PsxTraveler { get; set; }

        [XmlArray("script-references")]
        [XmlArrayItem("script-reference")]
        public List<string> ScriptReferences { get; set; }

        /// <summary>
        /// The first shared worksheet; PostProcessDeserialization and CreateNewRelay each make sure
        /// at least one exists.
        /// </summary>
        [XmlIgnore]
        public Worksheet DefaultWorksheet
        {
            get { return SharedWorksheets[0].Worksheet; }
        }

        /// <summary>
        /// Each concrete function type has its own element name, so a saved list keeps the type of
        /// every function.
        /// </summary>
        [XmlArray("functions")]
        [XmlArrayItem("time-function", typeof(RelayFunctionTime))]
        [XmlArrayItem("current-function", typeof(RelayFunctionCurrent))]
        [XmlArrayItem("voltage-function", typeof(RelayFunctionVoltage))]
        [XmlArrayItem("frequency-function", typeof(RelayFunctionFrequency))]
        [XmlArrayItem("vperhz-function", typeof(RelayFunctionVperHz))]
        [XmlArrayItem("impedance-function", typeof(RelayFunctionImpedance))]
        [XmlArrayItem("directional-function", typeof(RelayFunctionDirectional))]
        [XmlArrayItem("differential-function", typeof(RelayFunctionDifferential))]
        public FormulaOwnerCollection<DeviceFunctionBase> Functions
        {
            get { return m_cFunctions; }
        }

        /// <summary>
        /// The notes properties forward to the two NotesHolder objects, one element per
        /// representation for each holder.
        /// </summary>
        [XmlElement("originator-notes")]
        public string XML_OriginatorNotesRTF
        {
            get { return OriginatorNotes.RTFNotes; }
            set { OriginatorNotes.RTFNotes = value; }
        }

        [XmlElement("user-notes")]
        public string XML_UserNotesRTF
        {
            get { return UserNotes.RTFNotes; }
            set { UserNotes.RTFNotes = value; }
        }

        [XmlElement("originator-notes-pdf")]
        public byte[] XML_OriginatorNotesPDF
        {
            get { return OriginatorNotes.PDFNotes; }
            set { OriginatorNotes.PDFNotes = value; }
        }

        [XmlElement("user-notes-pdf")]
        public byte[] XML_UserNotesPDF
        {
            get { return UserNotes.PDFNotes; }
            set { UserNotes.PDFNotes = value; }
        }

        [XmlElement("originator-notes-docx")]
        public byte[] XML_OriginatorNotesDocx
        {
            get { return OriginatorNotes.DocxNotes; }
            set { OriginatorNotes.DocxNotes = value; }
        }

        [XmlElement("user-notes-docx")]
        public byte[] XML_UserNotesDocx
        {
            get { return UserNotes.DocxNotes; }
            set { UserNotes.DocxNotes = value; }
        }

        [XmlAttribute("include-orig-notes-in-report")]
        public bool IncludeOrigInReports { get; set; }
        [XmlAttribute("include-user-notes-in-report")]
        public bool IncludeUserInReports { get; set; }

        /// <summary>
        /// Setting the orientation refreshes both derived voltage holders, because which one equals
        /// the nominal value depends on it.
        /// </summary>
        [XmlAttribute("volt-orientation")]
        public EVoltOrientation VoltOrientation
        {
            get { return m_eVoltOrientation; }
            set
            {
                m_eVoltOrientation = value;
                UpdateVoltagePseudoFormulas();
            }
        }

        [XmlIgnore]
        public EVTConnect DefaultVTConnect
        {
            get { return DefaultVT.VTConnect; }
            set { DefaultVT.VTConnect = value; }
        }

        [XmlAttribute("user-numbers-for-current-sources")]
        public bool UseNumbersForISources { get; set; }

        /// <summary>
        /// Setting the rotation refreshes the formulas that depend on the system rotation holder.
        /// </summary>
        [XmlAttribute("phase-rotation")]
        [System.ComponentModel.DefaultValue(ERotation.Normal)]
        public ERotation PhaseRotation
        {
            get { return m_ePhaseRotation; }
            set
            {
                m_ePhaseRotation = value;
                m_oSystemRotation.UpdateDependencies();
            }
        }

        [XmlIgnore]
        public RelayIOHelper IOHelper { get; set; }

        /// <summary>
        /// A new array on each call, holding the three bindings in a fixed order; SetContext walks
        /// it.
        /// </summary>
        [XmlIgnore]
        public EventBinding[] EventBindings
        {
            get
            {
                return new EventBinding[] { m_oOnRelayOpeningBinding, m_oOnRelayClosingBinding, m_oOnUserSettingsButtonBinding };
            }
        }

        /// <summary>
        /// Adds functions, transducer and transformers to the base children.
        /// </summary>
        public override object[] Children
        {
            get
            {
                return AddChildren(base.Children, new object[] { m_cFunctions, m_oTransducer, InstrumentTransformers });
            }
        }

        [XmlArray("sampled-value-configs")]
        [XmlArrayItem("sampled-value-config")]
        public FormulaOwnerCollection<SVSourceSet> SVSourceSets { get; } = new FormulaOwnerCollection<SVSourceSet>();


        /// <summary>
        /// Groups are counted from 1 in the UI; SettingIdExists and SettingNameExists check indexes
        /// 0 to SettingsGroupCount - 1.
        /// </summary>
        [XmlAttribute("starting-group-number")]
        public int SettingsGroupStart { get; set; } = 1;
        [XmlAttribute("group-count")]
        public int SettingsGroupCount { get; set; } = 6;

        [XmlElement("change-info")]
        public ChangeInfo ChangeInfo { get; set; } = new ChangeInfo();

        [XmlArray("transformers")]
        [XmlArrayItem("voltage-transfomer", typeof(VoltageTransformer))]
        [XmlArrayItem("current-transfomer", typeof(CurrentTransformer))]
        public FormulaOwnerCollection<InstrumentTransformer> InstrumentTransformers { get; } = new FormulaOwnerCollection<InstrumentTransformer>();

        [XmlArray("settings-snapshots")]
        [XmlArrayItem("settings-snapshot")]
        public List<SettingsSnapshot> SettingsSnapshots { get; set; } = new List<SettingsSnapshot>();

        [XmlArray("attached-documents")]
        [XmlArrayItem("attached-document")]
        public List<AttachedDocument> AttachedDocuments { get; set; } = new List<AttachedDocument>();

        [XmlArray("script-infos")]
        [XmlArrayItem("script-info")]
        public List<ScriptInfo> Scripts { get; } = new List<ScriptInfo>();

        [System.Xml.Serialization.XmlArray("shared-worksheets")]
        [System.Xml.Serialization.XmlArrayItem("named-worksheet")]
        public FormulaOwnerCollection<NamedWorksheet> SharedWorksheets { get; set; } = new FormulaOwnerCollection<NamedWorksheet>();

        [XmlElement("time-plot-settings")]
        public LocalPlotSettings TimePlotSettings
        {
            get;
        } = new LocalPlotSettings();

        [XmlElement("impedance-plot-settings")]
        public LocalPlotSettings ImpedancePlotSettings
        {
            get;
        } = new LocalPlotSettings();

        [XmlElement("differential-plot-settings")]
        public LocalPlotSettings DifferentialPlotSettings
        {
            get;
        } = new LocalPlotSettings();

        public NotesHolder OriginatorNotes { get; } = new NotesHolder();
        public NotesHolder UserNotes { get; } = new NotesHolder();

        public static ENotesRepresentation NotesDeserializationMode = ENotesRepresentation.Docx;
        public static ENotesRepresentation NotesSerializationMode = ENotesRepresentation.Docx;

        /// <summary>
        /// The relay's own formula context; the constructor makes the value-only master context its
        /// parent.
        /// </summary>
        [XmlIgnore]
        public FormulaContext FormulaContext { get; } = new FormulaContext(F6Strings.FormulaContextName_Relay);

        [XmlIgnore]
        public StationBatteryInfo StationBattery { get; set; } = new StationBatteryInfo();

        private readonly FormulaHolder<double> m_oNominalFreq = new FormulaHolder<double>();
        private readonly FormulaHolderPriSec m_oNominalVoltage = new FormulaHolderPriSec();
        private readonly FormulaHolderPriSec m_oNominalCurrent = new FormulaHolderPriSec();
        private readonly FormulaHolderPriSec m_oMaxTestVoltage = new FormulaHolderPriSec();
        private readonly FormulaHolderPriSec m_oMaxTestCurrent = new FormulaHolderPriSec();
        private readonly FormulaOwnerCollection<FormulaHolderBase> m_cTransformerRatios = new FormulaOwnerCollection<FormulaHolderBase>();

        private readonly FormulaContext m_oMasterContext = new FormulaContext(F6Strings.FormulaContextName_RelaySettings);
        private FormulaOwnerCollection<DeviceFunctionBase> m_cFunctions = new FormulaOwnerCollection<DeviceFunctionBase>();

        private EventBinding m_oOnRelayOpeningBinding = new EventBinding(EEventBinding.OpenedRelay);
        private EventBinding m_oOnRelayClosingBinding = new EventBinding(EEventBinding.ClosedRelay);
        private EventBinding m_oOnUserSettingsButtonBinding = new EventBinding(EEventBinding.UserScriptSettingsButton);

        private TransducerInfo m_oTransducer = new TransducerInfo();
        /// <summary>
        /// Returns null without transducer capability, so the element is left out of the XML; the
        /// setter routes the read value through UpdateProperty with the relay's context.
        /// </summary>
        [XmlElement("transducer")]
        public TransducerInfo XmlTransducerElement
        {
            get
            {
                if(!HasTransducerCapability)
                {
                    return null;
                }

                return m_oTransducer;
            }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oTransducer, value, FormulaContext);
            }
        }

        [XmlIgnore]
        public TransducerInfo Transducer
        {
            get
            {
                return m_oTransducer;
            }
        }

        private PMUInfo m_oPMUInfo = new PMUInfo();

        [XmlIgnore]
        public PMUInfo PMUInfo
        {
            get
            {
                return m_oPMUInfo;
            }
        }

        /// <summary>
        /// Same rule as the transducer: without PMU capability no element is written.
        /// </summary>
        [XmlElement("PMU")]
        public PMUInfo XmlPMUElement
        {
            get
            {
                if (!HasPmuCapability)
                {
                    return null;
                }

                return m_oPMUInfo;
            }
            set
            {
                FormulaContextSupport.UpdateProperty(ref m_oPMUInfo, value, FormulaContext);
            }
        }

        /// <summary>
        /// Written only for a station battery; otherwise the getter returns null and the element is
        /// left out.
        /// </summary>
        [XmlElement("station-battery")]
        public StationBatteryInfo XmlStationBatteryElement
        {
            get
            {
                if(!IsStationBattery)
                {
                    return null;
                }

                return StationBattery;
            }
            set
            {
                StationBattery = value;
            }
        }

        [XmlAttribute("protection-capability")]
        public bool HasProtectionCapability { get; set; } = false;

        [XmlAttribute("transducer-capability")]
        public bool HasTransducerCapability { get; set; } = false;

        [XmlAttribute("pmu-capability")]
        public bool HasPmuCapability { get; set; } = false;

        [XmlAttribute("is-station-battery")]
        public bool IsStationBattery { get; set; } = false;

        [XmlElement("standalone-cp-test")]
        public ControlPanelStep StandaloneCPTest { get; set; }


        /// <summary>
        /// The symbols are not serialized one by one; they travel together through
        /// PhaseNamesString.
        /// </summary>
        [XmlIgnore]
        public string PhaseSymbolA { get; set; } = "A";
        [XmlIgnore]
        public string PhaseSymbolB { get; set; } = "B";
        [XmlIgnore]
        public string PhaseSymbolC { get; set; } = "C";
        [XmlIgnore]
        public string PhaseSymbolN { get; set; } = "N";

        [XmlArray("test-plan-proxies")]
        [XmlArrayItem("test-plan-proxy")]
        public FormulaOwnerCollection<TestPlanProxy> TestPlanProxies { get; set; }

        /// <summary>
        /// Joins the first character of each symbol, e.g. "R", "S", "T" gives "RST"; the setter
        /// takes the first three characters and throws on a string shorter than three.
        /// </summary>
        [XmlAttribute("phase-names")]
        public string PhaseNamesString
        {
            get
            {
                return PhaseSymbolA[0].ToString() + PhaseSymbolB[0].ToString() + PhaseSymbolC[0].ToString();
            }
            set
            {
                PhaseSymbolA = value[0].ToString();
                PhaseSymbolB = value[1].ToString();
                PhaseSymbolC = value[2].ToString();
            }
        }

        /// <summary>
        /// Voltages always use the phase letters; currents use "1", "2", "3" when
        /// UseNumbersForISources is set, e.g. index 1 gives "B" or "2".
        /// </summary>
        public string GetPhaseLabel(int ixPhase, bool bIsCurrent)
        {
            if (!bIsCurrent || !UseNumbersForISources)
            {
                return PhaseNamesString[ixPhase].ToString();
            }
            else
            {
                return (ixPhase + 1).ToString();
            }
        }

        /// <summary>
        /// Looks only at loaded test plans and stops at the first test with an interim run.
        /// </summary>
        [XmlIgnore]
        public bool HasAnyInterimRuns
        {
            get
            {
                foreach (ProtectionSuiteTestPlan plan in IOHelper.GetLoadedTestPlans())
                {
                    foreach (TestBase test in plan.Tests)
                    {
                        if (test.HasInterimTestRun)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Sums the interim counts of the loaded plans only.
        /// </summary>
        [XmlIgnore]
        public int InterimTestRunsCount
        {
            get
            {
                int iCount = 0;
                foreach (ProtectionSuiteTestPlan plan in IOHelper.GetLoadedTestPlans())
                {
                    iCount += plan.InterimTestRunsCount;
                }

                return iCount;
            }
        }

        [XmlIgnore]
        public double NominalLineNeutralVoltage
        {
            get { return m_oNominalLNVoltage.CurrentValue; }
        }

        [XmlIgnore]
        public double NominalLineLineVoltage
        {
            get { return m_oNominalLLVoltage.CurrentValue; }
        }

        /// <summary>
        /// When the relay nameplate has no model number, a fixed default model is written into it,
        /// so this getter can change the nameplate.
        /// </summary>
        [XmlIgnore]
        public string RCEModel
        {
            get
            {
                string sModel = OldNameplates.Relay.ModelNumber;
                if (string.IsNullOrEmpty(sModel))
                {
                    sModel = OldNameplates.Relay.ModelNumber = "SEL-321-1";
                }

                return sModel;
            }
        }

        [XmlAttribute("overall-regulatory-category-code")]
        public string OverallRegulatoryCategoryCode
        {
            get;
            set;
        }


        #region internal members
        /// <summary>
        /// Guid.Empty returns null rather than matching a function that has an empty id.
        /// </summary>
        internal DeviceFunctionBase FindDeviceFunction(Guid oID)
        {
            if (oID != Guid.Empty)
            {
                return Functions.FirstOrDefault(oFunction => oFunction.Id == oID);
            }

            return null;
        }

        internal SVSourceSet FindSVChannel(Guid oId)
        {
            if (oId != Guid.Empty)
            {
                return SVSourceSets.FirstOrDefault(oConfig => oConfig.Id == oId);
            }

            return null;
        }

        internal InstrumentTransformer FindTransformer(Guid oId)
        {
            if (oId != Guid.Empty)
            {
                return InstrumentTransformers.FirstOrDefault(oTransformer => oTransformer.Id == oId);
            }

            return null;
        }

        /// <summary>
        /// Compares the id against each set's Suffix, so it tells whether a suffix is already
        /// taken.
        /// </summary>
        internal bool SVChannelIdInUse(string sId)
        {
            return SVSourceSets.Any(oConfig => oConfig.Suffix == sId);
        }        
        #endregion

        /// <summary>
        /// Formula connection is switched on the master context, which is the parent of the relay's
        /// formula context; CreateNewRelay connects at its end.
        /// </summary>
        public void DisconnectFormulas()
        {
            m_oMasterContext.IsConnected = false;
        }

        public void ConnectFormulas()
        {
            m_oMasterContext.IsConnected = true;
        }

        /// <summary>
        /// Shared static arrays returned directly by PhaseArray, so callers must not change their
        /// elements.
        /// </summary>
        private static readonly int[] NORMAL_PHASES = { 0, 240, 120 };

        private static readonly int[] REVERSE_PHASES = { 0, 120, 240 };

        public int[] PhaseArray
        {
            get
            {
                // Any rotation other than Normal uses the reverse order, 0, 120, 240 instead of 0,
                // 240, 120.
                if (PhaseRotation != ERotation.Normal)
                {
                    return Relay.REVERSE_PHASES;
                }
                return Relay.NORMAL_PHASES;
            }
        }

        /// <summary>
        /// Gives the first three voltage sources and the first three current sources the phase
        /// values of PhaseArray in order, and gives every source the nominal frequency. With
        /// sources V, V, I, V, V the voltages get 0, 240, 120 under normal rotation, the current
        /// gets 0, and the fifth source keeps its phase. cSourceInfos must have at least as many
        /// entries as cSources.
        /// </summary>
        public void InitializeDefaultPhasesAndFrequencies(IList<Source> cSources, IList<SourceStateInfo> cSourceInfos)
        {
            double fn = NominalFrequency.CurrentValue;
            int ixC = 0;
            int ixV = 0;

            int[] arPhases = PhaseArray;

            for (int ix = 0; ix < cSources.Count; ix++)
            {
                SourceStateInfo oInfo = cSourceInfos[ix];

                if (cSources[ix].IsVoltageSource && ixV < 3)
                {
                    oInfo.Phase.CurrentValue = arPhases[ixV++ % 3];
                }
                else if (cSources[ix].IsAnyCurrentSource && ixC < 3)
                {
                    oInfo.Phase.CurrentValue = arPhases[ixC++ % 3];
                }

                oInfo.Frequency.CurrentValue = fn;
            }
        }

        /// <summary>
        /// This is for the new binary plugin to communicate with the schweitzer relays.
        /// </summary>
        [XmlAttribute("relay-comm-type")]
        public string RCE_CommType { get; set; }

        [XmlAttribute("relay-comm-1")]
        public string RCE_CommParm1 { get; set; }

        [XmlAttribute("relay-comm-2")]
        public string RCE_CommParm2 { get; set; }

        [XmlAttribute("relay-auth-1")]
        public string RCE_AuthParm1 { get; set; }

        [XmlAttribute("relay-auth-2")]
        public string RCE_AuthParm2 { get; set; }

        public CombinedConverters Converters { get; }

        /// <summary>
        /// Sets default communication values, creates the helpers and holders, joins them to the
        /// relay's formula context, and applies session preferences when they exist. Transformers
        /// are not created here, so InitializeObject is left to CreateNewRelay or
        /// PostProcessDeserialization.
        /// </summary>
        public Relay()
        {
            RCE_CommType = "Serial";
            RCE_CommParm1 = "COM4";
            RCE_CommParm2 = "19200";
            RCE_AuthParm1 = "OTTER";
            RCE_AuthParm2 = "TAIL";

            OldNameplates = new NameplateAdapter(this);

            // Settings are initialized in this value-only master context, which becomes the parent
            // of the relay's own context.
            m_oMasterContext.IsValueOnlyContext = true;
            IOHelper = new RelayIOHelper(this);

            // These holders take the relay itself as data source, so they are created before
            // SetContext puts them into the context.
            m_oNominalLLVoltage = new VoltageHolder("RatedLLVoltage", this, EVoltOrientation.LineLine);
            m_oNominalLNVoltage = new VoltageHolder("RatedLNVoltage", this, EVoltOrientation.LineNeutral);

            // Without test features the nameplate and synonym holders stay null.
            if (UI.F6Dispatcher.IncludeF6TesTFeatures)
            {
                m_oManufacturer = new FormulaHolderNameplate("RlyMfr", this, "DeviceMfr");
                m_oModel = new FormulaHolderNameplate("RlyModel", this, "DeviceModel");
                m_oFirmware = new FormulaHolderNameplate("RlyFW", this, "FirmwareVersion");

#pragma warning disable CS0612 // Type or member is obsolete
                m_oSynVnPhN = new SynonymFormulaHolder<double>("VnPhN", m_oNominalLNVoltage);
                m_oSynVnPhPh = new SynonymFormulaHolder<double>("VnPhPh", m_oNominalLLVoltage);
                m_oSynIn = new SynonymFormulaHolder<double>("In", m_oNominalCurrent);
#pragma warning restore CS0612 // Type or member is obsolete
                m_oSynFn = new SynonymFormulaHolder<double>("Fn", m_oNominalFreq);
            }

            m_oSystemRotation = new SystemRotationHolder("SystemRotation", this);

            HasProtectionCapability = true;

            FormulaContext.SetParentContext(m_oMasterContext);

            // A fresh snapshot whose root is marked as not controlled by the relay communication
            // engine; PostProcessDeserialization sets the same flag again after reading.
            Settings = new SettingsSnapshot();
            Settings.Root.ControlledByRCE = false;

            // Joins the functions, holders, transformers and bindings to the relay's context; the
            // transformer ratio list is still empty here and is filled later by InitializeObject.
            SetContext(FormulaContext);

            m_oOnUserSettingsButtonBinding.Label = F6Strings.Btn_UserScript_Settings;

            TimePlotSettings.Initialize(EFunctionType.Current);
            ImpedancePlotSettings.Initialize(EFunctionType.Impedance);
            DifferentialPlotSettings.Initialize(EFunctionType.Differential);

            // Preferences are optional here, so a relay can be built without a session;
            // CreateNewRelay requires them.
            if(TestPlanBase.SessionF6Preferences != null)
            {
                m_oNominalFreq.CurrentValue = TestPlanBase.SessionF6Preferences.CyclesReferenceFrequency;
                OverallRegulatoryCategoryCode = TestPlanBase.SessionF6Preferences.DefaultTBMCategoryCode;
            }

            // Fixed symbols are the names formulas use for these values, e.g. "RatedVoltage".
            m_oNominalVoltage.SetFixedSymbol("RatedVoltage");
            m_oNominalFreq.SetFixedSymbol("RatedFrequency");
            m_oNominalCurrent.SetFixedSymbol("RatedCurrent");
            m_oMaxTestVoltage.SetFixedSymbol("MaxTestVoltage");
            m_oMaxTestCurrent.SetFixedSymbol("MaxTestCurrent");
            m_oDefaultBatteryVoltage.SetFixedSymbol("DefaultRelayBatteryVoltage");

            IncludeOrigInReports = IncludeUserInReports = true;

            // Starts from the standard instrument configuration and renames its sources for this
            // relay.
            DefaultSourceConfiguration = InstrumentConfiguration.Default6150Configuration;
            DefaultSourceConfiguration.RenameAllSources(this, null);

            Converters = new CombinedConverters(this);

            // Primary and secondary voltage and current values are converted through the relay's
            // combined converters.
            m_oNominalVoltage.PSConverter = Converters.VoltageConverter;
            m_oNominalCurrent.PSConverter = Converters.CurrentConverter;
            m_oMaxTestVoltage.PSConverter = Converters.VoltageConverter;
            m_oMaxTestCurrent.PSConverter = Converters.CurrentConverter;
        }

        /// <summary>
        /// Deep copy made by serializing and deserializing the relay.
        /// </summary>
        public override object Clone()
        {
            return CloneBySerialization(true);
        }

        /// <summary>
        /// Builds a relay ready for use: default VT in slot 0 and CT in slot 1, PMU defaults,
        /// standalone control panel test, connected formulas and values from the session
        /// preferences, which must not be null here.
        /// </summary>
        public static Relay CreateNewRelay()
        {
            Relay oRelay = new Relay();
            oRelay.InstrumentTransformers.Add(new VoltageTransformer
            {
                Ratio = new PriSecRatio { Units = "V" },
                Label = "Default"
            });
            oRelay.InstrumentTransformers.Add(new CurrentTransformer
            {
                Ratio = new PriSecRatio { Units = "A" },
                Label = "Default"
            });

            oRelay.PMUInfo.InitializeDefaults();

            // ActiveSettingsGroupIndex is already 0 at this point, so this call changes nothing.
            oRelay.SetActiveSettingsGroup(0);

            oRelay.CreateStandaloneCPTest();

            oRelay.ConnectFormulas();

            oRelay.TestPlanProxies = new FormulaOwnerCollection<TestPlanProxy>();
            oRelay.TestPlanProxies.SetContext(oRelay.FormulaContext);

            oRelay.PhaseSymbolA = TestPlanBase.SessionF6Preferences.PhaseSymbol_A;
            oRelay.PhaseSymbolB = TestPlanBase.SessionF6Preferences.PhaseSymbol_B;
            oRelay.PhaseSymbolC = TestPlanBase.SessionF6Preferences.PhaseSymbol_C;

            oRelay.PhaseRotation = TestPlanBase.SessionF6Preferences.PhaseRotation;
            oRelay.UseNumbersForISources = TestPlanBase.SessionF6Preferences.UseNumbersForISources;

            oRelay.SharedWorksheets.Add(new NamedWorksheet { Enabled = true });

            // No legacy XML was read, so the temporary legacy holders are dropped straight away.
            oRelay.m_cTempSettings = null;
            oRelay.m_cTempGroups = null;
            oRelay.m_cTempWorkOrderInfos = null;
            oRelay.m_oTempWorksheet = null;

            // Voltage is set before orientation, so the orientation setter refreshes the derived
            // voltages from 120.
            oRelay.NominalVoltage.CurrentValue = 120.0;
            oRelay.VoltOrientation = EVoltOrientation.LineLine;
            oRelay.NominalCurrent.CurrentValue = 5.0;

            // With the defaults above this gives 1200 for the maximum test voltage and 100 for the
            // maximum test current.
            oRelay.MaxTestVoltage.CurrentValue = 10.0 * oRelay.NominalVoltage.CurrentValue;
            oRelay.MaxTestCurrent.CurrentValue = 20.0 * oRelay.NominalCurrent.CurrentValue;

            // Must come after the transformers are added, because InitializeObject reads the
            // default ratios in slots 0 and 1.
            oRelay.InitializeObject();

            return oRelay;
        }

        public static Relay DeserializeFromString(string sXML)
        {
            return XmlSerializerHelper.DeserializeFromString<Relay>(sXML);
        }

        /// <summary>
        /// Completes a relay after XML reading: folds legacy data into the new structures, restores
        /// links and contexts the XML doesn't carry, activates the active group's settings,
        /// upgrades plain time functions, heals the in-service date and then builds the ratio
        /// holders.
        /// </summary>
        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);

            // Only the first legacy traveler is kept.
            if (OBS_PsxTravelers != null && OBS_PsxTravelers.Count > 0 && OBS_PsxTravelers[0] != null)
            {
                this.PsxTraveler = OBS_PsxTravelers[0];
            }
            foreach (SVSourceSet oSV in SVSourceSets)
            {
                oSV.Hookup(this);
            }

            // Must run before the legacy lists are set to null below.
            Settings.HealSettings(Settings_OBS, SettingsGroups_OBS);

            // A worksheet must exist before the legacy entries are moved into DefaultWorksheet.
            if (SharedWorksheets.Count < 1)
            {
                SharedWorksheets.Add(new NamedWorksheet { Enabled = true });
            }

            foreach (WorksheetEntry entry in Worksheet_OBS)
            {
                DefaultWorksheet.Add(entry);
            }

            m_cTempSettings = null;
            m_cTempGroups = null;
            m_cTempWorkOrderInfos = null;
            m_oTempWorksheet = null;

            foreach (SettingsSnapshot snapshot in SettingsSnapshots)
            {
                snapshot.HealSettings();
            }

            Settings.Root.ControlledByRCE = false;

            // Every setting, of any group, gets the master context before the active ones are
            // switched on.
            foreach (Setting setting in GetAllSettings())
            {
                setting.InitializeContext(m_oMasterContext);
            }

            // ActiveSettingsGroupIndex is not serialized and is 0 here, so the settings of group
            // index 0 are activated.
            foreach (Setting setting in GetActiveSettings())
            {
                setting.SetActive(true);
            }

            // A missing control panel test is created only when session preferences exist; an
            // existing one is post-processed and relinked to the relay's context.
            if (StandaloneCPTest == null)
            {
                if (TestPlanBase.SessionF6Preferences != null)
                {
                    CreateStandaloneCPTest();
                }
            }
            else
            {
                StandaloneCPTest.PostProcessDeserialization(oRoot, null);
                StandaloneCPTest.FormulaContext.SetParentContext(FormulaContext);
                StandaloneCPTest.OnRelayHookup(this);
            }

            // Each proxy gets the relay's context back, and each sub-proxy its parent, before
            // anything uses them.
            if (TestPlanProxies != null)
            {
                foreach (TestPlanProxy proxy in TestPlanProxies)
                {
                    if (proxy != null)
                    {
                        proxy.SetContext(FormulaContext);
                        if (proxy.TestProxies != null)
                        {
                            foreach (TestProxy sub in proxy.TestProxies)
                            {
                                sub.ParentProxy = proxy;
                            }
                        }
                    }
                }
            }

            // Scripts saved by builds older than the given number get the required using
            // directives added.
            if (VersionOlderThan(GeneratedBy, "4.1.1.0000"))
            {
                foreach (ScriptInfo info in Scripts)
                {
                    info.AddRequiredUsing();
                }
            }

            // Only functions whose exact type is RelayFunctionTime are replaced; subclasses are
            // left alone. Each one is detached from the context, rebuilt by CreateFrom and
            // attached again at the same index.
            for (int ix = 0; ix < Functions.Count; ix++)
            {
                RelayFunctionTime oTimeFunction = Functions[ix] as RelayFunctionTime;

                if(oTimeFunction != null && oTimeFunction.GetType() == typeof(RelayFunctionTime))
                {
                    oTimeFunction.SetContext(null);
                    oTimeFunction = RelayFunctionTime.CreateFrom(oTimeFunction);
                    oTimeFunction.SetContext(FormulaContext);
                    Functions[ix] = oTimeFunction;
                }
            }

            HealNameplateInServiceDate();

            // Runs last, because the transformers from the XML must be in place first.
            InitializeObject();
        }

        private void UpdateVoltagePseudoFormulas()
        {
            m_oNominalLLVoltage.UpdateDependencies();
            m_oNominalLNVoltage.UpdateDependencies();
        }

        /// <summary>
        /// Reads the in-service date from the primary nameplate, heals it and writes it back, even
        /// when nothing changed.
        /// </summary>
        private void HealNameplateInServiceDate()
        {
            string sDate = HealInServiceDate(PrimaryNameplate.GetValue("InServiceDate"));
            PrimaryNameplate.SetValue("InServiceDate", sDate);
        }
        // Either fills in a bad day/month or date Strips off a bogus time, public for unit testing
        public static string HealInServiceDate(string sDate)
        {
            if (sDate.IsDateTime())
            {
                sDate = HealInServiceDate(DateTime.Parse(sDate));
            }
            return sDate;
        }

        // Either fills in a bad day/month or strips off a bogus time, public for unit testing
        public static string HealInServiceDate(DateTime oOldDateTime)
        {
            DateTime oLocal = oOldDateTime;

            if (oOldDateTime.Hour > 0 || oOldDateTime.Minute > 0 || oOldDateTime.Second > 0 || oOldDateTime.Millisecond > 0)
            {
                oLocal = oOldDateTime.ToLocalTime();
            }

            return oLocal.TruncateToDateString();
        }

        /// <summary>
        /// Marks the default ratio parts as pseudo formula dependencies and builds the CT and VT
        /// ratio holders plus their synonyms, then collects them in m_cTransformerRatios. It reads
        /// DefaultCT and DefaultVT, so the transformer slots must already be filled.
        /// </summary>
        private void InitializeObject()
        {
            DefaultCTRatio.Primary.IsPseudoFormulaDependency = true;
            DefaultCTRatio.Secondary.IsPseudoFormulaDependency = true;
            DefaultVTRatio.Primary.IsPseudoFormulaDependency = true;
            DefaultVTRatio.Secondary.IsPseudoFormulaDependency = true;


            m_oCTR = new FormulaHolderTransformerRatio("CTRatio", this, true);
            m_oVTR = new FormulaHolderTransformerRatio("VTRatio", this, false);

            if (UI.F6Dispatcher.IncludeF6TesTFeatures)
            {
#pragma warning disable CS0612 // Type or member is obsolete
                m_oSynVTRPri = new SynonymFormulaHolder<double>("VTpri", m_oVTR.Ratio.Primary);
                m_oSynVTRSec = new SynonymFormulaHolder<double>("VTsec", m_oVTR.Ratio.Secondary);
                m_oSynVTR = new SynonymFormulaHolder<double>("VTR", m_oVTR);
                m_oSynCTRPri = new SynonymFormulaHolder<double>("CTpri", m_oCTR.Ratio.Primary);
                m_oSynCTRSec = new SynonymFormulaHolder<double>("CTsec", m_oCTR.Ratio.Secondary);
                m_oSynCTR = new SynonymFormulaHolder<double>("CTR", m_oCTR);
#pragma warning restore CS0612 // Type or member is obsolete
            }

            m_cTransformerRatios.Add(m_oSynVTRPri);
            m_cTransformerRatios.Add(m_oSynVTRSec);
            m_cTransformerRatios.Add(m_oVTR);
            m_cTransformerRatios.Add(m_oCTR);
            m_cTransformerRatios.Add(m_oSynCTRPri);
            m_cTransformerRatios.Add(m_oSynCTRSec);
            m_cTransformerRatios.Add(m_oSynVTR);
            m_cTransformerRatios.Add(m_oSynCTR);
        }

        /// <summary>
        /// Applies or clears interim results in each loaded plan only.
        /// </summary>
        public void ApplyOrClearAllInterimResults(bool bApply)
        {
            foreach (ProtectionSuiteTestPlan plan in IOHelper.GetLoadedTestPlans())
            {
                plan.ApplyOrClearAllInterimResults(bApply);
            }
        }

        /// <summary>
        /// Tries numbered names from 1 upward until one is not used by any plan descriptor; with no
        /// descriptors the first name is returned.
        /// </summary>
        public string UniqueNewTestPlanName
        {
            get
            {
                List<TestPlanDescriptor> cDescriptors = IOHelper.GetTestPlanDescriptors();
                int ixNumber = 1;
                string sName = null;
                do
                {
                    sName = F6Strings.NewTestPlan(ixNumber++);
                }
                while (cDescriptors != null && PlanNameInUse(cDescriptors, sName));

                return sName;
            }
        }

        public string UniqueTestBuilderPlanName
        {
            get
            {
                List<TestPlanDescriptor> cDescriptors = IOHelper.GetTestPlanDescriptors();
                int ixNumber = 1;
                string sName = null;
                do
                {
                    sName = F6Strings.NewTestBuilderPlan(ixNumber++);
                }
                while (cDescriptors != null && PlanNameInUse(cDescriptors, sName));

                return sName;
            }
        }

        /// <summary>
        /// Cuts the name at the first place the localized copy marker occurs, so copying a copy
        /// builds on the base name instead of adding another marker, then numbers copies from 1
        /// until one is free.
        /// </summary>
        public string UniqueNameTestPlanCopy(string sOriginal)
        {
            if (string.IsNullOrEmpty(sOriginal))
            {
                return UniqueNewTestPlanName;
            }

            List<TestPlanDescriptor> cDescriptors = IOHelper.GetTestPlanDescriptors();
            int ix = sOriginal.IndexOf(SharedLocalizedStrings.SR.Name_Copy(string.Empty));
            string sBase = ix >= 0 ? sOriginal.Substring(0, ix) : sOriginal;
            int ixNumber = 1;
            string sName = null;
            do
            {
                sName = SharedLocalizedStrings.SR.Name_Copy_N(sBase, ixNumber++);
            }
            while (cDescriptors != null && PlanNameInUse(cDescriptors, sName));

            return sName;
        }

        /// <summary>
        /// Compares names without case and skips the descriptor at nIgnoreIndex, so a plan being
        /// renamed doesn't clash with itself; pass -1 to check every descriptor.
        /// </summary>
        public bool PlanNameInUse(List<TestPlanDescriptor> cDescriptors, string sName, int nIgnoreIndex)
        {
            bool bFound = false;
            int nCount = cDescriptors.Count;
            for(int i = 0 ; i < nCount ; i++)
            {
                if(string.Compare(cDescriptors[i].Name, sName, true) == 0 && i != nIgnoreIndex)
                {
                    bFound = true;
                    break;
                }
            }
            return bFound;
        }

        /// <summary>
        /// Counts errors in the relay's context plus the errors each function reports.
        /// </summary>
        public int FormulaErrorCount
        {
            get
            {
                int iCount = FormulaContext.CountFormulaErrors();

                foreach (DeviceFunctionBase function in m_cFunctions)
                {
                    iCount += (function.FormulaErrorCount);
                }
                return iCount;
            }
        }

        public int PlansErrorCount
        {
            get
            {
                return 0;
            }
        }



        /// <summary>
        /// Ratio of the default CT in slot 1, as the ratio object computes it.
        /// </summary>
        public double CTRatio
        {
            get
            {
                return DefaultCTRatio.RatioValue;
            }
        }

        public double VTRatio
        {
            get
            {
                return DefaultVTRatio.RatioValue;
            }
        }

        /// <summary>
        /// Follows function, fault and zone by name, with the function also found by id, and
        /// returns null as soon as one step is missing.
        /// </summary>
        public ZoneElementBase FindImpedanceZone(ImpedanceInfo oInfo)
        {
            if (oInfo == null) return null;

            RelayFunctionImpedance oFunction = FindRelayFunction(oInfo.RelayFunctionName, oInfo.RelayFunctionId) as RelayFunctionImpedance;
            if (oFunction == null) return null;

            ImpedanceFaultSpec oFault = oFunction.FindFault(oInfo.FaultName);
            if (oFault == null) return null;

            return oFault.FindZone(oInfo.ZoneName);
        }

        public TimeFaultSpec FindTimeCharacteristic(ResponseTestTimeCharacteristicInfo oCharInfo)
        {
            if (oCharInfo == null) return null;

            RelayFunctionTime oFunction = FindRelayFunction(oCharInfo.RelayFunctionName, oCharInfo.RelayFunctionId) as RelayFunctionTime;
            if (oFunction == null) return null;

            return oFunction.FindFault(oCharInfo.FaultName);
        }

        /// <summary>
        /// A negative ElementIndex with exactly one element is set to 0 on the caller's object, so
        /// later calls go straight to that element; a negative index with several elements returns
        /// the fault spec itself, and an index at or beyond the count returns null.
        /// </summary>
        public ITimeCharacteristic FindTimeCharacteristicElement(ResponseTestTimeCharacteristicInfo oCharInfo)
        {
            TimeFaultSpec oSpec = FindTimeCharacteristic(oCharInfo);
            FormulaOwnerCollection<TimeCharacteristicElement> oElements =
                oSpec == null ? null : (oCharInfo.IsUnder ? oSpec.UnderTimeElements : oSpec.OverTimeElements);
            if (oElements == null || oCharInfo.ElementIndex >= oElements.Count) return null;

            if (oCharInfo.ElementIndex < 0 && oElements.Count == 1)
            {
                oCharInfo.ElementIndex = 0;
            }

            return oCharInfo.ElementIndex < 0 ? (ITimeCharacteristic)oSpec : oElements[oCharInfo.ElementIndex];
        }

        public RelayFunctionBase FindFirstRelayFunction()
        {
            foreach (DeviceFunctionBase oFunction in m_cFunctions)
            {
                if (oFunction is RelayFunctionBase)
                {
                    return (RelayFunctionBase)oFunction;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first relay function matching either the label or the id, in list order, so
        /// a label match earlier in the list wins over an id match later.
        /// </summary>
        public RelayFunctionBase FindRelayFunction(string sLabel, Guid oID)
        {
            foreach (DeviceFunctionBase oFunction in m_cFunctions)
            {
                if (oFunction is RelayFunctionBase)
                {
                    if (oFunction.Label == sLabel || oFunction.Id == oID)
                    {
                        return (RelayFunctionBase)oFunction;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Sets the parent relay, then inserts; a negative position counts from the end, so -1
        /// appends and -2 inserts before the last function.
        /// </summary>
        public void InsertFunction(int ixPosition, DeviceFunctionBase oFunction)
        {
            oFunction.ParentRelay = this;

            if (ixPosition < 0)
            {
                ixPosition += Functions.Count + 1;
            }

            Functions.Insert(ixPosition, oFunction);
        }

        public DeviceFunctionBase InsertNewFunction(int ixPosition, EFunctionType eType)
        {
            // The new function gets a label not yet used and its faults before it is inserted.
            DeviceFunctionBase oFunction = RelayFunctionBase.Create(eType, UniqueFunctionID(eType), this);
            // a type the factory doesn't make gives null, as the functions editor expects
            if (oFunction == null)
                return null;
            oFunction.InitializeFaults();
            InsertFunction(ixPosition, oFunction);
            return oFunction;
        }

        /// <summary>
        /// Pads the list with nulls so the legacy transformer lands in its fixed slot, 0 for VT and
        /// 1 for CT, whatever order the XML elements come in.
        /// </summary>
        private void CreateLegacyTransformer(int ixPos, InstrumentTransformer oTransformer)
        {
            while (InstrumentTransformers.Count <= ixPos) InstrumentTransformers.Add(null);
            InstrumentTransformers[ixPos] = oTransformer;
        }

        public InstrumentTransformer DefaultIT(bool bIsVoltage)
        {
            return bIsVoltage ? (InstrumentTransformer)DefaultVT : (InstrumentTransformer)DefaultCT;
        }

        public Worksheet GetSharedRelayWorksheet(int index)
        {
            Worksheet oWorksheet = SharedWorksheets[index].Worksheet;

            return oWorksheet;
        }

        /// <summary>
        /// Matches the worksheet label without case and returns null when none matches.
        /// </summary>
        public Worksheet GetSharedRelayWorksheet(string sWorksheetLabel)
        {
            foreach (NamedWorksheet namedWorksheet in SharedWorksheets)
            {
                if (string.Compare(namedWorksheet.Label, sWorksheetLabel, true) == 0)
                {
                    return namedWorksheet.Worksheet;
                }
            }

            return null;
        }

        /// <summary>
        /// Compares two relays by their serialized XML, ignoring web version, change info and web
        /// database id: those fields are cleared on both relays, both are serialized and compared,
        /// and the saved values are put back. The restore is not in a finally block, so an
        /// exception during serialization leaves the fields cleared.
        /// </summary>
        public bool EqualParameters(Relay other)
        {
            string sVersion = this.PSWebVersion;
            string sOtherVersion = other.PSWebVersion;
            ChangeInfo info = this.ChangeInfo.Copy();
            ChangeInfo oOtherInfo = other.ChangeInfo.Copy();
            Guid gWebId = this.PsWebDatabaseID;
            Guid gOtherdWebId = other.PsWebDatabaseID;

            this.PSWebVersion = null;
            other.PSWebVersion = null;
            this.ChangeInfo.EmptyData();
            other.ChangeInfo.EmptyData();
            this.PsWebDatabaseID = Guid.Empty;
            other.PsWebDatabaseID = Guid.Empty;

            bool bRes = XmlSerializerHelper.SerializeToString(this) == XmlSerializerHelper.SerializeToString(other);

            this.PSWebVersion = sVersion;
            other.PSWebVersion = sOtherVersion;

            this.ChangeInfo = info;
            other.ChangeInfo = oOtherInfo;
            this.PsWebDatabaseID = gWebId;
            other.PsWebDatabaseID = gOtherdWebId;

            return bRes;
        }

        /// <summary>
        /// Gives every test plan of the relay its proxy, opening the plans that have none yet.
        /// </summary>
        public void EnsureProxies()
        {
            List<TestPlanDescriptor> planDescriptors = IOHelper.GetTestPlanDescriptors();
            if (TestPlanProxies == null)
            {
                TestPlanProxies = new FormulaOwnerCollection<TestPlanProxy>();
                TestPlanProxies.SetContext(FormulaContext);
            }
            // One slot per plan, so that GetProxy finds the plan's slot by its index.
            while (TestPlanProxies.Count < planDescriptors.Count)
                TestPlanProxies.Add(null);
            for (int i = 0; i < planDescriptors.Count; i++)
            {
                if (TestPlanProxies[i] == null)
                    IOHelper.OpenTestPlan(planDescriptors[i]).GetProxy();
            }
        }

        /// <summary>
        /// Pads the proxy list to one slot per plan, opens a plan and asks for its proxy where the
        /// slot is empty, and heals the enabled flag of existing proxies that need it. When the
        /// list itself is null every plan is opened.
        /// </summary>
        public void HealProxies()
        {
            List<TestPlanDescriptor> planDescriptors = IOHelper.GetTestPlanDescriptors();
            // One slot per plan, so that GetProxy finds the plan's slot by its index.
            while (TestPlanProxies != null && TestPlanProxies.Count < planDescriptors.Count)
                TestPlanProxies.Add(null);
            //Heal the proxies by syncing the full path and enabled
            for (int i = 0; i < planDescriptors.Count; i++)
            {
                if (TestPlanProxies == null || TestPlanProxies[i] == null)
                {
                    ProtectionSuiteTestPlan oTestPlan = IOHelper.OpenTestPlan(planDescriptors[i]);
                    TestPlanProxy oTestPlanProxy = oTestPlan.GetProxy();
                }
                else if (TestPlanProxies[i].NeedsEnabledHealing)
                {
                    TestPlanProxies[i].Enabled.CurrentValue = IOHelper.HealTestPlanEnabled(planDescriptors[i]);
                }
            }
        }

        /// <summary>
        /// Tries "Name 1" up to "Name n+1" for n functions; n functions hold at most n labels, so
        /// one candidate is always free before the bare name is reached.
        /// </summary>
        private string UniqueFunctionID(EFunctionType eType)
        {
            int ixEndParen = 2 + Functions.Count;
            string sFunctionName = F6Shared.Localizer.EnumString(typeof(EFunctionType), eType, "NEW");

            for (int ix = 1; ix < ixEndParen; ix++)
            {
                string sNewID = sFunctionName + " " + ix;
                if (!IsFunctionLabelUsed(sNewID))
                {
                    return sNewID;
                }
            }

            return sFunctionName;
        }

        public bool IsFunctionLabelUsed(string sTestLabel)
        {
            foreach (DeviceFunctionBase oFunction in Functions)
            {
                if (oFunction.Label == sTestLabel) return true;
            }

            return false;
        }

        /// <summary>
        /// Checks only the faults of the given function, so the same label may appear in another
        /// function.
        /// </summary>
        public bool IsFaultLabelUsed(string sTestLabel, RelayFunctionBase oFunction)
        {
            foreach (FaultSpecBase oFault in oFunction.FaultList)
            {
                if (oFault.Label == sTestLabel) return true;
            }

            return false;
        }

        public bool IsElementLabelUsed(string sTestLabel, IList<CharacteristicElementBase> cElements)
        {
            foreach (CharacteristicElementBase oElement in cElements)
            {
                if (oElement.Label == sTestLabel) return true;
            }

            return false;
        }

        /// <summary>
        /// Builds the standalone control panel test from the preferred default, attaches it to the
        /// relay's context, and points its battery voltage formula at the relay's default battery
        /// voltage instead of the plan's.
        /// </summary>
        private void CreateStandaloneCPTest()
        {
            StandaloneCPTest = ControlPanelStep.CreateNewTest(this, TestPlanBase.SessionF6Preferences.DefaultCPTest);
            StandaloneCPTest.FormulaContext.SetParentContext(FormulaContext);
            StandaloneCPTest.OnRelayHookup(this);
            if(StandaloneCPTest.BatteryVoltage.Formula != null)
            {
                StandaloneCPTest.BatteryVoltage.Formula = StandaloneCPTest.BatteryVoltage.Formula.Replace("DefaultPlanBatteryVoltage", "DefaultRelayBatteryVoltage");
            }
        }

        /// <summary>
        /// Puts the listed members and the three event bindings into the given context; members
        /// still null at this time, such as the synonyms without test features, are passed as they
        /// are.
        /// </summary>
        private void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext,
                                                m_cFunctions,
                                                m_oNominalFreq,
                                                m_oNominalVoltage,
                                                m_oNominalLLVoltage,
                                                m_oNominalLNVoltage,
                                                m_oNominalCurrent,
                                                m_oMaxTestVoltage,
                                                m_oMaxTestCurrent,
                                                InstrumentTransformers,
                                                m_cTransformerRatios,
                                                m_oTransducer,
                                                m_oDefaultBatteryVoltage,
                                                TestPlanProxies,
                                                SVSourceSets,
                                                m_oPMUInfo,
                                                m_oSystemRotation,
                                                m_oSynVnPhN,
                                                m_oSynVnPhPh,
                                                m_oSynIn,
                                                m_oSynFn,
                                                SharedWorksheets);
            foreach (EventBinding oBinding in EventBindings)
            {
                oBinding.SetContext(oContext);
            }
        }

        private bool SnapshotLabelInUse(string sLabel)
        {
            foreach (SettingsSnapshot snap in SettingsSnapshots) if (snap.Label == sLabel) return true;
            return false;
        }

        private bool ScriptNameInUse(string sName)
        {
            foreach (ScriptInfo info in Scripts) if (info.Name == sName) return true;
            return false;
        }

        /// <summary>
        /// Unlike the public overload, this one compares names exactly, case included, and skips no
        /// index.
        /// </summary>
        private bool PlanNameInUse(List<TestPlanDescriptor> cDescriptors, string sName)
        {
            foreach(var oDescriptor in cDescriptors)
            {
                if(oDescriptor.Name == sName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Exact label comparison; ixExclude skips one position, and -1 checks every worksheet.
        /// </summary>
        public bool IsWorksheetNameInUse(string s, int ixExclude)
        {
            for (int ix = 0; ix < SharedWorksheets.Count; ix++)
            {
                if (SharedWorksheets[ix].Label == s && ix != ixExclude)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Numbers from 1 upward until no snapshot has the label; the script and worksheet names
        /// below use the same loop.
        /// </summary>
        public string UniqueSnapshotLabel
        {
            get
            {
                int ixNumber = 0;

                string sValue;
                do
                {
                    sValue = F6Strings.Settings_NewSnapshotName(++ixNumber);
                } while (SnapshotLabelInUse(sValue));

                return sValue;
            }
        }

        public string UniqueNewScriptName
        {
            get
            {
                int ixScript = 0;

                string sValue;
                do
                {
                    sValue = F6Strings.Scripts_NewScriptName(++ixScript);
                } while (ScriptNameInUse(sValue));

                return sValue;
            }
        }

        public string UniqueNamedWorksheetName
        {
            get
            {
                int ixScript = 0;

                string sValue;
                do
                {
                    sValue = F6Strings.NamedWorksheets_NewWorksheetName(++ixScript);
                } while (IsWorksheetNameInUse(sValue, -1));

                return sValue;
            }
        }

        /// <summary>
        /// Doubles embedded quotes, and when no quote character is set wraps the value in quotes if
        /// it holds the delimiter or a quote. With a comma delimiter and no quoting, a,b is written
        /// as "a,b" and say "hi" as "say ""hi""". Values after the first are preceded by the
        /// delimiter.
        /// </summary>
        private void WriteValue(StreamWriter oSW, string sDelimiter, string sQ, string sValue, bool bFirst)
        {
            bool bContainsQ = sValue.Contains("\"");
            if (bContainsQ)
            {
                sValue = sValue.Replace("\"", "\"\"");
            }

            // The single | binds tighter than &&, so this reads: no quote character and (delimiter
            // present or quote present).
            if ((sQ == string.Empty) && sValue.Contains(sDelimiter) | bContainsQ)
            {
                sValue = "\"" + sValue + "\"";
            }

            if (bFirst)
            {
                oSW.Write(sQ + sValue + sQ);
            }
            else
            {
                oSW.Write(sDelimiter + sQ + sValue + sQ);
            }
        }

        /// <summary>
        /// Each legacy naming sets the three phase symbols; ABC and any naming not listed keep "A",
        /// "B", "C".
        /// </summary>
        private void FixupPhaseNaming(EPhaseNaming eNaming)
        {
            string[] cValues = new string[] { "A", "B", "C" };
            switch (eNaming)
            {
                case EPhaseNaming.P048:
                    cValues = new string[] { "0", "4", "8" };
                    break;

                case EPhaseNaming.P123:
                    cValues = new string[] { "1", "2", "3" };
                    break;

                case EPhaseNaming.RST:
                    cValues = new string[] { "R", "S", "T" };
                    break;

                case EPhaseNaming.RYB:
                    cValues = new string[] { "R", "Y", "B" };
                    break;

                default:
                    break;
            }

            PhaseSymbolA = cValues[0];
            PhaseSymbolB = cValues[1];
            PhaseSymbolC = cValues[2];
        }

        /// <summary>
        /// Finds the first enabled script whose code ends the error's source text; scripts with
        /// identical code cannot be told apart here.
        /// </summary>
        private ScriptInfo FindScriptInfo(CompilerResult.CompilerError oError)
        {
            return Scripts.FirstOrDefault(oScript => oScript.Enabled && oError.Source.EndsWith(oScript.Code));
        }

        /// <summary>
        /// Group index -1 with every flag set asks the root for all settings.
        /// </summary>
        public IEnumerable<Setting> GetAllSettings()
        {
            return Settings.Root.GetAllSettings(-1, true, true, true);
        }

        public IEnumerable<Setting> GetActiveRCESettings()
        {
            return Settings.Root.GetAllSettings(ActiveSettingsGroupIndex, true, true, false);
        }

        public IEnumerable<Setting> GetActiveNonRCESettings(bool bGlobal, bool bIncludeOthers)
        {
            return Settings.Root.GetAllSettings(bGlobal ? -1 : ActiveSettingsGroupIndex, bIncludeOthers, false, true);
        }

        public IEnumerable<Setting> GetActiveSettings()
        {
            return Settings.Root.GetAllSettings(ActiveSettingsGroupIndex, true, true, true);
        }

        /// <summary>
        /// Returns the first child node of the active group, whether or not it is controlled by the
        /// relay communication engine, or null when there is none.
        /// </summary>
        public SettingsNode GetActiveSettingNode()
        {
            foreach (SettingsNode node in Settings.Root.Children)
            {
                if (node.Group == ActiveSettingsGroupIndex)
                {
                    return node;
                }
            }

            return null;
        }

        /// <summary>
        /// Inserts a new or given setting into the node: a negative position counts from the end,
        /// FullName starts equal to the id, and the comment is cleared even on a passed-in setting.
        /// The setting gets the master context and is activated only for the active group.
        /// </summary>
        public Setting InsertSetting(SettingsNode oNode, int ixPosition, string sUniqueId, string sSymbol, bool bIsActiveGroup, Setting oSetting = null)
        {
            if (ixPosition < 0)
            {
                ixPosition += (oNode.Settings.Count + 1);
            }

            if (oSetting == null)
            {
                oSetting = new Setting();
            }

            oSetting.InitializeContext(m_oMasterContext);
            oSetting.UniqueID = sUniqueId;
            oSetting.FullName = sUniqueId;
            oSetting.Symbol = sSymbol;
            oSetting.Comment = string.Empty;
            oSetting.Parent = oNode;

            if (bIsActiveGroup)
            {
                oSetting.SetActive(true);
            }

            oNode.Settings.Insert(ixPosition, oSetting);

            return oSetting;
        }

        public Setting InsertSetting(bool bGlobal, int ixPosition, string sUniqueId)
        {
            SettingsNode oNode = NonRCESettingNode(bGlobal);

            return InsertSetting(oNode, ixPosition, sUniqueId, string.Empty, true);
        }

        public Setting InsertSetting(bool bGlobal, int ixPosition, string sUniqueId, string sSymbol)
        {
            SettingsNode oNode = NonRCESettingNode(bGlobal);

            return InsertSetting(oNode, ixPosition, sUniqueId, sSymbol, true);
        }

        /// <summary>
        /// The setting goes to the root when bGlobal is set, but whether it is activated depends
        /// only on ixGroupNumber matching the active group.
        /// </summary>
        public Setting InsertSetting(bool bGlobal, int ixPosition, string sUniqueId, string sSymbol, int ixGroupNumber)
        {
            SettingsNode oNode = GetNonRCENode(bGlobal ? -1 : ixGroupNumber);
            return InsertSetting(oNode, ixPosition, sUniqueId, sSymbol, ixGroupNumber == ActiveSettingsGroupIndex);
        }

        private SettingsNode NonRCESettingNode(bool bGlobal)
        {
            return GetNonRCENode(bGlobal ? -1 : ActiveSettingsGroupIndex);
        }

        /// <summary>
        /// The global root is always checked; then every group when bIsGlobal is set, otherwise
        /// only the active group. GetNonRCENode creates any missing group node along the way.
        /// </summary>
        public bool SettingIdExists(string sName, bool bIsGlobal)
        {
            if (GetNonRCENode(-1).FindSetting(sName) != null)
            {
                return true;
            }
            if (bIsGlobal)
            {
                for (int i = 0; i < SettingsGroupCount; i++)
                {
                    if (GetNonRCENode(i).FindSetting(sName) != null)
                    {
                        return true;
                    }
                }

                return false;
            }
            else
            {
                return (GetNonRCENode(ActiveSettingsGroupIndex).FindSetting(sName) != null);
            }
        }

        /// <summary>
        /// True when a global setting or a setting of any group has the symbol (case ignored).
        /// </summary>
        public bool SettingNameExists(string sSymbol)
        {
            // Index -1 is the global root, followed by each group index below SettingsGroupCount.
            for (int i = -1; i < SettingsGroupCount; i++)
            {
                foreach (Setting oSetting in GetNonRCENode(i).Settings)
                {
                    if (string.Equals(oSetting.Symbol, sSymbol, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the base name when it is free, else "X_(copy)", then "X_(copy)_2", "X_(copy)_3"
        /// and so on until one is free.
        /// </summary>
        public string UniqueSettingId(string sBaseName, bool bIsGlobal)
        {
            int iNumber = 2;
            bool bFirst = true;
            string sUnique = sBaseName;
            while (SettingIdExists(sUnique, bIsGlobal))
            {
                sUnique = sBaseName + "_(copy)" + (bFirst ? "" : ("_" + iNumber++));
                if (bFirst)
                {
                    bFirst = false;
                }
            }

            return sUnique;
        }

        /// <summary>
        /// A negative index means the root node; for a group the first non-RCE child with that
        /// index is returned and created when missing, so lookups can add nodes.
        /// </summary>
        public SettingsNode GetNonRCENode(int ixGroup)
        {
            if (ixGroup < 0)
            {
                return Settings.Root;
            }

            SettingsNode oNode = Settings.Root.Children.Find(n => n.ControlledByRCE == false && n.Group == ixGroup);
            if (oNode == null)
            {
                oNode = new SettingsNode { ControlledByRCE = false, Group = ixGroup, Name = string.Empty };
                Settings.Root.Children.Add(oNode);
            }

            return oNode;
        }

        /// <summary>
        /// Deactivates the setting before removing it, so it leaves the active set too.
        /// </summary>
        public void RemoveSettingAt(SettingsNode oNode, int ixPosition)
        {
            oNode.Settings[ixPosition].SetActive(false);
            oNode.Settings.RemoveAt(ixPosition);
        }

        /// <summary>
        /// The destination index applies after removal: moving index 0 to 2 in A, B, C gives B, C,
        /// A.
        /// </summary>
        public void MoveSettingAtTo(SettingsNode oNode, int ixSource, int ixDest)
        {
            Setting s = oNode.Settings[ixSource];
            oNode.Settings.RemoveAt(ixSource);
            oNode.Settings.Insert(ixDest, s);
        }

        public void ClearActiveNonRCESettings(int ixTargetSettingsGroup, bool bIncludeOthers)
        {
            SettingsNode oNode = GetNonRCENode(ixTargetSettingsGroup);
            while (oNode.Settings.Count > 0)
            {
                RemoveSettingAt(oNode, 0);
            }
        }

        /// <summary>
        /// Deactivates the active group, removes every child node of the requested kind, clears the
        /// root's own settings for the non-RCE kind, and reactivates whatever remains for the
        /// active group.
        /// </summary>
        public void ClearAllSettings(bool bIsRCE)
        {
            MakeActive(ActiveSettingsGroupIndex, false);

            List<SettingsNode> cNodes = new List<SettingsNode>();
            foreach (SettingsNode node in Settings.Root.Children)
            {
                if (node.ControlledByRCE == bIsRCE)
                {
                    cNodes.Add(node);
                }
            }

            foreach (SettingsNode node in cNodes)
            {
                Settings.Root.Children.Remove(node);
            }

            if (!bIsRCE)
            {
                while (Settings.Root.Settings.Count > 0)
                {
                    RemoveSettingAt(Settings.Root, 0);
                }
            }

            MakeActive(ActiveSettingsGroupIndex, true);
        }

        /// <summary>
        /// The index from GroupLabelToIndex is used directly as a child position; the node's
        /// settings are removed one by one, each deactivated, while the node itself stays.
        /// </summary>
        public void RemoveSettingsGroup(string sGroupLabel)
        {
            int ixTarget = Settings.GroupLabelToIndex(sGroupLabel);
            SettingsNode oNode = Settings.Root.Children[ixTarget];
            while (oNode.Settings.Count > 0)
            {
                RemoveSettingAt(oNode, 0);
            }
        }

        /// <summary>
        /// Group text counts from 1, so "1" makes sure node index 0 exists; int.Parse throws on
        /// text that is not a number.
        /// </summary>
        public void CreateSettingsGroup(string sGroup)
        {
            int ix = int.Parse(sGroup) - 1;
            SettingsNode oNode = GetNonRCENode(ix);
        }

        /// <summary>
        /// Finds or creates a setting known by one name, its id and its symbol alike.
        /// </summary>
        public Setting FindOrCreateSetting(SettingsNode oNode, string sName, bool bIsActiveGroup)
        {
            return FindOrCreateSetting(oNode, sName, sName, bIsActiveGroup);
        }

        /// <summary>
        /// Searches the node and its descendants by id, and inserts a new setting at the end of the
        /// node when none is found or the id is empty.
        /// </summary>
        public Setting FindOrCreateSetting(SettingsNode oNode, string sUniqueId, string sSymbol, bool bIsActiveGroup)
        {
            Setting setting = null;
            if (!string.IsNullOrEmpty(sUniqueId))
            {
                setting = oNode.FindSettingRecursive(sUniqueId);
            }

            if (setting == null)
            {
                setting = InsertSetting(oNode, -1, sUniqueId, sSymbol, bIsActiveGroup);
            }

            return setting;
        }

        /// <summary>
        /// Deactivates the old group's settings before activating the new group's; asking for the
        /// current group does nothing.
        /// </summary>
        public void SetActiveSettingsGroup(int ixGroup)
        {
            if (ixGroup != ActiveSettingsGroupIndex)
            {
                MakeActive(ActiveSettingsGroupIndex, false);
                MakeActive(ixGroup, true);
                ActiveSettingsGroupIndex = ixGroup;
            }
        }

        /// <summary>
        /// Settings in the root (negative index) or in the active group are created active;
        /// bValueIsInvariant decides whether the text is stored as invariant or as the displayed
        /// value.
        /// </summary>
        public Setting UpdateSetting(string sUniqueId, int ixGroup, string sValue, string sSymbol, bool bValueIsInvariant)
        {
            SettingsNode oNode = GetNonRCENode(ixGroup);
            bool bIsActive = (ixGroup < 0) || (ixGroup == ActiveSettingsGroupIndex);
            Setting setting = FindOrCreateSetting(oNode, sUniqueId, sSymbol, bIsActive);
            if (bValueIsInvariant)
            {
                setting.InvariantValue = sValue;
            }
            else
            {
                setting.Value = sValue;
            }

            return setting;
        }

        /// <summary>
        /// Creates the setting, and its group node, when it doesn't exist, and returns an empty
        /// string for a null value.
        /// </summary>
        public string GetSettingValue(string sName, int ixGroup)
        {
            SettingsNode oNode = GetNonRCENode(ixGroup);
            bool bIsActive = (ixGroup < 0) || (ixGroup == ActiveSettingsGroupIndex);
            Setting setting = FindOrCreateSetting(oNode, sName, string.Empty, bIsActive);
            return setting.Value == null ? string.Empty : setting.Value;
        }

        /// <summary>
        /// Matches only settings directly in the group node, and creates the node when it is
        /// missing.
        /// </summary>
        public Setting FindSetting(string sName, int ixGroup)
        {
            return GetNonRCENode(ixGroup).FindSetting(sName);
        }

        public void RemoveSetting(Setting oSetting, int ixGroup)
        {
            SettingsNode oNode = GetNonRCENode(ixGroup);
            oSetting.SetActive(false);
            oNode.Settings.Remove(oSetting);
        }

        /// <summary>
        /// Stamps the snapshot with the current UTC time and adds it to the list; bFill copies the
        /// current settings into it, otherwise it stays empty.
        /// </summary>
        public SettingsSnapshot AddSettingsSnapshot(string sLabel, string sOperator, string sSnapshotTag, bool bFill)
        {
            SettingsSnapshot snapshot = new SettingsSnapshot();
            snapshot.Label = sLabel;
            snapshot.Operator = sOperator;
            snapshot.SnapshotTag = sSnapshotTag;
            snapshot.Created_utc = DateTime.UtcNow;
            SettingsSnapshots.Add(snapshot);

            if (bFill)
            {
                snapshot.CopyFrom(Settings);
            }

            return snapshot;
        }

        /// <summary>
        /// Among snapshots with the tag, returns the index of the one with the latest creation
        /// time, keeping the earlier index on a tie, or -1 when none matches.
        /// </summary>
        public int FindSnapshotByTag(string sSnapshotTag)
        {
            int ixIndex = -1;
            int nCount = SettingsSnapshots.Count;
            DateTime dDate = DateTime.MinValue;
            for (int i = 0; i < nCount; i++)
            {
                SettingsSnapshot oSnapshot = SettingsSnapshots[i];
                if (oSnapshot.SnapshotTag == sSnapshotTag && oSnapshot.Created_utc > dDate)
                {
                    ixIndex = i;
                    dDate = oSnapshot.Created_utc;
                }
            }

            return ixIndex;
        }

        public void RemoveSnapshotAt(int ixSnapshot)
        {
            SettingsSnapshots.RemoveAt(ixSnapshot);
        }

        /// <summary>
        /// Creation and change times come from the file itself; the document is stored in the
        /// "Docs" folder.
        /// </summary>
        public AttachedDocument AddNewAttachment(string sFilePath, string sOperator)
        {
            return AddNewAttachment(sFilePath, sOperator, File.GetCreationTimeUtc(sFilePath), File.GetLastWriteTimeUtc(sFilePath));
        }

        public AttachedDocument AddNewAttachment(string sFilePath, string sOperator, DateTime oCreated_utc, DateTime oModified_utc)
        {
            AttachedDocument attached = new AttachedDocument { Operator = sOperator };
            CreateNewAttachedFile(attached, sFilePath, "Docs", oCreated_utc, oModified_utc);
            AttachedDocuments.Add(attached);
            return attached;
        }

        public void CreateNewAttachedFile(AttachedFile oFile, string sFilePath, string sFolder)
        {
            CreateNewAttachedFile(oFile, sFilePath, sFolder, File.GetCreationTimeUtc(sFilePath), File.GetLastWriteTimeUtc(sFilePath));
        }

        /// <summary>
        /// Gives the file a new Guid, takes its label from the file name, and copies the file's
        /// content into the package folder under that Guid.
        /// </summary>
        public void CreateNewAttachedFile(AttachedFile oFile, string sFilepath, string sFolder, DateTime oCreated_utc, DateTime oModified_utc)
        {
            oFile.Guid = Guid.NewGuid();
            oFile.Label = Path.GetFileName(sFilepath);
            oFile.Filepath = sFilepath;
            oFile.Created_utc = oCreated_utc;
            oFile.Modified_utc = oModified_utc;
            oFile.Attached_utc = DateTime.UtcNow;

            using (Stream stream = File.Open(sFilepath, FileMode.Open, FileAccess.Read))
            {
                IOHelper.AddAttachment(stream, sFolder, oFile.Guid);
            }
        }

        /// <summary>
        /// Same as the path overload, but the caller supplies the stream, the label and both times;
        /// the stream is not closed here.
        /// </summary>
        public void CreateNewAttachedFile(AttachedFile oFile, Stream oStream, string sFolder, string sFilepath, string sLabel, DateTime oCreated_utc, DateTime oModified_utc)
        {
            oFile.Guid = Guid.NewGuid();
            oFile.Label = sLabel;
            oFile.Filepath = sFilepath;
            oFile.Created_utc = oCreated_utc;
            oFile.Modified_utc = oModified_utc;
            oFile.Attached_utc = DateTime.UtcNow;

            IOHelper.AddAttachment(oStream, sFolder, oFile.Guid);
        }

        /// <summary>
        /// Removes the stored content from the package first, then the list entry.
        /// </summary>
        public void RemoveAttachedDocumentAt(int ixDoc)
        {
            IOHelper.RemoveAttachment("Docs", AttachedDocuments[ixDoc].Guid);
            AttachedDocuments.RemoveAt(ixDoc);
        }

        /// <summary>
        /// Switches every setting in the nodes the root returns for the group.
        /// </summary>
        private void MakeActive(int ixGroup, bool bActive)
        {
            foreach (SettingsNode node in Settings.Root.GetAllNodes(ixGroup, false, true, true))
            {
                foreach (Setting setting in node.Settings)
                {
                    setting.SetActive(bActive);
                }
            }
        }

        /// <summary>
        /// Writes one line per setting from GetActiveNonRCESettings, globals or active group, with
        /// one value per requested column. Returns true on success; any error is shown in a message
        /// box with the owner window, logged, and returns false.
        /// </summary>
        public bool ExportSettingsDelimited(bool bExportGlobals,
                                            EDelimiter eDelimiter,
                                            bool bQuoteText,
                                            string sPath,
                                            bool bIsInvariant,
                                            List<string> slColumns,
                                            IWin32Window oOwner)
        {
            string sDelimiter;
            switch (eDelimiter)
            {
                case EDelimiter.Space:
                    sDelimiter = " ";
                    break;
                // An unknown delimiter falls through to the comma case.
                default:
                case EDelimiter.Comma:
                    sDelimiter = ",";
                    break;
                case EDelimiter.Semicolon:
                    sDelimiter = ";";
                    break;
                case EDelimiter.Tab:
                    sDelimiter = "\t";
                    break;
                case EDelimiter.EqualSign:
                    sDelimiter = "=";
                    break;
            }

            string sQuote = bQuoteText ? "\"" : string.Empty;

            StreamWriter stream = null;

            try
            {
                using (stream = new StreamWriter(sPath))
                {
                    foreach (Setting setting in GetActiveNonRCESettings(bExportGlobals, false))
                    {
                        // The first column is written without a leading delimiter; null column
                        // values are written as empty text.
                        for (int ix = slColumns.Count, i = 0; i < ix; i++)
                        {
                            SettingColData col = SettingsHelper.GetSettingColumnString(setting, bIsInvariant, slColumns[i]);
                            WriteValue(stream, sDelimiter, sQuote, col.SettingValue == null ? string.Empty : col.SettingValue, i == 0);
                        }
                        stream.WriteLine();
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                string sMsg = string.Format("Error in writing csv: {0}", ex.Message);
                MessageBox.Show(oOwner, sMsg, SharedLocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                ILog logObj = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                logObj.Error(ex.Message + "\n" + ex.StackTrace);
                return false;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }
        }

        /// <summary>
        /// Reads a 1-based cell range and places it on the clipboard as comma-separated text: every
        /// cell, the last one in a row included, is followed by a comma, and each row ends with CR
        /// LF. Invalid input is reported in a message box and returns without copying.
        /// </summary>
        public void CopyRangeXlsCellsToClipboard(string sXlsFilename, int iWorksheetIndex, int iStartRow, int iStartCol, int iEndRow, int iEndCol)
        {
            if (!ValidateXlsFile(sXlsFilename, iStartRow, iStartCol))
            {
                return;
            }

            ExcelEngine oXlEngine = null;
            IWorkbook oXlWorkbook = null;

            try
            {
                IWorksheet oWorksheet = null;
                if (!OpenXlsFile(ref oXlEngine, ref oXlWorkbook, sXlsFilename, iWorksheetIndex, iEndRow, iEndCol, out oWorksheet))
                {
                    return;
                }

                StringBuilder oSb = new StringBuilder();
                for (int iRow = iStartRow; iRow <= iEndRow; iRow++)
                {
                    for (int iCol = iStartCol; iCol <= iEndCol; iCol++)
                    {
                        // Empty cells add only their comma, and cells holding a comma are quoted
                        // by HandleCommasInText.
                        string sValue = oWorksheet.Range[iRow, iCol].Value != null ? oWorksheet[iRow, iCol].DisplayText : string.Empty;
                        if (!string.IsNullOrEmpty(sValue))
                        {
                            oSb.Append(HandleCommasInText(sValue));
                        }
                        oSb.Append(',');
                    }

                    oSb.Append('\r');
                    oSb.Append('\n');
                }

                // The workbook is closed before the clipboard is filled, because the text is
                // already in the builder.
                CloseXlsSession(oXlEngine, oXlWorkbook);

                // The Windows Forms clipboard needs a single-threaded apartment thread, so the
                // text is set on a new STA thread and this method waits for it.
                Thread oThread = new Thread(() => { SetClipboardText(oSb.ToString()); });
                oThread.SetApartmentState(ApartmentState.STA);
                oThread.Start();
                oThread.Join();
            }
            catch (Exception ex)
            {
                CloseXlsSession(oXlEngine, oXlWorkbook);
                MessageBox.Show(ex.Message + "    " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Imports rows into a named shared worksheet: column 1 is the symbol, column 2 the value,
        /// and the optional columns 3 and 4 the formula and comment. Rows with an empty symbol are
        /// skipped, and existing entries are updated in place.
        /// </summary>
        public void ImportRangeXlsCellsToRelayWorksheet(string sXlsFilename, int iWorksheetIndex, int iStartRow, int iStartCol, int iEndRow, int iEndCol, string sRelayWorksheetLabel)
        {
            if (!ValidateXlsFile(sXlsFilename, iStartRow, iStartCol))
            {
                return;
            }

            Worksheet oRelayWorksheet = GetSharedRelayWorksheet(sRelayWorksheetLabel);
            if (oRelayWorksheet == null)
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_NamedWorksheet(sRelayWorksheetLabel));
                return;
            }

            // At least two columns are needed, for symbol and value.
            if ((iEndCol - iStartCol + 1) < 2)
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_WorksheetColumns);
                return;
            }

            ExcelEngine oXlEngine = null;
            IWorkbook oXlWorkbook = null;
            try
            {
                IWorksheet oWorksheet = null;
                if (!OpenXlsFile(ref oXlEngine, ref oXlWorkbook, sXlsFilename, iWorksheetIndex, iEndRow, iEndCol, out oWorksheet))
                {
                    return;
                }

                int iNameCol = iStartCol;
                int iValueCol = iStartCol + 1;
                // A range two columns wide gives -1 for formula and comment, and those fields are
                // then set to empty text.
                int iFormulaCol = (iStartCol + 2) > iEndCol ? -1 : (iStartCol + 2);
                int iCommentCol = (iStartCol + 3) > iEndCol ? -1 : (iStartCol + 3);

                for (int iRow = iStartRow; iRow <= iEndRow; iRow++)
                {
                    string sName = oWorksheet.Range[iRow, iNameCol].Value != null ? oWorksheet.Range[iRow, iNameCol].DisplayText : string.Empty;
                    string sValue = oWorksheet.Range[iRow, iValueCol].Value != null ? oWorksheet.Range[iRow, iValueCol].DisplayText : string.Empty;
                    string sFormula = iFormulaCol > 0 ? (oWorksheet[iRow, iFormulaCol].Value != null ? oWorksheet[iRow, iFormulaCol].DisplayText : string.Empty) : string.Empty;
                    string sComment = iCommentCol > 0 ? (oWorksheet[iRow, iCommentCol].Value != null ? oWorksheet[iRow, iCommentCol].DisplayText : string.Empty) : string.Empty;

                    if (!string.IsNullOrEmpty(sName))
                    {
                        WorksheetEntry entry = oRelayWorksheet.FindEntry(sName);
                        if (entry == null)
                        {
                            entry = new WorksheetEntry();
                            oRelayWorksheet.Add(entry);
                            entry.Symbol = sName;
                        }

                        // Value, formula and comment are all overwritten, even with empty text
                        // from the sheet.
                        entry.CurrentValue = sValue;
                        entry.Formula = sFormula;
                        entry.Comment = sComment;
                    }
                }

                CloseXlsSession(oXlEngine, oXlWorkbook);
            }
            catch (Exception ex)
            {
                CloseXlsSession(oXlEngine, oXlWorkbook);
                MessageBox.Show(ex.Message + "    " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Imports rows into a settings group: column 1 is the setting id, column 2 the value, and
        /// the optional column 3 the comment. Values are stored as displayed text, and missing
        /// settings are created.
        /// </summary>
        public void ImportRangeXlsCellsToRelaySettings(string sXlsFilename, int iWorksheetIndex, int iStartRow, int iStartCol, int iEndRow, int iEndCol, int iGroupNumber)
        {
            if (!ValidateXlsFile(sXlsFilename, iStartRow, iStartCol))
            {
                return;
            }

            int nColumnCount = ((iEndCol - iStartCol) + 1);
            if (nColumnCount < 2)
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_WorksheetColumns);
                return;
            }

            // Group number 0 passes this check and becomes index -1, so its rows go into the
            // global root node.
            if (iGroupNumber < 0 || iGroupNumber > SettingsGroupCount)
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_GroupNumber(SettingsGroupCount));
                return;
            }

            ExcelEngine oXlEngine = null;
            IWorkbook oXlWorkbook = null;

            try
            {
                IWorksheet oWorksheet = null;
                if (!OpenXlsFile(ref oXlEngine, ref oXlWorkbook, sXlsFilename, iWorksheetIndex, iEndRow, iEndCol, out oWorksheet))
                {
                    return;
                }

                int iNameCol = iStartCol;
                int iValueCol = (iStartCol + 1);
                int iCommentCol = (iStartCol + 2);
                int ixGroup = iGroupNumber - 1;

                for(int iRow = iStartRow; iRow <= iEndRow; iRow++)
                {
                    // Unlike the worksheet import, this reads the raw cell values rather than the
                    // displayed text.
                    string sName = oWorksheet[iRow, iNameCol].Value != null ? oWorksheet[iRow, iNameCol].Value : string.Empty;
                    string sValue = oWorksheet[iRow, iValueCol].Value != null ? oWorksheet[iRow, iValueCol].Value : string.Empty;
                    string sComment = iCommentCol <= iEndCol ? (oWorksheet[iRow, iCommentCol].Value != null ? oWorksheet[iRow, iCommentCol].Value : string.Empty) : string.Empty;

                    if (!string.IsNullOrEmpty(sName))
                    {                        
                        Setting setting = UpdateSetting(sName, ixGroup, sValue, string.Empty, false);
                        setting.Comment = sComment;
                    }
                }

                CloseXlsSession(oXlEngine, oXlWorkbook);
            }
            catch (Exception ex)
            {
                CloseXlsSession(oXlEngine, oXlWorkbook);
                MessageBox.Show(ex.Message + "    " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Rows and columns are counted from 1, so a start of 0 or less is refused with a message.
        /// </summary>
        private static bool ValidateXlsFile(string sXlsFilename, int iStartRow, int iStartCol)
        {
            if (!File.Exists(sXlsFilename))
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_FilenameExists(sXlsFilename));
                return false;
            }

            if (iStartRow <= 0)
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_RowNumGtThanZero);
                return false;
            }
            if (iStartCol <= 0)
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_ColNumGtThenZero);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Opens the workbook and picks the worksheet by 1-based index, then checks that the sheet
        /// reaches the end row and column. Every failure shows a message and returns false, and
        /// when the sheet checks fail the session is closed here.
        /// </summary>
        private static bool OpenXlsFile(ref ExcelEngine oXlEngine,
                                        ref IWorkbook oXlWorkbook,
                                        string sXlsFilename,
                                        int iWorksheetIndex,
                                        int iEndRow,
                                        int iEndCol,
                                        out IWorksheet oWorksheet)
        {
            oWorksheet = null;
            oXlEngine = new ExcelEngine();
            try
            {
                oXlWorkbook = oXlEngine.Excel.Workbooks.Open(sXlsFilename);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

            int nWorksheetCount = oXlWorkbook.Worksheets.Count;
            if (iWorksheetIndex > nWorksheetCount)
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_WorksheetCount(nWorksheetCount, iWorksheetIndex));
                CloseXlsSession(oXlEngine, oXlWorkbook);
                return false;
            }

            // The index counts from 1, so sheet 1 is element 0.
            oWorksheet = oXlWorkbook.Worksheets[iWorksheetIndex - 1];

            int nRowCount = oWorksheet.Rows.Length;
            int nColumnCount = oWorksheet.Columns.Length;
            if (nRowCount < iEndRow)
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_EndRow(nRowCount, iEndRow));
                CloseXlsSession(oXlEngine, oXlWorkbook);
                return false;
            }
            if (nColumnCount < iEndCol)
            {
                MessageBox.Show(F6Strings.CopyRangeXlsCells_EndCols(nColumnCount, iEndCol));
                CloseXlsSession(oXlEngine, oXlWorkbook);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Either argument may be null, as after a failed open.
        /// </summary>
        private static void CloseXlsSession(ExcelEngine oXlEngine, IWorkbook oXlWorkbook)
        {
            if (oXlWorkbook != null)
            {
                oXlWorkbook.Close();
            }
            if (oXlEngine != null)
            {
                oXlEngine.Dispose();
            }
        }

        /// <summary>
        /// Only text containing a comma is quoted, with embedded quotes doubled: a,"b" becomes
        /// "a,""b""".
        /// </summary>
        private static string HandleCommasInText(string sText)
        {
            StringBuilder oSb = new StringBuilder();
            if (sText.Contains(","))
            {
                oSb.Append('"');
                oSb.Append(sText.Replace("\"", "\"\""));
                oSb.Append('"');
                return oSb.ToString();
            }

            oSb.Append(sText);

            return oSb.ToString();
        }

        private void SetClipboardText(string sCsvText)
        {
            Clipboard.SetDataObject(sCsvText, true);
        }

        public void CompileScripts()
        {
            CompileScripts(null, null);
        }

        /// <summary>
        /// Builds a solution with one project per enabled, non-empty script plus a wrapper project
        /// that exposes the F6Script entry point and each built-in function. On success it passes
        /// an ApplicationProxy to the entry point, marks the scripts OK and returns null; otherwise
        /// it returns the errors, one per line, and marks failing scripts.
        /// </summary>
        public string CompileScripts(ProtectionSuiteTestPlan oTestPlan, Label oProgressLabel)
        {
            Solution oSolution = new Solution();
            oSolution.Name = "ProtectionSuite";
            oSolution.RootFolder = Path.GetDirectoryName(Application.ExecutablePath);

            oSolution.DefaultReferencedAssembliesFolder = FileHelper.DefaultReferencedAssembliesFolder;

            // The F6 assembly reference is shared by the solution and each wrapper source.
            AssemblyReference cF6Reference = new AssemblyReference("Obsaro.F6.dll", true);
            oSolution.References.Add(cF6Reference);
            if (ScriptReferences != null)
            {
                foreach (string sReference in ScriptReferences)
                {
                    AssemblyReference reference = new AssemblyReference(sReference, false);
                    oSolution.References.Add(reference);
                }
            }


            int ixScript = 0;
            foreach (ScriptInfo info in Scripts)
            {
                if (info.IsEmpty() || !info.Enabled) continue;

                // Projects are numbered in order over the compiled scripts only, so skipped
                // scripts leave no gap: Relay_1, Relay_2 and so on.
                Project project = oSolution.AddNewProject("Relay_" + (++ixScript));
                project.Language = info.Language;
                project.FileSources.Add(new FileSource { Code = info.Code });
            }

            // add a minimal C# project to the mix to host the needed external assembly reference
            Project oWrapper = oSolution.AddNewProject("Wrapper");
            // The entry point is SetApplicationInterface on the F6Script type, which
            // DynamicCodeConnector invokes after a successful compile.
            oWrapper.Language = EProjectLanguage.CSharp;
            WrapperSource entry = new WrapperSource();
            entry.IsEntryPoint = true;
            entry.TargetMethodName = "SetApplicationInterface";
            entry.TargetTypeName = "Obsaro.F6.Scripting.F6Script";
            entry.AssemblyReference = cF6Reference;
            oWrapper.WrapperSources.Add(entry);
            foreach (string name in BuiltInFunctions.BuiltInFunctionNames)
            {
                WrapperSource formula = new WrapperSource();
                formula.IsFormula = true;
                formula.TargetMethodName = name;
                formula.TargetTypeName = "Obsaro.F6.Scripting.BuiltInFunctions";
                formula.AssemblyReference = cF6Reference;
                oWrapper.WrapperSources.Add(formula);
            }

            string sError = null;
            try
            {
                CompilerResult cResult = ObsaroCompiler.Compile(oSolution);
                if (cResult.Result == CompilerResult.ResultCode.OK)
                {
                    DynamicCodeConnector.InvokeEntryPoint("SetApplicationInterface", new object[] { new ApplicationProxy(oProgressLabel, this, oTestPlan) });
                    foreach (ScriptInfo info in Scripts)
                    {
                        if (info.IsEmpty() || !info.Enabled) continue;
                        info.Status = EScriptStatus.OK;
                    }
                }
                else
                {
                    // Starts empty rather than null, so a failed compile returns text even when no
                    // error lines are produced.
                    sError = string.Empty;
                    foreach (CompilerResult.CompilerError error in cResult.Errors)
                    {
                        string sMsg;
                        // Errors without a source are reported as reference errors and cannot be
                        // tied to a script.
                        if (error.Source == null)
                        {
                            sMsg = F6Strings.CompilerReferenceError(error.ErrorText);
                        }
                        else
                        {
                            sMsg = F6Strings.CompilerError(error.ErrorText, error.Line);
                        }
                        sError += (sMsg + System.Environment.NewLine);

                        if (error.Source != null)
                        {
                            ScriptInfo info = FindScriptInfo(error);
                            if (info != null)
                            {
                                info.Status = EScriptStatus.Fail;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception during compile or entry-point invocation returns only its message,
                // and script statuses stay as they were.
                sError = ex.Message;
            }

            // Formulas are refreshed after every compile, whatever the outcome.
            FormulaContext.RefreshAll();
            return sError;
        }

        /// <summary>
        /// Formula holder whose value is a primary nameplate field, read and written by its code,
        /// e.g. "DeviceModel".
        /// </summary>
        private class FormulaHolderNameplate : PseudoFormulaHolder<string, Relay>
        {
            private readonly string m_sCode;

            public FormulaHolderNameplate(string sName, Relay oRelay, string sCode) : base(sName, oRelay)
            {
                m_sCode = sCode;
            }

            public override string CurrentValue
            {
                get { return DataSource.PrimaryNameplate.GetValue(m_sCode); }
                set { DataSource.PrimaryNameplate.SetValue(m_sCode, value); }
            }
        }

        /// <summary>
        /// Reports the default CT or VT ratio value and lists the ratio's primary and secondary as
        /// dependencies, so formulas follow changes to either part.
        /// </summary>
        private class FormulaHolderTransformerRatio : PseudoFormulaHolder<double, Relay>
        {
            private readonly PriSecRatio m_oRatio;

            public FormulaHolderTransformerRatio(string sName, Relay oRelay, bool bIsCT) : base(sName, oRelay)
            {
                m_oRatio = bIsCT ? DataSource.DefaultCTRatio : DataSource.DefaultVTRatio;
                DependencyList = new List<FormulaHolderBase> { m_oRatio.Primary, m_oRatio.Secondary };
            }

            public override double CurrentValue
            {
                get { return m_oRatio.RatioValue; }
            }

            public PriSecRatio Ratio
            {
                get { return m_oRatio; }
            }
        }

        /// <summary>
        /// Derives a rated voltage for one orientation: when it matches VoltOrientation the nominal
        /// value is returned as is, otherwise it is divided or multiplied by the square root of 3
        /// and rounded to four places. A 120 line-line nominal gives 69.282 line-neutral.
        /// </summary>
        private class VoltageHolder : PseudoFormulaHolder<double, Relay>
        {
            private EVoltOrientation m_eOrientation;

            public VoltageHolder(string sSymbol, Relay oDataSource, EVoltOrientation eOrientation) : base(sSymbol, oDataSource)
            {
                m_eOrientation = eOrientation;
                DependencyList = new List<FormulaHolderBase> { DataSource.NominalVoltage };
            }

            public override double CurrentValue
            {
                get
                {
                    double dNominal = DataSource.NominalVoltage.CurrentValue;
                    if (m_eOrientation == DataSource.VoltOrientation)
                    {
                        return dNominal;
                    }

                    if (m_eOrientation == EVoltOrientation.LineNeutral)
                    {
                        return Math.Round(dNominal / Math.Sqrt(3.0), 4);
                    }

                    return Math.Round(dNominal * Math.Sqrt(3.0), 4);
                }
            }
        }

        /// <summary>
        /// Reports "ABC" for normal rotation and "ACB" for any other rotation.
        /// </summary>
        private class SystemRotationHolder : PseudoFormulaHolder<string, Relay>
        {
            public SystemRotationHolder(string sSymbol, Relay oDataSource) : base(sSymbol, oDataSource)
            {
            }

            public override string CurrentValue
            {
                get
                {
                    if (DataSource.PhaseRotation != ERotation.Normal)
                    {
                        return "ACB";
                    }
                    return "ABC";
                }
            }
        }
    }
}
