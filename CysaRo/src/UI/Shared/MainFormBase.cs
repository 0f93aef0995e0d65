using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using CysaRo.LocalizedStrings;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.OuterTabPanels;
using Obsaro.Util;

namespace Obsaro.UI.Shared
{
	public partial class MainFormBase : Form
	{
		#region Properties
		public DispatcherBase Dispatcher
		{
			get
			{
				return m_oDispatcher;
			}
		}

		public Control OuterTabPanel
		{
			get
			{
				// Null when the selected outer tab page holds no control; the caller must check
				// before use.
				if(((Control) m_oOuterTabControl.SelectedTab).Controls.Count <= 0)
					return null;
				else
					return ((Control) m_oOuterTabControl.SelectedTab).Controls[0];
			}
		}

		public bool ProgressVisible
		{
			get
			{
				return m_oProgressPanel != null && m_oProgressPanel.Visible;
			}
		}

		// Return the selector of the current outer tab page
		public object OuterTabSelector
		{
			get
			{
				return ((Control) m_oOuterTabControl.SelectedTab).Tag;
			}
		}

		// Return the selectors of both the outer tab page and the inner tab page array containing controls.
		// It is a valid condition for there to be no currently selected tab controls, so
		// in that case, that element of the array will be null.
		public object[] CurrentTabSelectors
		{
			get
			{
				// Both entries come from the selected outer page; when it holds no
				// OuterTabPanelBase the two elements are the same Tag.
				return new object[] {((Control) m_oOuterTabControl.SelectedTab).Tag, CurrentTabSelector };
			}
		}

		// Return the label containing status in the progress panel, so external clients can
		// do things beyond what this class recognizes/supports.  Be very careful if you use this!
		public Label ProgressLabel
		{
			get
			{
				return m_oProgressPanel != null ? m_oProgressPanel.StatusLabel : null;
			}
		}

		/// <summary>
		/// Set or Get whether Progress panel button is showing
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ProgressButtonEnabled
		{
			get
			{
				return m_oProgressPanel.Button.Enabled;
			}
			set
			{
				m_oProgressPanel.Button.Enabled = value;
			}
		}

		/// <summary>
		/// Set or Get whether Progress panel "floats" above other objects in the UI
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

		public bool ProgressTopMost
		{
			get
			{
				return m_oProgressPanel.TopMost;
			}
			set
			{
				// Background painting is suppressed only around the TopMost change, so a repaint
				// in between does not show the disabled colours.
				SetIgnoreBGPaint(true);
				m_oProgressPanel.TopMost = value;
				SetIgnoreBGPaint(false);
			}
		}


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control CurrentLeaf
		{
			get
			{
				// Assumes the selected tab page has at least one control; an empty page throws
				// here, unlike the OuterTabPanel property.
				OuterTabPanelBase oOTP = ((Control) m_oOuterTabControl.SelectedTab).Controls[0] as OuterTabPanelBase;
				// if there is no OuterTabPanel, then the "leaf" IS the OuterTabPanel.
				return oOTP == null ? ((Control) m_oOuterTabControl.SelectedTab).Controls[0] : oOTP.CurrentLeaf;;
			}
		}

		///<summary>
		/// Return the Tag property of the tab at the current selection,
		/// or null if none.  Unlike the OuterTabSelector property, this will mix
		/// outer and inner tab Tag properties at the time of the current
		/// tab selection.
		///</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object CurrentTabSelector
		{
			get
			{
				OuterTabPanelBase oOTP = ((Control) m_oOuterTabControl.SelectedTab).Controls[0] as OuterTabPanelBase;
				// With no outer tab panel the outer page's own Tag is the selector, so outer and
				// inner selectors can come back mixed.
				return oOTP == null ? ((Control) m_oOuterTabControl.SelectedTab).Tag : oOTP.CurrentTabSelector;
			}
		}

		#endregion Properties

		#region Constructors and Initialization

