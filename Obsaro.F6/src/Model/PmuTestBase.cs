/*
 * Runs a PMU playback test: it sets up tolerances and named parameters, prepares waveforms from
 * the PMU's own configuration, and scores the phasor data the PMU streams back against the
 * expected waveforms. Run first asks the PMU for its configuration frame and finds the configured
 * device in it. It then sets the standard tolerances, attaches a waveform provider to each source
 * and hands control to the base playback run. StartTransTest waits for GPS lock, schedules the
 * instrument to start at a fixed delay and launches a background worker. The worker reads data
 * frames, stores them as raw samples and passes each finished step's sample range to
 * ProcessResults, which computes TVE, angle, frequency and ROCOF errors. The worker and the test
 * share the device configuration, device index, waveform start time, clock offset and a completion
 * event; ReadResults waits on that event and Run's finally block stops the worker and closes the
 * channel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using Obsaro.F6.PMU;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.FormulaEngine;
using Obsaro.Infrastructure;
using Obsaro.Units;
using log4net;
using Obsaro.Plotting.Model;
using Obsaro.Plotting.UI;

namespace Obsaro.F6.Model
{
    /// <summary>
    /// class PmuTestBase describes a PMU playback
    /// test. Inherit to create a new PMU test.
    /// </summary>
    public abstract class PmuTestBase : PlaybackTestBase
    {
        /// <summary>
        /// Assigned only in Run, so StartTransTest, ReadResults and the worker, which all log
        /// through it, depend on Run having got that far.
        /// </summary>
        protected ILog m_oLog;

        /// <summary>
        /// Seconds added to the instrument's GPS time of day when scheduling the GoAt start; the
        /// same amount is added to m_dWaveformStartTime so frame times are measured from the
        /// scheduled start.
        /// </summary>
        private const double WAVEFORM_START_DELAY = 15.0;
        /// <summary>
        /// Passed unchanged to every PMUWaveformProvider built in InitializeWaveforms.
        /// </summary>
        private const double CURRENT_LAG_ANGLE = 0.0;

        #region properties

        /// <summary>
        /// The type of PMU test we are doing.
        /// </summary>
        private EPmuTest m_ePmuTestType;

        /// <summary>
        /// The type of PMU test we are doing.
        /// </summary>
        [XmlAttribute("pmu-test-type")]
        public EPmuTest PmuTestType
        {
            get
            {
                return m_ePmuTestType;
            }

            // Setting the type rebuilds the named parameter list, because overrides of
            // InitializeParameters may register different holders for each type; this also happens
            // when the attribute is read back from XML.
            set
            {
                m_ePmuTestType = value;

                // Clearing first keeps a second assignment of the type from appending the same
                // holders twice.
                ClearParameters();
                InitializeParameters();
            }
        }

        /// <summary>
        /// Time before the test proper starts.
        /// </summary>
        private FormulaHolderTime m_oPretestTime = new FormulaHolderTime("PretestTime", EDisplayUnitsTime.Seconds);

        /// <summary>
        /// Length of the test proper.
        /// </summary>
        private FormulaHolderTime m_oTestTime = new FormulaHolderTime("TestTime", EDisplayUnitsTime.Seconds);

        [XmlElement("pretest-time")]
        public FormulaHolderTime PretestTime 
        { 
            get
            {
                return m_oPretestTime; 
            } 
            
            // Copies into the existing holder instead of replacing the field, so the object
            // already registered in m_cPmuParams and given a formula context stays the one that is
            // serialized and evaluated; the same pattern is used by every FormulaHolder property
            // here.
            set
            {
                m_oPretestTime.CopyFrom(value);
            } 
        }

        [XmlElement("test-time")]
        public FormulaHolderTime TestTime
        {
            get 
            { 
                return m_oTestTime; 
            } 

            set 
            {
                m_oTestTime.CopyFrom(value);
            } 
        }

        /// <summary>
        /// Kept from SetContext for use by derived tests.
        /// </summary>
        protected FormulaContext m_oContext;
        /// <summary>
        /// Built in InitializeWaveforms during Run; SampleCount, TestDuration, the worker and
        /// ProcessResults all read it, so they need that call to have happened.
        /// </summary>
        protected PMUWaveformParametersBase m_oParameters;

        /// <summary>
        /// Holders shown and written as the test's named parameters, filled only through
        /// AppendPmuParameter so it stays index-aligned with m_cPmuParamPropertyNames.
        /// </summary>
        protected FormulaOwnerCollection<FormulaHolderBase> m_cPmuParams = new FormulaOwnerCollection<FormulaHolderBase>();

        /// <summary>
        /// Property name for the holder at the same index in m_cPmuParams; it is also used as that
        /// holder's fixed formula symbol.
        /// </summary>
        protected List<string> m_cPmuParamPropertyNames = new List<string>();

        /// <summary>
        /// Method for tolerances.
        /// </summary>
        protected EPmuParmConstraint m_eToleranceConstraint;

        /// <summary>
        /// Method for tolerances.
        /// </summary>
        [XmlAttribute("tolerance-constraint")]
        public EPmuParmConstraint ToleranceConstraint
        {
            get
            {
                return m_eToleranceConstraint;
            }

            set
            {
                m_eToleranceConstraint = value;
            }
        }

        /// <summary>
        /// TVE tolerance when not using the standard number.
        /// </summary>
        private FormulaHolder<double> m_oTVETolerance = new FormulaHolder<double>("TVETolerance", "%");

        /// <summary>
        /// TVE tolerance when not using the standard number.
        /// </summary>
        [XmlElement("TVE-tolerance")]
        public FormulaHolder<double> TVETolerance
        {
            get
            {
                return m_oTVETolerance;
            }

            set
            {
                m_oTVETolerance.CopyFrom(value);
            }
        }

        /// <summary>
        /// Freqeuncy error tolerance when not using the standard number.
        /// </summary>
        private FormulaHolder<double> m_oFETolerance = new FormulaHolder<double>("FETolerance", LocalizedStrings.SR.EActionType_Freq_Units_SYMBOL);

        /// <summary>
        /// Freqeuncy error tolerance when not using the standard number.
        /// </summary>
        [XmlElement("FE-tolerance")]
        public FormulaHolder<double> FETolerance
        {
            get
            {
                return m_oFETolerance;
            }

            set
            {
                m_oFETolerance.CopyFrom(value);
            }
        }

        /// <summary>
        /// ROCOF error tolerance when not using the standard number.
        /// </summary>
        private FormulaHolder<double> m_oRFETolerance = new FormulaHolder<double>("RFETolerance", LocalizedStrings.SR.Units_PerSec(LocalizedStrings.SR.EActionType_Freq_Units_SYMBOL));

        /// <summary>
        /// ROCOF error tolerance when not using the standard number.
        /// </summary>
        [XmlElement("RFE-tolerance")]
        public FormulaHolder<double> RFETolerance
        {
            get
            {
                return m_oRFETolerance;
            }

            set
            {
                m_oRFETolerance.CopyFrom(value);
            }
        }

        /// <summary>
        /// double.MinValue marks a tolerance not yet computed; SetStandardTolerances replaces it
        /// during Run, and the DefaultValue attribute keeps the unset value out of the XML.
        /// </summary>
        [XmlAttribute("standard-TVE-tolerance")]
        [DefaultValue(double.MinValue)] 
        public double StandardTVETolerance { get; set; } = double.MinValue;

        [XmlAttribute("standard-FE-tolerance")]
        [DefaultValue(double.MinValue)] 
        public double StandardFETolerance { get; set; } = double.MinValue;

        [XmlAttribute("standard-RFE-tolerance")]
        [DefaultValue(double.MinValue)] 
        public double StandardRFETolerance { get; set; } = double.MinValue;

        [XmlIgnore]
        /// <summary>
        /// The tolerance of the TVE for the current test.
        /// </summary>
        public double CurrentTVETolerance 
        {
            get
            {
                // Any constraint other than Custom selects the standard value worked out in Run
                // from device class and data rate, so before Run it reads double.MinValue; Custom
                // selects the user's formula value instead.
                return ToleranceConstraint != EPmuParmConstraint.Custom ? StandardTVETolerance : TVETolerance.CurrentValue;
            }
        }

        [XmlIgnore]
        /// <summary>
        /// The tolerance of the frequency error for the current test.
        /// </summary>
        public double CurrentFETolerance
        {
            get
            {
                return ToleranceConstraint != EPmuParmConstraint.Custom ? StandardFETolerance : FETolerance.CurrentValue;
            }
        }

        [XmlIgnore]
        /// <summary>
        /// The tolerance of the ROCOF error for the current test.
        /// </summary>
        public double CurrentRFETolerance
        {
            get
            {
                return ToleranceConstraint != EPmuParmConstraint.Custom ? StandardRFETolerance : RFETolerance.CurrentValue;
            }
        }

        /// <summary>
        /// Response time: the length of time the output waits before evaluating the response.
        /// </summary>
        private FormulaHolderTime m_oResponseTime = new FormulaHolderTime("ResponseTime", EDisplayUnitsTime.Seconds);

        /// <summary>
        /// Response time: the length of time the output waits before evaluating the response.
        /// </summary>
        [XmlElement("response-time")]
        public FormulaHolderTime ResponseTime
        {
            get
            {
                return m_oResponseTime;
            }

            set
            {
                m_oResponseTime.CopyFrom(value);
            }
        }

        public override EPSTestStepType TestType
        {
            get { return EPSTestStepType.PMU; }
        }

        /// <summary>
        /// The test points; derived tests supply them.
        /// </summary>
        public virtual TestPointList PointsList
        {
            // Run returns false while this is null, so a derived test must override it to be
            // runnable.
            get { return null; }
        }
        #endregion

        #region construction / destruction

        /// <summary>
        /// Constructor: set the default tolerances and response time and prepare the worker.
        /// </summary>
        protected PmuTestBase()
        {
            // Defaults: standard tolerances selected, with custom values of 1.0 % TVE, 0.005
            // frequency error, 0.4 ROCOF error and a 0.4 s response time ready if the user
            // switches to Custom.
            m_eToleranceConstraint = EPmuParmConstraint.C37dot118;
            m_oTVETolerance.CurrentValue = 1.0;
            m_oFETolerance.CurrentValue = 0.005;
            m_oRFETolerance.CurrentValue = 0.4;
            ResponseTime.CurrentValue = 0.4;

            // Hooks Worker_DoWork to the worker once per instance; a second hookup would run the
            // handler twice per start.
            InitializeTest();
        }

        protected PmuTestBase(EPmuTest eTestType, double dfResponseTime) : this()
        {
            // this() has already run, so this assignment triggers ClearParameters and
            // InitializeParameters, and the next line then overrides the 0.4 s default response
            // time.
            PmuTestType = eTestType;
            ResponseTime.CurrentValue = dfResponseTime;
        }

        #endregion construction / destruction

        #region methods

        /// <summary>
        /// Get the number of samples per source for the current test. This can vary with
        /// parameters.
        /// </summary>
        public override int SampleCount
        {
            get
            {
                // Ceiling makes a fractional count round up to cover the whole duration, e.g. a
                // rate of 10000 and a duration of 2.00005 s gives 20000.5, so 20001 samples.
                return (int)Math.Ceiling(InstrumentSampleRate * m_oParameters.TestDuration);
            }
        }

        /// <summary>
        /// Prepare the waveforms and save any intermediate information that will be useful
        /// when we go back to run the test.
        /// </summary>
        /// <returns>The number of samples per waveform.</returns>
        public override int PrepareWaveforms()
        {
            // Only reports the count; the waveform providers themselves are attached to the
            // sources in InitializeWaveforms during Run.
            return SampleCount;
        }

        /// <summary>
        /// Create the plot model for this test to produce a plot.
        /// </summary>
        /// <param name="oSignalControl">The specific signals being plotted.</param>
        /// <returns>The plot model.</returns>
        internal override PlotModel CreatePlotModel(SignalControl oSignalControl)
        {
            return SignalPlotModelHelper.CreatePmuPlotModel(this, oSignalControl);
        }

        protected override TestRun AllocateTestRun()
        {
            return new TestRunPMU();
        }

        /// <summary>
        /// Type-specific test run allocation
        /// </summary>
        /// <returns>The test run type</returns>
        public override Type TestRunType
        {
            get
            {
                return typeof(TestRunPMU);
            }
        }

        /// <summary>
        /// Set the Recording Trigger to a Standard Immediate Trigger. This only applies to
        /// Connected Devices like the ETGTO20MBus and is not meant to be customized per
        /// test.
        /// </summary>
        public override void SetDefaultRecordingTrigger()
        {
            // Replaces whatever trigger the recording model had with an immediate one.
            RecordingModel.Trigger = new RecordingTriggerImmediate();
        }

        #endregion methods

        /// <summary>
        /// Create the waveform parameter block for this test.
        /// </summary>
        protected virtual PMUWaveformParametersBase GetBasicWaveformParameters()
        {
            // Default parameter block for the simple point-list waveform; derived tests override
            // this to supply other waveform shapes.
            return new PMUWaveformParametersSimple(PmuTestType, PointsList);
        }

        /// <summary>
        /// Start or extend the collection of named parameters.
        /// </summary>
        protected virtual void InitializeParameters()
        {
            // Overrides should call this and then append their own holders; the append order is
            // the order WriteTestParameters prints them in.
            AppendPmuParameter(m_oPretestTime, "PretestTime", LocalizedStrings.SR.PmuParm_PretestTime);
            AppendPmuParameter(m_oTestTime, "TestTime", LocalizedStrings.SR.PmuParm_TestTime);
            AppendPmuParameter(m_oResponseTime, "ResponseTime", LocalizedStrings.SR.PmuParm_ResponseTime);
        }

        public override bool Run(FInstrument oInstrument, FInstrumentAdminInfo oInstrumentAdminInfo, TestRunner oRunner)
        {
            // double.MinValue means no calibration has been done in this session: only the
            // calibration test may run then, and it does so with a zero offset; any other test
            // reports a validation error and stops.
            if (oRunner.Dispatcher.PmuCalibrationOffset_microsec == double.MinValue)
            {
                if (this is PmuCalibrationTest)
                    oRunner.Dispatcher.PmuCalibrationOffset_microsec = 0.0;
                else
                {
                    oRunner.NotifyTestProgressModal(ETestProgress.ValidationError, LocalizedStrings.SR.PMU_CalibrationRequired);
                    return false;
                }
            }

            if (PointsList == null)
                return false;

            PMUInfo oPMUInfo = oRunner.TestPlan.Relay.PMUInfo;
            // Logger used by StartTransTest, ReadResults, ProcessResults and the worker.
            m_oLog = LogManager.GetLogger("Obsaro.PMU");

            m_oPMUChannel = oPMUInfo.PmuChannel;
            // Thrown before the try block, so the finally below does not run for this failure.
            if (m_oPMUChannel == null)
                throw new Exception(LocalizedStrings.SR.PMU_Comm_Error);

            m_iDeviceID = oPMUInfo.DeviceID;

            // Clock offset in seconds, kept for the worker, which adds it when converting frame
            // timestamps to waveform time.
            m_dClockOffset = oRunner.Dispatcher.PmuCalibrationOffset_sec;
            bool bRead = false;

            try
            {
                // Cleared so the read loop does not parse with a configuration left over from an
                // earlier run.
                m_oPMUConfig = null;
                // Data output is turned off before the configuration is requested; the loop below
                // throws away every message that is not a configuration frame.
                m_oPMUChannel.SendCommand(EPMUCommand.TurnOffData, m_iDeviceID);
                m_oPMUChannel.SendCommand(EPMUCommand.SendConfig2, m_iDeviceID);
                // Ends only on a configuration frame or on cancellation; other frames, including
                // data already in the pipe, are discarded.
                while (!oRunner.CancellationPending)
                {
                    PmuMessage msg = PmuMessage.Read(m_oPMUChannel, m_oPMUConfig, m_iDeviceID);
                    if (msg is PMUConfig)
                    {
                        m_oPMUConfig = (PMUConfig)msg;
                        break;
                    }
                }
                // Leaves through the finally block, which still turns data off and closes the
                // channel.
                if (oRunner.CancellationPending)
                    return false;

                int count = m_oPMUConfig.Devices.Length;
                // Linear search for the configured device ID; the index is kept in m_ixDevice
                // because data frames list devices in the same order. Example: devices with IDs 5
                // and 7 and a configured ID of 7 give index 1, and an ID absent from the frame
                // leaves the index equal to the count.
                for (m_ixDevice = 0; m_ixDevice < count; m_ixDevice++)
                    if (m_oPMUConfig.Devices[m_ixDevice].ConfigIDCode == m_iDeviceID)
                        break;

                if (m_ixDevice == count)
                    throw new Exception(LocalizedStrings.SR.PMU_DeviceIDNotFound(m_iDeviceID));

                DeviceConfig oDeviceConfig = m_oPMUConfig.Devices[m_ixDevice];

                PMUInfo oInfo = ParentPSPlan.Relay.PMUInfo;
                // Must run before InitializeRanges and before the worker copies the
                // Current*Tolerance values into the test run, since both depend on the standard
                // values set here from the device class and the reporting rate.
                SetStandardTolerances(oInfo.DeviceClass, m_oPMUConfig.DataRate);
                if (this is PmuRangeTestBase)
                {
                    PmuRangeTestBase oTest = (PmuRangeTestBase)this;
                    oTest.InitializeRanges(oInfo.DeviceClass, m_oPMUConfig.DataRate);
                    // A range test with no steps counts as a successful run with nothing played;
                    // the finally block still cleans up.
                    if (oTest.StepCount.CurrentValue == 0)
                        return true;
                }

                // The calibration offset is stored in microseconds and the waveforms take seconds,
                // e.g. 250 microseconds becomes a 0.00025 s shift.
                InitializeWaveforms(oRunner.Dispatcher.PmuCalibrationOffset_microsec / 1E6, InstrumentSampleRate);

                // Base playback run; its result is what Run returns when no exception escapes.
                bRead = base.Run(oInstrument, oInstrumentAdminInfo, oRunner);
            }
            finally
            {
                // Setting the flag stops the worker's read loop, and because the worker only
                // signals the event when the flag is clear it will not signal after this; the
                // channel is closed on every exit path past the channel check, including
                // exceptions.
                m_bCancelWorker = true;
                if (m_oEvent != null) m_oEvent.Close();
                if (m_oPMUChannel != null)
                {
                    m_oPMUChannel.SendCommand(EPMUCommand.TurnOffData, m_iDeviceID);
                    m_oPMUChannel.Close();
                }
            }

            return bRead;
        }

        /// <summary>
        /// Initialize the waveform objects.
        /// </summary>
        public void InitializeWaveforms(double dShift, uint iSampleRate)
        {
            int ixVoltageSource = 0;
            int ixCurrentSource = 0;

            // Set up the parameter block
            m_oParameters = GetBasicWaveformParameters();

            Relay oRelay = ParentPSPlan.Relay;

            m_oParameters.NominalCurrent = oRelay.NominalCurrent.CurrentValue;
            m_oParameters.NominalVoltage = oRelay.NominalLineNeutralVoltage;
            m_oParameters.NominalFrequency = oRelay.NominalFrequency.CurrentValue;
            m_oParameters.ResponseTime_sec = ResponseTime.CurrentValueInSeconds;
            m_oParameters.TestTime_sec = TestTime.CurrentValueInSeconds;
            m_oParameters.PretestTime_sec = PretestTime.CurrentValueInSeconds;
            // Calibration shift in seconds, applied through the parameter block to every provider.
            m_oParameters.TimeShift_sec = dShift;

            int[] cPhases = oRelay.PhaseArray;

            foreach (Source oSource in Sources)
            {
                bool bIsCurrent = oSource.IsAnyCurrentSource;
                int ixSource;
                if (!bIsCurrent)
                    ixSource = ixVoltageSource++;
                else
                    ixSource = ixCurrentSource++;

                int ixPhase = ixSource % 3;

                /// Create the waveform providers. We do this now rather than waiting until run time so
                /// we can cache the waveforms we create.
                oSource.WaveformProvider = new PMUWaveformProvider(m_oParameters, bIsCurrent, ixPhase, cPhases, CURRENT_LAG_ANGLE, iSampleRate);
            }
        }

        protected override void SetContext(FormulaContext oContext)
        {
            base.SetContext(oContext);
            m_oContext = oContext;
            // Gives the PMU parameters and the three custom tolerance holders the same formula
            // context as the base test, so their formulas can be evaluated.
            FormulaContextSupport.SetContexts(oContext, m_cPmuParams, m_oTVETolerance, m_oFETolerance, m_oRFETolerance);
        }


        /// <summary>
        /// This is called before the transient test is started. It waits for the GPS
        /// to be ready and starts the waveform at a fixed delay after the instrument's
        /// time of day.
        /// </summary>
        /// <returns>True if all went well</returns>
        protected override bool StartTransTest()
        {
            // Make sure we have a good syncronization from the GPS card
            GpsStatus statusMsg = new GpsStatus();
            // Polls the instrument's GPS status with no pause until it reports ready; a not-ready
            // status only updates the status text, any other mode throws, and cancellation ends
            // the test with false.
            bool bLooping = true;
            while (bLooping)
            {
                if (m_oRunner.CancellationPending)
                    return false;

                statusMsg.Execute(m_oInstrument.Channel);
                switch (statusMsg.SatelliteMode)
                {
                    case ESatelliteMode.GpsNotReady:

                        m_oRunner.NotifyUpdateStatusMsg(Obsaro.F6Comm.LocalizedStrings.SR.ESatelliteMode_GpsNotReady);

                        break;

                    case ESatelliteMode.GpsReady:

                        bLooping = false;
                        break;

                    default:

                        throw new Exception(F6Comm.Localizer.EnumString(typeof(ESatelliteMode), statusMsg.SatelliteMode));
                }
            }

            GpsGetTimeOfDay gpsMsg = new GpsGetTimeOfDay();
            // Reads the instrument's GPS time of day; it is used both for the start time stored
            // here and for the GoAt time sent below.
            gpsMsg.Execute(m_oInstrument.Channel);

            DateTime utcNow = DateTime.UtcNow;
            TimeSpan tsTime = gpsMsg.TimeOfDay;
            // The date comes from the host's UTC clock and the time of day from the instrument.
            DateTime instrumentNow = utcNow.Date.Add(tsTime);
            // Seconds since the Unix epoch; the worker subtracts this from each data frame's
            // Seconds-plus-fraction timestamp, so both must be on that same scale.
            m_dWaveformStartTime = instrumentNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
            m_oLog.DebugFormat("Now: {0} {1} instrument: {2} {3}", utcNow, utcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds, instrumentNow, m_dWaveformStartTime);

            TransientRunTransient msgRun = new TransientRunTransient();
            msgRun.RunControl = EPtRunControl.GoAt;
            // The instrument is told to start 15 s after the time it just reported, and the stored
            // start time is moved by the same amount so it names the moment the waveform begins.
            msgRun.TimeOfDay = tsTime.Add(TimeSpan.FromSeconds(WAVEFORM_START_DELAY));
            m_dWaveformStartTime += WAVEFORM_START_DELAY;
            msgRun.Execute(m_oInstrument.Channel);
            // A failed run command stops here, before the worker starts reading.
            CheckError(msgRun.Error);

            // The flag must be cleared before the worker starts, or its read loop would exit at
            // once; a fresh event is created for each run because ReadResults and Run close it.
            m_bCancelWorker = false;
            m_oEvent = new AutoResetEvent(false);
            m_oWorker.RunWorkerAsync();
            return true;
        }

        protected override void ReadResults()
        {
            AIMReadResults(0);
            if (m_oRunner.CancellationPending)
                return;

            // Waits up to 10 s for the worker to finish; the worker sets the event when it ends on
            // its own, whether after the last step or through an exception, and a timeout throws.
            if (!m_oEvent.WaitOne(10000))
                throw new Exception(LocalizedStrings.SR.PMU_Timeout);
            // Nulled after closing so Run's finally block does not close it a second time.
            m_oEvent.Close();
            m_oEvent = null;

            // Largest overall TVE across all results, in percent, computed only for the log.
            double dMaxMax = double.MinValue;
            int iResultCount = CurrentTestRun.TestPointResults.Count;
            for (int iResult = 0; iResult < iResultCount; iResult++)
            {
                double dMaxPoint = ((ResultInfoPMU)CurrentTestRun.TestPointResults[iResult].PrimaryResult).OverallTVE;
                if (dMaxPoint > dMaxMax)
                    dMaxMax = dMaxPoint;
            }
            m_oLog.DebugFormat("Overall Max of all TVE: {0}", dMaxMax);
        }

        /// <summary>
        /// Virtual method to determine whether a given result is evaluated. Default
        /// implementation evaluates all results.
        /// </summary>
        /// <param name="ixResult">Which result is being evaluated.</param>
        /// <returns></returns>
        public virtual bool IsEvaluated(int ixResult, TestRunPMU oTestRun)
        {
            // The answer is passed to ResultInfoPMU.Evaluate for each processed result.
            return true;
        }

        /// <summary>
        /// ixFirstSample is the raw-data index used as time zero for expected values, and
        /// ixStartSample to ixEndSample (exclusive) is the raw-data range belonging to this result.
        /// </summary>
        private void ProcessResults(int ixResult, int ixFirstSample, int ixStartSample, int ixEndSample)
        {
            // PMU reporting rate in frames per second, used to turn sample indices into seconds.
            double dRate = m_oPMUConfig.DataRate;
            PhasorPolar oExpectedPhasor = new PhasorPolar();

            /// For purposes of calculating errors in frequency and rate of change, first calculate a good 
            /// number to start taking samples.
            int iExtendedResponse = (int)Math.Round(ResponseTime.CurrentValue * dRate);

            // Largest TVE fraction over all mapped phasors of this result.
            double dMax = double.MinValue;
            // Frequency and ROCOF errors keep the signed value of the largest magnitude, starting
            // from zero.
            double dMaxFreqErr = 0.0;
            double dMaxROCOFErr = 0.0;
            double dAngle = 0.0;

            // The result is added to the run first and filled in below.
            TestPointResult oPointResult = new TestPointResult();
            CurrentTestRun.TestPointResults.Add(oPointResult);
            ResultInfoPMU oResultDetails = new ResultInfoPMU();
            oPointResult.PrimaryResult = oResultDetails;
            oResultDetails.Value = m_oParameters.PointList[ixResult];
            // A negative index marks the pretest step.
            oResultDetails.Pretest = ixResult < 0;
            // Measured phasors are divided by these ratios before comparison and expected phasors
            // are multiplied by them when saved, so comparison and stored expectation use matching
            // scales.
            double dNominalCTRatio = ParentPSPlan.Relay.DefaultCTRatio.RatioValue;
            double dNominalVTRatio = ParentPSPlan.Relay.DefaultVTRatio.RatioValue;

            int cPhasors = m_oPMUConfig.Devices[m_ixDevice].Phasors.Length;
            int iPhasorCount = 0;
            // Phasors whose function maps to no source are skipped and do not count toward
            // iPhasorCount.
            for (int ixPhasor = 0; ixPhasor < cPhasors; ixPhasor++)
            {
                int ixSource = PhasorToSource(ixPhasor);
                if (ixSource >= 0)
                {
                    iPhasorCount++;
                    Source oSource = Sources[ixSource];
                    PMUPhasorResult oPhasorResult = new PMUPhasorResult();
                    oResultDetails.DetailResults.Add(oPhasorResult);

                    bool bIsCurrent = oSource.IsAnyCurrentSource;
                    double dRatio = bIsCurrent ? dNominalCTRatio : dNominalVTRatio;
                    PMUWaveformProvider oProvider = (PMUWaveformProvider)oSource.WaveformProvider;
                    double dMaxPhasor = double.MinValue;
                    double dSumTVE = 0.0;
                    double dSumSquareTVE = 0.0;
                    double dSumAngle = 0.0;
                    int iSamples = 0;
                    for (int ixSample = ixStartSample; ixSample < ixEndSample; ixSample++)
                    {
                        // Time since time zero, e.g. sample 45 with a first sample of 0 at 30
                        // frames/s is 1.5 s into the waveform.
                        double dTime = (ixSample - ixFirstSample) / dRate;
                        int ixSampleResults = ixSample - ixStartSample;
                        PMURawData oData = CurrentTestRunPMU.RawData[ixSample];
                        PMURawPhasorData oPhasor = oData.PhasorData[ixPhasor];

                        /// Compare this phasor with the expectation.
                        oProvider.FillExpectedPhasor(oExpectedPhasor, dTime, 0.0);

                        // Example: with 12 response frames, samples 0 to 11 of the step are left
                        // out of every statistic here.
                        bool bIncludeSample = ixSampleResults >= iExtendedResponse;
                        if (bIncludeSample)
                        {
                            // Frequency deviation and ROCOF come once per frame, not per phasor,
                            // so they are checked only when handling phasor 0.
                            if (ixPhasor == 0)
                            {
                                /// Assume at least for this one that the device simply reports
                                /// nominal when we haven't read the scope yet. That will then
                                /// be reflected in the expectation written in the trace file.
                                double dMockFrequency = 0.0;
                                double dExpectedFreqDev = m_oParameters.GetExpectedFrequencyDeviation(dTime, dMockFrequency);
                                double dExpectedROCOF = m_oParameters.GetExpectedROCOF(dTime, dMockFrequency);

                                /// Evaluate Frequency and ROCOF errors on this sample
                                /// Only do this for the first phasor.
                                double dErrFreq = oData.FreqDeviation - dExpectedFreqDev;
                                double dErrROCOF = oData.ROCOF - dExpectedROCOF;

                                /// Remember the largest we find so far.
                                if (Math.Abs(dErrFreq) > Math.Abs(dMaxFreqErr)) 
                                    dMaxFreqErr = dErrFreq;
                                if (Math.Abs(dErrROCOF) > Math.Abs(dMaxROCOFErr)) 
                                    dMaxROCOFErr = dErrROCOF;
                            }

                            /// Calculate the maximum TVE error
                            double dTVE = CalculateTVE(oPhasor, oExpectedPhasor, dRatio);
                            oPhasor.TVE = dTVE;
                            if (dTVE > dMaxPhasor)
                                dMaxPhasor = dTVE;
                            dSumTVE += dTVE;
                            dSumSquareTVE += dTVE * dTVE;

                            // The measured angle was already converted to degrees by the worker,
                            // while the expected angle is in radians and is converted here; the
                            // multiplication binds before the subtraction.
                            double dPhaseError = oPhasor.Angle - oExpectedPhasor.Angle * 180.0 / Math.PI;
                            dPhaseError = NormalizeAngleAroundZero(dPhaseError);
                            dSumAngle += dPhaseError;
                            iSamples++;
                        }

                        // Each raw sample stores one expected voltage and one expected current:
                        // the first mapped phasor of each kind sets it, and later phasors leave it
                        // alone because it is no longer null.
                        if (!bIsCurrent && oData.ExpectedVoltage == null)
                            oData.ExpectedVoltage = SaveExpected(oExpectedPhasor, dNominalVTRatio);
                        if (bIsCurrent && oData.ExpectedCurrent == null)
                            oData.ExpectedCurrent = SaveExpected(oExpectedPhasor, dNominalCTRatio);
                    }
                    // Mean, RMS and mean angle error over the included samples, then scaled to
                    // percent. Example: TVEs 0.002 and 0.004 give a mean of 0.003, so 0.3 %, and
                    // an RMS of the square root of 0.00001, about 0.316 %.
                    dSumTVE /= iSamples;
                    dSumSquareTVE = Math.Sqrt(dSumSquareTVE / iSamples);
                    dSumAngle /= iSamples;
                    oPhasorResult.MaxTVE = dMaxPhasor * 100;
                    oPhasorResult.AveTVE = dSumTVE * 100.0;
                    oPhasorResult.RMSTVE = dSumSquareTVE * 100.0;
                    oPhasorResult.AngleError = dSumAngle;

                    if (dMaxPhasor > dMax)
                        dMax = dMaxPhasor;

                    // Per-phasor mean angle errors are summed here and divided by the number of
                    // mapped phasors below.
                    dAngle += dSumAngle;
                    string sPhasorLabel = CurrentTestRunPMU.PhasorDescriptors[ixPhasor].PhasorLabel;
                    m_oLog.DebugFormat("Phasor {0} Result {1} Max {2}, Ave {3}, RMS {4}, Angle {5}", sPhasorLabel, ixResult, dMaxPhasor, dSumTVE, dSumSquareTVE, dSumAngle);
                }
            }

            // TVE is reported in percent; frequency and ROCOF errors keep their units unscaled.
            oResultDetails.OverallTVE = dMax * 100;
            oResultDetails.OverallFreqErr = dMaxFreqErr;
            oResultDetails.OverallRFErr = dMaxROCOFErr;

            dAngle /= iPhasorCount;
            oResultDetails.OverallAngleError = dAngle;
            m_oLog.DebugFormat("Overall results for {0}: TVE {1}, FreqErr {2}, RFErr {3}, Angle {4}", oResultDetails.Pretest ? "PRETEST" : oResultDetails.Value.ToString(), dMax,
                dMaxFreqErr, dMaxROCOFErr, dAngle);

            // Whether this result counts toward pass or fail is decided by IsEvaluated, which
            // derived tests can override.
            oResultDetails.Evaluate(CurrentTestRunPMU, IsEvaluated(ixResult, CurrentTestRunPMU));
        }

        /// <summary>
        /// Turns an expected polar phasor into a stored sample: angle in degrees normalized around
        /// zero, and magnitude and components scaled by the given ratio.
        /// </summary>
        private PMURawPhasorData SaveExpected(PhasorPolar oExpectedPhasor, double dRatio)
        {
            return new PMURawPhasorData
            {
                Angle = NormalizeAngleAroundZero(oExpectedPhasor.Angle * 180.0 / Math.PI),
                Magnitude = dRatio * oExpectedPhasor.Magnitude,
                Real = dRatio * oExpectedPhasor.Real,
                Imaginary = dRatio * oExpectedPhasor.Imaginary
            };
        }

        /// <summary>
        /// Assigns phasor functions by position from a table chosen by phasor count. Example: 2
        /// phasors get VPlus and IPlus; 4 get VA, VB, VC and I1; 7 get the first seven entries of
        /// the 8-entry table; 9 or more use the 9-entry table, whose fifth slot is Undefined, and
        /// anything past the table is Undefined.
        /// </summary>
        private void GuessPhasorFunctions(List<PhasorDescriptor> cDescriptors)
        {
            int cPhasors = cDescriptors.Count;
            EPmuPhasorFunction[] reqPhasors;
            if (cPhasors <= 2)
                reqPhasors = new EPmuPhasorFunction[] { EPmuPhasorFunction.VPlus, EPmuPhasorFunction.IPlus };
            else if (cPhasors <= 6)
                reqPhasors = new EPmuPhasorFunction[] { EPmuPhasorFunction.VA, EPmuPhasorFunction.VB, EPmuPhasorFunction.VC, EPmuPhasorFunction.I1, EPmuPhasorFunction.I2, EPmuPhasorFunction.I3 };
            else if (cPhasors <= 8)
                reqPhasors = new EPmuPhasorFunction[] { EPmuPhasorFunction.VPlus, EPmuPhasorFunction.VA, EPmuPhasorFunction.VB, EPmuPhasorFunction.VC, EPmuPhasorFunction.IPlus, EPmuPhasorFunction.I1, EPmuPhasorFunction.I2, EPmuPhasorFunction.I3 };
            else
                reqPhasors = new EPmuPhasorFunction[] { EPmuPhasorFunction.VPlus, EPmuPhasorFunction.VA, EPmuPhasorFunction.VB, EPmuPhasorFunction.VC, EPmuPhasorFunction.Undefined, EPmuPhasorFunction.IPlus, EPmuPhasorFunction.I1, EPmuPhasorFunction.I2, EPmuPhasorFunction.I3 };

            for (int ixPhasor = 0; ixPhasor < cPhasors; ixPhasor++)
                cDescriptors[ixPhasor].PhasorFunction = ixPhasor < reqPhasors.Length ? reqPhasors[ixPhasor] : EPmuPhasorFunction.Undefined;
        }

        /// <summary>
        /// The source index is the function's enum value minus VA's, so it depends on VA, VB, VC,
        /// I1, I2 and I3 being in that order in the enum and on the Sources list following the same
        /// order. VPlus shares VA's source and IPlus shares I1's; every other function returns -1,
        /// meaning the phasor has no source.
        /// </summary>
        private int PhasorToSource(int ixPhasor)
        {
            switch (CurrentTestRunPMU.PhasorDescriptors[ixPhasor].PhasorFunction)
            {
                case EPmuPhasorFunction.VA:
                case EPmuPhasorFunction.VPlus: return (int)EPmuPhasorFunction.VA - (int)EPmuPhasorFunction.VA;
                case EPmuPhasorFunction.VB: return (int)EPmuPhasorFunction.VB - (int)EPmuPhasorFunction.VA;
                case EPmuPhasorFunction.VC: return (int)EPmuPhasorFunction.VC - (int)EPmuPhasorFunction.VA;
                case EPmuPhasorFunction.I1:
                case EPmuPhasorFunction.IPlus: return (int)EPmuPhasorFunction.I1 - (int)EPmuPhasorFunction.VA;
                case EPmuPhasorFunction.I2: return (int)EPmuPhasorFunction.I2 - (int)EPmuPhasorFunction.VA;
                case EPmuPhasorFunction.I3: return (int)EPmuPhasorFunction.I3 - (int)EPmuPhasorFunction.VA;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Default gives no low and high range text; derived tests may override it.
        /// </summary>
        protected virtual string[] GetRangeLoHiText()
        {
            return null;
        }

        private void InitializeTest()
        {
            // Cancellation support is enabled on the worker, but the loop itself stops on
            // m_bCancelWorker.
            m_oWorker.WorkerSupportsCancellation = true;
            m_oWorker.DoWork += Worker_DoWork;
        }


        /// <summary>
        /// Calculate the TVE between two phasors.
        /// </summary>
        /// <param name="oPhasor">The measured phasor.</param>
        /// <param name="oExpectedPhasor">The expected phasor.</param>
        /// <returns>The size of the TVE between the two.</returns>
        private double CalculateTVE(PMURawPhasorData oPhasor, PhasorPolar oExpectedPhasor, double dRatio)
        {
            // The measured value is divided by the ratio, then the error vector's length is
            // divided by the expected magnitude. Example: expected 1.0 at 0 rad and measured 1.01
            // at 0 gives 0.01, later reported as 1 %; a zero expected magnitude gives infinity or
            // NaN under double arithmetic.
            double dReal = oPhasor.Real / dRatio - oExpectedPhasor.Real;
            double dImag = oPhasor.Imaginary / dRatio - oExpectedPhasor.Imaginary;
            double dExpectedMag = oExpectedPhasor.Magnitude;

            return Math.Sqrt(dReal * dReal + dImag * dImag) / dExpectedMag;
        }

        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            /// Wait for the waveform to start
            Thread.Sleep(10000);

            try
            {
                /// Start at -3 just to make sure we can't accidentally match anything
                int ixCurrentTestStep = -3;
                // ixFirstIndex becomes time zero for every expected value, and ixStartIndex is the
                // raw-data index where the step now being collected began.
                int ixFirstIndex = 0;
                int ixStartIndex = 0;
                DeviceConfig oDeviceConfig = m_oPMUConfig.Devices[m_ixDevice];

                PMUInfo oInfo = ParentPSPlan.Relay.PMUInfo;

                /// Dump phasor configuration into the trace file
                StringBuilder sbDump = new StringBuilder();
                sbDump.Append("Result\tTime\tFreqDev\tROCOF\t");
                List<PhasorDescriptor> cDescriptors = oInfo.PhasorDescriptors;
                // Without configured descriptors, one Undefined descriptor is added per phasor in
                // the PMU's configuration, using its channel name.
                if (cDescriptors.Count == 0)
                {
                    foreach (PMUPhasorInfo oPhasorInfo in oDeviceConfig.Phasors)
                        cDescriptors.Add(new PhasorDescriptor(oPhasorInfo.ChannelName, EPmuPhasorFunction.Undefined));
                }
                // Functions are guessed only when every descriptor is Undefined; a single defined
                // function keeps all the user's choices.
                bool bAllUndefined = true;
                foreach (PhasorDescriptor oDescriptor in cDescriptors)
                {
                    if (oDescriptor.PhasorFunction != EPmuPhasorFunction.Undefined)
                    {
                        bAllUndefined = false;
                        break;
                    }
                }
                if (bAllUndefined) 
                    GuessPhasorFunctions(cDescriptors);
                // The list is swapped under lock(this), so a reader of PmuPhasorValues that also
                // locks on the test sees either a complete list or null.
                lock (this)
                {
                    m_cPhasorValues = new List<SourceStateInfo>();
                    foreach (Source oSource in Sources)
                    {
                        SourceStateInfo oPhasorValue = new SourceStateInfo();
                        oPhasorValue.Source = oSource;
                        m_cPhasorValues.Add(oPhasorValue);
                    }
                }

                // Builds the run's descriptors, one per configured phasor, taking functions by
                // position and marking any extra phasors Undefined; PhasorToSource reads these,
                // not the relay's list.
                int ixPhasor = 0;
                foreach (PMUPhasorInfo oPhasorInfo in oDeviceConfig.Phasors)
                {
                    sbDump.AppendFormat("{0} Mag\t{0} Ph\t", oPhasorInfo.ChannelName);
                    PhasorDescriptor cPhasorInfo;
                    if (ixPhasor < cDescriptors.Count)
                        cPhasorInfo = new PhasorDescriptor(oPhasorInfo.ChannelName, cDescriptors[ixPhasor++].PhasorFunction);
                    else
                        cPhasorInfo = new PhasorDescriptor(oPhasorInfo.ChannelName, EPmuPhasorFunction.Undefined);
                    CurrentTestRunPMU.PhasorDescriptors.Add(cPhasorInfo);
                }
                m_oLog.Debug(sbDump.ToString());

                // Copies into the test run the tolerances, timing and calibration values that
                // apply to this run.
                CurrentTestRunPMU.TVETolerance = CurrentTVETolerance;
                CurrentTestRunPMU.FETolerance = CurrentFETolerance;
                CurrentTestRunPMU.RFETolerance = CurrentRFETolerance;
                CurrentTestRunPMU.WaveformStartTime = m_dWaveformStartTime;
                CurrentTestRunPMU.CalibrationOffset = m_oRunner.Dispatcher.PmuCalibrationOffset_microsec;
                CurrentTestRunPMU.ClockOffset = m_dClockOffset;
                CurrentTestRunPMU.DataRate = m_oPMUConfig.DataRate;
                CurrentTestRunPMU.DeviceClass = ParentPSPlan.Relay.PMUInfo.DeviceClass;

                // Data is turned on only now, after the descriptors and phasor value list are
                // ready.
                m_oPMUChannel.SendCommand(EPMUCommand.TurnOnData, m_iDeviceID);
                // Starting at MinValue makes the first data frame trigger a phasor display update.
                double dLastTime = double.MinValue;

                while (!m_bCancelWorker)
                {
                    PmuMessage oMessage = PmuMessage.Read(m_oPMUChannel, m_oPMUConfig, m_iDeviceID);
                    if (oMessage is PMUData)
                    {
                        PMUData oData = (PMUData)oMessage;
                        // Frame time is whole seconds plus FracSec over the configured time base,
                        // e.g. FracSec 500000 with a time base of 1000000 adds 0.5 s.
                        double dTime = oData.Seconds + (double)oData.FracSec / m_oPMUConfig.TimeBase;
                        // Frame time relative to the waveform start, corrected by the clock
                        // offset, e.g. a frame at 1000.5 s with a start of 995.0 s and an offset
                        // of 0.0002 s gives 5.5002 s for ResultIndex.
                        int ixTestStep = m_oParameters.ResultIndex(dTime - m_dWaveformStartTime + m_dClockOffset);
                        sbDump = new StringBuilder();
                        DeviceData oDeviceData = oData.Devices[m_ixDevice];
                        PMURawData oRawData = new PMURawData();
                        oRawData.PointIndex = ixTestStep;
                        // The stored time is rounded to 0.01 s; the unrounded value is what chose
                        // the step index.
                        oRawData.Time = Math.Round(dTime - m_dWaveformStartTime + m_dClockOffset, 2);
                        oRawData.FreqDeviation = oDeviceData.FreqDeviation;
                        oRawData.ROCOF = oDeviceData.ROCOF;
                        sbDump.AppendFormat("{0}\t{1}\t{2}\t{3}", oRawData.PointIndex, oRawData.Time, oRawData.FreqDeviation, oRawData.ROCOF);
                        foreach (PhasorBase oPhasor in oDeviceData.PhasorValues)
                        {
                            PMURawPhasorData oPhasorData = new PMURawPhasorData();
                            oPhasorData.Real = oPhasor.Real;
                            oPhasorData.Imaginary = oPhasor.Imaginary;
                            oPhasorData.Magnitude = oPhasor.Magnitude;
                            // Stored in degrees, which ProcessResults and SaveExpected's output
                            // both assume.
                            oPhasorData.Angle = oPhasor.Angle * 180.0 / Math.PI;
                            oRawData.PhasorData.Add(oPhasorData);
                            sbDump.AppendFormat("\t{0}\t{1}", oPhasorData.Magnitude, oPhasorData.Angle);
                        }
                        m_oLog.Debug(sbDump.ToString());

                        // The live phasor display is refreshed at most every half second, e.g.
                        // frames at 30 frames/s update it about every 15th frame.
                        if (dTime >= dLastTime + 0.5)
                        {
                            ixPhasor = 0;
                            foreach (PMURawPhasorData oPhasorData in oRawData.PhasorData)
                            {
                                int ixSource = PhasorToSource(ixPhasor++);
                                if (ixSource >= 0)
                                {
                                    SourceStateInfo oPhasorValues = m_cPhasorValues[ixSource];
                                    oPhasorValues.Amplitude.CurrentValue = oPhasorData.Magnitude;
                                    oPhasorValues.Phase.CurrentValue = oPhasorData.Angle;
                                }
                            }
                            m_oRunner.NotifyTestStatus(this, ETestProgress.PhasorUpdate);
                            dLastTime = dTime;
                        }

                        // When the step index moves up by exactly one, the step just ended covers
                        // raw indices from ixStartIndex up to the current count, and the frame
                        // that announced the change is added after processing, so it becomes the
                        // first sample of the new step.
                        if (ixTestStep == ixCurrentTestStep + 1)
                        {
                            // On entering step 0, time zero takes the start of the range now
                            // ending, the step before step 0, and it stays fixed for all later
                            // steps.
                            if (ixTestStep == 0)
                                ixFirstIndex = ixStartIndex;
                            int iEndIndex = CurrentTestRunPMU.RawData.Count;
                            // Processes the step just finished. Example: with 3 points, steps -1,
                            // 0, 1 and 2 are processed on the moves to 0, 1, 2 and 3.
                            if (ixTestStep >= 0 && ixTestStep <= m_oParameters.PointList.Count)
                                ProcessResults(ixCurrentTestStep, ixFirstIndex, ixStartIndex, iEndIndex);
                            // Reaching the point count ends the loop without storing that frame,
                            // and the finally block then signals ReadResults.
                            if (ixTestStep >= m_oParameters.PointList.Count)
                                break;
                            // Reported as the current point for progress display.
                            m_oRunner.CurrentPoint = ixTestStep;
                            ixCurrentTestStep = ixTestStep;
                            ixStartIndex = iEndIndex;
                        }
                        CurrentTestRunPMU.RawData.Add(oRawData);
                    }
                    else if (oMessage != null)
                        throw new Exception(LocalizedStrings.SR.PMU_UnexpectedMessage(oMessage.GetType().ToString()));
                    else if (m_oPMUConfig != null)
                        throw new Exception(LocalizedStrings.SR.PMU_Comm_Error);
                }
            }
            finally
            {
                // Signalled on every exit except a stop requested by Run, so ReadResults also
                // stops waiting when the worker throws.
                if (!m_bCancelWorker)
                    m_oEvent.Set();
                lock (this)
                {
                    // Cleared under the same lock, so readers see null once the worker has
                    // finished.
                    m_cPhasorValues = null;
                }
            }
        }

        /// <summary>
        /// Starts from 1.0 TVE, 0.005 frequency and 0.4 ROCOF error and overrides these by test
        /// type, device class and reporting rate; for some types it also sets derived test
        /// settings, replacing the user's values on every Run.
        /// </summary>
        private void SetStandardTolerances(EPmuDeviceClass eClass, double dDataRate)
        {
            // C37.118 has different standard accuracies for P- and M-class devices,
            // reflecting the differences in their reporting rates and expected uses
            double dVectorTolerance = 1.0;
            double dFrequencyTolerance = 0.005;
            double dROCOFTolerance = 0.4;

            switch (PmuTestType)
            {
                case EPmuTest.SSFrequency:
                    dFrequencyTolerance = 0.01;
                    dROCOFTolerance = 0.1;
                    break;
                case EPmuTest.HarmonicDistortion:
                    // Only M-class devices change here: above 20 frames/s the frequency tolerance
                    // becomes 0.025, and ROCOF is set to -1 at any rate; P-class devices keep the
                    // defaults.
                    if (eClass == EPmuDeviceClass.M)
                    {
                        // See C37.118.-1-2011 section 6.3.3.2 footnote q (b - for M class)
                        if (dDataRate > 20.0)
                            dFrequencyTolerance = 0.025;
                        dROCOFTolerance = -1.0;
                    }
                    break;
                case EPmuTest.OutOfBand:

                    dVectorTolerance = 1.3;
                    dFrequencyTolerance = 0.01;
                    dROCOFTolerance = -1.0;
                    ((PmuOutOfBand)this).PassBand.CurrentValue = dDataRate / 2.0;
                    break;

                case EPmuTest.PhasePlusAmplitudeBandwidth: 
                case EPmuTest.PhaseBandwidth:
                case EPmuTest.AmplitudeBandwidth:

                    // Example: a P-class device at 30 frames/s gives a dfTol of 2.0, a frequency
                    // tolerance of 0.06 and a ROCOF tolerance of 2π·0.09·4 ≈ 2.26, rounded to 2.3;
                    // an M-class device at 50 frames/s gives a dfTol of 5.0, a frequency tolerance
                    // of 0.3 and a ROCOF tolerance of 14.1.
                    dVectorTolerance = 3.0;
                    double dfTol;
                    if (eClass == EPmuDeviceClass.P)
                    {
                        // See C37.118.1-2011 Table 4.
                        dfTol = Math.Round(Math.Min(dDataRate / 10.0, 2.0), 1);
                        dFrequencyTolerance = Math.Round(0.03 * dfTol , 2);
                    }
                    else
                    {
                        /// From C37.118.1-2011, Table 13
                        dfTol = Math.Round(Math.Min(dDataRate / 5.0, 5.0), 1);
                        dFrequencyTolerance = Math.Round(0.06 * dfTol, 2);
                    }
                    /// From C37.118.1-2011, Table 8 or 16
                    dROCOFTolerance = Math.Round(2 * Math.PI * 0.09 * dfTol * dfTol, 1);
                    break;

                // Ramp rate is forced to 1.0, and TestTime becomes 2.0 s except for M class:
                // 3.5/1.5, computed in float, at 12 frames/s, otherwise the reporting rate over 5
                // capped at 5, e.g. 10 frames/s gives 2.0 s and 50 frames/s gives 5.0 s.
                case EPmuTest.SystemFrequencyRamp:
                    if (eClass == EPmuDeviceClass.P)
                        dFrequencyTolerance = 0.01;
                    if (eClass == EPmuDeviceClass.M)
                        dROCOFTolerance = 0.2;

                    ((PmuSystemFrequencyRamp)this).RampRate.CurrentValue = 1.0;

                    double dLength = 2.0;
                    if (eClass == EPmuDeviceClass.M)
                    {
                        if (dDataRate == 12.0)
                            dLength = 3.5f / 1.5f;
                        else
                            dLength = Math.Min(dDataRate / 5.0, 5.0);
                    }

                    TestTime.CurrentValue = dLength;
                    break;
            }

            // These feed CurrentTVETolerance and the other two tolerance properties unless the
            // constraint is Custom.
            StandardTVETolerance = dVectorTolerance;
            StandardFETolerance = dFrequencyTolerance;
            StandardRFETolerance = dROCOFTolerance;
        }

        /// <summary>
        /// Registers a holder as a named parameter: the display name becomes its Name, the property
        /// name is recorded at the same index and also fixed as its formula symbol.
        /// </summary>
        protected void AppendPmuParameter(FormulaHolderBase oFormulaHolder, string sPropertyName, string sDisplayName)
        {
            m_cPmuParams.Add(oFormulaHolder);
            oFormulaHolder.Name = sDisplayName;
            m_cPmuParamPropertyNames.Add(sPropertyName);
            oFormulaHolder.SetFixedSymbol(sPropertyName);
        }

        private void ClearParameters()
        {
            // Only empties the two lists; the holders keep their names and symbols.
            m_cPmuParams.Clear();
            m_cPmuParamPropertyNames.Clear();
        }

        /// <summary>
        /// Writes a comma-separated block with the test name, run time, calibration offset,
        /// waveform and PMU start times and one line per named parameter, then a blank line.
        /// </summary>
        public void WriteTestParameters(StreamWriter oWriter, TestRunPMU oTestRun)
        {
            oWriter.WriteLine("Test Parameters");
            oWriter.WriteLine("Name,\"{0}\"", Label);
            oWriter.WriteLine("Run at,{0}", oTestRun.TimeStamp_utc);
            oWriter.WriteLine("Calibration,{0}", oTestRun.CalibrationOffset);

            // The stored start is in epoch seconds and is turned back into a UTC DateTime here.
            DateTime dtWaveformStart_utc = new DateTime(1970, 1, 1).AddSeconds(oTestRun.WaveformStartTime);
            oWriter.WriteLine("Waveform start,{0}", dtWaveformStart_utc);
            // PMU start is the waveform start with the clock offset taken away.
            oWriter.WriteLine("PMU start,{0}", dtWaveformStart_utc.AddSeconds(-oTestRun.ClockOffset));

            foreach (FormulaHolderBase oFormulaHolder in PmuParams)
                oWriter.WriteLine("{0},{1} {2}", oFormulaHolder.Name, oFormulaHolder.CurrentValueString, oFormulaHolder.Units);

            oWriter.WriteLine();
        }

        public static PmuTestBase MakePMUTest(EPmuTest eTest, Relay oRelay, double dfDefaultResponseTime)
        {
            // Builds the test class for the given type with type-specific defaults; any type not
            // listed returns null.
            switch (eTest)
            {
                case EPmuTest.SSFrequency:
                case EPmuTest.SSVoltage:
                case EPmuTest.SSCurrent:
                case EPmuTest.SSSteppedPhase:

                    return new PmuRangeTestBase(eTest, dfDefaultResponseTime);

                case EPmuTest.SSSmoothPhase:

                    PmuSmoothPhase oSmooth = new PmuSmoothPhase(dfDefaultResponseTime);
                    oSmooth.DeltaFreq.CurrentValue = 0.2;
                    return oSmooth;

                case EPmuTest.HarmonicDistortion:

                    PmuHarmonicDistortion oHD = new PmuHarmonicDistortion(dfDefaultResponseTime);
                    // Interference defaults to 1 % for P-class devices and 10 % for any other
                    // class.
                    oHD.InterferencePercent.CurrentValue = oRelay.PMUInfo.DeviceClass == EPmuDeviceClass.P ? 1.0 : 10.0;
                    return oHD;

                case EPmuTest.OutOfBand:

                    PmuOutOfBand oOOB = new PmuOutOfBand(dfDefaultResponseTime);
                    oOOB.InterferencePercent.CurrentValue = 10.0;
                    return oOOB;

                case EPmuTest.PhasePlusAmplitudeBandwidth:

                    PmuPhaseAmpModulation oPA = new PmuPhaseAmpModulation(dfDefaultResponseTime);
                    oPA.AmpModFactor.CurrentValue = 0.1;
                    oPA.PhaseModFactor.CurrentValue = 0.1;
                    return oPA;

                case EPmuTest.PhaseBandwidth:

                    PmuPhaseOnlyModulation oP = new PmuPhaseOnlyModulation(dfDefaultResponseTime);
                    oP.PhaseModFactor.CurrentValue = 0.1;
                    return oP;

                case EPmuTest.AmplitudeBandwidth:

                    PmuAmpOnlyModulation oA = new PmuAmpOnlyModulation(dfDefaultResponseTime);
                    oA.AmpModFactor.CurrentValue = 0.1;
                    return oA;

                case EPmuTest.SystemFrequencyRamp:

                    PmuSystemFrequencyRamp oRamp = new PmuSystemFrequencyRamp(dfDefaultResponseTime);
                    oRamp.RampRate.CurrentValue = 1.0;
                    // These ramp defaults are replaced by SetStandardTolerances at run time, which
                    // also changes TestTime for M-class devices.
                    oRamp.TestTime.CurrentValue = 2.0;
                    return oRamp;
            }

            return null;
        }

    #region PointLabelInterface

        /// <summary>
        /// Defines interface to the Test Points grid.  These methods can be called from the grid
        /// to gather information about the way the test variable is displayed.
        /// </summary>
        public object PointsLabel(int ixPoint)
        {
            // Grid row 0 is the pretest and later rows are shifted by one into PointsList, e.g.
            // row 3 shows PointsList[2].
            if (ixPoint == 0)
                return LocalizedStrings.SR.Pmu_PretestPoint;
            return PointsValue(ixPoint);
        }

        public double PointsValue(int ixPoint)
        {
            if (ixPoint == 0) 
                return 0.0;
            return PointsList[ixPoint - 1];
        }

        public string PointsFormat(int ixPoint)
        {
            if (ixPoint == 0)
                return string.Empty;
            // Units are escaped so they appear literally when the point's number format is
            // applied.
            return string.Format("{0} {1}", PointsList.GetFormat(ixPoint - 1), Obsaro.Units.UnitsConverterBase.EscapedFormatString(PmuParamUnits));
        }

        /// <summary>
        /// The units for the named test parameter. They depend on
        /// the test type.
        /// </summary>
        [XmlIgnore]
        public string PmuParamUnits
        {
            get
            {
                // Units follow the test type; types not listed get no unit text.
                switch (PmuTestType)
                {
                    case EPmuTest.SSVoltage:
                    case EPmuTest.SSCurrent:
                        return "%";

                    case EPmuTest.SSSteppedPhase:
                        return CysaRo.LocalizedStrings.SR.EDisplayUnitsRotation_Degrees_SYMBOL;

                    case EPmuTest.SSFrequency:
                    case EPmuTest.OutOfBand:
                    case EPmuTest.PhasePlusAmplitudeBandwidth:
                    case EPmuTest.PhaseBandwidth:
                    case EPmuTest.AmplitudeBandwidth:
                        return LocalizedStrings.SR.EActionType_Freq_Units_SYMBOL;

                    case EPmuTest.SSSmoothPhase:
                    case EPmuTest.SystemFrequencyRamp:
                        return LocalizedStrings.SR.Units_PerSec(LocalizedStrings.SR.EActionType_Freq_Units_SYMBOL);

                    default:
                        return string.Empty;
                }
            }
        }

        [XmlIgnore]
        public double TestDuration
        {
            get
            {
                // Needs m_oParameters, so it is only usable once InitializeWaveforms has run.
                return m_oParameters.TestDuration;
            }
        }
    #endregion

        [XmlIgnore]
        public List<SourceStateInfo> PmuPhasorValues
        {
            // Non-null only while the worker is running; see the lock in Worker_DoWork.
            get { return m_cPhasorValues; }
        }

        [XmlIgnore]
        public FormulaOwnerCollection<FormulaHolderBase> PmuParams
        {
            get { return m_cPmuParams; }
        }

        [XmlIgnore] public List<string> PmuParamPropertyNames
        {
            get { return m_cPmuParamPropertyNames; }
        }

        /// <summary>
        /// When did the waveform actually start
        /// </summary>
        [XmlIgnore]
        public double WaveFormStartTime
        {
            get { return m_dWaveformStartTime; }
        }

        /// <summary>
        /// Created with the instance and hooked in InitializeTest.
        /// </summary>
        private BackgroundWorker m_oWorker = new BackgroundWorker();
        /// <summary>
        /// Set by Run's finally block to stop the read loop, and cleared in StartTransTest before
        /// the worker starts.
        /// </summary>
        private bool m_bCancelWorker;
        /// <summary>
        /// Set by the worker when it finishes and awaited by ReadResults; it is null between runs.
        /// </summary>
        private AutoResetEvent m_oEvent;
        /// <summary>
        /// Epoch seconds at which the waveform is scheduled to begin, the GoAt start time.
        /// </summary>
        private double m_dWaveformStartTime;
        private double m_dClockOffset;
        protected PMUConfig m_oPMUConfig;
        private PmuChannel m_oPMUChannel;
        private int m_iDeviceID;
        private List<SourceStateInfo> m_cPhasorValues;
        /// <summary>
        /// Index of the configured device in both configuration and data frame device arrays.
        /// </summary>
        private int m_ixDevice;

        private TestRunPMU CurrentTestRunPMU
        {
            get { return (TestRunPMU)CurrentTestRun; }
        }
    }
}
