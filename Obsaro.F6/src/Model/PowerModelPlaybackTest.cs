/*
 * Plays back source waveforms computed by a transient analysis of a power model that is read from
 * XML, where the element name picks one of several model types. The model input shares the test's
 * formula context and takes the relay's impedance converter when a relay is hooked up.
 * PrepareWaveforms calls InitializeWaveforms, which reruns the analysis at the instrument sample
 * rate and gives every source a provider over the same results. It then reports the length of
 * those results as the sample count.
 */
using System;
using System.Xml.Serialization;
using Obsaro.FormulaEngine;
using Obsaro.ETAModel;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// An EPS test that replicates output from an analysis of power elements.
    /// </summary>
    public class PowerModelPlaybackTest : PlaybackTestBase
    {
        /// <summary>
        /// The type of power test
        /// </summary>
        [XmlAttribute("test-step-type")]
        public EPSTestStepType TestStepType { get; set; }

        /// <summary>
        /// Backing field that the property setter writes only through
        /// FormulaContextSupport.UpdateProperty, together with the current FormulaContext.
        /// </summary>
        private EtaModelInterface m_oPowerModelInput;
        /// <summary>
        /// The inputs used to calculate the results.
        /// </summary>
        [XmlElement("two-bus-single-line-model", typeof(TwoBusSingleLineModel))]
        [XmlElement("two-bus-parallel-line-model", typeof(TwoBusParallelLineModel))]
        [XmlElement("two-bus-single-line-with-tap-model", typeof(TwoBusSingleLineWithTapModel))]
        [XmlElement("two-bus-parallel-line-with-tap-model", typeof(TwoBusParallelLineWithTapModel))]
        [XmlElement("four-bus-single-line-model", typeof(FourBusSingleLineModel))]
        [XmlElement("four-bus-coupled-line-model", typeof(FourBusCoupledLineModel))]
        [XmlElement("four-bus-single-line-with-tap-model", typeof(FourBusSingleLineWithTapModel))]
        [XmlElement("four-bus-parallel-line-with-tap-model", typeof(FourBusParallelLineWithTapModel))]
        [XmlElement("bus-differential-model", typeof(BusDifferentialModel))]
        [XmlElement("simple-tgf-model", typeof(SimpleTGFModel))]
        [XmlElement("PS-simple-tgf-model", typeof(PSSimpleTGFModel))]
        [XmlElement("two-bus-magnetic-inrush-model", typeof(TwoBusMagneticInrushModel))]
        [XmlElement("four-bus-two-winding-transformer-model", typeof(FourBus2xTransformerModel))]
        [XmlElement("two-winding-transformer-model", typeof(TwoWindingTransformerModel))]
        [XmlElement("three-winding-transformer-model", typeof(ThreeWindingTransformerModel))]
        public EtaModelInterface PowerModelInput
        {
            get { return m_oPowerModelInput; }
            set { FormulaContextSupport.UpdateProperty(ref m_oPowerModelInput, value, FormulaContext); }
        }

        /// <summary>
        /// Not serialized and set only by RecalculateEtaResults, so a test loaded from XML has no
        /// results until a recalculation runs.
        /// </summary>
        [XmlIgnore]
        public TransientAnalysisResults PowerModelResults { get; set; }

        public override EPSTestStepType TestType
        {
            get { return TestStepType; }
        }

        protected override void SetContext(FormulaContext oContext)
        {
            // The base sets its own context first, and then the same context is passed on to the
            // model input.
            base.SetContext(oContext);

            FormulaContextSupport.SetContexts(oContext, PowerModelInput);
        }

        public override void OnRelayHookup(Relay oRelay)
        {
            base.OnRelayHookup(oRelay);
            // With no model there is nothing to set, and a model assigned later gets a converter
            // only at the next hookup.
            if (PowerModelInput != null)
            {
                PowerModelInput.ImpedanceConverter = oRelay.Converters.ImpedanceConverter;
            }
        }
        public override void SetDefaultRecordingTrigger()
        {
            // Playback starts recording at once instead of waiting for an event.
            RecordingModel.Trigger = new RecordingTriggerImmediate();
        }

        /// <summary>
        /// Parameterless constructor is needed for XmlSerialization
        /// </summary>
        public PowerModelPlaybackTest()
        {
        }

        /// <summary>
        /// Creates a power test.
        /// </summary>
        public PowerModelPlaybackTest(EPSTestStepType eTestStepType) : this(eTestStepType, null)
        {
        }

        /// <summary>
        /// Creates a power test.
        /// </summary>
        public PowerModelPlaybackTest(EPSTestStepType eTestStepType, EtaModelInterface oPowerModelInput)
        {
            TestStepType = eTestStepType;
            PowerModelInput = oPowerModelInput;
        }

        public bool RecalculateEtaResults()
        {
            // A default rate of 10000 samples per second gives a record time step of 1/10000 =
            // 0.0001 s.
            return RecalculateEtaResults((uint) 10000);
        }

        public bool RecalculateEtaResults(uint iSampleRate)
        {
            // Cleared first, so a missing model or a failing analysis leaves no stale results from
            // an earlier run.
            PowerModelResults = null;
            if (PowerModelInput != null)
            {
                // The step is the reciprocal of the rate, so 4800 gives about 0.000208 s. A rate
                // of zero gives an infinite step rather than an exception.
                PowerModelInput.m_oModelInput.SystemData.RecordTimeStep = (double) 1 / iSampleRate;
                PowerModelResults = PowerModelInput.RunAnalysis(RelayNominalFrequency);
                return true;
            }
            return false;
        }

        public void InitializeWaveforms(bool bRethrow = false)
        {
            // If the analysis throws, PowerModelResults stays null, because the recalculation
            // clears it first. A plot then gets providers built with null results; a run
            // (bRethrow) gets the exception.
            try
            {
                RecalculateEtaResults((uint) InstrumentSampleRate);
            }
            catch (Exception) when (!bRethrow)
            {
            }

            // Voltage and current sources are counted separately, so phases are assigned in order
            // within each kind.
            var iVoltageSourceCount = 0;
            var iCurrentSourceCount = 0;

            foreach (var oSource in Sources)
            {
                bool bIsCurrentSource = oSource.IsAnyCurrentSource;
                var iPhaseIndex = (bIsCurrentSource ? iCurrentSourceCount++ : iVoltageSourceCount++) % 3;
                oSource.WaveformProvider = new PowerModelWaveformProvider(PowerModelResults, bIsCurrentSource, iPhaseIndex);
            }
        }

        /// <summary>
        /// The number of samples in the input sets power test.
        /// </summary>
        public override int SampleCount
        {
            get
            {
                // Without a model a count of 1 is reported.
                return (PowerModelInput != null)
                    ? PowerModelInput.GetSampleCount(InstrumentSampleRate)
                    : 1;
            }
        }

        /// <summary>
        /// Configures the source waveforms based on this test's input waveforms.
        /// </summary>
        public override int PrepareWaveforms()
        {
            // Rethrowing means an analysis failure reaches the caller instead of producing empty
            // providers.
            InitializeWaveforms(true);
            // Without a model the results stay null, so SampleCount is used as the fallback and
            // gives 1.
            return (PowerModelResults != null) ? PowerModelResults.m_icSamples : SampleCount;
        }

        internal override Obsaro.Plotting.Model.PlotModel CreatePlotModel(Obsaro.Plotting.UI.SignalControl oSignalControl)
        {
            return SignalPlotModelHelper.CreatePowerModelSignalsModel(this, oSignalControl);
        }
    }
}
