/*
 * Describes one load with a load number, a connection type and four formula-backed values for real
 * power, reactive power and their voltage-dependence factors, all serializable to XML. Label and
 * Enabled come from PowerModelLoadSourceBase. Create fills in preset numbers for a chosen eLoad
 * kind. CopyToETA binds each formula to a FormulaContext through SetContext, then copies the
 * current values and the bus from a OneBusConnection into an EtaLoad.
 */
using System;
using Obsaro.FormulaEngine;
using Obsaro.Util;
using System.Xml.Serialization;

namespace Obsaro.ETAModel
{
    public class PowerModelLoad : PowerModelLoadSourceBase
    {
        #region Serialization Elements

        [XmlAttribute("load-id")]
        public int LoadNo { get; set; }

        [XmlElement("real-power")]
        public FormulaHolder<double> RealPower
        {
            get
            {
                return m_oRealPower;
            }
            set
            {
                // The setter copies into the existing holder instead of replacing it, so the field
                // keeps the instance that was created with its name. The other three formula
                // properties work the same way.
                m_oRealPower.CopyFrom(value);
            }
        }

        [XmlElement("reactive-power")]
        public FormulaHolder<double> ReactivePower
        {
            get
            {
                return m_oReactivePower;
            }
            set
            {
                m_oReactivePower.CopyFrom(value);
            }
        }

        [XmlElement("real-power-V-dep-factor")]
        public FormulaHolder<double> P
        {
            get
            {
                return m_oP;
            }
            set
            {
                m_oP.CopyFrom(value);
            }
        }

        [XmlElement("reactive-power-V-dep-factor")]
        public FormulaHolder<double> Q
        {
            get
            {
                return m_oQ;
            }
            set
            {
                m_oQ.CopyFrom(value);
            }
        }

        [XmlAttribute("type")]
        public ELoadType Type { get; set; }

        #endregion

        #region Runtime Parameters

        /// <summary>
        /// Each holder is built with its own name and an empty second argument. These instances are
        /// the ones SetContext binds and the XML setters copy into.
        /// </summary>
        private FormulaHolder<double> m_oRealPower = new FormulaHolder<double>("RealPower", "");
        private FormulaHolder<double> m_oReactivePower = new FormulaHolder<double>("ReactivePower", "");
        private FormulaHolder<double> m_oP = new FormulaHolder<double>("P", "");
        private FormulaHolder<double> m_oQ = new FormulaHolder<double>("Q", "");

        #endregion

        #region Constructors

        public PowerModelLoad()
        {
        }

        public static PowerModelLoad Create(int iLoadNo, eLoad type, string sDefaultLabel)
        {
            var oRetval = new PowerModelLoad();
            oRetval.LoadNo = iLoadNo;
            oRetval.Label = sDefaultLabel;
            // Every load made by Create starts enabled, whatever its type.
            oRetval.Enabled.CurrentValue = true;

            // An eLoad value outside these three cases leaves the four holders as constructed and
            // Type at its default. All three presets use a star connection and a factor of 2 for
            // both P and Q, and differ only in power. For example, MI1 gives a real power of 1 and
            // a reactive power of 0.25.
            switch (type)
            {
                case eLoad.Load1:
                    oRetval.ReactivePower.CurrentValue = 500e-3;
                    oRetval.RealPower.CurrentValue = 2;
                    oRetval.P.CurrentValue = 2;
                    oRetval.Q.CurrentValue = 2;
                    oRetval.Type = ELoadType.Star;
                    break;
                case eLoad.MI1:
                    oRetval.RealPower.CurrentValue = 1;
                    oRetval.ReactivePower.CurrentValue = 250e-3;
                    oRetval.P.CurrentValue = 2;
                    oRetval.Q.CurrentValue = 2;
                    oRetval.Type = ELoadType.Star;
                    break;
                case eLoad.MI2:
                    oRetval.RealPower.CurrentValue = 2.5;
                    oRetval.ReactivePower.CurrentValue = 500e-3;
                    oRetval.P.CurrentValue = 2;
                    oRetval.Q.CurrentValue = 2;
                    oRetval.Type = ELoadType.Star;
                    break;
            }

            return oRetval;
        }
        #endregion Constructors

        #region Interface

        /// <summary>
        /// Copies the current values and the bus into the engine load. SetContext runs before any
        /// value is read.
        /// </summary>
        internal void CopyToETA(
            OneBusConnection cx,
            EtaLoad oEtaLoad,
            FormulaContext oContext)
        {
            SetContext(oContext);

            oEtaLoad.LoadNo = LoadNo;
            oEtaLoad.FromBus = cx.m_FromBus;
            oEtaLoad.RealPower = RealPower.CurrentValue;
            oEtaLoad.ReactivePower = ReactivePower.CurrentValue;
            oEtaLoad.P = P.CurrentValue;
            oEtaLoad.Q = Q.CurrentValue;
            // The engine receives the connection type as the underlying integer value of
            // ELoadType.
            oEtaLoad.Type = (int)Type;
        }
        #endregion Interface

        public override void SetContext(FormulaContext oContext)
        {
            // The base class binds its own members first, and then the four holders declared here
            // are bound to the same context in one call.
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext,
              m_oRealPower,
              m_oReactivePower,
              m_oP,
              m_oQ);
        }
    }
}
