using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Class to hold trigger settings
    /// </summary>
    public class Trigger : SerializationBaseWithParent
    {
        #region Properties

        /// <summary>
        /// Fault type whose pick-up and drop-out this trigger describes.
        /// </summary>
        [XmlAttribute("fault-type")]
        public EFaultType FaultType { get; set; }

        /// <summary> This is the type of pick up and drop out sensing (threshold or deviation).</summary>
        [XmlAttribute("sense-input-type")]
        public ESenseType SenseInputType { get; set; }

        [XmlIgnore]
        public override object[] Children
        {
            get
            {
                // SenseInput is added to the base children so that parent-based processing reaches
                // it.
                return this.AddChildren(base.Children, this.SenseInput);
            }
        }

        /// <summary> This value controls the main drop out / pick up settings </summary>
        [XmlElement("sense-input")]
        public SenseInput SenseInput { get; set; } = new SenseInput();

        #endregion // Properties
    }
}
