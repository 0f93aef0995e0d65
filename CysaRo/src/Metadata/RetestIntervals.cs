/*
 * Holds the planning, warning and compliance intervals in months for one regulatory category,
 * keyed by its category code.
 */
namespace Obsaro.Metadata
{
    using Obsaro.Util;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class RetestIntervals : IKeyHolder<string>
    {
        /// <summary>
        /// All three start at int.MinValue, the same value as their DefaultValue attributes, so
        /// XmlSerializer leaves out untouched intervals and an absent attribute keeps this value.
        /// </summary>
        public RetestIntervals()
        {
            this.PlanningIntervalMonths = -2147483648;
            this.WarningIntervalMonths = -2147483648;
            this.ComplianceIntervalMonths = -2147483648;
        }

        /// <summary>
        /// Controls and formatting that call ToString show Name, which is null until set.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        [XmlAttribute("regulatory-category-code")]
        public string RegulatoryCategoryCode { get; set; }

        [DefaultValue(-2147483648), XmlAttribute("planning-interval")]
        public int PlanningIntervalMonths { get; set; }

        [DefaultValue(-2147483648), XmlAttribute("warning-interval")]
        public int WarningIntervalMonths { get; set; }

        [DefaultValue(-2147483648), XmlAttribute("compliance-interval")]
        public int ComplianceIntervalMonths { get; set; }

        [XmlAttribute("name")]
        public string Name { get; set; }

        public string Key
        {
            get
            {
                return this.RegulatoryCategoryCode;
            }
        }
    }
}
