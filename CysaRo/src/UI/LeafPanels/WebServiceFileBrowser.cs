using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.IO;
using Obsaro.UI.Shared;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// The files of a web service database: the databases of the host's web services helper in a
	/// tree, and the files of the selected one in the list. The hint button downloads the selected
	/// files through the host.
	/// </summary>
	public class WebServiceFileBrowser : FileLeafPanelBase
	{
		private TreeViewAdv m_oDatabaseTree;
		private Label m_oStatusLabel;

		public WebServiceFileBrowser(IFileHandler oFileHost) : base(oFileHost)
		{
			FileBrowserInfo oInfo = oFileHost.FileBrowserInfo;
			m_oDatabaseTree = new TreeViewAdv();
			m_oDatabaseTree.Dock = DockStyle.Left;
			m_oDatabaseTree.Width = 240;
			m_oDatabaseTree.AfterSelect += new EventHandler(databaseTree_AfterSelect);
			m_oStatusLabel = new Label();
			m_oStatusLabel.Dock = DockStyle.Top;
			m_oStatusLabel.Height = 22;
			SetColumns(oInfo.WebServiceBrowserColumnInfo ?? WebServicesFileDescriptor.AllColumns);
			Controls.Add(m_oFileList);
			Controls.Add(new Splitter() { Dock = DockStyle.Left });
			Controls.Add(m_oDatabaseTree);
			Controls.Add(m_oStatusLabel);
			if(oInfo.CanUseDownloadWebService && oFileHost is IWebServicesFileHandler)
				HintControls = new Control[] { new HintPanelButton(oInfo.WebDownloadBtnText, new EventHandler(downloadButton_Click), EHint.DownloadWebService) };
		}

		private WebServicesHelper Helper
		{
			get { return m_oFileHandler.FileBrowserInfo.WebServicesHelper; }
		}

		protected override void ResyncToModel()
		{
			WebServicesHelper oHelper = Helper;
			if(oHelper == null || !oHelper.IsConnected)
			{
				m_oStatusLabel.Text = oHelper == null ? string.Empty : oHelper.NotConnectedText;
				m_oDatabaseTree.Nodes.Clear();
				FillList(new IFileDescriptor[0], string.Empty, false);
				return;
			}
			m_oStatusLabel.Text = oHelper.ConnectedUserName;
			if(oHelper.DownloadDbInfos != null && oHelper.DownloadDbInfos.Length > 0)
				oHelper.FillDatabaseTree(m_oDatabaseTree, true);
		}

		private void databaseTree_AfterSelect(object sender, EventArgs e)
		{
			TreeNodeAdv oNode = m_oDatabaseTree.SelectedNode;
			if(oNode == null || oNode.Tag == null || Helper == null)
				return;
			Helper.SelectedDownloadDB = oNode.Tag;
			FillList(Helper.GetFiles(oNode.Tag), string.Empty, false);
		}

		private void downloadButton_Click(object sender, EventArgs e)
		{
			IFileDescriptor[] aoFiles = SelectedFileDescriptors;
			if(aoFiles.Length > 0)
				((IWebServicesFileHandler) m_oFileHandler).DownloadFilesFromWebService(aoFiles);
		}
	}
}