		public MainFormBase()
		{
			InitializeComponent();
			// make sure we don't pop up before all is in order
			this.Visible = false;

			// Double buffering cuts flicker when panels are swapped in and out of the tab pages.
			this.DoubleBuffered = true;

			// clients can still add hardcoded tab pages sometimes... we just throw em away
			m_oOuterTabControl.TabPages.Clear();
			// why do we have empty tabs even though we clear the collection?  Set to null so we can detect dynamic creation in SelectedIndexChanged handler
			tabPageAdv1 = tabPageAdv2 = null;
			// set up handler to (de)activate panels
			// Prevent the outer selection logic! Otherwise it gets confusing about selectors...
			m_oOuterTabControl.UserMoveTabs = false;
			// Changing can veto a switch through the panels' OnDeactivating/OnActivating; Changed
			// then runs the deactivated/activated pair.
			m_oOuterTabControl.SelectedIndexChanging
				+= new Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventHandler(this.outerTabControl1_SelectedIndexChanging);
			m_oOuterTabControl.SelectedIndexChanged += new System.EventHandler(this.outerTabControl1_SelectedIndexChanged);
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			m_oOuterTabControl = new Syncfusion.Windows.Forms.Tools.TabControlAdv();
			this.tabPageAdv1 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			this.tabPageAdv2 = new Syncfusion.Windows.Forms.Tools.TabPageAdv();
			borderLayout1 = new Syncfusion.Windows.Forms.Tools.BorderLayout(components);
			this.m_oStatusPanel = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).BeginInit();
			this.m_oOuterTabControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(borderLayout1)).BeginInit();
			this.SuspendLayout();
			// 
			// m_oOuterTabControl
			// 
			this.m_oOuterTabControl.ActiveTabColor = System.Drawing.Color.FromArgb(((System.Byte)(248)), ((System.Byte)(203)), ((System.Byte)(80)));
			this.m_oOuterTabControl.ActiveTabFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
			this.m_oOuterTabControl.Controls.Add(this.tabPageAdv1);
			this.m_oOuterTabControl.Controls.Add(this.tabPageAdv2);
			this.m_oOuterTabControl.FocusOnTabClick = false;
			this.m_oOuterTabControl.Font = new System.Drawing.Font("Arial", 10F);
			this.m_oOuterTabControl.InactiveTabColor = System.Drawing.Color.FromArgb(((System.Byte)(118)), ((System.Byte)(161)), ((System.Byte)(204)));
			this.m_oOuterTabControl.Location = new System.Drawing.Point(0, 0);
			borderLayout1.SetMinimumSize(this.m_oOuterTabControl, new System.Drawing.Size(664, 312));
			this.m_oOuterTabControl.Name = "m_oOuterTabControl";
			borderLayout1.SetPosition(this.m_oOuterTabControl, Syncfusion.Windows.Forms.Tools.BorderPosition.Center);
			borderLayout1.SetPreferredSize(this.m_oOuterTabControl, new System.Drawing.Size(664, 312));
			this.m_oOuterTabControl.Size = new System.Drawing.Size(1043, 419);
			this.m_oOuterTabControl.TabIndex = 1;
			this.m_oOuterTabControl.TabPanelBackColor = System.Drawing.Color.FromArgb(((System.Byte)(147)), ((System.Byte)(182)), ((System.Byte)(232)));
			this.m_oOuterTabControl.TabStyle = typeof(Syncfusion.Windows.Forms.Tools.OneNoteStyleRenderer);
			this.m_oOuterTabControl.TextAlignment = System.Drawing.StringAlignment.Near;
			this.m_oOuterTabControl.Visible = false;
			// 
			// tabPageAdv1
			// 
			this.tabPageAdv1.Image = null;
			this.tabPageAdv1.ImageSize = new System.Drawing.Size(16, 16);
			this.tabPageAdv1.Location = new System.Drawing.Point(1, 31);
			this.tabPageAdv1.Name = "tabPageAdv1";
			this.tabPageAdv1.Size = new System.Drawing.Size(1040, 386);
			this.tabPageAdv1.TabIndex = 1;
			this.tabPageAdv1.Text = "<tabs set at run time>";
			this.tabPageAdv1.ThemesEnabled = false;
			// 
			// tabPageAdv2
			// 
			this.tabPageAdv2.Image = null;
			this.tabPageAdv2.ImageSize = new System.Drawing.Size(16, 16);
			this.tabPageAdv2.Location = new System.Drawing.Point(1, 31);
			this.tabPageAdv2.Name = "tabPageAdv2";
			this.tabPageAdv2.Size = new System.Drawing.Size(542, 209);
			this.tabPageAdv2.TabIndex = 1;
			this.tabPageAdv2.Text = "...";
			this.tabPageAdv2.ThemesEnabled = false;
			// 
			// borderLayout1
			// 
			borderLayout1.ContainerControl = this;
			borderLayout1.HGap = 0;
			borderLayout1.VGap = 0;
			// 
			// m_oStatusPanel
			// 
			this.m_oStatusPanel.BackColor = System.Drawing.Color.AliceBlue;
			this.m_oStatusPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.m_oStatusPanel.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.m_oStatusPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.m_oStatusPanel.Location = new System.Drawing.Point(0, 419);
			borderLayout1.SetMinimumSize(this.m_oStatusPanel, new System.Drawing.Size(1051, 33));
			this.m_oStatusPanel.Name = "m_oStatusPanel";
			borderLayout1.SetPosition(this.m_oStatusPanel, Syncfusion.Windows.Forms.Tools.BorderPosition.Bottom);
			borderLayout1.SetPreferredSize(this.m_oStatusPanel, new System.Drawing.Size(1051, 28));
			this.m_oStatusPanel.Size = new System.Drawing.Size(1043, 28);
			this.m_oStatusPanel.TabIndex = 8;
			// 
			// MainFormBase
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(1043, 447);
			this.Controls.Add(this.m_oStatusPanel);
			this.Controls.Add(this.m_oOuterTabControl);
			this.Name = "MainFormBase";
			((System.ComponentModel.ISupportInitialize)(this.m_oOuterTabControl)).EndInit();
			this.m_oOuterTabControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(borderLayout1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion Constructors and Initialization

		#region Public Methods
		public void StartUI()
		{
			// The model is resynced before any leaf is activated, so activation sees current data.
			Dispatcher.NotifyModelResync(true);

			// activate leaf panels (so the status info gets set)
			if(CurrentLeaf != null)
				((LeafPanelBase) CurrentLeaf).OnActivated();
			// show the panels

			m_oOuterTabControl.Visible = true;
			this.Visible = true;

			// On screens that have fewer pixels vertically, doing this Invalidate
			// makes sure that the main form gets painted's just right.
			this.Invalidate(true);

			// finish dispatcher stuff
			m_oDispatcher.OnUIStarted();
		}

		protected void HideStatusBar()
		{
			m_oStatusPanel.Visible = false;
			// Setting the position to None takes the hidden panel out of the border layout, so the
			// tab control fills the freed space.
			borderLayout1.SetPosition(m_oStatusPanel, Syncfusion.Windows.Forms.Tools.BorderPosition.None);
		}

		protected void AddOuterTabPanel(Control oChild, string sTitle, object oSelector)
		{
			AddOuterTabPanel(oChild, sTitle, oSelector, true);
		}

		// U.S. English calls it a "tab", so adding tabs should call this method a "tab panel"
		protected void AddOuterTabPanel(Control oChild, string sTitle, object oSelector, bool bEnabled)
		{
			if(oChild == null)
				return;

			// okay, it's Syncfusion's dumb thing again... you gotta set this up front.
			sTitle = TabPageBase.AdjustedTabTitle(sTitle, m_oOuterTabControl.Font);

			// Create the TabPage for this ... father that is about to be the child of another 
			TabPageAdv oOuterTab = new TabPageAdv();
			// The page is added to the tab control before the child goes in, so the page exists
			// when HookUpOuterPanel sets ParentTabPage.
			oOuterTab.Dock = DockStyle.Fill;
			m_oOuterTabControl.TabPages.Add(oOuterTab);
			
			// The child stays hidden while its title, tag and dock are set, and is shown only once
			// it is inside the page.
			oChild.Visible = false;

			oOuterTab.Text = sTitle;
			oOuterTab.Tag = oSelector;

			oChild.Dock = DockStyle.Fill;
			oOuterTab.Controls.Add(oChild);
			oChild.Visible = true;

			// Enabled state is set after the child is added, so a disabled tab still has its panel
			// in place.
			oOuterTab.TabEnabled = bEnabled;

			// Hook up the outer-tab control a little differently
			HookUpOuterPanel(oChild, oOuterTab, (m_oOuterTabControl.TabPages.Count == 1));
		}

		// Replace the panel for this tab that has this selector.  Also make sure it has
		// this title (in case things were re-ordered after it was initially created).
		public void ReplaceOuterTabPanel(Control oChild, object oSelector, string sTitle)
		{
			// A null oTabPage means no page has that selector; the casts below then throw.
			TabPageAdv oTabPage = FindOuterTabPageBySelector(oSelector);

			// Worked out before anything changes, because the active page needs deactivation and
			// layout suspension that other pages do not.
			bool bIsActive = (oTabPage == m_oOuterTabControl.SelectedTab);

			// Deactivate the panel... or it won't show up in the user's eyes after we're done.
			if(bIsActive)
			{
				if(CurrentLeaf is OuterTabPanelBase)
					((OuterTabPanelBase) CurrentLeaf).OnDeactivated();
				if(CurrentLeaf is LeafPanelBase)
					((LeafPanelBase) CurrentLeaf).IsShowing = false;

				// Suspend/Resume layout around removing child control of this active TabPageAdv.
				((Control) oTabPage).SuspendLayout();
			}

			// Set the title if the client wants it changed.
			if(!String.IsNullOrEmpty(sTitle))
				((Control) oTabPage).Text = TabPageBase.AdjustedTabTitle(sTitle, m_oOuterTabControl.Font);

			// figure out whether we have to replace anything at all!
			if(((Control) oTabPage).Controls.Count < 1 || oChild != ((Control) oTabPage).Controls[0])
			{
				// Get rid of the old one, if need be
				if(((Control) oTabPage).Controls.Count > 0 && ((Control) oTabPage).Controls[0] is OuterTabPanelBase)
					((OuterTabPanelBase) ((Control) oTabPage).Controls[0]).OnDeactivated();
				// Actually remove them all; don't dispose of them to avoid messing up things that still have references
				((Control) oTabPage).Controls.Clear();

				// Put the new one in
				oChild.Dock = DockStyle.Fill;
				((Control) oTabPage).Controls.Add(oChild);
				// Only the active page's new child is activated; an inactive page's panel waits
				// for its tab to be selected.
				HookUpOuterPanel(oChild, oTabPage, bIsActive);
				if(oChild is OuterTabPanelBase)
					((OuterTabPanelBase) oChild).HintPanelEnabled = !m_bDisableNewHintPanels;
			}

			// This repaints the parent "in some appropriate way" so the squiggly stuff behaves nicely.
			if(bIsActive)
				((Control) oTabPage).ResumeLayout(true);
		}

		// The original intention of this method was to avoid having to get a reference
		// to any particular InnerTab panel... so that this stuff can be dynamically replaced or reordered.
		// The outer and inner selectors can be the same.
		public void ReplaceInnerTabPanel(Control oChild, string sTitle, object oOuterSelector, object oInnerSelector)
		{
			OuterTabPanelBase oParent
				= (OuterTabPanelBase) FindOuterTabPanelBySelector(oOuterSelector);
			if(oParent != null)
				oParent.ReplaceInnerTabPanel(oChild, sTitle, oInnerSelector);
		}

		// Return whether an outer tab page with that selector was actually found.
		// If true, we hope the blasted thing is enabled or disabled now or it's PISSING ME OFF.
		public bool SetOuterTabEnabled(object oSelector, bool bEnabled)
		{
			TabPageAdv oTP = FindOuterTabPageBySelector(oSelector);
			// TabEnabled is left alone when it already has the wanted value, which avoids a
			// needless repaint.
			if(oTP != null && oTP.TabEnabled != bEnabled)
			{
				// In a very rare situation, it's possible to start redrawing partway through TabEnabled being set.
				// That will highlight the disabled background color in a particular way... this hack makes it never
				// paint certain colors.
				SetIgnoreBGPaint(oTP, true);
				oTP.TabEnabled = bEnabled;
				SetIgnoreBGPaint(oTP, false);
			}
			return oTP != null;
		}

        // Return whether an inner tab page with that selector was actually found.
        // If true, we hope the blasted thing is enabled or disabled now or it's PISSING ME OFF.
		public bool SetInnerTabEnabled(object oOuterSelector, object oInnerSelector, bool bEnabled)
		{
			TabPageAdv oInnerTP = FindInnerTabPageBySelectors(oOuterSelector, oInnerSelector);
			if(oInnerTP != null)
				oInnerTP.TabEnabled = bEnabled;
			return oInnerTP != null;
		}

		// This is a tool for the legacy test application; very special-case code for the X23 tests
		// legacy REge apps (the regular test version) desired the ability to disable ALL the buggers at once... dubious, but whatever
		public void DisableAllOuterTabsExcept(params object[] aoOuterSelector)
		{
			// Matching uses Equals on the Tag, so selectors must compare by value the same way as
			// when they were added.
			List<object> oExceptionList = new List<object>(aoOuterSelector);

			if(m_oOuterTabControl.TabPages != null)
			{
				// SetOuterTabEnabled searches the pages again by Tag, so two pages with equal Tags
				// both act on the first match.
				foreach(TabPageAdv oTP in m_oOuterTabControl.TabPages)
					if(!oExceptionList.Contains(oTP.Tag))
						SetOuterTabEnabled(oTP.Tag, false);
			}
		}

		// another very special case method for the X23 desktop test app
		public void EnableOnlyInnerTabs(object oOuterSelector, params object[] aoInnerSelector)
		{
			((OuterTabPanelBase) FindOuterTabPanelBySelector(oOuterSelector)).EnableOnlyInnerTabs(aoInnerSelector);
		}

		// Return whether an outer tab page with that selector was actually found.
		// If true, we hope the blasted thing is visible or not now or it's PISSING ME OFF.
		public bool SetOuterTabVisible(object oOuterSelector, bool bVisible)
		{
			TabPageAdv oOuterTP = FindOuterTabPageBySelector(oOuterSelector);
			if(oOuterTP != null)
				oOuterTP.TabVisible = bVisible;
			return oOuterTP != null;
		}

		// Return whether an inner tab page with that selector was actually found.
		// If true, we hope the blasted thing is visible or not now or it's PISSING ME OFF.
		public bool SetInnerTabVisible(object oOuterSelector, object oInnerSelector, bool bVisible)
		{
			TabPageAdv oInnerTP = FindInnerTabPageBySelectors(oOuterSelector, oInnerSelector);
			if(oInnerTP != null)
				oInnerTP.TabVisible = bVisible;
			return oInnerTP != null;
		}

		// Returns null if no outer tab page with that selector was found.
		// If this returns null, something's wrong.
		public Control FindOuterTabPanelBySelector(object oSelector)
		{
			TabPageAdv oTP = FindOuterTabPageBySelector(oSelector);
			return (oTP == null || ((Control) oTP).Controls.Count == 0 ? null : ((Control) oTP).Controls[0]);
		}

		// Returns null if no outer tab page with that selector was found.
		// If this returns null, something's wrong.
		public TabPageAdv FindOuterTabPageBySelector(object oSelector)
		{
			if(m_oOuterTabControl.TabPages != null)
			{
				foreach(TabPageAdv oOuterTP in m_oOuterTabControl.TabPages)
				{
					// oSelector must not be null, because Equals is called on it; the first page
					// whose Tag matches wins.
					if(oSelector.Equals(((Control) oOuterTP).Tag))
						return oOuterTP;
				}
			}
			return null;
		}

	   // Returns null if no inner tab page with that outer and inner selector was found.
		// If this returns null, something's wrong.
		public TabPageAdv FindInnerTabPageBySelectors(object oOuterSelector, object oInnerSelector)
		{
			// The direct cast throws when a page holds a panel that is not an OuterTabPanelBase;
			// FindInnerTabPanelBySelectors uses "as" instead.
			OuterTabPanelBase oOuterPanel = (OuterTabPanelBase) FindOuterTabPanelBySelector(oOuterSelector);
			return oOuterPanel == null ? null : oOuterPanel.FindInnerTabPageBySelector(oInnerSelector);
		}

		// Returns null if no inner tab panel with that outer and inner selector was found.
		// If this returns null, something's wrong.
		public Control FindInnerTabPanelBySelectors(object oOuterSelector, object oInnerSelector)
		{
			return FindInnerTabPanelBySelectors(oOuterSelector, oInnerSelector, false, false);
		}

		// Again Returns null if no inner tab panel with that outer and inner selector was found.
		// If this returns null, something's wrong.  
		// If found, bSelect will cause the found amongst us to become immediately visible; this is obviously for tabs that
		// expose special functionality... like saving or resetting or something.
		public Control FindInnerTabPanelBySelectors(object oOuterSelector, object oInnerSelector, bool bSelect)
		{
			return FindInnerTabPanelBySelectors(oOuterSelector, oInnerSelector, bSelect, false);
		}

		// Again Returns null if no inner tab panel with that outer and inner selector was found.
		// If this returns null, something's wrong.  
		// If found, bSelect will cause the found amongst us to become immediately visible.
		// if bSelectOuterFirst is set, the outer tab panel will be selected first, and then the
		// inner tab panel.   (Normally it's the opposite order, to {temporarily anyway} prevent
		// the currently-loaded client from running under mis-matched inner and outer tab selectors.)
		public Control FindInnerTabPanelBySelectors(object oOuterSelector, object oInnerSelector, bool bSelect,
			bool bSelectOuterFirst)
		{
			OuterTabPanelBase oOTP = FindOuterTabPanelBySelector(oOuterSelector) as OuterTabPanelBase;
			if(oOTP == null)
				return null;

			if(bSelect)
			{
				// At the explicit request of certain clients, make the outer tab page the
				// current selection first.  This is reversed from the default behavior.
				if(bSelectOuterFirst)
					SelectOuterTabPageBySelector(oOuterSelector);

				// Makes the inner tab the new selection, which also causes the associated
				// OnActivating() call to run too, eventually... So the tab controls will gotta handle it.
				oOTP.SelectInnerTabPageBySelector(oInnerSelector);

				// The default is execute the outer tab selection here, after the inner tab.
				if(!bSelectOuterFirst)
					SelectOuterTabPageBySelector(oOuterSelector);
			}

			return oOTP.FindInnerTabPanelBySelector(oInnerSelector);
		}

		// Two results are possible here... the program may have found an outer tab page by the selector,
		// or not. 
		//		True = It was found
		//		False = It wasn't found
		// Useful to encapsulate this stuff so outer tab panels don't have to access this part
		// of the main form UI stuff.
		public bool SelectOuterTabPageBySelector(object oSelector)
		{
			TabPageAdv oChild = FindOuterTabPageBySelector(oSelector);
			bool bToReturn = oChild != null;
			if(oChild != null)
			{
				// Only change the selection if it isn't already the selected tab.
				if(m_oOuterTabControl.SelectedTab != oChild)
					m_oOuterTabControl.SelectedTab = oChild;
			}
			return bToReturn;
		}

		public void SelectInnerTabPanelBySelectors(object oOuterSelector, object oInnerSelector)
		{
			((OuterTabPanelBase) FindOuterTabPanelBySelector(oOuterSelector)).SelectInnerTabPageBySelector(oInnerSelector);
		}

		[Obsolete("use version with parameters reversed", true)]
		public void SetOuterTabTitle(string sTitle, object oSelector)
		{
			SetOuterTabTitle(oSelector, sTitle);
		}

		// Finds the top-level TabPage and sets its title
		public void SetOuterTabTitle(object oSelector, string sTitle)
		{
			TabPageAdv oOuterTab = FindOuterTabPageBySelector(oSelector);

			if(oOuterTab != null)
			{
				((Control) oOuterTab).Text = TabPageBase.AdjustedTabTitle(sTitle, m_oOuterTabControl.Font);
			}
		}

		public void SetInnerTabTitle(string sTitle, object oOuterSelector, object oInnerSelector)
		{
			((OuterTabPanelBase) FindOuterTabPanelBySelector(oOuterSelector))
				.SetInnerTabTitle(sTitle, oInnerSelector);
		}

		//---------------------------------------------------------------

		// Save the tab-enabled state, so a client can use it to prevent changes for a while,
		// then bring it back later.  
		// This will save information about disabled tabs so they will stay disabled.
		// Inner tab states can be saved for a single outer tab only, if an oSelector is specified.
		//
		// Note that the client using this should call restore tab enabled states inside a "finally" block
		// for a try/catch section, if it is possible to get an exception... because otherwise someone might
		// escape the function, which would leave a dangling permanent push on the stack.
		public void SaveTabEnabledStates(object oSelector)
		{
			// Lazy-initialize
			if(m_cSavedTabEnableInfo == null)
				m_cSavedTabEnableInfo = new Stack<List<OuterTabEnabledInfo>>();

			// One entry is saved per outer page, by index; RestoreTabEnabledStates assumes the
			// page count and order have not changed since.
			int nPageCount = m_oOuterTabControl.TabCount;

			List<OuterTabEnabledInfo> oInfo = new List<OuterTabEnabledInfo>();

			for(int ix = 0; ix < nPageCount; ix++)
			{
				OuterTabEnabledInfo oOuterInfo = new OuterTabEnabledInfo();

				TabPageAdv oTabPage = m_oOuterTabControl.TabPages[ix];
				oOuterInfo.OuterEnabled = oTabPage.TabEnabled;

				// Assumes every outer page holds a control; an empty page throws here.
				OuterTabPanelBase oOTP = ((Control) oTabPage).Controls[0] as OuterTabPanelBase;
				if(oOTP != null)
				{
					// If there's a selector, only save information about that selector of interest
					if(oSelector == null || ((Control) oTabPage).Tag.Equals(oSelector))
						oOuterInfo.InnerEnabled = oOTP.SaveInnerTabEnabledStates();
				}

				oInfo.Add(oOuterInfo);
			}

			// Saves nest: each call pushes one snapshot, and every save must be matched by exactly
			// one restore.
			m_cSavedTabEnableInfo.Push(oInfo);
		}
		// Restore the tab-enabled state, so a client can use SaveTabEnabledStates
		// and set that state to temporarily modify tab page enabled states,
		// then after it's done, call this method to restore the original tab-enabled states.
		public void RestoreTabEnabledStates()
		{
			// Throws when called without a prior save, since the stack is still null or empty.
			List<OuterTabEnabledInfo> oInfo = m_cSavedTabEnableInfo.Pop();

			int nPageCount = m_oOuterTabControl.TabCount;

			for(int ix = 0; ix < nPageCount; ix++)
			{
				// More pages than saved entries throws here.
				OuterTabEnabledInfo oOuterInfo = oInfo[ix];
				if(oOuterInfo != null)
				{
					TabPageAdv oTabPage = m_oOuterTabControl.TabPages[ix];
					oTabPage.TabEnabled = oOuterInfo.OuterEnabled;

					// restore all the inner ones, but only if they were saved
					if(oOuterInfo.InnerEnabled != null)
						((OuterTabPanelBase) ((Control) oTabPage).Controls[0])
							.RestoreInnerTabEnabledStates(oOuterInfo.InnerEnabled);
				}
			}
		}

		// Clear the stacks on the leaf panel with these selectors.
		public void ClearOtherPanelStacks(object oOuterSelector, object oInnerSelector)
		{
			if(oInnerSelector != null)
			{
				LeafPanelBase oCurrLeaf
					= (LeafPanelBase) FindInnerTabPanelBySelectors(oOuterSelector, oInnerSelector);
				if(oCurrLeaf != null)
					oCurrLeaf.ClearStacks();
			}
		}
		#endregion Public Methods

		#region Protected Methods
		#region Progress panel support

		public void ShowProgressPanel(string sTitle, string sStatus)
		{
            // Point.Empty means the panel is centred rather than placed at a location.
            ShowProgressPanel(sTitle, sStatus, Point.Empty, false, true);
		}

		public void ShowProgressPanel(string sTitle, string sStatus, bool bShowAnyKeyMsg)
		{
            ShowProgressPanel(sTitle, sStatus, Point.Empty, bShowAnyKeyMsg, true);
		}

		public void ShowProgressPanel(string sTitle, string sStatus, Point oLocation, bool bShowAnyKeyMsg)
		{
            ShowProgressPanel(sTitle, sStatus, oLocation, bShowAnyKeyMsg, true);
		}

        public void ShowProgressPanel(string sTitle, string sStatus, Point oLocation, bool bShowAnyKeyMsg, bool bShowCancelButton)
        {
            s_oGeneralLogger.Debug("BasicShowProgressPanel  " + sTitle + " " + sStatus);
            if (m_oProgressPanel == null)
            {
                BasicCreateProgressPanel();
            }

            // The panel is created lazily, so ShowAnyKeyMsg, the location and the button are only
            // set after it exists.
            m_oProgressPanel.ShowAnyKeyMsg = bShowAnyKeyMsg;

            // first, set position
            if (oLocation != Point.Empty)
            {
                m_oProgressPanel.Location = oLocation;
            }
            else
            {
                CenterProgressPanel();
            }

            m_oProgressPanel.Button.Visible = bShowCancelButton;

            // Only the outer tab control is disabled, so the progress form, a separate owned
            // window, keeps its stop button working.
            SetUIEnabled(false, Cursors.WaitCursor);

            // Owner is set again on each show because HideProgressPanel clears it.
            m_oProgressPanel.Owner = this;
            m_oProgressPanel.Show(sTitle, sStatus);
        }

		public void StartProgressTimer()
		{
			m_oProgressPanel.StartTimer();
		}
		public void StopProgressTimer()
		{
			m_oProgressPanel.StopTimer();
		}

		public void ReactivateProgressForm()
		{
			m_oProgressPanel.Activate();
		}

		public virtual void HideProgressPanel()
		{
			s_oGeneralLogger.Debug("BasicHideProgressPanel ");
			// Throws when no progress panel has been created; call only after ShowProgressPanel.
			m_oProgressPanel.Hide();
			m_oProgressPanel.Owner = null;
			SetUIEnabled(true, Cursors.Default);
			// Undoes HandleStopTest disabling the button, so the next show starts with a usable
			// stop button.
			ProgressButtonEnabled = true;
			m_oProgressPanel.Enabled = true;
		}

		public void SetProgressButton(EProgressButton eButton)
		{
			if (m_oProgressPanel == null)
			{
				BasicCreateProgressPanel();
				// A panel first created here shows the any-key message by default until
				// ShowProgressPanel sets it.
				m_oProgressPanel.ShowAnyKeyMsg = true;
			}
			m_oProgressPanel.ButtonType = eButton;
		}

		public void SetProgress(string sTitle, string sProgress)
		{
			m_oProgressPanel.Title = sTitle;
			SetProgress(sProgress);
		}

		public void SetProgress(string sProgress)
		{
			m_oProgressPanel.Status = sProgress;
		}

		// This bit of magic reformats the panel to have arbitrary things in it.
		// Executing a sane logical pair of calls to do so will result in the panel
		// appearing normal as it was before.
		// First, call to dress it up for external controls: can put anything in it.
		protected void DecorateProgressPanel(Control oControl)
		{
			m_oProgressPanel.AddWidget(oControl);
			// It's also a good idea to ensure it's still positioned in the visible part
			// of the main form.
			if(m_oProgressPanel.Right > this.ClientRectangle.Right)
				m_oProgressPanel.Left = Math.Max(5, this.ClientRectangle.Width - m_oProgressPanel.Width - 5);
		}

		// Clean up the "decoration... meant to be called after the DecorateProgressPanel call above.
		// This returns the panel back to normal.
		protected void UnDecorateProgressPanel()
		{
			m_oProgressPanel.RemoveAddedWidgets();
		}
		#endregion // Progress panel support

		protected void SetUIEnabled(bool bEnabled, Cursor oCursor)
		{
			// we don't want to get task bar messages to flash when we set to disabled
			if(!bEnabled)
				SetIgnoreBGPaint(true);

			m_oOuterTabControl.Enabled = bEnabled;

			if(!bEnabled)
				SetIgnoreBGPaint(false);

			// Cursor.Current changes the cursor at once, and the form's Cursor keeps it while the
			// pointer is over the form.
			Cursor = Cursor.Current = oCursor;
		}

		// Define whether newly created outer tab panels will automatically be supplied with hint panels
		protected void SetHintPanelsEnabled(bool bEnabled)
		{
			// Stored so panels added later through ReplaceOuterTabPanel get the same setting.
			m_bDisableNewHintPanels = !bEnabled;
			// Go thru all the outer tab panels; find ones that are hint panel capable and
			// force them to accept new settings.  This is kind of hokey but in the spirit of this class.
			foreach(TabPageAdv oPage in m_oOuterTabControl.TabPages)
			{
				foreach(Control oC in oPage.Controls)
				{
					if(oC is OuterTabPanelBase)
						((OuterTabPanelBase) oC).HintPanelEnabled = bEnabled;
				}
			}
		}

		public bool IsUIEnabled
		{
			get
			{
				return m_oOuterTabControl.Enabled;
			}
		}
		#endregion

		#region Private Methods
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// The saved placement is put back after base.OnLoad, and only when session preferences
			// and a position exist.
			if(TabPanelBase.SessionPreferences != null && TabPanelBase.SessionPreferences.WindowPos != null)
				WinAPIHelper.SetPlacement(this, TabPanelBase.SessionPreferences.WindowPos, true);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Nothing is recorded or deactivated when an earlier handler has already cancelled the
			// close.
			if(!e.Cancel)
			{
				// record useful state to session prefs (in the likely case that will be saved)
				if(TabPanelBase.SessionPreferences != null)
					TabPanelBase.SessionPreferences.WindowPos = WinAPIHelper.GetPlacement(this);

				// If the user might have clicked the "Exit" button, then they didn't go thru the routines that
				// deactivate the outer panel normally... do it now.
				if(m_ixCurrentTabSelection >= 0)
				{
					OuterTabPanelBase oOTP
						= ((Control) m_oOuterTabControl.TabPages[m_ixCurrentTabSelection]).Controls[0] as OuterTabPanelBase;
					if(oOTP != null)
						oOTP.OnDeactivated();
				}
			}

			base.OnFormClosing(e);
		}

