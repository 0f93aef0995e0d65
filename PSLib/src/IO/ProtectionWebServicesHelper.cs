using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Security;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Obsaro.F6.IO;
using Obsaro.Metadata;
using Obsaro.F6.Model;
using Obsaro.F6;
using Obsaro.F6.Util;
using Obsaro.IO;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Authentication;
using Obsaro.PSLib.ProtectionWeb.Device;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using Obsaro.PSLib.ProtectionWeb.Notification;
using EConcurrencyStrategy = Protection.Web.Interface.Enums.EConcurrencyStrategy;
using EUploadLevel = Protection.Web.Interface.Enums.PbEUploadLevel;
using Obsaro.PSLib.UI;
using Obsaro.PSLib.Util;
using Obsaro.UI.Shared;
using Obsaro.Preferences;
using Obsaro.Util;
using log4net;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.PSLib.IO
{
    public class ProtectionWebServicesHelper : WebServicesHelper
    {
        private const string FIRMWARE_FOLDER = "F6Firmware";
        private const string SCRIPT_DLL_FOLDER = "ScriptDLLs";
        private static ProtectionWebServicesHelper s_oSingleTonInstance;
        private byte[] m_abSessionToken;
        private string m_sServiceURLBase;
        private bool m_bSessionWindowsLogin;
        private string m_sConnectedUserTypeCode;
        private Guid m_oMetadataDbId;
        private bool m_bIsPS4Server;
        private bool m_bIsConnected;
        private bool m_bDbCacheStale = true;
        private Hashtable m_serviceFactorySet;

        private StringBuilder sb = new StringBuilder();
        private string s1Relay = SR.ProtectionWeb_1Device;

        private static readonly Color DISABLED_NODE_COLOR = SystemColors.ControlDark;

        /// <summary>
        /// Allows us to call a WCF service method on a thread and abort that thread if it hangs.
        /// </summary>
        /// <typeparam name="TChannel"></typeparam>
        /// <typeparam name="TResponse"></typeparam>
        private class MonitoredWebMethodInfo<TChannel, TResponse>
        {
            public TResponse Response;
            public TChannel Service;
            public Exception Exception;
            public Func<TChannel, TResponse> WebMethod;
        }

        /// <summary>
        /// Retains all info about a file on the server or client
        /// </summary>
        private class ClientFileInfo
        {
            public string FileName { get; set; }
            public Version FileVersion { get; set; }

            /// <summary>
            /// Is in format "filname_version.dll"
            /// </summary>
            /// <returns></returns>
            public string MakeServerFilename()
            {
                return String.Format("{0}_{1}{2}", Path.GetFileNameWithoutExtension(FileName), FileVersion, Path.GetExtension(FileName));
            }

            /// <summary>
            /// Takes a server-based file name and interprets it.
            /// </summary>
            /// <param name="serverFilename"></param>
            /// <returns>The extracted ClientFileInfo info</returns>
            /// <remarks>The version follows the last underscore, so file names may themselves contain underscores.</remarks>
            public static ClientFileInfo FromServerFilename(string serverFilename)
            {
                string name = Path.GetFileNameWithoutExtension(serverFilename);
                int split = name.LastIndexOf('_');
                return new ClientFileInfo
                {
                    FileName = (split < 0 ? name : name.Substring(0, split)) + ".DLL",
                    FileVersion = ProtectionWebServicesHelper.MakeVersion(split < 0 ? null : name.Substring(split + 1))
                };
            }

            /// <summary>
            /// We are newer than "other" if our version is a higher number.
            /// </summary>
            /// <param name="other"></param>
            /// <returns></returns>
            public bool AmNewer(ClientFileInfo other)
            {
                return FileVersion.CompareTo(other.FileVersion) > 0;
            }

            /// <summary>
            /// Confirm if the client and server filenames are the same, ignoring case.
            /// </summary>
            /// <param name="other"></param>
            /// <returns>We match if our filenames are the same</returns>
            public bool Match(ClientFileInfo other)
            {
                return String.Compare(FileName, other.FileName, StringComparison.OrdinalIgnoreCase) == 0;
            }
        }

        //================================================================================================================================
        #region Navigation service interface
        public QueryHistoryResponse QueryHistory(string column, string operation, string value, bool caseInsensitive = false, bool includeSubfolders = true)
        {
            var query = new PWebQuery() { Column = column, Operator = operation, Target = value, IgnoreCase = caseInsensitive };

            var list = new List<PWebQuery>() { query };
            return QueryHistory(null, list, -1, -1, includeSubfolders);
        }

        public QueryHistoryResponse QueryHistory(DatabaseInfo dbInfo, IList<PWebQuery> queries, int pageSize, int pageStart,  bool includeSubFolders = true)
        {
            var oRequest = InitNavRequest(new QueryRequest
            {
                DatabaseId = dbInfo == null ? Guid.Empty : dbInfo.Id,
                Queries = queries == null ? null : queries.ToArray(),
                PageStart = pageStart,
                PageSize = pageSize,
                IncludeSubFolders = includeSubFolders
            });
            
            return UseService<INavigationServiceChannel, QueryHistoryResponse>
                (svc => svc.QueryHistory(oRequest));
        }

        public QueryInstrumentResponse QueryInstruments(string column, string operation, string value)
        {
            var query = new PWebQuery() { Column = column, Operator = operation, Target = value };

            var list = new List<PWebQuery>() { query };
            return QueryInstruments(null, list, -1, -1);
        }

        public QueryInstrumentResponse QueryInstruments(DatabaseInfo dbInfo, IList<PWebQuery> queries, int pageSize, int pageStart, bool includeSubFolders = true)
        {
            var oRequest = InitNavRequest(new QueryRequest
            {
                DatabaseId = dbInfo == null ? Guid.Empty : dbInfo.Id,
                Queries = queries == null ? null : queries.ToArray(),
                PageStart = pageStart,
                PageSize = pageSize,
                IncludeSubFolders = includeSubFolders
            });

            return UseService<INavigationServiceChannel, QueryInstrumentResponse>
                (svc => svc.QueryInstruments(oRequest));
        }

        public QueryRetestPlanResponse QueryRetestPlan(DatabaseInfo dbInfo, IList<PWebQuery> queries, int pageSize, int pageStart, DateTime dtStartDate, DateTime dtEndDate, bool includeSubFolders = true, bool isRetestAsRequired = false)
        {
            var oRequest = InitNavRequest(new QueryRetestPlanRequest
            {
                DatabaseId = dbInfo == null ? Guid.Empty : dbInfo.Id,
                Queries = queries == null ? null : queries.ToArray(),
                PageStart = pageStart,
                PageSize = pageSize,
                IncludeSubFolders = includeSubFolders,
                IsRetestAsRequired = isRetestAsRequired,
                StartDate = dtStartDate,
                CutoffDate = dtEndDate
            });

            return UseService<INavigationServiceChannel, QueryRetestPlanResponse>
                (svc => svc.QueryRetestPlan(oRequest));
        }

        public QueryDeviceSettingsResponse QueryDeviceSettings(DatabaseInfo dbInfo, IList<PWebQuery> queries, int pageSize, int pageStart, bool includeSubFolders = true)
        {
            var oRequest = InitNavRequest(new QueryDeviceSettingsRequest
            {
                DatabaseId = dbInfo == null ? Guid.Empty : dbInfo.Id,
                Queries = queries == null ? null : queries.ToArray(),
                PageStart = pageStart,
                PageSize = pageSize,
                IncludeSubFolders = includeSubFolders
            });

            return UseService<INavigationServiceChannel, QueryDeviceSettingsResponse>
                (svc => svc.QueryDeviceSettings(oRequest));
        }

        public List<IFileDescriptor> QueryRelays(DatabaseInfo dbInfo, IList<PWebQuery> queries, int pageSize, int pageStart, bool includeSubFolders = true)
        {
            var oRequest = InitNavRequest(new QueryRequest
            {
                DatabaseId = dbInfo == null ? Guid.Empty : dbInfo.Id,
                Queries = queries == null ? null : queries.ToArray(),
                PageStart = pageStart,
                PageSize = pageSize,
                IncludeSubFolders = includeSubFolders
            });

            var response = UseService<INavigationServiceChannel, QueryDevicesResponse>
                (svc => svc.QueryDevices(oRequest));

            if (response == null || !response.Success) return null;

            var aoDeviceInfo = response.Records;
            return MakeDescriptorList(aoDeviceInfo);
        }

        public QueryWizardPlanResponse QueryWizardPlans(DatabaseInfo dbInfo, IList<PWebQuery> queries, int pageSize, int pageStart, bool includeSubFolders = true)
        {
            var oRequest = InitNavRequest(new QueryRequest
            {
                DatabaseId = dbInfo == null ? Guid.Empty : dbInfo.Id,
                Queries = queries == null ? null : queries.ToArray(),
                PageStart = pageStart,
                PageSize = pageSize,
                IncludeSubFolders = includeSubFolders
            });

            return UseService<INavigationServiceChannel, QueryWizardPlanResponse>
                (svc => svc.QueryWizardPlan(oRequest));
        }

        public GetWizardPlanResponse GetWizardPlan(Guid planId)
        {
            var oRequest = InitNavRequest(new GetWizardPlanRequest
            {
                WizardPlanId = planId
            });

            return UseService<INavigationServiceChannel, GetWizardPlanResponse>
                (svc => svc.GetWizardPlan(oRequest));
        }

        public bool DeleteWizardPlan(Guid planId)
        {
            var oRequest = InitNavRequest(new DeleteWizardPlanRequest
            {
                WizardPlanId = planId
            });

            ProtectionWeb.Navigation.Response r = UseService<INavigationServiceChannel, ProtectionWeb.Navigation.Response>
                (svc => svc.DeleteWizardPlan(oRequest));

            return r != null && r.Success;
        }

        public ProtectionWeb.Navigation.Response UploadWizardPlan(DatabaseInfo dbInfo, string filePath)
        {
            byte[] planData = File.ReadAllBytes(filePath);
                       
            var oRequest = InitNavRequest(new PutWizardPlanRequest
            {
                DatabaseId = dbInfo == null ? Guid.Empty : dbInfo.Id,
                File = planData,
                TheInfo = new WizardPlanInfo{Filename=filePath, Metadata="No metadata available"}             
            });

            return UseService<INavigationServiceChannel, ProtectionWeb.Navigation.Response>
                (svc => svc.PutWizardPlan(oRequest));
        }

        #endregion

        //================================================================================================================================
        #region Database tree
        public override bool FillDatabaseTree(TreeViewAdv oTree, bool bShowDownloadDBs)
        {
            return FillPWebDatabaseTree(oTree,
                bShowDownloadDBs ? ESyncDbSelection.Download : ESyncDbSelection.Upload,
                bShowDownloadDBs ? ERequiredPrivilegeMask.Query : ERequiredPrivilegeMask.Upload);
        }

        /// <summary>
        /// Fill a tree with the databases visible to the user and select the previously selected (or first enabled) one.
        /// </summary>
        /// <param name="oTree">Tree to fill</param>
        /// <param name="eDbSync">Which selected database to keep in sync with the tree selection</param>
        /// <param name="eMask">Privileges a database needs for its node to be enabled</param>
        /// <returns>False if no databases could be fetched</returns>
        public bool FillPWebDatabaseTree(TreeViewAdv oTree, ESyncDbSelection eDbSync, ERequiredPrivilegeMask eMask)
        {
            bool bIsNewData = false;
            var oSelectedInfo = oTree.SelectedNode != null ? (DatabaseInfo)oTree.SelectedNode.Tag : null;
            if (eDbSync == ESyncDbSelection.Download && SelectedDownloadDB != null)
            {
                oSelectedInfo = (DatabaseInfo)SelectedDownloadDB;
            }
            else if (eDbSync == ESyncDbSelection.Upload && SelectedUploadDB != null)
            {
                oSelectedInfo = (DatabaseInfo)SelectedUploadDB;
            }

            DatabaseInfo[] aoDbInfo = null;
            if (IsConnected)
            {
                aoDbInfo = GetDatabases(out bIsNewData);
            }

            if (aoDbInfo == null)
            {
                return false;
            }

            if (!bIsNewData && oTree.Nodes.Count > 0)
            {
                return true;
            }

            oTree.Nodes.Clear();
            oTree.BeginUpdate();
            var bSuspendExpandRecalculate = oTree.SuspendExpandRecalculate;
            var bRecalculateExpansion = oTree.RecalculateExpansion;
            oTree.SuspendExpandRecalculate = true;
            oTree.RecalculateExpansion = false;

            var cNodesById = new Dictionary<Guid, TreeNodeAdv>();
            foreach (var oInfo in aoDbInfo)
            {
                TreeNodeAdv oNode;
                if (oInfo.Level == 0)
                {
                    oNode = new TreeNodeAdv("ROOT");
                    oTree.Root = oNode;
                    oNode = AddDatabaseNode(oTree.Root, oInfo, eMask);
                    oNode.Expand();
                }
                else
                {
                    var oParent = cNodesById[oInfo.ParentId.Value];
                    oNode = AddDatabaseNode(oParent, oInfo, eMask);
                }
                cNodesById.Add(oInfo.Id, oNode);
            }

            if (oTree.Nodes.Count > 0)
            {
                var oPrevNode = oSelectedInfo != null && cNodesById.ContainsKey(oSelectedInfo.Id) ? cNodesById[oSelectedInfo.Id] : null;
                var oSelectNode = oPrevNode != null && IsEnabledNode(oPrevNode) ? oPrevNode : FindFirstEnabledNode(oTree.Nodes);
                if (oSelectNode != null)
                {
                    for (var oAncestor = oSelectNode.Parent; oAncestor != null; oAncestor = oAncestor.Parent)
                    {
                        oAncestor.Expand();
                    }
                }

                if (eDbSync == ESyncDbSelection.Download)
                {
                    SelectedDownloadDB = oSelectNode != null ? oSelectNode.Tag : null;
                }
                else if (eDbSync == ESyncDbSelection.Upload)
                {
                    SelectedUploadDB = oSelectNode != null ? oSelectNode.Tag : null;
                }

                oTree.SelectedNode = oSelectNode;
            }

            oTree.RecalculateExpansion = bRecalculateExpansion;
            oTree.SuspendExpandRecalculate = bSuspendExpandRecalculate;
            oTree.EndUpdate();
            return true;
        }

        /// <summary>
        /// Add a node for a database, greyed out if the user lacks the required privileges.
        /// </summary>
        public TreeNodeAdv AddDatabaseNode(TreeNodeAdv oParent, DatabaseInfo oInfo, ERequiredPrivilegeMask eMask)
        {
            var oNode = new TreeNodeAdv(MakeDbFolderName(oInfo));
            var oPermissions = oInfo.Permissions;

            bool bDisabled = (!oPermissions.UserCanQuery && eMask.HasFlag(ERequiredPrivilegeMask.Query))
                             || (!oPermissions.UserIsAdmin && eMask.HasFlag(ERequiredPrivilegeMask.Admin))
                             || (!oPermissions.UserCanNotify && eMask.HasFlag(ERequiredPrivilegeMask.Notify))
                             || (eMask.HasFlag(ERequiredPrivilegeMask.Upload) && oPermissions.UserUploadLevel == EUploadLevel.None);

            if (bDisabled)
            {
                oNode.TextColor = DISABLED_NODE_COLOR;
            }

            oNode.Tag = oInfo;
            oParent.Nodes.Add(oNode);
            return oNode;
        }

        /// <summary>
        /// Database name followed by the number of devices it holds.
        /// </summary>
        public string MakeDbFolderName(DatabaseInfo oInfo)
        {
            sb.Clear();
            sb.Append(oInfo.Name);
            var nDevices = oInfo.NumberOfDevicesInDatabase;
            if (nDevices > 0)
            {
                sb.Append("    ");
            }

            if (nDevices == 1)
            {
                sb.Append(s1Relay);
            }
            else if (nDevices > 1)
            {
                sb.Append(SR.ProtectionWeb_nDevices(nDevices));
            }
            return sb.ToString();
        }

        public void SetNodeEnabledAppearance(TreeNodeAdv oNode, bool bEnabled)
        {
            oNode.TextColor = bEnabled ? Color.Black : DISABLED_NODE_COLOR;
        }

        public bool AnyDBHasNotificationPrivilege(TreeNodeAdvCollection cNodes)
        {
            foreach (TreeNodeAdv oNode in cNodes)
            {
                if (((DatabaseInfo)oNode.Tag).Permissions.UserCanNotify)
                {
                    return true;
                }

                if (oNode.HasChildren && AnyDBHasNotificationPrivilege(oNode.Nodes))
                {
                    return true;
                }
            }
            return false;
        }

        public bool HasAnyUploadPrivilege(TreeNodeAdvCollection cNodes)
        {
            foreach (TreeNodeAdv oNode in cNodes)
            {
                if (((DatabaseInfo)oNode.Tag).Permissions.UserUploadLevel != EUploadLevel.None)
                {
                    return true;
                }

                if (oNode.HasChildren && HasAnyUploadPrivilege(oNode.Nodes))
                {
                    return true;
                }
            }
            return false;
        }

        private TreeNodeAdv FindFirstEnabledNode(TreeNodeAdvCollection cNodes)
        {
            foreach (TreeNodeAdv oNode in cNodes)
            {
                if (IsEnabledNode(oNode))
                {
                    return oNode;
                }

                if (oNode.HasChildren)
                {
                    var oFound = FindFirstEnabledNode(oNode.Nodes);
                    if (oFound != null)
                    {
                        return oFound;
                    }
                }
            }
            return null;
        }

        public bool IsEnabledNode(TreeNodeAdv oNode)
        {
            return oNode.TextColor != DISABLED_NODE_COLOR;
        }
        #endregion

        /// <summary>
        /// Used when outside this dll
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ProtectionWebServicesHelper()
        {
            s_oSingleTonInstance = this;
        }

        /// <summary>
        /// Used when outside this dll
        /// </summary>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ProtectionWebServicesHelper(PSDispatcher oDispatcher): this()
        {
            PSDispatcher = oDispatcher;
        }

        /// <summary>
        /// Return the singleton of this class
        /// </summary>
        public static ProtectionWebServicesHelper SingletonInstance
        {
            get { return s_oSingleTonInstance; }
        }

        private PSDispatcher PSDispatcher { get; set; }

        public bool IsPS3Server { get; set; }

        public string ConnectedUserTypeCode
        {
            get { return m_sConnectedUserTypeCode; }
        }

        public override bool IsConnected
        {
            get { return m_bIsConnected; }
        }

        /// <summary>
        /// If true, the File/Logoff menu item should be enabled
        /// </summary>
        /// <returns></returns>
        public override bool EnableLogoff
        {
            get { return true; }
        }

        /// <summary>
        /// This text is displayed when there is no database cuurently selected
        /// </summary>
        /// <returns></returns>
        public override string NotConnectedText
        {
            get { return SR.ProtectionWeb_NotConnected; }
        }

        /// <summary>
        /// Id of the currently logged in user
        /// </summary>
        public Guid CurrentUserId { get; set; }

        /// <summary>
        /// True if the user has any db permission.
        /// </summary>
        public bool UserHasDbPermission { get; set; }

        /// <summary>
        /// Cache for received notifications
        /// </summary>
        public NotificationInfo[] NotificationsRcvd { get; set; }

        /// <summary>
        /// Cache for sent notifications
        /// </summary>
        public NotificationInfo[] NotificationsSent { get; set; }

        /// <summary>
        /// PS relay attributes re-downloaded from web server
        /// </summary>
        public F6Metadata F6Metadata
        {
            get;
            private set;
        }

        /// <summary>
        /// Predicate for whether we have any notifications
        /// </summary>
        public bool HasNotificationsRcvd
        {
            get { return (NotificationsRcvd != null && NotificationsRcvd.Length > 0); }
        }

        /// <summary>
        /// Predicate for whether we have any notifications
        /// </summary>
        public bool HasNotificationsSent
        {
            get { return (NotificationsSent != null && NotificationsSent.Length > 0); }
        }

        public bool IsSessionAlive
        {
            get
            {
                var bIsAlive = m_bIsConnected && TestSessionAlive();
                if (!bIsAlive)
                {
                    Reset(false);
                }

                return bIsAlive;
            }
        }

        public bool HasAnyUploadDb
        {
            get
            {
                // fetch
                bool bDummy;
                GetDatabases(out bDummy);

                // Look for dbs that have upload privilege.
                return m_aoUploadDbInfo != null && ((object[])m_aoUploadDbInfo).Cast<DatabaseInfo>().Any(dbInfo => dbInfo.Permissions.UserUploadLevel != EUploadLevel.None);
            }
        }

        /// <summary>
        /// Load the upload panel again after clearing its cache
        /// </summary>
        public void ClearDbCache()
        {
            m_bDbCacheStale = true;
        }

        /// <summary>
        /// Handle the auth dialog
        /// </summary>
        /// <returns>True if we successfully logged in at the end</returns>
        public bool Login()
        {
            return Login(PSDispatcher.MainForm.CurrentLeaf);
        }

        private delegate bool LoginDelegate(Control oOwner);
        /// <summary>
        /// Handle the auth dialog
        /// </summary>
        /// <returns>True if we successfully logged in at the end</returns>
        public bool Login(Control oOwner)
        {
            if (oOwner.InvokeRequired)
            {
                return (bool)oOwner.Invoke(new LoginDelegate(Login), oOwner);
            }

            // Detect logout due to timeout.
            var bWasTimeoutLogout = IsConnected && !IsSessionAlive;

            PSDispatcher.MainForm.Cursor = Cursors.WaitCursor;
            PSDispatcher.MainForm.CurrentLeaf.Refresh();
            DialogResult result;
            using (var oDlg = new WebServiceLoginDialog(this, TabPanelBase.SessionPreferences, false, true))
            {
                if (bWasTimeoutLogout)
                {
                    oDlg.ShowExpiredCue();
                }

                SaveSelections();

                result = oDlg.ShowDialog(oOwner);
            }

            PSDispatcher.MainForm.Cursor = Cursors.Default;
            return (result == DialogResult.OK) && m_bIsConnected;
        }

        /// <summary>
        /// Make a WCF connection to the server, authenticate, and get the security token
        /// </summary>
        /// <param name="sURL">URL of the server</param>
        /// <param name="sDamURL">URL of the CPM server</param>
        /// <param name="sUsername">Username on the server</param>
        /// <param name="sClearTextPW">Unencrypyed password</param>
        /// <param name="sDamCompany">Company ID used by CPM</param>
        /// <param name="isWindowsLogin">Is a windows login being used.</param>
        /// <param name="abEncryptedPW">Publick key encrypted pw</param>
        /// <param name="sError">Error if the return is false</param>
        /// <returns></returns>
        public override bool Connect(string sURL, string sDamURL, string sUsername, string sClearTextPW, string sDamCompany, bool isWindowsLogin, ref byte[] abEncryptedPW, out string sError)
        {
            sError = string.Empty;
            try
            {
                m_bSessionWindowsLogin = isWindowsLogin;
                
                // The URL in the preferences overrides the one passed in.
                m_sServiceURLBase = ProtSuite.SessionF6Preferences.PWebURL.Trim();
                if (String.IsNullOrEmpty(m_sServiceURLBase))
                {
                    m_sServiceURLBase = sURL;
                }

                if (String.IsNullOrWhiteSpace(m_sServiceURLBase))
                {
                    sError = SR.ProtectionWeb_NoURL;
                    return false;
                }

                using (new NoSynchronizationContextScope())
                using (var authenticationService = new AuthenticationServiceClient((isWindowsLogin ? "SecuredBinding" : "ServiceBinding")))
                {
                    authenticationService.Endpoint.Address = MakeAddress("AuthenticationService", null);

                    try
                    {
                        // Ask for the public key of this user.         
                        var keyresponse = authenticationService.GetKey("ObsaroEngineering", sUsername);
                        if (keyresponse.Success)
                        {
                            // Encrypt the password
                            byte[] passwdEncr = EncryptionHelper.Encrypt(sClearTextPW, keyresponse.PublicKey);

                            // Ask for the authentication token.
                            var authresponse = authenticationService.Authenticate("ObsaroEngineering", sUsername, passwdEncr, isWindowsLogin, ClientVersion.MinServerVersion, ClientVersion.ExpectedServerVersion);

                            if (authresponse.Success)
                            {
                                m_bIsConnected = true;
                                m_abSessionToken = authresponse.SessionToken;
                                CurrentUserId = authresponse.UserId;
                                UserHasDbPermission = authresponse.HasAnyDbPermission;
                                m_sConnectedUserTypeCode = authresponse.UserTypeCode;
                                m_sConnectedUsername = isWindowsLogin ? WindowsIdentity.GetCurrent().Name : sUsername;
                                abEncryptedPW = passwdEncr;
                                m_bIsPS4Server = authresponse.ServerCurrentVersion.StartsWith("4");
                                IsPS3Server = authresponse.ServerCurrentVersion.StartsWith("3");
                                MakeFactories();
                                RefreshNotifications();
                                FetchF6Metadata();
                                FetchScriptDLLs();   // Needed to support remote script references of DLLs
                                return true;
                            }

                            // Version verification failed
                            if(authresponse.ErrorNumber == (int)EProtectionWebError.ServerTooOld)
                            {
                                sError = SR.EProtectionWebError_ServerTooOld(authresponse.ServerCurrentVersion, ClientVersion.MinServerVersion);
                            }
                            else if (authresponse.ErrorNumber == (int)EProtectionWebError.ClientNeedsToUpgradeToUseServices)
                            {
                                sError = SR.EProtectionWebError_ClientNeedsToUpgradeToUseServices(authresponse.ServerBackwardCompatibilityVersion, ClientVersion.ExpectedServerVersion);
                            }
                            else
                            {
                                sError = PS.Localizer.EnumString(typeof(EProtectionWebError), (EProtectionWebError)authresponse.ErrorNumber);
                            }
                            m_bIsConnected = false;

                        }
                    }
                    catch (Exception)
                    {
                        if (authenticationService.State == CommunicationState.Faulted)
                        {
                            authenticationService.Abort();
                        }
                        throw;
                    }
                }
            }
            catch (EndpointNotFoundException Eo)
            {
                var logger = LogManager.GetLogger(typeof(ProtectionWebServicesHelper));
                logger.Error(Eo.Message, Eo);

                sError = SR.ProtectionWeb_InvalidServer;
                return false;
            }
            catch (UriFormatException Ef)
            {
                var logger = LogManager.GetLogger(typeof(ProtectionWebServicesHelper));
                 logger.Error(Ef.Message, Ef);

                sError = SR.ProtectionWeb_InvalidURL;
                return false;
            }

            catch (SecurityNegotiationException Es)
            {
                var logger = LogManager.GetLogger(typeof(ProtectionWebServicesHelper));
                logger.Error(Es.Message, Es);

                sError = SR.ProtectionWeb_SecurityFailure;
                return false;
            }
            catch (Exception E)
            {
                HandleWebException(null, E);
            }

            return false;
        }

        /// <summary>
        /// End a session.
        /// </summary>
        public override void Disconnect()
        {
            using (new NoSynchronizationContextScope())
            using (var authenticationService = new AuthenticationServiceClient(GetEndPointName(false)))
            {
                try
                {
                    authenticationService.Endpoint.Address = MakeAddress("AuthenticationService", null);
                    if (authenticationService.Endpoint.Address != null)
                    {
                        authenticationService.Disconnect(m_abSessionToken);
                    }

                    if (PSDispatcher != null)
                    {
                        PSDispatcher.PSMainForm.NotificationVisible = false;
                    }

                    PWebLeafPanelBase.WasConnected = false;
                } 
                catch (Exception E)
                {
                    HandleWebException(authenticationService.InnerChannel, E);
                }
            }

            Reset(true);
        }

        private bool TestSessionAlive()
        {
            using (new NoSynchronizationContextScope())
            using (var authenticationService = new AuthenticationServiceClient(GetEndPointName(false)))
            {
                try
                {
                    authenticationService.Endpoint.Address = MakeAddress("AuthenticationService", null);
                    return authenticationService.CheckConnection(m_abSessionToken);
                }
                catch (Exception E)
                {
                    HandleWebException(authenticationService.InnerChannel, E);
                }
            }

            return false;
        }

        /// <summary>
        /// Handle a request to create a new database
        /// </summary>
        /// <param name="oParentDbInfo">DB that this new one should query under</param>
        /// <param name="sName">Name of the to-be-created database</param>
        /// <returns></returns>
        public CreateSubDatabaseResponse CreateDatabase(DatabaseInfo oParentDbInfo, string sName)
        {
            m_bDbCacheStale = true;

            var oRequest = InitNavRequest(new CreateSubDatabaseRequest
            {
                DatabaseId = oParentDbInfo.Id,
                DatabaseName = sName
            });

            return UseService<INavigationServiceChannel, CreateSubDatabaseResponse>
                (svc => svc.CreateSubDatabase(oRequest));
        }

        /// <summary>
        /// Delete specific database
        /// </summary>
        /// <param name="oInfo">DB that is to be deleted</param>
        /// <returns>Whether the db was successfully deleted.</returns>
        public bool DeleteDatabase(DatabaseInfo oInfo)
        {
            m_bDbCacheStale = true;

            var oRequest = InitNavRequest(new DeleteDatabaseRequest
            {
                DatabaseId = oInfo.Id
            });

            var response = UseService<INavigationServiceChannel, DeleteDatabaseResponse>
                (svc => svc.DeleteDatabase(oRequest));

            return response != null && response.Success;
        }

        public bool UpdateDatabase(Guid oDatabaseID, string sNewName, string sDescription)
        {
            m_bDbCacheStale = true;

            var oRequest = InitNavRequest(new UpdateDatabaseRequest
                                              {
                                                  DatabaseId = oDatabaseID,
                                                  DatabaseName = sNewName,
                                                  Description = sDescription
                                              });

            UpdateDatabaseResponse response = UseService<INavigationServiceChannel, UpdateDatabaseResponse>
                (svc => svc.UpdateDatabase(oRequest));

            return response != null &&  response.Success;
        }

        /// <summary>
        /// Fetch all databases viewable by this user.
        /// </summary>
        /// <returns></returns>
        public DatabaseInfo[] GetDatabases(out bool bIsNewData)
        {
            bIsNewData = m_bDbCacheStale;
            if (!m_bDbCacheStale)
            {
                return m_aoDownloadDbInfo as DatabaseInfo[];
            }

            var oRequest = InitNavRequest(new GetDatabasesRequest());

            var response = UseService<INavigationServiceChannel, GetDatabasesResponse>
                (svc => svc.GetDatabases(oRequest));

            if (response == null || !response.Success)
            {
                return null;
            }

            var aoNewInfo = response.Databases;

            Array.Sort(aoNewInfo, new DbInfoComparer());
            m_aoDownloadDbInfo = m_aoUploadDbInfo = aoNewInfo;
            m_bDbCacheStale = false;
            return aoNewInfo as DatabaseInfo[];
        }

        protected override string GetDatabaseName(object oDBInfo)
        {
            return null;
        }

        public override string SelectedDatabaseName
        {
            get
            {
                return null;
            }
        }

        //================================================================================================================================
        #region User and database admin interfaces
        /// <summary>
        /// Handle a request to create a user
        /// </summary>
        /// <param name="oInfo">Info about who to create</param>
        /// <param name="sPassword">Password in clear text; it is hashed before sending</param>
        /// <returns></returns>
        public CreateUserResponse CreateUser(UserInfo oInfo, string sPassword)
        {
            var oRequest = InitNavRequest(new CreateUserRequest
                                              {
                                                  Password = HashHelper.GetHashAsString(sPassword),
                                                  UserInfo = oInfo
                                              });
            return UseService<INavigationServiceChannel, CreateUserResponse>(svc => svc.CreateUser(oRequest));
        }

        /// <summary>
        /// Handle a request to delete a user
        /// </summary>
        /// <param name="oUserID">User ID to delete</param>
        /// <returns></returns>
        public bool DeleteUser(Guid oUserID)
        {
            var oRequest = InitNavRequest(new DeleteUserRequest
                                              {
                                                  DeleteUserId = oUserID
                                              });

            var response = UseService<INavigationServiceChannel, DeleteUserResponse>
                (svc => svc.DeleteUser(oRequest));

            return response != null && response.Success;
        }

        /// <summary>
        /// Handle a request to update a user
        /// </summary>
        /// <param name="oInfo">Info about who to update</param>
        /// <param name="sPassword">Password in clear text; it is hashed before sending</param>
        /// <returns></returns>
        public UpdateUserResponse UpdateUser(UserInfo oInfo, string sPassword)
        {
            var oRequest = InitNavRequest(new UpdateUserRequest
            {
                Password = HashHelper.GetHashAsString(sPassword),
                UserInfo = oInfo
            });
            return UseService<INavigationServiceChannel, UpdateUserResponse>(svc => svc.UpdateUser(oRequest));
        }

        /// <summary>
        /// Fetch the list of users with privs on a database
        /// </summary>
        /// <param name="oDatabaseID"></param>
        /// <returns></returns>
        public GetUsersInDbResponse GetUsersInDatabase(Guid oDatabaseID)
        {
            var oRequest = InitNavRequest(new GetUsersInDbRequest
            {
                DatabaseId = oDatabaseID
            });

            return UseService<INavigationServiceChannel, GetUsersInDbResponse>
                (svc => svc.GetUsersInDb(oRequest));
        }

        /// <summary>
        /// Give a user access to a database
        /// </summary>
        /// <param name="oUserInfo">User to add</param>
        /// <param name="oDatabaseID">Database that user should have access to</param>
        /// <returns></returns>
        public AddUserToDbResponse AddUserToDatabase(UserInfo oUserInfo, Guid oDatabaseID)
        {
            var oRequest = InitNavRequest(new AddUserToDbRequest
            {
                AddUserId = oUserInfo.UserId,
                DatabaseId = oDatabaseID,
                UserSid = oUserInfo.UserSid,
                UserTypeCode = oUserInfo.UserType
            });

            return UseService<INavigationServiceChannel, AddUserToDbResponse>
                (svc => svc.AddUserToDb(oRequest));
        }

        /// <summary>
        /// Revoke a given users access from a database
        /// </summary>
        /// <param name="oUserID">User to remove</param>
        /// <param name="oDatabaseID">Database to remove them from</param>
        /// <returns></returns>
        public DeleteUserFromDbResponse DeleteUserFromDatabase(Guid oUserID, Guid oDatabaseID)
        {
            var oRequest = InitNavRequest(new DeleteUserFromDbRequest
            {
                DeleteUserId = oUserID,
                DatabaseId = oDatabaseID
            });

            return UseService<INavigationServiceChannel, DeleteUserFromDbResponse>
                (svc => svc.DeleteUserFromDb(oRequest));
        }

        /// <summary>
        /// Handle a request to update a user's permissions
        /// </summary>
        /// <param name="oUserID">User to update</param>
        /// <param name="oDatabaseID">Database with permissions to change</param>
        /// <param name="oPermission">Permissions structure with privilege bits</param>
        /// <returns></returns>
        public bool UpdatePermissions(Guid oUserID, Guid oDatabaseID, PermissionInfo oPermission)
        {
            var oRequest = InitNavRequest(new UpdatePermissionsRequest
                                              {
                                                  DatabaseId = oDatabaseID,
                                                  UpdateUserId = oUserID,
                                                  Permissions = oPermission
                                              });

            var response = UseService<INavigationServiceChannel, UpdatePermissionsResponse>
                (svc => svc.UpdatePermissions(oRequest));
            return response != null && response.Success;
        }

        /// <summary>
        /// Fetch all defined users in the system
        /// </summary>
        /// <returns></returns>
        public GetAllUsersResponse GetAllUsers()
        {
            var oRequest = InitNavRequest(new GetAllUsersRequest());

            return UseService<INavigationServiceChannel, GetAllUsersResponse>
                (svc => svc.GetAllUsers(oRequest));
        }

        /// <summary>
        /// Fetch all users in the system
        /// </summary>
        /// <returns></returns>
        public GetAllDefinedUsersResponse GetAllDefinedUsers()
        {
            var oRequest = InitNavRequest(new GetAllDefinedUsersRequest());

            return UseService<INavigationServiceChannel, GetAllDefinedUsersResponse>
                (svc => svc.GetAllDefinedUsers(oRequest));
        }

        /// <summary>
        /// Fetch all PS attributes and populate the session preferences.  Also, determine whether
        /// the server has metadata it's more interested in.
        /// </summary>
        /// <returns></returns>
        public bool FetchF6Metadata()
        {
            var oRequest = InitNavRequest(new GetMetadataRequest());
            var response = UseService<INavigationServiceChannel, GetMetadataResponse>
                (svc => svc.GetMetadata(oRequest));

            if (!response.Success)
            {
                return false;
            }

            F6Metadata = F6Metadata.Create(response.MetadataXml, false);
            var federatedMd = ProtSuite.SessionF6Preferences.F6Metadata.SerializeToString();

            m_oMetadataDbId = response.MetadataDatabaseId;

            if (F6Metadata == null || F6Metadata.PickLists.Count < 1)
            {
                F6Metadata = new F6Metadata();
                SaveF6Metadata();
            }

            if (F6Metadata.Heal())
            {
                SaveF6Metadata();
            }

            ProtSuite.SessionF6Preferences.F6Metadata.MergeFromAdmin(F6Metadata);

            if (ProtSuite.SessionF6Preferences.F6Metadata.SerializeToString() != federatedMd)
            {
                ProtSuite.SessionF6Preferences.SaveMetadata();
                if (PSDispatcher != null)
                {
                    PSDispatcher.OnPreferencesChanged(new PreferencesChangedEventArgs(EPreferenceHint.ClassRedifinedViaAdmin, F6Metadata, F6Metadata));
                }
            }
            return true;
        }

        /// <summary>
        /// Send changes to metadata back to the central repository
        /// </summary>
        /// <returns></returns>
        public bool SaveF6Metadata()
        {
            var oRequest = InitNavRequest(new SaveMetadataRequest());
            oRequest.MetadataXml = F6Metadata.SerializeToString();
            oRequest.DatabaseId = m_oMetadataDbId;

            var response = UseService<INavigationServiceChannel, SaveMetadataResponse>
                (svc => svc.SaveMetadata(oRequest));
            
            ProtSuite.SessionF6Preferences.F6Metadata.MergeFromAdmin(F6Metadata);

            if (PSDispatcher != null)
            {
                PSDispatcher.OnPreferencesChanged(new PreferencesChangedEventArgs(EPreferenceHint.ClassRedifinedViaAdmin, F6Metadata,
                    F6Metadata));
            }
            return response.Success;
        }

        /// <summary>
        /// Fetch info about server resident instruments
        /// </summary>
        /// <returns></returns>
        public ProtectionWeb.Device.InstrumentInfo[] FetchInstrumentData()
        {
            var oRequest = InitRequest(new GetTestInstrumentInfoRequest());

            var response = UseService<IDeviceServiceChannel, GetTestInstrumentInfoResponse>
                (svc => svc.GetTestInstrumentInfo(oRequest));

            if (response == null || !response.Success)
            {
                return null;
            }

            return response.InstrumentInfoList;
        }

        /// <summary>
        /// Modify info about an instrument
        /// </summary>
        /// <param name="ii"></param>
        /// <returns></returns>
        public ModifyInstrumentResponse ModifyInstrument(ProtectionWeb.Navigation.InstrumentInfo ii)
        {
            var oRequest = InitNavRequest(new ModifyInstrumentRequest { InstrumentInfo = ii });

            return UseService<INavigationServiceChannel, ModifyInstrumentResponse>
                (svc => svc.ModifyInstrument(oRequest));
        }

        /// <summary>
        /// Fetch a list of all devices that need to be retest in a selected time range.
        /// </summary>
        /// <param name="oDbInfo">The selected database.</param>
        /// <param name="dtStartDate">Start date of filter. Will cause unconfigured devices to not show up.</param>
        /// <param name="dtEndDate">Cutoff date of filter. Will cause unconfigured devices to not show up.</param>
        /// <param name="bIncludeSubfolders">Whether to include subdatabases.</param>
        /// <returns></returns>
        public GetTestScheduleResponse GetRetestData(DatabaseInfo oDbInfo, DateTime dtStartDate, DateTime dtEndDate, bool bIncludeSubfolders)
        {
            var oRequest = InitNavRequest(new GetTestScheduleRequest());
            oRequest.DatabaseId = oDbInfo.Id;
            oRequest.StartDate = dtStartDate;
            oRequest.CutoffDate = dtEndDate;
            oRequest.IncludeSubDatabases = bIncludeSubfolders;

            return UseService<INavigationServiceChannel, GetTestScheduleResponse>
                (svc => svc.GetTestSchedule(oRequest));
        }
        #endregion

        //================================================================================================================================
        #region Notification interface
        /// <summary>
        /// Fetch up to date notifications.
        /// </summary>
        public void RefreshNotifications()
        {
            NotificationsSent = GetNotifications(true);
            NotificationsRcvd = GetNotifications(false);

            if(PSDispatcher != null)
            {
                PSDispatcher.PSMainForm.NotificationVisible = TestForActiveNotifications();
            }
        }

        /// <summary>
        /// Fetch notifications via the web service
        /// </summary>
        /// <param name="bSent">Whether we want sent or received ones.</param>
        /// <returns>received notifications.</returns>
        public NotificationInfo[] GetNotifications(bool bSent)
        {
            var oRequest = new GetNotificationsRequest
            {
                SessionToken = m_abSessionToken, 
                UserId = CurrentUserId, 
                Sent = bSent
            };

            var response = UseService<INotificationServiceChannel, GetNotificationsResponse>
                (svc => svc.GetNotifications(oRequest));

            if (response != null && response.Success)
            {
                return response.Notifications;
            }

            return null;
        }

        /// <summary>
        /// Develop and send a request to the server for a new notification
        /// </summary>
        /// <param name="cRecipients">Destinations, with each being a user name  in the system</param>
        /// <param name="sMsg">Info that you can in the first few bytes of the other persons notification popup</param>
        /// <param name="bHasCompletion">Whetehr this message has a completion time specified by the user</param>
        /// <param name="dtCompleteBy">The date\time by which the user needs to complete the task</param>
        /// <returns></returns>
        public SendNotificationResponse SendNotification(List<Recipient> cRecipients, string sMsg, bool bHasCompletion, DateTime dtCompleteBy)
        {
            var oRequest = new SendNotificationRequest
            {
                SessionToken = m_abSessionToken,
                UserId = CurrentUserId,
                Recipients = cRecipients.ToArray(),
                Message = sMsg,
                CompleteByDate = bHasCompletion ? dtCompleteBy : (DateTime?) null
            };
            return UseService<INotificationServiceChannel, SendNotificationResponse>
                (svc => svc.SendNotification(oRequest));
        }

        /// <summary>
        /// Update a notification. THis lets the recipient set completion percentages
        /// </summary>
        /// <param name="oRecipientID"></param>
        /// <param name="sStatus"></param>
        /// <param name="dtCompletedDate"></param>
        /// <returns></returns>
        public bool UpdateNotification(Guid oRecipientID, string sStatus, DateTime? dtCompletedDate)
        {
            var oRequest = new UpdateNotificationRequest
            {
                SessionToken = m_abSessionToken, 
                UserId = CurrentUserId, 
                CompletedDate = dtCompletedDate, 
                Status = sStatus, 
                RecipientId = oRecipientID
            };

            var response = UseService<INotificationServiceChannel, UpdateNotificationResponse>
                (svc => svc.UpdateNotification(oRequest));

            return response != null && response.Success;
        }

        /// <summary>
        /// Fetch a list of users that we're allowed to send notifications to
        /// </summary>
        /// <returns></returns>
        public GetAddressBookUsersResponse GetAddressBookUsers()
        {
            var oRequest = new GetAddressBookUsersRequest
            {
                SessionToken = m_abSessionToken, 
                UserId = CurrentUserId
            };

            return UseService<INotificationServiceChannel, GetAddressBookUsersResponse>
                (svc => svc.GetAddressBookUsers(oRequest));
        }

        /// <summary>
        /// Add a document to a notification
        /// </summary>
        /// <param name="oNotificationID">Who to send the attachment to.</param>
        /// <param name="sFilePath">Path to document on the file system</param>
        /// <returns></returns>
        public bool AttachDocToNotification(Guid oNotificationID, string sFilePath)
        {
            var oRequest = new AttachDocumentToNotificationRequest
            {
                SessionToken = m_abSessionToken, 
                UserId = CurrentUserId, 
                Filename = Path.GetFileName(sFilePath), 
                Attachment = File.ReadAllBytes(sFilePath), 
                NotificationId = oNotificationID
            };

            var response = UseService<INotificationServiceChannel, AttachDocumentToNotificationResponse>
                (svc => svc.AttachDocumentToNotification(oRequest));

            return response != null && response.Success;
        }

        /// <summary>
        /// Fetch notification attachments from the server to the PS client.
        /// </summary>
        /// <param name="oAttachmentID">ID of the attachment we want.</param>
        /// <returns></returns>
        public GetAttachmentResponse GetAttachment(Guid oAttachmentID)
        {
            var oRequest = new GetAttachmentRequest
            {
                SessionToken = m_abSessionToken, 
                UserId = CurrentUserId, 
                AttachmentId = oAttachmentID
            };

            return UseService<INotificationServiceChannel, GetAttachmentResponse>
                (svc => svc.GetAttachment(oRequest));
        }
        #endregion

        //================================================================================================================================
        #region Device service interface
        public override List<IFileDescriptor> GetFiles(object oDatabase)
        {
            throw new NotImplementedException("PS: Use GetDownloadFiles method");
        }

        public List<IFileDescriptor> FindDevices(string sName, string sLocation, bool bIncludeTestPlanInfo, bool bIncludeSubDatabases)
        {
            if(!HasDownloadDB)
            {
                return null;
            }

            var oRequest = InitNavRequest(new FindDeviceRequest
                {
                    DatabaseId = ((DatabaseInfo)SelectedDownloadDB).Id,
                    Name = sName,
                    Location = sLocation,
                    IncludeTestPlanInfo = bIncludeTestPlanInfo,
                    IncludeSubDatabases = bIncludeSubDatabases
                });

            var response = UseService<INavigationServiceChannel, FindDeviceResponse>
                (svc => svc.FindDevice(oRequest));

            if (response == null || !response.Success)
            {
                return null;
            }

            var aoDeviceInfo = response.DevicesFound;
            return MakeDescriptorList(aoDeviceInfo);
        }

        public List<IFileDescriptor> GetDownloadFiles(bool bIncludeTestPlanInfo, bool bIncludeSubDatabases)
        {
            return FindDevices("", "", bIncludeTestPlanInfo, bIncludeSubDatabases);
        }

        private List<IFileDescriptor> MakeDescriptorList(DeviceInfo[] aoDeviceInfo)
        {
            var file_descriptor_list = new List<IFileDescriptor>();

            if (aoDeviceInfo != null)
            {
                foreach (var info in aoDeviceInfo)
                {
                    if (!ProtSuite.IsBelravelElectricianProduct && !ProtSuite.IsBelravelFieldTestProduct
                        || (ProtSuite.IsBelravelElectricianProduct && info.DeviceType == "Battery")
                        || (ProtSuite.IsBelravelFieldTestProduct && info.DeviceType != "Battery"))
                    {
                        file_descriptor_list.Add(new ProtectionWebDeviceDescriptor(info));
                    }
                }
            }

            return file_descriptor_list;
        }

        public Relay DownloadPackage(ProtectionWebDeviceDescriptor oDescriptor)
        {
            using (new NoSynchronizationContextScope())
            using (var deviceService = new DeviceServiceClient(GetEndPointName(false)))
            {
                try
                {
                    ResultInfoValue.SuppressEvaluationOfUnratedResult = true;
                    deviceService.Endpoint.Address = MakeAddress("DeviceService", null);

                    var oRequest = new GetPsxRequest
                    {
                        SessionToken = m_abSessionToken,
                        UserId = CurrentUserId,
                        DatabaseId = oDescriptor.DatabaseID,
                        DeviceId = oDescriptor.DeviceID
                    };

                    var response = deviceService.GetPsx(oRequest);

                    if(response.Success)
                    {
                        return RelayIOHelper.OpenRelayFile(new MemoryStream(response.File));
                    }
                }
                catch (Exception E)
                {
                    HandleWebException(deviceService.InnerChannel, E);
                }
                finally
                {
                    ResultInfoValue.SuppressEvaluationOfUnratedResult = false;
                }
            }

            return null;
        }

        /// <summary>
        /// Push a package back to the server
        /// </summary>
        /// <param name="oDatabaseID">The database ID to upload to - Provide Guid.Empty to use the selected upload database</param>
        /// <param name="sPath">File location</param>
        /// <param name="sDbRelativeSubPath">Path from the root database where this relay should be placed</param>
        /// <param name="sComments">Comments to record in the history that this action happended.</param>
        /// <param name="eConflict">Whether to overwrite existing files with the same name or abort if we dup a file.</param>
        /// <returns></returns>
        public SavePsxResponse UploadPackage(Guid oDatabaseID, string sPath, string sDbRelativeSubPath, string sComments, EConcurrencyStrategy eConflict)
        {
            var fileData = File.ReadAllBytes(sPath);

            var fileCatalog = PackagingHelper.GetCatalog(new MemoryStream(fileData), sPath);
            var fileNameplate = new RelayNameplateAdapter(fileCatalog.RelayDescriptor.Nameplate);

            var relayName = Path.GetFileNameWithoutExtension(sPath);
            var relay = PackagingHelper.GetRelay(sPath, false);
            var scriptReferences = relay.ScriptReferences;
            if(fileNameplate == null || String.IsNullOrWhiteSpace(fileNameplate.Name) || PSDispatcher.IsDefaultRelayName(fileNameplate.Name))
            {
                var oldNameplate = relay.OldNameplates.Relay;
                if (String.IsNullOrWhiteSpace(oldNameplate.Name) || PSDispatcher.IsDefaultRelayName(oldNameplate.Name))
                {
                    oldNameplate.Name = relayName;
                    PackagingHelper.UpdateRelay(relay, fileCatalog, sPath);
                    fileData = File.ReadAllBytes(sPath);
                }
            }

            using (new NoSynchronizationContextScope())
            using (var deviceService = new DeviceServiceClient(GetEndPointName(false)))
            {
                try
                {
                    deviceService.Endpoint.Address = MakeAddress("DeviceService", null);

                    var oRequest = new SavePsxRequest
                    {
                        SessionToken = m_abSessionToken,
                        UserId = CurrentUserId,
                        DatabaseId = oDatabaseID == Guid.Empty ? ((DatabaseInfo)m_oSelectedUploadDB).Id : oDatabaseID,
                        File = fileData,
                        DatabaseRelativePath = sDbRelativeSubPath,
                        ConcurrencyStrategy = eConflict,
                        ReturnPsxIfModified = true,
                        Comment = sComments,
                        UploadText = SR.SavePsxUploadText,
                        DefaultRegulatoryCategoryCode = ProtSuite.SessionF6Preferences.DefaultTBMCategoryCode,
                        AdminDbId = Guid.Empty,
                        IsComplete = false
                    };

                    var response = MonitoredWebMethod(deviceService, svc => svc.SavePsx(oRequest), svc => svc.InnerChannel);
                    if(response != null && response.Success)
                    {
                        m_bDbCacheStale = true;
                        UploadScriptReferences(scriptReferences);
                    }
                    return response;
                }
                catch (Exception E)
                {
                    HandleWebException(deviceService.InnerChannel, E);
                }
            }

            return null;
        }

        public bool DeleteDevice(ProtectionWebDeviceDescriptor oDescriptor)
        {
            var oRequest = InitRequest(new DeleteDeviceRequest
            {
                DatabaseId = oDescriptor.DatabaseID,
                DeviceId = oDescriptor.DeviceID
            });

            var response = UseService<IDeviceServiceChannel, DeleteDeviceResponse>
                (svc => svc.DeleteDevice(oRequest));
            var success = response != null && response.Success;
            if (success)
            {
                m_bDbCacheStale = true;
            }
            return success;
        }

        public ChangeDeviceColumnResponse PWebBulkEdit( PWebFileInfo[] aoFileInfos, string picklistCode, string picklistName, string sNewValue)
        {
            var oRequest = InitRequest(new ChangeDeviceColumnRequest
                       {
                           PWebFileInfos = aoFileInfos,
                           PickListCode = picklistCode,
                           Name = picklistName,
                           NewValue = sNewValue
                       });

            return UseService<IDeviceServiceChannel, ChangeDeviceColumnResponse>
                (svc => svc.ChangeDeviceColumn(oRequest));
        }

        /// <summary>
        /// Issue requests to the web server.
        /// </summary>
        /// <param name="aoDescriptor">The files or databases selected.</param>
        /// <param name="oTargetDatabaseID">The DB to move it to</param>
        /// <returns>A bool array indicating success of each move opreation.</returns>
        public bool[] MoveDevicesToDatabase(ProtectionWebDeviceDescriptor[] aoDescriptor, Guid oTargetDatabaseID)
        {
            var aoSuccess = new bool[aoDescriptor.Length];

            if (IsConnected)
            {
                m_bDbCacheStale = true;

                using (new NoSynchronizationContextScope())
                using (var deviceService = new DeviceServiceClient(GetEndPointName(false)))
                {
                    try
                    {
                        deviceService.Endpoint.Address = MakeAddress("DeviceService", null);

                        var oRequest = new MoveDeviceToDatabaseRequest
                        {
                            SessionToken = m_abSessionToken, 
                            UserId = CurrentUserId, 
                            TargetDatabaseId = oTargetDatabaseID
                        };

                        for (var i = 0; i < aoDescriptor.Length; i++)
                        {
                            try
                            {
                                oRequest.DatabaseId = aoDescriptor[i].DatabaseID;
                                oRequest.DeviceId = aoDescriptor[i].DeviceID;

                                var response = deviceService.MoveDeviceToDatabase(oRequest);

                                aoSuccess[i] = response.Success;
                            }
                            catch (Exception Ef)
                            {
                                HandleWebException(deviceService.InnerChannel, Ef);
                                aoSuccess[i] = false;
                            }
                        }
                    }
                    catch (Exception E)
                    {
                        HandleWebException(deviceService.InnerChannel, E);
                    }
                }
            }

            return aoSuccess;
        }

        /// <summary>
        /// Go to the server and find all archive versions of the given PSX file
        /// </summary>
        /// <param name="oDeviceId">Device ID of the current version of the device.</param>
        /// <returns>Null if we cant connect to the service.</returns>
        public ArchiveDeviceInfo[] GetArchiveVersions(Guid oDeviceId)
        {
            var oRequest = InitNavRequest(new GetArchiveDeviceListRequest { DeviceID = oDeviceId });

            var response = UseService<INavigationServiceChannel, GetArchiveDeviceListResponse>
                (svc => svc.GetArchiveDeviceList(oRequest));

            if (response == null || !response.Success)
            {
                return null;
            }

            return response.ArchiveDevicesFound;
        }

        /// <summary>
        /// Given an archive DB device ID, download it and return it as a stream.
        /// </summary>
        /// <param name="oDeviceVersionId">The device who's archive version we want. THis is not the device id.</param>
        /// <param name="oDbId">The DB the archive device is in. Not the DB the device is in.</param>
        /// <returns></returns>
        public MemoryStream DownloadArchivePackage(Guid oDeviceVersionId, Guid oDbId)
        {
            var oRequest = InitRequest(new GetArchivePsxRequest { DeviceVersionId = oDeviceVersionId, DatabaseId = oDbId });

            var response = UseService<IDeviceServiceChannel, GetArchivePsxResponse>
                (svc => svc.GetArchivePsx(oRequest));

            if (response == null || !response.Success)
            {
                return null;
            }

            return new MemoryStream(response.File);
        }

        /// <summary>
        /// Fetch history info from the server. 
        /// </summary>
        /// <returns></returns>
        public HistoryInfo[] GetHistoryInformation()
        {
            var oRequest = InitNavRequest(new GetUploadDownloadHistoryRequest());
            oRequest.DatabaseId = Guid.Empty; // This provides all of the records the current user has had access to. Admin == all
            oRequest.AdminDbId = Guid.Empty; // Don't include the admin database.
            var response = UseService<INavigationServiceChannel, GetUploadDownloadHistoryResponse>
                (svc => svc.GetUploadDownloadHistory(oRequest));

            if (!response.Success)
            {
                return null;
            }
            return response.HistoryInfoList;
        }

        /// <summary>
        /// Fetch a list of all active work orders that the current user may view\edit
        /// </summary>
        /// <param name="bOnlyActive">Whether to filter down to only active work orders. Uncheck to get complete, canceled, & active work orders..</param>
        /// <returns></returns>
        public List<WorkOrderInfo> GetWorkorders(bool bOnlyActive)
        {
            var oRequest = InitNavRequest(new GetWorkOrdersRequest
                    {
                        IsAdminRequest = true,
                        FilterByStatus = bOnlyActive,
                        WorkOrderStatus = EWorkOrderStatus.Active,
                        DatabaseId = Guid.Empty
                    });

            var response = UseService<INavigationServiceChannel, GetWorkOrdersResponse>
                (svc => svc.GetWorkOrders(oRequest));

            if (response == null || !response.Success)
            {
                return null;
            }

            var arrWorkOrders = new List<WorkOrderInfo>();
            arrWorkOrders.AddRange(response.WorkOrders);
            return arrWorkOrders;
        }

        /// <summary>
        /// Fetch info for a given work order
        /// </summary>
        /// <param name="oWorkOrderID">The work order to get the info about.</param>
        /// <returns></returns>
        public WorkOrderInfo GetWorkOrderInfo(Guid oWorkOrderID)
        {
            var oRequest = InitNavRequest(new GetWorkOrderRequest
                    {
                        WorkOrderId = oWorkOrderID,
                        DatabaseId = Guid.Empty
                    });

            var response = UseService<INavigationServiceChannel, GetWorkOrderResponse>
                (svc => svc.GetWorkOrder(oRequest));

            return (response != null && response.Success) ? response.WorkOrder : null;
        }

        /// <summary>
        /// Create a new work order.
        /// </summary>
        /// <param name="sNumber">The required number of the work order.</param>
        /// <param name="dtDue">The scheduled date for the work order.</param>
        /// <param name="oAssignTo">The id of the user to assign the work order to.</param>
        /// <param name="sReasonCode">The free form reason code.</param>
        /// <param name="sDescription">The description of the reason code.</param>
        /// <param name="sComments">Free form text of related comments for the work order.</param>
        /// <param name="bNotify">Whether to send a notification when the work order has been created.</param>
        /// <returns></returns>
        public WorkOrderCreateInfo CreateWorkOrder(string sNumber, DateTime dtDue, Guid oAssignTo, string sReasonCode, string sDescription, string sComments, bool bNotify)
        {
            var oRequest = InitNavRequest(new AddWorkOrderRequest
            {
                DatabaseId = Guid.Empty,
                WorkOrderNumber = sNumber,
                CreatedDate = DateTime.UtcNow,
                CompletedDate = null,
                DueDate = dtDue,
                AssignedTo = oAssignTo,
                Description = sDescription,
                Comments = sComments,
                WorkOrderStatus = EWorkOrderStatus.Active,
                ReasonCode = sReasonCode,
                CreateNotification = bNotify,
                NotificationSourceDescription = SR.WorkOrderNotificationSource,
                ObjectData = String.Empty
            });

            var response = UseService<INavigationServiceChannel, AddWorkOrderResponse>
                (svc => svc.AddWorkOrder(oRequest));

            return (response != null && response.Success) ? response.WorkOrderStatus : null;
        }

        /// <summary>
        /// Tell the server to update a work order.
        /// </summary>
        /// <param name="oInfo">The workorder that has been modified.</param>
        /// <returns></returns>
        public bool UpdateWorkOrder(WorkOrderInfo oInfo)
        {
            var oRequest = InitNavRequest(new UpdateWorkOrderRequest
            {
                DatabaseId = Guid.Empty,
                WorkOrderId = oInfo.WorkOrderId,
                Description = oInfo.Description,
                Comments = oInfo.Comments,
                WorkOrderStatus = oInfo.WorkOrderStatus,
                ReasonCode = oInfo.ReasonCode,
                DueDate = oInfo.DueDate,
                AssignedTo = oInfo.AssignedTo,
                ObjectData = String.Empty
            });

            if(oInfo.WorkOrderStatus == EWorkOrderStatus.Completed)
            {
                if(!oInfo.CompletedDate.HasValue)
                {
                    oInfo.CompletedDate = DateTime.Today;
                }
            }

            var response = UseService<INavigationServiceChannel, UpdateWorkOrderResponse>
                (svc => svc.UpdateWorkOrder(oRequest));

            return (response != null && response.Success);
        }

        /// <summary>
        /// Fetch all assets associated with a work order
        /// </summary>
        /// <param name="oWorkOrderId">The ID of the current workorder </param>
        /// <returns>A list of all the assets related to the current workorder </returns>
        public DeviceInfo[] GetWorkOrderDevices(Guid oWorkOrderId)
        {
            var oRequest = InitNavRequest(new GetWorkOrderDevicesRequest {WorkOrderId = oWorkOrderId});

            var response = UseService<INavigationServiceChannel, GetWorkOrderDevicesResponse>
                (svc => svc.GetWorkOrderDevices(oRequest));

            return (response != null && response.Success) ? response.Devices : null;
        }

        /// <summary>
        /// Fetch all assets associated with a work order along with their work order status information.
        /// </summary>
        /// <param name="oWorkOrderId">The ID of the current workorder </param>
        /// <returns>A list of all the assets related to the current workorder along with their related status information </returns>
        public DeviceWorkOrderStatus[] GetWorkOrderDevicesStatus(Guid oWorkOrderId)
        {
            var oRequest = InitNavRequest(new GetWorkOrderDevicesRequest { WorkOrderId = oWorkOrderId });

            var response = UseService<INavigationServiceChannel, GetWorkOrderDevicesExtendedResponse>
                (svc => svc.GetWorkOrderDevicesStatus(oRequest));

            return (response != null && response.Success) ? response.Devices : null;
        }

        /// <summary>
        /// Fetch all the work order items associated with a given work order
        /// </summary>
        /// <param name="oWorkOrderId">The ID of the current workorder</param>
        /// <returns>A list of all teh work order items associated with the current workorder</returns>
        public WorkOrderItemInfo[] GetWorkOrderItems(Guid oWorkOrderId)
        {
            var oRequest = InitNavRequest(new GetWorkOrderItemsRequest
            {
                WorkOrderId = oWorkOrderId
            });

            var response = UseService<INavigationServiceChannel, GetWorkOrderItemsResponse>
                (svc => svc.GetWorkOrderItems(oRequest));

            return (response != null && response.Success) ? response.WorkOrderItems : null;
        }

        /// <summary>
        /// Delete an item from a workorder
        /// </summary>
        /// <param name="oInfo">The current workorder item to be deleted</param>
        /// <param name="oItemInfo">The relay to be deleted </param>
        /// <returns>Success</returns>
        public bool DeleteWorkOrderItem(WorkOrderInfo oInfo, WorkOrderItemInfo oItemInfo)
        {
            var oRequest = InitNavRequest(new DeleteWorkOrderItemRequest
            {
                WorkOrderId = oInfo.WorkOrderId,
                PsxTestPlanId = oItemInfo.PsxTestPlanId,
                DeviceId = oItemInfo.DeviceId
            });

            var response = UseService<INavigationServiceChannel, DeleteWorkOrderItemResponse>
                (svc => svc.DeleteWorkOrderItem(oRequest));

            return response != null && response.Success;
        }

        /// <summary>
        /// Update a workorder analysis item (DONE\ ETC)
        /// </summary>
        /// <param name="oItemInfo">The item\ asset to update.</param>
        /// <returns></returns>
        public bool UpdateWorkOrderItem(WorkOrderItemInfo oItemInfo)
        {
            var oRequest = InitNavRequest(new UpdateWorkOrderItemRequest
            {
                WorkOrderItemId = oItemInfo.ItemId,
                Comments = oItemInfo.Comments,
                WorkOrderItemStatus = oItemInfo.WorkOrderItemStatus
            });

            var response = UseService<INavigationServiceChannel, UpdateWorkOrderItemResponse>
                (svc => svc.UpdateWorkOrderItem(oRequest));

            return response != null && response.Success;
        }

        /// <summary>
        /// Update the Device\Test Plan WO Anlysis items. This will cleanly add and\ or remove as necessary.
        /// </summary>
        /// <param name="oWorkOrderId">The ID of the selected workorder</param>
        /// <param name="cOldWoTestPlans">The old list of devices\ test plans.</param>
        /// <param name="cNewWoTestPlans">The new list to store.</param>
        public void UpdateWorkOrderTestPlans(Guid oWorkOrderId, List<WoTestPlanSelection> cOldWoTestPlans, List<WoTestPlanSelection> cNewWoTestPlans)
        {
            using (new NoSynchronizationContextScope())
            using (var nc = new NavigationServiceClient(GetEndPointName(false)))
            {
                //Initialize local vars
                nc.Endpoint.Address = MakeAddress("NavigationService", null);

                var addRequest = new AddWorkOrderItemRequest
                                     {
                                         SessionToken = m_abSessionToken,
                                         UserId = CurrentUserId,
                                         WorkOrderId = oWorkOrderId
                                     };

                var delRequest = new DeleteWorkOrderItemRequest
                                     {
                                         SessionToken = m_abSessionToken,
                                         UserId = CurrentUserId,
                                         WorkOrderId = oWorkOrderId
                                     };


                // Find the old test plans to remove from the WR
                foreach (var oWoTestPlanSelection in cOldWoTestPlans)
                {
                    if (!cNewWoTestPlans.Contains(oWoTestPlanSelection))
                    {
                        delRequest.DeviceId = oWoTestPlanSelection.RelayId;
                        delRequest.PsxTestPlanId = oWoTestPlanSelection.PsxTestPlanId;
                        nc.DeleteWorkOrderItem(delRequest);
                    }
                }

                // Find the new test plans to add to the WR
                foreach (var oWoTestPlanSelection in cNewWoTestPlans)
                {
                    if (!cOldWoTestPlans.Contains(oWoTestPlanSelection))
                    {
                        addRequest.DeviceId = oWoTestPlanSelection.RelayId;
                        addRequest.PsxTestPlanId = oWoTestPlanSelection.PsxTestPlanId;
                        addRequest.WorkOrderItemStatus = EWorkOrderItemStatus.Created;
                        nc.AddWorkOrderItem(addRequest);
                    }
                }
            }
        }

        #endregion

        private void HandleWebException(IClientChannel oService, Exception e)
        {
            if (oService != null && oService.State == CommunicationState.Faulted)
            {
                oService.Abort();
            }

            if (e is EndpointNotFoundException || e is TimeoutException)
            {
                Reset(false);
            }

            string sError;
            if (e is TimeoutException)
            {
                sError = SR.ProtectionWeb_Timeout;
            }
            else
            {
                sError = SR.ProtectionWeb_General;
            }

            using (var owner = new Form { TopMost = true })
            {
                MessageBox.Show(owner, sError, SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            var logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
            Console.WriteLine(e.Message + e.StackTrace);
            logger.Debug(e.Message+e.StackTrace);
        }

        #region Service Factory Code
        /// <summary>
        /// Create a request with the necessary authentication info
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="oRequest"></param>
        /// <returns></returns>
        protected TRequest InitRequest<TRequest>(TRequest oRequest) where TRequest : ProtectionWeb.Device.SessionRequest
        {
            oRequest.SessionToken = m_abSessionToken;
            oRequest.UserId = CurrentUserId;
            return oRequest;
        }

        /// <summary>
        /// Create a request with the necessary authentication info
        /// </summary>
        /// <typeparam name="TRequest"></typeparam>
        /// <param name="oRequest"></param>
        /// <returns></returns>
        protected TRequest InitNavRequest<TRequest>(TRequest oRequest) where TRequest : ProtectionWeb.Navigation.SessionRequest
        {
            oRequest.SessionToken = m_abSessionToken;
            oRequest.UserId = CurrentUserId;
            return oRequest;
        }

        /// <summary>
        /// Constructs a set of service channel factory objects. These are used to invoke methods on the server.
        /// </summary>
        private void MakeFactories()
        {
            m_serviceFactorySet = new Hashtable();

            var endPointNameNonCompressed = GetEndPointName(false);
            var endPointNamePreferCompressed = GetEndPointName(m_bIsPS4Server);

            m_serviceFactorySet.Add(
                typeof(IDeviceServiceChannel),
                new ChannelFactory<IDeviceServiceChannel>(endPointNameNonCompressed, MakeAddress("DeviceService")));

            m_serviceFactorySet.Add(
                typeof(INavigationServiceChannel),
                new ChannelFactory<INavigationServiceChannel>(endPointNamePreferCompressed, MakeAddress("NavigationService", endPointNamePreferCompressed)));

            m_serviceFactorySet.Add(
                typeof(INotificationServiceChannel),
                new ChannelFactory<INotificationServiceChannel>(endPointNameNonCompressed, MakeAddress("NotificationService", null)));
        }

        private TReturn UseService<TChannel, TReturn>(Func<TChannel, TReturn> code)
            where TChannel : class, IClientChannel
            where TReturn : new()
        {
            var bAbortChannel = true;
            TChannel oService = null;

            using (new NoSynchronizationContextScope())
            try
            {
                oService = (m_serviceFactorySet[typeof(TChannel)] as ChannelFactory<TChannel>).CreateChannel();

                var response = code(oService);
                oService.Close();
                bAbortChannel = false;
                return response;
            }
            catch (Exception e)
            {
                HandleWebException(oService, e);
            }
            finally
            {
                if (bAbortChannel && oService != null)
                {
                    oService.Abort();
                }
            }

            return new TReturn();
        }

        /// <summary>
        /// Call a WCF method on a thread pool thread and wait for its answer, aborting the channel
        /// if the session is disconnected in the meantime.
        /// </summary>
        /// <typeparam name="TChannel">The method definitions of the WCF service.</typeparam>
        /// <typeparam name="TResponse">The return type of the call.</typeparam>
        /// <param name="oService">The service to operate on.</param>
        /// <param name="oMethod">A lambda expression to operate the called service.</param>
        /// <param name="oChannel">A lambda extention to return a service's inner channel. Any of the methods on the service can be used.</param>
        private TResponse MonitoredWebMethod<TChannel, TResponse>(TChannel oService, Func<TChannel, TResponse> oMethod, Func<TChannel, IClientChannel> oChannel)
            where TResponse : class
        {
            var oInfo = new MonitoredWebMethodInfo<TChannel, TResponse>
                                  {
                                      Service = oService,
                                      WebMethod = oMethod
                                  };

            ThreadPool.QueueUserWorkItem(WebMethodTarget<TChannel, TResponse>, oInfo);

            var iSleep = 1;

            do
            {
                // Let the call start.
                Thread.Sleep(iSleep);
                if(iSleep >= 5000)
                {
                    iSleep = 5000;
                }
                else
                {
                    iSleep *= 2;
                }

                // Abort if we are no longer connected
                if (!m_bIsConnected)
                {
                    oChannel(oInfo.Service).Abort();
                    return default(TResponse);
                }

                // If we had an exception, propegate it.
                if(oInfo.Exception != null)
                {
                    throw oInfo.Exception;
                }
            } while(oInfo.Response == null);

            return oInfo.Response;
        }

        private void WebMethodTarget<TChannel, TResponse>(object oState)
        {
            var oInfo = (MonitoredWebMethodInfo<TChannel, TResponse>) oState;

            try
            {
                oInfo.Response = oInfo.WebMethod(oInfo.Service);
            }
            catch (Exception e)
            {
                oInfo.Exception = e;
            }
        }
        #endregion

        private bool TestForActiveNotifications()
        {
            if (HasNotificationsRcvd)
            {
                foreach (var arrNotification in NotificationsRcvd)
                {
                    if (!arrNotification.Status.Equals("Completed", StringComparison.InvariantCultureIgnoreCase) && 
                        !arrNotification.Status.Equals("Rejected", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private EndpointAddress MakeAddress(string sService, string endPointName = null)
        {
            // if we have no endpoint configured then constructing friendly url won't be possible.
            if (String.IsNullOrEmpty(m_sServiceURLBase))
            {
                return null;
            }

            var nRoot = m_sServiceURLBase.Length;

            var sEndpoint = endPointName ?? GetEndPointName(false);
            
            string sFullPath;
            if ((m_sServiceURLBase.Length > 0) && (m_sServiceURLBase[nRoot - 1] == '~'))
            {
                sFullPath = String.Format("{0}/Obsaro.ProtectionWeb.Service/{1}/{2}", 
                                          m_sServiceURLBase.Substring(0, nRoot - 1), 
                                          sService, 
                                          sEndpoint);
            }
            else
            {
                sFullPath = String.Format("{0}/Obsaro.ProtectionWeb.Service.{1}.svc/{2}",
                                          m_sServiceURLBase, 
                                          sService, 
                                          sEndpoint);
            }
            return new EndpointAddress(sFullPath);
        }

        // These need to match the endpoints specified in the web.config for the protection web service
        private const string EndPointNameSecured = "SecuredBinding";
        private const string EndPointNameService = "ServiceBinding";
        private const string CompressionEndPointName = "compressBinding";

        private string GetEndPointName(bool useCompressedIfPossible = false)
        {
            if(!m_bSessionWindowsLogin)
            {
                return useCompressedIfPossible ? CompressionEndPointName : EndPointNameService;
            }
            return EndPointNameSecured;
        }

        private void Reset(bool bIsUserDisconnect)
        {
            NotificationsSent = NotificationsRcvd = null;
            m_aoUploadDbInfo = m_aoDownloadDbInfo = null;
            m_bDbCacheStale = true;
            CurrentUserId = Guid.Empty;
            m_bIsConnected = false;

            if(bIsUserDisconnect)
            {
                m_oSelectedUploadDB = m_oSelectedDownloadDB = null;
            }
        }

        #region ScriptDLLs
        private const string ScriptDll = "*.DLL";

        private void FetchScriptDLLs()
        {
            try
            {
                var serverDLLs = GetDLLsOnServer();
                if (serverDLLs == null || !serverDLLs.Any())
                {
                    return;
                }
                var needsDownLoad = DetermineDLLsToDownload(serverDLLs);
                DownloadDLLsFromServer(needsDownLoad);
            }
            catch (Exception e)
            {
                HandleWebException(null, e);
            }
        }

        /// <summary>
        /// Goes through a list of references and upload local ones (those we actually find locally) to the server.
        /// </summary>
        /// <param name="scriptReferences"></param>
        private void UploadScriptReferences(List<string> scriptReferences)
        {
            if (scriptReferences.Count < 1)
            {
                return;
            }
            var dllsOnServer = GetDLLsOnServer() ?? new List<ClientFileInfo>();
            var clientSide = new ClientFileInfo();

            foreach (var refName in scriptReferences)
            {
                if( ! refName.StartsWith("[GAC]"))
                {
                    var localPath = Path.Combine(FileHelper.DefaultReferencedAssembliesFolder, refName);
                    if (!File.Exists(localPath))
                    {
                        continue;
                    }
                    clientSide.FileName = refName;
                    var info = FileVersionInfo.GetVersionInfo(localPath);
                    clientSide.FileVersion = MakeVersion(info.FileVersion);
                    if (MissingOrNewer(dllsOnServer, clientSide))
                    {
                        UploadClientFile(SCRIPT_DLL_FOLDER, localPath, makeServerFilename(localPath));
                    }
                }
            }
        }

        private string makeServerFilename(string filePath)
        {
            string filename = Path.GetFileNameWithoutExtension(filePath);
            string extension = Path.GetExtension(filePath);
            string sVersion;
            try
            {
                sVersion = FileVersionInfo.GetVersionInfo(filePath).FileVersion;
            }
            catch (Exception)
            {
                sVersion = "0.0.0.0";
            }
            return String.Format("{0}_{1}{2}", filename, sVersion, extension);
        }

       /// <summary>
       ///  Call the server method that returns DLLs
       /// </summary>
       /// <returns></returns>
        private List<ClientFileInfo> GetDLLsOnServer()
        {
            var response = GetClientFileList(SCRIPT_DLL_FOLDER, ScriptDll, false);
            if (response == null || !response.Success || response.Filenames == null)
            {
                return null;
            }
            var dllsFound = new List<ClientFileInfo>();
            foreach (var file in response.Filenames)
            {
                dllsFound.Add(ClientFileInfo.FromServerFilename(file));
            }
            return dllsFound;
        }

        /// <summary>
        /// Compare what is on the client to what is on the server and compile a list of those that need downloading.
        /// </summary>
        /// <param name="dllsOnServer"></param>
        private IEnumerable<ClientFileInfo> DetermineDLLsToDownload(IEnumerable<ClientFileInfo> dllsOnServer)
        {
            // Get client list
            var localDLLs = new List<string>(Directory.GetFiles(FileHelper.DefaultReferencedAssembliesFolder));
            if(localDLLs.Count == 0)
            {
                return dllsOnServer;
            }

            var needsDownLoad = new List<ClientFileInfo>();
            var dllsOnClient = new List<ClientFileInfo>();
            foreach (var localDLL in localDLLs)
            {
                var clientSide = new ClientFileInfo();

                clientSide.FileName = Path.GetFileName(localDLL);
                var info = FileVersionInfo.GetVersionInfo(localDLL);
                clientSide.FileVersion =  MakeVersion(info.FileVersion);

                dllsOnClient.Add(clientSide);
            }

            // Compare to what is on the server an compile a list of those that are newer on the server
            // If missing on client download it
            foreach (var serverSide in dllsOnServer)
            {
                if (MissingOrOlder(dllsOnClient, serverSide))
                {
                    needsDownLoad.Add(serverSide);
                }
            }
            return needsDownLoad;
        }

        private void DownloadDLLsFromServer(IEnumerable<ClientFileInfo> dllsToDownload)
        {
            var needsDownLoad = dllsToDownload.ToList();
            if (needsDownLoad.Count < 1)
            {
                return;
            }
            using (new NoSynchronizationContextScope())
            using (var deviceService = new DeviceServiceClient(GetEndPointName(false)))
            {
                deviceService.Endpoint.Address = MakeAddress("DeviceService", null);
                var request = new DownloadFileRequest
                {
                    SessionToken = m_abSessionToken,
                    UserId = CurrentUserId
                };
                foreach (var info in needsDownLoad)
                {
                    request.Filename = info.MakeServerFilename();
                    request.RelativePath = SCRIPT_DLL_FOLDER;

                    var response = deviceService.DownloadFile(request);
                    if (response.Success)
                    {
                        if (String.IsNullOrWhiteSpace(info.FileName))
                        {
                            continue;
                        }

                        var localPath = Path.Combine(FileHelper.DefaultReferencedAssembliesFolder, info.FileName);
                        try
                        {
                            File.WriteAllBytes(localPath, response.File);
                        }
                        catch (Exception ex)
                        {
                            HandleWebException(null, ex);
                        }
                    }
                }
            }
        }

        private static Version MakeVersion(string val)
        {
            if (String.IsNullOrWhiteSpace(val))
            {
                return new Version("0.0.0.0");
            }
            try
            {
                return new Version(val);
            }
            catch (Exception)
            {
                return new Version("0.0.0.0");
            }
        }
        /// <summary>
        /// Look on the clients list of dlls to determine if serverDLL is Newer or Missing
        /// </summary>
        /// <param name="localDLLs"></param>
        /// <param name="serverDLL"></param>
        /// <returns></returns>
        private bool MissingOrOlder(IEnumerable<ClientFileInfo> localDLLs, ClientFileInfo serverDLL)
        {
           foreach (var dll in localDLLs)
            {
                if (dll.Match(serverDLL))
                {
                    return serverDLL.AmNewer(dll);
                }
            }
            return true;
        }

        /// <summary>
        /// Look on the given list of dlls to determine if the given dll is newer than its match or missing
        /// </summary>
        /// <param name="localDLLs"></param>
        /// <param name="serverDLL"></param>
        /// <returns></returns>
        private bool MissingOrNewer(IEnumerable<ClientFileInfo> localDLLs, ClientFileInfo serverDLL)
        {

            foreach (var dll in localDLLs)
            {
                if (dll.Match(serverDLL))
                {
                    return serverDLL.AmNewer(dll);
                }
            }
            return true;
        }
        #endregion

        #region firmware functions

        private const string PKG = "*.PKG";

        public GetClientFileListResponse GetFirmwareList( out List<FirmwareInfo> resultFiles)
        {
            var response = GetClientFileList(FIRMWARE_FOLDER, PKG, true);
            if(response == null || !response.Success || response.Filenames == null)
            {
                resultFiles = null;
                return response;
            }

            var serverFiles = response.Filenames;
            var files = new List<FirmwareInfo>(serverFiles.Length);

            foreach(var file in serverFiles)
            {
                files.Add(FirmwareInfo.FromServerFilename(file));
            }
            resultFiles = files;
            return response;
        }

        public UploadFileResponse UploadFirmwareFile(FirmwareInfo firmwareInfo, string filePath)
        {
            if(! File.Exists(filePath))
            {
                return new UploadFileResponse
                {
                    ErrorNumber = (int)EDeviceRequestCode.ClientFileMissing,
                    Success = false
                };
            }
            return UploadClientFile(FIRMWARE_FOLDER, filePath, firmwareInfo.MakeServerFilename());
        }
        public DownloadFileResponse DownloadFirmwareFile(FirmwareInfo firmwareInfo, string destFilePath)
        {
            var response = DownloadClientFile(FIRMWARE_FOLDER, firmwareInfo.MakeServerFilename());

            if (!response.Success)
            {
                return response;
            }

            try
            {
                File.WriteAllBytes(firmwareInfo.MakeDestFilename(destFilePath), response.File);
                Thread.Sleep(20);   // Give the file a chance to close before its version is checked.
            }
            catch (Exception e)
            {
                HandleWebException(null, e);
                return null;
            }
            return response;
        }

        public DeleteFileResponse DeleteFirmwareFile(FirmwareInfo firmwareInfo)
        {
            using (new NoSynchronizationContextScope())
            using (var deviceService = new DeviceServiceClient(GetEndPointName(false)))
            {
                try
                {
                    deviceService.Endpoint.Address = MakeAddress("DeviceService", null);

                    var oRequest = new DeleteFileRequest
                    {
                        SessionToken = m_abSessionToken,
                        UserId = CurrentUserId,
                        RelativePathAndFilename = Path.Combine(FIRMWARE_FOLDER, firmwareInfo.MakeServerFilename())
                    };
                    return deviceService.DeleteFile(oRequest);
                }
                catch (Exception e)
                {
                    HandleWebException(deviceService.InnerChannel, e);
                }
            }
            return null;
        }

        private UploadFileResponse UploadClientFile(string relativePath, string filepath, string serverFilename)
        {
            var oRequest = InitRequest(new UploadFileRequest
            {
                Filename = serverFilename,
                File = File.ReadAllBytes(filepath),
                RelativePath = relativePath
            });

            return UseService<IDeviceServiceChannel, UploadFileResponse>
                (svc => svc.UploadFile(oRequest));
        }

        private GetClientFileListResponse GetClientFileList(string relativePath, string filter, bool scanSubDirs)
        {
            var oRequest = InitRequest(new GetClientFileListRequest
            {
                RelativePath = relativePath,
                FilePattern = filter,
                IncludeSubFolders = scanSubDirs
            });

            return UseService<IDeviceServiceChannel, GetClientFileListResponse>
                (svc => svc.GetClientFileList(oRequest));
        }

        private DownloadFileResponse DownloadClientFile(string relativepath, string serverFilename)
        {
            var oRequest = InitRequest(new DownloadFileRequest
            {
                Filename = serverFilename,
                RelativePath = relativepath
            });
            return UseService<IDeviceServiceChannel, DownloadFileResponse>
                (svc => svc.DownloadFile(oRequest));
        }


        /// <summary>
        /// This route is used to fetch the server error log file. 
        /// </summary>
        /// <param name="iNumDays"></param>
        /// <returns></returns>
        public GetLogFileResponse GetServerLogFile(int iNumDays)
        {
            var oRequest = new GetLogFileRequest
            {
                NumDays = iNumDays
            };

            return UseService<INavigationServiceChannel, GetLogFileResponse>
                (svc => svc.GetServerLogFile(oRequest));
        }

        public void ViewServerLogFile()
        {
            var oRequest = new GetLogFileRequest();
            oRequest.NumDays = 1;

            var svcResp = UseService<INavigationServiceChannel, GetLogFileResponse>
                (svc => svc.GetServerLogFile(oRequest));

            if (svcResp.FileBytes == null)
            {
                MessageBox.Show("Unable to fetch server log4net file");
                return;
            }
            var dataFolder = FileHelper.DefaultPersonalDataFolder;
            var path = Path.Combine(dataFolder, "server_log.txt");
            File.WriteAllBytes(path, svcResp.FileBytes);
            System.Diagnostics.Process.Start("notepad.exe", path);
        }

        #endregion
    }
}
