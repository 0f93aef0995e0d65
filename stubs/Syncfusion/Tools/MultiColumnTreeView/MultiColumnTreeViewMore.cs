// Stand-in for Syncfusion.Windows.Forms.Tools.MultiColumnTreeView (Essential Tools): updates held back between
// BeginUpdate and EndUpdate, enabled (greyed) nodes, node expansion, and the images drawn at the right of a sub-item.
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools.MultiColumnTreeView
{
	public partial class TreeNodeAdvSubItem
	{
		/// <summary>Indexes in the tree's RightImageList of the images drawn at the right of the sub-item.</summary>
		public int[] RightImageIndices { get; set; }
		public object Tag { get; set; }
	}

	public partial class TreeNodeAdv
	{
		private bool m_bEnabled = true;

		/// <summary>A disabled node shows grey.</summary>
		public bool Enabled { get { return m_bEnabled; } set { m_bEnabled = value; Changed(); } }
		/// <summary>Kept; the stand-in shows every node's expand button.</summary>
		public bool EnabledButtons { get; set; }
		public bool HasNodes { get { return Nodes.Count > 0; } }

		public void Expand()
		{
			Expanded = true;
			Changed();
		}

		/// <summary>Lays the node out anew (the stand-in shows the tree again).</summary>
		public void RecalculateAllDimensions()
		{
			Changed();
		}
	}

	public partial class MultiColumnTreeView
	{
		private int m_iUpdateDepth;

		/// <summary>Kept; the stand-in's tree draws its lines as the Windows Forms tree does.</summary>
		public bool ShowLines { get; set; } = true;
		public ImageList NodeStateImageList { get; set; }
		public int DefaultExpandImageIndex { get; set; } = -1;
		public int DefaultCollapseImageIndex { get; set; } = -1;

		/// <summary>Holds back showing the nodes anew until EndUpdate.</summary>
		public void BeginUpdate()
		{
			m_iUpdateDepth++;
		}

		public void EndUpdate()
		{
			if(m_iUpdateDepth > 0 && --m_iUpdateDepth == 0)
				Rebuild();
		}

		private void DrawRightImages(Graphics g, Rectangle r, TreeNodeAdvSubItem oSub)
		{
			if(oSub.RightImageIndices == null || RightImageList == null)
				return;
			int x = r.Right;
			for(int i = oSub.RightImageIndices.Length - 1; i >= 0; i--)
			{
				int ix = oSub.RightImageIndices[i];
				if(ix < 0 || ix >= RightImageList.Images.Count)
					continue;
				Image oImage = RightImageList.Images[ix];
				x -= oImage.Width + 1;
				if(x < r.Left)
					break;
				g.DrawImage(oImage, x, r.Top + (r.Height - oImage.Height) / 2);
			}
		}
	}
}
