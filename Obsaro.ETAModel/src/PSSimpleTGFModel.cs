using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using CysaRo.Model;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using Obsaro.ETAModel.LocalizedStrings;

namespace Obsaro.ETAModel
{
    /// <summary>
    /// The simple TGF network described by its settings: the source is sized from the fault level
    /// at HV, the transformer from its voltages, rating and impedance, feeder A from its sequence
    /// impedances, both feeders from their capacitive currents. The network is built again from
    /// these settings on every run. Feeder A is the second line (buses 4 and 5), behind the
    /// breaker and CT of the relay; feeder B is the first line (buses 2 and 3).
    /// </summary>
    public class PSSimpleTGFModel : SimpleTGFModel
    {
        private FormulaHolder<double> m_oTransformerHV_kV = new FormulaHolder<double>("TransformerHV", SR.EUnits_kV);
        private FormulaHolder<double> m_oTransformerLV_kV = new FormulaHolder<double>("TransformerLV", SR.EUnits_kV);
        private FormulaHolder<double> m_oTransformerRating_MVA = new FormulaHolder<double>("TransformerRating", "");
        private FormulaHolder<double> m_oTransformerImpedance_pct = new FormulaHolder<double>("TransformerImpedance", "");
        private FormulaHolder<double> m_oFaultLevelAtHV_MVA = new FormulaHolder<double>("FaultLevelAtHV", "");
        private VectorFormulaImpedance m_oPosSequence = new VectorFormulaImpedance("PosSequence");
        private VectorFormulaImpedance m_oZeroSequence = new VectorFormulaImpedance("ZeroSequence");
        private FormulaHolder<double> m_oFeederACurrent_Amps = new FormulaHolder<double>("FeederACurrent", "");
        private FormulaHolder<double> m_oFeederBCurrent_Amps = new FormulaHolder<double>("FeederBCurrent", "");
        private CTVTRatio m_oCTRatio = new CTVTRatio(1000, 1);
        private FormulaHolder<double> m_oFaultLocation_Percent = new FormulaHolder<double>("FaultLocation", "");
        private FormulaHolder<double> m_oFaultResistance_Ohms = new FormulaHolder<double>("FaultResistance", SR.EUnits_Ohms);
        private FormulaHolderTime m_oFaultDuration = new FormulaHolderTime("FaultDuration", EDisplayUnitsTime.Seconds);

        // Default ctor; voltages, transformer, feeder impedances and fault timing are those of
        // the simple TGF network, whose source is near 60 GVA; 5000 MVA is used here.
        public PSSimpleTGFModel()
        {
            m_oTransformerHV_kV.CurrentValue = 110.0;
            m_oTransformerLV_kV.CurrentValue = 20.0;
            m_oTransformerRating_MVA.CurrentValue = 2.0;
            m_oTransformerImpedance_pct.CurrentValue = 3.5;
            m_oFaultLevelAtHV_MVA.CurrentValue = 5000.0;
            m_oPosSequence.FormulaMode = EVectorMode.Cartesian;
            m_oPosSequence.CurrentValue1 = 0.1748;
            m_oPosSequence.CurrentValue2 = 0.3148;
            m_oZeroSequence.FormulaMode = EVectorMode.Cartesian;
            m_oZeroSequence.CurrentValue1 = 0.5516;
            m_oZeroSequence.CurrentValue2 = 0.236;
            m_oFeederACurrent_Amps.CurrentValue = 0.35;
            m_oFeederBCurrent_Amps.CurrentValue = 0.35;
            m_oFaultLocation_Percent.CurrentValue = 50.0;
            PreFaultDuration_s.CurrentValue = 0.5;
            m_oFaultDuration.CurrentValue = 2.0;
        }

        [XmlElement("transformer-hv-kV")]
        public FormulaHolder<double> TransformerHV_kV
        {
            get { return m_oTransformerHV_kV; }
            set { m_oTransformerHV_kV.CopyFrom(value); }
        }

        [XmlElement("transformer-lv-kV")]
        public FormulaHolder<double> TransformerLV_kV
        {
            get { return m_oTransformerLV_kV; }
            set { m_oTransformerLV_kV.CopyFrom(value); }
        }

        [XmlElement("transformer-rating-MVA")]
        public FormulaHolder<double> TransformerRating_MVA
        {
            get { return m_oTransformerRating_MVA; }
            set { m_oTransformerRating_MVA.CopyFrom(value); }
        }

        /// <summary>
        /// Transformer impedance in percent on its own rating.
        /// </summary>
        [XmlElement("transformer-impedance-pct")]
        public FormulaHolder<double> TransformerImpedance_pct
        {
            get { return m_oTransformerImpedance_pct; }
            set { m_oTransformerImpedance_pct.CopyFrom(value); }
        }

        [XmlElement("fault-level-at-hv-MVA")]
        public FormulaHolder<double> FaultLevelAtHV_MVA
        {
            get { return m_oFaultLevelAtHV_MVA; }
            set { m_oFaultLevelAtHV_MVA.CopyFrom(value); }
        }

