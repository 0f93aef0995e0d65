using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Shows a text to read or edit in a multi-line box; OK keeps the edited text in SimpleText.
	/// </summary>
	public class SimpleTextDialog : Form
	{
		private readonly TextBox m_oText = new TextBox();
		private readonly Button m_btnOK = new Button();
		private readonly Button m_btnCancel = new Button();

		public SimpleTextDialog(string sTitle, string sText, bool bReadOnly)
		{
			Text = sTitle;
			ClientSize = new Size(420, 260);
			MinimizeBox = MaximizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;

			m_oText.Multiline = true;
			m_oText.AcceptsReturn = true;
			m_oText.ScrollBars = ScrollBars.Vertical;
			m_oText.ReadOnly = bReadOnly;
			m_oText.Text = sText ?? string.Empty;
			m_oText.SetBounds(8, 8, 404, 208);
			m_oText.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

			m_btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
			m_btnOK.DialogResult = DialogResult.OK;
			m_btnOK.SetBounds(256, 226, 75, 25);
			m_btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			m_btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
			m_btnCancel.DialogResult = DialogResult.Cancel;
			m_btnCancel.SetBounds(337, 226, 75, 25);
			m_btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			Controls.Add(m_oText);
			Controls.Add(m_btnOK);
			Controls.Add(m_btnCancel);
			CancelButton = m_btnCancel;
		}

		public string SimpleText
		{
			get { return m_oText.Text; }
		}
	}
}
