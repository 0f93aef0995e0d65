using System.Collections.Generic;
using System.Windows.Forms;
using Obsaro.F6.UI;
using Obsaro.FormulaEngine;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Lists the formulas of a relay and its test plan that do not evaluate: where each stands,
	/// its symbol, its formula and its status.
	/// </summary>
	public class FormulaErrorSummaryDialog : Form
	{
		private ListView m_oList = new ListView();

		public FormulaErrorSummaryDialog()
		{
			Text = "Formula errors";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Width = 640;
			Height = 360;

			m_oList.View = View.Details;
			m_oList.FullRowSelect = true;
			m_oList.Dock = DockStyle.Fill;
			m_oList.Columns.Add("Where", 160);
			m_oList.Columns.Add("Symbol", 120);
			m_oList.Columns.Add("Formula", 220);
			m_oList.Columns.Add("Status", 120);

			Button btnClose = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
			Controls.Add(m_oList);
			Controls.Add(btnClose);
			CancelButton = btnClose;
		}

		/// <summary>
		/// Fills the list with the errors given.
		/// </summary>
		public void RefreshErrorList(PSDispatcher oDispatcher, List<FormulaErrorInfo> cErrors)
		{
			m_oList.BeginUpdate();
			m_oList.Items.Clear();
			foreach (FormulaErrorInfo oInfo in cErrors)
			{
				FormulaHolderBase oHolder = oInfo.Holder;
				ListViewItem oItem = new ListViewItem(oInfo.Context ?? string.Empty);
				oItem.SubItems.Add(oHolder == null ? string.Empty : oHolder.Symbol ?? string.Empty);
				oItem.SubItems.Add(oHolder == null ? string.Empty : oHolder.Formula ?? string.Empty);
				oItem.SubItems.Add(oHolder == null ? string.Empty : CysaRo.CysaRo.Localizer.EnumString(typeof(EFormulaStatus), oHolder.Status.StatusCode));
				m_oList.Items.Add(oItem);
			}
			m_oList.EndUpdate();
		}
	}
}
