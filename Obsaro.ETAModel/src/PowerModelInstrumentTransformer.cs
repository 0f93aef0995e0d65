/*
 * Base for instrument-transformer models. It carries a label, a measurement point and a model
 * choice, plus two boolean FormulaHolder values, Preview and OpStatus; their setters copy into the
 * existing holder rather than replacing it. Derived types extend SetContext to bind their own
 * holders.
 */
using Obsaro.FormulaEngine;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Summary description for PowerModelInstrumentTransformer.
    /// </summary>
    public abstract class PowerModelInstrumentTransformer
    {
        [XmlAttribute("label")]
        public string Label { get; set; }

        [XmlAttribute("location")]
        public EMeasurementPoint Location { get; set; }

        [XmlElement("preview")]
        public FormulaHolder<bool> Preview
        {
            get { return m_oPreview; }
            set { m_oPreview.CopyFrom(value); }
        }
        private FormulaHolder<bool> m_oPreview = new FormulaHolder<bool>("Preview", "");

        [XmlAttribute("model")]
        public ECtVtModel Model { get; set; }

        [XmlElement("output-enabled")]
        public FormulaHolder<bool> OpStatus
        {
            get { return m_oOpStatus; }
            set { m_oOpStatus.CopyFrom(value); }
        }
        private FormulaHolder<bool> m_oOpStatus = new FormulaHolder<bool>("OpStatus", "");

        /// <summary>
        /// Binds only m_oPreview and m_oOpStatus. An override that adds holders must also call this
        /// method, as PowerModel3Xformer.SetContext does with its own base.
        /// </summary>
        public virtual void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
            {
                this.m_oPreview , 
                this.m_oOpStatus
            });
        }
    }
}
