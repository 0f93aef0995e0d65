using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Obsaro.F6.IO;
using Obsaro.F6.Model;
using Obsaro.F6.Util;
using Obsaro.PSLib;
using Obsaro.PSLib.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Notification;
using Obsaro.PSLib.UI;
using ProtectionWebServer;
using Protection.Web.Interface.Enums;
using Xunit;

namespace Obsaro.Tests.PSLib
{
    /// <summary>
    /// The suite's ProtectionWeb jobs through its own services helpers, behind the licence, with the
    /// ProtectionWeb URL preference pointed at the server stand-in started as a program on 127.0.0.1.
    /// </summary>
    public class ProtectionWebJobsTests : IDisposable
    {
        private const int Belravel = 8;
        private const int Admin = 2;
        private const int Developer = 128;
        private readonly string m_sFolder = Path.Combine(Path.GetTempPath(), "PWebJobs_" + Guid.NewGuid().ToString("N"));
        private readonly Process m_oServer;
        private readonly string m_sUrl;

        public ProtectionWebJobsTests()
        {
            Directory.CreateDirectory(m_sFolder);
            new PWebStore(Path.Combine(m_sFolder, "store")).AddUser("tech@example.com", "Relay#42", true);
            var oListener = new TcpListener(IPAddress.Loopback, 0);
            oListener.Start();
            int iPort = ((IPEndPoint)oListener.LocalEndpoint).Port;
            oListener.Stop();
            string sExe = Path.Combine(Path.GetDirectoryName(typeof(PWebStore).Assembly.Location), "ProtectionWebServer.exe");
            m_oServer = Process.Start(new ProcessStartInfo("mono", String.Format("\"{0}\" {1} \"{2}\"", sExe, iPort, Path.Combine(m_sFolder, "store")))
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            string sLine = m_oServer.StandardOutput.ReadLine();
            m_sUrl = sLine.Substring(sLine.LastIndexOf(' ') + 1);
        }

        public void Dispose()
        {
            m_oServer.StandardInput.Close();
            if (!m_oServer.WaitForExit(10000))
            {
                m_oServer.Kill();
            }
            Directory.Delete(m_sFolder, true);
        }

        private ProtectionWebServicesHelper SignIn(string sUrl, out string sError)
        {
            SuiteHost.BehindLicence(SuiteHost.Professional);
            ProtSuite.SessionF6Preferences.PWebURL = sUrl;
            var oHelper = new ProtectionWebServicesHelper();
            byte[] abPassword = null;
            oHelper.Connect(null, null, "tech@example.com", "Relay#42", null, false, ref abPassword, out sError);
            return oHelper;
        }

        [Fact]
        public void SignedInTheFollowingCallsAreAnswered()
        {
            // On the test thread, as on the suite's UI thread, a window's synchronization context is current.
            Assert.NotNull(System.Threading.SynchronizationContext.Current);
            string sError;
            var oHelper = SignIn(m_sUrl, out sError);
            Assert.True(oHelper.IsConnected, sError);
            bool bNew;
            Assert.Single(oHelper.GetDatabases(out bNew));
            Assert.True(oHelper.IsSessionAlive);
            oHelper.Disconnect();
            Assert.False(oHelper.IsConnected);
        }

        [Fact]
        public void SignInToAWrongUrlGivesItsMessage()
        {
            string sError;
            Assert.False(SignIn(System.Text.RegularExpressions.Regex.Replace(m_sUrl, ":[0-9]+/", ":1/"), out sError).IsConnected);
            Assert.Equal(SR.ProtectionWeb_InvalidServer, sError);
        }

        [Fact]
        public void RelayFileIsBrowsedDownloadedChangedAndUploaded()
        {
            string sError;
            var oHelper = SignIn(m_sUrl, out sError);
            bool bNew;
            var oRoot = oHelper.GetDatabases(out bNew).Single();
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.IOHelper.InsertTestPlan(new ProtectionSuiteTestPlan { Label = "Plan 87T", Relay = oRelay }, -1);
            string sPath = Path.Combine(m_sFolder, "feeder.psx");
            oRelay.IOHelper.SaveRelay(sPath, false, true, false);
            Assert.True(oHelper.UploadPackage(oRoot.Id, sPath, "Substation A/feeder.psx", "commissioning", EConcurrencyStrategy.Abort).Success);

            // browsed in the database chosen, downloaded, a plan added, uploaded as its next version
            oHelper.SelectedDownloadDB = oRoot;
            var oDevice = (ProtectionWebDeviceDescriptor)oHelper.GetDownloadFiles(false, true).Single();
            Relay oBack = oHelper.DownloadPackage(oDevice);
            Assert.Equal("Plan 87T", oBack.IOHelper.OpenTestPlanAt(0).Label);
            oBack.IOHelper.InsertTestPlan(new ProtectionSuiteTestPlan { Label = "Plan 50BF", Relay = oBack }, -1);
            string sChanged = Path.Combine(m_sFolder, "feeder2.psx");
            oBack.IOHelper.SaveRelay(sChanged, false, true, false);
            oBack.IOHelper.ClosePackage();
            Assert.True(oHelper.UploadPackage(oRoot.Id, sChanged, "Substation A/feeder.psx", "plan added", EConcurrencyStrategy.Abort).Success);
            Relay oLatest = oHelper.DownloadPackage(oDevice);
            Assert.Equal(2, oLatest.IOHelper.TestPlanCount);
            oLatest.IOHelper.ClosePackage();

            // a relay no longer in the database is not downloaded
            Assert.True(oHelper.DeleteDevice(oDevice));
            Assert.Null(oHelper.DownloadPackage(oDevice));
            oHelper.Disconnect();
        }

        [Fact]
        public void RelaysAndHistoryAreQueriedAndAUserIsGivenPermissions()
        {
            string sError;
            var oHelper = SignIn(m_sUrl, out sError);
            bool bNew;
            var oRoot = oHelper.GetDatabases(out bNew).Single();
            foreach (string sName in new[] { "Sub A/f1.psx", "Sub B/f2.psx" })
            {
                Relay oRelay = Relay.CreateNewRelay();
                string sPath = Path.Combine(m_sFolder, Path.GetFileName(sName));
                oRelay.IOHelper.SaveRelay(sPath, false, true, false);
                Assert.True(oHelper.UploadPackage(oRoot.Id, sPath, sName, "new", EConcurrencyStrategy.Abort).Success);
            }
            var cQuery = new[] { new Obsaro.PSLib.ProtectionWeb.Navigation.PWebQuery { Column = "Path", Operator = "contains", Target = "sub a", IgnoreCase = true } };
            Assert.Single(oHelper.QueryRelays(oRoot, cQuery, -1, -1));
            Assert.Equal(2, oHelper.QueryHistory(oRoot, null, -1, -1).Records.Length);

            var oUser = new Obsaro.PSLib.ProtectionWeb.Navigation.UserInfo { EmailAddress = "tester@example.com", FirstName = "Ada", LastName = "Field" };
            oUser.UserId = oHelper.CreateUser(oUser, "Field#1").NewUserId;
            Assert.True(oHelper.AddUserToDatabase(oUser, oRoot.Id).Success);
            Assert.True(oHelper.UpdatePermissions(oUser.UserId, oRoot.Id, new Obsaro.PSLib.ProtectionWeb.Navigation.PermissionInfo { UserCanQuery = true, UserUploadLevel = PbEUploadLevel.None }));
            var oAdded = oHelper.GetUsersInDatabase(oRoot.Id).Users.Single(o => o.UserInfo.UserId == oUser.UserId);
            Assert.True(oAdded.Permissions.UserCanQuery);
            Assert.False(oAdded.Permissions.UserIsAdmin);
            // a user already held is not created twice
            Assert.False(oHelper.CreateUser(oUser, "Field#1").Success);
            oHelper.Disconnect();
        }

        [Fact]
        public void ScriptAssemblyNewerThanTheServersIsUploadedWithTheRelay()
        {
            string sError;
            var oHelper = SignIn(m_sUrl, out sError);
            bool bNew;
            var oRoot = oHelper.GetDatabases(out bNew).Single();
            // The server keeps version 0.0.0.1 of the assembly the relay's scripts reference; the
            // user's own copy is newer.
            string sName = "ScriptRef" + Guid.NewGuid().ToString("N");
            string sServerFolder = Path.Combine(m_sFolder, "store", "files", "client", "ScriptDLLs");
            Directory.CreateDirectory(sServerFolder);
            File.WriteAllBytes(Path.Combine(sServerFolder, sName + "_0.0.0.1.DLL"), new byte[0]);
            string sLocal = Path.Combine(Obsaro.Util.FileHelper.DefaultReferencedAssembliesFolder, sName + ".dll");
            File.Copy(typeof(Assert).Assembly.Location, sLocal);
            try
            {
                Relay oRelay = Relay.CreateNewRelay();
                oRelay.ScriptReferences = new List<string> { sName + ".dll" };
                string sPath = Path.Combine(m_sFolder, "scripted.psx");
                oRelay.IOHelper.SaveRelay(sPath, false, true, false);
                oRelay.IOHelper.ClosePackage();
                Assert.True(oHelper.UploadPackage(oRoot.Id, sPath, "scripted.psx", null, EConcurrencyStrategy.Abort).Success);

                Assert.True(File.Exists(Path.Combine(sServerFolder, sName + "_" + FileVersionInfo.GetVersionInfo(sLocal).FileVersion + ".dll")));
            }
            finally
            {
                File.Delete(sLocal);
            }
            oHelper.Disconnect();
        }

        [Fact]
        public void WorkOrderIsCreatedGivenItemsAndClosed()
        {
            string sError;
            var oHelper = SignIn(m_sUrl, out sError);
            bool bNew;
            var oRoot = oHelper.GetDatabases(out bNew).Single();
            Relay oRelay = Relay.CreateNewRelay();
            var oPlan = new ProtectionSuiteTestPlan { Label = "Plan 87T", Relay = oRelay };
            oRelay.IOHelper.InsertTestPlan(oPlan, -1);
            string sPath = Path.Combine(m_sFolder, "bay4.psx");
            oRelay.IOHelper.SaveRelay(sPath, false, true, false);
            Assert.True(oHelper.UploadPackage(oRoot.Id, sPath, "bay4.psx", null, EConcurrencyStrategy.Abort).Success);
            oHelper.SelectedDownloadDB = oRoot;
            var oDevice = (ProtectionWebDeviceDescriptor)oHelper.GetDownloadFiles(false, true).Single();

            var oCreated = oHelper.CreateWorkOrder("WO-7101", DateTime.Today.AddDays(7), oHelper.CurrentUserId, "R", "Annual test", "", false);
            Assert.False(oCreated.WorkOrderExists);
            // a second order under the same number is refused
            Assert.Null(oHelper.CreateWorkOrder("WO-7101", DateTime.Today, oHelper.CurrentUserId, "R", "again", "", false));

            oHelper.UpdateWorkOrderTestPlans(oCreated.WorkOrderId, new List<WoTestPlanSelection>(), new List<WoTestPlanSelection> { new WoTestPlanSelection(oDevice.DeviceID, Guid.NewGuid()) });
            Assert.Equal(oDevice.DeviceID, oHelper.GetWorkOrderItems(oCreated.WorkOrderId).Single().DeviceId);

            var oInfo = oHelper.GetWorkOrderInfo(oCreated.WorkOrderId);
            Assert.Equal("Annual test", oInfo.Description);
            Assert.Single(oHelper.GetWorkorders(true));
            oInfo.WorkOrderStatus = EWorkOrderStatus.Completed;
            Assert.True(oHelper.UpdateWorkOrder(oInfo));
            Assert.Empty(oHelper.GetWorkorders(true));
            Assert.Equal(EWorkOrderStatus.Completed, oHelper.GetWorkorders(false).Single().WorkOrderStatus);
            oHelper.Disconnect();
        }

        /// <summary> A main window of the edition, signed in to the stand-in. </summary>
        private PSMainForm SignedInWindow(int iFeatures)
        {
            PSMainForm oMainForm = SuiteHost.MainWindow(iFeatures);
            ProtSuite.SessionF6Preferences.PWebURL = m_sUrl;
            string sError;
            byte[] abPassword = null;
            oMainForm.PSDispatcher.WebServicesHelper.Connect(null, null, "tech@example.com", "Relay#42", null, false, ref abPassword, out sError);
            return oMainForm;
        }

        /// <summary> A relay with the plan "Plan 87T" uploaded to the root database, browsed there. </summary>
        private ProtectionWebDeviceDescriptor UploadedRelay(ProtectionWebServicesHelper oHelper)
        {
            bool bNew;
            var oRoot = oHelper.GetDatabases(out bNew).Single();
            Relay oRelay = Relay.CreateNewRelay();
            oRelay.IOHelper.InsertTestPlan(new ProtectionSuiteTestPlan { Label = "Plan 87T", Relay = oRelay }, -1);
            SavedAndUploaded(oHelper, oRoot, oRelay, "feeder.psx");
            oHelper.SelectedDownloadDB = oRoot;
            return (ProtectionWebDeviceDescriptor)oHelper.GetDownloadFiles(false, true).Single();
        }

        /// <summary> The relay saved in the test folder as sFile, closed, and uploaded to the database under that name. </summary>
        private void SavedAndUploaded(ProtectionWebServicesHelper oHelper, Obsaro.PSLib.ProtectionWeb.Navigation.DatabaseInfo oDb, Relay oRelay, string sFile)
        {
            string sPath = Path.Combine(m_sFolder, sFile);
            oRelay.IOHelper.SaveRelay(sPath, false, true, false);
            oRelay.IOHelper.ClosePackage();
            Assert.True(oHelper.UploadPackage(oDb.Id, sPath, sFile, null, EConcurrencyStrategy.Abort).Success);
        }

        [Fact]
        public void RelayOpenedFromTheProtectionWebBrowserIsDownloadedAndShown()
        {
            using (PSMainForm oMainForm = SignedInWindow(SuiteHost.Professional | Developer))
            {
                var oHelper = oMainForm.PSDispatcher.WebServicesHelper;
                UploadedRelay(oHelper);
                // the database picked in the Files tab's ProtectionWeb tree, its relay picked in the list and opened
                var oBrowser = (PWebFileBrowser)oMainForm.FindInnerTabPanelBySelectors(Obsaro.UI.ECysaRoMainTabs.Files, Obsaro.UI.EFilePanelTab.PWebTab, true);
                oBrowser.HandleFolderSelectionChange(oHelper.SelectedDownloadDB, EDbTreeControlAction.NormalSelection);
                oBrowser.List.Items[0].Selected = true;
                bool bDone;
                Assert.Null(F6UI.PointsHost.DismissMessage(() => { oBrowser.OpenSelectedFiles(); return true; }, out bDone));
                Assert.Equal("Plan 87T", oMainForm.PSDispatcher.Relay.IOHelper.OpenTestPlanAt(0).Label);
                Assert.Equal(EPSMainTabs.Device, oMainForm.OuterTabSelector);
                oHelper.Disconnect();
                SuiteHost.WindowWorkEnded(oMainForm);
            }
        }

        [Fact]
        public void VersionsDialogListsTheVersionsKeptAndDownloadsTheOneChosen()
        {
            string sError;
            var oHelper = SignIn(m_sUrl, out sError);
            var oDevice = UploadedRelay(oHelper);
            Relay oNext = oHelper.DownloadPackage(oDevice);
            oNext.IOHelper.InsertTestPlan(new ProtectionSuiteTestPlan { Label = "Plan 50BF", Relay = oNext }, -1);
            string sNext = Path.Combine(m_sFolder, "feeder2.psx");
            oNext.IOHelper.SaveRelay(sNext, false, true, false);
            oNext.IOHelper.ClosePackage();
            Assert.True(oHelper.UploadPackage(oDevice.DatabaseID, sNext, "feeder.psx", null, EConcurrencyStrategy.Abort).Success);

            // the first version chosen, downloaded and saved where the user says
            int icListed = 0;
            bool bButtonsShown = false;
            string sSaved = Path.Combine(m_sFolder, "first.psx");
            new Obsaro.Tests.Licensing.DialogDriver()
                .On("DownloadPWebVersionDialog", f =>
                {
                    var oList = F6UI.F6PanelHost.Field<ListView>(f, "lvVersions");
                    var oDownload = F6UI.F6PanelHost.Field<Button>(f, "btnDownload");
                    icListed = oList.Items.Count;
                    bButtonsShown = oDownload.Parent.ClientRectangle.Contains(oDownload.Bounds);
                    oList.Items[0].Selected = true;
                    f.BeginInvoke((Action)oDownload.PerformClick);
                })
                .On("DialogForm", RelayTabTests.FileDialogAnswer(sSaved))
                .Run(() => new DownloadPWebVersionDialog(new Obsaro.IO.IFileDescriptor[] { oDevice }).ShowDialog());
            Assert.Equal(2, icListed);
            Assert.True(bButtonsShown);
            Assert.Equal(1, RelayIOHelper.OpenRelayFile(new MemoryStream(File.ReadAllBytes(sSaved))).IOHelper.TestPlanCount);
            oHelper.Disconnect();
        }

        [Fact]
        public void WorkOrderItemsDialogListsARelaysPlansAndAddsTheOneTicked()
        {
            string sError;
            var oHelper = SignIn(m_sUrl, out sError);
            UploadedRelay(oHelper);
            var oCreated = oHelper.CreateWorkOrder("WO-7102", DateTime.Today.AddDays(7), oHelper.CurrentUserId, "R", "Annual test", "", false);
            using (var oDialog = new WorkOrderAddItemsDialog(oHelper, oHelper.GetWorkOrderInfo(oCreated.WorkOrderId), null))
            {
                oDialog.Show();
                System.Windows.Forms.Application.DoEvents();
                // the database picked in the dialog's tree: its relay with its plan, the plan ticked
                var oTree = F6UI.F6PanelHost.Field<DbTreeControl>(oDialog, "m_oTree").TreeView;
                oTree.SelectedNode = oTree.Nodes[0];
                var oPlan = F6UI.F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.MultiColumnTreeView.MultiColumnTreeView>(oDialog, "multiColumnTreeView1").Nodes[0].Nodes[0];
                Assert.Equal("Plan 87T", oPlan.Text);
                oPlan.Checked = true;
                F6UI.F6PanelHost.Field<Button>(oDialog, "btnOK").PerformClick();
            }
            Assert.Equal("Plan 87T", oHelper.GetWorkOrderItems(oCreated.WorkOrderId).Single().TestPlanInfo.Name);
            oHelper.Disconnect();
        }

        [Theory]
        [InlineData("Bay 7", "Bay 7")]
        [InlineData(null, "bay7")]
        public void SaveRelayToProtectionWebUploadsTheOpenRelayAndOpensTheServersCopy(string sName, string sNameUploaded)
        {
            using (PSMainForm oMainForm = SignedInWindow(SuiteHost.Professional | Developer))
            {
                var oHelper = oMainForm.PSDispatcher.WebServicesHelper;
                // named, or left with its default name (the upload names it after its file), saved as the Save button saves it: its package stays open
                if (sName != null)
                    oMainForm.PSDispatcher.Relay.OldNameplates.Relay.Name = sName;
                string sPath = Path.Combine(m_sFolder, "bay7.psx");
                oMainForm.PSDispatcher.Relay.IOHelper.SaveRelay(sPath, false, false, false);
                // the database dialog answered OK, the status dialog closed once its upload has ended
                string sStatus = null;
                var oTimer = new System.Windows.Forms.Timer { Interval = 200 };
                oTimer.Tick += (s, e) =>
                {
                    foreach (System.Windows.Forms.Form oForm in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToArray())
                    {
                        string sButton = oForm is QueryUploadDbDialog ? "btnOK" : oForm is BulkUploadStatusDialog ? "btnClose" : null;
                        var oButton = sButton == null ? null : (System.Windows.Forms.Button)oForm.GetType().GetField(sButton, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(oForm);
                        if (oForm is QueryUploadDbDialog && oForm.Visible)
                        {
                            // the user picks the database in the tree
                            var oTree = ((DbTreeControl)oForm.GetType().GetField("dbTree", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(oForm)).TreeView;
                            if (oTree.SelectedNode == null && oTree.Nodes.Count > 0)
                                oTree.SelectedNode = oTree.Nodes[0];
                        }
                        if (oForm.Visible && oButton != null && oButton.Enabled)
                        {
                            if (oForm is BulkUploadStatusDialog)
                            {
                                sStatus = ((Obsaro.UI.Grid.BoundGrid)oForm.GetType().GetField("grid1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(oForm))[3, 5].Text;
                                oForm.Close();
                            }
                            else
                                oButton.PerformClick();
                        }
                    }
                };
                oTimer.Start();
                oMainForm.PSDispatcher.SaveRelayToWebService();
                oTimer.Dispose();
                bool bNew;
                oHelper.SelectedDownloadDB = oHelper.GetDatabases(out bNew).Single();
                Assert.Single(oHelper.GetDownloadFiles(false, true));
                Assert.Equal(Obsaro.PSLib.LocalizedStrings.SR.PWebBulkUpload_OK, sStatus);
                // the file holds the copy the server handed back, the relay is open from it and is saved again
                string sVersion = RelayIOHelper.OpenRelayFile(new MemoryStream(File.ReadAllBytes(sPath))).PSWebVersion;
                Assert.False(string.IsNullOrEmpty(sVersion));
                Assert.Equal(sVersion, oMainForm.PSDispatcher.Relay.PSWebVersion);
                Assert.Equal(sNameUploaded, oMainForm.PSDispatcher.Relay.OldNameplates.Relay.Name);
                Assert.True(oMainForm.PSDispatcher.SaveRelay(false, false));
                oHelper.Disconnect();
                SuiteHost.WindowWorkEnded(oMainForm);
            }
        }

        [Fact]
        public void AdminsPicklistItemAndRetestIntervalAreKeptOnProtectionWeb()
        {
            using (PSMainForm oMainForm = SuiteHost.MainWindow(SuiteHost.Professional | Admin))
            {
                ProtSuite.SessionF6Preferences.PWebURL = m_sUrl;
                oMainForm.Show();
                PicklistsPanel oPicklists = (PicklistsPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Admin, EAdminTabs.Picklists, true, true);
                System.Windows.Forms.Application.DoEvents();
                // signed in through the tab's Connect button and the login dialog
                F6UI.PointsHost.WithDialog<WebServiceLoginDialog>(() => ((System.Windows.Forms.Button)oPicklists.HintControls[0]).PerformClick(), oDialog =>
                {
                    F6UI.F6PanelHost.Field<System.Windows.Forms.TextBox>(oDialog, "txtUsername").Text = "tech@example.com";
                    F6UI.F6PanelHost.Field<System.Windows.Forms.TextBox>(oDialog, "txtPassword").Text = "Relay#42";
                    F6UI.F6PanelHost.Field<System.Windows.Forms.Button>(oDialog, "btnLogin").PerformClick();
                });
                var oHelper = oMainForm.PSDispatcher.WebServicesHelper;
                Assert.True(oHelper.IsConnected);

                // a maker added to the device manufacturers' list, applied
                var oListEditor = F6UI.F6PanelHost.Field<Obsaro.UI.Shared.PicklistListEditor>(oPicklists, "ctrlListEditor");
                F6UI.F6PanelHost.Field<System.Windows.Forms.ListView>(oListEditor, "lvPicklists").Items.Cast<System.Windows.Forms.ListViewItem>()
                    .Single(o => ((Obsaro.Metadata.Picklist)o.Tag).Code == "DeviceMfr").Selected = true;
                var oItemEditor = F6UI.F6PanelHost.Field<Obsaro.UI.Shared.PicklistItemEditor>(oPicklists, "ctrlItemEditor");
                F6UI.F6PanelHost.Field<System.Windows.Forms.TextBox>(oItemEditor, "txtNewItem").Text = "Northfield Relays";
                F6UI.F6PanelHost.Field<System.Windows.Forms.Button>(oItemEditor, "btnAdd").PerformClick();
                F6UI.F6PanelHost.Field<System.Windows.Forms.Button>(oItemEditor, "btnApply").PerformClick();

                // the first retest category's interval typed, applied
                RetestCategoriesPanel oCategories = (RetestCategoriesPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Admin, EAdminTabs.RetestCateg, true, true);
                System.Windows.Forms.Application.DoEvents();
                int iMonths = oHelper.F6Metadata.GetRetestIntervalsList(true, true)[0].ComplianceIntervalMonths + 1;
                Assert.True(F6UI.PointsHost.Type(F6UI.F6PanelHost.Field<Obsaro.UI.Grid.BoundGrid>(oCategories, "grid1"), 3, 2, iMonths.ToString()));
                F6UI.F6PanelHost.Field<System.Windows.Forms.Button>(oCategories, "btnApply").PerformClick();

                // both read back from the server
                Assert.True(oHelper.FetchF6Metadata());
                Assert.Contains(oHelper.F6Metadata.PickLists["DeviceMfr"].Items, o => o.Name == "Northfield Relays");
                Assert.Equal(iMonths, oHelper.F6Metadata.GetRetestIntervalsList(true, true)[0].ComplianceIntervalMonths);
                // the Disconnect button ends the session and its connection checks
                ((System.Windows.Forms.Button)oCategories.HintControls[1]).PerformClick();
                Assert.False(oHelper.IsConnected);
                SuiteHost.WindowWorkEnded(oMainForm);
            }
        }

        [Fact]
        public void AdminHistorysDatabaseDropDownShowsTheTreesPickAndOpensAtEachClickKeepingItsSize()
        {
            using (PSMainForm oMainForm = SignedInWindow(SuiteHost.Professional | Admin | Developer))
            {
                oMainForm.Show();
                var oPanel = (QueryHistoryPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Admin, EAdminTabs.History, true, true);
                System.Windows.Forms.Application.DoEvents();
                var oCombo = F6UI.F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.ComboDropDown>(F6UI.F6PanelHost.Field<QueryControl>(oPanel, "queryControl1"), "cmbDatabases");
                Assert.Equal("\\ProtectionWeb", oCombo.Text);
                // its arrow clicked three times, the popup closed in between
                var aiHeights = new List<int>();
                for (int i = 0; i < 3; i++)
                {
                    oCombo.Controls.OfType<Button>().Single().PerformClick();
                    System.Windows.Forms.Application.DoEvents();
                    Assert.True(oCombo.PopupContainer.IsShowing);
                    aiHeights.Add(oCombo.PopupContainer.Height);
                    oCombo.PopupContainer.HidePopup();
                }
                Assert.Single(aiHeights.Distinct());
                oMainForm.PSDispatcher.WebServicesHelper.Disconnect();
                SuiteHost.WindowWorkEnded(oMainForm);
            }
        }

        [Fact]
        public void AdminHistorySortedByItsDeviceColumnListsTheRelaysByName()
        {
            using (PSMainForm oMainForm = SignedInWindow(SuiteHost.Professional | Admin | Developer))
            {
                oMainForm.Show();
                var oHelper = oMainForm.PSDispatcher.WebServicesHelper;
                bool bNew;
                var oRoot = oHelper.GetDatabases(out bNew).Single();
                foreach (string sName in new[] { "Feeder B", "Feeder A" })
                {
                    Relay oRelay = Relay.CreateNewRelay();
                    oRelay.OldNameplates.Relay.Name = sName;
                    SavedAndUploaded(oHelper, oRoot, oRelay, sName + ".psx");
                }
                var oPanel = (QueryHistoryPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Admin, EAdminTabs.History, true, true);
                System.Windows.Forms.Application.DoEvents();
                // the history queried with Go, then the Device column's header (row 2, column 5) clicked
                F6UI.F6PanelHost.Field<Button>(oPanel, "btnGo").PerformClick();
                var oGrid = F6UI.F6PanelHost.Field<Obsaro.UI.Grid.BoundGrid>(oPanel, "grid1");
                Rectangle rHeader = oGrid.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(2, 5));
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oGrid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, rHeader.Left + rHeader.Width / 2, rHeader.Top + rHeader.Height / 2, 0) });
                Assert.Equal(new[] { "Feeder A", "Feeder B" }, new[] { oGrid[3, 5].Text, oGrid[4, 5].Text });
                oHelper.Disconnect();
                SuiteHost.WindowWorkEnded(oMainForm);
            }
        }

        [Fact]
        public void SaveToProtectionWebsDatabaseFieldShowsTheTreesPick()
        {
            using (PSMainForm oMainForm = SignedInWindow(SuiteHost.Professional | Developer))
            {
                oMainForm.PSDispatcher.Relay.IOHelper.SaveRelay(Path.Combine(m_sFolder, "bay7.psx"), false, false, false);
                string sShown = null;
                F6UI.PointsHost.WithDialog<QueryUploadDbDialog>(() => oMainForm.PSDispatcher.SaveRelayToWebService(), oDialog =>
                {
                    sShown = F6UI.F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.ComboDropDown>(oDialog, "cmbDatabases").Text;
                    F6UI.F6PanelHost.Field<Button>(oDialog, "btnCancel").PerformClick();
                });
                Assert.Equal("\\ProtectionWeb", sShown);
                oMainForm.PSDispatcher.WebServicesHelper.Disconnect();
                SuiteHost.WindowWorkEnded(oMainForm);
            }
        }

        [Fact]
        public void QueryShownAgainShowsItsDatabaseAndDropsDownAboveIt()
        {
            var asShown = new List<string>();
            var abOnTop = new List<bool>();
            bool bPopupLeft = true;
            // each showing: the database field read, its drop-down opened, a database picked (OK), or Cancel with it open
            Action<Form> Showing(string sPick) => f =>
            {
                var oQuery = F6UI.F6PanelHost.Field<QueryControl>(f, "queryControl1");
                var oCombo = F6UI.F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.ComboDropDown>(oQuery, "cmbDatabases");
                asShown.Add(oCombo.Text);
                oCombo.Controls.OfType<Button>().Single().PerformClick();
                UI.UiHost.Pump(500);
                // above the dialog, the drop-down has the focus
                abOnTop.Add(oCombo.PopupContainer.IsShowing && oCombo.PopupContainer.ContainsFocus);
                var oTree = F6UI.F6PanelHost.Field<Syncfusion.Windows.Forms.Tools.TreeViewAdv>(F6UI.F6PanelHost.Field<DbTreeControl>(oQuery, "dbTree"), "treeDatabases");
                if (sPick != null)
                    oTree.SelectedNode = oTree.Nodes[0].Nodes.Cast<Syncfusion.Windows.Forms.Tools.TreeNodeAdv>().Single(n => n.Text.StartsWith(sPick));
                f.BeginInvoke((Action)F6UI.F6PanelHost.Field<Button>(f, sPick != null ? "btnOK" : "btnCancel").PerformClick);
            };
            new Obsaro.Tests.Licensing.DialogDriver()
                .On("QueryRelaysDialog", Showing("North"))
                .On("QueryRelaysDialog", Showing("South"))
                .On("QueryRelaysDialog", Showing(null))
                .Run(() =>
                {
                    using (PSMainForm oMainForm = SignedInWindow(SuiteHost.Professional | Developer))
                    {
                        oMainForm.Show();
                        var oHelper = oMainForm.PSDispatcher.WebServicesHelper;
                        bool bNew;
                        var oRoot = oHelper.GetDatabases(out bNew).Single();
                        oHelper.CreateDatabase(oRoot, "North");
                        oHelper.CreateDatabase(oRoot, "South");
                        var oBrowser = (PWebFileBrowser)oMainForm.FindInnerTabPanelBySelectors(Obsaro.UI.ECysaRoMainTabs.Files, Obsaro.UI.EFilePanelTab.PWebTab, true);
                        System.Windows.Forms.Application.DoEvents();
                        Button btnQuery = F6UI.F6PanelHost.Field<Button>(oBrowser, "btnQuery");
                        for (int i = 0; i < 3; i++)
                            btnQuery.PerformClick();
                        System.Windows.Forms.Application.DoEvents();
                        bPopupLeft = System.Windows.Forms.Application.OpenForms.Cast<Form>().Any(f => f.Visible && f.Controls.OfType<Syncfusion.Windows.Forms.PopupControlContainer>().Any());
                        oHelper.Disconnect();
                        SuiteHost.WindowWorkEnded(oMainForm);
                    }
                    return true;
                });
            Assert.Equal(new[] { "\\ProtectionWeb", "\\ProtectionWeb\\North", "\\ProtectionWeb\\South" }, asShown);
            Assert.Equal(new[] { true, true, true }, abOnTop);
            Assert.False(bPopupLeft);
        }

        /// <summary>
        /// The user "Ada Field" added to the database, which is then picked in the Admin Users tab's tree (the
        /// tab's users read from the server first, as when it is shown, where bShown). Gives the tab's panel.
        /// </summary>
        private UsersPanel AdminUsersTabWithAUser(PSMainForm oMainForm, Obsaro.PSLib.ProtectionWeb.Navigation.DatabaseInfo oDb, bool bShown, out Obsaro.PSLib.ProtectionWeb.Navigation.UserInfo oUser, out Obsaro.UI.Grid.BoundGrid oPerms)
        {
            var oHelper = oMainForm.PSDispatcher.WebServicesHelper;
            oUser = new Obsaro.PSLib.ProtectionWeb.Navigation.UserInfo { EmailAddress = "tester@example.com", FirstName = "Ada", LastName = "Field", UserType = "Custom" };
            oUser.UserId = oHelper.CreateUser(oUser, "Field#1").NewUserId;
            oHelper.AddUserToDatabase(oUser, oDb.Id);
            var oPanel = (UsersPanel)oMainForm.FindInnerTabPanelBySelectors(EPSMainTabs.Admin, EAdminTabs.Users, true);
            var eFlags = BindingFlags.NonPublic | BindingFlags.Instance;
            if (bShown)
                typeof(PWebLeafPanelBase).GetMethod("ResyncToServer", eFlags).Invoke(oPanel, null);
            oPanel.HandleFolderSelectionChange(oDb, EDbTreeControlAction.NormalSelection);
            oPerms = (Obsaro.UI.Grid.BoundGrid)typeof(UsersPanel).GetField("gridPerm", eFlags).GetValue(oPanel);
            return oPanel;
        }

        [Fact]
        public void AdminUsersTabShowsAndChangesADatabasesPermissions()
        {
            using (PSMainForm oMainForm = SignedInWindow(SuiteHost.Professional | Admin | Developer))
            {
                var oHelper = oMainForm.PSDispatcher.WebServicesHelper;
                bool bNew;
                var oRoot = oHelper.GetDatabases(out bNew).Single();
                Obsaro.PSLib.ProtectionWeb.Navigation.UserInfo oUser;
                Obsaro.UI.Grid.BoundGrid oGrid;

                // the database picked in the Users tab's tree: a row per user in its permissions grid
                AdminUsersTabWithAUser(oMainForm, oRoot, false, out oUser, out oGrid);
                Assert.Equal(6, oGrid.RowCount);
                Assert.Equal("Field, Ada ", oGrid[5, 2].Text);
                Assert.True(oGrid.RowHeights[4] > 1 && oGrid.RowHeights[5] > 1);

                // the user's download box ticked with a click: kept by the server
                Rectangle rBox = oGrid.RangeInfoToRectangle(Syncfusion.Windows.Forms.Grid.GridRangeInfo.Cell(5, 8));
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(oGrid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, rBox.Left + rBox.Width / 2, rBox.Top + rBox.Height / 2, 0) });
                oGrid.CurrentCell.Deactivate(false);
                Assert.True(oHelper.GetUsersInDatabase(oRoot.Id).Users.Single(o => o.UserInfo.UserId == oUser.UserId).Permissions.UserCanExtract);
                oHelper.Disconnect();
                SuiteHost.WindowWorkEnded(oMainForm);
            }
        }

