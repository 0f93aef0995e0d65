using System;
using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.UI.Shared
{
	/// <summary>
	/// Asks for the position (1 to the item count) to move an item to.
	/// </summary>
	public class MoveToPositionDialog : Form
	{
		private Label lblPosition;
		private NumericUpDown numPosition;
		private Button btnOK;
		private Button btnCancel;

		private MoveToPositionDialog(int iCurrentPosition, int icItems)
		{
			this.lblPosition = new Label();
			this.numPosition = new NumericUpDown();
			this.btnOK = new Button();
			this.btnCancel = new Button();

			this.lblPosition.Text = string.Format("1 - {0}:", icItems);
			this.lblPosition.Location = new Point(12, 16);
			this.lblPosition.Size = new Size(80, 20);

			this.numPosition.Minimum = 1;
			this.numPosition.Maximum = Math.Max(1, icItems);
			this.numPosition.Value = Math.Min(Math.Max(1, iCurrentPosition), this.numPosition.Maximum);
			this.numPosition.Location = new Point(96, 14);
			this.numPosition.Size = new Size(80, 20);

			this.btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(12, 48);
			this.btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(100, 48);

			this.Controls.AddRange(new Control[] { lblPosition, numPosition, btnOK, btnCancel });
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new Size(190, 84);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.Text = Application.ProductName;
		}

		/// <summary>
		/// Returns the chosen index (0-based), or -1 when the user cancels.
		/// </summary>
		public static int Show(IWin32Window oOwner, int iCurrentPosition, int icItems)
		{
			using (MoveToPositionDialog oDialog = new MoveToPositionDialog(iCurrentPosition, icItems))
			{
				oDialog.StartPosition = FormStartPosition.CenterParent;
				return ShowAndRead(oDialog, oOwner);
			}
		}

		public static int Show(IWin32Window oOwner, int iCurrentPosition, int icItems, Point oLocation)
		{
			using (MoveToPositionDialog oDialog = new MoveToPositionDialog(iCurrentPosition, icItems))
			{
				oDialog.StartPosition = FormStartPosition.Manual;
				oDialog.Location = oLocation;
				return ShowAndRead(oDialog, oOwner);
			}
		}

		private static int ShowAndRead(MoveToPositionDialog oDialog, IWin32Window oOwner)
		{
			if (oDialog.ShowDialog(oOwner) != DialogResult.OK)
				return -1;
			return (int)oDialog.numPosition.Value - 1;
		}
	}
}
