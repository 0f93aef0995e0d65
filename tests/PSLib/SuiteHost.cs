using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.F6.Util;
using Obsaro.PSLib.UI;
using Obsaro.Startup;
using Obsaro.Util;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// Starts the suite behind its licence check: the edition's feature bits are set as an applied
    /// licence sets them, and the rest goes on as ProtSuite.Start does after the check (licence
    /// strings, descriptor settings, the application starter, then the launcher or a main window).
    /// </summary>
    public static class SuiteHost
    {
        public const int Professional = 1;

        /// <summary>
        /// Under the test runner no entry assembly is seen, so the version the licence reads is
        /// taken from the suite's own program library.
        /// </summary>
        public static void AsProgram()
        {
            typeof(ApplicationAttributesHelper).GetField("s_oAssembly", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, typeof(ProtSuite).Assembly);
        }

        public static ApplicationStarter BehindLicence(int iFeatures)
        {
            AsProgram();
            ReportsToWindowThread();
            // the suite's preferences where the program puts them at its start (a test before may
            // have set others)
            Obsaro.F6.Model.TestPlanBase.SessionF6Preferences = ProtSuite.SessionF6Preferences;
            F6DescriptorBase.SessionF6Preferences = ProtSuite.SessionF6Preferences;
            Obsaro.UI.Shared.TabPanelBase.SessionPreferences = ProtSuite.SessionF6Preferences;
            // their registry key opened anew: under Mono a test that closed its own handle on the
            // same key closed this one too
            typeof(Obsaro.Preferences.PreferencesBase).GetField("m_oKey", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ProtSuite.SessionF6Preferences, null);
            // As a second start finds them: the characteristics library already answered for, no
            // launcher once the last window closes and no exit confirmation, so no unscripted
            // dialog stops a test.
            ProtSuite.SessionF6Preferences.DefaultCharacteristicsName = System.IO.Path.GetFileName(Obsaro.F6.UI.F6Dispatcher.DefaultCharacteristicsPath);
            ProtSuite.SessionF6Preferences.ShowMeatballOnLastFormClose = false;
            ProtSuite.SessionF6Preferences.AlwaysConfirmExit = false;
            // The instrument list remembers the set on at the bench, this run's stand-in, so the
            // window's instrument check finds it and never calls the suite's own default address.
            if (s_oTestSet == null)
            {
                s_oTestSet = new F6TestSet.F6TestSetServer(System.Net.IPAddress.Parse(TestSetAddress), F6TestSet.F6TestSetServer.MasterPort);
                s_oTestSet.Start();
            }
            new Obsaro.F6.Util.MRUList("InstrumentMRU", 10).AddValue(TestSetAddress + "|" + TestSetAddress);
            F6LicenseHelper.Features = iFeatures;
            ProtSuite.SetLicenseStrings();
            ApplicationStarter oStarter = new ApplicationStarter(new Bitmap(typeof(ProtSuite).Assembly.GetManifestResourceStream("Obsaro.PSLib.image.AltSplash.jpg")), ProtSuite.SingletonInstance);
            typeof(ProtSuite).GetField("m_oStarter", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(ProtSuite.SingletonInstance, oStarter);
            RelayDescriptor.IsRestrictedFileBehavior = ProtSuite.RestrictFiles;
            RelayDescriptor.IsElectricianEdition = ProtSuite.IsElectricianProduct;
            RelayDescriptor.IsInspectorEdition = ProtSuite.IsInspectorProduct;
            RelayDescriptor.ProductEdition = ProtSuite.ProductEditionString;
            return oStarter;
        }

        /// <summary>
        /// The loopback address of this run's F6 stand-in, one of its own: no other run's set on this
        /// machine (on UDP 3339, the port the suite calls) answers the window's check or a plan run.
        /// The stand-in runs from the first window on, for every window of the run.
        /// </summary>
        public static readonly string TestSetAddress = "127.0.0." + (2 + System.Diagnostics.Process.GetCurrentProcess().Id % 250);

        private static F6TestSet.F6TestSetServer s_oTestSet;

        [System.ThreadStatic]
        private static WindowThreadContext s_oWindowThreadContext;

        /// <summary>
        /// Brings what is posted to it to the thread it was made on, through a control of that
        /// thread, as the window thread's context does. Mono's own context posts through one control
        /// for the whole process, made on the first thread that used it; the test runner runs tests
        /// on more than one thread, and what a later one posted there never came.
        /// </summary>
        private sealed class WindowThreadContext : System.Threading.SynchronizationContext
        {
            private readonly Control m_oControl = new Control();

            public WindowThreadContext()
            {
                m_oControl.CreateControl();
            }

            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                m_oControl.BeginInvoke(d, new object[] { state });
            }

            public override void Send(System.Threading.SendOrPostCallback d, object state)
            {
                m_oControl.Invoke(d, new object[] { state });
            }

            public override System.Threading.SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>
        /// The program's windows run under Application.Run, whose context brings a worker's
        /// reports (a test run's progress and its end) to the window's thread, in the order they
        /// were made; the test runner's own context would hand them to the thread pool.
        /// </summary>
        public static void ReportsToWindowThread()
        {
            if (s_oWindowThreadContext == null)
            {
                s_oWindowThreadContext = new WindowThreadContext();
            }
            // Mono's every new control puts its own context in place of any other kind (one that
            // posts to the first thread that made a control), so that is turned off.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(s_oWindowThreadContext);
        }

        /// <summary>
        /// A main window with a new relay, as the launcher's New Relay choice opens it.
        /// </summary>
        public static PSMainForm MainWindow(int iFeatures)
        {
            ApplicationStarter oStarter = BehindLicence(iFeatures);
            PSMainForm oMainForm = ProtSuite.SingletonInstance.CreateNewPSMainForm();
            oMainForm.PSDispatcher.CreateNewRelay(false);
            oMainForm.StartUI();
            oStarter.CloseSplash();
            WindowWorkEnded(oMainForm);
            return oMainForm;
        }

        /// <summary>
        /// A main window starts two jobs on threads of their own that report back to it: the Files
        /// tab's folder scan and the check of the chosen instrument. A test lets both end before it
        /// goes on or disposes the window, so no report reaches a disposed window.
        /// </summary>
        public static void WindowWorkEnded(PSMainForm oMainForm)
        {
            FieldInfo oThread = typeof(RelayFileScanner).GetField("m_oThread", BindingFlags.NonPublic | BindingFlags.Instance);
            Obsaro.Tests.UI.UiHost.Pump(300);
            Obsaro.Tests.UI.UiHost.PumpUntil(() => !(oThread.GetValue(oMainForm.PSDispatcher.FileBrowserInfo.FileScanner) is System.Threading.Thread oScan && oScan.IsAlive), 20000);
            // the check shows "Verifying" in the instrument list's active row (row 4, status column 5)
            // until its report has arrived
            Control oInstruments = oMainForm.FindInnerTabPanelBySelectors(Obsaro.F6.UI.EF6SharedMainTabs.Metering, Obsaro.F6.UI.EF6InstrumentTab.Main);
            Obsaro.UI.Grid.BoundGrid oList = oInstruments == null ? null : (Obsaro.UI.Grid.BoundGrid)typeof(Obsaro.F6.UI.F6InstrumentPanel).GetField("grid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oInstruments);
            Obsaro.Tests.UI.UiHost.PumpUntil(() => oList == null || oList[4, 5].Text != Obsaro.F6.LocalizedStrings.SR.Verifying, 30000);
            Obsaro.Tests.UI.UiHost.Pump(100);
        }
    }
}
