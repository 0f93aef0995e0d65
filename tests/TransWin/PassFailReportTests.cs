using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.TW;
using Obsaro.F6.Preferences;
using Obsaro.F6.Protocol;
using Obsaro.Reporting.Services.UI;
using Xunit;
using Parameters = Obsaro.Reporting.Services.Data.ReportParameters;

namespace Obsaro.Tests.TransWin
{
    /// <summary>
    /// The pass/fail report of a run state simulation plan, as the report panel hands it to the older
    /// report generation.
    /// </summary>
    public class PassFailReportTests : IDisposable
    {
        private readonly SessionF6Preferences m_oPrefsBefore = TestPlanBase.SessionF6Preferences;
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "pass-fail-report-" + Guid.NewGuid().ToString("N"));

        public PassFailReportTests()
        {
            Directory.CreateDirectory(m_sFolder);
            TestPlanBase.SessionF6Preferences = new SessionF6Preferences();
        }

        public void Dispose()
        {
            TestPlanBase.SessionF6Preferences = m_oPrefsBefore;
            Directory.Delete(m_sFolder, true);
        }

        [Fact]
        public void TheReportShowsTheTimerResultOfTheRun()
        {
            StateSimulationTestPlan oPlan = StateSimulationTestPlan.CreateNewTestPlan();
            TwStateSimulationTest oTest = oPlan.StateSimulationTest;
            TWStateSimulationTimer oTimer = new TWStateSimulationTimer();
            ((TestBase)oTest).Timers.Add(oTimer);
            oTimer.ParentTest = oTest;
            oTimer.Label = "Timer 1";
            // a timer with no trigger gets no result from the run, and no row
            ((TestBase)oTest).Timers.Add(new TWStateSimulationTimer { ParentTest = oTest, Label = "Timer 2" });
            WiredInput oInput = new WiredInput { ChannelID = "I1", Label = "Trip" };
            ((TestBase)oTest).WiredInputs.Add(oInput);
            oTimer.Trigger = oInput;
            oTimer.Tolerance = new TwToleranceAbsolute { PlusTolerance = 5000, MinusTolerance = 5000 };
            oTimer.ExpectedTime = 50000;
            oTest.AddNoOperationResultToTimers();
            oTimer.AddResultToTimer(new PtTimerResult { TimerValue = 48000, TimerStatus = EPtTimerStatus.ACTIVE });
            string sPath = Path.Combine(m_sFolder, "plan");
            oPlan.XmlSave(sPath);
            sPath += StateSimulationTestPlan.s_sSSimulExtension;

            Parameters oParams = new Parameters();
            oParams.Layout.TitleText = "Bench B";
            oParams.Action.Action = Parameters.EReportAction.Display;
            oParams.ReportType = Parameters.EReportType.PASS_FAIL;
            oParams.Sources.AddReportSource(sPath, Path.GetFileName(sPath), Parameters.ReportSources.ReportSourceType.TransWinTest);

            using (SimpleReportDialog oDialog = new SimpleReportDialog(oParams, true))
            {
                oDialog.Show();
                Application.DoEvents();
                ReportViewer oViewer = oDialog.Controls.Find("reportViewer", true).OfType<ReportViewer>().First();
                IEnumerable cRows = (IEnumerable)oViewer.LocalReport.DataSources[0].Value;
                object oRow = cRows.Cast<object>().Single();

                Assert.True(oDialog.Visible);
                Assert.Equal("48.000", oRow.GetType().GetProperty("TestResultActual").GetValue(oRow));
                Assert.Equal(true, oRow.GetType().GetProperty("TestResultPassed").GetValue(oRow));
            }
        }
    }
}
