// Stand-in for Syncfusion.Windows.Forms.Tools.MultiColumnTreeView (Essential Tools): a tree whose nodes carry sub-items
// shown in columns. It is a Windows Forms tree drawn by the stand-in: the node's text in the first column (SubItems[0] stands for it), its
// sub-items in the next ones, a header above; checking a node's box adds it to CheckedNodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;

namespace Syncfusion.Windows.Forms.Tools.MultiColumnTreeView
{
	public class TreeNodeAdvStyleInfo
	{
		public bool InteractiveCheckBox { get; set; }
		public bool ShowCheckBox { get; set; }
	}

	public class TreeNodeAdvSubItemStyleInfo
	{
	}

	public class TreeColumnAdvStyleInfo
	{
	}

	public class StyleNamePair
	{
		public StyleNamePair(string sName, object oStyle)
		{
			Name = sName;
			Style = oStyle;
		}

		public string Name { get; private set; }
		public object Style { get; private set; }
	}

	public class TreeColumnAdv
	{
		public TreeColumnAdv()
		{
			Width = 100;
			Text = string.Empty;
		}

		public string Text { get; set; }
		public int Width { get; set; }
		public bool Highlighted { get; set; }
	}

	public partial class TreeNodeAdvSubItem
	{
		public TreeNodeAdvSubItem()
		{
			Text = string.Empty;
			Alignment = StringAlignment.Near;
		}

		public TreeNodeAdvSubItem(string sText) : this()
		{
			Text = sText;
		}

		public string Text { get; set; }
		public StringAlignment Alignment { get; set; }
	}

	public partial class TreeNodeAdvCollection : IEnumerable
	{
		private readonly TreeNodeAdv m_oOwner;
		private readonly List<TreeNodeAdv> m_cNodes = new List<TreeNodeAdv>();

		internal TreeNodeAdvCollection(TreeNodeAdv oOwner)
		{
			m_oOwner = oOwner;
		}

		public int Count { get { return m_cNodes.Count; } }
		public TreeNodeAdv this[int ix] { get { return m_cNodes[ix]; } }

		public int Add(TreeNodeAdv oNode)
		{
			oNode.m_oParent = m_oOwner;
			m_cNodes.Add(oNode);
			m_oOwner.Changed();
			return m_cNodes.Count - 1;
		}

		public void AddRange(TreeNodeAdv[] aoNodes)
		{
			foreach(TreeNodeAdv n in aoNodes)
			{
				n.m_oParent = m_oOwner;
				m_cNodes.Add(n);
			}
			m_oOwner.Changed();
		}

		public void Remove(TreeNodeAdv oNode)
		{
			if(m_cNodes.Remove(oNode))
				m_oOwner.Changed();
		}

		public void Clear()
		{
			m_cNodes.Clear();
			m_oOwner.Changed();
		}

		public IEnumerator GetEnumerator() { return m_cNodes.ToArray().GetEnumerator(); }
	}

	public partial class TreeNodeAdv
	{
		internal TreeNodeAdv m_oParent;
		internal MultiColumnTreeView m_oTree;
		private string m_sText = string.Empty;
		private CheckState m_eCheckState;
		private readonly TreeNodeAdvCollection m_cNodes;
		private readonly List<TreeNodeAdvSubItem> m_cSubItems = new List<TreeNodeAdvSubItem>();

		public TreeNodeAdv()
		{
			// SubItems[0] stands for the node's own (first) column, as in the library: the
			// callers' sub-item indices are column indices.
			m_cSubItems.Add(new TreeNodeAdvSubItem());
			m_cNodes = new TreeNodeAdvCollection(this);
			Visible = true;
			ShowCheckBox = true;
			ShowPlusMinus = true;
		}

		public TreeNodeAdv(string sText) : this()
		{
			m_sText = sText;
		}

		public TreeNodeAdv(TreeNodeAdvSubItem[] aoSubItems) : this()
		{
			m_cSubItems.Clear();
			m_cSubItems.AddRange(aoSubItems);
		}

		public string Text { get { return m_sText; } set { m_sText = value; Changed(); } }
		public object Tag { get; set; }
		private bool m_bVisible;
		public bool Visible { get { return m_bVisible; } set { m_bVisible = value; Changed(); } }
		public bool Expanded { get; set; }
		public bool InteractiveCheckBox { get; set; }
		public bool ShowCheckBox { get; set; }
		public bool ShowOptionButton { get; set; }
		public bool ShowPlusMinus { get; set; }
		public int LeftImageIndex { get; set; }
		public TreeNodeAdvCollection Nodes { get { return m_cNodes; } }
		public List<TreeNodeAdvSubItem> SubItems { get { return m_cSubItems; } }
		public TreeNodeAdv Parent { get { return m_oParent; } }

