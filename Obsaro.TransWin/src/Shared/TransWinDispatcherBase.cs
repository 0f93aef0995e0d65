using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;

using Iocomp.Instrumentation.WF;

using Obsaro.IO;
using Obsaro.Util;
using Obsaro.UI;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;
using Obsaro.Reporting.Services.Data;
using Obsaro.Reporting.Services.UI;
using Obsaro.TransWin.LocalizedStrings;

using Obsaro.F6.Model;
using Obsaro.F6.Model.Comtrade;
using Obsaro.F6.Model.TW;

using Obsaro.F6.UI;
using Obsaro.F6.Services;

namespace Obsaro.TransWin.Shared
{
    /// <summary>
    /// TransWinDispatcherBase extends F6Dispatcher with the functionality specific to the TransWin software.
    /// </summary>
    public abstract class TransWinDispatcherBase : F6Dispatcher, IFileHandler
    {
        #region Public members

        private static int s_iNewTestPlanNumber = 1;

        public enum ELegacyFile
        {
            Undefined,
            ss1,
            ss2,
            pl4,
            Comtrade,
            SS1 = ss1,
            SS2 = ss2,
            PLA = pl4,
            XplDef = Comtrade
        }

        public enum ETestStatus
        {
            StartingInstrument,
            RunningTest,
            StoppingInstrument,
            Complete
        }

        protected abstract string RunCaption { get; }

        /// <summary>
        /// Returns a strongly typed reference to this object's MainForm property.
        /// </summary>
        public TransWinMainFormBase TWMainForm { get { return (TransWinMainFormBase)MainForm; } }

        /// <summary>
        /// The EFileType for files saved by window shared by this dispatcher.
        /// </summary>
        public virtual EFileType FileType { get { return EFileType.StateSimul; } }

        /// <summary>
        /// The enum type that lists the file types handled by this dispatcher.
        /// </summary>
        public Type FileEnum { get { return typeof(EFileType); } }

        /// <summary>
        /// The FileBrowserInfo singleton owned by this dispatcher.
        /// </summary>
        public FileBrowserInfo FileBrowserInfo { get { return m_oFileBrowserInfo; } }

        /// <summary>
        /// The Test currently loaded by the application.
        /// </summary>
        override public TestBase Test { get { return m_oTestPlan.Test; } }

        /// <summary>
        /// The battery as the widget on this window shows it.
        /// </summary>
        override public bool IsInstrumentBatteryOn { get { return TWMainForm.BatteryWidget.IsBatteryOn; } }
        override public double InstrumentBatteryVoltage { get { return TWMainForm.BatteryWidget.Voltage; } }

        /// <summary>
        /// TransWin offers no instrument calibration.
        /// </summary>
        override public bool EnableCalibration { get { return false; } }

        /// <summary>
        /// TransWin plans hold no sampled-value source sets and no relay test plan descriptor.
        /// </summary>
        override public Obsaro.FormulaEngine.FormulaOwnerCollection<SVSourceSet> SVSourceSets { get { return s_cNoSVSourceSets; } }
        override public Obsaro.F6.IO.TestPlanDescriptor TestPlanDescriptor { get { return null; } }
        private static readonly Obsaro.FormulaEngine.FormulaOwnerCollection<SVSourceSet> s_cNoSVSourceSets = new Obsaro.FormulaEngine.FormulaOwnerCollection<SVSourceSet>();

        /// <summary>
        /// The test plan currently loaded by the application.
        /// </summary>
        public TestPlanBase TestPlan { get { return m_oTestPlan;  } }

        /// <summary>
        /// The file name of the current plan, or the plan's label if it has not been saved.
        /// </summary>
        public string FileNameOrLabel
        {
            get
            {
                if (!HasFilename)
                    return m_oTestPlan.Label;

                return Path.GetFileName(m_oFileDescriptor.FullPath);
            }
        }

        /// <summary>
        /// The default file descriptor singleton owned by this dispatcher. This field can
        /// be null, if the plan has not been saved.
        /// </summary>
        public DefaultFileDescriptor CurrentFileDescriptor { get { return m_oFileDescriptor; } }

        /// <summary>
        /// True, if the current test plan has been saved.
        /// </summary>
        public bool HasFilename { get { return m_oFileDescriptor != null && m_oFileDescriptor.FullPath.Length > 0; } }

        /// <summary>
        /// True, if the current file has the native extension of this plan type.
        /// </summary>
        public bool IsNativeTransWinFile { get { return m_oFileDescriptor.FullPath.ToLower().EndsWith(FileExtension); } }

        /// <summary>
        /// Set true is timers are enabled.
        /// </summary>
        public bool TimersEnabled
        {
            set
            {
                TabPageAdv tpa = m_oMainForm.FindInnerTabPageBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.Timers);
                tpa.TabEnabled = value;
            }
        }

        /// <summary>
        /// The next generated default name for a new test plan.
        /// </summary>
        public string NewTestPlanName { get { return SR.Main_NewTestPlan(s_iNewTestPlanNumber++); } }

        /// <summary>
        /// The native file extension for the particular type of plan being edited by this TWDispatcher
        /// </summary>
        public virtual string FileExtension { get { return null; } }

        /// <summary>
        /// Called to initialize the TestPlan to reasonable initial content when the user
        /// selects File / New.
        /// </summary>
        /// <returns></returns>
        virtual public bool CreateNewTestPlan() { return false;  }

        /// <summary>
        /// Loads the test plan, if possible, from the given file.
        /// </summary>
        /// <param name="oFile"></param>
        /// <returns></returns>
        virtual public bool OpenTestPlan(DefaultFileDescriptor oFile) { return false;  }

        /// <summary>
        /// Called to ask the Window Dispatcher to handle a user click on the "extra" button
        /// </summary>
        virtual public void ExtraButtonClicked() { }

        /// <summary>
        /// Called to ask the Window Dispatcher to initialize the controls for individual run-mode buttons
        /// and to show the RunModeDialog.
        /// </summary>
        /// <param name="oLocation"></param>
        virtual public void SelectRunMode(Point oLocation) { }

        /// <summary>
        /// Called when a test run has completed.
        /// </summary>
        virtual public void TestComplete() { }
        #endregion

        #region protected constructor members

