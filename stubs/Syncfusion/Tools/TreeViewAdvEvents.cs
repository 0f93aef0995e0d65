// Stand-in for Syncfusion.Windows.Forms.Tools.TreeViewAdv (Essential Tools): node check boxes, enabled state,
// label editing and cancelable selection, with the event arguments the tree raises for them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public enum TreeSelectionMode { Single, MultiSelectSameLevel, MultiSelectAll }

	public class TreeNodeAdvEventArgs : EventArgs
	{
		public TreeNodeAdvEventArgs(TreeNodeAdv oNode) { Node = oNode; }
		public TreeNodeAdv Node { get; private set; }
	}

	public class TreeNodeAdvEditEventArgs : EventArgs
	{
		public TreeNodeAdvEditEventArgs(TreeNodeAdv oNode, string sLabel) { Node = oNode; Label = sLabel; }
		public TreeNodeAdv Node { get; private set; }
		public string Label { get; private set; }
	}

	public class TreeNodeAdvCancelableEditEventArgs : CancelEventArgs
	{
		public TreeNodeAdvCancelableEditEventArgs(TreeNodeAdv oNode, string sLabel) { Node = oNode; Label = sLabel; }
		public TreeNodeAdv Node { get; private set; }
		public string Label { get; private set; }
	}

	public class TreeNodeAdvBeforeEditEventArgs : CancelEventArgs
	{
		public TreeNodeAdvBeforeEditEventArgs(TreeNodeAdv oNode) { Node = oNode; }
		public TreeNodeAdv Node { get; private set; }
	}

	public class TreeViewAdvCancelableSelectionEventArgs : CancelEventArgs
	{
		public TreeViewAdvCancelableSelectionEventArgs(TreeNodeAdv[] aoSelectedNodes) { SelectedNodes = aoSelectedNodes; }
		/// <summary>The nodes that are to be selected.</summary>
		public IList<TreeNodeAdv> SelectedNodes { get; private set; }
	}

	public delegate void TreeNodeAdvEventHandler(object sender, TreeNodeAdvEventArgs e);
	public delegate void TreeNodeAdvEditEventHandler(object sender, TreeNodeAdvEditEventArgs e);
	public delegate void TreeNodeAdvCancelableEditEventHandler(object sender, TreeNodeAdvCancelableEditEventArgs e);
	public delegate void TreeViewAdvBeforeEditEventHandler(object sender, TreeNodeAdvBeforeEditEventArgs e);
	public delegate void TreeNodeAdvBeforeSelectEventHandler(object sender, TreeViewAdvCancelableSelectionEventArgs e);

	public partial class TreeNodeAdv
	{
		private bool m_bChecked;
		private bool m_bEnabled = true;

		public bool Checked
		{
			get { return m_bChecked; }
			set
			{
				if(m_bChecked == value)
					return;
				m_bChecked = value;
				if(CheckStateChanged != null)
					CheckStateChanged(this, EventArgs.Empty);
				Changed();
			}
		}

		/// <summary>A disabled node shows grey and its check box can't be changed.</summary>
		public bool Enabled
		{
			get { return m_bEnabled; }
			set { m_bEnabled = value; Changed(); }
		}

		/// <summary>Kept; the stand-in shows every node's expand button.</summary>
		public bool EnabledButtons { get; set; }
		public bool HasNodes { get { return Nodes.Count > 0; } }
		public TreeNodeAdv FirstNode { get { return Nodes.Count > 0 ? Nodes[0] : null; } }

		/// <summary>The node's texts from the top, joined by the path separator.</summary>
		public string FullPath
		{
			get { return m_oParent == null || m_oParent.m_oParent == null && m_oParent.m_oTree != null ? Text : m_oParent.FullPath + "\\" + Text; }
		}

		/// <summary>Where the node's text shows in the tree; empty while the node is not shown.</summary>
		public Rectangle TextBounds
		{
			get
			{
				TreeViewAdv oTree = Tree;
				TreeNode t = oTree != null ? oTree.ShownNode(this) : null;
				return t != null ? t.Bounds : Rectangle.Empty;
			}
		}

		public event EventHandler CheckStateChanged;

		/// <summary>Lays the node out anew (the stand-in shows it again).</summary>
		public void RecalculateAllDimensions()
		{
			Changed();
		}
	}

	public partial class TreeViewAdv
	{
		private TreeNodeAdv m_oRMouseDownNode;
		private bool m_bInEdit;

		/// <summary>Whether the nodes show check boxes.</summary>
		public bool ShowCheckBoxes
		{
			get { return CheckBoxes; }
			set { CheckBoxes = value; }
		}

		/// <summary>Kept; the stand-in selects one node at a time.</summary>
		public TreeSelectionMode SelectionMode { get; set; }
		public bool ShowDragNodeCue { get; set; }
		private bool m_bSuspendExpandRecalculate;
		private bool m_bRecalculateExpansion = true;

		/// <summary>While true (or while RecalculateExpansion is false) changes to the nodes are not shown;
		/// the tree shows them all once both allow it again.</summary>
		public bool SuspendExpandRecalculate
		{
			get { return m_bSuspendExpandRecalculate; }
			set { m_bSuspendExpandRecalculate = value; if(!UpdatesHeld) Rebuild(); }
		}

		public bool RecalculateExpansion
		{
			get { return m_bRecalculateExpansion; }
			set { m_bRecalculateExpansion = value; if(!UpdatesHeld) Rebuild(); }
		}

		private bool UpdatesHeld { get { return m_bSuspendExpandRecalculate || !m_bRecalculateExpansion; } }
		public ImageList NodeStateImageList { get; set; }
		public int DefaultExpandImageIndex { get; set; } = -1;
		public int DefaultCollapseImageIndex { get; set; } = -1;

		/// <summary>The node the right mouse button went down on.</summary>
		public TreeNodeAdv RMouseDownNode { get { return m_oRMouseDownNode; } }

		public TreeNodeAdv[] SelectedNodes
		{
			get { return SelectedNode != null ? new TreeNodeAdv[] { SelectedNode } : new TreeNodeAdv[0]; }
		}

		/// <summary>The checked nodes at every level, top down.</summary>
		public TreeNodeAdv[] CheckedNodes
		{
			get
			{
				List<TreeNodeAdv> c = new List<TreeNodeAdv>();
				AddChecked(Root, c);
				return c.ToArray();
			}
		}

		private static void AddChecked(TreeNodeAdv oParent, List<TreeNodeAdv> c)
		{
			foreach(TreeNodeAdv n in oParent.Nodes)
			{
				if(n.Checked)
					c.Add(n);
				AddChecked(n, c);
			}
		}

		public new event TreeNodeAdvBeforeSelectEventHandler BeforeSelect;
		public event TreeViewAdvBeforeEditEventHandler BeforeEdit;
		public event TreeNodeAdvCancelableEditEventHandler NodeEditorValidating;
		public event TreeNodeAdvEditEventHandler NodeEditorValidated;
		public event TreeNodeAdvEditEventHandler EditCancelled;
		public event TreeNodeAdvEventHandler AfterInteractiveChecks;

		/// <summary>Starts editing the node's text.</summary>
		public void BeginEdit(TreeNodeAdv oNode)
		{
			TreeNode t = ShownNode(oNode);
			if(t == null)
				return;
			LabelEdit = true;
			t.BeginEdit();
		}

		/// <summary>Ends the edit under way; bCancel drops the typed text.</summary>
		public void EndEdit(bool bCancel)
		{
			foreach(TreeNode t in m_cMap.Keys)
				if(t.IsEditing)
				{
					t.EndEdit(bCancel);
					return;
				}
		}

		internal TreeNode ShownNode(TreeNodeAdv oNode)
		{
			foreach(KeyValuePair<TreeNode, TreeNodeAdv> kv in m_cMap)
				if(kv.Value == oNode)
					return kv.Key;
			return null;
		}

		private TreeNodeAdv Shown(TreeNode t)
		{
			TreeNodeAdv n;
			return t != null && m_cMap.TryGetValue(t, out n) ? n : null;
		}

		private void ShowNodeState(TreeNode t, TreeNodeAdv n)
		{
			t.Checked = n.Checked;
			if(!n.Enabled)
				t.ForeColor = SystemColors.GrayText;
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			TreeNodeAdv n = Shown(e.Node);
			if(n != null && !m_bRebuilding)
			{
				TreeViewAdvCancelableSelectionEventArgs a = new TreeViewAdvCancelableSelectionEventArgs(new TreeNodeAdv[] { n });
				if(BeforeSelect != null)
					BeforeSelect(this, a);
				e.Cancel = a.Cancel || !n.Enabled && !CanSelectDisabledNode;
			}
			base.OnBeforeSelect(e);
		}

		protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
		{
			TreeNodeAdv n = Shown(e.Node);
			if(n != null && !n.Enabled && e.Action != TreeViewAction.Unknown)
				e.Cancel = true;
			base.OnBeforeCheck(e);
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			TreeNodeAdv n = Shown(e.Node);
			if(n == null || m_bRebuilding || e.Action == TreeViewAction.Unknown)
				return;
			// a user's check: the node takes it without showing the tree anew
			m_bRebuilding = true;
			try { n.Checked = e.Node.Checked; }
			finally { m_bRebuilding = false; }
			if(AfterInteractiveChecks != null)
				AfterInteractiveChecks(this, new TreeNodeAdvEventArgs(n));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right)
				m_oRMouseDownNode = Shown(GetNodeAt(e.Location));
			base.OnMouseDown(e);
		}

		protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
		{
			TreeNodeAdv n = Shown(e.Node);
			if(n != null)
			{
				TreeNodeAdvBeforeEditEventArgs a = new TreeNodeAdvBeforeEditEventArgs(n);
				m_bInEdit = true;
				bool bRebuilding = m_bRebuilding;
				m_bRebuilding = true;
				try
				{
					if(BeforeEdit != null)
						BeforeEdit(this, a);
				}
				finally { m_bRebuilding = bRebuilding; }
				// a handler may give the node the text to edit
				e.Node.Text = n.Text;
				e.CancelEdit = a.Cancel;
				m_bInEdit = !a.Cancel;
			}
			base.OnBeforeLabelEdit(e);
		}

		protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			TreeNodeAdv n = Shown(e.Node);
			if(n == null || !m_bInEdit)
				return;
			m_bInEdit = false;
			bool bRebuilding = m_bRebuilding;
			m_bRebuilding = true;
			try
			{
				if(e.Label == null)
				{
					if(EditCancelled != null)
						EditCancelled(this, new TreeNodeAdvEditEventArgs(n, n.Text));
				}
				else
				{
					TreeNodeAdvCancelableEditEventArgs a = new TreeNodeAdvCancelableEditEventArgs(n, e.Label);
					if(NodeEditorValidating != null)
						NodeEditorValidating(this, a);
					if(a.Cancel)
					{
						if(EditCancelled != null)
							EditCancelled(this, new TreeNodeAdvEditEventArgs(n, n.Text));
					}
					else
					{
						n.Text = e.Label;
						if(NodeEditorValidated != null)
							NodeEditorValidated(this, new TreeNodeAdvEditEventArgs(n, e.Label));
					}
				}
			}
			finally { m_bRebuilding = bRebuilding; }
			// the node's own text shows, whatever was typed
			e.CancelEdit = true;
			if(IsHandleCreated)
				BeginInvoke(new MethodInvoker(Rebuild));
			else
				Rebuild();
		}
	}
}
