using System.Collections.Generic;
using System.Windows.Forms;
using Obsaro.F6.Model;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Picks one of the differential plot's axis formula pairs: its label, Y and X formulas.
	/// SelectedIndex is the index of the pair in the list given, -1 when none is chosen.
	/// </summary>
	public class DifferentialFormulaDialog : Form
	{
		private ListView m_oList = new ListView();

		public DifferentialFormulaDialog(List<PlotxxFormulaInfo> cFormulas)
		{
			Text = "Differential formulas";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Width = 560;
			Height = 320;

			m_oList.View = View.Details;
			m_oList.FullRowSelect = true;
			m_oList.MultiSelect = false;
			m_oList.HideSelection = false;
			m_oList.Dock = DockStyle.Fill;
			m_oList.Columns.Add("Label", 140);
			m_oList.Columns.Add("Y", 180);
			m_oList.Columns.Add("X", 180);
			foreach (PlotxxFormulaInfo oInfo in cFormulas)
			{
				ListViewItem oItem = new ListViewItem(oInfo.Label ?? string.Empty);
				oItem.SubItems.Add(oInfo.FormulaY ?? string.Empty);
				oItem.SubItems.Add(oInfo.FormulaX ?? string.Empty);
				m_oList.Items.Add(oItem);
			}
			m_oList.DoubleClick += (s, e) => { if (SelectedIndex >= 0) DialogResult = DialogResult.OK; };

			FlowLayoutPanel oButtons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Bottom, AutoSize = true };
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
			oButtons.Controls.Add(btnCancel);
			oButtons.Controls.Add(btnOK);
			Controls.Add(m_oList);
			Controls.Add(oButtons);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
		}

		public int SelectedIndex
		{
			get { return m_oList.SelectedIndices.Count == 0 ? -1 : m_oList.SelectedIndices[0]; }
		}
	}
}