		public CheckState CheckState
		{
			get { return m_eCheckState; }
			set
			{
				if(m_eCheckState == value)
					return;
				m_eCheckState = value;
				MultiColumnTreeView oTree = Tree;
				if(oTree != null)
					oTree.OnNodeCheckChanged(this);
				if(CheckStateChanged != null)
					CheckStateChanged(this, EventArgs.Empty);
			}
		}

		public bool Checked
		{
			get { return m_eCheckState == CheckState.Checked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		internal MultiColumnTreeView Tree
		{
			get
			{
				TreeNodeAdv n = this;
				while(n.m_oParent != null)
					n = n.m_oParent;
				return n.m_oTree;
			}
		}

		internal void Changed()
		{
			MultiColumnTreeView oTree = Tree;
			if(oTree != null)
				oTree.Rebuild();
		}
	}

	/// <summary>The checked nodes, in the order they were checked.</summary>
	public class CheckedTreeNodeAdvCollection : IEnumerable
	{
		private readonly List<TreeNodeAdv> m_cNodes = new List<TreeNodeAdv>();

		public event CollectionChangeEventHandler CollectionChanged;

		public int Count { get { return m_cNodes.Count; } }
		public TreeNodeAdv this[int ix] { get { return m_cNodes[ix]; } }

		internal void Set(TreeNodeAdv oNode, bool bChecked)
		{
			bool bChanged = bChecked ? !m_cNodes.Contains(oNode) : m_cNodes.Remove(oNode);
			if(bChecked && bChanged)
				m_cNodes.Add(oNode);
			if(bChanged && CollectionChanged != null)
				CollectionChanged(this, new CollectionChangeEventArgs(bChecked ? CollectionChangeAction.Add : CollectionChangeAction.Remove, oNode));
		}

		internal void Clear()
		{
			if(m_cNodes.Count == 0)
				return;
			m_cNodes.Clear();
			if(CollectionChanged != null)
				CollectionChanged(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null));
		}

		public IEnumerator GetEnumerator() { return m_cNodes.ToArray().GetEnumerator(); }
	}

	public partial class MultiColumnTreeView : UserControl, ISupportInitialize
	{
		private readonly TreeNodeAdv m_oRoot = new TreeNodeAdv();
		private readonly TreeView m_oTree = new TreeView();
		private readonly Panel m_oHeader = new Panel();
		private readonly Dictionary<TreeNode, TreeNodeAdv> m_cMap = new Dictionary<TreeNode, TreeNodeAdv>();
		private readonly CheckedTreeNodeAdvCollection m_cChecked = new CheckedTreeNodeAdvCollection();
		private bool m_bRebuilding;
		private bool m_bShowCheckBoxes;

		public MultiColumnTreeView()
		{
			m_oRoot.m_oTree = this;
			m_oRoot.Visible = false;
			Columns = new List<TreeColumnAdv>();
			BaseStylePairs = new List<StyleNamePair>();
			HelpTextControl = new Label();
			ToolTipControl = new Label();
			m_oHeader.Dock = DockStyle.Top;
			m_oHeader.Height = 22;
			m_oHeader.Paint += new PaintEventHandler(header_Paint);
			m_oTree.Dock = DockStyle.Fill;
			m_oTree.DrawMode = TreeViewDrawMode.OwnerDrawText;
			m_oTree.FullRowSelect = true;
			m_oTree.DrawNode += new DrawTreeNodeEventHandler(tree_DrawNode);
			m_oTree.AfterCheck += new TreeViewEventHandler(tree_AfterCheck);
			Controls.Add(m_oTree);
			Controls.Add(m_oHeader);
		}

		public TreeNodeAdv Root { get { return m_oRoot; } }
		public TreeNodeAdvCollection Nodes { get { return m_oRoot.Nodes; } }
		public CheckedTreeNodeAdvCollection CheckedNodes { get { return m_cChecked; } }
		public List<TreeColumnAdv> Columns { get; private set; }
		public List<StyleNamePair> BaseStylePairs { get; private set; }
		public BrushInfo ColumnsHeaderBackground { get; set; }
		public Label HelpTextControl { get; private set; }
		public Label ToolTipControl { get; private set; }
		public bool AutoAdjustMultiLineHeight { get; set; }
		public bool InteractiveCheckBoxes { get; set; }
		public bool TransparentControls { get; set; }
		public ImageList RightImageList { get; set; }

