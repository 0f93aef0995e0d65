// Stand-in for Syncfusion.Windows.Forms.Tools.FlowLayoutConstraints, HorzFlowAlign and VertFlowAlign (Essential
// Tools), and FlowLayout.SetConstraints: how a FlowLayout places one child in its row. Only active constraints count;
// an active child is moved up or down in its row by VertFlowAlign.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Tools
{
	public enum HorzFlowAlign
	{
		Left,
		Center,
		Right,
		Justify
	}

	public enum VertFlowAlign
	{
		Top,
		Center,
		Bottom,
		Justify
	}

	public class FlowLayoutConstraints
	{
		public FlowLayoutConstraints(bool bActive, HorzFlowAlign eHAlign, VertFlowAlign eVAlign, bool bExpandHorizontally, bool bExpandVertically, bool bProportional)
		{
			Active = bActive;
			HAlign = eHAlign;
			VAlign = eVAlign;
			ExpandHorizontally = bExpandHorizontally;
			ExpandVertically = bExpandVertically;
			Proportional = bProportional;
		}

		public bool Active { get; set; }
		public HorzFlowAlign HAlign { get; set; }
		public VertFlowAlign VAlign { get; set; }
		public bool ExpandHorizontally { get; set; }
		public bool ExpandVertically { get; set; }
		public bool Proportional { get; set; }
	}

	public partial class FlowLayout
	{
		private readonly Dictionary<Control, FlowLayoutConstraints> m_cConstraints = new Dictionary<Control, FlowLayoutConstraints>();

		public void SetConstraints(Control oControl, FlowLayoutConstraints oConstraints)
		{
			m_cConstraints[oControl] = oConstraints;
			if(ContainerControl != null)
				ContainerControl.PerformLayout();
		}

		/// <summary>Moves the active-constrained children of a row to the top, middle or bottom of the row (Justify fills it).</summary>
		private void AlignRowVertically(List<Control> cRow)
		{
			if(cRow.Count == 0)
				return;
			int iTop = int.MaxValue, iBottom = int.MinValue;
			foreach(Control c in cRow)
			{
				iTop = System.Math.Min(iTop, c.Top);
				iBottom = System.Math.Max(iBottom, c.Bottom);
			}
			foreach(Control c in cRow)
			{
				FlowLayoutConstraints o;
				if(!m_cConstraints.TryGetValue(c, out o) || !o.Active)
					continue;
				switch(o.VAlign)
				{
					case VertFlowAlign.Center:
						c.Top = iTop + (iBottom - iTop - c.Height) / 2;
						break;
					case VertFlowAlign.Bottom:
						c.Top = iBottom - c.Height;
						break;
					case VertFlowAlign.Justify:
						c.SetBounds(c.Left, iTop, c.Width, iBottom - iTop);
						break;
				}
			}
		}
	}
}
