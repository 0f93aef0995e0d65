// Stand-in for Syncfusion.Windows.Forms.Tools.GridBagLayout (Essential Tools): a layout manager that places each child
// of its container in a cell of a grid by the GridBagConstraints it was given (cell, span, anchor, fill, insets).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	[Flags]
	public enum AnchorTypes
	{
		Center = 0,
		Top = 1,
		Bottom = 2,
		Left = 4,
		Right = 8
	}

	public enum FillType
	{
		None,
		Horizontal,
		Vertical,
		Both
	}

	public class Insets
	{
		public Insets(int iLeft, int iTop, int iRight, int iBottom)
		{
			Left = iLeft;
			Top = iTop;
			Right = iRight;
			Bottom = iBottom;
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}

	public class GridBagConstraints
	{
		public GridBagConstraints(int iCellX, int iCellY, int iCellSpanX, int iCellSpanY, double dWeightX, double dWeightY,
			AnchorTypes eAnchor, FillType eFill, Insets oInsets, int iPadX, int iPadY, bool bIsExcluded)
		{
			CellX = iCellX;
			CellY = iCellY;
			CellSpanX = iCellSpanX;
			CellSpanY = iCellSpanY;
			WeightX = dWeightX;
			WeightY = dWeightY;
			Anchor = eAnchor;
			Fill = eFill;
			Insets = oInsets ?? new Insets(0, 0, 0, 0);
			PadX = iPadX;
			PadY = iPadY;
			IsExcluded = bIsExcluded;
		}

		public int CellX { get; set; }
		public int CellY { get; set; }
		public int CellSpanX { get; set; }
		public int CellSpanY { get; set; }
		public double WeightX { get; set; }
		public double WeightY { get; set; }
		public AnchorTypes Anchor { get; set; }
		public FillType Fill { get; set; }
		public Insets Insets { get; set; }
		public int PadX { get; set; }
		public int PadY { get; set; }
		public bool IsExcluded { get; set; }
	}

	/// <summary>
	/// Rows and columns share the container evenly; a child fills its cells or keeps its size at the anchor.
	/// </summary>
	public class GridBagLayout : LayoutManager
	{
		private readonly Dictionary<Control, GridBagConstraints> m_cConstraints = new Dictionary<Control, GridBagConstraints>();

		public GridBagLayout() { }
		public GridBagLayout(IContainer oContainer) : base(oContainer) { }

		public void AddLayoutComponent(Control oControl, GridBagConstraints oConstraints)
		{
			m_cConstraints[oControl] = oConstraints;
			if(ContainerControl != null)
				ContainerControl.PerformLayout();
		}

		public GridBagConstraints GetConstraints(Control oControl)
		{
			GridBagConstraints o;
			return m_cConstraints.TryGetValue(oControl, out o) ? o : null;
		}

		public override void LayoutContainer()
		{
			if(ContainerControl == null || m_cConstraints.Count == 0)
				return;
			int cCols = 1, cRows = 1;
			foreach(GridBagConstraints o in m_cConstraints.Values)
			{
				cCols = Math.Max(cCols, o.CellX + Math.Max(1, o.CellSpanX));
				cRows = Math.Max(cRows, o.CellY + Math.Max(1, o.CellSpanY));
			}
			Rectangle r = ContainerControl.DisplayRectangle;
			float fColWidth = (float)r.Width / cCols, fRowHeight = (float)r.Height / cRows;
			foreach(KeyValuePair<Control, GridBagConstraints> kv in m_cConstraints)
			{
				Control c = kv.Key;
				GridBagConstraints o = kv.Value;
				if(o.IsExcluded || !c.Visible || c.Parent != ContainerControl)
					continue;
				Rectangle rCell = Rectangle.Round(new RectangleF(r.Left + o.CellX * fColWidth, r.Top + o.CellY * fRowHeight,
					Math.Max(1, o.CellSpanX) * fColWidth, Math.Max(1, o.CellSpanY) * fRowHeight));
				rCell = new Rectangle(rCell.Left + o.Insets.Left, rCell.Top + o.Insets.Top,
					Math.Max(0, rCell.Width - o.Insets.Left - o.Insets.Right), Math.Max(0, rCell.Height - o.Insets.Top - o.Insets.Bottom));
				Size s = PreferredOf(c);
				s = new Size(s.Width + o.PadX, s.Height + o.PadY);
				int w = o.Fill == FillType.Horizontal || o.Fill == FillType.Both ? rCell.Width : Math.Min(s.Width, rCell.Width);
				int h = o.Fill == FillType.Vertical || o.Fill == FillType.Both ? rCell.Height : Math.Min(s.Height, rCell.Height);
				int x = (o.Anchor & AnchorTypes.Left) != 0 ? rCell.Left : (o.Anchor & AnchorTypes.Right) != 0 ? rCell.Right - w : rCell.Left + (rCell.Width - w) / 2;
				int y = (o.Anchor & AnchorTypes.Top) != 0 ? rCell.Top : (o.Anchor & AnchorTypes.Bottom) != 0 ? rCell.Bottom - h : rCell.Top + (rCell.Height - h) / 2;
				c.Bounds = new Rectangle(x, y, w, h);
			}
		}
	}
}
