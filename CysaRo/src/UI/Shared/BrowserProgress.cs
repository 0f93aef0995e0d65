using System;
using System.Drawing;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// The progress box a file scan shows over its browser while it collects files: the folder
	/// being read, a progress bar over the files found, and a Stop button.
	/// </summary>
	public class BrowserProgress : Form
	{
		private Label m_oLabel;
		private ProgressBar m_oBar;
		private Button m_oStopButton;
		private Control m_oHostControl;

		public BrowserProgress()
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			BackColor = Color.AliceBlue;
			Size = new Size(360, 90);
			Visible = false;
			m_oLabel = new Label();
			m_oLabel.Text = SR.Progress_Scanning;
			m_oLabel.Bounds = new Rectangle(8, 8, 340, 20);
			m_oLabel.AutoEllipsis = true;
			m_oBar = new ProgressBar();
			m_oBar.Bounds = new Rectangle(8, 32, 340, 18);
			m_oStopButton = new Button();
			m_oStopButton.Text = SR.Progress_Stop;
			m_oStopButton.Bounds = new Rectangle(268, 56, 80, 26);
			Controls.AddRange(new Control[] { m_oLabel, m_oBar, m_oStopButton });
		}

		public Button StopButton { get { return m_oStopButton; } }

		/// <summary>
		/// The control the box is shown over; its form owns the box.
		/// </summary>
		public Control HostControl
		{
			get { return m_oHostControl; }
			set { m_oHostControl = value; }
		}

		/// <summary>
		/// True (and the call is passed to the host's thread) when called from the scanning thread.
		/// </summary>
		private bool Marshal(MethodInvoker oCall)
		{
			if(m_oHostControl == null || !m_oHostControl.InvokeRequired)
				return false;
			m_oHostControl.Invoke(oCall);
			return true;
		}

		public void InitializeProgress(int icFiles)
		{
			if(Marshal(delegate { InitializeProgress(icFiles); }))
				return;
			m_oBar.Minimum = 0;
			m_oBar.Maximum = Math.Max(1, icFiles);
			m_oBar.Value = 0;
		}

		public void AdvanceProgress(string sFile)
		{
			if(Marshal(delegate { AdvanceProgress(sFile); }))
				return;
			m_oLabel.Text = sFile;
			if(m_oBar.Value < m_oBar.Maximum)
				m_oBar.Value++;
			m_oLabel.Refresh();
			m_oBar.Refresh();
		}

		/// <summary>
		/// While folders are still being scanned: the number of files scanned so far.
		/// </summary>
		public void AdvanceScanProgress(int icScannedFiles)
		{
			if(Marshal(delegate { AdvanceScanProgress(icScannedFiles); }))
				return;
			m_oLabel.Text = string.Format("{0} {1}", SR.Progress_Scanning, icScannedFiles);
			m_oLabel.Refresh();
		}

		public void ShowHide(bool bShow)
		{
			if(Marshal(delegate { ShowHide(bShow); }))
				return;
			if(bShow)
			{
				if(!Visible)
				{
					Form oForm = m_oHostControl == null ? null : m_oHostControl.FindForm();
					if(oForm != null)
						Owner = oForm;
					Show();
				}
				Refresh();
			}
			else
			{
				Close();
			}
		}
	}
}
