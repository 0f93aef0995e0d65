using System.Xml.Serialization;

using Obsaro.FormulaEngine;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Use to load a Protection Suite file.
    /// </summary>
    [XmlRoot("ProtectionSuiteTestPlan")]
    public class DummyProtectionSuiteTestPlan
    {
        /// <summary>
        /// Only the enabled element is mapped; other elements of the file are ignored by
        /// XmlSerializer.
        /// </summary>
        [XmlElement("enabled")]
        public FormulaHolder<bool> OBS_Enabled { get; set; }
    }
}
