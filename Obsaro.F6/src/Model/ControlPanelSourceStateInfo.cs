/*
 * Holds one source's control-panel state as three boolean flags: whether it is on, whether it is
 * enabled, and whether it takes part in a ramp or set operation. The flags are written as XML
 * attributes, while the integer Sign is kept out of XML. Clone builds a new instance through the
 * protected copy constructor, which first lets the base class copy its own state and then copies
 * the three flags.
 */
using Obsaro.Util;
using Obsaro.F6.Util;
using System.Xml.Serialization;
using Obsaro.Infrastructure;
using System.ComponentModel;
using Obsaro.FormulaEngine;
using Obsaro.F6.UI;

namespace Obsaro.F6.Model
{
    [XmlType("source-on-off-state-t")]
    public class ControlPanelSourceStateInfo : SourceStateInfo
    {        
        private bool m_bSourceOn;
        /// <summary>
        /// With DefaultValue(false), XmlSerializer leaves out the source-on attribute when the
        /// value is false, and a missing attribute reads back as false. The same holds for
        /// source-enabled below, but include-in-ramp-or-set has no default and so is always
        /// written.
        /// </summary>
        [XmlAttribute("source-on")]
        [DefaultValue(false)]
        public bool SourceOn
        {
            get { return m_bSourceOn; }
            set { m_bSourceOn = value; }
        }

        private bool m_bSourceEnabled;
        [XmlAttribute("source-enabled")]
        [DefaultValue(false)]
        public bool SourceEnabled
        {
            get { return m_bSourceEnabled; }
            set { m_bSourceEnabled = value; }
        }

        private bool m_bIncludeInRampSet;
        [XmlAttribute("include-in-ramp-or-set")]
        public bool IncludeInRampSet
        {
            get
            {
                return m_bIncludeInRampSet;
            }
            set
            {
                m_bIncludeInRampSet = value;
            }
        }

        [XmlIgnore]
        public int Sign { get; set; }

        public ControlPanelSourceStateInfo() { }

        public override object Clone() => new ControlPanelSourceStateInfo(this);

        /// <summary>
        /// Copies the three flag fields directly. Base-class state is copied by the base copy
        /// constructor.
        /// </summary>
        protected ControlPanelSourceStateInfo(ControlPanelSourceStateInfo oSource)
            : base(oSource)
        {
            m_bSourceOn = oSource.m_bSourceOn;
            m_bSourceEnabled = oSource.m_bSourceEnabled;
            m_bIncludeInRampSet = oSource.m_bIncludeInRampSet;
        }
    }
}
