using System;
using System.Xml.Serialization;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// Keeps only the trigger's id while the XML is read and resolves it to the WiredInput after
    /// reading is done.
    /// </summary>
    public class SenseInput : BusinessBase, ITriggerHolder
    {
        /// <summary>
        /// Which contact of a test the sense input stands for (the tag 027's harmonic ramp
        /// grid gives its one sense row).
        /// </summary>
        public enum ETrigger
        {
            Contact1 = 0
        }

        /// <summary>
        /// Event that will occur on the parent source when the WiredInput device changes state.
        /// </summary>
        [XmlAttribute("event")]
        public ETriggerEvent Event { get; set; } = ETriggerEvent.OffOpen_OnClose;

        [XmlIgnore]
        public WiredInput Trigger { get; set; }

        [XmlAttribute("trigger-guid")]
        public Guid TriggerId
        {
            // Written from the resolved Trigger. The stored id is used only while the XML is being
            // read.
            get { return GetID(Trigger); }
            set { m_oTriggerId = value; }
        }
        private Guid m_oTriggerId = Guid.Empty;

        public override void PostProcessDeserialization(SerializationBase oRoot, SerializationBase oParent)
        {
            base.PostProcessDeserialization(oRoot, oParent);
            // The parent must be a SerializationBaseWithParent inside a RunnableTestBase, or the
            // cast or the lookup fails.
            RunnableTestBase oTest = ((SerializationBaseWithParent)oParent).GetAncestorOfType<RunnableTestBase>();
            Trigger = oTest.FindWiredInput(m_oTriggerId);
            m_oTriggerId = Guid.Empty;
        }
    }
}