		/// <summary>
		/// Mono's close validates every control of the window through this, those of the tabs never
		/// shown too, whose panels have no test; Windows validates only the focused one. The close
		/// validates the controls shown.
		/// </summary>
		public override bool ValidateChildren()
		{
			return ValidateChildren(ValidationConstraints.Selectable | ValidationConstraints.Visible);
		}

		/// <summary>
		/// Index of the outer tab last activated, or -1 before the first SelectedIndexChanged; the
		/// deactivation on change and close relies on it.
		/// </summary>
		private int m_ixCurrentTabSelection = -1;

		private void outerTabControl1_SelectedIndexChanging(
			object sender, Syncfusion.Windows.Forms.Tools.SelectedIndexChangingEventArgs e)
		{
			// Setting SplitContainer SplitterDistance causes changing selected tab.
			// This problem occurs while opening report in Overlapping instrument tests 
			if (this.DesignMode)
				return;
			
			OuterTabPanelBase oOTP
				= ((Control) m_oOuterTabControl.SelectedTab).Controls[0] as OuterTabPanelBase;
			// The current panel may veto leaving; only if it allows, the target panel may veto
			// arriving.
			if(oOTP != null)
				e.Cancel = oOTP.OnDeactivating();

			if(!e.Cancel)
			{
				oOTP = ((Control) m_oOuterTabControl.TabPages[e.NewSelectedIndex]).Controls[0] as OuterTabPanelBase;
				if(oOTP != null)
					// new index isn't determined yet... but providing correct tab page is probably unnecessary
					// for particular clients (just provided for future-proofing)
					e.Cancel = oOTP.OnActivating(-1);
			}
		}