        /// <summary>
        /// Feeder A positive sequence impedance in ohms.
        /// </summary>
        [XmlElement("pos-sequence")]
        public VectorFormulaImpedance PosSequence
        {
            get { return m_oPosSequence; }
            set { m_oPosSequence = value; }
        }

        /// <summary>
        /// Feeder A zero sequence impedance in ohms.
        /// </summary>
        [XmlElement("zero-sequence")]
        public VectorFormulaImpedance ZeroSequence
        {
            get { return m_oZeroSequence; }
            set { m_oZeroSequence = value; }
        }

        /// <summary>
        /// Capacitive earth-fault current of feeder A.
        /// </summary>
        [XmlElement("feeder-a-current-amps")]
        public FormulaHolder<double> FeederACurrent_Amps
        {
            get { return m_oFeederACurrent_Amps; }
            set { m_oFeederACurrent_Amps.CopyFrom(value); }
        }

        [XmlElement("feeder-b-current-amps")]
        public FormulaHolder<double> FeederBCurrent_Amps
        {
            get { return m_oFeederBCurrent_Amps; }
            set { m_oFeederBCurrent_Amps.CopyFrom(value); }
        }

        [XmlElement("ct-ratio")]
        public CTVTRatio CTRatio
        {
            get { return m_oCTRatio; }
            set { m_oCTRatio = value; }
        }

        [XmlAttribute("fault-element")]
        public ETgfFaultElement FaultElement { get; set; }

        [XmlElement("fault-location-percent")]
        public FormulaHolder<double> FaultLocation_Percent
        {
            get { return m_oFaultLocation_Percent; }
            set { m_oFaultLocation_Percent.CopyFrom(value); }
        }

        [XmlAttribute("fault-type")]
        public ETgfFaultType FaultType { get; set; }

        /// <summary>
        /// A permanent fault lasts to the end of the run; a transient one clears after
        /// FaultDuration_s and the run goes on as long again.
        /// </summary>
        [XmlAttribute("fault-function")]
        public ETgfFaultDuration FaultFunction { get; set; }

        [XmlElement("fault-resistance-ohms")]
        public FormulaHolder<double> FaultResistance_Ohms
        {
            get { return m_oFaultResistance_Ohms; }
            set { m_oFaultResistance_Ohms.CopyFrom(value); }
        }

        [XmlElement("fault-duration-sec")]
        public FormulaHolderTime FaultDuration_s
        {
            get { return m_oFaultDuration; }
            set { m_oFaultDuration.CopyFrom(value); }
        }

        /// <summary>
        /// The feeder impedances are shown through the relay's impedance converter.
        /// </summary>
        public override PriSecConverter ImpedanceConverter
        {
            set
            {
                m_oPosSequence.PSConverter = value;
                m_oZeroSequence.PSConverter = value;
            }
        }

        public override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            FormulaContextSupport.SetContexts(oContext, new IFormulaOwner[]
            {
                m_oTransformerHV_kV, m_oTransformerLV_kV, m_oTransformerRating_MVA, m_oTransformerImpedance_pct,
                m_oFaultLevelAtHV_MVA, m_oPosSequence, m_oZeroSequence, m_oFeederACurrent_Amps, m_oFeederBCurrent_Amps,
                m_oCTRatio, m_oFaultLocation_Percent, m_oFaultResistance_Ohms, m_oFaultDuration
            });
        }

        protected override void SetupModelConfiguration()
        {
            BuildNetwork();
            base.SetupModelConfiguration();
        }

