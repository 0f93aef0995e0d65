// Stand-in for Syncfusion.Windows.Forms.Grid.GridAwareTextBox (Essential Grid): a text box wired to a grid that
// shows the current cell's text and, when Enter is pressed or the box is left, writes what was typed into it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.Windows.Forms.Grid
{
	public class GridAwareTextBox : TextBox
	{
		private GridControlBase m_oGrid;
		private bool m_bShowing;

		public Color EnabledBackColor { get; set; } = SystemColors.Window;
		public Color DisabledBackColor { get; set; } = SystemColors.Control;

		/// <summary>The grid the box is wired to.</summary>
		public GridControlBase Grid { get { return m_oGrid; } }

		public void WireGrid(GridControlBase oGrid)
		{
			if(m_oGrid != null)
			{
				m_oGrid.CurrentCellMoved -= grid_CurrentCellMoved;
				m_oGrid.CurrentCellChanged -= grid_CurrentCellChanged;
			}
			m_oGrid = oGrid;
			if(m_oGrid != null)
			{
				m_oGrid.CurrentCellMoved += grid_CurrentCellMoved;
				m_oGrid.CurrentCellChanged += grid_CurrentCellChanged;
			}
			ShowCurrentCell();
		}

		private void grid_CurrentCellMoved(object sender, GridCurrentCellMovedEventArgs e) { ShowCurrentCell(); }
		private void grid_CurrentCellChanged(object sender, EventArgs e) { if(!Focused) ShowCurrentCell(); }

		/// <summary>Shows the current cell's text (empty with no current cell).</summary>
		public void ShowCurrentCell()
		{
			m_bShowing = true;
			try
			{
				GridCurrentCell oCC = m_oGrid != null ? m_oGrid.CurrentCell : null;
				Text = oCC != null && oCC.RowIndex > 0 && oCC.ColIndex > 0 ? m_oGrid.Model[oCC.RowIndex, oCC.ColIndex].Text : string.Empty;
				Modified = false;
			}
			finally { m_bShowing = false; }
		}

		/// <summary>Writes the typed text into the current cell.</summary>
		public void SaveToCurrentCell()
		{
			GridCurrentCell oCC = m_oGrid != null ? m_oGrid.CurrentCell : null;
			if(m_bShowing || !Modified || oCC == null || oCC.RowIndex <= 0 || oCC.ColIndex <= 0
				|| m_oGrid.Model[oCC.RowIndex, oCC.ColIndex].RefusesUserEdit)
				return;
			m_oGrid.Model[oCC.RowIndex, oCC.ColIndex].Text = Text;
			Modified = false;
			m_oGrid.Invalidate();
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if(e.KeyCode == Keys.Enter)
			{
				SaveToCurrentCell();
				e.Handled = e.SuppressKeyPress = true;
			}
			else if(e.KeyCode == Keys.Escape)
				ShowCurrentCell();
		}

		protected override void OnLeave(EventArgs e)
		{
			SaveToCurrentCell();
			base.OnLeave(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			BackColor = Enabled ? EnabledBackColor : DisabledBackColor;
			base.OnEnabledChanged(e);
		}
	}
}
