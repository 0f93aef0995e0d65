using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.IO.Ports;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using F6TestSet;
using Obsaro.Communications;
using Obsaro.F6.Calibration;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Obsaro.Tests.Calibration
{
    /// <summary>
    /// The calibration wizard run page by page against the F6 stand-in and the calibration fixture stand-in: the
    /// session's results workbook, the connection page, the logic timing test chosen, the run continued, the log
    /// shown, the workbook written and the certificate filled.
    /// </summary>
    public class CalibrationWizardTests : IDisposable
    {
        private readonly F6TestSetServer m_oTestSet;
        private readonly FChannelNetwork m_oChannel;
        private readonly CalibrationFixture m_oFixture;
        private readonly SerialPort m_oFixturePort;
        private readonly string m_sFolder;

        public CalibrationWizardTests()
        {
            // The certificate names the version of the program that runs the wizard (the entry assembly), which the
            // test domain lacks: the runner's own program is taken (run without arguments, it prints its usage).
            if (Assembly.GetEntryAssembly() == null)
            {
                AppDomain.CurrentDomain.ExecuteAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xunit.console.exe"));
            }
            m_oTestSet = new F6TestSetServer(0);
            m_oTestSet.Start();
            m_oChannel = new FChannelNetwork(IPAddress.Loopback, m_oTestSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1);
            m_oChannel.Open();
            m_oFixture = new CalibrationFixture(m_oTestSet);
            m_oFixture.Start();
            m_oFixturePort = CalibrationFixturePort.Open(m_oFixture.PortName);
            m_sFolder = Path.Combine(Path.GetTempPath(), "calwiz" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_sFolder);
        }

        public void Dispose()
        {
            m_oFixturePort.Close();
            m_oFixture.Dispose();
            m_oChannel.Close();
            m_oTestSet.Stop();
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void TheWizardRunsTheLogicTimingAndWritesTheWorkbookTheLogAndTheCertificate()
        {
            string sFile = Path.Combine(m_sFolder, "Results.xls");

            using (F6080CalibrationWizardDialog oWizard = RunLogicTiming(sFile))
            {
                Assert.Equal(8, Field<int>(oWizard, "m_iPassedCount"));
                Assert.Equal(0, Field<int>(oWizard, "m_iFailedCount"));
                ListBox lbResultsLog = Field<ListBox>(oWizard, "lbResultsLog");
                string sLog = string.Join("\n", System.Linq.Enumerable.Cast<object>(lbResultsLog.Items));
                Assert.Contains("Performance log timer: 8 20 20.0000 Test pass", sLog);

                CalWorkbook oWorkbook = new CalWorkbook();
                Assert.True(oWorkbook.Open(sFile));
                Assert.Equal("20.0000", oWorkbook.ReadCell(CalibrationTest.iWorksheetTimers, 10, 2));
                Assert.Equal(CalibrationTest.m_csPass, oWorkbook.ReadCell(CalibrationTest.iWorksheetTimers, 17, 6));
                oWorkbook.Close();

                string sCertificate = Certificate(oWizard);
                Assert.Contains("(Northern Grid) Tj", sCertificate);
                Assert.Contains("(" + Obsaro.F6.LocalizedStrings.SR.Cal_TestPass + ") Tj", sCertificate);
            }
        }

        [Fact]
        public void ASetWhoseTimersReadOutOfToleranceGetsAFailedCertificate()
        {
            // the set's timer clock runs 10 % fast: 22 ms for the fixture's 20 ms pulse, beyond 0.1 % + 1 ms
            m_oTestSet.TimerClockError = 0.1;
            string sFile = Path.Combine(m_sFolder, "Results.xls");

            using (F6080CalibrationWizardDialog oWizard = RunLogicTiming(sFile))
            {
                CalWorkbook oWorkbook = new CalWorkbook();
                Assert.True(oWorkbook.Open(sFile));
                Assert.Equal(CalibrationTest.m_csFail, oWorkbook.ReadCell(CalibrationTest.iWorksheetTimers, 10, 6));
                oWorkbook.Close();
                string sCertificate = Certificate(oWizard);
                Assert.Contains("(" + Obsaro.F6.LocalizedStrings.SR.Cal_TestFail + ") Tj", sCertificate);
            }
        }

        /// <summary>
        /// Remarks applied on the certificate page reach the certificate file when it is then
        /// opened or printed.
        /// </summary>
        [Fact]
        public void AppliedRemarksAreSavedIntoTheCertificate()
        {
            string sFile = Path.Combine(m_sFolder, "Results.xls");

            using (F6080CalibrationWizardDialog oWizard = RunLogicTiming(sFile))
            {
                Certificate(oWizard);
                Field<TextBox>(oWizard, "txtFinalRemarks").Text = "Checked at 23 C";
                Call(oWizard, "btnApplyChanges_Click", null, null);
                // what Open and Print do before handing the file on
                Call(oWizard, "SaveChanges");
                using (PdfSharp.Pdf.PdfDocument oDocument = PdfSharp.Pdf.IO.PdfReader.Open(Field<string>(oWizard, "m_sSavedPdfFilename"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
                {
                    PdfSharp.Pdf.PdfDictionary oRemarks = oDocument.AcroForm.Elements.GetArray("/Fields").Elements
                        .Select(o => (PdfSharp.Pdf.PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)o).Value)
                        .Single(d => d.Elements.GetString("/T") == "txtRemarks");
                    Assert.Equal("Checked at 23 C", oRemarks.Elements.GetString("/V"));
                }
            }
        }

        /// <summary>
        /// The link to the set is lost (its channel closed) when Continue is pressed: the test group fails, and so
        /// does the query of the set's errors over the same channel. The group's error is still shown, and the
        /// wizard can be closed.
        /// </summary>
        [Fact]
        public void AGroupFailingWithTheSetsChannelShowsItsErrorAndTheWizardCanClose()
        {
            string sFile = Path.Combine(m_sFolder, "Results.xls");

            using (F6080CalibrationWizardDialog oWizard = LogicTimingReadyToContinue(sFile))
            {
                m_oChannel.Close();
                BackgroundWorker oWorker = Field<BackgroundWorker>(oWizard, "m_oBackgroundWorker");
                string sMessage = null;
                Field<Button>(oWizard, "btnContinue").PerformClick();
                DateTime dtEnd = DateTime.Now.AddSeconds(60);
                while (oWorker.IsBusy && DateTime.Now < dtEnd)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                    // the message box the worker shows: Mono's keeps its text in msgbox_text
                    Form oBox = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f != oWizard && f.Visible);
                    if (oBox != null && sMessage == null)
                    {
                        sMessage = (string)oBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oBox);
                        oBox.BeginInvoke(new Action(oBox.Close));
                    }
                }
                Assert.False(oWorker.IsBusy);
                Assert.NotNull(sMessage);
                Assert.Contains("ContinueCalibration", sMessage);
                Assert.False(Field<bool>(oWizard, "m_bContinuing"));
            }
        }

        /// <summary>
        /// The input module's .25 V test of channel 3 fails (the fixture gives no reading of its DC source): that
        /// channel's .25 V offset is zeroed and the other channels keep the offsets their calibration left.
        /// </summary>
        [Fact]
        public void AChannelFailingItsInputModuleRangeTestLosesOnlyItsOwnOffsets()
        {
            m_oTestSet.HardwareMask |= 0x2000;   // the analog input module fitted
            const uint iAimBoard = 0x3800C000;
            EEPROMDev oEeprom = new EEPROMDev(m_oChannel);
            oEeprom.FixEEProm(EF6SeriesAssembly.AIM);
            // the .25 V offsets (50 + channel * 4) as the last calibration left them
            for (int iChannel = 0; iChannel < 8; iChannel++)
                Assert.True(oEeprom.WriteEEProm(EF6SeriesAssembly.AIM, iAimBoard, (ushort)(50 + iChannel * 4), 100 + iChannel));
            CalibrationOptions oOptions = new CalibrationOptions { iFrequency = 60, bEvalAndCalAIM = true, bAIMp25Range = true, bAIMChannel3 = true };
            CalibrationTest oTest = (CalibrationTest)Activator.CreateInstance(
                typeof(CalibrationTest).Assembly.GetType("Obsaro.F6.Calibration.AIMCalibration"),
                m_oChannel, new F6080IO(m_oFixturePort), null, oOptions, new CalibrationLog());
            BackgroundWorker oWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };

            TestGroup oGroup = Assert.Single(oTest.AssembleTests());
            oTest.PrepareCalibration(oWorker, oGroup);
            Assert.False(oTest.ContinueCalibration(oWorker, new DoWorkEventArgs(null), oGroup));

            for (int iChannel = 0; iChannel < 8; iChannel++)
                Assert.Equal(iChannel == 2 ? 0 : 100 + iChannel, oEeprom.ReadEEPROM(iAimBoard, (ushort)(50 + iChannel * 4)));
        }

        /// <summary>
        /// As the operator does: a results workbook and customer on the session page, Next over the connection
        /// page, only the logic timing of the performance verification chosen, Next to run it and Continue.
        /// </summary>
        private F6080CalibrationWizardDialog RunLogicTiming(string sFile)
        {
            F6080CalibrationWizardDialog oWizard = LogicTimingReadyToContinue(sFile);
            Button btnContinue = Field<Button>(oWizard, "btnContinue");
            btnContinue.PerformClick();
            DateTime dtEnd = DateTime.Now.AddSeconds(60);
            while (Field<object>(oWizard, "m_oCalWorkbook") != null && DateTime.Now < dtEnd)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
                // each further test group is prepared and waits for Continue
                if (btnContinue.Enabled && !Field<System.ComponentModel.BackgroundWorker>(oWizard, "m_oBackgroundWorker").IsBusy)
                    btnContinue.PerformClick();
            }
            Assert.True(Field<object>(oWizard, "m_oCalWorkbook") == null, Field<TextBoxExt>(oWizard, "txtUserInfo").Text + "|" + Field<TextBoxExt>(oWizard, "txtPrompt").Text + "|" + Field<Label>(oWizard, "lblRunningTests").Text);
            return oWizard;
        }

        /// <summary>The steps of RunLogicTiming up to the first Continue: the first test group is prepared.</summary>
        private F6080CalibrationWizardDialog LogicTimingReadyToContinue(string sFile)
        {
            Assert.True(new CalWorkbook().SaveTemplateToFile(sFile));
            F6080CalibrationWizardDialog oWizard = new F6080CalibrationWizardDialog(m_oChannel, m_oFixturePort, "F6150", true);
            oWizard.Show();
            Application.DoEvents();
            WizardControl ctrlWizard = Field<WizardControl>(oWizard, "ctrlWizard");

            TextBoxExt txtResultsFile = Field<TextBoxExt>(oWizard, "txtResultsFile");
            TextBoxExt txtCustomer = Field<TextBoxExt>(oWizard, "txtCustomer");
            oWizard.ActiveControl = txtResultsFile;
            txtResultsFile.Text = sFile;
            oWizard.ActiveControl = txtCustomer;
            Application.DoEvents();
            Assert.Equal(sFile, Field<string>(oWizard, "m_sResultsFilename"));
            txtCustomer.Text = "Northern Grid";
            Assert.True(ctrlWizard.NextButton.Enabled, ctrlWizard.SelectedPage.Name);
            ctrlWizard.NextButton.PerformClick();
            Assert.Equal("wpConnect", ctrlWizard.SelectedPage.Name);

            ctrlWizard.NextButton.PerformClick();
            Assert.Equal("wpCalibrations", ctrlWizard.SelectedPage.Name);
            Call(oWizard, "linkSelectNoActions_LinkClicked", null, null);
            Field<CheckBoxAdv>(oWizard, "chkVerifyPerformance").Checked = true;
            // as the performance options dialog leaves them: the logic timing only
            CalibrationOptions oOptions = Field<CalibrationOptions>(oWizard, "m_oCalOptions");
            oOptions.bLogicInputVI = oOptions.bLogicOutputResistance = oOptions.bBatteryVoltage = false;
            ctrlWizard.NextButton.PerformClick();
            Assert.Equal("wpCalibrationDone", ctrlWizard.SelectedPage.Name);

            Assert.True(Field<Button>(oWizard, "btnContinue").Enabled);
            return oWizard;
        }

        /// <summary>Next to the certificate page; the text of the certificate saved beside the workbook.</summary>
        private static string Certificate(F6080CalibrationWizardDialog oWizard)
        {
            WizardControl ctrlWizard = Field<WizardControl>(oWizard, "ctrlWizard");
            Assert.True(ctrlWizard.NextButton.Visible);
            ctrlWizard.NextButton.PerformClick();
            Assert.Equal("wpCertificate", ctrlWizard.SelectedPage.Name);
            string sSaved = Field<string>(oWizard, "m_sSavedPdfFilename");
            Assert.Equal(".pdf", Path.GetExtension(sSaved));
            // the page's content: the fields drawn into it (the remarks field stays a field)
            StringBuilder sbContent = new StringBuilder();
            using (PdfSharp.Pdf.PdfDocument oDocument = PdfSharp.Pdf.IO.PdfReader.Open(sSaved, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                foreach (PdfSharp.Pdf.Advanced.PdfContent oContent in oDocument.Pages[0].Contents.Elements.Select(o => ((PdfSharp.Pdf.Advanced.PdfReference)o).Value).OfType<PdfSharp.Pdf.Advanced.PdfContent>())
                    sbContent.Append(Encoding.GetEncoding(28591).GetString(oContent.Stream.UnfilteredValue));
            }
            return sbContent.ToString();
        }

        private static T Field<T>(object oObject, string sName)
        {
            return (T)oObject.GetType().GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oObject);
        }

        private static void Call(object oObject, string sName, params object[] aoArgs)
        {
            oObject.GetType().GetMethod(sName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oObject, aoArgs);
        }
    }
}
