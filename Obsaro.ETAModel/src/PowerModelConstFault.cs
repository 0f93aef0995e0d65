/*
 * Describes a constant fault between two buses: the phases involved, its position along the
 * connection as a percentage, fault resistances, per-phase opening tolerances in cycles, inception
 * angle in degrees, and pre-fault and duration times. Create fills defaults for a given bus pair
 * and phase set, and CopyToETA sets the formula context on all eight holders, then converts the
 * fault type to an integer code, turns the two durations into absolute occurring and clearing
 * times, and copies the rest into an EtaConstFault.
 */
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// Definition of a constant fault
    /// </summary>
    public class PowerModelConstFault : IFormulaOwner
    {
        /// <summary>
        /// Time from the start to fault onset; CopyToETA sends it as the occurring time and adds it
        /// to FaultDuration for the clearing time.
        /// </summary>
        private FormulaHolderTime m_oPreFaultTime = new FormulaHolderTime("PreFaultTime", EDisplayUnitsTime.Seconds);
        private FormulaHolderTime m_oFaultDuration = new FormulaHolderTime("FaultDuration", EDisplayUnitsTime.Seconds);
        /// <summary>
        /// The name strings passed to these holders match their field names; for example
        /// the neutral-ground holder is registered as "FaultResNeutralGround", and the
        /// inception-angle holder as "FaultInceptionAngle". Any lookup by holder name finds the
        /// field the name suggests.
        /// </summary>
        private FormulaHolder<double> m_oFaultResNeutralGround = new FormulaHolder<double>("FaultResNeutralGround", "".SRInterfaces(SR.EUnits_Ohms));
        private FormulaHolder<double> m_oFaultResPhaseNeutral = new FormulaHolder<double>("FaultResPhaseNeutral", "".SRInterfaces(SR.EUnits_Ohms));
        /// <summary>
        /// Per-phase opening tolerances in cycles, each set to 0.02 by Create and sent unchanged.
        /// </summary>
        private FormulaHolder<double> m_oTolerancePhaseAOpening = new FormulaHolder<double>("TolerancePhaseAOpening", "".SRInterfaces(SR.EUnits_Cycles));
        private FormulaHolder<double> m_oTolerancePhaseBOpening = new FormulaHolder<double>("TolerancePhaseBOpening", "".SRInterfaces(SR.EUnits_Cycles));
        private FormulaHolder<double> m_oTolerancePhaseCOpening = new FormulaHolder<double>("TolerancePhaseCOpening", "".SRInterfaces(SR.EUnits_Cycles));
        private FormulaHolder<double> m_oFaultInceptionAngle = new FormulaHolder<double>("FaultInceptionAngle", "".SRInterfaces(SR.EUnits_Degrees));

        [XmlAttribute("label")]
        public string Label
        {
            get;
            set;
        }

        /// <summary>
        /// A plain string that is not tied to FaultFromBusNo; Create fills it with the same "Bus"
        /// text as Label, and CopyToETA sends neither of them.
        /// </summary>
        [XmlAttribute("location")]
        public string Location
        {
            get;
            set;
        }

        [XmlAttribute("enabled")]
        public bool Enabled
        {
            get;
            set;
        }

        [XmlAttribute("fault-from-bus-num")]
        public int FaultFromBusNo { get; set; }

        [XmlAttribute("fault-to-bus-num")]
        public int FaultToBusNo { get; set; }

        /// <summary>
        /// XmlSerializer writes this as the EFaultPhases member name; CopyToETA maps it to an
        /// integer code.
        /// </summary>
        [XmlAttribute("fault-type")]
        public EFaultPhases FaultType { get; set; }

        [XmlAttribute("fault-location-percent")]
        public double FaultLocation_Percent { get; set; }

        [XmlElement("pre-fault-time-sec")]
        public FormulaHolderTime PreFaultTime
        {
            get { return m_oPreFaultTime; }
            set
            {
                m_oPreFaultTime.CopyFrom(value);
            }
        }

        [XmlElement("fault-duration-sec")]
        public FormulaHolderTime FaultDuration
        {
            get { return m_oFaultDuration; }
            set
            {
                m_oFaultDuration.CopyFrom(value);
            }
        }

        [XmlElement("fault-R-neutral-ground")]
        public FormulaHolder<double> FaultResNeutralGround
        {
            get { return m_oFaultResNeutralGround; }
            set
            {
                m_oFaultResNeutralGround.CopyFrom(value);
            }
        }

        [XmlElement("fault-R-phase-neutral")]
        public FormulaHolder<double> FaultResPhaseNeutral
        {
            get { return m_oFaultResPhaseNeutral; }
            set
            {
                m_oFaultResPhaseNeutral.CopyFrom(value);
            }
        }

        [XmlElement("tolerance-phase-A-opening")]
        public FormulaHolder<double> TolerancePhaseAOpening
        {
            get { return m_oTolerancePhaseAOpening; }
            set
            {
                m_oTolerancePhaseAOpening.CopyFrom(value);
            }
        }

        [XmlElement("tolerance-phase-B-opening")]
        public FormulaHolder<double> TolerancePhaseBOpening
        {
            get { return m_oTolerancePhaseBOpening; }
            set
            {
                m_oTolerancePhaseBOpening.CopyFrom(value);
            }
        }

        [XmlElement("tolerance-phase-C-opening")]
        public FormulaHolder<double> TolerancePhaseCOpening
        {
            get { return m_oTolerancePhaseCOpening; }
            set
            {
                m_oTolerancePhaseCOpening.CopyFrom(value);
            }
        }

        [XmlElement("fault-inception-angle-degrees")]
        public FormulaHolder<double> FaultInceptionAngle
        {
            get { return m_oFaultInceptionAngle; }
            set
            {
                m_oFaultInceptionAngle.CopyFrom(value);
            }
        }

        public PowerModelConstFault()
        {
            
        }

        /// <summary>
        /// For fromBus 2 both Label and Location become "Bus2". The fault starts enabled with a 0.5
        /// s pre-fault time and a 2.0 s duration, so CopyToETA sends an occurring time of 0.5 and a
        /// clearing time of 2.5.
        /// </summary>
        public static PowerModelConstFault Create(int fromBus, int toBus, EFaultPhases type)
        {
            PowerModelConstFault oModelFault = new PowerModelConstFault
            {
                FaultFromBusNo = fromBus,
                FaultToBusNo = toBus,
                FaultType = type,
                Label = "Bus" + fromBus,
                Location = "Bus" + fromBus,
                Enabled = true,
                FaultLocation_Percent = 50.0
            };
            oModelFault.PreFaultTime.CurrentValue = 0.5;
            oModelFault.FaultDuration.CurrentValue = 2.0;
            oModelFault.FaultResNeutralGround.CurrentValue = 0.0;
            oModelFault.FaultResPhaseNeutral.CurrentValue = 0.000001;
            oModelFault.TolerancePhaseAOpening.CurrentValue = 0.02;
            oModelFault.TolerancePhaseBOpening.CurrentValue = 0.02;
            oModelFault.TolerancePhaseCOpening.CurrentValue = 0.02;
            oModelFault.FaultInceptionAngle.CurrentValue = 0.0;
            return oModelFault;
        }

        /// <summary>
        /// The bus numbers come from this object, unlike the CT and breaker copies, which take them
        /// from a TwoBusConnection.
        /// </summary>
        internal void CopyToETA(EtaConstFault oEtaFault, FormulaContext oContext)
        {
            SetContext(oContext);
            oEtaFault.FaultFromBusNo = FaultFromBusNo;
            oEtaFault.FaultToBusNo = FaultToBusNo;

            // Send fault type using enum from PowerETAMngd interface
            switch (FaultType)
            {
                // Codes run 1 to 8: single-phase faults to neutral get 1 to 3 and ABCN gets 4; a
                // two-phase fault gets the same code with or without N, so AB and ABN both send 5;
                // ABC keeps its own 8, apart from ABCN's 4. A FaultType matching no case leaves
                // oEtaFault.FaultType at whatever value it already held.
                case EFaultPhases.AN: oEtaFault.FaultType = 1; break;
                case EFaultPhases.BN: oEtaFault.FaultType = 2; break;
                case EFaultPhases.CN: oEtaFault.FaultType = 3; break;
                case EFaultPhases.ABCN: oEtaFault.FaultType = 4; break;
                case EFaultPhases.ABN:
                case EFaultPhases.AB:
                    oEtaFault.FaultType = 5; break;
                case EFaultPhases.CAN:
                case EFaultPhases.CA:
                    oEtaFault.FaultType = 6; break;
                case EFaultPhases.BCN:
                case EFaultPhases.BC:
                    oEtaFault.FaultType = 7; break;
                case EFaultPhases.ABC:
                    oEtaFault.FaultType = 8; break;
            }

            // The times sent are absolute: with PreFaultTime 0.5 and FaultDuration 2.0 the fault
            // occurs at 0.5 and clears at 2.5. A disabled fault sends 10.0 for both, so onset and
            // clearing coincide.
            if (Enabled)
            {
                oEtaFault.FaultOccuringTime = PreFaultTime.CurrentValue;
                oEtaFault.FaultClearingTime = FaultDuration.CurrentValue + PreFaultTime.CurrentValue;
            }
            else
            {
                oEtaFault.FaultOccuringTime = 10.0;
                oEtaFault.FaultClearingTime = 10.0;
            }

            // The remaining values go across unchanged; SetContext ran at the top, before any of
            // these CurrentValue reads.
            oEtaFault.FaultLocation_Percent = FaultLocation_Percent;
            oEtaFault.FaultResNeutralGround = FaultResNeutralGround.CurrentValue;
            oEtaFault.FaultResPhaseNeutral = FaultResPhaseNeutral.CurrentValue;
            oEtaFault.TolerancePhaseAOpening = TolerancePhaseAOpening.CurrentValue;
            oEtaFault.TolerancePhaseBOpening = TolerancePhaseBOpening.CurrentValue;
            oEtaFault.TolerancePhaseCOpening = TolerancePhaseCOpening.CurrentValue;
            oEtaFault.FaultInceptionAngle = FaultInceptionAngle.CurrentValue;
        }

        public void SetContext(FormulaContext oContext)
        {
            // All eight holders are registered here; CopyToETA calls this first, and a holder
            // added to the class but left out of this array does not receive the context.
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
            {
                m_oPreFaultTime,
                m_oFaultDuration,
                m_oFaultResNeutralGround,
                m_oFaultResPhaseNeutral,
                m_oTolerancePhaseAOpening,
                m_oTolerancePhaseBOpening,
                m_oTolerancePhaseCOpening,
                m_oFaultInceptionAngle
            });
        }
    }
}
