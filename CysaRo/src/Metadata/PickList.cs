/*
 * Describes one list of choices, where it appears on screen and how it may be edited, keyed by its
 * code. Items returns the stored list only under the rule in its getter, and Names, IsEqual and
 * Clone all build on that list.
 */
namespace Obsaro.Metadata
{
    using Obsaro.Util;
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class Picklist : ICloneable, IKeyHolder<string>
    {
        private List<PicklistItem> m_cList = new List<PicklistItem>();

        /// <summary>
        /// Type starts as List, which matches its DefaultValue, so XmlSerializer leaves the
        /// attribute out for list picklists.
        /// </summary>
        public Picklist()
        {
            this.Type = EPicklistListType.List;
        }

        public Picklist(string sCode) : this()
        {
            this.Code = sCode;
        }

        /// <summary>
        /// Adds a choice shown as sName that stands for sCode.
        /// </summary>
        public void AddValue(string sName, string sCode)
        {
            this.m_cList.Add(new PicklistItem { Name = sName, Code = sCode });
        }

        /// <summary>
        /// MemberwiseClone copies every property, then the item list is rebuilt from each item's
        /// Clone, so adding or removing items on the copy leaves the original's list alone.
        /// </summary>
        public object Clone()
        {
            Picklist picklist = (Picklist) base.MemberwiseClone();
            picklist.m_cList = new List<PicklistItem>();
            foreach (PicklistItem item in this.m_cList)
            {
                picklist.m_cList.Add((PicklistItem) item.Clone());
            }
            return picklist;
        }

        /// <summary>
        /// Items are compared pairwise by position, so the same items in another order are unequal;
        /// Type and the layout properties are not compared, and a null oOther throws.
        /// </summary>
        public bool IsEqual(Picklist oOther)
        {
            if (((oOther.Items.Count != this.m_cList.Count) || (oOther.Code != this.Code)) || (oOther.Name != this.Name))
            {
                return false;
            }
            for (int i = 0; i < oOther.Items.Count; i++)
            {
                if (!oOther.Items[i].IsEqual(this.Items[i]))
                {
                    return false;
                }
            }
            return true;
        }

        [XmlAttribute("code")]
        public string Code { get; set; }

        [DefaultValue(false), XmlAttribute("custom-picklist")]
        public bool IsCustom { get; set; }

        [DefaultValue(false), XmlAttribute("locked")]
        public bool IsLocked { get; set; }

        [DefaultValue(EPicklistListType.List), XmlAttribute("type")]
        public EPicklistListType Type { get; set; }

        [XmlAttribute("aplies-to-apparatus")]
        public EPicklistApparatus Apparatus { get; set; }

        [XmlArrayItem("item"), XmlArray("items")]
        public List<PicklistItem> Items
        {
            get
            {
                // For types other than List and ExclusiveList, a non-empty stored list is hidden
                // and a new empty list is returned, so anything added to it is lost. When the
                // stored list is empty it is returned for every type, so items added then are
                // kept.
                if (((this.Type != EPicklistListType.ExclusiveList) && (this.Type != EPicklistListType.List)) && (this.m_cList.Count != 0))
                {
                    return new List<PicklistItem>();
                }
                return this.m_cList;
            }
        }

        [XmlIgnore]
        public StringCollection Names
        {
            get
            {
                // Built from Items, so it follows the same type rule, and a new collection is made
                // on each call.
                StringCollection strings = new StringCollection();
                foreach (PicklistItem item in this.Items)
                {
                    strings.Add(item.Name);
                }
                return strings;
            }
        }

        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// The screen that shows the picklist, and where on it (its row and column).
        /// </summary>
        [XmlAttribute("container")]
        public string Container { get; set; }

        [XmlAttribute("container-index")]
        public int ContainerIndex { get; set; }

        [XmlAttribute("row")]
        public int Row { get; set; }

        [XmlAttribute("column")]
        public int Column { get; set; }

        [XmlAttribute("grid-column")]
        public int GridColumn { get; set; }

        [XmlAttribute("source-field")]
        public string SourceField { get; set; }

        [XmlAttribute("edit-option")]
        public DropDownEdit EditOption { get; set; }

        [DefaultValue(false), XmlAttribute("required")]
        public bool Required { get; set; }

        [DefaultValue(false), XmlAttribute("read-only")]
        public bool ReadOnly { get; set; }

        /// <summary>
        /// Code doubles as the IKeyHolder key.
        /// </summary>
        public string Key
        {
            get
            {
                return this.Code;
            }
        }
    }
}
