/*
 * Stores a list of name strings for a setting filter and reports a match when any stored entry
 * contains the name being tested. The names serialize to XML as a "Names" array of "Name"
 * elements. The constructor marks the filter as the Names type. AddName appends entries, and
 * CreateDemoData fills the list with sample protection-setting names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    public class SettingFilterName : SettingFilter
    {
        [XmlArray("Names")]
        [XmlArrayItem("Name")]
        public List<String> Names { get; set; } = new List<String>();

        //// Constructor
        ////
        public SettingFilterName()
        {
            this.FilterType = ESettingFilterType.Names;
        }

        /// <summary>
        /// Scans the entries in list order and stops at the first hit; a null sName throws
        /// ArgumentNullException as soon as the list holds an entry.
        /// </summary>
        public override Boolean IsMatchFound(String sName)
        {
            foreach (string sItem in this.Names)
            {
                // The stored entry must contain the query, not the other way round, with a
                // case-sensitive ordinal test. For example, "CT pri" matches both "CT pri" and
                // "XCT pri", and an empty query matches any entry.
                if (sItem.Contains(sName))
                    return true;
            }

            // Reached when the list is empty or no entry contains the query.
            return false;
        }

        //// Add Names To This Filter
        ////
        public void AddName (String sName)
        {
            // No duplicate or null check is made, so repeated names are kept.
            this.Names.Add(sName);
        }

        public override void CreateDemoData()
        {
            this.AddName("Phase Sequence");
            this.AddName("Main VT pri");
            this.AddName("Main VT sec");
            this.AddName("Main VT con");
            this.AddName("Aux VT pri");
            this.AddName("Aux VT sec");
            this.AddName("V Sync");
            this.AddName("Phase MTA");
            this.AddName("CT con");
            this.AddName("CT pri");
            this.AddName("CT sec");
            this.AddName("CT dir");
            this.AddName("XCT pri");
            this.AddName("XCT sec");
            this.AddName("XCT dir");
            this.AddName("50P[1] - Phase Inst. OC/Pickup");
            this.AddName("50P[1] - Phase Inst. OC/t");
            this.AddName("50P[2] - Phase Inst. OC/Pickup");
            this.AddName("50P[2] - Phase Inst. OC/t");
            this.AddName("50P[3] - Phase Inst. OC/Pickup");
            this.AddName("50P[3] - Phase Inst. OC/t");
            this.AddName("51P[1] - Phase Time OC/Pickup");
            this.AddName("51P[1] - Phase Time OC/Curve Shape");
            this.AddName("51P[1] - Phase Time OC/t-multiplier");
        }
    }
}
