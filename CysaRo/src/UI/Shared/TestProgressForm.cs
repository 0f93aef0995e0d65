using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// The small window the main form shows over its tabs while a test or a long job runs: a title,
	/// a status line, the elapsed time and a Stop (Collect, Continue) button. Callers may add their
	/// own controls to it for a while.
	/// </summary>
	public class TestProgressForm : Form
	{
		private Label m_oTitleLabel;
		private Label m_oStatusLabel;
		private Label m_oTimeLabel;
		private Label m_oAnyKeyLabel;
		private Button m_oButton;
		private FlowLayoutPanel m_oWidgets;
		private Timer m_oTimer;
		private Stopwatch m_oStopwatch = new Stopwatch();
		private EProgressButton m_eButtonType;
		private List<Control> m_cAddedWidgets = new List<Control>();

		public TestProgressForm()
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ControlBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			KeyPreview = true;
			BackColor = Color.AliceBlue;
			Size = new Size(420, 150);

			m_oTitleLabel = new Label();
			m_oTitleLabel.Font = new Font("Tahoma", 10f, FontStyle.Bold);
			m_oTitleLabel.Bounds = new Rectangle(10, 8, 300, 20);
			m_oStatusLabel = new Label();
			m_oStatusLabel.Font = new Font("Tahoma", 9f);
			m_oStatusLabel.Bounds = new Rectangle(10, 32, 300, 40);
			m_oTimeLabel = new Label();
			m_oTimeLabel.Bounds = new Rectangle(10, 76, 150, 18);
			m_oAnyKeyLabel = new Label();
			m_oAnyKeyLabel.Text = SR.ProgressBar_AnyKey;
			m_oAnyKeyLabel.Bounds = new Rectangle(10, 96, 300, 18);
			m_oButton = new Button();
			m_oButton.Bounds = new Rectangle(320, 30, 80, 28);
			m_oButton.Text = SR.BtnStop;
			m_oWidgets = new FlowLayoutPanel();
			m_oWidgets.Bounds = new Rectangle(10, 118, 390, 0);
			m_oWidgets.AutoSize = true;
			Controls.AddRange(new Control[] { m_oTitleLabel, m_oStatusLabel, m_oTimeLabel, m_oAnyKeyLabel, m_oButton, m_oWidgets });

			m_oTimer = new Timer();
			m_oTimer.Interval = 500;
			m_oTimer.Tick += delegate { ShowElapsed(); };
		}

		public Label StatusLabel { get { return m_oStatusLabel; } }
		public Button Button { get { return m_oButton; } }

		public string Title
		{
			get { return m_oTitleLabel.Text; }
			set { m_oTitleLabel.Text = value; }
		}

		public string Status
		{
			get { return m_oStatusLabel.Text; }
			set
			{
				m_oStatusLabel.Text = value;
				m_oStatusLabel.Refresh();
			}
		}

		public bool ShowAnyKeyMsg
		{
			get { return m_oAnyKeyLabel.Visible; }
			set { m_oAnyKeyLabel.Visible = value; }
		}

		public EProgressButton ButtonType
		{
			get { return m_eButtonType; }
			set
			{
				m_eButtonType = value;
				m_oButton.Text = value == EProgressButton.Collect ? SR.BtnCollect : (value == EProgressButton.Continue || value == EProgressButton.Play) ? value.ToString() : SR.BtnStop;
			}
		}

		public void Show(string sTitle, string sStatus)
		{
			Title = sTitle;
			Status = sStatus;
			// Under Mono a hidden form whose owner was cleared stays parented to a hidden window,
			// so a form shown again gets a new window (it takes the owner set before this call).
			if(IsHandleCreated && !Visible)
				RecreateHandle();
			Show();
		}

		public void StartTimer()
		{
			m_oStopwatch.Reset();
			m_oStopwatch.Start();
			ShowElapsed();
			m_oTimer.Start();
		}

		public void StopTimer()
		{
			m_oTimer.Stop();
			m_oStopwatch.Stop();
		}

		private void ShowElapsed()
		{
			TimeSpan t = m_oStopwatch.Elapsed;
			m_oTimeLabel.Text = string.Format("{0:00}:{1:00}:{2:00}", (int)t.TotalHours, t.Minutes, t.Seconds);
		}

		/// <summary>
		/// Adds a control below the status; the window grows to hold it.
		/// </summary>
		public void AddWidget(Control oControl)
		{
			m_cAddedWidgets.Add(oControl);
			m_oWidgets.Controls.Add(oControl);
			Height = m_oWidgets.Bottom + 40;
			Width = Math.Max(Width, m_oWidgets.Right + 20);
		}

		/// <summary>The first added widget of the type, or null.</summary>
		public Control FindAddedWidgetByType(Type oType)
		{
			foreach(Control c in m_cAddedWidgets)
				if(oType.IsInstanceOfType(c))
					return c;
			return null;
		}

		public void RemoveAddedWidgets()
		{
			foreach(Control c in m_cAddedWidgets)
				m_oWidgets.Controls.Remove(c);
			m_cAddedWidgets.Clear();
			Size = new Size(420, 150);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
				m_oTimer.Dispose();
			base.Dispose(disposing);
		}
	}
}
