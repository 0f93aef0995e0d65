using System.Collections.Generic;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;
using Obsaro.IO;
using Obsaro.UI.Shared;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// The recently used files, the last one opened first.
	/// </summary>
	public class MruFileBrowser : FileLeafPanelBase
	{
		private readonly List<IFileDescriptor> m_cFiles = new List<IFileDescriptor>();
		private static readonly int MAX_FILES = 30;

		public MruFileBrowser(IFileHandler oFileHost) : base(oFileHost)
		{
			FileListColumnInfo[] aoColumns = oFileHost.FileBrowserInfo.MRUColumnInfo;
			SetColumns(aoColumns ?? DefaultFileDescriptor.ColumnInfo);
			ContextMenuStrip oMenu = new ContextMenuStrip();
			oMenu.Items.Add(SR.FileBrowserMenu_MRURemove, null, delegate { RemoveSelected(); });
			m_oFileList.ContextMenuStrip = oMenu;
			Controls.Add(m_oFileList);
		}

		public IFileDescriptor[] Files
		{
			get { return m_cFiles.ToArray(); }
		}

		/// <summary>
		/// Puts the file at the top of the list (once only; the oldest drop off the end).
		/// </summary>
		public void UpdateMRU(IFileDescriptor oFile)
		{
			if(oFile == null)
				return;
			m_cFiles.RemoveAll(o => string.Equals(o.FullPath, oFile.FullPath, System.StringComparison.OrdinalIgnoreCase));
			m_cFiles.Insert(0, oFile);
			if(m_cFiles.Count > MAX_FILES)
				m_cFiles.RemoveRange(MAX_FILES, m_cFiles.Count - MAX_FILES);
			FillList(m_cFiles, string.Empty, true);
		}

		public override void RefreshFileList()
		{
			FillList(m_cFiles, string.Empty, true);
		}

		private void RemoveSelected()
		{
			foreach(IFileDescriptor oDesc in SelectedFileDescriptors)
				m_cFiles.Remove(oDesc);
			FillList(m_cFiles, string.Empty, true);
		}
	}
}
