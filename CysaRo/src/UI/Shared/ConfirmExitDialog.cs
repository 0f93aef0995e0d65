using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Asks whether to exit the program; OK exits. The check box keeps the "always confirm exit"
	/// choice, which the caller reads back from AlwaysConfirmExit.
	/// </summary>
	public class ConfirmExitDialog : Form
	{
		private readonly Label m_lblHeader = new Label();
		private readonly Label m_lblText = new Label();
		private readonly CheckBox m_chkAlwaysConfirm = new CheckBox();
		private readonly Button m_btnOK = new Button();
		private readonly Button m_btnCancel = new Button();

		public ConfirmExitDialog()
		{
			Text = Application.ProductName;
			ClientSize = new Size(360, 150);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;

			m_lblHeader.Text = CysaRo.LocalizedStrings.SR.ConfirmExitForm_HdrTxt;
			m_lblHeader.Font = new Font(Font, FontStyle.Bold);
			m_lblHeader.SetBounds(12, 12, 336, 20);
			m_lblText.Text = CysaRo.LocalizedStrings.SR.ConfirmExitForm_Txt;
			m_lblText.SetBounds(12, 36, 336, 40);
			m_chkAlwaysConfirm.Text = CysaRo.LocalizedStrings.SR.ConfirmExitForm_AlwaysConfirmExit;
			m_chkAlwaysConfirm.SetBounds(12, 80, 336, 22);

			m_btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
			m_btnOK.DialogResult = DialogResult.OK;
			m_btnOK.SetBounds(192, 114, 75, 25);
			m_btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
			m_btnCancel.DialogResult = DialogResult.Cancel;
			m_btnCancel.SetBounds(273, 114, 75, 25);

			Controls.AddRange(new Control[] { m_lblHeader, m_lblText, m_chkAlwaysConfirm, m_btnOK, m_btnCancel });
			AcceptButton = m_btnOK;
			CancelButton = m_btnCancel;
		}

		public bool AlwaysConfirmExit
		{
			get { return m_chkAlwaysConfirm.Checked; }
			set { m_chkAlwaysConfirm.Checked = value; }
		}
	}
}
