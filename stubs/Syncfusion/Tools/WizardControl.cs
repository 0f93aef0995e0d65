// Stand-in for Syncfusion.Windows.Forms.Tools.WizardControl (Essential Tools): a wizard whose pages sit in a
// WizardContainer and are shown one at a time, with a banner (the page's title and description) above them and
// Back, Next, Finish and Cancel buttons below. Pages are chained by NextPage/PreviousPage; selecting a page raises
// BeforePageSelect (whose handler may redirect it), shows it, raises AfterPageSelect and the page's PageLoad.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.Wizard;

namespace Syncfusion.Windows.Forms.Tools.Wizard
{
	public delegate void WizardPageSelectEventHandler(object sender, WizardPageSelectEventArgs e);
}

namespace Syncfusion.Windows.Forms.Tools
{
	public class WizardPageSelectEventArgs : EventArgs
	{
		public WizardPageSelectEventArgs(WizardPage oPage)
		{
			Page = oPage;
		}

		/// <summary>The page about to be (or just) shown; a BeforePageSelect handler may put another in its place.</summary>
		public WizardPage Page { get; set; }
	}

	public class WizardPage : Panel
	{
		public WizardPage NextPage { get; set; }
		public WizardPage PreviousPage { get; set; }
	}

	public class WizardControlPage : WizardPage
	{
		private string m_sTitle = string.Empty;
		private string m_sDescription = string.Empty;

		public event EventHandler PageLoad;

		public string Title
		{
			get { return m_sTitle; }
			set
			{
				m_sTitle = value ?? string.Empty;
				WizardControl oWizard = FindWizard();
				if(oWizard != null)
					oWizard.RefreshBanner();
			}
		}

		public string Description
		{
			get { return m_sDescription; }
			set
			{
				m_sDescription = value ?? string.Empty;
				WizardControl oWizard = FindWizard();
				if(oWizard != null)
					oWizard.RefreshBanner();
			}
		}

		protected internal virtual void OnPageLoad(EventArgs e)
		{
			if(PageLoad != null)
				PageLoad(this, e);
		}

		private WizardControl FindWizard()
		{
			for(Control c = Parent; c != null; c = c.Parent)
				if(c is WizardControl)
					return (WizardControl)c;
			return null;
		}
	}

	/// <summary>Holds the pages, each filling it; only the selected one is visible.</summary>
	public class WizardContainer : Panel
	{
		public WizardContainer()
		{
			Dock = DockStyle.Fill;
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.Dock = DockStyle.Fill;
		}
	}

	public class WizardControl : Panel
	{
		private const int BANNER_HEIGHT = 56;
		private const int BUTTON_BAR_HEIGHT = 44;

		private readonly Panel m_pnlBanner = new Panel();
		private readonly Label m_lblTitle = new Label();
		private readonly Label m_lblDescription = new Label();
		private readonly ButtonAdv m_btnBack = new ButtonAdv();
		private readonly ButtonAdv m_btnNext = new ButtonAdv();
		private readonly ButtonAdv m_btnFinish = new ButtonAdv();
		private readonly ButtonAdv m_btnCancel = new ButtonAdv();
		private readonly GridBagLayout m_oGridBagLayout = new GridBagLayout();
		private WizardContainer m_oContainer;
		private WizardControlPage[] m_aoPages = new WizardControlPage[0];
		private WizardPage m_oSelectedPage;

		public event EventHandler Finish;
		public event EventHandler Cancel;
		public event CancelEventHandler BeforeNext;
		public event CancelEventHandler BeforeBack;
		public event WizardPageSelectEventHandler BeforePageSelect;
		public event WizardPageSelectEventHandler AfterPageSelect;

		public WizardControl()
		{
			m_lblTitle.Font = new Font(Font, FontStyle.Bold);
			m_lblTitle.SetBounds(10, 6, 600, 18);
			m_lblDescription.SetBounds(24, 26, 600, 28);
			m_pnlBanner.BackColor = Color.White;
			m_pnlBanner.Controls.Add(m_lblTitle);
			m_pnlBanner.Controls.Add(m_lblDescription);
			Controls.Add(m_pnlBanner);

			m_btnBack.Text = "< Back";
			m_btnNext.Text = "Next >";
			m_btnFinish.Text = "Finish";
			m_btnCancel.Text = "Cancel";
			foreach(ButtonAdv btn in new ButtonAdv[] { m_btnBack, m_btnNext, m_btnFinish, m_btnCancel })
			{
				btn.Size = new Size(80, 26);
				Controls.Add(btn);
			}
			m_btnBack.Click += delegate { MoveBy(false); };
			m_btnNext.Click += delegate { MoveBy(true); };
			m_btnFinish.Click += delegate { if(Finish != null) Finish(this, EventArgs.Empty); };
			m_btnCancel.Click += delegate { if(Cancel != null) Cancel(this, EventArgs.Empty); };
		}

