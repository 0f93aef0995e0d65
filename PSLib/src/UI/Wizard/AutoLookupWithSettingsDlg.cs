using System;
using System.Windows.Forms;
using Obsaro.F6.Model;
using Obsaro.F6.Model.Wizard;

namespace Obsaro.PSLib.UI.Wizard
{
	/// <summary>
	/// Asks for the family and the look-up label of an element's inverse-time curve in the
	/// characteristic library. The look-up list holds the labels of the family's time curves; a
	/// label may also be typed.
	/// </summary>
	public class AutoLookupWithSettingsDlg : Form
	{
		private Relay m_oRelay;
		private WizElementBase m_oElement;
		private ComboBox m_cmbFamily = new ComboBox();
		private ComboBox m_cmbLookup = new ComboBox();
		private Button m_btnOK = new Button();

		public AutoLookupWithSettingsDlg(Relay oRelay, WizElementBase oElement)
		{
			m_oRelay = oRelay;
			m_oElement = oElement;

			Text = "Characteristic look-up";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			TableLayoutPanel oTable = new TableLayoutPanel { ColumnCount = 2, RowCount = 3, AutoSize = true, Dock = DockStyle.Fill };
			oTable.Controls.Add(new Label { Text = "Family", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
			oTable.Controls.Add(new Label { Text = "Look-up", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
			m_cmbFamily.DropDownStyle = ComboBoxStyle.DropDownList;
			m_cmbFamily.Width = m_cmbLookup.Width = 200;
			oTable.Controls.Add(m_cmbFamily, 1, 0);
			oTable.Controls.Add(m_cmbLookup, 1, 1);

			m_btnOK.Text = "OK";
			m_btnOK.DialogResult = DialogResult.OK;
			Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
			FlowLayoutPanel oButtons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
			oButtons.Controls.Add(btnCancel);
			oButtons.Controls.Add(m_btnOK);
			oTable.Controls.Add(oButtons, 0, 2);
			oTable.SetColumnSpan(oButtons, 2);
			Controls.Add(oTable);
			AcceptButton = m_btnOK;
			CancelButton = btnCancel;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;

			CharacteristicLibrary oLib = DeviceFunctionBase.CharacteristicsLibrary;
			if (oLib != null)
			{
				foreach (CharacteristicFamily oFamily in oLib.CharacteristicFamilies)
					m_cmbFamily.Items.Add(oFamily.Name);
			}
			m_cmbFamily.SelectedIndexChanged += new EventHandler(cmbFamily_SelectedIndexChanged);
			m_cmbLookup.TextChanged += new EventHandler(cmbLookup_TextChanged);
			if (m_cmbFamily.Items.Count > 0)
				m_cmbFamily.SelectedIndex = 0;
			m_btnOK.Enabled = CanAccept();
		}

		/// <summary>
		/// The family chosen.
		/// </summary>
		public string Family
		{
			get { return (string)m_cmbFamily.SelectedItem; }
		}

		/// <summary>
		/// The look-up label chosen or typed.
		/// </summary>
		public string Lookup
		{
			get { return m_cmbLookup.Text.Trim(); }
		}

		private bool CanAccept()
		{
			return !String.IsNullOrEmpty(Family) && Lookup.Length > 0;
		}

		private void cmbFamily_SelectedIndexChanged(object sender, EventArgs e)
		{
			m_cmbLookup.Items.Clear();
			CharacteristicLibrary oLib = DeviceFunctionBase.CharacteristicsLibrary;
			if (oLib != null && Family != null)
			{
				foreach (TimeCharacteristic oChar in oLib.FindAllTimeCharacteristicsInFamily(Family))
				{
					if (!String.IsNullOrEmpty(oChar.LookupLabel) && !m_cmbLookup.Items.Contains(oChar.LookupLabel))
						m_cmbLookup.Items.Add(oChar.LookupLabel);
				}
			}
			m_btnOK.Enabled = CanAccept();
		}

		private void cmbLookup_TextChanged(object sender, EventArgs e)
		{
			m_btnOK.Enabled = CanAccept();
		}
	}
}
