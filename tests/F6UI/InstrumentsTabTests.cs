using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using F6TestSet;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Services;
using Obsaro.F6.UI;
using Obsaro.FormulaEngine;
using Obsaro.Tests.F2KDriver;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.Tests.PSLib;
using Xunit;
using F6SR = Obsaro.F6.LocalizedStrings.SR;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The instruments tab's hardware and tools panels in a small host window (the programs that
    /// host the tab are not built yet), against the F6 test set stand-in on a loopback address and the F2K
    /// stand-in on a pty.
    /// </summary>
    public class InstrumentsTabTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();
        private readonly F6TestSetServer m_oSet = new F6TestSetServer(System.Net.IPAddress.Parse(SuiteHost.TestSetAddress), F6TestSetServer.MasterPort);
        private readonly InstrumentsHost m_oHost;

        /// <summary> The dispatcher of a host whose instruments tab is the one below. </summary>
        private class HostDispatcher : F6Dispatcher
        {
            public HostDispatcher(MainFormBase oMainForm) : base(oMainForm) { }
            public override bool IsInstrumentBatteryOn { get { return false; } }
            public override double InstrumentBatteryVoltage { get { return 0; } }
            public override FormulaOwnerCollection<SVSourceSet> SVSourceSets { get { return null; } }
            public override TestPlanDescriptor TestPlanDescriptor { get { return null; } }
            public override bool EnableCalibration { get { return false; } }
            public override TestBase Test { get { return null; } }
        }

        /// <summary> A main window with the instruments tab: the hardware panel and the tools. </summary>
        private class InstrumentsHost : MainFormBase
        {
            public InstrumentsHost()
            {
                m_oDispatcher = new HostDispatcher(this);
                OuterTabPanelBase oTab = new OuterTabPanelBase();
                Hardware = new F6InstrumentPanel(true, true);
                Tools = new F6ToolsPanel();
                oTab.AddInnerTabPanel(Hardware, "F6", EF6InstrumentTab.F6150);
                oTab.AddInnerTabPanel(Tools, "Tools", EF6InstrumentTab.Tools);
                AddOuterTabPanel(oTab, "Instruments", EF6SharedMainTabs.Instrument);
                StartPosition = FormStartPosition.Manual;
                Location = new System.Drawing.Point(0, 0);
                Size = new System.Drawing.Size(1100, 800);
            }

            public F6InstrumentPanel Hardware { get; private set; }
            public F6ToolsPanel Tools { get; private set; }
            public F6Dispatcher F6Dispatcher { get { return (F6Dispatcher)m_oDispatcher; } }
        }

        public InstrumentsTabTests()
        {
            TabPanelBase.SessionPreferences = m_oPreferences.Preferences;
            if (m_oPreferences.Preferences.F6Metadata == null)
                m_oPreferences.Preferences.F6Metadata = new F6Metadata();
            m_oPreferences.Preferences.F6Metadata.FirmwareConstraintList.Initialize();
            m_oSet.Start();
            m_oHost = new InstrumentsHost();
            m_oHost.StartUI();
            UiHost.Pump(300);
        }

        public void Dispose()
        {
            m_oHost.Close();
            m_oHost.Dispose();
            m_oSet.Dispose();
            // the sets verified are remembered (the recently active list) in the user's registry
            Application.UserAppDataRegistry.DeleteSubKeyTree("InstrumentMRU", false);
            TabPanelBase.SessionPreferences = null;
            m_oPreferences.Dispose();
        }

        private static T Find<T>(Control oParent, string sName) where T : Control
        {
            return (T)oParent.Controls.Find(sName, true).Single();
        }

        private static void Click(object oPanel, string sHandler)
        {
            oPanel.GetType().GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(oPanel, new object[] { null, EventArgs.Empty });
        }

        private static void SetAddress(Control oPanel, string sPrefix, string sAddress)
        {
            string[] asParts = sAddress.Split('.');
            for (int i = 0; i < 4; i++)
                Find<IntegerTextBox>(oPanel, sPrefix + (i + 1)).IntegerValue = long.Parse(asParts[i]);
        }

        private void ChooseF6OnThisMachine()
        {
            Find<RadioButton>(m_oHost.Hardware, "rbF6x").Checked = true;
            Find<RadioButton>(m_oHost.Hardware, "rbLan").Checked = true;
            SetAddress(m_oHost.Hardware, "ip", SuiteHost.TestSetAddress);
        }

        /// <summary>
        /// Closes the message boxes the screens show while fAction runs, and gives their texts.
        /// </summary>
        private static List<string> AnswerMessages(Action fAction)
        {
            List<string> oTexts = new List<string>();
            using (Timer oTimer = new Timer { Interval = 200 })
            {
                oTimer.Tick += (s, e) =>
                {
                    foreach (Form oForm in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        oTexts.Add(string.Join("|", oForm.Controls.Cast<Control>().Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t))));
                        oForm.Close();
                    }
                };
                oTimer.Start();
                fAction();
            }
            return oTexts;
        }

        [Fact]
        public void VerifyingTheChosenF6SetReadsItsIdentity_AndNoSetAtTheAddressIsRefused()
        {
            ChooseF6OnThisMachine();
            m_oHost.Hardware.VerifyInstrument(false, false, false);
            UiHost.Pump(200);
            UiHost.Shot("instruments-f6-verified");

            Assert.True(m_oHost.Hardware.IsConnected);
            Assert.True(m_oHost.F6Dispatcher.InitializeInstrument(false));
            Assert.Equal(m_oSet.SerialNumber, m_oHost.F6Dispatcher.Instrument.HardwareConfiguration.CPUID);
            Assert.Equal(new Version(5, 60), m_oHost.F6Dispatcher.Instrument.FWVersion);
            m_oHost.F6Dispatcher.StopInstrument();

            m_oSet.Stop();
            m_oHost.Hardware.VerifyInstrument(false, false, false);
            Assert.False(m_oHost.Hardware.IsConnected);
            Assert.False(m_oHost.F6Dispatcher.InitializeInstrument(false));
        }

        [Fact]
        public void VerifyingAnF2KSetOnItsSerialLineReadsItsModel()
        {
            using (F2KTestSet oF2K = new F2KTestSet("--box", "08CD,01C2,0000,MASMSTVAI1BT"))
            {
                Find<RadioButton>(m_oHost.Hardware, "rbF2K").Checked = true;
                ComboBoxAdv oPorts = Find<ComboBoxAdv>(m_oHost.Hardware, "cmbComPort");
                oPorts.Items.Add(oF2K.PortName);
                oPorts.SelectedItem = oF2K.PortName;
                Assert.True(m_oHost.Hardware.IsSerialSelected);

                m_oHost.Hardware.VerifyInstrument(false, false, false);

                Assert.True(m_oHost.Hardware.IsConnected);
                Assert.True(m_oHost.Hardware.IsF2InstrumentSelected);
                // The tools tab is for F6 sets only.
                Assert.False(((OuterTabPanelBase)m_oHost.FindOuterTabPanelBySelector(EF6SharedMainTabs.Instrument)).FindInnerTabPageBySelector(EF6InstrumentTab.Tools).Enabled);
            }
        }

        [Fact]
        public void TheToolsSetAndGetTheSetsAddressAndReadItsSatelliteOffset_AndAnEmptyAddressIsRefused()
        {
            ChooseF6OnThisMachine();
            m_oHost.Tools.OnActivated();
            TextBox oLog = Find<TextBox>(m_oHost.Tools, "txtMessage");

            Click(m_oHost.Tools, "btnSet_Click");
            Assert.Equal(F6SR.SpecifyAnIPAddress, oLog.Text);

            SetAddress(m_oHost.Tools, "ip", "192.168.7.20");
            SetAddress(m_oHost.Tools, "msk", "255.255.255.0");
            Click(m_oHost.Tools, "btnSet_Click");
            Assert.Equal(F6SR.IPSetMsg, oLog.Text);

            SetAddress(m_oHost.Tools, "ip", "0.0.0.0");
            SetAddress(m_oHost.Tools, "msk", "0.0.0.0");
            Click(m_oHost.Tools, "btnGet_Click");
            Assert.Equal(F6SR.IPGetMsg, oLog.Text);
            Assert.Equal(192, Find<IntegerTextBox>(m_oHost.Tools, "ip1").IntegerValue);
            Assert.Equal(20, Find<IntegerTextBox>(m_oHost.Tools, "ip4").IntegerValue);
            Assert.Equal(0, Find<IntegerTextBox>(m_oHost.Tools, "msk4").IntegerValue);
            Assert.Equal(255, Find<IntegerTextBox>(m_oHost.Tools, "msk3").IntegerValue);
            // the set has no satellite receiver: no UTC offset
            Click(m_oHost.Tools, "btnSatelliteStatus_Click");
            Assert.Equal("0" + CysaRo.LocalizedStrings.SR.EDisplayUnitsTime_Seconds_SYMBOL, Find<TextBox>(m_oHost.Tools, "txtBoxGpsUtcOffset").Text);
            m_oHost.SelectInnerTabPanelBySelectors(EF6SharedMainTabs.Instrument, EF6InstrumentTab.Tools);
            UiHost.Shot("instruments-tools");
        }

        [Fact]
        public void AKeyCodeIsWrittenToTheSetAndRemembered_AndAKeyOfTheWrongLengthIsRefused()
        {
            ChooseF6OnThisMachine();
            Assert.True(m_oHost.F6Dispatcher.InitializeInstrument(false, false, false, false));
            FInstrument6000 oInstrument = (FInstrument6000)m_oHost.F6Dispatcher.Instrument;
            using (F6KeySetDialog oDialog = new F6KeySetDialog(oInstrument, m_oPreferences.Preferences, m_oHost.F6Dispatcher))
            {
                oDialog.Show();
                ComboBoxAdv oNewKey = Find<ComboBoxAdv>(oDialog, "cmbNewKey");

                oNewKey.Text = "ABCDEF";
                List<string> oMessages = AnswerMessages(() => Click(oDialog, "btnInstall_Click"));
                Assert.Single(oMessages);
                Assert.Equal("", m_oSet.Key);

                oNewKey.Text = "K3Y7QA2MP9ZC4";
                Find<TextBox>(oDialog, "txtMemo2").Text = "bench set";
                oMessages = AnswerMessages(() => Click(oDialog, "btnInstall_Click"));
                Assert.Empty(oMessages);
                UiHost.Shot("instruments-key-set");

                Assert.True(oDialog.Changed);
                Assert.Equal("K3Y7QA2MP9ZC4", m_oSet.Key);
                Assert.Equal("K3Y7QA2MP9ZC4", Find<Label>(oDialog, "lblKey").Text);
                Assert.Contains("K3Y7QA2MP9ZC4", m_oPreferences.Preferences.KeySetKeysXml);
            }
            m_oHost.F6Dispatcher.StopInstrument();
        }

        [Fact]
        public void ControlPanelContentIsUploadedIntoTheSetsFlash_AndAMissingFileIsRefused()
        {
            ChooseF6OnThisMachine();
            Assert.True(m_oHost.F6Dispatcher.InitializeInstrument(false, false, false, false));
            MethodInfo oLoadFlash = typeof(F6ToolsPanel).GetMethod("LoadFlash", BindingFlags.Instance | BindingFlags.NonPublic);
            string sFile = Path.Combine(Path.GetTempPath(), "content-" + Guid.NewGuid().ToString("N") + ".mcp");
            try
            {
                Assert.False((bool)oLoadFlash.Invoke(m_oHost.Tools, new object[] { sFile, 0xffb00000u }));

                byte[] abContent = Enumerable.Range(0, 2500).Select(i => (byte)(i % 251)).ToArray();
                File.WriteAllBytes(sFile, abContent);
                Assert.True((bool)oLoadFlash.Invoke(m_oHost.Tools, new object[] { sFile, 0xffb00000u }));
                Assert.Equal(abContent, m_oSet.ReadFlash(0xffb00000u, abContent.Length));
                Assert.Equal(F6SR.F6ToolsPanel_EmbeddedUploadRebooting, Find<TextBox>(m_oHost.Tools, "txtMessage").Text);
            }
            finally
            {
                File.Delete(sFile);
                m_oHost.F6Dispatcher.StopInstrument();
            }
        }

        /// <summary>
        /// A firmware package: a 120-byte header (title, four version texts, boot structure place,
        /// boot structure, sum of the header's first 29 words) and the image.
        /// </summary>
        private static byte[] Package(byte[] abImage, uint uiRomAddress, uint uiBootAddress)
        {
            MemoryStream oStream = new MemoryStream();
            BinaryWriter oWriter = new BinaryWriter(oStream);
            oWriter.Write(System.Text.Encoding.ASCII.GetBytes("Test set firmware".PadRight(50)));
            foreach (string s in new[] { "F6150", "5.61", "2026-12-0", "10:00:00" })
                oWriter.Write(System.Text.Encoding.ASCII.GetBytes(s.PadRight(9, '\0')));
            oWriter.Write((short)0);
            oWriter.Write(uiBootAddress);
            // the image's place is kept in network order
            oWriter.Write((uint)System.Net.IPAddress.HostToNetworkOrder((int)uiRomAddress));
            oWriter.Write(0x20000000u);
            oWriter.Write((uint)abImage.Length);
            oWriter.Write(0u);
            oWriter.Write(uiRomAddress);
            oWriter.Write(0u);
            byte[] abHeader = oStream.ToArray();
            uint uiSum = 0;
            for (int i = 0; i < 116; i += 4)
                uiSum += BitConverter.ToUInt32(abHeader, i);
            oWriter.Write(uiSum);
            oWriter.Write(abImage);
            return oStream.ToArray();
        }

        private List<FlashStatus> Upload(string sFile)
        {
            List<FlashStatus> oSteps = new List<FlashStatus>();
            BackgroundWorker oWorker = new BackgroundWorker { WorkerReportsProgress = true };
            oWorker.ProgressChanged += (s, e) => oSteps.Add((FlashStatus)e.UserState);
            Assert.True(m_oHost.F6Dispatcher.InitializeInstrument(false, false, false, false));
            FlashLoaderProgram oProgram = new FlashLoaderProgram(m_oHost.F6Dispatcher.Instrument.Channel, sFile, false);
            oProgram.UploadFirmware(oWorker, new DoWorkEventArgs(null));
            m_oHost.F6Dispatcher.StopInstrument();
            return oSteps;
        }

        [Fact]
        public void AFirmwarePackageIsProgrammedIntoTheSetsFlash_AndADamagedPackageIsRefused()
        {
            ChooseF6OnThisMachine();
            byte[] abImage = Enumerable.Range(0, 1500).Select(i => (byte)(i * 7 + 3)).ToArray();
            byte[] abPackage = Package(abImage, 0x10000, 0x400);
            string sFile = Path.Combine(Path.GetTempPath(), "firmware-" + Guid.NewGuid().ToString("N") + ".pkg");
            try
            {
                byte[] abDamaged = (byte[])abPackage.Clone();
                abDamaged[60] ^= 0x10;
                File.WriteAllBytes(sFile, abDamaged);
                List<FlashStatus> oSteps = Upload(sFile);
                Assert.Equal(EFlashProgress.Error, oSteps.Last().FlashProgress);
                Assert.Equal(F6SR.FirmwareUpdateDialog_PkgChecksumFailed, oSteps.Last().Message);
                Assert.All(m_oSet.ReadFlash(0x10000, 16), b => Assert.Equal(0xFF, b));

                File.WriteAllBytes(sFile, abPackage);
                oSteps = Upload(sFile);
                Assert.Equal(EFlashProgress.Done, oSteps.Last().FlashProgress);
                Assert.Equal(abImage, m_oSet.ReadFlash(0x10000, abImage.Length));
                // the boot structure last: where the image starts, and its length
                byte[] abBoot = m_oSet.ReadFlash(0x400, 24);
                Assert.Equal((uint)abImage.Length, BitConverter.ToUInt32(abBoot, 8));
                Assert.Equal(0x10000u, BitConverter.ToUInt32(abBoot, 16));
            }
            finally
            {
                File.Delete(sFile);
            }
        }
    }
}
