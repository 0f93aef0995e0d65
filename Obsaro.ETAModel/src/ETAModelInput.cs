namespace Obsaro.ETAModel
{
    /// <summary>
    /// Represents the input to the Power model for ETA, which should
    /// be specified before doing any calculations in the ETA Engines.
    /// The parameters in this structure are data entered on the 
    /// "power system data" dialog box.
    /// 
    /// The ModelInput object should be created by the call that generates the
    /// test document.
    /// </summary>
    public class ETAModelInput
    {
        /// <summary>
        /// Systemwide data (e.g. base VA, system frequency).
        /// </summary>
        public EtaSystem SystemData { get; set; }

        /// <summary>
        /// Switch data available for use in the circuit.
        /// </summary>
        public EtaSwitch SwitchData { get; set; }

        /// <summary>
        /// Contains constant data defining the earth and neutral iimpedances
        /// that are used if a configurtion drops a fault to the earth.
        /// </summary>
        public EtaConstFaultCollection ConstantFaultData { get; set; }

        /// <summary>
        /// Bus data
        /// </summary>
        public EtaBusCollection BusData { get; set; }

        /// <summary>
        /// System generators
        /// </summary>
        public EtaSourceCollection SourceData { get; set; }

        /// <summary>
        /// System circuit breakers
        /// </summary>
        public EtaCircuitBreakerCollection CircuitBreakerData { get; set; }

        /// <summary>
        /// System two-winding transformers
        /// </summary>
        public Eta2XformerCollection TwoWindingTransformerData { get; set; }

        /// <summary>
        /// System three-winding transformers
        /// </summary>
        public Eta3XformerCollection ThreeWindingTransformerData { get; set; }

        /// <summary>
        /// Current transformers
        /// </summary>
        public EtaCTCollection CurrentTransformerData { get; set; }

        /// <summary>
        /// Voltage transformers
        /// </summary>
        public EtaVTCollection VoltageTransformerData { get; set; }

        /// <summary>
        /// System capacitive voltage transformers
        /// </summary>
        public EtaCVTCollection CapVoltageTransformerData { get; set; }

        /// <summary>
        /// System loads
        /// </summary>
        public EtaLoadCollection LoadData { get; set; }

        /// <summary>
        /// System magnetic branchess
        /// </summary>
        public EtaMagBranchCollection MagBranchData { get; set; }

        /// <summary>
        /// System generators
        /// </summary>
        public EtaSynchronousGeneratorCollection SyncGeneratorData { get; set; }

        /// <summary>
        /// System transmission lines for single line models
        /// </summary>
        public EtaSingleTransLineCollection SingleTransmissionLineData { get; set; }

        /// <summary>
        /// System transmission lines for three terminal line models
        /// </summary>
        public EtaThreeTerminalLineCollection ThreeTerminalLineData { get; set; }

        /// <summary>
        /// System transmission lines corupling from neither this line or parralel line 
        /// </summary>
        public EtaDoubleTransLineCollection DoubleTransmissionLineData { get; set; }
    }   // public class ETAModelInput

}   // namespace ETAModel
