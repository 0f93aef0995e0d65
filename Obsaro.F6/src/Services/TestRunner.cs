using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using Obsaro.F6.Model;
using Obsaro.F6.Protocol;
using Obsaro.Util;
using Obsaro.F6.Validation;
using Obsaro.Infrastructure;
using CysaRo;
using CysaRo.LocalizedStrings;
using F6LocalizedStrings = Obsaro.F6.LocalizedStrings;
using Obsaro.F6.Preferences;
using Obsaro.FormulaEngine;
using Obsaro.F6.UI;
using ValidationResult = Obsaro.F6.Validation.ValidationResult;

namespace Obsaro.F6.Services
{
	public class TestRunner : Worker, ICloneable
	{
		private readonly ProtectionSuiteTestPlan m_oPlan;
		private readonly FInstrument m_oInstrument;
		private readonly FInstrumentAdminInfo m_oInstrumentAdminInfo;
		private readonly F6Dispatcher m_oDispatcher;
		private readonly int m_ixTestStart;
		private readonly int m_ixTestStop;
		/// <summary>
		/// This is an AutoResetEvent, so each Set releases exactly one wait and then resets itself.
		/// </summary>
		private readonly EventWaitHandle m_oWaitHandle = new AutoResetEvent(false);

		private ETestProgress m_eTestProgress;
		private string m_sStatusText;
		private bool m_bHasErrors;

		private int m_iCurrentPoint = -1;
		private int m_iCurrentState = -1;

		private int m_iCurrentSample = -1;
		private ProtectionSuiteTestBase m_oCurrentTest;
		private EFaultType m_eCurrentFaultType;

		#region Startup
		/// <summary>
		/// TestRunner initializer
		/// </summary>
		/// <param name="oInstrument">F6 instrument</param>
		/// <param name="oInstrumentAdminInfo">F4 instrument administration info</param>
		/// <param name="oPlan">test plan</param>
		/// <param name="eRun">test run options: run one, run top, run selected or run source test</param>
		/// <param name="ixTestStart">index of first test to run from the test plan</param>
		/// <param name="ixTestStop">index of last test to run from the test plan</param>
		/// <param name="oDispatcher">Dispatcher</param>
		public TestRunner(FInstrument oInstrument, FInstrumentAdminInfo oInstrumentAdminInfo, ProtectionSuiteTestPlan oPlan, ETestRunOptions eRun, int ixTestStart, int ixTestStop, F6Dispatcher oDispatcher)
			: base()
		{
			m_oInstrument = oInstrument;
			m_oInstrumentAdminInfo = oInstrumentAdminInfo;
			m_oPlan = oPlan;
			TestRunOptions = eRun;
			m_ixTestStart = ixTestStart;
			m_ixTestStop = ixTestStop;
			m_oDispatcher = oDispatcher;
		}
		#endregion

