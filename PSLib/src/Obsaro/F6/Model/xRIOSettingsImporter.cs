using System.Collections.Generic;
using Obsaro.F6.Util;
using System.Xml;
using System.IO;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.F6.Model
{
    public class xRIOSettingsImporter
    {
        private Relay m_oRelay;
        private string m_sManufacturer;
        private string m_sType;
        private string m_sPrefix;
        private Dictionary<string, string> m_cNames;

        ////////////////////////////////////////////////////////

        internal string ReadXRIOSettings(Relay oRelay, string sFileName)
        {
            m_oRelay = oRelay;

            string sXML = File.ReadAllText(sFileName);
            // The manufacturer is detected from the raw text before parsing, so a file matching
            // neither pattern is rejected without being loaded.
            if ((sXML.Contains("<Parameter Id=\"PARAMETER_00_01\">")) ||
                (sXML.Contains("<Parameter Id=\"PARAMETER_00_04\">")) ||
                (sXML.Contains("<Value>MiCOM</Value>")))
            {
                m_sManufacturer = "MiCom";
            }
            else if ((sXML.Contains("<Parameter Id=\"ID_LD0")) ||
                     (sXML.Contains("<Parameter Id=\"ID_APP1")))
            {
                m_sManufacturer = "ABB";
            }
            else
            {
                return SR.XRIOSettingsImport_UnkMfr;
            }

            XmlDocument oDoc = new XmlDocument();
            oDoc.LoadXml(sXML);
            // Settings must sit under a CUSTOM element directly below the document root.
            XmlNode oRoot = oDoc.DocumentElement == null ? null : oDoc.DocumentElement["CUSTOM"];
            if (oRoot == null)
            {
                return SR.XRIOSettingsImport_Invalid;
            }

            m_sType = GetElement(oRoot, "Name");
            XmlNode oSettingsRoot = oRoot["Block"];

            // Names are tracked per import, so uniqueness never carries over from an earlier file.
            m_cNames = new Dictionary<string, string>();
            ProcessXRIOSettings(oSettingsRoot, 0, string.Empty);
            // A null return means success. Failures return a localized message.
            return null;
        }

        private void ProcessXRIOSettings(XmlNode oNode, int iLevel, string sGroup)
        {
            bool bHandled = false;

            if (m_sManufacturer == "ABB")
            {
                string sID = GetAttribute(oNode, "Id");
                if (sID.StartsWith("ID_GRP"))
                {
                    // This node represents a group (possibly an alternate parameter group).
                    // The number follows the marker directly ("ID_GRP1_PDIS") or after an
                    // underscore ("ID_GRP_12").
                    int iStart = ((sID.Length > 6) && (sID[6] == '_')) ? 7 : 6;
                    int iEnd = sID.IndexOf("_", iStart);
                    if (iEnd < 0) iEnd = sID.Length;
                    sGroup = sID.Substring(iStart, iEnd - iStart); // Get the group number as a string.
                    bHandled = true;
                }
            }

            foreach (XmlNode oChild in oNode)
            {
                if (oChild.Name == "Block")
                {
                    if (iLevel == 0)
                    {
                        // This is a top-level section, probably a group.
                        // Try to eliminate anything that is not a group.
                        sGroup = GetAttribute(oChild, "Id");
                        if (sGroup.StartsWith("GROUP_"))
                        {
                            sGroup = sGroup.Substring(6);
                            bHandled = true;
                        }

                        // MiCom settings may be in a group that has exactly the same name as the actual setting,
                        // so this upper level of block is processed as well.
                        if (m_sManufacturer == "MiCom")
                        {
                            sGroup = GetElement(oChild, "Name");
                            if (sGroup.ToUpper().StartsWith("GROUP "))
                            {
                                // "GROUP 2" becomes "2", which later parses as group 2.
                                sGroup = sGroup.Substring(6);
                                bHandled = true;
                            }
                        }
                    }
                    else if (iLevel == 1)
                    {
                        // Prepend a prefix for MiCom settings.
                        if (m_sManufacturer == "MiCom")
                        {
                            m_sPrefix = GetElement(oChild, "Name");
                            if (m_sPrefix.StartsWith("GROUP "))
                            {
                                // m_sPrefix is a field, so it stays set for every later block
                                // until the next level-1 MiCom block replaces it.
                                m_sPrefix = m_sPrefix.Substring(8);
                            }
                            // A prefix equal to the group name would only repeat it, so it is
                            // cleared.
                            if (m_sPrefix == sGroup)
                            {
                                m_sPrefix = string.Empty;
                            }
                        }
                    }

                    // Nested blocks inherit the current group and go one level deeper, which the
                    // level checks above rely on.
                    ProcessXRIOSettings(oChild, iLevel + 1, sGroup);
                }
                else if (oChild.Name == "Parameter")
                {
                    ExtractSettingsFromNode(oChild, m_sManufacturer, sGroup, bHandled);
                }
            }
        }

        private static string GetAttribute(XmlNode oNode, string sName)
        {
            if (oNode.Attributes == null)
            {
                return string.Empty;
            }
            XmlAttribute oAttrib = oNode.Attributes[sName];
            if (oAttrib == null)
            {
                return string.Empty;
            }
            return oAttrib.InnerText;
        }

        private static string GetElement(XmlNode oNode, string sName)
        {
            XmlNode oChild = oNode[sName];
            if (oChild != null)
            {
                return oChild.InnerText;
            }
            return string.Empty;
        }

        private void ExtractSettingsFromNode(XmlNode oNode, string sManufacturer, string sGroup, bool bIsGroupRoot)
        {
            string sName;
            if (sManufacturer == "ABB")
            {
                // For ABB we need to skip the per-group ACTIVE_SG_1 setting since this configures the active settings group.
                // An example ID would be PAIR.LD0_ABBLD0_00_00_33_01_01_PST.ID_LD0.LD0.Aug6GroupC_PGL.ID_GRP_12.ACTIVE_SG_1.0x0
                string sID = GetAttribute(oNode, "Id");
                // Matches Ids ending in "_SG_" plus one character, ignoring any ".0x" hex suffix,
                // so "...ACTIVE_SG_1.0x0" gives group "1".
                int iHex = sID.LastIndexOf(".0x");
                string sCore = (iHex >= 0) ? sID.Substring(0, iHex) : sID;
                if ((sCore.Length > 5) && (sCore.Substring(sCore.Length - 5, 4) == "_SG_"))
                {
                    // This parameter is the alternate setting group selector.
                    sGroup = sCore.Substring(sCore.Length - 1);
                    bIsGroupRoot = true;
                }

                sName = GetElement(oNode, "Name");
            }
            else if (sManufacturer == "MiCom")
            {
                sName = GetElement(oNode, "Name");
                // Placeholder entries are dropped and never stored.
                if ((sName == "Not Used") || (sName == "Unused") || (sName == "No Event"))
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // Prepend a prefix for MiCom settings.
            if (!string.IsNullOrEmpty(m_sPrefix))
            {
                sName = m_sPrefix + "_" + sName;
            }

            string sDescription = GetElement(oNode, "Description");

            // Some descriptions end with an embedded [Addr] portion in the format " [11234002]".
            // The embedded address would confuse any matching, so we trim it off.
            int iStart = sDescription.LastIndexOf("[");
            if (iStart >= 0)
            {
                // " [11234002]" is cut together with the space before it, e.g. "Trip [1]" becomes
                // "Trip".
                sDescription = sDescription.Substring(0, iStart).TrimEnd();
            }

            string sValue = GetElement(oNode, "Value");
            if ((sManufacturer == "MiCom") && sValue.StartsWith("PARAMETER_"))
            {
                // "PARAMETER_00_04" becomes "04", the form compared against each EnumId below.
                sValue = sValue.Substring(sValue.LastIndexOf("_") + 1);
            }

            int iGroup;
            // A group name that is not a number is filed under group 0.
            if (!int.TryParse(sGroup, out iGroup))
            {
                iGroup = 0;
            }

            sName = SettingsHelper.MakeRawSymbolPSCompatible(sName);
            string sGroupName = SettingsHelper.MakeRawSymbolPSCompatible(GetElement(oNode.ParentNode, "Name"));
            // A group root gets no group-name prefix, so only a numeric suffix can make it unique.
            sName = MakeUnique(iGroup, sName, bIsGroupRoot ? null : sGroupName);

            XmlNode oChoices = oNode["EnumList"];
            if (oChoices != null)
            {
                foreach (XmlNode oChoice in oChoices)
                {
                    if (oChoice.Name == "EnumValue")
                    {
                        if (GetAttribute(oChoice, "EnumId") == sValue)
                        {
                            sValue = oChoice.InnerText;
                            break;
                        }
                    }
                }
            }

            // Groups are stored zero-based, so group 0 becomes index -1.
            Setting oSet = m_oRelay.UpdateSetting(sName, iGroup - 1, sValue, sName, true);
            oSet.Comment = sDescription;
        }

        /// <summary>
        /// There is the possibility that this setting name is not unique in the overall or per-group sense.
        /// Observed causes are that either 1) the same name is used in a per-group context or 2) multiple
        /// XRIO settings with different descriptions result in the same autogenerated name (MiCom).
        /// Therefore we make unique based on group and group name prefix name and return the unique name.
        /// </summary>
        private string MakeUnique(int ixGroup, string sName, string sPrefix)
        {
            int iSuffix = 0;
            if (!string.IsNullOrEmpty(sPrefix))
            {
                iSuffix = -1;
                sPrefix += "_";
            }
            string sUniqueName = sName;

            string sKey;
            while (true)
            {
                // Keys are "group\NAME" in upper case, so names differing only in case count as
                // duplicates within a group.
                sKey = $"{ixGroup}\\{sUniqueName.ToUpper()}";
                var sACKey = $"0\\{sUniqueName.ToUpper()}";
                string sPrev = null;
                var ixPrevGroup = 0;

                if (m_cNames.ContainsKey(sKey))
                {
                    sPrev = m_cNames[sKey];
                    ixPrevGroup = ixGroup;
                }

                // For a numbered group, a name already taken in group 0 also counts as a
                // collision. Its stored prefix replaces any same-group one.
                if ((ixGroup != 0) && m_cNames.ContainsKey(sACKey))
                {
                    sPrev = m_cNames[sACKey];
                }

                if (sPrev == null) break;

                // Special case for MiCom settings. This situation arises when MiCom generates
                // two identically named settings that put the specific groups separate groups,
                // but without the group number or name as a suffix.
                if ((iSuffix < 0) && !string.IsNullOrEmpty(sPrev))
                {
                    var oSet = m_oRelay.FindSetting(sName, ixGroup-1);
                    if (oSet != null)
                    {
                        // sPrev holds the prefix stored for the earlier name, including its
                        // trailing "_". The earlier setting gets that prefix, or its value is
                        // merged into an existing setting already bearing the prefixed name.
                        var sNewName = sPrev + oSet.UniqueID;
                        var oOldSet = m_oRelay.FindSetting(sNewName, ixGroup-1);
                        if (oOldSet != null)
                        {
                            oOldSet.Value = oSet.Value;
                            m_oRelay.RemoveSetting(oSet, ixGroup-1);
                        }
                        else
                        {
                            oSet.UniqueID = sNewName;
                            oSet.Symbol = sNewName;
                        }
                        var newKey = $"{ixPrevGroup}\\{oSet.UniqueID.ToUpper()}";
                        m_cNames[newKey] = sPrev;
                    }
                }
                    
                sUniqueName = sPrefix + sName;

                // NOTE: MiCom settings currently hit this condition so they become NAME, NAME_3, NAME_4, etc.
                if (++iSuffix > 0)
                {
                    sUniqueName += "_" + iSuffix;
                }
            }

            // sKey comes from the last pass, so it matches the returned name. The stored prefix is
            // what a later collision uses to rename this setting.
            m_cNames[sKey] = sPrefix ?? string.Empty;
            return sUniqueName;
        }
    }
}
