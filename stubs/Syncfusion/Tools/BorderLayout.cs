// Stand-in for Syncfusion.Windows.Forms.Tools (Essential Tools): layout managers. BorderLayout places each child of its
// container on a side (north, south, west, east) at its preferred size and fills the centre with the Center child.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public enum BorderPosition
	{
		None,
		North,
		South,
		East,
		West,
		Center,
		Top = North,
		Bottom = South,
		Left = West,
		Right = East
	}

	public abstract class LayoutManager : Component, ISupportInitialize
	{
		private Control m_oContainer;
		protected readonly Dictionary<Control, Size> m_cPreferred = new Dictionary<Control, Size>();
		protected readonly Dictionary<Control, Size> m_cMinimum = new Dictionary<Control, Size>();

		protected LayoutManager() { }

		protected LayoutManager(IContainer oContainer)
		{
			if(oContainer != null)
				oContainer.Add(this);
		}

		public Control ContainerControl
		{
			get { return m_oContainer; }
			set
			{
				if(m_oContainer != null)
				{
					m_oContainer.Layout -= container_Layout;
					m_oContainer.VisibleChanged -= container_VisibleChanged;
				}
				m_oContainer = value;
				if(m_oContainer != null)
				{
					m_oContainer.Layout += container_Layout;
					m_oContainer.VisibleChanged += container_VisibleChanged;
				}
			}
		}

		public int HGap { get; set; }
		public int VGap { get; set; }
		public int TopMargin { get; set; }
		public int BottomMargin { get; set; }
		public int HorzNearMargin { get; set; }
		public int HorzFarMargin { get; set; }
		public bool AutoLayout { get; set; }

		public void SetPreferredSize(Control oControl, Size oSize) { m_cPreferred[oControl] = oSize; }
		public void SetMinimumSize(Control oControl, Size oSize) { m_cMinimum[oControl] = oSize; }

		protected Size PreferredOf(Control oControl)
		{
			Size s;
			return m_cPreferred.TryGetValue(oControl, out s) ? s : oControl.Size;
		}

		private void container_Layout(object sender, LayoutEventArgs e)
		{
			LayoutContainer();
		}

		/// <summary>
		/// A container shown (itself or a parent) is laid out again, as WinForms lays a panel out
		/// when it becomes visible, now without the children hidden themselves.
		/// </summary>
		private void container_VisibleChanged(object sender, EventArgs e)
		{
			if(m_oContainer.Visible)
				LayoutContainer();
		}

		public abstract void LayoutContainer();

		public void BeginInit() { }
		public void EndInit() { LayoutContainer(); }
	}

	public class BorderLayout : LayoutManager
	{
		private readonly Dictionary<Control, BorderPosition> m_cPositions = new Dictionary<Control, BorderPosition>();

		public BorderLayout() { }
		public BorderLayout(IContainer oContainer) : base(oContainer) { }

		public void SetPosition(Control oControl, BorderPosition ePosition)
		{
			m_cPositions[oControl] = ePosition;
			if(ContainerControl != null)
				ContainerControl.PerformLayout();
		}

		public BorderPosition GetPosition(Control oControl)
		{
			BorderPosition e;
			return m_cPositions.TryGetValue(oControl, out e) ? e : BorderPosition.None;
		}

		public override void LayoutContainer()
		{
			if(ContainerControl == null)
				return;
			Rectangle r = ContainerControl.DisplayRectangle;
			r = new Rectangle(r.Left + ContainerControl.Padding.Left + HorzNearMargin, r.Top + ContainerControl.Padding.Top + TopMargin,
				r.Width - ContainerControl.Padding.Horizontal - HorzNearMargin - HorzFarMargin, r.Height - ContainerControl.Padding.Vertical - TopMargin - BottomMargin);
			foreach(BorderPosition ePos in new BorderPosition[] { BorderPosition.North, BorderPosition.South, BorderPosition.West, BorderPosition.East, BorderPosition.Center })
			{
				foreach(KeyValuePair<Control, BorderPosition> kv in m_cPositions)
				{
					Control c = kv.Key;
					// in a hidden container every child reads not visible: all are laid out, so the
					// container's layout as it is resized while hidden holds once it is shown
					if(kv.Value != ePos || (!c.Visible && ContainerControl.Visible) || c.Parent != ContainerControl || c.Dock != DockStyle.None)
						continue;
					Size s = PreferredOf(c);
					switch(ePos)
					{
						case BorderPosition.North:
							c.Bounds = new Rectangle(r.Left, r.Top, r.Width, s.Height);
							r = new Rectangle(r.Left, r.Top + s.Height + VGap, r.Width, Math.Max(0, r.Height - s.Height - VGap));
							break;
						case BorderPosition.South:
							c.Bounds = new Rectangle(r.Left, r.Bottom - s.Height, r.Width, s.Height);
							r = new Rectangle(r.Left, r.Top, r.Width, Math.Max(0, r.Height - s.Height - VGap));
							break;
						case BorderPosition.West:
							// with no Center child the west one takes the rest of the width (as designer sizes show)
							if(!m_cPositions.ContainsValue(BorderPosition.Center))
								s.Width = r.Width;
							c.Bounds = new Rectangle(r.Left, r.Top, s.Width, r.Height);
							r = new Rectangle(r.Left + s.Width + HGap, r.Top, Math.Max(0, r.Width - s.Width - HGap), r.Height);
							break;
						case BorderPosition.East:
							c.Bounds = new Rectangle(r.Right - s.Width, r.Top, s.Width, r.Height);
							r = new Rectangle(r.Left, r.Top, Math.Max(0, r.Width - s.Width - HGap), r.Height);
							break;
						default:
							c.Bounds = r;
							break;
					}
				}
			}
		}
	}

	public enum FlowAlignment
	{
		Near,
		Center,
		Far,
		// names 027 gives
		Justified, TopLeftForward, TopRightBackward, VCenter
	}

	/// <summary>Places the container's children in a row, wrapping to the next row when one is full.</summary>
	public partial class FlowLayout : LayoutManager
	{
		public FlowLayout() { }
		public FlowLayout(IContainer oContainer) : base(oContainer) { }

		public FlowAlignment Alignment { get; set; }
		public bool AutoHeight { get; set; }
		public FlowLayoutMode LayoutMode { get; set; }

		public override void LayoutContainer()
		{
			if(ContainerControl == null)
				return;
			Rectangle r = ContainerControl.DisplayRectangle;
			if(LayoutMode == FlowLayoutMode.TopDown || LayoutMode == FlowLayoutMode.Vertical)
			{
				LayoutTopDown(r);
				return;
			}
			int x = r.Left + HGap, y = r.Top + VGap, iRowHeight = 0;
			List<Control> cRow = new List<Control>();
			foreach(Control c in ContainerControl.Controls)
			{
				if(!c.Visible || c.Dock != DockStyle.None)
					continue;
				Size s = PreferredOf(c);
				if(x + s.Width > r.Right && x > r.Left + HGap)
				{
					AlignRow(cRow, r.Right - x);
					x = r.Left + HGap;
					y += iRowHeight + VGap;
					iRowHeight = 0;
				}
				c.Bounds = new Rectangle(x, y, s.Width, s.Height);
				cRow.Add(c);
				x += s.Width + HGap;
				iRowHeight = Math.Max(iRowHeight, s.Height);
			}
			AlignRow(cRow, r.Right - x);
			if(AutoHeight && cRow.Count > 0)
				ContainerControl.Height = y + iRowHeight + VGap - r.Top + (ContainerControl.Height - r.Height);
		}

		/// <summary>Places the children one under another from the top margin, starting a new column when one is full.</summary>
		private void LayoutTopDown(Rectangle r)
		{
			int x = r.Left + HorzNearMargin, y = r.Top + TopMargin, iColWidth = 0;
			foreach(Control c in ContainerControl.Controls)
			{
				if(!c.Visible || c.Dock != DockStyle.None)
					continue;
				Size s = PreferredOf(c);
				if(y + s.Height > r.Bottom && y > r.Top + TopMargin)
				{
					x += iColWidth + HGap;
					y = r.Top + TopMargin;
					iColWidth = 0;
				}
				c.Bounds = new Rectangle(x, y, s.Width, s.Height);
				y += s.Height + VGap;
				iColWidth = Math.Max(iColWidth, s.Width);
			}
		}

		/// <summary>Moves a full row right by the free space (half of it when centred), then starts a new row.</summary>
		private void AlignRow(List<Control> cRow, int iFree)
		{
			int iShift = Alignment == FlowAlignment.Center ? iFree / 2 : Alignment == FlowAlignment.Far ? iFree : 0;
			if(iShift > 0)
				foreach(Control c in cRow)
					c.Left += iShift;
			AlignRowVertically(cRow);
			cRow.Clear();
		}
	}
}
