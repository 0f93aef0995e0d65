using System;
using System.Drawing;
using System.Windows.Forms;
using CysaRo.LocalizedStrings;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Filter bar over a list: a column to look in (entry 0 is "no filter"), the text the column
	/// must contain, and whether case counts. FilterChanged is raised on every change.
	/// </summary>
	public class ColumnFilter : UserControl
	{
		private readonly Label lblColumn = new Label();
		private readonly ComboBox cmbColumn = new ComboBox();
		private readonly Label lblContains = new Label();
		private readonly TextBox txtMatchText = new TextBox();
		private readonly CheckBox chkMatchCase = new CheckBox();
		private readonly Button btnClear = new Button();

		public event EventHandler FilterChanged;

		public ColumnFilter()
		{
			lblColumn.Text = SR.ColFilterDsgn_SelectColumn;
			lblContains.Text = SR.ColFilterDsgn_Contains;
			chkMatchCase.Text = SR.ColFilterDsgn_MatchCase;
			btnClear.Text = SR.ColFilterDsgn_Clear;
			cmbColumn.DropDownStyle = ComboBoxStyle.DropDownList;

			lblColumn.SetBounds(0, 4, 90, 20);
			cmbColumn.SetBounds(92, 1, 150, 22);
			lblContains.SetBounds(250, 4, 70, 20);
			txtMatchText.SetBounds(322, 1, 150, 22);
			chkMatchCase.SetBounds(480, 1, 100, 22);
			btnClear.SetBounds(584, 0, 70, 24);
			Controls.AddRange(new Control[] { lblColumn, cmbColumn, lblContains, txtMatchText, chkMatchCase, btnClear });
			Size = new Size(660, 26);

			cmbColumn.SelectedIndexChanged += control_Changed;
			txtMatchText.TextChanged += control_Changed;
			chkMatchCase.CheckedChanged += control_Changed;
			btnClear.Click += delegate
			{
				txtMatchText.Text = string.Empty;
				if (cmbColumn.Items.Count > 0)
					cmbColumn.SelectedIndex = 0;
			};
		}

		public ComboBox.ObjectCollection ColumnItems
		{
			get { return cmbColumn.Items; }
		}

		/// <summary>
		/// The index of the chosen entry; 0 is "no filter".
		/// </summary>
		public int FilterColumn
		{
			get { return cmbColumn.SelectedIndex; }
			set { cmbColumn.SelectedIndex = value; }
		}

		public string FilterColumnName
		{
			get { return cmbColumn.SelectedIndex < 0 ? string.Empty : cmbColumn.GetItemText(cmbColumn.SelectedItem); }
		}

		public string MatchText
		{
			get { return txtMatchText.Text; }
		}

		public bool MatchCase
		{
			get { return chkMatchCase.Checked; }
		}

		/// <summary>
		/// True when the value passes: no column is checked, or the value contains the match text
		/// (case ignored unless MatchCase).
		/// </summary>
		public bool MatchesFilter(bool bCheckColumn, string sValue)
		{
			if (!bCheckColumn || string.IsNullOrEmpty(MatchText))
				return true;
			if (sValue == null)
				return false;
			return sValue.IndexOf(MatchText, MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0;
		}

		private void control_Changed(object sender, EventArgs e)
		{
			if (FilterChanged != null)
				FilterChanged(this, EventArgs.Empty);
		}
	}
}
