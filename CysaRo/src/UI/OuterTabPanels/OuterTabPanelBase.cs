using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using Obsaro.UI.LeafPanels;
using Obsaro.UI.Shared;

namespace Obsaro.UI.OuterTabPanels
{
	/// <summary>
	/// The panel of an outer tab: a hint panel on top (the hint text and buttons of the current leaf,
	/// or of this panel when the leaf has none) and the inner tabs below, one leaf panel per tab.
	/// Each inner tab page carries its selector in its Tag.
	/// </summary>
	public class OuterTabPanelBase : TabPanelBase
	{
		protected TabControlAdv m_oInnerTabControl;
		/// <summary>The area below the hint panel that holds the inner tab control.</summary>
		protected Panel m_oInnerTabForm;
		protected HintPanel m_oHintPanel;
		private Label m_oHintLabel;
		private FlowLayoutPanel m_oHintButtons;
		private bool m_bHintPanelEnabled = true;
		private bool m_bIsActive;
		private int m_ixCurrentInner = -1;
		private Size m_oMaxInnerTabControlSize = Size.Empty;

		public OuterTabPanelBase()
		{
			m_oHintLabel = new Label();
			m_oHintLabel.Dock = DockStyle.Fill;
			m_oHintLabel.TextAlign = ContentAlignment.MiddleLeft;
			m_oHintLabel.Font = new Font("Tahoma", 9f);
			m_oHintButtons = new FlowLayoutPanel();
			m_oHintButtons.Dock = DockStyle.Right;
			m_oHintButtons.FlowDirection = FlowDirection.RightToLeft;
			m_oHintButtons.WrapContents = false;
			m_oHintButtons.AutoSize = true;
			m_oHintButtons.BackColor = Color.Transparent;
			m_oHintPanel = new HintPanel(m_oHintLabel);
			m_oHintPanel.Dock = DockStyle.Top;
			m_oHintPanel.Height = 36;
			m_oHintPanel.Padding = new Padding(6, 3, 6, 3);
			m_oHintPanel.BackColor = Preferences.StylePreferences.HintGradientStart;
			m_oHintPanel.Controls.Add(m_oHintLabel);
			m_oHintPanel.Controls.Add(m_oHintButtons);

			m_oInnerTabControl = new TabControlAdv();
			m_oInnerTabControl.Dock = DockStyle.Fill;
			m_oInnerTabControl.Font = new Font("Arial", 9f);
			m_oInnerTabControl.ActiveTabFont = new Font("Arial", 9f, FontStyle.Bold);
			m_oInnerTabControl.SelectedIndexChanging += new SelectedIndexChangingEventHandler(innerTabControl_SelectedIndexChanging);
			m_oInnerTabControl.SelectedIndexChanged += new EventHandler(innerTabControl_SelectedIndexChanged);

			m_oInnerTabForm = new Panel();
			m_oInnerTabForm.Dock = DockStyle.Fill;
			m_oInnerTabForm.Controls.Add(m_oInnerTabControl);

			Controls.Add(m_oInnerTabForm);
			Controls.Add(m_oHintPanel);
		}

		#region Properties
		/// <summary>
		/// The largest size the inner tabs take; Size.Empty lets them fill the panel.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Size MaxInnerTabControlSize
		{
			get { return m_oMaxInnerTabControlSize; }
			set
			{
				m_oMaxInnerTabControlSize = value;
				PerformLayout();
			}
		}

		public int InnerTabWidth
		{
			get { return m_oInnerTabControl.Width; }
		}

		/// <summary>The dispatcher of the main window the panel is in; null while it is in none.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DispatcherBase Dispatcher
		{
			get { return MainForm == null ? null : MainForm.Dispatcher; }
		}

		public HintPanel HintPanel
		{
			get { return m_oHintPanel; }
		}

		[DefaultValue(true)]
		public bool HintPanelEnabled
		{
			get { return m_bHintPanelEnabled; }
			set
			{
				m_bHintPanelEnabled = value;
				m_oHintPanel.Visible = value;
			}
		}

		/// <summary>
		/// The panel of the selected inner tab, or null when there is none.
		/// </summary>
		public Control CurrentLeaf
		{
			get
			{
				TabPageAdv oPage = m_oInnerTabControl.SelectedTab;
				return oPage == null || oPage.Controls.Count == 0 ? null : oPage.Controls[0];
			}
		}

		public object CurrentTabSelector
		{
			get
			{
				TabPageAdv oPage = m_oInnerTabControl.SelectedTab;
				return oPage == null ? null : oPage.Tag;
			}
		}

		public TabControlAdv InnerTabControl
		{
			get { return m_oInnerTabControl; }
		}
		#endregion

		/// <summary>
		/// The images the inner tabs show (by their ImageIndex).
		/// </summary>
		protected void SetTabControlImageList(ImageList oImageList)
		{
			m_oInnerTabControl.ImageList = oImageList;
		}

