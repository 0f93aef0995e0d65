using System.Drawing;
using System.Windows.Forms;

namespace Obsaro.PSLib.UI
{
	/// <summary>
	/// Edits the object given to its PropertyGrid (SelectedObject); the edits go straight to that
	/// object, and OK or Cancel tells the caller whether to keep them.
	/// </summary>
	public class PropertyGridDialog : Form
	{
		private PropertyGrid m_oPropertyGrid;
		private Panel pnlButtons;
		private Button btnOK;
		private Button btnCancel;

		public PropertyGridDialog()
		{
			this.m_oPropertyGrid = new PropertyGrid();
			this.pnlButtons = new Panel();
			this.btnOK = new Button();
			this.btnCancel = new Button();

			this.m_oPropertyGrid.Dock = DockStyle.Fill;
			this.m_oPropertyGrid.ToolbarVisible = false;

			this.btnOK.Text = CysaRo.LocalizedStrings.SR.BtnOK;
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Location = new Point(156, 8);
			this.btnCancel.Text = CysaRo.LocalizedStrings.SR.BtnCancel;
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Location = new Point(237, 8);
			this.btnOK.Anchor = this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.pnlButtons.Dock = DockStyle.Bottom;
			this.pnlButtons.Height = 40;
			this.pnlButtons.Controls.AddRange(new Control[] { btnOK, btnCancel });

			this.Controls.Add(m_oPropertyGrid);
			this.Controls.Add(pnlButtons);
			this.AcceptButton = btnOK;
			this.CancelButton = btnCancel;
			this.ClientSize = new Size(324, 360);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Application.ProductName;
		}

		public PropertyGrid PropertyGrid
		{
			get { return m_oPropertyGrid; }
		}
	}
}