		#region Properties
		public ETestProgress Progress
		{
			get { return m_eTestProgress; }
			// Every property setter reports a snapshot to the UI, so setting several of them in a
			// row sends several reports.
			set { m_eTestProgress = value; ReportTestRunnerState(); }
		}
		public string StatusText
		{
			get { return m_sStatusText; }
			set { m_sStatusText = value; ReportTestRunnerState(); }
		}
		public int CurrentState
		{
			get { return m_iCurrentState; }
			set { m_iCurrentState = value; ReportTestRunnerState(); }
		}
		public int CurrentPoint
		{
			get { return m_iCurrentPoint; }
			set { m_iCurrentPoint = value; ReportTestRunnerState(); }
		}
		public int CurrentSample
		{
			get { return m_iCurrentSample; }
			set { m_iCurrentSample = value; ReportTestRunnerState(); }
		}
		public int StartPoint { get; set; }
		public int StopPoint { get; set; }
		/// <summary> Dispatcher instance </summary>
		public F6Dispatcher Dispatcher { get { return m_oDispatcher; } }
		/// <summary> Test Plan </summary>
		public ProtectionSuiteTestPlan TestPlan { get { return m_oPlan; } }
		public FInstrument Instrument { get { return m_oInstrument; } }
		/// <summary> The testplan-test currently being run. </summary>
		public ProtectionSuiteTestBase CurrentTest
		{
			get { return m_oCurrentTest; }
			set
			{
				m_oCurrentTest = value;
				ReportTestRunnerState();
			}
		}
		/// <summary> Input to the wait handle of the runner thread </summary>
		public EventWaitHandle WaitHandle { get { return m_oWaitHandle; } }
		/// <summary>Test Run Options</summary>
		public ETestRunOptions TestRunOptions { get; set; }
		/// <summary>GoAt Time - set from the F6RunDialog with user</summary>
		public TimeSpan GoAtTime { get; set; }
		/// <summary>When To Run - set from the F6RunDialog with user</summary>
		public EPtRunControl WhenToRun { get; set; }
		/// <summary>Resume Previous ?</summary>
		public bool ResumePrevious { get; set; }
		/// <summary>Pre test snapshot</summary>
		public SettingsSnapshot Snapshot1 { get; set; }
		/// <summary>Post test snapshot</summary>
		public SettingsSnapshot Snapshot2 { get; set; }
		/// <summary> Is the current step the first step in a run? </summary>
		public bool IsFirstStepInRun { get; set; }
		public bool PromptForPassFail { get; set; }
		/// <summary> Is this part of an auto run? </summary>
		public bool IsAutorun { get { return ((TestRunOptions == ETestRunOptions.AutoRunTop) || (TestRunOptions == ETestRunOptions.AutoRunSelected) || (TestRunOptions == ETestRunOptions.AutorunSatelliteSync) || (TestRunOptions == ETestRunOptions.AutoRunFromSelection)); } }
		/// <summary> The View that is currently being shown </summary>
		public Control CurrentPanel { get; set; }
		public EFaultType CurrentFaultType
		{
			get { return m_eCurrentFaultType; }
			set { m_eCurrentFaultType = value; ReportTestRunnerState(); }
		}
		#endregion