		/// <summary>
		/// The bottom-right corner of a control, on the screen (where a menu or dialog for it is placed).
		/// </summary>
		protected static Point GetBottomRight(Control oControl)
		{
			return oControl.PointToScreen(new Point(oControl.Width, oControl.Height));
		}

		#region Inner tabs
		public void AddInnerTabPanel(Control oChild, string sTitle, object oSelector)
		{
			AddInnerTabPanel(oChild, sTitle, oSelector, true);
		}

		public void AddInnerTabPanel(Control oChild, string sTitle, object oSelector, bool bEnabled)
		{
			if(oChild == null)
				return;
			TabPageAdv oPage = new TabPageAdv();
			oPage.Text = TabPageBase.AdjustedTabTitle(sTitle, m_oInnerTabControl.Font);
			oPage.Tag = oSelector;
			oChild.Dock = DockStyle.Fill;
			oPage.Controls.Add(oChild);
			m_oInnerTabControl.TabPages.Add(oPage);
			oPage.TabEnabled = bEnabled;
			if(oChild is TabPanelBase)
				((TabPanelBase) oChild).ParentTabPage = oPage;
			if(m_ixCurrentInner < 0)
				m_ixCurrentInner = m_oInnerTabControl.SelectedIndex;
		}

		public void ReplaceInnerTabPanel(Control oChild, string sTitle, object oSelector)
		{
			TabPageAdv oPage = FindInnerTabPageBySelector(oSelector);
			if(oPage == null)
			{
				AddInnerTabPanel(oChild, sTitle, oSelector);
				return;
			}
			bool bIsCurrent = oPage == m_oInnerTabControl.SelectedTab;
			if(bIsCurrent && CurrentLeaf is LeafPanelBase && m_bIsActive)
				((LeafPanelBase) CurrentLeaf).OnDeactivated();
			if(!string.IsNullOrEmpty(sTitle))
				oPage.Text = TabPageBase.AdjustedTabTitle(sTitle, m_oInnerTabControl.Font);
			oPage.Controls.Clear();
			oChild.Dock = DockStyle.Fill;
			oPage.Controls.Add(oChild);
			if(oChild is TabPanelBase)
				((TabPanelBase) oChild).ParentTabPage = oPage;
			if(bIsCurrent && oChild is LeafPanelBase && m_bIsActive)
				((LeafPanelBase) oChild).OnActivated();
			RefreshHint();
		}

		public TabPageAdv FindInnerTabPageBySelector(object oSelector)
		{
			foreach(TabPageAdv oPage in m_oInnerTabControl.TabPages)
				if(oSelector != null && oSelector.Equals(oPage.Tag))
					return oPage;
			return null;
		}

		public Control FindInnerTabPanelBySelector(object oSelector)
		{
			TabPageAdv oPage = FindInnerTabPageBySelector(oSelector);
			return oPage == null || oPage.Controls.Count == 0 ? null : oPage.Controls[0];
		}

		public bool SelectInnerTabPageBySelector(object oSelector)
		{
			TabPageAdv oPage = FindInnerTabPageBySelector(oSelector);
			if(oPage != null && m_oInnerTabControl.SelectedTab != oPage)
				m_oInnerTabControl.SelectedTab = oPage;
			return oPage != null;
		}

		public void SetInnerTabTitle(string sTitle, object oSelector)
		{
			TabPageAdv oPage = FindInnerTabPageBySelector(oSelector);
			if(oPage != null)
				oPage.Text = TabPageBase.AdjustedTabTitle(sTitle, m_oInnerTabControl.Font);
		}

		public bool[] SaveInnerTabEnabledStates()
		{
			bool[] abEnabled = new bool[m_oInnerTabControl.TabCount];
			for(int ix = 0; ix < abEnabled.Length; ix++)
				abEnabled[ix] = m_oInnerTabControl.TabPages[ix].TabEnabled;
			return abEnabled;
		}

		public void RestoreInnerTabEnabledStates(bool[] abEnabled)
		{
			for(int ix = 0; ix < abEnabled.Length && ix < m_oInnerTabControl.TabCount; ix++)
				m_oInnerTabControl.TabPages[ix].TabEnabled = abEnabled[ix];
		}

		public void EnableOnlyInnerTabs(params object[] aoSelectors)
		{
			List<object> cSelectors = new List<object>(aoSelectors);
			foreach(TabPageAdv oPage in m_oInnerTabControl.TabPages)
				oPage.TabEnabled = cSelectors.Contains(oPage.Tag);
		}

		/// <summary>
		/// Called once the panel is placed in its outer tab page: the leaves get their parent pages
		/// and the hint panel shows the current leaf's hint.
		/// </summary>
		public void RealizeInnerPanels()
		{
			foreach(TabPageAdv oPage in m_oInnerTabControl.TabPages)
				if(oPage.Controls.Count > 0 && oPage.Controls[0] is TabPanelBase)
					((TabPanelBase) oPage.Controls[0]).ParentTabPage = oPage;
			RefreshHint();
		}
		#endregion

