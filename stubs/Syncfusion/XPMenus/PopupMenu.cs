// Stand-in for Syncfusion.Windows.Forms.Tools.XPMenus (Essential Tools): popup menus built of bar items. A PopupMenu
// shows its ParentBarItem's items as a context menu strip; clicking an item raises its Click event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
	public partial class BarItem : Component
	{
		private string m_sText = string.Empty;
		private bool m_bEnabled = true;
		private bool m_bVisible = true;

		public BarItem() { }

		public BarItem(string sText)
		{
			m_sText = sText;
		}

		public BarItem(string sText, EventHandler oClickHandler) : this(sText)
		{
			Click += oClickHandler;
		}

		public string Text { get { return m_sText; } set { m_sText = value ?? string.Empty; } }
		public bool Enabled { get { return m_bEnabled; } set { m_bEnabled = value; } }
		public bool Visible { get { return m_bVisible; } set { m_bVisible = value; } }
		public bool Checked { get; set; }
		public object Tag { get; set; }
		public Image Image { get; set; }
		public ImageList ImageList { get; set; }
		public int ImageIndex { get; set; } = -1;
		public Shortcut Shortcut { get; set; }
		public string ID { get; set; }
		public int CategoryIndex { get; set; }
		public Font CustomTextFont { get; set; }
		public string ShortcutText { get; set; }
		public bool ShowMnemonicUnderlinesAlways { get; set; }

		public event EventHandler Click;

		/// <summary>The Image, or else the ImageList entry at ImageIndex.</summary>
		internal Image ShownImage
		{
			get
			{
				if(Image != null || ImageList == null || ImageIndex < 0 || ImageIndex >= ImageList.Images.Count)
					return Image;
				return ImageList.Images[ImageIndex];
			}
		}

		/// <summary>Raises Click, as a click on the item's menu entry does.</summary>
		public void PerformClick()
		{
			if(Click != null && m_bEnabled)
				Click(this, EventArgs.Empty);
		}

		internal virtual ToolStripItem CreateToolStripItem()
		{
			ToolStripMenuItem oItem = new ToolStripMenuItem(m_sText);
			oItem.Enabled = m_bEnabled;
			oItem.Checked = Checked;
			oItem.Image = ShownImage;
			ApplyLook(oItem);
			oItem.Click += delegate { PerformClick(); };
			return oItem;
		}
	}

	public class BarItems : IEnumerable
	{
		private readonly List<BarItem> m_cItems = new List<BarItem>();

		public int Count { get { return m_cItems.Count; } }
		public BarItem this[int ix] { get { return m_cItems[ix]; } }
		public int Add(BarItem oItem) { m_cItems.Add(oItem); return m_cItems.Count - 1; }
		public void AddRange(BarItem[] aoItems) { m_cItems.AddRange(aoItems); }
		public void Insert(int ix, BarItem oItem) { m_cItems.Insert(ix, oItem); }
		public void Remove(BarItem oItem) { m_cItems.Remove(oItem); }
		public void RemoveAt(int ix) { m_cItems.RemoveAt(ix); }
		public void Clear() { m_cItems.Clear(); }
		public bool Contains(BarItem oItem) { return m_cItems.Contains(oItem); }
		public int IndexOf(BarItem oItem) { return m_cItems.IndexOf(oItem); }
		public IEnumerator GetEnumerator() { return m_cItems.GetEnumerator(); }
	}

	public partial class ParentBarItem : BarItem
	{
		private readonly BarItems m_cItems = new BarItems();
		private readonly List<int> m_cSeparators = new List<int>();

		public ParentBarItem() { }

		public ParentBarItem(string sText) : base(sText) { }

		public BarItems Items { get { return m_cItems; } }

		/// <summary>Indexes of the items that a separator line is drawn above.</summary>
		public List<int> SeparatorIndices { get { return m_cSeparators; } }

		public event CancelEventHandler BeforePopup;

		internal void RaiseBeforePopup()
		{
			if(BeforePopup != null)
				BeforePopup(this, new CancelEventArgs());
		}

		internal void Fill(ToolStripItemCollection cTarget)
		{
			RaiseBeforePopup();
			for(int i = 0; i < m_cItems.Count; i++)
			{
				BarItem oItem = m_cItems[i];
				if(!oItem.Visible)
					continue;
				if(m_cSeparators.Contains(i) && cTarget.Count > 0)
					cTarget.Add(new ToolStripSeparator());
				cTarget.Add(oItem.CreateToolStripItem());
			}
		}

		internal override ToolStripItem CreateToolStripItem()
		{
			ToolStripMenuItem oItem = new ToolStripMenuItem(Text);
			oItem.Enabled = Enabled;
			oItem.Image = ShownImage;
			Fill(oItem.DropDownItems);
			return oItem;
		}
	}

	public class PopupMenu : Component
	{
		private ContextMenuStrip m_oStrip;
		private Control m_oParentControl;

		public PopupMenu() { }

		public PopupMenu(IContainer oContainer)
		{
			if(oContainer != null)
				oContainer.Add(this);
		}

		public ParentBarItem ParentBarItem { get; set; }

		/// <summary>True while the menu is shown.</summary>
		public bool IsShowing { get { return m_oStrip != null && m_oStrip.Visible; } }

		/// <summary>The menu shown at last; tests and hosts may click its entries.</summary>
		public ContextMenuStrip ShownMenu { get { return m_oStrip; } }

		public event CancelMouseEventHandler BeforePopup;

		/// <summary>The control the menu was last shown on; null after a show at a screen point.</summary>
		public Control SourceControl { get { return m_oParentControl; } }

		public Control GetPopupParentControl()
		{
			return m_oParentControl;
		}
		public event EventHandler CloseUp;
		/// <summary>Raised when the shown menu closes (as CloseUp).</summary>
		public event EventHandler Collapse;

		/// <summary>Raises BeforePopup; true when a handler cancelled the popup.</summary>
		private bool CancelPopup(Point oLocation)
		{
			if(BeforePopup == null)
				return false;
			CancelMouseEventArgs e = new CancelMouseEventArgs(new MouseEventArgs(MouseButtons.Right, 1, oLocation.X, oLocation.Y, 0));
			BeforePopup(this, e);
			return e.Cancel;
		}

		/// <summary>Shows the items at a point of oControl's client area.</summary>
		public void Show(Control oControl, Point oLocation)
		{
			if(ParentBarItem == null || CancelPopup(oLocation))
				return;
			if(m_oStrip != null)
				m_oStrip.Dispose();
			m_oStrip = new ContextMenuStrip();
			ParentBarItem.Fill(m_oStrip.Items);
			m_oStrip.Closed += delegate { if(CloseUp != null) CloseUp(this, EventArgs.Empty); };
			m_oStrip.Closed += delegate { if(Collapse != null) Collapse(this, EventArgs.Empty); };
			m_oParentControl = oControl;
			m_oStrip.Show(oControl, oLocation);
		}

		public void Show(Point oScreenLocation)
		{
			if(ParentBarItem == null || CancelPopup(oScreenLocation))
				return;
			if(m_oStrip != null)
				m_oStrip.Dispose();
			m_oStrip = new ContextMenuStrip();
			ParentBarItem.Fill(m_oStrip.Items);
			m_oStrip.Closed += delegate { if(Collapse != null) Collapse(this, EventArgs.Empty); };
			m_oParentControl = null;
			m_oStrip.Show(oScreenLocation);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && m_oStrip != null)
				m_oStrip.Dispose();
			base.Dispose(disposing);
		}
	}
}