		#region Worker Overrides (work in the background)
		/// <summary>
		/// Process tests (Work)
		/// </summary>
		protected override void Work()
		{
			var aHistoryDataList = new List<HistorizedTestBase>();
			var oPrefs = TestPlanBase.SessionF6Preferences;
			var iTestDelay = oPrefs.AutorunDelay_ms;
			IsFirstStepInRun = true;
			bool bLastStepExecutedAligned = false;
			// The stop index is exclusive, so tests run from m_ixTestStart to m_ixTestStop - 1. If
			// the two are equal, no test runs, but the autorun done binding and AutorunDone are
			// still reported.
			for (int ix = m_ixTestStart; ix < m_ixTestStop; ix++)
			{
				if (base.CancellationPending)
					break;
				var oTest = (ProtectionSuiteTestBase)m_oPlan.Tests[ix];
				if (oTest.EffectivelyEnabled)
				{
					// In the manual run options every enabled test runs. In the autorun options a
					// test only runs if IncludeInAutorun is set, and the satellite sync option
					// also requires the test to be an ISatelliteSyncTest.
					if ((TestRunOptions == ETestRunOptions.SingleTestStep) || (TestRunOptions == ETestRunOptions.SingleTestSimulate) || (TestRunOptions == ETestRunOptions.SelectRunOptions) ||
						(TestRunOptions == ETestRunOptions.SinglePoint) || (TestRunOptions == ETestRunOptions.SingleTestResume) ||
						((TestRunOptions == ETestRunOptions.AutorunSatelliteSync) && (oTest is ISatelliteSyncTest) && (oTest.IncludeInAutorun.CurrentValue)) ||
						(((TestRunOptions == ETestRunOptions.AutoRunTop) || (TestRunOptions == ETestRunOptions.AutoRunSelected) || (TestRunOptions == ETestRunOptions.AutoRunFromSelection)) && (oTest.IncludeInAutorun.CurrentValue)))
					{
						// There is no delay before the first step or after a DocumentsStep. For
						// example, with AutorunDelay_ms = 500, each later included test waits half
						// a second before it starts.
						if (!IsFirstStepInRun && !bLastStepExecutedAligned && (iTestDelay > 0))
						{
							NotifyAutorunDelay(iTestDelay);
							Thread.Sleep(iTestDelay);
						}

						m_oPlan.Test = oTest;
						NotifyNewTestSelected(oTest);

						// The autorun start script only runs once, before the first executed step.
						// If the script fails and its binding halts on error, the whole run stops
						// before any test is run.
						if (IsFirstStepInRun && oTest.IncludeInAutorun.CurrentValue)
							if (IsAutorun && (!ExecuteBinding(EEventBinding.AutorunStart, m_oPlan.AutorunStartBinding, m_oPlan.FormulaContext)))
								break;

						// This is set before the test runs, so the next iteration knows whether to
						// skip the autorun delay.
						bLastStepExecutedAligned = oTest is DocumentsStep;
						oTest.PerformAllCalculations();
						NotifyTestStatus(oTest, ETestProgress.Starting);
						if (!(oTest is PmuCalibrationTest) && (!ExecuteBinding(EEventBinding.TestStart, oTest.TestStartBinding, oTest.TestFormulaContext)))
							break;

						// In case a transient state needs to be shown on the view, let the view update itself and stay visible for awhile
						// Transient state example: when an MR9 script is running, the icon in the TreeView switches to indicate the script is running
						System.Threading.Thread.Sleep(333);
						bool bIsRun = false;
						string sException = null;
						string sSystemError = null;
						bool bProceed = true;

						try
						{
							// A failed run only ends the loop when the test reported a validation
							// error. Other failures still go on to the TestDone binding and to the
							// next test.
							if (!(bIsRun = oTest.Run(m_oInstrument, m_oInstrumentAdminInfo, this)) && (m_eTestProgress == ETestProgress.ValidationError))
								break;
						}
						catch (SystemErrorException)
						{
							sSystemError = (m_oInstrument as FInstrument6000).GetSystemErrorMessage();
						}
						catch (Exception e)
						{
							sException = e.Message;
							// The break still runs the finally block first, so the exception is
							// reported and the TestDone script runs before the loop ends.
							break;
						}
						finally
						{
							if (sException != null)
								NotifyException(oTest, sException);
							if (sSystemError != null)
								NotifySystemError(oTest, sSystemError);

							// PmuCalibrationTest skips both the start and the done bindings. A
							// failed done script stops the run once the finally block has
							// finished.
							if (!(oTest is PmuCalibrationTest) && (!ExecuteBinding(EEventBinding.TestDone, oTest.TestDoneBinding, oTest.TestFormulaContext)))
								bProceed = false;

							// Simulation mode is a static flag. It is reset after every test, so
							// it cannot carry over into the next test or the next run.
							ProtectionSuiteTestBase.IsSimulationMode = false;
						}

						//Wait for message queue to empty after delay
						if (!bProceed)
							break;
						// Inside the loop ix is always below m_ixTestStop, so the worker always
						// waits here. It stays blocked until WaitHandle is set from outside, for
						// example by Cancel while in WaitConfirmProceed.
						if (ix < (m_ixTestStop))
						{
							NotifyTestStatus(oTest, ETestProgress.WaitMsgQueEmpty);
							WaitHandle.WaitOne();
						}
						if (bIsRun && oTest is HistorizedTestBase)
							aHistoryDataList.Add(oTest as HistorizedTestBase);
						IsFirstStepInRun = false;
						PromptForPassFail = false;

						// The pause is modal, so the worker blocks until the UI has handled the
						// paused-on-fail state.
						if (oPrefs.PauseAutorunOnError && IsAutorun && (ix < m_ixTestStop))
						{
							if (oTest.TestStatus == EPassFail.Fail)
								NotifyTestProgressModal(ETestProgress.AutorunPausedOnFail);
						}
					}
				}
			}
			// The autorun done script runs even when the loop ended early through cancel or break.
			if(IsAutorun)
				ExecuteBinding(EEventBinding.AutorunDone, m_oPlan.AutorunDoneBinding, m_oPlan.FormulaContext);

			NotifyTestProgressModal(ETestProgress.AutorunDone);
		}

