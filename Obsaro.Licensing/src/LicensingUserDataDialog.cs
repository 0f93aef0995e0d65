using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Obsaro.Licensing.LocalizedStrings;

namespace Obsaro.Licensing
{
	/// <summary>
	/// The registration form: one box per user data field. OK writes the values back to the fields,
	/// once every required field is filled and every e-mail field holds an address.
	/// </summary>
	public partial class LicensingUserDataDialog : System.Windows.Forms.Form
	{
		List<LicenseUserData> m_cUserDataList;
		List<TextBox> m_cTextBoxes		= new List<TextBox>();

		public LicensingUserDataDialog(string sProductName, List<LicenseUserData> cUserDataList)
		{
			m_cUserDataList				= cUserDataList;

			InitializeComponent();

			this.Text					= sProductName;
			foreach (LicenseUserData oData in m_cUserDataList)
			{
				Label oLabel			= new Label();
				oLabel.AutoSize			= true;
				oLabel.Anchor			= AnchorStyles.Left;
				oLabel.Text				= oData.DisplayLabel + (oData.Required ? " *" : string.Empty);

				TextBox oTextBox		= new TextBox();
				oTextBox.Name			= "txt" + oData.FieldLabel;
				oTextBox.Dock			= DockStyle.Fill;
				oTextBox.Text			= oData.FieldValue;

				this.tlpFields.Controls.Add(oLabel);
				this.tlpFields.Controls.Add(oTextBox);
				m_cTextBoxes.Add(oTextBox);
			}

			btnOK.Click += new EventHandler(btnOK_Click);
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < m_cUserDataList.Count; i++)
			{
				LicenseUserData oData	= m_cUserDataList[i];
				string sValue			= m_cTextBoxes[i].Text.Trim();
				if ((oData.Required && sValue.Length == 0) ||
					(oData.Validation == LicenseUserData.ValidationType.EMail && sValue.Length > 0 && !Regex.IsMatch(sValue, @"^[^@\s]+@[^@\s]+\.[^@\s]+$")))
				{
					MessageBox.Show(oData.DisplayLabel, SR.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_cTextBoxes[i].Focus();
					return;
				}
			}

			for (int i = 0; i < m_cUserDataList.Count; i++)
			{
				m_cUserDataList[i].FieldValue = m_cTextBoxes[i].Text.Trim();
			}
			DialogResult = DialogResult.OK;
		}
	}
}
