/*
 * Holds a list of code, name and value items under a nameplate type string and maps it to XML.
 * Items are looked up by exact code. SetValue updates the first match or appends a new item, while
 * AddItem always appends, so codes can repeat. When written, the XML view drops items with no
 * value and sorts the rest ordinally by code. NameplateItem adds date views that parse and format
 * its string value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    // Nameplates for firmware version F6 >=3
    #region Nameplate
    public class Nameplate
    {
        #region Member Variables
        public const string NAMEPLATETYPE_RELAY = "Relay";
        public const string NAMEPLATETYPE_APPARATUS = "AssociatedApparatus";
        public const string NAMEPLATETYPE_BATTERY = "Battery";
        #endregion

        #region XML

        [XmlAttribute("nameplate-type")]
        public string NameplateType { get; set; }

        [XmlArray("nameplate-items")]
        [XmlArrayItem("nameplate-item")]
        public List<NameplateItem> XML_NameplateItems
        {
            get
            {
                // On an empty list the live NameplateItems is returned, so when XmlSerializer
                // fills this get-only list during deserialization the items land in
                // NameplateItems. Otherwise a new filtered and sorted list is returned.
                if (NameplateItems.Count == 0)
                {
                    return NameplateItems;
                }

                List<NameplateItem> target = NameplateItems.Where(c => !string.IsNullOrEmpty(c.Value)).ToList();

                target.Sort((c1, c2)
                    =>
                {
                    // Ordinal comparison sorts by character code, so "B2" comes before "a1" and
                    // the order does not depend on the current culture.
                    return string.Compare(c1.Code, c2.Code, CultureInfo.InvariantCulture, CompareOptions.Ordinal);
                });

                return target;
            }
        }

        [XmlIgnore]
        public List<NameplateItem> NameplateItems { get; }
        #endregion

        #region Constructor
        public Nameplate()
        {
            NameplateItems = new List<NameplateItem>();
        }
        #endregion

        #region Public
        public NameplateItem FindItem(string sCode)
        {
            // Exact, case-sensitive match. Returns the first item when codes repeat, or null when
            // none matches.
            return NameplateItems.FirstOrDefault(n => n.Code == sCode);
        }

        public NameplateItem AddItem(string sCode, string sName, string sValue)
        {
            NameplateItem oItem = new NameplateItem() { Code = sCode, Name = sName, Value = sValue };
            NameplateItems.Add(oItem);
            return oItem;
        }

        public string GetValue( string sCode)
        {
            var oFoundItem = FindItem( sCode);
            // Returns an empty string both when no item has the code and when the found item's
            // Value is null.
            return oFoundItem?.Value ?? string.Empty;
        }

        public NameplateItem SetValue( string sCode, string sValue, string sName = null)
        {
            var oNameplateItem = FindItem( sCode);
            if (oNameplateItem == null)
            {
                // The new item's name falls back to the code. This constructor trims code and
                // name, so the stored code may differ from sCode by surrounding spaces.
                oNameplateItem = new NameplateItem( sCode, sName ?? sCode);
                NameplateItems.Add( oNameplateItem);
            }
            oNameplateItem.Value = sValue;
            return oNameplateItem;
        }
        #endregion
    }
    #endregion

    #region NameplateItem
    public class NameplateItem
    {
        #region XML

        [XmlAttribute("picklist-code")]
        public string Code { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        [XmlAttribute("value")]
        public string Value { get; set; }

        // Version of the PS Web nameplate item.
        [XmlAttribute("custom-nameplate-pweb-version")]
        public string PsWebVersion { get; set; }
        #endregion

        #region Member Variables
        #region XML
        #endregion

        private DateTime m_oTmp;
        #endregion

        [XmlIgnore]
        public DateTime ValueAsDate
        {
            // Parsing uses the current culture, and an empty or unparsable Value reads as
            // DateTime.MinValue. The setter maps MinValue back to an empty string, so the two
            // directions agree on "no date".
            get { return DateTime.TryParse(Value, out m_oTmp) ? m_oTmp : DateTime.MinValue; }
            set
            {
                // Only the date part is written, as year-month-day, so any time of day is dropped
                // on write.
                Value = value == DateTime.MinValue ? string.Empty :
                    value.ToString("yyyy-MM-dd");
            }
        }

        [XmlIgnore]
        public DateTime ValueAsDateAndTime
        {
            get { return DateTime.TryParse(Value, out m_oTmp) ? m_oTmp : DateTime.MinValue; }
            set
            {
                // Writes the date and a 24-hour time to the second. The getter parses exactly as
                // ValueAsDate does.
                Value = value == DateTime.MinValue ? string.Empty :
                    value.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        public NameplateItem()
        {
        }

        public NameplateItem(string sCode, string sName)
        {
            // Trim throws on a null code or name. Value starts as an empty string rather than
            // null.
            Code = sCode.Trim();
            Name = sName.Trim();
            Value = string.Empty;
        }

        public NameplateItem(string sCode, string sName, string sValue, string sPsWebVersion)
        {
            Code = sCode.Trim();
            Name = sName.Trim();
            Value = sValue;
            PsWebVersion = sPsWebVersion;
        }
    }
    #endregion
}