		/// <returns>True=Proceed with testing, false=Stop testing</returns>
		public bool ExecuteBinding(EEventBinding eBinding, EventBinding oBinding, FormulaContext oContext)
		{
			// An inactive binding, or a session that suppresses bindings, counts as a success so
			// that testing goes on.
			if ((!oBinding.IsActive) || TestPlanBase.SessionF6Preferences.SuppressEventBindings)
				return true;
			NotifyScriptStarting(eBinding, oBinding.Function);
			var oResult = oBinding.Execute(oContext, false);
			string sError = null;
			if (oResult == EBindingExecutionResult.Invalid)
				sError = F6LocalizedStrings.SR.InvalidBindingFormula;
			else if (oResult == EBindingExecutionResult.Failure)
				sError = oBinding.ExecutionReturn ?? F6LocalizedStrings.SR.InvalidBindingFormula;
			if (sError != null)
				MessageBox.Show(sError, SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			// An error only stops testing when the binding has HaltOnError set. Otherwise the
			// warning is shown and the run continues.
			return (sError == null) || !oBinding.HaltOnError;
		}

		/// <summary> Cancels the test run </summary>
		public override void Cancel()
		{
			// In this state the worker may be blocked on the wait handle. Signalling it lets the
			// worker wake up and see CancellationPending instead of waiting for ever.
			if (m_eTestProgress == ETestProgress.WaitConfirmProceed)
				m_oWaitHandle.Set();
			base.Cancel();
		}
		#endregion

		#region Worker Overrides (communicate back to UI thread)
		/// <summary>
		/// Handles background thread progress changed generating event on UI thread.
		/// </summary>
		/// <param name="e">Event arguements.</param>
		protected override void ShowProgress(ProgressChangedEventArgs e)
		{
			m_oDispatcher.HandleTestProgressChanged(e);
		}
		/// <summary>
		/// Handles background thread work completion and error handling generating event on UI thread.
		/// </summary>
		protected override void WorkCompleted()
		{
			// There is no instrument, so there is no stored test exception to show.
			if (m_oInstrument == null)
				return;
			var e = m_oInstrument.TestException;
			if (e != null)
				MessageBox.Show(e.Message, SR.Error);
		}
		#endregion

		#region Notifications to ITestRunner (or elsewhere)
		/// <summary>
		/// Basic status notification. All arguments passed as parameters and retained not posted.
		/// From interface to become ITestRunner
		/// </summary>
		public void NotifyStatus(ProtectionSuiteTestBase oTest, ETestProgress eProgress, string sStatusText = null, int iCurrentPoint = -1, int iCurrentState = -1, bool bHasErrors = false)
		{
			BasicNotifyStatus(oTest, eProgress, sStatusText, iCurrentPoint, iCurrentState, bHasErrors);
		}
		/// <summary>
		/// Modal status notification. All arguments passed as parameters and retained not posted.
		/// From interface to become ITestRunner
		/// </summary>
		public void NotifyStatusModal(ProtectionSuiteTestBase oTest, ETestProgress eProgress, string sStatusText, int iCurrentPoint, int iCurrentState, bool bHasErrors)
		{
			// Unlike BasicNotifyStatus, this waits for the UI to handle the state before it
			// returns.
			m_oCurrentTest = oTest;
			m_eTestProgress = eProgress;
			m_sStatusText = sStatusText;
			m_bHasErrors = bHasErrors;
			m_iCurrentPoint = iCurrentPoint;
			m_iCurrentState = iCurrentState;
			ReportTestRunnerStateModal();
		}
		/// Basic status notification. All arguments passed as parameters and retained not posted.
		private void BasicNotifyStatus(ProtectionSuiteTestBase oTest, ETestProgress eProgress, string sStatusText, int iCurrentPoint, int iCurrentState, bool bHasErrors)
		{
			m_oCurrentTest = oTest;
			m_eTestProgress = eProgress;
			m_sStatusText = sStatusText;
			m_bHasErrors = bHasErrors;
			m_iCurrentPoint = iCurrentPoint;
			m_iCurrentState = iCurrentState;
			ReportTestRunnerState();
		}
		/// <summary>
		/// Modal Test Progress notification. Some arguments retained in yet other non-posting routines.
		/// </summary>
		/// <param name="eProgress">Progress</param>
		public void NotifyTestProgressModal(ETestProgress eProgress)
		{
			m_eTestProgress = eProgress;
			ReportTestRunnerStateModal();
		}
		/// <summary>
		/// Modal Test Progress notification, also setting StatusText. Some arguments retained in yet other non-posting routines.
		/// </summary>
		/// <param name="eProgress">Progress</param>
		/// <param name="sStatusText">Status text</param>
		public void NotifyTestProgressModal(ETestProgress eProgress, string sStatusText)
		{
			m_eTestProgress = eProgress;
			m_sStatusText = sStatusText;
			ReportTestRunnerStateModal();
		}
		/// <summary>
		/// Modal Test Progress notification, also setting CurrentPoint.
		/// From interface to become ITestRunner
		/// </summary>
		/// <param name="eProgress">Progress</param>
		public void NotifyTestProgressModal(ETestProgress eProgress, int iCurrentPoint)
		{
			m_iCurrentPoint = iCurrentPoint;
			m_eTestProgress = eProgress;
			ReportTestRunnerStateModal();
		}
		/// <summary>
		/// Basic Test Progress notification. Some arguments retained in yet other non-posting routines.
		/// </summary>
		/// <param name="oTest">Current test</param>
		/// <param name="eProgress">Progress</param>
		public void NotifyTestStatus(ProtectionSuiteTestBase oTest, ETestProgress eProgress)
		{
			m_oCurrentTest = oTest;
			m_eTestProgress = eProgress;
			ReportTestRunnerState();
		}
		/// <summary>
		/// Modal. Current test.
		/// </summary>
		public void NotifyNewTestSelected(ProtectionSuiteTestBase oTest)
		{
			m_oCurrentTest = oTest;
			m_eTestProgress = ETestProgress.NewTestSelected;
			// The current panel is read from the main form at selection time, so the snapshot
			// carries the view that goes with the new test.
			CurrentPanel = m_oDispatcher.MainForm.CurrentLeaf;
			ReportTestRunnerStateModal();
		}
		/// <summary>
		/// Notification to update status message parameter within Current Test control. Some arguments retained in yet other non-posting routines.
		/// From interface to become ITestRunner
		/// </summary>
		/// <param name="sNewMsg">New status message</param>
		public void NotifyUpdateStatusMsg(string sNewMsg)
		{
			// Saves the progress so that UpdateStatusMsg is only reported once, in the cloned
			// snapshot. Restoring it afterwards leaves the running phase unchanged for later
			// checks such as Cancel.
			var ePrev = m_eTestProgress;
			m_eTestProgress = ETestProgress.UpdateStatusMsg;
			m_sStatusText = sNewMsg;
			this.ReportTestRunnerState();
			m_eTestProgress = ePrev;
		}
		/// <summary>
		/// Notifications status where a script is starting
		/// </summary>
		public void NotifyScriptStarting(EEventBinding eBinding, string sCommand)
		{
			var sBinding = F6Shared.Localizer.EnumString(typeof(EEventBinding), eBinding);
			m_eTestProgress = ETestProgress.Script;
			m_sStatusText = F6LocalizedStrings.SR.ProgressRunningScript(sBinding, sCommand);
			ReportTestRunnerState();
		}
		/// <summary>
		/// Notify source error after detection sources errors have occurred. Some arguments retained in yet other non-posting routines.
		/// From interface to become ITestRunner
		/// </summary>
		public void NotifySourceError(ProtectionSuiteTestBase oTest, int iCurrentPoint, int iCurrentState)
		{
			// The progress is saved and restored in the same way, so SourceError only exists in
			// the modal snapshot. The source error list is cleared after the UI has shown it, so
			// the same errors are not reported twice.
			var ePrev = m_eTestProgress;
			m_oCurrentTest = oTest;
			m_iCurrentPoint = iCurrentPoint;
			m_iCurrentState = iCurrentState;
			m_sStatusText = String.Empty;
			foreach (var sError in m_oInstrument.SourceErrors)
				m_sStatusText += sError + "\n";
			m_eTestProgress = ETestProgress.SourceError;
			ReportTestRunnerStateModal();
			m_sStatusText = String.Empty;
			m_oInstrument.SourceErrors.Clear();
			m_eTestProgress = ePrev;
		}
		public void NotifySourceError(ProtectionSuiteTestBase oTest, string sMessage)
		{
			var ePrev = m_eTestProgress;
			m_oCurrentTest = oTest;
			// A message-based source error has no point or state, so both are set to zero.
			m_iCurrentPoint = 0;
			m_iCurrentState = 0;
			m_sStatusText = sMessage;
			m_eTestProgress = ETestProgress.SourceError;
			ReportTestRunnerStateModal();
			m_sStatusText = String.Empty;
			m_oInstrument.SourceErrors.Clear();
			m_eTestProgress = ePrev;
		}
		/// <summary>
		/// Notify validation error after a test has validation errors. Some arguments retained in yet other non-posting routines.
		/// </summary>
		public void NotifyValidationError(ProtectionSuiteTestBase oTest, ValidationResult oResult)
		{
			m_oCurrentTest = oTest;
			// Each validation error message ends with a newline, so an empty error list gives an
			// empty status text.
			m_sStatusText = String.Empty;
			foreach (var error in oResult.Errors)
				m_sStatusText += error.Message + "\n";
			m_eTestProgress = ETestProgress.ValidationError;
			ReportTestRunnerStateModal();
		}
		/// <summary>
		/// Generic exception message (modal).
		/// </summary>
		/// <param name="oTest">Current test</param>
		/// <param name="sMsg">Message text</param>
		public void NotifyException(ProtectionSuiteTestBase oTest, string sMsg)
		{
			NotifyMessage(oTest, sMsg, false);
		}
		/// <summary>
		/// System error message (modal).
		/// </summary>
		/// <param name="oTest">Current test</param>
		/// <param name="sMsg">Message text</param>
		public void NotifySystemError(ProtectionSuiteTestBase oTest, string sMsg)
		{
			NotifyMessage(oTest, sMsg, true);
		}
		/// <summary>
		/// System error message (modal).
		/// </summary>
		/// <param name="oTest">Current test</param>
		/// <param name="sMsg">Message text</param>
		/// <param name="bIsSystemError">True on system error</param>
		private void NotifyMessage(ProtectionSuiteTestBase oTest, string sMsg, bool bIsSystemError)
		{
			m_oCurrentTest = oTest;
			m_sStatusText = sMsg;
			m_eTestProgress = bIsSystemError ? ETestProgress.SystemError : ETestProgress.Exception;
			ReportTestRunnerStateModal();
		}
		/// <summary>
		/// Notify autorun delay.
		/// </summary>
		/// <param name="iDelay_ms">Delay setting</param>
		public void NotifyAutorunDelay(int iDelay_ms)
		{
			// The delay is shown in milliseconds, for example "500 ms".
			m_sStatusText = F6LocalizedStrings.SR.ProgressAutorunDelay(iDelay_ms + " ms");
			m_eTestProgress = ETestProgress.AutorunDelay;
			ReportTestRunnerState();
		}
		/// <summary>
		/// Go-At: Notify ETA instrument time and go-at time.
		/// </summary>
		/// <param name="oInstrTime">Instrument time</param>
		/// <param name="oGoAtTime">Go-at time</param>
		private delegate void NotifyCountdownDisplayDelegate(TimeSpan oInstrTime, TimeSpan oGoAtTime);
		public void NotifyCountdownDisplay(TimeSpan oInstrTime, TimeSpan oGoAtTime)
		{
			// BeginInvoke does not wait for the UI, so the countdown display can never block the
			// runner thread.
			if (m_oDispatcher.MainForm.InvokeRequired)
			{
				m_oDispatcher.MainForm.BeginInvoke(new NotifyCountdownDisplayDelegate(NotifyCountdownDisplay), oInstrTime, oGoAtTime);
				return;
			}

			((ICountdownDisplay)m_oDispatcher.MainForm).StartCountdownProgress(oInstrTime, oGoAtTime);
		}
		/// <summary>
		/// Go-At: Clear ETA instrument time and go-at time.
		/// </summary>
		private delegate void ClearCountdownDisplayDelegate();
		public void ClearCountdownDisplay()
		{
			if (m_oDispatcher.MainForm.InvokeRequired)
			{
				m_oDispatcher.MainForm.BeginInvoke(new ClearCountdownDisplayDelegate(ClearCountdownDisplay));
				return;
			}

			((ICountdownDisplay)m_oDispatcher.MainForm).StopCountdownProgress();
		}
		/// <summary>
		/// Set the battery voltage
		/// </summary>
		/// <param name="dVoltage">The voltage to set</param>
		public void SetBatteryVoltage(double dVoltage)
		{
			m_oDispatcher.SetBatteryVoltage(dVoltage);
		}
		/// <summary>
		/// Shows a message box on the main form in the UI thread
		/// </summary>
		/// <returns>Value returned by MessageBox.Show</returns>
		private delegate DialogResult ShowMessageBoxDelegate(string sMsg, string sCaption, MessageBoxButtons oBtns, MessageBoxIcon oIcon);
		public DialogResult ShowMessageBox(string sMsg, string sCaption, MessageBoxButtons oBtns, MessageBoxIcon oIcon)
		{
			// Invoke waits for the result, so the caller gets the button the user pressed even
			// when it calls from the worker thread.
			if (m_oDispatcher.MainForm.InvokeRequired)
				return (DialogResult)m_oDispatcher.MainForm.Invoke(new ShowMessageBoxDelegate(ShowMessageBox), sMsg, sCaption, oBtns, oIcon);
			return MessageBox.Show(m_oDispatcher.MainForm, sMsg, sCaption, oBtns, oIcon);
		}
		/// <summary>
		/// Reports the test runner state to update the UI.
		/// </summary>
		private void ReportTestRunnerState()
		{
			// Posts a shallow copy rather than this instance, so the UI sees the field values as
			// they were at the time of the report. Later changes on the worker thread do not alter
			// a report that is still queued.
			base.ReportProgress(this.Clone());
		}
		private delegate void ShowProgressDelegate(ProgressChangedEventArgs e);
		/// <summary>
		/// Reports the test runner state to update the UI.
		/// </summary>
		public void ReportTestRunnerStateModal()
		{
			// The snapshot is taken before the thread hop, so the UI gets the state as it was when
			// this was called.
			var oArg = new ProgressChangedEventArgs(0, this.Clone());
			var icForm = m_oDispatcher.MainForm;
			if (icForm.InvokeRequired)
			{
				// Blocks the runner thread until the UI thread has run ShowProgress, so the worker
				// only continues after the UI has handled this state. This matters when the UI
				// must read the state or answer a prompt before the next step.
				icForm.EndInvoke(icForm.BeginInvoke(new ShowProgressDelegate(ShowProgress), new object[] { oArg }));
				return;
			}
			this.ShowProgress(oArg);
		}
		/// <summary>
		///  Relay connections 
		/// </summary>
		public Relay Relay
		{
			get { return m_oDispatcher.Relay; }
		}
		#endregion

		#region IClonable
		public object Clone()
		{
			// The copy is shallow, so reference fields such as the plan, the instrument and the
			// current test are shared with the live runner. Only the value fields, such as the
			// progress, point, state and texts, are frozen.
			return this.MemberwiseClone();
		}
		#endregion
	}
}