        [Fact]
        public void AUserDeletedInTheAdminUsersTabLeavesTheDatabasesPermissionsGrid()
        {
            using (PSMainForm oMainForm = SignedInWindow(SuiteHost.Professional | Admin | Developer))
            {
                var oHelper = oMainForm.PSDispatcher.WebServicesHelper;
                bool bNew;
                var oRoot = oHelper.GetDatabases(out bNew).Single();
                Obsaro.PSLib.ProtectionWeb.Navigation.UserInfo oUser;
                Obsaro.UI.Grid.BoundGrid oPerms;
                // the tab's users read from the server, as when it is shown
                var oPanel = AdminUsersTabWithAUser(oMainForm, oRoot, true, out oUser, out oPerms);
                var eFlags = BindingFlags.NonPublic | BindingFlags.Instance;
                var oUsers = (Obsaro.UI.Grid.BoundGrid)typeof(UsersPanel).GetField("gridUser", eFlags).GetValue(oPanel);
                Assert.Equal(6, oPerms.RowCount);

                // the user's delete button (its row, column 8), the confirmation answered Yes
                var cUsers = (List<Obsaro.PSLib.ProtectionWeb.Navigation.UserInfo>)typeof(UsersPanel).GetField("m_cUserInfos", eFlags).GetValue(oPanel);
                int ixRow = 3 + cUsers.FindIndex(o => o.UserId == oUser.UserId);
                using (var oYes = new Timer { Interval = 200 })
                {
                    oYes.Tick += (s, e) =>
                    {
                        foreach (Form oBox in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                            oBox.Controls.OfType<Button>().First().PerformClick();
                    };
                    oYes.Start();
                    oPanel.CellChanged(oUsers, ixRow, 8, null, "DelUsr", null, null, null);
                }

                Assert.Equal(5, oPerms.RowCount);
                Assert.DoesNotContain(Enumerable.Range(4, 2), ix => oPerms[ix, 2].Text == "Field, Ada ");
                oHelper.Disconnect();
                SuiteHost.WindowWorkEnded(oMainForm);
            }
        }

        /// <summary>
        /// A folder's relay files uploaded to one database through the upload status dialog, as the
        /// Tools > PW upload tab opens it; a conflict's resolution is picked as in its Resolution cell.
        /// Gives the rows' statuses.
        /// </summary>
        private string[] BulkUpload(PSMainForm oMainForm, string sFolder, BulkUploadStatusDialog.EUploadConflictResolution eResolution)
        {
            var asFiles = Directory.GetFiles(sFolder, "*.psx").OrderBy(o => o).ToArray();
            var cStatus = new List<string>();
            var eFlags = BindingFlags.NonPublic | BindingFlags.Instance;
            using (var oDialog = new BulkUploadStatusDialog(oMainForm.PSDispatcher, oMainForm.PSDispatcher.WebServicesHelper, asFiles, sFolder, true, false, "bulk"))
            using (var oTimer = new Timer { Interval = 200 })
            {
                Func<string, Button> fnButton = sName => (Button)typeof(BulkUploadStatusDialog).GetField(sName, eFlags).GetValue(oDialog);
                var oGrid = (Obsaro.UI.Grid.BoundGrid)typeof(BulkUploadStatusDialog).GetField("grid1", eFlags).GetValue(oDialog);
                oTimer.Tick += (s, e) =>
                {
                    if (fnButton("btnStop").Visible || !oDialog.Visible || oDialog.Cursor == Cursors.WaitCursor)
                        return;
                    if (fnButton("btnResolve").Enabled)
                    {
                        // the pick made in each conflict's Resolution cell, then Resolve
                        foreach (object oInfo in (System.Collections.IEnumerable)((System.Collections.IDictionary)typeof(BulkUploadStatusDialog).GetField("m_cResolutionInfos", eFlags).GetValue(oDialog)).Values)
                            oInfo.GetType().GetProperty("Resolution").SetValue(oInfo, eResolution);
                        cStatus.AddRange(Enumerable.Range(3, asFiles.Length).Select(ix => oGrid[ix, 5].Text));
                        fnButton("btnResolve").PerformClick();
                    }
                    else if (fnButton("btnClose").Enabled)
                    {
                        cStatus.AddRange(Enumerable.Range(3, asFiles.Length).Select(ix => oGrid[ix, 5].Text));
                        oDialog.Close();
                    }
                };
                oTimer.Start();
                oDialog.ShowDialog(oMainForm);
            }
            return cStatus.ToArray();
        }

        [Fact]
        public void BulkUploadOverANewerServerCopyAsksItsResolution()
        {
            using (PSMainForm oMainForm = SignedInWindow(SuiteHost.Professional | Developer))
            {
                var oHelper = oMainForm.PSDispatcher.WebServicesHelper;
                bool bNew;
                oHelper.SelectedUploadDB = oHelper.SelectedDownloadDB = oHelper.GetDatabases(out bNew).Single();
                string sMine = Path.Combine(m_sFolder, "mine"), sColleague = Path.Combine(m_sFolder, "colleague");
                Directory.CreateDirectory(sMine);
                Directory.CreateDirectory(sColleague);
                foreach (string sName in new[] { "feeder1.psx", "feeder2.psx" })
                {
                    Relay oRelay = Relay.CreateNewRelay();
                    oRelay.IOHelper.SaveRelay(Path.Combine(sMine, sName), false, true, false);
                    oRelay.IOHelper.ClosePackage();
                }
                Assert.Equal(new[] { SR.PWebBulkUpload_OK, SR.PWebBulkUpload_OK }, BulkUpload(oMainForm, sMine, BulkUploadStatusDialog.EUploadConflictResolution.Skip));

                // a colleague's copy of feeder1, as both downloaded it, uploaded first: the server's is newer than mine
                File.Copy(Path.Combine(sMine, "feeder1.psx"), Path.Combine(sColleague, "feeder1.psx"));
                Assert.Equal(new[] { SR.PWebBulkUpload_OK }, BulkUpload(oMainForm, sColleague, BulkUploadStatusDialog.EUploadConflictResolution.Skip));

                // mine again: feeder1 needs its resolution, feeder2 goes up; mine overwrites the server's
                Assert.Equal(new[] { SR.PWebBulkUpload_NeedsRes, SR.PWebBulkUpload_OK, SR.PWebBulkUpload_OK, SR.PWebBulkUpload_OK },
                    BulkUpload(oMainForm, sMine, BulkUploadStatusDialog.EUploadConflictResolution.OverwriteServer));
                string sMineVersion = RelayIOHelper.OpenRelayFile(new MemoryStream(File.ReadAllBytes(Path.Combine(sMine, "feeder1.psx")))).PSWebVersion;
                Assert.Contains(oHelper.GetDownloadFiles(false, true).Cast<ProtectionWebDeviceDescriptor>(), o => oHelper.DownloadPackage(o).PSWebVersion == sMineVersion);
                // the colleague's copy, now older than the server's, is refused where no merge is asked
                var oRefused = oHelper.UploadPackage(Guid.Empty, Path.Combine(sColleague, "feeder1.psx"), null, null, EConcurrencyStrategy.Abort);
                Assert.Equal((int)Obsaro.F6.IO.EProtectionWebError.DataHasBeenModifiedByAnotherUser, oRefused.ErrorNumber);
                oHelper.Disconnect();
                SuiteHost.WindowWorkEnded(oMainForm);
            }
        }

        [Fact]
        public void BelravelWorkOrderIsFetchedAndClosedWithItsProtectionWebWorkOrder()
        {
            SuiteHost.BehindLicence(SuiteHost.Professional | Belravel);
            ProtSuite.SessionF6Preferences.PWebURL = m_sUrl;
            Assert.True(ProtSuite.IsBELRAVELProduct);
            var oService = BELRAVELServicesHelper.SingletonInstance;

            Assert.Equal(String.Empty, oService.InitiateRelayMaintenanceWorkorder("4100231", "R-88"));
            Assert.NotEqual(String.Empty, oService.InitiateRelayMaintenanceWorkorder("4100231", "R-88"));

            var oOrder = oService.GetWorkOrders(true).Single();
            Assert.Equal("4100231", oOrder.WorkOrderNumber);
            Assert.Equal("R", oOrder.AssetType);
            Assert.Equal("OPEN", oOrder.Status);

            // its ProtectionWeb work order completed by a tester: the work order is closed
            var oHelper = new ProtectionWebServicesHelper();
            string sError;
            byte[] abPassword = null;
            oHelper.Connect(null, null, "tech@example.com", "Relay#42", null, false, ref abPassword, out sError);
            var oInfo = oHelper.GetWorkOrderInfo(oOrder.PWEBDbId.Value);
            Assert.Equal("4100231", oInfo.WorkOrderNumber);
            oInfo.WorkOrderStatus = EWorkOrderStatus.Completed;
            Assert.True(oHelper.UpdateWorkOrder(oInfo));
            oOrder = oService.GetWorkOrders(true).Single();
            Assert.Equal("CLOSED", oOrder.Status);
            Assert.NotNull(oOrder.DateFinished);
            oHelper.Disconnect();
            F6LicenseHelper.Features = 0;
        }
    }
}
