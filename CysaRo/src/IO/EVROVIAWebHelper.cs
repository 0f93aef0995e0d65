/*
 * Abstract base for a client of SOAP web services that keeps two service proxies, the arrays of
 * database descriptions offered for download and for upload, the current choice of each and a
 * saved copy of both choices. Derived classes connect, fill those fields, and supply database
 * names and file lists. From those names the base code builds a tree of databases under folder
 * nodes and fetches the files of the chosen download database. SaveSelections copies both current
 * choices so that RestoreSelections can later put them back, undoing any change made in between.
 */
using System;
using System.Xml;
using System.Web.Services.Protocols;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Tools;

namespace Obsaro.IO
{
    public class EvroviaWebUploadInfo
    {
        public bool   HasError = false;
        public string InfoText = string.Empty;
    }

    public abstract class EVROVIAWebHelper
    {
        #region Protected Data
        protected SoapHttpClientProtocol m_oWebService = null;
        protected SoapHttpClientProtocol m_oDamService = null;
        protected object[] m_aoDownloadDbInfo = null;
        protected object[] m_aoUploadDbInfo   = null;
        private   object m_oSelectedDownloadDB = null;  // 'current' = not saved, for comparison
        protected object m_oSelectedUploadDB   = null;
        /// <summary>
        /// Set only by SaveSelections; until then both are null, so a RestoreSelections call made
        /// first clears both current choices.
        /// </summary>
        private   object m_oPrevSelectedDownloadDB = null;
        private   object m_oPrevSelectedUploadDB   = null;
        protected string m_sConnectedUsername  = string.Empty;
        #endregion

        #region To implemenet by derived classes
        public abstract bool   IsConnected { get; }
        public abstract string SelectedDatabaseName { get; }
        protected abstract string GetDatabaseName(object oDBInfo); // based on type of DBInfo
        public abstract List<IFileDescriptor> GetFiles(object oDatabase);
        #endregion

        #region Public members
        public object[] DownloadDbInfos
        {
            get { return m_aoDownloadDbInfo; }
        }
        public object[] UploadDbInfos
        {
            get { return m_aoUploadDbInfo; }
        }
        public object SelectedDownloadDB
        {
            get { return m_oSelectedDownloadDB; }
            set { m_oSelectedDownloadDB = value; }
        }
        public object SelectedUploadDB
        {
            get { return m_oSelectedUploadDB; }
            set { m_oSelectedUploadDB = value; }
        }
        /// <summary>
        /// Reads and writes the URL on the main proxy, so it throws a NullReferenceException while
        /// that proxy is still null.
        /// </summary>
        public string URL
        {
            get { return m_oWebService.Url; }
            set { m_oWebService.Url = value; }
        }
        public string ConnectedUserName
        {
            get { return m_sConnectedUsername; }
        }
        /// <summary>
        /// True only when the derived class reports a connection and a download database has been
        /// chosen.
        /// </summary>
        public bool HasDownloadDB
        {
            get { return (IsConnected && m_oSelectedDownloadDB != null); }
        }
        public bool HasUploadDB
        {
            get { return (IsConnected && m_oSelectedUploadDB != null); }
        }
        /// <summary>
        /// Unlike HasUploadDB, this depends on the upload list having at least one entry, not on a
        /// database being chosen.
        /// </summary>
        public bool CanUpload
        {
            get { return (IsConnected && m_aoUploadDbInfo != null && m_aoUploadDbInfo.Length > 0); }
        }
        /// <summary>
        /// The base version connects to nothing and returns false; a derived class has to override
        /// it to connect.
        /// </summary>
        public virtual bool Connect(string sURL, string sDamURL, string sUsername, string sClearTextPW, 
            string sDamCompany, ref byte[] abEncryptedPW)
        {
            return false; //virtual
        }
        #endregion

