using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using Obsaro.IO;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// The list of a file browser: one row per file descriptor (the row's Tag), the columns of
	/// the item type shown, a context menu on a right click and, when sortable, a sort by the
	/// clicked column.
	/// </summary>
	public class FileListView : UserControl, IFileListView
	{
		private readonly ListView m_oList;
		private readonly Dictionary<int, FileListColumnInfo[]> m_cColumnGroups = new Dictionary<int, FileListColumnInfo[]>();
		private int m_ixColumnGroup;
		private PopupMenu m_oContextMenu;
		private List<IFileDescriptor> m_cSavedSelections;
		private int m_ixSortColumn = -1;
		private bool m_bSortAscending = true;

		public FileListView(FileListColumnInfo[] aoColumnInfo, bool bSortable)
		{
			m_oList = new ListView();
			m_oList.View = View.Details;
			m_oList.FullRowSelect = true;
			m_oList.HideSelection = false;
			m_oList.ShowItemToolTips = true;
			m_oList.Dock = DockStyle.Fill;
			m_oList.MouseUp += new MouseEventHandler(list_MouseUp);
			if(bSortable)
				m_oList.ColumnClick += new ColumnClickEventHandler(list_ColumnClick);
			Controls.Add(m_oList);
			SetColumnInfo(aoColumnInfo, 0);
		}

		#region IFileListView
		public IFileDescriptor[] ValidSelectedFileDescriptors
		{
			get
			{
				List<IFileDescriptor> cFiles = new List<IFileDescriptor>();
				foreach(ListViewItem oItem in m_oList.SelectedItems)
				{
					IFileDescriptor oDesc = oItem.Tag as IFileDescriptor;
					if(oDesc != null && oDesc.IsValid)
						cFiles.Add(oDesc);
				}
				return cFiles.ToArray();
			}
		}

		public int ValidSelectedCount
		{
			get { return ValidSelectedFileDescriptors.Length; }
		}

		public ListView List
		{
			get { return m_oList; }
		}

		public PopupMenu ContextPopupMenu
		{
			set { m_oContextMenu = value; }
		}

		public bool ValidSelectedCountExactly1
		{
			get { return ValidSelectedCount == 1; }
		}

		public bool ValidSelectedCountEmpty
		{
			get { return ValidSelectedCount == 0; }
		}

		public bool ValidSelectedCountGTOne
		{
			get { return ValidSelectedCount > 1; }
		}

		[Obsolete("use SetColumnInfos (FileListColumnInfo[] aoInfo, int ixColumnGroup)", true)]
		public FileListColumnInfo[] ColumnInfo
		{
			set { SetColumnInfo(value, 0); }
		}

		public void SetColumnInfo(FileListColumnInfo[] aoColumnInfo, int ixColumnGroup)
		{
			m_cColumnGroups[ixColumnGroup] = aoColumnInfo;
			m_ixColumnGroup = ixColumnGroup;
			RebuildColumns();
		}

		public void AddMruItem(string sPathRelativeTo, IFileDescriptor oDescriptor)
		{
			AddItem(sPathRelativeTo, oDescriptor, true);
		}

		public void AddItem(string sPathRelativeTo, IFileDescriptor oDescriptor)
		{
			AddItem(sPathRelativeTo, oDescriptor, false);
		}

		public void AddItems(string sPathRelativeTo, IFileDescriptor[] aoDescriptor, bool bClearList)
		{
			m_oList.BeginUpdate();
			if(bClearList)
				m_oList.Items.Clear();
			foreach(IFileDescriptor oDesc in aoDescriptor)
				AddItem(sPathRelativeTo, oDesc, false);
			m_oList.EndUpdate();
		}

		public void Clear()
		{
			m_oList.Items.Clear();
		}

		public void RebuildColumns()
		{
			FileListColumnInfo[] aoColumns;
			m_oList.Columns.Clear();
			if(!m_cColumnGroups.TryGetValue(m_ixColumnGroup, out aoColumns) || aoColumns == null)
				return;
			foreach(FileListColumnInfo oInfo in aoColumns)
				m_oList.Columns.Add(oInfo.Text, oInfo.Width, oInfo.IsNumber ? HorizontalAlignment.Right : HorizontalAlignment.Left);
		}

		public void SaveSelections()
		{
			m_cSavedSelections = new List<IFileDescriptor>(ValidSelectedFileDescriptors);
		}

		public bool RestoreSelections()
		{
			if(m_cSavedSelections == null)
				return false;
			foreach(ListViewItem oItem in m_oList.Items)
				oItem.Selected = m_cSavedSelections.Contains(oItem.Tag as IFileDescriptor);
			return true;
		}
		#endregion

		private void AddItem(string sPathRelativeTo, IFileDescriptor oDescriptor, bool bIsMru)
		{
			ListViewItem oItem = oDescriptor.MakeListViewItem(sPathRelativeTo ?? string.Empty, bIsMru);
			oItem.Tag = oDescriptor;
			m_oList.Items.Add(oItem);
		}

		private void list_MouseUp(object sender, MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right && m_oContextMenu != null)
				m_oContextMenu.Show(m_oList, e.Location);
		}

		private void list_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			// a second click on the same column turns the order round
			m_bSortAscending = e.Column == m_ixSortColumn ? !m_bSortAscending : true;
			m_ixSortColumn = e.Column;
			FileListColumnInfo[] aoColumns;
			bool bIsNumber = false, bIsDate = false;
			if(m_cColumnGroups.TryGetValue(m_ixColumnGroup, out aoColumns) && aoColumns != null && e.Column < aoColumns.Length)
			{
				bIsNumber = aoColumns[e.Column].IsNumber;
				bIsDate = aoColumns[e.Column].IsDate;
			}
			m_oList.ListViewItemSorter = new ColumnComparer(e.Column, m_bSortAscending, bIsNumber, bIsDate);
		}

		/// <summary>
		/// Orders the rows by the text of one column: as numbers or dates where the column holds
		/// them and both texts read as such, else as text.
		/// </summary>
		private class ColumnComparer : IComparer
		{
			private readonly int m_ixColumn;
			private readonly bool m_bAscending;
			private readonly bool m_bIsNumber;
			private readonly bool m_bIsDate;

			public ColumnComparer(int ixColumn, bool bAscending, bool bIsNumber, bool bIsDate)
			{
				m_ixColumn = ixColumn;
				m_bAscending = bAscending;
				m_bIsNumber = bIsNumber;
				m_bIsDate = bIsDate;
			}

			public int Compare(object x, object y)
			{
				string s1 = Text((ListViewItem) x);
				string s2 = Text((ListViewItem) y);
				int iResult;
				double d1, d2;
				DateTime dt1, dt2;
				if(m_bIsNumber && double.TryParse(s1, NumberStyles.Any, CultureInfo.CurrentCulture, out d1) && double.TryParse(s2, NumberStyles.Any, CultureInfo.CurrentCulture, out d2))
					iResult = d1.CompareTo(d2);
				else if(m_bIsDate && DateTime.TryParse(s1, out dt1) && DateTime.TryParse(s2, out dt2))
					iResult = dt1.CompareTo(dt2);
				else
					iResult = string.Compare(s1, s2, StringComparison.CurrentCultureIgnoreCase);
				return m_bAscending ? iResult : -iResult;
			}

			private string Text(ListViewItem oItem)
			{
				return m_ixColumn < oItem.SubItems.Count ? oItem.SubItems[m_ixColumn].Text : string.Empty;
			}
		}
	}
}
