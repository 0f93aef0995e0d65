using System;
using System.Windows.Forms;
using Obsaro.Preferences;

namespace Obsaro.UI.LeafPanels
{
	/// <summary>
	/// The recent test plans of its Moniker, read as the list shows; a double click on one raises
	/// FileChanged with the plan in SelectedFile.
	/// </summary>
	public class RecentTestPlansPanel : UserControl
	{
		private readonly ListBox m_lstFiles = new ListBox();
		private RecentTestPlanPreferences m_oMoniker;

		public event EventHandler FileChanged;

		public RecentTestPlansPanel()
		{
			m_lstFiles.Dock = DockStyle.Fill;
			m_lstFiles.DoubleClick += lstFiles_DoubleClick;
			Controls.Add(m_lstFiles);
		}

		public RecentTestPlanPreferences Moniker
		{
			get { return m_oMoniker; }
			set
			{
				m_oMoniker = value;
				FillList();
			}
		}

		/// <summary>
		/// The list is read again each time it shows, so it holds the plans opened and saved since.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			if (Visible)
			{
				FillList();
			}
		}

		private void FillList()
		{
			m_lstFiles.Items.Clear();
			if (m_oMoniker != null)
			{
				m_lstFiles.Items.AddRange(m_oMoniker.Files);
			}
		}

		public string SelectedFile
		{
			get { return m_lstFiles.SelectedItem as string; }
		}

		private void lstFiles_DoubleClick(object oSender, EventArgs e)
		{
			if (SelectedFile != null && FileChanged != null)
			{
				FileChanged(this, EventArgs.Empty);
			}
		}
	}
}
