using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using F6TestSet;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.IO;
using Obsaro.Tests.UI;
using Obsaro.TransWin.Shared;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Xunit;
using TW = Obsaro.TransWin.TransWin;

namespace Obsaro.Tests.TransWin
{
    /// <summary>
    /// TransWin's data recording window as its start choice opens it, its instrument tab's LAN
    /// address set to the F6 stand-in with its recorder.
    /// </summary>
    public class RecordingWindowTests : IDisposable
    {
        private readonly F6TestSetServer m_oSet = new F6TestSetServer(IPAddress.Parse(Obsaro.Tests.PSLib.SuiteHost.TestSetAddress), F6TestSetServer.MasterPort);
        private readonly TransWinMainFormBase m_oForm;

        public RecordingWindowTests()
        {
            m_oSet.HardwareCapability = 0x4000;     // F6820, the recorder
            m_oSet.Start();
            m_oForm = TW.SingletonInstance.CreateForm(EFileType.Recording, true);
            m_oForm.Show();
            F6InstrumentPanel oPanel = m_oForm.TWDispatcher.InstrumentPanel;
            string[] asAddress = Obsaro.Tests.PSLib.SuiteHost.TestSetAddress.Split('.');
            for (int i = 1; i <= 4; i++)
            {
                IpField(oPanel, "ip" + i).IntegerValue = long.Parse(asAddress[i - 1]);
                IpField(oPanel, "sip" + i).IntegerValue = 0;   // no slave set
            }
            m_oForm.TWDispatcher.Test.RecordingModel.Duration = 50000;
        }

        public void Dispose()
        {
            m_oForm.Dispose();
            m_oSet.Dispose();
        }

        private static IntegerTextBox IpField(F6InstrumentPanel oPanel, string sName)
        {
            return (IntegerTextBox)typeof(F6InstrumentPanel).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oPanel);
        }

        /// <summary>
        /// Run, then the progress button (Stop) collects the recording; a second run in the same
        /// window is collected the same way, with no message.
        /// </summary>
        [Fact]
        public void ASecondRecordingIsCollectedWithTheProgressButtonAsTheFirst()
        {
            List<string> cMessages = new List<string>();
            using (AnswerDialogs(cMessages))
            {
                for (int i = 0; i < 2; i++)
                    Record();
            }

            Assert.Empty(cMessages);
            Assert.True(m_oForm.TWDispatcher.Test.RecordingModel.HasResults);
        }

        /// <summary>
        /// A second, shorter recording in the window: the results plot shows its samples, not the
        /// first recording's.
        /// </summary>
        [Fact]
        public void TheResultsPlotShowsTheSecondRecording()
        {
            Record();
            m_oForm.TWDispatcher.Test.RecordingModel.Duration = 25000;
            Record();

            RecordedSignals oPlot = (RecordedSignals)m_oForm.FindInnerTabPanelBySelectors(ESharedMainTabs.TestResults, ESharedTestResultsTab.Plots);
            Assert.Equal(m_oForm.TWDispatcher.Test.RecordingModel.SampleCount, oPlot.SignalControl.PlotModel.MaxSampleCount);
        }

        /// <summary>
        /// After a run collected with the progress button, a run that collects after waiting shows
        /// Stop too, and a press stops it at once (its wait reads no collect request).
        /// </summary>
        [Fact]
        public void AWaitingRunAfterACollectedOneShowsStopAndAPressStopsIt()
        {
            using (AnswerDialogs(new List<string>()))
            {
                Record();
                ((RecordingTest)m_oForm.TWDispatcher.Test).RecordingRunMode = ERecordingRunMode.Delay;
                Assert.True(m_oForm.TWDispatcher.RunImmediate());
                UiHost.Pump(300);
                Button oButton = Application.OpenForms.OfType<TestProgressForm>().Single(o => o.Owner == m_oForm).Button;
                Assert.Equal(CysaRo.LocalizedStrings.SR.BtnStop, oButton.Text);
                oButton.PerformClick();
                Assert.True(UiHost.PumpUntil(() => !m_oForm.TWDispatcher.RunningTest, 5000));
            }
        }

        /// <summary>
        /// A recording's sources are recorded, not driven: the save menu offers no Save as
        /// COMTRADE of the plan.
        /// </summary>
        [Fact]
        public void TheSaveMenuOffersARecordingPlanNoSaveAsComtrade()
        {
            m_oForm.ShowSaveSaveAsPopupMenu(m_oForm, ESave.Save, false);
            PopupMenu oMenu = (PopupMenu)typeof(TransWinMainFormBase).GetField("m_oSaveMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_oForm);

            Assert.False(oMenu.ParentBarItem.Items[2].Enabled);
        }

        /// <summary>A started timer that closes each modal dialog, noting its title.</summary>
        private static Timer AnswerDialogs(List<string> cMessages)
        {
            Timer oAnswer = new Timer { Interval = 100 };
            oAnswer.Tick += delegate
            {
                foreach (Form oDialog in Application.OpenForms.Cast<Form>().Where(o => o.Modal).ToArray())
                {
                    cMessages.Add(oDialog.Text);
                    oDialog.Close();
                }
            };
            oAnswer.Start();
            return oAnswer;
        }

        /// <summary>Run, then the progress button (Stop) collects the recording.</summary>
        private void Record()
        {
            Assert.True(m_oForm.TWDispatcher.RunImmediate());
            UiHost.Pump(300);
            Application.OpenForms.OfType<TestProgressForm>().Single(o => o.Owner == m_oForm).Button.PerformClick();
            Assert.True(UiHost.PumpUntil(() => !m_oForm.TWDispatcher.RunningTest, 20000));
        }
    }
}
