/*
 * Gives a file browser what it needs to list and pick items from a web service.
 * WebServicesFileDescriptor is one row, shown as eight list-view columns. WebServicesHelper is an
 * abstract base: a derived class connects and fills the download and upload database arrays.
 * FillDatabaseTree then builds a tree from those arrays. The chosen node's database becomes
 * SelectedDownloadDB or SelectedUploadDB, and GetAllDownloadFiles passes the download one to
 * GetFiles. FileBrowserInfo, FileListColumnInfo and FileTypeInfo carry browser options, column
 * layouts and file-type filters, and VisitedFolder is a folder-plus-template key compared by
 * value.
 */
using System;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Obsaro.Preferences;
using CysaRo.LocalizedStrings;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.IO
{
    /// <summary>
    /// Property bag for one web-service row, where IsFile and IsValid always return true whatever
    /// the fields hold.
    /// </summary>
    public class WebServicesFileDescriptor : IFileDescriptor
    {
        protected int m_iFileType = 2;
        protected string m_sFullPath = string.Empty;
        protected string m_sFileDesc = string.Empty;
        /// <summary>
        /// TestID is an untyped value that stays null until a caller sets it.
        /// </summary>
        private object m_oTestID = null;
        private string m_sLocation = string.Empty;
        private string m_sType = string.Empty;
        private string m_sManufacturer = string.Empty;
        private string m_sModelNumber = string.Empty;
        private string m_sSerialNumber = string.Empty;
        private string m_sSpecialID = string.Empty;
        private string m_sTestType = string.Empty;
        private string m_sTimestamp = string.Empty;

        public bool IsFile { get { return true; } }
        public bool IsValid { get { return true; } }
        public int FileType { get { return m_iFileType; } set { m_iFileType = value; } }
        public string FullPath { get { return m_sFullPath; } set { m_sFullPath = value; } }
        public string FileDescription { get { return m_sFileDesc; } set { m_sFileDesc = value; } }
        public object TestID { get { return m_oTestID; } set { m_oTestID = value; } }
        public string Location { get { return m_sLocation; } set { m_sLocation = value; } }
        public string Type { get { return m_sType; } set { m_sType = value; } }
        public string Manufacturer { get { return m_sManufacturer; } set { m_sManufacturer = value; } }
        public string ModelNumber { get { return m_sModelNumber; } set { m_sModelNumber = value; } }
        public string SerialNumber { get { return m_sSerialNumber; } set { m_sSerialNumber = value; } }
        public string SpecialID { get { return m_sSpecialID; } set { m_sSpecialID = value; } }
        public string TestType { get { return m_sTestType; } set { m_sTestType = value; } }
        public string Timestamp { get { return m_sTimestamp; } set { m_sTimestamp = value; } }

        /// <summary>
        /// The path argument is ignored, so both overloads build the same item.
        /// </summary>
        public virtual ListViewItem MakeListViewItem(string sPathRelativeTo, bool bIsMru)
        {
            return MakeListViewItem(bIsMru);
        }

        #region Columns

        /// <summary>
        /// This array's order is the column order: MakeListViewItem fills sub-items, and
        /// GetFilterText maps indices 0 to 7, in the same order. Adding, removing or moving a
        /// column means changing all three together. Only Timestamp is flagged as a date column.
        /// </summary>
        protected static FileListColumnInfo[] s_aFileListColumnInfo = {
			new FileListColumnInfo(SR.EvroviaWebColumn_Location, 180, false),
			new FileListColumnInfo(SR.EvroviaWebColumn_SpecID, 180, false),
			new FileListColumnInfo(SR.EvroviaWebColumn_Type, 180, false),
			new FileListColumnInfo(SR.EvroviaWebColumn_Manufacturer, 110, false),
			new FileListColumnInfo(SR.EvroviaWebColumn_Model, 100, false),
			new FileListColumnInfo(SR.EvroviaWebColumn_Serial, 180, false),
			new FileListColumnInfo(SR.EvroviaWebColumn_Test, 100, false),
			new FileListColumnInfo(SR.EvroviaWebColumn_Timestamp, 150, true)};

        /// <summary>
        /// Returns the shared static array itself, so assigning into an element changes the columns
        /// for every descriptor and for AllColumns.
        /// </summary>
        public FileListColumnInfo[] ListColumns { get { return s_aFileListColumnInfo; } }

        public virtual ListViewItem MakeListViewItem(bool bIsMru)
        {
            // Tag is set to this descriptor so code handling a selected item can recover it. The
            // tooltip joins manufacturer, serial and special ID with spaces, for example "M1 S42
            // X7". Empty fields still leave their separating spaces.
            return new ListViewItem(new string[] { m_sLocation, m_sSpecialID, m_sType, m_sManufacturer, m_sModelNumber, m_sSerialNumber, m_sTestType, m_sTimestamp }) { Tag = this, ToolTipText = string.Format("{0} {1} {2}", m_sManufacturer, m_sSerialNumber, m_sSpecialID) };
        }

        public static FileListColumnInfo[] AllColumns
        {
            get { return s_aFileListColumnInfo; }
        }
        /// <summary>
        /// Maps a column index to the same field shown in that list column, for example 5 gives the
        /// serial number. Any index outside 0 to 7 returns null.
        /// </summary>
        public string GetFilterText(int ixColumn)
        {
            switch (ixColumn)
            {
                case 0: return m_sLocation;
                case 1: return m_sSpecialID;
                case 2: return m_sType;
                case 3: return m_sManufacturer;
                case 4: return m_sModelNumber;
                case 5: return m_sSerialNumber;
                case 6: return m_sTestType;
                case 7: return m_sTimestamp;
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Derived classes supply connection state, database naming and file listing. This base keeps
    /// the current and saved database selections and turns the database arrays into a folder tree.
    /// </summary>
    public abstract class WebServicesHelper
    {
        /// <summary>
        /// URL reads and writes straight through this field, so it must be assigned before URL is
        /// used.
        /// </summary>
        protected SoapHttpClientProtocol m_oWebService = null;
        protected SoapHttpClientProtocol m_oDamService = null;

        /// <summary>
        /// The elements are opaque to this class: each one is only passed to GetDatabaseName and
        /// stored as a tree node's Tag.
        /// </summary>
        protected object[] m_aoDownloadDbInfo = null;          // Web Download Database selections
        protected object[] m_aoUploadDbInfo = null;            // ditto uploads
        protected object m_oSelectedDownloadDB;
        protected object m_oSelectedUploadDB;
        /// <summary>
        /// Snapshot written by SaveSelections and read back by RestoreSelections.
        /// </summary>
        private object m_oPrevSelectedDownloadDB;
        private object m_oPrevSelectedUploadDB;
        /// <summary>
        /// Remains null in this class; only a derived class sets it.
        /// </summary>
        protected string m_sConnectedUsername = null;           // currently connected to this user 

        public abstract bool IsConnected { get; }
        public abstract string SelectedDatabaseName { get; }
        protected abstract string GetDatabaseName(object oDBInfo);
        public abstract List<IFileDescriptor> GetFiles(object oDatabase);

        #region Properties
        public object[] DownloadDbInfos { get { return m_aoDownloadDbInfo; } }
        public object[] UploadDbInfos { get { return m_aoUploadDbInfo; } }

        public object SelectedDownloadDB { get { return m_oSelectedDownloadDB; } set { m_oSelectedDownloadDB = value; } }
        public object SelectedUploadDB { get { return m_oSelectedUploadDB; } set { m_oSelectedUploadDB = value; } }
        public string URL { get { return m_oWebService.Url; } set { m_oWebService.Url = value; } }
        public string ConnectedUserName { get { return m_sConnectedUsername; } }

        /// <summary>
        /// Both conditions are needed: being connected with no database chosen, or having a stale
        /// choice after disconnecting, reports false.
        /// </summary>
        public bool HasDownloadDB { get { return IsConnected && m_oSelectedDownloadDB != null; } } // restrict connect to EVROVIA Online
        public bool HasUploadDB { get { return IsConnected && m_oSelectedUploadDB != null; } }     // ditto for upload connect
        /// <summary>
        /// Unlike HasUploadDB, this looks only at whether the upload list is non-empty, not at
        /// which entry is selected.
        /// </summary>
        public bool CanUpload { get { return IsConnected && m_aoUploadDbInfo != null && m_aoUploadDbInfo.Length != 0; } }
        #endregion

        /// <summary>
        /// Connect to web service and attempt logging in. Return true if success.
        /// </summary>
        /// <param name="abEncryptedPW">should be empty when called</param>
        public virtual bool Connect(string sURL, string sDamURL, string sUsername, string sClearTextPW, string sDamCompany, bool isWindowsLogin, ref byte[] abEncryptedPW, out string sError)
        {
            // The base version does not connect: it clears the error, leaves the password bytes
            // untouched and reports failure, so a derived class must override it to connect.
            sError = string.Empty;

            return false;
        }

        /// <summary>
        /// Log off from web service.
        /// </summary>
        public virtual void Disconnect()
        { }


        /// <summary>
        /// Localized text shown while no connection exists, and derived classes may replace it.
        /// </summary>
        public virtual string NotConnectedText { get { return SR.EvroviaWeb_NotConnected; } }
        /// <summary>
        /// The base class offers no log-off action.
        /// </summary>
        public virtual bool EnableLogoff { get { return false; } }

        /// <summary>
        /// Passes the current download selection as is, so when nothing is selected GetFiles
        /// receives null.
        /// </summary>
        public List<IFileDescriptor> GetAllDownloadFiles()
        {
            return GetFiles(m_oSelectedDownloadDB);
        }


        #region Search Back & Restore
        /// <summary>
        /// Call before a temporary change of selection so RestoreSelections can undo it.
        /// </summary>
        public void SaveSelections()
        {
            m_oPrevSelectedDownloadDB = SelectedDownloadDB;
            m_oPrevSelectedUploadDB = SelectedUploadDB;
        }

        /// <summary>
        /// Without an earlier SaveSelections both selections become null, because the snapshot
        /// fields start unset.
        /// </summary>
        public void RestoreSelections()
        {
            SelectedDownloadDB = m_oPrevSelectedDownloadDB;
            SelectedUploadDB = m_oPrevSelectedUploadDB;
        }
        #endregion

        /// <summary>
        /// Builds the element in a new private XmlDocument and never appends it. A caller placing
        /// it in another document must import it first. The culture and version attributes are
        /// fixed values, not taken from the running system.
        /// </summary>
        protected XmlElement BuildUserElement(string sCompany, string sUserName, string sLogInKey)
        {
            XmlDocument oDoc = new XmlDocument();
            XmlElement oUser = oDoc.CreateElement("evroviaCoUser");
            oUser.SetAttribute("company", sCompany);
            oUser.SetAttribute("userName", sUserName);
            oUser.SetAttribute("culture", "en-US");
            oUser.SetAttribute("version", "1.4.219.0");
            oUser.SetAttribute("loginKey", sLogInKey);

            return oUser;
        }

        /// <summary>
        /// Use the database upload & download string lists to populate the tree node. 
        /// Called when we have or remove a connection.
        /// Return true for success.
        /// Each tree node's Tag is set to the database object in the string list to make it 
        /// easy to pair them up.
        /// </summary>
        public virtual bool FillDatabaseTree(TreeViewAdv oTree, bool bIsDownloadDBs)
        {
            object oSelectedTag = null;
            TreeNodeAdv oSelectedNode = null;
            // The earlier choice is remembered only when the tree had a selected node. What is
            // remembered is the helper's selection property, not that node's Tag.
            if (oTree.SelectedNode != null)
                oSelectedTag = bIsDownloadDBs ? SelectedDownloadDB : SelectedUploadDB;
            oTree.Nodes.Clear();
            // When the chosen array is null, the tree is left cleared and the method returns
            // false.
            object[] aoDBInfos = bIsDownloadDBs ? DownloadDbInfos : UploadDbInfos;
            if (aoDBInfos != null)
            {
                foreach (object oDBInfo in aoDBInfos)
                    AddDatabaseNode(oDBInfo, oTree);
                // Matching uses reference equality on the Tag. A re-fetched database array with
                // new objects will not match the old selection, so the first node gets selected
                // instead.
                if (oSelectedTag != null)
                    oSelectedNode = SelectedNodeWithTag(oSelectedTag, oTree.Root);
                // Falls back to the first top-level node when the old choice is no longer listed;
                // an empty array leaves nothing selected.
                if (oSelectedNode != null || oTree.Nodes.Count > 0)
                    oTree.SelectedNode = oSelectedNode == null ? oTree.Nodes[0] : oSelectedNode;
                return true;
            }
            return false;
        }

        // calls GetDatabaseName() for each oDBInfo
        private void AddDatabaseNode(object oDBInfo, TreeViewAdv oTree)
        {
            // Names of the form "Name (Folder\Sub)" place the database under nested folder nodes.
            // For example, "Plant DB (Region\Site)" reuses or creates the top-level folder
            // "Region", then the child "Site" under it, and adds "Plant DB" under Site. Names
            // without a parenthesis go straight to the top level.
            TreeNodeAdvCollection oNodesCollection = oTree.Nodes;

            string sDatabaseName = GetDatabaseName(oDBInfo);
            int ixParens = sDatabaseName.LastIndexOf('(');
            int ixCloseParens = sDatabaseName.LastIndexOf(')');
            if (sDatabaseName.Contains("("))
            {
                string sFolderSplitter = @"\";

                // The text between the last '(' and the last ')' is split on backslashes, and each
                // segment becomes one folder level after trimming.
                string[] asFolders = sDatabaseName.Substring(ixParens + 1, ixCloseParens - ixParens - 1).Split(sFolderSplitter.ToCharArray());
                TreeNodeAdv oNode = null;
                for (int ixFolder = 0; ixFolder < asFolders.Length; ixFolder++)
                {
                    string sFolderName = asFolders[ixFolder].Trim();

                    // Reusing a folder that already has the same text at this level lets databases
                    // with a common path share folder nodes. Folder nodes never get a Tag.
                    oNode = FindNode(oNodesCollection, sFolderName);

                    if (oNode == null)
                    {
                        oNode = new TreeNodeAdv(sFolderName);
                        oNodesCollection.Add(oNode);
                    }
                    // The next segment is looked up among this folder's children, so later
                    // segments nest deeper.
                    oNodesCollection = oNode.Nodes;
                }
            }

            // Substring stops one character before '(' to drop the expected space. For "Plant DB
            // (Region\Site)", ixParens is 9 and the result is "Plant DB". A name starting with '('
            // has ixParens 0, so it still gets folders but keeps its full text.
            if (ixParens > 0)
            {
                sDatabaseName = sDatabaseName.Substring(0, ixParens - 1).Trim();
            }

            TreeNodeAdv oDbNode = new TreeNodeAdv(sDatabaseName);

            // Storing the database object here is what lets the tree's selected node be mapped
            // back to SelectedDownloadDB or SelectedUploadDB.
            oDbNode.Tag = oDBInfo;
            oNodesCollection.Add(oDbNode);

        }

        /// <summary>
        /// Searches only the direct children of one level, compares text exactly and
        /// case-sensitively, and returns the first match.
        /// </summary>
        private TreeNodeAdv FindNode(TreeNodeAdvCollection nodes, string text)
        {
            foreach (TreeNodeAdv node in nodes)
            {
                if (node.Text == text)
                    return node;
            }

            return null;
        }

        // Recursively descend the tree to find a node whose Tag == oTag
        private TreeNodeAdv SelectedNodeWithTag(object oTag, TreeNodeAdv oParent)
        {
            foreach (TreeNodeAdv oNode in oParent.Nodes)
            {
                if (oNode.Tag == oTag)
                    return oNode;
                if (oNode.HasChildren)
                {
                    TreeNodeAdv oSelected = SelectedNodeWithTag(oTag, oNode);
                    if (oSelected != null)
                        return oSelected;
                }
            }
            return null;
        }
    }	//WebServicesHelper

    /// <summary>
    /// Outcome of an upload: HasError starts false and InfoText starts as an empty string.
    /// </summary>
    public class WebServiceUploadInfo
    {
        public bool HasError = false;
        public string InfoText = string.Empty;
    }

    /// <summary>
    /// Used as a value key, because two instances with equal Folder and Template compare equal.
    /// GetHashCode needs both strings to be non-null.
    /// </summary>
    public class VisitedFolder
    {//uses the same template - in simple case when Folder is enough, template is emtpy string ""
        internal string Folder;
        internal string Template;

        public VisitedFolder(string sFolder, string sTemplate)
        {
            this.Folder = sFolder;
            this.Template = sTemplate;
        }

        /// <summary>
        /// String == compares ordinally and case-sensitively, so "C:\Data" and "c:\data" are
        /// different folders.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is VisitedFolder &&
                ((VisitedFolder)obj).Folder == Folder &&
                ((VisitedFolder)obj).Template == Template;
        }

        public override int GetHashCode()
        {
            // XOR makes swapped Folder and Template values hash alike, but Equals still tells them
            // apart.
            return Folder.GetHashCode() ^ Template.GetHashCode();
        }
    }

    #region File Browser Info and Related Classes

    /// <summary>
    /// Options a host sets to shape the file browser. The constructors set only some flags, and the
    /// rest keep their C# defaults of false or null.
    /// </summary>
    public class FileBrowserInfo
    {
        public bool ShowlWebServiceTab { get; set; }
        public bool CanUseUploadWebService { get; set; }
        public bool CanUseDownloadWebService { get; set; }

        public string WebConnectBtnTest { get; set; }
        public string WebUploadBtnText { get; set; }
        public string WebDownloadBtnText { get; set; }

        public string WebConnectBtnTest_TT { get; set; }
        public string WebUploadBtnText_TT { get; set; }
        public string WebDownloadBtnText_TT { get; set; }

        /// <summary>
        /// Null when the browser has no web-service support.
        /// </summary>
        public WebServicesHelper WebServicesHelper = null;
        public bool AutoWebLoginOnActivate = true;

        public bool EnableNewButton = true;

        public bool EnableClipboardOps;
        public bool CanOverlay;                     // can overlay whole thing on top of tool pane w/in tool window
        public bool CanMerge;                       // add to existing document
        public bool CanMultiFileOpen;               // can multi-select and open multiple docs at once
        public bool CanMultiWindow;                 // or open a separate window for each doc
        public bool UseTreeBrowser;
        public bool CanReport;
        public bool CanEMail;
        public bool CanEnqueue;

        public bool IsExclusiveTypes;               // false to ignore DefaultFileType and show all files
        public bool EnableBrowserContextMenu;
        public bool EnableWindowsLogin;
        public int DefaultFileType;                 // constants CysaRo.FileTypeConstants

        public FileListColumnInfo[] MRUColumnInfo;
        public FileListColumnInfo[] WebServiceBrowserColumnInfo;

        public FileTypeInfo[] FileTypesInfo;        // used for FT_MRU, call it FT_ALL

        public IFileScanner FileScanner;

        /// <summary>
        /// Chains to the full constructor with no web-service helper.
        /// </summary>
        public FileBrowserInfo(bool bCanOverlay, bool bCanMultiWindow) : this(bCanOverlay, bCanMultiWindow, null)
        {
        }

        /// <summary>
        /// EnableClipboardOps, IsExclusiveTypes, EnableBrowserContextMenu, EnableWindowsLogin and
        /// DefaultFileType are not set here, so they start false or 0. AutoWebLoginOnActivate and
        /// EnableNewButton start true.
        /// </summary>
        public FileBrowserInfo(bool bCanOverlay, bool bCanMultiWindow, WebServicesHelper oWebServicesHelper)
        {// defaults - changed by the caller
            CanOverlay = bCanOverlay;
            CanMultiWindow = bCanMultiWindow;
            WebServicesHelper = oWebServicesHelper;

            UseTreeBrowser = false;
            CanEMail = false;
            CanReport = false;
            CanMultiFileOpen = false;
            CanEnqueue = false;
            CanMerge = false;
            EnableNewButton = true;
        }
    }

    /// <summary>
    /// Describes one list column, and every constructor chains to the six-argument one. Being a
    /// struct, it is copied on assignment, except when an element is changed in place in an array.
    /// </summary>
    public struct FileListColumnInfo
    {
        public string Text;
        public int Width;
        public int DisplayOrder;            // display most recent on top
        public bool IsDate;                 // true for date fields
        public bool IsNumber;               // true for number fields
        public bool CanEditColumn;          // show editbox?
        public string PicklistCode;         // non-null for combobox

        /// <summary>
        /// Chains with IsNumber false and CanEditColumn true.
        /// </summary>
        public FileListColumnInfo(string sText, int iWidth, bool bIsDate) :
            this(sText, iWidth, bIsDate, false, true, null)
        { }                                 // no editbox version

        public FileListColumnInfo(string sText, int iWidth, bool bIsDate, bool bCanEdit) :
            this(sText, iWidth, bIsDate, false, bCanEdit, null)
        { }                                 // editbox version, no combobox

        public FileListColumnInfo(string sText, int iWidth, string sPicklistCode) :
            this(sText, iWidth, false, false, true, sPicklistCode)
        { }                                 // combobox version

        public FileListColumnInfo(string sText, int iWidth, string sPicklistCode, bool bCanEdit) :
            this(sText, iWidth, false, false, bCanEdit, sPicklistCode)
        { }                                 // combobox version, editing chosen

        /// <summary>
        /// Runs the three-argument chain, which sets DisplayOrder to -1, and then overwrites it
        /// with the given order.
        /// </summary>
        public FileListColumnInfo(string sText, int iWidth, bool bIsDate, int iDisplayOrder) :
            this(sText, iWidth, bIsDate)
        {
            DisplayOrder = iDisplayOrder;
        }

        /// <summary>
        /// Only this constructor lets IsNumber be true. DisplayOrder is -1 unless the display-order
        /// overload replaces it.
        /// </summary>
        public FileListColumnInfo(string sText, int iWidth, bool bIsDate, bool bIsNumber, bool bCanEdit, string sPicklistCode)
        {
            Text = sText;
            Width = iWidth;
            IsDate = bIsDate;
            IsNumber = bIsNumber;
            DisplayOrder = -1;
            CanEditColumn = bCanEdit;
            PicklistCode = sPicklistCode;
        }

        /// <summary>
        /// Controls that show the struct itself display its header text.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }

    }

    /// <summary>
    /// Describes one selectable file type for the browser, with the filters, columns and folder
    /// settings for that type.
    /// </summary>
    public struct FileTypeInfo
    {
        public int FileType;
        public object Tag;
        public string SelectorText;               // Files Of Type:"*.evrovia" for browser
        public string[] Templates;                // same as Filter for browser, includes SelectorText and sTemplateExt;
        public string RegistrySubKey;             // HKCU\Obsaro\TestBench3\<RegistrySubKey>\ for default folder
        public string DefaultFolder;              // non-null to use instead of asking registry
        public bool SuppressContextMenu;          // for Edit MRU
        public FileListColumnInfo[] ColumnsInfo;  // display these columns for this file - for MRU too now

        /// <summary>
        /// The second argument, named sTypeName here, is stored as SelectorText, and Tag is left
        /// null.
        /// </summary>
        public FileTypeInfo(int iFileType, string sTypeName, string[] asTemplates, FileListColumnInfo[] aColumnsInfo,
            string sRegistrySubKey, string sDefaultFolder) :
            this(iFileType, sTypeName, asTemplates, aColumnsInfo, sRegistrySubKey, sDefaultFolder, null)
        { }

        public FileTypeInfo(int iFileType, string sSelectorText, string[] asTemplates, FileListColumnInfo[] aColumnsInfo,
            string sRegistrySubKey, string sDefaultFolder, object oTag)
        {
            FileType = iFileType;
            SelectorText = sSelectorText;
            Templates = asTemplates;
            RegistrySubKey = sRegistrySubKey;
            DefaultFolder = sDefaultFolder;
            ColumnsInfo = aColumnsInfo;
            Tag = oTag;

            // No constructor turns this on, so a caller must set the field after construction.
            SuppressContextMenu = false;
        }
    }

    #endregion
}
