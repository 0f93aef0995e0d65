/*
 * Abstract base for an instrument reached over an FChannel: it keeps the channel, the identity and
 * capability data read at start-up, lock-guarded state properties that raise events, battery and
 * heartbeat bookkeeping, and a runner that plays tests on a background thread. Initialize must be
 * called first; it opens the channel, sets the state to Idle, and after a successful Clear reads
 * the marketing identifier, firmware version, hardware configuration and sampled-value capability
 * through the subclass's abstract methods. Cleanup, reached from Close, Dispose or the finalizer,
 * turns the battery off and disposes the channel. State setters store under a lock and fire their
 * event after the lock is released, so handlers run on the setting thread.
 */
using System.Threading;
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Reflection;
using Obsaro.Communications;
using Obsaro.F6.Protocol;
using Obsaro.F6.Model;
using Obsaro.Infrastructure;
using Obsaro.F6.Tests;
using Obsaro.F6.UI;
using log4net;
namespace Obsaro.F6.Services
{
    #region Instrument Base Classes
    public abstract class FInstrument
    {
        #region Events
        public event InstrumentStateChangedEventHandler NewInstrumentState;
        public event RecordingStateChangedEventHandler NewRecordingState;
        public event PlaybackStateChangedEventHandler NewPlaybackState;
        public event SSimulStateChangedEventHandler NewSSimulState;
        public event OnlineChangedEventHandler NewLineStatus;
        public event BatteryChangedEventHandler BatteryChanged;

