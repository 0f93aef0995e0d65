/*
 * Holds a label, a bus id and one boolean formula holder, all saved through XmlSerializer, and
 * attaches a FormulaContext to that holder through a virtual SetContext.
 */
using System.Runtime;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

using Obsaro;
using Obsaro.FormulaEngine;


namespace Obsaro.ETAModel
{
    public class PowerModelLoadSourceBase : IFormulaOwner
    {
        private FormulaHolder<bool> m_oEnabled = new FormulaHolder<bool>();

        [XmlAttribute("label")]
        public string Label { get; set; }

        [XmlAttribute("bus-id")]
        public int BusId { get; set; }

        [XmlElement("enabled")]
        public FormulaHolder<bool> Enabled
        {
            get { return m_oEnabled; }
            set { m_oEnabled.CopyFrom(value); }
        }

        /// <summary>
        /// CONSTRUCTORS
        /// </summary>
        public PowerModelLoadSourceBase() { }

        /// <summary>
        /// An override that adds its own holders should still call this base method, or m_oEnabled
        /// is left without the context.
        /// </summary>
        public virtual void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, m_oEnabled);
        }
    }
}
