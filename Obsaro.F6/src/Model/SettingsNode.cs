/*
 * Forms a tree of settings for XML serialization, where each node holds its own settings and child
 * nodes, and a Group of -1 marks a node outside any numbered group. GetAllNodes walks the tree
 * lazily, filtering by group number and the ControlledByRCE flag, and GetAllSettings flattens the
 * settings of the nodes it yields. Setting lookups ignore case, while child nodes match by exact
 * name and group. CopyFrom merges another tree into this one without removing anything.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class SettingsNode
    {
        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("group")]
        [DefaultValue(-1)]
        public int Group { get; set; }

        [XmlArray("settings")]
        [XmlArrayItem("setting")]
        public List<Setting> Settings { get; set; }

        [XmlArray("children")]
        [XmlArrayItem("child")]
        public List<SettingsNode> Children { get; set; }

        [XmlAttribute("controlled-by-rce")]
        [DefaultValue(true)]
        public bool ControlledByRCE { get; set; }

        /// <summary>
        /// Defaults match the DefaultValue attributes, so a node read without group or
        /// controlled-by-rce gets -1 and true, and both lists start empty.
        /// </summary>
        public SettingsNode()
        {
            Group = -1;
            Settings = new List<Setting>();
            Children = new List<SettingsNode>();
            ControlledByRCE = true;
        }

        public int RecursiveSettingsCount
        {
            get
            {
                int iCt = Settings.Count;
                foreach (SettingsNode oNodeChld in Children)
                {
                    iCt += oNodeChld.RecursiveSettingsCount;
                }
                return iCt;
            }
        }

        /// <summary>
        /// Returns the highest group number used in this node and all of its children, which
        /// will be the number of groups this node has. Note that this is only easily possible
        /// because the groups are required to be serial from zero.
        /// </summary>
        public int MaxGroup
        {
            // A grouped node returns its own Group without looking at its children. An ungrouped
            // node returns the largest value among its children, or -1 if it has none. For
            // example, an ungrouped root with children in groups 0, 1 and 2 gives 2.
            get
            {
                if (Group >= 0)
                    return Group;
                int iMaxGroup = -1;
                foreach (SettingsNode node in Children)
                {
                    if (node.MaxGroup > iMaxGroup)
                        iMaxGroup = node.MaxGroup;
                }
                return iMaxGroup;
            }
        }

        internal IEnumerable<Setting> GetAllSettings(int ixIncludeGroup, bool bIncludeOthers,
            bool bIncludeRCE, bool bIncludeNonRCE)
        {
            foreach (SettingsNode oNode in GetAllNodes(ixIncludeGroup, bIncludeOthers, bIncludeRCE, bIncludeNonRCE))
            {
                foreach (Setting oSetting in oNode.Settings)
                    yield return oSetting;
            }
        }

        public IEnumerable<SettingsNode> GetAllNodes(int ixIncludeGroup, bool bIncludeOthers,
            bool bIncludeRCE, bool bIncludeNonRCE)
        {
            // A node passes when its group matches, or when others are wanted and either no
            // specific group was asked for or the node is ungrouped. For example, ixIncludeGroup
            // -1 with bIncludeOthers true passes every node.
            bool bIncludeThisOne = (Group == ixIncludeGroup) || (bIncludeOthers && ((ixIncludeGroup < 0) || (Group < 0)));
            // The RCE flags can veto a node that passed the group test, but can never add one.
            if (ControlledByRCE && !bIncludeRCE)
                bIncludeThisOne = false;
            if (!ControlledByRCE && !bIncludeNonRCE)
                bIncludeThisOne = false;
            if (bIncludeThisOne)
            {
                yield return this;
            }
            // Children are searched under included nodes and under every ungrouped node, even one
            // vetoed above. A grouped node that fails the test hides its whole subtree: with
            // ixIncludeGroup 1, a group-0 node's children are never visited.
            if (bIncludeThisOne || (Group < 0))
            {
                foreach (SettingsNode node in Children)
                {
                    foreach (SettingsNode nodeDeep in node.GetAllNodes(ixIncludeGroup, bIncludeOthers,
                        bIncludeRCE, bIncludeNonRCE))
                    {
                        yield return nodeDeep;
                    }
                }
            }
        }

        /// <summary>
        /// Depth first: this node's own settings are checked before any child, children are taken
        /// in list order, and the first match wins.
        /// </summary>
        public Setting FindSettingRecursive(string sUniqueId)
        {
            Setting oFound = FindSetting(sUniqueId);
            foreach (SettingsNode node in Children)
            {
                if (oFound != null)
                    break;
                oFound = node.FindSettingRecursive(sUniqueId);
            }
            return oFound;
        }

        public Setting FindSetting(string sUniqueId)
        {
            foreach (Setting oSetting in Settings)
            {
                // Settings without a UniqueID are skipped, and a null sUniqueId never matches, so
                // the result is then null.
                if ((oSetting.UniqueID != null) && (oSetting.UniqueID.Equals(sUniqueId, StringComparison.OrdinalIgnoreCase)))
                {
                    return oSetting;
                }
            }
            return null;
        }

        public Setting FindSettingByFullName(string sFullName)
        {
            foreach (Setting oSetting in Settings)
            {
                if ((oSetting.FullName != null) && (oSetting.FullName.Equals(sFullName, StringComparison.OrdinalIgnoreCase)))
                {
                    return oSetting;
                }
            }
            return null;
        }

        /// <summary>
        /// Matches by UniqueID. A new setting gets the source's UniqueID, Comment and Value and
        /// this node as Parent, while an existing one keeps its Value and Parent. In both cases the
        /// descriptive attributes are then copied over.
        /// </summary>
        private Setting FindOrCreateSetting(Setting oSetting)
        {
            Setting oTargetSetting = FindSetting(oSetting.UniqueID);
            if (oTargetSetting == null)
            {
                oTargetSetting = new Setting
                {
                    UniqueID = oSetting.UniqueID,
                    Comment = oSetting.Comment,
                    Value = oSetting.Value,
                    Parent = this,
                };
                Settings.Add(oTargetSetting);
            }
            Setting.CopySettingAttributes(oTargetSetting, oSetting);
            return oTargetSetting;
        }

        private SettingsNode AddNode(string sName, int iGroup)
        {
            SettingsNode oNode = new SettingsNode
            {
                Name = sName,
                Group = iGroup
            };
            Children.Add(oNode);
            return oNode;
        }

        private SettingsNode FindNode(string sName, int iGroup)
        {
            foreach (SettingsNode node in Children)
            {
                // Name compares case-sensitively here, unlike the setting lookups, and the group
                // must also match, so the same name in two groups gives two nodes.
                if ((node.Name == sName) && (node.Group == iGroup))
                {
                    return node;
                }
            }
            return null;
        }

        public SettingsNode FindOrCreateNode(string sName, int iGroup)
        {
            SettingsNode oNode = FindNode(sName, iGroup);
            if (oNode == null)
                oNode = AddNode(sName, iGroup);
            return oNode;
        }

        /// <summary>
        /// Overwrites Name and Group, then merges settings by UniqueID and children by name and
        /// group, recursing into each child. Settings and nodes that exist only here stay in place.
        /// </summary>
        internal void CopyFrom(SettingsNode oSource)
        {
            Name = oSource.Name;
            Group = oSource.Group;
            foreach (Setting oSetting in oSource.Settings)
            {
                FindOrCreateSetting(oSetting);
            }
            foreach (SettingsNode oChildNode in oSource.Children)
            {
                SettingsNode oNodeChld = FindOrCreateNode(oChildNode.Name, oChildNode.Group);
                oNodeChld.CopyFrom(oChildNode);
            }
        }
    }
}