        /// <summary>
        /// Counts each incoming message; going through the property also sets
        /// MessageReceivedSinceLastHeartbeat.
        /// </summary>
        private void OnMessageReceived(object sender, EventArgs e)
        {
            MessagesReceived++;
        }
        #endregion
        #region Constructor
        public FInstrument()
        {
            // Start-up values: SVCapability stays Undefined until Initialize reaches an opened
            // channel and a successful Clear.
            this.IsValidFWVersion = true;
            this.SVCapability = ESVCapability.Undefined;
            this.FPGALevel = 0;
        }
        #region Initialize
        public void Initialize(FChannel oChannel, bool bCheckSlave)
        {
            // With no channel only the hardware configuration is read, with no slave check, and
            // m_Channel is left as it was.
            if (oChannel == null)
            {
                _HardwareConfiguration = GetHardwareConfiguration(false);
                return;
            }

            m_Channel = oChannel;

            try
            {
                // Open communications with instrument
                m_Channel.Open();

                // If Open leaves the channel in any other state, nothing else is queried and the
                // identity and capability values keep their earlier values.
                if (m_Channel.CurrentChannelState == FChannel.ChannelState.Opened)
                {
                    // If we're still connected, check to see if we're a valid model
                    FInstrument6000 oF6instrument = (FInstrument6000)this;
                    // Idle is set and any pending abort request dropped before Clear, so a run
                    // aborted on a previous connection does not carry over.
                    CurrentInstrumentState = InstrumentState.Idle;
                    this.RequestAbortTest = false;

                    // When Clear returns false the state is Idle but MktgId, FWVersion,
                    // HardwareConfiguration and SVCapability are not refreshed.
                    if (this.Clear() == true)
                    {
                        // Get the hardware marketing identifier
                        System.Version instrumentVersion;
                        _MktgId = GetHardwareMarketingIdentifier(out instrumentVersion).Trim();
                        this.FWVersion = instrumentVersion;
                        _HardwareConfiguration = GetHardwareConfiguration(bCheckSlave);
                        // Capability is decided in steps: None by default, Undetermined when
                        // sampled values are supported, and FPGA or None only when the FPGA level
                        // can be queried; without that query it stays Undetermined.
                        this.SVCapability = ESVCapability.None;
                        this.FPGALevel = 0;

                        if (oF6instrument.SupportsSampledValues == true)
                        {
                            this.SVCapability = ESVCapability.Undetermined;
                            if (oF6instrument.SupportsFPGALevelCheck == true)
                            {
                                var oTransientMsg = new GetTransientScalingFactors();
                                oTransientMsg.Execute(oChannel);
                                ushort id = oTransientMsg.FPGAId;
                                // An FPGA id of zero means no FPGA; otherwise the id itself
                                // becomes the level, e.g. id 2 gives FPGALevel 2.
                                if (id == 0)
                                {
                                    this.SVCapability = ESVCapability.None;
                                }
                                else
                                {
                                    this.SVCapability = ESVCapability.FPGA;
                                    this.FPGALevel = (int)oTransientMsg.FPGAId;
                                }
                            }
                        }
                        else
                        {
                            this.SVCapability = ESVCapability.None;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in opening or querying is logged at Info level only, not rethrown;
                // callers can detect it through HardwareConfiguration being null.
                ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                logger.Info(ex.ToString());
                _HardwareConfiguration = null;
            }
        }
        #endregion
        #endregion
        #region Destructor
        ~FInstrument()
        {
            // The finalizer runs Cleanup only when Dispose was not called, since Dispose
            // suppresses finalization.
            Cleanup();
        }
        #endregion
        #region Cleanup
        protected virtual void Cleanup()
        {
            // Polls IsBatteryOn up to 20 times at 100 ms, about two seconds, after requesting
            // battery off; the flag must be cleared elsewhere for the loop to end early.
            if (this.IsBatteryOn)
            {
                BatteryOff();

                Int32 nLoop = 20;
                while (this.IsBatteryOn && nLoop-- != 0)
                {
                    Thread.Sleep(100);
                }
                // Logs an error when the poll count has run out; the channel is disposed either
                // way.
                if(nLoop <= 0)
                {
                    string sErrorMessage = String.Format(CultureInfo.InvariantCulture, "Failed to turn off battery on instument close.");
                    ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                    logger.Error(sErrorMessage);
                }
            }

            if (m_Channel != null)
            {
                // The channel is set to null after disposal, so a second Cleanup from Close and
                // then Dispose does not dispose it twice.
                m_Channel.Dispose();
                m_Channel = null;
            }
        }
        #endregion
        #region AbortTest
        public abstract void AbortTest();
        #endregion
        #region Close
        public void Close()
        {
            // Close does not set m_Disposed, so a later Dispose runs Cleanup again and also
            // suppresses finalization.
            Cleanup();
        }
        #endregion
        #region Dispose
        private readonly Object thisCode = new Object();
        private Boolean m_Disposed;

        public void Dispose()
        {
            // The lock and flag make Dispose run Cleanup at most once even when called from
            // several threads.
            lock (thisCode)
            {
                if (m_Disposed == false)
                {
                    this.Cleanup();

                    m_Disposed = true;

                    GC.SuppressFinalize(this);
                }
            }
        }
        #endregion
        #region TestException
        /// <summary>
        /// Set by the background runner when an operation throws, and reset to null before each new
        /// operation.
        /// </summary>
        protected System.Exception m_oTestException;

        public System.Exception TestException
        {
            get { return m_oTestException; }
        }
        #endregion
        #region Source Errors
        /// <summary>
        /// Cleared at the start of each operation; code outside this class adds the messages while
        /// a run is in progress.
        /// </summary>
        protected List<string> m_cSourceErrors = new List<string>();
        public List<string> SourceErrors
        {
            get { return m_cSourceErrors; }
        }
        #endregion
        #region Proceed

        private Boolean m_bProceed;
        public Boolean Proceed
        {
            get { return m_bProceed; }
            set { m_bProceed = value; }
        }
        #endregion
        #region Instrument and Firmware validation
        public Boolean IsValidFWVersion { get; set; }
        #endregion
        #region SVCapability
        public ESVCapability SVCapability { get; private set; }
        public Int32 FPGALevel { get; private set; }

        /// <summary>
        /// Folds the FPGA level into one integer: level 1 maps to the FPGA value itself, level 3 to
        /// FPGA plus 2; other capabilities map to their own enum value.
        /// </summary>
        public Int32 SVCapabilityInt
        {
            get
            {
                if( this.SVCapability == ESVCapability.FPGA )
                    return ( (Int32) ESVCapability.FPGA + this.FPGALevel - 1 );
                else
                    return (Int32) this.SVCapability;
            }
        }
        #endregion
        #region FChannel
        private FChannel m_Channel;
        public FChannel Channel
        {
            get { return m_Channel; }
            set { m_Channel = value; }
        }
        #endregion
        #region CurrentInstrumentState
        private InstrumentState _CurrentInstrumentState;

        public InstrumentState CurrentInstrumentState
        {
            get
            {
                lock (this)
                {
                    return _CurrentInstrumentState;
                }
            }
            set
            {
                Boolean fireEvent = true;

                lock (this)
                {
                    // Idle and HeartbeatPending count as one state for listeners, so switching
                    // between them stores the value but raises no event.
                    if ((_CurrentInstrumentState == InstrumentState.Idle && value == InstrumentState.HeartbeatPending) ||
                        (_CurrentInstrumentState == InstrumentState.HeartbeatPending && value == InstrumentState.Idle))
                    {
                        // These are effectively the same state, so no need to do anything in these cases
                        fireEvent = false;
                    }
                    _CurrentInstrumentState = value;
                }
                if (fireEvent == true)
                {
                    InstrumentStateChangedEventArgs oInstrumentEventArgs = new InstrumentStateChangedEventArgs();
                    // The event carries the stored field, read after the lock is released.
                    oInstrumentEventArgs.NewInstrumentState = _CurrentInstrumentState;
                    EventHelper.Fire(this.NewInstrumentState, this, oInstrumentEventArgs);
                }
            }

        }
        #endregion
        #region HeartBeatRequired
        public abstract void Heartbeat();
        #endregion
        #region CurrentRecordingState
        private RecordingState _CurrentRecordingState;

        public RecordingState CurrentRecordingState
        {
            get
            {
                lock (this)
                {
                    return _CurrentRecordingState;
                }
            }
            set
            {
                lock (this)
                {
                    _CurrentRecordingState = value;
                }
                // The event includes _CurrentSamplesRecorded, so set CurrentSamplesRecorded before
                // the recording state for the count to be reported with it.
                RecordingStateChangedEventArgs oRecordingStateEventArgs = new RecordingStateChangedEventArgs();
                oRecordingStateEventArgs.NewRecordingState = _CurrentRecordingState;
                oRecordingStateEventArgs.SamplesRecorded = _CurrentSamplesRecorded;

               EventHelper.Fire(this.NewRecordingState, this, oRecordingStateEventArgs);
            }

        }
        private int _CurrentSamplesRecorded;

        public int CurrentSamplesRecorded
        {
            get
            {
                return _CurrentSamplesRecorded;
            }
            set
            {
                _CurrentSamplesRecorded = value;
            }
        }
        #endregion
        #region EventGeneration
        
        #region CurrentPlaybackSample
        private int _CurrentPlaybackSample;

        public int CurrentPlaybackSample
        {
            get
            {
                lock (this)
                {
                    return _CurrentPlaybackSample;
                }
            }
            set
            {
                lock (this)
                {
                    _CurrentPlaybackSample = value;
                }
                // The event reports _CurrentPlaybackSignal as well, so set CurrentPlaybackSignal
                // first; setting the sample raises the event, setting the signal does not.
                PlaybackStateChangedEventArgs oPlaybackStateEventArgs = new PlaybackStateChangedEventArgs();
                oPlaybackStateEventArgs.CurrentSignal = _CurrentPlaybackSignal;
                oPlaybackStateEventArgs.CurrentSample = _CurrentPlaybackSample;

                EventHelper.Fire(this.NewPlaybackState, this, oPlaybackStateEventArgs);
            }

        }
        private int _CurrentPlaybackSignal;

        public int CurrentPlaybackSignal
        {
            get
            {
                return _CurrentPlaybackSignal;
            }
            set
            {
                _CurrentPlaybackSignal = value;
            }
        }
        #endregion
        #region SSimul Run Time

        private int _SSimulCurrentState;

        public int SSimulCurrentState
        {
            get
            {
                lock (this)
                {
                    return _SSimulCurrentState;
                }
            }
            set
            {
                lock (this)
                {
                    _SSimulCurrentState = value;
                }
                SSimulStateChangedEventArgs oSSimulStateEventArgs = new SSimulStateChangedEventArgs();
                oSSimulStateEventArgs.SSimulCurrentState = _SSimulCurrentState;

                // Raised on every set, even when the value is unchanged.
                EventHelper.Fire(this.NewSSimulState, this, oSSimulStateEventArgs);
            }

        }

        #endregion
        #endregion
        #region Online
        private Boolean _Online;

        public Boolean Online
        {
            get
            {
                lock (this)
                {
                    return _Online;
                }
            }
            set
            {
                lock (this)
                {
                    _Online = value;
                }
                // NewLineStatus is raised on every assignment, including one that repeats the
                // current value.
                OnlineChangedEventArgs oOnlineChangedEventArgs = new OnlineChangedEventArgs();
                oOnlineChangedEventArgs.OnlineStatus = _Online;
                EventHelper.Fire(this.NewLineStatus, this, oOnlineChangedEventArgs);
            }
        }
        #endregion
        #region MessagesReceived
        private int _MessagesReceived;

        public int MessagesReceived
        {
            get
            {
                return _MessagesReceived;
            }
            set
            {
                _MessagesReceived = value;

                // Any nonzero count marks that traffic arrived since the last heartbeat; assigning
                // zero both resets the count and clears the flag.
                if (value != 0)
                    MessageReceivedSinceLastHeartbeat = true;
                    else
                    MessageReceivedSinceLastHeartbeat = false;
            }
        }
        #endregion
        #region MessagesSent
        private int _MessagesSent;

        public int MessagesSent
        {
            get
            {
                return _MessagesSent;
            }
            set
            {
                _MessagesSent = value;
            }
        }
        #endregion
        #region RequestAbortTest

        private Boolean _RequestAbortTest;
        /// <summary>
        /// The abort flag has its own lock object, so reading or setting it never waits on
        /// lock(this) held by the state properties.
        /// </summary>
        private readonly Object stopLock = new Object();

        public Boolean RequestAbortTest
        {
            get
            {
                lock (stopLock)
                {
                return _RequestAbortTest;
                }
            }
            set
            {
                lock (stopLock)
                {
                _RequestAbortTest = value;
                }
            }
        }
    
        #endregion
        #region MessageReceivedSinceLastHeartbeat
        private Boolean _MessageReceivedSinceLastHeartbeat;

        protected Boolean MessageReceivedSinceLastHeartbeat
        {
            get
            {
                return _MessageReceivedSinceLastHeartbeat;
            }
            set
            {
                _MessageReceivedSinceLastHeartbeat = value;
            }
        }
        #endregion
        #region MissedHeartbeats
        private int _MissedHeartbeats;

        protected int MissedHeartbeats
        {
            get
            {
                return _MissedHeartbeats;
            }
            set
            {
                _MissedHeartbeats = value;
            }
        }
        #endregion
        #region HeartbeatWorkerThread
        private Thread _HeartbeatWorkerThread;

        protected Thread HeartbeatWorkerThread
        {
            get
            {
                return _HeartbeatWorkerThread;
            }
            set
            {
                _HeartbeatWorkerThread = value;
            }
        }
        /// <summary>
        /// Plain flag with no lock; worker loops that read it see whatever value was last written.
        /// </summary>
        protected Boolean _AbortThread;

        protected Boolean AbortThread
        {
            get
            {
                return _AbortThread;
            }
            set
            {
                _AbortThread = value;
            }
        }
        #endregion
        #region ProductName
        public virtual string ProductName
        {
            // Subclasses override this; the base returns a placeholder.
            get { return "?"; }
        }
        #endregion

        #region Battery
        /// <summary>
        /// Virtual no-op defaults; SetBatteryOn returns 0 unless a subclass overrides it.
        /// </summary>
        public virtual void SetBatteryOff()
        { }
        public virtual Double SetBatteryOn(Double voltage)
        {
            return 0;
        }
        #endregion
        #region Instrument Enums

        #region CurrentSourceState
        public enum InstrumentState
        {
            Closed,
            Idle,
            HeartbeatPending,
            HardwarePresentPending,
            TestProcessing,
            TestRunning,
            ResultsGathering,
            /// <summary>
            /// RunningTest shares TestRunning's value, so the two names compare equal.
            /// </summary>
            RunningTest = TestRunning
        };
        #endregion
        #region RecordingState
        public enum RecordingState
        {
            Idle,
            Armed,
            Collecting,
            Saving,
            WaitingAIMResults,
            /// <summary>
            /// Downloading shares Saving's value, so the two names compare equal.
            /// </summary>
            Downloading = Saving
        };
        #endregion
        #endregion
        #region IsBatteryOn
        private Boolean _IsBatteryOn;
        public Boolean IsBatteryOn
        {
            get
            {
                return _IsBatteryOn;
            }
            set
            {
                // BatteryChanged fires on every assignment; Cleanup polls this flag after
                // BatteryOff.
                _IsBatteryOn = value;
                EventHelper.Fire(BatteryChanged, this, EventArgs.Empty);
            }
        }
        #endregion
        #region HardwareConfiguration
        private ReadHardwarePresent _HardwareConfiguration;

        public ReadHardwarePresent HardwareConfiguration
        {
            get
            {
                return _HardwareConfiguration;
            }
        }
        #endregion
        #region MktgId
        protected string _MktgId;

        public string MktgId
        {
            get
            {
                return _MktgId;
            }
        }
        #endregion
        #region Slave Test Set
        protected string m_sSlaveIP;
        public string SlaveIP
        {
            get
            {
                return m_sSlaveIP;
            }
            set
            {
                m_sSlaveIP = value;
            }
        }
        #endregion
        #region FW Version

        public System.Version FWVersion { get; protected set; }

        #endregion

        #region UseExtendedTimerMessages
        /// <summary>
        /// A capability flag wins; otherwise the firmware build decides, with only build 863 itself
        /// falling back to the marketing identifier, e.g. build 863 with MktgId "Eng..." gives
        /// true, build 862 gives false, build 864 gives true.
        /// </summary>
        public bool UseExtendedTimerMessages
        {
            get
            {
                if (HardwareConfiguration == null) return false;
                if (HardwareConfiguration.HasCapability(EHardwareOptions.ExtendedTimerCommands))
                    return true;
                if (HardwareConfiguration.FirmwareBuild < 863)
                    return false;
                if (HardwareConfiguration.FirmwareBuild > 863)
                    return true;
                return MktgId.StartsWith("Eng");
            }
        }
        #endregion
        #region SetIP
        public abstract void SetIP(string sIP, string sMask, string sGateway);
        #endregion
        #region GetIP
        public abstract void GetIP(ref string sIP, ref string sMask, ref string sGateway);
        #endregion
        #region HasFirmware

        /// <summary>
        /// Compares this instrument's firmware version against CPU2 and/or CPU3 combinations.
        /// </summary>
        /// <remarks>
        /// CPU2 and CPU3 version MSW determine the values of the corresponding
        /// instrument firmware MSW. Therefore when CPU2FW and/or CPU3FW are present in the
        /// instrument FW version they are required to "pass".
        /// </remarks>
        public Boolean HasFirmware(System.Version oCPU2, System.Version oCPU3)
        {
            // Version 4 firmware is checked against oCPU2 and version 5 against oCPU3, e.g. 4.2
            // against a CPU2 value of 4.1 passes; majors below 4 always fail and majors above 5
            // always pass.
            if (this.FWVersion == null) return false;
            if (this.FWVersion.Major < 4) return false;
            switch (this.FWVersion.Major)
            {
            case 4:
                return this.FWVersion >= oCPU2;
            case 5:
                return this.FWVersion >= oCPU3;
            default:
                return true;
            }
        }
        #endregion
        #region InstrumentTime
        public abstract TimeSpan InstrumentTime { get; }
        #endregion
        #region Clear
        public abstract Boolean Clear();
        #endregion
        #region GetHardwareConfiguration
        public abstract ReadHardwarePresent GetHardwareConfiguration(Boolean bCheckSlave);
        #endregion
        #region RequestBatteryOff
        private Boolean _RequestBatteryOff;
        protected Boolean RequestBatteryOff
        {
            get
            {
                return _RequestBatteryOff;
            }
            set
            {
                _RequestBatteryOff = value;
            }
        }
        #endregion
        #region RequestBatteryOn
        private Boolean _RequestBatteryOn;
        protected Boolean RequestBatteryOn
        {
            get
            {
                return _RequestBatteryOn;
            }
            set
            {
                _RequestBatteryOn = value;
            }
        }
        #endregion
        #region BatteryVoltage
        private int _BatteryVoltage;
        protected int BatteryVoltage
        {
            get
            {
                return _BatteryVoltage;
            }
            set
            {
                _BatteryVoltage = value;
            }
        }
        #endregion
        #region BatteryOff
        public abstract void BatteryOff();
        #endregion
        #region BatteryOn
        public abstract void BatteryOn(int voltage);
        #endregion
        #region GetHardwareMarketingIdentifier
        public abstract string GetHardwareMarketingIdentifier(out System.Version oFWVersion);
        #endregion
        #region GetVariableBatteryChargerStatus
        public abstract Boolean IsVariableBatteryPresent();
        #endregion
        #region HasRecordingOption
        public abstract bool HasRecordingOption { get; }
        #endregion
        #region GetValidBatteryVoltages
        public abstract string[] GetValidBatteryVoltages();
        #endregion
        #region IsGatewayAvailable
        public abstract Boolean IsGatewayAvailable();
        #endregion
        #region TransWin runs
        public event OperationCompleteEventHandler OperationComplete;

        /// <summary>
        /// Plays a TransWin playback test on the instrument on a thread of its own;
        /// OperationComplete follows, with TestException set if the run failed.
        /// </summary>
        public void PerformPlaybackTest(TestBase oTest, ICountdownDisplay oDisplay)
        {
            // The cast to TwPlaybackTest happens on the worker thread, so a test of another type
            // ends up in TestException rather than being thrown to the caller.
            PerformOperation(delegate { F6000PlaybackExecute.F6000Playback(this, (TwPlaybackTest)oTest, oDisplay); });
        }

        public void PerformStateSimulation(TestBase oTest, ICountdownDisplay oDisplay)
        {
            // Same pattern as playback: runs state simulation on the worker thread with the test
            // cast to TwStateSimulationTest.
            PerformOperation(delegate { F6000StateSimulationExecute.F6000StateSimulation(this, (TwStateSimulationTest)oTest, oDisplay); });
        }

        public void PerformRecording(TestBase oTest)
        {
            // Runs a recording-only test on the worker thread; no countdown display is passed.
            PerformOperation(delegate { F6000RecordExecute.F6000RecordOnly(this, (RecordingTest)oTest); });
        }

        /// <summary>
        /// Source errors and the exception of the previous run are cleared first. The thread is
        /// STA because a go-at run opens its dialog on it.
        /// </summary>
        private void PerformOperation(ThreadStart oOperation)
        {
            m_oTestException = null;
            m_cSourceErrors.Clear();
            // Any exception from the operation is logged and kept in TestException, and
            // OperationComplete fires from finally, so listeners always get exactly one completion
            // per call.
            Thread oThread = new Thread(delegate()
            {
                try
                {
                    oOperation();
                }
                catch (Exception ex)
                {
                    ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                    logger.Error(ex.ToString());
                    m_oTestException = ex;
                }
                finally
                {
                    EventHelper.Fire(OperationComplete, this, EventArgs.Empty);
                }
            });
            oThread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the process alive if the application exits
            // mid-run.
            oThread.IsBackground = true;
            oThread.Start();
        }
        #endregion
    }
    #endregion
}
