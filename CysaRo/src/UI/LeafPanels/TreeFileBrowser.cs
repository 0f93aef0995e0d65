using System;
using System.IO;
using System.Windows.Forms;
using Obsaro.IO;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// A file browser with a tree of folders on its left: selecting a folder lists its files.
	/// </summary>
	public class TreeFileBrowser : FileBrowser
	{
		private TreeView m_oFolderTree;
		private Splitter m_oSplitter;

		public TreeFileBrowser(IFileHandler oFileHost) : base(oFileHost)
		{
			m_oFolderTree = new TreeView();
			m_oFolderTree.Dock = DockStyle.Left;
			m_oFolderTree.Width = 260;
			m_oFolderTree.HideSelection = false;
			m_oFolderTree.BeforeExpand += new TreeViewCancelEventHandler(folderTree_BeforeExpand);
			m_oFolderTree.AfterSelect += new TreeViewEventHandler(folderTree_AfterSelect);
			m_oSplitter = new Splitter();
			m_oSplitter.Dock = DockStyle.Left;
			Controls.Remove(m_oTopPanel);
			Controls.Add(m_oSplitter);
			Controls.Add(m_oFolderTree);
			Controls.Add(m_oTopPanel);
			m_oFileList.BringToFront();
		}

		public override void OnActivated()
		{
			if(m_oFolderTree.Nodes.Count == 0)
				FillRoots();
			base.OnActivated();
		}

		private void FillRoots()
		{
			foreach(DriveInfo oDrive in DriveInfo.GetDrives())
				if(oDrive.IsReady && oDrive.DriveType != DriveType.Ram)
					AddFolderNode(m_oFolderTree.Nodes, oDrive.RootDirectory.FullName, oDrive.Name);
		}

		private static void AddFolderNode(TreeNodeCollection cNodes, string sPath, string sText)
		{
			TreeNode oNode = cNodes.Add(sText);
			oNode.Tag = sPath;
			// A placeholder child makes the node expandable; the real subfolders are read on expanding.
			oNode.Nodes.Add(string.Empty);
		}

		private void folderTree_BeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			if(e.Node.Nodes.Count != 1 || e.Node.Nodes[0].Tag != null)
				return;
			e.Node.Nodes.Clear();
			try
			{
				foreach(string sDir in Directory.GetDirectories((string) e.Node.Tag))
					AddFolderNode(e.Node.Nodes, sDir, Path.GetFileName(sDir));
			}
			catch(UnauthorizedAccessException)
			{
			}
			catch(IOException)
			{
			}
		}

		private void folderTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if(e.Node.Tag is string)
				Folder = (string) e.Node.Tag;
		}
	}
}
