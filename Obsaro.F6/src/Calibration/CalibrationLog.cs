/*
 * Collects calibration log entries in memory and renders them as text, either into a new
 * CalibrationLogDialog or into a supplied ListBox. Each Log* method wraps its arguments in a
 * nested LogBase subclass stamped with local time. GetLogEntry turns each kind of entry into one
 * line, using the fixed date format and localized templates. The PassFail value on every entry
 * drives IsErrorRow, so errors count as failures and plain messages count as passes.
 */
using System;
using System.Collections.Generic;

using CysaRo;
using Obsaro.F6.Calibration;

using System.Drawing;
using System.Windows.Forms;

using Obsaro.Communications;
using Obsaro.Infrastructure;
using Obsaro.F6.LocalizedStrings;
using Obsaro.F6.UI;



namespace Obsaro.F6.Calibration
{
	public class CalibrationLog
	{
		/// <summary>
		/// Day, abbreviated month name, year and 24-hour time; the month name follows the current
		/// culture.
		/// </summary>
		private const string LOG_DATE_FMT = "yyyy-MMM-dd  HH:mm:ss";

		private List<LogBase> m_LogList;

		public CalibrationLog()
		{
			m_LogList = new List<LogBase>();
		}
		
		public void ClearLog()
		{
			m_LogList.Clear();
		}

		/// <summary>
		/// iRow indexes log entries directly, and a row at or past the end gives false. Any entry
		/// whose PassFail is not Pass counts, so every LogError entry is an error row, and so are
		/// Fail and NA test results.
		/// </summary>
		public bool IsErrorRow(int iRow)
		{
			return ((m_LogList.Count > iRow) && (m_LogList[iRow].PassFail != EPassFail.Pass));
		}

		public void LogTestResults(ECalibrationTestType oTestType, string sTest, string sExpected, string sActual, EPassFail ePassFail)
		{
			LogTestResultsData oItem = new LogTestResultsData(oTestType, sTest, sExpected, sActual, ePassFail);
			m_LogList.Add(oItem);
		}

		public void LogInfoTestResults(ECalibrationTestType oTestType, string sTest, string sInfo, EPassFail ePassFail)
		{
			LogInfoTestResultsData oItem = new LogInfoTestResultsData(oTestType, sTest, sInfo, ePassFail);
			m_LogList.Add(oItem);
		}

		public void LogError(string sError)
		{
			LogErrorData oItem = new LogErrorData(sError);
			m_LogList.Add(oItem);
		}

		public void LogMessage(string sMessage)
		{
			LogMessageData oItem = new LogMessageData(sMessage);
			m_LogList.Add(oItem);
		}

		public void ShowLog()
		{
			if (m_LogList == null)
				return;

			CalibrationLogDialog oDialog = new CalibrationLogDialog();

			foreach (LogBase item in m_LogList)
                oDialog.AddTextLine(GetLogEntry(item));

			oDialog.Show();
		}

		/// <summary>
		/// Replaces the list box contents with the file line, the folder line and a blank separator
		/// item, then one item per entry. It then sizes the horizontal scroll range to the widest
		/// measured text.
		/// </summary>
		public void ShowLog(ListBox lbResultsLog, string sFile, string sFolder)
		{
			if (m_LogList == null)
				return;

			lbResultsLog.Items.Clear();
			lbResultsLog.Enabled = true;
			lbResultsLog.Visible = true;
			Graphics oGraphics = lbResultsLog.CreateGraphics();

			int iMaxWidth = 0;
			lbResultsLog.Items.Add(sFile);
			lbResultsLog.Items.Add(sFolder);
			// Width tracking starts from the folder line; the file line is never measured.
			iMaxWidth = (int)oGraphics.MeasureString(sFolder, lbResultsLog.Font).Width;
			lbResultsLog.Items.Add("\n\n");

			foreach (LogBase item in m_LogList)
			{
				string sEntry = GetLogEntry(item);
				lbResultsLog.Items.Add(sEntry);
				iMaxWidth = Math.Max(iMaxWidth, (int)oGraphics.MeasureString(sEntry, lbResultsLog.Font).Width);
			}

			lbResultsLog.IntegralHeight = true;
			lbResultsLog.HorizontalScrollbar = true;
			// Adds 10 pixels of padding beyond the widest measured line.
			lbResultsLog.HorizontalExtent = (iMaxWidth + 10);
		}