        /// <summary>
        /// Takes the simple TGF network and sets its elements from the settings.
        /// </summary>
        private void BuildNetwork()
        {
            List<string> cBusLabels = new List<string>();
            for (int i = 1; i <= 5; i++)
                cBusLabels.Add(SR.DefaultBusLabel(i.ToString()));
            SimpleTGFModel oNetwork = new SimpleTGFModel(cBusLabels,
                new List<string> { SR.DefaultLineLabel("B"), SR.DefaultLineLabel("A") },
                new List<string> { "A" });

            System = oNetwork.System;
            Switch = oNetwork.Switch;
            Buses = oNetwork.Buses;
            Sources = oNetwork.Sources;
            TwoXformers = oNetwork.TwoXformers;
            SingleLines = oNetwork.SingleLines;
            TransLines = oNetwork.TransLines;
            CBs = oNetwork.CBs;
            CTs = oNetwork.CTs;
            VTs = oNetwork.VTs;
            Faults = oNetwork.Faults;
            TestPoints = oNetwork.TestPoints;
            CurrentTestPointIndex = oNetwork.CurrentTestPointIndex;

            double dHV_kV = m_oTransformerHV_kV.CurrentValue;
            double dLV_kV = m_oTransformerLV_kV.CurrentValue;
            Buses[0].NominalVoltage.CurrentValue = dHV_kV;
            for (int i = 1; i < Buses.Count; i++)
                Buses[i].NominalVoltage.CurrentValue = dLV_kV;

            // Source impedance in per unit on the system base: base MVA over the fault level,
            // keeping the preset's X/R.
            PowerModelSource oSource = Sources[0];
            double dScale = System.BaseMVA.CurrentValue / m_oFaultLevelAtHV_MVA.CurrentValue
                / Magnitude(oSource.R1.CurrentValue, oSource.X1.CurrentValue);
            oSource.R1.CurrentValue *= dScale;
            oSource.X1.CurrentValue *= dScale;

            // Transformer impedance in per unit on its own rating, keeping the preset's X/R.
            PowerModel2Xformer oXformer = TwoXformers[0];
            oXformer.MVARating.CurrentValue = m_oTransformerRating_MVA.CurrentValue;
            dScale = m_oTransformerImpedance_pct.CurrentValue / 100.0
                / Magnitude(oXformer.R1.CurrentValue, oXformer.X1.CurrentValue);
            oXformer.R1.CurrentValue *= dScale;
            oXformer.X1.CurrentValue *= dScale;
            oXformer.R0.CurrentValue *= dScale;
            oXformer.X0.CurrentValue *= dScale;

            // The feeders are one kilometre long, so their impedances are the per-km values. The
            // capacitive earth-fault current sqrt(3) * U * B0 gives the zero sequence susceptance.
            PowerModelSingleTransLine oFeederA = SingleLines[1];
            oFeederA.R1perkm = m_oPosSequence.Resistance;
            oFeederA.X1perkm = m_oPosSequence.Reactance;
            oFeederA.R0perkm = m_oZeroSequence.Resistance;
            oFeederA.X0perkm = m_oZeroSequence.Reactance;
            oFeederA.B0perkm = m_oFeederACurrent_Amps.CurrentValue / (Math.Sqrt(3.0) * dLV_kV * 1000.0);
            SingleLines[0].B0perkm = m_oFeederBCurrent_Amps.CurrentValue / (Math.Sqrt(3.0) * dLV_kV * 1000.0);

            CTs[0].Prim_kV.CurrentValue = m_oCTRatio.Primary.CurrentValue;
            CTs[0].Sec_kV.CurrentValue = m_oCTRatio.Secondary.CurrentValue;

            double dPreFault = PreFaultDuration_s.CurrentValue;
            double dFault = m_oFaultDuration.CurrentValue;
            System.MaxSimTime.CurrentValue = dPreFault + dFault
                + (FaultFunction == ETgfFaultDuration.Transient ? dFault : 0.0);

            PowerModelConstFault oFault = Faults[0];
            oFault.FaultType = ToFaultPhases(FaultType);
            oFault.PreFaultTime.CurrentValue = dPreFault;
            oFault.FaultDuration.CurrentValue = FaultFunction == ETgfFaultDuration.Transient
                ? dFault : System.MaxSimTime.CurrentValue;
            if (FaultType == ETgfFaultType.AN || FaultType == ETgfFaultType.BN || FaultType == ETgfFaultType.CN)
                oFault.FaultResNeutralGround.CurrentValue = m_oFaultResistance_Ohms.CurrentValue;
            else
                oFault.FaultResPhaseNeutral.CurrentValue = m_oFaultResistance_Ohms.CurrentValue;

            TestPoints[CurrentTestPointIndex].FaultLocation_Percent.CurrentValue = m_oFaultLocation_Percent.CurrentValue;
        }

        private static double Magnitude(double dR, double dX)
        {
            return Math.Sqrt(dR * dR + dX * dX);
        }

        private static EFaultPhases ToFaultPhases(ETgfFaultType eType)
        {
            switch (eType)
            {
                case ETgfFaultType.BN: return EFaultPhases.BN;
                case ETgfFaultType.CN: return EFaultPhases.CN;
                case ETgfFaultType.AB: return EFaultPhases.AB;
                case ETgfFaultType.BC: return EFaultPhases.BC;
                case ETgfFaultType.AC: return EFaultPhases.CA;
                case ETgfFaultType.ABC: return EFaultPhases.ABC;
            }
            return EFaultPhases.AN;
        }

        /// <summary>
        /// Places the fault on the element chosen: a feeder at the fault location, a bus bar at
        /// the north (0 percent) or south (100 percent) end of its feeder.
        /// </summary>
        internal override FaultTuple TestPointFaultInfoToFaultInfo(
            EFaultLocation iELocation,
            double iFaultLocation_Percent)
        {
            switch (FaultElement)
            {
                case ETgfFaultElement.FeederB: return new FaultTuple(2, 3, iFaultLocation_Percent);
                case ETgfFaultElement.Bus3: return new FaultTuple(4, 5, 0.0);
                case ETgfFaultElement.Bus4: return new FaultTuple(2, 3, 0.0);
                case ETgfFaultElement.Bus5: return new FaultTuple(4, 5, 100.0);
                case ETgfFaultElement.Bus6: return new FaultTuple(2, 3, 100.0);
            }
            return new FaultTuple(4, 5, iFaultLocation_Percent);
        }
    }
}
