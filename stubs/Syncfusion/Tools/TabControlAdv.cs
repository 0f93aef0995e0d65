// Stand-in for Syncfusion.Windows.Forms.Tools (Essential Tools): the tab control. Pages are panels; the control draws
// a strip of tabs above the selected page, skips hidden tabs, refuses clicks on disabled ones, and lets a handler
// veto a change of tab through SelectedIndexChanging.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class SelectedIndexChangingEventArgs : CancelEventArgs
	{
		public SelectedIndexChangingEventArgs(int ixNew)
		{
			NewSelectedIndex = ixNew;
		}

		public int NewSelectedIndex { get; private set; }
	}

	public delegate void SelectedIndexChangingEventHandler(object sender, SelectedIndexChangingEventArgs e);

	/// <summary>Names a tab look; the stand-in draws every style the same way.</summary>
	public class OneNoteStyleRenderer
	{
	}

	public class TabRendererDockingWhidbey
	{
	}

	public partial class TabPageAdv : Panel
	{
		private bool m_bTabEnabled = true;
		private bool m_bTabVisible = true;

		public TabPageAdv() { }

		public TabPageAdv(string sText)
		{
			Text = sText;
		}

		[Browsable(true)]
		public override string Text
		{
			get { return base.Text; }
			set
			{
				base.Text = value;
				if(Parent != null)
					Parent.Invalidate();
			}
		}

		/// <summary>
		/// Image, ImageIndex and ImageSize are only stored: this stub's strip draws each tab's text
		/// alone, whereas Syncfusion's TabControlAdv draws a tab's image beside its text.
		/// </summary>
		public Image Image { get; set; }
		public int ImageIndex { get; set; }
		public Size ImageSize { get; set; }
		public bool ThemesEnabled { get; set; }

		public bool TabEnabled
		{
			get { return m_bTabEnabled; }
			set
			{
				m_bTabEnabled = value;
				Enabled = value;
				if(Parent != null)
					Parent.Invalidate();
			}
		}

		public bool TabVisible
		{
			get { return m_bTabVisible; }
			set
			{
				m_bTabVisible = value;
				TabControlAdv oTC = Parent as TabControlAdv;
				if(oTC != null)
					oTC.OnTabVisibleChanged(this);
			}
		}
	}

	public class TabPageAdvCollection : IEnumerable
	{
		private readonly TabControlAdv m_oOwner;
		internal readonly List<TabPageAdv> m_cPages = new List<TabPageAdv>();

		internal TabPageAdvCollection(TabControlAdv oOwner)
		{
			m_oOwner = oOwner;
		}

		public int Count { get { return m_cPages.Count; } }
		public TabPageAdv this[int ix] { get { return m_cPages[ix]; } }
		public void Add(TabPageAdv oPage) { m_oOwner.Controls.Add(oPage); }
		public void AddRange(TabPageAdv[] aoPages) { foreach(TabPageAdv p in aoPages) Add(p); }
		public void Insert(int ix, TabPageAdv oPage)
		{
			m_oOwner.Controls.Add(oPage);
			m_cPages.Remove(oPage);
			m_cPages.Insert(ix, oPage);
			m_oOwner.Invalidate();
		}
		public void Remove(TabPageAdv oPage) { m_oOwner.Controls.Remove(oPage); }
		public void RemoveAt(int ix) { Remove(m_cPages[ix]); }
		public bool Contains(TabPageAdv oPage) { return m_cPages.Contains(oPage); }
		public int IndexOf(TabPageAdv oPage) { return m_cPages.IndexOf(oPage); }

		public void Clear()
		{
			foreach(TabPageAdv p in m_cPages.ToArray())
				m_oOwner.Controls.Remove(p);
		}

		public IEnumerator GetEnumerator() { return m_cPages.ToArray().GetEnumerator(); }
	}

	public partial class TabControlAdv : Control, ISupportInitialize
	{
		private readonly TabPageAdvCollection m_cPages;
		private int m_ixSelected = -1;
		private const int STRIP_HEIGHT = 28;

		/// <summary>
		/// The images the tab pages name by ImageIndex.
		/// </summary>
		public ImageList ImageList { get; set; }

		public TabControlAdv()
		{
			m_cPages = new TabPageAdvCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			ActiveTabColor = SystemColors.Window;
			InactiveTabColor = SystemColors.Control;
			TabPanelBackColor = SystemColors.Control;
			ActiveTabFont = Font;
			UserMoveTabs = true;
		}

		public TabPageAdvCollection TabPages { get { return m_cPages; } }
		public int TabCount { get { return m_cPages.Count; } }
		public Color ActiveTabColor { get; set; }
		public Color InactiveTabColor { get; set; }
		public Color TabPanelBackColor { get; set; }
		public Font ActiveTabFont { get; set; }
		public bool FocusOnTabClick { get; set; }
		/// <summary>
		/// Stored only: this stub gives no way to drag tabs to a new place, whereas Syncfusion's
		/// TabControlAdv lets the user move tabs while this is true.
		/// </summary>
		public bool UserMoveTabs { get; set; }
		/// <summary>
		/// Stored only: OnPaint never reads this type, whereas Syncfusion's TabControlAdv draws its
		/// tabs with the renderer type set here, such as TabRendererWhidbey.
		/// </summary>
		public Type TabStyle { get; set; }
		public StringAlignment TextAlignment { get; set; }
		public Size ItemSize { get; set; }
		public int TabGap { get; set; }
		public bool ThemesEnabled { get; set; }

		public event SelectedIndexChangingEventHandler SelectedIndexChanging;
		public event EventHandler SelectedIndexChanged;

		public int SelectedIndex
		{
			get { return m_ixSelected; }
			set { Select(value, true); }
		}

		public TabPageAdv SelectedTab
		{
			get { return m_ixSelected >= 0 && m_ixSelected < m_cPages.Count ? m_cPages[m_ixSelected] : null; }
			set { SelectedIndex = m_cPages.IndexOf(value); }
		}

		public override Rectangle DisplayRectangle
		{
			get { return new Rectangle(0, STRIP_HEIGHT, Width, Math.Max(0, Height - STRIP_HEIGHT)); }
		}

		private void Select(int ix, bool bRaise)
		{
			if(ix == m_ixSelected || ix < -1 || ix >= m_cPages.Count)
				return;
			if(bRaise && SelectedIndexChanging != null && ix >= 0 && m_ixSelected >= 0)
			{
				SelectedIndexChangingEventArgs e = new SelectedIndexChangingEventArgs(ix);
				SelectedIndexChanging(this, e);
				if(e.Cancel)
					return;
			}
			m_ixSelected = ix;
			ShowSelected();
			if(bRaise && SelectedIndexChanged != null)
				SelectedIndexChanged(this, EventArgs.Empty);
		}

		private void ShowSelected()
		{
			for(int i = 0; i < m_cPages.Count; i++)
				m_cPages[i].Visible = i == m_ixSelected;
			TabPageAdv oSel = SelectedTab;
			if(oSel != null)
			{
				oSel.Bounds = DisplayRectangle;
				oSel.BringToFront();
			}
			Invalidate();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			TabPageAdv oPage = e.Control as TabPageAdv;
			if(oPage == null || m_cPages.m_cPages.Contains(oPage))
				return;
			m_cPages.m_cPages.Add(oPage);
			oPage.Bounds = DisplayRectangle;
			if(m_ixSelected < 0 && oPage.TabVisible)
			{
				// The first page is taken silently: it has no content yet for the change handlers to look at.
				m_ixSelected = m_cPages.IndexOf(oPage);
			}
			ShowSelected();
		}

		protected override void OnControlRemoved(ControlEventArgs e)
		{
			base.OnControlRemoved(e);
			TabPageAdv oPage = e.Control as TabPageAdv;
			if(oPage == null)
				return;
			int ix = m_cPages.IndexOf(oPage);
			if(ix < 0)
				return;
			m_cPages.m_cPages.RemoveAt(ix);
			if(m_ixSelected >= m_cPages.Count || ix == m_ixSelected)
				m_ixSelected = m_cPages.Count > 0 ? Math.Min(ix, m_cPages.Count - 1) : -1;
			else if(ix < m_ixSelected)
				m_ixSelected--;
			ShowSelected();
		}

		internal void OnTabVisibleChanged(TabPageAdv oPage)
		{
			if(!oPage.TabVisible && oPage == SelectedTab)
			{
				for(int i = 0; i < m_cPages.Count; i++)
					if(m_cPages[i].TabVisible)
					{
						Select(i, true);
						break;
					}
			}
			Invalidate();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			foreach(TabPageAdv p in m_cPages.m_cPages)
				p.Bounds = DisplayRectangle;
		}

		/// <summary>The strip rectangles of the visible tabs, by page index.</summary>
		private Dictionary<int, Rectangle> TabRects(Graphics g)
		{
			Dictionary<int, Rectangle> c = new Dictionary<int, Rectangle>();
			int x = 2;
			for(int i = 0; i < m_cPages.Count; i++)
			{
				TabPageAdv p = m_cPages[i];
				if(!p.TabVisible)
					continue;
				Font f = i == m_ixSelected && ActiveTabFont != null ? ActiveTabFont : Font;
				int w = (int)g.MeasureString(p.Text, f).Width + 2 * (Padding.X + 2);
				c[i] = new Rectangle(x, 2, w, STRIP_HEIGHT - 2);
				x += w + 2;
			}
			return c;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			using(SolidBrush b = new SolidBrush(TabPanelBackColor))
				g.FillRectangle(b, 0, 0, Width, STRIP_HEIGHT);
			foreach(KeyValuePair<int, Rectangle> kv in TabRects(g))
			{
				TabPageAdv p = m_cPages[kv.Key];
				bool bSel = kv.Key == m_ixSelected;
				using(SolidBrush b = new SolidBrush(bSel ? ActiveTabColor : InactiveTabColor))
					g.FillRectangle(b, kv.Value);
				g.DrawRectangle(SystemPens.ControlDark, kv.Value);
				Font f = bSel && ActiveTabFont != null ? ActiveTabFont : Font;
				TextRenderer.DrawText(g, p.Text, f, kv.Value, p.TabEnabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			using(Graphics g = CreateGraphics())
			{
				foreach(KeyValuePair<int, Rectangle> kv in TabRects(g))
				{
					if(kv.Value.Contains(e.Location) && m_cPages[kv.Key].TabEnabled)
					{
						Select(kv.Key, true);
						if(FocusOnTabClick)
							Focus();
						return;
					}
				}
			}
		}

		public void BeginInit() { }
		public void EndInit() { }
	}
}
