/*
 * Holds a wired channel's connection list as a string formula. Older XML stored separate hi and lo
 * connections, as elements or attributes. Those properties are write-only: each setter stores its
 * part and rebuilds Connections as "hi,lo". Their getters return null, so XmlSerializer writes
 * only the combined connections element.
 */
using System;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.F6.Model;

namespace Obsaro.F6.Model
{
    public class WiredChannelBase : InstrumentChannelBase, IFormulaOwner
    {

        FormulaHolder<string> m_oConnections = new FormulaHolder<string>();
        FormulaHolder<string> m_oObsConnectionsHi = new FormulaHolder<string>();
        FormulaHolder<string> m_oObsConnectionsLo = new FormulaHolder<string>();

        [XmlElement("connections")]
        public FormulaHolder<string> Connections
        {
            get { return m_oConnections; }
            // Copies into the existing holder instead of replacing it, so the object keeps its own
            // instance.
            set { m_oConnections.CopyFrom(value); }
        }

        [XmlElement("hi-connection")]
        public FormulaHolder<string> OBS_OBS_ConnectionsHI
        {
            get { return null; }
            set
            {
                m_oObsConnectionsHi.CopyFrom(value);
                CombineLoHi();
            }
        }

        [XmlElement("lo-connection")]
        public FormulaHolder<string> OBS_OBS_ConnectionsLO
        {
            get { return null; }
            set
            {
                m_oObsConnectionsLo.CopyFrom(value);
                CombineLoHi();
            }
        }

        [XmlAttribute("connection-hi")]
        public string OBS_ConnectionsHI
        {
            get { return null; }
            set { m_oObsConnectionsHi.CurrentValue = value; CombineLoHi(); }
        }

        [XmlAttribute("connection-lo")]
        public string OBS_ConnectionsLO
        {
            get { return null; }
            set { m_oObsConnectionsLo.CurrentValue = value; CombineLoHi(); }
        }

        [XmlIgnore]
        public bool IsExtendedGoose
        {
            // An extended GOOSE ID starts with "G" and has more than four characters.
            get { return ChannelID.StartsWith("G") && ChannelID.Length > 4; }
        }

        [XmlIgnore]
        public string F6LogicIOChannelID
        {
            // For extended GOOSE IDs, the first two characters are dropped, e.g. "GA0012" gives
            // "0012".
            get { return IsExtendedGoose ? ChannelID.Substring(2) : ChannelID; }
        }

        /// <summary>
        /// Runs after either half is set, so the combined value is rebuilt again once the second
        /// half arrives.
        /// </summary>
        void CombineLoHi()
        {
            m_oConnections.CurrentValue = m_oObsConnectionsHi.CurrentValue + "," + m_oObsConnectionsLo.CurrentValue;
        }

        /// <summary>
        /// Only the combined Connections holder gets the context.
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, m_oConnections);
        }

        public override object Clone()
        {
            WiredChannelBase oClone = (WiredChannelBase)base.Clone();
            // Gives the clone its own connections holder, so editing it does not change the
            // original.
            oClone.m_oConnections = (FormulaHolder<string>)Connections.Clone();
            return oClone;
        }
    }
}
