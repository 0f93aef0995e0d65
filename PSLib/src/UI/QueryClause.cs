using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;
using Obsaro.PSLib.ProtectionWeb.Navigation;
using PickList = Obsaro.Metadata.Picklist;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// One line of a query: a column, an operator and the value looked for (typed, picked from the
	/// column's pick list, or a date), with buttons that add a line to the owner or remove this one.
	/// </summary>
	public class QueryClause : UserControl
	{
		private IQueryOwner m_oOwner;
		private Dictionary<string, string> m_cQueryColumnSet;
		private Dictionary<string, Type> m_cDisplayToTypeSet;
		private Dictionary<string, PickList> m_cPicklists;

		private ComboBox cmbColumn;
		private ComboBox cmbOperator;
		private TextBox txtValue;
		private ComboBox cmbValue;
		private DateTimePicker dtpValue;
		private CheckBox chkIgnoreCase;
		private Button btnAdd;
		private Button btnDel;

		public QueryClause(IQueryOwner oOwner)
		{
			m_oOwner = oOwner;
			cmbColumn = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
			cmbOperator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 90 };
			txtValue = new TextBox { Width = 160 };
			cmbValue = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160, Visible = false };
			dtpValue = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 160, Visible = false };
			chkIgnoreCase = new CheckBox { Text = SR.PWebQueryClause_IgnoreCase, AutoSize = true, Checked = true };
			btnAdd = new Button { Text = "+", Width = 24 };
			btnDel = new Button { Text = "-", Width = 24 };
			FlowLayoutPanel pnl = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
			pnl.Controls.AddRange(new Control[] { cmbColumn, cmbOperator, txtValue, cmbValue, dtpValue, chkIgnoreCase, btnAdd, btnDel });
			Controls.Add(pnl);
			Size = new Size(720, 30);
			cmbColumn.SelectedIndexChanged += delegate { ShowColumn(); };
			btnAdd.Click += delegate { m_oOwner.AddClause(null); };
			btnDel.Click += delegate { m_oOwner.DelClause(this); };
		}

		public void Initialize(Dictionary<string, string> cQueryColumnSet, Dictionary<string, Type> cDisplayToTypeSet, Dictionary<string, PickList> cPicklists)
		{
			m_cQueryColumnSet = cQueryColumnSet;
			m_cDisplayToTypeSet = cDisplayToTypeSet;
			m_cPicklists = cPicklists;
			cmbColumn.Items.Clear();
			foreach (string sDisplay in m_cQueryColumnSet.Keys)
				cmbColumn.Items.Add(sDisplay);
			if (m_cPicklists != null)
			{
				foreach (string sDisplay in m_cPicklists.Keys)
				{
					if (!cmbColumn.Items.Contains(sDisplay))
						cmbColumn.Items.Add(sDisplay);
				}
			}
			if (cmbColumn.Items.Count > 0)
				cmbColumn.SelectedIndex = 0;
		}

		/// <summary>
		/// Takes new pick lists; the column shown keeps its choice where the list still holds it.
		/// </summary>
		public void UpdatePicklist(Dictionary<string, PickList> cPicklists)
		{
			m_cPicklists = cPicklists;
			object oChosen = cmbValue.SelectedItem;
			ShowColumn();
			if (oChosen != null && cmbValue.Items.Contains(oChosen))
				cmbValue.SelectedItem = oChosen;
		}

		/// <summary>
		/// The query this line makes, or null while no column is chosen or no value given.
		/// </summary>
		public PWebQuery GetPWebQuery()
		{
			string sDisplay = cmbColumn.SelectedItem as string;
			if (sDisplay == null || cmbOperator.SelectedItem == null)
				return null;
			string sColumn;
			if (!m_cQueryColumnSet.TryGetValue(sDisplay, out sColumn))
				sColumn = m_cPicklists[sDisplay].Code;
			string sTarget;
			PickList oPicklist = GetPicklist(sDisplay);
			if (oPicklist != null)
			{
				if (cmbValue.SelectedIndex < 0)
					return null;
				sTarget = oPicklist.Items[cmbValue.SelectedIndex].Code;
			}
			else if (IsDate(sDisplay))
				sTarget = dtpValue.Value.Date.ToString("o", CultureInfo.InvariantCulture);
			else
			{
				if (txtValue.Text.Length == 0)
					return null;
				sTarget = txtValue.Text;
			}
			return new PWebQuery { Column = sColumn, Operator = ((Operator)cmbOperator.SelectedItem).Code, Target = sTarget, IgnoreCase = chkIgnoreCase.Checked };
		}

		private PickList GetPicklist(string sDisplay)
		{
			PickList oPicklist;
			if (m_cPicklists != null && m_cPicklists.TryGetValue(sDisplay, out oPicklist))
				return oPicklist;
			return null;
		}

		private bool IsDate(string sDisplay)
		{
			Type t;
			return m_cDisplayToTypeSet != null && m_cDisplayToTypeSet.TryGetValue(sDisplay, out t)
				&& (t == typeof(DateTime) || t == typeof(DateTime?));
		}

		private void ShowColumn()
		{
			string sDisplay = cmbColumn.SelectedItem as string;
			if (sDisplay == null)
				return;
			PickList oPicklist = GetPicklist(sDisplay);
			bool bDate = oPicklist == null && IsDate(sDisplay);
			cmbOperator.Items.Clear();
			if (oPicklist != null)
				cmbOperator.Items.Add(new Operator("=", "="));
			else if (bDate)
			{
				cmbOperator.Items.Add(new Operator(SR.PWebQueryClause_DateGE, ">="));
				cmbOperator.Items.Add(new Operator(SR.PWebQueryClause_DateLE, "<="));
			}
			else
			{
				cmbOperator.Items.Add(new Operator("=", "="));
				cmbOperator.Items.Add(new Operator(SR.PWebQueryClause_StringOp2, "LIKE"));
			}
			cmbOperator.SelectedIndex = 0;
			cmbValue.Items.Clear();
			if (oPicklist != null)
			{
				foreach (var oItem in oPicklist.Items)
					cmbValue.Items.Add(oItem.Name);
			}
			cmbValue.Visible = oPicklist != null;
			dtpValue.Visible = bDate;
			txtValue.Visible = oPicklist == null && !bDate;
			chkIgnoreCase.Visible = txtValue.Visible;
		}

		private class Operator
		{
			public Operator(string sText, string sCode)
			{
				Text = sText;
				Code = sCode;
			}

			public string Text { get; private set; }

			public string Code { get; private set; }

			public override string ToString()
			{
				return Text;
			}
		}
	}
}