        #region General Methods
        /// <summary>
        /// The current choice is passed through as it is, even when it is null.
        /// </summary>
        internal List<IFileDescriptor> GetAllDownloadFiles()
        {
            return GetFiles(m_oSelectedDownloadDB);
        }
        internal void SaveSelections()
        {
            m_oPrevSelectedDownloadDB = SelectedDownloadDB;
            m_oPrevSelectedUploadDB   = SelectedUploadDB;
        }
        internal void RestoreSelections()
        {
            SelectedDownloadDB = m_oPrevSelectedDownloadDB;
            SelectedUploadDB   = m_oPrevSelectedUploadDB;
        }
        /// <summary>
        /// The element is created in a new XmlDocument but not appended to it; to put it into
        /// another document it must first be imported, since XML nodes belong to the document that
        /// made them. Culture and version are always the same fixed values.
        /// </summary>
        protected XmlElement BuildUserElement(string sCompany, string sUserName, string sLogInKey)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement userNode = doc.CreateElement("evroviaCoUser");
            userNode.SetAttribute("company", sCompany);
            userNode.SetAttribute("userName", sUserName);
            userNode.SetAttribute("culture", "en-US");
            userNode.SetAttribute("version", "1.4.219.0");
            userNode.SetAttribute("loginKey", sLogInKey);
            return userNode;
        }
        /// <summary>
        /// The tree is cleared before the null check, so a missing list leaves it empty and returns
        /// false. The first root node, a folder or a database, becomes selected.
        /// </summary>
        internal bool FillDatabaseTree(TreeViewAdv oTree, bool bIsDownloadDBs)
        {
            oTree.Nodes.Clear();
            object[] aoDBInfo = bIsDownloadDBs ? DownloadDbInfos : UploadDbInfos;
            if (aoDBInfo != null)
            {
                foreach (object oDBInfo in aoDBInfo)
                {
                    AddDatabaseNode(oDBInfo, oTree);
                }
                if (oTree.Nodes.Count > 0)
                    oTree.SelectedNode = oTree.Nodes[0];
                return true;
            }
            return false;
        }
        /// <summary>
        /// Folders come from the first '(' and the first ')'. "Main (Region\Site) DB" gives '(' at
        /// 5 and ')' at 17, Substring(6, 11) = "Region\Site", so the node goes under Region, then
        /// Site, and keeps the full name as its text. A '(' with no later ')' makes Substring throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void AddDatabaseNode(object oDBInfo, TreeViewAdv oTree)
        {
            TreeNodeAdvCollection nodesCol = oTree.Nodes;
            string sDatabaseName = GetDatabaseName(oDBInfo);

            // DEAL WITH FOLDERS
            // get folders based on tokens in parens, delimted by \
            // assume only 1 level deep of parens
            if (sDatabaseName.Contains("("))
            {
                int ixStartFolder = sDatabaseName.IndexOf('(');
                int ixEndFolder = sDatabaseName.IndexOf(')');
                string sFolders = sDatabaseName.Substring(1 + ixStartFolder, ixEndFolder - ixStartFolder - 1);
                string[] asFolders = sFolders.Split(new char[] { '\\' });
                TreeNodeAdv oFoundFolder = null;
                // Each level reuses a node with the same trimmed text, so databases with the same
                // folder path share folder nodes; nodesCol then moves one level down.
                for (int nn = 0; nn < asFolders.Length; nn++)
                {
                    string sFolder = asFolders[nn].Trim();
                    oFoundFolder = FindNode(nodesCol, sFolder);
                    if (oFoundFolder == null)
                    {
                        oFoundFolder = new TreeNodeAdv(sFolder);
                        nodesCol.Add(oFoundFolder);
                    }
                    nodesCol = oFoundFolder.Nodes;
                }
            }

            // DB NODE
            TreeNodeAdv oDbNode = new TreeNodeAdv(sDatabaseName);
            // Only database nodes carry a tag, so code that reads the selected node's tag gets
            // null for a folder.
            oDbNode.Tag = oDBInfo;
            nodesCol.Add(oDbNode);
        }
        /// <summary>
        /// Looks only at the given level, not at child nodes, and returns the first node whose text
        /// matches exactly, with case counted.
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
        #endregion
    }
}
