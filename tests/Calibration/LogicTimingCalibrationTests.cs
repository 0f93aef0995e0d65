using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Windows.Forms;
using F6TestSet;
using Obsaro.Communications;
using Obsaro.F6.Calibration;
using Xunit;

namespace Obsaro.Tests.Calibration
{
    /// <summary>
    /// The logic timing calibration run step by step as the calibration wizard runs a test group, against the F6
    /// stand-in and the calibration fixture stand-in wired to its logic inputs: the results go into a workbook made
    /// from the template and into the calibration log, which a small host shows.
    /// </summary>
    public class LogicTimingCalibrationTests : IDisposable
    {
        private readonly F6TestSetServer m_oTestSet;
        private readonly FChannelNetwork m_oChannel;
        private readonly CalibrationFixture m_oFixture;
        private readonly SerialPort m_oFixturePort;
        private readonly string m_sFolder;

        public LogicTimingCalibrationTests()
        {
            // The server is built with 0 and its Port is read back only after Start, so the
            // channel below must be opened after the server has started.
            m_oTestSet = new F6TestSetServer(0);
            m_oTestSet.Start();
            m_oChannel = new FChannelNetwork(IPAddress.Loopback, m_oTestSet.Port, FChannelNetwork.MAXIMUM_MESSAGE_SIZE, 1);
            m_oChannel.Open();
            // The fixture is given the test set so that its pulses reach the set's logic inputs,
            // and it is started before its PortName is opened.
            m_oFixture = new CalibrationFixture(m_oTestSet);
            m_oFixture.Start();
            // The port is opened through CalibrationFixturePort rather than SerialPort.Open, and
            // F6080IO receives it already open.
            m_oFixturePort = CalibrationFixturePort.Open(m_oFixture.PortName);
            // A new GUID-named folder for each test instance keeps the files of repeated runs
            // apart; Dispose deletes it with everything in it.
            m_sFolder = Path.Combine(Path.GetTempPath(), "cal" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(m_sFolder);
        }

        /// <summary>
        /// The serial port closes before the fixture that supplies it, and the channel closes
        /// before the server it talks to.
        /// </summary>
        public void Dispose()
        {
            m_oFixturePort.Close();
            m_oFixture.Dispose();
            m_oChannel.Close();
            m_oTestSet.Stop();
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void TheTimersAreMeasuredAndTheResultsWrittenToTheWorkbookAndTheLog()
        {
            string sFile = Path.Combine(m_sFolder, "Results.xls");
            CalibrationLog oLog = new CalibrationLog();
            List<TestState> cStates;

            bool bPassed = RunLogicTiming(sFile, oLog, out cStates);

            Assert.True(bPassed);
            // There are eight passed states, one for each timer, matching the eight result rows
            // checked below.
            Assert.Equal(8, cStates.FindAll(s => s.IncrementPassedCount).Count);
            CalWorkbook oWorkbook = new CalWorkbook();
            Assert.True(oWorkbook.Open(sFile));
            // Row 8, column 2 holds the timer setting passed as iLogicTimer. Rows 10 to 17 hold
            // one measured value per timer, with its verdict in column 6.
            Assert.Equal("1000", oWorkbook.ReadCell(CalibrationTest.iWorksheetTimers, 8, 2));
            for (int i = 0; i < 8; i++)
            {
                // Measured values are written with four decimals, so an exact 1000 ms pulse reads
                // back as 1000.0000.
                Assert.Equal("1000.0000", oWorkbook.ReadCell(CalibrationTest.iWorksheetTimers, 10 + i, 2));
                Assert.Equal(CalibrationTest.m_csPass, oWorkbook.ReadCell(CalibrationTest.iWorksheetTimers, 10 + i, 6));
            }
            oWorkbook.Close();
            using (Form oHost = new Form { Text = "Calibration" })
            using (ListBox lbResultsLog = new ListBox { Dock = DockStyle.Fill })
            {
                oHost.Controls.Add(lbResultsLog);
                oHost.Show();
                oLog.ShowLog(lbResultsLog, Path.GetFileName(sFile), m_sFolder);
                // The log holds three lines more than the eight timers, so item 10, the last one,
                // holds timer 8.
                Assert.Equal(3 + 8, lbResultsLog.Items.Count);
                Assert.Contains("Performance log timer: 8 1000 1000.0000 Test pass", (string)lbResultsLog.Items[10]);
            }
            // Row 0 is not marked as an error when every timer passes; the failing fact expects
            // the opposite.
            Assert.False(oLog.IsErrorRow(0));
        }

        [Fact]
        public void ASetWhoseTimersReadOutOfToleranceFailsTheCalibration()
        {
            // The set's timer clock runs 1 % fast: 1010 ms for the fixture's 1000 ms pulse, beyond 0.1 % + 1 ms.
            m_oTestSet.TimerClockError = 0.01;
            string sFile = Path.Combine(m_sFolder, "Results.xls");
            CalibrationLog oLog = new CalibrationLog();
            List<TestState> cStates;

            bool bPassed = RunLogicTiming(sFile, oLog, out cStates);

            Assert.False(bPassed);
            // All eight timers fail, because the clock error applies to every timer of the set.
            Assert.Equal(8, cStates.FindAll(s => s.IncrementFailedCount).Count);
            CalWorkbook oWorkbook = new CalWorkbook();
            Assert.True(oWorkbook.Open(sFile));
            // 1000 × 1.01 gives 1010.0000. The allowance is 0.1 % of 1000 (1 ms) plus 1 ms, which
            // is 2 ms, so the reading is 8 ms beyond it.
            Assert.Equal("1010.0000", oWorkbook.ReadCell(CalibrationTest.iWorksheetTimers, 10, 2));
            Assert.Equal(CalibrationTest.m_csFail, oWorkbook.ReadCell(CalibrationTest.iWorksheetTimers, 10, 6));
            oWorkbook.Close();
            Assert.True(oLog.IsErrorRow(0));
        }

        /// <summary>
        /// As the wizard does: a workbook from the template, the performance test's groups assembled, each prepared,
        /// continued and evaluated, then the workbook saved and closed. True when every result passed.
        /// </summary>
        private bool RunLogicTiming(string sFile, CalibrationLog oLog, out List<TestState> cStates)
        {
            CalWorkbook oWorkbook = new CalWorkbook();
            Assert.True(oWorkbook.SaveTemplateToFile(sFile));
            Assert.True(oWorkbook.Open(sFile));
            // Only performance verification with logic timing is switched on. iLogicTimer 1000 is
            // the setting that the workbook later shows in row 8.
            CalibrationOptions oOptions = new CalibrationOptions { iFrequency = 60, bVerifyPerformance = true, bLogicTiming = true, iLogicTimer = 1000 };
            F6080IO oFixture = new F6080IO(m_oFixturePort);
            // PerformanceCalibration is reached by name from CalibrationTest's assembly rather
            // than by type. It is constructed with the channel, the fixture I/O, the workbook, the
            // options and the log, in that order.
            CalibrationTest oTest = (CalibrationTest)Activator.CreateInstance(
                typeof(CalibrationTest).Assembly.GetType("Obsaro.F6.Calibration.PerformanceCalibration"),
                m_oChannel, oFixture, oWorkbook, oOptions, oLog);
            List<TestState> cReported = new List<TestState>();
            // The worker is never started with RunWorkerAsync. The calibration reports its
            // TestState objects through it, and the handler collects them for the caller.
            BackgroundWorker oWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            oWorker.ProgressChanged += (o, e) => cReported.Add((TestState)e.UserState);

            // With only the logic timing chosen, exactly one group is expected.
            List<TestGroup> cGroups = oTest.AssembleTests();
            Assert.Single(cGroups);
            bool bPassed = true;
            foreach (TestGroup oGroup in cGroups)
            {
                // Each group follows the wizard's order: prepare, continue (which must return
                // true), finalize, then evaluate. An empty DoWorkEventArgs is passed because no
                // worker is running.
                oGroup.oCalibrationTest.PrepareCalibration(oWorker, oGroup);
                Assert.True(oGroup.oCalibrationTest.ContinueCalibration(oWorker, new DoWorkEventArgs(null), oGroup));
                oGroup.oCalibrationTest.FinalizeCalibration(oGroup);
                // The &= keeps bPassed false once any group fails.
                bPassed &= oGroup.oCalibrationTest.EvaluateCalibrationResult();
            }
            // The workbook is saved before it is closed, so the facts can reopen the file and read
            // the results.
            Assert.True(oWorkbook.Save());
            oWorkbook.Close();
            cStates = cReported;
            return bPassed;
        }
    }
}
