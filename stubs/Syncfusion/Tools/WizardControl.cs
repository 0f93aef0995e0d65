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

	public class WizardPage : Panel, ISupportInitialize
	{
		// designer-generated initialisation brackets: nothing is deferred
		public void BeginInit() { }
		public void EndInit() { }

		private WizardPage m_oNextPage, m_oPreviousPage;

		// a page chained after the wizard showed it changes its Back and Next buttons
		public WizardPage NextPage { get { return m_oNextPage; } set { m_oNextPage = value; OnChainChanged(); } }
		public WizardPage PreviousPage { get { return m_oPreviousPage; } set { m_oPreviousPage = value; OnChainChanged(); } }

		protected virtual void OnChainChanged() { }
	}

	public class WizardControlPage : WizardPage
	{
		private string m_sTitle = string.Empty;
		private string m_sDescription = string.Empty;
		private bool m_bBackEnabled = true, m_bBackVisible = true, m_bNextEnabled = true, m_bNextVisible = true;
		private bool m_bFinishEnabled = true, m_bFinishVisible = true, m_bCancelEnabled = true, m_bCancelVisible = true;
		private bool m_bHelpEnabled = true, m_bHelpVisible = true, m_bCancelOverFinish = true;

		public event EventHandler PageLoad;

		public WizardControlPage()
		{
		}

		public WizardControlPage(IContainer oContainer)
		{
			oContainer.Add(this);
		}

		// The states the wizard gives its buttons while this page is shown.
		public bool BackEnabled { get { return m_bBackEnabled; } set { m_bBackEnabled = value; RefreshButtons(); } }
		public bool BackVisible { get { return m_bBackVisible; } set { m_bBackVisible = value; RefreshButtons(); } }
		public bool NextEnabled { get { return m_bNextEnabled; } set { m_bNextEnabled = value; RefreshButtons(); } }
		public bool NextVisible { get { return m_bNextVisible; } set { m_bNextVisible = value; RefreshButtons(); } }
		public bool FinishEnabled { get { return m_bFinishEnabled; } set { m_bFinishEnabled = value; RefreshButtons(); } }
		public bool FinishVisible { get { return m_bFinishVisible; } set { m_bFinishVisible = value; RefreshButtons(); } }
		public bool CancelEnabled { get { return m_bCancelEnabled; } set { m_bCancelEnabled = value; RefreshButtons(); } }
		public bool CancelVisible { get { return m_bCancelVisible; } set { m_bCancelVisible = value; RefreshButtons(); } }
		public bool HelpEnabled { get { return m_bHelpEnabled; } set { m_bHelpEnabled = value; RefreshButtons(); } }
		public bool HelpVisible { get { return m_bHelpVisible; } set { m_bHelpVisible = value; RefreshButtons(); } }

		/// <summary>When set, Cancel takes Finish's place while Finish is hidden.</summary>
		public bool CancelOverFinish { get { return m_bCancelOverFinish; } set { m_bCancelOverFinish = value; RefreshButtons(); } }

		/// <summary>A full page covers the banner as well.</summary>
		public bool FullPage { get; set; }

		/// <summary>The name of the page in the wizard's card layout.</summary>
		public string LayoutName { get; set; }

		protected override void OnChainChanged()
		{
			RefreshButtons();
		}

		private void RefreshButtons()
		{
			WizardControl oWizard = FindWizard();
			if(oWizard != null && oWizard.SelectedPage == this)
				oWizard.RefreshButtons();
		}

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

	public class WizardControl : Panel, ISupportInitialize
	{
		// designer-generated initialisation brackets: nothing is deferred
		public void BeginInit() { }
		public void EndInit() { }

		private const int BANNER_HEIGHT = 56;
		private const int BUTTON_BAR_HEIGHT = 44;

		private readonly Panel m_pnlBanner = new Panel();
		private readonly Label m_lblTitle = new Label();
		private readonly Label m_lblDescription = new Label();
		private readonly ButtonAdv m_btnBack = new ButtonAdv();
		private readonly ButtonAdv m_btnNext = new ButtonAdv();
		private readonly ButtonAdv m_btnFinish = new ButtonAdv();
		private readonly ButtonAdv m_btnCancel = new ButtonAdv();
		private readonly ButtonAdv m_btnHelp = new ButtonAdv();
		private Panel m_pnlBannerPanel;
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

		/// <summary>Raised after Next has moved to the next page.</summary>
		public event EventHandler Next;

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
			m_btnHelp.Text = "Help";
			foreach(ButtonAdv btn in new ButtonAdv[] { m_btnBack, m_btnNext, m_btnFinish, m_btnCancel, m_btnHelp })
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
		public ButtonAdv HelpButton { get { return m_btnHelp; } }

		// Whether the banner's parts are laid out by the wizard; this wizard always places its own banner.
		public bool AutoLayoutBanner { get; set; }
		public bool AutoLayoutDescription { get; set; }
		public bool AutoLayoutTitle { get; set; }

		public bool BackButtonCausesValidation
		{
			get { return m_btnBack.CausesValidation; }
			set { m_btnBack.CausesValidation = value; }
		}

		/// <summary>The banner's image, title and description controls; null leaves them to the banner panel.</summary>
		public Control Banner { get; set; }
		public Control Title { get; set; }
		public Control Description { get; set; }

		public Theme Style { get; set; }

		/// <summary>A panel of the wizard's own children put in the place of its banner.</summary>
		public Panel BannerPanel
		{
			get { return m_pnlBannerPanel; }
			set
			{
				m_pnlBannerPanel = value;
				m_pnlBanner.Visible = value == null;
				PerformLayout();
			}
		}

		public WizardControlPage SelectedWizardPage
		{
			get { return SelectedPage as WizardControlPage; }
			set { SelectedPage = value; }
		}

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
				RefreshButtons();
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
			// the banner controls a form names as its title and description show the page's own
			if(Title != null)
				Title.Text = m_lblTitle.Text;
			if(Description != null)
				Description.Text = m_lblDescription.Text;
		}

		/// <summary>Gives the buttons the states the selected page asks for.</summary>
		internal void RefreshButtons()
		{
			WizardControlPage oPage = m_oSelectedPage as WizardControlPage;
			if(oPage == null)
				return;
			m_btnBack.Visible = oPage.BackVisible;
			m_btnBack.Enabled = oPage.BackEnabled && oPage.PreviousPage != null;
			m_btnNext.Visible = oPage.NextVisible;
			m_btnNext.Enabled = oPage.NextEnabled && oPage.NextPage != null;
			m_btnFinish.Visible = oPage.FinishVisible;
			m_btnFinish.Enabled = oPage.FinishEnabled;
			m_btnCancel.Visible = oPage.CancelVisible;
			m_btnCancel.Enabled = oPage.CancelEnabled;
			m_btnHelp.Visible = oPage.HelpVisible;
			m_btnHelp.Enabled = oPage.HelpEnabled;
			PerformLayout();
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
			{
				SelectedPage = oTarget;
				if(bForward && Next != null)
					Next(this, EventArgs.Empty);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle r = DisplayRectangle;
			m_pnlBanner.SetBounds(r.Left, r.Top, r.Width, BANNER_HEIGHT);
			int iBanner = BANNER_HEIGHT;
			if(m_pnlBannerPanel != null)
			{
				iBanner = m_pnlBannerPanel.Height;
				m_pnlBannerPanel.SetBounds(r.Left, r.Top, r.Width, iBanner);
			}
			if(m_oContainer != null)
				m_oContainer.SetBounds(r.Left, r.Top + iBanner, r.Width, Math.Max(0, r.Height - iBanner - BUTTON_BAR_HEIGHT));
			int x = r.Right - 10;
			foreach(ButtonAdv btn in new ButtonAdv[] { m_btnCancel, m_btnFinish, m_btnNext, m_btnBack, m_btnHelp })
			{
				if(!btn.Visible && btn.Parent != null && btn.Parent.Visible)
					continue;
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
