/*
 * Keeps picklists and retest intervals keyed by string, each in a DictionaryValueSerializer that
 * exposes the same data as a dictionary for code and as a list for XML. The dictionary properties
 * are XmlIgnore, so serialization goes only through XML_PickLists and XML_PlanningIntervals.
 */
namespace Obsaro.Metadata
{
    using Obsaro.Util;
    using System.Collections.Generic;
    using System.Xml.Serialization;

    public class Metadata
    {
        private readonly DictionaryValueSerializer<string, Picklist> m_oPickLists = new DictionaryValueSerializer<string, Picklist>();
        private readonly DictionaryValueSerializer<string, RetestIntervals> m_oTestIntervals = new DictionaryValueSerializer<string, RetestIntervals>();

        [XmlIgnore]
        public Dictionary<string, RetestIntervals> RetestIntervals
        {
            // Unlike PickLists, this dictionary can be replaced as a whole through the setter.
            get
            {
                return this.m_oTestIntervals.Dictionary;
            }
            set
            {
                this.m_oTestIntervals.Dictionary = value;
            }
        }

        [XmlIgnore]
        public Dictionary<string, Picklist> PickLists
        {
            get
            {
                return this.m_oPickLists.Dictionary;
            }
        }

        /// <summary>
        /// Has only a getter, because XmlSerializer fills the returned list in place when reading.
        /// </summary>
        [XmlArray("pick-lists"), XmlArrayItem("pick-list")]
        public List<Picklist> XML_PickLists
        {
            get
            {
                return this.m_oPickLists.List;
            }
        }

        [XmlArrayItem("planning-interval"), XmlArray("planning-intervals")]
        public List<RetestIntervals> XML_PlanningIntervals
        {
            get
            {
                return this.m_oTestIntervals.List;
            }
        }
    }
}
