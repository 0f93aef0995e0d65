/*
 * Holds one picklist choice as a display name and a code, both stored as XML attributes, plus
 * flags for local additions and permanence. Clone copies all four values, and IsEqual is what
 * Picklist.IsEqual uses to compare its items in order.
 */
namespace Obsaro.Metadata
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class PicklistItem : ICloneable
    {
        public PicklistItem()
        {
        }

        /// <summary>
        /// Code is set the same as the name, for items added by hand.
        /// </summary>
        public PicklistItem(string sName, bool bLocallyAdded)
        {
            this.Name = this.Code = sName;
            this.LocallyAdded = bLocallyAdded;
        }

        public object Clone()
        {
            // The constructor sets Code to Name, so Code is copied again afterwards. Without this,
            // a clone of an item named "Red" with code "R" would get the code "Red".
            return new PicklistItem(this.Name, this.LocallyAdded) { Code = this.Code, Permanent = this.Permanent };
        }

        /// <summary>
        /// Permanent is not compared.
        /// </summary>
        public bool IsEqual(PicklistItem oOther)
        {
            return ((this.Name == oOther.Name) && (this.Code == oOther.Code) && (this.LocallyAdded == oOther.LocallyAdded));
        }

        [XmlAttribute("code")]
        public string Code { get; set; }
        
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// With DefaultValue(false), XmlSerializer leaves the attribute out when the value is
        /// false.
        /// </summary>
        [DefaultValue(false), XmlAttribute("locally-added")]
        public bool LocallyAdded { get; set; }

        [DefaultValue(false), XmlAttribute("permanent")]
        public bool Permanent { get; set; }
    }
}
