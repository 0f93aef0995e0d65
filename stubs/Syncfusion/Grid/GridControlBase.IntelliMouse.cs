// Stand-in for Syncfusion's GridControlBase.EnableIntelliMouse and NumberedColHeaders: panning the
// rows by dragging with the middle mouse button, and the choice of numbered column headers.
using System;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public partial class GridControlBase
	{
		private bool m_bIntelliMouse;
		private int m_iPanStartY = -1, m_ixPanStartRow;

		/// <summary>Dragging with the middle button scrolls the rows.</summary>
		public bool EnableIntelliMouse
		{
			get { return m_bIntelliMouse; }
			set
			{
				if (value == m_bIntelliMouse)
					return;
				m_bIntelliMouse = value;
				if (value)
				{
					MouseDown += IntelliMouse_MouseDown;
					MouseMove += IntelliMouse_MouseMove;
					MouseUp += IntelliMouse_MouseUp;
				}
				else
				{
					MouseDown -= IntelliMouse_MouseDown;
					MouseMove -= IntelliMouse_MouseMove;
					MouseUp -= IntelliMouse_MouseUp;
				}
			}
		}

		/// <summary>Column headers are numbered rather than lettered where they hold no text.</summary>
		public bool NumberedColHeaders { get; set; }

		private void IntelliMouse_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Middle)
			{
				m_iPanStartY = e.Y;
				m_ixPanStartRow = m_ixTopRow;
			}
		}

		private void IntelliMouse_MouseMove(object sender, MouseEventArgs e)
		{
			if (m_iPanStartY < 0 || (e.Button & MouseButtons.Middle) == 0 || !m_oVScroll.Visible)
				return;
			int icRows = (m_iPanStartY - e.Y) / Math.Max(1, DefaultRowHeight);
			m_ixTopRow = Math.Max(m_oVScroll.Minimum, Math.Min(m_oVScroll.Maximum, m_ixPanStartRow + icRows));
			m_oVScroll.Value = m_ixTopRow;
			MoveEditControl();
			Invalidate();
		}

		private void IntelliMouse_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Middle)
				m_iPanStartY = -1;
		}
	}
}