		public ButtonAdv BackButton { get { return m_btnBack; } }
		public ButtonAdv NextButton { get { return m_btnNext; } }
		public ButtonAdv FinishButton { get { return m_btnFinish; } }
		public new ButtonAdv CancelButton { get { return m_btnCancel; } }

		/// <summary>Places children added to the wizard beside its own parts (anchor and insets of their constraints).</summary>
		public GridBagLayout GridBagLayout { get { return m_oGridBagLayout; } }

		public WizardContainer WizardPageContainer
		{
			get { return m_oContainer; }
			set
			{
				if(m_oContainer != null)
					Controls.Remove(m_oContainer);
				m_oContainer = value;
				if(m_oContainer != null)
				{
					m_oContainer.Dock = DockStyle.None;
					Controls.Add(m_oContainer);
				}
				PerformLayout();
			}
		}

		public WizardControlPage[] WizardPages
		{
			get { return m_aoPages; }
			set
			{
				m_aoPages = value ?? new WizardControlPage[0];
				foreach(WizardControlPage oPage in m_aoPages)
					oPage.Visible = false;
				m_oSelectedPage = null;
				if(m_aoPages.Length > 0)
					SelectedPage = m_aoPages[0];
			}
		}

		public WizardPage SelectedPage
		{
			get { return m_oSelectedPage; }
			set
			{
				if(value == null)
					return;
				WizardPageSelectEventArgs e = new WizardPageSelectEventArgs(value);
				if(BeforePageSelect != null)
					BeforePageSelect(this, e);
				if(e.Page == null)
					return;
				if(m_oSelectedPage != null && m_oSelectedPage != e.Page)
					m_oSelectedPage.Visible = false;
				m_oSelectedPage = e.Page;
				m_oSelectedPage.Visible = true;
				m_oSelectedPage.BringToFront();
				RefreshBanner();
				m_btnBack.Enabled = m_oSelectedPage.PreviousPage != null;
				m_btnNext.Enabled = m_oSelectedPage.NextPage != null;
				if(AfterPageSelect != null)
					AfterPageSelect(this, new WizardPageSelectEventArgs(m_oSelectedPage));
				if(m_oSelectedPage is WizardControlPage)
					((WizardControlPage)m_oSelectedPage).OnPageLoad(EventArgs.Empty);
			}
		}

		internal void RefreshBanner()
		{
			WizardControlPage oPage = m_oSelectedPage as WizardControlPage;
			m_lblTitle.Text = oPage != null ? oPage.Title : string.Empty;
			m_lblDescription.Text = oPage != null ? oPage.Description : string.Empty;
		}

		private void MoveBy(bool bForward)
		{
			if(m_oSelectedPage == null)
				return;
			CancelEventArgs e = new CancelEventArgs();
			if(bForward && BeforeNext != null)
				BeforeNext(this, e);
			else if(!bForward && BeforeBack != null)
				BeforeBack(this, e);
			if(e.Cancel)
				return;
			WizardPage oTarget = bForward ? m_oSelectedPage.NextPage : m_oSelectedPage.PreviousPage;
			if(oTarget != null)
				SelectedPage = oTarget;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle r = DisplayRectangle;
			m_pnlBanner.SetBounds(r.Left, r.Top, r.Width, BANNER_HEIGHT);
			if(m_oContainer != null)
				m_oContainer.SetBounds(r.Left, r.Top + BANNER_HEIGHT, r.Width, Math.Max(0, r.Height - BANNER_HEIGHT - BUTTON_BAR_HEIGHT));
			int x = r.Right - 10;
			foreach(ButtonAdv btn in new ButtonAdv[] { m_btnCancel, m_btnFinish, m_btnNext, m_btnBack })
			{
				x -= btn.Width;
				btn.Location = new Point(x, r.Bottom - BUTTON_BAR_HEIGHT + (BUTTON_BAR_HEIGHT - btn.Height) / 2);
				x -= 6;
			}
			foreach(Control c in Controls)
			{
				GridBagConstraints o = m_oGridBagLayout.GetConstraints(c);
				if(o == null || o.IsExcluded)
					continue;
				int cx = (o.Anchor & AnchorTypes.Right) != 0 ? r.Right - c.Width - o.Insets.Right : r.Left + o.Insets.Left;
				int cy = (o.Anchor & AnchorTypes.Top) != 0 ? r.Top + o.Insets.Top : r.Bottom - c.Height - o.Insets.Bottom;
				c.Location = new Point(cx, cy);
				c.BringToFront();
			}
		}
	}
}
