/*
 * Abstract base for calibration tests that run under a BackgroundWorker and reach the form only
 * through progress reports; each UI helper packs one change into a TestState. It keeps the
 * channels, workbook, options and log it is given, and builds a CalibrationUtil and an EEPROMDev
 * on the same channel. It also holds a result array whose size subclasses set. Shared helpers
 * handle cancel prompts, switching sources, saving calibration dates and moving a worksheet's
 * prior result block.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Collections.Generic;

using CysaRo;
using Obsaro.F6.LocalizedStrings;

using System.Windows.Forms;

using Obsaro.Infrastructure;
using Obsaro.Communications;
using Obsaro.F6.Calibration;
using Obsaro.F6.UI;

namespace Obsaro.F6.Calibration
{
	public abstract class CalibrationTest
	{
		protected int CalibrationResultsCount { get; set; }

		public const int iWorksheetCoverSheet = 0;
		public const int iWorksheetF6kInfo = 1;
		public const int iWorksheetIamp75va = 2;
		public const int iWorksheetIamp150va = 3;
		public const int iWorksheetVamp75va = 4;
		public const int iWorksheetVamp150va = 5;
		public const int iWorksheetLoAmp75va = 6;
		public const int iWorksheetLoAmp150va = 7;
		public const int iWorksheetTimers = 8;
		public const int iWorksheetFrequency = 9;
		public const int iWorksheetLogicOut = 10;
		public const int iWorksheetBattery = 11;
		public const int iWorksheetAIM1 = 12;
		public const int iWorksheetAIM2 = 13;

		/// <summary>
		/// IsDataPass compares against these exactly, so the check is case-sensitive.
		/// </summary>
		public const string m_csPass = "Pass";
		public const string m_csFail = "Fail";
		public const string m_csPassQuotes = "\"Pass\"";

		protected const string m_sDateFormat = "yyyy-MMM-dd  HH:mm";

		/// <summary>
		/// True when the process command line contains -AMPERR anywhere; it is evaluated once for
		/// each instance.
		/// </summary>
		protected bool m_bIntroduceAmpErrors = Environment.CommandLine.Contains("-AMPERR");

		protected CalibrationUtil m_oCalibUtil;
		protected F6080IO m_oF6080Channel;
		protected FChannel m_oF6150Channel;
		protected CalWorkbook m_oWorkbook;
		protected BackgroundWorker m_oBackgroundWorker;

		protected CalibrationOptions m_oCalOptions;
		protected EEPROMDev m_oEEPROMDev;
		protected CalibrationLog m_oCalLog;
		protected TestGroup m_oTestGroup;

		protected CalibrationResultItem[] m_oCalibrationResultItem;
		
		protected CalibrationTest(FChannel oF6150Channel, F6080IO oF6080Channel, CalWorkbook oWorkbook, CalibrationOptions oCalOptions, CalibrationLog oCalLog)
		{
			m_oF6150Channel = oF6150Channel;
			m_oF6080Channel = oF6080Channel;
			m_oWorkbook = oWorkbook;
			m_oCalOptions = oCalOptions;
			m_oCalLog = oCalLog;

			m_oCalibUtil = new CalibrationUtil(oF6150Channel, m_oCalOptions);
			m_oEEPROMDev = new EEPROMDev(oF6150Channel);
			// This is called from the base constructor, so the override runs before the derived
			// class's constructor body and sees only that class's field initializers.
			SetupCalibrationResult();
		}

		public abstract List<TestGroup> AssembleTests();
		public abstract void PrepareCalibration(BackgroundWorker oBackgroundWorker, TestGroup oTestGroup);
		public abstract bool ContinueCalibration(object sender, DoWorkEventArgs e, TestGroup oTestGroup);
		public abstract void FinalizeCalibration(TestGroup oTestGroup);
		protected abstract void SetupCalibrationResult();
		public abstract void IntroduceError(TestGroup oTestGroup);

		protected bool IsDataPass(string str)
		{
			// Example: "Pass" and the quoted "\"Pass\"" return true, while "pass" or " Pass"
			// return false.
			if (str == m_csPass || str == m_csPassQuotes)
				return true;

			return false;
		}

		/// <summary>
		/// Every UI helper below reports progress 0 with a TestState. m_oBackgroundWorker must
		/// therefore be assigned, with progress reporting enabled, before any of them is called.
		/// </summary>
		protected void PromptUser(string sMsg, string sImageFilename, string sTestDescription, bool bBeep)
		{
			TestState oState = new TestState { Prompt = sMsg, ImageFileName = sImageFilename, TestDescription = sTestDescription, SetBeep = bBeep };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}

		protected void NotifyUser(string s, bool bBeep = false)
		{
			TestState oState = new TestState { NotifyUser = s, SetBeep = bBeep };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}

		protected void ShowTestDescription(string s)
		{
			TestState oState = new TestState { TestDescription = s };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}
		
		protected void UpdateProgressBars()
		{
			TestState oState = new TestState { UpdateTestProgress = true };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}

		protected void SetCurrentTestProgressBar(int iMax)
		{
			TestState oState = new TestState { CurrentTestMax = iMax };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}

		protected void ExtendAndUpdateProgressBars()
		{
			TestState oState = new TestState { ExtendTestProgress = true };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}

		protected void SetContinueButtonState(bool bState)
		{
			TestState oState = new TestState { ContinueButtonState = bState ? EButtonState.ON : EButtonState.OFF };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}

		protected void SetCancelButtonState(bool bState)
		{
			TestState oState = new TestState { CancelButtonState = bState ? EButtonState.ON : EButtonState.OFF };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}

		protected void IncrementPassedTestCount()
		{
			TestState oState = new TestState { IncrementPassedCount = true };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}

		protected void IncrementFailedTestCount()
		{
			TestState oState = new TestState { IncrementFailedCount = true };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}

		public void InitializeCalibrationResult()
		{
			// Each new item has IsCalibrated false and both outcomes NA, so a fresh array
			// evaluates as passing. A count of zero gives an empty array.
			m_oCalibrationResultItem = new CalibrationResultItem[CalibrationResultsCount];

			for (int i = 0; i < CalibrationResultsCount; i++)
			{
				m_oCalibrationResultItem[i] = new CalibrationResultItem();
			}
		}

		/// <summary>
		/// Stops at the first item whose Result is Fail. NA and Pass both count as passing, so an
		/// empty array returns true.
		/// </summary>
		public bool EvaluateCalibrationResult()
		{
			bool result = true;

			foreach (CalibrationResultItem r in m_oCalibrationResultItem)
			{
				if (r.Result == EPassFail.Fail)
				{
					result = false;
					break;
				}
			}

			return result;
		}

		protected void ShowEStopButton(bool bState)
		{
			TestState oState = new TestState { ViewStopButtonState = bState ? EButtonState.ON : EButtonState.OFF };
			this.m_oBackgroundWorker.ReportProgress(0, oState);
		}
		
		/// <summary>
		/// Reads the stored m_oTestGroup, not a parameter, and returns Continue when no cancel is
		/// pending. On a request while the group state is Continue it asks the user, with No as the
		/// default: Yes gives Stop and No gives Continue. Any other group state returns Abort
		/// without asking.
		/// </summary>
		protected ECancelState GetCancelState(BackgroundWorker oWorker)
		{
			ECancelState eCancelState = ECancelState.Continue;

			if (oWorker.CancellationPending)
			{
				if (m_oTestGroup.oCancelState == ECancelState.Continue)
				{
					if (MessageBox.Show(SR.Cal_Test_CancelTest, SR.Cal_TestCancel, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2) == DialogResult.Yes)
					{
						eCancelState = ECancelState.Stop;
						NotifyUser(SR.Cal_Test_CancellingTests, false);
					}
					else
					{
						eCancelState = ECancelState.Continue;
					}
				}
				else
				{
					eCancelState = ECancelState.Abort;
					NotifyUser(SR.Cal_Test_StoppingTests, false);
				}
			}

			return eCancelState;
		}

		/// <summary>
		/// Reports the stop button as visible, then returns FpSetSrcOnOff's result for the index.
		/// </summary>
		protected bool TurnSourcesOn(int iSrcIndex)
		{
			ShowEStopButton(true);
			return m_oCalibUtil.FpSetSrcOnOff(iSrcIndex);
		}

		/// <summary>
		/// Makes the same call as TurnSourcesOn but hides the stop button first.
		/// </summary>
		protected bool TurnSourcesOff(int iSrcIndex)
		{
			ShowEStopButton(false);
			return m_oCalibUtil.FpSetSrcOnOff(iSrcIndex);
		}

		/// <summary>
		/// Writes the date to the EEPROM first. Only when that write succeeds does a new F6KInfo
		/// record the date for the workbook, so a failed device write leaves the workbook untouched
		/// by this call.
		/// </summary>
		protected bool SaveCalibrationDateTime(EF6SeriesAssembly oAssembly, DateTime dt)
		{
			bool bSuccess = m_oEEPROMDev.SetAssemblyCalibrationDateTime(oAssembly, dt);

			if (bSuccess)
			{
				F6KInfo oF6KInfo = new F6KInfo(m_oEEPROMDev, m_oWorkbook);
				oF6KInfo.SaveCalibrationDate(oAssembly, dt);
			}

			return bSuccess;
		}

		/// <summary>
		/// Clears cell (1,1), then calls MoveCellBlock on the given block only if its first cell
		/// holds non-whitespace text. If the start cell is empty, the sheet is left as it was apart
		/// from that cleared cell. Errors do not propagate; they are caught and shown in a message
		/// box with the arguments and the stack trace.
		/// </summary>
		protected void SaveWorksheetTestHistory(int iWorksheet, int iStartRow, int iStartCol, int iRowCount, int iColCount)
		{
			try 
			{
				m_oWorkbook.WriteCell("", iWorksheet, 1, 1, ECellOptions.Normal);

				string sPrevTestResult = m_oWorkbook.ReadCell(iWorksheet, iStartRow, iStartCol);

				if (!string.IsNullOrWhiteSpace(sPrevTestResult))
					m_oWorkbook.MoveCellBlock(iWorksheet, iStartRow, iStartCol, iRowCount, iColCount);
			}
			catch (Exception e)
			{
				MessageBox.Show(string.Format("Worksheet:{0} StartRow:{1} StartCol:{2} RowCount:{3} ColCount:{4} \n{5} \n{6}", iWorksheet, iStartRow, iStartCol, 
																					iRowCount, iColCount, e.Message, e.StackTrace.ToString()));
			}


		}

		public void Delay(int iMs)
		{
			Thread.Sleep(iMs);
		}
	}
}