		private void outerTabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(this.DesignMode)
				return;

			// Uses the stored index because by now SelectedTab already points at the new page.
			if(m_ixCurrentTabSelection >= 0)
			{
				OuterTabPanelBase oOTP
					= ((Control) m_oOuterTabControl.TabPages[m_ixCurrentTabSelection])
						.Controls[0] as OuterTabPanelBase;
				if(oOTP != null)
					oOTP.OnDeactivated();
			}

			OuterTabPanelBase oNewOTP
				= ((Control) m_oOuterTabControl.SelectedTab).Controls[0] as OuterTabPanelBase;
			if(oNewOTP != null)
				oNewOTP.OnActivated();

			// Recorded last, so the next change deactivates this page.
			m_ixCurrentTabSelection = m_oOuterTabControl.SelectedIndex;
		}

		protected virtual void progressButton_Click(object oSender, EventArgs e)
		{
			HandleStopTest();
		}

		protected void HookUpOuterPanel(Control oChild, TabPageAdv oParentPage, bool bActivate)
		{
			// Scary race condition possible if the control is hooked till after someone tries to restart the hint text.
			if(oChild is TabPanelBase)
			{
				((TabPanelBase) oChild).ParentTabPage = oParentPage;

				// The outer tab panel needs to know so that hint panels can be set up properly and whatnot.
				if(oChild is OuterTabPanelBase)
					((OuterTabPanelBase) oChild).RealizeInnerPanels();
			}

			// be auto-activating if the tab panel claims to be visible...
			if(bActivate)
			{
				if(oChild is LeafPanelBase)
				{
					LeafPanelBase oLP = (LeafPanelBase) oChild;
					if(oLP.IsShowing)
						oLP.OnActivated();
				}
				else if(oChild is OuterTabPanelBase)
				{
					// Force outer tab panels to activate even if they are not IsShowing, because
					// they get activated all at once and "then" get shown.  This means unlike 
					// leaf panels, since this actually HAS contents, it has to get "active" first.
					OuterTabPanelBase oOTP = (OuterTabPanelBase) oChild;

					// Outer panels activate here even when not shown, since they are activated
					// first and shown afterwards; index 0 is passed as the activating page.
					oOTP.OnActivating(0);
					oOTP.OnActivated();
				}
			}
		}

		private void BasicCreateProgressPanel()
		{
			m_oProgressPanel = new TestProgressForm();
			//
			// progressPanel
			//
			m_oProgressPanel.Owner = this;

			// The stop button and key handler are wired once, when the panel is created, so
			// repeated shows do not add handlers.
			m_oProgressPanel.Button.Click += new System.EventHandler(this.progressButton_Click);
			m_oProgressPanel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_oProgressPanel_KeyDown);
		}

		protected virtual void m_oProgressPanel_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void CenterProgressPanel()
		{
			int nParentWidth = this.Width;
			// Centres over the first outer panel's inner tab width when it has one, otherwise over
			// the whole form.
			if(m_oOuterTabControl.TabPages.Count > 0 && ((TabPageAdv) m_oOuterTabControl.TabPages[0]).Controls.Count > 0
			   && ((TabPageAdv) m_oOuterTabControl.TabPages[0]).Controls[0] is OuterTabPanelBase)
				nParentWidth = ((OuterTabPanelBase) ((TabPageAdv) m_oOuterTabControl.TabPages[0]).Controls[0])
					.InnerTabWidth;

			// e.g. width 1000 and panel 400 give Left 300; never less than 10.
			m_oProgressPanel.Left = Math.Max(10, (nParentWidth - m_oProgressPanel.Width) / 2);
			m_oProgressPanel.Top = 10;
		}

		private void SetIgnoreBGPaint(bool bIgnoreBGPaint)
		{
			SetIgnoreBGPaint((TabPageAdv) m_oOuterTabControl.SelectedTab, bIgnoreBGPaint);
		}

		private void SetIgnoreBGPaint(TabPageAdv oPg, bool bIgnoreBGPaint)
		{
		}

		protected virtual void HandleStopTest()
		{
			SetProgress(SR.StoppingTestStatus);
			// The button is disabled before StopTest so a second click cannot ask for another stop
			// while the test is stopping.
			m_oProgressPanel.Button.Enabled = false;
			Dispatcher.StopTest();
			m_oProgressPanel.Hide();
		}

		#endregion // Private methods
	}
}
