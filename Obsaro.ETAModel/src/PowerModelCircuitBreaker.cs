/*
 * Models a circuit breaker placed at a measurement point, keyed by that location through
 * IKeyHolder, with a status, a pole-opening choice and formula-backed closing and opening times in
 * seconds. Create picks a preset per eCircuitBreaker type, SetDefaults resets to a closed,
 * disabled state, and CopyToETA sets the holders' context, then writes bus ends, enum values and
 * times into an EtaCircuitBreaker. The configured times are sent only when Enabled is true.
 */
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.Util;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Definition of a circuit breaker
    /// </summary>
    public class PowerModelCircuitBreaker : IKeyHolder<EMeasurementPoint>, IFormulaOwner
    {
        private FormulaHolderTime m_oClosingTime = new FormulaHolderTime("ClosingTime", EDisplayUnitsTime.Seconds);
        private FormulaHolderTime m_oOpeningTime = new FormulaHolderTime("OpeningTime", EDisplayUnitsTime.Seconds);

        [XmlAttribute("label")]
        public string Label
        {
            get;
            set;
        }

        [XmlAttribute("location")]
        public EMeasurementPoint Location { get; set; }

        [XmlAttribute("enabled")]
        public bool Enabled { get; set; }
        
        /// <summary>
        /// Actual consecutive CB index
        /// </summary>
        [XmlAttribute("CB-id")]
        public int CBNo { get; set; }
        
        /// <summary>
        /// Open/Closed /Static Open (only first half-cycle Yield current)
        /// </summary>
        [XmlAttribute("status")]
        public ECBStatus Status { get; set; }

        /// <summary>
        /// A/B/C...
        /// </summary>
        [XmlAttribute("pole-opening")]
        public ECBPolesOpening SinglePoleOpening { get; set; }

        [XmlElement("closing-time")]
        public FormulaHolderTime ClosingTime
        {
            get { return m_oClosingTime; }
            set
            {
                m_oClosingTime.CopyFrom(value);
            }
        }

        [XmlElement("opening-time")]
        public FormulaHolderTime OpeningTime
        {
            get { return m_oOpeningTime; }
            set
            {
                m_oOpeningTime.CopyFrom(value);
            }
        }

        public PowerModelCircuitBreaker()
        {

        }
        /// <summary>
        /// The label derives from the index, so iCBNo 4 gives "CB4". Location and Enabled keep
        /// their defaults, leaving a new breaker disabled; a type matching no case leaves Status,
        /// pole opening and both times unset.
        /// </summary>
        public static PowerModelCircuitBreaker Create(int iCBNo, eCircuitBreaker type)
        {
            PowerModelCircuitBreaker oBreaker = new PowerModelCircuitBreaker();
            oBreaker.CBNo = iCBNo;
            oBreaker.Label = "CB" + iCBNo;

            switch (type)
            {
                case eCircuitBreaker.Closed3PoleStatic:
                    oBreaker.Status = ECBStatus.Closed;
                    oBreaker.ClosingTime.CurrentValue = 10.0;
                    oBreaker.OpeningTime.CurrentValue = 10.0;
                    oBreaker.SinglePoleOpening = ECBPolesOpening.PhaseABC;
                    break;
                case eCircuitBreaker.Open3PoleDynamic:
                    oBreaker.Status = ECBStatus.Open;
                    oBreaker.ClosingTime.CurrentValue = 0.1;
                    oBreaker.OpeningTime.CurrentValue = 10.0;
                    oBreaker.SinglePoleOpening = ECBPolesOpening.PhaseABC;
                    break;
                case eCircuitBreaker.Open1PoleDynamic:
                    oBreaker.Status = ECBStatus.Open;
                    oBreaker.ClosingTime.CurrentValue = 0.2;
                    oBreaker.OpeningTime.CurrentValue = 10.0;
                    oBreaker.SinglePoleOpening = ECBPolesOpening.PhaseA;
                    break;
            }

            return oBreaker;
        }

        /// <summary>
        /// Unlike the presets, this also sets Enabled to false and zeroes both times; while Enabled
        /// stays false, CopyToETA ignores those zeros.
        /// </summary>
        public void SetDefaults()
        {
            Status = ECBStatus.Closed;
            SinglePoleOpening = ECBPolesOpening.PhaseA;
            ClosingTime.CurrentValue = 0.0;
            OpeningTime.CurrentValue = 0.0;
            Enabled = false;
        }

        internal void CopyToETA(TwoBusConnection cx, EtaCircuitBreaker oEtaBreaker, FormulaContext oContext)
        {
            SetContext(oContext);
            oEtaBreaker.CBNo = CBNo;
            oEtaBreaker.FromBus = cx.m_FromBus;
            oEtaBreaker.ToBus = cx.m_ToBus;
            // Both enums are sent as their underlying integer values, so renumbering ECBStatus or
            // ECBPolesOpening changes what the EtaCircuitBreaker receives.
            oEtaBreaker.Status = (int)Status;
            oEtaBreaker.SinglePoleOpening = (int)SinglePoleOpening;

            // A disabled breaker sends 10.0 for both times instead of its holder values; for
            // example an Open3PoleDynamic preset holds a 0.1 closing time but sends 10.0 and 10.0
            // until Enabled is set true.
            if (Enabled)
            {
                oEtaBreaker.ClosingTime = ClosingTime.CurrentValue;
                oEtaBreaker.OpeningTime = OpeningTime.CurrentValue;
            }
            else
            {
                oEtaBreaker.ClosingTime = 10.0;
                oEtaBreaker.OpeningTime = 10.0;
            }
        }

        #region IKeyHolder<EMeasurementPoint> Members

        /// <summary>
        /// Exposes Location as the key, so two breakers at the same measurement point share a key.
        /// </summary>
        public EMeasurementPoint Key
        {
            get { return Location; }
        }

        #endregion

        /// <summary>
        /// CopyToETA calls this before reading either time holder.
        /// </summary>
        public void SetContext(FormulaContext oContext)
        {
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
            {
                m_oClosingTime,
                m_oOpeningTime
            });
        }
    }
}
