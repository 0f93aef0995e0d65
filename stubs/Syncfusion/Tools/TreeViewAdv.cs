// Stand-in for Syncfusion.Windows.Forms.Tools (Essential Tools): the tree view, on the Windows Forms TreeView. Nodes are
// kept as TreeNodeAdv objects (text, tag, children) and mirrored into the shown tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public class TreeNodeAdvCollection : IEnumerable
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

		public void Remove(TreeNodeAdv oNode)
		{
			if(m_cNodes.Remove(oNode))
			{
				oNode.m_oParent = null;
				m_oOwner.Changed();
			}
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
		internal TreeViewAdv m_oTree;
		private string m_sText = string.Empty;
		private readonly TreeNodeAdvCollection m_cNodes;

		public TreeNodeAdv()
		{
			m_cNodes = new TreeNodeAdvCollection(this);
		}

		public TreeNodeAdv(string sText) : this()
		{
			m_sText = sText;
		}

		public string Text { get { return m_sText; } set { m_sText = value; Changed(); } }
		public object Tag { get; set; }
		public TreeNodeAdvCollection Nodes { get { return m_cNodes; } }
		public bool HasChildren { get { return m_cNodes.Count > 0; } }
		public TreeNodeAdv Parent { get { return m_oParent; } }
		public bool Expanded { get; set; }

		/// <summary>Depth below the tree's root: its top nodes are level 1.</summary>
		public int Level
		{
			get
			{
				int i = 0;
				for(TreeNodeAdv n = m_oParent; n != null; n = n.m_oParent)
					i++;
				return i;
			}
		}

		private Font m_oFont;
		public Font Font
		{
			get { return m_oFont ?? (Tree != null ? Tree.Font : Control.DefaultFont); }
			set { m_oFont = value; Changed(); }
		}

		private Color m_oTextColor = Color.Empty;
		public Color TextColor
		{
			get { return m_oTextColor; }
			set { m_oTextColor = value; Changed(); }
		}

		public void Expand()
		{
			Expanded = true;
			Changed();
		}

		internal TreeViewAdv Tree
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
			TreeViewAdv oTree = Tree;
			if(oTree != null)
				oTree.Rebuild();
		}
	}

	public class TreeNodeAdvStyleInfo
	{
		public bool EnsureDefaultOptionedChild { get; set; }
	}

	public enum TreeStyle
	{
		Default,
		Office2016Colorful,
		Metro
	}

	public partial class TreeViewAdv : TreeView, System.ComponentModel.ISupportInitialize
	{
		private TreeNodeAdv m_oRoot = new TreeNodeAdv();
		private readonly Dictionary<TreeNode, TreeNodeAdv> m_cMap = new Dictionary<TreeNode, TreeNodeAdv>();
		private bool m_bRebuilding;
		private TreeNodeAdv m_oHeldSelection;

		public TreeViewAdv()
		{
			m_oRoot.m_oTree = this;
		}

		private readonly Label m_lblHelpText = new Label();
		private readonly Label m_lblToolTip = new Label();

		/// <summary>The invisible root whose children are the top nodes; a new root replaces them all.</summary>
		public TreeNodeAdv Root
		{
			get { return m_oRoot; }
			set
			{
				m_oRoot.m_oTree = null;
				m_oRoot = value;
				m_oRoot.m_oTree = this;
				Rebuild();
			}
		}
		public ButtonBorderStyle BorderSingle { get; set; }
		public bool CanSelectDisabledNode { get; set; }
		public Color MetroColor { get; set; }
		public bool ShowFocusRect { get; set; }
		public TreeStyle Style { get; set; }
		/// <summary>The label of a node's help text; kept, the stand-in shows none.</summary>
		public Label HelpTextControl { get { return m_lblHelpText; } }
		/// <summary>The label of a node's tool tip; kept, the stand-in shows none.</summary>
		public Label ToolTipControl { get { return m_lblToolTip; } }

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>Scrolls and expands so that the node shows.</summary>
		public void EnsureVisible(TreeNodeAdv oNode)
		{
			foreach(KeyValuePair<TreeNode, TreeNodeAdv> kv in m_cMap)
				if(kv.Value == oNode)
				{
					kv.Key.EnsureVisible();
					return;
				}
		}
		public new TreeNodeAdvCollection Nodes { get { return m_oRoot.Nodes; } }

		public new TreeNodeAdv SelectedNode
		{
			get
			{
				TreeNodeAdv n;
				return base.SelectedNode != null && m_cMap.TryGetValue(base.SelectedNode, out n) ? n : null;
			}
			set
			{
				// while the tree holds its updates a node just added is not shown yet: it is selected once shown
				m_oHeldSelection = UpdatesHeld ? value : null;
				foreach(KeyValuePair<TreeNode, TreeNodeAdv> kv in m_cMap)
					if(kv.Value == value)
					{
						base.SelectedNode = kv.Key;
						return;
					}
				base.SelectedNode = null;
			}
		}

		/// <summary>Shows the node tree anew, keeping the selection.</summary>
		internal void Rebuild()
		{
			if(m_bRebuilding || UpdatesHeld)
				return;
			m_bRebuilding = true;
			TreeNodeAdv oSelected = SelectedNode, oHeld = m_oHeldSelection;
			BeginUpdate();
			try
			{
				base.Nodes.Clear();
				m_cMap.Clear();
				Add(base.Nodes, m_oRoot);
				if(oSelected != null)
					SelectedNode = oSelected;
			}
			finally
			{
				EndUpdate();
				m_bRebuilding = false;
			}
			if(oHeld != null)
				SelectedNode = oHeld;
		}

		private void Add(TreeNodeCollection cTarget, TreeNodeAdv oParent)
		{
			foreach(TreeNodeAdv n in oParent.Nodes)
			{
				TreeNode t = cTarget.Add(n.Text);
				m_cMap[t] = n;
				if(n.Font != Font)
					t.NodeFont = n.Font;
				if(n.TextColor != Color.Empty)
					t.ForeColor = n.TextColor;
				ShowNodeState(t, n);
				Add(t.Nodes, n);
				if(n.Expanded)
					t.Expand();
			}
		}
	}
}