		#region Activation
		/// <summary>
		/// Returns true to refuse becoming the selected outer tab.
		/// </summary>
		public virtual bool OnActivating(int ixNewSelectedIndex)
		{
			LeafPanelBase oLeaf = CurrentLeaf as LeafPanelBase;
			return oLeaf != null && oLeaf.OnActivating();
		}

		public virtual void OnActivated()
		{
			m_bIsActive = true;
			m_ixCurrentInner = m_oInnerTabControl.SelectedIndex;
			LeafPanelBase oLeaf = CurrentLeaf as LeafPanelBase;
			if(oLeaf != null)
				oLeaf.OnActivated();
			RefreshHint();
		}

		/// <summary>
		/// Returns true to refuse leaving this outer tab.
		/// </summary>
		public virtual bool OnDeactivating()
		{
			LeafPanelBase oLeaf = CurrentLeaf as LeafPanelBase;
			return oLeaf != null && oLeaf.OnDeactivating();
		}

		public virtual void OnDeactivated()
		{
			LeafPanelBase oLeaf = CurrentLeaf as LeafPanelBase;
			if(oLeaf != null && m_bIsActive)
				oLeaf.OnDeactivated();
			m_bIsActive = false;
		}

		private void innerTabControl_SelectedIndexChanging(object sender, SelectedIndexChangingEventArgs e)
		{
			LeafPanelBase oLeaf = CurrentLeaf as LeafPanelBase;
			if(oLeaf != null && m_bIsActive)
				e.Cancel = oLeaf.OnDeactivating();
			if(!e.Cancel && m_bIsActive)
			{
				TabPageAdv oNew = m_oInnerTabControl.TabPages[e.NewSelectedIndex];
				LeafPanelBase oNewLeaf = oNew.Controls.Count > 0 ? oNew.Controls[0] as LeafPanelBase : null;
				if(oNewLeaf != null)
					e.Cancel = oNewLeaf.OnActivating();
			}
		}

		private void innerTabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(m_bIsActive)
			{
				if(m_ixCurrentInner >= 0 && m_ixCurrentInner < m_oInnerTabControl.TabCount)
				{
					TabPageAdv oOld = m_oInnerTabControl.TabPages[m_ixCurrentInner];
					LeafPanelBase oOldLeaf = oOld.Controls.Count > 0 ? oOld.Controls[0] as LeafPanelBase : null;
					if(oOldLeaf != null)
						oOldLeaf.OnDeactivated();
				}
				LeafPanelBase oLeaf = CurrentLeaf as LeafPanelBase;
				if(oLeaf != null)
					oLeaf.OnActivated();
			}
			m_ixCurrentInner = m_oInnerTabControl.SelectedIndex;
			RefreshHint();
		}
		#endregion

		#region Hint panel
		/// <summary>
		/// Shows the hint of the current leaf, or this panel's own when the leaf has none.
		/// </summary>
		/// <summary>
		/// The hint button of the current leaf (or of this panel) whose tag is oTag; null if none.
		/// </summary>
		public Control FindHintControlByTag(object oTag)
		{
			TabPanelBase oLeaf = CurrentLeaf as TabPanelBase;
			foreach(Control[] aoControls in new Control[][] { oLeaf != null ? oLeaf.HintControls : new Control[0], HintControls })
			{
				foreach(Control oControl in aoControls)
				{
					if(oControl != null && Equals(oControl.Tag, oTag))
						return oControl;
				}
			}
			return null;
		}

		/// <summary>
		/// Paints the inner tabs anew.
		/// </summary>
		public void RefreshTabControl()
		{
			m_oInnerTabControl.Refresh();
		}

		public void RefreshHint()
		{
			TabPanelBase oLeaf = CurrentLeaf as TabPanelBase;
			string sText = oLeaf != null && !string.IsNullOrEmpty(oLeaf.HintText) ? oLeaf.HintText : HintText;
			Control[] aoControls = oLeaf != null && oLeaf.HintControls.Length > 0 ? oLeaf.HintControls : HintControls;
			m_oHintLabel.Text = sText;
			m_oHintButtons.SuspendLayout();
			m_oHintButtons.Controls.Clear();
			// Right to left flow, so the controls are added last first to keep their order.
			for(int ix = aoControls.Length - 1; ix >= 0; ix--)
				if(aoControls[ix] != null)
					m_oHintButtons.Controls.Add(aoControls[ix]);
			m_oHintButtons.ResumeLayout();
		}
		#endregion

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if(m_oMaxInnerTabControlSize.IsEmpty)
				return;
			Rectangle r = m_oInnerTabForm.ClientRectangle;
			m_oInnerTabControl.Dock = DockStyle.None;
			m_oInnerTabControl.Bounds = new Rectangle(r.Left, r.Top, Math.Min(r.Width, m_oMaxInnerTabControlSize.Width), Math.Min(r.Height, m_oMaxInnerTabControlSize.Height));
		}
	}
}
