using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.F6.UI;
using Obsaro.IO;
using Obsaro.PSLib.UI;
using Obsaro.Tests.Licensing;
using Obsaro.UI.OuterTabPanels;
using Obsaro.UI.Shared;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The suite's main window behind the licence check (Professional edition): the launcher,
    /// every tab a user can open, a relay file edited, saved and opened again, and the close.
    /// </summary>
    public class SuiteMainWindowTests
    {
        /// <summary>
        /// A main window as the launcher opens it, the characteristics library question answered
        /// once before (as a user who started the suite earlier); closing the last window neither
        /// shows the launcher again nor asks to confirm the exit (the user's preferences).
        /// </summary>
        private static PSMainForm MainWindow()
        {
            AsAUserBefore();
            return SuiteHost.MainWindow(SuiteHost.Professional);
        }

        private static void AsAUserBefore()
        {
            ProtSuite.SessionF6Preferences.DefaultCharacteristicsName = Path.GetFileName(F6Dispatcher.DefaultCharacteristicsPath);
            ProtSuite.SessionF6Preferences.ShowMeatballOnLastFormClose = false;
            ProtSuite.SessionF6Preferences.AlwaysConfirmExit = false;
        }

        private static void Dispose(PSMainForm oForm)
        {
            oForm.PSDispatcher.ModelNeedsSave = false;
            SuiteHost.WindowWorkEnded(oForm);
            oForm.Close();
            oForm.Dispose();
        }

        [Fact]
        public void LaunchersNewChoiceOpensTheTestStepsOfANewRelay()
        {
            DialogDriver oDriver = new DialogDriver().On("ObsaroMeatball", f => DialogDriver.Click(f, "btnSelection2"));

            PSMainForm oForm = oDriver.Run(() =>
            {
                SuiteHost.BehindLicence(SuiteHost.Professional).CloseSplash();
                AsAUserBefore();
                Assert.Equal(DialogResult.OK, ProtSuite.SingletonInstance.ShowMeatball(false));
                PSMainForm oOpened = Application.OpenForms.OfType<PSMainForm>().Last();
                Assert.Equal(EPSMainTabs.TestPlan, oOpened.OuterTabSelector);
                Assert.IsType<TestStepsPanel>(oOpened.CurrentLeaf);
                Dispose(oOpened);
                return oOpened;
            });
            Assert.True(oForm.IsDisposed);
        }

        [Fact]
        public void EveryTabAUserCanOpenShowsItsPanel()
        {
            new DialogDriver().On("WhereAmIDialog", f => typeof(WhereAmIDialog).GetMethod("btnGoTo_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty })).Run(() =>
            {
                PSMainForm oForm = MainWindow();
                TabControlAdv oOuter = (TabControlAdv)typeof(MainFormBase).GetField("m_oOuterTabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);
                int cLeaves = 0;
                foreach (TabPageAdv oPage in oOuter.TabPages.Cast<TabPageAdv>().Where(p => p.TabVisible && p.TabEnabled).ToList())
                {
                    Assert.True(oForm.SelectOuterTabPageBySelector(oPage.Tag));
                    Application.DoEvents();
                    Assert.Equal(oPage.Tag, oForm.OuterTabSelector);
                    OuterTabPanelBase oPanel = oPage.Controls[0] as OuterTabPanelBase;
                    if (oPanel == null)
                        continue;
                    foreach (TabPageAdv oInner in oPanel.InnerTabControl.TabPages.Cast<TabPageAdv>().Where(p => p.TabVisible && p.TabEnabled).ToList())
                    {
                        Assert.True(oPanel.SelectInnerTabPageBySelector(oInner.Tag));
                        Application.DoEvents();
                        Assert.Same(oInner.Controls[0], oForm.CurrentLeaf);
                        cLeaves++;
                    }
                }
                Assert.True(cLeaves > 30, cLeaves + " inner tabs");
                // Where am I from the status bar, its open plan double-clicked: the dialog goes
                // (hidden) and the window takes input again
                typeof(PSMainForm).GetMethod("btnWhereAmI_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oForm, new object[] { null, EventArgs.Empty });
                Assert.True(oForm.Enabled);
                Dispose(oForm);
                return true;
            });
        }

        [Fact]
        public void AnEditedRelaySavedAsPsxOpensAgainWithTheEdit()
        {
            string sPath = Path.Combine(Path.GetTempPath(), "suite-relay-" + Guid.NewGuid().ToString("N") + ".psx");
            new DialogDriver().Run(() =>
            {
                PSMainForm oForm = MainWindow();
                PSDispatcher oDispatcher = oForm.PSDispatcher;
                oDispatcher.Relay.OldNameplates.Relay.SerialNumber = "SN-22-0042";
                oDispatcher.NotifyModelChanged();
                Assert.True(oDispatcher.ModelNeedsSave);
                Assert.NotNull(oDispatcher.Relay.IOHelper.SaveRelay(sPath, false, false));

                oDispatcher.CreateNewRelay(false);
                Assert.NotEqual("SN-22-0042", oDispatcher.Relay.OldNameplates.Relay.SerialNumber);
                oDispatcher.OpenFiles(new IFileDescriptor[] { PackagingHelper.GetRelayDescriptor(sPath) }, EFileOpenType.UseDefault, true);

                Assert.Equal("SN-22-0042", oDispatcher.Relay.OldNameplates.Relay.SerialNumber);
                Assert.Equal(sPath, oDispatcher.PackagePath);
                Assert.False(oDispatcher.ModelNeedsSave);
                Assert.Equal(EPSMainTabs.Device, oForm.OuterTabSelector);
                Dispose(oForm);
                return true;
            });
            File.Delete(sPath);
        }

        [Fact]
        public void ClosingWithUnsavedChangesAsksToSaveAndCancelKeepsTheWindow()
        {
            PSMainForm oForm = null;
            DialogDriver oDriver = new DialogDriver()
                .On("MessageBoxForm", DialogDriver.Close)
                .On("MessageBoxForm", f => f.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == "No").PerformClick());
            oDriver.Run(() =>
            {
                PSMainForm oUnchanged = MainWindow();
                SuiteHost.WindowWorkEnded(oUnchanged);
                oUnchanged.Close();
                Assert.True(oUnchanged.IsDisposed);

                oForm = MainWindow();
                oForm.PSDispatcher.Relay.OldNameplates.Relay.SerialNumber = "SN-22-0043";
                oForm.PSDispatcher.NotifyModelChanged();
                oForm.Close();
                Assert.False(oForm.IsDisposed);
                Assert.True(oForm.Visible);

                SuiteHost.WindowWorkEnded(oForm);
                oForm.Close();
                return true;
            });
            Assert.Equal(2, oDriver.Seen.Count);
            Assert.True(oForm.IsDisposed);
        }
    }
}
