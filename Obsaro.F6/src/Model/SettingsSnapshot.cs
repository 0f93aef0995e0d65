/*
 * Keeps a labeled, timestamped tree of relay settings and moves settings between that tree and a
 * Relay. GetNode maps the label "" to Root and "1", "2" and so on to Root's children in order.
 * Older XML stores settings as flat lists instead; HealSettings rebuilds the tree from them, sets
 * parent links and then drops the lists. UpdateRelay pushes the whole tree into a relay.
 * CopySettingFromSnapshot merges one group, or the global settings, of another snapshot into a
 * relay, giving new settings relay-made ids and keeping symbol names distinct regardless of case.
 */
using CysaRo.LocalizedStrings;
using Obsaro.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class SettingsSnapshot
    {
        [XmlAttribute("label")]
        public string Label { get; set; }

        [XmlAttribute("operator")]
        public string Operator { get; set; }

        [XmlAttribute("created")]
        public string XML_CreatedString
        {
            get { return DateHelper.DateToXMLString(Created_utc); }
            set { Created_utc = DateHelper.XMLStringToDate(value); }
        }

        [XmlIgnore]
        public DateTime Created_utc { get; set; }

        [XmlElement("snapshot-settings")]
        public SettingsNode Root { get; set; }

        [XmlAttribute("snapshot-tag")]
        public string SnapshotTag { get; set; }

        internal SettingsNode GetNode(string sGroupLabel)
        {
            // An empty label selects Root. Any other label is parsed as a 1-based group number, so
            // "1" returns Root.Children[0]. A non-numeric label, or a number past the child count,
            // throws.
            if (sGroupLabel == string.Empty)
            {
                return Root;
            }
            int ix = GroupLabelToIndex(sGroupLabel);
            return Root.Children[ix];
        }

        public SettingsSnapshot()
        {
            Root = new SettingsNode();
        }

        [XmlAttribute("snapshot-type")]
        [DefaultValue(ESettingsSnapshot.Undefined)]
        public ESettingsSnapshot SnapshotType_OBS
        {
            // The getter always returns Undefined, which equals the DefaultValue, so XmlSerializer
            // never writes this attribute. Reading an older file turns its enum value into the
            // SnapshotTag string instead.
            get { return ESettingsSnapshot.Undefined; }
            set { SnapshotTag = value.ToString(); }
        }

        /// <summary>
        /// Legacy flat list of settings read from older XML; HealSettings converts it into the tree
        /// and then sets it to null.
        /// </summary>
        [XmlArray("settings")]
        [XmlArrayItem("setting")]
        public List<Setting> Settings_OBS { get; private set; } = new List<Setting>();

        /// <summary>
        /// Legacy groups, each holding one value per entry of Settings_OBS by position. Entry 0
        /// fills Root and entry i becomes a child with Group i-1.
        /// </summary>
        [XmlArray("settings-groups")]
        [XmlArrayItem("settings-group")]
        public List<SettingsGroup_OBS> SettingsGroups_OBS { get; private set; } = new List<SettingsGroup_OBS>();

        public Dictionary<string, SettingValue> GetSettings(int ixGroup)
        {
            var oSettingsCurrent = new Dictionary<string, SettingValue>();
            int iIndex = 0;
            var settingsGroup = Root.GetAllSettings(ixGroup, false, true, true);
            foreach (Setting oSetting in settingsGroup)
            {
                if (!string.IsNullOrWhiteSpace(oSetting.UniqueID))
                {
                    // Indexes count only settings with a non-blank UniqueID, in GetAllSettings
                    // order. A repeated id overwrites the earlier entry with the later value and
                    // index. For example, ids a, blank, b, a give b at 1 and a at 2.
                    oSettingsCurrent[oSetting.UniqueID] = new SettingValue(iIndex++, oSetting.Value);
                }
            }

            return oSettingsCurrent;
        }

        internal void UpdateRelay(Relay oRelay)
        {
            // Copies from this snapshot into the relay's own settings tree, starting with the
            // active flag set, so nodes with no group (Group below zero) at the top count as
            // active.
            CopySettings(oRelay, oRelay.Settings.Root, Root, true);
        }

        /// <summary>
        /// Copies the settings of the source snapshot into this snapshot.
        /// </summary>
        /// <param name="oSource"></param>
        internal void CopyFrom(SettingsSnapshot oSource)
        {
            Root.CopyFrom(oSource.Root);
        }

        private void CopySettings(Relay oRelay, SettingsNode oDest, SettingsNode oSrc, bool bIsActiveGroup)
        {
            // The flag turns false at the first node whose group is not the relay's active one and
            // stays false for all its descendants; it never turns back to true. Nodes with a
            // negative Group inherit their parent's flag. With active index 1, a node with Group 0
            // copies as inactive, while Group 1 stays active.
            if ((oSrc.Group >= 0) && (oSrc.Group != oRelay.ActiveSettingsGroupIndex))
            {
                bIsActiveGroup = false;
            }

            foreach (Setting oSetting in oSrc.Settings)
            {
                // The relay supplies a destination setting for the source's UniqueID and Symbol
                // under oDest, and that setting then receives all of the source's attributes.
                Setting oDestSetting = oRelay.FindOrCreateSetting(oDest, oSetting.UniqueID, oSetting.Symbol, bIsActiveGroup);
                Setting.CopySettingAttributes(oDestSetting, oSetting);
            }

            foreach (SettingsNode oChild in oSrc.Children)
            {
                // The child's name and group select the destination child, and the recursion
                // continues one level down with the current flag.
                SettingsNode oDestChild = oDest.FindOrCreateNode(oChild.Name, oChild.Group);
                CopySettings(oRelay, oDestChild, oChild, bIsActiveGroup);
            }
        }

        public void CopySettingFromSnapshot(Relay oRelay, SettingsSnapshot oSrcSnapshot, int ixGroupNumber)
        {
            bool bIsGlobalSetting = ixGroupNumber < 0; //profile has no groups or the settings actually defined as global

            int iTargetSettingsGroup = ixGroupNumber + 1; //For profiles without settings groups         
            int count = Root.Children.Count;
            //Creat settings group if not present in target snapshot
            if (!bIsGlobalSetting && count < iTargetSettingsGroup)
            {
                //Add empty settings group nodes if the target snapshot has fewer settings groups than target snapshot
                int iFinalCount = iTargetSettingsGroup - count;
                // ixGroupNumber + 1 group nodes are needed. With ixGroupNumber 2 and one existing
                // child, iFinalCount is 2, so two empty SettingsNode objects are appended to this
                // snapshot's Root.
                for (int i = 0; i < iFinalCount; i++)
                {
                    Root.Children.Add(new SettingsNode());
                }
            }

            List<string> ExistingPSVariableNameList = new List<string>();

            // Symbols are collected before any source setting is inserted. Each collision check in
            // the loop then sees both the relay's symbols and the ones reserved earlier in this
            // run.
            RememberAllPSVariableNames(oRelay, ixGroupNumber, bIsGlobalSetting, ExistingPSVariableNameList);

            //Procteeding with settings import for global and group settings
            foreach (Setting oSrcSetting in oSrcSnapshot.Root.GetAllSettings(ixGroupNumber, false, true, true))
            {
                // A source setting without a UniqueID first tries to take one from its FullName or
                // Symbol. Only when both are empty is it inserted straight away as new, with no
                // symbol check.
                bool bAllowToAdd = string.IsNullOrEmpty(oSrcSetting.UniqueID);
                if (bAllowToAdd)
                {
                    // GenerateUniqueIdFromNameOrSymbol writes the id into the source snapshot's
                    // own setting, so this merge changes the source.
                    bAllowToAdd = !GenerateUniqueIdFromNameOrSymbol(oSrcSetting);
                }
                if (bAllowToAdd)
                {
                    InsertNewSettings(bIsGlobalSetting, oRelay, oSrcSetting, ixGroupNumber, false, ExistingPSVariableNameList);
                    continue;
                }

                // The relay is searched by the id, which may have just been generated, within the
                // target group.
                Setting oExistingSetting = oRelay.FindSetting(oSrcSetting.UniqueID, ixGroupNumber);

                // A blank source symbol never counts as a collision; any other symbol is checked
                // without regard to case against all collected names.
                bool SrcSymbolPresent = string.IsNullOrEmpty(oSrcSetting.Symbol) ? false : IsPSVariableNameUsed(ExistingPSVariableNameList, oSrcSetting.Symbol);

                if (oExistingSetting == null)
                {
                    InsertNewSettings(bIsGlobalSetting, oRelay, oSrcSetting, ixGroupNumber, SrcSymbolPresent, ExistingPSVariableNameList);

                    continue;
                }

                // Settings the relay already has go through UpdateExistingSettingValue instead of
                // being inserted again.
                UpdateExistingSettingValue(ixGroupNumber, oRelay, oSrcSetting, SrcSymbolPresent);
            }
        }

        private static void RememberAllPSVariableNames(Relay oRelay, int ixGroupNumber, bool bIsGlobalSetting, List<string> ExistingPSVariableNameList)
        {
            //Creating a list of all settings symbols already available in the relay
            //To make sure, we do not have duplicated PS variable name
            foreach (Setting oPreExistingSetting in oRelay.Settings.Root.GetAllSettings(-1, false, true, true))
            {
                if (!string.IsNullOrEmpty(oPreExistingSetting.Symbol))
                {
                    ExistingPSVariableNameList.Add(oPreExistingSetting.Symbol);
                }
            }

            // The first pass stores symbols unchanged. The second pass adds the target group's
            // symbols in upper case, and only if they are not yet listed. The casing does not
            // affect matching, since IsPSVariableNameUsed ignores case.
            if (!bIsGlobalSetting)
            {
                foreach (Setting oPreExistingSetting in oRelay.Settings.Root.GetAllSettings(ixGroupNumber, false, true, true))
                {
                    if (!string.IsNullOrEmpty(oPreExistingSetting.Symbol) && !IsPSVariableNameUsed(ExistingPSVariableNameList, oPreExistingSetting.Symbol))
                    {
                        ExistingPSVariableNameList.Add(oPreExistingSetting.Symbol.ToUpper());
                    }
                }
            }
        }

        private static bool IsPSVariableNameUsed(List<string> ExistingPSVariableNameList, string sPSVariableName)
        {
            // Linear scan using a current-culture, case-insensitive comparison, so "Tp" matches
            // "TP". The scan runs once for each source setting checked.
            foreach (string sVariableName in ExistingPSVariableNameList)
            {
                if (string.Equals(sVariableName, sPSVariableName, StringComparison.CurrentCultureIgnoreCase)) //Will be treated case insensitive by PS
                {
                    return true;
                }
            }

            return false;
        }

        private void UpdateExistingSettingValue(int ixTargetSettingsGroup, Relay oRelay, Setting oSrcSetting, bool bSymbolPresent)
        {
            string sSymbol = oSrcSetting.Symbol;
            Setting oNewSetting = oRelay.UpdateSetting(oSrcSetting.UniqueID, ixTargetSettingsGroup, oSrcSetting.Value, oSrcSetting.Symbol, false);

            // A relay setting with a blank FullName takes the source's FullName; a non-blank one
            // is kept.
            if (string.IsNullOrEmpty(oNewSetting.FullName))
            {
                oNewSetting.FullName = oSrcSetting.FullName;
            }

            // The source symbol replaces the relay's own symbol only when the relay has none and
            // bSymbolPresent is not set.
            if (string.IsNullOrEmpty(oNewSetting.Symbol) && !bSymbolPresent)
            {
                oNewSetting.Symbol = sSymbol;
            }
        }

        private void InsertNewSettings(bool bIsGlobalGroup, Relay oRelay, Setting oSetting, int ixGroupNumber, bool bSymbolPresent, List<string> ExistingPSVariableNames)
        {
            // On a collision the new setting is inserted with no symbol. Otherwise its symbol is
            // reserved in the list, so later source settings in the same merge cannot reuse it.
            if (bSymbolPresent)
            {
                oSetting.Symbol = string.Empty;
            }
            else
            {
                ExistingPSVariableNames.Add(oSetting.Symbol);
            }

            // The id from UniqueSettingId for the global or group scope replaces the source id, in
            // the source setting too, before insertion.
            string sNewUID = oRelay.UniqueSettingId(oSetting.UniqueID, bIsGlobalGroup);
            oSetting.UniqueID = sNewUID;
            Setting oNewSetting = oRelay.InsertSetting(bIsGlobalGroup, -1, oSetting.UniqueID, oSetting.Symbol, ixGroupNumber);
            Setting.CopySettingAttributes(oNewSetting, oSetting);
            // Value is assigned after CopySettingAttributes, so the new setting ends up with the
            // source value.
            oNewSetting.Value = oSetting.Value;
        }

        private bool GenerateUniqueIdFromNameOrSymbol(Setting oSetting)
        {
            // FullName wins over Symbol. Returns true only when an id was assigned; for example,
            // an empty FullName and a Symbol of "T1" give the id "T1".
            string sBaseId = !string.IsNullOrEmpty(oSetting.FullName) ? oSetting.FullName : oSetting.Symbol;

            if (!string.IsNullOrEmpty(sBaseId))
            {
                oSetting.UniqueID = sBaseId;
                return true;
            }

            return false;
        }

        internal List<string> GetGroups()
        {
            List<string> groups = new List<string>();
            // The labels match GetNode: "" for Root, then "1" up to n for the n child groups, so
            // GetNode accepts every label returned.
            groups.Add(string.Empty);
            for (int ix = 1; ix <= Root.Children.Count; ix++)
            {
                groups.Add(ix.ToString());
            }

            return groups;
        }

        internal void HealSettings(List<Setting> cSettings, List<SettingsGroup_OBS> cGroups)
        {
            for (int ixRootGroup = 0; ixRootGroup < cGroups.Count; ixRootGroup++)
            {
                SettingsGroup_OBS oInputGroup = cGroups[ixRootGroup];
                SettingsNode oRestoredGroup = null;
                // Legacy group 0 fills Root itself. Legacy group i becomes a new child with Group
                // i-1, so legacy group 1 gets Group 0 and is reached by the label "1".
                if (ixRootGroup != 0)
                {
                    oRestoredGroup = new SettingsNode();
                    oRestoredGroup.Group = ixRootGroup - 1;
                    oRestoredGroup.Name = oInputGroup.Name;
                    oRestoredGroup.ControlledByRCE = false;	// for firmware version <=2, considering this setting to be not RCE controlled for sure
                }
                else
                {
                    oRestoredGroup = Root;
                }

                for (int ixSettings = 0; ixSettings < cSettings.Count; ixSettings++)
                {
                    Setting oInputSetting = cSettings[ixSettings];
                    // Values is read by setting position, so each group needs at least as many
                    // values as cSettings has entries. FullName is filled from the symbol.
                    string sValue = oInputGroup.Values[ixSettings];
                    string sSymbol = oInputSetting.Symbol;
                    oRestoredGroup.Settings.Add(new Setting() { Symbol = sSymbol, FullName = sSymbol, Comment = oInputSetting.Comment, Value = sValue, Parent = oRestoredGroup });
                }

                if (ixRootGroup > 0)
                {
                    // Restored groups are appended in legacy order after any children Root already
                    // had.
                    Root.Children.Add(oRestoredGroup);
                }
            }

            foreach (Setting oSetting in Root.GetAllSettings(-1, true, true, true))
            {
                // Heal runs on every setting GetAllSettings returns here, both restored legacy
                // settings and those already in the tree.
                oSetting.Heal();
            }
        }

        internal void HealSettings()
        {
            // Settings already in the tree from XML get their Parent here. Restored legacy
            // settings set Parent when they are created.
            HookupParents(Root);
            HealSettings(Settings_OBS, SettingsGroups_OBS);

            // Clearing the lists makes the conversion one-time; a second call would pass null
            // lists to the overload and throw.
            Settings_OBS = null;
            SettingsGroups_OBS = null;
        }

        private void HookupParents(SettingsNode oNode)
        {
            foreach (Setting oSetting in oNode.Settings)
            {
                oSetting.Parent = oNode;
            }

            foreach (SettingsNode oChild in oNode.Children)
            {
                HookupParents(oChild);
            }
        }

        internal int GroupLabelToIndex(string sGroupLabel)
        {
            // The label "3" maps to index 2. int.Parse throws on an empty or non-numeric label,
            // which is why GetNode handles the empty label first.
            return int.Parse(sGroupLabel) - 1;
        }

        /// <summary>
        /// Check if a Symbol used in any Group
        /// </summary>
        /// <param name="sSymbol"></param>
        /// <returns></returns>
        public bool IsSymbolUsedInAnyGroup(string sSymbol)
        {
            if (string.IsNullOrWhiteSpace(sSymbol))
            {
                return false;
            }

            // Only settings held directly by Root's child nodes are checked, not Root's own
            // settings or deeper nodes. Matching is ordinal and ignores case.
            foreach (SettingsNode node in this.Root.Children)
            {
                foreach (Setting oSetting in node.Settings)
                {
                    if (oSetting.Symbol != null &&
                        oSetting.Symbol.Equals(sSymbol, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }



    /// <summary>
    /// Pairs a setting's value with the position GetSettings gave it.
    /// </summary>
    public class SettingValue
    {
        public int Index { get; }

        public string Value { get; }

        public SettingValue(int iIndex, string sValue)
        {
            this.Index = iIndex;
            this.Value = sValue;
        }

        public override bool Equals(object oOther)
        {
            SettingValue oSetting = oOther as SettingValue;
            // Equality and the hash depend only on Value, so two entries at different indexes with
            // the same value compare equal.
            return oSetting != null && this.Value == oSetting.Value;
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }

}
