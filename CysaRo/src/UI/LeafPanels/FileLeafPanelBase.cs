using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;
using Obsaro.IO;
using Obsaro.UI.Shared;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// Base of the file browser panels: a list of files (one row per file descriptor) that the
	/// host opens on a double click or with the Open hint button; New asks the host for a new file,
	/// Reports and E-mail (where the host allows them) hand it the selected files.
	/// </summary>
	public class FileLeafPanelBase : LeafPanelBase
	{
		protected IFileHandler m_oFileHandler;
		protected ListView m_oFileList;
		/// <summary>The list control of a browser that builds it with BasicBuildListView; its List is m_oFileList.</summary>
		protected FileListView m_oListView;
		private bool m_bSaveToWebEnabled;

		public FileLeafPanelBase()
		{
		}

		public FileLeafPanelBase(IFileHandler oFileHost)
		{
			m_oFileHandler = oFileHost;
			m_oFileList = new ListView();
			m_oFileList.View = View.Details;
			m_oFileList.FullRowSelect = true;
			m_oFileList.HideSelection = false;
			// several files are chosen to open at once or for one message
			m_oFileList.MultiSelect = oFileHost.FileBrowserInfo.CanMultiFileOpen || oFileHost.FileBrowserInfo.CanEMail;
			m_oFileList.Dock = DockStyle.Fill;
			m_oFileList.ShowItemToolTips = true;
			m_oFileList.DoubleClick += new EventHandler(fileList_DoubleClick);
			m_oFileList.SelectedIndexChanged += new EventHandler(fileList_SelectedIndexChanged);
			BuildHintControls();
		}

		/// <summary>
		/// Builds the file list as a FileListView in oParent with the columns given; the hint
		/// buttons are those of the file handler set before (m_oFileHandler). bSortable sorts the
		/// rows by a clicked column.
		/// </summary>
		protected void BasicBuildListView(Control oParent, FileListColumnInfo[] aoColumnInfo, EFileList eList, bool bSortable)
		{
			m_oListView = new FileListView(aoColumnInfo, bSortable);
			m_oFileList = m_oListView.List;
			m_oFileList.MultiSelect = m_oFileHandler != null && m_oFileHandler.FileBrowserInfo.CanMultiFileOpen;
			m_oFileList.DoubleClick += new EventHandler(fileList_DoubleClick);
			m_oFileList.SelectedIndexChanged += new EventHandler(fileList_SelectedIndexChanged);
			oParent.Controls.Add(m_oListView);
			if(m_oFileHandler != null)
				BuildHintControls();
		}

		/// <summary>
		/// The list built by BasicBuildListView; null in the browsers that show a plain list.
		/// </summary>
		public FileListView ListView
		{
			get { return m_oListView; }
		}

		private void BuildHintControls()
		{
			List<Control> cHints = new List<Control> {
				new HintPanelMultiButton(SR.HintBtn_New, new EventHandler(newButton_Click), EHint.New),
				new HintPanelButton(SR.HintBtn_Open, new EventHandler(openButton_Click), EHint.Open)
			};
			if(m_oFileHandler.FileBrowserInfo.CanReport)
				cHints.Add(new HintPanelButton(SR.HintButtonReports, new EventHandler(reportsButton_Click), EHint.Reports));
			if(m_oFileHandler.FileBrowserInfo.CanEMail)
				cHints.Add(new HintPanelButton(SR.HintButtonEMail, new EventHandler(emailButton_Click), EHint.SendEmail));
			HintControls = cHints.ToArray();
			UpdateHintButtons();
		}

		/// <summary>
		/// Index of the New button in HintControls.
		/// </summary>
		public int HintButtonIndex_New
		{
			get { return 0; }
		}

		/// <summary>
		/// Index of the Reports button in HintControls; -1 when the host makes no reports.
		/// </summary>
		public int HintButtonIndex_Reports
		{
			get { return (m_oFileHandler != null && m_oFileHandler.FileBrowserInfo.CanReport) ? 2 : -1; }
		}

		/// <summary>
		/// Whether each file type keeps a folder of its own.
		/// </summary>
		public bool RetainUniqueFoldersByType { get; set; }

		/// <summary>
		/// Whether the file type choice is shown.
		/// </summary>
		public bool TypeSelectorsVisible { get; set; }

		/// <summary>
		/// Whether clicking a column header filters the list by it.
		/// </summary>
		public bool ColumnFilterEnabled { get; private set; }

		public void EnableColumnFilter(bool bEnable)
		{
			ColumnFilterEnabled = bEnable;
		}

		/// <summary>
		/// Shows the files with the given columns.
		/// </summary>
		public void ModifyBrowserColumns(FileListColumnInfo[] aoColumns)
		{
			SetColumns(aoColumns);
			RefreshFileList();
		}

		/// <summary>
		/// Reads the file list anew.
		/// </summary>
		public virtual void RefreshFileList()
		{
		}

		public ListView List
		{
			get { return m_oFileList; }
		}

		public bool SaveToWebEnabled
		{
			get { return m_bSaveToWebEnabled; }
		}

		public void SetSaveToWebEnabled(bool bEnabled)
		{
			m_bSaveToWebEnabled = bEnabled;
		}

		/// <summary>
		/// The descriptors of the selected files.
		/// </summary>
		public IFileDescriptor[] SelectedFileDescriptors
		{
			get
			{
				List<IFileDescriptor> cFiles = new List<IFileDescriptor>();
				foreach(ListViewItem oItem in m_oFileList.SelectedItems)
				{
					IFileDescriptor oDesc = oItem.Tag as IFileDescriptor;
					if(oDesc != null && oDesc.IsValid)
						cFiles.Add(oDesc);
				}
				return cFiles.ToArray();
			}
		}

		/// <summary>
		/// Sets the list's columns from the column infos.
		/// </summary>
		protected void SetColumns(FileListColumnInfo[] aoColumns)
		{
			m_oFileList.Columns.Clear();
			if(aoColumns == null)
				return;
			foreach(FileListColumnInfo oInfo in aoColumns)
				m_oFileList.Columns.Add(oInfo.Text, oInfo.Width, oInfo.IsNumber ? HorizontalAlignment.Right : HorizontalAlignment.Left);
		}

		/// <summary>
		/// Shows the descriptors, one row each, with paths relative to sRelativeTo.
		/// </summary>
		protected void FillList(IEnumerable<IFileDescriptor> cFiles, string sRelativeTo, bool bIsMru)
		{
			m_oFileList.BeginUpdate();
			m_oFileList.Items.Clear();
			foreach(IFileDescriptor oDesc in cFiles)
			{
				ListViewItem oItem = oDesc.MakeListViewItem(sRelativeTo ?? string.Empty, bIsMru);
				oItem.Tag = oDesc;
				m_oFileList.Items.Add(oItem);
			}
			m_oFileList.EndUpdate();
			UpdateHintButtons();
		}

		/// <summary>
		/// Opens the selected files through the host.
		/// </summary>
		public void OpenSelectedFiles()
		{
			IFileDescriptor[] aoFiles = SelectedFileDescriptors;
			if(aoFiles.Length > 0)
				m_oFileHandler.OpenFiles(aoFiles, EFileOpenType.UseDefault, true);
		}

		private void UpdateHintButtons()
		{
			if(HintControls.Length > 1 && HintControls[1] != null)
				HintControls[1].Enabled = m_oFileList.SelectedItems.Count > 0;
		}

		private void fileList_DoubleClick(object sender, EventArgs e)
		{
			OpenSelectedFiles();
		}

		private void fileList_SelectedIndexChanged(object sender, EventArgs e)
		{
			fileListView_SelectedIndexChanged(sender, e);
		}

		/// <summary>
		/// The selection of the file list changed; browsers with hint buttons of their own override
		/// this.
		/// </summary>
		protected virtual void fileListView_SelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateHintButtons();
		}

		/// <summary>
		/// Whether the files listed can be merged into the open one; a browser of files that
		/// can't says so.
		/// </summary>
		protected virtual bool SupportsMerge
		{
			get { return true; }
		}

		private void newButton_Click(object sender, EventArgs e)
		{
			m_oFileHandler.HandleNewWindowMenuItemClick(sender);
		}

		private void openButton_Click(object sender, EventArgs e)
		{
			OpenSelectedFiles();
		}

		private void reportsButton_Click(object sender, EventArgs e)
		{
			IFileDescriptor[] aoFiles = SelectedFileDescriptors;
			if(aoFiles.Length > 0)
				m_oFileHandler.ReportFiles(aoFiles);
		}

		private void emailButton_Click(object sender, EventArgs e)
		{
			IFileDescriptor[] aoFiles = SelectedFileDescriptors;
			if(aoFiles.Length > 0)
				m_oFileHandler.EMailFiles(aoFiles);
		}
	}
}
