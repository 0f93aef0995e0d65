/*
 * Keeps a list of key codes with optional memos for each CPU ID. The whole map converts to and
 * from XML through a list of CpuInfo records and one shared static serializer. UpdateKeyCode adds
 * or edits single entries, and FromXml builds a new map. The lookups return null or an empty
 * string for an unknown CPU.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Obsaro.Util;

namespace Obsaro.F6.Model
{
    public class KeySetKeys : Dictionary<string, List<KeyCodeInfo>>
    {
        public static XMLModelSerializer<List<CpuInfo>> Serializer = new XMLModelSerializer<List<CpuInfo>>();

        /// <summary>
        /// Adds the code if the CPU has no entry with it. For an existing code, only a non-blank
        /// memo replaces the stored one, so null or whitespace keeps it.
        /// </summary>
        public void UpdateKeyCode(string sCpuID, string sKeyCode, string sMemo)
        {
            if (!ContainsKey(sCpuID))
                Add(sCpuID, new List<KeyCodeInfo>());

            KeyCodeInfo oKeyCodeInfo = GetKeyCodeInfo(sCpuID, sKeyCode);

            if (oKeyCodeInfo == null)
                this[sCpuID].Add(new KeyCodeInfo(sKeyCode, sMemo));
            else if (!string.IsNullOrWhiteSpace(sMemo))
                oKeyCodeInfo.Memo = sMemo;
        }

        public List<KeyCodeInfo> GetKeyCodeInfos(string sCpuID)
        {
            // Returns the stored list itself, so changes to it change the map.
            return ContainsKey(sCpuID) ? this[sCpuID] : null;
        }

        public string GetMemo(string sCpuId, string sKeyCode)
        {
            if (ContainsKey(sCpuId))
                foreach (var oKeyCodeInfo in this[sCpuId])
                    if (oKeyCodeInfo.KeyCode == sKeyCode)
                        return oKeyCodeInfo.Memo;

            return string.Empty;
        }

        public string ToXml()
        {
            List<CpuInfo> oList = new List<CpuInfo>();

            foreach (KeyValuePair<string, List<KeyCodeInfo>> oKVP in this)
            {
                CpuInfo oCpuInfo = new CpuInfo();
                oCpuInfo.CpuID = oKVP.Key;
                // The records reference the same KeyCodeInfo objects as the map.
                oCpuInfo.KeyCodes.AddRange(oKVP.Value);
                oList.Add(oCpuInfo);
            }

            return Serializer.SerializeToRawString(oList);
        }

        public static KeySetKeys FromXml(string sXml)
        {
            var oKeySetKeys = new KeySetKeys();

            // A CPU ID that appears twice in the XML keeps only its last list.
            foreach (var oCpuInfo in Serializer.DeserializeFromString(sXml))
                oKeySetKeys[oCpuInfo.CpuID] = oCpuInfo.KeyCodes;

            return oKeySetKeys;
        }

        /// <summary>
        /// Expects sCpuID to be present; UpdateKeyCode adds it before calling.
        /// </summary>
        private KeyCodeInfo GetKeyCodeInfo(string sCpuID, string sKeyCode)
        {
            foreach (KeyCodeInfo oKeyCodeInfo in this[sCpuID])
                if (oKeyCodeInfo.KeyCode == sKeyCode)
                    return oKeyCodeInfo;

            return null;
        }
    }

    public class CpuInfo
    {
        [XmlAttribute("ID")]
        public string CpuID { get; set; }

        [XmlArrayItem("Code")]
        public List<KeyCodeInfo> KeyCodes { get { return m_cKeyCodes; } }

        /// <summary>
        /// Created with the object and exposed without a setter, so KeyCodes is never null.
        /// </summary>
        List<KeyCodeInfo> m_cKeyCodes = new List<KeyCodeInfo>();
    }

    public class KeyCodeInfo
    {
        public string KeyCode { get; set; }
        public string Memo { get; set; }

        public KeyCodeInfo()
        {
        }

        public KeyCodeInfo(string sKeyCode, string sMemo)
        {
            KeyCode = sKeyCode;
            Memo = sMemo;
        }

        public override string ToString()
        {
            // Shows the code alone, or the code followed by two spaces and the memo in
            // parentheses.
            return string.IsNullOrEmpty(Memo) ? KeyCode : KeyCode + "  (" + Memo + ")";
        }
    }
}