        /// <summary>
        /// Constructor
        /// </summary>
        public TransWinDispatcherBase(TransWinMainFormBase oMainForm) : base(oMainForm)
        {
		    // Provide navigation support
		    DefaultFileScanner oScanner = new DefaultFileScanner();
		    oScanner.ProgressThreshold = 300;

		    // File access capabilities
		    m_oFileBrowserInfo.CanReport = true;
		    m_oFileBrowserInfo.CanEMail = true;
		    m_oFileBrowserInfo.IsExclusiveTypes = true;
		    m_oFileBrowserInfo.MRUColumnInfo = DefaultFileDescriptor.ColumnInfo;
            m_oFileBrowserInfo.DefaultFileType = (int)FileType;
            m_oFileBrowserInfo.FileScanner = oScanner;

            m_oFileBrowserInfo.FileTypesInfo = new FileTypeInfo[] {
		        new FileTypeInfo((int)EFileType.Playback, TWLib.Localizer.EnumString(typeof(EFileType), EFileType.Playback),
                    new string[]{ "*.cfg", "*.pl4", "*.playback.xml" }, DefaultFileDescriptor.ColumnInfo, 
		            "PlayBack", TransWin.DefaultDataFolder),
                 new FileTypeInfo((int)EFileType.StateSimul, TWLib.Localizer.EnumString(typeof(EFileType), EFileType.StateSimul),
                    new string[]{"*.ss1", "*.ss2", "*.ssimul.xml"}, DefaultFileDescriptor.ColumnInfo, 
                    "StateSimul", TransWin.DefaultDataFolder),
                 new FileTypeInfo((int)EFileType.Recording, TWLib.Localizer.EnumString(typeof(EFileType), EFileType.Recording),
                    new string[]{"*.record.xml"}, DefaultFileDescriptor.ColumnInfo, 
                    "Recording", TransWin.DefaultDataFolder) };

            // The path is built from the executable's folder, so it does not depend on the current
            // directory.
            s_sBlankReportLogoPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "reports\\blank_logo.gif");
        }
        #endregion

        #region public methods

        /// <summary>
        /// Returns true, if the given file matches the result of our most recent open or save operation,
        /// and we are in a compatible file type.
        /// </summary>
        /// <param name="oFile"></param>
        /// <returns></returns>
        public bool MatchesFile(DefaultFileDescriptor oFile)
        {
            // Paths are compared without regard to case, matching Windows file names.
            return (oFile != null) && HasFilename && ((int)FileType == oFile.FileType) &&
                   m_oFileDescriptor.FullPath.ToUpper() == oFile.FullPath.ToUpper();
        }

        /// <summary>
        /// Performs a save of the native plan file.
        /// </summary>
        /// <param name="bForceSaveAs"></param>
        public void SaveModel(bool bForceSaveAs)
        {
	        // Legacy formats can't be written back, so a plan opened from one always goes through
	        // Save As.
	        bool bSaveAs = bForceSaveAs || !HasFilename || !IsNativeTransWinFile;

	        BasicSaveModel(bSaveAs, FileType);
        }
        
        /// <summary>
        /// Saves the active test plan to a temp file, suitable for a playback source, but retains
        /// whatever file the plan already has associated.
        /// </summary>
        /// <returns></returns>
        public string SaveActiveTestPlanToTemp()
        {
            string sExtension = string.Empty;

            switch (FileType)
            {
                case EFileType.StateSimul: sExtension = StateSimulationTestPlan.s_sSSimulExtension;     break;  
                case EFileType.Recording: sExtension  = RecordingTestPlan.s_sRecordingExtension;        break;  
                case EFileType.Playback: sExtension   = PlaybackTestPlan.s_sPlaybackExtension;          break;
            }

            return SaveTestPlanToTemp(m_oTestPlan, sExtension);
        }

        /// <summary>
        /// Performs a save of the native plan file to a temporary location in the
        /// filesystem for reporting.
        /// </summary>
        public string SaveTestPlanToTemp(TestPlanBase oPlan, string sExtension)
        {
            Cursor.Current = Cursors.WaitCursor;

            string sTemp = Path.GetTempFileName();
            // The empty file from GetTempFileName is renamed to carry the plan extension, so no
            // extra file is left in the temp folder.
            string sPath = sTemp + sExtension;

            // Clears a leftover file with the same name so File.Move can succeed.
            if (File.Exists(sPath))
                File.Delete(sPath);

            File.Move(sTemp, sPath);
            oPlan.XmlSave(sPath);

            Cursor.Current = Cursors.Default;

            return sPath;
        }

        public void SaveAsComtradeWithGeneratedSignals(IPlaybackTest oTest)
        {
            string sFile, sTargetFolder;
            GetTarget(out sFile, out sTargetFolder);
            base.SaveAsComtradeWithGeneratedSignals(oTest, GetFileBase(sFile), sTargetFolder);
        }

        public void SaveSSimulPlanAsComtrade(IStateSimulationTest oTest)
        {
            string sFile, sTargetFolder;
            GetTarget(out sFile, out sTargetFolder);
            base.SaveSSimulPlanAsComtrade(oTest, GetFileBase(sFile), sTargetFolder);
        }

        public void SaveRecordingAsComtrade(TestBase oTest)
        {
            string sFile, sTargetFolder;
            GetTarget(out sFile, out sTargetFolder);
            base.SaveRecordingAsComtrade(oTest, GetFileBase(sFile), sTargetFolder);
        }

        /// <summary>
        /// Asks the user whether to save pending changes and returns the answer, or None if nothing needs saving.
        /// A Yes whose save does not happen (the Save As dialog cancelled) returns Cancel.
        /// </summary>
        public DialogResult CheckSave()
        {
            if (IsModelChanged)
            {
                DialogResult eResult = MessageBox.Show(MainForm, CysaRo.LocalizedStrings.SR.SaveFileConfirmDialogMessage, CysaRo.LocalizedStrings.SR.SaveFileConfirmDialogTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                if (eResult == DialogResult.Yes)
                {
                    SaveModel(false);
                    if (IsModelChanged)
                        eResult = DialogResult.Cancel;
                }

                return eResult;
            }

            return DialogResult.None;
        }

        /// <summary>
        /// Checks to see if the file is a valid logo file for the report engine.
        /// </summary>
        /// <param name="sPath"></param>
        /// <returns></returns>
        public bool IsValidLogoFile(string sPath)
        {
            if (File.Exists(sPath) == false)
                return false;

            var sExtension = Path.GetExtension(sPath).ToLower();

            foreach (string sGoodExt in GeneralImagesHelper.SupportedImageExtensions)
            {
                if (sExtension == sGoodExt)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Set the icon used to display the enable/disable state of recording.
        /// </summary>
        /// <param name="bOn"></param>
        override public void SetRecordingEnabledIcon(bool bOn)
        {
            TabPageAdv tpa = m_oMainForm.FindInnerTabPageBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.Recording);
            tpa.ImageIndex = bOn ? 1 : 0;
        }

        /// <summary>
        /// Activate the tab containing the wired inputs.
        /// </summary>
        override public void ActivateWiredInputsTab()
        {
            MainForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestPlan, ESharedTestPlanTab.WiredInputs, true);
        }
        #endregion

        #region public Dispatcher override methods

        /// <summary>
        /// The default battery voltage; setting it also applies it to the current test.
        /// </summary>
        override public double DefaultBatteryVoltage
        {
            get
            {
                return base.DefaultBatteryVoltage;
            }
            set
            {
                base.DefaultBatteryVoltage = value;
                m_oTestPlan.Test.BatteryVoltage = value;
            }
        }

        #endregion

        public void SetBatteryFromTest()
        {
            double dbVoltage = m_oTestPlan.Test.BatteryVoltage;

            // A negative voltage means the test sets no battery level, so the instrument is left
            // unchanged.
            if (dbVoltage >= 0)
            {
                double dbCurrVoltage = TWMainForm.BatteryWidget.Voltage;
                bool bBatteryOn = TWMainForm.BatteryWidget.IsBatteryOn;

                if (dbVoltage != dbCurrVoltage)
                {
                    // With the battery off the new voltage is only shown; the instrument is asked
                    // only when the battery is live.
                    if (bBatteryOn)
                    {
                        QueryChangeBatteryDialog oQuery = new QueryChangeBatteryDialog();

                        oQuery.ShowDialog(MainForm);
                        QueryChangeBatteryDialog.EBatteryChange eAction = oQuery.Action;
                        oQuery.Dispose();

                        if (eAction == QueryChangeBatteryDialog.EBatteryChange.Change)
                        {
                            // The voltage is sent only if the instrument opens, and the connection
                            // is stopped again straight after.
                            if (InitializeInstrument(false))
                            {
                                SetBatteryVoltage(dbVoltage);
                                StopInstrument();
                            }
                        }
                        else if (eAction == QueryChangeBatteryDialog.EBatteryChange.TurnOff)
                        {
                            if (InitializeInstrument(false))
                            {
                                SetBatteryVoltage(0);
                                bBatteryOn = false;
                                StopInstrument();
                            }
                        }
                        else
                        {
                            // If the user keeps the present level, the test takes on the
                            // instrument's voltage and the plan is marked changed.
                            dbVoltage = m_oTestPlan.Test.BatteryVoltage = dbCurrVoltage;
                            NotifyModelChanged(false);
                        }
                    }

                    // This runs for every branch, so the widget always shows the voltage that
                    // applies in the end.
                    OnBatteryStatusChanged(dbVoltage, bBatteryOn);
                    TWMainForm.BatteryWidget.DefaultBatteryVoltage = dbVoltage;
                }
            }
        }

        virtual public bool RunImmediate()
	    {
		    // Both checks are needed: a plan may exist with no test loaded.
		    if (TestPlan == null || Test == null)
			    return false;

            // Allow plan to check that trigger conditions, e.g. signal fire counts, have been satisfied.

            if (Test.RecordingModel.CheckTrigger() == false)
                return false;
		
		    // Make sure test is valid
		    string sModelErrors = string.Empty;
		    // Fatal errors stop the run; warnings alone let the user go on, with No as the default
		    // button.
		    ETestValidity eValidity = Test.Validate(ref sModelErrors);

		    if ((eValidity & ETestValidity.Error) != 0)
		    {
			    sModelErrors = SR.RunTest_Error(sModelErrors);
			    MessageBox.Show(m_oMainForm, sModelErrors, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			    return false;
		    }
		    else if ((eValidity & ETestValidity.Warning) != 0)
		    {
			    sModelErrors = SR.RunTest_Warning(sModelErrors);
			    DialogResult dr = MessageBox.Show(m_oMainForm, sModelErrors, CysaRo.LocalizedStrings.SR.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);

			    if (dr != DialogResult.Yes)
				    return false;
		    }
		
		    // Make sure we can open a connection to the instrument

		    if (!InitializeInstrument(!(Test is RecordingTest)))
		    {
			    MessageBox.Show(F6.LocalizedStrings.SR.NoInstrumentFound, F6.LocalizedStrings.SR.InstrumentError);
			    return false;
		    }
		
		    // Run test
		
		    if (!StartTest(RunCaption))
			    return false;
		
		    // The timestamp and cleared results are set only after the instrument has started.
		    Test.TimestampLastRun = DateTime.Now;
		    Test.ClearResults(null, EClearResultsSelector.All);
		
		    return true;
	    }
        protected bool StartTest(string sText)
        {
            m_oMainForm.ShowProgressPanel(sText, SR.Disp_CheckingInstrument, true);
            NotifyTestStatus(TransWinDispatcherBase.ETestStatus.StartingInstrument);
            m_bRunningTest = true;

            EInstrument eTestPlanModel = Test.Configuration.InstrumentType;
            EInstrument eDetectedModel = EInstrument.UnknownF6;

            if (m_oInstrument.HardwareConfiguration != null)
            {
                switch (m_oInstrument.HardwareConfiguration.ModelID)
                {
                    case Obsaro.F6.Protocol.EModelId.F6150:
                        eDetectedModel = EInstrument.F6150;
                        break;

                    case Obsaro.F6.Protocol.EModelId.F6350:
                        eDetectedModel = EInstrument.F6350;
                        break;

                    case Obsaro.F6.Protocol.EModelId.F6300:
                        eDetectedModel = EInstrument.F6300;
                        break;
                }
            }

            // Notify user of problems.

            EInstrument eTestPlanInstrument = (eTestPlanModel == EInstrument.F6300) ? EInstrument.F6150 : eTestPlanModel;
            string sCheckReport = null;
            string sModelActual = F6.F6Shared.Localizer.EnumString(typeof(EInstrument), eTestPlanInstrument);
            string sModelConnected = F6.F6Shared.Localizer.EnumString(typeof(EInstrument), eDetectedModel);
            bool bProceed = false;

            if (eDetectedModel == EInstrument.UnknownF6)
                sCheckReport = F6.LocalizedStrings.SR.InstrumentWarning_UnknownInstrumentType(sModelActual);

            else if (eDetectedModel == EInstrument.F6300) // Might be a 6300
                sCheckReport = F6.LocalizedStrings.SR.InstrumentWarning_Unexpected6300;

            else if (eDetectedModel != eTestPlanInstrument)
                sCheckReport = F6.LocalizedStrings.SR.InstrumentWarning_Mismatch(sModelConnected, sModelActual);

            if (sCheckReport == null)
                bProceed = true;

            if (!bProceed)
            {
                if (MessageBox.Show(sCheckReport + Environment.NewLine + F6.LocalizedStrings.SR.InstrumentWarning_Confirm, F6.LocalizedStrings.SR.InstrumentWarning_Caption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    bProceed = true;
            }

            // The multiple-timer check runs only if the user has agreed so far, but the AIM check
            // below runs regardless and can set bProceed back to false.
            if ((bProceed == true) && (Test.UsesMultipleTimersPerInput == true) && (m_oInstrument.UseExtendedTimerMessages == false))
            {
                if (MessageBox.Show(F6.LocalizedStrings.SR.InstrumentCapability_MultipleTimers + Environment.NewLine + F6.LocalizedStrings.SR.InstrumentWarning_Confirm, F6.LocalizedStrings.SR.InstrumentCapability_Caption, MessageBoxButtons.YesNo) != DialogResult.Yes)
                    bProceed = false;
            }

            if (Test.RecordingModel.RecordingEnabled && m_oInstrument.HardwareConfiguration != null)
            {
                // the recorder (AIM) is the F6820 option, as the recording run itself checks it
                if ((m_oInstrument.HardwareConfiguration.Capability & Obsaro.F6.Protocol.EHardwareOptions.F6820) == 0)
                {
                    // A recording test cannot run without AIM, so it is refused outright; other
                    // tests may go on without recording.
                    if (Test is RecordingTest)
                    {
                        MessageBox.Show(F6.LocalizedStrings.SR.InstrumentCapability_NoAim + Environment.NewLine, F6.LocalizedStrings.SR.InstrumentCapability_Caption, MessageBoxButtons.OK);
                        bProceed = false;
                    }
                    else
	                {
		                if (MessageBox.Show(F6.LocalizedStrings.SR.InstrumentCapability_NoAim + Environment.NewLine + F6.LocalizedStrings.SR.InstrumentWarning_Confirm, F6.LocalizedStrings.SR.InstrumentCapability_Caption, MessageBoxButtons.YesNo) != DialogResult.Yes)
			                bProceed = false;
	                }
                }
            }

            if (bProceed == true)
            {
                double dblBatteryVoltage = (double)TWMainForm.BatteryWidget.Voltage;
					
				// Set the battery as needed

				if (Test.BatteryOnAtTestStart && (dblBatteryVoltage > 0))
				{
					SetBatteryVoltage(dblBatteryVoltage);
				}

                TWMainForm.BatteryWidget.Enabled = true;

                m_oMainForm.ReactivateProgressForm();
                return true;
            }
            else
            {
                // Marks the stop as an abort so OperationComplete reports it and resets the flag.
                m_oInstrument.RequestAbortTest = true;
                // Calling this with no sender runs the normal clean-up: progress panel, battery
                // and instrument state.
                OperationComplete(null, null);
                return false;
            }
        }

        override public void StopTest()
        {
            m_oInstrument.AbortTest();
        }

        /// <summary>
        /// Performs any action needed in response to a change in the InstrumentState, which
        /// is a broadcast of status from the instrument as the test proceeds.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void InstrumentStateChanged(object sender, InstrumentStateChangedEventArgs e)
        {
            // Instrument events may come from a worker thread, so handling is moved to the UI
            // thread before touching controls.
            if (m_oMainForm.InvokeRequired)
            {
                object[] args = new object[] { sender, e };
                m_oMainForm.BeginInvoke(new InstrumentStateChangedEventHandler(this.InstrumentStateChanged), args);
            }
            else
            {
                switch (e.NewInstrumentState)
                {
                    case FInstrument.InstrumentState.RunningTest:
                        NotifyTestStatus(ETestStatus.RunningTest);
                        break;
                }
            }
        }

        delegate void RecordingStateChangedDelegate(object sender, RecordingStateChangedEventArgs e);

        /// <summary>
        /// Performs any action needed in response to a change in the RecordingState.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RecordingStateChanged(object sender, RecordingStateChangedEventArgs e)
        {
            if (m_oMainForm.InvokeRequired)
                m_oMainForm.BeginInvoke(new RecordingStateChangedDelegate(this.RecordingStateChanged), sender, e);
            else
            {
                switch (e.NewRecordingState)
                {
                    case FInstrument.RecordingState.Downloading:
                        m_oMainForm.SetProgress(SR.Disp_RecordingProgress(e.SamplesRecorded, Test.RecordingModel.SampleCount));
                        break;

                    case FInstrument.RecordingState.WaitingAIMResults:
                        m_oMainForm.SetProgress(F6.LocalizedStrings.SR.ProgressWaitingAimResults);
                        break;
                }
            }
        }
        protected void OperationComplete(object sender, EventArgs e)
        {
            if (m_oMainForm.InvokeRequired)
            {
                object[] args = new object[] { sender, e };
                m_oMainForm.BeginInvoke(new EventHandler(this.OperationComplete), args);
            }
            else
            {
                TestComplete();

                // Read before StopInstrument, which may reset these values on the instrument
                // object.
                Exception exTestException = m_oInstrument.TestException;
                List<string> oSourceErrors = m_oInstrument.SourceErrors;

                NotifyTestStatus(ETestStatus.StoppingInstrument);

                // The abort flag is read and then cleared, so the next run starts with no abort
                // pending.
                bool bUserAbort = m_oInstrument.RequestAbortTest;
                m_oInstrument.RequestAbortTest = false;

                bool bAbnormalTermination = bUserAbort || exTestException != null || oSourceErrors.Count > 0;
                m_bRunningTest = false;
				
				// Turn off the battery if needed

				if (TWMainForm.BatteryWidget.IsBatteryOn)
				{
					// BatteryOffAtTestEnd turns the battery off after any run;
					// BatteryOffAtTestAbort does so only after an abort, an exception or source
					// errors.
					if ((bAbnormalTermination && Test.BatteryOffAtTestAbort) || Test.BatteryOffAtTestEnd)
					{
						SetBatteryVoltage(0);
					}
				}

                NotifyTestStatus(ETestStatus.Complete);
                m_oMainForm.HideProgressPanel();
                StopInstrument();

                // A TransWin test keeps no test run, so its last-run stamp never changes: the
                // results plot is rebuilt for each run's recording by this flag.
                Test.ForceRecordedSignalsPlotRebuild = true;
                NotifyModelChanged(true);

                // Add report of any abnormal test termination    
                StringBuilder oSB = new StringBuilder();

                if (bUserAbort)
                    oSB.AppendLine(SR.UserAbort);

                if (exTestException != null)
                    oSB.AppendLine(exTestException.Message);

                foreach (string sError in oSourceErrors)
					oSB.AppendLine(sError);

				string sError2 = oSB.ToString();

				// Results tabs are opened only for a clean run; any error text replaces them with
				// a message.
				if (sError2.Length > 0)
					MessageBox.Show(sError2, SR.AbnormalTestTermination);
				else
				{
                    m_oMainForm.SetInnerTabEnabled(ESharedMainTabs.TestResults, ESharedTestResultsTab.Plots, Test.RecordingModel.HasResults);
					m_oMainForm.SelectOuterTabPageBySelector(ESharedMainTabs.TestResults);
                }
            }
        }

        protected void NotifyTestStatus(ETestStatus eStatus)
        {
            // The status text is the localized enum name followed by " ...".
            string sLabel = string.Format("{0} ...", TWLib.Localizer.EnumString(typeof(ETestStatus), eStatus));
            m_oMainForm.SetProgress(sLabel);
        }

        public void OpenFiles(IFileDescriptor[] aoFiles, EFileOpenType eOpenType, bool bNavigateTo)
        {
            DialogResult eSaveResult = DialogResult.None;
            // Explicit Open always replaces the window; Default replaces it only if the session
            // preference says so.
            bool bShouldCloseOriginal = eOpenType == EFileOpenType.Open || 
                                       (eOpenType == EFileOpenType.Default && TransWin.SessionPreferences.ClosePreviousWindowOnOpen);
            bool bClosedOriginal = false;
            bool bUserDeclinedSave = false;
            bool bPneumatic = false;

            if (bShouldCloseOriginal)
            {
                // Cancel here stops the whole open before any file is touched.
                eSaveResult = CheckSave();

                if (DialogResult.Cancel == eSaveResult)
                    return;
            }

            MainForm.Cursor = Cursors.WaitCursor;

            foreach (IFileDescriptor iFile in aoFiles)
            {
                DefaultFileDescriptor oFile = (DefaultFileDescriptor)iFile;

                // A file that matches the current plan and whose save was declined is reloaded, so
                // the discarded edits are lost.
                bool bUserDeclinedSaveOfMatchingFile = MatchesFile(oFile) && eSaveResult == DialogResult.No;
                // Only the first file of this window's own type may reuse the window.
                bool bCanCloseExistingIfNoMatch = bShouldCloseOriginal && !bClosedOriginal && (int)FileType == oFile.FileType;

                EFileLoaded eFileLoaded = BasicCreateNewMainForm((Obsaro.TransWin.Shared.EFileType)oFile.FileType, oFile, 
                                                                  bCanCloseExistingIfNoMatch, ref bUserDeclinedSave, 
                                                                  bUserDeclinedSaveOfMatchingFile);

                if (eFileLoaded == EFileLoaded.Cancel)
                    return;
                else if (eFileLoaded == EFileLoaded.True)
                {
                    bPneumatic = true;

                    if (bUserDeclinedSave)
                        bClosedOriginal = true;
                }
            }

            if (bPneumatic)
            {
                // If files opened but none reused this window, the old window is closed so only
                // one remains.
                if (bShouldCloseOriginal && !bClosedOriginal)   //original didn't get selected for reuse
                    TWMainForm.CloseSilently();
            }

            MainForm.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Opens the plan picked in a list of recent plans (the sender), as the kind of file whose
        /// templates its name matches.
        /// </summary>
        public void OnOpenFile(object oSender, EventArgs e)
        {
            DefaultFileDescriptor oFile = new DefaultFileDescriptor();
            oFile.FullPath = ((RecentTestPlansPanel)oSender).SelectedFile;
            oFile.FileType = (int)EFileType.Undefined;
            foreach (FileTypeInfo oInfo in FileBrowserInfo.FileTypesInfo)
            {
                foreach (string sTemplate in oInfo.Templates)
                {
                    if (oFile.FullPath.EndsWith(sTemplate.TrimStart('*'), StringComparison.OrdinalIgnoreCase))
                        oFile.FileType = oInfo.FileType;
                }
            }
            OpenFiles(new IFileDescriptor[] { oFile }, EFileOpenType.Default, true);
        }

        public void HandleNewWindowMenuItemClick(object oSender)
        {
            BarItem oItem = oSender as BarItem;

            if (oItem == null)
                this.CreateNewWindow((int)FileType);
            else
                this.CreateNewWindow((int)((EFileType)oItem.Tag));
        }

        public void SaveFilesToEvroviaWeb(IFileDescriptor[] aoFiles)
        {
        }

        /// <summary>
        /// TransWin keeps no queue of files to process.
        /// </summary>
        public void EnqueueFiles(IFileDescriptor[] aoFiles)
        {
        }

        public void EMailFiles(IFileDescriptor[] aoFiles)
        {
            string sFileNames = " ";
            string sFilePaths = string.Empty;
            Mailer oMail = new Mailer();
            foreach (IFileDescriptor oFile in aoFiles)
            {
                sFileNames = sFileNames + Path.GetFileNameWithoutExtension(oFile.FullPath) + " ";
                sFilePaths = sFilePaths + oFile.FullPath + "\n";
                oMail.AddAttachment(oFile.FullPath);
            }
            oMail.SendMailPopup(CysaRo.LocalizedStrings.SR.EMailSubjectLine(Application.ProductName) + sFileNames, sFilePaths);
        }
        public void ReportFiles(IFileDescriptor[] aoFiles)
        {
            MainForm.Cursor = Cursors.WaitCursor;
            PassFailReportOptionsDialog oOptionsDlg = new PassFailReportOptionsDialog();

            DialogResult eResult = oOptionsDlg.ShowDialog(base.MainForm);
            MainForm.Refresh();

            if (eResult == DialogResult.OK)
            {
                List<ReportFileInfo> aoReportFileInfo = new List<ReportFileInfo>();

                foreach (IFileDescriptor oDesc in aoFiles)
                {
                    ReportFileInfo oRFInfo = GetReportFileInfo(oDesc);

                    if (oRFInfo != null && !string.IsNullOrEmpty(oRFInfo.Path))
                        aoReportFileInfo.Add(oRFInfo);
                }

                if (aoReportFileInfo.Count < 1)
                {
                    MessageBox.Show(MainForm, "No valid files to report", CysaRo.LocalizedStrings.SR.Error, 
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    MainForm.Cursor = Cursors.Default;
                    oOptionsDlg.Dispose();
                    return;
                }

                ReportParameters oRP = new ReportParameters();
                oRP.Action.Action = ReportParameters.EReportAction.Review;
                oRP.ReportType = ReportParameters.EReportType.PassFail;

                // If styling fails the method returns early, so the cursor and the options dialog
                // are left as they are.
                if (oOptionsDlg.ApplyReportSyling(oRP) == false)
                    return;

                foreach (ReportFileInfo oFileInfo in aoReportFileInfo)
                    oRP.Sources.AddReportSource(oFileInfo.Path, oFileInfo.DisplayName, oFileInfo.ReportType);

                //now handle the criteria for including controller specific reports
                if (oOptionsDlg.IncludeRecent)
                    oRP.Filter.ReportWindow = new ReportParameters.DateRange(DateTime.Now.AddMonths(-oOptionsDlg.RecentMonths), DateTime.Now);
                else
                    oRP.Filter.ReportWindow = new ReportParameters.DateRange(oOptionsDlg.DateFrom, oOptionsDlg.DateTo);                    

                SimpleReportDialog oReportDlg = new SimpleReportDialog(oRP, false);
                oReportDlg.ShowDialog(this.MainForm);
                oReportDlg.Dispose();

                // Temp copies of legacy files are deleted only after the report dialog has closed,
                // since the report reads them while it is open.
                foreach (ReportFileInfo oFileInfo in aoReportFileInfo)
                {
                    if (oFileInfo.IsTemp)
                        File.Delete(oFileInfo.Path);
                }
            }

            MainForm.Cursor = Cursors.Default;
            oOptionsDlg.Dispose();
        }

        public List<string> CurrentOpenFiles
        {
            get { return TransWin.SingletonInstance.CurrentOpenFiles; }
        }

        #region private members

        protected FileBrowserInfo m_oFileBrowserInfo = new FileBrowserInfo(false, true);
        
        protected DefaultFileDescriptor m_oFileDescriptor;
        protected TestPlanBase m_oTestPlan;
        private static string s_sBlankReportLogoPath;

        virtual protected void NotifyFileChanged(string sFile)
        {
            // After a load the plan counts as unchanged, even though NotifyModelChanged has just
            // run.
            NotifyModelChanged(true);
            IsModelChanged = false;
            SetRecordingEnabledIcon(Test.RecordingModel.RecordingEnabled);
        }

        /// <summary>
        /// Performs a test for newness.
        /// </summary>
        /// <param name="oTestPlan"></param>
        /// <returns></returns>
        protected bool CheckXmlVersion(TestPlanBase oTestPlan)
        {
            if (oTestPlan.IsAcceptableXmlVersion)
                return true;

            // An unexpected XML version still opens if the user agrees.
            if (MessageBox.Show(SR.XMLVersionMessage, SR.XMLVersionCaption, MessageBoxButtons.YesNo) == DialogResult.Yes)
                return true;

            return false;
        }

        protected void SetFileDescriptor(DefaultFileDescriptor oFileDescriptor, TestPlanBase oPlan)
        {
            // DecorateFrame is told whether the descriptor object is the same one, so it can tell
            // a rename from a new file.
            bool bSameDescriptor = (CurrentFileDescriptor == oFileDescriptor);

            m_oFileDescriptor = oFileDescriptor;
            TWMainForm.DecorateFrame(bSameDescriptor, oPlan);
        }

        private void BasicSaveModel(bool bSaveAs, EFileType eFileType)
        {
            string sFile;

            // Establish file name

            if (bSaveAs)
            {
                string sCurrentDir;

                if (HasFilename)
                {
                    sFile = Path.GetFileName(m_oFileDescriptor.FullPath);
                    sCurrentDir = Path.GetDirectoryName(m_oFileDescriptor.FullPath);
                }
                else
                {
                    sFile = FileNameOrLabel;
                    FileBrowser oFB = (FileBrowser)TWMainForm.FindInnerTabPanelBySelectors(ECysaRoMainTabs.FileManager, EFilePanelTab.FileNavigator);
                    sCurrentDir = oFB.Folder;
                }

                string sFilter = string.Empty;
                string sDefaultExtension = string.Empty;

                switch (eFileType)
                {
                    case EFileType.StateSimul:
                        sFilter = SR.FileFilterSSim;
                        sDefaultExtension = StateSimulationTestPlan.s_sSSimulExtension;
                        break;

                    case EFileType.Recording:
                        sFilter = SR.FileFilterRecording;
                        sDefaultExtension = RecordingTestPlan.s_sRecordingExtension;
                        break;

                    case EFileType.Playback:
                        sFilter = SR.FileFilterPlayback;
                        sDefaultExtension = PlaybackTestPlan.s_sPlaybackExtension;
                        break;
                }

                SaveFileDialog oDlg = new SaveFileDialog();
                oDlg.Filter = sFilter;
                oDlg.SupportMultiDottedExtensions = true;
                oDlg.ValidateNames = true;
                oDlg.AddExtension = true;
                oDlg.DefaultExt = sDefaultExtension;
                oDlg.FileName = GetFileBase(sFile);
                oDlg.InitialDirectory = sCurrentDir;
                oDlg.RestoreDirectory = false;
                // Overwrite is confirmed by hand below, because the name checked may differ from
                // the dialog's once the full extension is added.
                oDlg.OverwritePrompt = false;

                if (oDlg.ShowDialog() != DialogResult.OK)
                    return;

                sFile = oDlg.FileName;

                // Make sure the chosen name carries the full default extension, e.g. ".ssimul.xml".

                if (!sFile.EndsWith(sDefaultExtension))
                    sFile = Path.ChangeExtension(oDlg.FileName, sDefaultExtension);
				
				if (File.Exists(sFile))
				{
                    string sConfirm = SR.Disp_FileExistsReplace(oDlg.FileName);

					if (DialogResult.Yes != MessageBox.Show(m_oMainForm, sConfirm, CysaRo.LocalizedStrings.SR.SaveAs, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						return;
				}

                DefaultFileDescriptor oFile = new DefaultFileDescriptor();
                oFile.Model = TestPlan;
                // The descriptor names the file written (sFile, with the full extension added
                // above): the dialog's name carries its filter's .tst, a file that never exists.
                oFile.FullPath = sFile;
                oFile.FileType = (int)eFileType;

                SetFileDescriptor(oFile, TestPlan);
				TransWin.UpdateMRU(oFile);
				
				oDlg.Dispose();

                // Lets the frame and MRU list repaint before the save begins.
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                sFile = m_oFileDescriptor.FullPath;
            }

            // Strip both parts of a multi-dotted extension, e.g. ".ssimul.xml", before saving.

			sFile = Path.ChangeExtension(sFile, null);

			sFile = Path.ChangeExtension(sFile, null);

            Cursor.Current = Cursors.WaitCursor;
            TestPlan.XmlSave(sFile);
            Cursor.Current = Cursors.Default;

            IsModelChanged = false;
        }

        private void GetTarget(out string sFile, out string sTargetFolder)
        {
            if (HasFilename)
            {
                sFile = Path.GetFileName(m_oFileDescriptor.FullPath);
                sTargetFolder = Path.GetDirectoryName(m_oFileDescriptor.FullPath);
            }
            else
            {
                sFile = FileNameOrLabel;
                FileBrowser oFB = (FileBrowser)TWMainForm.FindInnerTabPanelBySelectors(ECysaRoMainTabs.FileManager, EFilePanelTab.FileNavigator);
                sTargetFolder = oFB.Folder;
            }
        }

        /// <summary>
        /// "a.ssimul.xml" gives "a": the ".xml" part is removed first, then one more extension.
        /// </summary>
        private string GetFileBase(string sFullPath)
        {
            // A null name gives an empty base, so the save dialog opens with no name filled in.
            if (sFullPath == null)
                return "";

            // Strip off any extensions, because the saver will re-add them.

            if (sFullPath.EndsWith(".xml"))
                sFullPath = (Path.ChangeExtension(sFullPath, null));

            sFullPath = (Path.ChangeExtension(sFullPath, null));

            return sFullPath;
        }

        private void CreateNewWindow(int iType)
        {
            DialogResult eSaveResult = DialogResult.None;
            EFileType eType = (EFileType)iType;

            bool bCloseOriginal = TransWin.SessionPreferences.ClosePreviousWindowOnOpen;
            bool bCanReuseExisting = FileType == eType && bCloseOriginal;
            bool bDidReuse = false;

            if (bCloseOriginal)
            {
                eSaveResult = CheckSave();
                if (DialogResult.Cancel == eSaveResult)
                    return;
            }

            MainForm.Cursor = Cursors.WaitCursor;

            // Passing No as declined lets the reused window throw away changes without asking
            // again.
            EFileLoaded eFileLoaded = BasicCreateNewMainForm(eType, null, bCanReuseExisting, ref bDidReuse, eSaveResult == DialogResult.No);

            if (eFileLoaded == EFileLoaded.True)
            {
                if (bCloseOriginal && !bDidReuse)   //the original window was not reused, so close it
                    TWMainForm.CloseSilently();
            }

            MainForm.Cursor = Cursors.Default;
        }

        private EFileLoaded BasicCreateNewMainForm(EFileType eType, DefaultFileDescriptor oFile, bool bCanReuse, ref bool bDidReuse, bool bUserDeclinedSave)
        {
            TransWinDispatcherBase oDispatcher;
            bool bSuccess = true;

            // An already open form for this file is brought forward rather than opened a second
            // time.
            TransWinMainFormBase oForm = TransWin.SingletonInstance.FindLoadedFile(oFile);
            if (oForm != null)
            {
                oDispatcher = oForm.TWDispatcher;

                // The found form's pending changes are checked, and saved on the user's Yes.
                if (oDispatcher.IsModelChanged)
                {
                    if (!bUserDeclinedSave)
                    {
                        DialogResult eRenewSave = oDispatcher.CheckSave();

                        if (DialogResult.Cancel == eRenewSave)
                            return EFileLoaded.Cancel;

                        bool bGoodOpen;

                        if (oFile != null)
                            bGoodOpen = oDispatcher.OpenTestPlan(oFile);
                        else
                            bGoodOpen = oDispatcher.CreateNewTestPlan();

                        bSuccess = bGoodOpen;
                    }
                    else   //user decided to discard changes, so reload the plan
                    {
                        bool bGoodOpen;

                        if (oFile != null)
                            bGoodOpen = oDispatcher.OpenTestPlan(oFile);
                        else
                            bGoodOpen = oDispatcher.CreateNewTestPlan();

                        bSuccess = bGoodOpen;
                    }
                }

                //pure select
                oForm.SelectOuterTabPageBySelector(ESharedMainTabs.TestPlan);
                oForm.BringToFront();
                // Reuse counts only when the found form is this window.
                bDidReuse = oForm == TWMainForm;

                if (!bSuccess)
                    return EFileLoaded.False;
                else
                    return EFileLoaded.True;
            }

            if (bCanReuse == false)
                oForm = TransWin.SingletonInstance.CreateForm(eType, false);
            else
                oForm = TWMainForm;

            oDispatcher = oForm.TWDispatcher;
            // A fresh form is added to the open-forms list only on success; a reused window is
            // already in it.
            bDidReuse = bCanReuse;
			
            bool bInitialized;
			
            if (oFile != null)
                bInitialized = oDispatcher.OpenTestPlan(oFile);
            else
                bInitialized = oDispatcher.CreateNewTestPlan();

            bSuccess = bInitialized;
            if (bSuccess)
            {
                if (bDidReuse == false)
				    TransWin.SingletonInstance.AddForm(oForm);

                if (oFile != null)
					TransWin.UpdateMRU(oFile);
				
                oForm.SelectOuterTabPageBySelector(ESharedMainTabs.TestPlan);
            }

            if (!bSuccess)
                return EFileLoaded.False;

            return EFileLoaded.True;
        }

        /// <summary>
        /// Returns the path of the File plan's saved in native format, the User Defined File Name, and whether or not
        /// this is a temp copy that must be deleted after the report is generated. NOTE:
        /// clients are responsible for the deletion of these files.
        /// </summary>
        /// <param name="oDesc"></param>
        /// <returns></returns>
        private ReportFileInfo GetReportFileInfo(IFileDescriptor oDesc)
        {
            ReportParameters.ReportSources.ReportSourceType eReportType = ReportParameters.ReportSources.ReportSourceType.State;   //default to state, e.g. native xml plan

            if (oDesc.FullPath.ToLower().EndsWith(".xml"))
            {
                // A FileType of 0 is treated as playback; every other type is reported as state.
                eReportType = oDesc.FileType == 0 ? ReportParameters.ReportSources.ReportSourceType.Playback : ReportParameters.ReportSources.ReportSourceType.State;
                
                // Use the saved native XML
                return new ReportFileInfo(oDesc.FullPath, Path.GetFileName(oDesc.FullPath), eReportType);
            }
            else
            {
                // We are a legacy file, and need to save in native format
                string sExtension = Path.GetExtension(oDesc.FullPath).ToLower();
                // sFile here has no extension; the loaders add ".TST", ".DAT" and their own
                // extensions to it.
                string sLegacyFileName = Path.ChangeExtension(oDesc.FullPath, null);   //chop off the extension; OpenLegacyTestPlan adds the companion extensions it needs

                // An unknown extension maps to Undefined, which OpenLegacyTestPlan turns into
                // null, so the file is left out of the report.
                ELegacyFile eLegacyFile = (sExtension == ".ss1" ? ELegacyFile.ss1 : (sExtension == ".ss2" ? ELegacyFile.ss2 : (sExtension == ".pl4" ? ELegacyFile.pl4 : (sExtension == ".cfg" ? ELegacyFile.Comtrade : ELegacyFile.Undefined))));
                TestPlanBase oPlan = OpenLegacyTestPlan(MainForm, sLegacyFileName, eLegacyFile);

                if (oPlan == null)
                    return null;
                
                //we have to "save" this guy in TW native format before reports can use it
                string sTempFile;

                switch (eLegacyFile)
                {
                    case ELegacyFile.ss1:
                    case ELegacyFile.ss2:
                        sExtension = StateSimulationTestPlan.s_sSSimulExtension;
                        break;

                    case ELegacyFile.pl4:
                    case ELegacyFile.Comtrade:
                        sExtension = PlaybackTestPlan.s_sPlaybackExtension;
                        eReportType = ReportParameters.ReportSources.ReportSourceType.Playback;
                        break;
                }

                // The temp copy is flagged below so ReportFiles deletes it after the report dialog
                // closes.
                sTempFile = SaveTestPlanToTemp(oPlan, sExtension);

                // Use a temp version of the native file for reporting
                return new ReportFileInfo(sTempFile, Path.GetFileName(oDesc.FullPath), eReportType, true);
            }
        }

        protected TestPlanBase OpenLegacyTestPlan(Control oOwnerWindow, string sFile, ELegacyFile eLegacyType)
        {
            switch (eLegacyType)
            {
                case ELegacyFile.ss1:
                case ELegacyFile.ss2:
                    {
                        // Unpack ss1, ss2, and TST files, attach to TWSimul's model

                        StateSimulationTestPlan oPlan = new StateSimulationTestPlan();

                        if (eLegacyType == ELegacyFile.ss1)
                            oPlan.SS1Load(sFile, 0);
                        else
                            oPlan.SS2Load(sFile, 0);

                        // Load the companion TST file

                        TSTFileIO.TSTLoad(sFile + ".TST", null, oPlan.Tests, null, false);

                        // Set up the default recording for each test
                        foreach (TwStateSimulationTest oTest in oPlan.Tests)
                            oTest.SetupDefaultRecording();

                        // Initialize the channel colors

                        oPlan.InitializeChannelColors();
                        return oPlan;
                    }
                case ELegacyFile.Comtrade:
                case ELegacyFile.pl4:
                    bool bPL4 = (eLegacyType == ELegacyFile.pl4);
                    // Only COMTRADE needs the companion .DAT file; PL4 holds its data in the one
                    // file.
                    if (!bPL4 && !File.Exists(sFile + ".DAT"))
                    {
                        MessageBox.Show(MainForm, SR.MissingDatFile, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return null;
                    }

                    PlaybackTestPlan oPlan2 = new PlaybackTestPlan();
                    TwPlaybackTest oTest2 = new TwPlaybackTest();
                    oTest2.ParentPlan = oPlan2;
                    // the window's test list shows the test by its label: the record's name
                    oTest2.Label = Path.GetFileName(sFile);

                    oPlan2.Tests.Add(oTest2);
                    oPlan2.SelectedTestIndex = 0;

                    try
                    {
                        // Load the test's *.dat and *.tst files
                        if (bPL4)
                        {
                            PL4FileIO oPL4 = new PL4FileIO(sFile, oTest2.Comtrade);
                            oPL4.Load();
                            // The cycles reference frequency must be set from the header before
                            // TSTLoad, which may read state data relative to it.
                            oTest2.CyclesReferenceFrequency = oTest2.Comtrade.ComtradeHeader.LineFrequency;
                            ComtradeFileIO.TSTLoad(null, oTest2, oTest2.Comtrade);
                        }
                        else
                        {
                            ComtradeFileIO.ComtradeCfgLoad(sFile, oTest2.Comtrade);
                            ComtradeFileIO.ComtradeDataLoad(sFile, oTest2.Comtrade);
                            oTest2.CyclesReferenceFrequency = oTest2.Comtrade.ComtradeHeader.LineFrequency;
                            ComtradeFileIO.TSTLoad(sFile, oTest2, oTest2.Comtrade);

                            ComtradeFileIO.ComtradeInfoLoad(sFile, oTest2.Comtrade);
                            ComtradeFileIO.ComtradeHeaderLoad(sFile, oTest2.Comtrade);
                        }

                    }
                    catch
                    {
                        string sMessage = bPL4 ? SR.Main_CannotReadPL4(sFile) : SR.Main_CannotReadComtrade(sFile, Path.GetFileNameWithoutExtension(sFile));
                        MessageBox.Show(MainForm, sMessage, CysaRo.LocalizedStrings.SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        return null;
                    }

                    // PL4 files may have timestamps to support higher sample rates.
                    Obsaro.F6.Model.Comtrade.Comtrade oComtrade = oTest2.Comtrade;
                    int iSampleInterval = 100;  //Convert to a 10 kHz sample rate
                    int iMaxSampleRate = oComtrade.ComtradeHeader.MaxSampleRate;
                    // Timestamps are dropped only when the fastest rate times the 100 µs interval
                    // is exactly one second, i.e. 10000 samples per second, and the file declares
                    // a single rate; any other rate or mix of rates goes through the conversion
                    // below.
                    if (iMaxSampleRate * iSampleInterval == 1e6 && oComtrade.ComtradeHeader.ComtradeSampleRates.Count == 1)
                    {
                        // A single 10 kHz sample rate needs no timestamps.
                        oComtrade.TimeStamps = null;
                    }
                    else
                    {
                        // A maximum above 10 kHz is still converted to the 100 µs interval, so the
                        // user is told the rate in kHz, e.g. 20000 gives 20.
                        if (iMaxSampleRate * iSampleInterval > 1e6)
                            MessageBox.Show(MainForm, SR.SampleRateWarning((iMaxSampleRate * 1.0) / 1000), CysaRo.LocalizedStrings.SR.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Translate the state times
                        foreach (PlaybackState oState in oTest2.States)
                        {
                            if (oState.StartSample > 0)
                            {
                                // GetTimeStamp gives the sample's time, which divided by the 100
                                // µs interval gives the new sample index; a sample at 2500 µs maps
                                // to 25.
                                double dblMS = oComtrade.GetTimeStamp(oState.StartSample);
                                oState.StartSample = (int)Math.Round(dblMS / iSampleInterval);

                                // Rounding can put a late start onto sample 0, but start samples
                                // here are 1-based, so the first valid sample is used instead.
                                if (oState.StartSample == 0)    // we could have ended up past the former start of the file due to resampling
                                    oState.StartSample = 1;
                            }

                            if (oState.EndSample > 0)
                            {
                                // The time is taken from the sample after the end and one is
                                // subtracted afterwards, so the end stays one short of where the
                                // next state would begin.
                                double dblMS = oComtrade.GetTimeStamp(oState.EndSample + 1);  //need to subtract because it is exclusive
                                oState.EndSample = ((int)Math.Round(dblMS / iSampleInterval)) - 1;
                            }
                        }

                        // Translate the sample times
                        oComtrade.SetSampleInterval(iSampleInterval);

                        // We might have resampled a file when we converted from timestamps, so sync up with latest sample count.
                        int iOriginalSampleCount = oComtrade.ComtradeHeader.SampleCount;
                        // Resampling can leave state ends beyond the header's sample count, so
                        // ends are clamped to that count.
                        foreach (PlaybackState oState in oTest2.States)
                        {
                            if (oState.EndSample > iOriginalSampleCount)
                                oState.EndSample = iOriginalSampleCount;
                        }
                    }

                    // Add the Prefault and Postfault states for the file.
                    if (oTest2.States.Count == 0)
                    {
                        // fill in using any ComTrade header information that we can.
                        int iOriginalSampleCount = oTest2.Comtrade.ComtradeHeader.SampleCount;
                        // With no stored states the whole file becomes the fault state; prefault
                        // ends at 0 and postfault starts after the last sample, so both hold no
                        // samples.
                        oTest2.AddState(1, 0, SR.Main_State_Prefault);
                        oTest2.AddState(1, iOriginalSampleCount, SR.Main_State_Fault);
                        oTest2.AddState(iOriginalSampleCount + 1, iOriginalSampleCount, SR.Main_State_PostFault);
                    }
                    else
                    {
                        // PL4 files may have time stamps, in which case we need to update existing
                        // states to have reasonable numbers for Start and End
                        int iStateCount = oTest2.States.Count;
                        // Existing states are laid end to end from sample 1, each starting one
                        // past the previous end; a null state gets end = start - 1, i.e. zero
                        // length.
                        int iCurrentSample = 1;

                        for (int iCount = 0; iCount < iStateCount; iCount++)
                        {
                            // Adjust both end points to reflect the states
                            PlaybackState oState = oTest2.StateAt(iCount);
                            oState.StartSample = iCurrentSample;
                            if (oTest2.IsNullState(iCount))
                                oState.EndSample = oState.StartSample - 1;
                            iCurrentSample = oState.EndSample + 1;
                        }
                    }

                     oTest2.InitializeChannelColors();

                     // Add some basic setup to the Recording tab for a new Playback Test

                     oTest2.SetupDefaultRecording();
                     return oPlan2;
                default:
                    return null;
            }

        }
        #endregion
    }
}
