using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;
using Obsaro.IO;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// Browses a folder: the files of the host's file types in it (and its subfolders when asked),
	/// found by the host's file scanner.
	/// </summary>
	public class FileBrowser : FileLeafPanelBase, IFileScannerListener
	{
		protected Panel m_oTopPanel;
		protected TextBox m_oFolderText;
		protected Button m_oBrowseButton;
		protected Button m_oUpButton;
		protected Button m_oRefreshButton;
		protected CheckBox m_oSubfoldersCheck;
		protected Label m_oStatusLabel;
		protected IFileScanner m_oScanner;
		private string m_sFolder;

		public FileBrowser(IFileHandler oFileHost) : base(oFileHost)
		{
			m_oScanner = oFileHost.FileBrowserInfo.FileScanner ?? new DefaultFileScanner();

			m_oTopPanel = new Panel();
			m_oTopPanel.Dock = DockStyle.Top;
			m_oTopPanel.Height = 62;
			Label oLookIn = new Label();
			oLookIn.Text = SR.BrowserLookInFolder;
			oLookIn.Bounds = new Rectangle(6, 9, 90, 18);
			m_oFolderText = new TextBox();
			m_oFolderText.Bounds = new Rectangle(100, 6, 420, 22);
			m_oFolderText.KeyDown += new KeyEventHandler(folderText_KeyDown);
			m_oBrowseButton = new Button();
			m_oBrowseButton.Text = "...";
			m_oBrowseButton.Bounds = new Rectangle(524, 5, 30, 24);
			m_oBrowseButton.Click += new EventHandler(browseButton_Click);
			m_oUpButton = new Button();
			m_oUpButton.Text = "^";
			m_oUpButton.Bounds = new Rectangle(558, 5, 30, 24);
			m_oUpButton.Click += new EventHandler(upButton_Click);
			new ToolTip().SetToolTip(m_oUpButton, SR.BrowserUpFolderTT);
			m_oRefreshButton = new Button();
			m_oRefreshButton.Text = SR.BrowserRefresh;
			m_oRefreshButton.Bounds = new Rectangle(592, 5, 80, 24);
			m_oRefreshButton.Click += new EventHandler(refreshButton_Click);
			m_oSubfoldersCheck = new CheckBox();
			m_oSubfoldersCheck.Text = SR.BrowserIncludeSubFolders;
			m_oSubfoldersCheck.Bounds = new Rectangle(100, 34, 250, 22);
			m_oSubfoldersCheck.CheckedChanged += new EventHandler(refreshButton_Click);
			m_oStatusLabel = new Label();
			m_oStatusLabel.Bounds = new Rectangle(360, 36, 320, 18);
			m_oTopPanel.Controls.AddRange(new Control[] { oLookIn, m_oFolderText, m_oBrowseButton, m_oUpButton, m_oRefreshButton, m_oSubfoldersCheck, m_oStatusLabel });

			FileTypeInfo[] aoTypes = oFileHost.FileBrowserInfo.FileTypesInfo;
			SetColumns(aoTypes != null && aoTypes.Length > 0 && aoTypes[0].ColumnsInfo != null ? aoTypes[0].ColumnsInfo : DefaultFileDescriptor.ColumnInfo);
			Controls.Add(m_oFileList);
			Controls.Add(m_oTopPanel);
		}

		/// <summary>
		/// The folder shown; setting it scans it.
		/// </summary>
		public string Folder
		{
			get { return m_sFolder; }
			set
			{
				m_sFolder = value;
				m_oFolderText.Text = value;
				ScanFolder();
			}
		}

		public bool IncludeSubfolders
		{
			get { return m_oSubfoldersCheck.Checked; }
			set { m_oSubfoldersCheck.Checked = value; }
		}

		/// <summary>
		/// The host's file types the browser lists: all of them, or only the default one when the
		/// host's types are exclusive.
		/// </summary>
		protected List<FileTypeInfo> SelectedTypes
		{
			get
			{
				FileBrowserInfo oInfo = m_oFileHandler.FileBrowserInfo;
				List<FileTypeInfo> cTypes = new List<FileTypeInfo>();
				if(oInfo.FileTypesInfo != null)
					foreach(FileTypeInfo oType in oInfo.FileTypesInfo)
						if(!oInfo.IsExclusiveTypes || oType.FileType == oInfo.DefaultFileType)
							cTypes.Add(oType);
				return cTypes;
			}
		}

		/// <summary>
		/// The folder first shown: the default type's own folder, else the personal folder.
		/// </summary>
		protected string StartFolder
		{
			get
			{
				foreach(FileTypeInfo oType in SelectedTypes)
					if(!string.IsNullOrEmpty(oType.DefaultFolder) && Directory.Exists(oType.DefaultFolder))
						return oType.DefaultFolder;
				return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
		}

		public override void OnActivated()
		{
			if(m_sFolder == null)
				Folder = StartFolder;
			base.OnActivated();
		}

		public override void RefreshFileList()
		{
			ScanFolder();
		}

		protected virtual void ScanFolder()
		{
			if(string.IsNullOrEmpty(m_sFolder) || !Directory.Exists(m_sFolder))
			{
				m_oStatusLabel.Text = SR.BrowserUnrecognizedFolder;
				FillList(new IFileDescriptor[0], m_sFolder, false);
				return;
			}
			m_oStatusLabel.Text = SR.Progress_Scanning;
			m_oScanner.BeginScanFiles(this, m_sFolder, IncludeSubfolders, SelectedTypes, this);
		}

		/// <summary>
		/// The scanner's result: the files found in the folder.
		/// </summary>
		public void DataListChanged(IFileDescriptor[] aoEntries, bool bWasInterrupted)
		{
			FillList(aoEntries, m_sFolder, false);
			m_oStatusLabel.Text = aoEntries.Length == 0 ? SR.BrowserNoFilesFound : (bWasInterrupted ? SR.FileBrowserScannerInterrupted : string.Empty);
		}

		private void folderText_KeyDown(object sender, KeyEventArgs e)
		{
			if(e.KeyCode == Keys.Enter)
			{
				Folder = m_oFolderText.Text.Trim();
				e.Handled = true;
			}
		}

		private void browseButton_Click(object sender, EventArgs e)
		{
			using(FolderBrowserDialog oDlg = new FolderBrowserDialog())
			{
				oDlg.Description = SR.BrowserSelectFolder;
				oDlg.SelectedPath = m_sFolder;
				if(oDlg.ShowDialog(this) == DialogResult.OK)
					Folder = oDlg.SelectedPath;
			}
		}

		private void upButton_Click(object sender, EventArgs e)
		{
			DirectoryInfo oParent = string.IsNullOrEmpty(m_sFolder) ? null : Directory.GetParent(m_sFolder);
			if(oParent != null)
				Folder = oParent.FullName;
		}

		private void refreshButton_Click(object sender, EventArgs e)
		{
			if(m_sFolder != null)
				ScanFolder();
		}
	}
}
