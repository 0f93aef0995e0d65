using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Obsaro.F6.UI
{
	/// <summary>
	/// Picks the relay files a batch job works on: files chosen one by one, or every relay file of a
	/// folder (with its subfolders when asked). FileList holds the paths; SelectionChanged is raised
	/// whenever it changes.
	/// </summary>
	public class RelayFileSelectionControl : UserControl
	{
		private const string RELAY_FILE_PATTERN = "*.psx";

		private RadioButton rbFiles;
		private RadioButton rbFolder;
		private TextBox txtPath;
		private Button btnBrowse;
		private CheckBox chkSubfolders;
		private List<string> m_cFiles = new List<string>();

		public event EventHandler SelectionChanged;

		public RelayFileSelectionControl()
		{
			rbFiles = new RadioButton { Text = "Files", AutoSize = true, Checked = true };
			rbFolder = new RadioButton { Text = "Folder", AutoSize = true };
			txtPath = new TextBox { ReadOnly = true, Width = 420 };
			btnBrowse = new Button { Text = "...", Width = 30 };
			chkSubfolders = new CheckBox { Text = "Include subfolders", AutoSize = true, Enabled = false };
			FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
			pnl.Controls.AddRange(new Control[] { rbFiles, rbFolder, txtPath, btnBrowse, chkSubfolders });
			Controls.Add(pnl);
			rbFolder.CheckedChanged += delegate { chkSubfolders.Enabled = rbFolder.Checked; Select(new string[0], String.Empty); };
			chkSubfolders.CheckedChanged += delegate { if (rbFolder.Checked && txtPath.Text.Length > 0) SelectFolder(txtPath.Text); };
			btnBrowse.Click += btnBrowse_Click;
		}

		/// <summary>
		/// The relay files chosen.
		/// </summary>
		public List<string> FileList
		{
			get { return m_cFiles; }
		}

		private void btnBrowse_Click(object sender, EventArgs e)
		{
			if (rbFiles.Checked)
			{
				using (OpenFileDialog dlg = new OpenFileDialog { Multiselect = true, Filter = "Relay files (*.psx)|*.psx" })
				{
					if (dlg.ShowDialog(this) == DialogResult.OK)
						Select(dlg.FileNames, string.Join("; ", dlg.FileNames));
				}
			}
			else
			{
				using (FolderBrowserDialog dlg = new FolderBrowserDialog { SelectedPath = txtPath.Text })
				{
					if (dlg.ShowDialog(this) == DialogResult.OK)
						SelectFolder(dlg.SelectedPath);
				}
			}
		}

		private void SelectFolder(string sFolder)
		{
			List<string> cFiles = new List<string>();
			Obsaro.Util.FileHelper.AddReadableFiles(cFiles, sFolder, RELAY_FILE_PATTERN, chkSubfolders.Checked);
			Select(cFiles.ToArray(), sFolder);
		}

		private void Select(string[] asFiles, string sShown)
		{
			m_cFiles.Clear();
			m_cFiles.AddRange(asFiles);
			txtPath.Text = sShown;
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
