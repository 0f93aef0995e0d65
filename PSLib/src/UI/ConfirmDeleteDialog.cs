using System;
using System.Drawing;
using System.Windows.Forms;
using Obsaro.PSLib.LocalizedStrings;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Asks whether to delete an item; with several items to go, the user may answer for all of
	/// them at once (RepeatForAll).
	/// </summary>
	public class ConfirmDeleteDialog : Form
	{
		private Label lblMessage;
		private CheckBox chkRepeat;
		private Button btnOK;
		private Button btnCancel;

		public ConfirmDeleteDialog(string sItem, bool bShowRepeatOption)
		{
			this.lblMessage = new Label();
			this.chkRepeat = new CheckBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();

			this.lblMessage.Text = SR.MainForm_ConfirmDelete(sItem);
			this.lblMessage.Location = new Point(12, 12);
			this.lblMessage.Size = new Size(300, 48);

			this.chkRepeat.Text = SR.MainForm_ChkRepeat;
			this.chkRepeat.Location = new Point(12, 64);
			this.chkRepeat.Size = new Size(300, 20);
			this.chkRepeat.Visible = bShowRepeatOption;

			this.btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(156, 94);
			this.btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(237, 94);

			this.Controls.AddRange(new Control[] { lblMessage, chkRepeat, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new Size(324, 128);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Application.ProductName;
		}

		public bool RepeatForAll
		{
			get { return chkRepeat.Visible && chkRepeat.Checked; }
		}
	}
}