		/// <summary>
		/// Checks the concrete type in order and formats that kind of entry; an entry of any other
		/// LogBase type returns an empty string. Every formatted line ends in CRLF.
		/// </summary>
		private string GetLogEntry(LogBase oLogItem)
		{
			string sEntry = string.Empty;

			if (oLogItem is LogErrorData)
			{
				LogErrorData item = (LogErrorData)oLogItem;
				sEntry = string.Format("{0} - [Error]: {1}\r\n", item.Timestamp.ToString(LOG_DATE_FMT), item.ErrorMsg);
			}
			else if (oLogItem is LogMessageData)
			{
				LogMessageData item = (LogMessageData)oLogItem;
				sEntry = string.Format("{0} - [Info]: {1}\r\n", item.Timestamp.ToString(LOG_DATE_FMT), item.Message);
			}
			else if (oLogItem is LogInfoTestResultsData)
			{
				LogInfoTestResultsData item = (LogInfoTestResultsData)oLogItem;

				// Any PassFail other than Pass, including NA, prints the fail text.
				sEntry = string.Format(SR.Cal_Log_InfoTestResults,
					item.Timestamp.ToString(LOG_DATE_FMT),
					GetTestTypeString(item.TestType),
					item.Test,
					item.Info,
					(item.PassFail == EPassFail.Pass ? SR.Cal_TestPass : SR.Cal_TestFail))  + "\r\n";

			}
			else if (oLogItem is LogTestResultsData)
			{
				LogTestResultsData item = (LogTestResultsData)oLogItem;

				sEntry = string.Format(SR.Cal_Log_TestResultsData, 
					item.Timestamp.ToString(LOG_DATE_FMT),
					GetTestTypeString(item.TestType),
					item.Test,
					item.Expected,
					item.Actual,
					(item.PassFail == EPassFail.Pass ? SR.Cal_TestPass : SR.Cal_TestFail)) + "\r\n";

			}


			return sEntry;
		}

		private string GetTestTypeString(ECalibrationTestType eTestType)
		{
			// Types without a case here map to an empty string, which leaves that slot blank in
			// the formatted line.
			switch(eTestType)
			{
				case ECalibrationTestType.AIM:
					return SR.Cal_AIM;

				case ECalibrationTestType.Amplifier:
					return SR.Cal_Amplifier;

				case ECalibrationTestType.Battery:
					return SR.Cal_Battery;

				case ECalibrationTestType.DCMeter:
					return SR.Cal_DCMeter;

				case ECalibrationTestType.Frequency:
					return SR.Cal_Frequency;

				case ECalibrationTestType.LogicInput:
					return SR.Cal_LogicInput;

				case ECalibrationTestType.LogicOutput:
					return SR.Cal_LogicOutput;

				case ECalibrationTestType.LogicTiming:
					return SR.Cal_LogicTiming;
			}

			return string.Empty;
		}


		/// <summary>
		/// Timestamp comes from the local clock when the entry is constructed, not when it is
		/// displayed.
		/// </summary>
		public class LogBase
		{
			public DateTime Timestamp;
			public EPassFail PassFail;

			public LogBase()
			{
				Timestamp = DateTime.Now;
			}
		}

		public class LogErrorData : LogBase
		{
			public string ErrorMsg;

			public LogErrorData(string sErrorMsg) : base()
			{
				ErrorMsg = sErrorMsg;
				// Errors are always stored as Fail, so IsErrorRow flags them.
				PassFail = EPassFail.Fail;
			}
		}

		public class LogMessageData : LogBase
		{
			public string Message;

			public LogMessageData(string sMessage) : base()
			{
				Message = sMessage;
				// Messages are stored as Pass, so IsErrorRow never flags them.
				PassFail = EPassFail.Pass;
			}
		}

		public class LogInfoTestResultsData : LogBase
		{
			public ECalibrationTestType TestType;
			public string Test;
			public string Info;

			public LogInfoTestResultsData(ECalibrationTestType oTestType, string sTest, string sInfo, EPassFail oPassFail) : base()
			{
				TestType = oTestType;
				Test = sTest;
				Info = sInfo;
				PassFail = oPassFail;
			}

		}

		public class LogTestResultsData : LogBase
		{
			public ECalibrationTestType TestType;
			public string Test;
			public string Expected;
			public string Actual;

			public LogTestResultsData(ECalibrationTestType oTestType, string sTest, string sExpected, string sActual, EPassFail oPassFail) : base()
			{
				TestType = oTestType;
				Test = sTest;
				Expected = sExpected;
				Actual = sActual;
				PassFail = oPassFail;
			}
		}
	}

}
