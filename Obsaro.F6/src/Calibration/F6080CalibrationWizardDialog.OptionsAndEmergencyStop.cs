/*
 * Handles the calibration wizard's option editing, its emergency stop, saving of the generated PDF
 * and the display of long filenames. The test options live in m_oCalOptions:
 * InitCalibrationOptions fills them with all-enabled defaults, and the AIM and performance buttons
 * copy them into modal dialogs and write them back only when the dialog closes with OK. The
 * emergency stop turns off each front-panel source reported as on, then the battery, over
 * m_oChannel. It then marks the first test group as aborted and asks the background worker to
 * cancel. SaveTempFileToDrive copies the temporary PDF to the path the user chose, replacing any
 * file already there.
 */
using Obsaro.Communications;
using Obsaro.F6;
using Obsaro.F6.Protocol;
using Obsaro.Util;
using O2S.Components;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.F6.Calibration
{
	public partial class F6080CalibrationWizardDialog : Form
	{
		/// <summary>
		/// Returns silently when no temporary PDF exists, but shows a message when a PDF exists and
		/// no target path was entered.
		/// </summary>
		private void SaveTempFileToDrive()
		{
			if (string.IsNullOrEmpty(m_sTempPdfFilename))
			{
				return;
			}
			string sTargetFilename = m_sSaveTextBoxPdfFilename;
			if (string.IsNullOrWhiteSpace(sTargetFilename))
			{
				MessageBox.Show(LocalizedStrings.SR.Cal_Wizard_Cert_SaveFileMissing);
				return;
			}
			m_sSavedPdfFilename = sTargetFilename;
			// File.Copy without an overwrite flag throws when the target exists, so an older file
			// at that path is deleted first.
			if (File.Exists(sTargetFilename))
			{
				FileHelper.DeleteFile(sTargetFilename);
			}
			File.Copy(m_sTempPdfFilename, m_sSavedPdfFilename);
		}

		/// <summary>
		/// Loads the four range flags and eight channel flags into the dialog; if the user cancels,
		/// m_oCalOptions is left untouched.
		/// </summary>
		private void btnAIMOptions_Click(object sender, EventArgs e)
		{
			AIMMeterDialog oAIMDialog = new AIMMeterDialog();
			oAIMDialog.bRp25 = m_oCalOptions.bAIMp25Range;
			oAIMDialog.bR2p5 = m_oCalOptions.bAIM2p5Range;
			oAIMDialog.bR25 = m_oCalOptions.bAIM25Range;
			oAIMDialog.bRp250 = m_oCalOptions.bAIM250Range;
			oAIMDialog.bChannel1 = m_oCalOptions.bAIMChannel1;
			oAIMDialog.bChannel2 = m_oCalOptions.bAIMChannel2;
			oAIMDialog.bChannel3 = m_oCalOptions.bAIMChannel3;
			oAIMDialog.bChannel4 = m_oCalOptions.bAIMChannel4;
			oAIMDialog.bChannel5 = m_oCalOptions.bAIMChannel5;
			oAIMDialog.bChannel6 = m_oCalOptions.bAIMChannel6;
			oAIMDialog.bChannel7 = m_oCalOptions.bAIMChannel7;
			oAIMDialog.bChannel8 = m_oCalOptions.bAIMChannel8;
			oAIMDialog.ShowDialog();
			if (oAIMDialog.DialogResult == DialogResult.OK)
			{
				m_oCalOptions.bAIMp25Range = oAIMDialog.bRp25;
				m_oCalOptions.bAIM2p5Range = oAIMDialog.bR2p5;
				m_oCalOptions.bAIM25Range = oAIMDialog.bR25;
				m_oCalOptions.bAIM250Range = oAIMDialog.bRp250;
				m_oCalOptions.bAIMChannel1 = oAIMDialog.bChannel1;
				m_oCalOptions.bAIMChannel2 = oAIMDialog.bChannel2;
				m_oCalOptions.bAIMChannel3 = oAIMDialog.bChannel3;
				m_oCalOptions.bAIMChannel4 = oAIMDialog.bChannel4;
				m_oCalOptions.bAIMChannel5 = oAIMDialog.bChannel5;
				m_oCalOptions.bAIMChannel6 = oAIMDialog.bChannel6;
				m_oCalOptions.bAIMChannel7 = oAIMDialog.bChannel7;
				m_oCalOptions.bAIMChannel8 = oAIMDialog.bChannel8;
			}
		}

		private void btnPerformancOptions_Click(object sender, EventArgs e)
		{
			// The dialog is told whether the device reports a Logic assembly and is allowed to
			// edit the timer test value, which round-trips through iLogicTimer.
			PerformanceTestsDialog performanceTestsDialog = new PerformanceTestsDialog(m_oEEPROMDev.AssemblyPresent(EF6SeriesAssembly.Logic), bAllowUseTestTimer: true);
			performanceTestsDialog.bSelectLogicInputTests = m_oCalOptions.bLogicInputVI;
			performanceTestsDialog.bSelectLogicOutputTests = m_oCalOptions.bLogicOutputResistance;
			performanceTestsDialog.bSelectLogicTimingTests = m_oCalOptions.bLogicTiming;
			performanceTestsDialog.bSelectBatteryTests = m_oCalOptions.bBatteryVoltage;
			performanceTestsDialog.bLogicInC1 = m_oCalOptions.bLogicIn1;
			performanceTestsDialog.bLogicInC2 = m_oCalOptions.bLogicIn2;
			performanceTestsDialog.bLogicInC3 = m_oCalOptions.bLogicIn3;
			performanceTestsDialog.bLogicInC4 = m_oCalOptions.bLogicIn4;
			performanceTestsDialog.bLogicInC5 = m_oCalOptions.bLogicIn5;
			performanceTestsDialog.bLogicInC6 = m_oCalOptions.bLogicIn6;
			performanceTestsDialog.bLogicInC7 = m_oCalOptions.bLogicIn7;
			performanceTestsDialog.bLogicInC8 = m_oCalOptions.bLogicIn8;
			performanceTestsDialog.bLogicOutC1 = m_oCalOptions.bLogicOut1;
			performanceTestsDialog.bLogicOutC2 = m_oCalOptions.bLogicOut2;
			performanceTestsDialog.bLogicOutC3 = m_oCalOptions.bLogicOut3;
			performanceTestsDialog.bLogicOutC4 = m_oCalOptions.bLogicOut4;
			performanceTestsDialog.bLogicOutC5 = m_oCalOptions.bLogicOut5;
			performanceTestsDialog.bLogicOutC6 = m_oCalOptions.bLogicOut6;
			performanceTestsDialog.bLogicOutC7 = m_oCalOptions.bLogicOut7;
			performanceTestsDialog.bLogicOutC8 = m_oCalOptions.bLogicOut8;
			performanceTestsDialog.iTimerTest = m_oCalOptions.iLogicTimer;
			performanceTestsDialog.ShowDialog();
			// Any result other than OK discards the user's edits, so the selections and timer
			// value keep their earlier values.
			if (performanceTestsDialog.DialogResult == DialogResult.OK)
			{
				m_oCalOptions.bLogicInputVI = performanceTestsDialog.bSelectLogicInputTests;
				m_oCalOptions.bLogicOutputResistance = performanceTestsDialog.bSelectLogicOutputTests;
				m_oCalOptions.bLogicTiming = performanceTestsDialog.bSelectLogicTimingTests;
				m_oCalOptions.bBatteryVoltage = performanceTestsDialog.bSelectBatteryTests;
				m_oCalOptions.bLogicIn1 = performanceTestsDialog.bLogicInC1;
				m_oCalOptions.bLogicIn2 = performanceTestsDialog.bLogicInC2;
				m_oCalOptions.bLogicIn3 = performanceTestsDialog.bLogicInC3;
				m_oCalOptions.bLogicIn4 = performanceTestsDialog.bLogicInC4;
				m_oCalOptions.bLogicIn5 = performanceTestsDialog.bLogicInC5;
				m_oCalOptions.bLogicIn6 = performanceTestsDialog.bLogicInC6;
				m_oCalOptions.bLogicIn7 = performanceTestsDialog.bLogicInC7;
				m_oCalOptions.bLogicIn8 = performanceTestsDialog.bLogicInC8;
				m_oCalOptions.bLogicOut1 = performanceTestsDialog.bLogicOutC1;
				m_oCalOptions.bLogicOut2 = performanceTestsDialog.bLogicOutC2;
				m_oCalOptions.bLogicOut3 = performanceTestsDialog.bLogicOutC3;
				m_oCalOptions.bLogicOut4 = performanceTestsDialog.bLogicOutC4;
				m_oCalOptions.bLogicOut5 = performanceTestsDialog.bLogicOutC5;
				m_oCalOptions.bLogicOut6 = performanceTestsDialog.bLogicOutC6;
				m_oCalOptions.bLogicOut7 = performanceTestsDialog.bLogicOutC7;
				m_oCalOptions.bLogicOut8 = performanceTestsDialog.bLogicOutC8;
				m_oCalOptions.iLogicTimer = performanceTestsDialog.iTimerTest;
			}
		}

		/// <summary>
		/// Resets the options to their defaults: every test group, logic input and output channel,
		/// DC option, AIM channel and AIM range is enabled, and the logic timer is 20. Each chained
		/// assignment sets all flags in its line to the same value.
		/// </summary>
		private void InitCalibrationOptions(CalibrationOptions oOptions)
		{
			oOptions.bLogicTiming = (oOptions.bBatteryVoltage = (oOptions.bLogicOutputResistance = (oOptions.bLogicInputVI = true)));
			oOptions.iLogicTimer = 20;
			oOptions.bLogicIn1 = (oOptions.bLogicIn2 = (oOptions.bLogicIn3 = (oOptions.bLogicIn4 = (oOptions.bLogicIn5 = (oOptions.bLogicIn6 = (oOptions.bLogicIn7 = (oOptions.bLogicIn8 = true)))))));
			oOptions.bLogicOut1 = (oOptions.bLogicOut2 = (oOptions.bLogicOut3 = (oOptions.bLogicOut4 = (oOptions.bLogicOut5 = (oOptions.bLogicOut6 = (oOptions.bLogicOut7 = (oOptions.bLogicOut8 = true)))))));
			oOptions.bDC1ma = (oOptions.bDC5Volts = (oOptions.bDC12p5Volts = (oOptions.bDCp5Volts = (oOptions.bDC25ma = (oOptions.bDC10ma = true)))));
			oOptions.bAIMChannel1 = (oOptions.bAIMChannel2 = (oOptions.bAIMChannel3 = (oOptions.bAIMChannel4 = (oOptions.bAIMChannel5 = (oOptions.bAIMChannel6 = (oOptions.bAIMChannel7 = (oOptions.bAIMChannel8 = true)))))));
			oOptions.bAIMp25Range = (oOptions.bAIM2p5Range = (oOptions.bAIM25Range = (oOptions.bAIM250Range = true)));
		}

		/// <summary>
		/// Click and MouseDown both stop the test, so the stop already runs when the button is
		/// pressed, before it is released.
		/// </summary>
		private void btnEStop_Click(object sender, EventArgs e)
		{
			StopTestImmediately();
		}

		private void btnEStop_MouseDown(object sender, MouseEventArgs e)
		{
			StopTestImmediately();
		}

		/// <summary>
		/// Only the button image is restored on release; the stop has already been sent on
		/// MouseDown.
		/// </summary>
		private void btnEStop_MouseUp(object sender, MouseEventArgs e)
		{
			btnEStop.ImageIndex = 0;
		}

		/// <summary>
		/// The sources are switched off before the software cancellation is flagged, so hardware
		/// outputs drop even if the worker takes time to notice.
		/// </summary>
		private void StopTestImmediately()
		{
			StopSources();
			// Only the first group in the list receives the abort flag; an empty list or a null
			// worker is skipped without error.
			if (m_TestGroupList.Count > 0)
			{
				m_TestGroupList[0].oCancelState = ECancelState.Abort;
			}
			if (m_oBackgroundWorker != null)
			{
				m_oBackgroundWorker.CancelAsync();
			}
		}

		/// <summary>
		/// Reads the number of sources, then queries each one and sends an off command only for
		/// those reporting eOn. A single request object and a single off command are reused, with
		/// SourceIndex changed for each source.
		/// </summary>
		private void StopSources()
		{
			FrontPanelStatusRequest frontPanelStatusRequest = new FrontPanelStatusRequest();
			frontPanelStatusRequest.Execute(m_oChannel);
			short numberOfSources = frontPanelStatusRequest.NumberOfSources;
			FrontPanelSourceOnOff frontPanelSourceOnOff = new FrontPanelSourceOnOff();
			frontPanelSourceOnOff.TurnOn = false;
			FrontPanelSourceRequest frontPanelSourceRequest = new FrontPanelSourceRequest();
			for (short ixSource = 0; ixSource < numberOfSources; ixSource++)
			{
				frontPanelSourceRequest.SourceIndex = ixSource;
				frontPanelSourceRequest.Execute(m_oChannel);
				if (frontPanelSourceRequest.SourceStatus.SourceState == EFpSourceState.eOn)
				{
					frontPanelSourceOnOff.SourceIndex = ixSource;
					frontPanelSourceOnOff.Execute(m_oChannel);
				}
			}
			// The battery off command is sent unconditionally, without checking its state first.
			FrontPanelBatteryOnOff frontPanelBatteryOnOff = new FrontPanelBatteryOnOff();
			frontPanelBatteryOnOff.TurnOn = false;
			frontPanelBatteryOnOff.Execute(m_oChannel);
			txtUserInfo.Text = LocalizedStrings.SR.Cal_WizardDialog_StoppingTest;
			// Disabling the button keeps further presses from sending the stop sequence again.
			btnEStop.Enabled = false;
		}

		/// <summary>
		/// Fits a path into the text box width by replacing its middle with an ellipsis, and puts
		/// the full path in a tooltip.
		/// </summary>
		private void RenderFilenameWithEllipses(TextBox ctrlTextBox, string sOrigString)
		{
			// ModifyString makes MeasureText write the shortened text into the string's own
			// buffer, so a separate copy is made to keep sOrigString unchanged for the tooltip.
			string sShortened = string.Copy(sOrigString);
			// The proposed height is 0, so only the text box width limits the shortened path.
			Size proposedSize = new Size(ctrlTextBox.Width, 0);
			TextFormatFlags flags = TextFormatFlags.ModifyString | TextFormatFlags.PathEllipsis;
			TextRenderer.MeasureText(sShortened, ctrlTextBox.Font, proposedSize, flags);
			ctrlTextBox.Text = sShortened;
			ToolTip toolTip = new ToolTip();
			toolTip.SetToolTip(ctrlTextBox, sOrigString);
			ctrlTextBox.Refresh();
		}

		/// <summary>
		/// The designer components container is released only on explicit disposal; base.Dispose
		/// runs in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
