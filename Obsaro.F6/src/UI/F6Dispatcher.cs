/*
 * Links the main form to the connected test instrument, the current test and the shared session
 * preferences, and leaves test-specific parts to subclasses through abstract members. Battery, IP
 * and source-info requests go through InitializeInstrument, which asks the instrument panel for a
 * verified instrument, send one command and in most cases dispose the instrument again. Tests,
 * recordings and playback signals are turned into COMTRADE analog and digital channels and written
 * as a .cfg/.DAT pair picked in a save dialog. Characteristics libraries are loaded from XML and
 * saved back to it, with a chain of fallback paths, while CharacteristicNeedsSave tracks unsaved
 * edits between the open, save and query methods. Settings files are parsed with TextFieldParser
 * into a temporary relay's snapshot, and two snapshots can be compared group by group.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;

using log4net;
using Microsoft.VisualBasic.FileIO;

using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.Preferences;
using Obsaro.F6.Protocol;
using Obsaro.F6.Services;
using Obsaro.F6.UI;
using Obsaro.F6.Util;
using Obsaro.F6.LocalizedStrings;
using Obsaro.FormulaEngine;
using Obsaro.Plotting.IO;
using Obsaro.Plotting.Model;
using Obsaro.Preferences;
using CysaRo;
using Obsaro.UI.Shared;
using Obsaro.Units;
using Obsaro.Util;
using SharedLocalizedStrings = CysaRo.LocalizedStrings;

namespace Obsaro.F6.UI
{
    public abstract class F6Dispatcher : DispatcherBase
    {
        /// <summary>
        /// The logger is keyed to the declaring type found by reflection, so its name follows this
        /// class without a hard-coded string.
        /// </summary>
        private static ILog s_oLog = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Raised only by OnBatteryStatusChanged, which SetBatteryVoltage calls after every
        /// attempt: with the requested voltage on success and with zero and off on failure.
        /// </summary>
        public delegate void BatteryStatusChangedHandler(object sender, BatteryEventArgs e);
        public event BatteryStatusChangedHandler BatteryStatusChanged;
        /// <summary>
        /// Raised only by FireTestPointsSortChanged. The sender passed is the leaf control that
        /// changed its sort, not the dispatcher.
        /// </summary>
        public delegate void TestPointsSortChangedHandler(F6LeafControlBase oSender, ESortableGrid eFunctionType);
        public event TestPointsSortChangedHandler TestPointsSortChanged;
        #region Properties

        /// <summary>
        /// Reads through the InstrumentPanel property, so the first access also looks up and caches
        /// the panel.
        /// </summary>
        public bool IsF2InstrumentSelected => InstrumentPanel.IsF2InstrumentSelected;
        /// <summary>
        /// Static, so one value is shared by every dispatcher instance.
        /// </summary>
        public static bool IncludeF6TesTFeatures { get; set; }
        /// <summary>
        /// While this flag is set, NotifyModelChanged leaves the test's modification stamp alone.
        /// </summary>
        public bool RunningTest => m_bRunningTest;
        /// <summary>
        /// True as soon as InitializeInstrument has stored a non-null instrument. StopInstrument
        /// disposes the instrument but keeps the reference, so this stays true after a stop until
        /// the next InitializeInstrument call replaces it.
        /// </summary>
        public bool HasVerifiedInstrument => m_oInstrument != null;
        public ETransducerPlot TransducerPlotType { get => m_eTransducerPlotType; set => m_eTransducerPlotType = value; }
        public abstract bool IsInstrumentBatteryOn { get; }
        public abstract double InstrumentBatteryVoltage { get; }
        public TestRun SelectedTestRun => m_oSelectedHistoryTestRun;
        /// <summary>
        /// Each history check below tests this first, so the chain run, conditions, test is never
        /// dereferenced through a null link.
        /// </summary>
        public bool HasHistoryTest => (m_oSelectedHistoryTestRun != null) && (m_oSelectedHistoryTestRun.TestConditions != null) && (m_oSelectedHistoryTestRun.TestConditions.Test != null);
        public abstract FormulaOwnerCollection<SVSourceSet> SVSourceSets { get; }
        public abstract TestPlanDescriptor TestPlanDescriptor { get; }
        public Relay Relay => m_oRelay;
        /// <summary>
        /// Starts at double.MinValue until something sets it. This offset and
        /// PmuCalibrationOffset_sec are separate fields, and setting one does not update the other.
        /// </summary>
        public double PmuCalibrationOffset_microsec
        {
            get => m_PmuCalibrationOffset_microsec; set => m_PmuCalibrationOffset_microsec = value;
        }

        public double PmuCalibrationOffset_sec 
        { 
            get => m_PmuCalibrationOffset_sec; set => m_PmuCalibrationOffset_sec = value; 
        }

        /// <summary>
        /// Uses the relay's nominal frequency when a relay is present and falls back to the session
        /// preferences' cycles reference frequency otherwise. MakeComtrade truncates this value to
        /// an int, so 59.94 becomes 59.
        /// </summary>
        public double RelayNominalFrequency => Relay?.NominalFrequency.CurrentValue ?? ((Obsaro.Preferences.SessionPreferences)TestPlanBase.SessionF6Preferences).CyclesReferenceFrequency;
        /// <summary>
        /// A hard cast: when Test does not implement IPlaybackTest it throws InvalidCastException,
        /// and a null Test gives null.
        /// </summary>
        public IPlaybackTest PlaybackTest => (IPlaybackTest)Test;
        public FInstrument Instrument => m_oInstrument;
        public bool CharacteristicNeedsSave { get; set; }
        public abstract bool EnableCalibration { get; }
        /// <summary>
        /// Battery voltage chosen in the battery widget.
        /// </summary>
        public virtual double DefaultBatteryVoltage { get; set; }
        public abstract TestBase Test { get; }

        /// <summary>
        /// Found on first use by tab selectors and cached. A null lookup result is not cached, so
        /// the search runs again on every access until the panel is found. A panel of another type
        /// makes the cast throw.
        /// </summary>
        public F6InstrumentPanel InstrumentPanel
        {
            get
            {
                if (m_oInstrumentPanel == null)
                {
                    m_oInstrumentPanel = (F6InstrumentPanel)m_oMainForm.FindInnerTabPanelBySelectors(EF6SharedMainTabs.Instrument, EF6InstrumentTab.F6150, false);
                }

                return m_oInstrumentPanel;
            }
        }
        /// <summary>
        /// Built again on every read under the user's personal folder. Open and save use it as the
        /// fallback when the preference path is blank, missing, or under the executable's folder.
        /// </summary>
        public static string DefaultCharacteristicsPath
        {
            get => Path.Combine(FileHelper.DefaultPersonalFolder, Path.Combine(SR.Disp_CharacteristicsFolder, "Characteristics_2018_04.pscx"));
        }

        #endregion

        #region Member
        protected bool m_bRunningTest;
        /// <summary>
        /// Kept apart from m_PmuCalibrationOffset_sec, which starts at zero.
        /// </summary>
        protected double m_PmuCalibrationOffset_microsec = double.MinValue;
        protected double m_PmuCalibrationOffset_sec;
        /// <summary>
        /// Set only through SetTestRun. Null means no history run is selected, and the history
        /// checks then return false.
        /// </summary>
        protected TestRun m_oSelectedHistoryTestRun;
        protected FInstrument m_oInstrument;
        protected FInstrumentAdminInfo m_oInstrumentAdminInfo = new FInstrumentAdminInfo();
        protected F6InstrumentPanel m_oInstrumentPanel;
        protected ETransducerPlot m_eTransducerPlotType;
        protected Relay m_oRelay;
        #endregion

        #region Constructor
        public F6Dispatcher(MainFormBase oMainForm) : base(oMainForm)
        {

        }

        /// <summary>
        /// Must run before anything reads the session preferences. It registers the entry assembly
        /// for serialization versioning and creates one SessionF6Preferences object. The same
        /// instance goes into every static holder, so panels, plots, test plans and descriptors all
        /// share one object. The reference frequency is copied into the time-units converter as a
        /// value, so a later change to the preference does not reach the converter unless it is
        /// assigned again.
        /// </summary>
        public static SessionF6Preferences InitializeApp()
        {
            SerializationBase.SetVersionAssembly(Assembly.GetEntryAssembly());
            // Turn on F6 Preferences.
            // the other DLLs should be happy with F6 Preferences which are a subclass of all other preferences

            SessionF6Preferences f6Pref = new SessionF6Preferences();
            TabPanelBase.SessionPreferences = f6Pref;
            PlotModel.PlotPreferences = f6Pref;
            TestPlanBase.SessionF6Preferences = f6Pref;
            TabPanelBase.SessionPreferences = f6Pref;
            F6DescriptorBase.SessionF6Preferences = f6Pref;

            TimeUnitsConverter.Instance.ReferenceFrequency = f6Pref.CyclesReferenceFrequency;

            return f6Pref;
        }

        /// <summary>
        /// Returns false only when iVersion is above 7 and the user answers No. Any version of 7 or
        /// lower returns true without a prompt, so version 8 asks and version 7 does not.
        /// </summary>
        public static bool ConfirmNewerXmlVersion(int iVersion, Form oForm, string sMessage)
        {
            if (iVersion > 7 && DialogResult.No == MessageBox.Show(oForm, sMessage, SharedLocalizedStrings.SR.Confirm, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Empty virtual hooks: the base class does nothing, and callers may invoke them whether or
        /// not a subclass overrides them.
        /// </summary>
        public virtual void HandleTestProgressChanged(System.ComponentModel.ProgressChangedEventArgs e)
        {
        }

        public virtual void ActivateWiredInputsTab()
        {
        }

        public virtual void SetRecordingEnabledIcon(bool bOn)
        {
        }

        public virtual void SetSwingEnabledIcon(bool bOn)
        {
        }

        /// <summary>
        /// The base notification runs first. Then the current test gets a UTC modification time and
        /// the user name, but only when a test exists and no run is active, so model changes during
        /// a run do not mark the test as edited.
        /// </summary>
        public override void NotifyModelChanged(bool bResynCurrentPanel)
        {
            base.NotifyModelChanged(bResynCurrentPanel);
            if (Test != null && !m_bRunningTest)
            {
                Test.ChangeInfo.DateModified_utc = DateTime.UtcNow;
                Test.ChangeInfo.ModifiedBy = DispatcherBase.UserName;
            }
        }

        /// <summary>
        /// Does nothing when the same run object is passed again. Any other value, null included,
        /// replaces the selection and triggers a resync. For a non-null run, Test is cast to
        /// HistorizedTestBase to ensure the run's conditions exist, and that cast throws when the
        /// test is of another type.
        /// </summary>
        public void SetTestRun(TestRun oRun, bool bResynCurrentPanel)
        {
            if (m_oSelectedHistoryTestRun != oRun)
            {
                m_oSelectedHistoryTestRun = oRun;
                if (oRun != null)
                {
                    ((HistorizedTestBase)Test).EnsureTestConditions(oRun);
                }

                NotifyModelResync(bResynCurrentPanel);
            }
        }

        /// <summary>
        /// After sending the battery command, this function will fire an event that the battery status has been changed.
        /// </summary>
        /// <param name="dfVoltage">Voltage to output. A value of zero should turn off the battery.</param>
        /// <returns>True, if the battery was controlled. False, if an error occurred.</returns>
        public bool SetBatteryVoltage(double dfVoltage)
        {
            // Records whether an instrument with a channel was already open. If none was, a
            // temporary one is opened without reset, and the whole call fails when that also
            // fails.
            bool bDispatcherHasInstrument = m_oInstrument != null && m_oInstrument.Channel != null;
            if (!bDispatcherHasInstrument && !InitializeInstrument(false))
            {
                return false;
            }
            try
            {
                // On this instrument type, any positive voltage is truncated to a short, so 48.7
                // turns the battery on at 48. Zero or a negative value turns it off.
                if (m_oInstrument is FInstrument2253)
                {
                    FInstrument2253 f2253instrument = m_oInstrument as FInstrument2253;
                    if (dfVoltage > 0)
                    {
                        f2253instrument.Driver.TurnBatteryOn((short)dfVoltage);
                    }
                    else
                    {
                        f2253instrument.Driver.TurnBatteryOff();
                    }
                }
                else
                {
                    // Every other instrument gets one command object. BatteryOn is set for any
                    // non-zero value, and the amplitude goes into either the variable field or the
                    // fixed-level field, depending on whether a variable battery is present.
                    bool bProtestVariableBatteryPresent = m_oInstrument.IsVariableBatteryPresent();

                    ProtestSetBatteryVoltage protestCmd = new ProtestSetBatteryVoltage();
                    protestCmd.VariableBatteryAvailable = bProtestVariableBatteryPresent;
                    protestCmd.BatteryOn = dfVoltage != 0;
                    if (bProtestVariableBatteryPresent)
                    {
                        // The variable amplitude is sent in hundredths of the given voltage: 125.0
                        // becomes 12500. Math.Round uses banker's rounding, so 0.125 gives 12
                        // rather than 13.
                        protestCmd.VariableBatteryAmplitude = (ushort)Math.Round(dfVoltage * 100);
                    }
                    else
                    {
                        // Without a variable battery, the voltage is mapped to one of the fixed
                        // battery levels by BatteryVoltageToEnum.
                        protestCmd.BatteryAmplitude = FInstrument6000.BatteryVoltageToEnum(dfVoltage);
                    }

                    protestCmd.Execute(m_oInstrument.Channel);

                    // Only an instrument opened by this call is disposed. One the dispatcher
                    // already held stays open for its owner.
                    if (!bDispatcherHasInstrument)
                    {
                        StopInstrument();
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception is logged at debug level and reported as false. Listeners are told
                // the battery is off at zero volts.
                s_oLog.Debug("f6dispatcher exception: setting battery to " + dfVoltage + "  problem: ", exc);
                OnBatteryStatusChanged(0, false);
                return false;
            }

            // On success the event carries the requested voltage, but it reports the battery as on
            // only for voltages above zero.
            OnBatteryStatusChanged(dfVoltage, dfVoltage > 0);
            return true;
        }

        /// <summary>
        /// Sends zero volts, which turns the battery off and raises BatteryStatusChanged again.
        /// </summary>
        public bool RefreshBatteryAfterException() => SetBatteryVoltage(0);

        /// <summary>
        /// Invokes the handlers synchronously on the caller's thread. With no subscribers it does
        /// nothing.
        /// </summary>
        public void OnBatteryStatusChanged(double dfVoltage, bool bBatteryOn)
        {
            if (BatteryStatusChanged != null)
            {
                BatteryStatusChanged.Invoke(this, new BatteryEventArgs(dfVoltage, bBatteryOn));
            }
        }

        public void FireTestPointsSortChanged(F6LeafControlBase oSender, ESortableGrid eGridType)
        {
            TestPointsSortChanged?.Invoke(oSender, eGridType);
        }

        /// <summary>
        /// Opens the instrument with reset allowed and disposes it after the read. When no
        /// instrument can be verified, the ref arguments keep the values the caller passed in.
        /// </summary>
        public void GetIP(ref string sIP, ref string sMask, ref string sGateway)
        {
            if (InitializeInstrument(true))
            {
                m_oInstrument.GetIP(ref sIP, ref sMask, ref sGateway);
                StopInstrument();
            }
        }

        /// <summary>
        /// Returns true once the command has been handed to the instrument, and false only when no
        /// verified instrument could be obtained.
        /// </summary>
        public bool SetIP(string sIP, string sMask, string sGateway)
        {
            if (InitializeInstrument(true))
            {
                m_oInstrument.SetIP(sIP, sMask, sGateway);
                StopInstrument();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Shorthand for a call outside a test run that fails on a version mismatch and asks for no
        /// slave.
        /// </summary>
        public bool InitializeInstrument(bool bAllowReset)
        {
            return InitializeInstrument(bAllowReset, true, false, false);
        }

        /// <summary>
        /// A slave is requested only when a test is running and one is needed. m_oInstrument is
        /// overwritten on every call, even with null, so a failed call drops any earlier reference.
        /// During a run the panel must also report a connection: otherwise the result is false even
        /// though the verified instrument stays stored.
        /// </summary>
        public bool InitializeInstrument(bool bAllowReset, bool bFailOnVersionMismatch, bool bRunningTest, bool bNeedsSlave)
        {
            m_oInstrument = InstrumentPanel.GetVerifiedInstrument(bAllowReset, bFailOnVersionMismatch, bRunningTest && bNeedsSlave);
            if (bRunningTest && !InstrumentPanel.IsConnected)
            {
                return false;
            }
            return (m_oInstrument != null);
        }

        /// <summary>
        /// True only when the test is a ControlPanelStep that is connected by itself rather than
        /// through the dispatcher's instrument.
        /// </summary>
        public bool IsStandaloneCPTestConnected()
        {
            var cpTest = Test as ControlPanelStep;
            return (cpTest != null && cpTest.IsConnected && !cpTest.IsUsingDispatcherInstrument);
        }

        /// <summary>
        /// Disposes the instrument but keeps the reference, so the object must not be used again
        /// until InitializeInstrument assigns a new one.
        /// </summary>
        public void StopInstrument()
        {
            if (m_oInstrument != null)
            {
                m_oInstrument.Dispose();
            }
        }

        public void HandleInstrumentFailure()
        {
            InstrumentPanel.HandleInstrumentFailure();
        }

        /// <summary>
        /// Builds an empty COMTRADE object with one sample-rate section that runs from the start to
        /// iSampleCount at dSampleRate. The header is initialised with the truncated nominal
        /// frequency, and only then is the rate section added.
        /// </summary>
        private Comtrade MakeComtrade(double dSampleRate, int iSampleCount)
        {
            var oComtrade = new Comtrade();
            var oHeader = oComtrade.ComtradeHeader;
            ComtradeSampleRate oComtradeSampleRate = new ComtradeSampleRate();
            oComtradeSampleRate.RateMultiplier = 1;
            oComtradeSampleRate.EndSample = iSampleCount;
            oComtradeSampleRate.ParentHeader = oHeader;
            oComtradeSampleRate.Rate = dSampleRate;
            oComtrade.InitHeader((int)RelayNominalFrequency);
            oHeader.ComtradeSampleRates.Add(oComtradeSampleRate);
            return oComtrade;
        }

        public void SaveRecordingAsComtrade(RunnableTestBase oTest, string sFile, string sTargetFolder)
        {
            // Rate and count come from the recording model, evaluated at the test's instrument
            // sample rate. The same UTC last-run time is used for the first sample and for the
            // trigger, so the trigger sits at the start of the file.
            double dSampleRate = oTest.RecordingModel.GetSampleRate(oTest.InstrumentSampleRate);
            int iSampleCount = oTest.RecordingModel.GetSampleCount(oTest.InstrumentSampleRate);

            var oComtrade = MakeComtrade(dSampleRate, iSampleCount);
            oComtrade.ComtradeHeader.FirstSampleDateTime = oTest.TimestampLastRun_utc;
            oComtrade.ComtradeHeader.TriggerDateTime = oTest.TimestampLastRun_utc;

            MakeAnalogRecordingComtradeChannels(oComtrade, oTest);
            MakeDigitalRecordingComtradeChannels(oComtrade, oTest);
            SaveAsComtrade(oComtrade, sFile, sTargetFolder);
        }

        /// <summary>
        /// The recording of a test that is no runnable step (a TransWin test), taken at its
        /// recording model's instrument rate.
        /// </summary>
        public void SaveRecordingAsComtrade(TestBase oTest, string sFile, string sTargetFolder)
        {
            RecordingModel oRecording = oTest.RecordingModel;
            // The count is the recording's own SampleCount. The last-run time is converted to UTC,
            // and a value whose kind is unspecified is treated as local time by ToUniversalTime.
            var oComtrade = MakeComtrade(oRecording.GetSampleRate(oRecording.InstrumentSampleRate), oRecording.SampleCount);
            // a TransWin run keeps no test-run record (TimestampLastRun_utc stays unset); it sets the time it started
            oComtrade.ComtradeHeader.FirstSampleDateTime = oTest.TimestampLastRun.ToUniversalTime();
            oComtrade.ComtradeHeader.TriggerDateTime = oTest.TimestampLastRun.ToUniversalTime();

            MakeAnalogRecordingComtradeChannels(oComtrade, oTest);
            MakeDigitalRecordingComtradeChannels(oComtrade, oTest);
            SaveAsComtrade(oComtrade, sFile, sTargetFolder);
        }

        public void SaveSSimulPlanAsComtrade(IStateSimulationTest oTest, string sFile, string sTargetFolder)
        {
            // The sample period of 100 is passed both to SampleCount and to the channel fillers,
            // while the header rate is fixed at 10000. No timestamps are set, so the header keeps
            // whatever the new Comtrade object starts with.
            int iSamplePeriod = (int)Math.Round(100.0);
            int iSampleCount = oTest.SampleCount(iSamplePeriod);

            var oComtrade = MakeComtrade(10000.0, iSampleCount);

            MakeAnalogPlanComtradeChannels(oComtrade, oTest, iSamplePeriod);
            MakeDigitalPlanComtradeChannels(oComtrade, oTest, iSamplePeriod);
            SaveAsComtrade(oComtrade, sFile, sTargetFolder);
        }

        public void SavePlaybackAsComtrade(PlaybackTestBase oTest, string sFile, string sTargetFolder)
        {
            // Writes analog channels only, at the same fixed header rate, with one sample per
            // value of the test's SampleCount.
            int iSampleCount = oTest.SampleCount;

            var oComtrade = MakeComtrade(10000.0, iSampleCount);
            MakeAnalogPlanComtradeChannels(oComtrade, oTest);
            SaveAsComtrade(oComtrade, sFile, sTargetFolder);
        }

        public void SaveAsComtradeWithGeneratedSignals(IPlaybackTest oTest, string sFile, string sTargetFolder)
        {
            // Works on the test's own Comtrade object. The header is re-initialised with the
            // nominal frequency, the original analog channel count is remembered, and the
            // generated channels are appended for the save. They are then removed from that count
            // onwards, which restores the channel list. This removal also runs when the user
            // cancels the dialog, because SaveAsComtrade simply returns in that case.
            Comtrade oComtrade = oTest.Comtrade;
            oComtrade.InitHeader((int)RelayNominalFrequency);
            int iAnalogChannelCount = oComtrade.AnalogChannels.Count;
            AddGeneratedSignalsToComtrade(oTest.Comtrade, oTest);
            SaveAsComtrade(oComtrade, sFile, sTargetFolder);
            oComtrade.AnalogChannels.RemoveRange(iAnalogChannelCount, (oComtrade.AnalogChannels.Count - iAnalogChannelCount));
        }

        public void AddGeneratedSignalsToComtrade(Comtrade oComtrade, IPlaybackTest oTest)
        {
            // The header's maximum sample rate, truncated to uint, is the argument for
            // GenerateAllSignals. A non-null reply is an error text shown to the user, after which
            // no generated channels are added, but the caller still goes on to save.
            uint iSamplingPeriod = (uint)oComtrade.ComtradeHeader.MaxSampleRate;
            var sResponse = oTest.GenerateAllSignals(iSamplingPeriod);
            if (sResponse != null)
            {
                System.Windows.Forms.MessageBox.Show(sResponse);
                return;
            }
            // Swing channels go in first and only while swing is active, then every generated
            // signal, which fixes the channel order in the file.
            if (oTest.SignalGenerator.SwingActive)
            {
                foreach (var oSwingChannel in oTest.SignalGenerator.SwingChannels)
                {
                    AddGeneratedSignalToComtrade(oComtrade, oSwingChannel);
                }
            }
            foreach (var oGeneratedSignal in oTest.SignalGenerator.GeneratedSignals)
            {
                AddGeneratedSignalToComtrade(oComtrade, oGeneratedSignal);
            }
        }

        private void AddGeneratedSignalToComtrade(Comtrade oComtrade, SignalChannel oSignal)
        {
            EUnits units = oSignal.IsVoltage ? EUnits.V : EUnits.A;
            string sUnitsLabel = oSignal.IsVoltage ? "V" : "A";
            // The channel ID also serves as the label, because a signal channel provides no
            // separate label here.
            var channel = MakeAnalogChannel(oSignal.ChannelID, oSignal.ChannelID, units, sUnitsLabel);

            // The scale maps TestMaximum onto int.MaxValue. With a TestMaximum of 100 the scale is
            // about 4.66e-8, and a sample of 50 becomes about 1073741824. Samples larger in
            // magnitude than TestMaximum fall outside the int range. The sample range stays at the
            // Int16 defaults set by MakeAnalogChannel.
            channel.Scale = oSignal.TestMaximum / int.MaxValue;
            // convert analog double data to integer samples with scaling
            double[] adfData = oSignal.Data;
            int iLength = adfData.Length;
            channel.Data = new int[iLength];
            double dfScale = channel.Scale;
            for (int i = 0; i < iLength; i++)
            {
                channel.Data[i] = (int)Math.Round(adfData[i] / dfScale);
            }
            oComtrade.AnalogChannels.Add(channel);
        }

        /// <summary>
        /// The dialog's own overwrite prompt is off, because existence is checked below on both
        /// files of the pair. Cancelling the dialog returns without writing anything.
        /// </summary>
        public void SaveAsComtrade(Comtrade oComtrade, string sFile, string sTargetFolder)
        {
            SaveFileDialog oDialog = new SaveFileDialog();
            oDialog.AddExtension = true;
            oDialog.Filter = SR.FileFilterComtrade;
            oDialog.AddExtension = false;
            oDialog.DefaultExt = ".cfg";
            oDialog.CheckPathExists = true;
            oDialog.ValidateNames = true;
            oDialog.OverwritePrompt = false;

            oDialog.FileName = sFile;
            oDialog.InitialDirectory = sTargetFolder;
            oDialog.RestoreDirectory = false;
            if (oDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // ChangeExtension replaces whatever extension the user typed, so "fault.txt" gives
            // fault.DAT and fault.cfg.
            string sPathDat = Path.ChangeExtension(oDialog.FileName, ".DAT");
            string sPathCfg = Path.ChangeExtension(oDialog.FileName, ".cfg");
            // One replace prompt covers both files, and any answer other than Yes aborts before
            // either file is touched.
            if (File.Exists(sPathDat) || File.Exists(sPathCfg))
            {
                string sMessage = SR.Disp_ComtradeFileExistsReplace(oDialog.FileName);
                DialogResult eResult = MessageBox.Show(m_oMainForm, sMessage, SharedLocalizedStrings.SR.SaveAs, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (eResult != DialogResult.Yes)
                {
                    return;
                }
            }
            // The data file is written before the configuration file, and both use the ASCII
            // format.
            Cursor.Current = Cursors.WaitCursor;
            ComtradeDataFileIO.ComtradeDataSave(sPathDat, oComtrade, EComtradeDatFormat.AsciiFormat);
            ComtradeCfgFileIO.ComtradeCfgSave(sPathCfg, oComtrade, EComtradeDatFormat.AsciiFormat);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Marks the library as having unsaved changes, so QuerySaveCharacteristics prompts before
        /// the next open.
        /// </summary>
        public void NotifyCharacteristicsModelChanged(bool bResyncActivePanel)
        {
            CharacteristicNeedsSave = true;
            NotifyModelResync(bResyncActivePanel);
        }

        /// <summary>
        /// The dialog starts in the folder of the preference path, or in the default path's folder
        /// when the preference is blank. The method returns true whenever the user picks a file,
        /// without passing on what OpenCharacteristics returned.
        /// </summary>
        public bool QueryOpenPathCharacteristics()
        {
            using (OpenFileDialog oDialog = new OpenFileDialog())
            {
                oDialog.AddExtension = true;
                oDialog.Filter = SR.Dispatcher_CharXmlFilter;
                oDialog.CheckFileExists = true;
                oDialog.Multiselect = false;
                oDialog.RestoreDirectory = true;
                oDialog.InitialDirectory = String.IsNullOrWhiteSpace(F6DescriptorBase.SessionF6Preferences.CharacteristicsPath) ?
                    Path.GetDirectoryName(DefaultCharacteristicsPath) :
                    Path.GetDirectoryName(F6DescriptorBase.SessionF6Preferences.CharacteristicsPath);

                DialogResult oResult = oDialog.ShowDialog(MainForm);
                if (oResult == DialogResult.OK)
                {
                    OpenCharacteristics(MainForm, oDialog.FileName);
                    return true;
                }

                return false;
            }           
        }

        /// <summary>
        /// Unsaved changes are offered for saving, with Cancel allowed. Cancel aborts the open and
        /// keeps the current library, Yes saves before loading, and No discards the changes.
        /// </summary>
        public bool OpenCharacteristics(Form oOwner, string sPath)
        {
            if (QuerySaveCharacteristics(true) == DialogResult.Cancel)
            {
                return false;
            }

            return BasicOpenCharacteristics(oOwner, sPath);
        }

        // Opens a characteristics document. When failures occur, it can return
        // failure and revert to the user's characteristics path from preferences,
        // or revert to an empty characteristics library.
        public static bool BasicOpenCharacteristics(Control oOwner, string sPath)
        {
            // bPrevious is set only for a null path, which asks for the preference path. An empty
            // or blank string also falls back to the preference path, but a Cancel then does not
            // return false.
            bool bPrevious = false;
            if (sPath == null)
            {
                bPrevious = true;
            }
            if (string.IsNullOrWhiteSpace(sPath))
            {
                sPath = F6DescriptorBase.SessionF6Preferences.CharacteristicsPath;
            }

            // A path that is named but missing brings up a prompt. OK switches to
            // DefaultCharacteristicsPath, while Cancel returns false for a null request and
            // otherwise falls back to the preference path.
            if (!String.IsNullOrWhiteSpace(sPath) && !File.Exists(sPath))
            {
                string sMessage = SR.CharacteristicPrevNoFound(sPath);
                if (DialogResult.Cancel == MessageBox.Show(oOwner, sMessage, SR.CharacteristicsTitle,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                {
                    if (bPrevious)
                    {
                        return false;
                    }

                    // revert to user's settings
                    sPath = F6DescriptorBase.SessionF6Preferences.CharacteristicsPath;
                }
                else
                {
                    sPath = DefaultCharacteristicsPath;
                }
            }

            // Fallback chain when there is still no existing file: the default path, then
            // Characteristics.xml in the same folder, then the default file name under a defaults
            // folder beside the executable. That last candidate is not checked here but in the try
            // block below.
            if (String.IsNullOrWhiteSpace(sPath) || !File.Exists(sPath))
            {
                sPath = DefaultCharacteristicsPath;
                if (!File.Exists(sPath))
                {
                    // this "Characteristics.xml" is a compatibility legacy issue in early F6 versions
                    sPath = Path.Combine(Path.GetDirectoryName(sPath), "Characteristics.xml");
                    if (!File.Exists(sPath))
                    {
                        // this is a true mistake, no install with a good build should be like this!
                        sPath = Path.GetDirectoryName(Application.ExecutablePath);
                        sPath = Path.Combine(sPath, Path.Combine("defaults", Path.GetFileName(DefaultCharacteristicsPath)));
                    }
                }
            }

            try
            {
                // The library is replaced only after Deserialize succeeds, and
                // PostProcessDeserialization has to run on it before anything else uses it.
                XmlSerializer oXmlSerializer = XmlSerializerHelper.GetXmlSerializer(typeof(CharacteristicLibrary));
                if (File.Exists(sPath))
                {
                    using (var oFileStream = File.OpenRead(sPath))
                    {
                        DeviceFunctionBase.CharacteristicsLibrary = (CharacteristicLibrary)oXmlSerializer.Deserialize(oFileStream);
                        DeviceFunctionBase.CharacteristicsLibrary.PostProcessDeserialization();
                    }
                }
                else
                {
                    // The file was not found. For a null request, Cancel returns false without
                    // touching the library, but the finally block still runs, so the preference is
                    // set to this missing path before returning. In every other case an empty
                    // library is installed and the path is cleared.
                    string sMessage = SR.CharacteristicBinNoFound(sPath);
                    if (DialogResult.Cancel == MessageBox.Show(oOwner, sMessage, SR.CharacteristicsTitle,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Warning))
                    {
                        if (bPrevious)
                        {
                            return false;
                        }
                    }

                    // null library may cause other problems, so just initialize empty
                    DeviceFunctionBase.CharacteristicsLibrary = new CharacteristicLibrary();
                    sPath = string.Empty;
                }
            }
            catch (Exception oException)
            {
                // A read failure shows the exception text. If Deserialize itself threw, the
                // previous library is still in place. A null request then gets an empty library
                // and a blank path, and any other request reverts to the preference path.
                MessageBox.Show(oOwner, oException.Message, SR.CharacteristicReadError, MessageBoxButtons.OK, MessageBoxIcon.Error);

                if (bPrevious)
                {
                    // null library may cause other problems, so just initialize empty
                    DeviceFunctionBase.CharacteristicsLibrary = new CharacteristicLibrary();
                    sPath = string.Empty;
                }
                else
                {
                    // revert to previous path
                    sPath = F6DescriptorBase.SessionF6Preferences.CharacteristicsPath;
                }
            }
            finally
            {
                // Runs on every outcome, including the early return in the try block, so the
                // preference path always ends up as the last value of sPath.
                F6DescriptorBase.SessionF6Preferences.CharacteristicsPath = sPath;
            }

            // The path is saved only when control reaches this point. True is returned even when
            // an empty library was installed.
            F6DescriptorBase.SessionF6Preferences.SaveCharacteristicsPath();
            return true;
        }

        /// <summary>
        /// Forces the save dialog when asked to, when there is no usable preference path, when that
        /// file no longer exists, or when it lies under the executable's folder. A path under the
        /// executable's folder, such as the defaults fallback, is therefore never written in place.
        /// A cancelled dialog aborts the save.
        /// </summary>
        public void SaveCharacteristic(bool bForceSaveAs)
        {
            string sPath = String.IsNullOrWhiteSpace(F6DescriptorBase.SessionF6Preferences.CharacteristicsPath) ?
                null : F6DescriptorBase.SessionF6Preferences.CharacteristicsPath;
            if (bForceSaveAs || sPath == null || !File.Exists(sPath) || sPath.StartsWith(Path.GetDirectoryName(Application.ExecutablePath)))
            {                
                sPath = QuerySaveCharacteristicsPath();
                if (sPath == null)
                {
                    return;
                }
            }

            try
            {
                XmlSerializer oXmlSerializer = XmlSerializerHelper.GetXmlSerializer(typeof(CharacteristicLibrary));
                // FileMode.Create replaces any existing file. The unsaved flag is cleared only
                // after Serialize returns, and the preference path is updated in memory to the new
                // path without calling SaveCharacteristicsPath. On an exception the error is shown
                // and the flag stays set.
                using (FileStream oFileStream = new FileStream(sPath, FileMode.Create))
                {
                    oXmlSerializer.Serialize(oFileStream, DeviceFunctionBase.CharacteristicsLibrary);
                    CharacteristicNeedsSave = false;

                    if (sPath != F6DescriptorBase.SessionF6Preferences.CharacteristicsPath)
                    {
                        F6DescriptorBase.SessionF6Preferences.CharacteristicsPath = sPath;
                    }
                }
            }
            catch (Exception oException)
            {
                MessageBox.Show(MainForm, oException.Message, SR.CharacteristicSaveError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Asks the user to confirm saving the characteristics if they have unsaved changes.
        /// </summary>
        /// <returns>
        /// Returns Yes if the user selects the provided action.
        /// Returns No if the user declines or no save is needed.
        /// Returns Cancel if the user selects cancel.
        /// </returns>
        public DialogResult QuerySaveCharacteristics(bool bAllowCancel)
        {
            // Returns No without a prompt when nothing is unsaved. After Yes, a failed save still
            // returns Yes and leaves the flag set. No clears the flag so later checks stay quiet,
            // and Cancel leaves it untouched.
            if (!CharacteristicNeedsSave)
            {
                return DialogResult.No;
            }

            string sMessage = SR.SaveCharConfirmDialogMessage(F6DescriptorBase.SessionF6Preferences.CharacteristicsPath);
            DialogResult oResult = MessageBox.Show(MainForm, sMessage, SR.CharacteristicsTitle, bAllowCancel ? MessageBoxButtons.YesNoCancel : MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (DialogResult.Yes == oResult)
            {
                SaveCharacteristic(false);
            }
            else if (DialogResult.No == oResult)
            {
                CharacteristicNeedsSave = false;
            }

            return oResult;
        }

        // queries save path for a new, unsaved characteristics file
        private string QuerySaveCharacteristicsPath()
        {
            // Starts in the default folder when the preference path is blank or under the
            // executable's folder. The suggested name is a stem, an underscore and today's date in
            // yyyy-MMM-dd form, with the month abbreviation taken from the current culture. Null
            // means the user cancelled.
            using (SaveFileDialog oDialog = new SaveFileDialog())
            {
                string sPath = F6DescriptorBase.SessionF6Preferences.CharacteristicsPath;
                if (String.IsNullOrWhiteSpace(sPath) || sPath.StartsWith(Path.GetDirectoryName(Application.ExecutablePath)))
                {
                    sPath = DefaultCharacteristicsPath;
                }
                oDialog.AddExtension = true;
                oDialog.Filter = SR.Dispatcher_CharXmlFilter;
                oDialog.InitialDirectory = Path.GetDirectoryName(sPath);
                oDialog.FileName = SR.Disp_CharacteristicsFileStem + "_" + DateTime.Now.ToString("yyyy-MMM-dd");
                oDialog.CheckPathExists = true;
                oDialog.ValidateNames = true;
                oDialog.RestoreDirectory = true;
                DialogResult oResult = oDialog.ShowDialog(MainForm);
                if (oResult == DialogResult.OK)
                {
                    return oDialog.FileName;
                }
            }
            return null;
        }

        //send in true if checking the tree or false if checking the grids
        //at this time we don't know the user wants to run a playback test
        //but when we simulate a test we do
        public bool HasPlottableTestPlanSignals(bool bCheckSelectedHistory)
        {
            // The checks run in this order and stop at the first true result. The last one always
            // returns false.
            return HasPlottablePlaybackTestPlanSignals(bCheckSelectedHistory) ||
                    HasPlottableSSimTestPlanSignals(bCheckSelectedHistory) ||
                    HasPlottableGRTTestPlanSignals(bCheckSelectedHistory);
        }

        /// <summary>
        /// Looks at the selected history run's test when bCheckSelectedHistory is set and at the
        /// current test otherwise, and needs a recording model that has results.
        /// </summary>
        public bool HasPlottableRecordedSignals(bool bCheckSelectedHistory)
        {
            if (bCheckSelectedHistory && !HasHistoryTest)
            {
                return false;
            }

            var oTest = bCheckSelectedHistory ? m_oSelectedHistoryTestRun.TestConditions.Test : Test;
            return (oTest != null && oTest.RecordingModel != null && oTest.RecordingModel.HasResults);
        }

        private bool HasPlottablePlaybackTestPlanSignals(bool bCheckSelectedHistory)
        {
            if (bCheckSelectedHistory && !HasHistoryTest)
            {
                return false;
            }

            var oTest = bCheckSelectedHistory ? m_oSelectedHistoryTestRun.TestConditions.Test : Test;

            // A transient playback test can be plotted when it has a COMTRADE channel, a generated
            // signal or active swing. A power-model playback test needs results, a harmonics test
            // always can, and any other type cannot.
            if (oTest is TransientPlaybackTest)
            {
                TransientPlaybackTest oPlaybackTest = (TransientPlaybackTest)oTest;
                return (oPlaybackTest.Comtrade.Channels.Count > 0 || oPlaybackTest.SignalGenerator.GeneratedSignals.Count > 0 || oPlaybackTest.SignalGenerator.SwingActive);
            }
            else if (oTest is PowerModelPlaybackTest)
            {
                return ((PowerModelPlaybackTest)oTest).PowerModelResults != null;
            }
            else if (oTest is HarmonicsTest)
            {
                return true;
            }
            return false;
        }

        private bool HasPlottableSSimTestPlanSignals(bool bCheckSelectedHistory)
        {
            if (bCheckSelectedHistory && !HasHistoryTest)
            {
                return false;
            }

            // The as cast yields null for any other test type, which gives false. A state
            // simulation test needs at least one source or one default wired output.
            var oTest = (bCheckSelectedHistory ? m_oSelectedHistoryTestRun.TestConditions.Test : Test) as StateSimulationTest;
            return oTest != null && (oTest.Sources.Count > 0 || oTest.DefaultWiredOutputs.Count > 0);
        }

        private bool HasPlottableGRTTestPlanSignals(bool bCheckSelectedHistory)
        {
            return false;
        }

        /// <summary>
        /// For each source, FillSourceSignalData returns the samples and reports a scale and two
        /// bound values. The bounds are divided by the scale and rounded outwards so the sample
        /// range encloses them: bounds of -1.005 and 1.005 with scale 0.01 give -101 and 101.
        /// </summary>
        private void MakeAnalogPlanComtradeChannels(Comtrade oComtrade, IStateSimulationTest oTest, int iSamplePeriod)
        {
            foreach (var oSource in oTest.Sources)
            {
                var oChannel = MakeAnalogChannel(oSource);

                double dfScale, dfSampleRateMin, dfSampleRateMax;
                oChannel.Data = oTest.FillSourceSignalData(oSource, iSamplePeriod, out dfScale, out dfSampleRateMin, out dfSampleRateMax);
                oChannel.SampleRangeMinimum = (int)Math.Floor(dfSampleRateMin / dfScale);
                oChannel.SampleRangeMaximum = (int)Math.Ceiling(dfSampleRateMax / dfScale);
                oChannel.Scale = dfScale;
                oComtrade.AnalogChannels.Add(oChannel);
            }
        }

        /// <summary>
        /// PrepareWaveforms has to run before any provider is read. Each 16-bit test value is
        /// copied as it is, and the real minimum and maximum replace the default full range. The
        /// scale maps Int16.MaxValue onto TestMaximum, so with 200 a value of 16384 stands for
        /// about 100. With zero samples the range is left inverted, at 32767 to -32768.
        /// </summary>
        private void MakeAnalogPlanComtradeChannels(Comtrade oComtrade, PlaybackTestBase oTest)
        {
            oTest.PrepareWaveforms();
            foreach (var oSource in oTest.Sources)
            {
                var oWaveformProvider = oSource.WaveformProvider;
                var oChannel = MakeAnalogChannel(oSource);
                short sMinimum = Int16.MaxValue;
                short sMaximum = Int16.MinValue;
                double dfScale = oWaveformProvider.TestMaximum / Int16.MaxValue;
                oChannel.Data = new int[oTest.SampleCount];
                for (int i = 0; i < oTest.SampleCount; i++)
                {
                    short sValue = oWaveformProvider.GetTestValue(i);
                    oChannel.Data[i] = sValue;
                    if (sValue < sMinimum)
                    {
                        sMinimum = sValue;
                    }
                    if (sValue > sMaximum)
                    {
                        sMaximum = sValue;
                    }
                }
                oChannel.SampleRangeMinimum = sMinimum;
                oChannel.SampleRangeMaximum = sMaximum;
                oChannel.Scale = dfScale;
                oComtrade.AnalogChannels.Add(oChannel);
            }
        }

        /// <summary>
        /// Every default wired output becomes a digital channel whose normal state is zero, and any
        /// non-zero sample is written as set.
        /// </summary>
        private void MakeDigitalPlanComtradeChannels(Comtrade oComtrade, IStateSimulationTest oTest, int iSamplePeriod)
        {
            foreach (var oWiredOutput in oTest.DefaultWiredOutputs)
            {
                var channel = MakeDigitalChannel(oWiredOutput.ChannelID, oWiredOutput.Label);
                channel.NormalState = ENormalState.Zero;
                int[] aiSignalData = oTest.FillOutputSignalData(oWiredOutput, iSamplePeriod);
                bool[] aiData = new bool[aiSignalData.Length];
                for (int i = 0; i < aiSignalData.Length; i++)
                {
                    aiData[i] = aiSignalData[i] != 0;
                }
                channel.Data = aiData;
                oComtrade.DigitalChannels.Add(channel);
            }
        }

        /// <summary>
        /// Only sources with recording data are written. The scale starts at the source's recording
        /// scale; when the waveform comes from an AnalogChannel it is multiplied by that channel's
        /// test scaling, and that channel's primary and secondary ratio are copied.
        /// </summary>
        private void MakeAnalogRecordingComtradeChannels(Comtrade oComtrade, TestBase oTest)
        {
            foreach (var oSource in oTest.Sources)
            {
                if (oSource.HasRecordingData)
                {
                    var oChannel = MakeAnalogChannel(oSource);
                    oChannel.Scale = oSource.RecordingScale;
                    if(oSource.WaveformProvider is AnalogChannel)
                    {
                        AnalogChannel oSrcChannel = oSource.WaveformProvider as AnalogChannel;
                        if(oSrcChannel != null)
                        {
                            oChannel.Scale *= oSrcChannel.TestScaling;
                            oChannel.Primary = oSrcChannel.Primary;
                            oChannel.Secondary = oSrcChannel.Secondary;
                        }
                    }
                    oChannel.Data = oSource.Results;
                    oComtrade.AnalogChannels.Add(oChannel);
                }
            }

            // Analog wired inputs get their units parsed from the input's unit text, the probe's
            // scale and offset, the channel ratio and the primary or secondary flag, so readers
            // can rebuild real values.
            foreach (var oWiredInput in oTest.WiredInputs)
            {
                if (oWiredInput.HasAnalogRecordingData)
                {
                    var oChannel = MakeAnalogChannel(oWiredInput.ChannelID, oWiredInput.Label, ComtradeCfgFileIO.ProcessUnits(oWiredInput.Units), oWiredInput.Units);
                    double dfScale, dfOffset;
                    oWiredInput.GetProbeScaleAndOffset(out dfScale, out dfOffset);
                    oChannel.Scale = dfScale;
                    oChannel.Offset = dfOffset;
                    oChannel.Primary = oWiredInput.ChannelRatio.Primary;
                    oChannel.Secondary = oWiredInput.ChannelRatio.Secondary;
                    oChannel.ChannelPS = oWiredInput.ChannelPS;
                    oChannel.Data = oWiredInput.AnalogResults;
                    oComtrade.AnalogChannels.Add(oChannel);
                }
            }
        }

        /// <summary>
        /// Digital channels take the input's ID with "Digital" appended, so an input recorded both
        /// ways keeps distinct IDs: IN1 and IN1Digital.
        /// </summary>
        private void MakeDigitalRecordingComtradeChannels(Comtrade oComtrade, TestBase oTest)
        {
            foreach (var oWiredInput in oTest.WiredInputs)
            {
                if (oWiredInput.HasDigitalRecordingData)
                {
                    string sChannelID = oWiredInput.ChannelID + "Digital";
                    var channel = MakeDigitalChannel(sChannelID, oWiredInput.Label);

                    channel.NormalState = oWiredInput.NormalDigitalState;
                    channel.Data = oWiredInput.DigitalResults;
                    oComtrade.DigitalChannels.Add(channel);
                }
            }
        }

        /// <summary>
        /// Any kind of current source is labelled in amperes, and every other source in volts.
        /// </summary>
        private AnalogChannel MakeAnalogChannel(Source oSource)
        {
            EUnits units = oSource.IsAnyCurrentSource ? EUnits.A : EUnits.V;
            string sUnitsLabel = oSource.IsAnyCurrentSource ? "A" : "V";
            return MakeAnalogChannel(oSource.ChannelID, oSource.Label, units, sUnitsLabel);
        }

        /// <summary>
        /// Supplies neutral defaults: the label falls back to the ID when it is empty, the ratio is
        /// 1:1, offset and skew are zero, the range is the full Int16 span, and values are
        /// secondary. Callers then overwrite the fields they know.
        /// </summary>
        private AnalogChannel MakeAnalogChannel(string sChannelID, string sLabel, EUnits eUnits, string sUnitsLabel)
        {
            return new AnalogChannel()
            {
                ChannelID = sChannelID,
                Label = string.IsNullOrEmpty(sLabel) ? sChannelID : sLabel,
                ChannelPhase = string.Empty,
                CircuitComponent = string.Empty,
                Units = eUnits,
                UnitsLabel = sUnitsLabel,
                Primary = 1.0,
                Secondary = 1.0,
                Offset = 0.0,
                Skew = 0.0,
                SampleRangeMinimum = Int16.MinValue,
                SampleRangeMaximum = Int16.MaxValue,
                ChannelPS = EChannelPS.Secondary
            };
        }

        private DigitalChannel MakeDigitalChannel(string sChannelID, string sLabel)
        {
            return new DigitalChannel()
            {
                ChannelID = sChannelID,
                Label = string.IsNullOrEmpty(sLabel) ? sChannelID : sLabel,
                ChannelPhase = string.Empty,
                CircuitComponent = string.Empty
            };
        }

        /// <summary>
        /// Returns an empty array when no instrument is found or the query throws, and names of
        /// zero length are skipped. A failure also calls HandleInstrumentFailure, and the finally
        /// block stops the instrument and restores the cursor once an instrument was opened.
        /// </summary>
        public string[] GetRecordingSources()
        {
            List<string> oSources = new List<string>();
            MainForm.Cursor = Cursors.WaitCursor;
            if (!InitializeInstrument(false))
            {
                MessageBox.Show(SR.NoInstrumentFound, SR.InstrumentError);
            }
            else
            {
                try
                {
                    AIMGetSourceInfo oSourceInfo = new AIMGetSourceInfo();
                    oSourceInfo.Execute(m_oInstrument.Channel);
                    foreach (AIMSourceInfo oSource in oSourceInfo.SourceInformation)
                    {
                        if (oSource.Name.Length > 0)
                        {
                            oSources.Add(oSource.Name);
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, SR.InstrumentError);
                    HandleInstrumentFailure();
                }
                finally
                {
                    StopInstrument();
                    MainForm.Cursor = Cursors.Default;
                }
            }
            return oSources.ToArray();
        }
        #endregion

        #region Settings Import


        /// <summary>
        /// Read a file and build a SettingsDescriptor
        /// </summary>
        /// <param name="ixTargetSettingsGroup">Group number where we will insert ourselves</param>
        public SettingsSnapshot ReadSettingsToSnapshot(SettingsImportOptionsDialog oOptions, int ixTargetSettingsGroup, string sSettingsFile)
        {
            // Builds into a fresh Relay, so the live relay is never changed. Any exception shows
            // one message and leaves the result null.
            SettingsSnapshot oSnap = null;
            try
            {
                Relay oTempRelay = new Relay();
                // The whole file is read, and every control character other than CR, LF and tab is
                // removed before parsing, so stray control bytes cannot split or corrupt fields.
                TextFieldParser oTextFieldParser = new TextFieldParser(new StringReader(new string(File.ReadAllText(sSettingsFile).Where(c => c == '\r' || c == '\t' || c == '\n' || !Char.IsControl(c)).ToArray())));
                var importDescriptor = oOptions.ImportOptionsInfo;
                oTextFieldParser.TextFieldType = importDescriptor.IsDelimitedFile ? FieldType.Delimited : FieldType.FixedWidth;
                // Spaces are removed from the comment tokens in place in the options' own array,
                // so later reads of those options see the stripped tokens.
                if (importDescriptor.IgnoreComments && importDescriptor.CommentTokens.Length > 0)
                {
                    for (int i=0; i<importDescriptor.CommentTokens.Length;i++)
                    {
                        importDescriptor.CommentTokens[i] = importDescriptor.CommentTokens[i].Replace(" ", string.Empty);
                    }
                    oTextFieldParser.CommentTokens = importDescriptor.CommentTokens;
                }

                if (importDescriptor.IsDelimitedFile)
                {
                    // Exactly one delimiter string is used. Whitespace trimming is turned off when
                    // the delimiter is a single space.
                    oTextFieldParser.SetDelimiters(new string[] { oOptions.DelimiterString });
                    oTextFieldParser.HasFieldsEnclosedInQuotes = importDescriptor.IsTextQuoted;
                    oTextFieldParser.TrimWhiteSpace = oOptions.DelimiterString != " ";
                }
                else
                {
                    // fixed width
                    var oFieldWidths = new List<int>();
                    // One width is added for each field row across all field infos, in order. The
                    // number of fields per line therefore equals the total row count, which is how
                    // far idxAsFields advances for each line.
                    for (int i = 0; i < importDescriptor.FieldInfo.Count; i++)
                    {
                        SettingsFieldInfo oField = importDescriptor.FieldInfo[i];
                        int iFieldRowsCnt = oField.FieldRowList.Count;
                        for (int j = 0; j < iFieldRowsCnt; j++)
                        {
                            oFieldWidths.Add(oField.FieldRowList[j].ColumnWidth);
                        }
                    }
                    oTextFieldParser.FieldWidths = oFieldWidths.ToArray();
                }

                // Skip start line
                for (int i = 1; i < importDescriptor.StartLine; i++)
                {
                    oTextFieldParser.ReadLine();
                }

                while (!oTextFieldParser.EndOfData)
                {
                    String[] asFields = oTextFieldParser.ReadFields();

                    // For some reason using single space as a delimiter fails, so split up the line manually
                    if (asFields.Length == 1 && oOptions.DelimiterString == " ")
                    {
                        // Splitting on each single space makes consecutive spaces produce empty
                        // fields. With quoting on, one trailing and one leading quote is removed
                        // from each piece, but a quoted value that contains spaces stays split
                        // across pieces.
                        asFields = asFields[0].Split(new char[] { ' ' });
                        if (importDescriptor.IsTextQuoted)
                        {
                            for (int i = 0; i < asFields.Length; i++)
                            {
                                if (asFields[i].EndsWith("\""))
                                {
                                    asFields[i] = asFields[i].Substring(0, asFields[i].Length - 1);
                                }
                                if (asFields[i].StartsWith("\""))
                                {
                                    asFields[i] = asFields[i].Substring(1);
                                }
                            }
                        }
                    }

                    // idxAsFields is this field info's first position in asFields and advances by
                    // its row count even when no setting is produced. With row counts 2 and 1, the
                    // first info reads fields 0 and 1 and the second reads field 2.
                    int iFieldsCnt = importDescriptor.FieldInfo.Count;    // Total Descriptor Count. 
                    int idxAsFields = 0;
                    for (int i = 0; i < iFieldsCnt; i++)
                    {
                        SettingsFieldInfo oField = importDescriptor.FieldInfo[i];

                        Setting oSetting = ProcessSettingsLine(oOptions, oField, asFields, idxAsFields);

                        idxAsFields += oField.FieldRowList.Count;
                        if (oSetting != null)
                        {
                            // An empty symbol is left as it is. Otherwise the symbol is normalised
                            // in this order: spaces are replaced, the leading-digit and
                            // built-in-name rule is applied, then it is made compatible.
                            if (!String.IsNullOrEmpty(oSetting.Symbol))
                            {
                                if (importDescriptor.ForceLegalSymbols)
                                {
                                    oSetting.Symbol = oSetting.Symbol.Trim().Replace(" ", importDescriptor.SpaceConvertTo);
                                }
                                if (importDescriptor.ForceProtestRules)
                                {
                                    oSetting.Symbol = ApplyProtestSettingsRules(oSetting.Symbol);
                                }
                                oSetting.Symbol = SettingsHelper.MakeRawSymbolPSCompatible(oSetting.Symbol);
                            }
                            // The setting is inserted into the temporary relay, with the first
                            // argument set when the target group is -1, and the parsed attributes
                            // are copied onto it. The value is then stored as invariant or as a
                            // normal value, depending on the import options.
                            Setting oNewSetting = oTempRelay.InsertSetting((ixTargetSettingsGroup == -1), -1, oSetting.UniqueID, oSetting.Symbol, ixTargetSettingsGroup);
                            Setting.CopySettingAttributes(oNewSetting, oSetting);
                            if (importDescriptor.IsValueInvariant)
                            {
                                oNewSetting.InvariantValue = oSetting.Value;
                            }
                            else
                            {
                                oNewSetting.Value = oSetting.Value;
                            }
                        }
                    }
                }

                // Reached only when parsing completes; on an exception the catch block is entered
                // before this point.
                oTextFieldParser.Close();

                oSnap = oTempRelay.Settings;
            }
            catch (Exception oImportException)
            {
                MessageBox.Show(SR.RelaySettings_ImportFailed(sSettingsFile, oImportException.Message));
            }

            return oSnap;
        }

        /// <summary>
        /// Builds one Setting from the columns of one field info. In delimited files, a row without
        /// combined columns takes the next field in sequence. A row with combined columns joins
        /// fields named by 1-based absolute column numbers, skipping numbers out of range: {2,3}
        /// over A,B,C gives B_C. A line shorter than expected makes the sequential read throw, and
        /// the outer catch then ends the whole import.
        /// </summary>
        private Setting ProcessSettingsLine(
             SettingsImportOptionsDialog oOptions,
             SettingsFieldInfo oSettingsFieldInfo,
             string[] asFields,
             int idxAsFields)
        {
            var oSetting = new Setting();
            var oDescriptor = oOptions.ImportOptionsInfo;

            int iFieldsCnt = oSettingsFieldInfo.FieldRowList.Count;

            int iAsFields = asFields.Length;
            List<string> asFieldsProcessed = new List<string>();
            if (oDescriptor.IsDelimitedFile)
            {
                int iCurrAsField = idxAsFields;
                foreach (FieldRowItem oFieldRowItem in oSettingsFieldInfo.FieldRowList)
                {
                    string sStr = string.Empty;

                    // Only this branch advances iCurrAsField. A combined row therefore does not
                    // use up a sequential position.
                    if (oFieldRowItem.CombinedColsList.Count == 0)
                    {
                        // Handle no combining of columns.
                        sStr = asFields[iCurrAsField++];
                    }
                    else
                    {
                        // Handle combining of columns.
                        foreach (int iWordCnt in oFieldRowItem.CombinedColsList)
                        {
                            if (iAsFields >= iWordCnt && iWordCnt > 0)
                            {
                                sStr = GetConcatenatedString(sStr, asFields[iWordCnt - 1]);
                            }
                        }
                    }

                    // Handle truncation
                    var sTruncateAfter = oFieldRowItem.GetTruncateString();
                    if (!string.IsNullOrEmpty(sTruncateAfter))
                    {
                        sStr = GetTruncatedString(sStr, sTruncateAfter);
                    }

                    asFieldsProcessed.Add(sStr);
                }
            }
            else
            {
                // Fixed width.
                int iCurrAsField = idxAsFields;
                // Fixed width copies one field per row as long as the index stays inside this
                // info's own range.
                foreach (FieldRowItem oFieldRowItem in oSettingsFieldInfo.FieldRowList)
                {
                    if (iCurrAsField < idxAsFields + iFieldsCnt)
                    {
                        asFieldsProcessed.Add(asFields[iCurrAsField++]);
                    }
                }
            }

            // On a count mismatch the user is told and null is returned. The caller then skips the
            // setting but still advances past its columns.
            if (asFieldsProcessed.Count != iFieldsCnt)
            {
                // Something went wrong.
                MessageBox.Show(SR.Dispatcher_SettingsMsg);
                return null;
            }

            // Assign values to comparison column
            int iRowToReplaceIndex = 0;
            // The strings are assigned by position to SelectedColumns from index 0 onwards, so
            // every field info uses the same leading column choices.
            foreach (string sField in asFieldsProcessed)
            {
                SettingsHelper.AssignValueToSetting(oSetting, oDescriptor.SelectedColumns[iRowToReplaceIndex++], sField);
            }

            return oSetting;
        }

        /// <summary>
        /// Joins with an underscore and skips empty parts: ("", X) gives X, (A, "") gives A, and
        /// (A, B) gives A_B.
        /// </summary>
        private string GetConcatenatedString(string sInputStr, string sStr)
        {
            string sRetStr = string.Empty;

            if (string.IsNullOrEmpty(sStr))
            {
                // sStr is empty. Just return the InputStr. 
                sRetStr = sInputStr;
            }
            else
            {
                if (string.IsNullOrEmpty(sInputStr))
                {
                    // sInputStr is empty, Just return sStr.
                    sRetStr = sStr;
                }
                else
                {
                    // both strings are valid - concatenate them.
                    sRetStr = string.Format("{0}_{1}", sInputStr, sStr);
                }
            }

            return sRetStr;
        }

        /// <summary>
        /// The Space enum name stands for a literal space. The text before the first match is kept
        /// and trimmed, and a string with no match comes back unchanged: "1.50 A" cut at a space
        /// gives "1.50".
        /// </summary>
        private string GetTruncatedString(string sInputStr, string sInputTruncate)
        {
            string sRetStr = sInputStr;

            if (string.IsNullOrEmpty(sInputStr))
            {
                return sRetStr;
            }

            if (sInputTruncate == ESettingsTruncateChar.Space.ToString())
            {
                sInputTruncate = " ";
            }
            
            int iIndexOfTruncate = sInputStr.IndexOf(sInputTruncate);
            if (iIndexOfTruncate < 0)
            {
                return sRetStr;
            }

            sRetStr = sInputStr.Substring(0, iIndexOfTruncate).Trim();
            
            return sRetStr;
        }

        /// <summary>
        /// Adds a leading underscore when the symbol starts with a digit or matches a built-in
        /// symbol, so 51P becomes _51P. Null and empty strings pass through unchanged.
        /// </summary>
        private string ApplyProtestSettingsRules(string sTest)
        {
            if (!string.IsNullOrEmpty(sTest))
            {
                if (Char.IsDigit(sTest[0]) ||
                    ProtestBuiltinSymbols.Contains(sTest))
                {
                    return "_" + sTest;
                }
            }
            return sTest;
        }

        /// <summary>
        /// Compares group -1 and then groups 0 up to the smaller group count. With MaxGroup values
        /// 3 and 5 the counts are 4 and 6, so groups -1 to 3 are compared, giving five difference
        /// lists. Both counts are passed to the dialog, which is shown modally over the main form.
        /// </summary>
        public void ShowSnapshotComparison(SettingsSnapshot oSnap1, SettingsSnapshot oSnap2)
        {
            int iGroupMax1 = oSnap1.Root.MaxGroup + 1;
            int iGroupMax2 = oSnap2.Root.MaxGroup + 1;
            int iGroupComparisonCount = Math.Min(iGroupMax1, iGroupMax2);

            List<List<CollectionDifference<SettingValue>>> differences = new List<List<CollectionDifference<SettingValue>>>();

            for (int i = -1; i < iGroupComparisonCount; i++)
            {
                var oSettings1 = oSnap1.GetSettings(i);
                var oSettings2 = oSnap2.GetSettings(i);

                var oComparer = new CollectionComparer<SettingValue>(oSettings1, oSettings2);
                differences.Add(oComparer.GetDifferences());
            }

            SettingCompareDialog oCompareDialog = new SettingCompareDialog(iGroupMax1, iGroupMax2, differences, oSnap1.Label, oSnap2.Label);
            oCompareDialog.ShowDialog(MainForm);
        }

        #endregion
    }
}
