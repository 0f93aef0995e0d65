using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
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
		// the list kept between starts, in the user's application key: "type|path" by position
		private const string MRU_KEY = "FileMRU";

		public MruFileBrowser(IFileHandler oFileHost) : base(oFileHost)
		{
			FileListColumnInfo[] aoColumns = oFileHost.FileBrowserInfo.MRUColumnInfo;
			SetColumns(aoColumns ?? DefaultFileDescriptor.ColumnInfo);
			ContextMenuStrip oMenu = new ContextMenuStrip();
			oMenu.Items.Add(SR.FileBrowserMenu_MRURemove, null, delegate { RemoveSelected(); });
			m_oFileList.ContextMenuStrip = oMenu;
			Controls.Add(m_oFileList);
			LoadMRU(oFileHost.FileBrowserInfo.FileScanner);
		}

		/// <summary>
		/// The list the last start kept; the host's scanner makes each file's descriptor again, and
		/// leaves out a file no longer there.
		/// </summary>
		private void LoadMRU(IFileScanner oScanner)
		{
			List<KeyValuePair<int, string>> cEntries = ReadMRU();
			if(cEntries == null || oScanner == null)
				return;
			foreach(KeyValuePair<int, string> oEntry in cEntries)
			{
				IFileDescriptor oFile = oScanner.GetFileDescriptor(oEntry.Value, oEntry.Key);
				if(oFile != null)
					m_cFiles.Add(oFile);
			}
			FillList(m_cFiles, string.Empty, true);
		}

		/// <summary>
		/// The list as kept, the last one first: each file's type and path; null when none was kept.
		/// </summary>
		internal static List<KeyValuePair<int, string>> ReadMRU()
		{
			using(RegistryKey oKey = Application.UserAppDataRegistry.OpenSubKey(MRU_KEY))
			{
				if(oKey == null)
					return null;
				List<KeyValuePair<int, string>> cEntries = new List<KeyValuePair<int, string>>();
				for(int ix = 0; ix < MAX_FILES; ix++)
				{
					string[] asEntry = ((oKey.GetValue(ix.ToString()) as string) ?? string.Empty).Split(new char[] { '|' }, 2);
					if(asEntry.Length < 2)
						break;
					cEntries.Add(new KeyValuePair<int, string>(int.Parse(asEntry[0]), asEntry[1]));
				}
				return cEntries;
			}
		}

		private void SaveMRU()
		{
			Application.UserAppDataRegistry.DeleteSubKey(MRU_KEY, false);
			using(RegistryKey oKey = Application.UserAppDataRegistry.CreateSubKey(MRU_KEY))
			{
				for(int ix = 0; ix < m_cFiles.Count; ix++)
					oKey.SetValue(ix.ToString(), m_cFiles[ix].FileType + "|" + m_cFiles[ix].FullPath);
			}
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
			SaveMRU();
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
			SaveMRU();
			FillList(m_cFiles, string.Empty, true);
		}
	}
}