		public bool ShowCheckBoxes
		{
			get { return m_bShowCheckBoxes; }
			set
			{
				m_bShowCheckBoxes = value;
				m_oTree.CheckBoxes = value;
			}
		}

		/// <summary>Shows the node tree anew.</summary>
		internal void Rebuild()
		{
			if(m_bRebuilding || m_iUpdateDepth > 0)
				return;
			m_bRebuilding = true;
			m_oTree.BeginUpdate();
			try
			{
				m_oTree.Nodes.Clear();
				m_cMap.Clear();
				if(m_oRoot.Visible)
				{
					TreeNode t = m_oTree.Nodes.Add(m_oRoot.Text);
					m_cMap[t] = m_oRoot;
					Add(t.Nodes, m_oRoot);
					t.Expand();
				}
				else
				{
					Add(m_oTree.Nodes, m_oRoot);
				}
				List<TreeNodeAdv> cStillThere = new List<TreeNodeAdv>(m_cMap.Values);
				foreach(TreeNodeAdv n in m_cChecked)
					if(!cStillThere.Contains(n))
						m_cChecked.Set(n, false);
			}
			finally
			{
				m_oTree.EndUpdate();
				m_bRebuilding = false;
			}
			m_oHeader.Invalidate();
		}

		private void Add(TreeNodeCollection cTarget, TreeNodeAdv oParent)
		{
			foreach(TreeNodeAdv n in oParent.Nodes)
			{
				TreeNode t = cTarget.Add(n.Text);
				m_cMap[t] = n;
				t.Checked = n.Checked;
				Add(t.Nodes, n);
				if(n.Expanded)
					t.Expand();
			}
		}

		internal void OnNodeCheckChanged(TreeNodeAdv oNode)
		{
			m_cChecked.Set(oNode, oNode.CheckState != CheckState.Unchecked);
			if(m_bRebuilding)
				return;
			foreach(KeyValuePair<TreeNode, TreeNodeAdv> kv in m_cMap)
				if(kv.Value == oNode && kv.Key.Checked != oNode.Checked)
					kv.Key.Checked = oNode.Checked;
		}

		private void tree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			TreeNodeAdv n;
			if(!m_bRebuilding && m_cMap.TryGetValue(e.Node, out n))
				n.Checked = e.Node.Checked;
		}

		private int ColumnLeft(int ixColumn)
		{
			int x = 0;
			for(int i = 0; i < ixColumn && i < Columns.Count; i++)
				x += Columns[i].Width;
			return x;
		}

		private void tree_DrawNode(object sender, DrawTreeNodeEventArgs e)
		{
			TreeNodeAdv n;
			if(!m_cMap.TryGetValue(e.Node, out n))
			{
				e.DrawDefault = true;
				return;
			}
			bool bSelected = (e.State & TreeNodeStates.Selected) != 0;
			Color oFore = bSelected ? SystemColors.HighlightText : n.Enabled ? ForeColor : SystemColors.GrayText;
			if(bSelected)
				e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
			int iFirstRight = Columns.Count > 0 ? Columns[0].Width : m_oTree.ClientSize.Width;
			TextRenderer.DrawText(e.Graphics, n.Text, Font, new Rectangle(e.Bounds.Left, e.Bounds.Top, Math.Max(0, iFirstRight - e.Bounds.Left), e.Bounds.Height), oFore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			for(int i = 1; i < n.SubItems.Count && i < Columns.Count; i++)
			{
				TreeNodeAdvSubItem oSub = n.SubItems[i];
				Rectangle r = new Rectangle(ColumnLeft(i), e.Bounds.Top, Columns[i].Width, e.Bounds.Height);
				TextFormatFlags eAlign = oSub.Alignment == StringAlignment.Center ? TextFormatFlags.HorizontalCenter : oSub.Alignment == StringAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
				TextRenderer.DrawText(e.Graphics, oSub.Text, Font, r, oFore, eAlign | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
				DrawRightImages(e.Graphics, r, oSub);
			}
		}

		private void header_Paint(object sender, PaintEventArgs e)
		{
			if(ColumnsHeaderBackground != null)
				ColumnsHeaderBackground.Fill(e.Graphics, m_oHeader.ClientRectangle);
			for(int i = 0; i < Columns.Count; i++)
			{
				Rectangle r = new Rectangle(ColumnLeft(i), 0, Columns[i].Width, m_oHeader.Height);
				ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Etched, Border3DSide.Right);
				TextRenderer.DrawText(e.Graphics, Columns[i].Text, Font, r, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		public void BeginInit() { }
		public void EndInit() { Rebuild(); }
	}
}
