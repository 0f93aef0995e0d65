/*
 * Builds the instruments tab the way the suite's main form does, against an F6 test set server and
 * a calibration fixture that runs on it, and drives the calibration wizard through its first
 * pages. The constructor installs scoped preferences, starts the server and then the fixture, and
 * shows the host; Dispose undoes this in reverse and clears the remembered instrument list from
 * the registry. RunWizard verifies the set from the hardware page, gives the calibration panel the
 * fixture's port and opens the wizard. While the click handler runs, two timers handle the wizard
 * and any message boxes. The last test checks that a serial set verified on the tab is still
 * selected in a new tab.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using F6TestSet;
using Obsaro.F6.Calibration;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.UI;
using Obsaro.FormulaEngine;
using Obsaro.Tests.Calibration;
using Obsaro.Tests.F2KDriver;
using Obsaro.Tests.F6Model;
using Obsaro.Tests.UI;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Obsaro.Tests.F6UI
{
    /// <summary>
    /// The whole instruments tab as the suite builds it (hardware, tools and calibration), its calibration wizard
    /// opened from the calibration panel against the F6 stand-in and the calibration fixture stand-in.
    /// </summary>
    public class InstrumentsTabHostTests : IDisposable
    {
        private readonly F6PreferencesScope m_oPreferences = new F6PreferencesScope();
        /// <summary>
        /// Listens on the suite's test set address and master port; started in the constructor
        /// before the fixture.
        /// </summary>
        private readonly F6TestSetServer m_oSet = new F6TestSetServer(System.Net.IPAddress.Parse(Obsaro.Tests.PSLib.SuiteHost.TestSetAddress), F6TestSetServer.MasterPort);
        private readonly CalibrationFixture m_oFixture;
        /// <summary>
        /// Unique for each test instance; created in the constructor and deleted with its contents
        /// in Dispose.
        /// </summary>
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "tab" + Guid.NewGuid().ToString("N"));
        private readonly SuiteHost m_oHost;

        /// <summary>
        /// Fixed answers: no battery, no source sets, no plan or test, and EnableCalibration
        /// returning true.
        /// </summary>
        private class HostDispatcher : F6Dispatcher
        {
            public HostDispatcher(MainFormBase oMainForm) : base(oMainForm) { }
            public override bool IsInstrumentBatteryOn { get { return false; } }
            public override double InstrumentBatteryVoltage { get { return 0; } }
            public override FormulaOwnerCollection<SVSourceSet> SVSourceSets { get { return null; } }
            public override TestPlanDescriptor TestPlanDescriptor { get { return null; } }
            public override bool EnableCalibration { get { return true; } }
            public override TestBase Test { get { return null; } }
        }

        /// <summary> A main window whose instruments tab is built as the suite's main form builds it. </summary>
        private class SuiteHost : MainFormBase
        {
            public SuiteHost()
            {
                m_oDispatcher = new HostDispatcher(this);
                Tab = new InstrumentsTabPanel(true);
                // The tab is registered under the Metering main tab selector.
                AddOuterTabPanel(Tab, "Instruments", EF6SharedMainTabs.Metering);
                StartPosition = FormStartPosition.Manual;
                Location = new System.Drawing.Point(0, 0);
                Size = new System.Drawing.Size(1100, 800);
            }

            public InstrumentsTabPanel Tab { get; private set; }
        }

        public InstrumentsTabHostTests()
        {
            // Set before the host and its panels are built.
            TabPanelBase.SessionPreferences = m_oPreferences.Preferences;
            // F6Metadata may be null in fresh preferences; it is created so that its firmware
            // constraint list can be initialized.
            if (m_oPreferences.Preferences.F6Metadata == null)
                m_oPreferences.Preferences.F6Metadata = new F6Metadata();
            m_oPreferences.Preferences.F6Metadata.FirmwareConstraintList.Initialize();
            Directory.CreateDirectory(m_sFolder);
            m_oSet.Start();
            // The fixture is given the running set, so the set must be started first.
            m_oFixture = new CalibrationFixture(m_oSet);
            m_oFixture.Start();
            m_oHost = new SuiteHost();
            m_oHost.StartUI();
            // Pumped so the window finishes showing before a test selects its pages.
            UiHost.Pump(300);
        }

        public void Dispose()
        {
            // Teardown runs in the reverse order of setup: the window, then the fixture, then the
            // set.
            m_oHost.Close();
            m_oHost.Dispose();
            m_oFixture.Dispose();
            m_oSet.Dispose();
            // With false, no exception is thrown when no instrument was verified and the key does
            // not exist.
            Application.UserAppDataRegistry.DeleteSubKeyTree("InstrumentMRU", false);
            TabPanelBase.SessionPreferences = null;
            m_oPreferences.Dispose();
            // true also removes any results file written into the folder.
            Directory.Delete(m_sFolder, true);
        }

        private Control Inner(EF6InstrumentTab eTab)
        {
            // The page is found before it is selected; its first control is the panel that was
            // added to it.
            var oPage = m_oHost.Tab.FindInnerTabPageBySelector(eTab);
            // Selection must succeed; pumping lets the panel show before it is used.
            Assert.True(m_oHost.Tab.SelectInnerTabPageBySelector(eTab));
            UiHost.Pump(300);
            return oPage.Controls[0];
        }

        /// <summary>
        /// Verifies the F6 stand-in from the hardware tab, hands the calibration panel the fixture's port as Verify
        /// opens it, begins the calibration and runs fWizard on the wizard once it shows; message boxes shown
        /// meanwhile are closed and their texts given.
        /// </summary>
        private List<string> RunWizard(Action<F6080CalibrationWizardDialog> fWizard)
        {
            F6InstrumentPanel oHardware = (F6InstrumentPanel)Inner(EF6InstrumentTab.F6150);
            UiHost.Shot("tab-hardware");
            oHardware.Controls.Find("rbF6x", true).OfType<RadioButton>().Single().Checked = true;
            oHardware.Controls.Find("rbLan", true).OfType<RadioButton>().Single().Checked = true;
            // The dotted address is split into four octets, which are typed into ip1 to ip4.
            string[] asAddress = Obsaro.Tests.PSLib.SuiteHost.TestSetAddress.Split('.');
            for (int i = 0; i < 4; i++)
                oHardware.Controls.Find("ip" + (i + 1), true).OfType<IntegerTextBox>().Single().IntegerValue = long.Parse(asAddress[i]);
            // The verify must connect before the calibration panel is used.
            oHardware.VerifyInstrument(false, false, false);
            Assert.True(oHardware.IsConnected);
            Inner(EF6InstrumentTab.Tools);
            UiHost.Shot("tab-tools");

            F6CalibrationPanel oCalibration = (F6CalibrationPanel)Inner(EF6InstrumentTab.Calibration);
            UiHost.Shot("tab-calibration");
            // The private port field is set through reflection, so the panel uses the fixture's
            // port without a port being chosen.
            typeof(F6CalibrationPanel).GetField("m_oPort", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(oCalibration, CalibrationFixturePort.Open(m_oFixture.PortName));
            List<string> oTexts = new List<string>();
            // Makes fWizard run only once, even if the timer ticks again before it is stopped.
            bool bRun = false;
            // message boxes are answered with their first button (Yes, OK) by a timer of their own: the wizard's
            // steps run inside the other timer's tick
            using (Timer oMessages = new Timer { Interval = 300 })
            using (Timer oTimer = new Timer { Interval = 300 })
            {
                oMessages.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because clicking or closing a box changes
                    // Application.OpenForms during the loop.
                    foreach (Form oBox in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    {
                        // The box's non-empty control texts, joined with "|".
                        oTexts.Add(string.Join("|", oBox.Controls.Cast<Control>().Select(c => c.Text).Where(t => !string.IsNullOrEmpty(t))));
                        // The leftmost button is the first one (Yes or OK); a box without buttons
                        // is closed instead.
                        Button oFirst = oBox.Controls.OfType<Button>().OrderBy(b => b.Left).FirstOrDefault();
                        if (oFirst != null)
                            oFirst.PerformClick();
                        else
                            oBox.Close();
                    }
                };
                oTimer.Tick += (s, e) =>
                {
                    // Only a visible wizard counts, so a dialog that is created but not yet shown
                    // is skipped.
                    F6080CalibrationWizardDialog oWizard = Application.OpenForms.OfType<F6080CalibrationWizardDialog>().FirstOrDefault(f => f.Visible);
                    if (oWizard != null && !bRun)
                    {
                        bRun = true;
                        // Stopped before fWizard runs, because fWizard pumps messages and the
                        // timer would otherwise tick again inside it.
                        oTimer.Stop();
                        UiHost.Shot("wizard-session");
                        fWizard(oWizard);
                        // Closing the wizard ends the calibration click.
                        oWizard.Close();
                    }
                };
                oMessages.Start();
                oTimer.Start();
                // Called with a null sender. The timers only tick while this call keeps the
                // message loop running, which is why bRun is checked after it returns.
                oCalibration.GetType().GetMethod("btnCalibrate_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(oCalibration, new object[] { null, EventArgs.Empty });
            }
            Assert.True(bRun);
            return oTexts;
        }

        [Fact]
        public void TheWizardOpensFromTheCalibrationTab_AndItsSessionAndConnectStepsLeadToTheTests()
        {
            // The results file goes in the per-test folder; the test expects it to exist once the
            // session page is left.
            string sFile = Path.Combine(m_sFolder, "Results.xls");
            WizardControlPage oPage = null, oTests = null;
            RunWizard(oWizard =>
            {
                F6PanelHost.Field<TextBox>(oWizard, "txtResultsFile").Text = sFile;
                // The Validated handler is invoked by hand, because setting Text from code does
                // not raise Validated.
                oWizard.GetType().GetMethod("TxtResultsFile_Validated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oWizard, new object[] { null, EventArgs.Empty });
                F6PanelHost.Field<TextBox>(oWizard, "txtCustomer").Text = "Grid Company";
                WizardControl oControl = F6PanelHost.Field<WizardControl>(oWizard, "ctrlWizard");
                // Next from the session page; the page shown afterwards is recorded as the connect
                // page.
                oControl.NextButton.PerformClick();
                UiHost.Pump(300);
                UiHost.Shot("wizard-connect");
                oPage = oControl.SelectedWizardPage;
                oControl.NextButton.PerformClick();
                UiHost.Pump(300);
                UiHost.Shot("wizard-calibrations");
                oTests = oControl.SelectedWizardPage;
            });
            Assert.Equal("wpConnect", oPage.Name);
            Assert.Equal("wpCalibrations", oTests.Name);
            // The file is written by the wizard between the session page and the calibrations
            // page.
            Assert.True(File.Exists(sFile));
        }

        [Fact]
        public void TheSessionStepWithoutAResultsFileIsRefused()
        {
            WizardControlPage oPage = null;
            List<string> oMessages = RunWizard(oWizard =>
            {
                // No results file is entered before Next.
                F6PanelHost.Field<TextBox>(oWizard, "txtCustomer").Text = "Grid Company";
                WizardControl oControl = F6PanelHost.Field<WizardControl>(oWizard, "ctrlWizard");
                oControl.NextButton.PerformClick();
                UiHost.Pump(300);
                oPage = oControl.SelectedWizardPage;
            });
            // Next is refused, so the wizard stays on the session page.
            Assert.Equal("wpSession", oPage.Name);
            // the refusal is told in a message box (its text is painted, not a control's)
            Assert.Single(oMessages);
        }

        [Fact]
        public void ASerialSetVerifiedOnTheTabIsRememberedAndTheTabOpensAgain()
        {
            // An F2K server on a serial line, given a box description; it is disposed once the
            // verify is done.
            using (F2KTestSet oF2K = new F2KTestSet("--box", "08CD,01C2,0000,MASMSTVAI1BT"))
            {
                F6InstrumentPanel oHardware = (F6InstrumentPanel)Inner(EF6InstrumentTab.F6150);
                oHardware.Controls.Find("rbF2K", true).OfType<RadioButton>().Single().Checked = true;
                ComboBoxAdv oPorts = oHardware.Controls.Find("cmbComPort", true).OfType<ComboBoxAdv>().Single();
                oPorts.Items.Add(oF2K.PortName);
                oPorts.SelectedItem = oF2K.PortName;
                // A successful verify records the serial choice in the remembered instrument list.
                oHardware.VerifyInstrument(false, false, false);
                Assert.True(oHardware.IsConnected);
            }

            // A second tab, separate from the host's, is built afterwards and reads the remembered
            // choice.
            using (InstrumentsTabPanel oNext = new InstrumentsTabPanel(true))
            {
                F6InstrumentPanel oHardware = (F6InstrumentPanel)oNext.FindInnerTabPageBySelector(EF6InstrumentTab.F6150).Controls[0];
                // Serial is still selected, although the F2K server has been disposed.
                Assert.True(oHardware.IsSerialSelected);
            }
        }
    }
}
